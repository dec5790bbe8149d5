/*
 * Drives a pump over a serial port with short text commands, and records prime, empty, dispense,
 * repeat and abort operations as activity entries before and after each command. Initialize must
 * run first, because it hands over the SerialPort and the mode, and most command methods act only
 * when Mode is Normal. Each command opens the port if needed, often discards stale input, writes
 * bytes built by Common.CDecode, then reads the reply through GetInputBuffer, which polls the port
 * and joins whatever arrives. PrimeTime, Volume, PumpIsReady and GetStatusId send the status
 * command and search the reply text for fixed labels, while a shared cancel flag cuts short the
 * reply wait and the repeat-dispense wait loop.
 */
using System;
using System.IO.Ports;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.ExceptionManagement.Forms;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Solsalio.Common.Forms;

namespace Solsalio.Client.Pump
{
    using Common = Solsalio.Common.Common;

    /// <summary>
    /// Implements IPump for SciLog units; several interface members have no counterpart on this
    /// pump and simply return 0 or do nothing, while most others wrap errors as TortaraException
    /// with the class and method name.
    /// </summary>
    public class SciLogPump : IPump
    {
        /// <summary>
        /// Command strings written to the pump. V, W and C carry no terminator: callers append a
        /// number and '\r', as Dispense does for V and Prime, EmptyPump and the PrimeTime setter do
        /// for C.
        /// </summary>
        public const string SCILOG_COMMAND_PRIME = "P\r";
        public const string SCILOG_COMMAND_EMPTY = "E\r";
        public const string SCILOG_COMMAND_FORWARD = "F\r";
        public const string SCILOG_COMMAND_REVERSE = "R\r";
        public const string SCILOG_COMMAND_VOLUME = "V";
        public const string SCILOG_COMMAND_WEIGHT = "W";
        public const string SCILOG_COMMAND_REPEAT = "X\r";
        public const string SCILOG_COMMAND_ABORT = "A\r";
        public const string SCILOG_COMMAND_STATUS = "S\r";
        public const string SCILOG_COMMAND_TIME = "T\r";
        public const string SCILOG_COMMAND_PRIME_EMPTY_TIME = "C";

        /// <summary>
        /// Text expected in pump replies; the parsers look for these as substrings anywhere in the
        /// reply, so extra lines or echoed commands around them do not stop a match.
        /// </summary>
        public const string SCILOG_RESPONSE_UNKNOWN_COMMAND = "What ?";
        public const string SCILOG_RESPONSE_PRIME = "Prime";
        public const string SCILOG_RESPONSE_EMPTY = "Empty";
        public const string SCILOG_RESPONSE_FORWARD = "FORWARD";
        public const string SCILOG_RESPONSE_REVERSE = "REVERSE";
        public const string SCILOG_RESPONSE_VOLUME = "VOLUME: ";
        public const string SCILOG_RESPONSE_ABORT = "Abort";
        public const string SCILOG_RESPONSE_REPEAT = "Repeat\r\rVOLUME: ";
        public const string SCILOG_RESPONSE_PUMP_BUSY = "PUMP BUSY";
        public const string SCILOG_RESPONSE_PRIME_TIME = "CURRENT EMPTY/PRIME TIME ( SECONDS ) :";

        /// <summary>
        /// Backing field for CancelPump; once true, GetInputBuffer stops waiting for a reply and
        /// RepeatDispense leaves its ready-wait loop.
        /// </summary>
        private bool mbCancelPump = false;
        /// <summary>
        /// Set through Initialize or Mode; when it is not Normal, Dispense, Prime, EmptyPump,
        /// Abort, SetDirection, GetStatus and ClearInputBuffer skip all serial I/O.
        /// </summary>
        private MethEnumerators.PumpModes _Mode;
        /// <summary>
        /// Supplied by Initialize and opened lazily by each command; this class never creates it,
        /// so Initialize must run before any command.
        /// </summary>
        private SerialPort moCOMControl;
        /// <summary>
        /// Created in the constructor only when AppSettings.WriteDebugValues is set at that moment;
        /// WriteDebug checks the same setting before each use.
        /// </summary>
        private DebugLogWriter debugWriter;

        public long LastNumberOfStrokesOrMicrosteps { get; set; }  //No Microstepping supported on SciLog pumps presently, thus the value will always be 0.

        public string Server { get; set; }
        public int UserID { get; set; }
        public string WorkstationName { get; set; }
        public int PumpNumber { get; set; }
        public void SetPumpNumber(int pumpNumber)
        {
            
        }

        /// <summary>
        /// Builds a PumpActivity stamped with local time plus this instance's user and workstation,
        /// and saves it through the service wrapper to Server. Callers here pass type 1 for prime,
        /// 2 for empty, 3 for dispense and repeat dispense, and 4 for abort.
        /// </summary>
        public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
        {
            string methodName = "InsertPumpActivity";
            try
            {
                var pumpActivity = new PumpActivity()
                {
                    DebugNote = dbgTxt,
                    PumpActivityType = pumpActivityTypeID,
                    UserID = UserID,
                    TimeStamp = DateTime.Now,
                    WorkstationName = WorkstationName
                };
                PumpActivityServiceWrapper.SavePumpActivity(Server, pumpActivity);
            }
            catch (TortaraException nex)
            {
                // A TortaraException already carries its context, so only this frame is pushed
                // onto its call stack; SQL errors become database-update errors and anything else
                // becomes a saving error.
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(Common.ERROR_DATABASE_UPDATE, CLASS_NAME, methodName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Class label used whenever errors are wrapped or their call stacks extended.
        /// </summary>
        private string CLASS_NAME = "SciLogPump";
        
        /// <summary>
        /// Stores the values InsertPumpActivity sends with every record; the serial port and mode
        /// are not set here, so Initialize must follow before any pump command.
        /// </summary>
        public SciLogPump(string server, int userid, string workstation)
        {
            Server = server;
            UserID = userid;
            WorkstationName = workstation;

            if (AppSettings.WriteDebugValues) debugWriter = new DebugLogWriter(AppSettings.DebugFileName);
        }

        public void ClearFaults()
        {
            //No Overloaded Pressure Control on SciLog units!
        }

        public double Measured(double amountMeasured, double mgPerMl)
        {
            string methodName = "Measured";
            try
            {
                return 0;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        public double Measured(double amountMeasured, long numberOfSteps, double mgPerMl)
        {
            return 0;
        }

        /// <summary>
        /// Closes the serial port only when disposing is true; with false it does nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                moCOMControl.Close();
            }
        }

        public void BubbleClear()
        {
            //Do nothing...Duplicated for LC4102 pumps only...not required or implemented on SciLog units.
        }

        /// <summary>
        /// Sends one volume command and logs activity type 3 before and after it. The reply is read
        /// and logged but neither returned nor checked, so a rejected command raises no error here;
        /// outside Normal mode nothing is logged or sent.
        /// </summary>
        public void Dispense(double pdDispenseVolume, double pdblMgsperMl)
        {
            string methodName = "Dispense";

            try
            {
                string strPumpResponse = "";

                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    // The record is saved before the port is touched, so a failing service call
                    // stops the dispense before any command goes out.
                    InsertPumpActivity(String.Format("Before Dispense {0} mgs", pdDispenseVolume), 3);
                    
                    //Open COM Port
                    if (!moCOMControl.IsOpen)
                        moCOMControl.Open();
                    
                    //Clear Input Buffer...
                    ClearInputBuffer();

                    // InvariantCulture keeps '.' as the decimal separator on any locale, so 2.5
                    // becomes "V2.5\r" rather than "V2,5\r".
                    byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_VOLUME + pdDispenseVolume.ToString(System.Globalization.CultureInfo.InvariantCulture) + '\r');
                    // After this write, GetInputBuffer blocks until a reply arrives or its wait
                    // runs out; an empty string means the pump sent nothing.
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                    WriteDebug("Dispense Command:" + Common.CEncode(CommandByteArray),false);
                    //Retrieve Response from Pump...
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Dispense, Returned From Pump:" + strPumpResponse, false);
                    InsertPumpActivity("After Dispense", 3);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Sets the prime/empty timer with "C&lt;value&gt;\r", then starts priming with "P\r",
        /// reading the reply after each write. Only the second reply is returned, and outside
        /// Normal mode the result is an empty string with no I/O.
        /// </summary>
        public string Prime(long plPrimeTime)
        {
            string methodName = SCILOG_RESPONSE_PRIME;
            
            try
            {
                string strPumpResponse = "";

                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    InsertPumpActivity("Before Prime", 1);
                    
                    //Open COM Port
                    if (!moCOMControl.IsOpen)
                        moCOMControl.Open();
                    
                    //Clear Input Buffer
                    ClearInputBuffer();

                    //Command the pump to prime(1) Set Prime Timer, (2) Prime!
                    byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_PRIME_EMPTY_TIME + plPrimeTime + '\r');
                    // With plPrimeTime 30 the bytes come from "C30\r": string concatenation turns
                    // the long and the char into text, not into a numeric sum.
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                    WriteDebug("Prime Command:" + Common.CEncode(CommandByteArray), false);
                    //Retrieve Response from Pump...
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Prime, Returned From Pump:" + strPumpResponse, false);

                    //Start Prime Sequence
                    CommandByteArray = Common.CDecode(SCILOG_COMMAND_PRIME);
                    // The input buffer is not cleared between the two commands, so any late part
                    // of the first reply is read together with the second.
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);
                    WriteDebug("Prime Command-2:" + Common.CEncode(CommandByteArray), false);
                    //Retrieve Response from Pump...
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Prime-2, Returned From Pump:" + strPumpResponse, false);

                    InsertPumpActivity("After Prime", 1);
                }

                return strPumpResponse;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Same two-step sequence as Prime, using the C command that the PrimeTime setter also
        /// sends, then "E\r" to start; it logs activity type 2 and returns no reply.
        /// </summary>
        public void EmptyPump(long plEmptyTime)
        {
            string methodName = "EmptyPump"; 
            
            try
            {
                string strPumpResponse = "";

                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    InsertPumpActivity("Before Empty", 2);

                    //Open COM Port
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    //Clear Input Buffer...
                    ClearInputBuffer();

                    //Command the pump (1) Set Empty Timer, (2) Empty!...
                    byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_PRIME_EMPTY_TIME + plEmptyTime + '\r');
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                    WriteDebug("Empty Command:" + Common.CEncode(CommandByteArray), false);
                    //Retrieve Response from Pump...
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Empty, Returned From Pump:" + strPumpResponse, false);

                    //Start the pump, empty mode..
                    CommandByteArray = Common.CDecode(SCILOG_COMMAND_EMPTY);
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                    WriteDebug("Empty Command-2:" + Common.CEncode(CommandByteArray), false);
                    //Retrieve Response from Pump...
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Empty-2, Returned From Pump:" + strPumpResponse, false);

                    InsertPumpActivity("After Empty", 2);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }

        }

        /// <summary>
        /// Sends "S\r" and returns the raw reply text that PrimeTime, Volume, PumpIsReady and
        /// GetStatusId search. It does not discard pending input first, so leftover bytes from an
        /// earlier command can precede the status text; outside Normal mode it returns an empty
        /// string without I/O.
        /// </summary>
        public string GetStatus()
        {
            string methodName = "GetStatus";

            try
            {
                string strPumpResponse = "";

                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    //Open COM Port
                    if (!moCOMControl.IsOpen)
                        moCOMControl.Open();

                    // Common.PauseMilliSeconds(250) runs both before the write and before the
                    // read, so each status query costs two such pauses on top of GetInputBuffer's
                    // waits, and the ready-polling in RepeatDispense pays this on every check.
                    Common.PauseMilliSeconds(250);

                    byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_STATUS);
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                    WriteDebug("Get Status:" + Common.CEncode(CommandByteArray), false);

                    Common.PauseMilliSeconds(250);
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Get Status, Returned From Pump:" + strPumpResponse, false);
                }

                return strPumpResponse;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Waits for a reply, then drains it into one string through Common.CEncode, returning an
        /// empty string if nothing arrived. It does not check Mode, so it needs a port already set
        /// by Initialize.
        /// </summary>
        public string GetInputBuffer()
        {
            string methodName = "GetInputBuffer";

            try
            {
                string readBuffer = "";
                long lngWaitLoop = 0;
                long lngDelay = 10000;

                while ((moCOMControl.BytesToRead == 0) & (!mbCancelPump))
                {
                    lngWaitLoop = lngWaitLoop + 1;
                    // Counter values 1 to 9 each lead to a delay; on the tenth pass it breaks
                    // first, so a silent pump costs nine loop delays plus the one below.
                    if (lngWaitLoop == 10) break;
                    Common.Delay(lngDelay);
                }

                // Runs even when bytes are already waiting, so the rest of a multi-part reply has
                // time to arrive before draining starts.
                Common.Delay(lngDelay);

                while (moCOMControl.BytesToRead > 0)
                {
                    // The array is sized from BytesToRead at this moment; the delay after each
                    // read lets trailing bytes arrive, and the loop ends once a delay passes with
                    // nothing new buffered.
                    byte[] CommandByteArray = new byte[moCOMControl.BytesToRead];
                    moCOMControl.Read(CommandByteArray, 0, CommandByteArray.Length);
                    readBuffer = readBuffer + Common.CEncode(CommandByteArray);
                    Common.Delay(lngDelay);
                }

                return readBuffer;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Sends "A\r" and logs activity type 4 around it. Pending input is not discarded first, so
        /// the reply may include bytes left from an interrupted command; the reply is logged but
        /// not returned, and CancelPump is left unchanged.
        /// </summary>
        public void Abort()
        {
            string methodName = SCILOG_RESPONSE_ABORT;

            try
            {
                string strPumpResponse = "";

                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    InsertPumpActivity("Before Abort", 4);

                    //Open COM Port
                    if (!moCOMControl.IsOpen)
                        moCOMControl.Open();

                    //Command the pump
                    byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_ABORT);
                    moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                    WriteDebug("Abort:" + Common.CEncode(CommandByteArray), false);
                    //Retrieve Response from Pump...
                    strPumpResponse = GetInputBuffer();
                    WriteDebug("Abort, Returned From Pump:" + strPumpResponse, false);

                    InsertPumpActivity("After Abort", 4);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Clears CancelPump on entry, so a cancel requested before this call is discarded, then
        /// sends the repeat command once per pass and waits for the pump to report ready. Activity
        /// type 3 is logged before and after every pass even when Mode is not Normal and nothing is
        /// sent.
        /// </summary>
        public void RepeatDispense(long plRepeatNumber)
        {
            string methodName = "RepeatDispense";

            try
            {
                string strPumpResponse = "";

                //Initialize Cancelation Control
                CancelPump = false;

                // iLoop runs from 1 while below plRepeatNumber: a value of 3 gives two passes, and
                // 0 or 1 gives none.
                for (int iLoop = 1; iLoop < plRepeatNumber; iLoop++)
                {
                    InsertPumpActivity("Before Repeat Dispense", 3);

                    if (Mode == MethEnumerators.PumpModes.Normal)
                    {
                        //Open COM Port
                        if (!moCOMControl.IsOpen)
                            moCOMControl.Open();

                        //Clear Input Buffer
                        ClearInputBuffer();

                        //Command the pump
                        byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_REPEAT);
                        moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                        WriteDebug("Repeat Dispense:" + Common.CEncode(CommandByteArray), false);
                        //Retrieve Response from Pump...
                        strPumpResponse = GetInputBuffer();
                        // After this log line the empty do-while polls PumpIsReady, which sends a
                        // fresh status query each time, until the reply lacks "PUMP BUSY" or
                        // CancelPump is set; an empty reply counts as ready, so a silent pump does
                        // not hold the loop.
                        WriteDebug("Repeat Dispense, Returned From Pump:" + strPumpResponse, false);

                        //Wait for Pump to finish...
                        do
                        {
                        } while (!PumpIsReady & !mbCancelPump);
                    }
                    InsertPumpActivity("After Repeat Dispense", 3);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Discards bytes already received so the next GetInputBuffer call returns only the reply
        /// to the command about to be sent; outside Normal mode it does nothing.
        /// </summary>
        public void ClearInputBuffer()
        {
            string methodName = "ClearInputBuffer";

            try
            {
                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    moCOMControl.DiscardInBuffer();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Divides milligrams by a tenth of the concentration argument: 50 mg at 25 gives 50 / 2.5
        /// = 20. Division is floating-point, so a concentration of 0 yields infinity, or NaN for 0
        /// mg, instead of an exception, and the catch blocks are not reached.
        /// </summary>
        public double CalculateVolume(double pdblMgs, double piMgsPerMl)
        {
            string methodName = "CalculateVolume";

            try
            {
                return (pdblMgs / ((double)piMgsPerMl / 10));
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }
            
        /// <summary>
        /// Neither accessor checks Mode or wraps errors, so exceptions pass through unchanged. The
        /// getter opens the port, but outside Normal mode GetStatus returns an empty string and the
        /// result is 0; the setter writes the C command in any mode.
        /// </summary>
        public long PrimeTime
        {
            get
            {
                string strPumpResponse = "";
                int intIndex = 0;

                //Open COM Port
                if (!moCOMControl.IsOpen)
                    moCOMControl.Open();

                //Clear Input Buffer
                ClearInputBuffer();
                
                //Get Pump Status
                strPumpResponse = GetStatus();

                // Look for the status response.
                intIndex = strPumpResponse.IndexOf(SCILOG_RESPONSE_PRIME_TIME);

                if (intIndex >= 0)
                {
                    // Exactly three characters after the label are parsed, so a reply continuing
                    // with "030" gives 30. Fewer than three remaining characters make Substring
                    // throw ArgumentOutOfRangeException, and non-digit text makes Convert.ToInt32
                    // throw FormatException.
                    return Convert.ToInt32(strPumpResponse.Substring(intIndex + SCILOG_RESPONSE_PRIME_TIME.Length, 3));
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                string strPumpResponse = "";

                //Open COM Port
                if (!moCOMControl.IsOpen)
                    moCOMControl.Open();

                //Clear Input Buffer...
                ClearInputBuffer();

                // value is appended as decimal text, so setting 45 sends the bytes of "C45\r".
                byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_PRIME_EMPTY_TIME + value + '\r');
                    
                moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);

                WriteDebug("Prime Time:" + Common.CEncode(CommandByteArray), false);
                //Retrieve Response from Pump...
                strPumpResponse = GetInputBuffer();
                WriteDebug("Prime Time, Returned From Pump:" + strPumpResponse, false);
            }
        }

        /// <summary>
        /// Reads the volume from a status query without discarding pending input first; returns 0
        /// when the label is absent, including the empty reply given outside Normal mode.
        /// </summary>
        public double Volume
        {
            get
            {
                string strPumpResponse = "";
                int intIndex = 0;

                strPumpResponse = GetStatus();
                intIndex = strPumpResponse.IndexOf(SCILOG_RESPONSE_VOLUME);
                
                if (intIndex >= 0)
                {
                    // Only three characters after "VOLUME: " are taken, so "2.5" reads as 2.5
                    // while a longer figure is cut to its first three characters; InvariantCulture
                    // expects '.' as the separator.
                    return Convert.ToDouble(strPumpResponse.Substring(intIndex + SCILOG_RESPONSE_VOLUME.Length, 3), System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Ready means only that the status reply lacks "PUMP BUSY"; an empty reply, such as the
        /// one GetStatus returns outside Normal mode, counts as ready. Every read sends a status
        /// query.
        /// </summary>
        public bool PumpIsReady
        {
            get
            {
                string strPumpResponse = "";
                strPumpResponse = GetStatus();

                if (strPumpResponse.IndexOf(SCILOG_RESPONSE_PUMP_BUSY) >= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// RepeatDispense is the only member here that resets this flag, and it does so on entry;
        /// otherwise it stays set until a caller clears it.
        /// </summary>
        public bool CancelPump
        {
            get { return mbCancelPump; }
            set { mbCancelPump = value; }
        }

        /// <summary>
        /// Each read performs the full wait-and-drain of GetInputBuffer and consumes the bytes, so
        /// two reads in a row do not return the same text.
        /// </summary>
        public string GetPumpResponse
        {
            get { return GetInputBuffer(); }
        }

        /// <summary>
        /// Stores the port and mode that all serial members rely on; it does not open the port,
        /// which each command opens on first use.
        /// </summary>
        public void Initialize(SerialPort pSerialConn, MethEnumerators.PumpModes peMode)
        {
            string methodName = "Initialize";

            try
            {
                moCOMControl = pSerialConn;
                Mode = peMode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Always throws: the NotImplementedException is caught by the general handler and reaches
        /// callers wrapped in a TortaraException with the saving error code.
        /// </summary>
        public void Initialize(string serialNumber)
        {
            string methodName = "Initilize";

            try
            {
                throw new NotImplementedException("This method is not implemented for this pump type!");
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (SqlException sqex) 
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }


        /// <summary>
        /// Sends "F\r" for Forward or "R\r" for Reverse and logs the reply; any other direction
        /// value only clears the input buffer. No activity record is written, and nothing happens
        /// outside Normal mode.
        /// </summary>
        public void SetDirection(MethEnumerators.PumpDirections pePumpDirection)
        {
            string methodName = "SetDirection";
            try
            {
                string strPumpResponse = "";
                if (Mode == MethEnumerators.PumpModes.Normal)
                {
                    //Open COM Port
                    if (!moCOMControl.IsOpen)
                        moCOMControl.Open();

                    //Clear Input Buffer...
                    ClearInputBuffer();

                    //Forward Direction
                    if (pePumpDirection == MethEnumerators.PumpDirections.Forward)
                    {
                        byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_FORWARD);
                        moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);
                        
                        WriteDebug("Set Direction Fwd:" + Common.CEncode(CommandByteArray),false);
                        //Retrieve Response from Pump...
                        strPumpResponse = GetInputBuffer();
                        WriteDebug("Set Direction Fwd, Returned From Pump:" + strPumpResponse,false);
                    }
                    //Reverse Direction
                    else if (pePumpDirection == MethEnumerators.PumpDirections.Reverse)
                    {
                        byte[] CommandByteArray = Common.CDecode(SCILOG_COMMAND_REVERSE);
                        moCOMControl.Write(CommandByteArray, 0, CommandByteArray.Length);
                        
                        WriteDebug("Set Direction Rev:" + Common.CEncode(CommandByteArray),false);

                        //Retrieve Response from Pump...
                        strPumpResponse = GetInputBuffer();
                        WriteDebug("Set Direction Rev, Returned From Pump:" + strPumpResponse, false);
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }


        /// <summary>
        /// Changing this after Initialize takes effect on the next call, since every Mode guard
        /// reads the field directly.
        /// </summary>
        public MethEnumerators.PumpModes Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public MethEnumerators.PumpTypes PumpType
        {
            get { return MethEnumerators.PumpTypes.SciLogPump; }
        }

        /// <summary>
        /// Maps the status reply to two outcomes: Default when it contains "PUMP READY", Error
        /// otherwise. An empty reply outside Normal mode therefore reports Error here, while
        /// PumpIsReady treats the same empty reply as ready.
        /// </summary>
        public MethEnumerators.PumpStatuses GetStatusId()
        {
            string methodName = "GetStatusId";
            try
            {
                string strStatus = "";
                int intIndex = 0;

                strStatus = GetStatus();
                intIndex = strStatus.IndexOf("PUMP READY");
                if (intIndex >= 0)
                {
                    return MethEnumerators.PumpStatuses.Default;
                }
                return MethEnumerators.PumpStatuses.Error;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Writes to the debug log only when AppSettings.WriteDebugValues is on at call time,
        /// prefixing each entry with "SciLog Pump-- "; every caller here passes false for
        /// appendMemUsage.
        /// </summary>
        private void WriteDebug(string DebugText, bool appendMemUsage)
        {
            string methodName = "WriteDebug";
            try
            {
                if (AppSettings.WriteDebugValues) 
                    debugWriter.WriteLogEntry("SciLog Pump-- " + DebugText,appendMemUsage, "Solsalio.Client.Pump");
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException(Common.ERROR_SAVING, CLASS_NAME, methodName, ex);
            }
        }

        public int GetCurrentTotalizerValue()
        {
            return 0;
        }

        public void ClearTotalizer()
        {
            //No action required.
        }
        public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
        {
            return 0;
        }

        // The weight-based partial-dose path belongs to the iMeasure scale; this pump has none.
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            throw new NotSupportedException();
        }

        public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;
        public double GetLastRequestedAmount()
        {
            return LastRequestedAmount;
        }

        public double GetLastDispensedAmount()
        {

            return DispensedAmount;
        }

        private double LastRequestedAmount, DispensedAmount;
    }
}
