/*
 * Shows a modal dialog that lists form templates from a remote data service, lets the user narrow
 * the list by subtype and category, and opens the chosen template, or every listed one, through
 * the main form's ShowDoc. Display loads dsMain, fills the two combos, builds the grid columns and
 * binds the grid before showing the dialog. Each combo change runs ApplyFilters to build a new
 * DataView, stores it in dsMainFiltered and rebinds through BindGrid, which also selects the first
 * row and rewires the row events. The isLoading flag is shared by these steps so that combo and
 * position events raised during loading or rebinding do nothing. currentRow holds the row that
 * Fill Form and the description box read.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Xceed.Grid;
using Tortara.Framework.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

#pragma warning disable 108
namespace Solsalio.Client
{
    /// <summary>
    /// Used through Display, which needs a MainForm that supplies both the Server for the combo
    /// queries and ShowDoc for opening documents.
    /// </summary>
    public class FillFormDialog : Form
    {
        #region Private Constants
        /// <summary>
        /// The prompt appears at 10 or more rows. Nine rows open without asking, ten rows ask
        /// first.
        /// </summary>
        private const byte NUM_FORMS_PROMPT = 10;
        #endregion
        #region Public Properties
        /// <summary>
        /// Exposes the description text box, which Fill Form passes to the opened document.
        /// </summary>
        public virtual string docDesc {
            get { return this.txtDocDesc.Text; }
            // Display ends in BindGrid, which always calls GridRowChanged, so a value set here
            // before Display is replaced by the first row's description or cleared.
            set { this.txtDocDesc.Text = value;}
           }
        #endregion
        #region Member Variables
        // Data Binding Member Variables
        private DataSet dsMain;
        /// <summary>
        /// The view the grid is bound to: the default view of dsMain's first table after loading,
        /// then whatever view ApplyFilters built on each combo change.
        /// </summary>
        DataView dsMainFiltered;
        /// <summary>
        /// Starts true so that combo events raised while the dialog is built and loaded produce no
        /// view. BindGrid sets it back to false at its end, and also raises it briefly around each
        /// data source swap.
        /// </summary>
        bool isLoading = true;
        /// <summary>
        /// Set by Display and passed to every ShowDocument call, both as the caller id and inside
        /// the argument array.
        /// </summary>
        int patientId;

        // Xceed Member variables
        private Xceed.Grid.DataRow currentRow = null;

        // General Member Variables
        protected System.Data.DataRowView currentRowView = null;

        /// <summary>
        /// Supplies the Server that both combo loaders query and the ShowDoc call that opens
        /// documents, so Display sets it before RetrieveData runs.
        /// </summary>
        public MainForm MainSDIForm;

        /// <summary>
        /// CurrencyManager of the current dsMainFiltered. cm_PositionChanged reads its Position and
        /// Current to choose the grid row to select.
        /// </summary>
        protected System.Windows.Forms.CurrencyManager cm;

        /// <summary>
        /// Name pushed onto TortaraException call stacks by most methods here. ApplyFilters pushes
        /// the literal "FillFormDialog" instead.
        /// </summary>
        public string CLASS_NAME = "LinkDocument";
        public string filePath = "";
        public string fileName = "";

        private System.ComponentModel.IContainer components;
        private NGroupBox grpDocInfo;
        private NLabel lblDocDesc;
        private NButton btnBegin;
        private NSimpleTextBox txtDocDesc;
        private NButton btnCancel;
        private NLabel lblTemplate;
        /// <summary>
        /// Read-only grid with single selection, set in the designer. Its columns are built in
        /// InitGrid, not in the designer.
        /// </summary>
        private NGrid grdTemplates;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its SelectedValue is written as text into the document_subtype_id row filter.
        /// </summary>
        private NStandardCombo cboSubTypes;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its SelectedValue is compared with form_category_id in the category lookup that
        /// ApplyFilters runs.
        /// </summary>
        private NStandardCombo cboCategory;
        /// <summary>
        /// Disabled in the designer. ChangeFillAllButtonState, which runs after a combo change, is
        /// what enables it.
        /// </summary>
        private NButton btnFillAll;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Only builds the controls. No data is loaded until Display is called.
        /// </summary>
        public FillFormDialog()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Called after every rebind, because replacing the data source creates new grid rows.
        /// Removing each handler before adding it keeps repeated binds from firing one click more
        /// than once.
        /// </summary>
        protected virtual void BindGridEvents()
        {
            // A single click copies the row's description into the text box through
            // GridRowChanged, and a double click opens the template the way Fill Form does.
            foreach (Xceed.Grid.DataRow r in grdTemplates.DataRows)
            {
                r.DoubleClick -= btnBegin_Click;
                r.DoubleClick += btnBegin_Click;

                r.Click -= grdTemplates_GridRowChanged;
                r.Click += grdTemplates_GridRowChanged;
            }

            foreach (DataCell c in grdTemplates.DataRowTemplate.Cells)
            {
                // Double-clicking a row or a cell opens the form the same way the Fill Form button
                // does.
                c.DoubleClick -= btnBegin_Click;
                c.DoubleClick += btnBegin_Click;
            }
        }
        #region Event- CategoryChanged

        /// <summary>
        /// Rebuilds the view from both combos, not only the category, so the two filters always
        /// combine.
        /// </summary>
        private void CategoryChanged(object sender, System.EventArgs e)
        {

            DataView dv = ApplyFilters(dsMain);
            if (dv != null)
            {
                dsMainFiltered = dv;
                // Each new DataView gets its own CurrencyManager, so the position handler is
                // attached to the new one.
                cm = (CurrencyManager)this.BindingContext[dsMainFiltered];
                if (cm != null)
                {
                    cm.PositionChanged += cm_PositionChanged;
                }
                // BindGrid selects the first filtered row and refreshes the description.
                // ChangeFillAllButtonState then reads the new row count to set both buttons.
                BindGrid();
                ChangeFillAllButtonState();
            }
        }
        #endregion

        // computes the state of the button based on the number of items in DataRows
        private void ChangeFillAllButtonState() {
            // enable fill all button only if the user filtered the items and the grid.datarows.count > 0
            this.btnFillAll.Enabled = (this.cboCategory.SelectedIndex > 0 || this.cboSubTypes.SelectedIndex > 0) && this.grdTemplates.DataRows.Count > 0 ? true : false;

            //if there is row in the grid, enable Button Btn Begin
            if (this.grdTemplates.DataRows.Count > 0) this.btnBegin.Enabled = true;
            else this.btnBegin.Enabled = false;
            
        }

        /// <summary>
        /// Returns the view for the grid from the current combo selections. That is a filtered view
        /// of the template table, an empty view with the same columns when a chosen category
        /// matches nothing, or null while loading. A null data set throws ArgumentNullException.
        /// </summary>
        private DataView ApplyFilters(DataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            DataSet cdSet = null;
            StringBuilder strForms = new StringBuilder();
            DataView dataView = null;
            DataTable dTable = null;
            // Starts true, so that with no category chosen the subtype filter alone is applied.
            bool categoriesPresent = true;
            try
            {
                // While isLoading is true, no view is built and null is returned. Both combo
                // handlers skip rebinding on null, so filling the combos during RetrieveData
                // leaves the grid alone.
                if (!this.isLoading)
                {
                    // Index 0 of each combo is treated as "no filter". Only a later index narrows
                    // the view.
                    if (this.cboCategory.SelectedIndex > 0)
                    {
                        // Fetches the whole category-to-document list each time, and the selected
                        // category is matched in the loop below rather than in the query. .Result
                        // blocks the UI thread until the call returns.
                        cdSet =  Task.Run(() =>  RemoteDataAccessServiceWrapper.GetData("document_form_categories_retrieve_p", false)).Result;                        
                        // A category is selected but the category list came back empty.
                        // categoriesPresent stays false, and the grid shows no rows instead of
                        // falling back to every template.
                        categoriesPresent = cdSet != null && cdSet.Tables.Count > 0 && cdSet.Tables[0].Rows.Count > 0;
                        if (categoriesPresent)
                        {
                            strForms.Append("(");
                            // Collects every document_id whose form_category_id matches the
                            // selected category. For example, matches 3 and 7 build "(3,7)".
                            for (int rowCounter = 0; rowCounter < cdSet.Tables[0].Rows.Count; rowCounter++)
                            {
                                // Both sides go through Convert.ToInt32, so a DBNull
                                // form_category_id throws, and the catch below wraps that error.
                                if (Convert.ToInt32(cdSet.Tables[0].Rows[rowCounter]["form_category_id"]) == Convert.ToInt32(this.cboCategory.SelectedValue))
                                {
                                    // After the opening "(" the length is 1, so a comma goes in
                                    // only before the second and later ids.
                                    if (strForms.Length > 1)
                                    {
                                        strForms.Append(",");
                                    }
                                    // The id is appended through its text form, so the list reads
                                    // as a plain numeric IN list, for example "(12)" for one
                                    // match.
                                    strForms.Append(cdSet.Tables[0].Rows[rowCounter]["document_id"]);
                                }
                            }
                            strForms.Append(")");
                            // No template belongs to the category. "()" would not parse as an IN
                            // list, so the list is dropped and the empty view below is used.
                            if (string.Equals(strForms.ToString(), "()"))
                            {
                                strForms.Clear();
                                categoriesPresent = false;
                            }
                        }
                    }
                    if (categoriesPresent)
                    {
                        // A new DataView is built on each call, so the default view that was bound
                        // at load is never changed by filtering.
                        dataView = new DataView(dsMain.Tables[0]);
                        if (this.cboSubTypes.SelectedIndex <= 0)
                        {
                            dataView.RowFilter = string.Empty;
                        }
                        else
                        {
                            // With only a subtype chosen, this is the whole filter, for example
                            // "document_subtype_id=2" shows only rows of subtype 2.
                            dataView.RowFilter = "document_subtype_id=" + Convert.ToString(this.cboSubTypes.SelectedValue);
                        }
                        if (!string.IsNullOrWhiteSpace(strForms.ToString()))
                        {
                            if (!string.IsNullOrWhiteSpace(dataView.RowFilter))
                            {
                                // With subtype 4 and ids 3 and 7 the filter reads
                                // "document_subtype_id=4 AND id IN (3,7)".
                                dataView.RowFilter = dataView.RowFilter + " AND id IN " + strForms;
                            }
                            else
                            {
                                // With only a category chosen, the id list alone filters the rows,
                                // for example "id IN (5,9)".
                                dataView.RowFilter = "id IN " + strForms;
                            }
                        }
                    }
                    else
                    {
                        // The empty table copies the column names so the grid's bound columns
                        // still find their fields when no row matches.
                        dTable = new DataTable();
                        foreach (DataColumn c in dsMain.Tables[0].Columns)
                        {
                            // Columns are added by name only, so each one takes the default string
                            // type. That is enough for an empty view.
                            dTable.Columns.Add(c.ColumnName);
                        }
                        dataView = new DataView(dTable);
                    }
                }
                // Still null when isLoading is true, because neither branch above ran.
                return dataView;
            }
            catch (Exception ex)
            {

                // Frames are pushed onto the TortaraException call stack, and any other exception
                // is wrapped, so callers only ever see TortaraException from here.
                if (ex is TortaraException)
                {
                    ((TortaraException)ex).CallStack.Push("FillFormDialog", "ApplyFilters");
                }
                else
                {
                    ex = new TortaraException(null, "FillFormDialog", "ApplyFilters", ex);
                }
                throw ex as TortaraException;
            }
        }

        /// <summary>
        /// Loads and binds everything before showing, so the grid is already filled when the dialog
        /// appears. Each call retrieves the data again and rebuilds the columns. The call blocks
        /// until a button closes the dialog.
        /// </summary>
        public DialogResult Display(MainForm mainForm, int patientId)
        {
            string strMethodName = "Display";
            try
            {
                // isLoading stays true through RetrieveData, InitGrid and BindGrid, so combo
                // selection events fired while loading do no filtering.
                this.isLoading = true;
                this.patientId = patientId;
                // Get the MainSDIForm
                this.MainSDIForm = mainForm;
                btnBegin.Enabled = false;
                // RetrieveData needs MainSDIForm set above, because the combo loaders read its
                // Server.
                RetrieveData();
                // InitGrid runs before BindGrid so the columns are in place when the data source
                // is set.
                InitGrid();           
                BindGrid();
                this.isLoading = false;
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this.grdTemplates, "Description");
                // At opening, Fill Form is enabled only when the unfiltered list has rows. Fill
                // All stays disabled until a filter is chosen.
                if (this.grdTemplates.DataRows.Count > 0)
                {
                    this.btnBegin.Enabled = true;
                }
                else
                {
                    this.btnBegin.Enabled = false;
                }
                // The result comes from whichever button closed the dialog. Fill Form and Fill All
                // return OK, and Cancel returns Cancel.
                return ShowDialog();
            }
            catch (TortaraException ex)
            {
                // Each catch adds this method's frame or wraps the error, so the caller receives a
                // TortaraException whatever the source.
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SqlException and any other exception are wrapped in the same way.
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
        }
        /// <summary>
        /// Removes any bindings, rows and columns left by an earlier Display, then adds five
        /// data-bound columns, of which only SubType and Description are visible.
        /// </summary>
        private void InitGrid()
        {
            string strMethodName = "InitGrid";
            try
            {
                // Set up the grid
                this.groupByRow1.Visible = false;
                this.grdTemplates.DataBindings.Clear();
                this.grdTemplates.DataRows.Clear();
                this.grdTemplates.Columns.Clear();

                // Program assigns columns to the grid.  
                // Then the program assigns basic characteristics to the columns.
                DataBoundColumn dbColumnID = new DataBoundColumn("id");
                DataBoundColumn dbColumnName = new DataBoundColumn("doc_name");
                DataBoundColumn dbColumnSubType = new DataBoundColumn("doc_subtype");
                DataBoundColumn dbColumnDescription = new DataBoundColumn("doc_description");
                // Kept as a hidden column so the field behind the subtype filter stays on the
                // grid.
                DataBoundColumn dbColumnDocumentSubType = new DataBoundColumn("document_subtype_id");
                
                // id and doc_name stay on the grid while hidden, because btnBegin_Click and
                // FillAll_Click read them from the row cells.
                dbColumnID.Visible = false;
                dbColumnName.Visible = false;
                dbColumnDocumentSubType.Visible = false;

                dbColumnSubType.Visible = true;
                dbColumnSubType.Title = "SubType";
                // VisibleIndex puts SubType first and Description second on screen, while the Add
                // calls below insert Description before SubType.
                dbColumnSubType.VisibleIndex = 0;
                dbColumnSubType.Width = 100;

                dbColumnDescription.Visible = true;
                dbColumnDescription.Title = "Description";
                dbColumnDescription.VisibleIndex = 1;

                // Program adds the columns to the grid.
                this.grdTemplates.Columns.Add(dbColumnID);
                this.grdTemplates.Columns.Add(dbColumnName);
                this.grdTemplates.Columns.Add(dbColumnDescription);
                this.grdTemplates.Columns.Add(dbColumnSubType);
                this.grdTemplates.Columns.Add(dbColumnDocumentSubType);

                this.grdTemplates.Refresh();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Display and both combo handlers call this after changing dsMainFiltered. It rebinds the
        /// grid, selects the first row, refreshes the description box and rewires the row events.
        /// </summary>
        private void BindGrid()
        {
            string strMethodName = "BindGrid";
            try
            {                                
                this.grdTemplates.AllowCellNavigation = false;
                if (this.dsMainFiltered != null)
                {
                    // isLoading is raised while the data source is swapped, so position changes
                    // raised by binding are ignored in cm_PositionChanged.
                    this.isLoading = true;
                    // The source is cleared and then set, so the grid is bound afresh to
                    // dsMainFiltered even when the same view object is passed again.
                    this.grdTemplates.DataSource = null;
                    this.grdTemplates.DataSource = this.dsMainFiltered;

                    this.isLoading = false;
                }
                // Selects the first row and records it in currentRow. btnBegin_Click and
                // GridRowChanged read currentRow, so it must be set whenever rows exist.
                if (this.grdTemplates.DataRows.Count > 0)
                {
                    this.grdTemplates.SelectedRows.Clear();
                    this.grdTemplates.SelectedRows.Add(this.grdTemplates.DataRows[0]);
                    this.currentRow = (Xceed.Grid.DataRow)this.grdTemplates.CurrentRow;
                }
                this.grdTemplates.Refresh();
                // isLoading is false after every BindGrid, including the first one inside Display,
                // even when dsMainFiltered was null and the block above was skipped.
                this.isLoading = false;
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this.grdTemplates, "Description");
                // Runs after currentRow is set, so the text box shows the first row's description,
                // or is cleared when the filter leaves no rows.
                GridRowChanged();
                // Events are wired last, after the new rows exist.
                BindGridEvents();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);

            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Shows the current row's description in the editable text box, or clears it when the
        /// filter leaves no rows.
        /// </summary>
        private void GridRowChanged()
        {
            string strMethodName = "GridRowChanged";
            try
            {
                if (this.grdTemplates.DataRows.Count > 0)
                {
                    // The row count is checked first, because with rows present BindGrid has
                    // already set currentRow.
                    this.txtDocDesc.Text = Convert.ToString(this.currentRow.Cells["doc_description"].Value);
                }
                else
                {
                    this.txtDocDesc.Text = string.Empty;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);

            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
        }
        #region RetrieveData
        /// <summary>
        /// Loads the template list into dsMain, points dsMainFiltered and cm at its default view,
        /// then fills both combos.
        /// </summary>
        private void RetrieveData()
        {
            string strMethodName = "RetrieveData";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The call runs on a thread-pool thread and .Result blocks the UI thread until it
                // finishes. Any failure arrives as an AggregateException and is wrapped by the
                // general catch below.
                dsMain =  Task.Run(() => RemoteDataAccessServiceWrapper.GetData("form_templates_retrieve_p", false)).Result;                
                // The subtype and category combos are filled only when the template query returned
                // a table.
                if (this.dsMain.Tables.Count > 0)
                {
                    // This unfiltered default view of the first table is what the grid shows when
                    // the dialog opens.
                    dsMainFiltered = dsMain.Tables[0].DefaultView;

                    this.cm = (CurrencyManager)this.BindingContext[dsMainFiltered];
                }

                if (cm != null)
                {
                    cm.PositionChanged += cm_PositionChanged;
                }

                // Both loaders query MainSDIForm.Server through FillBoundCombo, not the remote
                // data service used above.
                LoadSubTypeCombo();
                LoadCategoriesCombo();
                
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);

            }
        }
        #endregion
        /// <summary>
        /// Skipped when the template query returned no table, which leaves the subtype combo empty.
        /// </summary>
        private void LoadSubTypeCombo()
        {
            if (this.dsMain.Tables.Count > 0)
            {
                CommonMethods.FillBoundCombo(this.cboSubTypes,
                    MainSDIForm.Server,
                    "form_templates_subtypes_retrieve_p",
                    "sub_type_description",
                    "id",
                    true, true);
            }
        }

        /// <summary>
        /// The values this combo supplies are what ApplyFilters compares against form_category_id.
        /// </summary>
        private void LoadCategoriesCombo()
        {
            if (this.dsMain.Tables.Count > 0)
            {
                CommonMethods.FillBoundCombo(this.cboCategory,
                    MainSDIForm.Server,
                    "form_categories_retrieve_p",
                    "category_description",
                    "id",
                    true, true);
            }
        }

        /// <summary>
        /// Same steps as CategoryChanged. ApplyFilters reads both combos, so choosing subtype then
        /// category gives the same view as the reverse order.
        /// </summary>
        private void cboSubTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            DataView dv = ApplyFilters(dsMain);
            if (dv != null)
            {
                dsMainFiltered = dv;
                cm = (CurrencyManager)this.BindingContext[dsMainFiltered];
                if (cm != null)
                {
                    cm.PositionChanged += cm_PositionChanged;
                }
                BindGrid();
                ChangeFillAllButtonState();
            }
        }

        /// <summary>
        /// Event entry point. Errors are shown to the user rather than rethrown, because the
        /// binding layer raises this event.
        /// </summary>
        private void cm_PositionChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "cm_PositionChanged()";
            try
            {
                // The parameterless public overload does the work and can also be called directly
                // by other code.
                this.cm_PositionChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty,
                   CLASS_NAME,
                   strMethodName,
                   ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty,
                   CLASS_NAME,
                   strMethodName,
                   ex));
            }
        }

        /// <summary>
        /// Syncs the grid selection and currentRow with the CurrencyManager position. For example,
        /// position 2 with 5 rows selects DataRows[2] and loads its description.
        /// </summary>
        public void cm_PositionChanged()
        {
            string strMethodName = "cm_PositionChanged";
            try
            {
                // Ignored while a load or rebind is in progress.
                if (!this.isLoading)
                {
                    if (this.grdTemplates.DataRows.Count > 0)
                    {
                        this.grdTemplates.SelectedRows.Clear();
                        // Position is -1 when the view has no current item, so Current is read
                        // only when Position is 0 or more.
                        if (this.cm.Position >= 0)
                        {
                            this.currentRowView = (DataRowView)this.cm.Current;
                        }
                        // cm.Position indexes grdTemplates.DataRows directly. It is checked
                        // against both zero and the row count before use, because the two lists
                        // are rebuilt at different moments.
                        if (this.cm.Position >= 0
                                && this.grdTemplates.DataRows.Count > 0
                                && this.cm.Position < this.grdTemplates.DataRows.Count)
                        {
                            this.grdTemplates.SelectedRows.Add(this.grdTemplates.DataRows[this.cm.Position]);
                        }
                        if (this.cm != null && this.cm.Position >= 0)
                        {
                            this.currentRowView = (DataRowView)this.cm.Current;
                        }
                        // currentRow comes from the grid's CurrentRow, not from the row just added
                        // to SelectedRows.
                        this.currentRow = (Xceed.Grid.DataRow)this.grdTemplates.CurrentRow;
                        GridRowChanged();
                    }
                }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);

            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// This replaces Form.Close and does nothing. Cancel still ends the dialog through its
        /// DialogResult of Cancel.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Row Click handler added in BindGridEvents. It only refreshes the description from
        /// currentRow as last set by BindGrid or cm_PositionChanged.
        /// </summary>
        private void grdTemplates_GridRowChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "grdDocuments_GridRowChanged";
            try
            {
                GridRowChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty,
                   CLASS_NAME,
                   strMethodName,
                   ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty,
                   CLASS_NAME,
                   strMethodName,
                   ex));
            }

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string strMethodName = "btnCancel_Click";
            try
            {
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty,
                   CLASS_NAME,
                   strMethodName,
                   ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty,
                   CLASS_NAME,
                   strMethodName,
                   ex));
            }
        }

        /// <summary>
        /// Also handles row and cell double clicks, so it reads currentRow rather than the sender.
        /// As a button click, including Enter through AcceptButton, its DialogResult of OK then
        /// closes the dialog. A double click opens the document and leaves the dialog open.
        /// </summary>
        private void btnBegin_Click(object sender, System.EventArgs e)
        {
            // The description comes from the text box rather than the row, so any edit the user
            // made there goes into the opened document.
            this.ShowDocument(Convert.ToInt32(this.currentRow.Cells["id"].Value), this.txtDocDesc.Text, this.currentRow.Cells["doc_name"].Value.ToString(), this.patientId );            
        }

        /// <summary>
        /// Errors are shown here, not rethrown, so one failing template does not stop Fill All from
        /// opening the rest.
        /// </summary>
        private void ShowDocument(int documentID, string documentDescription, string documentName, int patientID)
        {
            // Opens a PDFViewer titled "Document - " plus the template name, so "Intake" gives
            // "Document - Intake". The patient id goes as text, with "0" and true as fixed
            // arguments.
            try
            {                
                    // The argument array is "1", then the patient id, the document id and the
                    // description, in that order.
                    this.MainSDIForm.ShowDoc("Solsalio.Client.PDFViewer",
                    "Document - " + documentName,
                    Convert.ToString(patientID),
                    "0",
                    true,
                    new string[] { (1).ToString(), Convert.ToString(patientID), Convert.ToString(documentID), documentDescription });                                                                     
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(this.CLASS_NAME, "ShowDocument");
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, "ShowDocument", ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, "ShowDocument", ex));
            }
        }
        /// <summary>
        /// Opens one document for every row the filters leave in the grid, each with its own stored
        /// description. The button's DialogResult is OK, so the dialog closes once this handler
        /// returns, whatever the answer to the prompt.
        /// </summary>
        private void FillAll_Click(object sender, System.EventArgs e)
        {     
            //prompting
            bool shouldFill = true; 
            // Counts the filtered grid rows, which are exactly the forms that the loop below
            // opens.
            if (this.grdTemplates.DataRows.Count >= NUM_FORMS_PROMPT)
            {
                //display a message box
                shouldFill = (MessageBox.Show("You are about to open " + this.grdTemplates.DataRows.Count + " forms. Cointinue?", "Fill Form", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes);                
            }
            // With 12 filtered rows and the answer Yes, twelve documents open one after another,
            // in grid row order.
            if (shouldFill)
            {
                // Reads each row's doc_description cell, so text typed into the description box is
                // not used here, unlike Fill Form.
                foreach (Xceed.Grid.DataRow r in this.grdTemplates.DataRows)
                {
                    ShowDocument(Convert.ToInt32(r.Cells["id"].Value), Convert.ToString(r.Cells["doc_description"].Value), Convert.ToString(r.Cells["doc_name"].Value), this.patientId);
                }
            }
        }
        #region General Functions        
        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets Form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Sets btnBegin as AcceptButton and btnCancel as CancelButton, gives Fill Form and Fill
        /// All a DialogResult of OK, and hooks the combo and button handlers. Row handlers are
        /// added later in BindGridEvents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillFormDialog));
            this.grpDocInfo = new Tortara.Framework.Controls.NGroupBox();
            this.btnFillAll = new NButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cboCategory = new NStandardCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.cboSubTypes = new NStandardCombo();
            this.grdTemplates = new NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.lblTemplate = new NLabel();
            this.btnCancel = new NButton();
            this.btnBegin = new NButton();
            this.txtDocDesc = new NSimpleTextBox();
            this.lblDocDesc = new NLabel();
            this.grpDocInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDocInfo
            // 
            this.grpDocInfo.AssociatedLabel = null;
            this.grpDocInfo.CanGrowHorizontally = false;
            this.grpDocInfo.CanGrowVertically = false;
            this.grpDocInfo.Controls.Add(this.btnFillAll);
            this.grpDocInfo.Controls.Add(this.label2);
            this.grpDocInfo.Controls.Add(this.cboCategory);
            this.grpDocInfo.Controls.Add(this.label1);
            this.grpDocInfo.Controls.Add(this.cboSubTypes);
            this.grpDocInfo.Controls.Add(this.grdTemplates);
            this.grpDocInfo.Controls.Add(this.lblTemplate);
            this.grpDocInfo.Controls.Add(this.btnCancel);
            this.grpDocInfo.Controls.Add(this.btnBegin);
            this.grpDocInfo.Controls.Add(this.txtDocDesc);
            this.grpDocInfo.Controls.Add(this.lblDocDesc);
            this.grpDocInfo.FixedHeight = 0D;
            this.grpDocInfo.FixedWidth = 0D;
            this.grpDocInfo.HeightFactor = 1D;
            this.grpDocInfo.Location = new System.Drawing.Point(12, 7);
            this.grpDocInfo.Name = "grpDocInfo";
            this.grpDocInfo.Required = false;
            this.grpDocInfo.Size = new System.Drawing.Size(560, 591);
            this.grpDocInfo.TabIndex = 0;
            this.grpDocInfo.TabStop = false;
            this.grpDocInfo.Text = "Document Information:";
            this.grpDocInfo.WidthFactor = 1D;
            // 
            // btnFillAll
            // 
            this.btnFillAll.AssociatedLabel = null;
            this.btnFillAll.AssociatedMenuName = null;
            this.btnFillAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Any;
            this.btnFillAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFillAll.Enabled = false;
            this.btnFillAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFillAll.Location = new System.Drawing.Point(310, 558);
            this.btnFillAll.Name = "btnFillAll";
            this.btnFillAll.Required = false;
            this.btnFillAll.Size = new System.Drawing.Size(75, 23);
            this.btnFillAll.TabIndex = 5;
            this.btnFillAll.Text = "Fill All";
            this.btnFillAll.UseVisualStyleBackColor = true;
            this.btnFillAll.Click += new System.EventHandler(this.FillAll_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(295, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Category:";
            // 
            // cboCategory
            // 
            this.cboCategory.AssociatedLabel = null;
            this.cboCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.IsDirty = false;
            this.cboCategory.Location = new System.Drawing.Point(350, 19);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Required = false;
            this.cboCategory.Size = new System.Drawing.Size(197, 21);
            this.cboCategory.TabIndex = 2;
            this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.CategoryChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Subtype:";
            // 
            // cboSubTypes
            // 
            this.cboSubTypes.AssociatedLabel = null;
            this.cboSubTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSubTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubTypes.FormattingEnabled = true;
            this.cboSubTypes.IsDirty = false;
            this.cboSubTypes.Location = new System.Drawing.Point(61, 19);
            this.cboSubTypes.Name = "cboSubTypes";
            this.cboSubTypes.Required = false;
            this.cboSubTypes.Size = new System.Drawing.Size(197, 21);
            this.cboSubTypes.TabIndex = 1;
            this.cboSubTypes.SelectedIndexChanged += new System.EventHandler(this.cboSubTypes_SelectedIndexChanged);
            // 
            // grdTemplates
            // 
            this.grdTemplates.AllowCellNavigation = false;
            this.grdTemplates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdTemplates.DataRowTemplate = this.dataRowTemplate1;
            this.grdTemplates.FixedColumnSplitter.Visible = false;
            this.grdTemplates.FixedHeaderRows.Add(this.groupByRow1);
            this.grdTemplates.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdTemplates.Location = new System.Drawing.Point(9, 60);
            this.grdTemplates.Name = "grdTemplates";
            this.grdTemplates.ReadOnly = true;
            this.grdTemplates.RowSelectorPane.Visible = false;
            this.grdTemplates.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdTemplates.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdTemplates.Size = new System.Drawing.Size(538, 416);
            this.grdTemplates.TabIndex = 3;
            this.grdTemplates.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            // 
            // lblTemplate
            // 
            this.lblTemplate.AssociatedLabel = null;
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.IsDataLabel = false;
            this.lblTemplate.Location = new System.Drawing.Point(6, 41);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Required = false;
            this.lblTemplate.Size = new System.Drawing.Size(54, 13);
            this.lblTemplate.TabIndex = 8;
            this.lblTemplate.Text = "Template:";
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Any;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(472, 558);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBegin
            // 
            this.btnBegin.AssociatedLabel = null;
            this.btnBegin.AssociatedMenuName = null;
            this.btnBegin.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Any;
            this.btnBegin.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBegin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBegin.Location = new System.Drawing.Point(391, 558);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Required = false;
            this.btnBegin.Size = new System.Drawing.Size(75, 23);
            this.btnBegin.TabIndex = 6;
            this.btnBegin.Text = "Fill Form";
            this.btnBegin.UseVisualStyleBackColor = true;
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // txtDocDesc
            // 
            this.txtDocDesc.AcceptsReturn = true;
            this.txtDocDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocDesc.AssociatedLabel = this.lblDocDesc;
            this.txtDocDesc.BackColor = System.Drawing.Color.White;
            this.txtDocDesc.HiddenText = "";
            this.txtDocDesc.IsDirty = false;
            this.txtDocDesc.Location = new System.Drawing.Point(9, 501);
            this.txtDocDesc.Multiline = true;
            this.txtDocDesc.Name = "txtDocDesc";
            this.txtDocDesc.Required = false;
            this.txtDocDesc.ShowCutCopyPasteContextMenu = false;
            this.txtDocDesc.Size = new System.Drawing.Size(539, 51);
            this.txtDocDesc.TabIndex = 4;
            this.txtDocDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.CommentTextBox;
            this.txtDocDesc.UnderlineYOffset = 0;
            // 
            // lblDocDesc
            // 
            this.lblDocDesc.AssociatedLabel = null;
            this.lblDocDesc.AutoSize = true;
            this.lblDocDesc.IsDataLabel = false;
            this.lblDocDesc.Location = new System.Drawing.Point(6, 485);
            this.lblDocDesc.Name = "lblDocDesc";
            this.lblDocDesc.Required = false;
            this.lblDocDesc.Size = new System.Drawing.Size(112, 13);
            this.lblDocDesc.TabIndex = 3;
            this.lblDocDesc.Text = "Document Description";
            // 
            // FillFormDialog
            // 
            this.AcceptButton = this.btnBegin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(571, 610);
            this.Controls.Add(this.grpDocInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FillFormDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Form Document";
            this.grpDocInfo.ResumeLayout(false);
            this.grpDocInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
