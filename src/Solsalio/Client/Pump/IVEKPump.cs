/*
 * Drives an IVEK pump over a serial port by writing short text commands and reading back the
 * pump's text replies. Initialize stores the shared SerialPort and the mode. After that, most
 * command methods open the port if needed, discard stale input, write the bytes built by
 * Common.CDecode, and read the reply through GetInputBuffer. GetInputBuffer waits for data, pauses
 * for AppSettings.PumpTimingDelay, then drains whatever has arrived. Status-based members such as
 * PumpIsReady, GetStatusId, Volume and PrimeTime search the text returned by GetStatus. Dispense,
 * Prime, EmptyPump and Abort record before and after entries through InsertPumpActivity, and the
 * wrapped methods report failures as a TortaraException carrying this class's frame.
 */
using System;
using Microsoft.Data.SqlClient;
using Solsalio.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Client.Pump
{
    /// <summary>
    /// This is the IVEK pump implementation.
    /// </summary>
    public class IVEKPump : IPump
    {
        #region "Constants"
        /// <summary>
        /// Commands that end in a carriage return are sent as they stand. V and C are followed by a
        /// number and a carriage return that the caller appends, as in Dispense, Prime, EmptyPump
        /// and the PrimeTime setter.
        /// </summary>
        public const string IVEK_COMMAND_PRIME = "P\r";
        public const string IVEK_COMMAND_EMPTY = "E\r";
        public const string IVEK_COMMAND_FORWARD = "F\r";
        public const string IVEK_COMMAND_REVERSE = "R\r";
        public const string IVEK_COMMAND_VOLUME = "V";
        public const string IVEK_COMMAND_WEIGHT = "W";
        public const string IVEK_COMMAND_REPEAT = "X\r";
        public const string IVEK_COMMAND_ABORT = "A\r";
        public const string IVEK_COMMAND_STATUS = "S\r";
        public const string IVEK_COMMAND_TIME = "T\r";
        public const string IVEK_COMMAND_PRIME_EMPTY_TIME = "C";

        /// <summary>
        /// Replies are matched by substring search, not equality, so extra text from the same read
        /// does not prevent a match. PUMP BUSY is tested in PumpIsReady, VOLUME: in Volume and the
        /// prime time label in PrimeTime.
        /// </summary>
        public const string IVEK_RESPONSE_UNKNOWN_COMMAND = "What ?";
        public const string IVEK_RESPONSE_PRIME = "Prime";
        public const string IVEK_RESPONSE_EMPTY = "Empty";
        public const string IVEK_RESPONSE_FORWARD = "FORWARD";
        public const string IVEK_RESPONSE_REVERSE = "REVERSE";
        public const string IVEK_RESPONSE_VOLUME = "VOLUME: ";
        public const string IVEK_RESPONSE_ABORT = "Abort";
        public const string IVEK_RESPONSE_REPEAT = "Repeat\r\rVOLUME: ";
        public const string IVEK_RESPONSE_PUMP_BUSY = "PUMP BUSY";
        public const string IVEK_RESPONSE_PRIME_TIME = "CURRENT EMPTY/PRIME TIME ( SECONDS ) :";
        #endregion
        #region "Class Variables"
        /// <summary>
        /// Cancel flag read by the wait loops in GetInputBuffer and RepeatDispense. It is set from
        /// outside through CancelPump and reset to false at the start of each RepeatDispense.
        /// </summary>
        private bool mbCancelPump = false;
        /// <summary>
        /// Mode checked by every serial action through IPump_Mode. Only Initialize sets it; the
        /// public Mode property does not.
        /// </summary>
        private MethEnumerators.PumpModes _Mode;
        /// <summary>
        /// Port handed in by Initialize. Commands open it on first use, and Dispose(true) closes
        /// it.
        /// </summary>
        private System.IO.Ports.SerialPort moCOMControl;
        /// <summary>
        /// Created only when debug values were enabled at construction; WriteDebug checks the same
        /// setting before it uses the writer.
        /// </summary>
        private DebugLogWriter debugWriter;
        #endregion
        #region IPump Members

        public long LastNumberOfStrokesOrMicrosteps { get; set; }


        public string Server { get; set; }
        public int UserID { get; set; }
        public string WorkstationName { get; set; }

        public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;
        private double LastRequestedAmount = 0;
        private double DispensedAmount = 0;
        public int PumpNumber { get; set; }




        public double GetLastRequestedAmount()
        {
            return LastRequestedAmount;
        }

        public void SetPumpNumber(int pumpNumber)
        {
        }
        /// <summary>
        /// Every call sends the record to the central service synchronously; any failure is
        /// rethrown as a TortaraException, so a logging failure stops the pump action that called
        /// it.
        /// </summary>
        public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
        {
            string METHOD_NAME = "InsertPumpActivity";
            try
            { 
                // The record is stamped with the workstation's local time and carries the server,
                // user and workstation given to the constructor.
                PumpActivityServiceWrapper.SavePumpActivity(Server, new PumpActivity()
                {
                    DebugNote = dbgTxt,
                    PumpActivityType = pumpActivityTypeID,
                    UserID = UserID,
                    TimeStamp = DateTime.Now,
                    WorkstationName = WorkstationName,
                });

            }
            catch (TortaraException ex)
            {
                // Existing TortaraExceptions get this frame pushed onto their call stack rather
                // than being wrapped again.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }

            catch (SqlException ex)
            {
                // SQL errors get the same empty-message wrapping as any other exception, so
                // callers see one exception type either way.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        public double GetLastDispensedAmount()
        {
            return DispensedAmount;
        }
        private string CLASS_NAME = "IVEKPump";
        /// <summary>
        /// Only stores the service and identity values used by InsertPumpActivity. Initialize must
        /// follow before any serial command, because the port field stays null until then.
        /// </summary>
        public IVEKPump( string server, int userid, string workstation)
        {
            Server = server;
            UserID = userid;
            WorkstationName = workstation;
            if (AppSettings.WriteDebugValues)
            {
                // The debug file name is read once here, so later changes to that setting do not
                // move the log.
                debugWriter = new DebugLogWriter(AppSettings.DebugFileName);

            }

        }
        /// <summary>
        /// Closes the port passed to Initialize only when disposing is true; a call with false does
        /// nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                moCOMControl.Close();
            }
        }
        /// <summary>
        /// Not implemented for this pump; always returns zero.
        /// </summary>
        /// <param name="amountMeasured"></param>
        /// <param name="mgPerMl"></param>
        /// <returns></returns>
        public double Measured(double amountMeasured, double mgPerMl)
        {
            string METHOD_NAME = "Measured";
            try
            {
                return 0.0;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }
        /// <summary>
        /// Not implemented for this pump; always returns zero.
        /// </summary>
        /// <param name="amountMeasured"></param>
        /// <param name="mgPerMl"></param>
        /// <returns></returns>
        public double Measured(double amountMeasured, long numberOfSteps, double mgPerMl)
        {
            return 0.0;
        }


        /// <summary>
        /// Not implemented
        /// </summary>
        public void BubbleClear()
        {

        }
        /// <summary>
        /// Not implemented
        /// </summary>
        public void ClearFaults()
        {
        }
        /// <summary>
        /// Turns on the pump for a specified volume or hold time.
        /// </summary>s
        public void Dispense(double pdDispenseVolume, double pdblMgsperMl)
        {
            string METHOD_NAME = "Dispense";
            try
            {
                string sResponse = "";
                // Outside serial mode the method sends nothing and records no activity.
                if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                {
                    // Before and after records use the same activity type, so one dispense leaves
                    // a matching pair unless the serial exchange throws in between.
                    InsertPumpActivity("Before Dispense " + pdDispenseVolume.ToString() + " mgs", 3);
                    if (!moCOMControl.IsOpen) moCOMControl.Open();
                    // Discarding unread input first keeps an older reply from being taken as the
                    // answer to this volume command.
                    this.ClearInputBuffer();

                    // The volume goes out in the invariant number format, so the decimal
                    // separator does not depend on the workstation's culture settings.
                    byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_VOLUME + pdDispenseVolume.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r");
                    moCOMControl.Write(Data, 0, Data.Length);
                    // The bytes just written are turned back into text with CEncode, so the log
                    // shows the command that was sent.
                    WriteDebug("Dispense Command:" + Common.Common.CEncode(Data));

                    // The reply is written to the debug log and not examined, so the method
                    // returns once GetInputBuffer finishes, whatever the pump answered.
                    sResponse = GetInputBuffer();
                    WriteDebug("Dispense, Returned From Pump:" + sResponse);
                    InsertPumpActivity("After Dispense", 3);

                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        /// <summary>
        /// Turns on the pump and pumps fluid until the Prime signal is released.
        /// </summary>
        public string Prime(long plPrimeTime)
        {
            // On failure, the frame name pushed is the prime reply text, which reads as Prime.
            string METHOD_NAME = IVEKPump.IVEK_RESPONSE_PRIME;
            try
            {
                string sResponse = "";
                if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                {
                    InsertPumpActivity("Before Prime", 1);
                    if (!moCOMControl.IsOpen) moCOMControl.Open();
                    this.ClearInputBuffer();
                    // Step one sets the time; for example, 5 becomes C5 followed by a carriage
                    // return. Step two starts priming.
                    byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_PRIME_EMPTY_TIME + plPrimeTime.ToString() + "\r");
                    moCOMControl.Write(Data, 0, Data.Length);
                    WriteDebug("Prime Command:" + Common.Common.CEncode(Data));

                    // This first reply answers the time command; it is logged and then overwritten
                    // by the second reply.
                    sResponse = GetInputBuffer();
                    WriteDebug("Prime, Returned From Pump:" + sResponse);

                    // Clearing between the two commands keeps any leftover of the time reply out
                    // of the text returned below.
                    this.ClearInputBuffer();
                    Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_PRIME);
                    moCOMControl.Write(Data, 0, Data.Length);
                    WriteDebug("Prime Command-2:" + Common.Common.CEncode(Data));

                    sResponse = GetInputBuffer();
                    WriteDebug("Prime-2, Returned From Pump:" + sResponse);
                    InsertPumpActivity("After Prime", 1);
                }
                // Only the reply to the prime command is returned; outside serial mode this is the
                // empty string.
                return sResponse;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }
        /// <summary>
        /// Turns on the pump and pumps fluid out until the Empty signal is released OR until the
        /// stop position is reached.
        /// </summary>
        public void EmptyPump(long plEmptyTime)
        {
            string METHOD_NAME = "EmptyPump";
            try
            {
                string sResponse = "";
                if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                {
                    InsertPumpActivity("Before Empty", 2);
                    if (!moCOMControl.IsOpen) moCOMControl.Open();
                    this.ClearInputBuffer();
                    // Empty sends the same C time command that Prime and the PrimeTime setter
                    // send, with the caller's value appended.
                    byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_PRIME_EMPTY_TIME + plEmptyTime.ToString() + "\r");
                    moCOMControl.Write(Data, 0, Data.Length);
                    WriteDebug("Empty Command:" + Common.Common.CEncode(Data));

                    sResponse = GetInputBuffer();
                    WriteDebug("Empty, Returned From Pump:" + sResponse);
                    // As in Prime, input is discarded between the time command and the empty
                    // command, and only the second reply is logged last.
                    this.ClearInputBuffer();
                    Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_EMPTY);
                    moCOMControl.Write(Data, 0, Data.Length);
                    WriteDebug("Empty Command-2:" + Common.Common.CEncode(Data));

                    sResponse = GetInputBuffer();
                    WriteDebug("Empty-2, Returned From Pump:" + sResponse);
                    InsertPumpActivity("After Empty", 2);
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }
        /// <summary>
        /// Requests the status text from the pump.
        /// </summary>
        /// <returns></returns>
        public string GetStatus()
        {
            string METHOD_NAME = "GetStatus";
            try
            {
                string sResponse = "";
                if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                {
                    // open the com port
                    if (!moCOMControl.IsOpen) moCOMControl.Open();
                    this.ClearInputBuffer();
                    // insert a pause to give the external pump the opportunity to catch up
                    // with the move, so it will be ready for the "GetStatus".
                    Common.Common.PauseMilliSeconds(Convert.ToInt32(AppSettings.PumpTimingDelay));
                    byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_STATUS);
                    moCOMControl.Write(Data, 0, Data.Length);
                    WriteDebug("Get Status:" + Common.Common.CEncode(Data));

                    // Because GetInputBuffer pauses again, each status read waits at least two
                    // PumpTimingDelay periods, plus the time spent waiting for the first byte. For
                    // a 200 ms setting that is 400 ms.
                    sResponse = GetInputBuffer();
                    WriteDebug("Get Status, Returned From Pump:" + sResponse);
                }
                // Outside serial mode nothing is sent and the empty string is returned, which
                // PumpIsReady reads as ready and GetStatusId as Busy.
                return sResponse;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }
        /// <summary>
        /// Since the IVEK pump sends the indication of being finished before the pump is truly finished,
        /// we need this "inputbuffer" to timeout if the "end of associated string result" is not found.
        /// </summary>
        /// <returns></returns>
        public string GetInputBuffer()
        {
            // do not log anything on this method,IT get called a million times per second.
            string METHOD_NAME = "GetInputBuffer";
            try
            {
                string sResponse = "";
                // The wait before reading is counted in loop passes, not in time, so how long
                // 10000 passes take depends on the machine running it.
                long lNumber = 0;
                // must force a delay here, in case the computer is faster than the pump!!!
                while (moCOMControl.BytesToRead == 0 & !mbCancelPump)
                {
                    // this loop forces a delay to let the pump catch up with the computer
                    lNumber++;
                    if (lNumber == 10000)
                    {
                        // Ends this wait only; the cancel flag shared with RepeatDispense's wait
                        // loop is left as it is.
                        break;
                    }
                }
                // always pause to let the pump catch up with the controller. 
                // For IVEK... there is no means to test for pump complete such as weigh amount for Hydrocine
                // and steps for Retalin.
                Common.Common.PauseMilliSeconds(Convert.ToInt32(AppSettings.PumpTimingDelay));
                // After the fixed pause, each pass reads a chunk sized to BytesToRead at that
                // moment and appends its text. Reading stops as soon as the port reports nothing
                // buffered, so text arriving later stays for the next read.
                while (moCOMControl.BytesToRead > 0)
                {
                    byte[] Data = new byte[moCOMControl.BytesToRead];
                    moCOMControl.Read(Data, 0, Data.Length);
                    sResponse = sResponse + Common.Common.CEncode(Data);
                }
                // The result is empty when no byte arrived during the wait and pause, for example
                // after the 10000-pass limit or a cancel.
                return sResponse;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        /// <summary>
        /// Aborts a dispense, empty, or prime.
        /// </summary>s
        public void Abort()
        {
            string METHOD_NAME = IVEKPump.IVEK_RESPONSE_ABORT;
            try
            {
                string sResponse = "";
                if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                {
                    InsertPumpActivity("Before Abort", 4);
                    if (!moCOMControl.IsOpen) moCOMControl.Open();
                    // Unlike the other commands, input is not discarded before the abort is
                    // written, so any unread earlier reply is read back together with the abort
                    // reply.
                    byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_ABORT);
                    moCOMControl.Write(Data, 0, Data.Length);
                    WriteDebug("Abort:" + Common.Common.CEncode(Data));

                    // The reply is only logged; the after record follows whatever text came back.
                    sResponse = GetInputBuffer();
                    WriteDebug("Abort, Returned From Pump:" + sResponse);
                    InsertPumpActivity("After Abort", 4);

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }
        /// <summary>
        /// Repeats the dispense in the opposite direction a number of times.
        /// </summary>s
        public void RepeatDispense(long plRepeatNumber)
        {
            string METHOD_NAME = "RepeatDispense";
            try
            {
                string sResponse = "";
                // Clearing the flag first means a cancel left over from an earlier run does not
                // end this one at once.
                this.CancelPump = false;
                // The loop runs plRepeatNumber minus one times: 3 sends two repeat commands, and 1
                // or less sends none.
                for (int i = 1; i < plRepeatNumber; i++)
                {
                    if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                    {
                        // open the serial port
                        if (!moCOMControl.IsOpen) moCOMControl.Open();
                        this.ClearInputBuffer();
                        // send the command to repeat the last dispense
                        byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_REPEAT);
                        moCOMControl.Write(Data, 0, Data.Length);
                        WriteDebug("Repeat Dispense:" + Common.Common.CEncode(Data));

                        sResponse = GetInputBuffer();
                        // The loop that follows polls PumpIsReady, which sends a status command on
                        // every pass, until the reply lacks PUMP BUSY or CancelPump is set. A
                        // cancel shortens the waits, but the remaining repeat commands of the for
                        // loop are still sent.
                        WriteDebug("Repeat Dispense, Returned From Pump:" + sResponse);
                        // wait for pump to finish dispensing
                        do
                        {
                        } while (!this.PumpIsReady && !mbCancelPump);
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        public void ClearInputBuffer()
        {
            string METHOD_NAME = "ClearInputBuffer";
            try
            {
                // Drops whatever the port has buffered, so the next GetInputBuffer sees only the
                // reply to the command that follows.
                moCOMControl.DiscardInBuffer();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        public double CalculateVolume(double pdblMgs, double piMgsPerMl)
        {
            string METHOD_NAME = "CalculateVolume";
            try
            {
                // Divides the milligrams by a tenth of the mg/ml figure: 50 mg at 20 mg/ml gives
                // 50 / 2.0 = 25. A zero concentration yields infinity or NaN from double division
                // rather than an exception.
                return (pdblMgs / (piMgsPerMl / 10.0));

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }

        }

        /// <summary>
        /// Neither accessor checks the pump mode before touching the port, unlike Prime and
        /// EmptyPump.
        /// </summary>
        public long PrimeTime
        {
            get
            {
                string resString = "";
                int idx = 0;
                // open the serial port
                if (!moCOMControl.IsOpen) moCOMControl.Open();
                this.ClearInputBuffer();
                // In serial mode GetStatus opens the port and discards input again, so the two
                // calls above matter only outside serial mode.
                resString = this.GetStatus();
                idx = resString.IndexOf(IVEKPump.IVEK_RESPONSE_PRIME_TIME);
                // The value is taken as the three characters right after the label; a shorter tail
                // makes Substring throw.
                if (idx >= 0)
                {
                    // For example, if the label is followed by 045, the result is 45.
                    return Convert.ToInt32(resString.Substring(idx + IVEKPump.IVEK_RESPONSE_PRIME_TIME.Length, 3));
                }
                else
                {
                    // A reply without the label, including an empty one, reads as zero.
                    return 0;
                }
            }
            set
            {
                string resString = "";
                // open the serial port
                if (!moCOMControl.IsOpen) moCOMControl.Open();
                this.ClearInputBuffer();
                // As in Prime and EmptyPump, this command is sent with a trailing carriage
                // return.
                byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_PRIME_EMPTY_TIME + value.ToString() + "\r");
                moCOMControl.Write(Data, 0, Data.Length);
                WriteDebug("Prime Time:" + Common.Common.CEncode(Data));
                // The reply is only logged, so the setter gives no sign of whether the pump
                // accepted the value.
                resString = this.GetInputBuffer();
                WriteDebug("Prime Time, Returned From Pump:" + resString);

            }
        }

        public double Volume
        {
            get
            {
                string resString = "";
                int idx = 0;
                // Reads the volume from the status text; unlike PrimeTime, it relies on GetStatus
                // alone to open the port.
                resString = this.GetStatus();
                idx = resString.IndexOf(IVEKPump.IVEK_RESPONSE_VOLUME);
                if (idx >= 0)
                {
                    // Only the three characters after the label are parsed, with the invariant
                    // culture: 1.5 gives 1.5, and a longer value is cut to its first three
                    // characters.
                    return Convert.ToDouble(resString.Substring(idx + IVEKPump.IVEK_RESPONSE_VOLUME.Length, 3), System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }

            }

        }
        /// <summary>
        /// Returns true if the pump is ready, false if pump is not ready.
        /// </summary>
        /// <returns></returns>
        public bool PumpIsReady
        {
            get
            {
                string resString = "";
                // Each read sends a status command, so polling this property, as RepeatDispense
                // does, costs a full serial exchange and both timing pauses per check.
                resString = this.GetStatus();
                // The text found anywhere in the reply, including at its very start, reads as
                // busy.
                if (resString.IndexOf(IVEKPump.IVEK_RESPONSE_PUMP_BUSY) >= 0)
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
        /// Setting this to true ends GetInputBuffer's wait and RepeatDispense's ready poll. It
        /// stays set until RepeatDispense starts again or a caller clears it.
        /// </summary>
        public bool CancelPump
        {
            get { return mbCancelPump; }
            set { mbCancelPump = value; }
        }
        public string GetPumpResponse
        {
            // Each read drains the port, so two reads in a row do not return the same text.
            get { return this.GetInputBuffer(); }
        }

        #endregion
        #region IPump Const
        public void Initialize(System.IO.Ports.SerialPort pSerialConn, MethEnumerators.PumpModes peMode)
        {
            string METHOD_NAME = "Initialize";
            try
            {
                // The port is stored as given and not opened here; commands open it when first
                // needed.
                moCOMControl = pSerialConn;
                // This mode decides whether Dispense, Prime, EmptyPump, GetStatus, Abort,
                // RepeatDispense and SetDirection talk to the port at all.
                IPump_Mode = peMode;

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        public void Initialize(string serialNumber)
        {
            string METHOD_NAME = "Initilize";
            try
            {
                // Thrown inside the try, so callers receive it wrapped in a TortaraException.
                throw new NotImplementedException("This method is not implemented for this pump type!");

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        #endregion
        #region IPump
        /// <summary>
        /// Sets the direction of the pump. MethEnumerators.PumpDirections.Forward will turn
        ///  the pump on forward, MethEnumerators.PumpDirections.Reverse will turn the pump on backwards.
        /// </summary>s
        public void SetDirection(MethEnumerators.PumpDirections pePumpDirection)
        {
            string METHOD_NAME = "SetDirection";
            try
            {
                string sResponse = "";
                if (this.IPump_Mode == MethEnumerators.PumpModes.Serial)
                {
                    if (!moCOMControl.IsOpen) moCOMControl.Open();
                    this.ClearInputBuffer();
                    // Pump maps to the forward command and Aspirate to the reverse command. Any
                    // other direction sends nothing, although the port has already been opened and
                    // cleared.
                    if (pePumpDirection == MethEnumerators.PumpDirections.Pump)
                    {
                        byte[] Data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_FORWARD);
                        moCOMControl.Write(Data, 0, Data.Length);
                        WriteDebug("Set Direction Fwd:" + Common.Common.CEncode(Data));

                        sResponse = GetInputBuffer();
                        WriteDebug("Set Direction Fwd, Returned From Pump:" + sResponse);

                    }
                    else if (pePumpDirection == MethEnumerators.PumpDirections.Aspirate)
                    {
                        byte[] data = Common.Common.CDecode(IVEKPump.IVEK_COMMAND_REVERSE);
                        moCOMControl.Write(data, 0, data.Length);
                        WriteDebug("Set Direction Rev:" + Common.Common.CEncode(data));

                        sResponse = GetInputBuffer();
                        WriteDebug("Set Direction Rev, Returned From Pump:" + sResponse);
                    }

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        /// <summary>
        /// Reads always give Serial and writes are ignored; the serial actions check the private
        /// IPump_Mode instead, which Initialize sets.
        /// </summary>
        public MethEnumerators.PumpModes Mode
        {
            get
            {
                return MethEnumerators.PumpModes.Serial;
            }
            set
            {
            }
        }


        public MethEnumerators.PumpTypes PumpType
        {
            get { return MethEnumerators.PumpTypes.Ivek; }
        }

        /// <summary>
        /// the status as an enumerated type
        /// </summary>s
        public MethEnumerators.PumpStatuses GetStatusId()
        {
            string METHOD_NAME = "GetStatusId";
            try
            {
                // As in PumpIsReady, a match anywhere is counted, and any reply without the
                // text, including an empty one, gives Busy.
                if (this.GetStatus().IndexOf("PUMP READY") >= 0)
                {
                    return MethEnumerators.PumpStatuses.Ready;
                }
                else
                {
                    return MethEnumerators.PumpStatuses.Busy;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }
        #endregion
        /// <summary>
        /// Backing for the mode set by Initialize; before that call it holds the enum's default
        /// value.
        /// </summary>
        private MethEnumerators.PumpModes IPump_Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
            }
        }
        private void WriteDebug(string DebugText, bool appendMemUsage = false)
        {
            string METHOD_NAME = "WriteDebug";
            try
            {
                if (AppSettings.WriteDebugValues)
                {
                    // Entries carry the IVEKPump prefix and the Solsalio.Client.Pump source name,
                    // and appendMemUsage is passed through unchanged.
                    debugWriter.WriteLogEntry("IVEKPump-- " + DebugText, appendMemUsage, "Solsalio.Client.Pump");
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

            }
        }

        public int GetCurrentTotalizerValue()
        {
            // Returns zero without asking the pump.
            return 0;
        }

        public void ClearTotalizer()
        {

        }
        /// <summary>
        /// Returns zero without using its arguments.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
        {
            return 0;
        }

        // The weight-based partial-dose path belongs to the iMeasure scale; this pump has none.
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Carries the requested and dispensed amounts for a pump-completed notification.
    /// </summary>
    public class PumpCompleatedEventArgs : EventArgs
    {
        public double DispensedAmount { get; set; }
        public double RequestedAmount { get; set; }
    }
}
