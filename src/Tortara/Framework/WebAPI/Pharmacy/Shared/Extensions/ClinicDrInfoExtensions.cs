/*
 * Extension methods on ClinicDrInfo. One builds a record from the first row returned by a
 * stored-procedure runner that the caller supplies. The other checks whether a record's SaasGuid
 * equals ClinicDrInfo.ClinicDoctorID. Data access comes in as a delegate, so this code opens no
 * connection and keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Tortara.Framework.WebAPI.Core.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Extensions
{
    public static class ClinicDrInfoExtensions
    {
        #region Public: Methods
        /// <summary>
        /// The instance this is called on is never read. The delegate runs the procedure with the
        /// given parameters, and only the first row of the first table is mapped; any later rows
        /// are ignored. It returns null when the delegate returns null, no tables, or an empty
        /// first table.
        /// </summary>
        public static ClinicDrInfo GetClinicDrInfo(this ClinicDrInfo clinicDrInfo, string sqlStoredProcedure, IEnumerable<object> parameters, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure))
            {
                throw new ArgumentNullException(nameof(sqlStoredProcedure));
            }
            if (sqlHelperFunction == null)
            {
                throw new ArgumentNullException(nameof(sqlHelperFunction));
            }

            ClinicDrInfo retVal = null;

            DataSet dataSet = sqlHelperFunction(sqlStoredProcedure, parameters);
            DataRow firstRow = null;

            // The checks run in this order so that FirstTable is only reached on a non-null set
            // that has at least one table.
            if (dataSet != null && dataSet.Tables.Any() && dataSet.FirstTable().Any())
            {
                firstRow = dataSet.FirstTable().FirstRow();

                retVal = new ClinicDrInfo
                {
                    iDrId = firstRow.GetRowCellValue<int>("doctor_id")
                    , sDrName = firstRow.GetRowCellValue<string>("name")
                    , sAdditionalInfo = firstRow.GetRowCellValue<string>("additional_info")
                    , sPrescriberNo = firstRow.GetRowCellValue<string>("prescriber_no")
                    , iCountyCodeId = firstRow.GetRowCellValue<int>("county_code_id")
                    , iChangeCounter = firstRow.GetRowCellValue<int>("change_ctr")
                    , bDefault = firstRow.GetRowCellValue<bool>("default")
                    , bIsClinicDoctor = firstRow.GetRowCellValue<bool>("is_clinic_doctor")
                    , SaasGuid = firstRow.GetRowCellValue<Guid>("saas_guid")
                };
            }

            return retVal;
        }

        public static bool IsClinicDoctorSpecifiedBySetup(this ClinicDrInfo clinicDrInfo)
        {
            // Unlike GetClinicDrInfo, this method rejects a null receiver, because it reads the
            // receiver's SaasGuid.
            if (clinicDrInfo == null)
            {
                throw new ArgumentNullException(nameof(clinicDrInfo));
            }

            return ClinicDrInfo.ClinicDoctorID.Equals(clinicDrInfo.SaasGuid);
        }
        #endregion
    }
}
