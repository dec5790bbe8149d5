/*
 * Extends QueueEntry with dosing details and builds an entry from a DataRow in FromDataRow. The
 * id, patient_id, dosing_queue_status_id and workstation_id columns must exist, because they are
 * read without a column check, and a missing one throws ArgumentException. A DBNull in any of the
 * first three makes Convert.ToInt32 throw InvalidCastException, while a DBNull workstation_id
 * becomes an empty string. Every other column is optional: when it is absent or DBNull the
 * property gets its default of "", 0, false, null or DateTime.MinValue. QueueDate, ModifiedBy,
 * ModifiedDate and ChangeCounter are never read from the row and keep their type defaults.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Queuing
{
    public class DosingQueueEntry : QueueEntry
    {
        public int DosedBy { get; set; }
        public int MinutesInQueue { get; set; }
        public int MinutesAtWindow { get; set; }
        public string SplitDoseAmounts { get; set; }
        /// <summary>
        /// Null when the max_dose column is absent or DBNull, rather than 0.
        /// </summary>
        public float? MaxDose { get; set; }
        public bool SplitDoser { get; set; }
        public int PendingOrderCount { get; set; }
        public string FlagCount { get; set; }
        public string Phase { get; set; }
        public string DrugDoseType { get; set; }
        public string CID { get; set; }

        public DosingQueueEntry()
        { }

        /// <summary>
        /// Reads the row column by column; any conversion error is rethrown unchanged by the catch
        /// with its stack trace kept.
        /// </summary>
        public static DosingQueueEntry FromDataRow(DataRow row)
        {
            try
            {
                float? maxDose = null;

                DosingQueueEntry newEntry = null;

                // max_dose is worked out before the initializer because it needs two checks and a
                // parse. The parse uses the value's text form, so text that is not a number throws
                // FormatException.
                if (row.Table.Columns.Contains("max_dose"))
                {
                    if (row["max_dose"] != DBNull.Value)
                    {
                        maxDose = float.Parse(row["max_dose"].ToString());
                    }
                }

                // Each optional column follows the pattern column exists ? (not DBNull ? converted
                // value : default) : default; for minutes_in_queue a missing column gives 0,
                // DBNull gives 0 and a stored 5 gives 5.
                newEntry = new DosingQueueEntry()
                {
                    ID = Convert.ToInt32(row["id"]),
                    PatientID = Convert.ToInt32(row["patient_id"]),
                    DisplayID = row.Table.Columns.Contains("display_id") ? row["display_id"].ToString() : "",
                    PatientName = row.Table.Columns.Contains("patient_name") ? row["patient_name"].ToString() : "",
                    QueueStatusID = Convert.ToInt32(row["dosing_queue_status_id"]),
                    QueueStatusDescription = row.Table.Columns.Contains("status_description") ? row["status_description"].ToString() : "",
                    WorkstationID = row["workstation_id"] != DBNull.Value ? row["workstation_id"].ToString() : "",
                    MinutesInQueue = row.Table.Columns.Contains("minutes_in_queue") ? row["minutes_in_queue"] != DBNull.Value ? Convert.ToInt32(row["minutes_in_queue"]) : 0 : 0,
                    MinutesAtWindow = row.Table.Columns.Contains("minutes_at_window") ? row["minutes_at_window"] != DBNull.Value ? Convert.ToInt32(row["minutes_at_window"]) : 0 : 0,
                    SplitDoseAmounts = row.Table.Columns.Contains("split_dose_amounts") ? row["split_dose_amounts"] != DBNull.Value ? row["split_dose_amounts"].ToString() : "" : "",
                    MaxDose = maxDose,
                    SplitDoser = row.Table.Columns.Contains("split_doser") ? row["split_doser"] != DBNull.Value ? Convert.ToBoolean(row["split_doser"]) : false : false,
                    PendingOrderCount = row.Table.Columns.Contains("pending_orders") ? row["pending_orders"] != DBNull.Value ? Convert.ToInt32(row["pending_orders"]) : 0 : 0,
                    FlagCount = row.Table.Columns.Contains("flags") ? row["flags"] != DBNull.Value ? row["flags"].ToString() : "" : "",
                    Phase = row.Table.Columns.Contains("phase") ? row["phase"] != DBNull.Value ? row["phase"].ToString() : "" : "",
                    DrugDoseType = row.Table.Columns.Contains("drug_dose_type") ? row["drug_dose_type"] != DBNull.Value ? row["drug_dose_type"].ToString() : "" : "",
                    SiteID = row.Table.Columns.Contains("site_id") ? row["site_id"] != DBNull.Value ? Convert.ToInt32(row["site_id"].ToString()) : 0 : 0,
                    CID = row.Table.Columns.Contains("cid") ? row["cid"] != DBNull.Value ? row["cid"].ToString() : "" : "",
                    StartInQueueTIme = row.Table.Columns.Contains("start_in_queue_time") ? row["start_in_queue_time"] != DBNull.Value ? Convert.ToDateTime(row["start_in_queue_time"]) : DateTime.MinValue : DateTime.MinValue,
                    StartAtWindowTime = row.Table.Columns.Contains("start_at_window_time") ? row["start_at_window_time"] != DBNull.Value ? Convert.ToDateTime(row["start_at_window_time"]) : DateTime.MinValue : DateTime.MinValue,
                    CompletedTime = row.Table.Columns.Contains("completed_time") ? row["completed_time"] != DBNull.Value ? Convert.ToDateTime(row["completed_time"]) : DateTime.MinValue : DateTime.MinValue
                };
                return newEntry;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
