/*
 * Holds the id, display id and name of one patient, read from a DataRow.
 */
using Newtonsoft.Json;
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared
{
    public class PatientSelectionEntry
    {
        #region "Properties"
        public int PatientID { get; set; }
        public string DisplayID { get; set; }
        public string FullName { get; set; }
        #endregion

        public static PatientSelectionEntry FromDataRow(DataRow dr)
        {
            try
            {
                // The row needs patient_id, display_id and patient_name columns, and a missing
                // column throws ArgumentException. A DBNull patient_id throws
                // InvalidCastException. A DBNull text column becomes "", because DBNull.ToString
                // returns an empty string.
                var item = new PatientSelectionEntry() { PatientID = Convert.ToInt32(dr["patient_id"]), DisplayID = dr["display_id"].ToString(), FullName = dr["patient_name"].ToString() };
                return item;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
