/*
 * Maps drug-type rows from a caller-supplied stored-procedure runner into a DrugTypeCollection.
 * GetDrugTypes checks the procedure name and runner, calls the runner once, and passes each row of
 * the first table to the private CreateDrugType. The public extension also wraps CreateDrugType,
 * and the DrugType receiver, named doseType here, is not read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Inventory.Shared.Extensions
{
    public static class DrugTypeExtensions
    {
        public static DrugTypeCollection GetDrugTypes(
            this DrugType doseType,
            string sqlStoredProcedure,
            IEnumerable<object> parameters,
            Func<string, IEnumerable<object>, DataSet> sqlHelperFunction)
        {
            // Whitespace-only names are rejected too; parameters passes to the runner unchecked.
            if (string.IsNullOrWhiteSpace(sqlStoredProcedure)) { throw new ArgumentNullException(nameof(sqlStoredProcedure)); }
            if (sqlHelperFunction == null) { throw new ArgumentNullException(nameof(sqlHelperFunction)); }

            var dataSet = sqlHelperFunction(sqlStoredProcedure, parameters);
            var drugTypeCollection = new DrugTypeCollection();
            // A null DataSet, no tables or a failed first-table check returns an empty collection,
            // never null.
            if (dataSet != null && dataSet.Tables.Any() && dataSet.FirstTable().Any())
            {
                foreach (DataRow row in dataSet.FirstTable().Rows)
                {
                    drugTypeCollection.Add(CreateDrugType(row));
                }
            }
            return drugTypeCollection;
        }

        public static DrugType CreateDrugType(this DrugType doseType, DataRow row)
        {
            return CreateDrugType(row);
        }

        private static DrugType CreateDrugType(DataRow row)
        {
            if (row is null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            // Each property takes its column's fallback. site_id falls back to 1, and sequence_id
            // is a plain int with 0, not nullable as in the dose mapper. SaasGuid falls back to
            // default(Guid) rather than a new guid.
            return new DrugType()
            {
                id = row.GetRowCellValue<int>("id", 0),
                parent_id = row.GetRowCellValue<int>("parent_id", 0),
                site_id = row.GetRowCellValue<int>("site_id", 1),
                description = row.GetRowCellValue<string>("description", null),
                frequency = row.GetRowCellValue<int>("frequency", 0),
                allow_takeouts = row.GetRowCellValue<bool>("allow_takeouts", false),
                active = row.GetRowCellValue<bool>("active", false),
                dispense_drug_type = row.GetRowCellValue<bool>("dispense_drug_type", false),
                rx_drug_type = row.GetRowCellValue<bool>("rx_drug_type", false),
                drug_screen_drug_type = row.GetRowCellValue<bool>("drug_screen_drug_type", false),
                other_code = row.GetRowCellValue<string>("other_code", null),
                sequence_id = row.GetRowCellValue<int>("sequence_id", 0),
                controlled_drug = row.GetRowCellValue<bool>("controlled_drug", false),
                SaasGuid = row.GetRowCellValue<Guid>("saas_guid", default(Guid))
            };
        }
    }
}
