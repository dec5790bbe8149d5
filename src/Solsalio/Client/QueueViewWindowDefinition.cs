/*
 * Maintains the list of queue view windows, each pairing a unique window name with a unique
 * workstation name and a site. The base new/edit form does the loading, grid binding, saving and
 * deleting, driven by the stored procedure names and the columnInfo table that InitForm fills in.
 * Display runs a fixed sequence: fill the site combo, configure columns and procedures, retrieve
 * data, build the grid, then show the form. On save, the window name and workstation are checked
 * against the other grid rows before the base required-field check and the base save run. Helper
 * methods wrap and rethrow errors, while the click handlers show them to the user.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.ExceptionManagement;

using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using System.Data;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
    /// <summary>
    /// Defines the queue view windows and the workstations they are shown on.
    /// </summary>
    public class QueueViewWindowDefinition : BaseNewEditForm
    {
        /// <summary>
        /// Pushed with each method name onto a framework exception's call stack, so an error report
        /// names this form.
        /// </summary>
        private const string CLASS_NAME = "QueueViewWindowDefinition";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Of these controls, txtWindowName, txtWorkstation and cboSiteID are bound to grid columns
        /// in InitForm. The labels and the machine-name button are only used for layout and input.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblWindowName;
        private Tortara.Framework.Controls.NButton btnGetCurrentMachineName;
        private Tortara.Framework.Controls.NSimpleTextBox txtWorkstation;
        private Tortara.Framework.Controls.NLabel lblWorkstation;
        private Tortara.Framework.Controls.NSimpleTextBox txtWindowName;
        private Tortara.Framework.Controls.NStandardCombo cboSiteID;
        private Tortara.Framework.Controls.NLabel lblSite;

        #region "Constructors and Destructors"
        public QueueViewWindowDefinition()
        {
            InitializeComponent();
        }
        #endregion
        #region "Form Methods|Functions|Properties"
        /// <summary>
        /// Entry point for the object-argument overload. The arguments are not read.
        /// LoadListAndCombos runs before InitForm so the site combo is already filled when InitForm
        /// binds it to the site_id column. InitForm runs before RetrieveData and InitGrid, so the
        /// procedure names and column table are set before those base methods are called.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            const string METHOD_NAME = "Display";
            try
            {
                // The main panel stays hidden while data loads. The finally block shows it again
                // even if a step throws, so a failed load does not leave the form blank.
                this.pnlMain.Visible = false;

                this.LoadListAndCombos();

                this.InitForm();

                this.IsPatientAware = false;
                // IsPatientAware is cleared before data is retrieved. The string overload clears
                // it earlier, before the combos load, but it is still set before RetrieveData in
                // both overloads.
                this.RetrieveData();

                this.InitGrid();

                //**Finally, select the appropriate parameters, and if there are no existing Windows to begin, clear the details panel **//
                if (grdDetails.DataRows.Count == 0)
                    this.ClearDetails();

                // Show is reached only when every step above succeeded. Any exception skips it and
                // propagates to the caller as a framework exception.
                this.Show();
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Framework exceptions are rethrown with this method pushed onto their call stack.
                // SQL and other exceptions are wrapped in a TortaraException so callers only ever
                // handle one exception type.
                throw ee;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception e)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// loadListAndCombos
        /// </summary>
        private void LoadListAndCombos()
        {
            // Fills the site combo through the application's site list, then picks the current
            // site. Errors are rethrown to Display rather than shown here, so a failure aborts the
            // whole display sequence.
            const string METHOD_NAME = "LoadListAndCombos";
            try
            {
                //**Site information**/
                MainSDIForm.appObject.SiteList.FillBoundCombo(
                    this.cboSiteID,
                    MainSDIForm.appObject.UserDefaultSiteID,
                    MainSDIForm.appObject.SiteList.AllHomeSites);
                // Setting SelectedValue to the current SiteID after the fill means the form opens
                // on the site the application is running under, not only the user's default site.
                this.cboSiteID.SelectedValue = MainSDIForm.appObject.SiteID;

                // The combo is enabled only when there is a real choice. For example, one home
                // site gives Items.Count 1, so the combo stays disabled and new rows are saved
                // with that site.
                if (cboSiteID.Items.Count > 1)
                    cboSiteID.Enabled = true;
                else
                    cboSiteID.Enabled = false;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ee;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception e)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// The string-argument overload runs the same sequence as the object overload. It differs
        /// only in clearing IsPatientAware before the combos load and in the method name it
        /// records.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string METHOD_NAME = "Display()";
            try
            {
                this.pnlMain.Visible = false;

                this.IsPatientAware = false;

                this.LoadListAndCombos();

                this.InitForm();

                this.RetrieveData();

                this.InitGrid();

                //**Finally, select the appropriate parameters, and if there are no existing Windows to begin, clear the details panel **//
                if (grdDetails.DataRows.Count == 0)
                    this.ClearDetails();

                this.Show();
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ee;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception e)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        private void ClearDetails()
        {
        }
        #endregion

        #region "Events"
        #region "Form Events"
        /// <summary>
        /// Handles the "..." button next to the workstation box; InitializeComponent wires
        /// btnGetCurrentMachineName.Click to this method. Being an event handler, it shows errors
        /// with Error.Show instead of rethrowing them, because nothing above it would catch them.
        /// </summary>
        private void nButton1_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "nButton1_Click";
            try
            {
                //**Grab the computer name and save it to the workstation textbox, rather than making the user enter it **//
                //**It projects the user will be mostly based on workstations / laptops                               **//
                this.txtWorkstation.Text = MainSDIForm.appObject.MachineName;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ee);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }
        #endregion

        #endregion

        #region Grid Functions
        /// <summary>
        /// The member order gives each column's index into columnInfo and into grid row cells, from
        /// colID = 0 to colSiteID = 8. InitForm sizes the column table from colSiteID, so a new
        /// member added after colSiteID would fall outside the array unless that sizing changes
        /// too.
        /// </summary>
        private enum gridColumns
        {
            colID,
            colWindowName,
            colWorkstationName,
            colEntryDate,
            colModified_date,
            colenteredBy,
            colModifiedBy,
            colActive,
            colSiteID
        }
        #endregion

        #region "Base Methods"
        /// <summary>
        /// Describes every grid column to the base form: database name, label, visibility, width,
        /// bound control and property, SQL parameter, and its position in the save and delete
        /// calls. It then registers the select, save and delete procedures before handing over to
        /// base.InitForm.
        /// </summary>
        protected override void InitForm()
        {
            const string METHOD_NAME = "";
            try
            {
                // With colSiteID = 8, the count is 8 + 1 = 9, one ColumnInfo for each enum member.
                this.gridColumnCount = (int)gridColumns.colSiteID + 1;
                this.groupByRow1.Visible = false;

                this.IsDeleteAuditAware = true;

                // The select procedure fills the grid. Insert and update share one save procedure,
                // so new and edited rows take the same path to the database.
                this.commandObjects.cmdSelectProc = "queue_view_window_get_current_windows_for_screen_p";

                //**Save/Update command name should be the same! **//
                this.commandObjects.cmdInsertProc = "queue_view_window_save_windows_p";
                this.commandObjects.cmdUpdateProc = "queue_view_window_save_windows_p";
                this.commandObjects.cmdDeleteProc = "queue_view_window_delete_windows_p";

                // The array is allocated before any element is assigned. Each enum member then
                // addresses one entry by casting to int.
                this.columnInfo = new ColumnInfo[this.gridColumnCount];

                // The id column is the hidden, auto-incrementing primary key. @id is InputOutput,
                // so a value the save procedure writes back to it can be read after the call. Its
                // default is "0". It takes position 1 in both save and delete, and it is the only
                // column with a nonzero delete index.
                this.columnInfo[(int)gridColumns.colID].columnDBName = "id";
                this.columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                this.columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                this.columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                this.columnInfo[(int)gridColumns.colID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colID].bindableControl = null;
                this.columnInfo[(int)gridColumns.colID].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                this.columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[(int)gridColumns.colID].parameterSize = 0;
                this.columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                this.columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                this.columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";
                this.columnInfo[(int)gridColumns.colID].columnSpecialType = 1;

                // Window name and workstation name are the only visible columns, each given 50
                // percent of the grid width. They are bound to the Text of their text boxes and
                // sent as NVarChar parameters at save positions 2 and 3.
                this.columnInfo[(int)gridColumns.colWindowName].columnDBName = "window_name";
                this.columnInfo[(int)gridColumns.colWindowName].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colWindowName].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colWindowName].columnDisplayWidthPercent = 50;
                this.columnInfo[(int)gridColumns.colWindowName].columnLabel = "Window Name";
                this.columnInfo[(int)gridColumns.colWindowName].columnVisible = true;
                this.columnInfo[(int)gridColumns.colWindowName].bindableControl = this.txtWindowName;
                this.columnInfo[(int)gridColumns.colWindowName].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colWindowName].bindableDBParameter = "@window_name";
                this.columnInfo[(int)gridColumns.colWindowName].columnSaveIndex = 2;
                this.columnInfo[(int)gridColumns.colWindowName].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colWindowName].parameterSize = 100;
                this.columnInfo[(int)gridColumns.colWindowName].parameterType = SqlDbType.NVarChar;

                this.columnInfo[(int)gridColumns.colWorkstationName].columnDBName = "workstation_name";
                this.columnInfo[(int)gridColumns.colWorkstationName].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colWorkstationName].columnDisplayIndex = 1;
                this.columnInfo[(int)gridColumns.colWorkstationName].columnDisplayWidthPercent = 50;
                this.columnInfo[(int)gridColumns.colWorkstationName].columnLabel = "Workstation Name";
                this.columnInfo[(int)gridColumns.colWorkstationName].columnVisible = true;
                this.columnInfo[(int)gridColumns.colWorkstationName].bindableControl = this.txtWorkstation;
                this.columnInfo[(int)gridColumns.colWorkstationName].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colWorkstationName].bindableDBParameter = "@workstation_name";
                this.columnInfo[(int)gridColumns.colWorkstationName].columnSaveIndex = 3;
                this.columnInfo[(int)gridColumns.colWorkstationName].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colWorkstationName].parameterSize = 100;
                this.columnInfo[(int)gridColumns.colWorkstationName].parameterType = SqlDbType.NVarChar;

                // Entry and modified dates have no bound control, no parameter name and save index
                // 0. They are hidden and only carried in the grid from the retrieved data.
                this.columnInfo[(int)gridColumns.colEntryDate].columnDBName = "entry_date";
                this.columnInfo[(int)gridColumns.colEntryDate].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].columnLabel = "Entry Date";
                this.columnInfo[(int)gridColumns.colEntryDate].columnVisible = false;
                this.columnInfo[(int)gridColumns.colEntryDate].bindableControl = null;
                this.columnInfo[(int)gridColumns.colEntryDate].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colEntryDate].bindableDBParameter = "";
                this.columnInfo[(int)gridColumns.colEntryDate].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colEntryDate].parameterType = SqlDbType.DateTime;

                this.columnInfo[(int)gridColumns.colModified_date].columnDBName = "modified_date";
                this.columnInfo[(int)gridColumns.colModified_date].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colModified_date].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colModified_date].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colModified_date].columnLabel = "Modified Date";
                this.columnInfo[(int)gridColumns.colModified_date].columnVisible = false;
                this.columnInfo[(int)gridColumns.colModified_date].bindableControl = null;
                this.columnInfo[(int)gridColumns.colModified_date].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colModified_date].bindableDBParameter = "";
                this.columnInfo[(int)gridColumns.colModified_date].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colModified_date].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colModified_date].parameterType = SqlDbType.DateTime;

                this.columnInfo[(int)gridColumns.colenteredBy].columnDBName = "entered_by";
                this.columnInfo[(int)gridColumns.colenteredBy].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colenteredBy].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colenteredBy].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colenteredBy].columnLabel = "Entered by";
                this.columnInfo[(int)gridColumns.colenteredBy].columnVisible = false;
                this.columnInfo[(int)gridColumns.colenteredBy].bindableControl = null;
                this.columnInfo[(int)gridColumns.colenteredBy].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colenteredBy].bindableDBParameter = "@entered_by";
                this.columnInfo[(int)gridColumns.colenteredBy].columnSaveIndex = 4;
                this.columnInfo[(int)gridColumns.colenteredBy].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colenteredBy].columnSpecialType = 1;
                // The default is the user's ID as text, taken when InitForm runs. For example,
                // UserID 42 gives "42", which goes into @entered_by at save position 4.
                this.columnInfo[(int)gridColumns.colenteredBy].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();
                this.columnInfo[(int)gridColumns.colenteredBy].parameterType = SqlDbType.Int;

                this.columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Entered by";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableControl = null;
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                this.columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 5;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                // Like entered_by, modified_by defaults to the current user's ID and is sent as
                // @modified_by at save position 5.
                this.columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();
                this.columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;

                this.columnInfo[(int)gridColumns.colActive].columnDBName = "active";
                this.columnInfo[(int)gridColumns.colActive].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colActive].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colActive].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colActive].columnLabel = "Entered by";
                this.columnInfo[(int)gridColumns.colActive].columnVisible = false;
                this.columnInfo[(int)gridColumns.colActive].bindableControl = null;
                this.columnInfo[(int)gridColumns.colActive].bindableProperty = "";
                this.columnInfo[(int)gridColumns.colActive].bindableDBParameter = "";
                this.columnInfo[(int)gridColumns.colActive].columnSaveIndex = 5;
                this.columnInfo[(int)gridColumns.colActive].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colActive].columnSpecialType = 1;
                this.columnInfo[(int)gridColumns.colActive].columnDefaultValue = "true";
                this.columnInfo[(int)gridColumns.colActive].parameterType = SqlDbType.Bit;

                // The site column is hidden in the grid but bound to the combo's SelectedValue.
                // The chosen site therefore goes into @site_id at save position 6, and selecting a
                // row shows its site in the combo.
                this.columnInfo[(int)gridColumns.colSiteID].columnDBName = "site_id";
                this.columnInfo[(int)gridColumns.colSiteID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colSiteID].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colSiteID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colSiteID].columnLabel = "Site ID";
                this.columnInfo[(int)gridColumns.colSiteID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colSiteID].bindableControl = this.cboSiteID;
                this.columnInfo[(int)gridColumns.colSiteID].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colSiteID].bindableDBParameter = "@site_id";
                this.columnInfo[(int)gridColumns.colSiteID].columnSaveIndex = 6;
                this.columnInfo[(int)gridColumns.colSiteID].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colSiteID].parameterType = SqlDbType.Int;

                // The base call comes last, after all nine column entries and the procedure names
                // are set.
                base.InitForm();
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ee;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception e)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }
        #region "Save Validation"

        /// <summary>
        /// Runs the local validation first and calls the base save only when it returns true, so a
        /// duplicate name or workstation never reaches the save procedure. Errors are shown to the
        /// user because this handler sits at the top of the call chain.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";
            try
            {
                if (this.Validate())
                    base.btnSave_Click(sender, e);
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ee);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Returns false as soon as a duplicate is found, after showing a message. Otherwise it
        /// returns the result of the base required-field check, which covers txtWindowName and
        /// txtWorkstation because both are marked Required.
        /// </summary>
        protected bool Validate()
        {
            const string METHOD_NAME = "Validate";
            try
            {
                bool isValid = true;
                // Returns the labels in the main panel to black before this round of checks, so no
                // colour is left over from an earlier attempt.
                CommonMethods.RestoreLabels(this.pnlMain, System.Drawing.Color.Black);
                int ctrl = 0;
                #region Do we already have this window name or workstation.
                //Only want to check the other rows of the grid, not the row being edited!
                if (dataSet.Tables[0] != null)
                {
                    foreach (System.Data.DataRow specialtyCommDelay in dataSet.Tables[0].Rows)
                    {
                        foreach (Xceed.Grid.DataRow myRow in grdDetails.DataRows)
                        {
                            // The comparison upper-cases both sides, so it ignores case, and it
                            // skips the current row so an edited record cannot clash with itself.
                            // For example, with another row named "Lab", typing "lab" matches and
                            // the save is refused. The window name is checked first, so a row that
                            // matches on both fields shows only the name message.
                            if (myRow.Cells[(int)gridColumns.colWindowName].Value.ToString().ToUpper() == txtWindowName.Text.ToUpper() && myRow != grdDetails.CurrentRow) //Window name must be unique
                            {
                                MessageBox.Show("This Window Description already exists. Please enter a unique description and try again.", "Unique Description Required", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            else
                                if (myRow.Cells[(int)gridColumns.colWorkstationName].Value.ToString().ToUpper() == txtWorkstation.Text.ToUpper() && myRow != grdDetails.CurrentRow) //Workstation must be unique
                            {
                                MessageBox.Show("This workstation is already associated with a window. Please enter a unique workstation name and try again.", "Unique Workstation Required", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            ctrl += 1;
                        }
                    }
                }
                #endregion
                //**Checks all of the required fields **//
                if (isValid)
                    isValid = base.ValidateDetails();
                // isValid is only ever changed by the base check, so this result comes from the
                // required-field validation once no duplicate was found.
                return isValid;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ee;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion

        #region "Delete"
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            //**Pass the information up to the parent, to delete. **//
            const string METHOD_NAME = "btnDelete_Click";
            try
            {
                base.btnDelete_Click(sender, e);
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ee);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here. The base form disposes its
            // own resources through the base call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the details panel: window name and workstation text boxes (50
        /// characters each, both required), the "..." button beside the workstation box, and the
        /// site combo in drop-down-list style. Layout is suspended on the base panels and grid
        /// while the controls are added, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWindowName = new Tortara.Framework.Controls.NLabel();
            this.txtWindowName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtWorkstation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblWorkstation = new Tortara.Framework.Controls.NLabel();
            this.btnGetCurrentMachineName = new Tortara.Framework.Controls.NButton();
            this.lblSite = new Tortara.Framework.Controls.NLabel();
            this.cboSiteID = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 343);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 335);
            // 
            // fixedColumnSplitter1
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            // 
            // rowSelectorPane1
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            // 
            // grdDetails
            // 
            this.grdDetails.Size = new System.Drawing.Size(768, 311);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(690, 6);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.cboSiteID);
            this.pnlDetails.Controls.Add(this.lblSite);
            this.pnlDetails.Controls.Add(this.btnGetCurrentMachineName);
            this.pnlDetails.Controls.Add(this.txtWorkstation);
            this.pnlDetails.Controls.Add(this.lblWorkstation);
            this.pnlDetails.Controls.Add(this.txtWindowName);
            this.pnlDetails.Controls.Add(this.lblWindowName);
            this.pnlDetails.Location = new System.Drawing.Point(8, 378);
            this.pnlDetails.Size = new System.Drawing.Size(768, 72);
            // 
            // lblWindowName
            // 
            this.lblWindowName.AssociatedLabel = null;
            this.lblWindowName.AutoSize = true;
            this.lblWindowName.IsDataLabel = false;
            this.lblWindowName.Location = new System.Drawing.Point(16, 15);
            this.lblWindowName.Name = "lblWindowName";
            this.lblWindowName.Required = false;
            this.lblWindowName.Size = new System.Drawing.Size(80, 13);
            this.lblWindowName.TabIndex = 0;
            this.lblWindowName.Text = "Window Name:";
            // 
            // txtWindowName
            // 
            this.txtWindowName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.txtWindowName.AssociatedLabel = this.lblWindowName;
            this.txtWindowName.HiddenText = "";
            this.txtWindowName.IsDirty = false;
            this.txtWindowName.Location = new System.Drawing.Point(118, 12);
            this.txtWindowName.MaxLength = 50;
            this.txtWindowName.Name = "txtWindowName";
            this.txtWindowName.Required = true;
            this.txtWindowName.ShowCutCopyPasteContextMenu = false;
            this.txtWindowName.Size = new System.Drawing.Size(290, 19);
            this.txtWindowName.TabIndex = 1;
            this.txtWindowName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtWindowName.UnderlineYOffset = 0;
            // 
            // txtWorkstation
            // 
            this.txtWorkstation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.txtWorkstation.AssociatedLabel = this.lblWorkstation;
            this.txtWorkstation.HiddenText = "";
            this.txtWorkstation.IsDirty = false;
            this.txtWorkstation.Location = new System.Drawing.Point(118, 37);
            this.txtWorkstation.MaxLength = 50;
            this.txtWorkstation.Name = "txtWorkstation";
            this.txtWorkstation.Required = true;
            this.txtWorkstation.ShowCutCopyPasteContextMenu = false;
            this.txtWorkstation.Size = new System.Drawing.Size(290, 19);
            this.txtWorkstation.TabIndex = 3;
            this.txtWorkstation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtWorkstation.UnderlineYOffset = 0;
            // 
            // lblWorkstation
            // 
            this.lblWorkstation.AssociatedLabel = null;
            this.lblWorkstation.AutoSize = true;
            this.lblWorkstation.IsDataLabel = false;
            this.lblWorkstation.Location = new System.Drawing.Point(16, 40);
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.Required = false;
            this.lblWorkstation.Size = new System.Drawing.Size(98, 13);
            this.lblWorkstation.TabIndex = 2;
            this.lblWorkstation.Text = "Workstation Name:";
            // 
            // btnGetCurrentMachineName
            // 
            this.btnGetCurrentMachineName.AssociatedLabel = null;
            this.btnGetCurrentMachineName.AssociatedMenuName = null;
            this.btnGetCurrentMachineName.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnGetCurrentMachineName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGetCurrentMachineName.Location = new System.Drawing.Point(414, 37);
            this.btnGetCurrentMachineName.Name = "btnGetCurrentMachineName";
            this.btnGetCurrentMachineName.Required = false;
            this.btnGetCurrentMachineName.Size = new System.Drawing.Size(28, 19);
            this.btnGetCurrentMachineName.TabIndex = 5;
            this.btnGetCurrentMachineName.Text = "...";
            this.mainToolTip.SetToolTip(this.btnGetCurrentMachineName, "User Current Workstation Name");
            this.btnGetCurrentMachineName.UseVisualStyleBackColor = true;
            this.btnGetCurrentMachineName.Click += new System.EventHandler(this.nButton1_Click);
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            this.lblSite.AutoSize = true;
            this.lblSite.IsDataLabel = false;
            this.lblSite.Location = new System.Drawing.Point(450, 15);
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
            this.lblSite.Size = new System.Drawing.Size(28, 13);
            this.lblSite.TabIndex = 6;
            this.lblSite.Text = "Site:";
            // 
            // cboSiteID
            // 
            this.cboSiteID.AssociatedLabel = null;
            this.cboSiteID.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSiteID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSiteID.FormattingEnabled = true;
            this.cboSiteID.IsDirty = false;
            this.cboSiteID.Location = new System.Drawing.Point(484, 12);
            this.cboSiteID.Name = "cboSiteID";
            this.cboSiteID.Required = false;
            this.cboSiteID.Size = new System.Drawing.Size(271, 21);
            this.cboSiteID.TabIndex = 7;
            // 
            // QueueViewWindowDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QueueViewWindowDefinition";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
