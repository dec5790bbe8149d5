using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Extensions {
    /// <summary>
    /// OrderExtensions class is for allowing extension functions of <see cref="Order"/>.
    /// </summary>
    public static class OrderExtensions {
        /// <summary>
        /// Fetches the current doctor of the index order.
        /// </summary>
        /// <param name="order">The order object on which the method will be invoked.</param>
        /// <param name="sqlStoredProcedure">The sql stored procedure name used to retrieve the order doctor.</param>
        /// <param name="parameters">The enumerable parameters for the stored procedure.</param>
        /// <param name="sqlHelperFunction">The SQL helper function.</param>
        /// <returns>A <see cref="ClinicDrInfo"/> object if the doctor exists.</returns>
        /// <exception cref="ArgumentNullException">
        /// 	<paramref name="sqlStoredProcedure"/> is null or empty.
        /// 	<paramref name="sqlHelperFunction"/> is null.</exception>
        public static ClinicDrInfo GetCurrentOrderDoctor(this Order order, string sqlStoredProcedure, IEnumerable<object> parameters, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction) {
            // Whitespace-only names are rejected together with null and empty ones.
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException("sqlStoredProcedure"); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException("sqlHelperFunction"); }

            DataSet ds = null;
            DataRow row = null;
            ClinicDrInfo doctorInfo = null;
            // parameters is passed through unchecked, so whether null is allowed is up to the
            // helper function.
            ds = sqlHelperFunction(sqlStoredProcedure, parameters);

            // Returns null when there is no data set, no table or no rows; callers must check for
            // null before using the result.
            if (ds != null && ds.Tables.Any() && ds.FirstTable().Any())
            {
                doctorInfo = new ClinicDrInfo();
                // Only the first row is read, so if the procedure returns several doctors the rest
                // are ignored.
                row = ds.FirstTable().FirstRow();
                doctorInfo.sDrName = row.GetRowCellValue<string>("doctor_name");
                doctorInfo.SaasGuid = row.GetRowCellValue<Guid>("saas_guid");
            }

            return doctorInfo;
        }
    }
}
