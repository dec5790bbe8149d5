/*
 * Loads the last dose recorded for a patient from the first row of a caller-run stored procedure
 * into a new LastDose, returning null when there is no usable row. Most fields copy one column
 * each with a default; the split flag is derived, the patient id is not read, and the two takeout
 * counts are left at 0.
 */
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.Extensions
{
    public static class LastDoseExtensions
    {
        /// <summary>
        /// The receiver lastDose is never read; a new object is built each call.
        /// </summary>
        public static LastDose GetLastDoseForPatient(this LastDose lastDose, string sqlStoredProcedure, IEnumerable<object> parameters, Func<String, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            if (String.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException("sqlStoredProcedure"); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException("sqlHelperFunction"); }

            LastDose _lastDose = null;

            DataSet _ds = sqlHelperFunction(sqlStoredProcedure, parameters);
            DataRow _dr = null;

            // Without a usable result the method returns null instead of an empty LastDose.
            if (_ds != null && _ds.Tables.Any() && _ds.FirstTable().Any())
            {
                _dr = _ds.FirstTable().FirstRow();

                _lastDose = new LastDose();
                // dose_number feeds two fields: above 1 it marks a split dose, and the raw number
                // becomes iDosesPerDay; e.g. 2 gives true and 2, while 1, or the default 0, gives
                // false.
                _lastDose.bSplitDose = _dr.GetRowCellValue<Int32>("dose_number", 0) > 1;
                _lastDose.dblDoseAmount = _dr.GetRowCellValue<Double>("dose_amount", 0.0);
                _lastDose.dteDoseDate = _dr.GetRowCellValue<string>("dose_date", null);
                _lastDose.dteTakeOnDate = _dr.GetRowCellValue<string>("take_on_date", null);
                _lastDose.iBottlesReturned = _dr.GetRowCellValue<Int32>("bottles_returned", 0);
                _lastDose.iDosesPerDay = _dr.GetRowCellValue<Int32>("dose_number", 0);
                _lastDose.iDoseType = _dr.GetRowCellValue<Int32>("dose_type", 0);
                _lastDose.iDrugType = _dr.GetRowCellValue<Int32>("drug_type", 0);
                _lastDose.iEmptyBottlesReturned = _dr.GetRowCellValue<Int32>("empty_bottles_returned", 0);
                _lastDose.iExceptionType = _dr.GetRowCellValue<Int32>("exception_type", 0);
                _lastDose.iModBy = _dr.GetRowCellValue<Int32>("modified_by", 0);
                // Patient id is set to 0 whatever the row holds; callers that need it must set it
                // themselves.
                _lastDose.iPatientID = 0;
                _lastDose.iVoid = _dr.GetRowCellValue<Int32>("void", 0);
                _lastDose.sAdditionalInfo = _dr.GetRowCellValue<string>("additional_info", null);
                _lastDose.sComment = _dr.GetRowCellValue<string>("comment", null);
                _lastDose.sPhase = _dr.GetRowCellValue<string>("phase", null);
            }

            return _lastDose;
        }
    }
}
