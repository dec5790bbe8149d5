/*
 * Defines a phase type record and an extension that loads phase types through a stored procedure
 * and SQL helper, both supplied by the caller. The method checks its arguments, calls the helper
 * once, maps the result into PhaseType objects and returns them read-only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class PhaseType
    {
        public int Id { get; set; }

        public String Description { get; set; }

        public String OtherCode { get; set; }

        public int UtilizationValue { get; set; }

        public int SequenceId { get; set; }

        public Guid SaasGuid { get; set; }
    }
}

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.Extensions
{
    public static class PhaseTypeExtensions
    {
        public static IEnumerable<PhaseType> GetPhaseTypes(this PhaseType phaseType, string sqlStoredProcedure, IEnumerable<object> parameters, Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure))
                throw new ArgumentNullException(nameof(sqlStoredProcedure));

            if (sqlHelperFunction == null)
                throw new ArgumentNullException(nameof(sqlHelperFunction));

            var phaseTypes = new List<PhaseType>();
            PhaseType phaseTypeInfo = null;

            var ds = sqlHelperFunction(sqlStoredProcedure, parameters);
            DataRow row = null;

            // A null result, no tables or an empty first table gives an empty list rather than an
            // error.
            if (ds != null && ds.Tables.Any() && ds.FirstTable().Any())
            {
                // Only the first row is read, so the list holds at most one PhaseType even when
                // the procedure returns several rows.
                row = ds.FirstTable().FirstRow();

                phaseTypeInfo = new PhaseType();
                phaseTypeInfo.Id = row.GetRowCellValue<int>("id");
                phaseTypeInfo.Description = row.GetRowCellValue<string>("description");
                phaseTypeInfo.OtherCode = row.GetRowCellValue<string>("other_code");
                phaseTypeInfo.UtilizationValue = row.GetRowCellValue<int>("utilization_value");
                phaseTypeInfo.SequenceId = row.GetRowCellValue<int>("sequence_id");
                phaseTypeInfo.SaasGuid = row.GetRowCellValue<Guid>("saas_guid");

                phaseTypes.Add(phaseTypeInfo);
            }

            // AsReadOnly wraps the list so callers cannot add or remove items.
            return phaseTypes.AsReadOnly();
        }
    }
}
