/*
 * Wraps a list of ReportPreference objects and finds one by ReportID.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.Reporting
{
    public class ReportPreferenceHelper
    {
        private List<ReportPreference> _preferences;
        public ReportPreferenceHelper(List<ReportPreference> prefCol)
        {
            // Keeps the caller's list reference, so later changes to that list show up in lookups.
            // A null list makes GetPreference throw ArgumentNullException from Where.
            this._preferences = prefCol;
        }
        public ReportPreference GetPreference(int id)
        {
            try
            {
                var shortList = this._preferences.Where(p => p.ReportID == id);
                // Returns null when no preference has the id. Throws InvalidOperationException
                // when two or more share it.
                var pref = shortList.SingleOrDefault();
                return pref != null ? pref : null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
