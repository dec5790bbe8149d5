/*
 * Drives a pump over a serial port. It builds text commands from CommandPrefix, a command letter,
 * an optional number and CommandSuffix, turns them into bytes with CDecode, and writes them to the
 * SerialPort given to Initialize. Dispense, Prime and EmptyPump turn a requested amount or a time
 * into a microstep count, send an "F" command and then a "P" move command, and read the reply with
 * GetInputBuffer. Each of them saves "Before" and "After" activity records through the pump
 * activity service. Initialize must run first, because it stores the port and the mode that the
 * command methods test. Dispense records its step count, which the two-argument Measured later
 * uses to compute millilitres per microstep.
 */
using System;
using System.IO.Ports;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Client.Pump
{
	public class ThermoFLite : IPump
	{
		/// <summary>
		/// Used as the class label in every call-stack push and in every wrapped TortaraException
		/// in this class.
		/// </summary>
		private string CLASS_NAME = "SciLogPump";

		/// <summary>
		/// Every command is this prefix, a letter, an optional number and CommandSuffix, so a
		/// 5000-step move becomes "/1P5000R". Dispense, Prime, EmptyPump, GetStatus and Abort also
		/// append a carriage return.
		/// </summary>
		public const string CommandPrefix = "/1";
		public const string CommandSuffix = "R";
		public const long microstepPerRevolution = 51200;
		/// <summary>
		/// Sent with the "j" command in Initialize.
		/// </summary>
		public const int microsteppingMode = 256;
		/// <summary>
		/// Sent with the "m" command in Initialize.
		/// </summary>
		public const int runningCurrent = 85;
		/// <summary>
		/// calcStepsForPrime multiplies this by the prime or empty time to get a step count, so a
		/// time of 2 gives 610350 steps.
		/// </summary>
		public const int defaultVelocity = 305175;

		private MethEnumerators.PumpModes _Mode;
		/// <summary>
		/// Read only by the wait loop in GetInputBuffer, where true skips the wait. It is separate
		/// from the public CancelPump property.
		/// </summary>
		private bool mbCancelPump;

		/// <summary>
		/// The senders below write the letters "F", "P", "Q", "T", "m" and "j" as literals rather
		/// than using these constants, so editing a constant here does not change what goes to the
		/// pump.
		/// </summary>
		public const string ThermoFLite_COMMAND_VOLUME = "P";
		public const string ThermoFLite_COMMAND_PRIME = "P";
		public const string ThermoFLite_COMMAND_EMPTY = "D";
		public const string ThermoFLite_COMMAND_FORWARD = "P";
		public const string ThermoFLite_COMMAND_REVERSE = "F";
		public const string ThermoFLite_COMMAND_SET_RUNNING_CURRENT = "m";
		public const string ThermoFLite_COMMAND_Set_MICROSTEPPING_MODE = "j";
		public const string ThermoFLite_COMMAND_ABORT = "T";
		public const string ThermoFLite_COMMAND_STATUS = "Q";

        /// <summary>
        /// Dispense sets this to the step count it computed, and Measured(amount, mgPerMl) divides
        /// by it. It is therefore tied to the most recent Dispense and stays 0 until the first one.
        /// </summary>
        public long LastNumberOfStrokesOrMicrosteps { get; set; }
        /// <summary>
        /// Server, UserID and WorkstationName go into every activity record that InsertPumpActivity
        /// saves, and Server also selects the service endpoint.
        /// </summary>
        public string Server { get; set; }
		public int UserID { get; set; }
		public string WorkstationName { get; set; }

		/// <summary>
		/// Saves a pump activity record through the pump activity service.
		/// </summary>
		/// <param name="dbgTxt">The log message.</param>
		/// <param name="pumpActivityTypeID">The PumpActivityType of the activity.</param>
		public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
        {
            string STACK_LOCATION = "InsertPumpActivity";

            try
            {
				var pumpActivity = new PumpActivity
				{
					DebugNote = dbgTxt,
					PumpActivityType = pumpActivityTypeID,
					UserID = UserID,
					TimeStamp = DateTime.Now,
					WorkstationName = WorkstationName
				};

				// Called before and after each pump command. A failure here is rethrown as a
				// TortaraException, and when it happens before a command, that command is never
				// sent.
				PumpActivityServiceWrapper.SavePumpActivity(Server, pumpActivity);
            }
            catch (TortaraException ne)
            {
                // TortaraException is passed on with this location added to its call stack. Any
                // other exception is wrapped in a new TortaraException.
                ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
                throw ne;
            }
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
            }
        }

		#region IPump members

        public int PumpNumber { get; set; }

        /// <summary>
        /// Stores only the service context, plus a debug log writer when debug values are enabled.
        /// The serial port is not touched until Initialize is called.
        /// </summary>
        public ThermoFLite(string server, int userid, string workstation)
        {
            Server = server;
			UserID = userid;
			WorkstationName = workstation;

			if (AppSettings.WriteDebugValues)
			{
				debugWriter = new DebugLogWriter(AppSettings.DebugFileName);
			}
        }

        public void SetPumpNumber(int pumpNumber)
        {
            string STACK_LOCATION = "SetPumpNumber";

            try
            {
                this.PumpNumber = pumpNumber;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
            }

        }

		/// <summary>
		/// Stores the port and the mode. Only COMPort mode opens the port and sends the setup
		/// commands. In any other mode the command methods below send nothing and return empty
		/// results.
		/// </summary>
		public void Initialize(SerialPort pSerialConn, MethEnumerators.PumpModes peMode)
		{
			string STACK_LOCATION = "Initialize";

			try
			{
				this.moCOMControl = pSerialConn;
				this.IPump_Mode = peMode;
				if (this.IPump_Mode == MethEnumerators.PumpModes.COMPort)
				{
					if (!this.moCOMControl.IsOpen)
					{
						this.moCOMControl.Open();
					}

					this.ClearInputBuffer();
					// Builds "/1m85R" from the running current constant. No reply is read for
					// either setup command.
					byte[] ab = Solsalio.Common.Common.CDecode(CommandPrefix + "m" + runningCurrent.ToString() + CommandSuffix);
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					// Waits 100 ms before the next write so the two setup commands are not sent
					// back to back.
					System.Threading.Thread.Sleep(100);

					this.ClearInputBuffer();
					// Builds "/1j256R" from the microstepping constant.
					byte[] abb = Solsalio.Common.Common.CDecode(CommandPrefix + "j" + microsteppingMode.ToString() + CommandSuffix);
					this.moCOMControl.Write(abb, 0, (int)abb.Length);
					System.Threading.Thread.Sleep(100);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		/// <summary>
		/// Always throws NotImplementedException, which the general catch wraps. Callers therefore
		/// receive a TortaraException, and the same holds for ClearFaults and BubbleClear.
		/// </summary>
		public void Initialize(string serialNumber)
		{
			string STACK_LOCATION = "Initialize";

			try
			{
				throw new NotImplementedException("This method is not implemented for this pump type!");
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		public void ClearFaults()
		{
			string STACK_LOCATION = "ClearFaults";

			try
			{
				throw new NotImplementedException("This method is not implemented for this pump type!");
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		public void BubbleClear()
		{
			string STACK_LOCATION = "BubbleClear";

			try
			{
				throw new NotImplementedException("This method is not implemented for this pump type!");
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		/// <summary>
		/// The first argument is an amount in mg, as the log text shows, not a volume. The step
		/// count is computed and stored before the mode check, so LastNumberOfStrokesOrMicrosteps
		/// changes even outside COMPort mode.
		/// </summary>
		public void Dispense(double pdDispenseVolume, double pdblMgsPerMl)
		{
			string STACK_LOCATION = "Dispense";

			try
			{
                long numberOfSteps = this.CalculateSteps(pdDispenseVolume, pdblMgsPerMl);
                LastNumberOfStrokesOrMicrosteps = numberOfSteps;
				if (this.IPump_Mode == MethEnumerators.PumpModes.COMPort)
				{
					InsertPumpActivity(string.Format("Before Dispense {0} mgs", pdDispenseVolume), (int)MethEnumerators.PumpActivityTypes.Dispense);
					if (!this.moCOMControl.IsOpen)
					{
						this.moCOMControl.Open();
					}

					this.ClearInputBuffer();
					// Sends "F" with 0, the same command Prime sends. EmptyPump sends "F" with 1
					// instead.
					byte[] ab = Solsalio.Common.Common.CDecode(CommandPrefix + "F" + 0.ToString() + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					System.Threading.Thread.Sleep(100);

					this.ClearInputBuffer();
					// Sends the move command with the step count, for example "/1P5000R" followed
					// by a carriage return. GetInputBuffer then waits for the reply and discards
					// it.
					ab = Solsalio.Common.Common.CDecode(CommandPrefix + "P" + numberOfSteps.ToString() + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					GetInputBuffer();

					InsertPumpActivity("After Dispense", (int)MethEnumerators.PumpActivityTypes.Dispense);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		/// <summary>
		/// Converts mg to ml by dividing by the concentration, then divides by the configured ml
		/// per microstep. Pump number 2 has its own setting. For 50 mg at 10 mg/ml that is 5 ml,
		/// and at 0.001 ml per microstep about 5000 steps.
		/// </summary>
		private long CalculateSteps(double amtVol, double mgsPerMl)
		{
			string STACK_LOCATION = "CalculateSteps";

			try
			{
				long steps = 0;

                if(PumpNumber==2)
                {
                    // The cast to long drops any fraction, so a quotient that lands just below a
                    // whole number loses one step.
                    steps = (long)((amtVol / mgsPerMl) / AppSettings.ThermoFisherMlperMicrostepPump2);
                }
                else
                {
                    steps = (long)((amtVol / mgsPerMl) / AppSettings.ThermoFisherMlperMicrostep);
                }
                return steps;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		/// <summary>
		/// Divides by a tenth of the concentration, which differs from CalculateSteps; 50 mg at 20
		/// gives 50 / 2.0 = 25.
		/// </summary>
		public double CalculateVolume(double pdblMgs, double piMgsPerMl)
		{
			//Ml = mg/(mg/10ml)
			return (pdblMgs / (piMgsPerMl / 10.0));
		}

		/// <summary>
		/// Returns the pump's reply text to the move command, or an empty string when the mode is
		/// not COMPort.
		/// </summary>
		public string Prime(long plPrimeTime)
		{
			string STACK_LOCATION = "Prime";

			try
			{
				string rsult = "";
				long steps = this.calcStepsForPrime(plPrimeTime);

				if (this.IPump_Mode == MethEnumerators.PumpModes.COMPort)
				{
					InsertPumpActivity("Before Prime", (int)MethEnumerators.PumpActivityTypes.Prime);
					if (!this.moCOMControl.IsOpen)
					{
						this.moCOMControl.Open();
					}

					this.ClearInputBuffer();

					byte[] ab = Solsalio.Common.Common.CDecode(CommandPrefix + "F" + 0.ToString() + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					System.Threading.Thread.Sleep(100);

					this.ClearInputBuffer();
					ab = Solsalio.Common.Common.CDecode(CommandPrefix + "P" + steps.ToString() + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					rsult = GetInputBuffer();

					InsertPumpActivity("After Prime", (int)MethEnumerators.PumpActivityTypes.Prime);
				}
				return rsult;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}


		/// <summary>
		/// A pure multiplication in long arithmetic; a time of 10 gives 3051750 steps.
		/// </summary>
		private long calcStepsForPrime(long plPrimeTime)
		{
			string STACK_LOCATION = "calcStepsForPrime";

			try
			{
				return (defaultVelocity * plPrimeTime);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		/// <summary>
		/// Uses the same step count as Prime for the same time, but sends "F" with 1 before the
		/// move.
		/// </summary>
		public void EmptyPump(long plEmptyTime)
		{
			string STACK_LOCATION = "";

			try
			{
				long steps = this.calcStepsForPrime(plEmptyTime);

                if (this.IPump_Mode == MethEnumerators.PumpModes.COMPort)
				{
					InsertPumpActivity("Before Empty", (int)MethEnumerators.PumpActivityTypes.Empty);
					if (!this.moCOMControl.IsOpen)
					{
						this.moCOMControl.Open();
					}

					this.ClearInputBuffer();
					byte[] ab = Solsalio.Common.Common.CDecode(CommandPrefix + "F" + 1.ToString() + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					System.Threading.Thread.Sleep(100);

					this.ClearInputBuffer();

					// Here GetInputBuffer runs between building and writing the move command, so
					// the write happens only after that read's wait and delay. A second
					// GetInputBuffer then collects the reply to the move.
					System.Threading.Thread.Sleep(100);
					ab = Solsalio.Common.Common.CDecode(CommandPrefix +  "P" + steps.ToString() + CommandSuffix +"\r");
					GetInputBuffer();
                    
                    this.moCOMControl.Write(ab, 0, (int)ab.Length);

					GetInputBuffer();

					InsertPumpActivity("After Empty", (int)MethEnumerators.PumpActivityTypes.Empty);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		public void SetDirection(MethEnumerators.PumpDirections pePumpDirection)
		{
		}

		/// <summary>
		/// Sends "/1QR" plus a carriage return and returns the raw reply text, or an empty string
		/// outside COMPort mode.
		/// </summary>
		public string GetStatus()
		{
			string STACK_LOCATION = "GetStatus";

			try
			{
				string txt = "";
				if (this.IPump_Mode == MethEnumerators.PumpModes.COMPort)
				{
					if (!this.moCOMControl.IsOpen)
					{
						this.moCOMControl.Open();
					}

					this.ClearInputBuffer();
					byte[] ab = Solsalio.Common.Common.CDecode(CommandPrefix + "Q" + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);

					txt = GetInputBuffer();
				}
				return txt;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		public MethEnumerators.PumpStatuses GetStatusId()
		{
			string STACK_LOCATION = "GetStatusId";

			try
			{
				// Ready only when a '0' appears after the first character of the reply. A '0' at
				// index 0, a reply with no '0', or an empty reply all give Busy.
				if (this.GetStatus().IndexOf("0") > 0)
					return MethEnumerators.PumpStatuses.Ready;
				else
					return MethEnumerators.PumpStatuses.Busy;
				
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		/// <summary>
		/// Unlike the other commands, no ClearInputBuffer call comes before this write. The reply
		/// is read and discarded.
		/// </summary>
		public void Abort()
		{
			string STACK_LOCATION = "Abort";

			try
			{
				if (this.IPump_Mode == MethEnumerators.PumpModes.COMPort)
				{
					InsertPumpActivity("Before Abort", (int)MethEnumerators.PumpActivityTypes.Abort);
					if (!this.moCOMControl.IsOpen)
					{
						this.moCOMControl.Open();
					}

					byte[] ab = Solsalio.Common.Common.CDecode(CommandPrefix + "T" + CommandSuffix + "\r");
					this.moCOMControl.Write(ab, 0, (int)ab.Length);
					GetInputBuffer();

					InsertPumpActivity("After Abort", (int)MethEnumerators.PumpActivityTypes.Abort);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		public void RepeatDispense(long plRepeatNumber)
		{
		}

		/// <summary>
		/// Read info from comm port
		/// </summary>
		public string GetInputBuffer()
		{
			string STACK_LOCATION = "GetInputBuffer";

			try
			{
				string rslt = "";
				long start = 0;
				// Passed to Common.Delay, which defines its unit.
				long delayTime = 10000;
				// The wait loop gives up after 10 passes with no bytes without setting
				// mbCancelPump, so later calls wait as well before the delay below.
				while (this.moCOMControl.BytesToRead == 0 && !this.mbCancelPump)
				{
					// The loop does not pause between polls. It ends after ten quick checks of
					// BytesToRead, or as soon as bytes arrive.
					start = start + 1;
					if (start == 10)
					{
						break;
					}
				}
				// This delay runs on every call, whether or not bytes arrived, so each command
				// that reads a reply costs at least one delayTime.
				Solsalio.Common.Common.Delay(delayTime);

				// Keeps reading while bytes remain, appending each chunk as text from CEncode and
				// waiting delayTime again. The method returns only after a full delay with nothing
				// new, and returns an empty string when nothing arrived.
				while (this.moCOMControl.BytesToRead > 0)
				{
					byte[] buffer = new Byte[this.moCOMControl.BytesToRead];
					this.moCOMControl.Read(buffer, 0, buffer.Length);
					rslt = rslt + Solsalio.Common.Common.CEncode(buffer);
					Solsalio.Common.Common.Delay(delayTime);
				}
				return rslt;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}
		}

		public void ClearInputBuffer()
		{
		}

		public long PrimeTime { get; set; }

		public double Volume
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The private mode that Initialize sets and the command methods test. It is separate from
		/// the public Mode property, which always reports COMPort and ignores assignments.
		/// </summary>
		private MethEnumerators.PumpModes IPump_Mode
		{
			get { return this._Mode; }
			set { this._Mode = value; }
		}

		/// <summary>
		/// Sends a status query every time it is read and applies the same test as GetStatusId.
		/// </summary>
		public bool PumpIsReady
		{
			get
			{
				string txt =this.GetStatus();
				if (txt.IndexOf("0") > 0)
					return true;
				else
					return false;
			}
		}

		public bool CancelPump { get; set; }
		
		public MethEnumerators.PumpTypes PumpType
		{
			get { return MethEnumerators.PumpTypes.ThermoFisher; }
		}
		public string GetPumpResponse
		{
			get { return "";}
		}

		#endregion

		#region log
		private DebugLogWriter debugWriter = null;

		/// <summary>
		/// Closes the port only when disposing is true. The port is null until Initialize has
		/// stored one.
		/// </summary>
		public void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.moCOMControl.Close();
			}
		}
		#endregion

        /// <summary>
        /// Gives millilitres delivered per microstep. A measured 50 mg at 10 mg/ml over 5000 steps
        /// gives 5 / 5000 = 0.001. Zero steps gives an infinite or NaN double rather than an
        /// exception.
        /// </summary>
        public double Measured(double amountMeasured, long numberOfMicroSteps, double mgPerMl)
		{
			string STACK_LOCATION = "Measured";

			try
			{
				return((amountMeasured /mgPerMl)/numberOfMicroSteps);
				
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
			}

		}

        /// <summary>
        /// Uses the step count stored by the most recent Dispense, so it must follow that Dispense.
        /// </summary>
        public double Measured(double amountMeasured, double mgPerMl)
        {
            string STACK_LOCATION = "Measured";

            try
            {
                return Measured(amountMeasured, LastNumberOfStrokesOrMicrosteps, mgPerMl);
                
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, STACK_LOCATION);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, STACK_LOCATION, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, STACK_LOCATION, e);
            }

        }

        /// <summary>
        /// Reports COMPort whatever value is assigned; the private IPump_Mode holds the mode that
        /// governs behaviour.
        /// </summary>
        public MethEnumerators.PumpModes Mode
        {
			get { return MethEnumerators.PumpModes.COMPort; }//always comport for thermoFLite
			set { }
		}


        public int GetCurrentTotalizerValue()
        {
            return 0;
        }

        public void ClearTotalizer()
        {  
            //no totalizer for this device
        }

        public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;
        
        public double GetLastRequestedAmount()
        {
            return this.LastRequestedAmount;
        }

        public double GetLastDispensedAmount()
        {
            return this.DispensedAmount;
        }

        /// <summary>
        /// The totalizer overload returns 0, and GetCurrentTotalizerValue likewise returns 0.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
        {
            return 0;
        }

        private double LastRequestedAmount;
        private double DispensedAmount;
		/// <summary>
		/// Holds the port stored by Initialize. Dispose closes it.
		/// </summary>
		private SerialPort moCOMControl = null;

        /// <summary>
        /// Throws NotImplementedException directly, without wrapping it in a TortaraException as
        /// the other methods do.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            throw new NotImplementedException();
        }
    }
}
