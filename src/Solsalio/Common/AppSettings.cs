using Tortara.Framework.Common;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace Solsalio.Common
{
  /// <summary>
  /// Static, read-only access to workstation settings. The typed members catch every read or
  /// conversion failure and return a fixed default instead, while the plain string members pass the
  /// raw value or exception through.
  /// </summary>
  public class AppSettings
  {
    private static string CLASS_NAME = "AppSettings";

    /// <summary>
    /// Private so that the class is used only through its static members.
    /// </summary>
    private AppSettings()
    {
    }

    /// <summary>
    /// Gets the mlperMicrostep of the Pump.
    /// </summary>
    public static double ThermoFisherMlperMicrostep
    {
      get
      {
        try
        {
          return Convert.ToDouble(ClientSettings.Setting("ThermoFisherMlperMicrostep"));
        }
        catch (Exception e)
        {
          // Zero means no calibration; any volume computed from microsteps with this factor comes
          // out as 0 ml, so callers should treat zero as unset rather than divide by it.
          return 0;
        }
      }
    }

    /// <summary>
    /// Gets the calibration setting of the Pump 2.
    /// </summary>
    public static double ThermoFisherMlperMicrostepPump2
    {
      get
      {
        try
        {
          return Convert.ToDouble(ClientSettings.Setting("ThermoFisherMlperMicrostepPump2"));
        }
        catch (Exception e)
        {
          // Same zero fallback as pump 1, so a missing pump 2 calibration never borrows the pump 1
          // factor.
          return 0;
        }
      }
    }

    /// <summary>
    /// Returns whether or not to write Debug values
    /// </summary>
    public static bool WriteDebugValues
    {
      get
      {
        try
        {
          // Only true or false in any letter case parse; other text such as 1 or yes throws and
          // gives false, while null gives false without throwing.
          return Convert.ToBoolean(ClientSettings.Setting("WriteDebugValues"));
        }
        catch (Exception ex)
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Gets the current Signature Pad Type.
    /// </summary>
    public static int SigPadType
    {
      get
      {
        try
        {
          // Convert.ToInt32 of null gives 0, so an absent value yields pad type 0, not the
          // fallback of 1; only non-numeric text or a failed read gives 1.
          return Convert.ToInt32(ClientSettings.Setting("SigPadType"));
        }
        catch (Exception e)
        {
          // Default to 1.
          return 1;
        }
      }
    }

    /// <summary>
    /// Gets the Debug File Name.
    /// </summary>
    public static string DebugFileName
    {
      get
      {
        try
        {
          return ClientSettings.Setting("DebugFileName");
        }
        catch (Exception e)
        {
          return "";
        }
      }
    }

    /// <summary>
    /// Gets the Remote Support Location.
    /// </summary>
    public static string RemoteSupportToolLocation
    {
      get
      {
        try
        {
          string sFileName = "";

          try
          {     sFileName = ClientSettings.Setting("RemoteSupportToolLocation");
              }
          catch (Exception ex)
          {

              // A missing or unreadable setting falls back to the Support tool under the startup
              // folder, the same path used for an empty value below.
              return Application.StartupPath + @"\Support\RemoteSupport.exe";
          }
          if (sFileName != null)
          {
              if (sFileName.Length > 0)
              {
                  // The setting is appended to the startup folder as is, so it must begin with a
                  // path separator, for example a value of \Tools\Rs.exe gives the startup folder
                  // followed by \Tools\Rs.exe.
                  return Application.StartupPath + sFileName;
              }
              else
              {
                  return Application.StartupPath + @"\Support\RemoteSupport.exe";
              }
          }
          else
          {
              return Application.StartupPath + @"\Support\RemoteSupport.exe";
          }   

          
        }
        catch (Exception e)
        {
          // Only reached if reading the startup folder or joining the path fails; callers then get
          // an empty path rather than an exception.
          return "";
        }
      }
    }
    /// <summary>
    /// Gets the Help Server URL.
    /// </summary>
    public static string HelpServerURL
    {
        get
        {
            try
            {
                 string sHelpServerURL = "";

                try
                {
                    sHelpServerURL = ClientSettings.Setting("HelpServerURL");
                }
                catch (Exception ex)
                {

                    // A failed read gives null, while any other failure gives an empty string, so
                    // callers must handle both null and empty as "no help server".
                    return null;
                }

                // A setting that is present but empty is returned unchanged as an empty string.
                return sHelpServerURL;

            }
            catch (Exception e)
            {
                return "";
            }
        }
    }

    public static ConfigurationSection ServerList
    {
      get
      {
        // Returns null when the Servers section is not declared in the config file; the cast also
        // throws if the section is declared with a handler of a different type.
        return (ConfigurationSection)ConfigurationManager.GetSection("Servers");
      }
    }

    #region PUMP


    /// <summary>
    /// Gets whether pump 1 is used.
    /// </summary>
    public static bool UsePump1
    {
      get
      {
        try
        {
          // The key is UsePump, not UsePump1, so the config entry for the first pump keeps the
          // unnumbered name.
          return Convert.ToBoolean(ClientSettings.Setting("UsePump"));
        }
        catch (Exception e)
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Gets the COM Port to control the pump.
    /// </summary>
    public static string COMPort
    {
      get
      {
        // Unlike the typed settings above, these string settings have no try/catch, so any
        // exception from ClientSettings reaches the caller and a missing value is not replaced
        // with a default.
        return ClientSettings.Setting("COMPort");
      }
    }

    /// <summary>
    /// Gets the Pump Speed
    /// </summary>
    public static string PumpSpeed
    {
      get
      {
        return ClientSettings.Setting("PumpSpeed");
      }
    }

    /// <summary>
    /// Gets the Pump rate
    /// </summary>
    public static string PumpRate
    {
      get
      {
        return ClientSettings.Setting("PumpRate");
      }
    }

    /// <summary>
    /// Gets the PumpTimingDelay
    /// </summary>
    public static string PumpTimingDelay
    {
      get
      {
        return ClientSettings.Setting("PumpTimingDelay");
      }
    }

    /// <summary>
    /// Gets the Parity bit.
    /// </summary>
    public static string Parity
    {
      get
      {
        return ClientSettings.Setting("Parity");
      }
    }

    /// <summary>
    /// Gets the StopBits
    /// </summary>
    public static string StopBits
    {
      get
      {
        return ClientSettings.Setting("StopBits");
      }
    }

    public static string DataBits
    {
      get
      {
        return ClientSettings.Setting("DataBits");
      }
    }

    /// <summary>
    /// Gets the DsrTsr
    /// </summary>
    public static string DsrTsr
    {
      get
      {
        return ClientSettings.Setting("DsrTsr");
      }
    }

    /// <summary>
    /// Gets the XonXoff
    /// </summary>
    public static string XonXoff
    {
      get
      {
        return ClientSettings.Setting("XonXoff");
      }
    }

    /// <summary>
    /// Gets the CtsRts
    /// </summary>
    public static string CtsRts
    {
      get
      {
        return ClientSettings.Setting("CtsRts");
      }
    }

    /// <summary>
    /// Gets the FlowControlRs485
    /// </summary>
    public static string FlowControlRs485
    {
      get
      {
        return ClientSettings.Setting("FlowControlRs485");
      }
    }

    /// <summary>
    /// Gets the EnableDtr
    /// </summary>
    public static string EnableDtr
    {
      get
      {
        return ClientSettings.Setting("EnableDtr");
      }
    }

    /// <summary>
    /// Gets the EnableRts
    /// </summary>
    public static string EnableRts
    {
      get
      {
        return ClientSettings.Setting("EnableRts");
      }
    }

    /// <summary>
    /// Gets the DefaultDelay
    /// </summary>
    public static string DefaultDelay
    {
      get
      {
        return ClientSettings.Setting("DefaultDelay");
      }
    }

    /// <summary>
    /// Gets the AutoDoseVolStep
    /// </summary>
    public static string AutoDoseVolStep
    {
      get
      {
        return ClientSettings.Setting("AutoDoseVolStep");
      }
    }

    /// <summary>
    /// Gets the AutoDoseSpeed
    /// </summary>
    public static string AutoDoseSpeed
    {
      get
      {
        return ClientSettings.Setting("AutoDoseSpeed");
      }
    }

    /// <summary>
    /// Gets the AutoDoseAccel
    /// </summary>
    public static string AutoDoseAccel
    {
      get
      {
        return ClientSettings.Setting("AutoDoseAccel");
      }
    }

    /// <summary>
    /// Gets the AutoDoseRunCurrent
    /// </summary>
    public static string AutoDoseRunCurrent
    {
      get
      {
        return ClientSettings.Setting("AutoDoseRunCurrent");
      }
    }

    /// <summary>
    /// Gets the AutoDoseIdleCurrent
    /// </summary>
    public static string AutoDoseIdleCurrent
    {
      get
      {
        return ClientSettings.Setting("AutoDoseIdleCurrent");
      }
    }

    /// <summary>
    /// Gets the AutoDoseSerialNumber
    /// </summary>
    public static string AutoDoseSerialNumber
    {
      get
      {
        return ClientSettings.Setting("AutoDoseSerialNumber");
      }
    }

    /// <summary>
    /// Gets the AutoDoseDirection
    /// </summary>
    public static string AutoDoseDirection
    {
      get
      {
        return ClientSettings.Setting("AutoDoseDirection");
      }
    }

    /// <summary>
    /// Gets whether the workstation is to use the Signature Pad.
    /// </summary>
    public static string UseSignaturePad
    {
      get
      {
        return ClientSettings.Setting("UseSignaturePad");
      }
    }

    /// <summary>
    /// Gets the ApplicationLayoutFile
    /// </summary>
    public static string ApplicationLayoutFile
    {
      get
      {
        return ClientSettings.Setting("ApplicationLayoutFile");
      }
    }

    /// <summary>
    /// Gets the DisplayNavigation
    /// </summary>
    public static string DisplayNavigation
    {
      get
      {
        return ClientSettings.Setting("DisplayNavigation");
      }
    }

    /// <summary>
    /// Gets the DisplayStatusBar
    /// </summary>
    public static string DisplayStatusBar
    {
      get
      {
        return ClientSettings.Setting("DisplayStatusBar");
      }
    }

    /// <summary>
    /// Gets the DisplayToolbar
    /// </summary>
    public static string DisplayToolbar
    {
      get
      {
        return ClientSettings.Setting("DisplayToolbar");
      }
    }

    /// <summary>
    /// Gets the MaximizeOnStatup
    /// </summary>
    public static string MaximizeOnStatup
    {
      get
      {
        return ClientSettings.Setting("MaximizeOnStatup");
      }
    }

    /// <summary>
    /// Gets the LeftTabOnStartup
    /// </summary>
    public static string LeftTabOnStartup
    {
      get
      {
        return ClientSettings.Setting("LeftTabOnStartup");
      }
    }

    /// <summary>
    /// Gets the UnPinLeftNavOnStartup
    /// </summary>
    public static string UnPinLeftNavOnStartup
    {
      get
      {
        return ClientSettings.Setting("UnPinLeftNavOnStartup");
      }
    }

    #endregion

    #region DOUBLE PUMP

    #region PUMP 2

    /// <summary>
    /// Gets whether pump 2 is used.
    /// </summary>
    public static bool UsePump2
    {
      get
      {
        try
        {
          // Pump 2 is only used when this value parses to true; absent or malformed values leave
          // it off.
          return Convert.ToBoolean(ClientSettings.Setting("UsePump2"));
        }
        catch (Exception e)
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Gets the COM Port to control the pump.
    /// </summary>
    public static string COMPort2
    {
      get
      {
        return ClientSettings.Setting("COMPort2");
      }
    }

    /// <summary>
    /// Gets the Pump Speed
    /// </summary>
    public static string PumpSpeed2
    {
      get
      {
        return ClientSettings.Setting("PumpSpeed2");
      }
    }

    /// <summary>
    /// Gets the Pump rate
    /// </summary>
    public static string PumpRate2
    {
      get
      {
        return ClientSettings.Setting("PumpRate2");
      }
    }

    /// <summary>
    /// Gets the PumpTimingDelay
    /// </summary>
    public static string PumpTimingDelay2
    {
      get
      {
        return ClientSettings.Setting("PumpTimingDelay2");
      }
    }

    /// <summary>
    /// Gets the Parity bit.
    /// </summary>
    public static string Parity2
    {
      get
      {
        return ClientSettings.Setting("Parity2");
      }
    }

    /// <summary>
    /// Gets the StopBits
    /// </summary>
    public static string StopBits2
    {
      get
      {
        return ClientSettings.Setting("StopBits2");
      }
    }

    public static string DataBits2
    {
      get
      {
        return ClientSettings.Setting("DataBits2");
      }
    }

    /// <summary>
    /// Gets the DsrTsr
    /// </summary>
    public static string DsrTsr2
    {
      get
      {
        return ClientSettings.Setting("DsrTsr2");
      }
    }

    /// <summary>
    /// Gets the XonXoff
    /// </summary>
    public static string XonXoff2
    {
      get
      {
        return ClientSettings.Setting("XonXoff2");
      }
    }

    /// <summary>
    /// Gets the CtsRts
    /// </summary>
    public static string CtsRts2
    {
      get
      {
        return ClientSettings.Setting("CtsRts2");
      }
    }

    /// <summary>
    /// Gets the FlowControlRs485
    /// </summary>
    public static string FlowControlRs4852
    {
      get
      {
        return ClientSettings.Setting("FlowControlRs4852");
      }
    }

    /// <summary>
    /// Gets the EnableDtr
    /// </summary>
    public static string EnableDtr2
    {
      get
      {
        return ClientSettings.Setting("EnableDtr2");
      }
    }

    /// <summary>
    /// Gets the EnableRts
    /// </summary>
    public static string EnableRts2
    {
      get
      {
        return ClientSettings.Setting("EnableRts2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseVolStep
    /// </summary>
    public static string AutoDoseVolStep2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseVolStep2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseSpeed
    /// </summary>
    public static string AutoDoseSpeed2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseSpeed2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseAccel
    /// </summary>
    public static string AutoDoseAccel2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseAccel2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseRunCurrent
    /// </summary>
    public static string AutoDoseRunCurrent2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseRunCurrent2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseIdleCurrent
    /// </summary>
    public static string AutoDoseIdleCurrent2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseIdleCurrent2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseSerialNumber
    /// </summary>
    public static string AutoDoseSerialNumber2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseSerialNumber2");
      }
    }

    /// <summary>
    /// Gets the AutoDoseDirection
    /// </summary>
    public static string AutoDoseDirection2
    {
      get
      {
        return ClientSettings.Setting("AutoDoseDirection2");
      }
    }

    /// <summary>
    /// Gets the setting for whether the workstation uses MPMSoft.
    /// </summary>
    public static string WorkstationUsesMPMSoft
    {
      get
      {
        return ClientSettings.Setting("WorkstationUsesMPMSoft");
      }
    }

    #endregion

    #region PUMP 1

    /// <summary>
    /// Gets the vairable rate of pump 1 so we can use it when using variable rate pumps
    /// </summary>
    public static string VariableRatePumpRate
    {
        get
        {
            try
            {
                // Convert.ToString turns null into an empty string, so the fallback of 25 applies
                // only when reading throws, not when the setting is missing.
                return Convert.ToString(ClientSettings.Setting("VariableRatePumpRate"));
            }
            catch (Exception e)
            {
                // Default to 25.
                return "25";
            }
        }
    }

    /// <summary>
    /// Gets the vairable rate of pump 2 so we can use it when using variable rate pumps
    /// </summary>
    public static string VariableRatePumpRate2
    {
        get
        {
            try
            {
                // Like pump 1, an absent value gives an empty string here; 25 is returned only on
                // an exception.
                return Convert.ToString(ClientSettings.Setting("VariableRatePumpRate2"));
            }
            catch (Exception e)
            {
                // Default to 25.
                return "25";
            }
        }
    }

    /// <summary>
    /// Gets the name of pump 1
    /// </summary>
    public static string Pump1Name
    {
        get
        {
            try
            {
                return Convert.ToString(ClientSettings.Setting("Pump1Name"));
            }
            catch (Exception e)
            {
                // Default to blank.
                return "";
            }
        }
    }

    /// <summary>
    /// Gets the pump type of pump 1 as an Int32
    /// </summary>
    public static int Pump1TypeId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump1TypeId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// Gets the pump 1 cycle settings
    /// </summary>
    public static int Pump1CycleTime
    {
        get
        {
            try
            {
                // A blank or non-numeric value makes the conversion throw and gives 15; a missing
                // (null) value converts to 0 rather than 15.
                return Convert.ToInt32(ClientSettings.Setting("Pump1CycleTime"));
            }
            catch (Exception e)
            {
                // Default to 15.
                return 15;
            }
        }
    }

    /// <summary>
    /// Gets the pump 1 location settings
    /// </summary>
    public static int Pump1LocationId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump1LocationId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// Gets the pump 1 calibration amount.
    /// </summary>
    public static int Pump1CalibrationAmount
    {
        get
        {
            try
            {
                // Null converts to 0 rather than the fallback of 10; only blank or non-numeric
                // text, or a failed read, gives 10.
                return Convert.ToInt32(ClientSettings.Setting("Pump1CalibrationAmount"));
            }
            catch (Exception e)
            {
                // Default to 10.
                return 10;
            }
        }
    }

    /// <summary>
    /// Gets the drug type that pump 1 is connected to.
    /// </summary>
    public static int Pump1DrugTypeId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump1DrugTypeId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// Gets the pump 1 dose type settings
    /// </summary>
    public static int Pump1DoseTypeId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump1DoseTypeId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    #endregion

    #region PUMP 2

    /// <summary>
    /// Gets the name of pump 2
    /// </summary>
    public static string Pump2Name
    {
        get
        {
            try
            {
                return Convert.ToString(ClientSettings.Setting("Pump2Name"));
            }
            catch (Exception e)
            {
                // Default to blank.
                return "";
            }
        }
    }

    /// <summary>
    /// Gets the pump type of pump 2 as an Int32
    /// </summary>
    public static int Pump2TypeId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump2TypeId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// Gets the pump 2 cycle settings
    /// </summary>
    public static int Pump2CycleTime
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump2CycleTime"));
            }
            catch (Exception e)
            {
                // Default to 15.
                return 15;
            }
        }
    }

    /// <summary>
    /// Gets the pump 2 location settings
    /// </summary>
    public static int Pump2LocationId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump2LocationId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// Gets the pump 2 calibration amount.
    /// </summary>
    public static int Pump2CalibrationAmount
    {
        get
        {
            try
            {
                // Same rule as pump 1: null gives 0, while unparseable text gives 10.
                return Convert.ToInt32(ClientSettings.Setting("Pump2CalibrationAmount"));
            }
            catch (Exception e)
            {
                // Default to 10.
                return 10;
            }
        }
    }

    /// <summary>
    /// Gets the drug type that pump 2 is connected to.
    /// </summary>
    public static int Pump2DrugTypeId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump2DrugTypeId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }

    /// <summary>
    /// Gets the pump 2 dose type settings
    /// </summary>
    public static int Pump2DoseTypeId
    {
        get
        {
            try
            {
                return Convert.ToInt32(ClientSettings.Setting("Pump2DoseTypeId"));
            }
            catch (Exception e)
            {
                // Default to 0.
                return 0;
            }
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// Gets whether the workstation will force prompt for pump calibration during pump setup screen.
    /// </summary>
    public static bool PromptForCalibrationOnPumpSetup
    {
        get
        {
            try
            {
                return Convert.ToBoolean(ClientSettings.Setting("PromptForCalibrationOnPumpSetup"));
            }
            catch (Exception e)
            {
                // Default to false.
                return false;
            }
        }
    }

    /// <summary>
    /// Gets whether the workstation will use Zero Transfer mode.
    /// </summary>
    public static bool AccuvertZeroTransferMode
    {
        get
        {
            try
            {
                // Zero Transfer mode stays off unless the setting is exactly true in any letter
                // case.
                return Convert.ToBoolean(ClientSettings.Setting("AccuvertZeroTransferMode"));
            }
            catch (Exception e)
            {
                // Default to false.
                return false;
            }
        }
    }

    /// <summary>
    /// Gets the mgs per ml
    /// </summary>
    public static int MgPerMl
    {
        get
        {
            try
            {
                // The key is MgsPerMl, not the property name. A null value gives 0 and unparseable
                // text gives 10, so a divisor of zero is possible.
                return Convert.ToInt32(ClientSettings.Setting("MgsPerMl"));
            }
            catch (Exception e)
            {
                // Default to 10.
                return 10;
            }
        }
    }

    /// <summary>
    /// Gets the mgs per ml
    /// </summary>
    public static int MgPerMl2
    {
        get
        {
            try
            {
                // Same key spelling and null-to-0 rule as MgPerMl, read separately for the second
                // pump.
                return Convert.ToInt32(ClientSettings.Setting("MgsPerMl2"));
            }
            catch (Exception e)
            {
                // Default to 10.
                return 10;
            }
        }
    }


    public static string GemBoxWorksheetLicense
    {
        get
        {
            try
            {
                // The key is GemBoxSheetSerialNum, not the property name. An empty string is
                // returned both when the value is absent and when reading fails.
                return Convert.ToString(ClientSettings.Setting("GemBoxSheetSerialNum"));
            }
            catch (Exception e)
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
                // Read from GemBoxDocumentSerialNum; absence and failure both give an empty
                // string.
                return Convert.ToString(ClientSettings.Setting("GemBoxDocumentSerialNum"));
            }
            catch (Exception e)
            {
                return "";
            }
        }
    }
  }
}
