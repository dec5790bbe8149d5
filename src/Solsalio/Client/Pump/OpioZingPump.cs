/*
 * Drives a Zing pump through the IPump contract. Each operation runs in a fixed order: log a
 * "Before" activity through the pump-activity web service, then in Local mode open the serial port
 * given to Initialize and read whatever bytes arrive through GetInputBuffer, logging them, then
 * log an "After" activity. Initialize must run first, because every Local mode path reads
 * moCOMControl, which stays null until then. Status comes from the Opio web service by device ID
 * rather than from the serial line, and GetStatusId reduces that text to Ready or Busy. The
 * mbCancelPump flag, set through CancelPump, is shared by GetInputBuffer's polling loop and
 * RepeatDispense's wait loop.
 */
using System;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Opio.Shared;
using System.IO.Ports;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client.Pump
{
    public class OpioZingPump : IPump
    {
        #region Private Variables
        /// <summary>
        /// Each catch block in this class passes this name with its METHOD_NAME to
        /// TortaraException, so an error records every method it passed through.
        /// </summary>
        private string CLASS_NAME = "OpioZingPump";
        #endregion

        #region Public Variables



        public long LastNumberOfStrokesOrMicrosteps { get; set; }


        #endregion

        #region Constructors
        /// <summary>
        /// Stores the server, user and workstation that InsertPumpActivity stamps on each activity
        /// record. The debug writer is created only if debug output is enabled at construction, and
        /// WriteDebug checks the same setting before it uses the writer.
        /// </summary>
        public OpioZingPump(string server, int userid, string workstation)
        {
            this.Server = server;
            this.UserID = userid;
            this.WorkstationName = workstation;

            if (AppSettings.WriteDebugValues)
            {
                this.debugWriter = new DebugLogWriter(AppSettings.DebugFileName);
            }
        }
        #endregion

        #region Methods
        public void ClearFaults()
        {
        }

        public double Measured(double amountMeasured, double mgPerMl)
        {
            string METHOD_NAME = "Measured";

            try
            {
                return 0;
            }

            catch (TortaraException nex)
            {
                // A framework exception keeps its original object. Only this class and method are
                // added to its call stack before it is rethrown.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                // Any other exception is wrapped with an empty message and kept as the inner
                // exception, so callers only ever receive TortaraException.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public double Measured(double amountMeasured, long numberOfSteps, double mgPerMl)
        {
            return 0;
        }

        public void Dispose(bool disposing)
        {
        }

        public void BubbleClear()
        {
        }

        /// <summary>
        /// Saves one activity record per call through the service wrapper. The type is the integer
        /// value of a PumpActivityTypes member, and the time is the local clock time, not UTC.
        /// </summary>
        public void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID)
        {
            string METHOD_NAME = "InsertPumpActivity";

            try
            {
                PumpActivityServiceWrapper.SavePumpActivity(Server, new PumpActivity() { 
                    DebugNote = dbgTxt,
                    PumpActivityType = pumpActivityTypeID,
                    UserID = this.UserID,
                    TimeStamp = DateTime.Now,
                    WorkstationName = this.WorkstationName
                });

            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (SqlException sqx)
            {
                // A SqlException coming out of the wrapper gets the same wrapping as any other
                // exception.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqx);
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// In Local mode, logs a before and an after Dispense activity around one debug entry. In
        /// any other mode it does nothing and returns normally.
        /// </summary>
        public void Dispense(double pdDispenseVolume, double pdblMgsperMl)
        {
            string METHOD_NAME = "Dispense";

            try
            {
                string strResult = "";
                //We allow dispenses when we are in local mode where
                //no pump is actually being controlled.

                if (Mode == MethEnumerators.PumpModes.Local)
                {
                    // The volume is written into the note as given. For example, 12.5 produces
                    // "Before Dispense 12.5 mgs".
                    InsertPumpActivity("Before Dispense " + pdDispenseVolume + " mgs", (int)MethEnumerators.PumpActivityTypes.Dispense);

                    WriteDebug("Dispense, Returned From Pump:" + strResult, false);

                    InsertPumpActivity("After Dispense", (int)MethEnumerators.PumpActivityTypes.Dispense);
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// In Local mode, reads the input buffer twice between the before and after Prime
        /// activities and returns the text of the second read. In other modes it returns the empty
        /// string.
        /// </summary>
        public string Prime(long plPrimeTime)
        {
            string METHOD_NAME = "Prime";

            try
            {

                string strResult = "";

                if (Mode == MethEnumerators.PumpModes.Local)
                {
                    InsertPumpActivity("Before Prime", (int)MethEnumerators.PumpActivityTypes.Prime);
                    // Initialize only stores the port, so each operation opens it on demand. The
                    // IsOpen check is needed because SerialPort.Open throws if the port is already
                    // open.
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();


                    strResult = GetInputBuffer();

                    WriteDebug("Prime, Returned From Pump:" + strResult, false);

                    // This second read replaces the first one's text, so only bytes arriving after
                    // the first drain reach the caller.
                    strResult = GetInputBuffer();
                    WriteDebug("Prime-2, Returned From Pump:" + strResult, false);

                    InsertPumpActivity("After Prime", (int)MethEnumerators.PumpActivityTypes.Prime);
                }
                return strResult;
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Follows the same sequence as Prime under the Empty activity type, but the text it reads
        /// is only logged, never returned.
        /// </summary>
        public void EmptyPump(long plEmptyTime)
        {
            string METHOD_NAME = "EmptyPump";

            try
            {

                string strResult = "";

                if (Mode == MethEnumerators.PumpModes.Local)
                {
                    InsertPumpActivity("Before Empty", (int)MethEnumerators.PumpActivityTypes.Empty);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    strResult = GetInputBuffer();
                    WriteDebug("Empty, Returned From Pump:" + strResult, false);

                    strResult = GetInputBuffer();
                    WriteDebug("Empty-2, Returned From Pump:" + strResult, false);

                    InsertPumpActivity("After Empty", (int)MethEnumerators.PumpActivityTypes.Empty);
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        ///  Checks status of pump.
        /// </summary>
        /// <returns>Returns the device status reported by the service</returns>
        public string GetStatus()
        {
            string METHOD_NAME = "GetStatus";

            try
            {
                // Blocks on the asynchronous wrapper with .Result, so a failed call surfaces as an
                // exception from the task, which the generic catch wraps. The device queried comes
                // from the ZingDeviceID setting, not from PumpNumber.
                var deviceStatus = OpioPumpServiceWrapper.GetDeviceStatus(new DeviceStatusRequest() {  ZingId = AppSettings.ZingDeviceID }).Result;

                // GetStatusId searches this ToString text for READY.
                return deviceStatus.ToString();
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public string GetInputBuffer()
        {
            string METHOD_NAME = "GetInputBuffer";

            try
            {
                string strResult = "";
                long lllTimeStart = 0;
                // Passed to Delay before draining starts and again after each chunk read.
                long lllTimeout = 10000;

                // This is a busy loop that gives up after 10 empty polls without changing
                // mbCancelPump, so later calls and the loops that check it still wait.
                while ((moCOMControl.BytesToRead == 0) & (mbCancelPump == false))
                {
                    lllTimeStart = lllTimeStart + 1;
                    if (lllTimeStart == 10)
                    {
                        break;
                    }
                }

                // A single wait after polling, so bytes still on their way can collect before
                // draining begins.
                Solsalio.Common.Common.Delay((lllTimeout));

                // Drains in chunks, each sized to BytesToRead at that moment, and pauses after
                // each one. The loop ends only when a pause passes with no new bytes, so a silent
                // port returns the empty string after one delay.
                while ((moCOMControl.BytesToRead > 0))
                {
                    byte[] data = new byte[moCOMControl.BytesToRead];
                    moCOMControl.Read(data, 0, data.Length);
                    // CEncode turns the raw bytes into text, and chunks are joined in the order
                    // they arrived.
                    strResult = strResult + Solsalio.Common.Common.CEncode(data);
                    Solsalio.Common.Common.Delay((lllTimeout));
                }

                return strResult;
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// In Local mode, reads and logs the buffer once between the before and after Abort
        /// activities. Unlike Prime and EmptyPump, it does not call ClearInputBuffer first.
        /// </summary>
        public void Abort()
        {
            string METHOD_NAME = "Abort";

            try
            {
                string strResult = "";

                if (Mode == MethEnumerators.PumpModes.Local)
                {
                    InsertPumpActivity("Before Abort", (int)MethEnumerators.PumpActivityTypes.Abort);
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    strResult = GetInputBuffer();
                    WriteDebug("Abort, Returned From Pump:" + strResult, false);

                    InsertPumpActivity("After Abort", (int)MethEnumerators.PumpActivityTypes.Abort);
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Logs the before and after activities on every pass in any mode. Only in Local mode does
        /// a pass also open the port, read the buffer and wait for PumpIsReady or cancellation.
        /// </summary>
        public void RepeatDispense(long plRepeatNumber)
        {
            string METHOD_NAME = "RepeatDispense";

            try
            {
                string strResult = "";

                // Resetting the flag first means a cancel left over from an earlier run cannot end
                // this one early.
                CancelPump = false;
                for (int i = 1; i < plRepeatNumber; i++)
                {
                    InsertPumpActivity("Before Repeat Dispense", (int)MethEnumerators.PumpActivityTypes.Dispense);
                    if (Mode == MethEnumerators.PumpModes.Local)
                    {
                        if (!moCOMControl.IsOpen)
                        {
                            moCOMControl.Open();
                        }

                        ClearInputBuffer();

                        strResult = GetInputBuffer();
                        WriteDebug("Repeat Dispense, Returned From Pump:" + strResult, false);

                        // Spins without yielding. Only PumpIsReady turning true or CancelPump
                        // being set from another thread releases it.
                        do
                        {
                        } while (!(PumpIsReady == true || mbCancelPump == true));

                    }

                    InsertPumpActivity("After Repeat Dispense", (int)MethEnumerators.PumpActivityTypes.Dispense);

                }



            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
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
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The result counts tenths of a millilitre. For example, 50 mg at 10 mg/mL gives 50 / (10
        /// / 10) = 50, which is 5 mL. Both operands are double, so a zero mg/mL gives infinity, or
        /// NaN for 0 mg, instead of throwing.
        /// </summary>
        public double CalculateVolume(double pdblMgs, double piMgsPerMl)
        {
            string METHOD_NAME = "CalculateVolume";

            try
            {
                //Mgs / (theoretical mgs per tenth of a milliliter) ...

                return pdblMgs / ((double)piMgsPerMl / 10);
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
        #region Properties
        public long PrimeTime
        {
            // Setting opens the port if needed, then reads and logs whatever the pump has sent.
            set
            {
                if (!moCOMControl.IsOpen)
                {
                    moCOMControl.Open();
                }

                ClearInputBuffer();

                string strResult = GetInputBuffer();

                WriteDebug("Prime Time, Returned From Pump:" + strResult, false);
            }

            get
            {
                if (!moCOMControl.IsOpen)
                {
                    moCOMControl.Open();
                }

                ClearInputBuffer();

                return 0;
            }
        }

        public double Volume
        {
            get
            {
                return 0;
            }
        }

        public bool PumpIsReady
        {
            get
            {
                string strResult;

                strResult = "";

                if ((strResult.IndexOf("SCILOG_RESPONSE_PUMP_BUSY") > 0))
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
        /// Wraps mbCancelPump, so setting it from another thread ends GetInputBuffer's polling and
        /// RepeatDispense's wait.
        /// </summary>
        public bool CancelPump
        {
            set
            {
                mbCancelPump = value;
            }
            get
            {
                return mbCancelPump;
            }
        }

        /// <summary>
        /// Each read runs a full GetInputBuffer, including its delays, and consumes the bytes, so
        /// two reads in a row do not return the same text.
        /// </summary>
        public string GetPumpResponse
        {
            get
            {
                string strPumpResponse;
                strPumpResponse = GetInputBuffer();
                return strPumpResponse;
            }
        }
        #endregion
        #region Interface Methods


        /// <summary>
        /// This function is used to assign the initial member variables of the
        /// pump. We pass a serial Port connection and a Mode variable that
        /// specifies if we are working with a real pump or in local mode where
        /// we simulate pump operations.
        /// </summary>
        /// <param name="pSerialConn"></param>
        /// <param name="peMode"></param>
        public void Initialize(SerialPort pSerialConn, MethEnumerators.PumpModes peMode)
        {
            string METHOD_NAME = "Initialize";

            try
            {
                // Kept by reference. Every later port access in this class goes through this
                // instance, so it must be non-null before any Local mode operation runs.
                moCOMControl = pSerialConn;
                this.Mode = peMode;
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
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
                // The generic catch below catches this NotImplementedException, so callers receive
                // it as the inner exception of a TortaraException.
                throw new NotImplementedException("This method is not implemented for this pump type!");
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (SqlException sqx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqx);
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// This function is used to assign the direction of the motor
        /// either forward or reverse with pePumpDirection parameter.
        /// Valid parameters are PumpDirections.Forward, PumpDirections.Reverse
        /// </summary>
        /// <param name="pePumpDirection"></param>
        public void SetDirection(MethEnumerators.PumpDirections pePumpDirection)
        {
            string METHOD_NAME = "SetDirection";

            try
            {
                string strResult = "";

                if (Mode == MethEnumerators.PumpModes.Local)
                {
                    if (!moCOMControl.IsOpen)
                    {
                        moCOMControl.Open();
                    }

                    ClearInputBuffer();

                    // Both directions do the same read and differ only in the debug label. Any
                    // other enum value opens the port but skips the read.
                    if (pePumpDirection == MethEnumerators.PumpDirections.Forward)
                    {
                        strResult = GetInputBuffer();
                        WriteDebug("Set Direction Fwd, Returned From Pump:" + strResult, false);
                    }
                    else if (pePumpDirection == MethEnumerators.PumpDirections.Reverse)
                    {
                        strResult = GetInputBuffer();
                        WriteDebug("Set Direction Rev, Returned From Pump:" + strResult, false);
                    }
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
        #region Public Properties and Events
        public MethEnumerators.PumpModes Mode { get; set; }
        #endregion

        public MethEnumerators.PumpTypes PumpType
        {
            get
            {
                return MethEnumerators.PumpTypes.ZingPump;
            }
        }

        /// <summary>
        /// Makes one service call through GetStatus. The search is case-sensitive, so a lower-case
        /// "ready" also counts as Busy, and errors from GetStatus get this method added to their
        /// call stack.
        /// </summary>
        public MethEnumerators.PumpStatuses GetStatusId()
        {
            string METHOD_NAME = "GetStatusId";

            try
            {
                // A status without "READY" anywhere in it counts as Busy.
                if ((GetStatus().IndexOf("READY") >= 0))
                {
                    return MethEnumerators.PumpStatuses.Ready;
                }
                else
                {
                    return MethEnumerators.PumpStatuses.Busy;
                }

            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The service address InsertPumpActivity sends activity records to.
        /// </summary>
        public string Server { get; set; }

        public int UserID { get; set; }

        public string WorkstationName { get; set; }

        public int PumpNumber { get; set; }

        /// <summary>
        /// Prefixes each entry with "SciLog Pump-- " and files it under the Solsalio.Client.Pump
        /// category. Nothing is written while debug values are off.
        /// </summary>
        private void WriteDebug(string DebugText, bool appendMemUsage)
        {
            string METHOD_NAME = "WriteDebug";

            try
            {
                if (AppSettings.WriteDebugValues)
                {
                    debugWriter.WriteLogEntry("SciLog Pump-- " + DebugText, appendMemUsage, "Solsalio.Client.Pump");
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public int GetCurrentTotalizerValue()
        {
            return 0;
        }

        public void ClearTotalizer()
        {
        }

        public double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl)
        {
            return 0;
        }

        public event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;

        /// <summary>
        /// Read by GetInputBuffer and RepeatDispense, and written only through CancelPump.
        /// </summary>
        private bool mbCancelPump;
        private MethEnumerators.PumpModes _Mode;

        #region Variable Declarations
        /// <summary>
        /// Null until Initialize runs, then opened on demand by the Local mode operations and the
        /// PrimeTime accessors.
        /// </summary>
        private SerialPort moCOMControl;
        private DebugLogWriter debugWriter;
        #endregion

        #region Variable Declarations
        private double LastRequestedAmount;
        private double DispensedAmount;
        #endregion

        #region Methods
        public void SetPumpNumber(int pumpNumber)
        {
        }

        public double GetLastRequestedAmount()
        {
            return LastRequestedAmount;
        }

        public double GetLastDispensedAmount()
        {
            return DispensedAmount;
        }

        /// <summary>
        /// This overload has no catch blocks, so unlike Initialize(string) its
        /// NotImplementedException reaches callers unwrapped.
        /// </summary>
        public double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl)
        {
            throw new NotImplementedException();
        }
        #endregion



    }
}
