/*
 * Holds one dosing history record and builds it from a data row, one property per column. Within
 * this class, FromDataRow is where the column names are read, so a renamed column needs a change
 * there.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DosingHistory
{

    public class DosingHistoryEntry
    {
        public int ID { get; set; }
        public int PatientID { get; set; }
        public DateTime DosedDate { get; set; }
        public DateTime TakeOnDate { get; set; }
        public int DoseNumber { get; set; }
        public string DrugTypeDesc { get; set; }
        public string DoseTypeDesc { get; set; }
        public string InvUnitTypeDesc { get; set; }
        public string CurrentPhase { get; set; }
        public double DoseAmt { get; set; }
        public int DosesReturned { get; set; }
        public int EmptiesReturned { get; set; }
        public bool SpecialTakeout { get; set; }
        public string DosedByDesc { get; set; }
        public string Comment { get; set; }
        public bool IsTakeout { get; set; }
        public bool IsEmergencyDose { get; set; }
        public int DoseChangeDirection { get; set; }
        public bool Absent { get; set; }

        /// <summary>
        /// Leaves the dates at DateTime.MinValue, the numbers at 0 and the strings null.
        /// </summary>
        public DosingHistoryEntry() { }

        /// <summary>
        /// Four text columns (comment, current_phase, dosed_by, inv_unit_type_desc) become null on
        /// DBNull. dose_type_desc and drug_type_desc use ToString, which turns DBNull into an empty
        /// string. The numeric, boolean and date columns go through Convert, which throws
        /// InvalidCastException on DBNull. A missing column throws ArgumentException.
        /// </summary>
        public static DosingHistoryEntry FromDataRow(DataRow row)
        {
            try
            {
                // DoseChangeDirection is not read from the row and is always set to 0 here. The
                // catch below rethrows the exception unchanged.
                return new DosingHistoryEntry()
                {
                    ID = Convert.ToInt32(row["id"]),
                    Absent = Convert.ToBoolean(row["absent"]),
                    Comment = row["comment"] != System.DBNull.Value ? row["comment"].ToString() : null,
                    CurrentPhase = row["current_phase"] != System.DBNull.Value ? row["current_phase"].ToString() : null,
                    DoseAmt = Convert.ToDouble(row["dose_amount"]),
                    DoseChangeDirection = 0,
                    DosedByDesc = row["dosed_by"] != System.DBNull.Value ? row["dosed_by"].ToString() : null,
                    DosedDate = Convert.ToDateTime(row["dosed_date"]),
                    DoseNumber = Convert.ToInt32(row["dose_number"]),
                    DosesReturned = Convert.ToInt32(row["doses_returned"]),
                    DoseTypeDesc = row["dose_type_desc"].ToString(),
                    DrugTypeDesc = row["drug_type_desc"].ToString(),
                    EmptiesReturned = Convert.ToInt32(row["empties_returned"]),
                    InvUnitTypeDesc = row["inv_unit_type_desc"] != System.DBNull.Value ? row["inv_unit_type_desc"].ToString() : null,
                    IsEmergencyDose = Convert.ToBoolean(row["is_emergency_dose"]),
                    IsTakeout = Convert.ToBoolean(row["is_takeout"]),
                    PatientID = Convert.ToInt32(row["patient_id"]),
                    SpecialTakeout = Convert.ToBoolean(row["special_takeout"]),
                    TakeOnDate = Convert.ToDateTime(row["take_on_date"])

                };

            }
            catch (Exception e)
            {
                throw;
            }
        }
    }

}
