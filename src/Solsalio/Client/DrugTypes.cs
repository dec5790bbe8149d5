/*
 * Edits the drug-type list on a BaseNewEditForm. InitForm fills a 16-entry table that ties each
 * gridColumns value to a database column, a detail control, a stored-procedure parameter and its
 * save and delete positions, and it also names the select, save and delete procedures. Display
 * hides the main panel, shows the form, runs InitForm, retrieves data and builds the grid, in that
 * order. btnSave_Click refuses a description already held by another grid row, then hands off to
 * the base save and refreshes shared drug-type state. Failures are tagged with CLASS_NAME and the
 * method name; setup methods rethrow them and event handlers show them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client;

namespace Solsalio.Client
{
	public partial class DrugTypes : BaseNewEditForm
    {
        /// <summary>
        /// Class name that each catch block below pairs with its METHOD_NAME, so a TortaraException
        /// passing through this form records which class and method it crossed.
        /// </summary>
        private string CLASS_NAME = "DrugTypes";

		/// <summary>
		/// Only builds the designer controls. The column table and procedure names are set later,
		/// when Display calls InitForm, so a DrugTypes that is created but never displayed gets
		/// none of them from this class.
		/// </summary>
		public DrugTypes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Describes the form before anything is loaded: procedure names, code tables, and one
        /// columnInfo entry per gridColumns value. base.InitForm is called last, after the whole
        /// table is filled. Display calls this after Show and before RetrieveData.
        /// </summary>
        protected override void InitForm()
        {
            // Local name recorded in the catch blocks below, beside CLASS_NAME.
            string METHOD_NAME = "InitForm()";

            try
            {
                groupByRow1.Visible = false;
                // Set together with the Include Inactive checkbox that the designer makes visible;
                // that checkbox's handler below passes its state into each retrieval it triggers.
                HasSoftDeletes = true;

                // Set stored procedure names here. This will be used to dynamically make the command objects.
                commandObjects.cmdSelectProc = "drug_type_retrieve_p";
                // Insert and update both name drug_types_save_p, so new rows and edited rows reach
                // the same procedure with the same column entries.
                commandObjects.cmdInsertProc = "drug_types_save_p";
                commandObjects.cmdUpdateProc = "drug_types_save_p";
                // Only two entries get a nonzero columnDeleteIndex: colID at 1 and colModifiedBy
                // at 2. colControlledDrug and colCountsAgainstWaiver set it to 0, and the rest
                // leave it unset.
                commandObjects.cmdDeleteProc = "drug_types_delete_p";

                // The application object must be a Tortara App when the form initializes. Any
                // other type fails this cast, and the InvalidCastException is wrapped by the
                // general catch at the end of the method.
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;

                // Initialize columnInfo struct. 
                // Size of array=number of grid columns either hidden or visible
                gridColumnCount = 16;
                // The length must equal the gridColumns member count, because each member is cast
                // to an index here. The enum has 16 members, 0 through 15. Adding a member without
                // raising gridColumnCount makes its assignments throw IndexOutOfRangeException.
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                // Declare the DB column names, position, and width here
                // columnVisible determines show/hide of form control, not DB column
                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                // InputOutput on @id lets the save procedure write a value back into the parameter
                // under ADO.NET rules. The other entries that set a direction use Input.
                columnInfo[(int)gridColumns.colID].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
                // Position 1 in both the save and delete orderings. This is the only entry with
                // columnPrimaryKey and columnAutoIncrement set to true; three later entries set
                // columnPrimaryKey to false, and the rest leave it unset.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;

                // The one free-text column. btnSave_Click checks its value for uniqueness against
                // the grid's "description" cells before any save.
                columnInfo[(int)gridColumns.colDescription].columnDBName = "description";
                columnInfo[(int)gridColumns.colDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colDescription].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colDescription].columnDisplayWidth = 0;
                // This is the only entry with a nonzero width percent, 100; every other visible
                // column leaves it at 0.
                columnInfo[(int)gridColumns.colDescription].columnDisplayWidthPercent = 100;
                columnInfo[(int)gridColumns.colDescription].columnLabel = "Description";
                // Bound to txtDescription, which the designer marks Required; btnSave_Click
                // compares this control's Text against each other row.
                columnInfo[(int)gridColumns.colDescription].bindableControl = this.txtDescription;
                columnInfo[(int)gridColumns.colDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDescription].bindableDBParameter = "@description";
                columnInfo[(int)gridColumns.colDescription].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDescription].parameterSize = 0;
                columnInfo[(int)gridColumns.colDescription].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colDescription].columnSaveIndex = 4;

                // Frequency has no bound control. Within this class its value comes only from the
                // special type 1 and the "24" default below, sent to the Int parameter @frequency
                // at save position 5.
                columnInfo[(int)gridColumns.colFrequency].columnDBName = "frequency";
                columnInfo[(int)gridColumns.colFrequency].columnVisible = false;
                columnInfo[(int)gridColumns.colFrequency].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colFrequency].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFrequency].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFrequency].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFrequency].bindableDBParameter = "@frequency";
                columnInfo[(int)gridColumns.colFrequency].columnSpecialType = 1;
                // Defaults are stored as strings whatever the parameter type: "24" here goes to an
                // Int parameter, and "False" goes to the Bit flags below.
                columnInfo[(int)gridColumns.colFrequency].columnDefaultValue = "24";
                columnInfo[(int)gridColumns.colFrequency].parameterSize = 0;
                columnInfo[(int)gridColumns.colFrequency].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colFrequency].columnSaveIndex = 5;

                // Active and the flags after it follow one pattern: a visible column bound to a
                // checkbox's Checked property, a Bit parameter, special type 1 and a default of
                // "False".
                columnInfo[(int)gridColumns.colActive].columnDBName = "active";
                columnInfo[(int)gridColumns.colActive].columnVisible = true;
                columnInfo[(int)gridColumns.colActive].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colActive].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colActive].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colActive].columnLabel = "Active";
                columnInfo[(int)gridColumns.colActive].bindableControl = this.chkActive;
                columnInfo[(int)gridColumns.colActive].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colActive].bindableDBParameter = "@active";
                columnInfo[(int)gridColumns.colActive].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colActive].parameterSize = 0;
                columnInfo[(int)gridColumns.colActive].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colActive].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colActive].columnDefaultValue = "False";
                // Save order does not follow display order. Active is saved at 7 and
                // allow_takeouts at 6, yet active is displayed at 3 and allow_takeouts at 4.
                columnInfo[(int)gridColumns.colActive].columnSaveIndex = 7;

                columnInfo[(int)gridColumns.colAllowTakeouts].columnDBName = "allow_takeouts";
                columnInfo[(int)gridColumns.colAllowTakeouts].columnVisible = true;
                columnInfo[(int)gridColumns.colAllowTakeouts].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colAllowTakeouts].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAllowTakeouts].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAllowTakeouts].columnLabel = "Allow Takeouts";
                columnInfo[(int)gridColumns.colAllowTakeouts].bindableControl = this.chkAllowTakeouts;
                columnInfo[(int)gridColumns.colAllowTakeouts].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colAllowTakeouts].bindableDBParameter = "@allow_takeouts";
                columnInfo[(int)gridColumns.colAllowTakeouts].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAllowTakeouts].parameterSize = 0;
                columnInfo[(int)gridColumns.colAllowTakeouts].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colAllowTakeouts].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colAllowTakeouts].columnDefaultValue = "False";
                columnInfo[(int)gridColumns.colAllowTakeouts].columnSaveIndex = 6;

                // parent_id sets no control, direction or type here, so those fields keep the
                // entry's default values. It still takes save position 2.
                columnInfo[(int)gridColumns.colParentID].columnDBName = "parent_id";
                columnInfo[(int)gridColumns.colParentID].columnVisible = false;
                columnInfo[(int)gridColumns.colParentID].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colParentID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colParentID].bindableDBParameter = "@parent_id";
                columnInfo[(int)gridColumns.colParentID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colParentID].columnSaveIndex = 2;

                columnInfo[(int)gridColumns.colSiteID].columnDBName = "site_id";
                columnInfo[(int)gridColumns.colSiteID].columnVisible = false;
                columnInfo[(int)gridColumns.colSiteID].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colSiteID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSiteID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSiteID].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSiteID].bindableDBParameter = "@site_id";
                columnInfo[(int)gridColumns.colSiteID].columnSpecialType = 1;
                // The current site is read from the application object at the moment InitForm runs
                // and is turned into a string. A later site change reaches this default only when
                // InitForm runs again.
                columnInfo[(int)gridColumns.colSiteID].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID.ToString();
                columnInfo[(int)gridColumns.colSiteID].parameterSize = 0;
                columnInfo[(int)gridColumns.colSiteID].parameterType = System.Data.SqlDbType.Int;
                // Saved third, after id (1) and parent_id (2) and before description (4).
                columnInfo[(int)gridColumns.colSiteID].columnSaveIndex = 3;

                // Dispense, Rx and drug-screen entries, and other medication at display index 12,
                // differ only in name, label, control and positions. Each is visible,
                // checkbox-bound, Bit-typed and defaults to "False".
                columnInfo[(int)gridColumns.colDispenseDrugType].columnDBName = "dispense_drug_type";
                columnInfo[(int)gridColumns.colDispenseDrugType].columnVisible = true;
                columnInfo[(int)gridColumns.colDispenseDrugType].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colDispenseDrugType].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDispenseDrugType].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDispenseDrugType].columnLabel = "Dispense Drug Type";
                columnInfo[(int)gridColumns.colDispenseDrugType].bindableControl = this.chkDispenseDrugType;
                columnInfo[(int)gridColumns.colDispenseDrugType].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colDispenseDrugType].bindableDBParameter = "@dispense_drug_type";
                columnInfo[(int)gridColumns.colDispenseDrugType].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDispenseDrugType].parameterSize = 0;
                columnInfo[(int)gridColumns.colDispenseDrugType].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colDispenseDrugType].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colDispenseDrugType].columnDefaultValue = "False";
                columnInfo[(int)gridColumns.colDispenseDrugType].columnSaveIndex = 8;

                columnInfo[(int)gridColumns.colRXDrugType].columnDBName = "rx_drug_type";
                columnInfo[(int)gridColumns.colRXDrugType].columnVisible = true;
                columnInfo[(int)gridColumns.colRXDrugType].columnDisplayIndex = 8;
                columnInfo[(int)gridColumns.colRXDrugType].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colRXDrugType].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colRXDrugType].columnLabel = "Rx Drug Type";
                columnInfo[(int)gridColumns.colRXDrugType].bindableControl = this.chkRXDrugType;
                columnInfo[(int)gridColumns.colRXDrugType].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colRXDrugType].bindableDBParameter = "@rx_drug_type";
                columnInfo[(int)gridColumns.colRXDrugType].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colRXDrugType].parameterSize = 0;
                columnInfo[(int)gridColumns.colRXDrugType].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colRXDrugType].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colRXDrugType].columnDefaultValue = "False";
                columnInfo[(int)gridColumns.colRXDrugType].columnSaveIndex = 9;

                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnDBName = "drug_screen_drug_type";
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnVisible = true;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnLabel = "Drug Screen Drug Type";
                columnInfo[(int)gridColumns.colDrugScreenDrugType].bindableControl = this.chkDrugScreenDrugType;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colDrugScreenDrugType].bindableDBParameter = "@drug_screen_drug_type";
                columnInfo[(int)gridColumns.colDrugScreenDrugType].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].parameterSize = 0;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnDefaultValue = "False";
                columnInfo[(int)gridColumns.colDrugScreenDrugType].columnSaveIndex = 10;

                // other_code is NVarChar with size 50, unlike description, which is VarChar with
                // size 0. It has no control, no default and no direction set, and it is saved at
                // 11.
                columnInfo[(int)gridColumns.colOtherCode].columnDBName = "other_code";
                columnInfo[(int)gridColumns.colOtherCode].columnVisible = false;
                columnInfo[(int)gridColumns.colOtherCode].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colOtherCode].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colOtherCode].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colOtherCode].bindableDBParameter = "@other_code";
                columnInfo[(int)gridColumns.colOtherCode].parameterType = SqlDbType.NVarChar;
                columnInfo[(int)gridColumns.colOtherCode].parameterSize = 50;
                columnInfo[(int)gridColumns.colOtherCode].columnSaveIndex = 11;

                // Like parent_id, sequence_id only names its column and parameter, takes display
                // index 11 and save index 12, and leaves the other fields at their defaults.
                columnInfo[(int)gridColumns.colSequenceID].columnDBName = "sequence_id";
                columnInfo[(int)gridColumns.colSequenceID].columnVisible = false;
                columnInfo[(int)gridColumns.colSequenceID].columnDisplayIndex = 11;
                columnInfo[(int)gridColumns.colSequenceID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSequenceID].bindableDBParameter = "@sequence_id";
                columnInfo[(int)gridColumns.colSequenceID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSequenceID].columnSaveIndex = 12;

                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnDBName = "other_medication_drug_type";
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnVisible = true;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnDisplayIndex = 12;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnLabel = "Other Medication Drug Type";
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].bindableControl = this.chkOtherMedicationDrugType;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].bindableDBParameter = "@other_medication_drug_type";
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].parameterSize = 0;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnDefaultValue = "False";
                columnInfo[(int)gridColumns.colOtherMedicationDrugType].columnSaveIndex = 13;

                // modified_by is both bound to the base form's txtBaseUserID and given the current
                // UserID as its default. It is the second delete position, after id.
                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = this.txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 50;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 14;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;
                columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                // Read once when InitForm runs, the same way SiteID is read above.
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID.ToString();

                // Controlled and counts-against-waiver are hidden from the grid but are still
                // bound to their detail checkboxes. Both use display index 0, as colID and
                // colModifiedBy do, and they take the last save positions, 15 and 16.
                columnInfo[(int)gridColumns.colControlledDrug].columnDBName = "controlled_drug";
                columnInfo[(int)gridColumns.colControlledDrug].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colControlledDrug].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colControlledDrug].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colControlledDrug].columnLabel = "Controlled";
                columnInfo[(int)gridColumns.colControlledDrug].columnVisible = false;
                columnInfo[(int)gridColumns.colControlledDrug].bindableControl = this.chkControlled;
                columnInfo[(int)gridColumns.colControlledDrug].bindableProperty = "Checked";
                // The parameter is named @controlled while the column is controlled_drug. The DB
                // name and the parameter name are set separately here, not derived from each
                // other.
                columnInfo[(int)gridColumns.colControlledDrug].bindableDBParameter = "@controlled";
                columnInfo[(int)gridColumns.colControlledDrug].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colControlledDrug].parameterSize = 0;
                columnInfo[(int)gridColumns.colControlledDrug].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colControlledDrug].columnSaveIndex = 15;
                columnInfo[(int)gridColumns.colControlledDrug].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colControlledDrug].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colControlledDrug].columnDefaultValue = "False";

                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnDBName = "counts_against_waiver";
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnLabel = "Counts Against Waiver";
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnVisible = false;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].bindableControl = this.chkWaiverCounts;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].bindableDBParameter = "@counts_against_waiver";
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].parameterSize = 0;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnSaveIndex = 16;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colCountsAgainstWaiver].columnDefaultValue = "False";

                // Called only after every entry and procedure name above has been assigned.
                base.InitForm();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // A TortaraException from deeper code already carries its cause; this frame only
                // adds its class and method to the call stack before rethrowing.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors are wrapped with an empty message and this class and method as their
                // origin. InitForm rethrows and does not show them, which leaves reporting to the
                // caller.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Performs the dataset retrieval, grid initialization, and window display.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";

            try
            {
                // The main panel stays hidden while the form is populated. The finally block shows
                // it again whether loading succeeds or throws.
                pnlMain.Visible = false;
                // Set before RetrieveData, which is the first call in this method that loads rows.
                commandObjects.DataSetHasGuidColumns = true;
                // Show comes before InitForm, so the window is on screen, with its main panel
                // hidden, while columns and data are set up.
                Show();
                // Must come before RetrieveData and InitGrid, because it assigns the procedure
                // names and the columnInfo table that those later calls follow.
                InitForm();
                // Called without arguments. The Include Inactive handler below calls the overload
                // that takes the checkbox state.
                RetrieveData();
                // Initialize grid
                base.InitGrid();
                // Hide guid column
                grdDetails.Columns["saas_guid"].Visible = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // Unlike the event handlers below, Display rethrows, so whoever called it decides
                // how a failure is reported.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Runs on success and failure alike, so an exception raised while loading does not
                // leave the main panel hidden.
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Puts a description-uniqueness check in front of the base save. If Edit is enabled once
        /// the save returns, it rebinds the controls and clears the shared drug-type collection.
        /// </summary>
        protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click()";

            try
            {
                // The row being edited is the currency manager's current row, whatever order the
                // grid shows its rows in.
                DataRow editedRow = ((DataRowView)this.cm.Current).Row;

                // Only rows the grid currently holds are compared, so the set checked depends on
                // the last retrieval, including the Include Inactive choice. ToUpper without
                // arguments uses the current culture.
                foreach (Xceed.Grid.DataRow gridExRow in this.grdDetails.DataRows)
                {
                    // The comparison is case-insensitive, and the row being edited is skipped so a
                    // record can be saved under its own description. For example, when editing
                    // "Opioid" and typing "opioid", the save goes ahead. If another row already
                    // holds "OPIOID", the save is refused.
                    if (gridExRow.Cells["description"].Value.ToString().ToUpper() == this.txtDescription.Text.ToUpper() && ((DataRowView)gridExRow.SourceObject).Row != editedRow)
                    {
                        MessageBox.Show("This Drug Type Description already currently exists. Please enter a unique description and try again.", "Unique Description Required", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning here means base.btnSave_Click is never called for a duplicate,
                        // and none of the steps after the loop run.
                        return;
                    }
                }

                // Reached only when no other grid row matched the typed description.
                base.btnSave_Click(sender, e);

                // The follow-up depends on btnEdit being enabled after the base save returns. That
                // button state is the only outcome of the save that this handler reads.
                if (btnEdit.Enabled == true)
                {
                    base.BindControls();

                    // The collection is cleared first and OnInventoryChanged is called second, so
                    // anything that call reaches finds the collection already empty.
                    MainSDIForm.drugTypeCollection.Clear();
                    MainSDIForm.OnInventoryChanged();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // Errors stop here. Each catch shows the tagged or wrapped exception through
                // Error.Show, and the handler then returns normally.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Re-queries each time Include Inactive is toggled, after the base handler has handled the
        /// change.
        /// </summary>
        protected override void chkViewDeleted_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkViewDeleted_CheckedChanged()";

            try
            {
                base.chkViewDeleted_CheckedChanged(sender, e);
                // The checkbox state is the only retrieval argument. Checking the box calls
                // RetrieveData(new object[] { true }), and clearing it passes false.
                base.RetrieveData(new object[] { chkViewDeleted.Checked });
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // Shown, not rethrown, in the same way as in btnSave_Click.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The enum order fixes each entry's index into columnInfo and nothing else; display and
        /// save order come from columnDisplayIndex and columnSaveIndex. For example, colParentID is
        /// index 1 here but is displayed at 5 and saved at 2.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Value 0, the first slot of columnInfo.
            /// </summary>
            colID,
            colParentID,
            colSiteID,
            colDescription,
            colFrequency,
            colAllowTakeouts,
            colActive,
            colDispenseDrugType,
            colRXDrugType,
            colDrugScreenDrugType,
            colOtherCode,
            colSequenceID,
            colOtherMedicationDrugType,
            colModifiedBy,
            colControlledDrug,
            /// <summary>
            /// The last member, value 15. The gridColumnCount of 16 in InitForm is this count.
            /// </summary>
            colCountsAgainstWaiver
        };
    }
}
