using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces.Extensions {
    /// <summary>
    /// IDoseMgrExtensions class is for allowing extension functions of <see cref="IDoseMgr"/>.
    /// </summary>
    public static class IDoseMgrExtensions {
        /// <summary>
        /// Gets number of Takeouts for given drug type
        /// </summary>
        /// <param name="doseMgr">The dose manager interface.</param>
        /// <param name="drugTypeId">The drug type identifier.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="returnDate">The return date.</param>
        /// <param name="sqlHelperFunction">The SQL helper function.</param>
        /// <returns>
        /// Number of Takeouts
        /// If -1 no takeouts
        /// If 0 is takeouts are for current day
        /// </returns>
        public static int CalculateTakeouts(this IDoseMgr doseMgr, int drugTypeId, int frequency, DateTime startDate, DateTime returnDate, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction) {
            // Loads every drug type and then filters in memory by id.
            if (sqlHelperFunction == null) { throw new ArgumentNullException("sqlHelperFunction"); }

            DataSet ds = null;
            DataView dview = null;
            bool hasTakeouts = false;
            int takeouts = -1;
            int daysAbsent = 0;

            ds = sqlHelperFunction("drug_type_retrieve_p", null);

            if (ds != null && ds.Tables.Any() && ds.FirstTable().Any())
            {
                dview = new DataView(ds.FirstTable());
                // The filter is built from an int, so it cannot inject filter syntax.
                dview.RowFilter = "id = " + drugTypeId;

                // An unknown drug type leaves hasTakeouts false and the result at -1.
                if (dview.Count > 0) {
                    hasTakeouts = Convert.ToBoolean(dview[0]["allow_takeouts"]);
                }

                if (hasTakeouts) {
                    // Days from the start date to the return date, with the time of day ignored.
                    daysAbsent = Convert.ToInt32((returnDate.Date - startDate.Date).TotalDays);
                    // A frequency of 0 means the drug type's own frequency, in hours, is used
                    // instead.
                    frequency = frequency == 0 ? Convert.ToInt32(dview[0]["frequency"]) : frequency;
                    // Gives 0 for a same-day return; otherwise dosing intervals minus one, using
                    // integer division. For example 3 days at 24 hours gives 3*24/24-1 = 2, and 2
                    // days at 12 hours gives 2*24/12-1 = 3.
                    takeouts = daysAbsent == 0 ? 0 : Convert.ToInt32(daysAbsent * 24 / frequency - 1);
                }
            }

            return takeouts;
        }
    }
}
