/*
 * Provides the screen where a patient's treatment episodes are listed in a grid and edited one at
 * a time in a details panel with a start date, an end date, a modality and free text. InitForm
 * names the retrieve, save and delete stored procedures and fills a column table that ties each
 * grid column to a database column, a bound detail control and a procedure parameter. After the
 * base set-up it loads the modality list and reads the overlap preference. Display and
 * RefreshScreen load the current patient's rows, and ValidateDetails rejects an entry whose dates
 * overlap another row in the grid before it can be saved.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using System.Drawing;
using Xceed.Grid;
using Xceed.SmartUI.Controls.Menu;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Billing.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using UserPreferenceProperty = Tortara.Framework.Common.Forms.UserPreferenceProperty;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class TreatmentEpisodes : BaseNewEditForm
    {        
        /// <summary>
        /// Stays false until InitForm reads the TREATMENT_EPISODES_OVERLAP user preference;
        /// ValidateDetails reads it to choose between comparing only same-modality rows and
        /// comparing every row.
        /// </summary>
        private bool AllowOverlappingEpisodes = false;
        /// <summary>
        /// Used as the class label whenever a method pushes its frame onto a TortaraException call
        /// stack or wraps another exception.
        /// </summary>
        private string CLASS_NAME = "Treatment Episodes";
        #region	Enumerators
        /// <summary>
        /// Each member's position is its index in the columnInfo array, so the order here must
        /// match the entries built in InitForm, and the eight members must match gridColumnCount.
        /// </summary>
        private enum gridColumns{
            colID,
            colPatientID,
            colStartDate,
            colEndDate,
            colModalityID,
            colModalityDesc,
            colAdditionalInfo,
            colUserID
        }
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Only builds the designer controls; the column table, procedures and combo data are set
        /// up later by InitForm, which Display calls.
        /// </summary>
        public TreatmentEpisodes()
        {
            InitializeComponent();
        }
        #endregion

        #region Form Functions
        /// <summary>
        /// Describes the grid and its data binding to the base form, then loads the combo and the
        /// preference. Display calls it on every showing, so the preference is read again each
        /// time.
        /// </summary>
        protected override void InitForm()
        {
            string MethodName = "InitForm";
            try
            {
                // Hides the grid's group-by row so the episode list cannot be regrouped by the
                // user.
                groupByRow1.Visible = false;
                this.IsPatientAware = true;

                IsDeleteAuditAware = true;
                
                #region Procedure Declarations
                // Insert and update share one save procedure; the id parameter, which is
                // input-output, carries 0 for a new row by default.
                commandObjects.cmdSelectProc="treatment_episodes_retrieve_p";
                commandObjects.cmdInsertProc="treatment_episodes_save_p";
                commandObjects.cmdUpdateProc="treatment_episodes_save_p";
                commandObjects.cmdDeleteProc="treatment_episodes_delete_p";
                #endregion
                #region Grid/Field/Column Info Declaration
                // Must equal the number of gridColumns members, since every entry is addressed by
                // casting an enum member to an array index.
                gridColumnCount = 8;
                columnInfo = new ColumnInfo[gridColumnCount];

                // Hidden primary key with an auto-increment flag; it has no bound control and is
                // filled from the grid row rather than from the details panel.
                columnInfo[(int)gridColumns.colID].columnDBName="id";
                columnInfo[(int)gridColumns.colID].columnPrimaryKey=true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement=true;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex=(int)gridColumns.colID;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colID].columnLabel="ID";
                columnInfo[(int)gridColumns.colID].columnVisible=false;
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                // InputOutput lets the save procedure return a value through @id as well as
                // receive one.
                columnInfo[(int)gridColumns.colID].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
                // Save indexes run from 1 to 7 across the saved columns; the delete index is
                // nonzero only for this column (1) and the user ID column (2).
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex =1;
                columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";

                // Hidden column fed from the base form's patient ID text box, so each saved
                // episode carries the patient currently shown.
                columnInfo[(int)gridColumns.colPatientID].columnDBName="patient_id";
                columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex=0;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colPatientID].columnLabel="Patient ID";
                columnInfo[(int)gridColumns.colPatientID].columnVisible=false;
                columnInfo[(int)gridColumns.colPatientID].bindableControl=this.txtBasePatientID;
                columnInfo[(int)gridColumns.colPatientID].bindableProperty="Text";
                columnInfo[(int)gridColumns.colPatientID].bindableDBParameter="@patient_id";
                columnInfo[(int)gridColumns.colPatientID].parameterDirection=System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientID].parameterSize=4;
                columnInfo[(int)gridColumns.colPatientID].parameterType=System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colPatientID].columnSaveIndex=2;
                columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex=0;

                // Visible as the first grid column; bound through BindableValue so an empty
                // calendar can carry DBNull, which ValidateDetails tests for.
                columnInfo[(int)gridColumns.colStartDate].columnDBName="episode_start_date";
                columnInfo[(int)gridColumns.colStartDate].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colStartDate].columnDisplayIndex=1;
                columnInfo[(int)gridColumns.colStartDate].columnDisplayWidth=0;
                columnInfo[(int)gridColumns.colStartDate].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colStartDate].columnLabel="Episode Start";
                columnInfo[(int)gridColumns.colStartDate].columnVisible=true;
                columnInfo[(int)gridColumns.colStartDate].bindableControl=this.dteStartDate;
                columnInfo[(int)gridColumns.colStartDate].bindableProperty="BindableValue";
                columnInfo[(int)gridColumns.colStartDate].bindableDBParameter="@episode_start_date";
                columnInfo[(int)gridColumns.colStartDate].parameterDirection=System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colStartDate].parameterSize=25;
                columnInfo[(int)gridColumns.colStartDate].parameterType=System.Data.SqlDbType.DateTime;
                columnInfo[(int)gridColumns.colStartDate].columnSaveIndex=3;
                columnInfo[(int)gridColumns.colStartDate].columnDeleteIndex=0;

                // Visible second column; a DBNull end date marks an open-ended episode, which
                // ValidateDetails treats as running on from its start date.
                columnInfo[(int)gridColumns.colEndDate].columnDBName="episode_end_date";
                columnInfo[(int)gridColumns.colEndDate].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colEndDate].columnDisplayIndex=2;
                columnInfo[(int)gridColumns.colEndDate].columnDisplayWidth=0;
                columnInfo[(int)gridColumns.colEndDate].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colEndDate].columnLabel="Episode End";
                columnInfo[(int)gridColumns.colEndDate].columnVisible=true;
                columnInfo[(int)gridColumns.colEndDate].bindableControl=this.dteEndDate;
                columnInfo[(int)gridColumns.colEndDate].bindableProperty="BindableValue";
                columnInfo[(int)gridColumns.colEndDate].bindableDBParameter="@episode_end_date";
                columnInfo[(int)gridColumns.colEndDate].parameterDirection=System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colEndDate].parameterSize=25;
                columnInfo[(int)gridColumns.colEndDate].parameterType=System.Data.SqlDbType.DateTime;
                columnInfo[(int)gridColumns.colEndDate].columnSaveIndex=4;
                columnInfo[(int)gridColumns.colEndDate].columnDeleteIndex=0;

                // Hidden column holding the chosen modality's key through the combo's
                // SelectedValue; ValidateDetails compares this cell with the combo to find rows of
                // the same modality.
                columnInfo[(int)gridColumns.colModalityID].columnDBName="modality_id";
                columnInfo[(int)gridColumns.colModalityID].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colModalityID].columnDisplayIndex=0;
                columnInfo[(int)gridColumns.colModalityID].columnDisplayWidth=0;
                columnInfo[(int)gridColumns.colModalityID].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colModalityID].columnLabel="Modality ID";
                columnInfo[(int)gridColumns.colModalityID].columnVisible=false;
                columnInfo[(int)gridColumns.colModalityID].bindableControl=cboModality;
                columnInfo[(int)gridColumns.colModalityID].bindableProperty="SelectedValue";
                columnInfo[(int)gridColumns.colModalityID].bindableDBParameter="@modality_id";
                columnInfo[(int)gridColumns.colModalityID].parameterDirection=System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModalityID].parameterSize=2;
                columnInfo[(int)gridColumns.colModalityID].parameterType=System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colModalityID].columnSaveIndex=5;
                columnInfo[(int)gridColumns.colModalityID].columnDeleteIndex=0;

                // Bound to the same combo as the ID column but through Text, so the grid shows the
                // modality's description while the ID stays hidden.
                columnInfo[(int)gridColumns.colModalityDesc].columnDBName="modality_desc";
                columnInfo[(int)gridColumns.colModalityDesc].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colModalityDesc].columnDisplayIndex=3;
                columnInfo[(int)gridColumns.colModalityDesc].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colModalityDesc].columnLabel="Modality";
                columnInfo[(int)gridColumns.colModalityDesc].columnVisible=true;
                columnInfo[(int)gridColumns.colModalityDesc].bindableControl=this.cboModality;
                columnInfo[(int)gridColumns.colModalityDesc].bindableProperty="Text";
                // Has no parameter name and a save index of 0, unlike each of the seven saved
                // columns, so the description is only shown and is not passed to the save
                // procedure.
                columnInfo[(int)gridColumns.colModalityDesc].bindableDBParameter=null;
                columnInfo[(int)gridColumns.colModalityDesc].parameterDirection=System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModalityDesc].parameterSize=50;
                columnInfo[(int)gridColumns.colModalityDesc].parameterType=System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colModalityDesc].columnSaveIndex=0;
                columnInfo[(int)gridColumns.colModalityDesc].columnDeleteIndex=0;

                // The last visible column and the only one given a width percent (100), with the
                // multi-line text box as its editor.
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDBName="additional_info";
                columnInfo[(int)gridColumns.colAdditionalInfo].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayIndex=4;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidthPercent=100;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnLabel="Additional Info";
                columnInfo[(int)gridColumns.colAdditionalInfo].columnVisible=true;
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableControl=this.txtAdditionalInfo;
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableProperty="Text";
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableDBParameter="@additional_info";
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterDirection=System.Data.ParameterDirection.Input;
                // Sent as VarChar with a size of 100000.
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterSize=100000;
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterType=System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnSaveIndex=6;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDeleteIndex=0;

                // Hidden column bound to the base form's user ID text box and sent as @user_id on
                // save; its delete index of 2 places it after the id on delete.
                columnInfo[(int)gridColumns.colUserID].columnDBName="modified_by";
                columnInfo[(int)gridColumns.colUserID].columnPrimaryKey=false;
                columnInfo[(int)gridColumns.colUserID].columnDisplayIndex=0;
                columnInfo[(int)gridColumns.colUserID].columnDisplayWidthPercent=0;
                columnInfo[(int)gridColumns.colUserID].columnLabel="User ID";
                columnInfo[(int)gridColumns.colUserID].columnVisible=false;
                columnInfo[(int)gridColumns.colUserID].bindableControl=txtBaseUserID;
                columnInfo[(int)gridColumns.colUserID].bindableProperty="Text";
                columnInfo[(int)gridColumns.colUserID].bindableDBParameter="@user_id";
                columnInfo[(int)gridColumns.colUserID].parameterDirection=System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colUserID].parameterSize=50;
                columnInfo[(int)gridColumns.colUserID].parameterType=System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colUserID].columnSaveIndex=7;
                columnInfo[(int)gridColumns.colUserID].columnDeleteIndex=2;
                columnInfo[(int)gridColumns.colUserID].columnSpecialType=1;
                // Defaults to the logged-in application user's ID, converted to text to match the
                // string default used by the ID column.
                columnInfo[(int)gridColumns.colUserID].columnDefaultValue = ((App) MainSDIForm.appObject).UserID.ToString();
                #endregion
                
                // Runs after the procedure names and the full column table are assigned, so the
                // base set-up sees every entry filled.
                base.InitForm();

                // The modality combo is filled after the base set-up; its values must exist before
                // rows can select a modality through SelectedValue.
                LoadListsAndCombos();
                // Read at every InitForm call, so a changed preference takes effect the next time
                // Display runs.
                AllowOverlappingEpisodes = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(UserPreferenceProperty.TREATMENT_EPISODES_OVERLAP);
            }
            catch(TortaraException netex)
            {
                // TortaraExceptions are rethrown with this frame added to their call stack. Any
                // other exception is wrapped in a new TortaraException.
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Hides the main panel, runs InitForm, loads the current PatientID's rows and builds the
        /// grid. If no rows come back it empties the details panel, then shows the form.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string MethodName = "Display";
            try
            {
                // Kept hidden while the controls are rebuilt and filled; the finally block makes
                // it visible again even when a step throws.
                this.pnlMain.Visible=false;
                // InitForm comes first so the procedure names and column table are in place before
                // RetrieveData and InitGrid are called.
                InitForm();                
                RetrieveData(PatientID);
                InitGrid();
                
                // With no episodes there is no row to bind, so the details are set to empty values
                // instead of the calendars' preset values; DBNull is the same value
                // ValidateDetails treats as missing.
                if(this.grdDetails.DataRows.Count == 0)
                {
                    this.dteStartDate.BindableValue = System.DBNull.Value;
                    this.dteEndDate.BindableValue = System.DBNull.Value;
                    this.cboModality.SelectedIndex = -1;
                    this.txtAdditionalInfo.Text = "";
                }
                
                // Reached only when every step above succeeded; on an exception the form is not
                // shown, but the panel is still made visible.
                base.Show();                
            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, ex);
            }
            finally
            {
                this.pnlMain.Visible=true;
            }
        } // end Display()
        #endregion

        /// <summary>
        /// Runs the same steps as the object-array overload; only its call-stack label,
        /// "Display()", differs.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string MethodName = "Display()";
            try
            {
                this.pnlMain.Visible=false;
                InitForm();                
                RetrieveData(PatientID);
                InitGrid();
                
                if(this.grdDetails.DataRows.Count == 0)
                {
                    this.dteStartDate.BindableValue = System.DBNull.Value;
                    this.dteEndDate.BindableValue = System.DBNull.Value;
                    this.cboModality.SelectedIndex = -1;
                    this.txtAdditionalInfo.Text = "";
                }
                
                base.Show();                
            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, ex);
            }
            finally
            {
                this.pnlMain.Visible=true;
            }
        }

        #region	Data Management
        /// <summary>
        /// Fills the modality combo from the database through the shared combo helper on the main
        /// form's server connection.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string MethodName = "LoadListsAndCombos()";
            try
            {
				// The id column of modality_types_t supplies the values read through SelectedValue
				// and the description column supplies the text read through Text; both are bound
				// by the column table.
				CommonMethods.FillBoundCombo(MainSDIForm.Server,"id","description","modality_types_t",this.cboModality,null, false, true, "description");
            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, ex);
            }
        } // end LoadListsAndCombos()

        /// <summary>
        /// Returns false on missing fields, a reversed date range or an overlap with another grid
        /// row, showing a message box in each case. The required-field and overlap failures also
        /// set requiredFieldIsNull to true; a pass clears it.
        /// </summary>
        protected override bool ValidateDetails()
        {
            string MethodName = "ValidateDetails()";
            try
            {
                bool valid = true;
                // Becomes true only on the path that returns right after the required-field
                // message box.
                bool displayedRequiredBox = false;
                string displayString = "";
                
                #region	Required Fields                
                // An index below 1 counts as no modality, so both no selection (-1) and the first
                // list entry (index 0) fail this check.
                if(this.cboModality.SelectedIndex < 1)
                {
                    this.cboModality.Required = true;
                    this.cboModality.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                    valid = false;
                }
                
                // Only the start date is required; an empty end date is allowed and is treated
                // below as an open-ended episode.
                if(this.dteStartDate.BindableValue == System.DBNull.Value)
                {
                    this.dteStartDate.Required = true;
                    this.dteStartDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                    valid = false;
                }
                
                // Both missing fields are marked in red before the single message is shown, and
                // the method returns before any date checks run, since those need a start date and
                // a modality.
                if(!valid)
                {
                    displayedRequiredBox = true;
                    MessageBox.Show("There are one or more fields that are required.","Invalid Validation",MessageBoxButtons.OK);

                    this.requiredFieldIsNull = true;
                    return valid;
                }
                #endregion

                #region	Validate Date Range
                // Walks the grid from the last row to the first and stops at the first row that
                // makes the entry invalid, leaving displayString holding the message for the
                // branch that last ran.
                for(int rowPos = this.grdDetails.DataRows.Count -1; rowPos > -1; rowPos--)
                {
                    if(rowPos != this.cm.Position)//we should not check against the record we might be editing (because it overlaps with itself!)
                    {                        
                        // Applies only to a stored row of the same modality that has an end date;
                        // for such rows the preference branches below work out the same test
                        // again.
                        if(System.Convert.ToInt32(this.cboModality.SelectedValue) == System.Convert.ToInt32(this.grdDetails.DataRows[rowPos].Cells["modality_id"].Value) && this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value != System.DBNull.Value)
                        {
                            //check user input - make sure it does not overlap an already existing episode of the same modality
                            if(this.dteEndDate.BindableValue != System.DBNull.Value)
                                valid = IsValidTimeSpan(System.Convert.ToDateTime(this.dteStartDate.BindableValue), System.Convert.ToDateTime(this.dteEndDate.BindableValue),(DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value,(DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value);
                            else
                            {
                                //where the end date is null in the new record, make sure the start date does not come between the start and end dates of the old record!
                                if(((DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value <= System.Convert.ToDateTime(this.dteStartDate.BindableValue)) && (System.Convert.ToDateTime(this.dteStartDate.BindableValue) <= (DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value))
                                    valid = false;
                            }
                        }
                        // With the preference set, a stored row with a different modality never
                        // blocks the entry, so episodes of different modalities may overlap.
                        if(AllowOverlappingEpisodes)
                        {
                            if(System.Convert.ToInt32(this.cboModality.SelectedValue) != System.Convert.ToInt32(this.grdDetails.DataRows[rowPos].Cells["modality_id"].Value))
                            {
                                // Resets valid for a row of another modality, because rows are
                                // checked one at a time and the loop stops as soon as a row leaves
                                // valid false.
                                valid = true;
                            }
                            else if(this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value != System.DBNull.Value)
                            {
                                // Both ranges are closed, so IsValidTimeSpan decides; an
                                // open-ended new entry is tested only by whether its start date
                                // falls within the stored range.
                                if(this.dteEndDate.BindableValue != System.DBNull.Value)
                                    valid = IsValidTimeSpan(System.Convert.ToDateTime(this.dteStartDate.BindableValue), System.Convert.ToDateTime(this.dteEndDate.BindableValue),(DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value,(DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value);
                                else
                                {
                                    //where the end date is null in the new record, make sure the start date does not come between the start and end dates of the old record!
                                    if(((DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value <= System.Convert.ToDateTime(this.dteStartDate.BindableValue)) && (System.Convert.ToDateTime(this.dteStartDate.BindableValue) <= (DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value))
                                        valid = false;
                                }
                            }
                            else
                            {
                                // The stored row is open-ended from its start date. If the new
                                // entry is open-ended too, both run on and it is rejected.
                                // Otherwise it passes only if it ends before the stored start:
                                // stored from 1 Mar, new 1 Feb to 28 Feb passes, while new 1 Feb
                                // to 1 Mar fails.
                                if(this.dteEndDate.BindableValue == System.DBNull.Value)
                                {
                                    //if both are null, then neither one will overlap - we cannot do a date comparision on a null date
                                    valid = false;
                                }
                                else if(System.Convert.ToDateTime(this.dteEndDate.BindableValue) >= (DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value)
                                    valid = false;
                            }
                            // Set for every compared row; shown only if the loop ends with valid
                            // false.
                            displayString = "This patient already has a treatment episode for this modality that overlaps another time period.  Please select another time period or modality and try again!";
                        }
                        else
                        {
                            // Without the preference, every stored row is compared regardless of
                            // modality, and an open-ended stored row is compared by its start date.
                            if(this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value == System.DBNull.Value)
                            {
                                // Same open-ended rule as the preference branch, applied to stored
                                // rows of any modality: an open new entry, or one ending on or
                                // after the stored start, is rejected.
                                if(this.dteEndDate.BindableValue == System.DBNull.Value || System.Convert.ToDateTime(this.dteEndDate.BindableValue) >= (DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value)
                                    valid = false;
                            }
                            else if(this.dteEndDate.BindableValue != System.DBNull.Value)
                                valid = IsValidTimeSpan(System.Convert.ToDateTime(this.dteStartDate.BindableValue), System.Convert.ToDateTime(this.dteEndDate.BindableValue),(DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value,(DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value);
                            else
                            {
                                //where the end date is null in the new record, make sure the start date does not come between the start and end dates of the old record!
                                if(((DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_start_date"].Value <= System.Convert.ToDateTime(this.dteStartDate.BindableValue)) && (System.Convert.ToDateTime(this.dteStartDate.BindableValue) <= (DateTime)this.grdDetails.DataRows[rowPos].Cells["episode_end_date"].Value))
                                    valid = false;
                            }
                            // Unlike the same-modality message, this one asks only for another
                            // time period, since any modality would still conflict.
                            displayString = "This patient already has a treatment episode that overlaps another time period.  Please select another time period and try again!";
                        }
                        // Stops at the first conflict so a later row cannot set valid back to true
                        // and hide it.
                        if(!valid)
                        {
                            //a previously existing time span overlaps! We have to bail
                            break;
                        }
                    }
                }
                #endregion

                // check to make sure the two dates aren't turned around
                if(this.dteEndDate.BindableValue != System.DBNull.Value)
                {
                    // Runs even after an overlap was found, and returns before the overlap
                    // message, so a reversed range is reported instead. With an empty end date
                    // there is nothing to compare.
                    if(this.dteStartDate.Value > this.dteEndDate.Value)
                    {
                        if(!displayedRequiredBox)
                            MessageBox.Show("The treatment episode START date must not be greater than the END date.","Invalid Time Span",MessageBoxButtons.OK);
                        return false;
                    }
                }

                // Reached only when the dates are in order; the outcome of the overlap loop now
                // decides the result.
                if(valid)
                {
                    this.requiredFieldIsNull = false;
                    return true;
                }
                else
                {
                    // displayString holds the message of whichever branch handled the row that
                    // failed.
                    if(!valid)
                        MessageBox.Show(displayString,"Treatment Overlap",System.Windows.Forms.MessageBoxButtons.OK);
                    this.requiredFieldIsNull = true;
                    return false;
                }
            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Treats two closed ranges as overlapping when they share any day, including a shared
        /// boundary. With a stored range of 10 to 20 Jan: 15 to 25 Jan fails because its start
        /// falls inside; 1 to 30 Jan fails because it covers the whole range; 21 to 25 Jan passes.
        /// </summary>
        private bool IsValidTimeSpan(DateTime newStart, DateTime newEnd, DateTime oldStart, DateTime oldEnd)
        {
            string MethodName = "IsValidTimeSpan";
            try
            {                
                bool valid=true;

                // Inclusive on both ends, so a new start equal to either stored boundary already
                // fails here, which includes a new range lying wholly inside the stored one.
                if((oldStart <= newStart) && (newStart <= oldEnd))
                    valid = false;
                if((oldStart <= newEnd) && (newEnd <= oldEnd))
                    valid = false;
                // Catches a new range that starts on or before the stored start and ends on or
                // after the stored end, where neither new date falls inside the stored range.
                if((newStart <= oldStart) && (newEnd >= oldEnd))
                    valid = false;
                // Touching ranges, where one ends on the day the other starts, also count as
                // overlapping.
                if(newStart == oldEnd)
                    valid = false;
                if(newEnd == oldStart)
                    valid = false;

                return valid;
            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Reloads only when the base form flags that the patient needs refreshing, then empties
        /// the details panel if the grid has no rows.
        /// </summary>
        public override void RefreshScreen()
        {
            string MethodName = "RefreshScreen()";
            try
            {
                if(NeedsPatientRefresh)
                {
                    // A current patient ID of 0 or below skips the reload, though the base refresh
                    // still runs.
                    if(MainSDIForm.CurrentPatientID > 0)
                    {
                        // Rows are loaded for the main form's current patient before PatientID is
                        // updated to match it.
                        RetrieveData(MainSDIForm.CurrentPatientID);
                        this.PatientID = MainSDIForm.CurrentPatientID;
                    }

                    base.RefreshScreen();
                }

                // Checked whether or not a reload happened, so an empty grid never leaves stale
                // values in the details panel.
                if(this.grdDetails.DataRows.Count == 0)
                {
                    ClearDetails();
                }

            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, ex);
            }
        } // end RefreshScreen()
        #endregion
        #region	Display Changes
        /// <summary>
        /// Empties all four detail controls; RefreshScreen calls it when the grid has no rows.
        /// </summary>
        private void ClearDetails()
        {
            string MethodName = "ClearDetails()";
            try
            {
                // Assigns null here, while Display and ValidateDetails work with DBNull.Value as
                // the empty date.
                this.dteStartDate.BindableValue = null;
                this.dteEndDate.BindableValue = null;
                this.cboModality.SelectedIndex = -1;
                this.txtAdditionalInfo.Text = "";
            }
            catch(TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, MethodName);
                throw netex;
            }
            catch(SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, MethodName, ex);
            }
        } // end ClearDetails()
        #endregion
    }
}
