// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// the grid control. It keeps its columns and data rows (through its own grid level, see
// DetailGrid), binds them to DataSource/DataMember, shows them (fixed header rows, header rows,
// groups, data rows and the detail grids under them) with scroll bars, sorts by a clicked column
// title, groups by its group templates, keeps the current row and the selected rows, edits cells
// through the columns' editors and raises the events its callers handle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    /// <summary>
    /// A Windows Forms control that shows the rows of its master DetailGrid, with its own scroll
    /// bars, and lets the user pick, select, sort and edit them. LayoutChanged only marks the
    /// layout stale. EnsureLayout then rebuilds a flat list of indented lines from the fixed header
    /// rows, header rows, groups, data rows and open detail grids, and vertical scrolling counts
    /// these lines, not pixels. SetCurrentRow ends the cell edit, moves the binding manager,
    /// selects the row, scrolls to it and raises CurrentRowChanged. A counter batches selection
    /// events. An edit places an editor control over the cell and writes its value back on commit.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DetailGrid master;
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly HScrollBar hScroll = new HScrollBar();
        private readonly GridPainter painter;
        private readonly List<DisplayLine> fixedLines = new List<DisplayLine>();
        private readonly List<DisplayLine> bodyLines = new List<DisplayLine>();
        private DataRow currentRow;
        private Cell currentCell;
        private Cell hotCell;
        private int initCount;
        private bool layoutPending = true;
        private int selectionEvents;
        private bool selectionChanged;
        private BorderStyle borderStyle = BorderStyle.Fixed3D;
        private GridScrollBars scrollBars = GridScrollBars.Both;
        private CellEditing editing;
        private Row selectionAnchor;
        private CurrencyManager bindingManager;

        public GridControl()
        {
            master = new DetailGrid(this);
            painter = new GridPainter(this);
            FixedHeaderRows = new RowList(row => { master.PrepareHeaderRow(row); LayoutChanged(); }, row => LayoutChanged());
            SelectedRows = new SelectedRowList(row => SelectionChanged(), row => SelectionChanged());
            RowSelectorPane = new RowSelectorPane(this);
            FixedColumnSplitter = new FixedColumnSplitter(this);
            SideMargin = new SideMargin(this);
            DataRowTemplateStyles = new VisualGridElementStyleList(Invalidate);
            GridContextMenu = new ContextMenuStrip();

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            vScroll.Dock = DockStyle.Right;
            hScroll.Dock = DockStyle.Bottom;
            vScroll.ValueChanged += (s, e) => Invalidate();
            hScroll.ValueChanged += (s, e) => { EndCellEdit(true); Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
        }

        #region Events

        public event EventHandler CurrentRowChanged;

        public event EventHandler SelectedRowsChanged;

        public event EventHandler DataRowsChanged;

        public event EventHandler Sorted;

        public event InitializingDetailGridEventHandler InitializingDetailGrid;

        public event AddingDataRowEventHandler AddingDataRow;

        #endregion

        #region Rows, columns and data

        public ColumnList Columns
        {
            get { return master.Columns; }
        }

        public DataRowList DataRows
        {
            get { return master.DataRows; }
        }

        // Rows at the top of the grid that stay in place while the rest scrolls.
        public RowList FixedHeaderRows { get; }

        // Header rows that scroll with the data rows.
        public RowList HeaderRows
        {
            get { return master.HeaderRows; }
        }

        public SelectedRowList SelectedRows { get; }

        public SortedColumnList SortedColumns
        {
            get { return master.SortedColumns; }
        }

        public GroupList GroupTemplates
        {
            get { return master.GroupTemplates; }
        }

        // The groups the rows are in, built by UpdateGrouping and whenever the rows change.
        public GroupList Groups
        {
            get { return master.Groups; }
        }

        public DetailGridList DetailGridTemplates
        {
            get { return master.DetailGridTemplates; }
        }

        // The row the data rows are made from: the rows get its look, and its handlers and those of
        // its cells are raised for them too.
        public DataRow DataRowTemplate
        {
            get { return master.DataRowTemplate; }
            set
            {
                master.DataRowTemplate = value;
                LayoutChanged();
            }
        }

        public VisualGridElementStyleList DataRowTemplateStyles { get; }

        // A DataTable, DataView, DataSet (with DataMember) or list; setting it binds the grid again.
        public object DataSource
        {
            get { return master.DataSource; }
            set
            {
                EndCellEdit(false);
                master.DataSource = value;
                WatchBindingManager();
            }
        }

        public string DataMember
        {
            get { return master.DataMember; }
            set
            {
                master.DataMember = value;
                WatchBindingManager();
            }
        }

        // The data rows in the order they are shown; with recursive, each followed by the rows of
        // its detail grids.
        public ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            return new ReadOnlyDataRowList(master.GetSortedRows(recursive));
        }

        public void UpdateGrouping()
        {
            master.RefreshGrouping();
        }

        public void UpdateDetailGrids()
        {
            master.RebuildDetailGrids();
        }

        // Takes away the data source, the columns, the rows and the header rows.
        public void Clear()
        {
            EndCellEdit(false);
            SelectedRows.Clear();
            SetCurrentRow(null, false);
            master.ClearAll();
            WatchBindingManager();
            FixedHeaderRows.Clear();
            LayoutChanged();
        }

        #endregion

        #region Look

        public RowSelectorPane RowSelectorPane { get; }

        public FixedColumnSplitter FixedColumnSplitter { get; }

        public SideMargin SideMargin { get; }

        public VisualGridElementStyle ErrorVisualStyle { get; } = new VisualGridElementStyle();

        public VisualGridElementStyle SelectionVisualStyle { get; } = new VisualGridElementStyle();

        public VisualGridElementStyle InactiveSelectionVisualStyle { get; } = new VisualGridElementStyle();

        public Xceed.Grid.Reporting.ReportStyle ReportStyle { get; } = new Xceed.Grid.Reporting.ReportStyle();

        public ContextMenuStrip GridContextMenu { get; }

        public Xceed.UI.UIStyle UIStyle { get; set; }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public GridScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; LayoutChanged(); }
        }

        public Color SelectionBackColor { get; set; } = SystemColors.Highlight;

        public Color SelectionForeColor { get; set; } = SystemColors.HighlightText;

        public Color GridLineColor { get; set; } = SystemColors.ControlLight;

        public Color GridLineBackColor { get; set; } = SystemColors.Window;

        public DashStyle GridLineStyle { get; set; } = DashStyle.Solid;

        public Color TreeLineColor { get; set; } = Color.Gray;

        // The background of the current cell of a selected row.
        public Color CellSelectionBackColor { get; set; } = Color.Empty;

        public Xceed.Grid.Display.SeparatorStyle FixedHeaderRowSeparatorStyle { get; set; }

        // The line drawn under the fixed header rows.
        public Color FixedHeaderRowSeparatorColor { get; set; } = SystemColors.ControlDark;

        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public bool ShowFocusRectangle { get; set; } = true;

        #endregion

        #region Behaviour

        public bool ReadOnly { get; set; }

        public bool AllowCellNavigation
        {
            get { return master.AllowCellNavigation; }
            set { master.AllowCellNavigation = value; }
        }

        public SelectionMode SelectionMode { get; set; } = SelectionMode.MultiExtended;

        // False: clicking a row makes it current without selecting it.
        public new bool CanSelect { get; set; } = true;

        // A click on a cell starts editing it, instead of a click on the current cell.
        public bool SingleClickEdit { get; set; }

        public CellEditorDisplayConditions CellEditorDisplayConditions { get; set; }

        #endregion

        #region Current row and selection

        // The row the user is on: a data row of the grid or of one of its detail grids.
        public DataRow CurrentRow
        {
            get { return currentRow; }
            set { SetCurrentRow(value, true); }
        }

        // The first row shown below the fixed header rows; setting it scrolls the grid.
        public Row FirstVisibleRow
        {
            get
            {
                EnsureLayout();
                int index = vScroll.Visible ? vScroll.Value : 0;
                return index >= 0 && index < bodyLines.Count ? bodyLines[index].Row : null;
            }
            set
            {
                EnsureLayout();
                int index = bodyLines.FindIndex(l => l.Row == value);
                if (index >= 0 && vScroll.Visible)
                {
                    vScroll.Value = Math.Min(index, Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1));
                }
            }
        }

        private void SetCurrentRow(DataRow row, bool select)
        {
            if (row == currentRow)
            {
                return;
            }

            EndCellEdit(true);
            if (currentRow is DataRow previous && (previous.IsNew || previous.IsBeingEdited) && previous.ParentGrid != null)
            {
                previous.EndEdit();
            }

            currentRow = row;
            currentCell = null;
            // A bound grid's binding manager follows the current row, so controls bound to the same
            // source show its record (before the selection is told: its handlers read the manager's current record);
            // a manager whose position is past the list's end has yet to hear of its record's removal, and moves itself.
            if (row is DataRow dataRow && dataRow.ParentGrid == master && dataRow.SourceObject != null && master.List != null)
            {
                try
                {
                    var manager = BindingContext?[master.DataSource, master.DataMember];
                    // the record itself, not one equal to it (a case note equals another of its day and type)
                    int position = master.List.Cast<object>().ToList().FindIndex(item => ReferenceEquals(DetailGrid.KeyOf(item), DetailGrid.KeyOf(dataRow.SourceObject)));
                    if (manager != null && position >= 0 && position < manager.Count && manager.Position != position && manager.Position < manager.Count)
                    {
                        manager.Position = position;
                    }
                }
                catch (ArgumentException)
                {
                    // A source the binding context cannot manage has no position to follow.
                }
            }

            if (row != null && select && CanSelect && SelectionMode != SelectionMode.None)
            {
                BeginSelectionUpdate();
                SelectedRows.Clear();
                SelectedRows.Add(row);
                EndSelectionUpdate();
            }

            if (row != null)
            {
                BringIntoView(row);
            }
            Invalidate();
            CurrentRowChanged?.Invoke(this, EventArgs.Empty);
        }

        private void BeginSelectionUpdate()
        {
            selectionEvents++;
        }

        private void EndSelectionUpdate()
        {
            selectionEvents--;
            if (selectionEvents == 0 && selectionChanged)
            {
                selectionChanged = false;
                SelectedRowsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SelectionChanged()
        {
            Invalidate();
            if (selectionEvents > 0)
            {
                selectionChanged = true;
            }
            else
            {
                SelectedRowsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void RowRemoved(Row row)
        {
            if (editing != null && editing.Cell.ParentRow == row)
            {
                EndCellEdit(false);
            }
            if (SelectedRows.Contains(row))
            {
                SelectedRows.Remove(row);
            }
            if (currentRow == row)
            {
                currentRow = null;
                currentCell = null;
                CurrentRowChanged?.Invoke(this, EventArgs.Empty);
            }
            if (selectionAnchor == row)
            {
                selectionAnchor = null;
            }
        }

        internal void BringIntoView(Row row)
        {
            EnsureLayout();
            int index = bodyLines.FindIndex(l => l.Row == row);
            if (index < 0 || !vScroll.Visible)
            {
                return;
            }
            int shown = VisibleBodyLineCount();
            if (index < vScroll.Value)
            {
                vScroll.Value = index;
            }
            else if (index >= vScroll.Value + shown)
            {
                vScroll.Value = Math.Max(0, Math.Min(index - shown + 1, vScroll.Maximum - vScroll.LargeChange + 1));
            }
        }

        #endregion

        #region Notifications from the grid levels

        internal void OnDataRowsChanged()
        {
            LayoutChanged();
            if (currentRow == null && initCount == 0)
            {
                var first = master.GetSortedRows(false).FirstOrDefault();
                if (first != null)
                {
                    SetCurrentRow(first, true);
                }
            }
            DataRowsChanged?.Invoke(this, EventArgs.Empty);
        }

        // The binding manager of the grid's source: as it follows the current row, the current row
        // follows its position (a record the code moves to, a record it adds).
        private void WatchBindingManager()
        {
            CurrencyManager manager = null;
            if (master.List != null && BindingContext != null)
            {
                try
                {
                    manager = BindingContext[master.DataSource, master.DataMember] as CurrencyManager;
                }
                catch (ArgumentException)
                {
                    // A source the binding context cannot manage has no position to follow.
                }
            }
            if (manager == bindingManager)
            {
                return;
            }
            if (bindingManager != null)
            {
                bindingManager.PositionChanged -= BindingPositionChanged;
            }
            bindingManager = manager;
            if (bindingManager != null)
            {
                bindingManager.PositionChanged += BindingPositionChanged;
            }
        }

        private void BindingPositionChanged(object sender, EventArgs e)
        {
            int position = bindingManager.Position;
            var row = position >= 0 && position < bindingManager.Count ? master.RowOf(bindingManager.Current) : null;
            if (row != null)
            {
                SetCurrentRow(row, true);
            }
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            WatchBindingManager();
        }

        internal void OnSorted()
        {
            LayoutChanged();
            Sorted?.Invoke(this, EventArgs.Empty);
        }

        internal void OnInitializingDetailGrid(DetailGrid grid)
        {
            InitializingDetailGrid?.Invoke(this, new InitializingDetailGridEventArgs(grid));
        }

        internal void OnAddingDataRow()
        {
            AddingDataRow?.Invoke(this, new AddingDataRowEventArgs());
        }

        internal void LayoutChanged()
        {
            layoutPending = true;
            Invalidate();
        }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
            initCount++;
        }

        internal bool IsInitializing
        {
            get { return initCount > 0; }
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0)
            {
                master.DetailTemplatesChanged();
                master.RefreshGrouping();
                if (currentRow == null)
                {
                    var first = master.GetSortedRows(false).FirstOrDefault();
                    if (first != null)
                    {
                        SetCurrentRow(first, true);
                    }
                }
                LayoutChanged();
            }
        }

        #endregion

        #region Layout

        // One line of the grid: a row, the grid level whose columns it uses, and its indent (one
        // step a detail grid level).
        internal sealed class DisplayLine
        {
            public Row Row;
            public DetailGrid Level;
            public int Indent;
            // A data row's place among the shown data rows of its level (for alternating looks).
            public int Ordinal;
        }

        private readonly Dictionary<DetailGrid, int> ordinals = new Dictionary<DetailGrid, int>();

        internal int ClientWidth
        {
            get { return ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0); }
        }

        internal int ClientHeight
        {
            get { return ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0); }
        }

        internal int LeftOfColumns
        {
            get { return (SideMargin.Visible ? SideMargin.Width : 0) + (RowSelectorPane.Visible ? RowSelectorPane.Width : 0); }
        }

        internal const int IndentWidth = 16;

        // The visible columns of a level in the order shown.
        internal static List<Column> ShownColumns(DetailGrid level)
        {
            return level.Columns.InDisplayOrder().Where(c => c.Visible).ToList();
        }

        private void EnsureLayout()
        {
            if (!layoutPending)
            {
                return;
            }
            layoutPending = false;

            fixedLines.Clear();
            foreach (Row row in FixedHeaderRows)
            {
                if (row.Visible)
                {
                    fixedLines.Add(new DisplayLine { Row = row, Level = master, Indent = 0 });
                }
            }

            bodyLines.Clear();
            ordinals.Clear();
            foreach (Row row in master.HeaderRows)
            {
                if (row.Visible)
                {
                    bodyLines.Add(new DisplayLine { Row = row, Level = master, Indent = 0 });
                }
            }
            AddLevelBody(master, 0);

            int fixedHeight = fixedLines.Sum(l => l.Row.Height);
            int widest = LeftOfColumns + (master.DetailGridTemplates.Count > 0 ? IndentWidth : 0) + ShownColumns(master).Sum(c => c.Width);
            bool showH = scrollBars == GridScrollBars.Both && widest > ClientSize.Width;
            int available = ClientSize.Height - (showH ? hScroll.Height : 0) - fixedHeight;
            int bodyHeight = bodyLines.Sum(l => l.Row.Height);
            bool showV = scrollBars != GridScrollBars.None && bodyHeight > available;
            // each bar is shown or hidden once: a change lays the grid out again, so toggling one here repaints for ever
            vScroll.Visible = showV;
            showH = showH || (scrollBars == GridScrollBars.Both && widest > ClientWidth);
            available = ClientSize.Height - (showH ? hScroll.Height : 0) - fixedHeight;
            hScroll.Visible = showH;
            if (showH)
            {
                hScroll.Minimum = 0;
                hScroll.Maximum = Math.Max(0, widest);
                hScroll.LargeChange = Math.Max(1, ClientWidth);
                hScroll.SmallChange = 20;
                if (hScroll.Value > Math.Max(0, widest - ClientWidth))
                {
                    hScroll.Value = Math.Max(0, widest - ClientWidth);
                }
            }
            else
            {
                hScroll.Value = 0;
            }

            if (showV)
            {
                int rowHeight = Math.Max(1, bodyLines.Count > 0 ? bodyLines.Max(l => l.Row.Height) : 1);
                int page = Math.Max(1, available / rowHeight);
                vScroll.Minimum = 0;
                vScroll.LargeChange = page;
                vScroll.SmallChange = 1;
                vScroll.Maximum = Math.Max(0, bodyLines.Count - 1);
                if (vScroll.Value > Math.Max(0, bodyLines.Count - page))
                {
                    vScroll.Value = Math.Max(0, bodyLines.Count - page);
                }
            }
            else
            {
                vScroll.Value = 0;
            }
        }

        private void AddLevelBody(DetailGrid level, int indent)
        {
            if (level.Groups.Count > 0)
            {
                foreach (Group group in level.Groups)
                {
                    AddGroup(level, group, indent);
                }
            }
            else
            {
                foreach (var row in level.SortRows(level.DataRows.ToArray()))
                {
                    AddDataRow(level, row, indent);
                }
            }
        }

        private void AddGroup(DetailGrid level, Group group, int indent)
        {
            foreach (Row header in group.HeaderRows)
            {
                if (header.Visible && (!group.Collapsed || header is GroupManagerRow))
                {
                    bodyLines.Add(new DisplayLine { Row = header, Level = level, Indent = indent });
                }
            }
            if (group.Collapsed)
            {
                return;
            }
            foreach (var sub in group.SubGroups)
            {
                AddGroup(level, sub, indent + 1);
            }
            foreach (var row in group.Rows)
            {
                AddDataRow(level, row, indent);
            }
        }

        private void AddDataRow(DetailGrid level, DataRow row, int indent)
        {
            if (!row.Visible)
            {
                return;
            }
            ordinals.TryGetValue(level, out int ordinal);
            ordinals[level] = ordinal + 1;
            bodyLines.Add(new DisplayLine { Row = row, Level = level, Indent = indent, Ordinal = ordinal });
            foreach (DetailGrid detail in row.DetailGrids)
            {
                if (detail.Collapsed)
                {
                    continue;
                }
                foreach (Row header in detail.HeaderRows)
                {
                    if (header.Visible)
                    {
                        bodyLines.Add(new DisplayLine { Row = header, Level = detail, Indent = indent + 1 });
                    }
                }
                AddLevelBody(detail, indent + 1);
            }
        }

        private int VisibleBodyLineCount()
        {
            int available = ClientHeight - fixedLines.Sum(l => l.Row.Height);
            int count = 0;
            int y = 0;
            for (int i = vScroll.Visible ? vScroll.Value : 0; i < bodyLines.Count; i++)
            {
                y += bodyLines[i].Row.Height;
                if (y > available)
                {
                    break;
                }
                count++;
            }
            return Math.Max(1, count);
        }

        // The lines on screen with their areas, fixed lines first.
        internal IEnumerable<KeyValuePair<DisplayLine, Rectangle>> ShownLines()
        {
            EnsureLayout();
            int y = 0;
            int width = ClientWidth;
            foreach (var line in fixedLines)
            {
                yield return new KeyValuePair<DisplayLine, Rectangle>(line, new Rectangle(0, y, width, line.Row.Height));
                y += line.Row.Height;
            }
            int bottom = ClientHeight;
            for (int i = vScroll.Visible ? vScroll.Value : 0; i < bodyLines.Count && y < bottom; i++)
            {
                var line = bodyLines[i];
                yield return new KeyValuePair<DisplayLine, Rectangle>(line, new Rectangle(0, y, width, line.Row.Height));
                y += line.Row.Height;
            }
        }

        internal int HorizontalOffset
        {
            get { return hScroll.Visible ? hScroll.Value : 0; }
        }

        // Where a line's first column starts: after the row selectors, the indent of its level, and
        // the box that opens detail grids when its level has them.
        internal int ColumnsStart(DisplayLine line)
        {
            int steps = line.Indent + (line.Level.DetailGridTemplates.Count > 0 ? 1 : 0);
            return LeftOfColumns + steps * IndentWidth - HorizontalOffset;
        }

        // The area of each shown column of a line, in client coordinates.
        internal IEnumerable<KeyValuePair<Column, Rectangle>> ColumnAreas(DisplayLine line, Rectangle lineArea)
        {
            int x = ColumnsStart(line);
            foreach (var column in ShownColumns(line.Level))
            {
                yield return new KeyValuePair<Column, Rectangle>(column, new Rectangle(x, lineArea.Y, column.Width, lineArea.Height));
                x += column.Width;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            layoutPending = true;
            base.OnLayout(levent);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutChanged();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EnsureLayout();
            var graphics = e.Graphics;
            graphics.Clear(BackColor);
            graphics.TextRenderingHint = TextRenderingHint;
            foreach (var pair in ShownLines().ToList())
            {
                var line = pair.Key;
                line.Row.DisplayRectangle = pair.Value;
                painter.PaintLine(graphics, line, pair.Value);
            }
            int fixedBottom = fixedLines.Sum(l => l.Row.Height);
            if (fixedBottom > 0)
            {
                using (var pen = new Pen(FixedHeaderRowSeparatorColor))
                {
                    graphics.DrawLine(pen, 0, fixedBottom - 1, ClientWidth, fixedBottom - 1);
                }
            }
            if (vScroll.Visible && hScroll.Visible)
            {
                graphics.FillRectangle(SystemBrushes.Control, vScroll.Left, hScroll.Top, vScroll.Width, hScroll.Height);
            }
            if (borderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            else if (borderStyle == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(graphics, ClientRectangle, Border3DStyle.Sunken);
            }
            if (Focused && ShowFocusRectangle && currentRow != null && currentRow.DisplayRectangle.Height > 0 && editing == null)
            {
                var area = currentRow.DisplayRectangle;
                ControlPaint.DrawFocusRectangle(graphics, new Rectangle(LeftOfColumns, area.Y, Math.Max(1, ClientWidth - LeftOfColumns), area.Height));
            }
        }

        internal DataRow CurrentRowInternal
        {
            get { return currentRow; }
        }

        internal Cell CurrentCellInternal
        {
            get { return currentCell; }
        }

        #endregion

        #region Mouse and keyboard

        private bool HitTest(Point point, out DisplayLine line, out Rectangle lineArea, out Column column, out Rectangle cellArea)
        {
            line = null;
            column = null;
            lineArea = Rectangle.Empty;
            cellArea = Rectangle.Empty;
            foreach (var pair in ShownLines())
            {
                if (pair.Value.Contains(point))
                {
                    line = pair.Key;
                    lineArea = pair.Value;
                    foreach (var area in ColumnAreas(line, lineArea))
                    {
                        if (area.Value.Contains(point))
                        {
                            column = area.Key;
                            cellArea = area.Value;
                            break;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        private static Cell CellOf(Row row, Column column)
        {
            return column != null && row is CellRow cellRow ? cellRow.Cells[column] : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (!HitTest(e.Location, out var line, out var lineArea, out var column, out var cellArea))
            {
                EndCellEdit(true);
                return;
            }

            var row = line.Row;
            if (e.Button != MouseButtons.Left)
            {
                if (e.Button == MouseButtons.Right && row is DataRow && !SelectedRows.Contains(row))
                {
                    SetCurrentRow((DataRow)row, true);
                }
                return;
            }

            // The box left of a data row with detail grids opens or closes them.
            int start = ColumnsStart(line);
            if (row is DataRow expandable && expandable.DetailGrids.Count > 0 && e.X < start && e.X >= start - IndentWidth)
            {
                bool open = expandable.DetailGrids.Cast<DetailGrid>().Any(d => d.Collapsed);
                foreach (DetailGrid detail in expandable.DetailGrids)
                {
                    if (open)
                    {
                        detail.Expand();
                    }
                    else
                    {
                        detail.Collapse();
                    }
                }
                return;
            }

            if (row is GroupManagerRow && row.ParentGroup != null)
            {
                EndCellEdit(true);
                row.ParentGroup.Toggle();
                return;
            }

            if (row is ColumnManagerRow manager)
            {
                EndCellEdit(true);
                if (column != null && manager.AllowSort)
                {
                    SortByColumn(line.Level, column);
                }
                return;
            }

            if (!(row is DataRow dataRow))
            {
                return;
            }

            var cell = CellOf(row, column);
            bool wasCurrentCell = cell != null && cell == currentCell && currentRow == row;
            SelectWithMouse(dataRow);
            if (cell != null && line.Level.AllowCellNavigation && row.AllowCellNavigation)
            {
                currentCell = cell;
            }
            Invalidate();

            if (cell != null && (SingleClickEdit || wasCurrentCell || cell.ParentColumn?.CellEditor is CheckBox))
            {
                BeginCellEdit(cell, cellArea);
            }
        }

        private void SelectWithMouse(DataRow row)
        {
            bool control = (ModifierKeys & Keys.Control) == Keys.Control;
            bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
            if (SelectionMode == SelectionMode.MultiSimple || (SelectionMode == SelectionMode.MultiExtended && control))
            {
                SetCurrentRow(row, false);
                BeginSelectionUpdate();
                if (SelectedRows.Contains(row))
                {
                    SelectedRows.Remove(row);
                }
                else
                {
                    SelectedRows.Add(row);
                }
                EndSelectionUpdate();
                selectionAnchor = row;
            }
            else if (SelectionMode == SelectionMode.MultiExtended && shift && selectionAnchor != null)
            {
                SetCurrentRow(row, false);
                var lines = bodyLines.Select(l => l.Row).OfType<DataRow>().ToList();
                int from = lines.IndexOf((DataRow)selectionAnchor);
                int to = lines.IndexOf(row);
                if (from >= 0 && to >= 0)
                {
                    BeginSelectionUpdate();
                    SelectedRows.Clear();
                    for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
                    {
                        SelectedRows.Add(lines[i]);
                    }
                    EndSelectionUpdate();
                }
            }
            else
            {
                if (currentRow == row)
                {
                    if (SelectionMode != SelectionMode.None && (SelectedRows.Count != 1 || !SelectedRows.Contains(row)))
                    {
                        BeginSelectionUpdate();
                        SelectedRows.Clear();
                        SelectedRows.Add(row);
                        EndSelectionUpdate();
                    }
                }
                else
                {
                    SetCurrentRow(row, true);
                }
                selectionAnchor = row;
            }
        }

        // A click on a column's title sorts the level by that column alone, ascending first and
        // descending on the next click.
        private void SortByColumn(DetailGrid level, Column column)
        {
            var direction = column.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            foreach (Column other in level.SortedColumns.ToArray())
            {
                if (other != column && (level.GroupTemplates.Count == 0 || !level.GroupTemplates.Cast<Group>().Any(g => string.Equals(g.GroupBy, other.FieldName, StringComparison.OrdinalIgnoreCase))))
                {
                    other.SetSortDirection(SortDirection.None);
                    level.SortedColumns.Remove(other);
                }
            }
            column.SetSortDirection(direction);
            level.SortedColumns.Set(column, direction);
            level.SortChanged();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out var line, out _, out var column, out _))
            {
                CellOf(line.Row, column)?.RaiseClick();
                line.Row.RaiseClick();
            }
            else if (e.Button == MouseButtons.Right && GridContextMenu.Items.Count > 0)
            {
                GridContextMenu.Show(this, e.Location);
            }
        }

        // The cell under the mouse takes a double-click, else its row, else the grid control (its
        // DoubleClick); its MouseDoubleClick is raised as a control's.
        protected override void OnDoubleClick(EventArgs e)
        {
            if (!(e is MouseEventArgs mouse && mouse.Button == MouseButtons.Left && HitTest(mouse.Location, out var line, out _, out var column, out _)
                && (CellOf(line.Row, column)?.TakesDoubleClick == true || line.Row.TakesDoubleClick)))
            {
                base.OnDoubleClick(e);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out var line, out _, out var column, out _))
            {
                var cell = CellOf(line.Row, column);
                if (cell?.TakesDoubleClick == true)
                {
                    cell.RaiseDoubleClick();
                }
                else
                {
                    line.Row.RaiseDoubleClick();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cell cell = null;
            if (HitTest(e.Location, out var line, out _, out var column, out _))
            {
                cell = CellOf(line.Row, column);
            }
            if (cell != hotCell)
            {
                hotCell?.RaiseMouseLeave();
                hotCell = cell;
                hotCell?.RaiseMouseEnter();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotCell?.RaiseMouseLeave();
            hotCell = null;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (vScroll.Visible)
            {
                int step = e.Delta > 0 ? -3 : 3;
                int max = Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1);
                vScroll.Value = Math.Max(0, Math.Min(max, vScroll.Value + step));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }

            EnsureLayout();
            var rows = bodyLines.Where(l => l.Row is DataRow).Select(l => (DataRow)l.Row).ToList();
            int index = currentRow is DataRow current ? rows.IndexOf(current) : -1;
            int target = index;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    target = index - 1;
                    break;
                case Keys.Down:
                    target = index + 1;
                    break;
                case Keys.PageUp:
                    target = index - VisibleBodyLineCount();
                    break;
                case Keys.PageDown:
                    target = index + VisibleBodyLineCount();
                    break;
                case Keys.Home:
                    target = 0;
                    break;
                case Keys.End:
                    target = rows.Count - 1;
                    break;
                case Keys.F2:
                case Keys.Enter:
                    if (currentRow is CellRow cellRow)
                    {
                        var cell = currentCell ?? cellRow.Cells.Cast<Cell>().FirstOrDefault(c => c.ParentColumn != null && c.ParentColumn.Visible);
                        if (cell != null)
                        {
                            BeginCellEdit(cell, CellArea(cell));
                        }
                    }
                    e.Handled = true;
                    return;
                default:
                    return;
            }

            if (rows.Count > 0)
            {
                target = Math.Max(0, Math.Min(rows.Count - 1, target));
                SetCurrentRow(rows[target], true);
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Typing in a cell starts editing it with the typed character.
            if (!e.Handled && !char.IsControl(e.KeyChar) && currentCell != null && editing == null)
            {
                BeginCellEdit(currentCell, CellArea(currentCell));
                if (editing != null && editing.Editor is TextBox box)
                {
                    box.Text = e.KeyChar.ToString();
                    box.SelectionStart = box.Text.Length;
                    e.Handled = true;
                }
            }
        }

        private Rectangle CellArea(Cell cell)
        {
            foreach (var pair in ShownLines())
            {
                if (pair.Key.Row == cell.ParentRow)
                {
                    foreach (var area in ColumnAreas(pair.Key, pair.Value))
                    {
                        if (area.Key == cell.ParentColumn)
                        {
                            return area.Value;
                        }
                    }
                }
            }
            return Rectangle.Empty;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region Editing

        // A cell being edited: the control shown over it and how its value is read back.
        private sealed class CellEditing
        {
            public Cell Cell;
            public Control Editor;
            public bool OwnsEditor;
            public Func<object> ReadValue;
        }

        private bool IsReadOnly(Cell cell)
        {
            var row = cell.ParentRow as DataRow;
            return (row?.OwnReadOnly ?? ReadOnly) || cell.ReadOnly || row == null || (cell.ParentColumn?.ReadOnly ?? true)
                || (cell.ParentColumn is DataBoundColumn bound && bound.Property != null && bound.Property.IsReadOnly);
        }

        private void BeginCellEdit(Cell cell, Rectangle area)
        {
            EndCellEdit(true);
            if (cell == null || area.IsEmpty || IsReadOnly(cell))
            {
                return;
            }

            var column = cell.ParentColumn;
            var edit = new CellEditing { Cell = cell };
            object value = cell.Value;

            if (column.CellEditor is ComboBox combo)
            {
                edit.Editor = combo;
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                edit.ReadValue = () => string.IsNullOrEmpty(combo.ValueMember) ? combo.SelectedItem : (combo.SelectedValue ?? DBNull.Value);
                PlaceEditor(combo, area);
                try
                {
                    if (string.IsNullOrEmpty(combo.ValueMember))
                    {
                        combo.SelectedItem = value;
                    }
                    else if (value != null && value != DBNull.Value)
                    {
                        combo.SelectedValue = value;
                    }
                    else
                    {
                        combo.SelectedIndex = -1;
                    }
                }
                catch (ArgumentException)
                {
                    combo.SelectedIndex = -1;
                }
            }
            else if (column.CellEditor is CheckBox check)
            {
                edit.Editor = check;
                check.Checked = !Xceed.Grid.Editors.GridCheckBox.IsTrue(value);
                check.BackColor = BackColor;
                edit.ReadValue = () => check.Checked;
                PlaceEditor(check, area);
                editing = edit;
                // A click on a check box cell flips it.
                EndCellEdit(true);
                return;
            }
            else if (column.CellEditor != null)
            {
                edit.Editor = column.CellEditor;
                edit.ReadValue = () => column.CellEditor.Text;
                column.CellEditor.Text = Convert.ToString(value);
                PlaceEditor(column.CellEditor, area);
            }
            else if (column.CellEditorManager != null)
            {
                edit.Editor = column.CellEditorManager.CreateEditor();
                edit.OwnsEditor = true;
                column.CellEditorManager.SetEditorValue(edit.Editor, value);
                edit.ReadValue = () => column.CellEditorManager.GetEditorValue(edit.Editor);
                PlaceEditor(edit.Editor, area);
            }
            else
            {
                var box = new TextBox { BorderStyle = BorderStyle.None, Font = Font };
                box.Text = value == null || value == DBNull.Value ? string.Empty
                    : (value is IFormattable f && column.FormatSpecifier != null ? f.ToString(column.FormatSpecifier, column.FormatProvider) : Convert.ToString(value));
                edit.Editor = box;
                edit.OwnsEditor = true;
                edit.ReadValue = () => column.ParseText(box.Text);
                PlaceEditor(box, area);
                box.SelectAll();
            }

            editing = edit;
            edit.Editor.KeyDown += EditorKeyDown;
            edit.Editor.Leave += EditorLeave;
            edit.Editor.Focus();
            Invalidate();
        }

        private void PlaceEditor(Control editor, Rectangle area)
        {
            editor.Bounds = new Rectangle(area.X + 1, area.Y + 1, Math.Max(1, area.Width - 2), Math.Max(1, area.Height - 2));
            if (editor.Parent != this)
            {
                Controls.Add(editor);
            }
            editor.Visible = true;
            editor.BringToFront();
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                EndCellEdit(true);
                Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndCellEdit(false);
                Focus();
                e.Handled = true;
            }
        }

        private void EditorLeave(object sender, EventArgs e)
        {
            // Ended after the focus has moved, so a click elsewhere in the grid is seen first.
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => EndCellEdit(true)));
            }
            else
            {
                EndCellEdit(true);
            }
        }

        // Ends the edit; with commit, the editor's value goes into the cell (and so to the record).
        // A value the column's type cannot take leaves the cell as it was.
        private void EndCellEdit(bool commit)
        {
            var edit = editing;
            if (edit == null)
            {
                return;
            }
            editing = null;
            edit.Editor.KeyDown -= EditorKeyDown;
            edit.Editor.Leave -= EditorLeave;

            if (commit)
            {
                try
                {
                    edit.Cell.Value = edit.ReadValue();
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }
                catch (OverflowException)
                {
                }
            }

            edit.Editor.Visible = false;
            Controls.Remove(edit.Editor);
            if (edit.OwnsEditor)
            {
                edit.Editor.Dispose();
            }
            Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GridContextMenu.Dispose();
                if (bindingManager != null)
                {
                    bindingManager.PositionChanged -= BindingPositionChanged;
                }
            }
            base.Dispose(disposing);
        }
    }
}
