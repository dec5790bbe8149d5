using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Inventory.Shared.Pump
{
    /// <summary>Represents a record in the BFS.dbo.PumpCalibrationEntry table.</summary>
    public class PumpCalibrationEntry
    {
        /// <summary>The ID of the table entry.</summary>
        public int ID { get; set; }
        /// <summary>The site's ID for which this entry applies.</summary>
        public int SiteID { get; set; }
        /// <summary>The date that the calibration check was performed.</summary>
        public DateTime EntryDate { get; set; }
        /// <summary>The amount of milliliters dispensed by the pump.</summary>
        public double CalibrationAmount { get; set; }
        /// <summary>The actual measured amount of milliliters dispensed.</summary>
        public double MeasuredAmount { get; set; }
        /// <summary>The AccountTable.UserID value of the user that entered the information.</summary>
        public int EnteredBy { get; set; }
        /// <summary>The name of the workstation that the calibration was performed on.</summary>
        public string WorkstationID { get; set; }
        /// <summary>The name of the pump that this calibration check was performed against.</summary>
        public string PumpName { get; set; }

        /// <summary>The default constructor.</summary>
        public PumpCalibrationEntry() { }

        /// <summary>Returns a PumpCalibration object based on the values from a DataRow object.</summary>
        /// <param name="dr">DataRow object to pull records from.</param>
        public static PumpCalibrationEntry FromDataRow(DataRow dr)
        {
            try
            {
                PumpCalibrationEntry pce = new PumpCalibrationEntry();
                // Column names must exist in the row, or the indexer throws ArgumentException. A
                // DBNull in the numeric or date columns throws InvalidCastException, while
                // Convert.ToString turns DBNull into an empty string.
                pce.ID = Convert.ToInt32(dr["id"]);
                pce.SiteID = Convert.ToInt32(dr["site_id"]);
                pce.EntryDate = Convert.ToDateTime(dr["entry_date"]);
                pce.CalibrationAmount = Convert.ToDouble(dr["calibration_amount"]);
                pce.MeasuredAmount = Convert.ToDouble(dr["measured_amount"]);
                pce.EnteredBy = Convert.ToInt32(dr["entered_by"]);
                pce.WorkstationID = Convert.ToString(dr["workstation_id"]);
                pce.PumpName = Convert.ToString(dr["pump_name"]);

                return pce;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
