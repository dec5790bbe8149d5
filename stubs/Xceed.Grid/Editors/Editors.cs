// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// cell editors. A GridComboBox (a combo box over a lookup list) and a GridCheckBox edit a cell in
// place and also show its value; a cell editor manager makes the control a column's cells are
// edited with (a combo box over a DataSet table, a numeric box).
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid.Editors
{
    // Shown over a cell to pick its value from DataSource; shows a value as the DisplayMember of
    // the item whose ValueMember it is.
    public class GridComboBox : ComboBox, ICellViewer
    {
        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return Font.Height + 6;
        }

        int ICellViewer.GetFittedWidth(Cell cell)
        {
            return TextRenderer.MeasureText(DisplayTextOf(this, cell.Value), Font).Width + 8;
        }

        bool ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            return false;
        }

        // The display text of the lookup item whose value is this value, else the value's text.
        internal static string DisplayTextOf(ListControl list, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            var items = DataSources.GetList(list.DataSource, null);
            if (items == null || string.IsNullOrEmpty(list.ValueMember))
            {
                return Convert.ToString(value);
            }
            var properties = DataSources.GetItemProperties(items);
            var valueProperty = properties.Find(list.ValueMember, true);
            var displayProperty = string.IsNullOrEmpty(list.DisplayMember) ? null : properties.Find(list.DisplayMember, true);
            if (valueProperty == null)
            {
                return Convert.ToString(value);
            }
            foreach (var item in items)
            {
                var itemValue = valueProperty.GetValue(item);
                if (Equals(itemValue, value) || DetailGrid.CompareValues(itemValue, value) == 0)
                {
                    return Convert.ToString(displayProperty != null ? displayProperty.GetValue(item) : item);
                }
            }
            return Convert.ToString(value);
        }
    }

    // Shown over a true/false cell: a click flips it; shows the value as a check mark.
    public class GridCheckBox : CheckBox, ICellViewer
    {
        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return 17;
        }

        int ICellViewer.GetFittedWidth(Cell cell)
        {
            return 20;
        }

        bool ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            bool isChecked = IsTrue(cell.Value);
            var area = e.DisplayRectangle;
            var box = new Rectangle(area.X + (area.Width - 13) / 2, area.Y + (area.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, box, (isChecked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
            return true;
        }

        // Whether a cell value reads as true; a value that is no boolean reads as false.
        internal static bool IsTrue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            try
            {
                return Convert.ToBoolean(value);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
    }

    // Makes the control a column's cells are edited with, and moves values in and out of it.
    public abstract class CellEditorManager
    {
        internal abstract Control CreateEditor();

        internal abstract void SetEditorValue(Control editor, object value);

        internal abstract object GetEditorValue(Control editor);
    }

    // Edits a cell with a drop-down list of a DataSet table's rows: the cell keeps the value field,
    // the list shows the rows through a display format naming fields between % signs
    // ("%description%").
    public class ComboBoxEditor : CellEditorManager
    {
        private readonly DataTable table;
        private readonly string valueMember;
        private readonly string displayFormat;

        public ComboBoxEditor(DataSet dataSet, string dataMember, string valueMember, string displayFormat)
        {
            table = dataSet?.Tables[dataMember];
            this.valueMember = valueMember;
            this.displayFormat = displayFormat;
            TemplateControl = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        }

        // The combo box the editors are copied from (its look and behaviour).
        public ComboBox TemplateControl { get; }

        internal override Control CreateEditor()
        {
            var combo = new ComboBox
            {
                DropDownStyle = TemplateControl.DropDownStyle,
                FlatStyle = TemplateControl.FlatStyle,
                Font = TemplateControl.Font,
                BackColor = TemplateControl.BackColor,
                ForeColor = TemplateControl.ForeColor,
            };
            if (table != null)
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        combo.Items.Add(new Entry(row[valueMember], Xceed.Grid.Viewers.ComboBoxViewer.Format(displayFormat, row)));
                    }
                }
            }
            return combo;
        }

        internal override void SetEditorValue(Control editor, object value)
        {
            var combo = (ComboBox)editor;
            combo.SelectedIndex = -1;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (Equals(((Entry)combo.Items[i]).Value, value))
                {
                    combo.SelectedIndex = i;
                    break;
                }
            }
        }

        internal override object GetEditorValue(Control editor)
        {
            var entry = ((ComboBox)editor).SelectedItem as Entry;
            return entry != null ? entry.Value : DBNull.Value;
        }

        private sealed class Entry
        {
            public Entry(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; }

            public string Text { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }

    // Edits a number in a numeric box.
    public class NumericEditor : CellEditorManager
    {
        public NumericEditor()
        {
        }

        internal override Control CreateEditor()
        {
            return new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2 };
        }

        internal override void SetEditorValue(Control editor, object value)
        {
            ((NumericUpDown)editor).Value = value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        internal override object GetEditorValue(Control editor)
        {
            return ((NumericUpDown)editor).Value;
        }
    }
}
