/*
 * Runs a Windows Forms maintenance screen for dose types on top of the shared new/edit base form.
 * InitForm fills a 12-entry column table that ties each database column to its grid column, its
 * bound detail control and its stored procedure parameter and position, then hands over to the
 * base form's setup. Display shows the form, then configures it, retrieves rows, builds the grid
 * and hides inactive rows. Saving checks the smallest dose and that description and abbreviation
 * are unique, runs the base save, and then refreshes the shared code tables, the secondary dose
 * type combo and the application-wide dose type list. Methods that are called by other code push
 * this class and method onto a TortaraException call stack and rethrow; the event handlers show
 * the error instead.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls.Extensions;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared.Extensions;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes;

namespace Solsalio.Client
{
    public class DoseTypes : BaseNewEditForm
    {
        #region Class Specific Declarations
        /// <summary>
        /// Used both as the database column name in the column table and as the grid cell key in
        /// FilterActiveTypes, so both places change together.
        /// </summary>
        private const string COL_ACTIVE = "active";

        string CLASS_NAME = "DoseTypes";
        #endregion
        #region Enums
        /// <summary>
        /// Each member's value is its slot in columnInfo, so there are 12 members to match
        /// gridColumnCount. colSecondaryDoseTypeDescription comes after colSequenceID in this order
        /// but is placed on screen directly after the secondary dose type.
        /// </summary>
        private enum gridColumns
        {
            colID = 0,
            colSiteID,
            colDescription,
            colSmallestDose,
            colSecondaryDoseType,
            colAbbreviation,
            colActive,
            colOtherCode,
            colSequenceID,
            colSecondaryDoseTypeDescription,
            colModifiedBy,
            colSaaSGuid
        }
        #endregion
        public DoseTypes()
        {
            InitializeComponent();
        }
        #region Initializations
        /// <summary>
        /// Sets up the procedures and the column table on every call; Display calls it each time
        /// the form is shown, so the defaults taken from appObject and the new Guid are read again
        /// on each display.
        /// </summary>
        protected override void InitForm()
        {
            string strProcName = "InitForm()";

            try
            {
                groupByRow1.Visible = false;
                HasSoftDeletes = true;
                IsDeleteAuditAware = true;

                // Insert and update share one save procedure. The id parameter is InputOutput, so
                // that procedure can hand back the key of a new row.
                commandObjects.cmdSelectProc = "meth_retrieve_dose_types_p";
                commandObjects.cmdInsertProc = "dose_types_save_p";
                commandObjects.cmdUpdateProc = "dose_types_save_p";
                commandObjects.cmdDeleteProc = "dose_types_delete_p";
                commandObjects.DataSetHasGuidColumns = true;

                // Must be assigned before LoadListsAndCombos, which binds the combo through
                // ctCodeTables.
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                // Passing true leaves the secondary dose type combo with no selection instead of
                // rebinding it to a current row.
                LoadListsAndCombos(true);

                // Must equal the number of gridColumns members (12); a new member without a larger
                // count would index past the end of columnInfo.
                gridColumnCount = 12;
                columnInfo = new ColumnInfo[gridColumnCount];
                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = (int)gridColumns.colID;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                // Save positions run 1 through 11 across the columns that are sent to the save
                // procedure. Example: id is 0+1 = 1, site 2, description 3 and so on up to
                // sequence 9. The secondary description column gets no position, so modified by
                // uses its enum value 10 and the Guid uses 11, with no "+1".
                columnInfo[(int)gridColumns.colID].columnSaveIndex = (int)gridColumns.colID + 1;
                // The delete procedure receives only two values: id at position 1 and modified by
                // at position 2.
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = (int)gridColumns.colID + 1;
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;

                columnInfo[(int)gridColumns.colSiteID].columnDBName = "site_id";
                columnInfo[(int)gridColumns.colSiteID].columnVisible = false;
                columnInfo[(int)gridColumns.colSiteID].columnDisplayIndex = (int)gridColumns.colSiteID;
                columnInfo[(int)gridColumns.colSiteID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSiteID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSiteID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSiteID].bindableDBParameter = "@site_id";
                columnInfo[(int)gridColumns.colSiteID].columnSpecialType = 1;
                // The site comes from the application object rather than from a control, so each
                // saved row carries the signed-in site.
                columnInfo[(int)gridColumns.colSiteID].columnDefaultValue = MainSDIForm.appObject.SiteID.ToString();
                columnInfo[(int)gridColumns.colSiteID].parameterSize = 0;
                columnInfo[(int)gridColumns.colSiteID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colSiteID].columnSaveIndex = (int)gridColumns.colSiteID + 1;

                columnInfo[(int)gridColumns.colDescription].columnDBName = "description";
                columnInfo[(int)gridColumns.colDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colDescription].columnDisplayIndex = (int)gridColumns.colDescription;
                columnInfo[(int)gridColumns.colDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDescription].columnDisplayWidthPercent = 100;
                columnInfo[(int)gridColumns.colDescription].columnLabel = "Description";
                columnInfo[(int)gridColumns.colDescription].bindableControl = txtDescription;
                columnInfo[(int)gridColumns.colDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDescription].bindableDBParameter = "@description";
                columnInfo[(int)gridColumns.colDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDescription].parameterSize = 0;
                columnInfo[(int)gridColumns.colDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDescription].columnSaveIndex = (int)gridColumns.colDescription + 1;

                columnInfo[(int)gridColumns.colSmallestDose].columnDBName = "smallest_dose";
                columnInfo[(int)gridColumns.colSmallestDose].columnVisible = true;
                columnInfo[(int)gridColumns.colSmallestDose].columnDisplayIndex = (int)gridColumns.colSmallestDose;
                columnInfo[(int)gridColumns.colSmallestDose].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSmallestDose].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSmallestDose].columnLabel = "Smallest Dose";
                columnInfo[(int)gridColumns.colSmallestDose].bindableControl = txtSmallestDose;
                columnInfo[(int)gridColumns.colSmallestDose].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colSmallestDose].bindableDBParameter = "@smallest_dose";
                columnInfo[(int)gridColumns.colSmallestDose].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSmallestDose].parameterSize = 0;
                columnInfo[(int)gridColumns.colSmallestDose].parameterType = SqlDbType.Float;
                columnInfo[(int)gridColumns.colSmallestDose].columnSaveIndex = (int)gridColumns.colSmallestDose + 1;

                columnInfo[(int)gridColumns.colSecondaryDoseType].columnDBName = "secondary_dose_type";
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnDisplayIndex = (int)gridColumns.colSecondaryDoseType;
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnLabel = "Secondary Dose Type";
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnVisible = false;
                // Two column entries are bound to the same combo. This one sends SelectedValue as
                // @secondary_dose_type and is hidden in the grid. The entry below shows the
                // combo's Text instead.
                columnInfo[(int)gridColumns.colSecondaryDoseType].bindableControl = cboSecondaryDoseType;
                columnInfo[(int)gridColumns.colSecondaryDoseType].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colSecondaryDoseType].bindableDBParameter = "@secondary_dose_type";
                columnInfo[(int)gridColumns.colSecondaryDoseType].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSecondaryDoseType].parameterSize = 2;
                columnInfo[(int)gridColumns.colSecondaryDoseType].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnSaveIndex = (int)gridColumns.colSecondaryDoseType + 1;
                columnInfo[(int)gridColumns.colSecondaryDoseType].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnDBName = "secondary_dose_type_description";
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnPrimaryKey = false;
                // Display index 4 + 1 = 5 puts this column right after the hidden secondary dose
                // type id. Abbreviation, active, other code and sequence each shift one slot to
                // the right to make room for it.
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnDisplayIndex = (int)gridColumns.colSecondaryDoseType + 1;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnLabel = "Secondary Dose Type";
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].bindableControl = cboSecondaryDoseType;
                // There is no DB parameter and no save position here, so this text is only shown
                // in the grid and is never sent to the save procedure.
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].parameterSize = 0;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colSecondaryDoseTypeDescription].columnDeleteIndex = 0;


                columnInfo[(int)gridColumns.colAbbreviation].columnDBName = "abbreviation";
                columnInfo[(int)gridColumns.colAbbreviation].columnVisible = true;
                // Display index 5 + 1 = 6 makes room for the secondary description at 5.
                columnInfo[(int)gridColumns.colAbbreviation].columnDisplayIndex = (int)gridColumns.colAbbreviation + 1;
                columnInfo[(int)gridColumns.colAbbreviation].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAbbreviation].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAbbreviation].columnLabel = "Abbreviation";
                columnInfo[(int)gridColumns.colAbbreviation].bindableControl = txtAbbreviation;
                columnInfo[(int)gridColumns.colAbbreviation].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colAbbreviation].bindableDBParameter = "@abbreviation";
                columnInfo[(int)gridColumns.colAbbreviation].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAbbreviation].parameterSize = 0;
                columnInfo[(int)gridColumns.colAbbreviation].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colAbbreviation].columnSaveIndex = (int)gridColumns.colAbbreviation + 1;

                columnInfo[(int)gridColumns.colActive].columnDBName = COL_ACTIVE;
                columnInfo[(int)gridColumns.colActive].columnVisible = true;
                columnInfo[(int)gridColumns.colActive].columnDisplayIndex = (int)gridColumns.colActive + 1;
                columnInfo[(int)gridColumns.colActive].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colActive].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colActive].columnLabel = "Active";
                columnInfo[(int)gridColumns.colActive].bindableControl = chkActive;
                columnInfo[(int)gridColumns.colActive].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colActive].bindableDBParameter = "@active";
                columnInfo[(int)gridColumns.colActive].columnSpecialType = 1;
                // The active flag is given a default of False alongside the other columns that
                // have defaults.
                columnInfo[(int)gridColumns.colActive].columnDefaultValue = bool.FalseString;
                columnInfo[(int)gridColumns.colActive].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colActive].parameterSize = 0;
                columnInfo[(int)gridColumns.colActive].parameterType = SqlDbType.Bit;
                columnInfo[(int)gridColumns.colActive].columnSaveIndex = (int)gridColumns.colActive + 1;

                // No control is bound to this column, so its value only travels from the retrieved
                // row to @other_code at save position 8.
                columnInfo[(int)gridColumns.colOtherCode].columnDBName = "other_code";
                columnInfo[(int)gridColumns.colOtherCode].columnVisible = false;
                columnInfo[(int)gridColumns.colOtherCode].columnDisplayIndex = (int)gridColumns.colOtherCode + 1;
                columnInfo[(int)gridColumns.colOtherCode].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colOtherCode].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colOtherCode].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colOtherCode].columnSaveIndex = (int)gridColumns.colOtherCode + 1;
                columnInfo[(int)gridColumns.colOtherCode].bindableDBParameter = "@other_code";

                // This column is hidden and has no bound control; its value is passed as
                // @sequence_id at save position 9.
                columnInfo[(int)gridColumns.colSequenceID].columnDBName = "sequence_id";
                columnInfo[(int)gridColumns.colSequenceID].columnVisible = false;
                columnInfo[(int)gridColumns.colSequenceID].columnDisplayIndex = (int)gridColumns.colSequenceID + 1;
                columnInfo[(int)gridColumns.colSequenceID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSequenceID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSequenceID].columnSaveIndex = (int)gridColumns.colSequenceID + 1;
                columnInfo[(int)gridColumns.colSequenceID].bindableDBParameter = "@sequence_id";

                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                // Bound to the base form's user id box and defaults to the signed-in user, so the
                // user is recorded on save (position 10) and on delete (position 2).
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = this.txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";

                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 50;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = (int)gridColumns.colModifiedBy;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;
                columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();

                columnInfo[(int)gridColumns.colSaaSGuid].columnDBName = "saas_guid";
                columnInfo[(int)gridColumns.colSaaSGuid].columnVisible = false;
                columnInfo[(int)gridColumns.colSaaSGuid].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colSaaSGuid].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSaaSGuid].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSaaSGuid].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colSaaSGuid].bindableDBParameter = "@saas_guid";
                columnInfo[(int)gridColumns.colSaaSGuid].parameterSize = 0;
                columnInfo[(int)gridColumns.colSaaSGuid].parameterType = SqlDbType.UniqueIdentifier;
                columnInfo[(int)gridColumns.colSaaSGuid].columnSaveIndex = (int)gridColumns.colSaaSGuid;
                // A Guid string is generated each time InitForm runs. The parameter is
                // InputOutput, so the save procedure can return a value in its place.
                columnInfo[(int)gridColumns.colSaaSGuid].columnDefaultValue = Guid.NewGuid().ToString();

                // Called last, after the procedures, code tables and every columnInfo entry have
                // been set.
                base.InitForm();
            }
            catch (TortaraException ngEx)
            {
                // Adds this method to the existing call stack and rethrows. Any other exception is
                // wrapped in a new TortaraException with this class and method name.
                ngEx.CallStack.Push(CLASS_NAME, strProcName);
                throw ngEx;
            }
            catch (SqlException SQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, SQLEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, Ex);
            }
        }

        /// <summary>
        /// Rebinds the secondary dose type combo from the code table of dose types. ResetIndex
        /// chooses between clearing the selection (first setup) and rebinding every control to the
        /// current row (after a save).
        /// </summary>
        private void LoadListsAndCombos(bool ResetIndex)
        {
            string strProcName = "LoadListsAndCombos()";

            try
            {

                // Existing bindings are cleared before the combo's list is replaced, so an old
                // binding does not stay on the control while the list is reloaded.
                cboSecondaryDoseType.DataBindings.Clear();
                // The combo lists dose types themselves, so a dose type can point to another entry
                // of the same table as its secondary type.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSecondaryDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes, true, false);

                if (ResetIndex)
                {
                    // An index of -1 leaves the combo showing nothing until a row's binding sets
                    // it.
                    cboSecondaryDoseType.SelectedIndex = -1;
                }
                else
                {
                    // After a save, the controls are bound again to the grid's current row, so the
                    // detail panel shows the saved values against the reloaded combo list.
                    this.BindControls();
                }
            }
            catch (TortaraException ngEx)
            {
                ngEx.CallStack.Push(CLASS_NAME, strProcName);
                throw ngEx;
            }
            catch (SqlException SQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, SQLEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, Ex);
            }
        }

        /// <summary>
        /// The order matters: the form is shown first, InitForm fills the column table,
        /// RetrieveData loads the rows, InitGrid builds the grid from them, and only then can rows
        /// be hidden by the active filter. The arguments are not used here.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string strProcName = "Display()";

            try
            {
                // Assure smooth transition when this form is displayed...
                pnlMain.Visible = false;
                // Showing the form while pnlMain is hidden keeps the half-built grid and controls
                // out of view during setup.
                this.Show();

                InitForm();
                RetrieveData();
                base.InitGrid();
                FilterActiveTypes(chkActive.Checked);
            }
            catch (TortaraException ngEx)
            {
                ngEx.CallStack.Push(CLASS_NAME, strProcName);
                throw ngEx;
            }
            catch (SqlException SQLEx)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, SQLEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, Ex);
            }
            finally
            {
                // Assure smooth transition when this form is displayed...
                pnlMain.Visible = true;
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Checks the input before handing off to the base save. Any failed check shows a message
        /// and returns without saving. Errors are shown here rather than rethrown, because nothing
        /// above an event handler catches them.
        /// </summary>
        protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            string strProcName = "btnSave_Click()";

            try
            {
                // && skips the conversion when the box is empty. Example: "0" converts to 0 and is
                // rejected. Text that does not convert throws and ends up in the general catch
                // below, which shows the error.
                if (txtSmallestDose.Text.Length > 0 && Convert.ToDouble(txtSmallestDose.Text) <= 0)
                {
                    MessageBox.Show("The Smallest Dose Type must be greater than 0 mgs.", "Smallest Dose Type Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The row being edited is the currency manager's current row, whatever order the
                // grid shows its rows in.
                DataRow editedRow = ((DataRowView)cm.Current).Row;
                foreach (Xceed.Grid.DataRow dr in grdDetails.DataRows)
                {
                    // Uniqueness is checked case-insensitively through ToUpper, so "Tab" and "TAB"
                    // clash. The row being edited is skipped so it is not matched against itself.
                    if (dr.Cells["description"].Value.ToString().ToUpper() == txtDescription.Text.ToUpper() && ((DataRowView)dr.SourceObject).Row != editedRow)
                    {
                        MessageBox.Show("This Dose Type Description already currently exists. Please enter a unique description and try again.", "Unique Description Required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The abbreviation gets the same case-insensitive check against every other
                    // grid row, and it runs after the description check on that same row.
                    if (dr.Cells["abbreviation"].Value.ToString().ToUpper() == txtAbbreviation.Text.ToUpper() && ((DataRowView)dr.SourceObject).Row != editedRow)
                    {
                        MessageBox.Show("This Dose Type Abbreviation already currently exists. Please enter a unique abbreviation and try again.", "Unique Abbreviation Required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // The refresh steps below run only when btnEdit is enabled once the base save
                // returns.
                base.btnSave_Click(sender, e);
                if (btnEdit.Enabled)
                {
                    // Clearing the cached code tables makes LoadListsAndCombos read the dose types
                    // again, so a new or renamed type appears in the secondary combo.
                    ctCodeTables.Clear();
                    LoadListsAndCombos(false);
                    // The application-wide dose type list is emptied, and OnInventoryChanged is
                    // raised so other screens can react to the change.
                    MainSDIForm.doseTypeCollection.Clear();
                    MainSDIForm.OnInventoryChanged();
                    // Reapplies the inactive filter based on the View Deleted box, because
                    // rebinding after the save can leave inactive rows visible.
                    FilterActiveTypes(chkViewDeleted.Checked);
                }
            }
            catch (TortaraException ngEx)
            {
                ngEx.CallStack.Push(CLASS_NAME, strProcName);
                Error.Show(ngEx);
            }
            catch (SqlException SQLEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, SQLEx));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, Ex));
            }
        }
        /// <summary>
        /// The base handler runs first, then inactive rows are shown or hidden according to the
        /// box's new state.
        /// </summary>
        protected override void chkViewDeleted_CheckedChanged(object sender, System.EventArgs e)
        {
            string strProcName = "chkViewDeleted_CheckedChanged()";

            try
            {
                base.chkViewDeleted_CheckedChanged(sender, e);
                FilterActiveTypes(chkViewDeleted.Checked);
            }
            catch (TortaraException ngEx)
            {
                ngEx.CallStack.Push(CLASS_NAME, strProcName);
                Error.Show(ngEx);
            }
            catch (SqlException SQLEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, SQLEx));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, Ex));
            }
        }
        #endregion

        #region Widget Handling

        /// <summary>
        /// Only acts when a grid row is selected; with no selection it just switches the cursor and
        /// back. The saveMode argument is not read.
        /// </summary>
        protected override void SaveData(modes saveMode)
        {
            DoseType dt = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (grdDetails.SelectedRows.Count > 0)
                {
                   
                    // The first selected grid row is turned into a data table row and built into a
                    // DoseType for the service call.
                    dt = dt.CreateDoseType(grdDetails.SelectedRows[0].ToDataTableRow());
                    // The save call is started on the thread pool and not awaited. The method
                    // returns right after queueing it, and the cursor is reset at that point,
                    // before the save has finished. An exception raised inside the task does not
                    // reach the catch below.
                    Task.Run(() => DoseTypeServiceWrapper.SaveDoseType(dt));

                }
            }
            catch (System.Exception generalError)
            {
                // A TortaraException gets this method added to its call stack. Anything else is
                // wrapped, so the caller always receives a TortaraException.
                if (generalError is TortaraException)
                {
                    ((TortaraException)generalError).CallStack.Push("DoseTypes", "SaveData");
                }
                else
                {
                    generalError = new TortaraException(string.Empty, "DoseTypes", "SaveData", generalError);
                }

                throw generalError;
                 
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Class Specific Code
        /// <summary>
        /// A row is visible exactly when it is active or includeInactive is true. Example: active
        /// false with includeInactive false hides the row; active false with includeInactive true
        /// shows it.
        /// </summary>
        private void FilterActiveTypes(bool includeInactive)
        {
            // An empty grid skips the loop.
            if (grdDetails.DataRows.Count > 0)
            {
                foreach (Xceed.Grid.DataRow dr in grdDetails.DataRows)
                {
                    // Rows whose active cell is null or DBNull are skipped, so their visibility
                    // stays as it was.
                    if (dr.Cells[COL_ACTIVE].Value != DBNull.Value && dr.Cells[COL_ACTIVE].Value != null)
                    {
                        if (((Convert.ToBoolean(dr.Cells[COL_ACTIVE].Value) == false) && includeInactive == true) || (Convert.ToBoolean(dr.Cells[COL_ACTIVE].Value) == true))
                        {
                            dr.Visible = true;
                        }
                        else 
                        {
                            dr.Visible = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region designer declarations
        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// dispose its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private Tortara.Framework.Controls.NNumericTextBox txtSmallestDose;
        private Tortara.Framework.Controls.NLabel lblSecondaryDoseType;
        private Tortara.Framework.Controls.NLabel lblDescription;
        private Tortara.Framework.Controls.NLabel lblAbbreviation;
        private Tortara.Framework.Controls.NLabel lblSmallestDose;
        private Tortara.Framework.Controls.NStandardCombo cboSecondaryDoseType;
        private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
        private Tortara.Framework.Controls.NSimpleTextBox txtAbbreviation;
        private Tortara.Framework.Controls.NCheckBox chkActive;
        
        /// <summary>
        /// Creates the detail controls and adds them to the inherited pnlDetails. It also adjusts
        /// inherited parts of the base form: btnDelete is hidden, and the view-deleted box is shown
        /// with the text "Include Inactive". The smallest dose box accepts integers only, has no
        /// negatives and a MinValue of 0, which leaves 0 for the save check to reject. Layout is
        /// suspended on each container at the start and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSmallestDose = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblSmallestDose = new Tortara.Framework.Controls.NLabel();
            this.lblSecondaryDoseType = new Tortara.Framework.Controls.NLabel();
            this.lblAbbreviation = new Tortara.Framework.Controls.NLabel();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.cboSecondaryDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtAbbreviation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.chkActive = new Tortara.Framework.Controls.NCheckBox();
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
            this.pnlNewEditDelete.AllowDrop = true;
            this.pnlNewEditDelete.BorderColor = System.Drawing.Color.Black;
            this.pnlNewEditDelete.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 338);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AllowDrop = true;
            this.pnlGrid.Size = new System.Drawing.Size(768, 330);
            this.pnlGrid.Teritary.Color = System.Drawing.Color.Lavender;
            this.pnlGrid.Teritary.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            this.pnlGrid.Teritary.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(78)))), ((int)(((byte)(125)))));
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Visible = false;
            // 
            // grdDetails
            // 
            this.grdDetails.CellSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(165)))), ((int)(((byte)(255)))));
            this.grdDetails.FixedHeaderRowSeparatorColor = System.Drawing.Color.LightGray;
            this.grdDetails.FixedHeaderRowSeparatorStyle = Xceed.Grid.Display.SeparatorStyle.Thin;
            // 
            // grdDetails.RowSelectorPane
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 306);
            this.grdDetails.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // pnlTop
            // 
            this.pnlTop.AllowDrop = true;
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.BackColor = System.Drawing.Color.Transparent;
            this.chkViewDeleted.Location = new System.Drawing.Point(481, 7);
            this.chkViewDeleted.Text = "Include Inactive";
            this.chkViewDeleted.Visible = true;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AllowDrop = true;
            this.pnlDetails.Controls.Add(this.cboSecondaryDoseType);
            this.pnlDetails.Controls.Add(this.chkActive);
            this.pnlDetails.Controls.Add(this.txtAbbreviation);
            this.pnlDetails.Controls.Add(this.txtDescription);
            this.pnlDetails.Controls.Add(this.txtSmallestDose);
            this.pnlDetails.Controls.Add(this.lblDescription);
            this.pnlDetails.Controls.Add(this.lblSecondaryDoseType);
            this.pnlDetails.Controls.Add(this.lblSmallestDose);
            this.pnlDetails.Controls.Add(this.lblAbbreviation);
            this.pnlDetails.Location = new System.Drawing.Point(8, 378);
            this.pnlDetails.Size = new System.Drawing.Size(768, 72);
            this.pnlDetails.Teritary.Color = System.Drawing.Color.Lavender;
            this.pnlDetails.Teritary.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            this.pnlDetails.Teritary.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(78)))), ((int)(((byte)(125)))));
            // 
            // txtSmallestDose
            // 
            this.txtSmallestDose.AllowNegative = false;
            this.txtSmallestDose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.txtSmallestDose.AssociatedLabel = this.lblSmallestDose;
            this.txtSmallestDose.Enabled = false;
            this.txtSmallestDose.ForceDecimals = false;
            this.txtSmallestDose.HiddenText = "";
            this.txtSmallestDose.IncludeControlCharswithMaxLength = false;
            this.txtSmallestDose.IsDirty = false;
            this.txtSmallestDose.LabelHideCharacter = '\0';
            this.txtSmallestDose.LabelText = null;
            this.txtSmallestDose.Location = new System.Drawing.Point(586, 36);
            this.txtSmallestDose.MaxValue = 2147483647D;
            this.txtSmallestDose.MinValue = 0D;
            this.txtSmallestDose.Name = "txtSmallestDose";
            this.txtSmallestDose.NumberOfDecimalDigits = 2;
            this.txtSmallestDose.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtSmallestDose.Required = true;
            this.txtSmallestDose.ShowCutCopyPasteContextMenu = false;
            this.txtSmallestDose.Size = new System.Drawing.Size(60, 19);
            this.txtSmallestDose.TabIndex = 5;
            this.txtSmallestDose.UnderlineYOffset = 0;
            // 
            // lblSmallestDose
            // 
            this.lblSmallestDose.AssociatedLabel = null;
            this.lblSmallestDose.AutoSize = true;
            this.lblSmallestDose.Location = new System.Drawing.Point(418, 40);
            this.lblSmallestDose.Name = "lblSmallestDose";
            this.lblSmallestDose.Required = false;
            this.lblSmallestDose.Size = new System.Drawing.Size(117, 13);
            this.lblSmallestDose.TabIndex = 36;
            this.lblSmallestDose.Text = "Smallest Dose Allowed:";
            // 
            // lblSecondaryDoseType
            // 
            this.lblSecondaryDoseType.AssociatedLabel = null;
            this.lblSecondaryDoseType.AutoSize = true;
            this.lblSecondaryDoseType.Location = new System.Drawing.Point(418, 15);
            this.lblSecondaryDoseType.Name = "lblSecondaryDoseType";
            this.lblSecondaryDoseType.Required = false;
            this.lblSecondaryDoseType.Size = new System.Drawing.Size(162, 13);
            this.lblSecondaryDoseType.TabIndex = 40;
            this.lblSecondaryDoseType.Text = "Secondary Dose Type (optional):";
            // 
            // lblAbbreviation
            // 
            this.lblAbbreviation.AssociatedLabel = null;
            this.lblAbbreviation.AutoSize = true;
            this.lblAbbreviation.Location = new System.Drawing.Point(91, 39);
            this.lblAbbreviation.Name = "lblAbbreviation";
            this.lblAbbreviation.Required = false;
            this.lblAbbreviation.Size = new System.Drawing.Size(97, 13);
            this.lblAbbreviation.TabIndex = 37;
            this.lblAbbreviation.Text = "Short Abbreviation:";
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(91, 15);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(118, 13);
            this.lblDescription.TabIndex = 35;
            this.lblDescription.Text = "Dose Type Description:";
            // 
            // cboSecondaryDoseType
            // 
            this.cboSecondaryDoseType.AssociatedLabel = this.lblSecondaryDoseType;
            this.cboSecondaryDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecondaryDoseType.Enabled = false;
            this.cboSecondaryDoseType.FormattingEnabled = true;
            this.cboSecondaryDoseType.IsDirty = false;
            this.cboSecondaryDoseType.LabelText = null;
            this.cboSecondaryDoseType.Location = new System.Drawing.Point(586, 10);
            this.cboSecondaryDoseType.Name = "cboSecondaryDoseType";
            this.cboSecondaryDoseType.Required = false;
            this.cboSecondaryDoseType.Size = new System.Drawing.Size(159, 21);
            this.cboSecondaryDoseType.TabIndex = 4;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = this.lblDescription;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.LabelHideCharacter = '\0';
            this.txtDescription.LabelText = null;
            this.txtDescription.Location = new System.Drawing.Point(223, 12);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = true;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(165, 19);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ANY;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAbbreviation.AssociatedLabel = this.lblAbbreviation;
            this.txtAbbreviation.HiddenText = "";
            this.txtAbbreviation.IsDirty = false;
            this.txtAbbreviation.LabelHideCharacter = '\0';
            this.txtAbbreviation.LabelText = null;
            this.txtAbbreviation.Location = new System.Drawing.Point(223, 37);
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Required = true;
            this.txtAbbreviation.ShowCutCopyPasteContextMenu = false;
            this.txtAbbreviation.Size = new System.Drawing.Size(44, 19);
            this.txtAbbreviation.TabIndex = 2;
            this.txtAbbreviation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.ANY;
            this.txtAbbreviation.UnderlineYOffset = 0;
            // 
            // chkActive
            // 
            this.chkActive.AssociatedLabel = null;
            this.chkActive.AutoSize = true;
            this.chkActive.IsDirty = false;
            this.chkActive.LabelText = null;
            this.chkActive.Location = new System.Drawing.Point(332, 39);
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = false;
            this.chkActive.Size = new System.Drawing.Size(56, 17);
            this.chkActive.TabIndex = 3;
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // DoseTypes
            // 
            this.Name = "DoseTypes";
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
