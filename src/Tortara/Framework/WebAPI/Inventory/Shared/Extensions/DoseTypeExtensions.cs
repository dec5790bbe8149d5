/*
 * Maps dose-type rows returned by a caller-supplied stored-procedure runner into DoseType objects,
 * and builds the parameter list for saving one back. GetDoseTypes and GetDoseType each check the
 * procedure name and runner, call the runner once, and read only the first table. Both pass rows
 * to the private CreateDoseType, which the public CreateDoseType extension also wraps. The read
 * methods never read their DoseType receiver, so it serves only to attach them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Inventory.Shared.Extensions
{
    public static class DoseTypeExtensions
    {
        public static DoseTypeCollection GetDoseTypes(
            this DoseType doseType,
            string sqlStoredProcedure,
            IEnumerable<object> parameters,
            Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            // A blank or whitespace-only name is rejected as well as a null one; parameters is not
            // checked and goes to the runner unchanged.
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException(nameof(sqlStoredProcedure)); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException(nameof(sqlHelperFunction)); }

            var dataSet = sqlHelperFunction(sqlStoredProcedure, parameters);
            var doseCollection = new DoseTypeCollection();
            // When the runner returns null or no tables, or the first-table check fails, the loop
            // is skipped and the caller gets an empty collection, never null.
            if (dataSet != null && dataSet.Tables.Any() && dataSet.FirstTable().Any())
            {
                foreach (DataRow row in dataSet.FirstTable().Rows)
                {
                    doseCollection.Add(CreateDoseType(row));
                }
            }
            return doseCollection;
        }

        public static DoseType GetDoseType(
            this DoseType doseType,
            string sqlStoredProcedure,
            IEnumerable<object> parameters,
            Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException(nameof(sqlStoredProcedure)); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException(nameof(sqlHelperFunction)); }

            var dataSet = sqlHelperFunction(sqlStoredProcedure, parameters);
            DoseType dose = null;
            if (dataSet != null && dataSet.Tables.Any() && dataSet.FirstTable().Any())
            {
                // Only the first row is mapped and any further rows are ignored; with no data the
                // result stays null.
                dose = CreateDoseType(dataSet.FirstTable().FirstRow());
            }
            return dose;
        }

        public static DoseType CreateDoseType(this DoseType doseType, DataRow row)
        {
            return CreateDoseType(row);
        }

        /// <summary>
        /// Every column read supplies a fallback. The saas_guid fallback is Guid.NewGuid(), which
        /// is evaluated on every call, so wherever that fallback is used each mapped row gets a
        /// different new guid.
        /// </summary>
        private static DoseType CreateDoseType(DataRow row)
        {
            if (row is null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            return new DoseType(
                row.GetRowCellValue<int>("id", 0),
                row.GetRowCellValue<string>("description", null),
                row.GetRowCellValue<string>("abbreviation", null),
                row.GetRowCellValue<double>("smallest_dose", 0),
                row.GetRowCellValue<int>("secondary_dose_type", 0),
                row.GetRowCellValue<Guid>("saas_guid", Guid.NewGuid()),
                row.GetRowCellValue<string>("other_code", null))
            {
                // Key and DisplayId read the same id column as strings, while the constructor
                // reads it as an int. SequenceId uses the nullable reader, which matches the save
                // path: it sends DBNull when SequenceId is null.
                Active = row.GetRowCellValue<bool>("active", false),
                Key = row.GetRowCellValue<string>("id", null),
                DisplayId = row.GetRowCellValue<string>("id", null),
                SiteId = row.GetRowCellValue<int>("site_id", 1, false),
                SequenceId = row.GetRowCellNullableValue<int>("sequence_id", false),
                ModifiedBy = row.GetRowCellValue<int>("modified_by", 0)
            };
        }

        //to add to stored procedure
        public static IEnumerable<SqlParameter> CreateSaveProcedureParameters(this DoseType doseType)
        {
            // The parameter names mirror the columns CreateDoseType reads, so a saved dose type
            // reads back through the same names; OtherCode and SequenceId become DBNull when null.
            if (doseType is null)
            {
                throw new ArgumentNullException(nameof(doseType));
            }

            // A null description or abbreviation is set directly rather than
            // as DBNull.
            return new SqlParameter[]
            {
                new SqlParameter("@id", doseType.Id),
                new SqlParameter("@site_id", doseType.SiteId),
                new SqlParameter("@description", doseType.DoseDescription),
                new SqlParameter("@smallest_dose", doseType.SmallestAmount),
                new SqlParameter("@secondary_dose_type", doseType.SecondaryDoseType),
                new SqlParameter("@abbreviation", doseType.Abbreviation),
                new SqlParameter("@active", doseType.Active),
                new SqlParameter("@other_code", (object)doseType.OtherCode ?? DBNull.Value),
                new SqlParameter("@sequence_id", (object)doseType.SequenceId ?? DBNull.Value),
                new SqlParameter("@modified_by", doseType.ModifiedBy),
                new SqlParameter("@saas_guid", doseType.SaasGuid)
            };
        }
    }
}
