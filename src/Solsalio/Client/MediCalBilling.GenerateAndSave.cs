/*
 * Runs the billing screen's two workflows: viewing saved records, and generating a new temp set
 * from the chosen program, provider, service code, year and month. Button handlers check the
 * criteria with ValidateCriteria, call stored procedures through RemoteDataAccessServiceWrapper,
 * and then rebuild the grid and detail controls with RetrieveData or RetrieveTempRecords followed
 * by BindGrid and BindControls. The shared currentMode field records which workflow and edit state
 * is active, and btnSaveAll_Click branches on it to pick the save path. The isLoading flag is
 * raised around bulk clearing so that ChangeGridRow skips its work. Event handlers show errors
 * with Error.Show, while helpers wrap them in TortaraException and rethrow them to their caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Globalization;
using Xceed.Grid;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.Common;

namespace Solsalio.Client
{
    public partial class MediCalBilling : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Displays the existing temp records returned from the datatbase that have been genereated previously.
        /// </summary>
        private void btnViewExisting_Click(object sender, EventArgs e)
        {
            // METHOD_NAME is recorded with CLASS_NAME, either pushed onto an existing
            // TortaraException's call stack or passed into a new wrapping TortaraException, so the
            // error that is shown carries the method where it arose.
            const string METHOD_NAME = "btnViewExisting_Click";
            try
            {
                this.isViewingOrGenerating = true;

                // validte criteria without the day and uupdown controls dates
                if (this.ValidateCriteria())
                {
                    // Viewed records are saved ones, so the mode drops to noneMode, and
                    // btnEdit_Click then maps an edit to editMode instead of editTempMode.
                    this.currentMode = mode.noneMode;

                    this.Cursor = Cursors.WaitCursor;

                    // RetrieveData must refill dsMain before BindGrid and BindControls run,
                    // because those two read from it, and the row count checked below also comes
                    // from dsMain.
                    this.RetrieveData();
                    this.BindGrid();
                    this.BindControls();

                    this.btnClear.Enabled = true;
                    this.btnDeleteAll.Enabled = true;
                    this.btnDeleteItem.Enabled = true;
                    this.btnEdit.Enabled = true;
                    this.btnAdd.Enabled = true;
                    // If saved rows came back, the criteria group is locked so the criteria cannot
                    // drift from what is on screen. With zero rows it stays unlocked so the user
                    // can try other criteria, for example another month.
                    if (this.dsMain.Tables[0].Rows.Count > 0)
                    {
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.gbBillingCriteria, true);
                    }
                    else
                    {
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.gbBillingCriteria, false);
                    }

                    // The totals are recalculated only after a successful validation and reload.
                    // When the criteria fail validation, the totals keep their previous values.
                    this.calcTotalDollarsClaimed();
                    this.calcTotalUnitsService();
                }

                this.isViewingOrGenerating = false;
                // SetSecurity runs on both the valid and the invalid criteria paths, after the
                // flag has been lowered.
                SetSecurity();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // The cursor is restored here on every path, including failed validation and a
                // caught exception.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the details panel into edit only when a grid row is selected. The handler unlocks
        /// the details, disables the grid and every other action button so that only Save All and
        /// the relabeled Cancel stay usable, and then loads the current row's patient.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnEdit_Click";

            try
            {
                if (this.grdMain.SelectedRows.Count > 0)
                {
                    // Only noneMode and tempMode are remapped, to editMode and editTempMode, which
                    // btnSaveAll_Click later uses to choose between updateMasterRecords and
                    // updateTempRecords. Any other mode, such as addMode, is left unchanged
                    // because there is no default case.
                    switch (this.currentMode)
                    {
                        case mode.noneMode:
                            this.currentMode = mode.editMode;
                            break;
                        case mode.tempMode:
                            this.currentMode = mode.editTempMode;
                            break;
                    }
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, false);
                    this.btnSaveAll.Enabled = true;
                    // The ampersand makes C the keyboard mnemonic of the relabeled button.
                    this.btnClose.Text = "&Cancel";
                    // Disabling the grid stops the current row from changing mid-edit, which would
                    // otherwise fire ChangeGridRow and rebind the details over the user's changes.
                    this.grdMain.Enabled = false;
                    this.btnAdd.Enabled = false;
                    this.btnEdit.Enabled = false;
                    this.btnDeleteAll.Enabled = false;
                    this.btnDeleteItem.Enabled = false;
                    this.btnClear.Enabled = false;
                    this.btnViewExisting.Enabled = false;
                    this.btnGenerate.Enabled = false;
                    // The patient ID is read from CurrentRow, not from SelectedRows. GetPatient
                    // runs through Task.Run and is blocked on with .Result, so the form waits for
                    // the service. The result goes into currentPatientInfo, whose PatientID
                    // SaveTempRecords sends to the database.
                    var currentPatientID = Convert.ToInt32(this.grdMain.CurrentRow.Cells["patient_id"].Value);
                    currentPatientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, currentPatientID)).Result;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
		/// Clears all controls
        /// </summary>
        private void clearFields()
        {
            const string METHOD_NAME = "clearFields";

            try
            {
                // The field resets happen between raising and lowering isViewingOrGenerating, the
                // same bracketing that btnViewExisting_Click uses around its bulk control updates.
                this.isViewingOrGenerating = true;

                this.txtClaimId.Text = "";
                this.txtPatientId.Text = "";
                // Both day pickers go back to 1 and the units picker to 0. NumericUpDown throws if
                // Value is outside Minimum to Maximum, so these values must stay inside each
                // picker's range, or the reset fails and is rethrown wrapped.
                this.updDaysService1.Value = 1;
                this.updDaysService2.Value = 1;
                this.txtCounselorId.Text = "";
                // These combos are cleared through SelectedValue = -1, while gender and race use
                // SelectedIndex = -1. For discharge, SaveTempRecords treats a -1 or null value as
                // no reason and sends 0.
                this.cboDiagnosticCode.SelectedValue = -1;
                this.updUnitsService.Value = 0;
                this.txtDollarsClaimed.Text = "";
                this.cboDischarge.SelectedValue = -1;
                this.cboServiceFunction.SelectedValue = -1;
                this.txtGoodCause.Text = "";
                this.txtDuplicate.Text = "";

                this.cboGender.SelectedIndex = -1;
                this.cboRace.SelectedIndex = -1;
                this.txtCID.Text = "";

                this.isViewingOrGenerating = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns one more than the highest claim_id in the grid and also writes it into
        /// txtClaimId. For example, rows with claim IDs 3, 7 and 5 give 8, and an empty grid gives
        /// 1. A null cell converts to 0 and so never raises the maximum, while a DBNull cell throws
        /// and is rethrown as a TortaraException.
        /// </summary>
        private int getNewClaimId()
        {
            const string METHOD_NAME = "getNewClaimId";

            try
            {
                int newClaimId = 0;
                foreach (DataRow row in this.grdMain.DataRows)
                {
                    if (Convert.ToInt32(row.Cells["claim_id"].Value) > newClaimId)
                    {
                        newClaimId = Convert.ToInt32(row.Cells["claim_id"].Value);
                    }
                }

                // The increment happens after the whole scan, which is why the scan starts from 0
                // and an empty grid yields 1.
                ++newClaimId;

                this.txtClaimId.Text = newClaimId.ToString();
                return newClaimId;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// Changes the patient information according to the current row changes.      
        private void grdMain_CurrentRowChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "grdMain_CurrentRowChanged";

            try
            {
                // Row-change work lives in ChangeGridRow, which rethrows. This handler is where
                // those errors get shown, so none escape the grid event.
                this.ChangeGridRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Syncs currentRow, currentPosition and currentRowNumber with the grid's current row,
        /// loads that row's patient into currentPatientInfo, and rebinds the detail controls.
        /// Nothing happens while isLoading is true, which btnClear_Click sets while it empties
        /// dsMain and the criteria.
        /// </summary>
        private void ChangeGridRow()
        {
            const string METHOD_NAME = "ChangeGridRow";

            try
            {
                if (!this.isLoading)
                {
                    // A row must both exist and be selected. Otherwise the position fields fall
                    // back to 0 and currentRow to null, and BindControls still runs so the details
                    // reflect the empty state.
                    if (this.grdMain.DataRows.Count > 0 && this.grdMain.SelectedRows.Count > 0)
                    {
                        // The cast assumes the current row is a data row, such as a group or
                        // header row. If it is not, the cast throws and the error is rethrown as a
                        // TortaraException. currentPosition and currentRowNumber end up with the
                        // same index.
                        this.currentPosition = this.grdMain.DataRows.IndexOf((DataRow)this.grdMain.CurrentRow);
                        this.currentRow = (DataRow)this.grdMain.CurrentRow;
                        this.currentRowNumber = this.currentPosition;


                        // Every row change makes a blocking patient lookup, so moving through the
                        // grid waits on the service each time.
                        var currentPatientID = Convert.ToInt32(this.grdMain.CurrentRow.Cells["patient_id"].Value); 
                        currentPatientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, currentPatientID)).Result;
                    }
                    else
                    {
                        this.currentPosition = 0;
                        this.currentRowNumber = 0;
                        this.currentRow = null;
                    }

                    // BindControls runs in both branches, so the details refresh both when a row
                    // becomes current and when the grid empties.
                    this.BindControls();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Generates new temp billing records.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnGenerate_Click";

            try
            {
                if (this.ValidateCriteria())
                {
                    this.Cursor = Cursors.WaitCursor;
                    // tempMode is set before generation so that a later Edit maps to editTempMode
                    // and Save All takes the SaveTempRecordsToTable path. The criteria are locked
                    // so they stay those that produced the temp rows.
                    this.currentMode = mode.tempMode;
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.gbBillingCriteria, true);
                    this.GenerateNew();
                    // Save All is enabled only when generation produced at least one grid row,
                    // since with zero rows there is nothing to move to history.
                    if (this.grdMain.DataRows.Count > 0)
                    {
                        this.btnSaveAll.Enabled = true;
                    }
                    else
                    {
                        this.btnSaveAll.Enabled = false;
                    }

                    // These buttons are enabled whatever the row count, so Add remains available
                    // even after an empty generation.
                    this.btnClear.Enabled = true;
                    this.btnDeleteAll.Enabled = true;
                    this.btnDeleteItem.Enabled = true;
                    this.btnAdd.Enabled = true;
                    this.btnEdit.Enabled = true;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Generate new billings
        /// </summary>
        private void GenerateNew()
        {
            const string METHOD_NAME = "GenerateNew";

            try
            {
                // Arguments go in the order the procedure expects: program, provider, service
                // code, year, month, user ID and machine name. The returned result is disposed by
                // the using block without being read, and the generated rows are then fetched by
                // RetrieveTempRecords. ValidateCriteria checks only that the year text is
                // non-empty, so non-numeric text makes Convert.ToInt32 throw here, and the error
                // is wrapped.
                using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                               "billing_generate_temp_records_p", false,
                               new object[] { this.cboBillingProgram.SelectedValue,
                                              this.cboBillingProvider.SelectedValue,
                                              this.cboServiceCode.SelectedValue,
                                              Convert.ToInt32(this.ntxtYearService.Text),
                                              this.cboMonthsService.SelectedValue,
                                              ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
                                              ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName
                                            })
                             ).Result)
                {
                }
       
                // The read-back is keyed by the same user ID and machine name that were passed to
                // the generate call.
                this.RetrieveTempRecords();
              
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Retrieves temp records that are generated for the user.
        /// </summary>
        private void RetrieveTempRecords()
        {
            const string METHOD_NAME = "RetrieveTempRecords";

            try
            {  
                // dsMain is replaced by the procedure's result before the table count is checked.
                // If that result has no tables, dsMain is still replaced but the grid is not
                // rebound.
                this.dsMain = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("billing_retrieve_temp_billing_history_p", false,
                                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
                                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName)).Result;                

                // The selection is cleared before the grid is rebuilt, so no row from the old data
                // stays selected.
                this.grdMain.SelectedRows.Clear();

                if (this.dsMain.Tables.Count > 0)
                {
                    // The grid is cleared and InitGrid rerun before BindGrid, so binding starts
                    // from a freshly set-up grid rather than from the previous one.
                    this.grdMain.Clear();
                    this.InitGrid();

                    this.BindGrid();
                    this.BindControls();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// Validates all entries created by the user
        private bool ValidateCriteria()
        {
            const string METHOD_NAME = "ValidateCriteria";

            try
            {
                // Returns false when any of the four criteria combos has no selection (index -1)
                // or the year text is empty. Otherwise it returns true without checking that the
                // year is numeric. For example, with all combos chosen but an empty year, it
                // returns false and the calling handlers simply do nothing, showing no message.
                if (Convert.ToInt32(this.cboBillingProgram.SelectedIndex) < 0 ||
                                      Convert.ToInt32(this.cboBillingProvider.SelectedIndex) < 0 ||
                                      Convert.ToInt32(this.cboMonthsService.SelectedIndex) < 0 ||
                                      Convert.ToInt32(this.cboServiceCode.SelectedIndex) < 0 ||
                                      this.ntxtYearService.Text == "")
                {                    
                    return false;
                }
                else
                {                    
                    return true;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);               
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            const string METHOD_NAME = "btnSave_Click";

            try {
                switch (this.currentMode) {
                   
                }
            }
            catch (TortaraException ex) {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// Save all edits and adds.
        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSaveAll_Click";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The current row's id is captured before saving so the same record can be
                // reselected after the grid reloads. This line needs a current row, and an error
                // here is shown through Error.Show.
                int currentID = Convert.ToInt32(this.grdMain.CurrentRow.Cells["id"].Value);

                // The save runs only when ValidateDetails returns false. A true result leads to
                // the required-field message instead.
                if (this.ValidateDetails() == false)
                {
                    switch (this.currentMode)
                    {                       
                        // An add of a saved record writes through updateMasterRecords(true), then
                        // empties the table and the fields, reloads the saved data, rebinds,
                        // leaves add mode, and disables Save All.
                        case mode.addMode:
                            this.updateMasterRecords(true);
                            this.dsMain.Tables[0].Clear();
                            this.clearFields();
                            this.RetrieveData();
                            this.BindGrid();
                            this.BindControls();
                            cancelOrCompleatAdd(false);
                            this.btnSaveAll.Enabled = false;
                            break;
                        // An edit of a saved record updates it with updateMasterRecords(false) and
                        // leaves edit mode without reloading the grid.
                        case mode.editMode:
                            this.updateMasterRecords(false);
                            this.cancelOrCompleatEdit(false);
                            break;
                        // An added temp record is inserted by SaveTempRecords, and then the temp
                        // rows are read back with RetrieveTempRecords, which also rebinds the
                        // grid.
                        case mode.addTempMode:
                            this.SaveTempRecords();
                            this.dsMain.Tables[0].Clear();
                            this.clearFields();
                            this.RetrieveTempRecords();
                            this.cancelOrCompleatAdd(false);
                            break;
                        case mode.editTempMode:
                            this.updateTempRecords();
                            // The selection is cleared before the table is emptied and the temp
                            // rows are reloaded, so the reselection loop below starts with nothing
                            // selected.
                            this.grdMain.SelectedRows.Clear();
                            this.dsMain.Tables[0].Clear();
                            this.clearFields();
                            this.RetrieveTempRecords();
                            this.cancelOrCompleatEdit(false);
                            break;
                        case mode.tempMode:
                            // Moves all of this user's temp rows into history and drops to
                            // noneMode, so a later Save All falls into the empty noneMode case
                            // until new records are generated.
                            this.SaveTempRecordsToTable();
                            this.btnSaveAll.Enabled = false;
                            this.currentMode = mode.noneMode;
                            break;
                        case mode.noneMode:
                            break;
                    }

                    // Reselects the record whose id was captured before the save. For example, if
                    // id 42 is still in the reloaded grid, it becomes both selected and current.
                    // If the id is gone, the selection stays as the reload left it.
                    foreach (DataRow row in this.grdMain.DataRows)
                    {
                        if (Convert.ToInt32(row.Cells["id"].Value) == currentID)
                        {
                            this.grdMain.SelectedRows.Clear();
                            this.grdMain.SelectedRows.Add(row);
                            this.grdMain.CurrentRow = row;
                            break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("A required field is missing, please enter the field and save again", "Required Fields");
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void EditRecord()
        {

        }

        /// Saves all temp records to billing history table.
        private void SaveTempRecordsToTable()
        {
            const string METHOD_NAME = "SaveTempRecords";

            try
            {
                // The output parameter values are discarded. The user ID and machine name tell the
                // procedure which temp rows to move.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                                "billing_save_temp_records_to_table_p", 
                                new object[] { ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
                                               ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName })
                            ).Result;
                
                // Save All is also disabled by the tempMode branch in btnSaveAll_Click, so it ends
                // up disabled whichever caller runs this.
                this.btnSaveAll.Enabled = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// Save all temp records.
        private void SaveTempRecords()
        {
            const string METHOD_NAME = "SaveTempRecords";    

            try
            {
                // A null or -1 discharge selection, meaning no choice, is sent as 0.
                int dischargeReason = 0;
                if (this.cboDischarge.SelectedValue != null && Convert.ToInt32(this.cboDischarge.SelectedValue) != -1)
                {
                    dischargeReason = Convert.ToInt32(this.cboDischarge.SelectedValue);
                }

                double dollarsClaimed = 0;
                if (this.txtDollarsClaimed.Text.Length > 0)
                {
                    //Remove the currency symbol
                    dollarsClaimed = Convert.ToDouble(this.txtDollarsClaimed.Text.Trim(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray()));
                }
                
                // Values must stay in the procedure's parameter order. The claim ID text must be
                // an integer, as getNewClaimId writes it, and the patient comes from
                // currentPatientInfo, which was loaded for the last current grid row, not from
                // txtPatientId. Gender or race with no selection has a null SelectedValue, which
                // Convert.ToInt32 turns into 0.
                _ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                               "billing_insert_billing_record_p",
                               new object[] { ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
                                      ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName,
                                      Convert.ToInt32(this.cboBillingProvider.SelectedValue),
                                      Convert.ToInt32(this.cboBillingProgram.SelectedValue),
                                      Convert.ToInt32(this.cboServiceFunction.SelectedValue),
                                      Convert.ToInt32(this.ntxtYearService.Text),
                                      Convert.ToInt32(this.cboMonthsService.SelectedValue),
                                      Convert.ToInt32(this.txtClaimId.Text),
                                      currentPatientInfo.PatientID,
                                      Convert.ToInt32(updDaysService1.Value),
                                      Convert.ToInt32(updDaysService2.Value),
                                      dischargeReason,
                                      Convert.ToInt32(updUnitsService.Value),
                                      dollarsClaimed,
                                      this.txtGoodCause.Text,
                                      this.txtDuplicate.Text,
                                      this.txtCounselorId.Text,
                                      Convert.ToInt32(this.cboDiagnosticCode.SelectedValue),
                                      0,
                                      true,
                                      0,
                                      0,
                                      "",
                                      Convert.ToInt32(this.cboGender.SelectedValue),
                                      Convert.ToInt32(this.cboRace.SelectedValue),
                                      this.txtCID.Text
                                  }
                               )
                            ).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Validates all entries on the form.
        /// </summary>        
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";

            try
            {
                // The labels are restored first so the marking pass starts from uncolored labels.
                // ResetLabel's result is returned unchanged, and btnSaveAll_Click saves only when
                // that result is false.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlMain, Color.Empty);

                // Checks for "" values in all textbox entrie entries
                return Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.pnlMain, Color.Firebrick);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        
        private void btnClear_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClear_Click";

            try
            {
                //Clear the datatable for the grid.
                this.isLoading = true;
                // isLoading is raised before dsMain is cleared, so any grid row change that the
                // clearing triggers reaches ChangeGridRow and returns at once without rebinding.
                this.dsMain.Clear();

                //Clear the criteria
                this.cboServiceCode.SelectedValue = -1;
                this.cboMonthsService.SelectedValue = -1;
                this.cboBillingProgram.SelectedValue = -1;
                this.cboBillingProvider.SelectedValue = -1;
                this.ntxtYearService.Text = "";
                this.setLastMonthsDate();
                // Unlocking the criteria undoes the lock set by Generate and by View Existing when
                // that found rows.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.gbBillingCriteria, false);

                // Clear the detail controls
                this.txtClaimId.Text = "";
                this.txtPatientId.Text = "";
                this.updDaysService1.Value = 1;
                this.updDaysService2.Value = 1;
                this.txtCounselorId.Text = "";
                // Here the detail combos are cleared through SelectedIndex, whereas clearFields
                // clears most of them through SelectedValue = -1.
                this.cboDiagnosticCode.SelectedIndex = -1;
                this.updUnitsService.Value = 0;
                this.txtDollarsClaimed.Text = "";
                this.cboDischarge.SelectedIndex = -1;
                this.cboServiceFunction.SelectedIndex = -1;
                this.txtGoodCause.Text = "";
                this.txtDuplicate.Text = "";
                this.txtCID.Text = "";
                this.cboGender.SelectedIndex = -1;
                this.cboRace.SelectedIndex = -1;

                this.lblTotalDollarsVal.Text = "";
                this.lblTotalUnitsVal.Text = "";

                resetLabelColor();

                // Generate is disabled together with Add and Edit, so a new generation needs the
                // button enabled again elsewhere after the criteria are re-entered.
                this.btnAdd.Enabled = false;
                this.btnEdit.Enabled = false;
                this.btnGenerate.Enabled = false;
                this.currentMode = mode.noneMode;

                this.btnSaveAll.Enabled = false;
                // isLoading is lowered only after all the controls are reset, and currentRowNumber
                // is set back to 0 to match the emptied grid.
                this.isLoading = false;
                this.currentRowNumber = 0;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}
