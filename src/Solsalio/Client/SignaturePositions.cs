/*
 * Shows and edits the page number and X and Y positions of the signature lines of one document,
 * for one signature episode picked from a combo. Display takes the document id and subtype id.
 * InitializeForm then fills the episode combo, builds the grid columns, loads the detail rows and
 * binds them. Choosing an episode reloads the rows for that document and episode, and position
 * changes on the bound table copy the current row's cells into the three text boxes, but only
 * while _isLoading is false. _currentMode switches the screen between Select and Edit through
 * SetButtonState: Edit is refused for ended or already signed episodes, and Save sends the typed
 * values, returns to Select, reloads and reselects the saved row. Most methods wrap any failure in
 * a TortaraException that carries the class and method name; the event handlers report it through
 * Error.Show instead of rethrowing.
 */
#region Imports
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Forms;
using Xceed.Grid;
using DataRow = Xceed.Grid.DataRow;
#endregion

namespace Solsalio.Client
{
	/// <summary> 
	/// Lets the user view and edit the signature positions of a document for a signature episode.
	/// </summary>
	public class SignaturePositions : MethCenteredSDIChildDoc, ISolsalioForm
	{
        /// <summary>
        /// The class name recorded on every TortaraException raised or passed on here. It is a
        /// public instance field, not a constant.
        /// </summary>
        public string CLASS_NAME = "SignaturePositions";
        #region Private Variables

        /// <summary>
        /// Holds the latest result of the details procedure. BindGrid binds its first table, and
        /// each reload replaces the whole dataset rather than merging into it.
        /// </summary>
        private DataSet _dataset;
        /// <summary>
        /// The binding context's currency manager for the first table of the latest dataset. Its
        /// PositionChanged event is what drives BindControls when the row changes.
        /// </summary>
        protected CurrencyManager _currencyManager;
        /// <summary>
        /// Set from the grid's CurrentRow by SetButtonState, BindControls and BindGrid.
        /// btnSave_Click reads the detail id from this row, so it has to point at the edited row
        /// when Save is pressed.
        /// </summary>
        private DataRow _currentRow;
        /// <summary>
        /// Decides which controls SetButtonState enables and what the Cancel button does. Only
        /// btnEdit_Click sets Edit, and both Save and Cancel set it back to Select.
        /// </summary>
        private Enumerators.FormModes _currentMode;
        
        /// <summary>
        /// Taken from the first Display argument. It is sent to both the details retrieve and the
        /// save procedure.
        /// </summary>
        private int _documentId;
        /// <summary>
        /// Taken from the second Display argument. It is the only parameter of the episode list
        /// procedure, which fills the combo and also feeds the signature count check.
        /// </summary>
        private int _documentSubtypeId;
        /// <summary>
        /// The chosen episode's id, copied from the combo's SelectedValue on each selection change.
        /// It is the second parameter of the details retrieve and the id matched in
        /// SignatureEpisodeHasBeenUsed.
        /// </summary>
        private int _signatureObjectId;
        /// <summary>
        /// Starts true so that no position change fills the text boxes before the first BindGrid
        /// finishes. BindGrid sets it true around each data source swap and clears it afterwards.
        /// </summary>
        private bool _isLoading = true;
        #endregion

        #region Windows Designer Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private NPanel pnlButtons;
        private NPanel pnlGrid;
		private FolderBrowserDialog fldSaveLoc;
        private NGrid grdSignatureDetails;
        /// <summary>
        /// The template row and the two fixed header rows are attached to the grid during
        /// InitializeComponent. InitializeGrid later hides the group-by row.
        /// </summary>
        private DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private NButton btnEdit;
        /// <summary>
        /// Hosts grpDetails, which holds the page number box, the two position boxes and their
        /// labels.
        /// </summary>
        protected NNicePanel nNicePanel1;
        private NGroupBox grpDetails;
        private NPanel nPanel1;
        private NButton btnSave;
        private NButton btnCancel;
        private NPanel pnlSearch;
        private NLabel lblSignatureEpisode;
        /// <summary>
        /// Filled from the episode procedure, with display_text shown and signature_object_id as
        /// the value. Its text prefix decides in btnEdit_Click whether editing is allowed.
        /// </summary>
        private NStandardCombo cboSignatureEpisode;
        /// <summary>
        /// The three numeric boxes are decimal boxes with two decimal digits, a minimum of 0 and
        /// negatives disallowed. They start disabled, and only Edit mode enables them.
        /// </summary>
        private NNumericTextBox txtVerticalPosition;
        private NLabel lblVerticalOffset;
        private NNumericTextBox txtHorizontalPosition;
        private NLabel lblHorizontalOffset;
        private NNumericTextBox txtPageNumber;
        private NLabel lblPageNumber;
        /// <summary>
        /// Visible only while the page number box has focus, through its Enter and Leave handlers.
        /// </summary>
        private NLabel lblNotice;
        /// <summary>
        /// nLabel1 and nLabel2 only show the "(inches)" unit text, placed just right of the
        /// horizontal and vertical boxes.
        /// </summary>
        private NLabel nLabel2;
        private NLabel nLabel1;
	
        #endregion

        #region Constructors

        /// <summary>
        /// Only builds the controls. The combo and grid stay empty until Display is called.
        /// </summary>
        public SignaturePositions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        #endregion

        #region Overriden Methods

        /// <summary>
        /// The entry point the host calls. If the second argument is missing, the index error is
        /// wrapped by the general catch. The form is shown only after InitializeForm succeeds, so a
        /// load failure leaves it hidden.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Each method keeps its own name in a local so that its catch blocks can record where
            // an error came from.
            string CURRMETHOD = "Display";
            try
            {
                // The finally block restores the default cursor whether the load succeeds or
                // throws.
                Cursor = Cursors.WaitCursor;

                // The arguments are the document id and then the document subtype id. Both must be
                // integer strings, or the conversion fails and the error is wrapped and rethrown.
                _documentId = Convert.ToInt32(arguments[0]);
                _documentSubtypeId = Convert.ToInt32(arguments[1]);

				// Both ids must already be set here: the combo fill uses the subtype id and the
				// details load uses the document id.
				InitializeForm();
                Show();
            }
            catch (TortaraException ex)
            {
                // A TortaraException keeps its type, gains this class and method on its call
                // stack, and is passed on to Display's caller.
                ex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                // SQL errors and all other errors are wrapped the same way, with an empty message.
                // The class and method names identify where they came from.
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components that the designer registered in the container are disposed here.
            // Controls are released through the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call must still run when components is null, so that the inherited form
            // releases its own resources.
            base.Dispose(disposing);
        }
        
        #endregion

        #region Form Initialization

        /// <summary>
        /// Runs the one-time setup in a fixed order: parent form, combo, grid columns, data,
        /// binding. Any failure is passed to Display and stops the form from showing.
        /// </summary>
        private void InitializeForm()
        {
            string CURRMETHOD = "InitializeForm";
            try
            {
                // Must come before LoadEpisodeList, which reads MainSDIForm.Server. If the parent
                // is not a MainForm, the cast fails and the error is wrapped like any other.
                MainSDIForm = (MainForm)SdiParent;
                // The page-zero notice starts hidden and reappears only while the page number box
                // has focus.
                lblNotice.Visible = false;
                // The episode list is filled before the grid is set up. Filling it can raise
                // SelectedIndexChanged, which loads and binds data against the grid columns.
                LoadEpisodeList();
                // The grid is rebuilt from empty here, so any columns created during the combo's
                // fill are replaced.
                InitializeGrid();

                // Loads the rows for the document and the current episode id, then BindGrid binds
                // them. It also applies the Select or Edit button state.
                RetrieveSignatureLineData();
			    BindGrid();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }

        private void LoadEpisodeList()
        {
            string CURRMETHOD = "LoadEpisodeList";
            try
            {
                // The procedure takes a single positional argument, the document subtype id.
                object[] parameterCombo = new object[1];
                parameterCombo[0] = _documentSubtypeId;
                // The combo shows display_text and returns signature_object_id through
                // SelectedValue, which the selection handler converts to the episode id.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboSignatureEpisode, MainSDIForm.Server,
                    "form_template_signature_episodes_retrieve_p", "display_text", "signature_object_id",
                    false, true, parameterCombo);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }
        #endregion
        #region Bind Screen

        /// <summary>
        /// Applies _currentMode to the buttons, text boxes, grid and combo. It first records the
        /// grid's current row in _currentRow, the row a later Save will use.
        /// </summary>
        private void SetButtonState()
        {
            string CURRMETHOD = "SetButtonState";
            try
            {
                _currentRow = (DataRow)grdSignatureDetails.CurrentRow;

                // A mode other than Select or Edit matches neither case and leaves every control
                // as it was.
                switch (_currentMode)
                {
                    // Browsing: the grid and combo are active, the text boxes are locked, Save is
                    // hidden, and the Cancel button reads Close.
                    case Enumerators.FormModes.Select:
                        btnCancel.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "Close";
                        btnSave.Visible = false;
                        btnSave.Enabled = false;
                        btnEdit.Enabled = true;
                        grdSignatureDetails.Enabled = true;
                        txtPageNumber.Enabled = false;
                        txtVerticalPosition.Enabled = false;
                        txtHorizontalPosition.Enabled = false;
                        cboSignatureEpisode.Enabled = true;
                        break;

                    // Editing: the grid and combo are disabled, so neither the row nor the episode
                    // can change while values are typed.
                    case Enumerators.FormModes.Edit:
                        btnCancel.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "Cancel";
                        btnSave.Visible = true;
                        btnSave.Enabled = true;
                        btnEdit.Enabled = false;
                        grdSignatureDetails.Enabled = false;
                        txtPageNumber.Enabled = true;
                        txtVerticalPosition.Enabled = true;
                        txtHorizontalPosition.Enabled = true;
                        cboSignatureEpisode.Enabled = false;
                        break;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }

        /// <summary>
        /// Fetches the detail rows for the document and episode and hooks the position handler onto
        /// the new table. It finishes by applying the current mode, but it does not bind the grid
        /// itself; callers follow it with BindGrid.
        /// </summary>
        private void RetrieveSignatureLineData()
        {
            string CURRMETHOD = "RetrieveSignatureLineData";
            try
            {
                Cursor = Cursors.WaitCursor;

                // The async call is blocked on with .Result on the UI thread, and Task.Run moves
                // it off the UI synchronization context so that blocking does not deadlock. A
                // server failure arrives here wrapped in an AggregateException and is handled by
                // the general catch.
                _dataset = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData(
                    "form_template_signature_details_retrieve_p", false, _documentId, _signatureObjectId)).Result;
                
                if ( _dataset.Tables.Count > 0 )
                {
                    // If no table comes back, the previous currency manager and dataset tables
                    // stay bound. BindGrid still reads Tables[0] whenever the dataset is not null.
                    _currencyManager = (CurrencyManager)BindingContext[_dataset.Tables[0]];
                    // A new handler is attached on every reload, so after several reloads one
                    // position change runs BindControls once per past load. The _isLoading and
                    // row-count checks keep those calls from filling the fields while a load is in
                    // progress.
                    _currencyManager.PositionChanged += new EventHandler(CurrencyManager_PositionChanged);
                }

                // Every successful reload applies the mode again. That is how Edit and Save change
                // which controls are enabled.
                SetButtonState();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the current grid row's page number and X and Y cells into the three text boxes as
        /// text.
        /// </summary>
        private void BindControls()
        {
            string CURRMETHOD = "BindControls";
            try
            {
                // During a load this does nothing. The first rebind after the form opens fills the
                // fields only when a later call, such as the one in the episode change handler,
                // runs after _isLoading has been cleared.
                if (!_isLoading)
                {
                    _currentRow = (DataRow)grdSignatureDetails.CurrentRow;

                    if (_currentRow != null && grdSignatureDetails.DataRows.Count > 0)
                    {
                        // A DBNull cell becomes empty text here, which ValidateFields would reject
                        // if the user saved without typing a value.
                        txtPageNumber.Text = _currentRow.Cells["page_number"].Value.ToString();
                        txtHorizontalPosition.Text = _currentRow.Cells["x_position"].Value.ToString();
                        txtVerticalPosition.Text = _currentRow.Cells["y_position"].Value.ToString();
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }
        #endregion
        #region Grid

		/// <summary>
		/// Builds the bound columns by field name before any data source is set. Binding then
		/// matches the table's columns to them by name.
		/// </summary>
		private void InitializeGrid()
		{
            string CURRMETHOD = "InitializeGrid";
            try
            {
                // Hiding the group-by row leaves only the column header row above the data.
                groupByRow1.Visible = false;
                // Bindings, rows and columns are cleared first, so a repeated call starts from an
                // empty grid rather than adding a second set of columns.
                grdSignatureDetails.DataBindings.Clear();
                grdSignatureDetails.DataRows.Clear();
                grdSignatureDetails.Columns.Clear();

                // Slots 0 to 6 are filled. The add loop runs i from 0 while i < Length - 1, that
                // is up to 6, so slot 7, which is never assigned, is not added.
                DataBoundColumn[] gridColumns = new DataBoundColumn[8];

                //create a new column
                gridColumns[0] = new DataBoundColumn("signature_object_detail_id");
                // This column stays hidden but must exist: SelectRowById and btnSave_Click read
                // signature_object_detail_id from the cells.
                gridColumns[0].Visible = false;

                gridColumns[1] = new DataBoundColumn("description");
                gridColumns[1].Title = "Description";

                gridColumns[2] = new DataBoundColumn("page_number");
                gridColumns[2].Title = "Page #";

                //create a new column
                gridColumns[3] = new DataBoundColumn("x_position");
                gridColumns[3].Title = "X Position";

                gridColumns[4] = new DataBoundColumn("y_position");
                gridColumns[4].Title = "Y Position";

                // Height is slot 6 and Width is slot 5, which match the GridColumns values used to
                // look them up below. The order in the source does not matter, but the indexes do.
                gridColumns[6] = new DataBoundColumn("height");
                gridColumns[6].Title = "Height";
                
                gridColumns[5] = new DataBoundColumn("width");
                gridColumns[5].Title = "Width";

                //add the columns to the grid
                for (int i = 0; i < gridColumns.Length - 1; i++)
                {
                    // Columns are added in slot order, from the id at 0 to the height at 6.
                    grdSignatureDetails.Columns.Add(gridColumns[i]);
                }

                //make the columns visible
                gridColumns[(int)GridColumns.Description].VisibleIndex = (int)GridColumns.Description;
                gridColumns[(int)GridColumns.PageNumber].VisibleIndex = (int)GridColumns.PageNumber;
                gridColumns[(int)GridColumns.XPosition].VisibleIndex = (int)GridColumns.XPosition;
                gridColumns[(int)GridColumns.YPosition].VisibleIndex = (int)GridColumns.YPosition;
                gridColumns[(int)GridColumns.Width].VisibleIndex = (int)GridColumns.Width;
                gridColumns[(int)GridColumns.Height].VisibleIndex = (int)GridColumns.Height;
                gridColumns[(int)GridColumns.SignatureObjectDetailId].VisibleIndex = (int)GridColumns.SignatureObjectDetailId;

                gridColumns[(int)GridColumns.Description].Visible = true;
                gridColumns[(int)GridColumns.PageNumber].Visible = true;
                gridColumns[(int)GridColumns.XPosition].Visible = true;
                gridColumns[(int)GridColumns.YPosition].Visible = true;
                // Width and height are bound, so each row carries them, but they are not shown.
                gridColumns[(int)GridColumns.Width].Visible = false;
                gridColumns[(int)GridColumns.Height].Visible = false;
                gridColumns[(int)GridColumns.SignatureObjectDetailId].Visible = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
		}

		/// <summary>
		/// Binds the grid to the first table of the latest dataset and selects the first row when
		/// nothing is selected.
		/// </summary>
		private void BindGrid()
		{
            string CURRMETMOD = "BindGrid";
			try
			{
                // Cell navigation is switched off again on every bind, matching the designer
                // setting.
                grdSignatureDetails.AllowCellNavigation = false;
                
                if ( _dataset != null )
                {
                    // _isLoading is held true while the data source is swapped, so the position
                    // and binding events raised by the grid do not copy cell values into the text
                    // boxes halfway through a rebind.
                    _isLoading = true;
                    // The grid binds straight to the first table. The columns from InitializeGrid
                    // pick their fields by name.
                    grdSignatureDetails.DataSource = _dataset.Tables[0];
                    _isLoading = false;
                }

                // The first row is selected only when nothing is selected yet, so an existing
                // selection survives a rebind. An empty table leaves _currentRow as it was.
                if (grdSignatureDetails.DataRows.Count > 0 && grdSignatureDetails.SelectedRows.Count == 0)
                {
                    // The selection is cleared before the add, which matters with
                    // SelectionMode.One set in the designer.
                    grdSignatureDetails.SelectedRows.Clear();
                    grdSignatureDetails.SelectedRows.Add(grdSignatureDetails.DataRows[0]);
                    _currentRow = (DataRow)grdSignatureDetails.CurrentRow;
                }

                grdSignatureDetails.Refresh();
                // _isLoading is cleared here even when _dataset was null. After the first BindGrid
                // it stays false except during a swap.
                _isLoading = false;

                Grid.ResizeGridColumns(grdSignatureDetails, "Description");
			}
			catch(TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, CURRMETMOD);
				throw nex;
			}
			catch(Microsoft.Data.SqlClient.SqlException sql)
			{
				throw new TortaraException("", CLASS_NAME, CURRMETMOD, sql);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, CURRMETMOD, ex);
			}
        }

        /// <summary>
        /// These values are both array indexes into gridColumns and the VisibleIndex given to each
        /// column, so renumbering one changes the display order too.
        /// </summary>
        private enum GridColumns
        {
            SignatureObjectDetailId = 0,
            Description = 1,
            PageNumber = 2,
            XPosition = 3,
            YPosition = 4,
            Width = 5,
            Height = 6
        }
        #endregion

        #region Button Functions

        /// <summary>
        /// Closes the hosting parent form, not just this control. If there is no parent form, the
        /// resulting error is wrapped like any other.
        /// </summary>
        private void CloseForm()
        {
            string CURRMETHOD = "CloseForm";
            try
            {
                this.ParentForm.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }
        #endregion
        #region Edit Functions

        /// <summary>
        /// Fetches the episode list again and reports whether the current episode already has
        /// signatures.
        /// </summary>
        private bool SignatureEpisodeHasBeenUsed()
        {
            string CURRMETHOD = "SignatureEpisodeHasBeenUsed";
            try
            {
                // This uses the same procedure that fills the episode combo, so the
                // signature_count column has to keep coming back from it for this check to work.
                var dataSet = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData(
                    "form_template_signature_episodes_retrieve_p", false, _documentSubtypeId)).Result;
                
                // If the procedure returns no table, this index throws, and btnEdit_Click reports
                // the wrapped error instead of entering Edit mode.
                var dataView = dataSet.Tables[0].DefaultView;
                // The id is formatted straight into the filter. An episode counts as used only
                // when its own row reports a signature_count above zero. If the id is not in the
                // list, the view is empty and the method returns false.
                dataView.RowFilter = String.Format("signature_count > 0 AND signature_object_id = {0}", _signatureObjectId);
                return (dataView.Count > 0);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }

        /// <param name="signatureObjectDetailId">The ID number of the item to select</param>
        private void SelectRowById(int signatureObjectDetailId)
        {
            string CURRMETHOD = "SelectRowById";
            try
            {
                // The selection is cleared first, so if no row matches the id, nothing is selected
                // afterwards.
                grdSignatureDetails.SelectedRows.Clear();
                foreach (DataRow row in grdSignatureDetails.DataRows)
                {
                    // Stops at the first match. For example, after saving detail 42, only the row
                    // whose hidden id cell converts to 42 is selected.
                    if (Convert.ToInt32(((CellRow)row).Cells["signature_object_detail_id"].Value) == signatureObjectDetailId)
                    {
                        grdSignatureDetails.SelectedRows.Add(row);
                        break;
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRMETHOD, ex);
            }
        }
        #endregion

        #region Events

        #region Form Events

        /// <summary>
        /// Runs on every position change of a currency manager hooked by RetrieveSignatureLineData,
        /// so it can run several times per move.
        /// </summary>
        private void CurrencyManager_PositionChanged(object sender, EventArgs e)
        {
            string CURRMETHOD = "CurrencyManager_PositionChanged";
            try
            {
                if (!_isLoading && grdSignatureDetails.DataRows.Count > 0)
                {
                    BindControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                // Errors raised by an event are shown here rather than rethrown, so none of them
                // reaches the event dispatch.
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, sql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, ex));
            }
        }
        #endregion
        #region Button Events

        /// <summary>
        /// Enters Edit mode only after two checks pass: the combo text must start with "&gt;=", and
        /// the server must report no signatures for the episode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string CURRMETHOD = "btnEdit_Click";
            try
            {
                // An episode can only be edited while its combo text starts with ">=". Any other
                // display text is treated as an ended episode and stops the edit before the server
                // is asked anything.
                if (!cboSignatureEpisode.Text.StartsWith(">="))
                {
                    MessageBox.Show("These signature positions cannot be modified because the signature "
                        + "episode has already ended.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                // This check runs on every Edit click, so signatures made since the screen was
                // opened are still caught. The episode list is fetched again rather than reusing
                // the combo's data.
                if (SignatureEpisodeHasBeenUsed())
                {
                    MessageBox.Show("Signature positions cannot be modified for this signature episode because "
                        + "documents  have already been signed with the current positions.  To specify new "
                        + "positions, end the current signature episode, create a new one, and define signature "
                        + "positions before signing any documents within the episode.", "Notice", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                _currentMode = Enumerators.FormModes.Edit;
                // The mode is set before the reload so that SetButtonState enables the text boxes.
                // The reload also brings in any positions saved elsewhere since the last load.
                RetrieveSignatureLineData();
                // Focusing the page number box raises its Enter event, which shows the page-zero
                // notice.
                txtPageNumber.Focus();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, sql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, ex));
            }
        }
        /// <summary>
        /// Fires off when the cancel button is clicked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string CURRMETHOD = "btnCancel_Click";
            try
            {
                // In Select mode this button reads Close and closes the parent form. In Edit mode
                // it throws away the typed values by copying the current row back into the fields.
                if (_currentMode == Enumerators.FormModes.Select)
                {
                    CloseForm();
                }
                else
                {
                    // The mode goes back to Select first. BindControls then restores the stored
                    // values, and SetButtonState locks the boxes again.
                    _currentMode = Enumerators.FormModes.Select;
                    BindControls();
                    SetButtonState();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, sql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, ex));
            }
        }

        /// <summary>
        /// Checks the fields in order and stops at the first failure, focusing that box, so one
        /// Save shows at most one message. For example, "3.5" and an empty page are rejected, while
        /// "0" passes.
        /// </summary>
        private bool ValidateFields()
        {
            // The page box is a decimal box, so rejecting "." is the only thing that forces a
            // whole number. Negative numbers are already blocked by AllowNegative being false.
            if (txtPageNumber.Text.Contains(".") || txtPageNumber.Text.Length == 0)
            {
                MessageBox.Show("The page number must be a whole number that is greater than or equal to "
                    + "zero.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPageNumber.Focus();
                return false;
            }

            // Only emptiness is checked for the positions. Decimals are allowed here, unlike the
            // page number.
            if (txtHorizontalPosition.Text.Length == 0)
            {
                MessageBox.Show("The horizontal position must be greater than or equal to zero.","Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHorizontalPosition.Focus();
                return false;
            }

            if (txtVerticalPosition.Text.Length == 0)
            {
                MessageBox.Show("The vertical position must be greater than or equal to zero.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtVerticalPosition.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fires off when the save button is clickd.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string CURRMETHOD = "btnSave_Click";
            try
            {
                // When validation fails, the form stays in Edit mode with the typed text kept.
                if (!ValidateFields())
                {
                    return;
                }

                // _currentRow is the row that was current when the form last refreshed its button
                // state or bindings. The grid is disabled while editing, so the user cannot change
                // it after Edit was pressed.
                int signatureObjectDetailId = Convert.ToInt32(((CellRow)_currentRow).Cells["signature_object_detail_id"].Value);

                ArrayList parms = new ArrayList();
                // Each value goes through the shared parameter helper with its SQL type. The
                // document and detail ids identify the single position row to save.
                parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@document_id", SqlDbType.Int, 4, ParameterDirection.Input, _documentId));
                parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@signature_object_detail_id", SqlDbType.Int, 4, ParameterDirection.Input, signatureObjectDetailId));
                // The raw text is passed through, and ValidateFields has already rejected empty
                // text and, for the page number, any decimal point. A page number of 0 means an
                // extra page appended to the end of the document, as the on-screen notice
                // explains.
                parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@page_number", SqlDbType.Int, 1, ParameterDirection.Input, txtPageNumber.Text));
                parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@x_position", SqlDbType.Float, 4, ParameterDirection.Input, txtHorizontalPosition.Text));
                parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@y_position", SqlDbType.Float, 4, ParameterDirection.Input, txtVerticalPosition.Text));

                // A server failure arrives as an AggregateException in the general catch.
                // _currentMode is still Edit at that point, so the user can correct the values and
                // save again.
                var dataSet = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData(
                    "common_signature_positions_save_p", false, parms)).Result;

                // The form returns to Select mode before reloading, so the SetButtonState call
                // inside RetrieveSignatureLineData locks the fields again and shows Close.
                _currentMode = Enumerators.FormModes.Select;
            
                // The reload brings back the saved values, and the rebind shows them in the grid.
                RetrieveSignatureLineData();
                BindGrid();
                // Runs after the rebind, so the saved row is selected among the newly bound rows
                // instead of whichever row BindGrid chose.
                SelectRowById(signatureObjectDetailId);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, sql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, ex));
            }
        }

        /// <summary>
        /// Raised when the user picks an episode and also while FillBoundCombo fills the combo
        /// during InitializeForm.
        /// </summary>
        private void cboSignatureEpisode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string CURRMETHOD = "cboSignatureEpisode_SelectedIndexChanged";
            try
            {
                // SelectedValue is the signature_object_id column. The rebind and field fill
                // follow so the grid and the text boxes both show the new episode.
                _signatureObjectId = Convert.ToInt32(cboSignatureEpisode.SelectedValue);
                RetrieveSignatureLineData();
                BindGrid();
                // This call fills the text boxes after the reload, because BindGrid held
                // _isLoading true while it changed the data source.
                BindControls();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CURRMETHOD);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, sql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CURRMETHOD, ex));
            }
        }

        private void txtPageNumber_Enter(object sender, EventArgs e)
        {
            // Shows the notice that page 0 means a page appended to the end of the document.
            lblNotice.Visible = true;
        }

        private void txtPageNumber_Leave(object sender, EventArgs e)
        {
            lblNotice.Visible = false;

            // Any text that parses to zero, such as "0" or "0.00", resets both positions to "0.00"
            // when focus leaves, overwriting whatever was typed in them.
            if (txtPageNumber.Text.Length > 0 && Convert.ToDouble(txtPageNumber.Text) == 0)
            {
                txtHorizontalPosition.Text = "0.00";
                txtVerticalPosition.Text = "0.00";
            }
        }

        private void txtHorizontalPosition_Leave(object sender, EventArgs e)
        {
            // Formats the horizontal box to at least two decimals each time focus leaves it.
            FormatNumericTextBox(txtHorizontalPosition);
        }

        private void txtVerticalPosition_Leave(object sender, EventArgs e)
        {
            // Formats the vertical box the same way when focus leaves it.
            FormatNumericTextBox(txtVerticalPosition);
        }

        /// <summary>
        /// Rewrites the box's text in place, so what the user sees is also the text that Save
        /// sends.
        /// </summary>
        private void FormatNumericTextBox(NNumericTextBox control)
        {
            // Empty text becomes 0.00 when the field is left, so the emptiness check in
            // ValidateFields can only fail if the field is never entered and left.
            if (control.Text.Length == 0)
            {
                control.Text = "0.00";
                return;
            }

            // Whole numbers get ".00" added, so "7" becomes "7.00" and the padding loop below adds
            // nothing.
            if (!control.Text.Contains("."))
            {
                control.Text += ".00";
            }

            // A leading zero is added after the ".00" step, so an entry of ".5" becomes "0.5" and
            // is then padded to "0.50".
            if (control.Text.StartsWith("."))
            {
                control.Text = "0" + control.Text;
            }

            // This pads to at least two digits after the point, for example "3." becomes "3.00"
            // and "2.5" becomes "2.50". It never trims, so "1.234" is left unchanged.
            while ((control.Text.Length - (control.Text.IndexOf(".") + 1)) < 2)
            {
                // For "12.5", the digits after the point number 4 - (2 + 1) = 1, so one zero is
                // added and the loop stops at "12.50".
                control.Text += "0";
            }
        }
        #endregion
        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlButtons = new Tortara.Framework.Controls.NPanel();
            this.nNicePanel1 = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblNotice = new Tortara.Framework.Controls.NLabel();
            this.txtVerticalPosition = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblVerticalOffset = new Tortara.Framework.Controls.NLabel();
            this.txtHorizontalPosition = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblHorizontalOffset = new Tortara.Framework.Controls.NLabel();
            this.txtPageNumber = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPageNumber = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdSignatureDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.fldSaveLoc = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlSearch = new Tortara.Framework.Controls.NPanel();
            this.lblSignatureEpisode = new Tortara.Framework.Controls.NLabel();
            this.cboSignatureEpisode = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.nNicePanel1.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSignatureDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 508);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 508);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.pnlSearch);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(786, 508);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 509);
            // 
            // pnlButtons
            // 
            this.pnlButtons.AssociatedLabel = null;
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.nNicePanel1);
            this.pnlButtons.Controls.Add(this.nPanel1);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FixedHeight = 0D;
            this.pnlButtons.FixedWidth = 0D;
            this.pnlButtons.HeightFactor = 1D;
            this.pnlButtons.Location = new System.Drawing.Point(8, 337);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Required = false;
            this.pnlButtons.Size = new System.Drawing.Size(768, 169);
            this.pnlButtons.TabIndex = 4;
            this.pnlButtons.WidthFactor = 1D;
            // 
            // nNicePanel1
            // 
            this.nNicePanel1.AssociatedLabel = null;
            this.nNicePanel1.BackColor = System.Drawing.Color.Transparent;
            this.nNicePanel1.CanGrowHorizontally = false;
            this.nNicePanel1.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.FullSize;
            containerImage1.Transparency = 50;
            this.nNicePanel1.ContainerImage = containerImage1;
            this.nNicePanel1.Controls.Add(this.grpDetails);
            this.nNicePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nNicePanel1.FixedHeight = 0D;
            this.nNicePanel1.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.nNicePanel1.FooterImage = headerImage1;
            this.nNicePanel1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel1.FooterVisible = false;
            this.nNicePanel1.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Star;
            headerImage2.Image = null;
            this.nNicePanel1.HeaderImage = headerImage2;
            this.nNicePanel1.HeaderText = "NPanelBase";
            this.nNicePanel1.HeaderVisible = false;
            this.nNicePanel1.HeightFactor = 1D;
            this.nNicePanel1.IsExpanded = true;
            this.nNicePanel1.Location = new System.Drawing.Point(0, 34);
            this.nNicePanel1.Name = "nNicePanel1";
            this.nNicePanel1.OriginalFooterVisible = false;
            this.nNicePanel1.OriginalHeight = 0;
            this.nNicePanel1.Required = false;
            this.nNicePanel1.Size = new System.Drawing.Size(768, 97);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Double;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.None;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.PathGradient;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangle;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.PathGradient;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.nNicePanel1.Style = panelStyle1;
            this.nNicePanel1.TabIndex = 4;
            this.nNicePanel1.Text = "nNicePanel1";
            this.nNicePanel1.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.nLabel2);
            this.grpDetails.Controls.Add(this.nLabel1);
            this.grpDetails.Controls.Add(this.lblNotice);
            this.grpDetails.Controls.Add(this.txtVerticalPosition);
            this.grpDetails.Controls.Add(this.lblVerticalOffset);
            this.grpDetails.Controls.Add(this.txtHorizontalPosition);
            this.grpDetails.Controls.Add(this.lblHorizontalOffset);
            this.grpDetails.Controls.Add(this.txtPageNumber);
            this.grpDetails.Controls.Add(this.lblPageNumber);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(11, 6);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(746, 80);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Properties:";
            this.grpDetails.WidthFactor = 1D;
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(639, 31);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(44, 13);
            this.nLabel2.TabIndex = 45;
            this.nLabel2.Text = "(inches)";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(406, 32);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(44, 13);
            this.nLabel1.TabIndex = 44;
            this.nLabel1.Text = "(inches)";
            // 
            // lblNotice
            // 
            this.lblNotice.AssociatedLabel = null;
            this.lblNotice.AutoSize = true;
            this.lblNotice.ForeColor = System.Drawing.Color.DarkRed;
            this.lblNotice.IsDataLabel = false;
            this.lblNotice.Location = new System.Drawing.Point(103, 62);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Required = false;
            this.lblNotice.Size = new System.Drawing.Size(621, 13);
            this.lblNotice.TabIndex = 43;
            this.lblNotice.Text = "NOTE: Setting the Page Number to 0 will result in the signature appearing on an e" +
    "xtra page appended to the end of the document.";
            // 
            // txtVerticalPosition
            // 
            this.txtVerticalPosition.AllowNegative = false;
            this.txtVerticalPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVerticalPosition.AssociatedLabel = this.lblVerticalOffset;
            this.txtVerticalPosition.Enabled = false;
            this.txtVerticalPosition.ForceDecimals = false;
            this.txtVerticalPosition.HiddenText = "";
            this.txtVerticalPosition.IsDirty = false;
            this.txtVerticalPosition.Location = new System.Drawing.Point(579, 27);
            this.txtVerticalPosition.MaxValue = 2147483647D;
            this.txtVerticalPosition.MinValue = 0D;
            this.txtVerticalPosition.Name = "txtVerticalPosition";
            this.txtVerticalPosition.NumberOfDecimalDigits = 2;
            this.txtVerticalPosition.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtVerticalPosition.Required = true;
            this.txtVerticalPosition.ShowCutCopyPasteContextMenu = false;
            this.txtVerticalPosition.Size = new System.Drawing.Size(60, 19);
            this.txtVerticalPosition.TabIndex = 43;
            this.txtVerticalPosition.UnderlineYOffset = 0;
            this.txtVerticalPosition.Leave += new System.EventHandler(this.txtVerticalPosition_Leave);
            // 
            // lblVerticalOffset
            // 
            this.lblVerticalOffset.AssociatedLabel = null;
            this.lblVerticalOffset.AutoSize = true;
            this.lblVerticalOffset.IsDataLabel = false;
            this.lblVerticalOffset.Location = new System.Drawing.Point(488, 31);
            this.lblVerticalOffset.Name = "lblVerticalOffset";
            this.lblVerticalOffset.Required = false;
            this.lblVerticalOffset.Size = new System.Drawing.Size(85, 13);
            this.lblVerticalOffset.TabIndex = 42;
            this.lblVerticalOffset.Text = "&Vertical Position:";
            // 
            // txtHorizontalPosition
            // 
            this.txtHorizontalPosition.AllowNegative = false;
            this.txtHorizontalPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHorizontalPosition.AssociatedLabel = this.lblHorizontalOffset;
            this.txtHorizontalPosition.Enabled = false;
            this.txtHorizontalPosition.ForceDecimals = false;
            this.txtHorizontalPosition.HiddenText = "";
            this.txtHorizontalPosition.IsDirty = false;
            this.txtHorizontalPosition.Location = new System.Drawing.Point(346, 28);
            this.txtHorizontalPosition.MaxValue = 2147483647D;
            this.txtHorizontalPosition.MinValue = 0D;
            this.txtHorizontalPosition.Name = "txtHorizontalPosition";
            this.txtHorizontalPosition.NumberOfDecimalDigits = 2;
            this.txtHorizontalPosition.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtHorizontalPosition.Required = true;
            this.txtHorizontalPosition.ShowCutCopyPasteContextMenu = false;
            this.txtHorizontalPosition.Size = new System.Drawing.Size(60, 19);
            this.txtHorizontalPosition.TabIndex = 41;
            this.txtHorizontalPosition.UnderlineYOffset = 0;
            this.txtHorizontalPosition.Leave += new System.EventHandler(this.txtHorizontalPosition_Leave);
            // 
            // lblHorizontalOffset
            // 
            this.lblHorizontalOffset.AssociatedLabel = null;
            this.lblHorizontalOffset.AutoSize = true;
            this.lblHorizontalOffset.IsDataLabel = false;
            this.lblHorizontalOffset.Location = new System.Drawing.Point(243, 32);
            this.lblHorizontalOffset.Name = "lblHorizontalOffset";
            this.lblHorizontalOffset.Required = false;
            this.lblHorizontalOffset.Size = new System.Drawing.Size(97, 13);
            this.lblHorizontalOffset.TabIndex = 40;
            this.lblHorizontalOffset.Text = "&Horizontal Position:";
            // 
            // txtPageNumber
            // 
            this.txtPageNumber.AllowNegative = false;
            this.txtPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPageNumber.AssociatedLabel = this.lblPageNumber;
            this.txtPageNumber.Enabled = false;
            this.txtPageNumber.ForceDecimals = false;
            this.txtPageNumber.HiddenText = "";
            this.txtPageNumber.IsDirty = false;
            this.txtPageNumber.Location = new System.Drawing.Point(125, 28);
            this.txtPageNumber.MaxValue = 2147483647D;
            this.txtPageNumber.MinValue = 0D;
            this.txtPageNumber.Name = "txtPageNumber";
            this.txtPageNumber.NumberOfDecimalDigits = 2;
            this.txtPageNumber.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtPageNumber.Required = true;
            this.txtPageNumber.ShowCutCopyPasteContextMenu = false;
            this.txtPageNumber.Size = new System.Drawing.Size(60, 19);
            this.txtPageNumber.TabIndex = 39;
            this.txtPageNumber.UnderlineYOffset = 0;
            this.txtPageNumber.Enter += new System.EventHandler(this.txtPageNumber_Enter);
            this.txtPageNumber.Leave += new System.EventHandler(this.txtPageNumber_Leave);
            // 
            // lblPageNumber
            // 
            this.lblPageNumber.AssociatedLabel = null;
            this.lblPageNumber.AutoSize = true;
            this.lblPageNumber.IsDataLabel = false;
            this.lblPageNumber.Location = new System.Drawing.Point(74, 32);
            this.lblPageNumber.Name = "lblPageNumber";
            this.lblPageNumber.Required = false;
            this.lblPageNumber.Size = new System.Drawing.Size(45, 13);
            this.lblPageNumber.TabIndex = 38;
            this.lblPageNumber.Text = "&Page #:";
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.btnSave);
            this.nPanel1.Controls.Add(this.btnCancel);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(0, 131);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(768, 38);
            this.nPanel1.TabIndex = 5;
            this.nPanel1.WidthFactor = 1D;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AddRow;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(612, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AddRow;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AddRow;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(3, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdSignatureDetails);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 43);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 294);
            this.pnlGrid.TabIndex = 3;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdSignatureDetails
            // 
            this.grdSignatureDetails.AllowCellNavigation = false;
            this.grdSignatureDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdSignatureDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdSignatureDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSignatureDetails.FixedColumnSplitter.Visible = false;
            this.grdSignatureDetails.FixedHeaderRows.AddRange(new Xceed.Grid.Row[] {
            this.groupByRow1,
            this.columnManagerRow1});
            this.grdSignatureDetails.Location = new System.Drawing.Point(0, 0);
            this.grdSignatureDetails.Name = "grdSignatureDetails";
            this.grdSignatureDetails.ReadOnly = true;
            this.grdSignatureDetails.RowSelectorPane.Visible = false;
            this.grdSignatureDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdSignatureDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSignatureDetails.Size = new System.Drawing.Size(768, 294);
            this.grdSignatureDetails.TabIndex = 1;
            this.grdSignatureDetails.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // pnlSearch
            // 
            this.pnlSearch.AssociatedLabel = null;
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.CanGrowHorizontally = false;
            this.pnlSearch.CanGrowVertically = false;
            this.pnlSearch.Controls.Add(this.lblSignatureEpisode);
            this.pnlSearch.Controls.Add(this.cboSignatureEpisode);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.FixedHeight = 0D;
            this.pnlSearch.FixedWidth = 0D;
            this.pnlSearch.HeightFactor = 1D;
            this.pnlSearch.Location = new System.Drawing.Point(8, 8);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Required = false;
            this.pnlSearch.Size = new System.Drawing.Size(768, 35);
            this.pnlSearch.TabIndex = 1;
            this.pnlSearch.WidthFactor = 1D;
            // 
            // lblSignatureEpisode
            // 
            this.lblSignatureEpisode.AssociatedLabel = null;
            this.lblSignatureEpisode.AutoSize = true;
            this.lblSignatureEpisode.IsDataLabel = false;
            this.lblSignatureEpisode.Location = new System.Drawing.Point(13, 7);
            this.lblSignatureEpisode.Name = "lblSignatureEpisode";
            this.lblSignatureEpisode.Required = false;
            this.lblSignatureEpisode.Size = new System.Drawing.Size(93, 13);
            this.lblSignatureEpisode.TabIndex = 11;
            this.lblSignatureEpisode.Text = "Signature Episode";
            // 
            // cboSignatureEpisode
            // 
            this.cboSignatureEpisode.AssociatedLabel = null;
            this.cboSignatureEpisode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignatureEpisode.FormattingEnabled = true;
            this.cboSignatureEpisode.IsDirty = false;
            this.cboSignatureEpisode.Location = new System.Drawing.Point(141, 4);
            this.cboSignatureEpisode.Name = "cboSignatureEpisode";
            this.cboSignatureEpisode.Required = false;
            this.cboSignatureEpisode.Size = new System.Drawing.Size(286, 21);
            this.cboSignatureEpisode.TabIndex = 10;
            this.cboSignatureEpisode.SelectedIndexChanged += new System.EventHandler(this.cboSignatureEpisode_SelectedIndexChanged);
            // 
            // SignaturePositions
            // 
            this.Name = "SignaturePositions";
            this.Size = new System.Drawing.Size(788, 510);
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.nNicePanel1.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.nPanel1.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSignatureDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
