// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// cell viewers that turn a column's values into the text shown, such as a lookup in a DataSet
// table.
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace Xceed.Grid.Viewers
{
    public abstract class CellViewerManager
    {
        internal abstract string GetText(object value);
    }

    // Shows a value as the row of a DataSet table whose value field holds it, through a display
    // format naming fields between % signs ("%description%").
    public class ComboBoxViewer : CellViewerManager
    {
        private readonly DataTable table;
        private readonly string valueMember;
        private readonly string displayFormat;

        public ComboBoxViewer(DataSet dataSet, string dataMember, string valueMember, string displayFormat)
        {
            table = dataSet?.Tables[dataMember];
            this.valueMember = valueMember;
            this.displayFormat = displayFormat;
        }

        internal override string GetText(object value)
        {
            if (table != null && value != null && value != DBNull.Value)
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && DetailGrid.CompareValues(row[valueMember], value) == 0)
                    {
                        return Format(displayFormat, row);
                    }
                }
            }
            return Convert.ToString(value);
        }

        internal static string Format(string format, System.Data.DataRow row)
        {
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }
            return Regex.Replace(format, "%([^%]+)%", m => row.Table.Columns.Contains(m.Groups[1].Value) ? Convert.ToString(row[m.Groups[1].Value]) : m.Value);
        }
    }
}
