// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// columns (unbound ones with a field name and a value type, and data-bound ones that take their
// values from a field of the data source), their collection and the list of sorted columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public class Column : GridElement
    {
        private string title;
        private int width = 75;
        private int minWidth = 10;
        private int maxWidth = int.MaxValue;
        private int visibleIndex = -1;
        private SortDirection sortDirection = SortDirection.None;
        private string formatSpecifier;
        private IFormatProvider formatProvider;
        private ICellViewer cellViewer;
        private Control cellEditor;
        private Xceed.Grid.Viewers.CellViewerManager cellViewerManager;
        private Xceed.Grid.Editors.CellEditorManager cellEditorManager;

        public Column()
        {
        }

        public Column(string fieldName)
        {
            FieldName = fieldName;
        }

        public Column(string fieldName, Type dataType)
        {
            Initialize(fieldName, dataType);
        }

        public void Initialize(string fieldName, Type dataType)
        {
            FieldName = fieldName;
            DataType = dataType;
        }

        public string FieldName { get; private set; }

        internal Type DataType { get; set; } = typeof(object);

        // The grid or detail grid the column belongs to.
        internal DetailGrid ParentGrid { get; set; }

        public override GridControl GridControl
        {
            get { return ParentGrid?.GridControl; }
        }

        public string Title
        {
            get { return title ?? FieldName ?? string.Empty; }
            set { title = value; Invalidate(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Min(maxWidth, Math.Max(minWidth, value)); OnLayoutChanged(); }
        }

        public int MaxWidth
        {
            get { return maxWidth; }
            set
            {
                maxWidth = Math.Max(minWidth, value);
                if (width > maxWidth)
                {
                    width = maxWidth;
                }
                OnLayoutChanged();
            }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set
            {
                minWidth = Math.Max(0, value);
                if (width < minWidth)
                {
                    width = minWidth;
                }
                OnLayoutChanged();
            }
        }

        // The column's place among the shown columns: they are shown in the order of their places,
        // those of equal places in their order in the collection; a column given none stands at its
        // place in the collection.
        public int VisibleIndex
        {
            get { return visibleIndex < 0 ? (ParentGrid != null ? ParentGrid.Columns.IndexOf(this) : 0) : visibleIndex; }
            set { visibleIndex = value; OnLayoutChanged(); }
        }

        public SortDirection SortDirection
        {
            get { return sortDirection; }
            set
            {
                if (sortDirection != value)
                {
                    sortDirection = value;
                    ParentGrid?.SortDirectionChanged(this);
                }
            }
        }

        public bool ReadOnly { get; set; }

        // Sets the direction as the sorted-column list changes it, without sorting again.
        internal void SetSortDirection(SortDirection direction)
        {
            sortDirection = direction;
        }

        // A .NET format string (for example "c" or "d") applied to values that are IFormattable.
        public string FormatSpecifier
        {
            get { return formatSpecifier; }
            set { formatSpecifier = value; Invalidate(); }
        }

        public IFormatProvider FormatProvider
        {
            get { return formatProvider; }
            set { formatProvider = value; Invalidate(); }
        }

        // Paints the column's cells instead of their text.
        public ICellViewer CellViewer
        {
            get { return cellViewer; }
            set { cellViewer = value; Invalidate(); }
        }

        // The control shown over a cell to edit it; a text box when none is set.
        public Control CellEditor
        {
            get { return cellEditor; }
            set { cellEditor = value; }
        }

        public Xceed.Grid.Viewers.CellViewerManager CellViewerManager
        {
            get { return cellViewerManager; }
            set { cellViewerManager = value; Invalidate(); }
        }

        public Xceed.Grid.Editors.CellEditorManager CellEditorManager
        {
            get { return cellEditorManager; }
            set { cellEditorManager = value; }
        }

        // The width that shows the title and every value of the column in full.
        public int GetFittedWidth()
        {
            int fitted = TextRenderer.MeasureText(Title, GridControl?.Font ?? Control.DefaultFont).Width + 12;
            if (ParentGrid != null)
            {
                foreach (DataRow row in ParentGrid.DataRows)
                {
                    var cell = row.Cells[this];
                    if (cell != null)
                    {
                        fitted = Math.Max(fitted, cell.GetFittedWidth());
                    }
                }
            }
            return Math.Max(minWidth, fitted);
        }

        // The text a value is shown as in this column.
        internal string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }

            if (cellViewerManager != null)
            {
                return cellViewerManager.GetText(value);
            }

            var list = (cellViewer as ListControl) ?? (cellEditor as ListControl);
            if (list != null && list.DataSource != null && !string.IsNullOrEmpty(list.ValueMember))
            {
                return Xceed.Grid.Editors.GridComboBox.DisplayTextOf(list, value);
            }

            if (value is IFormattable formattable && (formatSpecifier != null || formatProvider != null))
            {
                try
                {
                    return formattable.ToString(string.IsNullOrEmpty(formatSpecifier) ? null : formatSpecifier, formatProvider);
                }
                catch (FormatException)
                {
                    // A format the value's type does not know shows the value as it is.
                    return Convert.ToString(value);
                }
            }

            if (value is DateTime date && date.TimeOfDay == TimeSpan.Zero)
            {
                return date.ToShortDateString();
            }

            return Convert.ToString(value);
        }

        // The value of the column's type that a typed text stands for; empty text gives DBNull.
        internal object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return DBNull.Value;
            }

            Type type = Nullable.GetUnderlyingType(DataType) ?? DataType;
            if (type == typeof(object) || type == typeof(string))
            {
                return text;
            }

            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }

            if (type == typeof(Guid))
            {
                return Guid.Parse(text);
            }

            return Convert.ChangeType(text, type, formatProvider ?? System.Globalization.CultureInfo.CurrentCulture);
        }
    }

    // A column whose cells show a field (a DataTable column or a list item's property) of the grid's
    // data source. Columns for the remaining fields are added when the grid binds, unless the code
    // gave it data-bound columns of its own.
    public class DataBoundColumn : Column
    {
        public DataBoundColumn(string fieldName) : base(fieldName)
        {
        }

        internal System.ComponentModel.PropertyDescriptor Property { get; set; }

        // Made by the grid when it bound, not given by the code.
        internal bool Generated { get; set; }
    }
}

namespace Xceed.Grid.Collections
{
    public class ColumnList : IEnumerable
    {
        private readonly List<Column> items = new List<Column>();
        private readonly DetailGrid owner;

        internal ColumnList(DetailGrid owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Column this[int index]
        {
            get { return items[index]; }
        }

        // The column with this field name (case is ignored), or null.
        public Column this[string fieldName]
        {
            get
            {
                foreach (var column in items)
                {
                    if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        public void Add(Column column)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }
            if (items.Contains(column))
            {
                return;
            }
            // A column whose field the binding already made a column for takes that column's place
            // (a screen adds its own columns for the fields of the list it bound just before).
            Column bound = column.FieldName == null ? null : this[column.FieldName];
            if (bound != null)
            {
                items[items.IndexOf(bound)] = column;
                owner.ColumnRemoved(bound);
                bound.ParentGrid = null;
                column.ParentGrid = owner;
                owner.ColumnAdded(column);
                return;
            }

            column.ParentGrid = owner;
            items.Add(column);
            owner.ColumnAdded(column);
        }

        public void Clear()
        {
            var removed = items.ToArray();
            items.Clear();
            foreach (var column in removed)
            {
                owner.ColumnRemoved(column);
                column.ParentGrid = null;
            }
        }

        public int IndexOf(Column column)
        {
            return items.IndexOf(column);
        }

        // The index of the column with this field name, or -1.
        public int IndexOf(string fieldName)
        {
            return items.IndexOf(this[fieldName]);
        }

        // The columns in the order shown.
        internal Column[] InDisplayOrder()
        {
            return items.Select((c, i) => new { c, i }).OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c).ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    // The columns the grid sorts its data rows by, first key first.
    public class SortedColumnList : IEnumerable
    {
        private readonly List<Column> items = new List<Column>();
        private readonly DetailGrid owner;

        internal SortedColumnList(DetailGrid owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Column this[int index]
        {
            get { return items[index]; }
        }

        // Sorts by the column with this field name, ascending.
        public void Add(string fieldName)
        {
            var column = owner.Columns[fieldName];
            if (column == null)
            {
                throw new ArgumentException("The grid has no column '" + fieldName + "'.", nameof(fieldName));
            }
            Add(column, true);
        }

        public void Add(Column column, bool ascending)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }
            items.Remove(column);
            items.Add(column);
            column.SetSortDirection(ascending ? SortDirection.Ascending : SortDirection.Descending);
            owner.SortChanged();
        }

        public void Clear()
        {
            var removed = items.ToArray();
            items.Clear();
            foreach (var column in removed)
            {
                column.SetSortDirection(SortDirection.None);
            }
            owner.SortChanged();
        }

        internal void Set(Column column, SortDirection direction)
        {
            if (direction == SortDirection.None)
            {
                items.Remove(column);
            }
            else if (!items.Contains(column))
            {
                items.Add(column);
            }
        }

        internal void Remove(Column column)
        {
            items.Remove(column);
        }

        internal Column[] ToArray()
        {
            return items.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }
}
