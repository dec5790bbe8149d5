/*
 * Loads a patient's dose schedule from the first row of a caller-run stored procedure and returns
 * it as a new DoseSchedule, or null when no usable row comes back. It reads the same weekday, drug
 * type, interval and schedule type columns as DoseSchedule.FromDataRow, but through
 * GetRowCellValue defaults rather than DBNull checks, and it also reads the dosing time window.
 */
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.Extensions
{
    public static class DoseScheduleExtensions
    {
        /// <summary>
        /// The receiver doseSchedule is never read; the result is a new object, so calling this on
        /// a null instance works as an extension method.
        /// </summary>
        public static DoseSchedule GetDoseScheduleForPatient(this DoseSchedule doseSchedule, string sqlStoredProcedure, IEnumerable<object> parameters, Func<String, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            // Empty or whitespace names throw just as null does.
            if (String.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException("sqlStoredProcedure"); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException("sqlHelperFunction"); }

            DoseSchedule _schedule = null;

            DataSet _ds = sqlHelperFunction(sqlStoredProcedure, parameters);
            DataRow _dr = null;

            // Without a usable result this returns null rather than an empty schedule.
            if (_ds != null && _ds.Tables.Any() && _ds.FirstTable().Any())
            {
                _dr = _ds.FirstTable().FirstRow();

                _schedule = new DoseSchedule();
                _schedule.bFriday = _dr.GetRowCellValue<Boolean>("dd_friday", false);
                _schedule.bMonday = _dr.GetRowCellValue<Boolean>("dd_monday", false);
                _schedule.bSaturday = _dr.GetRowCellValue<Boolean>("dd_saturday", false);
                _schedule.bSunday = _dr.GetRowCellValue<Boolean>("dd_sunday", false);
                _schedule.bThursday = _dr.GetRowCellValue<Boolean>("dd_thursday", false);
                _schedule.bTuesday = _dr.GetRowCellValue<Boolean>("dd_tuesday", false);
                _schedule.bWednesday = _dr.GetRowCellValue<Boolean>("dd_wednesday", false);
                // Stored as TimeSpan?, so a null result stays distinct from TimeSpan.Zero, which
                // is midnight.
                _schedule.DosingTimeEnd = _dr.GetRowCellNullableValue<TimeSpan>("dosing_time_end");
                _schedule.DosingTimeStart = _dr.GetRowCellNullableValue<TimeSpan>("dosing_time_start");
                _schedule.iChangeCounter = _dr.GetRowCellValue<Int32>("change_counter", 0);
                _schedule.iFridayDrugType = _dr.GetRowCellValue<Int32>("friday_drug_type_id", 0);
                // Set to 0 rather than read from the row, as FromDataRow also does.
                _schedule.iModifiedBy = 0;
                _schedule.iMondayDrugType = _dr.GetRowCellValue<Int32>("monday_drug_type_id", 0);
                _schedule.iNonWeeklyDrugType = _dr.GetRowCellValue<Int32>("non_weekly_drug_type_id", 0);
                _schedule.iPatientID = _dr.GetRowCellValue<Int32>("patient_id", 0);
                _schedule.iSaturdayDrugType = _dr.GetRowCellValue<Int32>("saturday_drug_type_id", 0);
                _schedule.iScheduleType = _dr.GetRowCellValue<Int32>("schedule_type_id", 0);
                _schedule.iSundayDrugType = _dr.GetRowCellValue<Int32>("sunday_drug_type_id", 0);
                _schedule.iThursdayDrugType = _dr.GetRowCellValue<Int32>("thursday_drug_type_id", 0);
                _schedule.iTuesdayDrugType = _dr.GetRowCellValue<Int32>("tuesday_drug_type_id", 0);
                _schedule.iWednesdayDrugType = _dr.GetRowCellValue<Int32>("wednesday_drug_type_id", 0);
                _schedule.iXXDays = _dr.GetRowCellValue<Int32>("xx_days", 0);
            }

            return _schedule;
        }
    }
}
