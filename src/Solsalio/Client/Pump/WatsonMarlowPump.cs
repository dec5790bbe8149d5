/*
 * Drives a pump over a serial port by writing short ASCII commands and reading back the pump's
 * text reply. Initialize must run first: it supplies the port and the private mode that every
 * command checks. Each command opens the port if needed, usually discards unread input, writes the
 * bytes from CDecode, then collects the reply through GetInputBuffer, which polls with delays.
 * PumpIsReady, GetStatusId, PrimeTime and Volume all read their answer out of the status reply.
 * Dispense, Prime, EmptyPump and Abort save an activity record through a service before and after
 * the exchange, and failures come back as TortaraException with a class and method frame pushed
 * onto its call stack.
 */
using System;
using System.IO.Ports;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Compression =System.IO.Compression;

namespace Solsalio.Client.Pump
{
    /// <summary>
    /// Implements IPump. The state shared across members is the serial port, the private mode and
    /// the cancel flag, and several interface members return 0 or do nothing.
    /// </summary>
    public class WatsonMarlowPump : IPump
    {
        /// <summary>
        /// Used as the class part of every call-stack frame pushed when an exception is wrapped or
        /// rethrown.
        /// </summary>
        private string CLASS_NAME = "WatsonMarlowPump";

        /// <summary>
        /// Constants ending in "\r" are complete commands. The others are prefixes: the caller
        /// appends a number and then "\r", so a volume of 2.5 is sent as "V2.5\r".
        /// </summary>
        public const string WATSONMARLOW_COMMAND_PRIME = "P\r";
        public const string WATSONMARLOW_COMMAND_EMPTY = "E\r";
        public const string WATSONMARLOW_COMMAND_FORWARD = "F\r";
        public const string WATSONMARLOW_COMMAND_REVERSE = "R\r";
        public const string WATSONMARLOW_COMMAND_VOLUME = "V";
        public const string WATSONMARLOW_COMMAND_WEIGHT = "W";
        public const string WATSONMARLOW_COMMAND_REPEAT = "X\r";
        public const string WATSONMARLOW_COMMAND_ABORT = "A\r";
        public const string WATSONMARLOW_COMMAND_STATUS = "S\r";
        public const string WATSONMARLOW_COMMAND_TIME = "T\r";
        public const string WATSONMARLOW_COMMAND_PRIME_EMPTY_TIME = "C";
        public const string WATSONMARLOW_COMMAND_MEASURE = "M";

        /// <summary>
        /// Reply texts matched with IndexOf against what the pump sends back. The PRIME_TIME and
        /// VOLUME entries are labels followed by a number, and PUMP_BUSY is searched for anywhere
        /// in a status reply.
        /// </summary>
        public const string WATSONMARLOW_RESPONSE_UNKNOWN_COMMAND = "What ?";
        public const string WATSONMARLOW_RESPONSE_PRIME = "Prime";
        public const string WATSONMARLOW_RESPONSE_EMPTY = "Empty";
        public const string WATSONMARLOW_RESPONSE_FORWARD = "FORWARD";
        public const string WATSONMARLOW_RESPONSE_REVERSE = "REVERSE";
        public const string WATSONMARLOW_RESPONSE_VOLUME = "VOLUME: ";
        public const string WATSONMARLOW_RESPONSE_ABORT = "Abort";
        public const string WATSONMARLOW_RESPONSE_REPEAT = "Repeat\r\rVOLUME: ";
        public const string WATSONMARLOW_RESPONSE_PUMP_BUSY = "PUMP BUSY";
        public const string WATSONMARLOW_RESPONSE_PRIME_TIME = "CURRENT EMPTY/PRIME TIME ( SECONDS ) :";
        public const string WATSONMARLOW_RESPONSE_MEASURED = "M###/rCORRECTED|CORRECTION FAILED\r";

        /// <summary>
        /// Set through CancelPump and reset to false at the start of RepeatDispense. While it is
        /// true, GetInputBuffer skips its wait for the first byte and RepeatDispense leaves its
        /// busy wait.
        /// </summary>
        private bool mbCancelPump = false;
        private MethEnumerators.PumpModes _Mode;

        /// <summary>
        /// Null until Initialize assigns it, and every member that talks to the pump dereferences
        /// it.
        /// </summary>
        private SerialPort moCOMControl;
        private DebugLogWriter debugWriter;

        public long LastNumberOfStrokesOrMicrosteps { get; set; }

        private double LastRequestedAmount;
        private double DispensedAmount;

        /// <summary>
        /// Server, UserID and WorkstationName are set by the constructor and copied into every
        /// activity record that InsertPumpActivity saves.
        /// </summary>
        public string Server { get; set; }
        public int UserID { get; set; }
        public string WorkstationName { get; set; }

        /// <summary>
        /// Builds one activity record from the text and type id and saves it at once. Any failure
        /// reaches the caller as a TortaraException, which also stops the pump operation that was
        /// logging.
        /// </summary>
        public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
        {
            string METHOD_NAME = "InsertPumpActivity";

            try
            {
                PumpActivity pumpActivity = new PumpActivity()
                {
                    DebugNote = dbgTxt,
                    PumpActivityType = pumpActivityTypeID,
                    UserID = UserID,
                    TimeStamp = DateTime.Now,
                    WorkstationName = WorkstationName
                };
                // Records one operation with the workstation, user and local time; the Server
                // property decides where it is sent.
                PumpActivityServiceWrapper.SavePumpActivity(Server, pumpActivity);
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Adds this frame to the call stack; "throw pexc" resets the .NET stack trace.
                throw pexc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlexc)
            {
                // A SqlException is wrapped the same way as any other exception.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }


        /// <summary>
        /// Stores only the identity used for activity logging. No port exists yet, so Initialize
        /// must follow before any command.
        /// </summary>
        public WatsonMarlowPump(string server, int userid, string workstation)
        {
            Server = server;
            UserID = userid;
            WorkstationName = workstation;

            // The debug writer exists only when debug output was on at construction; WriteDebug
            // checks the same setting again at each call.
            if (Common.Forms.AppSettings.WriteDebugValues)
            {
                debugWriter = new DebugLogWriter(Common.Forms.AppSettings.DebugFileName);
            }
            
        }

        /// <summary>
        /// SetPumpNumber has an empty body, so PumpNumber changes only through its own setter.
        /// </summary>
        public int PumpNumber { get; set; }

        public void SetPumpNumber(int pumpNumber)
        {

        }

        /// <summary>
        /// Has no effect for this pump.
        /// </summary>
        public void ClearFaults()
        {
            
        }

        /// <summary>
        /// Does its work only in production mode. For example, an amount of 12.5 is sent as
        /// "M12.5\r", using the invariant culture.
        /// </summary>
        public double Measured(double amountMeasured, double mgPerMl)
        {
            string METHOD_NAME = "Measured";

            try
            {
                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    // Clears stale bytes so the reply read next belongs to this command.
                    ClearInputBuffer();
                    // Sends the measured amount to the pump; the reply is read and dropped, and 0
                    // is always returned.
                    byte[] temp = Common.Common.CDecode("M" + amountMeasured.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r");
                    moCOMControl.Write(temp, 0, temp.Length);

                    GetInputBuffer();
                }

                return 0;
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        /// <summary>
        /// Returns 0 without sending anything to the pump.
        /// </summary>
        public double Measured(double amountMeasured, long numberOfSteps, double mgPerMl)
        {
            return 0;
        }
        /// <summary>
        /// Passing false does nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the port is closed; the port object came from Initialize and stays owned by
                // the caller.
                moCOMControl.Close();
            }

        }
        /// <summary>
        /// Has no effect for this pump.
        /// </summary>
        public void BubbleClear()
        {

        }

        /// <summary>
        /// Sends a single volume command. For example, 1.25 becomes "V1.25\r". The reply goes only
        /// to the debug log and is not checked for "What ?" or a busy text.
        /// </summary>
        public void Dispense(double pdDispenseVolume, double pdblMgsperMl)
        {
            string METHOD_NAME = "Dispense";

            try
            {
                string strTemp = "";

                // Outside production mode nothing is sent to the pump and nothing is logged.
                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    // Writes an activity record before and after the serial exchange; a failure
                    // from the service throws and stops the dispense.
                    InsertPumpActivity(string.Format("Before Dispense {0} mgs", pdDispenseVolume), (int)MethEnumerators.PumpActivityTypes.enuDispense);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    // Volume is formatted with the invariant culture, so the decimal
                    // separator is always a point.
                    byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_VOLUME + pdDispenseVolume.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r");
                    moCOMControl.Write(temp, 0, temp.Length);
                    WriteDebug("Dispense Command:" + Common.Common.CEncode(temp), false);

                    strTemp = GetInputBuffer();
                    WriteDebug("Dispense, Returned From Pump:" + strTemp, false);
                    InsertPumpActivity(string.Format("After Dispense"), (int)MethEnumerators.PumpActivityTypes.enuDispense);
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// The call-stack frame is labelled with the PRIME response text "Prime". Outside
        /// production mode nothing is sent and "" is returned. For example, plPrimeTime 30 sends
        /// "C30\r" and then "P\r".
        /// </summary>
        public string Prime(long plPrimeTime)
        {
            string METHOD_NAME = WATSONMARLOW_RESPONSE_PRIME;

            try
            {
                string strTemp = "";

                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    InsertPumpActivity(string.Format("Before Prime"), (int)MethEnumerators.PumpActivityTypes.enuPrime);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }
                    ClearInputBuffer();
                    // Two steps: first set the prime/empty time with "C<seconds>", then start the
                    // prime. The returned string is the reply to the second command only.
                    byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_PRIME_EMPTY_TIME + plPrimeTime.ToString() + "\r");
                    moCOMControl.Write(temp, 0, temp.Length);
                    WriteDebug("Prime Command:" + Common.Common.CEncode(temp), false);

                    strTemp = GetInputBuffer();
                    WriteDebug("Prime, Returned From Pump:" + strTemp, false);

                    //Now send Prime command
                    ClearInputBuffer();
                    temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_PRIME);
                    moCOMControl.Write(temp, 0, temp.Length);

                    WriteDebug("Prime Command-2:" + Common.Common.CEncode(temp), false);
                    strTemp = GetInputBuffer();
                    WriteDebug("Prime-2, Returned From Pump:" + strTemp, false);

                    InsertPumpActivity(string.Format("After Prime"), (int)MethEnumerators.PumpActivityTypes.enuPrime);
                }

                return strTemp;
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Same two-step exchange as Prime, ending with "E\r" instead of "P\r". Both replies are
        /// only written to the debug log.
        /// </summary>
        public void EmptyPump(long plEmptyTime)
        {
            string METHOD_NAME = "EmptyPump";

            try
            {
                string strTemp = "";

                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    InsertPumpActivity(string.Format("Before Empty"), (int)MethEnumerators.PumpActivityTypes.enuEmpty);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    //first set the empty time
                    byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_PRIME_EMPTY_TIME + plEmptyTime.ToString() + "\r");
                    moCOMControl.Write(temp, 0, temp.Length);
                    WriteDebug("Empty Command:" + Common.Common.CEncode(temp), false);

                    strTemp = GetInputBuffer();
                    WriteDebug("Empty, Returned From Pump:" + strTemp, false);

                    //Now send Empty command
                    ClearInputBuffer();
                    temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_EMPTY);
                    moCOMControl.Write(temp, 0, temp.Length);

                    WriteDebug("Empty Command-2:" + Common.Common.CEncode(temp), false);
                    strTemp = GetInputBuffer();
                    WriteDebug("Empty-2, Returned From Pump:" + strTemp, false);

                    InsertPumpActivity(string.Format("After Empty"), (int)MethEnumerators.PumpActivityTypes.enuEmpty);
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }



        /// <summary>
        /// Sends "S\r" and returns the raw reply, or "" outside production mode. That empty string
        /// makes PumpIsReady true, GetStatusId busy, and PrimeTime and Volume 0.
        /// </summary>
        public string GetStatus()
        {
            string METHOD_NAME = "GetStatus";

            try
            {
                string strTemp = "";
                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    // Pauses before and after the status request to give the pump time to answer;
                    // unlike the other commands, the input buffer is not cleared first.
                    Common.Common.PauseMilliSeconds(250);

                    byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_STATUS);
                    moCOMControl.Write(temp, 0, temp.Length);
                    WriteDebug("Get Status:" + Common.Common.CEncode(temp), false);

                    Common.Common.PauseMilliSeconds(250);
                    strTemp = GetInputBuffer();
                    WriteDebug("Get Status, Returned From Pump:" + strTemp, false);
                }
                return strTemp;
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Collects whatever the pump sends and returns it as one string, decoded with CEncode. It
        /// does not look for an end-of-reply marker.
        /// </summary>
        public string GetInputBuffer()
        {
            string METHOD_NAME = "GetInputBuffer";

            try
            {
                string sReturnBuffer = "";
                long counter = 0;
                long delay = 10000;

                // Waits a delay after each empty poll and stops after ten of them; the cancel flag
                // is left untouched.
                while (moCOMControl.BytesToRead == 0 & !mbCancelPump)
                {
                    // Counter reaches 10 on the tenth empty poll, so at most nine Delay calls
                    // happen here before the break. One more unconditional Delay follows.
                    counter++;
                    if (counter == 10)
                    {
                        break;
                    }
                    // The delay value is passed unchanged to Common.Delay.
                    Common.Common.Delay(delay);
                }

                //In order to not miss any data....
                Common.Common.Delay(delay);

                // Keeps reading while bytes arrive, waiting again after each chunk; an empty
                // string is returned if the pump never answers.
                while (moCOMControl.BytesToRead > 0)
                {
                    // The array is sized from BytesToRead at this moment; bytes that arrive later
                    // are left for the next pass of the loop.
                    byte[] temp = new byte[(moCOMControl.BytesToRead)];
                    moCOMControl.Read(temp, 0, temp.Length);
                    sReturnBuffer += Common.Common.CEncode(temp);

                    // Deal with bytes arriving more slowly....
                    Common.Common.Delay(delay);
                }
                // When cancel is set, the wait loop is skipped, but the extra delay and the read
                // loop still run.
                return sReturnBuffer;
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// The call-stack frame is labelled with the ABORT response text "Abort". The activity
        /// records bracket the exchange as in Dispense.
        /// </summary>
        public void Abort()
        {
            string METHOD_NAME = WATSONMARLOW_RESPONSE_ABORT;

            try
            {
                string strTemp = "";

                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    InsertPumpActivity(string.Format("Before abort"), (int)MethEnumerators.PumpActivityTypes.enuAbort);
                    // Sends abort without clearing the input buffer first, so earlier unread bytes
                    // may be read along with the reply.
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_ABORT);
                    moCOMControl.Write(temp, 0, temp.Length);
                    WriteDebug("Abort:" + Common.Common.CEncode(temp), false);
                    strTemp = GetInputBuffer();
                    WriteDebug("Abort, Returned From Pump:" + strTemp, false);
                    InsertPumpActivity(string.Format("After Abort"), (int)MethEnumerators.PumpActivityTypes.enuAbort);
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// For example, plRepeatNumber 3 sends "X\r" twice. Each send waits for the pump to stop
        /// reporting busy before the next one.
        /// </summary>
        public void RepeatDispense(long plRepeatNumber)
        {
            string METHOD_NAME = "RepeatDispense";

            try
            {
                string strTemp = "";

                // Clears any cancel left over from an earlier call, so that this run can be
                // stopped again through CancelPump.
                mbCancelPump = false;

                // Loop starts at 1 and stops before plRepeatNumber, so it sends plRepeatNumber - 1
                // repeat commands; a value of 0 or 1 sends none.
                for (int i = 1; i < plRepeatNumber; i++)
                {
                    // The mode is checked on each pass, so outside production mode the loop runs
                    // without sending anything.
                    if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                    {
                        if (!moCOMControl.IsOpen)
                        {
                            moCOMControl.Open();
                        }

                        ClearInputBuffer();

                        byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_REPEAT);
                        moCOMControl.Write(temp, 0, temp.Length);
                        WriteDebug("Repeat Dispense:" + Common.Common.CEncode(temp), false);

                        // A cancel ends only the busy wait. The for loop still sends the remaining
                        // repeats, with GetInputBuffer then skipping its wait for the first byte.
                        strTemp = GetInputBuffer();
                        WriteDebug("Repeat Dispense, Returned From Pump:" + strTemp, false);

                        // Spins on PumpIsReady, which sends a status command and pauses 500 ms on
                        // each pass, until the pump stops reporting busy or a cancel is set.
                        do
                        {
                        }
                        while (!PumpIsReady && !mbCancelPump);

                    }
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// DiscardInBuffer drops received bytes the program has not yet read. SerialPort throws
        /// when the port is closed, which is why callers open the port first.
        /// </summary>
        public void ClearInputBuffer()
        {
            string METHOD_NAME = "ClearInputBuffer";

            try
            {
                moCOMControl.DiscardInBuffer();
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Skips leading whitespace, then takes the run of digits and points. For example, text
        /// "VOLUME:  12.50 ml" with start just after the label gives "12.50". With no digit it
        /// returns "", which makes the caller's Convert call throw FormatException.
        /// </summary>
        private static string ReadNumberAfter(string text, int start)
        {
            while (start < text.Length && char.IsWhiteSpace(text[start]))
            {
                start++;
            }
            int end = start;
            while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.'))
            {
                end++;
            }
            return text.Substring(start, end - start);
        }

        /// <summary>
        /// The getter has no try block, so a reply whose label is not followed by a number throws
        /// an unwrapped FormatException. For example, a reply containing the label and then " 30"
        /// returns 30.
        /// </summary>
        public long PrimeTime
        {
            get
            {
                string strTemp = "";
                int iStart = 0;

                if (!moCOMControl.IsOpen)
                {
                    moCOMControl.Open();
                }
                ClearInputBuffer();

                strTemp = GetStatus();
                iStart = strTemp.IndexOf(WATSONMARLOW_RESPONSE_PRIME_TIME);
                // IndexOf returns -1 when the label is not found.
                if (iStart >= 0)
                {
                    // Reads the digits that follow the label.
                    return Convert.ToInt32(ReadNumberAfter(strTemp, iStart + WATSONMARLOW_RESPONSE_PRIME_TIME.Length));
                }
                else
                    return 0;
            }

            // Unlike Prime and EmptyPump, the setter sends the time command whatever the mode is.
            set
            {
                string strTemp = "";

                if (!moCOMControl.IsOpen)
                {
                    moCOMControl.Open();
                }
                ClearInputBuffer();

                // As in Prime and EmptyPump, a carriage return ends the time command.
                byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_PRIME_EMPTY_TIME + value.ToString() + "\r");
                moCOMControl.Write(temp, 0, temp.Length);

                WriteDebug("Prime Time:" + Common.Common.CEncode(temp), false);

                strTemp = GetInputBuffer();
                WriteDebug("Prime Time, Returned From Pump:" + strTemp, false);
            }
        }

        /// <summary>
        /// Finds the first "VOLUME: " in the status reply. For example, "VOLUME: 2.5" gives 2.5,
        /// parsed with the invariant culture.
        /// </summary>
        public double Volume
        {
            get
            {
                string strTemp = "";
                int iStart = 0;

                strTemp = GetStatus();

                iStart = strTemp.IndexOf(WATSONMARLOW_RESPONSE_VOLUME);
                if (iStart >= 0)
                {
                    // Takes the whole number after "VOLUME: ", decimals included.
                    return Convert.ToDouble(ReadNumberAfter(strTemp, iStart + WATSONMARLOW_RESPONSE_VOLUME.Length), System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Each read sends a fresh status command through GetStatus, so polling this property talks
        /// to the pump every time.
        /// </summary>
        public bool PumpIsReady
        {
            get
            {
                // Any reply without "PUMP BUSY" anywhere in it, including an empty reply, counts
                // as ready.
                if (GetStatus().IndexOf(WATSONMARLOW_RESPONSE_PUMP_BUSY) >= 0)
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
        /// Setting true makes GetInputBuffer stop waiting for the first byte and ends
        /// RepeatDispense's busy wait. RepeatDispense sets it back to false when it starts.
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

        /// <summary>
        /// Each read consumes the bytes waiting on the port, so two reads in a row return different
        /// text.
        /// </summary>
        public string GetPumpResponse => GetInputBuffer();

        /// <summary>
        /// Stores the port and mode without checking them. The port is opened later, by the first
        /// command that needs it.
        /// </summary>
        public void Initialize(SerialPort pSerialConn, MethEnumerators.PumpModes peMode)
        {
            string METHOD_NAME = "Initialize";

            try
            {
                // Must be called before any command, since every pump operation uses this port.
                moCOMControl = pSerialConn;
                IPump_Mode = peMode;
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        public void Initialize(string serialNumber)
        {
            string METHOD_NAME = "Initilize";

            try
            {
                // Thrown inside the try, so callers get it wrapped in a TortaraException.
                throw new NotSupportedException("This method is not implemented for this pump type!");
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlexc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// For direction values other than pump and reverse, the port is still opened and cleared
        /// but no command is sent.
        /// </summary>
        public void SetDirection(MethEnumerators.PumpDirections pePumpDirection)
        {
            string METHOD_NAME = "SetDirection";

            try
            {
                string strTemp = "";

                if (IPump_Mode == MethEnumerators.PumpModes.enuProduction)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }
                    ClearInputBuffer();

                    if (pePumpDirection == MethEnumerators.PumpDirections.enuPumpDirectionPump)
                    {
                        byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_FORWARD);
                        moCOMControl.Write(temp, 0, temp.Length);
                        WriteDebug("Set Direction Fwd:" + Common.Common.CEncode(temp), false);

                        strTemp = GetInputBuffer();
                        WriteDebug("Set Direction Fwd, Returned From Pump:" + strTemp, false);
                    }
                    else
                    {
                        if (pePumpDirection == MethEnumerators.PumpDirections.enuPumpDirectionReverse)
                        {
                            byte[] temp = Common.Common.CDecode(WATSONMARLOW_COMMAND_REVERSE);
                            moCOMControl.Write(temp, 0, temp.Length);
                            WriteDebug("Set Direction Rev:" + Common.Common.CEncode(temp), false);

                            strTemp = GetInputBuffer();
                            WriteDebug("Set Direction Rev, Returned From Pump:" + strTemp, false);
                        }
                    }
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        public MethEnumerators.PumpModes Mode
        {
            get
            {
                // Always reports production and ignores writes; the mode that is really used is
                // the private one set by Initialize.
                return MethEnumerators.PumpModes.enuProduction;
            }
            set
            {

            }
        }

        public MethEnumerators.PumpTypes PumpType
        {
            get
            {
                // Reports syringe type although this class drives a peristaltic pump over serial.
                return MethEnumerators.PumpTypes.enuSyringePump;
            }
        }

        /// <summary>
        /// Sends one status command through GetStatus on every call.
        /// </summary>
        public MethEnumerators.PumpStatuses GetStatusId()
        {
            string METHOD_NAME = "GetStatusId";
            try
            {
                // The reverse of PumpIsReady: here a reply must contain "PUMP READY" to count as
                // ready, so an empty reply gives busy.
                if (GetStatus().IndexOf("PUMP READY") >= 0)
                {
                    return MethEnumerators.PumpStatuses.enuStatusReady;
                }
                else
                {
                    return MethEnumerators.PumpStatuses.enuStatusBusy;
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Read by every command method to decide whether to talk to the pump. Only Initialize sets
        /// it.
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

        /// <summary>
        /// Prefixes the text with "SciLog Pump-- " and tags it with the pump namespace. Every call
        /// in this class passes false for appendMemUsage.
        /// </summary>
        private void WriteDebug(string DebugText, bool appendMemUsage)
        {
            string METHOD_NAME = "WriteDebug";

            try
            {
                if (Common.Forms.AppSettings.WriteDebugValues)
                {
                    debugWriter.WriteLogEntry("SciLog Pump-- " + DebugText, appendMemUsage, "Solsalio.Client.Pump");
                }
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Returns 0 and does not query the pump.
        /// </summary>
        public int GetCurrentTotalizerValue()
        {
            return 0;
        }

        public void ClearTotalizer()
        {
            // Not implemented...
        }

        /// <summary>
        /// Returns 0 without calculation.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
        {
            return 0;
        }

        public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;

        /// <summary>
        /// Divides by a tenth of the mg-per-ml value. For example, 50 mgs at 25 mg/ml gives 50 /
        /// 2.5 = 20. With double arithmetic a zero divisor yields infinity, or NaN when pdblMgs is
        /// also 0, rather than an exception.
        /// </summary>
        public double CalculateVolume(double pdblMgs, double piMgsPerMl)
        {
            string METHOD_NAME = "CalculateVolume";

            try
            {
                // return volume
                return (pdblMgs / (piMgsPerMl / 10));
            }
            catch (TortaraException pexc)
            {
                pexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw pexc;
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        public double GetLastRequestedAmount()
        {
            return this.LastRequestedAmount;
        }

        public double GetLastDispensedAmount()
        {
            return this.DispensedAmount;
        }

        /// <summary>
        /// Throws outside any try block, so the NotSupportedException reaches the caller unwrapped.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            throw new NotSupportedException();
        }
    }
}
