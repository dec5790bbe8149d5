/*
 * Drives a pump on a serial port with text commands and reports the amount it measured. After
 * construction, Initialize(SerialPort, mode) stores the port and subscribes to its DataReceived
 * event. The command methods Dispense, Prime, EmptyPump, Abort and GetStatus then write commands
 * ending in a carriage return and read replies through GetInputBuffer, most of them after clearing
 * the input buffer. They do this only when the private mode is RealMode. Dispense, Prime and
 * EmptyPump set LastRequestedAmount; the DataReceived handler parses an "L 0…" reading into
 * DispensedAmount, raises PumpCompleatedEvent with both values, and GetStatus compares the two.
 * Most methods push a call-stack frame onto a TortaraException or wrap other exceptions in one.
 */
using System;
using System.IO.Ports;
using System.Globalization;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Client.Pump
{
	using Common = Solsalio.Common.Common;

	/// <summary>
	/// Summary description for IMeasurePump.
	/// </summary>
	public class IMeasure : IPump
	{
		/// <summary>
		/// Paired with each method's PROCEDURE_NAME to form the frame pushed onto, or given to, a
		/// TortaraException.
		/// </summary>
		private string CLASS_NAME = "IMeasure";

		public string Server { get; set; }
		public int UserID { get; set; }
		public string WorkstationName { get; set; }
		public int PumpNumber { get; set; }

		/// <summary>
		/// Read by GetInputBuffer's wait loop. It is set only through CancelPump, and nothing in
		/// this class resets it.
		/// </summary>
		private bool mbCancelPump;

		/// <summary>
		/// Backing field of IPump_Mode. It is set only by Initialize(SerialPort, mode), because the
		/// public Mode property throws.
		/// </summary>
		private MethEnumerators.PumpModes _Mode;
		/// <summary>
		/// Assigned only by Initialize(SerialPort, mode). Every command method uses it, so calling
		/// one before Initialize fails with an exception wrapped in TortaraException.
		/// </summary>
		private SerialPort moCOMControl;


		#region Constatants..........

		/// <summary>
		/// Tolerance GetStatus uses between the requested and measured amounts. For example, 10
		/// requested and 7.5 measured differ by 2.5, which exceeds 2.0 and gives a discrepancy.
		/// </summary>
		private const double fudge_factor = 2.0;
		public const string CLI_CMD_MD_PRIME_MODE = "M1";
		public const string CLI_CMD_MD_DISPENSE_MODE = "M2";
		public const string CLI_CMD_MD_ADMIN_MODE = "M3";
		public const string CLI_CMD_MD_BUBBLE_MODE = "M4";
		public const string CLI_CMD_MD_PUMP_DISPENSE = "D1";
		public const string CLI_CMD_MD_PUMP_REVERSE = "D2";
		public const string CLI_CMD_MD_TIME_ACTIVATION = "T";
		public const string CLI_CMD_MD_PUMP_SPEED = "R";
		public const string CLI_CMD_MD_REPEAT_COMMAND = "X";
		public const string CLI_CMD_MD_DISPENSE_ON_ROTATIONS = "V";
		public const string CLI_CMD_MD_DISPENSE_ON_WEIGHT = "W";
		/// <summary>
		/// Dispense and Prime build their amount command from a literal "L", and EmptyPump from a
		/// literal "E", so editing these constants alone does not change what those methods send.
		/// </summary>
		public const string CLI_CMD_MD_DISPENSE_ON_CONCENTRATION = "L";
		public const string CLI_CMD_MD_EMPTY = "E";
		public const string CLI_CMD_MD_ABORT = "A";
		public const string CLI_CMD_MD_CLEAR_FAULTS = "C";
		public const string CLI_CMD_MD_DEVICE_STATUS = "Q";
		/// <summary>
		/// Sent as the whole text "Scale Tare\r", unlike the one- or two-letter codes above.
		/// </summary>
		public const string CLI_CMD_SCALE_TARE = "Scale Tare";
		#endregion

		public void SetPumpNumber(int pumpNumber)
		{
		}

		/// <summary>
		/// Logs one activity row to the central service. Wrapper exceptions are rethrown as
		/// TortaraException with this frame pushed. A failure here stops the calling pump action.
		/// </summary>
		public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
		{
			string PROCEDURE_NAME = "InsertPumpActivity";
			try
			{
				// The timestamp is local time from DateTime.Now, and the user and workstation come
				// from the values given to the constructor.
				PumpActivityServiceWrapper.SavePumpActivity(Server, new PumpActivity()
				{
					DebugNote = dbgTxt,
					PumpActivityType = pumpActivityTypeID, 
					UserID = this.UserID, TimeStamp = DateTime.Now, 
					WorkstationName = this.WorkstationName
				});
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public int GetCurrentTotalizerValue()
		{
			return 0;
		}

		public void ClearTotalizer()
		{
		}
		
		/// <summary>
		/// Stores only the values InsertPumpActivity sends. The serial port and mode come later
		/// from Initialize(SerialPort, mode), which must run before any command method.
		/// </summary>
		public IMeasure(string server, int userid, string workstation)
		{
			Server = server;
			UserID = userid;
			WorkstationName = workstation;
		}
		
		public void Initialize(SerialPort pSerialConn, MethEnumerators.PumpModes peMode)
		{
			string PROCEDURE_NAME = "Initialize";
			try
			{
				moCOMControl = pSerialConn;
				// Calling Initialize again adds a second subscription, so each DataReceived event
				// would then parse and raise PumpCompleatedEvent twice.
				moCOMControl.DataReceived += new SerialDataReceivedEventHandler(moCOMControl_DataReceived);

				this.IPump_Mode = peMode;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		/// <summary>
		/// The serial port raises this event on its own thread, not the caller's, so
		/// PumpCompleatedEvent subscribers run on that thread.
		/// </summary>
		private void moCOMControl_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			string PROCEDURE_NAME = "moCOMControl_DataReceived";
			try
			{
				// If a command method has already read the waiting bytes, this waits up to 10000
				// polls and returns an empty string, so nothing is raised.
				string chBuffer = this.GetInputBuffer();

				if(chBuffer.Contains("L 0"))
				{
					int idx = chBuffer.IndexOf("L 0");

					// At least 8 characters must follow the start of the marker. A shorter tail is
					// dropped without a reading.
					if(chBuffer.Length - idx >= 8)
					{
						// Worked example: the buffer "xxL 012.34\r" gives the 8 characters "L
						// 012.34". Dropping the first two leaves "012.34", which parses to 12.34.
						string dispensedValue = chBuffer.Substring(chBuffer.IndexOf("L 0"), 8);
						dispensedValue = dispensedValue.Substring(2, dispensedValue.Length - 2);
						// This uses the invariant culture, and text that is not a
						// number throws and is caught below. The error is shown rather than
						// thrown, because nothing up the stack of this event handler could catch
						// it.
						double amountDispensed = double.Parse(dispensedValue, CultureInfo.InvariantCulture);
						DispensedAmount = amountDispensed;
						// RequestedAmount is whatever the latest Dispense, Prime or EmptyPump
						// stored, not necessarily the request this reading answers.
						OnPumpCompleated(new PumpCompleatedEventArgs() {RequestedAmount = LastRequestedAmount, DispensedAmount = amountDispensed});
					}
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				Error.Show(ex);
			}
			catch (SqlException se)
			{
				Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, se));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
			}

		}


		#region IPump Members

		public void Initialize(string serialNumber)
		{
			string PROCEDURE_NAME = "Initilize";
			try
			{
				// The catch below turns this into a TortaraException, so callers see that type
				// rather than NotImplementedException.
				throw new NotImplementedException("This method is not implemented for this pump type!");
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		/// <summary>
		/// Only the volume is sent. Outside RealMode the method does nothing and leaves
		/// LastRequestedAmount unchanged.
		/// </summary>
		public void Dispense(double pdDispenseVolume, double pdblMgsPerMl)
		{
			string PROCEDURE_NAME = "Dispense";
			try
			{
				if(IPump_Mode == MethEnumerators.PumpModes.RealMode)
				{

					this.InsertPumpActivity(string.Format("Before Dispense {0} mgs", pdDispenseVolume), 3);
					// Set before any command is written so that the DataReceived event and
					// GetStatus compare the measured amount against this request. For example,
					// 12.5 later sends "L12.5\r".
					this.LastRequestedAmount = pdDispenseVolume;
					
					if (!moCOMControl.IsOpen)
						{moCOMControl.Open();}


					this.ClearInputBuffer();	

			
					// Order matters: dispense mode, then tare, then the amount. The reply to each
					// of the first two is read and then discarded by ClearInputBuffer before the
					// next command.
					byte[] Command = Common.CDecode(CLI_CMD_MD_DISPENSE_MODE + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					GetInputBuffer();

				
					this.ClearInputBuffer();
					System.Threading.Thread.Sleep(20);
					Command = Common.CDecode(CLI_CMD_SCALE_TARE + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					this.GetInputBuffer();
					this.ClearInputBuffer();

					System.Threading.Thread.Sleep(20);

					// The amount is formatted with the invariant culture. The result is reported
					// later through DataReceived, not returned from this method.
					Command = Common.CDecode("L" + pdDispenseVolume.ToString(CultureInfo.InvariantCulture) + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					System.Threading.Thread.Sleep(20);

					// A failure while logging here propagates as TortaraException even though the
					// dispense command has already been written.
					this.InsertPumpActivity("After Dispense", 3);
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
			
		}

		/// <summary>
		/// Returns the amount unchanged; for example, 12.5 gives 12.5. The second argument does not
		/// enter the result.
		/// </summary>
		public double CalculateVolume(double pdblMgs, double piMgsPerMl)
		{
			string PROCEDURE_NAME = "CalculateVolume";
			try
			{
				return pdblMgs;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public string Prime(long plPrimeTime)
		{
			string PROCEDURE_NAME = "Prime";
			try
			{
				string szData = "";

				// Prime always sends this fixed amount, so a call sends "L10\r" and stores 10 as
				// LastRequestedAmount.
				double PrimeAmt = 10;

				if(IPump_Mode == MethEnumerators.PumpModes.RealMode)
				{
					this.InsertPumpActivity("Before Prime", 1);

					if (!moCOMControl.IsOpen)
						{
							moCOMControl.Open();
						}


					// prime
					this.ClearInputBuffer();

					byte[] Command = Common.CDecode(CLI_CMD_MD_DISPENSE_MODE + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					this.WriteDebug("Prime Command-2:" + Common.CEncode(Command),false);
					szData = this.GetInputBuffer();

					this.WriteDebug("Prime-2, Returned From Pump:" + szData,false);

					this.ClearInputBuffer();

					System.Threading.Thread.Sleep(20);

					Command = Common.CDecode(CLI_CMD_SCALE_TARE + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					szData = this.GetInputBuffer();
					this.ClearInputBuffer();

					System.Threading.Thread.Sleep(20);

					// As in Dispense, the reading that follows is left to DataReceived, the one
					// reader of it, so it is not split with or taken by a read on this thread.
					Command = Common.CDecode("L" + PrimeAmt.ToString() + "\r");
					LastRequestedAmount = PrimeAmt;
					moCOMControl.Write(Command, 0, Command.Length);
					this.WriteDebug("Prime Command-2:" + Common.CEncode(Command),false);
					System.Threading.Thread.Sleep(20);

					this.InsertPumpActivity("After Prime", 1);
				}

				// This is the reply read after the tare command, or an empty string outside
				// RealMode.
				return szData;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public void EmptyPump(long plEmptyTime)
		{
			string PROCEDURE_NAME = "EmptyPump";
			try
			{
				string szData = "";

				double PrimeAmt = 10;

				if(IPump_Mode == MethEnumerators.PumpModes.RealMode)
				{

					this.InsertPumpActivity("Before Empty", 2);

					if (!moCOMControl.IsOpen)
						{
							moCOMControl.Open();
						}


					byte[] Command;

					// empty
					this.ClearInputBuffer();

					Command = Common.CDecode(CLI_CMD_MD_PRIME_MODE + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					this.WriteDebug("Empty Command-2:" + Common.CEncode(Command),false);
	
	
					// get data 
					szData = this.GetInputBuffer();

					this.WriteDebug("Empty-2, Returned From Pump:" + szData,false);
	
					this.ClearInputBuffer();

					System.Threading.Thread.Sleep(20);

					// The time is appended as written; for example, 500 sends "T500\r". Its reply
					// is discarded at once by the ClearInputBuffer call that follows.
					Command = Common.CDecode(CLI_CMD_MD_TIME_ACTIVATION + plEmptyTime + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					this.ClearInputBuffer();


					System.Threading.Thread.Sleep(20);
					// Sends "E10\r" and stores 10 as LastRequestedAmount, the same fixed amount
					// Prime uses.
					Command = Common.CDecode("E" + PrimeAmt.ToString() + "\r");
					LastRequestedAmount = PrimeAmt;
					moCOMControl.Write(Command, 0, Command.Length);
					this.WriteDebug("Empty Command-2:" + Common.CEncode(Command),false);
					szData = this.GetInputBuffer();


					System.Threading.Thread.Sleep(20);

					this.InsertPumpActivity("After Empty", 2);
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public void SetDirection(MethEnumerators.PumpDirections pePumpDirection)
		{
			// no implementation for this pump.
		}

		public string GetStatus()
		{
			string PROCEDURE_NAME = "GetStatus";
			try
			{
				string szData = "";
						
				if(this.IPump_Mode == MethEnumerators.PumpModes.RealMode)
				{
					if (!moCOMControl.IsOpen)
						{
							moCOMControl.Open();
						}
					
					// The delay setting is converted to an int. A value that cannot be converted
					// throws, and the throw is wrapped below.
					Common.PauseMilliSeconds(System.Convert.ToInt32(AppSettings.PumpTimingDelay));
			
					byte[] Command = Common.CDecode(CLI_CMD_MD_DEVICE_STATUS + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					WriteDebug("Get Status:" + Common.CEncode(Command),false);
					
					szData = GetInputBuffer();

					WriteDebug("Get Status, Returned From Pump:" + szData, false);
					
					// DispensedAmount changes only when DataReceived parses a reading. Until a new
					// reading arrives, this compares the new request with the previous
					// measurement.
					if (System.Math.Abs( DispensedAmount - this.LastRequestedAmount) > fudge_factor)
					{
						szData = "Requested Amount Discrepancy";
					}
				}

				return szData;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public MethEnumerators.PumpStatuses GetStatusId()
		{
			string PROCEDURE_NAME = "GetStatusId";
			try
			{
				// When GetStatus has replaced the reply with "Requested Amount Discrepancy", the
				// text has no "OK", so this returns StatusError.
				string szData = GetStatus();

				// This returns OK when "OK" appears anywhere in the reply, or when the reply
				// is empty. An empty reply comes back when the pump is not in RealMode or when the
				// read loop timed out.
				if (szData.IndexOf("OK") >= 0 || szData.Length == 0 )
					return MethEnumerators.PumpStatuses.StatusOK;
				else
					return MethEnumerators.PumpStatuses.StatusError;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public void Abort()
		{
			string PROCEDURE_NAME = "Abort";
			try
			{
				string szData = "";

				if(this.IPump_Mode == MethEnumerators.PumpModes.RealMode)
				{
					this.InsertPumpActivity("Before Abort", 4);

					if (!moCOMControl.IsOpen)
						{moCOMControl.Open();}


					// abort
					this.ClearInputBuffer();

					byte[] Command = Common.CDecode(CLI_CMD_MD_ABORT + "\r");
					moCOMControl.Write(Command, 0, Command.Length);
					WriteDebug("Empty Command-2:" + Common.CEncode(Command),false);
	
	
					// get data 
					szData = GetInputBuffer();

					WriteDebug("Empty-2, Returned From Pump:" + szData,false);
	
					this.ClearInputBuffer();

					System.Threading.Thread.Sleep(20);

					this.InsertPumpActivity("After Abort", 4);
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public void RepeatDispense(long plRepeatNumber)
		{
			// Unlike the other unimplemented methods, this throws NotImplementedException
			// directly, without wrapping it in TortaraException.
			throw new System.NotImplementedException( "This operation is not implemented for this pump type" );
		}

		public string GetInputBuffer()
		{
			string PROCEDURE_NAME = "GetInputBuffer";
			try
			{
				string szData = "";
				long lTimeout = 0;

				// This is a busy loop with no sleep. After 10000 empty polls the loop ends
				// without changing mbCancelPump, so later calls still wait for their replies
				// unless CancelPump is set to true.
				while( this.moCOMControl.BytesToRead == 0 & !this.mbCancelPump )
				{
					lTimeout++;
					if (lTimeout == 10000)
					{
						break;
					}
				}

				// Bytes are drained in chunks of whatever BytesToRead reports until none remain.
				// Bytes that arrive after that moment are left for the next read or the
				// DataReceived handler.
				while ( moCOMControl.BytesToRead > 0 )
				{
					var chBuffer = new byte[ moCOMControl.BytesToRead ];

					moCOMControl.Read( chBuffer, 0, chBuffer.Length );

					szData += Common.CEncode( chBuffer );
				}

				return szData;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public void ClearInputBuffer()
		{
			string PROCEDURE_NAME = "ClearInputBuffer";
			try
			{
				// This drops received bytes not yet read, so a reply read afterwards answers the
				// command written after this call.
				moCOMControl.DiscardInBuffer();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		/// <summary>
		/// PrimeTime, Volume, Mode, GetPumpResponse and LastNumberOfStrokesOrMicrosteps throw on
		/// every access for this pump type.
		/// </summary>
		public long PrimeTime
		{
			get
			{
				throw new NotImplementedException				( "not implemented" );
			}
			set
			{
				throw new NotImplementedException				( "not implemented" );
			}
		}
		
		public double Volume
		{
			get
			{
				throw new NotImplementedException				( "not implemented" );
			}
		}

		public MethEnumerators.PumpModes Mode
		{
			get
			{
				throw new NotImplementedException				( "not implemented" );
			}
			set
			{
				throw new NotImplementedException				( "not implemented" );
			}
		}

		/// <summary>
		/// Each read sends a status query to the pump through GetStatus, with its delay and wait
		/// loop, and may replace the reply with the discrepancy text.
		/// </summary>
		public bool PumpIsReady
		{
			get
			{
				if(this.GetStatus().Contains("OK"))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Setting this to true makes every later GetInputBuffer call stop waiting until it is set
		/// back to false.
		/// </summary>
		public bool CancelPump
		{
			get
			{
				return mbCancelPump;
			}
			set
			{
				mbCancelPump = value;
			}
		}

		public MethEnumerators.PumpTypes PumpType
		{
			get
			{
				return MethEnumerators.PumpTypes.IVEK;
			}
		}

		public string GetPumpResponse
		{
			get
			{
				throw new NotImplementedException				( "not implemented" );
			}
		}

		/// <summary>
		/// Closes the port passed to Initialize, so the object that supplied it is closed as well.
		/// Nothing happens when disposing is false.
		/// </summary>
		public void Dispose( bool disposing )
		{
			if(disposing)
			{
				moCOMControl.Close();
			}
		}

		public double Measured(double amountMeasured, double mgPerMl)
		{
			throw new NotImplementedException				( "not implemented" );
		}

		public double Measured(double amountMeasured, long numberOfSteps, double mgPerMl)
		{
			throw new NotImplementedException				( "not implemented" );
		}

		public void BubbleClear()
		{
		}

		public void ClearFaults()
		{
		}

		public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
		{
			string PROCEDURE_NAME = "calcMgsStillNeededForPartialDose";
			try
			{
				// Like Initialize(string), this is rethrown as TortaraException by the catch
				// below.
				throw new NotImplementedException		( "This operation is not implemented for this pump type." );
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}

		public long LastNumberOfStrokesOrMicrosteps
		{
			get
			{
				throw new NotImplementedException( "This operation is not implemented for this pump type." );
			}
			set
			{
				throw new NotImplementedException( "This operation is not implemented for this pump type." );
			}
		}

		#endregion

		/// <summary>
		/// Every command method checks this for RealMode. In any other mode they send nothing and
		/// return an empty string or nothing.
		/// </summary>
		private MethEnumerators.PumpModes IPump_Mode
		{
			get { return _Mode; }
			set	{ _Mode = value; }
		}

		private void WriteDebug(string DebugText, bool appendMemUsage)
		{
			string PROCEDURE_NAME = "WriteDebug";
			try
			{
				// The writer is created on the first logged entry and then reused. When the
				// setting is off, no file is touched.
				if (AppSettings.WriteDebugValues)
				{
					if (debugWriter == null)
					{ debugWriter = new DebugLogWriter(AppSettings.DebugFileName); }

					debugWriter.WriteLogEntry("IVEKPump-- " + DebugText,appendMemUsage, "Solsalio.Client.Pump");
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw e;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, e);
			}
		}


		#region IPump Members

		/// <summary>
		/// Created lazily by WriteDebug and never closed by this class.
		/// </summary>
		private Tortara.Framework.Common.DebugLogWriter debugWriter;
		/// <summary>
		/// Raised only from the DataReceived handler, once for each reading that parses.
		/// </summary>
		public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;
        /// <summary>
        /// Set by Dispense to the requested amount, and by Prime and EmptyPump to 10.
        /// </summary>
        private double LastRequestedAmount;
        /// <summary>
        /// Written only by the DataReceived handler. It keeps its last value across new requests.
        /// </summary>
        private double DispensedAmount;

		// Wrap event invocations inside a protected virtual method
		// to allow derived classes to override the event invocation behavior
		protected virtual void OnPumpCompleated(PumpCompleatedEventArgs e)       {
			// An exception from a subscriber is wrapped here. When called from DataReceived, it
			// then reaches that handler's catch, which shows it instead of propagating it.
			string PROCEDURE_NAME = "OnPumpCompleated";
			try
			{
				// Copy to a temporary variable to be thread-safe.
				EventHandler<PumpCompleatedEventArgs> handler = PumpCompleatedEvent;
				if (handler != null) handler(this, e);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw ex;
			}
			catch (SqlException s)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
			}
		}




        public double GetLastRequestedAmount()
        {
            return LastRequestedAmount;
        }

        public double GetLastDispensedAmount()
        {
            return DispensedAmount;
        }
        #endregion

        /// <summary>
        /// This method will calculate the mgs that would be needed to complete the partial dose in mgs.
        /// </summary>
        /// <param name="RequestedMgs">The quantity requested.</param>
        /// <param name="DispensedMgs">The quantity dispensed before the pump quit.</param>
        /// <param name="MgsperMl">not needed for diluted and undiluted units.</param>
        /// <returns></returns>
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            string PROCEDURE_NAME = "calcMgsStillNeededForPartialDose";
            try
            {
                // For example, 20 requested and 14.5 dispensed give 5.5. Dispensing more than
                // requested gives a negative result, such as 20 and 21 giving -1.
                return RequestedMgs - DispensedMgs;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException s)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, s); ;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex); ;
            }
        }
	}
}
