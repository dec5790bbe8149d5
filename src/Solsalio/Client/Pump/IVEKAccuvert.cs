/*
 * Drives an IVEK pump over a serial port by writing short ASCII commands that end in a carriage
 * return and reading back whatever text the pump returns. Initialize(SerialPort, mode) must run
 * first, because it supplies the port and the mode. Most command methods open the port on demand
 * and do nothing outside Standard mode. Each command runs the same cycle: discard stale input,
 * write, collect the reply through GetInputBuffer, log it with WriteDebug, then discard again and
 * pause 20 ms. Dispense, Prime and EmptyPump chain direction, setting, mode and go commands in
 * that order, with activity records saved to a web service before and after.
 */
using System;
using Solsalio.Common.Forms;

namespace Solsalio.Client.Pump
{
    /// <summary>
    /// Implements IPump for this device. Its state is one serial port, the mode, a cancel flag and
    /// a debug writer, so each instance drives the single port handed to Initialize.
    /// </summary>
    public class IVEKAccuvert : IPump
    {
        #region Constants

        // These are the set of commands that can be sent to the pump
        public const string IVEK_COMMAND_PRIME = "m1";
        /// <summary>
        /// The m-prefixed codes select an operating mode (m1 prime, m2 dispense, m4 bubble clear).
        /// In every method here, a mode command is followed later by IVEK_COMMAND_GO, which starts
        /// it.
        /// </summary>
        public const string IVEK_COMMAND_DISPENSEMODE = "m2";
        /// <summary>
        /// d1 and d0 set the direction. EmptyPump is the prime sequence run after d0, where Prime
        /// sends d1.
        /// </summary>
        public const string IVEK_COMMAND_FORWARD = "d1";
        public const string IVEK_COMMAND_REVERSE = "d0";
        /// <summary>
        /// The stroke count is appended directly after v, e.g. v5 for five strokes.
        /// </summary>
        public const string IVEK_COMMAND_VOLUME = "v";
        public const string IVEK_COMMAND_WEIGHT = "W";
        /// <summary>
        /// RepeatDispense sends X once per pass of its loop and waits for the pump between sends.
        /// </summary>
        public const string IVEK_COMMAND_REPEAT = "X";
        public const string IVEK_COMMAND_ABORT = "e";
        /// <summary>
        /// GetStatus returns the text sent back for q. PumpIsReady searches it for BUSY,
        /// GetStatusId for READY, and PrimeTime for the prime-time label.
        /// </summary>
        public const string IVEK_COMMAND_STATUS = "q";
        /// <summary>
        /// IVEK_COMMAND_TIME and IVEK_COMMAND_PRIME_EMPTY_TIME hold the same letter. The PrimeTime
        /// setter uses the first one and Prime and EmptyPump use the second, each followed by a
        /// number.
        /// </summary>
        public const string IVEK_COMMAND_TIME = "t";
        public const string IVEK_COMMAND_PRIME_EMPTY_TIME = "t";
        /// <summary>
        /// The reply to b is read and logged, but the input buffer is not discarded after it.
        /// </summary>
        public const string IVEK_COMMAND_GO = "b";
        public const string IVEK_COMMAND_BUBBLE_CLEAR_MODE = "m4";
        /// <summary>
        /// Dispense follows r with AppSettings.VariableRatePumpRate.
        /// </summary>
        public const string IVEK_COMMAND_SET_PUMP_RATE = "r";
        public const string IVEK_COMMAND_CLEAR_FAULT = "c";
        /// <summary>
        /// GetCurrentTotalizerValue sends plain g, while ClearTotalizer and ResetTotalizer both
        /// send g0.
        /// </summary>
        public const string IVEK_COMMAND_TOTALIZER = "g";

        // These are the responses returned by the pump
        public const string IVEK_RESPONSE_UNKNOWN_COMMAND = "What ?";
        /// <summary>
        /// This value and IVEK_RESPONSE_ABORT double as the call-stack method names in Prime and
        /// Abort.
        /// </summary>
        public const string IVEK_RESPONSE_PRIME = "Prime";
        public const string IVEK_RESPONSE_EMPTY = "Empty";
        public const string IVEK_RESPONSE_FORWARD = "FORWARD";
        public const string IVEK_RESPONSE_REVERSE = "REVERSE";
        public const string IVEK_RESPONSE_VOLUME = "VOLUME: ";
        public const string IVEK_RESPONSE_ABORT = "Abort";
        public const string IVEK_RESPONSE_REPEAT = "Repeat\r" + "\r" + "VOLUME: ";
        /// <summary>
        /// PumpIsReady treats any status text that contains this substring as not ready.
        /// </summary>
        public const string IVEK_RESPONSE_PUMP_BUSY = "BUSY";
        /// <summary>
        /// PrimeTime reads exactly three characters after the end of this label, so the value must
        /// fit in them, e.g. " 30" or "120".
        /// </summary>
        public const string IVEK_RESPONSE_PRIME_TIME = "CURRENT EMPTY/PRIME TIME ( SECONDS ) :";
        #endregion

        /// <summary>
        /// Pushed together with each method's name onto the call stack of every TortaraException
        /// raised here.
        /// </summary>
        private string CLASS_NAME = "IVEKAccuvert";

        #region Constructors

        /// <summary>
        /// Stores the server, user and workstation that InsertPumpActivity copies into every
        /// activity record. The serial port is not supplied here; Initialize supplies it.
        /// </summary>
        public IVEKAccuvert(string server, int userid, string workstation)
        {
            Server = server;
            UserID = userid;
            WorkstationName = workstation;

            // The flag is read only once, here. WriteDebug later assumes debugWriter exists
            // whenever the same flag is set.
            if (AppSettings.WriteDebugValues)
            {
                debugWriter = new Tortara.Framework.Common.DebugLogWriter(AppSettings.DebugFileName);
            }

        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Sends g0 and only logs the reply. ResetTotalizer sends the same bytes but also tries to
        /// parse the reply. The trailing 20 ms pause spaces this command from the caller's next
        /// one.
        /// </summary>
        public void ClearTotalizer()
        {
            string METHOD_NAME = "ClearTotalizer";
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    // Discarding input first keeps bytes left over from an earlier command out of
                    // the reply read below.
                    ClearInputBuffer();
                    // The command text becomes the byte array written to the port. CEncode, used
                    // in the log line, turns the bytes back into text.
                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_TOTALIZER + "0" + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Totalizer Command:" + Common.Common.CEncode(commandByte), false);

                    // The reply is only logged. Nothing checks its content, so a rejected command
                    // does not stop the method.
                    responseString = GetInputBuffer();
                    WriteDebug("Totalizer Command, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    // Leaves the pump 20 ms before the caller can send its next command.
                    System.Threading.Thread.Sleep(20);
                }


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // A TortaraException is rethrown with only this frame added to its call stack. Any
                // other exception, SQL ones included, is wrapped below in a new TortaraException
                // with an empty message, this class and the method name.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sends g and takes the count from the last eight characters of the cleaned reply. Returns
        /// 0 outside Standard mode or when those characters do not parse as an int.
        /// </summary>
        public int GetCurrentTotalizerValue()
        {
            string METHOD_NAME = "GetCurrentTotalizerValue";
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();
                    // Plain g here, unlike the g0 that ClearTotalizer and ResetTotalizer send.
                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_TOTALIZER + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Totalizer Command:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Full Totalizer String Before Clean-up (Fix Included): " + responseString, false);

                    // remove the left over commands from the string...
                    responseString = responseString.Replace(@"g\r\n", @"");
                    responseString = responseString.Replace(@"g\n", @"");
                    responseString = responseString.Replace(@"gC\x%E1", @"");
                    responseString = responseString.Replace(@" Revs Total\r\nCommand ?", @"");


                    // Keeps the last eight characters, e.g. "00001234" or "    1234"; int.TryParse
                    // accepts the surrounding spaces. A cleaned reply shorter than eight
                    // characters, including the empty reply after a timeout, makes Substring
                    // throw, and the caller receives a TortaraException.
                    responseString = responseString.Substring(responseString.Length - 8, 8);

                    WriteDebug("Totalizer Command, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();

                    int totalizerValue = 0;

                    // Text that is not a plain integer, such as leftover letters, fails the parse,
                    // and the method falls through to return 0.
                    if (int.TryParse(responseString, out totalizerValue))
                        return totalizerValue;

                }
                return 0;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sends g0 and returns the reply as an int only when the whole reply, apart from
        /// surrounding whitespace, is an integer. Echoed text or labels make the parse fail and the
        /// result 0. Dispense calls this first.
        /// </summary>
        public int ResetTotalizer()
        {
            string METHOD_NAME = "ResetTotalizer";
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();
                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_TOTALIZER + "0" + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Totalizer Command:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Totalizer Command, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();

                    int totalizerValue = 0;

                    if (int.TryParse(responseString, out totalizerValue))
                        return totalizerValue;

                }
                return 0;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public int TotalizerCurrentValue { get; set; }

        /// <summary>
        /// Closes the port only on the disposing path. The port is the object passed to Initialize,
        /// so closing it here closes it for every holder of that SerialPort instance.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                moCOMControl.Close();
            }

        }

        public double Measured(double amountMeasured, double mgPerMl)
        {
            string METHOD_NAME = "Measured";

            try
            {
                return 0;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        public double Measured(double amountMeasured, long numberOfSteps, double mgPerMl)
        {
            return 0;
        }
        /// <summary>
        /// Converts the request to strokes with CalculateStrokes, then sends forward direction,
        /// pump rate, dispense mode, stroke volume and go. It reads each reply and pauses 20 ms
        /// between commands. It returns after the reply to go without waiting for the pump to
        /// finish.
        /// </summary>
        public void Dispense(double pdDispenseVolume, double pdblMgsperMl)
        {
            string METHOD_NAME = "Dispense";
            try
            {
                // ResetTotalizer applies its own Standard-mode check, and its parsed result is not
                // used here.
                ResetTotalizer();
                string responseString = "";
                // For example, 5 mg at 10 mg/ml gives 5 strokes, which the volume step below
                // writes as v5.
                double piStrokes = CalculateStrokes(pdDispenseVolume, pdblMgsperMl);

                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    // The activity record is saved before the port is touched. If that save
                    // throws, the method leaves and no command is sent.
                    InsertPumpActivity("Before Dispense " + pdDispenseVolume + " mgs", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Dispense);

                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    // Forward is set before the mode and go commands, because a previous EmptyPump
                    // or SetDirection may have sent d0 last.
                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_FORWARD + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Dispense Command Forward:" + Common.Common.CEncode(commandByte), false);



                    // Each reply in this sequence is only logged. A rejection such as
                    // IVEK_RESPONSE_UNKNOWN_COMMAND is not detected, so the later steps still run.
                    responseString = GetInputBuffer();
                    WriteDebug("Dispense Command Forward, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);


                    // The rate is appended exactly as AppSettings returns it, with no formatting
                    // or range check here.
                    commandByte = Common.Common.CDecode(IVEK_COMMAND_SET_PUMP_RATE + AppSettings.VariableRatePumpRate + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Dispense Command Forward:" + Common.Common.CEncode(commandByte), false);


                    responseString = GetInputBuffer();
                    WriteDebug("Dispense Command Forward, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);


                    // m2 is sent only after d1 and the rate, and the stroke volume follows it. The
                    // go command at the end starts the run.
                    commandByte = Common.Common.CDecode(IVEK_COMMAND_DISPENSEMODE + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Dispense Command Dispense:" + Common.Common.CEncode(commandByte), false);


                    responseString = GetInputBuffer();
                    WriteDebug("Dispense Command Dispense, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);



                    // Invariant culture keeps the decimal separator a period whatever the
                    // workstation locale, e.g. 12.5 strokes goes out as v12.5 and not v12,5. Whole
                    // counts carry no decimal part.
                    commandByte = Common.Common.CDecode(IVEK_COMMAND_VOLUME + piStrokes.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Dispense Command:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Dispense, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);

                    // Unlike the earlier steps, the input buffer is not discarded after this reply
                    // is read. The next command's own ClearInputBuffer removes anything that
                    // arrives later.
                    commandByte = Common.Common.CDecode(IVEK_COMMAND_GO + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("GO Command:" + Common.Common.CEncode(commandByte), false);
                    responseString = GetInputBuffer();
                    WriteDebug("GO, Returned From Pump:" + responseString, false);
                    InsertPumpActivity("After Dispense", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Dispense);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }
        /// <summary>
        /// Both branches reduce to the same ratio. At 10 mg/ml, 5 mg gives 5 / 10 = 0.5; at 5
        /// mg/ml, 5 mg gives (5 * 0.5) / 5 = 0.5, because the concentration cancels. Dividing by
        /// 0.1 then yields 5 strokes, so the result equals pdDispenseVolume up to rounding. A
        /// concentration of 0 takes the second branch and gives 0 / 0, which is NaN and not an
        /// exception.
        /// </summary>
        public double CalculateStrokes(double pdDispenseVolume, double pdblMgsperMl)
        {
            string METHOD_NAME = "CalculateStrokes";
            try
            {
                double StrokesAMLMidazolam = 0;
                // The comparison is exact, so only a value of exactly 10.0 takes this branch.
                if (pdblMgsperMl == 10)
                {
                    StrokesAMLMidazolam = (pdDispenseVolume / pdblMgsperMl);
                }
                else
                {
                    StrokesAMLMidazolam = ((pdDispenseVolume * (pdblMgsperMl / 10)) / pdblMgsperMl);
                }

                return (StrokesAMLMidazolam / 0.1); //One Stroke is a 100mcl
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sends forward direction, bubble-clear mode and go: the same cycle as Dispense, without
        /// the rate or the volume. Activity records are saved before and after.
        /// </summary>
        public void BubbleClear()
        {
            string METHOD_NAME = "Dispense";
            try
            {
                string responseString = "";


                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    InsertPumpActivity("Before Bubble Clear", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.BubbleClear);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();





                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_FORWARD + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Dispense Command Forward:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Dispense Command Forward, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);


                    commandByte = Common.Common.CDecode(IVEK_COMMAND_BUBBLE_CLEAR_MODE + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Dispense Command Dispense:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Dispense Command Dispense, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);




                    // As in Dispense, the reply to go is read and logged but not discarded
                    // afterwards.
                    commandByte = Common.Common.CDecode(IVEK_COMMAND_GO + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("GO Command:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("GO, Returned From Pump:" + responseString, false);


                    InsertPumpActivity("After Bubble Clear", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.BubbleClear);
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Sends forward direction, then plPrimeTime as the time setting, then prime mode, then go.
        /// Returns the reply to go, or an empty string when the mode is not Standard.
        /// </summary>
        public string Prime(long plPrimeTime)
        {
            string METHOD_NAME = IVEK_RESPONSE_PRIME ;
            try
            {
                string responseString = "";

                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    InsertPumpActivity("Before Prime", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Prime);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }


                    ClearInputBuffer();

                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_FORWARD + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Prime Command-2:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Prime-2, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);

                    // The time uses the long's default ToString, e.g. t30 for 30.
                    commandByte = Common.Common.CDecode(IVEK_COMMAND_PRIME_EMPTY_TIME + plPrimeTime.ToString() + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Prime Command:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Prime, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);



                    commandByte = Common.Common.CDecode(IVEK_COMMAND_PRIME + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Prime Command-2:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Prime-2, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);


                    commandByte = Common.Common.CDecode(IVEK_COMMAND_GO + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Prime Command-Go:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Prime-Go, Returned From Pump:" + responseString, false);

                    InsertPumpActivity("After Prime", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Prime);
                }
                return responseString;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Same four-step sequence as Prime, except the direction is set to reverse (d0) and
        /// nothing is returned. The time goes through the same t command and the mode is the same
        /// m1.
        /// </summary>
        public void EmptyPump(long plEmptyTime)
        {
            string METHOD_NAME = "EmptyPump";
            try
            {
                string responseString = "";

                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    InsertPumpActivity("Before Empty", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Empty);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    // This is the only step that differs from Prime. Dispense, BubbleClear and
                    // Prime each send d1 again before their own mode command.
                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_REVERSE + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Empty Command Reverse:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Empty Command Reverse, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);



                    commandByte = Common.Common.CDecode(IVEK_COMMAND_PRIME_EMPTY_TIME + plEmptyTime.ToString() + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Empty Command:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Empty, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);


                    commandByte = Common.Common.CDecode(IVEK_COMMAND_PRIME + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Empty Command-2:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Empty-2, Returned From Pump:" + responseString, false);
                    ClearInputBuffer();
                    System.Threading.Thread.Sleep(20);


                    commandByte = Common.Common.CDecode(IVEK_COMMAND_GO + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Empty Command-2:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Empty-2, Returned From Pump:" + responseString, false);
                    InsertPumpActivity("After Empty", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Empty);
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns the raw reply to q, or an empty string outside Standard mode. Callers search
        /// this text for substrings instead of parsing it.
        /// </summary>
        public string GetStatus()
        {
            string METHOD_NAME = "GetStatus";
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    // Waits the configured PumpTimingDelay, as milliseconds, after discarding
                    // input and before sending q.
                    Common.Common.PauseMilliSeconds(Convert.ToInt32(AppSettings.PumpTimingDelay));

                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_STATUS + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Get Status:" + Common.Common.CEncode(commandByte), false);
                    responseString = GetInputBuffer();
                    WriteDebug("Get Status, Returned From Pump:" + responseString, false);
                }


                return responseString;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sends c after the same discard-and-delay steps as GetStatus, with activity records
        /// before and after. The reply is only logged.
        /// </summary>
        public void ClearFaults()
        {
            string METHOD_NAME = "ClearFaults";
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    InsertPumpActivity("Before ClearFaults", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.ClearFaults);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }


                    ClearInputBuffer();

                    Common.Common.PauseMilliSeconds(Convert.ToInt32(AppSettings.PumpTimingDelay));

                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_CLEAR_FAULT + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Clear Faults:" + Common.Common.CEncode(commandByte), false);

                    responseString = GetInputBuffer();
                    WriteDebug("Clear Faults, Returned From Pump:" + responseString, false);
                    InsertPumpActivity("After ClearFaults", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.ClearFaults);
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Waits for the first byte by spinning up to 10,000 loop passes, which is a count and not
        /// a fixed time, and stops early if CancelPump is set. It then waits PumpTimingDelay so the
        /// rest of the reply can arrive, and drains every byte available. Returns an empty string
        /// when nothing arrived, never null.
        /// </summary>
        public string GetInputBuffer()
        {
            string METHOD_NAME = "GetInputBuffer";
            try
            {
                string responseString = "";

                long timeOutCounter = 0;
                // How long 10,000 passes take depends on the machine and on the cost of each
                // BytesToRead call.
                while (moCOMControl.BytesToRead == 0 & !mbCancelPump)
                {
                    timeOutCounter = timeOutCounter + 1;

                    if (timeOutCounter == 10000)
                    {
                        break;
                    }
                }
                // This delay runs even after a timeout. Bytes that arrive after it ends stay for
                // the next read, or the next ClearInputBuffer discards them.
                Common.Common.PauseMilliSeconds(Convert.ToInt32(AppSettings.PumpTimingDelay));

                // Loops because more bytes may arrive while a chunk is being read. Each chunk is
                // sized to what is waiting at that moment and appended in arrival order.
                while (moCOMControl.BytesToRead > 0)
                {
                    byte[] readBuffer = new byte[moCOMControl.BytesToRead];
                    moCOMControl.Read(readBuffer, 0, readBuffer.Length);
                    responseString = responseString + Common.Common.CEncode(readBuffer);
                }

                return responseString;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Unlike the other commands, no ClearInputBuffer comes before the write. Any unread bytes
        /// already waiting are returned together with the reply to e.
        /// </summary>
        public void Abort()
        {
            string METHOD_NAME = IVEK_RESPONSE_ABORT;
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    InsertPumpActivity("Before Abort", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Abort);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_ABORT + "\r");
                    moCOMControl.Write(commandByte, 0, commandByte.Length);
                    WriteDebug("Abort:" + Common.Common.CEncode(commandByte), false);

                    // Abort still waits in GetInputBuffer for a reply, up to the spin limit,
                    // unless CancelPump is set.
                    responseString = GetInputBuffer();
                    WriteDebug("Abort, Returned From Pump:" + responseString, false);
                    InsertPumpActivity("After Abort", (int)Solsalio.Common.MethEnumerators.PumpActivityTypes.Abort);
                }


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sends X once per pass for lCount from 1 up to plRepeatNumber - 1: a value of 3 sends it
        /// twice, and 1 or less sends nothing. After each send it waits until the pump no longer
        /// reports busy.
        /// </summary>
        public void RepeatDispense(long plRepeatNumber)
        {
            string METHOD_NAME = "RepeatDispense";
            try
            {
                string responseString = "";

                // Clears any earlier cancel request so the waits below are not skipped. Setting
                // CancelPump during the run ends each wait, but the for loop itself never checks
                // the flag.
                CancelPump = false;
                for (long lCount = 1; lCount < plRepeatNumber; lCount++)
                {
                    if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                    {
                        if (!moCOMControl.IsOpen)
                        {
                            moCOMControl.Open();
                        }

                        ClearInputBuffer();

                        byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_REPEAT + "\r");
                        moCOMControl.Write(commandByte, 0, commandByte.Length);
                        WriteDebug("Repeat Dispense:" + Common.Common.CEncode(commandByte), false);

                        responseString = GetInputBuffer();
                        WriteDebug("Repeat Dispense, Returned From Pump:" + responseString, false);


                        // Each check calls PumpIsReady, which sends q and reads the reply, so this
                        // loop polls the pump without pause. An empty status reply counts as ready
                        // and ends the wait.
                        while (!PumpIsReady && !this.mbCancelPump)
                        {

                        }

                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Discards bytes waiting in the port's receive buffer so that the next reply read belongs
        /// to the command just sent. SerialPort needs the port open for this, which is why callers
        /// open it first.
        /// </summary>
        public void ClearInputBuffer()
        {
            string METHOD_NAME = "ClearInputBuffer";
            try
            {
                moCOMControl.DiscardInBuffer();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Divides by a tenth of the concentration, e.g. 20 mg at 5 mg/ml gives 20 / 0.5 = 40.
        /// Because the arithmetic is on doubles, a concentration of 0 yields infinity, or NaN for 0
        /// mg, and does not throw.
        /// </summary>
        public double CalculateVolume(double pdblMgs, double piMgsPerMl)
        {
            string METHOD_NAME = "CalculateVolume";
            try
            {
                return (pdblMgs / (piMgsPerMl / 10));
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion Methods

        #region Properties

        public long LastNumberOfStrokesOrMicrosteps { get; set; }

        /// <summary>
        /// The getter opens the port, asks for status, and reads the three characters after
        /// IVEK_RESPONSE_PRIME_TIME. It returns 0 when the label is absent, which includes the
        /// empty reply outside Standard mode.
        /// </summary>
        public long PrimeTime
        {
            get
            {
                string responseString = "";
                int ipos = 0;

                if (!moCOMControl.IsOpen)
                {
                    moCOMControl.Open();
                }

                ClearInputBuffer();

                responseString = GetStatus();

                ipos = responseString.IndexOf(IVEK_RESPONSE_PRIME_TIME);


                // This property has no try/catch. A reply too short after the label makes
                // Substring throw ArgumentOutOfRangeException, and non-numeric characters make
                // Convert throw FormatException, both straight to the caller.
                if (ipos >= 0)
                    return System.Convert.ToInt32(responseString.Substring(ipos + IVEK_RESPONSE_PRIME_TIME.Length, 3));
                else
                    return 0;
            }

            // Writes t followed by the value, e.g. t45, without checking the pump mode, and only
            // logs the reply.
            set
            {
                string responseString = "";

                if (!moCOMControl.IsOpen)
                {
                    moCOMControl.Open();
                }

                ClearInputBuffer();

                byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_TIME + value.ToString() + "\r");
                moCOMControl.Write(commandByte, 0, commandByte.Length);
                WriteDebug("Prime Time:" + Common.Common.CEncode(commandByte), false);

                responseString = GetInputBuffer();
                WriteDebug("Prime Time, Returned From Pump:" + responseString, false);

            }
        }

        public double Volume
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// True whenever the status text lacks BUSY, including an empty reply from a timeout or
        /// from a non-Standard mode. Each read of this property sends a q command.
        /// </summary>
        public bool PumpIsReady
        {
            get
            {
                string responseString = GetStatus();

                if (responseString.IndexOf(IVEK_RESPONSE_PUMP_BUSY) >= 0)
                    return false;
                else
                    return true;
            }
        }


        /// <summary>
        /// Setting this true ends the waits in GetInputBuffer and RepeatDispense early.
        /// RepeatDispense resets it to false when it starts.
        /// </summary>
        public bool CancelPump
        {
            get
            {
                return this.mbCancelPump;
            }
            set
            {
                this.mbCancelPump = value;
            }
        }

        /// <summary>
        /// Reading this property consumes whatever reply is waiting on the port, so two reads in a
        /// row do not return the same text.
        /// </summary>
        public string GetPumpResponse
        {
            get
            {
                return GetInputBuffer();
            }
        }

        /// <summary>
        /// Must be called before any command: it supplies the serial port that the methods
        /// dereference and the mode they check. The port is stored as given and not opened; methods
        /// open it on first use.
        /// </summary>
        public void Initialize(System.IO.Ports.SerialPort pSerialConn, Solsalio.Common.MethEnumerators.PumpModes peMode)
        {
            string METHOD_NAME = "Initialize";
            try
            {
                this.moCOMControl = pSerialConn;
                this.IPump_Mode = peMode;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The general handler below catches the throw inside the try. Callers therefore receive a
        /// TortaraException whose inner exception is the NotImplementedException.
        /// </summary>
        public void Initialize(string serialNumber)
        {
            string METHOD_NAME = "Initilize";
            try
            {
                throw new System.NotImplementedException("This method is not implemented for this pump type!");
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Sends d1 for Forward and d0 for Reverse. Any other direction value only discards input
        /// and sends nothing.
        /// </summary>
        public void SetDirection(Solsalio.Common.MethEnumerators.PumpDirections pePumpDirection)
        {
            string METHOD_NAME = "SetDirection";
            try
            {
                string responseString = "";
                if (IPump_Mode == Solsalio.Common.MethEnumerators.PumpModes.Standard)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    if (pePumpDirection == Solsalio.Common.MethEnumerators.PumpDirections.Forward)
                    {
                        byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_FORWARD + "\r");
                        moCOMControl.Write(commandByte, 0, commandByte.Length);
                        WriteDebug("Set Direction Fwd:" + Common.Common.CEncode(commandByte), false);

                        responseString = GetInputBuffer();
                        WriteDebug("Set Direction Fwd, Returned From Pump:" + responseString, false);
                    }
                    else if (pePumpDirection == Solsalio.Common.MethEnumerators.PumpDirections.Reverse)
                    {
                        byte[] commandByte = Common.Common.CDecode(IVEK_COMMAND_REVERSE + "\r");
                        moCOMControl.Write(commandByte, 0, commandByte.Length);
                        WriteDebug("Set Direction Rev:" + Common.Common.CEncode(commandByte), false);

                        responseString = GetInputBuffer();
                        WriteDebug("Set Direction Rev, Returned From Pump:" + responseString, false);
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
         
        /// <summary>
        /// The public Mode always reports Standard and ignores assignment. The methods check
        /// IPump_Mode instead, and only Initialize sets it.
        /// </summary>
        public Solsalio.Common.MethEnumerators.PumpModes Mode
        {
            get { return Solsalio.Common.MethEnumerators.PumpModes.Standard; }
            set { }
        }

        public Solsalio.Common.MethEnumerators.PumpTypes PumpType
        {
            get { return Solsalio.Common.MethEnumerators.PumpTypes.IVEK; }
        }

        /// <summary>
        /// Searches the status text for READY; anything else, including an empty reply, maps to
        /// ERROR. This method and PumpIsReady therefore read the same empty reply differently.
        /// </summary>
        public Solsalio.Common.MethEnumerators.PumpStatuses GetStatusId()
        {
            string METHOD_NAME = "GetStatusId";
            try
            {
                if (GetStatus().IndexOf("READY") >= 0)
                    return Solsalio.Common.MethEnumerators.PumpStatuses.READY;
                else
                    return Solsalio.Common.MethEnumerators.PumpStatuses.ERROR;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private Solsalio.Common.MethEnumerators.PumpModes IPump_Mode
        {
            get
            {
                return this._Mode;
            }
            set
            {
                this._Mode = value;
            }
        }

        /// <summary>
        /// Writes only when AppSettings.WriteDebugValues is set, prefixing each entry with
        /// IVEKPump-- and passing this type's namespace. It relies on the constructor having
        /// created debugWriter under the same flag.
        /// </summary>
        private void WriteDebug(string DebugText, bool appendMemUsage)
        {
            string METHOD_NAME = "WriteDebug";

            try
            {
                if (AppSettings.WriteDebugValues)
                {
                    debugWriter.WriteLogEntry("IVEKPump-- " + DebugText, appendMemUsage, this.GetType().Namespace);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns the milligrams still owed after a partial dispense. It takes the strokes
        /// expected for the request, subtracts the strokes counted by the totalizer, then
        /// multiplies by 0.1 ml per stroke and by the concentration. For example, 5 mg at 10 mg/ml
        /// is 5 strokes; a totalizer of 2 leaves (5 - 2) * 0.1 * 10 = 3 mg. A totalizer above the
        /// expected count gives a negative result.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
        {
            string METHOD_NAME = "calcMgsDispensed";
            try
            {
                double piStrokes = this.CalculateStrokes(DispenseVolume, MgsperMl);
                return (piStrokes - totalizerValue) * 0.1 * MgsperMl;

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        // The weight-based partial-dose path belongs to the iMeasure scale; this pump has none.
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            throw new NotSupportedException();
        }
        #endregion Properties


        #region Events

        public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;

        double LastRequestedAmount;
        double DispensedAmount;

        public double GetLastRequestedAmount()
        {
            return LastRequestedAmount;
        }

        public double GetLastDispensedAmount()
        {
            return DispensedAmount;
        }

        #endregion Events

        #region Variables

        public string Server { get; set; }

        public int UserID { get; set; }

        public string WorkstationName { get; set; }

        /// <summary>
        /// GetInputBuffer and the RepeatDispense wait read this flag; it is set through CancelPump.
        /// </summary>
        private bool mbCancelPump = false;

        /// <summary>
        /// Defaults to Standard. Before Initialize runs, the methods pass their mode check but fail
        /// on the unset port, and that failure reaches the caller as a TortaraException.
        /// </summary>
        private Solsalio.Common.MethEnumerators.PumpModes _Mode = Solsalio.Common.MethEnumerators.PumpModes.Standard;
        /// <summary>
        /// Only Initialize assigns this field. The class opens the port on demand and closes it in
        /// Dispose.
        /// </summary>
        private System.IO.Ports.SerialPort moCOMControl;
        private Tortara.Framework.Common.DebugLogWriter debugWriter;

        public int PumpNumber { get; set; }
        public void SetPumpNumber(int pumpNumber) { }

        /// <summary>
        /// Builds an activity record stamped with local time, the user and workstation from the
        /// constructor, and saves it to Server through the service wrapper. The save's return value
        /// is ignored, but any exception it throws aborts the calling pump operation.
        /// </summary>
        public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
        {
            string METHOD_NAME = "InsertPumpActivity";
            try
            {
                Tortara.Framework.WebAPI.Inventory.Shared.PumpActivity pa = new Tortara.Framework.WebAPI.Inventory.Shared.PumpActivity();
                pa.DebugNote = dbgTxt;
                pa.PumpActivityType = pumpActivityTypeID;
                pa.UserID = this.UserID;
                pa.TimeStamp = DateTime.Now;
                pa.WorkstationName = this.WorkstationName;

                var some = Tortara.Framework.WebAPI.Client.ServiceWrappers.PumpActivityServiceWrapper.SavePumpActivity(this.Server, pa);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion Variables
    }
}
