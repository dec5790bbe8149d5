// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// cells (a data cell holds a row's value for a column; a column manager cell shows its column's
// title) and the collection of a row's cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public abstract class Cell : VisualGridElement
    {
        private object value = DBNull.Value;
        private string accessibleName;

        public event EventHandler ValueChanged;

        internal CellRow ParentRow { get; set; }

        public Column ParentColumn { get; internal set; }

        public override GridControl GridControl
        {
            get { return ParentRow?.GridControl; }
        }

        public string FieldName
        {
            get { return ParentColumn?.FieldName; }
        }

        // Named after the cell's field unless set.
        public string AccessibleName
        {
            get { return accessibleName ?? FieldName; }
            set { accessibleName = value; }
        }

        internal bool ReadOnly { get; set; }

        public virtual object Value
        {
            get { return value; }
            set
            {
                object newValue = value ?? DBNull.Value;
                if (!Equals(this.value, newValue))
                {
                    this.value = newValue;
                    OnValueChanged();
                }
            }
        }

        // Sets the value as read from the data source: no change is written back. A row being filled
        // for the first time raises no ValueChanged.
        internal void LoadValue(object newValue, bool raise = true)
        {
            newValue = newValue ?? DBNull.Value;
            if (!Equals(value, newValue))
            {
                value = newValue;
                if (!raise)
                {
                    return;
                }
                ValueChanged?.Invoke(this, EventArgs.Empty);
                (Template as Cell)?.ValueChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        protected virtual void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
            (Template as Cell)?.ValueChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        // The text the cell shows.
        internal virtual string DisplayText
        {
            get { return ParentColumn != null ? ParentColumn.FormatValue(value) : Convert.ToString(value); }
        }

        // The width that shows the cell's content in full.
        public int GetFittedWidth()
        {
            var viewer = ParentColumn?.CellViewer;
            if (viewer != null)
            {
                int fitted = viewer.GetFittedWidth(this);
                if (fitted >= 0)
                {
                    return fitted;
                }
            }
            return TextRenderer.MeasureText(DisplayText, Font ?? GridControl?.Font ?? Control.DefaultFont).Width + 8;
        }
    }

    public class DataCell : Cell
    {
        internal DataCell(Column column)
        {
            ParentColumn = column;
        }

        // A new value is in the row's record when the cell's ValueChanged handlers run.
        protected override void OnValueChanged()
        {
            (ParentRow as DataRow)?.CellValueSet(this);
            base.OnValueChanged();
        }
    }

    // Shows its column's title in a column manager row; clicking it sorts by the column.
    public class ColumnManagerCell : Cell
    {
        public ColumnManagerCell()
        {
        }

        // A title cell the grid adds itself for a column the row has no cell for.
        internal ColumnManagerCell(Column column)
        {
            ParentColumn = column;
            IsAutomatic = true;
        }

        private string fieldName;

        internal bool IsAutomatic { get; }

        // Ties the cell to the column with this field name in its row's grid; it takes the place
        // of a title cell the grid added for that column.
        public void Initialize(string fieldName)
        {
            this.fieldName = fieldName;
            ParentColumn = ParentRow?.ParentGrid?.Columns[fieldName];
            if (ParentColumn != null && ParentRow != null)
            {
                foreach (Cell other in ParentRow.Cells)
                {
                    if (other != this && other is ColumnManagerCell title && title.IsAutomatic && title.ParentColumn == ParentColumn)
                    {
                        ParentRow.Cells.RemoveCell(other);
                    }
                }
            }
        }

        internal string InitialFieldName
        {
            get { return fieldName; }
        }

        internal override string DisplayText
        {
            get { return ParentColumn != null ? ParentColumn.Title : (fieldName ?? string.Empty); }
        }
    }
}

namespace Xceed.Grid.Collections
{
    public class CellList : IEnumerable
    {
        private readonly List<Cell> items = new List<Cell>();
        private readonly CellRow owner;

        internal CellList(CellRow owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Cell this[int index]
        {
            get { return items[index]; }
        }

        // The cell of the column with this field name; an unknown name throws ArgumentException.
        public Cell this[string fieldName]
        {
            get
            {
                foreach (var cell in items)
                {
                    if (string.Equals(cell.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                    {
                        return cell;
                    }
                }
                throw new ArgumentException("The row has no cell for the field '" + fieldName + "'.", nameof(fieldName));
            }
        }

        internal Cell this[Column column]
        {
            get
            {
                foreach (var cell in items)
                {
                    if (cell.ParentColumn == column)
                    {
                        return cell;
                    }
                }
                return null;
            }
        }

        public void Add(ColumnManagerCell cell)
        {
            AddCell(cell);
            if (cell.InitialFieldName != null)
            {
                cell.Initialize(cell.InitialFieldName);
            }
        }

        internal void AddCell(Cell cell)
        {
            cell.ParentRow = owner;
            items.Add(cell);
        }

        internal void RemoveCell(Cell cell)
        {
            items.Remove(cell);
        }

        internal void ClearCells()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }
}
