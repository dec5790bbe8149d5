/*
 * Lists approved external email addresses loaded from a task scheduler service in a grid, and lets
 * the user add, edit, save and delete them. The constructor loads the list, binds it to the grid
 * through a BindingSource, and copies the current item into the email and owner text boxes. After
 * that, each change of the current item refreshes those boxes through CurrentChanged. A mode field
 * (View, Add or Edit) decides which buttons are enabled and what the cancel button does, and
 * SetFormState applies it after each mode change. Save copies the text boxes into the current
 * item, sends it to the service and writes the returned ID back. Most methods add their frame to a
 * TortaraException and rethrow it, while the click and change handlers show the error instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Shared.TaskScheduler;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    ///
    /// Summary description for TskSchedulerExternalEmail.
    ///
    public class TaskSchedulerExternalEmail : System.Windows.Forms.Form, IDisposable
    {
        /// <summary>
        /// Pushed with each METHOD_NAME onto TortaraException call stacks to record where an error
        /// passed.
        /// </summary>
        private const string CLASS_NAME = "TaskSchedulerExternalEmailApproval";

        /// <summary>
        /// The form opens in View mode, and SetFormState maps each mode to the enabled buttons.
        /// </summary>
        private FormModes _currentMode = FormModes.View;
        /// <summary>
        /// Identifies this form's object in the security collection. Every permission check passes
        /// it together with the literal 1.
        /// </summary>
        private int SecurityObjectID;
        private bool isDirty;
        /// <summary>
        /// Supplies the server name for service calls and the security collection for permission
        /// checks.
        /// </summary>
        private MainForm _mainSDIForm;

        /// <summary>
        /// Sits between _approvedList and grdMain. Its Current is the row shown in the text boxes
        /// and the one edited, saved or deleted.
        /// </summary>
        private BindingSource _bs = new BindingSource();

        /// <summary>
        /// Holds the items shown in the grid. RetrieveData replaces it with the service's list, and
        /// _bs then adds items to this same list and removes items from it.
        /// </summary>
        private List<ApprovedExternalEmail> _approvedList = new List<ApprovedExternalEmail>();
        private string _server = "";

        ///
        /// Required designer variable.
        ///
        private System.ComponentModel.IContainer components = null;

        ///
        /// Constructor
        ///
        public TaskSchedulerExternalEmail(MainForm _mainForm, int securityObjectID)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _mainSDIForm = _mainForm;
            // Passed to every Add, Edit and Save permission check.
            this.SecurityObjectID = securityObjectID;

            // InitForm loads the data synchronously, so the form is filled before the constructor
            // returns and any load error is thrown from the constructor.
            InitForm();
        }

        /// <summary>
        /// Prepares the form in a fixed order: icon, View state, data load, grid binding, and then
        /// the text boxes.
        /// </summary>
        private void InitForm()
        {
            try
            {

                // Uses the icon associated with the running assembly's file as the window icon.
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // The field already starts in View, but setting it here lets SetFormState below
                // enable New, Edit and Delete and disable the details.
                _currentMode = FormModes.View;

                SetFormState();

                // The service call runs on a pool thread and this line blocks until it ends. The
                // awaits inside RetrieveData then resume on a pool thread, not on the UI thread
                // that waits here. The list must be loaded before BindGrid binds it.
                var footaskResult = Task.Run(() => { return RetrieveData(); }).Result;

                // BindGrid must run before BindControls, because _bs.Current is null until _bs has
                // a DataSource. With an empty list, the text boxes stay blank.
                BindGrid();
                // With a non-empty list, the boxes show the first item, because that item is
                // current right after binding.
                BindControls();

            }
            catch (Exception)
            {

                // Rethrows unchanged, so any failure in the steps above propagates out of the
                // constructor.
                throw;
            }
        }

        /// <summary>
        /// Copies the current item's address and owner into the text boxes. When there is no
        /// current item it changes nothing, so any earlier text stays.
        /// </summary>
        private void BindControls()
        {
            const string METHOD_NAME = "BindControls";
            try
            {
                if (_bs.Current != null)
                {
                    // The cast holds because _bs gets its items from _approvedList, a list of
                    // ApprovedExternalEmail.
                    txtEmail.Text = ((ApprovedExternalEmail)_bs.Current).EmailAddress;
                    txtOwner.Text = ((ApprovedExternalEmail)_bs.Current).OwnerName;
                }
            }
            catch (TortaraException ex)
            {
                // An error that is already a TortaraException only gets this frame added. Any
                // other exception is wrapped once below, so it carries a single call stack upward.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SqlException has its own catch, but it is wrapped the same way as any other
                // exception.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Adds three columns and binds the grid to _bs. It is called once, from InitForm, and each
        /// call adds the three columns again.
        /// </summary>
        private void BindGrid()
        {
            const string METHOD_NAME = "BindGrid";
            try
            {
                //each column will take up half.
                int colWidth = (grdMain.Width / 2) - 10;

                // ID is bound but hidden, so it stays on each row without being shown.
                Xceed.Grid.DataBoundColumn colID = new Xceed.Grid.DataBoundColumn("ID");
                colID.Visible = false;

                // The string passed to DataBoundColumn names the bound field, here the OwnerName
                // property. Title is only the header text.
                Xceed.Grid.DataBoundColumn colOwner = new Xceed.Grid.DataBoundColumn("OwnerName");
                colOwner.Visible = true;
                colOwner.Title = "Owner";
                // colWidth is 235 when the grid keeps its designer width of 491: 491 / 2 is 245 by
                // integer division, and 245 minus 10 is 235.
                colOwner.Width = colWidth;

                Xceed.Grid.DataBoundColumn colEmail = new Xceed.Grid.DataBoundColumn("EmailAddress");
                colEmail.Visible = true;
                colEmail.Title = "Email";
                colEmail.Width = colWidth;

                // The order of these Add calls sets the column order: the hidden ID, then Owner,
                // then Email.
                grdMain.Columns.Add(colID);
                grdMain.Columns.Add(colOwner);
                grdMain.Columns.Add(colEmail);

                // This binds the list instance RetrieveData stored. Assigning a new list to
                // _approvedList later would not reach the grid unless DataSource is set again.
                _bs.DataSource = _approvedList;
                // The grid reads through _bs rather than the list, so AddNew, Remove and position
                // changes on _bs show up in the grid.
                grdMain.DataSource = _bs;

                // Removing the handler before adding it keeps exactly one subscription if BindGrid
                // runs again. Removing a handler that is not attached does nothing.
                _bs.CurrentChanged -= new EventHandler(_bs_CurrentChanged);
                _bs.CurrentChanged += new EventHandler(_bs_CurrentChanged);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Runs when the user selects another row or when AddNew or Remove moves the current item,
        /// and it refreshes the text boxes.
        /// </summary>
        private void _bs_CurrentChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "_bs_CurrentChanged";
            try
            {
                // Skips the empty case, such as after the last row is removed. DeleteRow clears
                // the boxes itself in that case.
                if (_bs.Current != null)
                {
                    BindControls();
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Event handlers are the top of the call chain, so they show the error instead of
                // rethrowing it.
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Fetches the approved list for the main form's server and stores it in _approvedList. It
        /// is called only through Task.Run in InitForm, which waits on the result.
        /// </summary>
        private async Task<int> RetrieveData()
        {
            const string METHOD_NAME = "RetrieveData";

            try
            {

                // This replaces the list reference. It only takes effect in the grid because
                // BindGrid runs afterwards.
                _approvedList = await TaskSchedulerServiceWrapper.GetApprovedExternalEmails(_mainSDIForm.Server);

                // The 0 has no meaning; callers only wait for completion.
                return 0;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Maps _currentMode to the enabled controls. View allows New, Edit and Delete. Add and
        /// Edit allow only the details, Save and Cancel. A mode with no case leaves the controls as
        /// they were.
        /// </summary>
        private void SetFormState()
        {
            const string METHOD_NAME = "SetFormState";

            try
            {
                switch (_currentMode)
                {
                    case FormModes.View:

                        this.btnAdd.Enabled = true;
                        this.btnEdit.Enabled = true;
                        this.btnDelete.Enabled = true;

                        // The details group is disabled in View mode, so the text boxes can only
                        // be changed after New or Edit.
                        this.grpDetails.Enabled = false;
                        this.btnSave.Enabled = false;

                        // In View mode the cancel button closes the form, and in Add or Edit mode
                        // it returns to View. btnCancel_Click follows the same split.
                        this.btnCancel.Text = "Close";
                        break;

                    case FormModes.Add:
                    // Add and Edit share one layout. They differ only in btnCancel_Click, which
                    // undoes the new row for Add.
                    case FormModes.Edit:

                        this.btnAdd.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;

                        this.grpDetails.Enabled = true;
                        this.btnSave.Enabled = true;

                        this.btnCancel.Text = "Cancel";
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void nSimpleTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the form in View mode. In Add or Edit mode it leaves that mode and enables the
        /// list buttons again.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";
            try
            {
                switch (_currentMode)
                {
                    case FormModes.View:
                        this.Close();
                        break;

                    case FormModes.Add:
                    case FormModes.Edit:
                        // This nested check is needed because Add and Edit share one case label.
                        if (_currentMode == FormModes.Add)
                        {
                            // CancelEdit cancels the pending item that AddNew created, so a
                            // cancelled New does not keep a blank row. Edit mode has nothing to
                            // undo in the item, because only SaveData copies the text boxes into
                            // it.
                            _bs.CancelEdit();
                        }
                        _currentMode = FormModes.View;
                        SetFormState();
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Detaches the grid's handler and then disposes the form through the base Dispose, which
        /// calls the Dispose(bool) override below.
        /// </summary>
        public void Dispose()
        {
            const string METHOD_NAME = "Dispose";
            try
            {
                // This detaches the CurrentChanged handler that BindGrid attached.
                _bs.CurrentChanged -= new EventHandler(_bs_CurrentChanged);
                base.Dispose();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Only checks the add permission. NewRow switches the mode and creates the row.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnAdd_Click";
            try
            {
                    // Without permission the click does nothing and shows no message.
                    if (_mainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID))
                    {
                        NewRow();
                    }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Enters Add mode, appends a blank item to the list, and makes it both the current and the
        /// selected grid row. The text boxes are then filled from the blank item, so they start
        /// with its default values.
        /// </summary>
        private void NewRow()
        {

            const string METHOD_NAME = "NewRow";
            try
            {
                //switch to add mode, create a new row and set the selection to the new row
                _currentMode = FormModes.Add;
                SetFormState();
                

                // AddNew appends a blank item and makes it current, which raises CurrentChanged
                // and refills the text boxes from it. Position is then the index of the new item.
                _bs.AddNew();
                // Setting Position to the last index works whether or not AddNew moved it. For
                // example, with 3 items before AddNew, Count is 4 and Position becomes 3.
                _bs.Position = _bs.Count - 1; // .NET's AddNew makes the new item current, Mono's leaves the position
                int position = _bs.Position;

                // Clearing the selection first leaves a single selected row, which matches the
                // grid's SelectionMode.One.
                grdMain.SelectedRows.Clear();
                // The grid is bound to _bs without sorting, so the grid row at the same index is
                // the new item.
                grdMain.SelectedRows.Add(grdMain.DataRows[position]);
                // CurrentRow moves the grid's focused row as well as its selection.
                grdMain.CurrentRow = grdMain.DataRows[position];

                // Applies Add mode again after the row changes. The mode itself has not changed
                // since the first call.
                SetFormState();
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The permission is checked here and again in EditRow, which also needs a current item and
        /// an enabled Edit button.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnEdit_Click";

            try
            {
               if (_mainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID))
                 {
                       EditRow();
                 }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Switches to Edit mode only when all three conditions hold. Otherwise it does nothing and
        /// shows no message.
        /// </summary>
        private void EditRow()
        {
            const string METHOD_NAME = "EditRow";

            try
            {
                // Checking btnEdit.Enabled ignores Edit while already in Add or Edit mode, since
                // SetFormState disables that button there.
                if ((_bs.Current != null) && (_mainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID) && this.btnEdit.Enabled))
                {
                    //switch the control return value flag, then change the form state to 'Edit' mode.
                    isDirty = true;
                    _currentMode = FormModes.Edit;
                    SetFormState();
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the current item on the server by its ID, then removes it
        /// from the binding source. If there is no current item or the answer is No, nothing
        /// changes but the cursor is still restored.
        /// </summary>
        private async Task<int> DeleteRow()
        {
            const string METHOD_NAME = "DeleteRow";

            try
            {
                // The wait cursor is set before the prompt and is restored after the whole branch.
                this.Cursor = Cursors.WaitCursor;

                // Current is checked again here because DeleteRow may be called apart from
                // btnDelete_Click.
                if (_bs.Current != null && MessageBox.Show("Are you sure you want to delete this item?", "Please confirm delete.", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The item is held in a local so that Remove targets this item after the
                    // await.
                    ApprovedExternalEmail currentItem = (ApprovedExternalEmail)_bs.Current;
                    // The server delete runs first, so if it throws, the row stays in the grid and
                    // the list.
                    await TaskSchedulerServiceWrapper.DeleteApprovedExternalEmail(_mainSDIForm.Server, ((ApprovedExternalEmail)_bs.Current).ID);

                    //delete the row
                    grdMain.BeginInit();
                    // When rows remain, removing the item makes a neighbouring row current, and
                    // the CurrentChanged handler refills the text boxes from it.
                    _bs.Remove(currentItem);
                    grdMain.EndInit();

                    // With no rows left, Current is null and BindControls leaves the old text in
                    // place, so the text boxes are cleared here instead.
                    if (grdMain.DataRows.Count == 0)
                    {
                        //nothing left in the list - clear controls
                        ClearDetails();
                    }
                }
                this.Cursor = Cursors.Arrow;

                return 0;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Blanks both text boxes. DeleteRow uses it when the last row is deleted.
        /// </summary>
        private void ClearDetails()
        {
            const string METHOD_NAME = "ClearDetails";

            try
            {
                txtEmail.Text = "";
                txtOwner.Text = "";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Needs a current item and save permission. It rejects a non-empty address that fails
        /// ServerUtility's format check, and then hands off to SaveData. A rejected address leaves
        /// the mode unchanged, so the user can correct it and save again.
        /// </summary>
        private async void btnSave_Click(object sender, EventArgs e)
        {
            
            const string METHOD_NAME = "btnSave_Click";
            try
            {
               if (_bs.Current != null && _mainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, this.SecurityObjectID))
               {

                    // An empty address skips the format check, and ValidateDetails then decides
                    // about missing fields.
                    if (this.txtEmail.Text.Length > 0)
                    {
                        if (!ServerUtility.IsValidEmailAddress(this.txtEmail.Text))
                        {
                            MessageBox.Show("The Email Address You entered doesn't appear to be a correct email address.  Please check and try again.", "Tortara System Message");
                            return;
                        }

                    }

                    // SaveData runs synchronously on the UI thread, and any error it raises comes
                    // back to the catches below.
                    SaveData();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Validates the required fields, writes the text boxes into the current item, saves it
        /// through the service and returns to View mode. When validation fails it shows the
        /// required-field label and a message, and it stays in the current mode.
        /// </summary>
        private void SaveData()
        {
            const string METHOD_NAME = "SaveData";
            try
            {

                if ((ValidateDetails()))
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The text box values are copied into the bound item before it is sent, so the
                    // grid shows them after Refresh.
                    ApprovedExternalEmail currentItem = (ApprovedExternalEmail)_bs.Current;

                    currentItem.EmailAddress = txtEmail.Text;
                    currentItem.OwnerName = txtOwner.Text;

                    // The service call runs on a pool thread, and Result blocks the UI thread
                    // until the response arrives. So the save finishes before the mode changes.
                    var responseTask = Task.Run(() =>
                    {
                        return TaskSchedulerServiceWrapper.SaveApprovedExternalEmail(_mainSDIForm.Server, currentItem);
                    });

                    
                    var response = responseTask.Result;
                    // Writing the returned ID back gives a newly added row its ID, which DeleteRow
                    // later sends to the service.
                    currentItem.ID = response.ID;
                    

                    // Refresh redraws the grid so the item's new values appear in its row.
                    grdMain.Refresh();
                    _currentMode = FormModes.View;
                    SetFormState();
                }
                else
                {
                    // lblRequired uses the same Firebrick colour as the marked labels.
                    lblRequired.Visible = true;
                    MessageBox.Show("One or more required fields are missing.", "Required Fields");
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // The finally restores the cursor on every path, including failed validation and
                // errors.
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Clears earlier marks, then asks CommonMethods to mark the fields in grpDetails with
        /// Firebrick.
        /// </summary>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";

            try
            {
                //clear validation controls colours
                CommonMethods.RestoreLabels(grpDetails, Color.Empty);
                // The required-field notice is hidden here, and SaveData shows it again only if
                // validation fails.
                lblRequired.Visible = false;

                // ResetLabel returns true when it marked a field, so the result is negated to mean
                // the details are valid.
                return !CommonMethods.ResetLabel(grpDetails, Color.Firebrick);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Awaiting DeleteRow lets its exceptions reach the catches below, where they are shown.
        /// </summary>
        private async void btnDelete_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnDelete_Click";
            try
            {
                // With an empty list, no confirmation prompt is shown.
                if (_bs.Current != null)
                {
                    await DeleteRow();
                }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #region Windows Form Designer generated code

        ///
        /// Clean up any resources being used.
        ///
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call, and only then are the designer
            // components released. The base call runs in every case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        ///
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///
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
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.nNicePanel1 = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.txtOwner = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblOwner = new Tortara.Framework.Controls.NLabel();
            this.txtEmail = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblEmail = new Tortara.Framework.Controls.NLabel();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.nNicePanel1.SuspendLayout();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(347, 409);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(428, 409);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(12, 282);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(93, 282);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Undefined;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(174, 282);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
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
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.nNicePanel1.ContainerImage = containerImage1;
            this.nNicePanel1.Controls.Add(this.grpDetails);
            this.nNicePanel1.FixedHeight = 0D;
            this.nNicePanel1.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.nNicePanel1.FooterImage = headerImage1;
            this.nNicePanel1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel1.FooterVisible = false;
            this.nNicePanel1.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage2.Image = null;
            this.nNicePanel1.HeaderImage = headerImage2;
            this.nNicePanel1.HeaderText = "NPanelBase";
            this.nNicePanel1.HeaderVisible = false;
            this.nNicePanel1.HeightFactor = 1D;
            this.nNicePanel1.IsExpanded = true;
            this.nNicePanel1.Location = new System.Drawing.Point(12, 311);
            this.nNicePanel1.Name = "nNicePanel1";
            this.nNicePanel1.OriginalFooterVisible = false;
            this.nNicePanel1.OriginalHeight = 0;
            this.nNicePanel1.Required = false;
            this.nNicePanel1.Size = new System.Drawing.Size(491, 95);
            panelStyle1.ContainerStyle = containerStyle1;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Double;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded10;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.LinearHorizontal;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.MediumLarge;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.nNicePanel1.Style = panelStyle1;
            this.nNicePanel1.TabIndex = 7;
            this.nNicePanel1.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.txtOwner);
            this.grpDetails.Controls.Add(this.lblOwner);
            this.grpDetails.Controls.Add(this.txtEmail);
            this.grpDetails.Controls.Add(this.lblEmail);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(3, 3);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(485, 89);
            this.grpDetails.TabIndex = 1;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            this.grpDetails.WidthFactor = 1D;
            // 
            // txtOwner
            // 
            this.txtOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOwner.AssociatedLabel = this.lblOwner;
            this.txtOwner.HiddenText = "";
            this.txtOwner.IsDirty = false;
            this.txtOwner.Location = new System.Drawing.Point(89, 54);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.Required = false;
            this.txtOwner.ShowCutCopyPasteContextMenu = false;
            this.txtOwner.Size = new System.Drawing.Size(390, 19);
            this.txtOwner.TabIndex = 3;
            this.txtOwner.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ALLCHAR;
            this.txtOwner.UnderlineYOffset = 0;
            // 
            // lblOwner
            // 
            this.lblOwner.AssociatedLabel = null;
            this.lblOwner.AutoSize = true;
            this.lblOwner.IsDataLabel = false;
            this.lblOwner.Location = new System.Drawing.Point(7, 57);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Required = false;
            this.lblOwner.Size = new System.Drawing.Size(41, 13);
            this.lblOwner.TabIndex = 2;
            this.lblOwner.Text = "Owner:";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.AssociatedLabel = this.lblEmail;
            this.txtEmail.HiddenText = "";
            this.txtEmail.IsDirty = false;
            this.txtEmail.Location = new System.Drawing.Point(89, 17);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = false;
            this.txtEmail.ShowCutCopyPasteContextMenu = false;
            this.txtEmail.Size = new System.Drawing.Size(390, 19);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ALLCHAR;
            this.txtEmail.UnderlineYOffset = 0;
            // 
            // lblEmail
            // 
            this.lblEmail.AssociatedLabel = null;
            this.lblEmail.AutoSize = true;
            this.lblEmail.IsDataLabel = false;
            this.lblEmail.Location = new System.Drawing.Point(7, 20);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Required = false;
            this.lblEmail.Size = new System.Drawing.Size(76, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Email Address:";
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdMain.DataRowTemplate = this.dataRowTemplate1;
            this.grdMain.FixedColumnSplitter.Visible = false;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.Location = new System.Drawing.Point(12, 12);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(491, 250);
            this.grdMain.TabIndex = 8;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(22, 419);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(82, 13);
            this.lblRequired.TabIndex = 4;
            this.lblRequired.Text = "*.Required Field";
            this.lblRequired.Visible = false;
            // 
            // TaskSchedulerExternalEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 441);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.nNicePanel1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TaskSchedulerExternalEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Approved External Emails";
            this.nNicePanel1.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NButton btnAdd;
        private Tortara.Framework.Controls.NButton btnEdit;
        private Tortara.Framework.Controls.NButton btnDelete;
        private Tortara.Framework.Controls.NNicePanel nNicePanel1;
        /// <summary>
        /// Holds the email and owner boxes. SetFormState enables it only in Add and Edit modes, and
        /// ValidateDetails checks the labels inside it.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox grpDetails;
        private Tortara.Framework.Controls.NSimpleTextBox txtOwner;
        private Tortara.Framework.Controls.NLabel lblOwner;
        private Tortara.Framework.Controls.NSimpleTextBox txtEmail;
        private Tortara.Framework.Controls.NLabel lblEmail;
        /// <summary>
        /// Read-only in the designer, so rows change only through _bs and the text boxes.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdMain;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Hidden at start. SaveData shows it when validation fails, and ValidateDetails hides it
        /// again on the next check.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblRequired;
    }
}
