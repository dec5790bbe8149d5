/*
 * Exposes workstation client settings as typed static properties, and each getter calls
 * Tortara.Framework.Common.Forms.ClientSettings.Setting with a fixed key every time it is read.
 * Numeric and boolean getters wrap the read and the conversion in try/catch and return a
 * hard-coded default on any exception. Most plain string getters have no catch, so errors from
 * Setting reach the caller and values come back unparsed. ZingIsConfigured is built from five
 * other getters, and App only forwards connection details to its framework base.
 */
using System;
using System.Configuration;

namespace Solsalio.Common.Forms
{
	/// <summary>
	/// Passes server, user id, password and database name unchanged to the framework base
	/// constructor and adds no behaviour of its own.
	/// </summary>
	public class App : Tortara.Framework.Common.Forms.App
	{
		public App(string server, int userID, string password, string databaseName) 
			: base(server, userID, password, databaseName) { }
	}

    public class AppSettings
    {
        /// <summary>
        /// The private constructor stops instances from being created, so every member is reached
        /// statically.
        /// </summary>
        private AppSettings() { }


		public static double ThermoFisherMlperMicrostep
		{
			get
			{
				try
				{
					return Convert.ToDouble(Tortara.Framework.Common.Forms.ClientSettings.Setting("ThermoFisherMlperMicrostep"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Works like the pump 1 value but reads the key with the Pump2 suffix, returning 0 on a
		/// null or unparseable value.
		/// </summary>
		public static double ThermoFisherMlperMicrostepPump2
		{
			get
			{
				try
				{
					return Convert.ToDouble(Tortara.Framework.Common.Forms.ClientSettings.Setting("ThermoFisherMlperMicrostepPump2"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Convert.ToBoolean accepts "True" or "False" in any letter case and maps null to false.
		/// Text like "1" or "yes" throws FormatException and is caught, so it also yields false.
		/// </summary>
		public static bool WriteDebugValues
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Tortara.Framework.Common.Forms.ClientSettings.Setting("WriteDebugValues"));
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The catch default of 1 applies only when the text fails to parse, for example "two". A
		/// null value goes through Convert.ToInt32 without throwing and returns 0 instead.
		/// </summary>
		public static int SigPadType
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("SigPadType"));
				}
				catch (Exception)
				{
					return 1;
				}
			}
		}

		/// <summary>
		/// Returns the stored text as it is, so the caller may get null if Setting returns null.
		/// Only an exception from Setting gives the empty string.
		/// </summary>
		public static string DebugFileName
		{
			get
			{
				try
				{
					return Tortara.Framework.Common.Forms.ClientSettings.Setting("DebugFileName");
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Builds the path by appending the configured value directly to StartupPath with no
		/// separator, so the value must begin with a backslash. With StartupPath C:\App,
		/// "\Tools\rs.exe" gives C:\App\Tools\rs.exe, but "Tools\rs.exe" gives C:\AppTools\rs.exe.
		/// </summary>
		public static string RemoteSupportToolLocation
		{
			get
			{
				try
				{
					string remoteSupportUrl = "";

					// A failed read skips the rest and returns the default
					// Support\RemoteSupport.exe path under StartupPath, the same result as an
					// empty or null setting.
					try { remoteSupportUrl = Tortara.Framework.Common.Forms.ClientSettings.Setting("RemoteSupportToolLocation"); } catch (Exception) { return (System.Windows.Forms.Application.StartupPath + "\\" + "Support\\RemoteSupport.exe"); }

					return (remoteSupportUrl != null && remoteSupportUrl.Length > 0) ? (System.Windows.Forms.Application.StartupPath + remoteSupportUrl) : (System.Windows.Forms.Application.StartupPath + "\\" + "Support\\RemoteSupport.exe");
				}
				catch (Exception)
				{
					// Reached only if something outside the inner read throws, such as reading
					// StartupPath.
					return "";
				}
			}
		}

		/// <summary>
		/// A failed read returns null, not the empty string. The outer empty-string catch is
		/// reached only by an exception outside the inner try.
		/// </summary>
		public static string HelpServerURL
		{
			get
			{
				try
				{
					string helpServerURL = "";
					try { helpServerURL = Tortara.Framework.Common.Forms.ClientSettings.Setting("HelpServerURL"); } catch (Exception) { return null; }
					return helpServerURL;
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Reads the "Servers" section from the application configuration file rather than from
		/// ClientSettings, and has no catch. It returns null if the section is absent. The cast
		/// throws InvalidCastException if the section handler yields an object that is not a
		/// ConfigurationSection.
		/// </summary>
		public static ConfigurationSection ServerList
		{
			get { return (ConfigurationSection)ConfigurationManager.GetSection("Servers"); }
		}

		#region Auto Dose 1

		/// <summary>
		/// Reads the key "UsePump", with no digit, while the pump 2 flag reads "UsePump2". Any
		/// parse or read failure yields false.
		/// </summary>
		public static bool UsePump1
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Tortara.Framework.Common.Forms.ClientSettings.Setting("UsePump"));
				}
				catch (Exception)
				{
					return false;
				}
			}
        }

		/// <summary>
		/// This getter and the serial-port and pump getters after it return raw strings with no
		/// catch. Exceptions from Setting propagate, and callers must convert and validate the text
		/// themselves.
		/// </summary>
		public static string COMPort
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("COMPort")); }
        }

        public static string PumpSpeed
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("PumpSpeed")); }
        }

        public static string PumpRate
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("PumpRate")); }
        }

        public static string PumpTimingDelay
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("PumpTimingDelay")); }
        }

        public static string Parity
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("Parity")); }
        }

        public static string StopBits
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("StopBits")); }
        }

        public static string DataBits
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DataBits")); }
        }

        public static string DsrTsr
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DsrTsr")); }
        }

        public static string XonXoff
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("XonXoff")); }
        }

        public static string CtsRts
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("CtsRts")); }
        }

        public static string FlowControlRs485
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("FlowControlRs485")); }
        }

        public static string EnableDtr
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("EnableDtr")); }
        }

        public static string EnableRts
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("EnableRts")); }
        }

        public static string DefaultDelay
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DefaultDelay")); }
        }


        /// <summary>
        /// The auto-dose motion and identity values for pump 1 are also raw strings, so a
        /// numeric-looking value is not checked here.
        /// </summary>
        public static string AutoDoseVolStep
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseVolStep")); }
        }

        public static string AutoDoseSpeed
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseSpeed")); }
        }

        public static string AutoDoseAccel
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseAccel")); }
        }

        public static string AutoDoseRunCurrent
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseRunCurrent")); }
        }

        public static string AutoDoseIdleCurrent
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseIdleCurrent")); }
        }

        public static string AutoDoseSerialNumber
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseSerialNumber")); }
        }

        public static string AutoDoseDirection
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseDirection")); }
		}

		#endregion

		#region Signature Pad

		/// <summary>
		/// Kept as a string, unlike the integer SigPadType, so its interpretation is left to the
		/// caller.
		/// </summary>
		public static string UseSignaturePad
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("UseSignaturePad")); }
		}

		#endregion

		#region Client Layout Settings

		/// <summary>
		/// The layout and startup display values are returned as stored text, and callers decide
		/// how to read them as flags or file names.
		/// </summary>
		public static string ApplicationLayoutFile
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("ApplicationLayoutFile")); }
        }

        public static string DisplayNavigation
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DisplayNavigation")); }
        }


        public static string DisplayStatusBar
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DisplayStatusBar")); }
        }

        public static string DisplayToolbar
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DisplayToolbar")); }
        }

        /// <summary>
        /// The key text matches the property name letter for letter, so the stored setting must use
        /// the same spelling for the lookup to find it.
        /// </summary>
        public static string MaximizeOnStatup
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("MaximizeOnStatup")); }
        }

        public static string LeftTabOnStartup
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("LeftTabOnStartup")); }
        }

        public static string UnPinLeftNavOnStartup
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("UnPinLeftNavOnStartup")); }
        }

		#endregion
		#region Auto Dose 2

		/// <summary>
		/// Mirrors UsePump1 for the "UsePump2" key, and any read or parse failure yields false.
		/// </summary>
		public static bool UsePump2
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Tortara.Framework.Common.Forms.ClientSettings.Setting("UsePump2"));
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The pump 2 getters mirror pump 1 by adding "2" to each key. That includes
		/// FlowControlRs4852, whose key is "FlowControlRs485" plus the suffix.
		/// </summary>
		public static string COMPort2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("COMPort2")); }
		}

		public static string PumpSpeed2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("PumpSpeed2")); }
		}

		public static string PumpRate2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("PumpRate2")); }
		}

		public static string PumpTimingDelay2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("PumpTimingDelay2")); }
		}

		public static string Parity2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("Parity2")); }
		}

		public static string StopBits2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("StopBits2")); }
		}

		public static string DataBits2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DataBits2")); }
		}

		public static string DsrTsr2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("DsrTsr2")); }
		}

		public static string XonXoff2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("XonXoff2")); }
		}

		public static string CtsRts2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("CtsRts2")); }
		}

		public static string FlowControlRs4852
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("FlowControlRs4852")); }
		}

		public static string EnableDtr2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("EnableDtr2")); }
		}

		public static string EnableRts2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("EnableRts2")); }
		}

		public static string AutoDoseVolStep2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseVolStep2")); }
		}

		public static string AutoDoseSpeed2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseSpeed2")); }
		}

		public static string AutoDoseAccel2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseAccel2")); }
		}

		public static string AutoDoseRunCurrent2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseRunCurrent2")); }
		}

		public static string AutoDoseIdleCurrent2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseIdleCurrent2")); }
		}

		public static string AutoDoseSerialNumber2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseSerialNumber2")); }
		}

		public static string AutoDoseDirection2
		{
			get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("AutoDoseDirection2")); }
		}
		#endregion

		#region MPMSoft Settings

		public static string WorkstationUsesMPMSoft
        {
            get { return (Tortara.Framework.Common.Forms.ClientSettings.Setting("WorkstationUsesMPMSoft")); }
        }

		#endregion

		/// <summary>
		/// Convert.ToString on a string returns it unchanged, so a null setting stays null. The
		/// "25" fallback applies only when Setting itself throws.
		/// </summary>
		public static string VariableRatePumpRate
		{
			get
			{
				try
				{
					return Convert.ToString(Tortara.Framework.Common.Forms.ClientSettings.Setting("VariableRatePumpRate"));
				}
				catch (Exception)
				{
					return "25";
				}
			}
		}

		public static string VariableRatePumpRate2
		{
			get
			{
				try
				{
					return Convert.ToString(Tortara.Framework.Common.Forms.ClientSettings.Setting("VariableRatePumpRate2"));
				}
				catch (Exception)
				{
					return "25";
				}
			}
		}

		/// <summary>
		/// As with the pump rate, a null name passes through as null, and only an exception gives
		/// the empty string.
		/// </summary>
		public static string Pump1Name
		{
			get
			{
				try
				{
					return Convert.ToString(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1Name"));
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		public static int Pump1TypeId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1TypeId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// An unparseable value such as "15s" falls back to 15, while a null value converts to 0
		/// without reaching the catch.
		/// </summary>
		public static int Pump1CycleTime
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1CycleTime"));
				}
				catch (Exception)
				{
					return 15;
				}
			}
		}

		public static int Pump1LocationId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1LocationId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Whole numbers only: "12.5" makes Convert.ToInt32 throw FormatException, which is caught
		/// and gives 10.
		/// </summary>
		public static int Pump1CalibrationAmount
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1CalibrationAmount"));
				}
				catch (Exception)
				{
					return 10;
				}
			}
		}

		public static int Pump1DrugTypeId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1DrugTypeId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		public static int Pump1DoseTypeId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump1DoseTypeId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// The pump 2 name, type, cycle, location, calibration, drug and dose getters repeat the
		/// pump 1 logic and defaults under "Pump2" keys.
		/// </summary>
		public static string Pump2Name
		{
			get
			{
				try
				{
					return Convert.ToString(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2Name"));
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		public static int Pump2TypeId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2TypeId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		public static int Pump2CycleTime
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2CycleTime"));
				}
				catch (Exception)
				{
					return 15;
				}
			}
		}

		public static int Pump2LocationId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2LocationId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		public static int Pump2CalibrationAmount
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2CalibrationAmount"));
				}
				catch (Exception)
				{
					return 10;
				}
			}
		}

		public static int Pump2DrugTypeId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2DrugTypeId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		public static int Pump2DoseTypeId
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("Pump2DoseTypeId"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Uses the same boolean rules as WriteDebugValues: only "true" or "false" text parses, and
		/// anything else gives false.
		/// </summary>
		public static bool PromptForCalibrationOnPumpSetup
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Tortara.Framework.Common.Forms.ClientSettings.Setting("PromptForCalibrationOnPumpSetup"));
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// A read failure or unparseable text gives false, so the mode is on only when the stored
		/// text parses as true.
		/// </summary>
		public static bool AccuvertZeroTransferMode
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Tortara.Framework.Common.Forms.ClientSettings.Setting("AccuvertZeroTransferMode"));
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The key is "MgsPerMl", which differs from the property name. Unparseable text gives 10,
		/// but a null value gives 0.
		/// </summary>
		public static int MgPerMl
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("MgsPerMl"));
				}
				catch (Exception)
				{
					return 10;
				}
			}
		}

		/// <summary>
		/// Reads "MgsPerMl2" with the same parsing and the same 10-versus-0 behaviour as the pump 1
		/// value.
		/// </summary>
		public static int MgPerMl2
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("MgsPerMl2"));
				}
				catch (Exception)
				{
					return 10;
				}
			}
		}

		/// <summary>
		/// Reads the key "GemBoxSheetSerialNum" and returns it unchanged. Only an exception from
		/// the read gives the empty string.
		/// </summary>
		public static string GemBoxWorksheetLicense
		{
			get
			{
				try
				{
					return Convert.ToString(Tortara.Framework.Common.Forms.ClientSettings.Setting("GemBoxSheetSerialNum"));
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		public static string GemboxDocumentLicense
		{
			get
			{
				try
				{
					return Convert.ToString(Tortara.Framework.Common.Forms.ClientSettings.Setting("GemBoxDocumentSerialNum"));
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Zero is both the fallback and the value ZingIsConfigured treats as unset for the device,
		/// drug type and dose type ids.
		/// </summary>
		public static int ZingDeviceID
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("ZingDeviceID"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		public static int ZingDrugTypeID
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("ZingDrugTypeID"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		public static int ZingDoseTypeID
		{
			get
			{
				try
				{
					return Convert.ToInt32(Tortara.Framework.Common.Forms.ClientSettings.Setting("ZingDoseTypeID"));
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Returns the raw text, so a null value is possible. A null then passes the != "" test in
		/// ZingIsConfigured and counts as set.
		/// </summary>
		public static string ZingMode
		{
			get
			{
				try
				{
					return Tortara.Framework.Common.Forms.ClientSettings.Setting("ZingMode");

				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		public static string ZingWorkstationName
		{
			get
			{
				try
				{
					return Tortara.Framework.Common.Forms.ClientSettings.Setting("ZingWorkstationName");

				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Each term calls its getter fresh, and &amp;&amp; stops at the first false term. For mode
		/// "A", drug 3 and dose 0, the result is false and the device id and workstation name are
		/// never read. Every getter used already catches its own exceptions.
		/// </summary>
		public static bool ZingIsConfigured
		{
			get
			{
				try
				{
					return ((ZingMode != "") && (ZingDrugTypeID != 0) && (ZingDoseTypeID != 0) && (ZingDeviceID != 0) && (ZingWorkstationName != ""));
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		private static string CLASS_NAME = "AppSettings";
	}
}
