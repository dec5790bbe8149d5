/*
 * Describes the schedule types a dose schedule can refer to. ScheduleType holds one lookup row,
 * ScheduleTypeCollection is a plain list of them, and the ScheduleTypes enum names ids that code
 * compares against. ScheduleType.FromDataRow converts a row column by column and rethrows any
 * failure unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation
{
    public class ScheduleType
    {
        #region Private Memeber Variables
        private int _id;
        private string _description;
        private bool _active;
        /// <summary>
        /// 0 when the row's days column is DBNull, so a zero here can mean either a stored 0 or no
        /// value.
        /// </summary>
        private int _days;
        private bool _day_selection;
        /// <summary>
        /// Copied from the row; nothing in these classes sorts by it.
        /// </summary>
        private int _sequence_id;
        #endregion

        #region Public Member Variables
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public bool active
        {
            get { return _active; }
            set { _active = value; }
        }
        public int days
        {
            get { return _days; }
            set { _days = value; }
        }
        public bool day_selection
        {
            get { return _day_selection; }
            set { _day_selection = value; }
        }
        public int sequence_id
        {
            get { return _sequence_id; }
            set { _sequence_id = value; }
        }
        #endregion

        /// <summary>
        /// Only days and description tolerate DBNull, which become 0 and an empty string; a null
        /// id, active, day_selection or sequence_id makes Convert throw.
        /// </summary>
        public static ScheduleType FromDataRow(DataRow r)
        {
            try
            {
                // A row lacking any of the six columns throws ArgumentException from the DataRow
                // indexer before any object is built.
                return new ScheduleType
                {
                    id = Convert.ToInt32(r["id"]),
                    description = Convert.ToString(r["description"]),
                    active = Convert.ToBoolean(r["active"]),
                    days = (r["days"] != DBNull.Value ? Convert.ToInt32(r["days"]) : 0),
                    day_selection = Convert.ToBoolean(r["day_selection"]),
                    sequence_id = Convert.ToInt32(r["sequence_id"])
                };
            }
            catch (Exception)
            {
                // The bare throw keeps the original exception type and stack trace.
                throw;
            }
        }
    }

    /// <summary>
    /// Adds nothing to List&lt;ScheduleType&gt;, so order, duplicates and null entries follow List
    /// rules, and nothing here sorts by sequence_id.
    /// </summary>
    public class ScheduleTypeCollection : List<ScheduleType>
    {
        string CLASS_NAME = "ScheduleTypeCollection";
        public ScheduleTypeCollection() { }
    }

    /// <summary>
    /// Schedule type ids of the lookup rows: 1 daily (the days ticked), 2 weekly, 3 fortnightly,
    /// 4 three-weekly, 5 monthly, 6 every XX days.
    /// </summary>
    public enum ScheduleTypes
    {
        /// <summary>
        /// These numbers must match the lookup ids listed above, since they are compared with
        /// stored id values.
        /// </summary>
        Daily = 1,
        EveryXXDays = 6
    }
}
