/*
 * Binds a three-row patient table to an NGrid and checks the NGridExtensions helpers against it:
 * UpdateSelectedRow syncing the grid selection to a CurrencyManager position, ToDataTableRow and
 * ToDataRow copying a grid row out, and the typed GetRowCellValue reads with their defaults and
 * exceptions. The table holds one row per case the readers must handle: a valid GUID, a null GUID
 * beside a filled date, and a GUID column that cannot be parsed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Extensions;
using Xunit;
using GridDataRow = Xceed.Grid.DataRow;

namespace Solsalio.Tests
{
    /// <summary>
    /// The grid helpers of Tortara.Framework.Controls (NGridExtensions) the screens rest on: the selection that follows
    /// the bound position, the copy of a grid row into a table row and the typed cell reads.
    /// </summary>
    public class Part045GridExtensionsTests
    {
        private static DataTable Patients()
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("guid", typeof(string));
            table.Columns.Add("discharged", typeof(DateTime));
            table.Rows.Add(5, "Ann", "8c8d3f36-6f2b-4c4e-9a51-1d2b3c4d5e6f", DBNull.Value);
            table.Rows.Add(7, "Bob", DBNull.Value, new DateTime(2024, 5, 1));
            table.Rows.Add(9, "Cy", "x", DBNull.Value);
            return table;
        }

        private static NGrid Grid(out DataTable table)
        {
            table = Patients();
            var grid = new NGrid();
            // BeginInit and EndInit bracket the DataSource assignment so the grid builds its rows
            // once the binding is complete.
            grid.BeginInit();
            grid.DataSource = table;
            grid.EndInit();
            return grid;
        }

        [Fact]
        public void UpdateSelectedRowSelectsTheRowAtTheBoundPosition()
        {
            var grid = Grid(out var table);
            var form = new Form();
            // The manager comes from a separate form's BindingContext over the same table, so its
            // positions index the same rows as the grid.
            var manager = (CurrencyManager)form.BindingContext[table];

            manager.Position = 1;
            // The default call replaces the selection with position 1; passing false adds position
            // 2 to it, giving ids 7 and 9.
            grid.UpdateSelectedRow(manager);
            manager.Position = 2;
            grid.UpdateSelectedRow(manager, false);

            Assert.Equal(new[] { 7, 9 }, grid.SelectedRows.Cast<GridDataRow>().Select(r => r.GetRowCellValue<int>("id")));

            // A later default call at position 2 leaves id 9 as the first selected row.
            grid.UpdateSelectedRow(manager);
            Assert.Equal(9, ((GridDataRow)grid.GetFirstSelectedRow()).GetRowCellValue<int>("id"));
        }

        [Fact]
        public void UpdateSelectedRowLeavesTheSelectionEmptyWhenThePositionIsPastTheGridRows()
        {
            var grid = Grid(out var table);
            var form = new Form();
            var manager = (CurrencyManager)form.BindingContext[table];
            manager.Position = 2;
            grid.UpdateSelectedRow(manager);

            // Unbinding empties the grid, so position 2 no longer matches a row and the call
            // leaves nothing selected.
            grid.ResetDataBinding(null);
            grid.UpdateSelectedRow(manager);

            Assert.Empty(grid.SelectedRows.Cast<object>());
            Assert.Null(grid.GetFirstSelectedRow());
        }

        [Fact]
        public void ToDataTableRowTypesEachColumnFromItsValue()
        {
            var grid = Grid(out _);

            // Column types come from the first row's values: int and string where present, object
            // where the cell holds DBNull; the new row is not added to its table.
            var row = grid.DataRows[0].ToDataTableRow();

            Assert.Equal(typeof(int), row.Table.Columns["id"].DataType);
            Assert.Equal(typeof(string), row.Table.Columns["name"].DataType);
            Assert.Equal(typeof(object), row.Table.Columns["discharged"].DataType);
            Assert.Equal(new object[] { 5, "Ann", "8c8d3f36-6f2b-4c4e-9a51-1d2b3c4d5e6f", DBNull.Value }, row.ItemArray);
            Assert.Equal(DataRowState.Detached, row.RowState);
        }

        [Fact]
        public void GetRowCellValueConvertsAndFallsBackOnEmptyCells()
        {
            var grid = Grid(out _);
            var ann = grid.DataRows[0].ToDataRow();
            var bob = grid.DataRows[1].ToDataRow();

            // The int 5 converts on read, coming back as the string "5" and as a long.
            Assert.Equal("5", ann.GetRowCellValue<string>("id"));
            Assert.Equal(5L, ann.GetRowCellValue<long>("id"));
            Assert.Equal(new Guid("8c8d3f36-6f2b-4c4e-9a51-1d2b3c4d5e6f"), ann.GetRowCellValue<Guid>("guid"));
            // A DBNull GUID cell reads as Guid.Empty, the overload with a default returns that
            // default for a DBNull date, and the nullable reader returns null for it.
            Assert.Equal(Guid.Empty, bob.GetRowCellValue<Guid>("guid"));
            Assert.Equal(new DateTime(1900, 1, 1), ann.GetRowCellValue("discharged", new DateTime(1900, 1, 1)));
            Assert.Null(ann.GetRowCellNullableValue<DateTime>("discharged"));
            Assert.Equal(7, bob.GetRowCellNullableValue<int>("id"));
        }

        [Fact]
        public void GetRowCellValueRejectsBadTypesNamesAndValues()
        {
            var grid = Grid(out _);
            var ann = grid.DataRows[0].ToDataRow();
            var cy = grid.DataRows[2].ToDataRow();

            // A missing column returns the type's default unless throwIfColumnDoesNotExist is set;
            // object as the target type and a blank column name each throw.
            Assert.Equal(0, ann.GetRowCellValue<int>("missing"));
            Assert.ThrowsAny<ArgumentException>(() => ann.GetRowCellValue<int>("missing", throwIfColumnDoesNotExist: true));
            Assert.Throws<ArgumentException>(() => ann.GetRowCellValue<object>("id"));
            Assert.Throws<ArgumentNullException>(() => ann.GetRowCellValue<int>(" "));
            // Text that cannot convert fails with FormatException, whether "x" read as a Guid or a
            // name read as an int.
            Assert.Throws<FormatException>(() => cy.GetRowCellValue<Guid>("guid"));
            Assert.Throws<FormatException>(() => ann.GetRowCellValue<int>("name"));
        }
    }
}
