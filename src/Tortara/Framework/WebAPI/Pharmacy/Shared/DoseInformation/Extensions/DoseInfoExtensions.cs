/*
 * Builds a patient's dose information from the first row of a stored-procedure result. The caller
 * supplies the procedure name, its parameters and the function that runs it, so no database access
 * happens here. Each column is read through GetRowCellValue with a default of false, 0.0, 0 or
 * null. The schedule and last dose are not queried but attached as passed, so a caller that wants
 * them loads them first, for example with GetDoseScheduleForPatient and GetLastDoseForPatient, and
 * hands them in.
 */
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.Extensions
{
    /// <summary>
    /// The receiver doseInfo is never read, so the method can be called on a null instance; it
    /// builds a fresh DoseInfo rather than filling the receiver.
    /// </summary>
    public static class DoseInfoExtensions
    {
        /// <summary>
        /// Get the patient dose information.
        /// </summary>
        /// <param name="doseInfo">The dose information Object.</param>
        /// <param name="sqlStoredProcedure">The storedproadure to use to get data.</param>
        /// <param name="parameters">Any parameters to the sql stored procedure.</param>
        /// <param name="sqlHelperFunction">The function to call to get information.</param>
        /// <param name="doseSchedule">The optional dose schedule to add.</param>
        /// <param name="lastDose">The optional last dose item to add.</param>
        /// <returns>A patients fully populated dose information.</returns>
        public static DoseInfo GetDoseInformationForPatient(this DoseInfo doseInfo, string sqlStoredProcedure, IEnumerable<object> parameters, Func<String, IEnumerable<object>, DataSet> sqlHelperFunction, DoseSchedule doseSchedule = null, LastDose lastDose = null)
        {
            // An empty or whitespace-only name throws ArgumentNullException just as null does;
            // parameters is not checked and goes to the helper as given.
            if (String.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException("sqlStoredProcedure"); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException("sqlHelperFunction"); }

            DoseInfo _info = null;

            // Any failure inside the helper propagates unchanged, since nothing here catches.
            DataSet _ds = sqlHelperFunction(sqlStoredProcedure, parameters);
            DataRow _dr = null;

            // Returns null, not an empty DoseInfo, when the helper returns null or the table and
            // row checks fail, so callers must test for null.
            if (_ds != null && _ds.Tables.Any() && _ds.FirstTable().Any())
            {
                // Only the first row is used; further rows in that table, and any further tables,
                // are ignored.
                _dr = _ds.FirstTable().FirstRow();

                _info = new DoseInfo();
                _info.bBlindDose = _dr.GetRowCellValue<Boolean>("blind_dose", false);
                _info.bDoseInClinic = _dr.GetRowCellValue<Boolean>("dose_in_clinic", false);
                _info.bHolidayTakeoutEligible = _dr.GetRowCellValue<Boolean>("holiday_takeout_eligible", false);
                _info.bMultiDoseBottle = _dr.GetRowCellValue<Boolean>("multiple_dose_bottle", false);
                _info.bReturningPatient = _dr.GetRowCellValue<Boolean>("returning_patient", false);
                _info.bSplitClinicOnly = _dr.GetRowCellValue<Boolean>("split_clinic_only", false);
                _info.bSplitDose = _dr.GetRowCellValue<Boolean>("split_dose", false);
                _info.bTrackOtherMeds = _dr.GetRowCellValue<Boolean>("track_other_meds", false);
                _info.dblCurrentDosage = _dr.GetRowCellValue<Double>("current_dosage", 0.0);
                _info.dblDose1 = _dr.GetRowCellValue<Double>("dose1", 0.0);
                _info.dblDose2 = _dr.GetRowCellValue<Double>("dose2", 0.0);
                _info.dblDose3 = _dr.GetRowCellValue<Double>("dose3", 0.0);
                _info.dblDose4 = _dr.GetRowCellValue<Double>("dose4", 0.0);
                _info.dblIntakeDosage = _dr.GetRowCellValue<Double>("intake_dosage", 0.0);
                _info.dblMaxDose = _dr.GetRowCellValue<Double>("max_dose", 0.0);
                // Read as Int32, whereas DoseSchedule.FromDataRow narrows its own change_counter
                // through Convert.ToInt16.
                _info.iChangeCounter = _dr.GetRowCellValue<Int32>("change_counter", 0);
                _info.iDoseType = _dr.GetRowCellValue<Int32>("dose_type_id", 0);
                _info.iDrugType = _dr.GetRowCellValue<Int32>("drug_type_id", 0);
                _info.iModBy = _dr.GetRowCellValue<Int32>("modified_by", 0);
                _info.iNumberOfReturns = _dr.GetRowCellValue<Int32>("number_of_returns", 0);
                _info.iPatientID = _dr.GetRowCellValue<Int32>("patient_id", 0);
                _info.iPhaseType = _dr.GetRowCellValue<Int32>("phase_type_id", 0);
                _info.sDosingMsg1 = _dr.GetRowCellValue<string>("dosing_msg_1", null);
                _info.sDosingMsg2 = _dr.GetRowCellValue<string>("dosing_msg_2", null);
                _info.sDosingMsg3 = _dr.GetRowCellValue<string>("dosing_msg_3", null);
                _info.sIntakeDate = _dr.GetRowCellValue<string>("intake_date", null);
                _info.sLatestReturnDate = _dr.GetRowCellValue<string>("latest_return_date", null);
                _info.sNextReturnDate = _dr.GetRowCellValue<string>("next_return_date", null);
                _info.sReturnDate = _dr.GetRowCellValue<string>("return_date", null);
                _info.sTimeInTreatmentDate = _dr.GetRowCellValue<string>("time_in_treatment_date", null);
                // Both are attached by reference as passed, so later changes to those objects show
                // through this DoseInfo; each is null when the caller omitted it.
                _info.oLastDose = lastDose;
                _info.oSchedule = doseSchedule;
            }

            return _info;
        }
    }
}
