/*
 * Saves, validates and deletes health screening tests for the current patient through a remote
 * data service. SaveData turns the vital-sign text boxes into numbers and then takes one of three
 * paths chosen by mode and miTestId. Two paths first send the pending added, modified and deleted
 * rows of dsOtherResults, in that order, before saving the main test. The path for miTestId -1
 * saves the main test first and then inserts each grdOtherResults row under the returned id.
 * Results come back as output parameters read by position: a negative value rolls back pending
 * dataset changes, while success accepts them and calls Reset and InitGrid. DeleteRow asks the
 * user to confirm, then calls DeleteData for the selected grdDetails row.
 */
using System;
using System.Data;
using System.Drawing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Solsalio.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Xceed.Grid;
using Janus.Windows.CalendarCombo;
using Xceed.Grid.Rendering;
using Xceed.Grid.Interactivity;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Forms;
using Solsalio.Common.Forms;
using Xceed.Grid.Export;
using Tortara.Framework.WebAPI.Core.Shared;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class HealthScreen : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region "Private methods"
        /// <summary>
        /// saveMode picks the path, and picurrentrow is read only in edit mode, as the grdDetails
        /// row holding the test id. Any other saveMode value, such as noneMode, saves nothing, yet
        /// still reaches the reset of miTestId to 0 at the end.
        /// </summary>
        private void SaveData(HealthScreen.modes saveMode, int picurrentrow) {

            string METHOD_NAME = "SaveData";
            // Starts at 0 and is passed in the test id argument position of the new-mode save
            // calls; after each call it is replaced by the output value at index 10.
            int piTestId = 0;
            int piBPMax = 0;
            int piBPMin = 0;
            int piBPM = 0;
            int piRPM = 0;
            int piO2Level = 0;
            // new decimal() is 0m, so an empty temperature box saves as zero, just like the
            // integer fields.
            decimal piBodyTemperature = new decimal();
            int piHeight = 0;
            int piWeight = 0;
            try {
                // An empty text box saves as 0. Any other text that is not a whole number makes
                // Convert throw, and that exception is rethrown below as a TortaraException.
                if (txtPulseRate.Text != "") {
                    piBPM = Convert.ToInt32(txtPulseRate.Text);
                }
                if (txtRespiratory.Text != "") {
                    piRPM = Convert.ToInt32(txtRespiratory.Text);
                }
                if (txtO2Level.Text != "") {
                    piO2Level = Convert.ToInt32(txtO2Level.Text);
                }
                if (txtBodyTemperature.Text != "") {
                    piBodyTemperature = Convert.ToDecimal(txtBodyTemperature.Text);
                }
                if (txtBPMax.Text != "") {
                    piBPMax = Convert.ToInt32(txtBPMax.Text);
                }
                if (txtBPMin.Text != "") {
                    piBPMin = Convert.ToInt32(txtBPMin.Text);
                }
                // Height is kept as total inches: feet times 12, plus inches. For example, 5 ft
                // and 7 in gives 5 * 12 + 7 = 67. With only the inches box filled, the height is
                // just that value, and with only feet filled, 5 gives 60.
                if (txtHeightFt.Text != "") {
                    piHeight = Convert.ToInt32(txtHeightFt.Text) * 12;
                }
                if (txtHeightIn.Text != "") {
                    piHeight += Convert.ToInt32(txtHeightIn.Text);
                }
                if (txtWeight.Text != "") {
                    piWeight = Convert.ToInt32(txtWeight.Text);
                }
                // A new test whose miTestId is anything but -1 syncs the other-results dataset
                // first and then saves the main row. The -1 case below uses the opposite order.
                if ((saveMode == HealthScreen.modes.newMode) && (miTestId != -1)) {

                    #region "New Mode"

                    // When dsOtherResults has no pending changes, all three sync calls are skipped
                    // and only the main test is saved.
                    if (dsOtherResults.HasChanges()) {

                        #region "Compare data sets and save"

                        DataSet dsInserts = new DataSet();
                        // GetChanges returns null when no rows are in the asked-for state, which
                        // is why each block checks for null. The empty DataSet created on the line
                        // above is replaced at once.
                        dsInserts = dsOtherResults.GetChanges(DataRowState.Added);
                        if (dsInserts != null) {

                            // Five parameters name a dataset column along with their type and
                            // size. @Id is InputOutput, so a value set by the procedure can come
                            // back. @modified_by instead carries the current user's id as a fixed
                            // value.
                            ArrayList arrayParameters = new ArrayList();
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_id", SqlDbType.Int, 4, "test_id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_type_id", SqlDbType.Int, 4, "test_type_id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_value", SqlDbType.Float, 4, "test_value", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@out_of_range", SqlDbType.Bit, 1, "out_of_range", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@Id", SqlDbType.Int, 4, "Id", ParameterDirection.InputOutput));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@modified_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));

                            // Task.Run(...).Result blocks the UI thread until the remote call
                            // ends. A failure there arrives wrapped in an AggregateException,
                            // which the general catch below turns into a TortaraException.
                            DataSet dataset1 = System.Threading.Tasks.Task.Run(() =>
                 RemoteDataAccessServiceWrapper.InsertData("health_screen_insert_other_test_p", dsInserts, arrayParameters)).Result;
                            // Merge brings the rows returned by the service back into
                            // dsOtherResults, which stays bound to the form.
                            dsOtherResults.Merge(dataset1);

                        }

                        DataSet dsUpdates = new DataSet();
                        // Modified rows go to the same procedure name and carry the same six
                        // parameters as the inserts above.
                        dsUpdates = dsOtherResults.GetChanges(DataRowState.Modified);
                        if (dsUpdates != null) {

                            List<SQLParameters> parms = new List<SQLParameters>();
                            parms.Add(CommonMethods.CreateParamObject("@test_id", SqlDbType.Int, 4, "test_id", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@test_type_id", SqlDbType.Int, 4, "test_type_id", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@test_value", SqlDbType.Float, 4, "test_value", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@out_of_range", SqlDbType.Bit, 1, "out_of_range", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@Id", SqlDbType.Int, 4, "Id", ParameterDirection.InputOutput));
                            parms.Add(CommonMethods.CreateParamObject("@modified_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));

                            DataSet dataset1 = System.Threading.Tasks.Task.Run(() =>
                 RemoteDataAccessServiceWrapper.UpdateData("health_screen_insert_other_test_p", dsUpdates, parms)).Result;
                            dsOtherResults.Merge(dataset1);

                        }

                        DataSet dsDeletes = new DataSet();
                        dsDeletes = dsOtherResults.GetChanges(DataRowState.Deleted);
                        // Deleted rows send only the test id, the row id and the deleting user.
                        if (dsDeletes != null) {

                            List<SQLParameters> arrayParameters = new List<SQLParameters>();
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_id", SqlDbType.Int, 4, "test_id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));

                            DataSet dataset1 = System.Threading.Tasks.Task.Run(() =>
                 RemoteDataAccessServiceWrapper.DeleteData("health_screen_delete_test_p", dsDeletes, arrayParameters)).Result;
                            dsOtherResults.Merge(dsDeletes);

                        }

                        #endregion "Compare data sets and save"

                    }
                    // Each combo's SelectedValue is unboxed to int. A combo with no selection
                    // makes the cast throw, and the error reaches the caller as a
                    // TortaraException.
                    DateTime screeningDate = dteScreeningDate.Value;
                    int hiv = (int)cboHIV.SelectedValue;
                    int tb = (int)cboTB.SelectedValue;
                    int pregnancy = (int)cboPregnancy.SelectedValue;
                    int rpr = (int)cboRPR.SelectedValue;
                    string comments = txtComments.Text;
                    int hepC = (int)cboHepC.SelectedValue;
                    int covid = (int)cboCovidVaccine.SelectedValue;
                    // Arguments are matched by position. Counting from the patient id at 0,
                    // piTestId sits at index 10, so reordering the arguments would change the
                    // index read on the next line.
                    NetSqlParameterCollection outputVal = System.Threading.Tasks.Task.Run(() =>
        RemoteDataAccessServiceWrapper.GetOutputParameterValues
        ("health_screen_save_test_p", MainSDIForm.CurrentPatientID, screeningDate, piBPM, piRPM, piBPMax, piBPMin, hiv, tb, pregnancy, comments, piTestId, ((App)MainSDIForm.appObject).UserID, piHeight, piWeight, hepC, piO2Level, piBodyTemperature, rpr, covid))
        .Result;
                    piTestId = Convert.ToInt32(outputVal[10].Value.ToString());

                    // A negative returned id means the test was not added, and pending changes in
                    // both datasets are rolled back.
                    if (piTestId < 0) {

                        MessageBox.Show("Could not add the test.", "Test Addition Failed");
                        dsOtherResults.RejectChanges();
                        dsTestResults.RejectChanges();

                    } else {
                        
                        // AcceptChanges marks every row unchanged, so a later GetChanges call
                        // finds nothing to send again.
                        dsTestResults.AcceptChanges();
                        dsOtherResults.AcceptChanges();
                        Reset();
                        InitGrid();
                        
                    }

                    #endregion "New Mode"
                } else if ((saveMode == HealthScreen.modes.newMode) && (miTestId == -1)) {

                    #region "New mode fix"

                    // With miTestId at -1, the main test is saved first so that its new id can be
                    // passed with each other-result row inserted below.
                    DateTime screeningDate = dteScreeningDate.Value;
                    int hiv = (int)cboHIV.SelectedValue;
                    int tb = (int)cboTB.SelectedValue;
                    int pregnancy = (int)cboPregnancy.SelectedValue;
                    int rpr = (int)cboRPR.SelectedValue;
                    string comments = txtComments.Text;
                    int hepC = (int)cboHepC.SelectedValue;
                    int covid = (int)cboCovidVaccine.SelectedValue;
                    NetSqlParameterCollection outputVal = System.Threading.Tasks.Task.Run(() =>
        RemoteDataAccessServiceWrapper.GetOutputParameterValues
        ("health_screen_save_test_p", MainSDIForm.CurrentPatientID, screeningDate, piBPM, piRPM, piBPMax, piBPMin, hiv, tb, pregnancy, comments, piTestId, ((App)MainSDIForm.appObject).UserID, piHeight, piWeight, hepC, piO2Level, piBodyTemperature, rpr, covid))
        .Result;
                    // Index 10 again lines up with the piTestId argument in the call above.
                    piTestId = Convert.ToInt32(outputVal[10].Value.ToString());

                    if (piTestId < 0) {

                        MessageBox.Show("Could not add the test.", "Test Addition Failed");
                        dsTestResults.RejectChanges();
                        // Returning here skips the reset at the end of the try, so miTestId stays
                        // -1 and the next save takes this path again.
                        return;

                    }
                    // Values are read from the grid cells, not from dsOtherResults. Column 3 holds
                    // the test type description, which ctCodeTables turns into an id, column 6
                    // holds the value and column 7 the out-of-range flag. An empty or non-numeric
                    // cell makes the conversion throw.
                    for (int i = 0; i < grdOtherResults.DataRows.Count; i++) {
                        
                        string strTestType = grdOtherResults.DataRows[i].Cells[3].Value.ToString();
                        int piTestTypeId = ctCodeTables.GetCodeIDFromDesc(strTestType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHealthScreenTestTypes);
                        bool pbOutofRange = Convert.ToBoolean(grdOtherResults.DataRows[i].Cells[7].Value.ToString());
                        double pdbleTestValue = Convert.ToDouble(grdOtherResults.DataRows[i].Cells[6].Value.ToString());

                        // Arguments are test id, type id, value, flag, two zeros in positions 4
                        // and 5, and the user id. The outputs are read back from those same two
                        // positions.
                        NetSqlParameterCollection outputValinner = System.Threading.Tasks.Task.Run(() =>
            RemoteDataAccessServiceWrapper.GetOutputParameterValues
            ("health_screen_insert_other_test_p", piTestId, piTestTypeId, pdbleTestValue, pbOutofRange, 0, 0, ((App)MainSDIForm.appObject).UserID))
            .Result;

                        int errorcode = Convert.ToInt32(outputValinner[4].Value.ToString());
                        // Only the value at position 5 decides success, because this line replaces
                        // the one read from position 4.
                        errorcode = Convert.ToInt32(outputValinner[5].Value.ToString());
                        if (errorcode < 0) {

                            // A failure rejects dsOtherResults and returns. Main-test and
                            // other-result inserts already completed by earlier calls are not
                            // reversed here.
                            MessageBox.Show("Test Add Failed. Please try again later.", "Test Add Failied");
                            dsOtherResults.RejectChanges();
                            return;

                        }
                    }

                    dsTestResults.AcceptChanges();
                    dsOtherResults.AcceptChanges();
                    Reset();
                    InitGrid();

                    #endregion "New mode fix"
                
                } else if (saveMode == HealthScreen.modes.editMode) {

                    #region "Edit Mode"

                    // Edit mode sends the other-result changes the same way as new mode, before
                    // the main test update.
                    if (dsOtherResults.HasChanges()) {
                        
                        #region "Compare data sets and save"

                        DataSet dsInserts = new DataSet();
                        dsInserts = dsOtherResults.GetChanges(DataRowState.Added);
                        if (dsInserts != null) {

                            ArrayList arrayParameters = new ArrayList();
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_id", SqlDbType.Int, 4, "test_id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_type_id", SqlDbType.Int, 4, "test_type_id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_value", SqlDbType.Float, 4, "test_value", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@out_of_range", SqlDbType.Bit, 1, "out_of_range", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@Id", SqlDbType.Int, 4, "Id", ParameterDirection.InputOutput));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@modified_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));

                            DataSet dataset1 = System.Threading.Tasks.Task.Run(() =>
                 RemoteDataAccessServiceWrapper.InsertData("health_screen_insert_other_test_p", dsInserts, arrayParameters)).Result;
                            dsOtherResults.Merge(dataset1);

                        }
                        DataSet dsUpdates = null;
                        dsUpdates = dsOtherResults.GetChanges(DataRowState.Modified);
                        if (dsUpdates != null) {

                            List<SQLParameters> parms = new List<SQLParameters>();
                            parms.Add(CommonMethods.CreateParamObject("@test_id", SqlDbType.Int, 4, "test_id", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@test_type_id", SqlDbType.Int, 4, "test_type_id", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@test_value", SqlDbType.Float, 4, "test_value", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@out_of_range", SqlDbType.Bit, 1, "out_of_range", ParameterDirection.Input));
                            parms.Add(CommonMethods.CreateParamObject("@Id", SqlDbType.Int, 4, "Id", ParameterDirection.InputOutput));
                            parms.Add(CommonMethods.CreateParamObject("@modified_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));

                            DataSet dataset1 = System.Threading.Tasks.Task.Run(() =>
                 RemoteDataAccessServiceWrapper.UpdateData("health_screen_insert_other_test_p", dsUpdates, parms)).Result;
                            dsOtherResults.Merge(dataset1);

                        }

                        DataSet dsDeletes = new DataSet();
                        dsDeletes = dsOtherResults.GetChanges(DataRowState.Deleted);
                        if (dsDeletes != null) {

                            List<SQLParameters> arrayParameters = new List<SQLParameters>();
                            arrayParameters.Add(CommonMethods.CreateParamObject("@test_id", SqlDbType.Int, 4, "test_id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));

                            DataSet dataset1 = System.Threading.Tasks.Task.Run(() =>
                 RemoteDataAccessServiceWrapper.DeleteData("health_screen_delete_test_p", dsDeletes, arrayParameters)).Result;
                            dsOtherResults.Merge(dsDeletes);
                        }

                        #endregion "Compare data sets and save"

                    }

                    // The test id comes from column 0 of grdDetails at picurrentrow. A row index
                    // outside the grid throws, and the error is wrapped like any other.
                    piTestId = Convert.ToInt32(grdDetails.DataRows[picurrentrow].Cells[0].Value.ToString());
                    int piPatientId = MainSDIForm.CurrentPatientID;
                    int errcode = 0;
                    DateTime screeningDate = dteScreeningDate.Value;
                    int hiv = (int)cboHIV.SelectedValue;
                    int tb = (int)cboTB.SelectedValue;
                    int rpr = (int)cboRPR.SelectedValue;
                    int pregnancy = (int)cboPregnancy.SelectedValue;
                    string comments = txtComments.Text;
                    int hepC = (int)cboHepC.SelectedValue;
                    int covid = (int)cboCovidVaccine.SelectedValue;
                    // Counting from piTestId at 0, errcode sits at index 11, which is the output
                    // read on the next line.
                    NetSqlParameterCollection outputVal = System.Threading.Tasks.Task.Run(() =>
        RemoteDataAccessServiceWrapper.GetOutputParameterValues
        ("health_screen_test_update_p", piTestId, piPatientId, screeningDate, piBPM, piRPM, piBPMax, piBPMin, hiv, tb, pregnancy, comments, errcode, ((App)MainSDIForm.appObject).UserID, piHeight, piWeight, hepC, piO2Level, piBodyTemperature, rpr, covid))
        .Result;
                    errcode = Convert.ToInt32(outputVal[11].Value.ToString());

                    // A negative code rolls back both datasets and keeps the form as it is. Zero
                    // or above accepts the changes and refreshes.
                    if (errcode < 0) {

                        dsTestResults.RejectChanges();
                        dsOtherResults.RejectChanges();
                        MessageBox.Show("Update of this Test failed. Please try again.", "Edit Failed");

                    } else {
                        dsOtherResults.AcceptChanges();
                        dsTestResults.AcceptChanges();
                        Reset();
                        InitGrid();
                    }

                    #endregion "Edit Mode"
                }

                // Runs after any path that finishes without an early return, so the next new save
                // is treated as one with an existing id unless miTestId is set to -1 again.
                miTestId = 0;

            }  catch (TortaraException tiEx) {
                // TortaraExceptions from deeper calls get this frame pushed onto their call
                // stack. All other exceptions are wrapped, so callers only ever see a
                // TortaraException.
                tiEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tiEx;
            } catch (SqlException objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            } catch (Exception objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            }
        }// SaveData()

        /// <summary>
        /// Restores the labels in pnlDetails and hides lblRequired before checking, so each call
        /// starts clean. A true result from ResetLabel, called with Firebrick, counts as failure:
        /// it shows lblRequired and makes the method return false.
        /// </summary>
        protected bool ValidateDetails() {

            string METHOD_NAME = "ValidateDetails";
            bool bReturn = false;
            try {

                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                this.lblRequired.Visible = false;
                bReturn = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.pnlDetails, Color.Firebrick);
                lblRequired.Visible = bReturn;

                return ! bReturn;

            }  catch (TortaraException tiEx) {
                tiEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tiEx;
            } catch (SqlException objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            } catch (Exception objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            }
        }//ValidateDetails()
        #endregion "Private Methods"

        #region "Top Buttons"
        /// <summary>
        /// Removes the selected other-result row through cmOther at its current position. Both
        /// conditions must hold: the grid has rows and at least one row is selected. Nothing is
        /// sent to the server here.
        /// </summary>
        private void btnDeleteCurrent_Click(object sender, EventArgs e) {
            string METHOD_NAME = "btnDeleteCurrent_Click";
            try {
                if (grdOtherResults.DataRows.Count > 0
                    && grdOtherResults.SelectedRows.Count > 0) {

                    int tiTestType = Convert.ToInt32(grdOtherResults.DataRows[cmOther.Position].Cells[1].Value.ToString());
                    int tiId = Convert.ToInt32(grdOtherResults.DataRows[cmOther.Position].Cells[0].Value.ToString());
                    this.cmOther.RemoveAt(this.cmOther.Position);

                }

            }  catch (TortaraException tiEx) {
                tiEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // This is a Click handler with no caller to catch errors, so they are shown to the
                // user instead of rethrown.
                Error.Show(tiEx);     
            } catch(SqlException objException) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, objException));
            } catch(Exception objException) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, objException));
            }
        }// btnDeleteCurrent_Click()

        /// <summary>
        /// currentRowNumber is copied first so the selection can be put back near the same place
        /// after the grid reloads. A negative value means no test is selected.
        /// </summary>
        private void DeleteRow() {
            string METHOD_NAME = "DeleteRow";
            string strMessage, strMessageHead;
            int intOldRow = -1;
            intOldRow = currentRowNumber;
            try {
                if (intOldRow >= 0) {
                    // Only the caption "&Delete" gets the delete wording. Any other caption shows
                    // the restore wording, but the same DeleteData call runs either way.
                    if (btnDelete.Text == "&Delete") {
                        strMessage = "Are you sure you want to Delete this record?";
                        strMessageHead = "Delete this Record?";
                    } else {
                        strMessage = "Are you sure you want to Restore this record?";
                        strMessageHead = "Restore this Record?";
                    }

                    if (MessageBox.Show(strMessage, strMessageHead, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                        // The mode is set to noneMode before deleting, so the form is no longer in
                        // new or edit mode when it refreshes.
                        currentMode = HealthScreen.modes.noneMode;
                        // Select test id from current row on grid
                        int tiId = Convert.ToInt32(grdDetails.DataRows[currentRowNumber].Cells[0].Value.ToString());
                        // 0 is passed as the row id, next to the test id from column 0 of
                        // grdDetails.
                        DeleteData(tiId, 0);
                        ClearDetails();
                        // Setting the current row to stay at the same spot once it is refreshed
                        if (intOldRow < grdDetails.DataRows.Count) {
                            currentRowNumber = intOldRow;
                        } else if (grdDetails.DataRows.Count > 0) {
                            currentRowNumber = grdDetails.DataRows.Count - 1;
                        }
                        Reset();
                        InitGrid();
                    }
                } else {
                    MessageBox.Show("Please select avaliable test and try again.", "No Test Selected");
                }
            } catch (TortaraException tiEx) {
                tiEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tiEx;
            } catch (SqlException objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            } catch (Exception objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            } 	
        }// DeleteRow()
        #endregion "Top Buttons"

        #region "Database Interface Code"
        /// <summary>
        /// Calls the delete procedure with the test id, the row id, an error-code slot and the user
        /// id. The error code comes back at output index 2.
        /// </summary>
        private void DeleteData(int piTestId, int piId) {
            int errorcode;
            string METHOD_NAME = "DeleteData";
            try {
                // errorcode must be definitely assigned before the lambda below reads it. It also
                // fills the error-code argument slot with 0.
                errorcode = 0;
                NetSqlParameterCollection outputVal = System.Threading.Tasks.Task.Run(() =>
            RemoteDataAccessServiceWrapper.GetOutputParameterValues
            ("health_screen_delete_test_p", piTestId, piId, errorcode, ((App)MainSDIForm.appObject).UserID))
            .Result;
                errorcode = Convert.ToInt32(outputVal[2].Value.ToString());

                // A negative code only shows a message and does not throw, so DeleteRow goes on to
                // clear the details and refresh as if the delete had worked.
                if (errorcode < 0) {

                    MessageBox.Show("Delete Test Failed. Please try again later.", "Delete Failed");
                }
            } catch (TortaraException tiEx) {
                tiEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tiEx;
            } catch (SqlException objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            } catch (Exception objException) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, objException);
            }
        }//DeleteData()
        #endregion "Database Interface Code"
    }// End class
}// End namespace
