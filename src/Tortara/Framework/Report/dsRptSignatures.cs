using System;
using System.Data;

namespace Tortara.Framework.Report
{
    /// <summary>
    /// The data set of a report's Signature subreport: one row per master row, holding the
    /// signature names SigName1..SigName6 (a report carries at most six signature labels,
    /// RptSigLabel1..6) and the values of its grouping fields, key_id_1..key_id_6, that tie the
    /// row to its master row.
    /// </summary>
    public class dsRptSignatures : DataSet
    {
        private const int MaxSignatures = 6;
        private const int MaxGroupingFields = 6;

        public dsRptSignatures()
        {
            this.DataSetName = "dsRptSignatures";
            DataTable signatures = new DataTable("dtSignatures");
            for (int i = 1; i <= MaxSignatures; i++)
                signatures.Columns.Add("SigName" + i, typeof(string));
            for (int i = 1; i <= MaxGroupingFields; i++)
                signatures.Columns.Add("key_id_" + i, typeof(object));
            this.Tables.Add(signatures);
        }
    }
}
