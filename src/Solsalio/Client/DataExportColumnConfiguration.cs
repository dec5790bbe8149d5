/*
 * Runs a dialog for choosing which source columns go into an export template and for setting each
 * chosen column's output options. The main constructor sorts the available columns by ordinal
 * position and copies the caller's template list. InitForm then builds and binds both grids and
 * loads the detail panel from the selected template column. The form switches between Edit mode,
 * where columns are added, removed and reordered, and Update mode, where one column's header,
 * format, sort priority, lengths, padding and trimming are edited and written back by SaveData.
 * Each edit path restores one rule: a column's Order, its index in templateColumns and its
 * template-grid row are the same number. The isLoading flag suppresses selection events while the
 * template grid is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Shared.DataExport;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Xceed.Grid;
using Microsoft.Data.SqlClient;
using System.Threading;


namespace Solsalio.Client
{
    /// <summary>
    /// Holds two lists. dataSourceColumns is what can be picked, and templateColumns is what has
    /// been picked. All state lives in fields shared by every method, so each change to
    /// templateColumns is followed by RefreshTemplateColumnGrid to bring the grid back in line.
    /// </summary>
    public class DataExportColumnConfiguration : Form
    {
        #region Private Members

        /// <summary>
        /// Passed with each method's own METHOD_NAME into every TortaraException, so the recorded
        /// call stack names this form.
        /// </summary>
        private const string CLASS_NAME = "DataExportColumnConfiguration";
        /// <summary>
        /// Either Edit or Update. setFormState, UpdateGridControls, btnSave_Click, btnCancel_Click
        /// and ntxtMinLength_TextChanged all branch on it, and InitForm starts it as Edit.
        /// </summary>
        private FormModes currentMode;
        /// <summary>
        /// Index of the selected template column, used both as a template-grid row index and as a
        /// templateColumns index. Callers set it before RefreshTemplateColumnGrid, which then
        /// selects that row. It defaults to 0.
        /// </summary>
        private int templateGridCurrentRow;
        /// <summary>
        /// The SourceColumn currently loaded into the detail controls. ValidateDetails compares its
        /// Order with the other columns' Order values to exclude it from the duplicate-header
        /// search.
        /// </summary>
        private SourceColumn currentColumn;
        /// <summary>
        /// Server name handed to CommonMethods.FillBoundCombo each time the format list is
        /// refilled. With the parameterless constructor it stays null.
        /// </summary>
        private string remoteServer;
        /// <summary>
        /// Set by every add, move and remove, and by entering Update mode. Nothing in this form
        /// sets it back to false. In Edit mode, UpdateGridControls enables Save from it.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Starts true so that events raised while the form is being built are ignored. InitForm
        /// clears it at the end, and CurrentRow_Changed does nothing while it is set.
        /// </summary>
        private bool isLoading = true;

        #endregion

        #region Public Members

        /// <summary>
        /// Available columns. The main constructor leaves them in OrdinalPosition order, and
        /// AddColumn indexes this list by the available grid's row number.
        /// </summary>
        public List<Parameter> dataSourceColumns = new List<Parameter>();
        /// <summary>
        /// Chosen columns, kept in Order sequence. The field is public, so the edited list can be
        /// read from the form after it closes.
        /// </summary>
        public List<SourceColumn> templateColumns = new List<SourceColumn>();

        #endregion

        #region FormInit

        /// <summary>
        /// Builds the form with both lists left empty, so both grids start with no rows and
        /// BindColumnControls loads nothing.
        /// </summary>
        public DataExportColumnConfiguration()
        {
            // Creates the controls and wires their event handlers. InitForm depends on these
            // controls existing.
            InitializeComponent();

            InitForm();
        }

        /// <summary>
        /// dataSourceColumns is sorted in place by OrdinalPosition, which changes the order of the
        /// caller's list. AddColumn reads this list by grid row index, so the grid must be bound in
        /// the same order.
        /// </summary>
        public DataExportColumnConfiguration(List<Parameter> columns, List<SourceColumn> tColumns, string sdiServer)
        {
            InitializeComponent();

            // The field refers to the caller's list object itself, not a copy.
            this.dataSourceColumns = columns;
            // Lower OrdinalPosition comes first. For example, positions 3, 1, 2 are bound as the
            // first, second and third rows in the order 1, 2, 3.
            this.dataSourceColumns.Sort((x, y) => x.OrdinalPosition.CompareTo(y.OrdinalPosition));

            // An empty tColumns leaves the field's own empty list in place.
            if (tColumns.Count > 0)
            {
                // A new list is built, so adding, removing or reordering entries here leaves the
                // caller's tColumns list unchanged. The SourceColumn objects are shared, though,
                // so property edits made by SaveData or by renumbering are visible through both
                // lists.
                this.templateColumns = new List<SourceColumn>(tColumns);
            }

            // Kept for the format lookup in BindColumnControls.
            this.remoteServer = sdiServer;

            InitForm();
        }

        /// <summary>
        /// The order matters. The grid columns must exist before rows are bound to them, and the
        /// template grid must be bound and a row selected before BindColumnControls reads
        /// templateGridCurrentRow. isLoading stays set throughout so that selection events are
        /// ignored.
        /// </summary>
        private void InitForm()
        {
            const string METHOD_NAME = "InitForm";

            try
            {
                // Set again even though the field starts true, so the whole start-up sequence runs
                // with selection events ignored.
                this.isLoading = true;


                this.currentMode = FormModes.Edit;

                // Puts the form in list-editing state, with the detail panel locked and the list
                // buttons enabled, before any data is bound.
                this.setFormState();

                InitDataSourceGrid();

                // Rows are added in dataSourceColumns order, which the constructor has already
                // sorted.
                BindDataSourceGrid();

                InitTemplateColumnGrid();

                // Renumbers Order from 0 and selects row templateGridCurrentRow. That value is
                // still 0 here, so the first template column starts selected when there is one.
                RefreshTemplateColumnGrid();

                // Sets Up, Down, Remove, Edit, Include-all and Save against the template grid now
                // that it has rows.
                this.UpdateGridControls();

                this.BindColumnControls();

                // From here on, selecting a template row reloads the detail panel through
                // CurrentRow_Changed.
                this.isLoading = false;
            }
            catch (TortaraException nex)
            {
                // The exception already carries a call stack. This method adds its own frame, and
                // the bare throw rethrows the same exception object.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                // SQL errors are wrapped in a TortaraException with an empty message and this
                // class and method name. Callers therefore receive one exception type.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                // Every other exception is wrapped the same way, so only TortaraException leaves
                // this method.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Adds the columns of the template grid. The hidden "order" column carries each row's
        /// Order value for Up, Down and Remove.
        /// </summary>
        private void InitTemplateColumnGrid()
        {
            const string METHOD_NAME = "InitTemplateColumnGrid";

            try
            {
                // The cast assumes the first fixed header row is a ColumnManagerRow.
                // InitializeComponent adds columnManagerRow3 to this grid's FixedHeaderRows.
                ColumnManagerRow header = (ColumnManagerRow)this.grdTemplateColumns.FixedHeaderRows[0];
                // Header sorting is turned off because the displayed row position must stay equal
                // to Order.
                header.AllowSort = false;

                // BeginInit and EndInit bracket the column additions, which the grid applies
                // together at EndInit.
                this.grdTemplateColumns.BeginInit();

                // These cell names are the keys that BindTemplateColumnGrid writes and that
                // btnUp_Click, btnDown_Click and btnRemove_Click read through Cells["order"].
                Column orderColumn = new Column("order", typeof(int));
                Column columnName = new Column("Column Name", typeof(string));
                Column dataType = new Column("Data Type", typeof(string));
                Column sortPriority = new Column("Sort Priority", typeof(int));

                columnName.Width = 175;
                dataType.Width = 75;
                sortPriority.Width = 79;

                orderColumn.Visible = false;

                // Visible columns are added in the order they are shown, and the hidden order
                // column is added last.
                this.grdTemplateColumns.Columns.Add(columnName);
                this.grdTemplateColumns.Columns.Add(dataType);
                this.grdTemplateColumns.Columns.Add(sortPriority);
                this.grdTemplateColumns.Columns.Add(orderColumn);

                this.grdTemplateColumns.EndInit();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The two visible columns hold display text. The two hidden ones keep the raw name and the
        /// DataType object for each source column.
        /// </summary>
        private void InitDataSourceGrid()
        {
            const string METHOD_NAME = "InitDataSourceGrid";

            try
            {
                // The hidden columnName cell keeps Parameter.Name, while the visible Column Name
                // cell shows DisplayText.
                Column namecolumn = new Column("columnName", typeof(string));
                // Typed as DataType so the cell holds the object itself rather than its display
                // text.
                Column datatypeColumn = new Column("dataType", typeof(DataType));

                namecolumn.Visible = false;
                datatypeColumn.Visible = false;

                // No widths are set here. BindDataSourceGrid resizes the columns after it fills
                // the rows.
                this.grdDataSourceColumns.Columns.Add(new Column("Column Name", typeof(string)));
                this.grdDataSourceColumns.Columns.Add(new Column("Data Type", typeof(string)));

                this.grdDataSourceColumns.Columns.Add(namecolumn);
                this.grdDataSourceColumns.Columns.Add(datatypeColumn);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Rebuilds the template grid rows from templateColumns in their current list order, so the
        /// caller must sort the list first.
        /// </summary>
        private void BindTemplateColumnGrid()
        {
            const string METHOD_NAME = "BindTemplateColumnGrid";

            try
            {
                // Clearing and adding rows can raise selection events, and this flag makes
                // CurrentRow_Changed ignore them.
                this.isLoading = true;

                if (this.grdTemplateColumns.DataRows != null)
                {
                    // The selection is cleared before the rows, so no selected row is left
                    // pointing at a removed row.
                    this.grdTemplateColumns.SelectedRows.Clear();
                    this.grdTemplateColumns.DataRows.Clear();
                }

                if (this.templateColumns.Count > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Shared.DataExport.SourceColumn column in templateColumns)
                    {
                        // The grid shows the column's source Name converted the same way as the
                        // detail panel's label, not the editable DisplayName. Changing the header
                        // therefore does not change the grid text.
                        string columnDisplayText = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(column.Name.Replace("_", " ").ToLower());

                        DataRow dtRow = this.grdTemplateColumns.DataRows.AddNew();
                        dtRow.Cells["Column Name"].Value = columnDisplayText;
                        dtRow.Cells["Data Type"].Value = column.DataType.DisplayText;
                        // The raw OrderBySequence is shown, so columns that are not sorted show 0.
                        dtRow.Cells["Sort Priority"].Value = column.OrderBySequence;
                        // This hidden value is what Up, Down and Remove read to find the selected
                        // column.
                        dtRow.Cells["order"].Value = column.Order;
                        // EndEdit commits the new row's cell values to the grid.
                        dtRow.EndEdit();
                    }
                }

                // Cleared here even when called from RefreshTemplateColumnGrid, which sets the
                // flag again straight afterwards.
                this.isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Rebuilds the available-columns grid in dataSourceColumns order. AddColumn relies on this
        /// to map a grid row back to a list entry.
        /// </summary>
        private void BindDataSourceGrid()
        {
            const string METHOD_NAME = "BindDataSourceGrid";

            try
            {
                // Clearing first means repeated calls rebuild the list instead of appending to it.
                if (this.grdDataSourceColumns.DataRows != null)
                {
                    this.grdDataSourceColumns.SelectedRows.Clear();
                    this.grdDataSourceColumns.DataRows.Clear();
                }

                if (this.dataSourceColumns.Count > 0)
                {

                    foreach (Parameter column in this.dataSourceColumns)
                    {
                        DataRow dtRow = this.grdDataSourceColumns.DataRows.AddNew();
                        // Each row carries the display text in the visible cells and the raw Name
                        // and DataType object in the hidden cells.
                        dtRow.Cells["Column Name"].Value = column.DisplayText;
                        dtRow.Cells["Data Type"].Value = column.DataType.DisplayText;
                        dtRow.Cells["columnName"].Value = column.Name;
                        dtRow.Cells["dataType"].Value = column.DataType;
                        dtRow.EndEdit();
                    }
                }

                //resize columns
                Grid.ResizeGridColumns(this.grdDataSourceColumns, "Column Name");
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Loads the detail controls from the column at templateGridCurrentRow. It does nothing
        /// when the template has no columns.
        /// </summary>
        private void BindColumnControls()
        {
            const string METHOD_NAME = "BindColumnControls";

            try
            {
                if (this.templateColumns != null && templateColumns.Count > 0)
                {
                    // templateGridCurrentRow must be a valid index. An index past the end throws,
                    // and the catch blocks below wrap that exception.
                    this.currentColumn = templateColumns[this.templateGridCurrentRow];

                    // The name is shown in title case with underscores as spaces. For example,
                    // ORDER_DATE becomes "Order Date".
                    string columnName = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(this.currentColumn.Name.Replace("_", " ").ToLower());

                    // The header box shows DisplayName, which the user can edit, while
                    // lblColumnName gets the converted source Name, which the user cannot.
                    this.txtColumnHeader.Text = currentColumn.DisplayName;
                    this.txtValueIfNothing.Text = this.currentColumn.ValueIfNothing;
                    // OrderBySequence is converted to decimal because the up-down control holds a
                    // decimal Value.
                    this.nudSortSequence.Value = Convert.ToDecimal(currentColumn.OrderBySequence);
                    this.chkQuoteField.Checked = currentColumn.QuoteField;
                    this.lblColumnName.Text = columnName;
                    // PaddingChar is shown as one character of text.
                    txtPadChar.Text = currentColumn.PaddingChar.ToString();
                    ntxtMinLength.Text = currentColumn.MinLength.ToString();

                    // Zero lengths are shown as blank, matching how SaveData stores a blank entry.
                    if (currentColumn.MinLength != 0)
                    {
                        ntxtMinLength.Text = currentColumn.MinLength.ToString();
                    }
                    else
                    {
                        ntxtMinLength.Text = string.Empty;
                    }

                    if (currentColumn.MaxLength != 0)
                    {
                        ntxtMaxLength.Text = currentColumn.MaxLength.ToString();
                    }
                    else
                    {
                        ntxtMaxLength.Text = string.Empty;
                    }

                    // Any stored value other than 'L', such as 'R', selects Right. Trim direction
                    // below is handled the same way.
                    if (currentColumn.Padding == 'L')
                    {
                        this.rdoPadLeft.Checked = true;  
                    }
                    else
                    {
                        this.rdoPadRight.Checked = true;
                    }

                    if (currentColumn.TrimDirection == 'L')
                    {
                        this.rdoTrimLeft.Checked = true;
                    }
                    else
                    {
                        this.rdoTrimRight.Checked = true;
                    }

                    // The column's data type id is the only argument passed to the format stored
                    // procedure.
                    object[] param = new object[] { currentColumn.DataType.Id };

                    // The format list is refilled every time a column is selected because it is
                    // filtered by that column's data type id. A previously chosen format can only
                    // be selected after the list has been filled.
                    CommonMethods.FillBoundCombo(this.cboFormat, this.remoteServer, "data_export_column_formats_retrieve_p", "description", "id", false, true, true, param);

                    if (currentColumn.ColumnFormat != null)
                    {
                        // Only the id is assigned, and the combo then shows the matching entry
                        // from the list it was just filled with.
                        this.cboFormat.SelectedValue = currentColumn.ColumnFormat.Id;
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region setFormState/control state management
        /// <summary>
        /// Edit mode is list editing: the column list can be changed and the detail panel is
        /// locked. Update mode edits one column's details: the lists are disabled and the detail
        /// panel is unlocked. Save and Cancel act on whichever mode is current.
        /// </summary>
        private void setFormState()
        {
            const string METHOD_NAME = "setFormState";

            try
            {
                // Runs before the mode switch. In Edit mode it is also called again after the
                // block below enables every list button.
                this.UpdateGridControls();

                switch (this.currentMode)
                {
                    case FormModes.Edit:
                        // The detail panel is locked here and unlocked in Update mode, so column
                        // properties can only be changed after Edit is pressed.
                        CommonMethods.LockControls(this.pnlDetails, true);
                        this.btnSave.Text = "Save and Close";
                        this.grdDataSourceColumns.Enabled = true;
                        this.grdTemplateColumns.Enabled = true;
                        this.btnUp.Enabled = true;
                        this.btnDown.Enabled = true;
                        this.btnIncludeOne.Enabled = true;
                        this.btnIncludeAll.Enabled = true;
                        this.btnRemove.Enabled = true;
                        this.btnEdit.Enabled = true;
                        // Applies the per-row rules again after the blanket enables above. Up,
                        // Down, Remove, Edit, Include-all and Save end up enabled only where the
                        // selection and isDirty allow.
                        this.UpdateGridControls();
                        break;
                    case FormModes.Update:
                        CommonMethods.LockControls(this.pnlDetails, false);
                        // In Update mode Save is enabled whatever isDirty holds.
                        this.btnSave.Enabled = true;
                        this.btnSave.Text = "Save";

                        this.grdDataSourceColumns.Enabled = false;
                        this.btnUp.Enabled = false;
                        this.btnDown.Enabled = false;
                        this.btnIncludeOne.Enabled = false;
                        this.btnIncludeAll.Enabled = false;
                        this.btnRemove.Enabled = false;
                        this.btnEdit.Enabled = false;
                        // Padding options only apply when a minimum length is entered, and trim
                        // options only when a maximum length is entered.
                        this.rdoPadLeft.Enabled = ntxtMinLength.Text.Length > 0 ? true : false;
                        this.rdoPadRight.Enabled = ntxtMinLength.Text.Length > 0 ? true : false;
                        this.txtPadChar.Enabled = ntxtMinLength.Text.Length > 0 ? true : false;
                        this.rdoTrimLeft.Enabled = ntxtMaxLength.Text.Length > 0 ? true : false;
                        this.rdoTrimRight.Enabled = ntxtMaxLength.Text.Length > 0 ? true : false;
                        // The template grid is disabled so the selection cannot move to another
                        // column while this one is being edited.
                        this.grdTemplateColumns.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Only acts in Edit mode. Include-all is offered only while the template is empty. Up is
        /// disabled on the first row, Down on the last row, and Save until something has changed.
        /// </summary>
        private void UpdateGridControls()
        {
            const string METHOD_NAME = "UpdateGridControls";

            try
            {
                if (this.currentMode == FormModes.Edit)
                {
                    // The selected row's position in the template grid is used as the column's
                    // index, since both follow Order.
                    int currentRow = this.grdTemplateColumns.DataRows.IndexOf((DataRow)this.grdTemplateColumns.CurrentRow);

                    this.btnIncludeAll.Enabled = this.templateColumns.Count == 0;
                    // For example, with three columns, row 0 disables Up, row 2 disables Down, and
                    // row 1 enables both.
                    this.btnUp.Enabled = currentRow == 0 ? false : true;
                    this.btnDown.Enabled = currentRow == (this.templateColumns.Count - 1) ? false : true;
                    this.btnRemove.Enabled = this.templateColumns.Count > 0 ? true : false;
                    // Edit needs both a current row and at least one template column.
                    this.btnEdit.Enabled = this.grdTemplateColumns.CurrentRow != null && this.templateColumns.Count > 0 ? true : false;
                    this.btnSave.Enabled = this.isDirty;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sorts templateColumns by Order and renumbers Order to 0..n-1, then rebuilds the grid.
        /// After this, a column's Order, its index in templateColumns and its grid row index are
        /// all the same number. Up, Down, Remove, validation and row selection all depend on that.
        /// </summary>
        private void RefreshTemplateColumnGrid()
        {
            const string METHOD_NAME = "RefreshTemplateColumnGrid";

            try
            {
                // Set before the renumbering and rebinding, so selection events are ignored
                // throughout.
                this.isLoading = true;

                if (this.templateColumns.Count > 0)
                {
                    // Sorting by the existing Order puts moved columns in place. For example,
                    // after Up swaps Orders 2 and 3, the two columns trade list positions here.
                    this.templateColumns.Sort((x, y) => x.Order.CompareTo(y.Order));

                    int orderNumber = 0;

                    foreach (SourceColumn column in this.templateColumns)
                    {
                        // Renumbering closes gaps. After a removal, Orders 0, 2, 3 become 0, 1, 2.
                        column.Order = orderNumber;
                        orderNumber++;
                    }
                }

                // BindTemplateColumnGrid clears isLoading when it finishes, so the flag is set
                // again below. This stops the selection changes that follow from running
                // CurrentRow_Changed while the grid is being rebuilt.
                this.BindTemplateColumnGrid();

                this.isLoading = true;

                if (this.templateColumns.Count > 0)
                {
                    // The previous selection is cleared so that only the target row is selected
                    // afterwards.
                    this.grdTemplateColumns.SelectedRows.Clear();
                    // templateGridCurrentRow must already be a valid index here. Callers set it
                    // before calling, for example Count - 1 after an add.
                    this.grdTemplateColumns.CurrentRow = this.grdTemplateColumns.DataRows[this.templateGridCurrentRow];
                    // Setting CurrentRow is what the Up, Down and Remove handlers read. Adding the
                    // row to SelectedRows also highlights it.
                    this.grdTemplateColumns.SelectedRows.Add((Row)this.grdTemplateColumns.DataRows[this.templateGridCurrentRow]);
                }

                // From here on, user selections may reload the detail panel again.
                this.isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns to list editing and reloads the controls from the stored column, discarding what
        /// was typed.
        /// </summary>
        private void CancelEdit()
        {
            const string METHOD_NAME = "CancelAddorEdit";

            try
            {
                // The form goes back to Edit mode before the rebind, so the detail panel is locked
                // again.
                this.currentMode = FormModes.Edit;
                this.setFormState();
                // Reloads from templateColumns[templateGridCurrentRow]. SaveData has not copied
                // the typed values, so they are overwritten.
                this.BindColumnControls();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Save/Validation/Add/Remove routines

        /// <summary>
        /// Renumbers the sort priorities that are above zero to a gap-free run starting at 1,
        /// keeping their relative order, and leaves zero (not sorted on) untouched. For example,
        /// priorities 0, 3, 5, 9 become 0, 1, 2, 3. The list is then put back in Order sequence,
        /// because other code uses list position as the column position.
        /// </summary>
        private void ShuffleSortPriorities()
        {
            const string METHOD_NAME = "ShuffleSortPriorities";

            try
            {
                // List.Sort is not stable, so columns that share a priority can come out in either
                // order before they are renumbered.
                this.templateColumns.Sort((x, y) => x.OrderBySequence.CompareTo(y.OrderBySequence));
                // Numbering starts at 1 because 0 is kept for columns that are not sorted on.
                int seqNo = 1;

                foreach (SourceColumn column in this.templateColumns)
                {
                    // Zero-priority columns sort first and are skipped here, so they stay 0 and do
                    // not use up a number.
                    if (column.OrderBySequence > 0)
                    {
                        column.OrderBySequence = seqNo;
                        seqNo++;
                    }
                }

                // Restores Order sequence. Without this, templateColumns[templateGridCurrentRow]
                // and the grid rows would no longer point at the same column.
                this.templateColumns.Sort((x, y) => x.Order.CompareTo(y.Order));
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Copies the detail controls into the selected column. It returns false and changes
        /// nothing when ValidateDetails fails. On success it rebinds the grid and the controls so
        /// they show the renumbered Order and priority values.
        /// </summary>
        private bool SaveData()
        {
            const string METHOD_NAME = "SaveData";

            bool returnVal = true;

            try
            {
                // When validation fails nothing is copied, so the column keeps its previous values
                // and the caller stays in Update mode.
                if (this.ValidateDetails())
                {
                    // col refers to the same object as the list entry, so each assignment below
                    // changes the stored column directly.
                    SourceColumn col = (SourceColumn)this.templateColumns[this.templateGridCurrentRow];

                    col.DisplayName = this.txtColumnHeader.Text;
                    col.ValueIfNothing = this.txtValueIfNothing.Text;

                    //Shuffle the sort sequence before setting it
                    if ((int)this.nudSortSequence.Value > 0)
                    {
                        // The up-down value is truncated to int. It is above zero in this branch.
                        int value = (int)this.nudSortSequence.Value;

                        //Check for any other columns with this sequence value
                        //or greater. Add 1
                        foreach (SourceColumn templateColumn in this.templateColumns)
                        {
                            if (templateColumn.OrderBySequence >= value)
                            {
                                templateColumn.OrderBySequence += 1;
                            }
                        }

                        // For example, with A at 1, B at 3 and this column at 2, choosing 1 bumps
                        // A to 2, this column to 3 and B to 4. This column then takes 1, which
                        // gives 1, 2, 4.
                        col.OrderBySequence = value;
                        // Renumbering turns the example's 1, 2, 4 into 1, 2, 3, closing the gap
                        // that the bump and the column's old priority left.
                        this.ShuffleSortPriorities();
                    }
                    else
                    {
                        // Zero takes the column out of sorting. The remaining priorities are still
                        // renumbered so that the gap left behind closes.
                        col.OrderBySequence = 0;
                        this.ShuffleSortPriorities();
                    }

                    col.QuoteField = this.chkQuoteField.Checked;

                    // DBNull means the combo is on its empty entry, so the column ends up with no
                    // format.
                    if (this.cboFormat.SelectedValue != DBNull.Value)
                    {
                        SourceColumnFormat format = new SourceColumnFormat();
                        // SelectedValue carries the format id from the combo's id member,
                        // converted to int.
                        format.Id = Convert.ToInt32(this.cboFormat.SelectedValue);
                        // The description stored with the format is taken from the combo's
                        // SelectedText.
                        format.Description = this.cboFormat.SelectedText.ToString();

                        col.ColumnFormat = format;
                    }
                    else
                    {
                        col.ColumnFormat = null;
                    }

                    // A blank minimum length is stored as 0, which BindColumnControls shows again
                    // as blank. The pad character is only read when a length is given, and
                    // ValidateDetails has already required one in that case.
                    if (this.ntxtMinLength.Text != string.Empty)
                    {
                        // Convert.ToChar on a string needs exactly one character. txtPadChar has
                        // MaxLength 1, and ValidateDetails has already required it to be non-empty
                        // when a minimum length is given.
                        col.MinLength = Convert.ToInt32(this.ntxtMinLength.Text);
                        col.PaddingChar = Convert.ToChar(this.txtPadChar.Text);
                    }
                    else
                    {
                        // With no minimum length, PaddingChar is left as it was.
                        col.MinLength = 0;
                    }

                    // As with the minimum, 0 stands for no maximum length.
                    if (this.ntxtMaxLength.Text != string.Empty)
                    {
                        col.MaxLength = Convert.ToInt32(this.ntxtMaxLength.Text);
                    }
                    else
                    {
                        col.MaxLength = 0;
                    }

                    // Padding and trim are stored as 'L' or 'R'. Anything other than Left is saved
                    // as 'R'.
                    if (this.rdoPadLeft.Checked)
                    {
                        // Padding and trim directions are saved even when the matching length is
                        // blank and their radio buttons are disabled.
                        col.Padding = 'L';
                    }
                    else
                    {
                        col.Padding = 'R';
                    }

                    if (this.rdoTrimLeft.Checked)
                    {
                        col.TrimDirection = 'L';
                    }
                    else
                    {
                        col.TrimDirection = 'R';
                    }

                    this.templateColumns[this.templateGridCurrentRow] = col;

                    // Rebinding shows the renumbered sort priorities in the grid and keeps
                    // templateGridCurrentRow selected.
                    this.RefreshTemplateColumnGrid();

                    // Rereads the saved column, so the controls show the stored values, such as
                    // the renumbered priority and a blank length for 0.
                    this.BindColumnControls();
                }
                else
                {
                    returnVal = false;
                }

                return returnVal;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Whole-template check that runs before the dialog returns OK. At least one column is
        /// needed, and display names must be unique. Rows with duplicate headers are coloured so
        /// the user can find them.
        /// </summary>
        private bool ValidateForm()
        {
            const string METHOD_NAME = "ValidateForm";

            try
            {
                bool returnVal = true;

                // Both checks run even when the first one fails, so the user can see two messages
                // in turn.
                if (this.templateColumns.Count == 0)
                {
                    MessageBox.Show("No columns have been selected. Select at least one column from the left panel to include in this template", "No Columns Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    returnVal = false;
                }

                // The grid's text colour is reset before duplicate rows are marked.
                this.grdTemplateColumns.ForeColor = Color.Empty;
                // Groups by exact, case-sensitive DisplayName. Any group with more than one member
                // is a duplicate.
                var duplicates = this.templateColumns.GroupBy(x => new { x.DisplayName }).Where(x => x.Skip(1).Any()).ToList();

                if (duplicates.Any())
                {
                    foreach (var item in duplicates)
                    {
                        foreach (SourceColumn column in this.templateColumns)
                        {
                            if (column.DisplayName == item.Key.DisplayName)
                            {
                                // Order equals the grid row index after RefreshTemplateColumnGrid,
                                // so it can be used to find the row to colour.
                                int rowNo = column.Order;
                                this.grdTemplateColumns.DataRows[rowNo].ForeColor = Color.Firebrick;
                                this.grdTemplateColumns.SelectedRows.Clear();
                            }
                        }
                    }
                    MessageBox.Show("There are one or more duplicate column headers in this column list. Each column header must be unique.", "Duplicate Column Headers", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    returnVal = false;
                }

                return returnVal;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Checks only the column being edited. The header must be non-empty and not used by any
        /// other column, and a minimum length needs a pad character. The labels are reset first so
        /// that errors from an earlier attempt are cleared.
        /// </summary>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";

            try
            {
                bool bReturnVal = true;
                CommonMethods.RestoreLabels(this.grpProperties, Color.Empty);
                CommonMethods.RestoreLabels(this.grpMinLength, Color.Empty);
                CommonMethods.RestoreLabels(this.grpMaxLength, Color.Empty);

                //run through columns to ensure that no other objects have the same 
                //display name
                if (this.txtColumnHeader.Text == string.Empty)
                {
                    // An empty header fails at once and skips the duplicate search.
                    bReturnVal = false;
                    this.lblName.ForeColor = Color.Firebrick;
                }
                else
                {
                    string columnHeader = this.txtColumnHeader.Text;

                    foreach (SourceColumn column in templateColumns)
                    {
                        // The column itself is excluded by Order rather than by name, so keeping
                        // its own header unchanged does not count as a duplicate.
                        if (column.DisplayName == columnHeader && column.Order != this.currentColumn.Order)
                        {
                            bReturnVal = false;
                            this.lblName.ForeColor = Color.Firebrick;
                            // The warning is shown once for each other column that shares the
                            // header.
                            MessageBox.Show("There is already a column with this column header defined. Column headers must by unique.", "Duplicate Header Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                //validate the min length fields
                if (this.ntxtMinLength.Text != string.Empty)
                {
                    // A minimum length without a pad character fails, because SaveData turns the
                    // pad text into a single char.
                    if (this.txtPadChar.Text == string.Empty)
                    {
                        bReturnVal = false;
                        this.lblPadChar.ForeColor = Color.Firebrick;
                    }
                }

                if (bReturnVal)
                {
                    // lblRequired is hidden only when every check passed, including the
                    // duplicate-header check.
                    this.lblRequired.Visible = false;
                }
                else
                {
                    this.lblRequired.Visible = true;
                }

                return bReturnVal;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds a template column with defaults: Left padding and trim, no sort, no length
        /// limits. Its Order is placed after the existing columns.
        /// </summary>
        private SourceColumn NewColumn(Parameter column)
        {
            const string METHOD_NAME = "NewColumn";

            try
            {
                // QuoteField, ValueIfNothing, PaddingChar and ColumnFormat are not set, so they
                // keep SourceColumn's own defaults. Order is read before the caller adds the
                // column. With three columns already present, the new one gets Order 3, which
                // matches its list index after Add.
                SourceColumn newColumn = new SourceColumn
                {
                    Name = column.Name,
                    DisplayName = column.DisplayText,
                    DataType = column.DataType,
                    Padding = 'L',
                    TrimDirection = 'L',
                    Order = this.templateColumns.Count,
                    OrderBySequence = 0,
                    MaxLength = 0,
                    MinLength = 0,
                };

                return newColumn;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Adds the selected available column to the end of the template and selects it. Nothing
        /// happens when no row is selected.
        /// </summary>
        private void AddColumn()
        {
            const string METHOD_NAME = "AddColumn";

            try
            {
                SourceColumn newColumn = new SourceColumn();

                if (this.grdDataSourceColumns.CurrentRow != null)
                {
                    // The form counts as changed as soon as a column is added.
                    this.isDirty = true;

                    // The available grid's row index maps directly to dataSourceColumns, because
                    // BindDataSourceGrid added the rows in list order.
                    int currentRow = this.grdDataSourceColumns.DataRows.IndexOf((DataRow)this.grdDataSourceColumns.CurrentRow);

                    newColumn = this.NewColumn(this.dataSourceColumns[currentRow]);

                    // No check stops the same source column being added twice. Both copies get the
                    // same DisplayName, so ValidateForm's duplicate-header check rejects the
                    // template until one is renamed or removed.
                    this.templateColumns.Add(newColumn);

                    // The new column is last, so its index is Count - 1, and
                    // RefreshTemplateColumnGrid then selects it.
                    this.templateGridCurrentRow = this.templateColumns.Count - 1;

                    this.RefreshTemplateColumnGrid();
                    // Loads the new column's details into the still-locked panel.
                    this.BindColumnControls();
                    this.UpdateGridControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Appends every available column in source order. Each NewColumn call reads the growing
        /// Count, so the Order values are consecutive. The button is only enabled while the
        /// template is empty.
        /// </summary>
        private void AddAllColumns()
        {
            const string METHOD_NAME = "AddAllColumns";

            try
            {
                this.isDirty = true;

                int orderBy = this.templateColumns.Count;

                // Each available column is added once, in the OrdinalPosition order the
                // constructor set.
                foreach (Parameter customColumn in dataSourceColumns)
                {
                    SourceColumn newColumn = this.NewColumn(customColumn);
                    this.templateColumns.Add(newColumn);
                    orderBy++;
                }

                // The last column added is selected, as in AddColumn. With no available columns
                // this is -1, but both the refresh and BindColumnControls skip an empty template.
                this.templateGridCurrentRow = this.templateColumns.Count - 1;

                this.RefreshTemplateColumnGrid();
                this.BindColumnControls();
                this.UpdateGridControls();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (SqlException SQLexception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// In Edit mode this closes the dialog. In Update mode it only abandons the detail edit.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";

            try
            {
                if (this.currentMode == FormModes.Edit)
                {
                    // DialogResult is not set to OK on this path. Only the Save path in Edit mode
                    // sets it.
                    this.Close();
                }
                else
                {
                    // In Update mode the dialog stays open, and the column's stored values are
                    // shown again.
                    this.CancelEdit();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Event handlers are the top of this form's call chain, so errors are shown to the
                // user here instead of being rethrown.
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Entering Update mode marks the form dirty before any change is made, so Save stays
        /// enabled afterwards.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnEdit_Click";

            try
            {
                this.isDirty = true;
                this.currentMode = FormModes.Update;
                // setFormState unlocks the details and disables the lists. UpdateGridControls then
                // does nothing, because the mode is no longer Edit.
                this.setFormState();
                this.UpdateGridControls();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// In Update mode this saves the column details and returns to list editing. In Edit mode
        /// it validates the whole list and closes with OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";

            try
            {
                if (this.currentMode == FormModes.Update)
                {
                    // When SaveData returns false the mode stays Update, so the user can correct
                    // the highlighted fields.
                    if (SaveData())
                    {
                        this.currentMode = FormModes.Edit;
                        // Back in Edit mode, setFormState's call to UpdateGridControls re-enables
                        // Save, because isDirty is already true.
                        this.setFormState();
                    }
                }
                else
                {
                    if (this.ValidateForm())
                    {
                        // Only this path sets DialogResult to OK, and only after ValidateForm
                        // accepts the whole list.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Adds the selected available column to the end of the template. The button states are
        /// refreshed once inside AddColumn and again here.
        /// </summary>
        private void btnIncludeOne_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnIncludeOne_Click";

            try
            {
                this.AddColumn();
                this.UpdateGridControls();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Adds every available column. UpdateGridControls enables this button only while the
        /// template is empty.
        /// </summary>
        private void btnIncludeAll_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnIncludeAll";

            try
            {
                this.AddAllColumns();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Swaps the selected column with the one above it by exchanging their Order values. For
        /// example, Order 3 becomes 2 and the column that was 2 becomes 3.
        /// RefreshTemplateColumnGrid then re-sorts the list, and the selection follows the moved
        /// column.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnUp_Click";

            try
            {
                if (this.grdTemplateColumns.CurrentRow != null)
                {
                    // The hidden order cell gives the column's Order. After each refresh it equals
                    // the row position.
                    int currentOrder = Convert.ToInt32(((CellRow)((DataRow)this.grdTemplateColumns.CurrentRow)).Cells["order"].Value);

                    // The first row has nothing above it to swap with.
                    if (currentOrder != 0)
                    {
                        // Only the columns at currentOrder and currentOrder - 1 change, and all
                        // others keep their Order.
                        foreach (SourceColumn column in this.templateColumns)
                        {
                            if (column.Order == currentOrder)
                            {
                                column.Order -= 1;
                            }
                            else if (column.Order == (currentOrder - 1))
                            {
                                column.Order += 1;
                            }
                        }

                        // The selection follows the moved column to its new index.
                        this.templateGridCurrentRow = currentOrder - 1;

                        this.isDirty = true;

                        this.RefreshTemplateColumnGrid();
                        this.UpdateGridControls();
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click: it swaps Order with the next column, and the last row cannot move
        /// down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnDown_Click";

            try
            {
                if (this.grdTemplateColumns.CurrentRow != null)
                {
                    int currentOrder = Convert.ToInt32(((CellRow)((DataRow)this.grdTemplateColumns.CurrentRow)).Cells["order"].Value);

                    // For example, with four columns the row at Order 3 is last and is not moved.
                    if (currentOrder != (this.templateColumns.Count - 1))
                    {
                        foreach (SourceColumn column in this.templateColumns)
                        {
                            if (column.Order == currentOrder)
                            {
                                column.Order += 1;
                            }
                            else if (column.Order == (currentOrder + 1))
                            {
                                column.Order -= 1;
                            }
                        }

                        this.isDirty = true;
                        // currentOrder + 1 is a valid index, because the last row was excluded
                        // above.
                        this.templateGridCurrentRow = currentOrder + 1;
                        this.RefreshTemplateColumnGrid();
                        this.UpdateGridControls();
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Removes the selected column by position. Its "order" cell equals its list index because
        /// the grid is always rebuilt from the renumbered list.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnRemove_Click";

            try
            {
                if (this.grdTemplateColumns.CurrentRow != null)
                {
                    this.isDirty = true;
                    // Read before the removal. It is both the list index to remove and the
                    // starting point for the new selection.
                    int currentOrder = Convert.ToInt32(((CellRow)((DataRow)this.grdTemplateColumns.CurrentRow)).Cells["order"].Value);

                    int indexVal = currentOrder;

                    // When the last row is removed and others remain, the row above it gets the
                    // selection. For any other row, the next column moves into the same index.
                    // When the only column is removed, the index stays 0 but the list is empty, so
                    // the refresh selects nothing.
                    if (indexVal == this.templateColumns.Count - 1 && this.templateColumns.Count > 1)
                    {
                        // For example, removing index 4 of five selects index 3. Removing index 1
                        // of five keeps index 1, which now holds the column that was below.
                        indexVal--;
                    }

                    // RemoveAt shifts later columns down one index, and RefreshTemplateColumnGrid
                    // then renumbers their Order to match.
                    this.templateColumns.RemoveAt(currentOrder);

                    this.templateGridCurrentRow = indexVal;

                    this.RefreshTemplateColumnGrid();
                    this.BindColumnControls();
                    this.UpdateGridControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Wired to SelectedRowsChanged. It is ignored while isLoading is set, because rebinding
        /// the grid raises the event with rows that no longer match templateColumns.
        /// </summary>
        private void CurrentRow_Changed(object sender, EventArgs e)
        {
            const string METHOD_NAME = "CurrentRow_Changed";

            try
            {
                if (!this.isLoading)
                {
                    // The grid row index is used directly as the templateColumns index. This
                    // relies on the grid having been built from the list in Order sequence.
                    this.templateGridCurrentRow = this.grdTemplateColumns.DataRows.IndexOf((DataRow)this.grdTemplateColumns.CurrentRow);

                    this.currentColumn = templateColumns[this.templateGridCurrentRow];

                    // Reloading the details also refills the format list for the newly selected
                    // column's data type.
                    this.BindColumnControls();
                    // Up and Down are re-evaluated for the new row position.
                    this.UpdateGridControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

        /// <summary>
        /// Keeps the padding options in step with the minimum-length box while the user types. It
        /// also runs when BindColumnControls sets that box's text.
        /// </summary>
        private void ntxtMinLength_TextChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "ntxtMinLength_TextChanged";

            try
            {
                // Padding controls are enabled only outside Edit mode, so rebinding in Edit mode
                // leaves them locked.
                if (this.ntxtMinLength.Text.Length > 0 && this.currentMode != FormModes.Edit)
                {
                    this.rdoPadLeft.Enabled = true;
                    this.rdoPadRight.Enabled = true;
                    this.txtPadChar.Enabled = true;
                }
                else
                {
                    this.rdoPadLeft.Enabled = false;
                    this.rdoPadRight.Enabled = false;
                    this.txtPadChar.Enabled = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Enables the trim options whenever the maximum-length box has text. Unlike the
        /// minimum-length handler, it does not check the form mode.
        /// </summary>
        private void ntxtMaxLength_TextChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "ntxtMaxLength_TextChanged";

            try
            {
                if (this.ntxtMaxLength.Text.Length > 0)
                {
                    this.rdoTrimLeft.Enabled = true;
                    this.rdoTrimRight.Enabled = true;
                }
                else
                {
                    this.rdoTrimLeft.Enabled = false;
                    this.rdoTrimRight.Enabled = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException SQLexception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, SQLexception));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataRow dataRow1;
        private ColumnManagerRow columnManagerRow2;
        private DataRow dataRowTemplate1;
        /// <summary>
        /// Moves the selected template column down. UpdateGridControls disables it on the last row.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnDown;
        /// <summary>
        /// Moves the selected template column up. UpdateGridControls disables it on the first row.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnUp;
        /// <summary>
        /// Adds every available column at once. It is enabled only while the template is empty.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnIncludeAll;
        /// <summary>
        /// Adds the available column selected in grdDataSourceColumns.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnIncludeOne;
        private Tortara.Framework.Controls.NGroupBox nGroupBox2;
        /// <summary>
        /// Template grid. It is read-only and allows one selected row, and its SelectedRowsChanged
        /// event is wired to CurrentRow_Changed.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdTemplateColumns;
        /// <summary>
        /// Row template assigned to the template grid.
        /// </summary>
        private DataRow dataRow2;
        /// <summary>
        /// Header row of the template grid. InitTemplateColumnGrid reaches it as FixedHeaderRows[0]
        /// to turn off header sorting.
        /// </summary>
        private ColumnManagerRow columnManagerRow3;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        /// <summary>
        /// Available-columns grid. It is read-only, allows one selected row and has no selection
        /// handler. AddColumn reads its current row.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdDataSourceColumns;
        /// <summary>
        /// Row template assigned to the available-columns grid.
        /// </summary>
        private DataRow dataRow3;
        /// <summary>
        /// Header row of the available-columns grid.
        /// </summary>
        private ColumnManagerRow columnManagerRow4;
        /// <summary>
        /// Holds the properties, minimum-length and maximum-length group boxes. setFormState locks
        /// and unlocks it as a whole.
        /// </summary>
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NGroupBox grpProperties;
        private Tortara.Framework.Controls.NCheckBox chkQuoteField;
        /// <summary>
        /// Sort priority entry. SaveData treats 0 as not sorted on and renumbers positive values.
        /// </summary>
        private Tortara.Framework.Controls.NNumericUpDown nudSortSequence;
        /// <summary>
        /// A drop-down list that BindColumnControls refills for each column's data type. SaveData
        /// reads both SelectedValue and SelectedText from it.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboFormat;
        private Tortara.Framework.Controls.NSimpleTextBox txtValueIfNothing;
        /// <summary>
        /// Column header entry. ValidateDetails requires it and checks that no other column uses
        /// the same header.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtColumnHeader;
        private Tortara.Framework.Controls.NLabel lblQuoteField;
        private Tortara.Framework.Controls.NLabel lblSortSequence;
        private Tortara.Framework.Controls.NLabel lblFormat;
        private Tortara.Framework.Controls.NLabel lblValueIfNothing;
        private Tortara.Framework.Controls.NLabel lblName;
        private Tortara.Framework.Controls.NGroupBox grpMaxLength;
        private Tortara.Framework.Controls.NLabel lblTrim;
        private Tortara.Framework.Controls.NRadioButton rdoTrimRight;
        private Tortara.Framework.Controls.NRadioButton rdoTrimLeft;
        /// <summary>
        /// An integer box that rejects negatives. Blank means no maximum, and its TextChanged
        /// handler enables the trim options.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox ntxtMaxLength;
        private Tortara.Framework.Controls.NLabel lblMaxLength;
        private Tortara.Framework.Controls.NGroupBox grpMinLength;
        /// <summary>
        /// Limited to one character by MaxLength, which matches the single-char conversion in
        /// SaveData.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtPadChar;
        private Tortara.Framework.Controls.NLabel lblPadChar;
        private Tortara.Framework.Controls.NLabel lbloPadding;
        private Tortara.Framework.Controls.NRadioButton rdoPadRight;
        private Tortara.Framework.Controls.NRadioButton rdoPadLeft;
        /// <summary>
        /// An integer box that rejects negatives. Blank means no minimum, and its TextChanged
        /// handler enables the padding options outside Edit mode.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox ntxtMinLength;
        private Tortara.Framework.Controls.NLabel lblMinLength;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        /// <summary>
        /// Hidden at start. ValidateDetails shows it whenever a check fails.
        /// </summary>
        protected Tortara.Framework.Controls.NLabel lblRequired;
        /// <summary>
        /// Its text switches between Save and Close in Edit mode and Save in Update mode, matching
        /// the two actions in btnSave_Click.
        /// </summary>
        protected Tortara.Framework.Controls.NButton btnSave;
        /// <summary>
        /// Closes the dialog in Edit mode and drops the detail edit in Update mode.
        /// </summary>
        protected Tortara.Framework.Controls.NButton btnCancel;
        /// <summary>
        /// Enters Update mode for the selected template column.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnEdit;
        /// <summary>
        /// Removes the selected template column. It is enabled while the template has any columns.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnRemove;
        /// <summary>
        /// Shows the title-cased source Name of the selected column, which the user cannot edit.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblColumnName;
        private Tortara.Framework.Controls.NLabel lblColumnNameLabel;
        private ColumnManagerRow columnManagerRow1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportColumnConfiguration));
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.btnDown = new Tortara.Framework.Controls.NButton();
            this.btnUp = new Tortara.Framework.Controls.NButton();
            this.btnIncludeAll = new Tortara.Framework.Controls.NButton();
            this.btnIncludeOne = new Tortara.Framework.Controls.NButton();
            this.nGroupBox2 = new Tortara.Framework.Controls.NGroupBox();
            this.grdTemplateColumns = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.grdDataSourceColumns = new Tortara.Framework.Controls.NGrid();
            this.dataRow3 = new Xceed.Grid.DataRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpProperties = new Tortara.Framework.Controls.NGroupBox();
            this.lblColumnName = new Tortara.Framework.Controls.NLabel();
            this.lblColumnNameLabel = new Tortara.Framework.Controls.NLabel();
            this.chkQuoteField = new Tortara.Framework.Controls.NCheckBox();
            this.nudSortSequence = new Tortara.Framework.Controls.NNumericUpDown();
            this.cboFormat = new Tortara.Framework.Controls.NStandardCombo();
            this.txtValueIfNothing = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtColumnHeader = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblQuoteField = new Tortara.Framework.Controls.NLabel();
            this.lblSortSequence = new Tortara.Framework.Controls.NLabel();
            this.lblFormat = new Tortara.Framework.Controls.NLabel();
            this.lblValueIfNothing = new Tortara.Framework.Controls.NLabel();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.grpMaxLength = new Tortara.Framework.Controls.NGroupBox();
            this.lblTrim = new Tortara.Framework.Controls.NLabel();
            this.rdoTrimRight = new Tortara.Framework.Controls.NRadioButton();
            this.rdoTrimLeft = new Tortara.Framework.Controls.NRadioButton();
            this.ntxtMaxLength = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMaxLength = new Tortara.Framework.Controls.NLabel();
            this.grpMinLength = new Tortara.Framework.Controls.NGroupBox();
            this.txtPadChar = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPadChar = new Tortara.Framework.Controls.NLabel();
            this.lbloPadding = new Tortara.Framework.Controls.NLabel();
            this.rdoPadRight = new Tortara.Framework.Controls.NRadioButton();
            this.rdoPadLeft = new Tortara.Framework.Controls.NRadioButton();
            this.ntxtMinLength = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMinLength = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnRemove = new Tortara.Framework.Controls.NButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.nGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplateColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.nGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataSourceColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.grpProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSortSequence)).BeginInit();
            this.grpMaxLength.SuspendLayout();
            this.grpMinLength.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDown
            // 
            this.btnDown.AssociatedLabel = null;
            this.btnDown.AssociatedMenuName = null;
            this.btnDown.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDown.Location = new System.Drawing.Point(724, 58);
            this.btnDown.Name = "btnDown";
            this.btnDown.Required = false;
            this.btnDown.Size = new System.Drawing.Size(38, 23);
            this.btnDown.TabIndex = 25;
            this.btnDown.Text = "▼";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.AssociatedLabel = null;
            this.btnUp.AssociatedMenuName = null;
            this.btnUp.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUp.Location = new System.Drawing.Point(725, 29);
            this.btnUp.Name = "btnUp";
            this.btnUp.Required = false;
            this.btnUp.Size = new System.Drawing.Size(38, 23);
            this.btnUp.TabIndex = 24;
            this.btnUp.Text = "▲";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnIncludeAll
            // 
            this.btnIncludeAll.AssociatedLabel = null;
            this.btnIncludeAll.AssociatedMenuName = null;
            this.btnIncludeAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
            this.btnIncludeAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnIncludeAll.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIncludeAll.Location = new System.Drawing.Point(295, 140);
            this.btnIncludeAll.Name = "btnIncludeAll";
            this.btnIncludeAll.Required = false;
            this.btnIncludeAll.Size = new System.Drawing.Size(56, 23);
            this.btnIncludeAll.TabIndex = 22;
            this.btnIncludeAll.Text = ">>";
            this.btnIncludeAll.UseVisualStyleBackColor = true;
            this.btnIncludeAll.Click += new System.EventHandler(this.btnIncludeAll_Click);
            // 
            // btnIncludeOne
            // 
            this.btnIncludeOne.AssociatedLabel = null;
            this.btnIncludeOne.AssociatedMenuName = null;
            this.btnIncludeOne.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
            this.btnIncludeOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnIncludeOne.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIncludeOne.Location = new System.Drawing.Point(295, 111);
            this.btnIncludeOne.Name = "btnIncludeOne";
            this.btnIncludeOne.Required = false;
            this.btnIncludeOne.Size = new System.Drawing.Size(56, 23);
            this.btnIncludeOne.TabIndex = 23;
            this.btnIncludeOne.Text = ">";
            this.btnIncludeOne.UseVisualStyleBackColor = true;
            this.btnIncludeOne.Click += new System.EventHandler(this.btnIncludeOne_Click);
            // 
            // nGroupBox2
            // 
            this.nGroupBox2.AssociatedLabel = null;
            this.nGroupBox2.CanGrowHorizontally = false;
            this.nGroupBox2.CanGrowVertically = false;
            this.nGroupBox2.Controls.Add(this.grdTemplateColumns);
            this.nGroupBox2.FixedHeight = 0D;
            this.nGroupBox2.FixedWidth = 0D;
            this.nGroupBox2.HeightFactor = 1D;
            this.nGroupBox2.Location = new System.Drawing.Point(357, 23);
            this.nGroupBox2.Name = "nGroupBox2";
            this.nGroupBox2.Required = false;
            this.nGroupBox2.Size = new System.Drawing.Size(361, 225);
            this.nGroupBox2.TabIndex = 21;
            this.nGroupBox2.TabStop = false;
            this.nGroupBox2.Text = "Template Columns";
            this.nGroupBox2.WidthFactor = 1D;
            // 
            // grdTemplateColumns
            // 
            this.grdTemplateColumns.AllowCellNavigation = false;
            this.grdTemplateColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdTemplateColumns.DataRowTemplate = this.dataRow2;
            this.grdTemplateColumns.FixedColumnSplitter.Visible = false;
            this.grdTemplateColumns.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdTemplateColumns.Location = new System.Drawing.Point(6, 25);
            this.grdTemplateColumns.Name = "grdTemplateColumns";
            this.grdTemplateColumns.ReadOnly = true;
            this.grdTemplateColumns.RowSelectorPane.Visible = false;
            this.grdTemplateColumns.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdTemplateColumns.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdTemplateColumns.Size = new System.Drawing.Size(349, 194);
            this.grdTemplateColumns.TabIndex = 1;
            this.grdTemplateColumns.UIStyle = Xceed.UI.UIStyle.Flat;
            this.grdTemplateColumns.SelectedRowsChanged += new System.EventHandler(this.CurrentRow_Changed);
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.grdDataSourceColumns);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(12, 23);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(277, 254);
            this.nGroupBox1.TabIndex = 20;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Available Columns";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // grdDataSourceColumns
            // 
            this.grdDataSourceColumns.AllowCellNavigation = false;
            this.grdDataSourceColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDataSourceColumns.DataRowTemplate = this.dataRow3;
            this.grdDataSourceColumns.FixedColumnSplitter.Visible = false;
            this.grdDataSourceColumns.FixedHeaderRows.Add(this.columnManagerRow4);
            this.grdDataSourceColumns.Location = new System.Drawing.Point(6, 25);
            this.grdDataSourceColumns.Name = "grdDataSourceColumns";
            this.grdDataSourceColumns.ReadOnly = true;
            this.grdDataSourceColumns.RowSelectorPane.Visible = false;
            this.grdDataSourceColumns.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDataSourceColumns.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDataSourceColumns.Size = new System.Drawing.Size(265, 223);
            this.grdDataSourceColumns.TabIndex = 0;
            this.grdDataSourceColumns.Title = "";
            this.grdDataSourceColumns.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDataSourceColumns.UIStyle = Xceed.UI.UIStyle.Flat;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpProperties);
            this.pnlDetails.Controls.Add(this.grpMaxLength);
            this.pnlDetails.Controls.Add(this.grpMinLength);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Document_Txt;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(12, 283);
            this.pnlDetails.MaximizeButton = true;
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(748, 192);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.DashLarge;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.RadialUp;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalUp;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Mini;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.RadialUp;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 19;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpProperties
            // 
            this.grpProperties.AssociatedLabel = null;
            this.grpProperties.CanGrowHorizontally = false;
            this.grpProperties.CanGrowVertically = false;
            this.grpProperties.Controls.Add(this.lblColumnName);
            this.grpProperties.Controls.Add(this.lblColumnNameLabel);
            this.grpProperties.Controls.Add(this.chkQuoteField);
            this.grpProperties.Controls.Add(this.nudSortSequence);
            this.grpProperties.Controls.Add(this.cboFormat);
            this.grpProperties.Controls.Add(this.txtValueIfNothing);
            this.grpProperties.Controls.Add(this.txtColumnHeader);
            this.grpProperties.Controls.Add(this.lblQuoteField);
            this.grpProperties.Controls.Add(this.lblSortSequence);
            this.grpProperties.Controls.Add(this.lblFormat);
            this.grpProperties.Controls.Add(this.lblValueIfNothing);
            this.grpProperties.Controls.Add(this.lblName);
            this.grpProperties.FixedHeight = 0D;
            this.grpProperties.FixedWidth = 0D;
            this.grpProperties.HeightFactor = 1D;
            this.grpProperties.Location = new System.Drawing.Point(7, 3);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Required = false;
            this.grpProperties.Size = new System.Drawing.Size(302, 183);
            this.grpProperties.TabIndex = 98;
            this.grpProperties.TabStop = false;
            this.grpProperties.Text = "Properties";
            this.grpProperties.WidthFactor = 1D;
            // 
            // lblColumnName
            // 
            this.lblColumnName.AssociatedLabel = this.lblColumnNameLabel;
            this.lblColumnName.AutoSize = true;
            this.lblColumnName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnName.IsDataLabel = false;
            this.lblColumnName.Location = new System.Drawing.Point(126, 21);
            this.lblColumnName.Name = "lblColumnName";
            this.lblColumnName.Required = false;
            this.lblColumnName.Size = new System.Drawing.Size(0, 13);
            this.lblColumnName.TabIndex = 11;
            // 
            // lblColumnNameLabel
            // 
            this.lblColumnNameLabel.AssociatedLabel = null;
            this.lblColumnNameLabel.AutoSize = true;
            this.lblColumnNameLabel.IsDataLabel = false;
            this.lblColumnNameLabel.Location = new System.Drawing.Point(7, 21);
            this.lblColumnNameLabel.Name = "lblColumnNameLabel";
            this.lblColumnNameLabel.Required = false;
            this.lblColumnNameLabel.Size = new System.Drawing.Size(76, 13);
            this.lblColumnNameLabel.TabIndex = 10;
            this.lblColumnNameLabel.Text = "Column Name:";
            // 
            // chkQuoteField
            // 
            this.chkQuoteField.AssociatedLabel = null;
            this.chkQuoteField.AutoSize = true;
            this.chkQuoteField.IsDirty = false;
            this.chkQuoteField.Location = new System.Drawing.Point(129, 158);
            this.chkQuoteField.Name = "chkQuoteField";
            this.chkQuoteField.Required = false;
            this.chkQuoteField.Size = new System.Drawing.Size(15, 14);
            this.chkQuoteField.TabIndex = 9;
            this.chkQuoteField.UseVisualStyleBackColor = true;
            // 
            // nudSortSequence
            // 
            this.nudSortSequence.AssociatedLabel = null;
            this.nudSortSequence.IsDirty = false;
            this.nudSortSequence.Location = new System.Drawing.Point(129, 127);
            this.nudSortSequence.Name = "nudSortSequence";
            this.nudSortSequence.Required = false;
            this.nudSortSequence.Size = new System.Drawing.Size(50, 20);
            this.nudSortSequence.TabIndex = 8;
            // 
            // cboFormat
            // 
            this.cboFormat.AssociatedLabel = null;
            this.cboFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormat.FormattingEnabled = true;
            this.cboFormat.IsDirty = false;
            this.cboFormat.Location = new System.Drawing.Point(129, 99);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Required = false;
            this.cboFormat.Size = new System.Drawing.Size(121, 21);
            this.cboFormat.TabIndex = 7;
            // 
            // txtValueIfNothing
            // 
            this.txtValueIfNothing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValueIfNothing.AssociatedLabel = null;
            this.txtValueIfNothing.HiddenText = "";
            this.txtValueIfNothing.IsDirty = false;
            this.txtValueIfNothing.Location = new System.Drawing.Point(129, 72);
            this.txtValueIfNothing.Name = "txtValueIfNothing";
            this.txtValueIfNothing.Required = false;
            this.txtValueIfNothing.ShowCutCopyPasteContextMenu = false;
            this.txtValueIfNothing.Size = new System.Drawing.Size(121, 19);
            this.txtValueIfNothing.TabIndex = 6;
            this.txtValueIfNothing.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtValueIfNothing.UnderlineYOffset = 0;
            // 
            // txtColumnHeader
            // 
            this.txtColumnHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColumnHeader.AssociatedLabel = this.lblName;
            this.txtColumnHeader.HiddenText = "";
            this.txtColumnHeader.IsDirty = false;
            this.txtColumnHeader.Location = new System.Drawing.Point(129, 45);
            this.txtColumnHeader.Name = "txtColumnHeader";
            this.txtColumnHeader.Required = true;
            this.txtColumnHeader.ShowCutCopyPasteContextMenu = false;
            this.txtColumnHeader.Size = new System.Drawing.Size(121, 19);
            this.txtColumnHeader.TabIndex = 5;
            this.txtColumnHeader.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtColumnHeader.UnderlineYOffset = 0;
            // 
            // lblQuoteField
            // 
            this.lblQuoteField.AssociatedLabel = null;
            this.lblQuoteField.AutoSize = true;
            this.lblQuoteField.IsDataLabel = false;
            this.lblQuoteField.Location = new System.Drawing.Point(7, 156);
            this.lblQuoteField.Name = "lblQuoteField";
            this.lblQuoteField.Required = false;
            this.lblQuoteField.Size = new System.Drawing.Size(64, 13);
            this.lblQuoteField.TabIndex = 4;
            this.lblQuoteField.Text = "Quote Field:";
            // 
            // lblSortSequence
            // 
            this.lblSortSequence.AssociatedLabel = null;
            this.lblSortSequence.AutoSize = true;
            this.lblSortSequence.IsDataLabel = false;
            this.lblSortSequence.Location = new System.Drawing.Point(8, 129);
            this.lblSortSequence.Name = "lblSortSequence";
            this.lblSortSequence.Required = false;
            this.lblSortSequence.Size = new System.Drawing.Size(63, 13);
            this.lblSortSequence.TabIndex = 3;
            this.lblSortSequence.Text = "Sort Priority:";
            // 
            // lblFormat
            // 
            this.lblFormat.AssociatedLabel = null;
            this.lblFormat.AutoSize = true;
            this.lblFormat.IsDataLabel = false;
            this.lblFormat.Location = new System.Drawing.Point(7, 102);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Required = false;
            this.lblFormat.Size = new System.Drawing.Size(42, 13);
            this.lblFormat.TabIndex = 2;
            this.lblFormat.Text = "Format:";
            // 
            // lblValueIfNothing
            // 
            this.lblValueIfNothing.AssociatedLabel = null;
            this.lblValueIfNothing.AutoSize = true;
            this.lblValueIfNothing.IsDataLabel = false;
            this.lblValueIfNothing.Location = new System.Drawing.Point(7, 75);
            this.lblValueIfNothing.Name = "lblValueIfNothing";
            this.lblValueIfNothing.Required = false;
            this.lblValueIfNothing.Size = new System.Drawing.Size(92, 13);
            this.lblValueIfNothing.TabIndex = 1;
            this.lblValueIfNothing.Text = "Value (If Nothing):";
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.AutoSize = true;
            this.lblName.IsDataLabel = false;
            this.lblName.Location = new System.Drawing.Point(7, 48);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(83, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Column Header:";
            // 
            // grpMaxLength
            // 
            this.grpMaxLength.AssociatedLabel = null;
            this.grpMaxLength.CanGrowHorizontally = false;
            this.grpMaxLength.CanGrowVertically = false;
            this.grpMaxLength.Controls.Add(this.lblTrim);
            this.grpMaxLength.Controls.Add(this.rdoTrimRight);
            this.grpMaxLength.Controls.Add(this.rdoTrimLeft);
            this.grpMaxLength.Controls.Add(this.ntxtMaxLength);
            this.grpMaxLength.Controls.Add(this.lblMaxLength);
            this.grpMaxLength.FixedHeight = 0D;
            this.grpMaxLength.FixedWidth = 0D;
            this.grpMaxLength.HeightFactor = 1D;
            this.grpMaxLength.Location = new System.Drawing.Point(528, 3);
            this.grpMaxLength.Name = "grpMaxLength";
            this.grpMaxLength.Required = false;
            this.grpMaxLength.Size = new System.Drawing.Size(213, 183);
            this.grpMaxLength.TabIndex = 97;
            this.grpMaxLength.TabStop = false;
            this.grpMaxLength.Text = "Max Length";
            this.grpMaxLength.WidthFactor = 1D;
            // 
            // lblTrim
            // 
            this.lblTrim.AssociatedLabel = null;
            this.lblTrim.AutoSize = true;
            this.lblTrim.IsDataLabel = false;
            this.lblTrim.Location = new System.Drawing.Point(7, 48);
            this.lblTrim.Name = "lblTrim";
            this.lblTrim.Required = false;
            this.lblTrim.Size = new System.Drawing.Size(30, 13);
            this.lblTrim.TabIndex = 94;
            this.lblTrim.Text = "Trim:";
            // 
            // rdoTrimRight
            // 
            this.rdoTrimRight.AssociatedLabel = null;
            this.rdoTrimRight.AutoSize = true;
            this.rdoTrimRight.IsDirty = false;
            this.rdoTrimRight.Location = new System.Drawing.Point(126, 46);
            this.rdoTrimRight.Name = "rdoTrimRight";
            this.rdoTrimRight.Required = false;
            this.rdoTrimRight.Size = new System.Drawing.Size(50, 17);
            this.rdoTrimRight.TabIndex = 93;
            this.rdoTrimRight.TabStop = true;
            this.rdoTrimRight.Text = "Right";
            this.rdoTrimRight.UseVisualStyleBackColor = true;
            // 
            // rdoTrimLeft
            // 
            this.rdoTrimLeft.AssociatedLabel = null;
            this.rdoTrimLeft.AutoSize = true;
            this.rdoTrimLeft.IsDirty = false;
            this.rdoTrimLeft.Location = new System.Drawing.Point(77, 46);
            this.rdoTrimLeft.Name = "rdoTrimLeft";
            this.rdoTrimLeft.Required = false;
            this.rdoTrimLeft.Size = new System.Drawing.Size(43, 17);
            this.rdoTrimLeft.TabIndex = 92;
            this.rdoTrimLeft.TabStop = true;
            this.rdoTrimLeft.Text = "Left";
            this.rdoTrimLeft.UseVisualStyleBackColor = true;
            // 
            // ntxtMaxLength
            // 
            this.ntxtMaxLength.AllowNegative = false;
            this.ntxtMaxLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtMaxLength.AssociatedLabel = this.lblMaxLength;
            this.ntxtMaxLength.CausesValidation = false;
            this.ntxtMaxLength.ForceDecimals = false;
            this.ntxtMaxLength.HiddenText = "";
            this.ntxtMaxLength.IsDirty = false;
            this.ntxtMaxLength.Location = new System.Drawing.Point(77, 18);
            this.ntxtMaxLength.MaxValue = 2147483647D;
            this.ntxtMaxLength.MinValue = 0D;
            this.ntxtMaxLength.Name = "ntxtMaxLength";
            this.ntxtMaxLength.NumberOfDecimalDigits = 2;
            this.ntxtMaxLength.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.ntxtMaxLength.Required = false;
            this.ntxtMaxLength.ShowCutCopyPasteContextMenu = false;
            this.ntxtMaxLength.Size = new System.Drawing.Size(102, 19);
            this.ntxtMaxLength.TabIndex = 1;
            this.ntxtMaxLength.UnderlineYOffset = 0;
            this.ntxtMaxLength.TextChanged += new System.EventHandler(this.ntxtMaxLength_TextChanged);
            // 
            // lblMaxLength
            // 
            this.lblMaxLength.AssociatedLabel = null;
            this.lblMaxLength.AutoSize = true;
            this.lblMaxLength.IsDataLabel = false;
            this.lblMaxLength.Location = new System.Drawing.Point(7, 21);
            this.lblMaxLength.Name = "lblMaxLength";
            this.lblMaxLength.Required = false;
            this.lblMaxLength.Size = new System.Drawing.Size(66, 13);
            this.lblMaxLength.TabIndex = 0;
            this.lblMaxLength.Text = "Max Length:";
            // 
            // grpMinLength
            // 
            this.grpMinLength.AssociatedLabel = null;
            this.grpMinLength.CanGrowHorizontally = false;
            this.grpMinLength.CanGrowVertically = false;
            this.grpMinLength.Controls.Add(this.txtPadChar);
            this.grpMinLength.Controls.Add(this.lblPadChar);
            this.grpMinLength.Controls.Add(this.lbloPadding);
            this.grpMinLength.Controls.Add(this.rdoPadRight);
            this.grpMinLength.Controls.Add(this.rdoPadLeft);
            this.grpMinLength.Controls.Add(this.ntxtMinLength);
            this.grpMinLength.Controls.Add(this.lblMinLength);
            this.grpMinLength.FixedHeight = 0D;
            this.grpMinLength.FixedWidth = 0D;
            this.grpMinLength.HeightFactor = 1D;
            this.grpMinLength.Location = new System.Drawing.Point(315, 3);
            this.grpMinLength.Name = "grpMinLength";
            this.grpMinLength.Required = false;
            this.grpMinLength.Size = new System.Drawing.Size(207, 183);
            this.grpMinLength.TabIndex = 1;
            this.grpMinLength.TabStop = false;
            this.grpMinLength.Text = "Min Length";
            this.grpMinLength.WidthFactor = 1D;
            // 
            // txtPadChar
            // 
            this.txtPadChar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPadChar.AssociatedLabel = this.lblPadChar;
            this.txtPadChar.HiddenText = "";
            this.txtPadChar.IsDirty = false;
            this.txtPadChar.Location = new System.Drawing.Point(77, 72);
            this.txtPadChar.MaxLength = 1;
            this.txtPadChar.Name = "txtPadChar";
            this.txtPadChar.Required = true;
            this.txtPadChar.ShowCutCopyPasteContextMenu = false;
            this.txtPadChar.Size = new System.Drawing.Size(99, 19);
            this.txtPadChar.TabIndex = 96;
            this.txtPadChar.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtPadChar.UnderlineYOffset = 0;
            // 
            // lblPadChar
            // 
            this.lblPadChar.AssociatedLabel = null;
            this.lblPadChar.AutoSize = true;
            this.lblPadChar.IsDataLabel = false;
            this.lblPadChar.Location = new System.Drawing.Point(8, 75);
            this.lblPadChar.Name = "lblPadChar";
            this.lblPadChar.Required = false;
            this.lblPadChar.Size = new System.Drawing.Size(54, 13);
            this.lblPadChar.TabIndex = 95;
            this.lblPadChar.Text = "Pad With:";
            // 
            // lbloPadding
            // 
            this.lbloPadding.AssociatedLabel = null;
            this.lbloPadding.AutoSize = true;
            this.lbloPadding.IsDataLabel = false;
            this.lbloPadding.Location = new System.Drawing.Point(8, 48);
            this.lbloPadding.Name = "lbloPadding";
            this.lbloPadding.Required = false;
            this.lbloPadding.Size = new System.Drawing.Size(49, 13);
            this.lbloPadding.TabIndex = 94;
            this.lbloPadding.Text = "Padding:";
            // 
            // rdoPadRight
            // 
            this.rdoPadRight.AssociatedLabel = null;
            this.rdoPadRight.AutoSize = true;
            this.rdoPadRight.IsDirty = false;
            this.rdoPadRight.Location = new System.Drawing.Point(126, 46);
            this.rdoPadRight.Name = "rdoPadRight";
            this.rdoPadRight.Required = false;
            this.rdoPadRight.Size = new System.Drawing.Size(50, 17);
            this.rdoPadRight.TabIndex = 93;
            this.rdoPadRight.TabStop = true;
            this.rdoPadRight.Text = "Right";
            this.rdoPadRight.UseVisualStyleBackColor = true;
            // 
            // rdoPadLeft
            // 
            this.rdoPadLeft.AssociatedLabel = this.lbloPadding;
            this.rdoPadLeft.AutoSize = true;
            this.rdoPadLeft.IsDirty = false;
            this.rdoPadLeft.Location = new System.Drawing.Point(77, 46);
            this.rdoPadLeft.Name = "rdoPadLeft";
            this.rdoPadLeft.Required = false;
            this.rdoPadLeft.Size = new System.Drawing.Size(43, 17);
            this.rdoPadLeft.TabIndex = 92;
            this.rdoPadLeft.TabStop = true;
            this.rdoPadLeft.Text = "Left";
            this.rdoPadLeft.UseVisualStyleBackColor = true;
            // 
            // ntxtMinLength
            // 
            this.ntxtMinLength.AllowNegative = false;
            this.ntxtMinLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtMinLength.AssociatedLabel = this.lblMinLength;
            this.ntxtMinLength.CausesValidation = false;
            this.ntxtMinLength.ForceDecimals = false;
            this.ntxtMinLength.HiddenText = "";
            this.ntxtMinLength.IsDirty = false;
            this.ntxtMinLength.Location = new System.Drawing.Point(76, 18);
            this.ntxtMinLength.MaxValue = 2147483647D;
            this.ntxtMinLength.MinValue = 0D;
            this.ntxtMinLength.Name = "ntxtMinLength";
            this.ntxtMinLength.NumberOfDecimalDigits = 2;
            this.ntxtMinLength.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.ntxtMinLength.Required = true;
            this.ntxtMinLength.ShowCutCopyPasteContextMenu = false;
            this.ntxtMinLength.Size = new System.Drawing.Size(99, 19);
            this.ntxtMinLength.TabIndex = 1;
            this.ntxtMinLength.UnderlineYOffset = 0;
            this.ntxtMinLength.TextChanged += new System.EventHandler(this.ntxtMinLength_TextChanged);
            // 
            // lblMinLength
            // 
            this.lblMinLength.AssociatedLabel = null;
            this.lblMinLength.AutoSize = true;
            this.lblMinLength.IsDataLabel = false;
            this.lblMinLength.Location = new System.Drawing.Point(7, 21);
            this.lblMinLength.Name = "lblMinLength";
            this.lblMinLength.Required = false;
            this.lblMinLength.Size = new System.Drawing.Size(63, 13);
            this.lblMinLength.TabIndex = 0;
            this.lblMinLength.Text = "Min Length:";
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(0, 472);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(772, 41);
            this.pnlEnterCancel.TabIndex = 18;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(9, 14);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(550, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(137, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(688, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(357, 254);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 26;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AssociatedLabel = null;
            this.btnRemove.AssociatedMenuName = null;
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButton;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(438, 254);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Required = false;
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 27;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // DataExportColumnConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(772, 513);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnIncludeAll);
            this.Controls.Add(this.btnIncludeOne);
            this.Controls.Add(this.nGroupBox2);
            this.Controls.Add(this.nGroupBox1);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlEnterCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(788, 552);
            this.MinimumSize = new System.Drawing.Size(788, 552);
            this.Name = "DataExportColumnConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Column Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.nGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplateColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.nGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDataSourceColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.grpProperties.ResumeLayout(false);
            this.grpProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSortSequence)).EndInit();
            this.grpMaxLength.ResumeLayout(false);
            this.grpMaxLength.PerformLayout();
            this.grpMinLength.ResumeLayout(false);
            this.grpMinLength.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
