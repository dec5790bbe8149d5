// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// one level of a grid, the grid itself or a detail grid under a data row. It keeps the level's
// columns, data rows and header rows, binds them to a data source (a DataTable, DataView, DataSet
// with a DataMember, or a list), writes edits back to it, sorts and groups the rows and makes the
// detail grids of each row from the detail grid templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public class DetailGrid
    {
        private readonly GridControl control;
        private object dataSource;
        private string dataMember = string.Empty;
        private IList list;
        private IBindingList bindingList;
        private System.Data.DataTable editedTable;
        private int writing;
        private DataRow dataRowTemplate;
        private bool collapsed;

        // A detail grid template, or (from the grid) one of its rows' detail grids.
        public DetailGrid()
        {
            Columns = new ColumnList(this);
            DataRows = new DataRowList(this);
            HeaderRows = new RowList(row => { PrepareHeaderRow(row); LayoutChanged(); }, row => LayoutChanged());
            SortedColumns = new SortedColumnList(this);
            GroupTemplates = new GroupList(() => RefreshGrouping());
            Groups = new GroupList(null);
            DetailGridTemplates = new DetailGridList(this);
            DataRowTemplate = new DataRow();
        }

        // The grid's own level.
        internal DetailGrid(GridControl control) : this()
        {
            this.control = control;
        }

        public ColumnList Columns { get; }

        public DataRowList DataRows { get; }

        // The rows shown above the level's data rows (a column manager row).
        public RowList HeaderRows { get; }

        internal SortedColumnList SortedColumns { get; }

        internal GroupList GroupTemplates { get; }

        internal GroupList Groups { get; }

        internal DetailGridList DetailGridTemplates { get; }

        // The data row the detail grid belongs to; null for the grid itself and for a template.
        public DataRow ParentDataRow { get; internal set; }

        // The template this detail grid was made from.
        internal DetailGrid SourceTemplate { get; set; }

        public bool AllowCellNavigation { get; set; } = true;

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                LayoutChanged();
            }
        }

        public void Collapse()
        {
            Collapsed = true;
        }

        public void Expand()
        {
            Collapsed = false;
        }

        internal GridControl GridControl
        {
            get { return control ?? ParentDataRow?.GridControl; }
        }

        internal bool IsMaster
        {
            get { return control != null; }
        }

        internal DataRow DataRowTemplate
        {
            get { return dataRowTemplate; }
            set
            {
                dataRowTemplate = value ?? new DataRow();
                dataRowTemplate.ParentGrid = this;
                dataRowTemplate.Cells.ClearCells();
                foreach (Column column in Columns)
                {
                    dataRowTemplate.Cells.AddCell(new DataCell(column));
                }
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Bind();
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set
            {
                dataMember = value ?? string.Empty;
                if (dataSource != null)
                {
                    Bind();
                }
            }
        }

        // The list the rows come from, once bound.
        internal IList List
        {
            get { return list; }
        }

        internal void LayoutChanged()
        {
            GridControl?.LayoutChanged();
        }

        #region Columns

        internal void ColumnAdded(Column column)
        {
            // A data-bound column added to a bound level takes its field at once.
            if (column is DataBoundColumn added && added.Property == null && list != null && column.FieldName != null)
            {
                var property = DataSources.GetItemProperties(list).Find(column.FieldName, true);
                if (property != null)
                {
                    added.Property = property;
                    added.DataType = property.PropertyType;
                }
            }

            dataRowTemplate.Cells.AddCell(new DataCell(column));
            foreach (DataRow row in DataRows)
            {
                var cell = new DataCell(column) { Template = dataRowTemplate.Cells[column] };
                row.Cells.AddCell(cell);
                if (row.SourceObject != null && column is DataBoundColumn bound && bound.Property != null)
                {
                    cell.LoadValue(bound.Property.GetValue(row.SourceObject));
                }
            }
            foreach (Row header in AllHeaderRows())
            {
                if (header is ColumnManagerRow manager)
                {
                    manager.Cells.AddCell(new ColumnManagerCell(column));
                }
            }
            if (column.SortDirection != SortDirection.None)
            {
                SortedColumns.Set(column, column.SortDirection);
            }
            LayoutChanged();
        }

        internal void ColumnRemoved(Column column)
        {
            foreach (DataRow row in DataRows.ToArray().Concat(new[] { dataRowTemplate }))
            {
                var cell = row.Cells[column];
                if (cell != null)
                {
                    row.Cells.RemoveCell(cell);
                }
            }
            foreach (Row header in AllHeaderRows())
            {
                if (header is ColumnManagerRow manager)
                {
                    var cell = manager.Cells[column];
                    if (cell != null)
                    {
                        manager.Cells.RemoveCell(cell);
                    }
                }
            }
            SortedColumns.Remove(column);
            LayoutChanged();
        }

        // The header rows of this level, the grid's fixed header rows for the grid itself, and
        // those of its groups.
        internal IEnumerable<Row> AllHeaderRows()
        {
            foreach (Row row in HeaderRows)
            {
                yield return row;
            }
            if (control != null)
            {
                foreach (Row row in control.FixedHeaderRows)
                {
                    yield return row;
                }
            }
            foreach (var group in AllGroups(Groups.Cast<Group>()))
            {
                foreach (Row row in group.HeaderRows)
                {
                    yield return row;
                }
            }
        }

        private static IEnumerable<Group> AllGroups(IEnumerable<Group> groups)
        {
            foreach (var group in groups)
            {
                yield return group;
                foreach (var sub in AllGroups(group.SubGroups))
                {
                    yield return sub;
                }
            }
        }

        // Gives a header row the cells it shows (one title cell a column for a column manager row).
        internal void PrepareHeaderRow(Row row)
        {
            row.ParentGrid = this;
            if (row is ColumnManagerRow manager)
            {
                foreach (Cell cell in manager.Cells)
                {
                    if (cell is ColumnManagerCell title && title.ParentColumn == null && title.InitialFieldName != null)
                    {
                        title.Initialize(title.InitialFieldName);
                    }
                }
                foreach (Column column in Columns)
                {
                    if (manager.Cells[column] == null)
                    {
                        manager.Cells.AddCell(new ColumnManagerCell(column));
                    }
                }
            }
        }

        #endregion

        #region Binding

        private void Bind()
        {
            if (bindingList != null)
            {
                bindingList.ListChanged -= OnListChanged;
                bindingList = null;
            }
            if (editedTable != null)
            {
                editedTable.ColumnChanged -= OnColumnChanged;
                editedTable = null;
            }
            list = null;

            if (dataSource == null)
            {
                foreach (Column column in Columns)
                {
                    if (column is DataBoundColumn bound)
                    {
                        bound.Property = null;
                    }
                }
                ClearRows();
                GridControl?.OnDataRowsChanged();
                return;
            }

            list = DataSources.GetList(dataSource, dataMember);
            // the rows of the list bound before go first: a column the new list adds reads no value of their records
            ClearRows();
            PropertyDescriptorCollection properties = DataSources.GetItemProperties(list);
            // Where the code gave the level data-bound columns of its own, those are its columns and the
            // other fields get none (Blood Alcohol History sets its columns "not using auto-generate",
            // Fill Form adds a hidden one "so the field behind the subtype filter stays on the grid").
            bool given = Columns.Cast<Column>().Any(c => c is DataBoundColumn d && !d.Generated);
            foreach (PropertyDescriptor property in properties)
            {
                var existing = Columns[property.Name];
                // A relation of a DataView is shown through detail grids; it gets no column unless
                // the code added one. A list property of an object has its column, not shown (the
                // code counts it: Pump Dispense hides Columns[22], Current Dose Breakdown sizes
                // Columns[0..22] of SingleDose's 22 fields and 2 lists, and neither names a list's).
                bool isRelation = property.ComponentType == typeof(System.Data.DataRowView) && property.PropertyType == typeof(IBindingList);
                bool isList = property.PropertyType != typeof(string) && property.PropertyType != typeof(byte[])
                    && typeof(IEnumerable).IsAssignableFrom(property.PropertyType);
                if (existing == null && !isRelation && !given)
                {
                    var column = new DataBoundColumn(property.Name) { Property = property, DataType = property.PropertyType, Generated = true, Visible = !isList };
                    Columns.Add(column);
                }
                else if (existing is DataBoundColumn bound)
                {
                    bound.Property = property;
                    bound.DataType = property.PropertyType;
                }
            }

            bindingList = list as IBindingList;
            if (bindingList != null)
            {
                bindingList.ListChanged += OnListChanged;
            }
            editedTable = (list as System.Data.DataView)?.Table;
            if (editedTable != null)
            {
                editedTable.ColumnChanged += OnColumnChanged;
            }

            ClearRows();
            SyncRows();
        }

        // A value entered into a record whose edit has not ended (a new record, or one being
        // edited) raises no list change; its row shows the value as it is entered all the same.
        private void OnColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (writing > 0)
            {
                return;
            }
            foreach (DataRow row in DataRows)
            {
                if (row.SourceObject is System.Data.DataRowView view && view.Row == e.Row)
                {
                    LoadRow(row, view);
                    break;
                }
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (writing > 0)
            {
                return;
            }

            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < list.Count)
            {
                var item = list[e.NewIndex];
                var row = RowOf(item);
                if (row != null)
                {
                    LoadRow(row, item);
                }
                RefreshGrouping();
                return;
            }

            if ((e.ListChangedType == ListChangedType.ItemAdded && RowAdded(e.NewIndex))
                || (e.ListChangedType == ListChangedType.ItemDeleted && RowDeleted(e.NewIndex)))
            {
                return;
            }

            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                Bind();
                return;
            }

            SyncRows();
        }

        // The data rows showing records, which come first and in the list's order.
        private int BoundRowCount()
        {
            int count = 0;
            while (count < DataRows.Count && DataRows[count].SourceObject != null)
            {
                count++;
            }
            return count;
        }

        // One record added to the list: a row for it at its place. False when the rows do not
        // match the list as expected, so that they are matched again in full.
        private bool RowAdded(int index)
        {
            if (index < 0 || index >= list.Count || BoundRowCount() + 1 != list.Count)
            {
                return false;
            }
            var item = list[index];
            var row = CreateRow();
            row.SourceObject = item;
            LoadRow(row, item, false);
            DataRows.InsertRow(index, row);
            EnsureDetailGrids(row);
            RefreshGrouping();
            GridControl?.OnDataRowsChanged();
            return true;
        }

        // One record taken out of the list: its row goes.
        private bool RowDeleted(int index)
        {
            if (index < 0 || BoundRowCount() != list.Count + 1)
            {
                return false;
            }
            var row = DataRows[index];
            DataRows.RemoveRow(row);
            Detach(row);
            RefreshGrouping();
            GridControl?.OnDataRowsChanged();
            return true;
        }

        // Makes the data rows match the list: a row is kept for each item it already shows, a row
        // is made for each new item and rows whose item left the list are taken out.
        internal void SyncRows()
        {
            if (list == null)
            {
                return;
            }

            var existing = new Dictionary<object, DataRow>(ReferenceEqualityComparer.Instance);
            var unbound = new List<DataRow>();
            foreach (DataRow row in DataRows)
            {
                if (row.SourceObject != null)
                {
                    existing[KeyOf(row.SourceObject)] = row;
                }
                else
                {
                    unbound.Add(row);
                }
            }

            var rows = new List<DataRow>();
            foreach (var item in list)
            {
                bool isNew = false;
                if (existing.TryGetValue(KeyOf(item), out var row))
                {
                    existing.Remove(KeyOf(item));
                }
                else
                {
                    row = CreateRow();
                    isNew = true;
                }
                row.SourceObject = item;
                LoadRow(row, item, !isNew);
                rows.Add(row);
            }

            // New rows still being edited stay at the end.
            rows.AddRange(unbound);

            DataRows.ClearRows();
            foreach (var row in rows)
            {
                DataRows.AddRow(row);
            }

            foreach (var row in rows)
            {
                EnsureDetailGrids(row);
            }

            RefreshGrouping();
            // the grid hears of the rows that left once the rows stand as the list holds them
            foreach (var gone in existing.Values)
            {
                Detach(gone);
            }
            GridControl?.OnDataRowsChanged();
        }

        // What identifies a record: the DataRow behind a DataRowView (a view may hand out new views
        // of the same row), else the item itself.
        internal static object KeyOf(object item)
        {
            return item is System.Data.DataRowView view ? view.Row : item;
        }

        // The data row showing a record, or null.
        internal DataRow RowOf(object item)
        {
            return DataRows.Cast<DataRow>().FirstOrDefault(row => row.SourceObject != null && ReferenceEquals(KeyOf(row.SourceObject), KeyOf(item)));
        }

        private void LoadRow(DataRow row, object item, bool raise = true)
        {
            foreach (Cell cell in row.Cells)
            {
                if (cell.ParentColumn is DataBoundColumn bound && bound.Property != null)
                {
                    object value;
                    try
                    {
                        value = bound.Property.GetValue(item);
                    }
                    catch (Exception)
                    {
                        // A DataRowView of a deleted row has no values left to show.
                        value = DBNull.Value;
                    }
                    cell.LoadValue(value, raise);
                }
            }
        }

        // A row made from the data row template: one cell a column, the template's look, and the
        // handlers attached to the template and its cells.
        internal DataRow CreateRow()
        {
            var row = (DataRow)dataRowTemplate.CloneRow();
            row.ParentGrid = this;
            foreach (Column column in Columns)
            {
                var cell = new DataCell(column) { Template = dataRowTemplate.Cells[column] };
                var templateCell = dataRowTemplate.Cells[column];
                if (templateCell != null)
                {
                    cell.CopyLookFrom(templateCell);
                    cell.ReadOnly = templateCell.ReadOnly;
                }
                row.Cells.AddCell(cell);
            }
            return row;
        }

        internal DataRow AddNewRow()
        {
            GridControl?.OnAddingDataRow();
            var row = CreateRow();
            row.MarkNew();
            DataRows.AddRow(row);
            EnsureDetailGrids(row);
            RefreshGrouping();
            GridControl?.OnDataRowsChanged();
            return row;
        }

        // Adds the new row's values to the data source as a new item.
        internal void CommitNewRow(DataRow row)
        {
            if (list != null && !list.IsReadOnly && !list.IsFixedSize)
            {
                writing++;
                try
                {
                    object item;
                    if (bindingList != null && bindingList.AllowNew)
                    {
                        item = bindingList.AddNew();
                    }
                    else
                    {
                        var itemType = DataSources.GetItemType(list);
                        item = Activator.CreateInstance(itemType);
                        list.Add(item);
                    }
                    row.SourceObject = item;
                    WriteValues(row, item);
                }
                finally
                {
                    writing--;
                }
                SyncRows();
            }
            else
            {
                RefreshGrouping();
                GridControl?.OnDataRowsChanged();
            }
        }

        internal void WriteToSource(DataRow row)
        {
            if (row.SourceObject == null)
            {
                RefreshGrouping();
                return;
            }

            // an edit the record is already in (a record a currency manager added, not yet ended) is left to its holder to end
            bool held = row.SourceObject is System.Data.DataRowView view && (view.IsNew || view.IsEdit);
            writing++;
            try
            {
                WriteValues(row, row.SourceObject, !held);
            }
            finally
            {
                writing--;
            }
            RefreshGrouping();
        }

        private void WriteValues(DataRow row, object item, bool endEdit = true)
        {
            foreach (Cell cell in row.Cells)
            {
                if (cell.ParentColumn is DataBoundColumn bound && bound.Property != null && !bound.Property.IsReadOnly)
                {
                    object value = cell.Value;
                    object current = bound.Property.GetValue(item);
                    if (Equals(current, value) || (value == DBNull.Value && current == null))
                    {
                        continue;
                    }
                    if (value == DBNull.Value && !(item is System.Data.DataRowView))
                    {
                        value = null;
                    }
                    bound.Property.SetValue(item, value);
                }
            }
            if (endEdit)
            {
                (item as IEditableObject)?.EndEdit();
            }
        }

        internal void RemoveRow(DataRow row)
        {
            if (row == null || !DataRows.Contains(row))
            {
                return;
            }

            if (row.SourceObject != null && list != null && !list.IsReadOnly && !list.IsFixedSize)
            {
                writing++;
                try
                {
                    list.Remove(row.SourceObject);
                }
                finally
                {
                    writing--;
                }
            }

            DataRows.RemoveRow(row);
            Detach(row);
            RefreshGrouping();
            GridControl?.OnDataRowsChanged();
        }

        internal void ClearRows()
        {
            // as when one row is removed: the rows are gone from DataRows before the grid hears of
            // each (a current row taken away leaves no rows behind it)
            var rows = DataRows.ToArray();
            DataRows.ClearRows();
            foreach (var row in rows)
            {
                Detach(row);
            }
            RefreshGrouping();
            GridControl?.OnDataRowsChanged();
        }

        private void Detach(DataRow row)
        {
            GridControl?.RowRemoved(row);
            row.ParentGrid = null;
            row.ParentGroup = null;
        }

        // Takes away the columns, rows, header rows, groups and detail grid templates, and the
        // data source.
        internal void ClearAll()
        {
            dataSource = null;
            dataMember = string.Empty;
            Bind();
            Columns.Clear();
            HeaderRows.Clear();
            SortedColumns.Clear();
            GroupTemplates.Clear();
            Groups.Set(Enumerable.Empty<Group>());
            DetailGridTemplates.Clear();
        }

        #endregion

        #region Detail grids

        internal void DetailTemplatesChanged()
        {
            foreach (DataRow row in DataRows)
            {
                EnsureDetailGrids(row);
            }
            LayoutChanged();
        }

        // Gives the row one detail grid for each detail grid template, made from the template
        // (its columns, header rows and state) and bound to the template's DataMember: a relation
        // of the row's DataRowView or a list property of its item. The grid's
        // InitializingDetailGrid handlers then fill it.
        internal void EnsureDetailGrids(DataRow row)
        {
            // Between the grid's BeginInit and EndInit the templates may still change; EndInit
            // makes the detail grids.
            if ((DetailGridTemplates.Count == 0 && row.DetailGrids.Count == 0) || (GridControl != null && GridControl.IsInitializing))
            {
                return;
            }

            var kept = row.DetailGrids.Cast<DetailGrid>().ToList();
            row.DetailGrids.ClearGrids();
            foreach (DetailGrid template in DetailGridTemplates)
            {
                var grid = kept.FirstOrDefault(g => g.SourceTemplate == template) ?? CreateDetailGrid(template, row);
                row.DetailGrids.AddGrid(grid);
            }
        }

        private DetailGrid CreateDetailGrid(DetailGrid template, DataRow row)
        {
            var grid = new DetailGrid { SourceTemplate = template, ParentDataRow = row };
            grid.AllowCellNavigation = template.AllowCellNavigation;
            grid.collapsed = template.collapsed;
            grid.DataRowTemplate = (DataRow)template.dataRowTemplate.CloneRow();
            foreach (Column column in template.Columns)
            {
                var copy = column is DataBoundColumn ? new DataBoundColumn(column.FieldName) : new Column(column.FieldName, column.DataType);
                copy.DataType = column.DataType;
                copy.Title = column.Title;
                copy.Width = column.Width;
                copy.Visible = column.Visible;
                copy.ReadOnly = column.ReadOnly;
                copy.HorizontalAlignment = column.HorizontalAlignment;
                copy.FormatSpecifier = column.FormatSpecifier;
                copy.FormatProvider = column.FormatProvider;
                copy.CellViewer = column.CellViewer;
                copy.CellEditor = column.CellEditor;
                copy.CellViewerManager = column.CellViewerManager;
                copy.CellEditorManager = column.CellEditorManager;
                grid.Columns.Add(copy);
            }
            // The copies are shown in the template's order.
            var order = template.Columns.InDisplayOrder();
            for (int i = 0; i < order.Length; i++)
            {
                grid.Columns[template.Columns.IndexOf(order[i])].VisibleIndex = i;
            }
            foreach (Row header in template.HeaderRows)
            {
                var copy = header.CloneRow();
                grid.HeaderRows.Add(copy);
                grid.PrepareHeaderRow(copy);
            }

            object item = row.SourceObject;
            if (item != null)
            {
                if (!string.IsNullOrEmpty(template.DataMember))
                {
                    if (item is System.Data.DataRowView view && view.DataView.Table.ChildRelations.Contains(template.DataMember))
                    {
                        grid.DataSource = view.CreateChildView(template.DataMember);
                    }
                    else
                    {
                        var property = TypeDescriptor.GetProperties(item)[template.DataMember];
                        if (property != null)
                        {
                            grid.DataSource = property.GetValue(item);
                        }
                    }
                }
                else if (template.Columns.Count == 0)
                {
                    // With no member and no columns given, the columns are those of the items of the
                    // record's first list field; the rows come from the InitializingDetailGrid
                    // handlers.
                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(item))
                    {
                        if (property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType)
                            && !typeof(byte[]).IsAssignableFrom(property.PropertyType))
                        {
                            var itemType = DataSources.GetItemType(property.GetValue(item) as IEnumerable);
                            if (itemType == typeof(object) && property.PropertyType.IsGenericType)
                            {
                                itemType = property.PropertyType.GetGenericArguments()[0];
                            }
                            foreach (PropertyDescriptor field in TypeDescriptor.GetProperties(itemType))
                            {
                                grid.Columns.Add(new Column(field.Name, field.PropertyType));
                            }
                            break;
                        }
                    }
                }
            }

            GridControl?.OnInitializingDetailGrid(grid);
            return grid;
        }

        // Makes every row's detail grids again from the templates.
        internal void RebuildDetailGrids()
        {
            foreach (DataRow row in DataRows)
            {
                row.DetailGrids.ClearGrids();
                EnsureDetailGrids(row);
            }
            LayoutChanged();
        }

        #endregion

        #region Sorting and grouping

        internal void SortDirectionChanged(Column column)
        {
            SortedColumns.Set(column, column.SortDirection);
            SortChanged();
        }

        internal void SortChanged()
        {
            RefreshGrouping();
            GridControl?.OnSorted();
        }

        // The data rows in the order they are shown: by group, then by the sorted columns, then in
        // data source order. With recursive, each row is followed by the rows of its detail grids.
        internal List<DataRow> GetSortedRows(bool recursive)
        {
            var result = new List<DataRow>();
            if (Groups.Count > 0)
            {
                foreach (Group group in Groups)
                {
                    CollectGroupRows(group, result, recursive);
                }
            }
            else
            {
                foreach (var row in SortRows(DataRows.ToArray()))
                {
                    AddWithDetails(row, result, recursive);
                }
            }
            return result;
        }

        private void CollectGroupRows(Group group, List<DataRow> result, bool recursive)
        {
            foreach (var row in group.Rows)
            {
                AddWithDetails(row, result, recursive);
            }
            foreach (var sub in group.SubGroups)
            {
                CollectGroupRows(sub, result, recursive);
            }
        }

        private static void AddWithDetails(DataRow row, List<DataRow> result, bool recursive)
        {
            result.Add(row);
            if (recursive)
            {
                foreach (DetailGrid detail in row.DetailGrids)
                {
                    result.AddRange(detail.GetSortedRows(true));
                }
            }
        }

        internal IEnumerable<DataRow> SortRows(IEnumerable<DataRow> rows)
        {
            var keys = SortedColumns.ToArray();
            var ordered = rows.Select((row, index) => new { row, index }).ToList();
            ordered.Sort((a, b) =>
            {
                foreach (var column in keys)
                {
                    int c = CompareValues(a.row.Cells[column]?.Value, b.row.Cells[column]?.Value);
                    if (c != 0)
                    {
                        return column.SortDirection == SortDirection.Descending ? -c : c;
                    }
                }
                return a.index.CompareTo(b.index);
            });
            return ordered.Select(x => x.row);
        }

        internal static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a == DBNull.Value;
            bool bNull = b == null || b == DBNull.Value;
            if (aNull || bNull)
            {
                return aNull == bNull ? 0 : (aNull ? -1 : 1);
            }
            if (a.GetType() == b.GetType() && a is IComparable comparable)
            {
                return comparable.CompareTo(b);
            }
            if (a is IConvertible && b is IConvertible && IsNumber(a) && IsNumber(b))
            {
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        // Builds the groups again from the group templates: one group for each value of the
        // template's field (in that column's sort order, ascending by default), a group keeping its
        // collapsed state while its key stays.
        internal void RefreshGrouping()
        {
            var templates = GroupTemplates.Cast<Group>().Where(g => !string.IsNullOrEmpty(g.GroupBy) && Columns[g.GroupBy] != null).ToList();
            var old = AllGroups(Groups.Cast<Group>()).ToList();
            foreach (DataRow row in DataRows)
            {
                row.ParentGroup = null;
            }

            if (templates.Count == 0)
            {
                Groups.Set(Enumerable.Empty<Group>());
                LayoutChanged();
                return;
            }

            var groups = BuildGroups(SortRows(DataRows.ToArray()).ToList(), templates, 0, old);
            Groups.Set(groups);
            LayoutChanged();
        }

        private List<Group> BuildGroups(List<DataRow> rows, List<Group> templates, int depth, List<Group> old)
        {
            var template = templates[depth];
            var column = Columns[template.GroupBy];
            var keys = new List<object>();
            var byKey = new Dictionary<object, List<DataRow>>();
            object nullKey = new object();
            foreach (var row in rows)
            {
                object key = row.Cells[column]?.Value ?? DBNull.Value;
                object lookup = key == DBNull.Value ? nullKey : key;
                if (!byKey.TryGetValue(lookup, out var list))
                {
                    list = new List<DataRow>();
                    byKey[lookup] = list;
                    keys.Add(key);
                }
                list.Add(row);
            }

            keys.Sort(CompareValues);
            if (column.SortDirection == SortDirection.Descending)
            {
                keys.Reverse();
            }

            var result = new List<Group>();
            foreach (var key in keys)
            {
                var group = template.CreateFromTemplate(key, this);
                var previous = old.FirstOrDefault(g => g.GroupBy == template.GroupBy && Equals(g.Key, key));
                if (previous != null)
                {
                    // A group that stays keeps its state and the title the code gave it.
                    group.KeepStateOf(previous);
                }
                var groupRows = byKey[key == DBNull.Value ? nullKey : key];
                if (depth + 1 < templates.Count)
                {
                    group.SubGroups.AddRange(BuildGroups(groupRows, templates, depth + 1, old));
                }
                else
                {
                    foreach (var row in groupRows)
                    {
                        row.ParentGroup = group;
                    }
                    group.Rows.AddRange(groupRows);
                }
                result.Add(group);
            }
            return result;
        }

        #endregion

        private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
