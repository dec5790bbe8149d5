/*
 * Shows a modal search dialog over processing-queue items. It loads a fixed set of queues into a
 * combo box, fetches the selected queue's items through a stored procedure, narrows them on the
 * client by name, date and user text, and binds the result to a grid. The constructor builds the
 * controls, configures the grid columns from lazily built lookup tables keyed by field name, wires
 * the handlers, resets the filters and runs the first search. Each later search flows from
 * PerformSearch into BindGrid, which rebinds the grid and reconnects the currency manager whose
 * current row feeds CurrentRowView. SelectItem turns that row view into a ProcessingQueueItem and
 * closes the dialog with OK.
 */
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Extensions;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Forms.Extensions;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;

namespace Solsalio.Client
{
    /// <summary>
    /// A modal dialog that lists items of one processing queue and returns the chosen item through
    /// SelectedItem with DialogResult.OK. Cancel closes it with DialogResult.Cancel and leaves
    /// SelectedItem unset.
    /// </summary>
    public class ProcessingQueue_BatchPayments : Form
    {
        /// <summary>
        /// AvailableProcessingQueueIds parses both queue IDs into Guids. The character count of
        /// these strings is also passed as the size of the two uniqueidentifier parameters.
        /// </summary>
        private const String QUEUE_ID_835 = "10000001B51F4E8C85B7DA7662281066";
        private const String QUEUE_ID_277 = "10000001F696439E9EC2E87CA1D1DBC0";
        /// <summary>
        /// These are the stored procedure names and parameter names handed to
        /// RemoteDataAccessServiceWrapper.GetData. The item query takes the queue ID and three
        /// flags, and the queue query takes a type ID and three flags.
        /// </summary>
        private const String SP_QUEUE_ITEMS = "processing_queue_item_get_p";
        private const String SP_QUEUES = "processing_queue_get_p";
        private const String SP_PARAM_QUEUE_ID = "@queueID";
        private const String SP_PARAM_ACTIVE = "@active";
        private const String SP_PARAM_PROCESSED = "@processed";
        private const String SP_PARAM_DELETED = "@deleted";
        private const String SP_PARAM_TYPEID = "@typeID";
        private const String SP_PARAM_SYSTEM = "@system";
        /// <summary>
        /// These are field names in the item result table. They key every column lookup below, and
        /// SelectItem reads each of them from the current row view. GetAvailableQueues reuses id,
        /// active and deleted as field names when it reads the queue table.
        /// </summary>
        private const String COL_ITEM_ID = "id";
        private const String COL_ITEM_QUEUE_ID = "queue_id";
        private const String COL_ITEM_NAME = "item_name";
        private const String COL_ITEM_MIME = "mime_type";
        private const String COL_ITEM_FILENAME = "filename";
        private const String COL_ITEM_ACTIVE = "active";
        private const String COL_ITEM_DATA = "data";
        private const String COL_ITEM_DELETED = "deleted";
        private const String COL_ITEM_COMMENTS = "comments";
        private const String COL_ITEM_PROCESSED_BY = "processed_by";
        private const String COL_ITEM_PROCESSED_DATE = "processed_date";
        private const String COL_ITEM_CREATED_BY = "created_by";
        private const String COL_ITEM_CREATED_DATE = "created_date";
        private const String COL_ITEM_MODIFIED_BY = "modified_by";
        private const String COL_ITEM_MODIFIED_DATE = "modified_date";
        /// <summary>
        /// Each backing field stays null until its property below is first read. The property then
        /// fills the field once and returns that same dictionary on every later read.
        /// </summary>
        private Dictionary<String, Int32> _columnIndex;
        private Dictionary<String, String> _columnTitleIndex;
        private Dictionary<String, Tuple<Boolean, Int32>> _columnVisibleIndex;
        private Dictionary<String, HorizontalAlignment> _columnAlignmentIndex;

        /// <summary>
        /// This container is disposed in Dispose; the controls below are owned by the form's
        /// Controls collection.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpQueueFileSearch;
        private Tortara.Framework.Controls.NGrid grdResults;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.Label lblCreatedDateTo;
        private System.Windows.Forms.Label lblCreatedDateFrom;
        private Tortara.Framework.Controls.NJanusCalendar njcCreatedDateFrom;
        private Tortara.Framework.Controls.NJanusCalendar njcCreatedDateTo;
        private System.Windows.Forms.TextBox txtProcessedBy;
        private System.Windows.Forms.Label lblProcessedBy;
        private Tortara.Framework.Controls.NJanusCalendar njcProcessedDateTo;
        private System.Windows.Forms.Label lblProcessedDateTo;
        private Tortara.Framework.Controls.NJanusCalendar njcProcessedDateFrom;
        private System.Windows.Forms.Label lblProcessedDateFrom;
        private Tortara.Framework.Controls.NCheckBox chkActiveOnly;
        private Tortara.Framework.Controls.NCheckBox chkDeleted;
        private Tortara.Framework.Controls.NButton btnSearch;
        private Tortara.Framework.Controls.NButton btnSelect;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NCheckBox chkProcessed;
        /// <summary>
        /// The combo box holds ProcessingQueue objects, and SelectedQueue casts its selection back
        /// to that type.
        /// </summary>
        private System.Windows.Forms.ComboBox cboFileType;
        private System.Windows.Forms.Label lblFileType;

        /// <summary>
        /// Only the constructor assigns this, from its non-null argument.
        /// </summary>
        protected SdiForm MainSDIForm { get; set; }

        /// <summary>
        /// BindGrid replaces this after every rebind. The SelectedRowsChanged and PositionChanged
        /// handlers read it through the property, so they use whichever manager was fetched last.
        /// </summary>
        protected CurrencyManager BindingManager { get; set; }

        /// <summary>
        /// SelectItem sets this just before closing with OK, so a caller should read it only after
        /// ShowDialog has returned that result.
        /// </summary>
        public ProcessingQueueItem SelectedItem { get; protected set; }

        /// <summary>
        /// This is null when the combo box has no items.
        /// </summary>
        public ProcessingQueue SelectedQueue => (ProcessingQueue)this.cboFileType.SelectedItem;

        /// <summary>
        /// Maps each field name to its column title. InitGrid indexes this without checking the
        /// key, so every field that has a visibility entry must also have a title, or InitGrid
        /// throws KeyNotFoundException.
        /// </summary>
        private IReadOnlyDictionary<String, String> ColumnTitleIndex
        {
            get
            {
                // Built on the first read and cached for the life of the form.
                if (this._columnTitleIndex == null)
                {
                    this._columnTitleIndex = new Dictionary<String, String>();
                    this._columnTitleIndex.Add(COL_ITEM_ID, "ID");
                    this._columnTitleIndex.Add(COL_ITEM_QUEUE_ID, "Queue ID");
                    this._columnTitleIndex.Add(COL_ITEM_NAME, "Name");
                    this._columnTitleIndex.Add(COL_ITEM_MIME, "MIME Type");
                    this._columnTitleIndex.Add(COL_ITEM_FILENAME, "Filename");
                    this._columnTitleIndex.Add(COL_ITEM_ACTIVE, "Active (Not Archived)");
                    this._columnTitleIndex.Add(COL_ITEM_DELETED, "Deleted");
                    this._columnTitleIndex.Add(COL_ITEM_COMMENTS, "Comments");
                    this._columnTitleIndex.Add(COL_ITEM_PROCESSED_BY, "Processed By");
                    this._columnTitleIndex.Add(COL_ITEM_PROCESSED_DATE, "Processed Date");
                    this._columnTitleIndex.Add(COL_ITEM_CREATED_BY, "Created By");
                    this._columnTitleIndex.Add(COL_ITEM_CREATED_DATE, "Created Date");
                    this._columnTitleIndex.Add(COL_ITEM_MODIFIED_BY, "Modified By");
                    this._columnTitleIndex.Add(COL_ITEM_MODIFIED_DATE, "Modified Date");
                    this._columnTitleIndex.Add(COL_ITEM_DATA, "Data");
                }
                return this._columnTitleIndex;
            }
        }

        /// <summary>
        /// Field positions run 0 through 14 in the order added: id is 0 and data is 14.
        /// </summary>
        private IReadOnlyDictionary<String, Int32> ColumnIndexes
        {
            get
            {
                // The counter is pre-incremented before each Add, so starting at -1 gives id
                // position 0, queue_id 1, item_name 2, and so on.
                var columnIndexInt = -1;
                if (this._columnIndex == null)
                {
                    this._columnIndex = new Dictionary<String, Int32>();
                    this._columnIndex.Add(COL_ITEM_ID, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_QUEUE_ID, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_NAME, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_MIME, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_FILENAME, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_ACTIVE, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_DELETED, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_COMMENTS, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_PROCESSED_BY, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_PROCESSED_DATE, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_CREATED_BY, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_CREATED_DATE, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_MODIFIED_BY, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_MODIFIED_DATE, ++columnIndexInt);
                    this._columnIndex.Add(COL_ITEM_DATA, ++columnIndexInt);
                }
                return this._columnIndex;
            }
        }

        /// <summary>
        /// Item1 is whether the column is shown, and Item2 is its display order among shown
        /// columns, running 1 to 6. Hidden columns carry 0. Every field title in ColumnTitleIndex
        /// also needs an entry here, or InitGrid leaves that column's title and visibility
        /// untouched.
        /// </summary>
        private IReadOnlyDictionary<String, Tuple<Boolean, Int32>> ColumnVisibleIndexes
        {
            get
            {
                // Only shown columns pre-increment the counter. Traced in order, this gives
                // item_name 1, filename 2, active 3, deleted 4, processed_by 5, processed_date 6
                // and created_date 7, which makes seven shown columns.
                var visibleInt = 0;
                if (this._columnVisibleIndex == null)
                {
                    this._columnVisibleIndex = new Dictionary<String, Tuple<Boolean, Int32>>();
                    // Each key here also needs a matching title in ColumnTitleIndex, because
                    // InitGrid reads both for any field listed here.
                    this._columnVisibleIndex.Add(COL_ITEM_ID, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_QUEUE_ID, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_NAME, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_MIME, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_FILENAME, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_ACTIVE, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_DELETED, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_COMMENTS, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_PROCESSED_BY, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_PROCESSED_DATE, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_CREATED_BY, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_CREATED_DATE, Tuple.Create(true, ++visibleInt));
                    this._columnVisibleIndex.Add(COL_ITEM_MODIFIED_BY, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_MODIFIED_DATE, Tuple.Create(false, 0));
                    this._columnVisibleIndex.Add(COL_ITEM_DATA, Tuple.Create(false, 0));
                }
                return this._columnVisibleIndex;
            }
        }

        /// <summary>
        /// Only the two flag columns are centered; every other visible column is set to Left in
        /// InitGrid.
        /// </summary>
        private IReadOnlyDictionary<String, HorizontalAlignment> ColumnAlignmentIndexes
        {
            get
            {
                // Only active and deleted get an entry, and InitGrid falls back to Left for any
                // shown field that is missing here.
                if (this._columnAlignmentIndex == null)
                {
                    this._columnAlignmentIndex = new Dictionary<String, HorizontalAlignment>();
                    this._columnAlignmentIndex.Add(COL_ITEM_ACTIVE, HorizontalAlignment.Center);
                    this._columnAlignmentIndex.Add(COL_ITEM_DELETED, HorizontalAlignment.Center);
                }
                return this._columnAlignmentIndex;
            }
        }

        /// <summary>
        /// This is the row the Select button acts on. BindGrid sets it after each bind, and the
        /// SelectedRowsChanged handler updates it when the user picks another row. SelectItem
        /// treats null as meaning nothing is selected.
        /// </summary>
        protected DataRowView CurrentRowView { get; set; }

        /// <summary>
        /// Throws ArgumentNullException for a null host form before any control is created.
        /// </summary>
        public ProcessingQueue_BatchPayments(SdiForm mainSdiForm)
        {
            if (mainSdiForm == null)
            {
                throw new ArgumentNullException(nameof(mainSdiForm));
            }

            // This must run first, because every later step in the constructor touches controls
            // that it creates.
            this.InitializeComponent();
            this.MainSDIForm = mainSdiForm;
            this.InitGrid();
            this.WireControls();
            // Checking chkActiveOnly here clears chkProcessed through its handler, and clearing
            // chkProcessed disables both processed-date pickers.
            this.ResetControls();
            // The order matters. The grid columns must exist before binding. WireControls loads
            // the queue list and attaches handlers, and ResetControls then fires those handlers to
            // reach a consistent filter state. The first search is run explicitly here because the
            // combo box's SelectedIndexChanged handler is attached only after its DataSource is
            // set, so the initial selection does not trigger a search.
            this.BindGrid(this.PerformSearch());
        }

        /// <summary>
        /// Each date picker is cleared to its null state so no date bound applies on the first
        /// search. The designer's default date values are overridden here.
        /// </summary>
        private void ResetControls()
        {
            this.njcCreatedDateFrom.IsNullDate = true;
            this.njcCreatedDateTo.IsNullDate = true;
            this.njcProcessedDateFrom.IsNullDate = true;
            this.njcProcessedDateTo.IsNullDate = true;
            this.txtItemName.Text = String.Empty;
            this.txtProcessedBy.Text = String.Empty;
            this.chkActiveOnly.Checked = true;
            // With Processed and Deleted cleared and Active checked, the first search asks the
            // server for active, unprocessed, undeleted items.
            this.chkProcessed.Checked = false;
            this.chkDeleted.Checked = false;
        }

        private void WireControls()
        {
            // The queue list is fetched once per form here, and only the BindingSource's
            // DataSource, which is the read-only list itself, is handed to the combo box.
            var bs = new BindingSource();
            bs.DataSource = this.GetAvailableQueues();

            // Every click runs a fresh server call with the current filters. It does not narrow
            // the rows already on screen.
            this.btnSearch.Click += (sender, e) => this.BindGrid(this.PerformSearch());

            // Active and Processed are kept mutually exclusive: checking one unchecks the other.
            // Unchecking either leaves the other as it is.
            this.chkActiveOnly.CheckedChanged += (sender, e) =>
            {
                if (this.chkActiveOnly.Checked)
                {
                    this.chkProcessed.Checked = false;
                }
            };

            this.chkProcessed.CheckedChanged += (sender, e) =>
            {
                // The processed-date pickers are editable only while Processed is checked,
                // matching the filter, which ignores them otherwise.
                this.njcProcessedDateFrom.Enabled = this.njcProcessedDateTo.Enabled = this.chkProcessed.Checked;
                if (this.chkProcessed.Checked)
                {
                    this.chkActiveOnly.Checked = false;
                }

            };

            this.btnSelect.Click += (sender, e) => this.SelectItem();
            // Cancel leaves SelectedItem unset, so a caller sees both DialogResult.Cancel and a
            // null SelectedItem.
            this.btnCancel.Click += (sender, e) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };
            this.grdResults.SelectedRowsChanged += (sender, e) =>
            {
                // A position of -1 means the bound list is empty, so CurrentRowView keeps its
                // previous value in that case.
                if (this.BindingManager != null && this.BindingManager.Position >= 0)
                {
                    // The value is read through the currency manager rather than the grid row, so
                    // CurrentRowView is the bound DataRowView that SelectItem indexes by field
                    // name. A non-DataRowView current item becomes null through the as cast.
                    this.CurrentRowView = BindingManager.Current as DataRowView;
                }
            };

            // DataSource is assigned before SelectedIndexChanged is hooked, so the automatic first
            // selection does not run a search.
            this.cboFileType.DataSource = bs.DataSource;
            // DisplayMember and ValueMember name ProcessingQueue properties, so the list must hold
            // ProcessingQueue objects for the combo box to show the names.
            this.cboFileType.DisplayMember = "Name";
            this.cboFileType.ValueMember = "ProcessingQueueId";
            // Each change of file type reruns the full search with the current filters and rebinds
            // the grid.
            this.cboFileType.SelectedIndexChanged += (sender, e) => this.BindGrid(this.PerformSearch());
        }


        /// <summary>
        /// The data column is not added to the grid. Its bytes stay in the bound table and are read
        /// from the row view in SelectItem.
        /// </summary>
        protected virtual void InitGrid()
        {
            try
            {
                this.grdResults.HeaderRows.Add(new ColumnManagerRow());

                // BeginInit holds back grid layout until EndInit, which runs after every column
                // has been added and configured.
                this.grdResults.BeginInit();

                // One bound column is created per field except data. The array order fixes their
                // order in Columns, and VisibleIndex then reorders the shown columns.
                var colID = new DataBoundColumn(COL_ITEM_ID);
                var colQueueID = new DataBoundColumn(COL_ITEM_QUEUE_ID);
                var colName = new DataBoundColumn(COL_ITEM_NAME);
                var colMIME = new DataBoundColumn(COL_ITEM_MIME);
                var colFilename = new DataBoundColumn(COL_ITEM_FILENAME);
                var colActive = new DataBoundColumn(COL_ITEM_ACTIVE);
                var colDeleted = new DataBoundColumn(COL_ITEM_DELETED);
                var colComments = new DataBoundColumn(COL_ITEM_COMMENTS);
                var colProcessedBy = new DataBoundColumn(COL_ITEM_PROCESSED_BY);
                var colProcessedDt = new DataBoundColumn(COL_ITEM_PROCESSED_DATE);
                var colCreatedBy = new DataBoundColumn(COL_ITEM_CREATED_BY);
                var colCreatedDt = new DataBoundColumn(COL_ITEM_CREATED_DATE);
                var colModifiedBy = new DataBoundColumn(COL_ITEM_MODIFIED_BY);
                var colModifiedDt = new DataBoundColumn(COL_ITEM_MODIFIED_DATE);

                this.grdResults.AddColumns(new DataBoundColumn[] {
                    colID, colQueueID, colName, colMIME, colFilename, colActive, colDeleted, colComments,
                    colProcessedBy, colProcessedDt, colCreatedBy, colCreatedDt, colModifiedBy, colModifiedDt
                });

                //Count and size columns that should be visisble
                var countColumns = 0;
                foreach (var column in this.grdResults.Columns)
                {
                    // A column is titled and configured only if its field name has a visibility
                    // entry. Hidden columns get no alignment.
                    if (column is DataBoundColumn dbColumn && ColumnVisibleIndexes.ContainsKey(dbColumn.FieldName))
                    {
                        // Titles are set here only for columns that are listed in
                        // ColumnVisibleIndexes. A column missing from that table keeps the field
                        // name the grid gave it.
                        dbColumn.Title = ColumnTitleIndex[dbColumn.FieldName];
                        dbColumn.Visible = ColumnVisibleIndexes[dbColumn.FieldName].Item1;
                        if (dbColumn.Visible)
                        {
                            countColumns++;
                            // VisibleIndex takes Item2, so the shown columns appear as name,
                            // filename, active, deleted, processed by, processed date and created
                            // date, whatever their order in the array above.
                            dbColumn.VisibleIndex = ColumnVisibleIndexes[dbColumn.FieldName].Item2;
                            if (ColumnAlignmentIndexes.ContainsKey(dbColumn.FieldName))
                            {
                                dbColumn.HorizontalAlignment = ColumnAlignmentIndexes[dbColumn.FieldName];
                            }
                            else
                            {
                                dbColumn.HorizontalAlignment = HorizontalAlignment.Left;
                            }
                        }
                    }
                }

                // Shown columns share the grid width equally, using integer division: 809 / 6
                // gives 134 pixels each.
                foreach (Column column in this.grdResults.Columns)
                {
                    // countColumns is the number of columns the loop above made visible. With the
                    // seven shown fields in ColumnVisibleIndexes, each column gets 809 / 7 = 115
                    // pixels, which leaves 4 of the grid's 809 pixels unassigned.
                    if (column.Visible)
                        column.Width = this.grdResults.Width / countColumns;
                }

                // EndInit is reached only when configuration succeeds; an exception jumps straight
                // to the catch below.
                this.grdResults.EndInit();
            }
            catch (Exception ex)
            {
                // Errors leave as TortaraException with this class and method recorded on
                // CallStack. An existing TortaraException gets a frame pushed, and any other
                // exception is wrapped.
                if (ex is TortaraException netEx)
                {
                    netEx.CallStack.Push(nameof(ProcessingQueue_BatchPayments), nameof(InitGrid));
                }
                else
                {
                    ex = new TortaraException(String.Empty, nameof(ProcessingQueue_BatchPayments), nameof(InitGrid), ex);
                }

                throw ex;
            }
        }

        /// <summary>
        /// Rebinds the grid to a new table, rebuilds the columns, then selects the row at the
        /// binding manager's current position. After a bind, CurrentRowView is null exactly when
        /// the table has no rows.
        /// </summary>
        protected virtual void BindGrid(DataTable dtResults)
        {
            try
            {
                // The new table goes to the grid first, and InitGrid then reapplies titles,
                // visibility, order, alignment and widths to the columns for it.
                this.grdResults.ResetDataBinding(dtResults);
                this.InitGrid();
                // The currency manager is fetched after the rebind so that it tracks the new
                // table. The PositionChanged handler added next is attached to this manager.
                this.BindingManager = this.GetCurrencyManager(this.grdResults);
                // Errors from syncing the selected row are wrapped but not rethrown, so a failure
                // here does not escape the PositionChanged event.
                this.BindingManager.PositionChanged += (sender, cmEvent) =>
                {
                    try
                    {
                        this.grdResults.UpdateSelectedRow(this.BindingManager, true);
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException netEx)
                        {
                            netEx.CallStack.Push(nameof(ProcessingQueue_BatchPayments), "PositionChanged");
                        }
                        else
                        {
                            ex = new TortaraException(String.Empty, nameof(ProcessingQueue_BatchPayments), "PositionChanged", ex);
                        }
                    }
                };

                // DataRows is indexed only when there are rows. On an empty table the bound
                // position is -1 and would not be a valid index.
                if (this.grdResults.DataRows.Count > 0)
                {
                    this.grdResults.SelectedRows.Clear();
                    // Selection mode allows one row, so clearing first leaves only the bound
                    // position's row selected.
                    this.grdResults.SelectedRows.Add(this.grdResults.DataRows[this.BindingManager.Position]);
                    this.grdResults.UpdateSelectedRow(this.BindingManager);

                    // After a non-empty bind, this uses the same source as the SelectedRowsChanged
                    // handler, so both paths leave CurrentRowView pointing at the bound row.
                    this.CurrentRowView = BindingManager.Current as DataRowView;
                }
                else
                {
                    this.CurrentRowView = null;
                }
            }
            catch (Exception ex)
            {
                if (ex is TortaraException netEx)
                {
                    netEx.CallStack.Push(nameof(ProcessingQueue_BatchPayments), nameof(BindGrid));
                }
                else
                {
                    ex = new TortaraException(String.Empty, nameof(ProcessingQueue_BatchPayments), nameof(BindGrid), ex);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Asks the server for the selected queue's items using the three checkbox flags, then
        /// narrows the returned rows locally by date, name and processed-by text. When the service
        /// returns no tables or an empty first table, it returns the service's first table
        /// unchanged. Otherwise it returns a new table holding only the matching rows.
        /// </summary>
        protected virtual DataTable PerformSearch()
        {
            DataSet results = null;
            DataTable dtExport = null;
            // Active, processed and deleted travel to the server as bits, so those three
            // checkboxes filter on the server. The text boxes and date pickers filter only the
            // rows that come back.
            var sqlParams = new List<SQLParameters>()
            {
                CommonMethods.CreateParamObject(SP_PARAM_QUEUE_ID, SqlDbType.UniqueIdentifier, QUEUE_ID_835.Length, ParameterDirection.Input, this.SelectedQueue.ProcessingQueueId),
                CommonMethods.CreateParamObject(SP_PARAM_ACTIVE, SqlDbType.Bit, 1, ParameterDirection.Input, this.chkActiveOnly.Checked),
                CommonMethods.CreateParamObject(SP_PARAM_PROCESSED, SqlDbType.Bit, 1, ParameterDirection.Input, this.chkProcessed.Checked),
                CommonMethods.CreateParamObject(SP_PARAM_DELETED, SqlDbType.Bit, 1, ParameterDirection.Input, this.chkDeleted.Checked),
            };

            try
            {
                // This blocks the UI thread until the stored procedure returns. Running the call
                // through Task.Run keeps any continuations inside it off the form's
                // synchronization context while the UI thread waits on Result.
                results = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(SP_QUEUE_ITEMS, false, sqlParams)).Result;

                // When the service returns no tables or an empty first table, the first table is
                // passed to the grid as is, without filtering.
                if (results.Any() && results.FirstTable().Any())
                {
                    // Every filter below has the form "(criterion set and row matches) or
                    // criterion unset", so a blank box or null date lets all rows through. The two
                    // "To" bounds compare with "<" against the day after the picked date, so the
                    // whole end day is included: To = 9 Mar keeps rows up to 9 Mar 23:59:59 and
                    // drops 10 Mar 00:00. Processed-date and processed-by criteria apply only
                    // while chkProcessed is checked; otherwise they are ignored even if filled in.
                    // A row with a null processed date fails any processed-date bound that is set,
                    // because a lifted comparison with null is false. Name and processed-by match
                    // as a case-insensitive substring, and a null processed_by is treated as no
                    // match rather than an error.
                    dtExport = results.FirstTable().AsEnumerable().Where(dtItem =>
                        ((!this.njcCreatedDateFrom.IsNullDate && dtItem.Field<DateTime>(COL_ITEM_CREATED_DATE) >= this.njcCreatedDateFrom.Value) || this.njcCreatedDateFrom.IsNullDate)
                            && ((!this.njcCreatedDateTo.IsNullDate && dtItem.Field<DateTime>(COL_ITEM_CREATED_DATE) < this.njcCreatedDateTo.Value.Tomorrow()) || this.njcCreatedDateTo.IsNullDate)
                            && ((!this.njcProcessedDateFrom.IsNullDate && dtItem.Field<DateTime?>(COL_ITEM_PROCESSED_DATE) >= this.njcProcessedDateFrom.Value && this.chkProcessed.Checked) || (this.njcProcessedDateFrom.IsNullDate || !this.chkProcessed.Checked))
                            && ((!this.njcProcessedDateTo.IsNullDate && dtItem.Field<DateTime?>(COL_ITEM_PROCESSED_DATE) < this.njcProcessedDateTo.Value.Tomorrow() && this.chkProcessed.Checked) || (this.njcProcessedDateTo.IsNullDate || !this.chkProcessed.Checked))
                            && ((!String.IsNullOrWhiteSpace(this.txtItemName.Text) && dtItem.Field<String>(COL_ITEM_NAME).ToLower().Contains(this.txtItemName.Text.ToLower())) || String.IsNullOrWhiteSpace(this.txtItemName.Text))
                            && ((!String.IsNullOrWhiteSpace(this.txtProcessedBy.Text) && dtItem.Field<String>(COL_ITEM_PROCESSED_BY)?.ToLower().Contains(this.txtProcessedBy.Text.ToLower()) == true && this.chkProcessed.Checked) || (String.IsNullOrWhiteSpace(this.txtProcessedBy.Text) || !this.chkProcessed.Checked))
                        ).AsDataView().ToTable();
                }
                else
                {
                    dtExport = results.FirstTable();
                }

            }
            catch (Exception ex)
            {
                if (ex is TortaraException netEx)
                {
                    netEx.CallStack.Push(nameof(ProcessingQueue_BatchPayments), nameof(PerformSearch));
                }
                else
                {
                    ex = new TortaraException(String.Empty, nameof(ProcessingQueue_BatchPayments), nameof(PerformSearch), ex);
                }

                throw ex;
            }

            // Every failure path rethrows, so a normal return always carries the table chosen
            // above.
            return dtExport;
        }

        /// <summary>
        /// Builds SelectedItem from the current row and closes the dialog with OK. With no current
        /// row it shows a message and keeps the dialog open.
        /// </summary>
        private void SelectItem()
        {
            try
            {
                if (CurrentRowView != null)
                {
                    // The id column is parsed through its string form, so both a Guid and a GUID
                    // string are accepted.
                    var id = Guid.Parse(Convert.ToString(CurrentRowView[COL_ITEM_ID]));
                    var itemName = Convert.ToString(CurrentRowView[COL_ITEM_NAME]);
                    // The data cell is cast directly to a byte array. A cell holding anything
                    // else, DBNull included, fails the cast and leaves through the catch below as
                    // a TortaraException.
                    var data = (Byte[])CurrentRowView[COL_ITEM_DATA];
                    // Convert.ToString turns a DBNull cell into an empty string, so filename, MIME
                    // type, comments and the user fields come back empty rather than null.
                    var filename = Convert.ToString(CurrentRowView[COL_ITEM_FILENAME]);
                    var mimeType = Convert.ToString(CurrentRowView[COL_ITEM_MIME]);
                    // Convert.ToBoolean and Convert.ToDateTime throw InvalidCastException on
                    // DBNull, so the active, deleted and created_date cells need values here.
                    var active = Convert.ToBoolean(CurrentRowView[COL_ITEM_ACTIVE]);
                    var deleted = Convert.ToBoolean(CurrentRowView[COL_ITEM_DELETED]);
                    var comments = Convert.ToString(CurrentRowView[COL_ITEM_COMMENTS]);
                    var createdBy = Convert.ToString(CurrentRowView[COL_ITEM_CREATED_BY]);
                    var createdDate = Convert.ToDateTime(CurrentRowView[COL_ITEM_CREATED_DATE]);
                    var processedBy = Convert.ToString(CurrentRowView[COL_ITEM_PROCESSED_BY]);
                    // DBNull and null both become a null processed date. Modified date below
                    // follows the same rule.
                    DateTime? processedDate = this.CurrentRowView[COL_ITEM_PROCESSED_DATE] != DBNull.Value && this.CurrentRowView[COL_ITEM_PROCESSED_DATE] != null ? Convert.ToDateTime(CurrentRowView[COL_ITEM_PROCESSED_DATE]) : (DateTime?)null;
                    var modifiedBy = Convert.ToString(CurrentRowView[COL_ITEM_MODIFIED_BY]);
                    DateTime? modifiedDate = this.CurrentRowView[COL_ITEM_MODIFIED_DATE] != DBNull.Value && this.CurrentRowView[COL_ITEM_MODIFIED_DATE] != null ? Convert.ToDateTime(CurrentRowView[COL_ITEM_MODIFIED_DATE]) : (DateTime?)null;

                    // The queue argument is passed as null; the selected queue is available
                    // separately through SelectedQueue.
                    this.SelectedItem = new ProcessingQueueItem(id, null, itemName, data, filename, mimeType, active, deleted, comments, createdBy, createdDate, processedBy, processedDate, modifiedBy, modifiedDate);
                    // DialogResult is set before Close so that ShowDialog returns OK to the
                    // caller.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // This is reached when the last bind produced no rows, because CurrentRowView
                    // is null in that case.
                    MessageBox.Show("Please select a file.");
                }
            }
            catch (Exception ex)
            {
                if (ex is TortaraException netEx)
                {
                    netEx.CallStack.Push(nameof(ProcessingQueue_BatchPayments), nameof(SelectItem));
                }
                else
                {
                    ex = new TortaraException(String.Empty, nameof(ProcessingQueue_BatchPayments), nameof(SelectItem), ex);
                }

                throw ex;
            }
        }

        /// <summary>
        /// Returns the queues in the order given by AvailableProcessingQueueIds, not in database
        /// order. An ID missing from the result is skipped, and the break keeps only the first
        /// matching row for each ID. A row whose id cell cannot be read becomes Guid.Empty, which
        /// matches no listed ID.
        /// </summary>
        private IEnumerable<ProcessingQueue> GetAvailableQueues()
        {
            // The list fills in the order of AvailableProcessingQueueIds, and the method returns
            // it wrapped read-only.
            List<ProcessingQueue> lstReturn = new List<ProcessingQueue>();
            DataSet results = null;
            try
            {
                // The queue request reuses the active and deleted parameter names from the item
                // query. The type ID parameter takes its size from the length of a queue ID
                // constant.
                var sqlParams = new List<SQLParameters>()
                {
                    CommonMethods.CreateParamObject(SP_PARAM_TYPEID, SqlDbType.UniqueIdentifier, QUEUE_ID_277.Length, ParameterDirection.Input, DBNull.Value),
                    CommonMethods.CreateParamObject(SP_PARAM_ACTIVE, SqlDbType.Bit, 1, ParameterDirection.Input, true),
                    CommonMethods.CreateParamObject(SP_PARAM_SYSTEM, SqlDbType.Bit, 1, ParameterDirection.Input, true),
                    CommonMethods.CreateParamObject(SP_PARAM_DELETED, SqlDbType.Bit, 1, ParameterDirection.Input, false),
                };

                // This uses the same blocking pattern as PerformSearch. The type ID is sent as
                // DBNull, and only active, system, non-deleted queues are requested.
                results = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(SP_QUEUES, false, sqlParams)).Result;

                if (results.Any() && results.FirstTable().Any())
                {
                    // The outer loop runs over the wanted IDs and the inner loop over the rows.
                    // This keeps the list in ID order. With two IDs and n rows, it reads the id
                    // cell at most 2 × n times.
                    foreach (var queueGuid in this.AvailableProcessingQueueIds)
                    {
                        foreach (System.Data.DataRow row in results.FirstTable().Rows)
                        {
                            Guid guidRow = row.GetRowCellValue<Guid>(COL_ITEM_ID, new Guid());
                            if (guidRow.Equals(queueGuid))
                            {
                                // The id cell is read a second time for the queue itself. The
                                // queue type carries only its ID, read from queue_type_id.
                                lstReturn.Add(new ProcessingQueue(
                                    row.GetRowCellValue<Guid>(COL_ITEM_ID, new Guid()),
                                    new ProcessingQueueType
                                    {
                                        ProcessingQueueTypeId = row.GetRowCellValue<Guid>("queue_type_id", new Guid())
                                    },
                                    row.GetRowCellValue<String>("name"),
                                    row.GetRowCellValue<Boolean>(COL_ITEM_ACTIVE, false),
                                    row.GetRowCellValue<Boolean>("system", false),
                                    row.GetRowCellValue<Boolean>(COL_ITEM_DELETED, false)
                                ));
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is TortaraException netEx)
                {
                    netEx.CallStack.Push(nameof(ProcessingQueue_BatchPayments), nameof(PerformSearch));
                }
                else
                {
                    ex = new TortaraException(String.Empty, nameof(ProcessingQueue_BatchPayments), nameof(PerformSearch), ex);
                }

                throw ex;
            }

            // AsReadOnly wraps the list, so the combo box receives an IList whose Add and Remove
            // throw NotSupportedException.
            return lstReturn.AsReadOnly();
        }

        /// <summary>
        /// A new array is built on each read. Subclasses can override this to offer other queues in
        /// the File Type list.
        /// </summary>
        protected virtual Guid[] AvailableProcessingQueueIds
        {
            get
            {
                return new Guid[] {
                    new Guid(QUEUE_ID_835),
                    new Guid(QUEUE_ID_277)
                };
            }
        }

        /// <summary>
        /// The component container is disposed only on an explicit Dispose, not when called with
        /// false. The base Form then disposes the child controls through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's fixed-size layout: the filter controls inside the group box, the
        /// buttons, and the grid sized 809 by 281, whose width InitGrid divides among the shown
        /// columns. It also starts both processed-date pickers disabled and chkActiveOnly checked,
        /// which matches the state the chkProcessed handler maintains. The grid is read-only,
        /// allows one selected row at a time and shows no row selector.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.ProcessingQueue_BatchPayments));
            this.grpQueueFileSearch = new System.Windows.Forms.GroupBox();
            this.chkProcessed = new Tortara.Framework.Controls.NCheckBox();
            this.chkDeleted = new Tortara.Framework.Controls.NCheckBox();
            this.chkActiveOnly = new Tortara.Framework.Controls.NCheckBox();
            this.njcProcessedDateTo = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblProcessedDateTo = new System.Windows.Forms.Label();
            this.njcProcessedDateFrom = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblProcessedDateFrom = new System.Windows.Forms.Label();
            this.txtProcessedBy = new System.Windows.Forms.TextBox();
            this.lblProcessedBy = new System.Windows.Forms.Label();
            this.njcCreatedDateTo = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblCreatedDateTo = new System.Windows.Forms.Label();
            this.njcCreatedDateFrom = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblCreatedDateFrom = new System.Windows.Forms.Label();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.lblItemName = new System.Windows.Forms.Label();
            this.grdResults = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.btnSearch = new Tortara.Framework.Controls.NButton();
            this.btnSelect = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblFileType = new System.Windows.Forms.Label();
            this.cboFileType = new System.Windows.Forms.ComboBox();
            this.grpQueueFileSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            //
            // grpQueueFileSearch
            //
            this.grpQueueFileSearch.Controls.Add(this.cboFileType);
            this.grpQueueFileSearch.Controls.Add(this.lblFileType);
            this.grpQueueFileSearch.Controls.Add(this.chkProcessed);
            this.grpQueueFileSearch.Controls.Add(this.chkDeleted);
            this.grpQueueFileSearch.Controls.Add(this.chkActiveOnly);
            this.grpQueueFileSearch.Controls.Add(this.njcProcessedDateTo);
            this.grpQueueFileSearch.Controls.Add(this.njcProcessedDateFrom);
            this.grpQueueFileSearch.Controls.Add(this.lblProcessedDateTo);
            this.grpQueueFileSearch.Controls.Add(this.lblProcessedDateFrom);
            this.grpQueueFileSearch.Controls.Add(this.txtProcessedBy);
            this.grpQueueFileSearch.Controls.Add(this.lblProcessedBy);
            this.grpQueueFileSearch.Controls.Add(this.njcCreatedDateTo);
            this.grpQueueFileSearch.Controls.Add(this.njcCreatedDateFrom);
            this.grpQueueFileSearch.Controls.Add(this.txtItemName);
            this.grpQueueFileSearch.Controls.Add(this.lblCreatedDateTo);
            this.grpQueueFileSearch.Controls.Add(this.lblCreatedDateFrom);
            this.grpQueueFileSearch.Controls.Add(this.lblItemName);
            this.grpQueueFileSearch.Location = new System.Drawing.Point(13, 13);
            this.grpQueueFileSearch.Name = "grpQueueFileSearch";
            this.grpQueueFileSearch.Size = new System.Drawing.Size(689, 138);
            this.grpQueueFileSearch.TabIndex = 0;
            this.grpQueueFileSearch.TabStop = false;
            this.grpQueueFileSearch.Text = "Queue File Search";
            //
            // chkProcessed
            //
            this.chkProcessed.AssociatedLabel = null;
            this.chkProcessed.AutoSize = true;
            this.chkProcessed.IsDirty = false;
            this.chkProcessed.Location = new System.Drawing.Point(576, 73);
            this.chkProcessed.Name = "chkProcessed";
            this.chkProcessed.Required = false;
            this.chkProcessed.Size = new System.Drawing.Size(76, 17);
            this.chkProcessed.TabIndex = 20;
            this.chkProcessed.Text = "Processed";
            this.chkProcessed.UseVisualStyleBackColor = true;
            //
            // chkDeleted
            //
            this.chkDeleted.AssociatedLabel = null;
            this.chkDeleted.AutoSize = true;
            this.chkDeleted.IsDirty = false;
            this.chkDeleted.Location = new System.Drawing.Point(576, 96);
            this.chkDeleted.Name = "chkDeleted";
            this.chkDeleted.Required = false;
            this.chkDeleted.Size = new System.Drawing.Size(63, 17);
            this.chkDeleted.TabIndex = 19;
            this.chkDeleted.Text = "Deleted";
            this.chkDeleted.UseVisualStyleBackColor = true;
            //
            // chkActiveOnly
            //
            this.chkActiveOnly.AssociatedLabel = null;
            this.chkActiveOnly.AutoSize = true;
            this.chkActiveOnly.Checked = true;
            this.chkActiveOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveOnly.IsDirty = false;
            this.chkActiveOnly.Location = new System.Drawing.Point(576, 50);
            this.chkActiveOnly.Name = "chkActiveOnly";
            this.chkActiveOnly.Required = false;
            this.chkActiveOnly.Size = new System.Drawing.Size(56, 17);
            this.chkActiveOnly.TabIndex = 18;
            this.chkActiveOnly.Text = "Active";
            this.chkActiveOnly.UseVisualStyleBackColor = true;
            //
            // njcProcessedDateTo
            //
            this.njcProcessedDateTo.AssociatedLabel = this.lblProcessedDateTo;
            this.njcProcessedDateTo.BindableValue = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            // 
            // njcProcessedDateTo.DropDownCalendar
            //
            this.njcProcessedDateTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.njcProcessedDateTo.DropDownCalendar.Name = "";
            this.njcProcessedDateTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.njcProcessedDateTo.DropDownCalendar.TabIndex = 0;
            this.njcProcessedDateTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.njcProcessedDateTo.Enabled = false;
            this.njcProcessedDateTo.IsDirty = false;
            this.njcProcessedDateTo.Location = new System.Drawing.Point(423, 99);
            this.njcProcessedDateTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.njcProcessedDateTo.Name = "njcProcessedDateTo";
            this.njcProcessedDateTo.Nullable = true;
            this.njcProcessedDateTo.Required = false;
            this.njcProcessedDateTo.Size = new System.Drawing.Size(124, 20);
            this.njcProcessedDateTo.TabIndex = 17;
            this.njcProcessedDateTo.Value = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            //
            // lblProcessedDateTo
            //
            this.lblProcessedDateTo.AutoSize = true;
            this.lblProcessedDateTo.Location = new System.Drawing.Point(285, 100);
            this.lblProcessedDateTo.Name = "lblProcessedDateTo";
            this.lblProcessedDateTo.Size = new System.Drawing.Size(102, 13);
            this.lblProcessedDateTo.TabIndex = 15;
            this.lblProcessedDateTo.Text = "Date Processed To:";
            //
            // njcProcessedDateFrom
            //
            this.njcProcessedDateFrom.AssociatedLabel = this.lblProcessedDateFrom;
            this.njcProcessedDateFrom.BindableValue = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            //
            // njcProcessedDateFrom.DropDownCalendar
            //
            this.njcProcessedDateFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.njcProcessedDateFrom.DropDownCalendar.Name = "";
            this.njcProcessedDateFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.njcProcessedDateFrom.DropDownCalendar.TabIndex = 0;
            this.njcProcessedDateFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.njcProcessedDateFrom.Enabled = false;
            this.njcProcessedDateFrom.IsDirty = false;
            this.njcProcessedDateFrom.Location = new System.Drawing.Point(423, 73);
            this.njcProcessedDateFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.njcProcessedDateFrom.Name = "njcProcessedDateFrom";
            this.njcProcessedDateFrom.Nullable = true;
            this.njcProcessedDateFrom.Required = false;
            this.njcProcessedDateFrom.Size = new System.Drawing.Size(124, 20);
            this.njcProcessedDateFrom.TabIndex = 16;
            this.njcProcessedDateFrom.Value = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            //
            // lblProcessedDateFrom
            //
            this.lblProcessedDateFrom.AutoSize = true;
            this.lblProcessedDateFrom.Location = new System.Drawing.Point(285, 74);
            this.lblProcessedDateFrom.Name = "lblProcessedDateFrom";
            this.lblProcessedDateFrom.Size = new System.Drawing.Size(112, 13);
            this.lblProcessedDateFrom.TabIndex = 14;
            this.lblProcessedDateFrom.Text = "Date Processed From:";
            //
            // txtProcessedBy
            //
            this.txtProcessedBy.Location = new System.Drawing.Point(422, 47);
            this.txtProcessedBy.Name = "txtProcessedBy";
            this.txtProcessedBy.Size = new System.Drawing.Size(125, 20);
            this.txtProcessedBy.TabIndex = 13;
            //
            // lblProcessedBy
            //
            this.lblProcessedBy.AutoSize = true;
            this.lblProcessedBy.Location = new System.Drawing.Point(285, 50);
            this.lblProcessedBy.Name = "lblProcessedBy";
            this.lblProcessedBy.Size = new System.Drawing.Size(75, 13);
            this.lblProcessedBy.TabIndex = 12;
            this.lblProcessedBy.Text = "Processed By:";
            //
            // njcCreatedDateTo
            //
            this.njcCreatedDateTo.AssociatedLabel = this.lblCreatedDateTo;
            this.njcCreatedDateTo.BindableValue = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            // 
            // njcCreatedDateTo.DropDownCalendar
            //
            this.njcCreatedDateTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.njcCreatedDateTo.DropDownCalendar.Name = "";
            this.njcCreatedDateTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.njcCreatedDateTo.DropDownCalendar.TabIndex = 0;
            this.njcCreatedDateTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.njcCreatedDateTo.IsDirty = false;
            this.njcCreatedDateTo.Location = new System.Drawing.Point(145, 99);
            this.njcCreatedDateTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.njcCreatedDateTo.Name = "njcCreatedDateTo";
            this.njcCreatedDateTo.Nullable = true;
            this.njcCreatedDateTo.Required = false;
            this.njcCreatedDateTo.Size = new System.Drawing.Size(124, 20);
            this.njcCreatedDateTo.TabIndex = 11;
            this.njcCreatedDateTo.Value = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            //
            // lblCreatedDateTo
            //
            this.lblCreatedDateTo.AutoSize = true;
            this.lblCreatedDateTo.Location = new System.Drawing.Point(7, 100);
            this.lblCreatedDateTo.Name = "lblCreatedDateTo";
            this.lblCreatedDateTo.Size = new System.Drawing.Size(89, 13);
            this.lblCreatedDateTo.TabIndex = 4;
            this.lblCreatedDateTo.Text = "Date Created To:";
            //
            // njcCreatedDateFrom
            //
            this.njcCreatedDateFrom.AssociatedLabel = this.lblCreatedDateFrom;
            this.njcCreatedDateFrom.BindableValue = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            // 
            // njcCreatedDateFrom.DropDownCalendar
            //
            this.njcCreatedDateFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.njcCreatedDateFrom.DropDownCalendar.Name = "";
            this.njcCreatedDateFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.njcCreatedDateFrom.DropDownCalendar.TabIndex = 0;
            this.njcCreatedDateFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Dropdown;
            this.njcCreatedDateFrom.IsDirty = false;
            this.njcCreatedDateFrom.Location = new System.Drawing.Point(145, 73);
            this.njcCreatedDateFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.njcCreatedDateFrom.Name = "njcCreatedDateFrom";
            this.njcCreatedDateFrom.Nullable = true;
            this.njcCreatedDateFrom.Required = false;
            this.njcCreatedDateFrom.Size = new System.Drawing.Size(124, 20);
            this.njcCreatedDateFrom.TabIndex = 10;
            this.njcCreatedDateFrom.Value = new System.DateTime(2021, 9, 25, 0, 0, 0, 0);
            //
            // lblCreatedDateFrom
            //
            this.lblCreatedDateFrom.AutoSize = true;
            this.lblCreatedDateFrom.Location = new System.Drawing.Point(6, 77);
            this.lblCreatedDateFrom.Name = "lblCreatedDateFrom";
            this.lblCreatedDateFrom.Size = new System.Drawing.Size(99, 13);
            this.lblCreatedDateFrom.TabIndex = 3;
            this.lblCreatedDateFrom.Text = "Date Created From:";
            //
            // txtItemName
            //
            this.txtItemName.Location = new System.Drawing.Point(144, 47);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(125, 20);
            this.txtItemName.TabIndex = 7;
            //
            // lblItemName
            //
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(7, 50);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(38, 13);
            this.lblItemName.TabIndex = 0;
            this.lblItemName.Text = "Name:";
            //
            // grdResults
            //
            this.grdResults.AllowCellNavigation = false;
            this.grdResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdResults.DataRowTemplate = this.dataRowTemplate1;
            this.grdResults.FixedColumnSplitter.Visible = false;
            this.grdResults.FixedHeaderRows.Add(this.groupByRow1);
            this.grdResults.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdResults.Location = new System.Drawing.Point(12, 157);
            this.grdResults.Name = "grdResults";
            this.grdResults.ReadOnly = true;
            this.grdResults.RowSelectorPane.Visible = false;
            this.grdResults.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdResults.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdResults.Size = new System.Drawing.Size(809, 281);
            this.grdResults.TabIndex = 15;
            this.grdResults.TabStop = false;
            this.grdResults.UIStyle = Xceed.UI.UIStyle.Office2003;
            //
            // btnSearch
            //
            this.btnSearch.AssociatedLabel = null;
            this.btnSearch.AssociatedMenuName = null;
            this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Ok;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(708, 23);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Required = false;
            this.btnSearch.Size = new System.Drawing.Size(114, 23);
            this.btnSearch.TabIndex = 16;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            //
            // btnSelect
            //
            this.btnSelect.AssociatedLabel = null;
            this.btnSelect.AssociatedMenuName = null;
            this.btnSelect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Ok;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelect.Location = new System.Drawing.Point(708, 49);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Required = false;
            this.btnSelect.Size = new System.Drawing.Size(114, 23);
            this.btnSelect.TabIndex = 17;
            this.btnSelect.Text = "Import Item";
            this.btnSelect.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Ok;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(708, 89);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(114, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // lblFileType
            //
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(7, 23);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(53, 13);
            this.lblFileType.TabIndex = 21;
            this.lblFileType.Text = "File Type:";
            //
            // cboFileType
            //
            this.cboFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFileType.FormattingEnabled = true;
            this.cboFileType.Location = new System.Drawing.Point(144, 20);
            this.cboFileType.Name = "cboFileType";
            this.cboFileType.Size = new System.Drawing.Size(124, 21);
            this.cboFileType.TabIndex = 22;
            //
            // ProcessingQueue_BatchPayments
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 456);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.grpQueueFileSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(850, 495);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 495);
            this.Name = "ProcessingQueue_BatchPayments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Processing Queue";
            this.grpQueueFileSearch.ResumeLayout(false);
            this.grpQueueFileSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
