/*
 * Resolves a pump's configuration, either by display name or by drug and dose type, from
 * application settings plus one remote lookup, and exposes the result through plain properties.
 * Both lookups try candidates in the same order: the Zing device first, then the first configured
 * pump, then the second. The Zing device is considered only after IgnoreZingConfiguration has been
 * set to false and Zing is configured for all doses. The first match fills name, type, cycle time,
 * location, calibration amount and drug and dose types, then fetches CanSelfCalibrate and
 * ConnectionType for the chosen type ID. Failures are rethrown as TortaraException with this class
 * and method recorded.
 */
using System;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using System.Data;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Solsalio.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client.Pump
{
    /// <summary>
    /// Class for pump info.
    /// </summary>
    public class PumpInfo
    {
        /// <summary>
        /// The activity kinds the dispensing screen logs under (the drivers' numbers: 3 dispense, 4 abort).
        /// </summary>
        public enum PumpActivityType
        {
            PmpAct_DoseEnd = 3,
            PmpAct_Abort = 4
        }

        #region Private Properties
        /// <summary>
        /// Passed with each METHOD_NAME to TortaraException so errors show where they passed
        /// through.
        /// </summary>
        private string CLASS_NAME = "PumpInfo";
        private string server = "";

        #endregion

        #region Constructor
        public PumpInfo(string server)
        {
            this.server = server;
        }
        #endregion

        #region Properties
        /// <summary>
        /// This is a private variable for a get/set property.
        /// NOTE: This sets which Nemera Pump is being used, and it is 
        /// kept in memory after the pump is changed to prevent having
        /// to use a lookup until you need it. 
        /// </summary>
        private string _PumpName;
        /// <summary>
        /// Set by either lookup: the caller's own spelling in RetrieveByName, the configured name
        /// in RetrieveById, or "Zing " plus the device ID for the Zing pump. It is the empty string
        /// when nothing matched.
        /// </summary>
        public string PumpName
        {
            get
            {
                return _PumpName;
            }
            set
            {
                _PumpName = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpTypeId;
        /// <summary>
        /// 7 for the Zing pump, otherwise the matching pump's configured type, and 0 when nothing
        /// matched. This value is the key for the self-calibration lookup.
        /// </summary>
        public int PumpTypeId
        {
            get
            {
                return _PumpTypeId;
            }
            set
            {
                _PumpTypeId = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpCOMPortId;
        /// <summary>
        /// Every branch of both lookups sets this to 0.
        /// </summary>
        public int PumpCOMPortId
        {
            get
            {
                return _PumpCOMPortId;
            }
            set
            {
                _PumpCOMPortId = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpCycleTime;
        /// <summary>
        /// 15 for Zing, otherwise read from the matching pump's settings.
        /// </summary>
        public int PumpCycleTime
        {
            get
            {
                return _PumpCycleTime;
            }
            set
            {
                _PumpCycleTime = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpLocationId;
        public int PumpLocationId
        {
            get
            {
                return _PumpLocationId;
            }
            set
            {
                _PumpLocationId = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpCalibrationAmount;
        /// <summary>
        /// 10 for Zing, otherwise read from the matching pump's settings.
        /// </summary>
        public int PumpCalibrationAmount
        {
            get
            {
                return _PumpCalibrationAmount;
            }
            set
            {
                _PumpCalibrationAmount = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpDrugTypeId;
        /// <summary>
        /// RetrieveById copies this from its argument, and RetrieveByName takes it from settings.
        /// </summary>
        public int PumpDrugTypeId
        {
            get
            {
                return _PumpDrugTypeId;
            }
            set
            {
                _PumpDrugTypeId = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _PumpDoseTypeId;
        public int PumpDoseTypeId
        {
            get
            {
                return _PumpDoseTypeId;
            }
            set
            {
                _PumpDoseTypeId = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private double _DoseAmount;
        public double DoseAmount
        {
            get
            {
                return _DoseAmount;
            }
            set
            {
                _DoseAmount = value;
            }
        }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private int _NumberOfUnits;
        public int NumberOfUnits
        {
            get
            {
                return _NumberOfUnits;
            }
            set
            {
                _NumberOfUnits = value;
            }
        }

        /// <summary>
        /// Filled from the can_self_calibrate column only when a pump matched. A lookup that
        /// matches nothing leaves the previous value in place.
        /// </summary>
        public bool CanSelfCalibrate { get; set; }

        /// <summary>
        /// This is a private variable for a get/set property.
        /// </summary>
        private MethEnumerators.PumpConnectionTypes _connectionType;
        /// <summary>
        /// Set by casting the integer connection_type_id column straight to the enum, so an ID with
        /// no named member is stored as is instead of failing.
        /// </summary>
        public MethEnumerators.PumpConnectionTypes ConnectionType
        {
            get
            {
                return _connectionType;
            }
            set
            {
                _connectionType = value;
            }
        }

        /// <summary>
        /// Defaults to true, which turns off the Zing branch of both lookups until a caller sets it
        /// to false.
        /// </summary>
        private bool _ignoreZingConfiguration = true;
        public bool IgnoreZingConfiguration
        {
            get
            {
                return _ignoreZingConfiguration;

            }
            set
            {
                _ignoreZingConfiguration = value;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Compares psPumpName case-insensitively, by upper-casing both sides, against the Zing
        /// name, then Pump1Name, then Pump2Name. The first match wins, so if both settings hold the
        /// same name, the first pump is chosen.
        /// </summary>
        public void RetrieveByName(string psPumpName, Preferences pPreferences)
        {
            string METHOD_NAME = "RetrieveByName";

            try
            {
                DataSet lDs;

                //	This method retrieves the active records for the
                //	PumpLocation with the passed in parameters as a DataSet.
                string METHADOSE_PUMP_STR = "";
                string METHADOSE_QUICK_CALIBRATE_PUMP_STR = "";

                // Both setting names are upper-cased once so each branch can compare them with the
                // upper-cased argument. A null psPumpName throws on ToUpper and is rethrown
                // wrapped as a TortaraException.
                METHADOSE_PUMP_STR = AppSettings.Pump1Name.ToUpper();
                METHADOSE_QUICK_CALIBRATE_PUMP_STR = AppSettings.Pump2Name.ToUpper();

                // With device ID 12, the argument "zing 12" matches "ZING 12". The mode text,
                // however, must equal "All Doses" exactly, including case and spacing.
                if (!_ignoreZingConfiguration && AppSettings.ZingIsConfigured 
                    && AppSettings.ZingMode == "All Doses"
                    && psPumpName.ToUpper() == ("Zing " + AppSettings.ZingDeviceID.ToString()).ToUpper())
                {
                    this.PumpName = "Zing " + AppSettings.ZingDeviceID.ToString();
                    // The Zing values are fixed here rather than read from settings: type 7, cycle
                    // time 15, location 3 and calibration amount 10.
                    this.PumpTypeId = 7;

                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = 15; 
                    this.PumpLocationId = 3;
                    this.PumpCalibrationAmount = 10; 
                    this.PumpDrugTypeId = AppSettings.ZingDrugTypeID;
                    this.PumpDoseTypeId = AppSettings.ZingDoseTypeID;

                    // Runs the async call on the thread pool and blocks on .Result, so a failure
                    // arrives as an AggregateException and is wrapped by the generic catch. The
                    // stored procedure receives the type ID assigned just above.
                    lDs = Task.Run<DataSet>(async () =>
                    {

                        return await RemoteDataAccessServiceWrapper.GetData("pump_get_can_self_calibrate_p", false, this.PumpTypeId);


                    }).Result;

                    // Reads only the first row of the first table. An empty result throws an index
                    // exception, which the generic catch wraps.
                    this.CanSelfCalibrate = Convert.ToBoolean(lDs.Tables[0].Rows[0]["can_self_calibrate"]);
                    this.ConnectionType = (MethEnumerators.PumpConnectionTypes)Convert.ToInt32(lDs.Tables[0].Rows[0]["connection_type_id"]);
                }
                else if (METHADOSE_PUMP_STR == psPumpName.ToUpper())
                {
                    // Keeps the caller's spelling of the name, not the configured one.
                    this.PumpName = psPumpName;
                    this.PumpTypeId = AppSettings.Pump1TypeId;

                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = AppSettings.Pump1CycleTime;
                    this.PumpLocationId = AppSettings.Pump1LocationId;
                    this.PumpCalibrationAmount = AppSettings.Pump1CalibrationAmount; 
                    this.PumpDrugTypeId = AppSettings.Pump1DrugTypeId;
                    this.PumpDoseTypeId = AppSettings.Pump1DoseTypeId;

                    lDs = Task.Run<DataSet>(async () =>
                    {

                        return await RemoteDataAccessServiceWrapper.GetData("pump_get_can_self_calibrate_p", false, this.PumpTypeId);


                    }).Result;


                    this.CanSelfCalibrate = Convert.ToBoolean(lDs.Tables[0].Rows[0]["can_self_calibrate"]);
                    this.ConnectionType = (MethEnumerators.PumpConnectionTypes)Convert.ToInt32(lDs.Tables[0].Rows[0]["connection_type_id"]);

                }
                else if (METHADOSE_QUICK_CALIBRATE_PUMP_STR == psPumpName.ToUpper())
                {
                    this.PumpName = psPumpName;
                    this.PumpTypeId = AppSettings.Pump2TypeId;

                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = AppSettings.Pump2CycleTime;
                    this.PumpLocationId = AppSettings.Pump2LocationId;
                    this.PumpCalibrationAmount = AppSettings.Pump2CalibrationAmount;
                    this.PumpDrugTypeId = AppSettings.Pump2DrugTypeId;
                    this.PumpDoseTypeId = AppSettings.Pump2DoseTypeId;

                    lDs = Task.Run<DataSet>(async () =>
                    {

                        return await RemoteDataAccessServiceWrapper.GetData("pump_get_can_self_calibrate_p", false, this.PumpTypeId);


                    }).Result;


                    this.CanSelfCalibrate = Convert.ToBoolean(lDs.Tables[0].Rows[0]["can_self_calibrate"]);
                    this.ConnectionType = (MethEnumerators.PumpConnectionTypes)Convert.ToInt32(lDs.Tables[0].Rows[0]["connection_type_id"]);
                }
                else
                {
                    // Clears the name and numeric fields but leaves CanSelfCalibrate and
                    // ConnectionType untouched, so they keep whatever an earlier lookup set.
                    this.PumpName = "";
                    this.PumpTypeId = 0;

                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = 0;
                    this.PumpLocationId = 0;
                    this.PumpCalibrationAmount = 0;
                    this.PumpDrugTypeId = 0;
                    this.PumpDoseTypeId = 0;
                }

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
        /// Tries candidates in the same order as RetrieveByName, but a pump matches only when both
        /// its drug type and dose type equal the arguments. For example, drug 2 with dose 5 selects
        /// the first pump only if its settings are exactly 2 and 5; otherwise the second pump is
        /// tried.
        /// </summary>
        public void RetrieveById(int piDrugTypeId, int piDoseTypeId, Preferences pPreferences)
        {
            string METHOD_NAME = "RetrieveById";

            try
            {
                DataSet lDs;
                //	This method retrieves the active records for the
                //	PumpLocation with the passed in parameters as a DataSet.

                int MethaDosePumpDrugTypeId = AppSettings.Pump1DrugTypeId;
                int MethaDosePumpDoseTypeId = AppSettings.Pump1DoseTypeId;

                int QuickCalibratePumpDrugTypeId = AppSettings.Pump2DrugTypeId;
                int QuickCalibratePumpDoseTypeId = AppSettings.Pump2DoseTypeId;


                // Zing must pass the same flag, configuration and mode checks as in
                // RetrieveByName, with the drug and dose pair standing in for the name.
                if (!_ignoreZingConfiguration && AppSettings.ZingIsConfigured
                   && AppSettings.ZingMode == "All Doses"
                   && piDrugTypeId == AppSettings.ZingDrugTypeID
                   && piDoseTypeId == AppSettings.ZingDoseTypeID)
                {
                    this.PumpName = "Zing " + AppSettings.ZingDeviceID.ToString();
                    this.PumpTypeId = 7;

                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = 15;
                    this.PumpLocationId = 3;
                    this.PumpCalibrationAmount = 10;
                    this.PumpDrugTypeId = piDrugTypeId;
                    this.PumpDoseTypeId = piDoseTypeId;

                    lDs = Task.Run<DataSet>(async () =>
                    {

                        return await RemoteDataAccessServiceWrapper.GetData("pump_get_can_self_calibrate_p", false, this.PumpTypeId);


                    }).Result;

                    this.CanSelfCalibrate = Convert.ToBoolean(lDs.Tables[0].Rows[0]["can_self_calibrate"]);
                    this.ConnectionType = (MethEnumerators.PumpConnectionTypes)Convert.ToInt32(lDs.Tables[0].Rows[0]["connection_type_id"]);
                }
                else if (MethaDosePumpDrugTypeId == piDrugTypeId && MethaDosePumpDoseTypeId == piDoseTypeId)
                {
                    // Here the name comes from settings, so it carries the configured spelling.
                    this.PumpName = AppSettings.Pump1Name;
                    this.PumpTypeId = AppSettings.Pump1TypeId;
                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = AppSettings.Pump1CycleTime;
                    this.PumpLocationId = AppSettings.Pump1LocationId;
                    this.PumpCalibrationAmount = AppSettings.Pump1CalibrationAmount;
                    // Copied from the arguments, which the branch condition guarantees equal the
                    // first pump's settings.
                    this.PumpDrugTypeId = piDrugTypeId;
                    this.PumpDoseTypeId = piDoseTypeId;

                    lDs = Task.Run<DataSet>(async () =>
                    {

                        return await RemoteDataAccessServiceWrapper.GetData("pump_get_can_self_calibrate_p", false, this.PumpTypeId);


                    }).Result;

                    this.CanSelfCalibrate = Convert.ToBoolean(lDs.Tables[0].Rows[0]["can_self_calibrate"]);
                    this.ConnectionType = (MethEnumerators.PumpConnectionTypes)Convert.ToInt32(lDs.Tables[0].Rows[0]["connection_type_id"]);
                }
                else if (QuickCalibratePumpDrugTypeId == piDrugTypeId && QuickCalibratePumpDoseTypeId == piDoseTypeId)
                {
                    this.PumpName = AppSettings.Pump2Name;
                    this.PumpTypeId = AppSettings.Pump2TypeId;
                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = AppSettings.Pump2CycleTime;
                    this.PumpLocationId = AppSettings.Pump2LocationId;
                    this.PumpCalibrationAmount = AppSettings.Pump2CalibrationAmount;
                    this.PumpDrugTypeId = piDrugTypeId;
                    this.PumpDoseTypeId = piDoseTypeId;

                    lDs = Task.Run<DataSet>(async () =>
                    {

                        return await RemoteDataAccessServiceWrapper.GetData("pump_get_can_self_calibrate_p", false, this.PumpTypeId);


                    }).Result;


                    this.CanSelfCalibrate = Convert.ToBoolean(lDs.Tables[0].Rows[0]["can_self_calibrate"]);
                    this.ConnectionType = (MethEnumerators.PumpConnectionTypes)Convert.ToInt32(lDs.Tables[0].Rows[0]["connection_type_id"]);
                }
                else
                {
                    // As in RetrieveByName, CanSelfCalibrate and ConnectionType keep their
                    // previous values when nothing matches.
                    this.PumpName = "";
                    this.PumpTypeId = 0;
                    this.PumpCOMPortId = 0;
                    this.PumpCycleTime = 0;
                    this.PumpLocationId = 0;
                    this.PumpCalibrationAmount = 0;
                    this.PumpDrugTypeId = 0;
                    this.PumpDoseTypeId = 0;
                }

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
        #endregion
    }
}
