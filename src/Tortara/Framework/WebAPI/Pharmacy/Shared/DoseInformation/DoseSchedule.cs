/*
 * Holds one patient's dosing schedule: a tick and a drug type id for each weekday, an
 * every-XX-days interval with its own drug type, a schedule type id and an optional dosing time
 * window. FromDataRow builds one from a data row by converting each column and turning DBNull into
 * false or 0. DoseScheduleExtensions builds the same object through the row-cell helpers and also
 * fills the time window. DoseScheduleDTO pairs a schedule with a start date.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation
{
    /// <summary>
    /// Every property is a get/set pair over its backing field with no validation, so any value,
    /// including negative ids, is kept as given.
    /// </summary>
    public class DoseSchedule
    {
        private const string CLASS_NAME = "DoseSchedule";

        #region Private Member Variables
        /// <summary>
        /// Copied from change_counter on load; nothing in this class changes it afterwards.
        /// </summary>
        private int _iChangeCounter;
        private int _iPatientID;
        private bool _bSunday;
        private bool _bMonday;
        private bool _bTuesday;
        private bool _bWednesday;
        private bool _bThursday;
        private bool _bFriday;
        private bool _bSaturday;
        private int _iSundayDrugType;
        private int _iMondayDrugType;
        private int _iTuesdayDrugType;
        private int _iWednesdayDrugType;
        private int _iThursdayDrugType;
        private int _iFridayDrugType;
        private int _iSaturdayDrugType;
        /// <summary>
        /// Interval in days read from xx_days; it is 0 when that column is DBNull.
        /// </summary>
        private int _iXXDays;
        private int _iNonWeeklyDrugType;
        /// <summary>
        /// Read from schedule_type_id; compare it with the ScheduleTypes values.
        /// </summary>
        private int _iScheduleType;
        private int _iModifiedBy;
        #endregion

        #region Public Member Variables
        /// <summary>
        /// FromDataRow reads no time columns, so both stay null there; GetDoseScheduleForPatient
        /// fills them from dosing_time_start and dosing_time_end.
        /// </summary>
        public TimeSpan? DosingTimeStart { get; set; }
        public TimeSpan? DosingTimeEnd { get; set; }
        #endregion

        public DoseSchedule() { }

        /// <summary>
        /// The bare throw rethrows unchanged, so the caller sees the original exception type and
        /// stack trace, including the ArgumentException the DataRow indexer raises for a missing
        /// column.
        /// </summary>
        public static DoseSchedule FromDataRow(DataRow rawData)
        {
            try
            {
                return FillProperties(rawData);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads every column by name, so the row must carry all of them, from change_counter to
        /// schedule_type_id, or the indexer throws before anything is returned.
        /// </summary>
        private static DoseSchedule FillProperties(DataRow dr)
        {
            DoseSchedule d = new DoseSchedule();
            try
            {
                object o = null;
                // One object slot is reused for each column; testing it against DBNull first gives
                // 0 or false, where Convert on DBNull would throw InvalidCastException.
                o = dr["change_counter"];
                // Convert.ToInt16 narrows, so a stored value outside -32768..32767 throws
                // OverflowException even though the property is int. The seven weekday drug type
                // columns narrow the same way, while patient_id, xx_days and the non-weekly and
                // schedule type columns use ToInt32.
                if (o != DBNull.Value) { d.iChangeCounter = Convert.ToInt16(o); } else { d.iChangeCounter = 0; }

                o = dr["patient_id"];
                if (o != DBNull.Value) { d.iPatientID = Convert.ToInt32(o); } else { d.iPatientID = 0; }

                o = dr["dd_sunday"];
                // Convert.ToBoolean accepts a bool or a number (0 is false, anything else true)
                // and a string only if it reads True or False; e.g. a bit column holding 1 gives
                // true.
                if (o != DBNull.Value) { d.bSunday = Convert.ToBoolean(o); } else { d.bSunday = false; }
                o = dr["dd_monday"];
                if (o != DBNull.Value) { d.bMonday = Convert.ToBoolean(o); } else { d.bMonday = false; }
                o = dr["dd_tuesday"];
                if (o != DBNull.Value) { d.bTuesday = Convert.ToBoolean(o); } else { d.bTuesday = false; }
                o = dr["dd_wednesday"];
                if (o != DBNull.Value) { d.bWednesday = Convert.ToBoolean(o); } else { d.bWednesday = false; }
                o = dr["dd_thursday"];
                if (o != DBNull.Value) { d.bThursday = Convert.ToBoolean(o); } else { d.bThursday = false; }
                o = dr["dd_friday"];
                if (o != DBNull.Value) { d.bFriday = Convert.ToBoolean(o); } else { d.bFriday = false; }
                o = dr["dd_saturday"];
                if (o != DBNull.Value) { d.bSaturday = Convert.ToBoolean(o); } else { d.bSaturday = false; }

                o = dr["sunday_drug_type_id"];
                if (o != DBNull.Value) { d.iSundayDrugType = Convert.ToInt16(o); } else { d.iSundayDrugType = 0; }
                o = dr["monday_drug_type_id"];
                if (o != DBNull.Value) { d.iMondayDrugType = Convert.ToInt16(o); } else { d.iMondayDrugType = 0; }
                o = dr["tuesday_drug_type_id"];
                if (o != DBNull.Value) { d.iTuesdayDrugType = Convert.ToInt16(o); } else { d.iTuesdayDrugType = 0; }
                o = dr["wednesday_drug_type_id"];
                if (o != DBNull.Value) { d.iWednesdayDrugType = Convert.ToInt16(o); } else { d.iWednesdayDrugType = 0; }
                o = dr["thursday_drug_type_id"];
                if (o != DBNull.Value) { d.iThursdayDrugType = Convert.ToInt16(o); } else { d.iThursdayDrugType = 0; }
                o = dr["friday_drug_type_id"];
                if (o != DBNull.Value) { d.iFridayDrugType = Convert.ToInt16(o); } else { d.iFridayDrugType = 0; }
                o = dr["saturday_drug_type_id"];
                if (o != DBNull.Value) { d.iSaturdayDrugType = Convert.ToInt16(o); } else { d.iSaturdayDrugType = 0; }

                o = dr["xx_days"];
                if (o != DBNull.Value) { d.iXXDays = Convert.ToInt32(o); } else { d.iXXDays = 0; }

                o = dr["non_weekly_drug_type_id"];
                if (o != DBNull.Value) { d.iNonWeeklyDrugType = Convert.ToInt32(o); } else { d.iNonWeeklyDrugType = 0; }

                o = dr["schedule_type_id"];
                if (o != DBNull.Value) { d.iScheduleType = Convert.ToInt32(o); } else { d.iScheduleType = 0; }

                // Not read from the row: iModifiedBy starts at 0 on every load, and the dosing
                // time window is left null.
                d.iModifiedBy = 0;

                return d;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Public Properties
        public int iChangeCounter
        {
            get { return _iChangeCounter; }
            set { _iChangeCounter = value; }
        }
        public int iPatientID
        {
            get { return _iPatientID; }
            set { _iPatientID = value; }
        }
        public bool bSunday
        {
            get { return _bSunday; }
            set { _bSunday = value; }
        }
        public bool bMonday
        {
            get { return _bMonday; }
            set { _bMonday = value; }
        }
        public bool bTuesday
        {
            get { return _bTuesday; }
            set { _bTuesday = value; }
        }
        public bool bWednesday
        {
            get { return _bWednesday; }
            set { _bWednesday = value; }
        }
        public bool bThursday
        {
            get { return _bThursday; }
            set { _bThursday = value; }
        }
        public bool bFriday
        {
            get { return _bFriday; }
            set { _bFriday = value; }
        }
        public bool bSaturday
        {
            get { return _bSaturday; }
            set { _bSaturday = value; }
        }
        public int iSundayDrugType
        {
            get { return _iSundayDrugType; }
            set { _iSundayDrugType = value; }
        }
        public int iMondayDrugType
        {
            get { return _iMondayDrugType; }
            set { _iMondayDrugType = value; }
        }
        public int iTuesdayDrugType
        {
            get { return _iTuesdayDrugType; }
            set { _iTuesdayDrugType = value; }
        }
        public int iWednesdayDrugType
        {
            get { return _iWednesdayDrugType; }
            set { _iWednesdayDrugType = value; }
        }
        public int iThursdayDrugType
        {
            get { return _iThursdayDrugType; }
            set { _iThursdayDrugType = value; }
        }
        public int iFridayDrugType
        {
            get { return _iFridayDrugType; }
            set { _iFridayDrugType = value; }
        }
        public int iSaturdayDrugType
        {
            get { return _iSaturdayDrugType; }
            set { _iSaturdayDrugType = value; }
        }
        public int iXXDays
        {
            get { return _iXXDays; }
            set { _iXXDays = value; }
        }
        public int iNonWeeklyDrugType
        {
            get { return _iNonWeeklyDrugType; }
            set { _iNonWeeklyDrugType = value; }
        }
        public int iScheduleType
        {
            get { return _iScheduleType; }
            set { _iScheduleType = value; }
        }
        public int iModifiedBy
        {
            get { return _iModifiedBy; }
            set { _iModifiedBy = value; }
        }
        #endregion
    }

    /// <summary>
    /// StartDate defaults to DateTime.MinValue if never set, and DoseSchedule is null until
    /// assigned.
    /// </summary>
    public class DoseScheduleDTO
    {
        public DateTime StartDate { get; set; }

        public DoseSchedule DoseSchedule { get; set; }
    }
}
