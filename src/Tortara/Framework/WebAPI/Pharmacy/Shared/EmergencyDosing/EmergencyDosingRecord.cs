/*
 * Builds a typed record from one System.Data.DataRow of emergency dosing data. FromDataRow reads
 * each value by column name and converts it with Convert, so the row's table must contain every
 * column listed; a missing one makes the indexer throw ArgumentException. Text columns go through
 * ToString, which turns DBNull into an empty string. A DBNull in a numeric, date or flag column
 * makes Convert throw InvalidCastException.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.EmergencyDosing
{
    public class EmergencyDosingRecord
    {
        public int ID { get; set; }
        public long PatientID { get; set; }
        public int DoseNumber { get; set; }
        public DateTime DosedDate { get; set; }
        public int DosedBy { get; set; }
        public double DoseAmount { get; set; }
        public int InvUnitTypeID { get; set; }
        public int DrugTypeID { get; set; }
        public int PrimaryDoseTypeID { get; set; }
        public bool SplitDose { get; set; }
        public bool IsTakeout { get; set; }
        public bool AssignedUnit { get; set; }
        public string Comment { get; set; }
        public DateTime ImportedDate { get; set; }
        public string PatientDisplayID { get; set; }
        public string DosedByDisplayID { get; set; }
        public string InvUnitTypeDesc { get; set; }
        public string DrugTypeDescription { get; set; }
        public string DoseTypeDescription { get; set; }
        public DateTime TakeOnDate { get; set; }

        public EmergencyDosingRecord() { }

        /// <summary>
        /// Conversion stops at the first failing column, and no partial record is returned.
        /// </summary>
        public static EmergencyDosingRecord FromDataRow(DataRow r) {
            try {
                // patient_id passes through Convert.ToInt32 before it is widened to the long
                // PatientID, so its value must fit in an int. DoseTypeDescription and
                // InvUnitTypeDesc come from the columns primary_dose_type_description and
                // inv_unit_type_description.
                return new EmergencyDosingRecord {
                    ID = Convert.ToInt32(r["id"]),
                    PatientID = Convert.ToInt32(r["patient_id"]),
                    PatientDisplayID = r["patient_display_id"].ToString(),
                    DoseNumber = Convert.ToInt32(r["dose_number"]),
                    DosedDate = Convert.ToDateTime(r["dosed_date"]),
                    TakeOnDate = Convert.ToDateTime(r["take_on_date"]),
                    DosedBy = Convert.ToInt32(r["dosed_by"]),
                    DosedByDisplayID = r["dosed_by_display_id"].ToString(),
                    DoseAmount = Convert.ToDouble(r["dose_amount"]),
                    InvUnitTypeID = Convert.ToInt32(r["inv_unit_type_id"]),
                    InvUnitTypeDesc = r["inv_unit_type_description"].ToString(),
                    DrugTypeID = Convert.ToInt32(r["drug_type_id"]),
                    DrugTypeDescription = r["drug_type_description"].ToString(),
                    SplitDose = Convert.ToBoolean(r["split_dose"]),
                    IsTakeout = Convert.ToBoolean(r["is_takeout"]),
                    AssignedUnit = Convert.ToBoolean(r["assigned_unit"]),
                    Comment = r["comment"].ToString(),
                    ImportedDate = Convert.ToDateTime(r["imported_date"]),
                    DoseTypeDescription = r["primary_dose_type_description"].ToString(),
                    PrimaryDoseTypeID = Convert.ToInt32(r["primary_dose_type_id"])
                };
            }
            catch (Exception) {
                // Rethrows the original exception unchanged, with no wrapping or logging.
                throw;
            }
        }
    }
}
