// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// the rows of a grid (data rows holding a record's cells, column manager rows showing the column
// titles, the group-by row, group manager rows heading a group, text rows) and their lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public abstract class Row : VisualGridElement, ISupportInitialize
    {
        private int height = -1;

        protected Row()
        {
            RowSelector = new RowSelector(this);
        }

        // The grid level (the grid itself or a detail grid) the row belongs to.
        internal DetailGrid ParentGrid { get; set; }

        // The group the row is shown in, if any.
        internal Group ParentGroup { get; set; }

        public override GridControl GridControl
        {
            get { return ParentGrid?.GridControl; }
        }

        public RowSelector RowSelector { get; }

        public VisualGridElementStyle HotVisualStyle { get; } = new VisualGridElementStyle();

        public bool ReadOnly
        {
            get { return OwnReadOnly ?? false; }
            set { OwnReadOnly = value; }
        }

        // Set, the row's own ReadOnly stands over its grid's; unset, the grid's holds.
        internal bool? OwnReadOnly { get; set; }

        public bool AllowCellNavigation { get; set; } = true;

        public bool FitHeightToEditors { get; set; }

        // Whether a click on the row's column titles sorts the rows (a column manager row's).
        public bool AllowSort { get; set; } = true;

        // The row's height in pixels; by default one line of the grid's font.
        public int Height
        {
            get
            {
                if (height >= 0)
                {
                    return height;
                }
                var f = Font ?? GridControl?.Font ?? Control.DefaultFont;
                return f.Height + 6;
            }
            set
            {
                height = Math.Max(0, value);
                OnLayoutChanged();
            }
        }

        public bool IsSelected
        {
            get { return GridControl != null && GridControl.SelectedRows.Contains(this); }
        }

        // Scrolls the grid so that the row shows.
        public void BringIntoView()
        {
            GridControl?.BringIntoView(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnLayoutChanged();
        }

        // A new row of the same kind with the same look, for a group or a detail grid made from a
        // template.
        internal virtual Row CloneRow()
        {
            var row = (Row)Activator.CreateInstance(GetType(), true);
            row.CopyLookFrom(this);
            row.height = height;
            row.Visible = Visible;
            row.Template = this;
            return row;
        }

        // Paints the row's content in its DisplayRectangle.
        internal abstract void Paint(Graphics graphics, GridPainter painter);
    }

    // A row made of one cell a column.
    public abstract class CellRow : Row
    {
        protected CellRow()
        {
            Cells = new CellList(this);
        }

        public CellList Cells { get; }

        public virtual void BeginEdit()
        {
        }

        public virtual void EndEdit()
        {
        }

        internal override void Paint(Graphics graphics, GridPainter painter)
        {
            painter.PaintCells(graphics, this);
        }
    }

    public class DataRow : CellRow
    {
        private bool editing;
        private bool isNew;

        public DataRow()
        {
            DetailGrids = new DetailGridList();
        }

        // The record the row shows: a DataRowView, or the list item, of the grid's data source.
        public object SourceObject { get; internal set; }

        public DetailGridList DetailGrids { get; }

        // The row's place in its grid's DataRows, or -1.
        public int Index
        {
            get { return ParentGrid != null ? ParentGrid.DataRows.IndexOf(this) : -1; }
        }

        internal bool IsBeingEdited
        {
            get { return editing; }
        }

        // Starts an edit: cell changes are kept in the row until EndEdit writes them to the record.
        public override void BeginEdit()
        {
            editing = true;
        }

        // Ends the edit: a new row joins its grid (and its data source), and the changed values are
        // written to the record.
        public override void EndEdit()
        {
            bool wasEditing = editing;
            editing = false;
            if (ParentGrid == null)
            {
                return;
            }

            if (isNew)
            {
                isNew = false;
                ParentGrid.CommitNewRow(this);
            }
            else if (wasEditing)
            {
                ParentGrid.WriteToSource(this);
            }
            Invalidate();
        }

        // Takes the row out of its grid, and its record out of the data source.
        public void Remove()
        {
            ParentGrid?.RemoveRow(this);
        }

        internal void MarkNew()
        {
            isNew = true;
            editing = true;
        }

        internal bool IsNew
        {
            get { return isNew; }
        }

        internal void CellValueSet(DataCell cell)
        {
            // Outside an edit a change is written to the record at once.
            if (!editing && !isNew && ParentGrid != null)
            {
                ParentGrid.WriteToSource(this);
            }
        }

        internal override Row CloneRow()
        {
            var row = (DataRow)base.CloneRow();
            row.OwnReadOnly = OwnReadOnly;
            return row;
        }
    }

    // Shows the title of every column; clicking a title sorts the rows by that column.
    public class ColumnManagerRow : CellRow
    {
        // The height that shows every title in full.
        public int GetFittedHeight(AutoHeightMode mode)
        {
            var font = Font ?? GridControl?.Font ?? Control.DefaultFont;
            int fitted = font.Height + 6;
            foreach (Cell cell in Cells)
            {
                if (cell.ParentColumn == null || !cell.ParentColumn.Visible)
                {
                    continue;
                }
                var size = TextRenderer.MeasureText(cell.DisplayText, font, new Size(Math.Max(1, cell.ParentColumn.Width - 6), int.MaxValue), TextFormatFlags.WordBreak);
                fitted = Math.Max(fitted, size.Height + 6);
            }
            return fitted;
        }
    }

    // Shows the fields the rows are grouped by, or NoGroupText when they are not grouped.
    public class GroupByRow : Row
    {
        public Group GroupTemplate { get; set; }

        public string NoGroupText { get; set; } = "Drag a column header here to group by that column.";

        public Font CellFont { get; set; }

        internal override void Paint(Graphics graphics, GridPainter painter)
        {
            painter.PaintGroupByRow(graphics, this);
        }
    }

    // Heads a group: its title and how many rows it holds; clicking it opens or closes the group.
    public class GroupManagerRow : Row
    {
        internal override void Paint(Graphics graphics, GridPainter painter)
        {
            painter.PaintGroupManagerRow(graphics, this);
        }
    }

    public class TextRow : Row
    {
        private string text = string.Empty;

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Invalidate(); }
        }

        public object Tag { get; set; }

        internal override void Paint(Graphics graphics, GridPainter painter)
        {
            painter.PaintText(graphics, this, text);
        }

        internal override Row CloneRow()
        {
            var row = (TextRow)base.CloneRow();
            row.text = text;
            return row;
        }
    }
}

namespace Xceed.Grid.Collections
{
    // Rows in order: the header rows of a grid or group, and the selected rows.
    public class RowList : IEnumerable
    {
        private readonly List<Row> items = new List<Row>();
        private readonly Action<Row> added;
        private readonly Action<Row> removed;

        internal RowList(Action<Row> added, Action<Row> removed)
        {
            this.added = added;
            this.removed = removed;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Row this[int index]
        {
            get { return items[index]; }
        }

        public void Add(Row row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }
            if (items.Contains(row))
            {
                return;
            }
            items.Add(row);
            added?.Invoke(row);
        }

        public void AddRange(Row[] rows)
        {
            foreach (var row in rows)
            {
                Add(row);
            }
        }

        internal void Remove(Row row)
        {
            if (items.Remove(row))
            {
                removed?.Invoke(row);
            }
        }

        public void Clear()
        {
            var old = items.ToArray();
            items.Clear();
            foreach (var row in old)
            {
                removed?.Invoke(row);
            }
        }

        internal bool Contains(Row row)
        {
            return items.Contains(row);
        }

        internal void Set(IEnumerable<Row> rows)
        {
            items.Clear();
            items.AddRange(rows);
        }

        internal Row[] ToArray()
        {
            return items.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    // The selected rows; only data rows are selected.
    public class SelectedRowList : RowList
    {
        internal SelectedRowList(Action<Row> added, Action<Row> removed) : base(added, removed)
        {
        }

        public new DataRow this[int index]
        {
            get { return base[index] as DataRow; }
        }
    }

    // The data rows of a grid level, in the order of its data source (or of adding).
    public class DataRowList : ReadOnlyDataRowList
    {
        private readonly DetailGrid owner;

        internal DataRowList(DetailGrid owner) : base(new DataRow[0])
        {
            this.owner = owner;
        }

        // The row itself when it is one of these rows, else null.
        public DataRow this[Row row]
        {
            get { return Contains(row) ? (DataRow)row : null; }
        }

        // The row's place in the list, or -1 (for a row of another grid, or not a data row).
        public int IndexOf(Row row)
        {
            return InnerItems.IndexOf(row);
        }

        public bool Contains(Row row)
        {
            return row != null && InnerItems.Contains(row);
        }

        // A new row made from the grid's data row template. It is being edited: it joins the grid
        // (and a bound grid's data source) when its EndEdit is called.
        public DataRow AddNew()
        {
            return owner.AddNewRow();
        }

        public void Remove(DataRow row)
        {
            owner.RemoveRow(row);
        }

        public void RemoveAt(int index)
        {
            owner.RemoveRow(this[index]);
        }

        // Takes every row out of the grid (a bound grid's data source is left as it is).
        public void Clear()
        {
            owner.ClearRows();
        }

        internal void InsertRow(int index, DataRow row)
        {
            InnerItems.Insert(index, row);
        }

        internal void AddRow(DataRow row)
        {
            InnerItems.Add(row);
        }

        internal void RemoveRow(DataRow row)
        {
            InnerItems.Remove(row);
        }

        internal void ClearRows()
        {
            InnerItems.Clear();
        }

        internal DataRow[] ToArray()
        {
            var rows = new DataRow[InnerItems.Count];
            InnerItems.CopyTo(rows);
            return rows;
        }
    }

    // Data rows in order, which callers read only.
    public class ReadOnlyDataRowList : Xceed.Utils.Collections.ListBase
    {
        internal ReadOnlyDataRowList(IEnumerable<DataRow> rows)
        {
            foreach (var row in rows)
            {
                InnerItems.Add(row);
            }
        }

        public DataRow this[int index]
        {
            get { return (DataRow)InnerItems[index]; }
        }
    }

    public class DetailGridList : IEnumerable
    {
        private readonly List<DetailGrid> items = new List<DetailGrid>();
        private readonly DetailGrid owner;

        internal DetailGridList()
        {
        }

        internal DetailGridList(DetailGrid owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public DetailGrid this[int index]
        {
            get { return items[index]; }
        }

        // Adds a detail grid template: every data row gets a detail grid made from it.
        public void Add(DetailGrid detailGrid)
        {
            if (detailGrid == null)
            {
                throw new ArgumentNullException(nameof(detailGrid));
            }
            if (!items.Contains(detailGrid))
            {
                items.Add(detailGrid);
                owner?.DetailTemplatesChanged();
            }
        }

        public void Clear()
        {
            items.Clear();
            owner?.DetailTemplatesChanged();
        }

        internal void AddGrid(DetailGrid grid)
        {
            items.Add(grid);
        }

        internal void ClearGrids()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    public class GroupList : IEnumerable
    {
        private readonly List<Group> items = new List<Group>();
        private readonly Action changed;

        internal GroupList(Action changed)
        {
            this.changed = changed;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Group this[int index]
        {
            get { return items[index]; }
        }

        public void Add(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException(nameof(group));
            }
            items.Add(group);
            changed?.Invoke();
        }

        public void Clear()
        {
            items.Clear();
            changed?.Invoke();
        }

        internal void Set(IEnumerable<Group> groups)
        {
            items.Clear();
            items.AddRange(groups);
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    // The looks given in turn to the data rows (the first to the first row, the second to the
    // second, and so on round).
    public class VisualGridElementStyleList : IEnumerable
    {
        private readonly List<VisualGridElementStyle> items = new List<VisualGridElementStyle>();
        private readonly Action changed;

        internal VisualGridElementStyleList(Action changed)
        {
            this.changed = changed;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public VisualGridElementStyle this[int index]
        {
            get { return items[index]; }
        }

        public void Add(VisualGridElementStyle style)
        {
            items.Add(style);
            changed?.Invoke();
        }

        public void Clear()
        {
            items.Clear();
            changed?.Invoke();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }
}
