/*
 * Runs the claim grid and detail panel of the MediCal billing form. The rows of dsMain.Tables[0]
 * are bound to the Xceed grid grdMain and laid out there, and the row at currentRowNumber is
 * copied into the detail controls. The combo boxes are filled from code tables and a stored
 * procedure. The form moves between browse, add and edit states through currentMode, and the add
 * or edit is then cancelled or completed. The isLoading flag is raised while the grid or controls
 * are rebuilt. Private helpers wrap each error in a TortaraException with the call stack and
 * rethrow it, while the button handlers show the error instead.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Solsalio.Common;
using Solsalio.Integration.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client
{
    public partial class MediCalBilling : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Privates

        /// <summary>
        /// Every grid column is hidden first, and then a fixed set is shown again with its title,
        /// width and place. Any column of the bound table that is not named here stays hidden. This
        /// must run after DataSource is set, because the columns come from the bound table.
        /// </summary>
        private void setMainGridColumnsVisable()
        {
            const string METHOD_NAME = "setMainGridColumnsVisable";
            try
            {
                // Hiding all columns up front keeps any column the query returns from showing
                // unless it is set below.
                foreach (Xceed.Grid.Column col in grdMain.Columns)
                {
                    col.Visible = false;
                }
                grdMain.Columns["claim_id"].VisibleIndex = 1;
                grdMain.Columns["claim_id"].Visible = true;
                grdMain.Columns["claim_id"].Title = "Claim ID";
                grdMain.Columns["claim_id"].Width = 50;

                // patient_id stays in the grid but hidden, so its value can still be read from the
                // row while display_id is shown as the patient ID.
                grdMain.Columns["patient_id"].VisibleIndex = 0;
                grdMain.Columns["patient_id"].Visible = false;
                grdMain.Columns["patient_id"].Width = 50;

                grdMain.Columns["display_id"].VisibleIndex = 2;
                grdMain.Columns["display_id"].Visible = true;
                grdMain.Columns["display_id"].Width = 100;
                grdMain.Columns["display_id"].Title = "Patient ID";
                
                grdMain.Columns["patient_name"].VisibleIndex = 3;
                grdMain.Columns["patient_name"].Visible = true;
                grdMain.Columns["patient_name"].Title = "Patient Name";
                grdMain.Columns["patient_name"].Width = 125;

                grdMain.Columns["patient_cid"].VisibleIndex = 4;
                grdMain.Columns["patient_cid"].Visible = true;
                grdMain.Columns["patient_cid"].Title = "Cid";
                grdMain.Columns["patient_cid"].Width = 75;

                // The numeric gender id stays hidden, and gender_desc below shows the readable
                // gender.
                grdMain.Columns["patient_gender_id"].VisibleIndex = 0;
                grdMain.Columns["patient_gender_id"].Visible = false;
                grdMain.Columns["patient_gender_id"].Title = "Gender";

                grdMain.Columns["gender_desc"].VisibleIndex = 5;
                grdMain.Columns["gender_desc"].Visible = true;
                grdMain.Columns["gender_desc"].Title = "Gender";
                grdMain.Columns["gender_desc"].Width = 75;

                grdMain.Columns["patient_race_id"].VisibleIndex = 6;
                grdMain.Columns["patient_race_id"].Visible = true;
                grdMain.Columns["patient_race_id"].Title = "Race";
                grdMain.Columns["patient_race_id"].Width = 50;

                grdMain.Columns["first_day"].VisibleIndex = 7;
                grdMain.Columns["first_day"].Visible = true;
                grdMain.Columns["first_day"].Title = "First";
                grdMain.Columns["first_day"].Width = 50;

                grdMain.Columns["last_day"].VisibleIndex = 8;
                grdMain.Columns["last_day"].Visible = true;
                grdMain.Columns["last_day"].Title = "Last";
                grdMain.Columns["last_day"].Width = 50;

                grdMain.Columns["units_of_service"].VisibleIndex = 9;
                grdMain.Columns["units_of_service"].Visible = true;
                grdMain.Columns["units_of_service"].Title = "Units";
                grdMain.Columns["units_of_service"].Width = 50;

                grdMain.Columns["dollars_claimed"].VisibleIndex = 10;
                grdMain.Columns["dollars_claimed"].Visible = true;
                // Only the caption depends on _RegionMode. When it is 2 the header reads Pounds,
                // and for any other value it reads Dollars. The column name stays dollars_claimed
                // either way.
                if (_RegionMode == 2)
                {
                    grdMain.Columns["dollars_claimed"].Title = "Pounds";
                }
                else
                {
                    grdMain.Columns["dollars_claimed"].Title = "Dollars";
                }
                
                grdMain.Columns["dollars_claimed"].Width = 50;

                grdMain.Columns["GoodCause"].VisibleIndex = 11;
                grdMain.Columns["GoodCause"].Visible = true;
                grdMain.Columns["GoodCause"].Title = "Cause";
                grdMain.Columns["GoodCause"].Width = 50;

                grdMain.Columns["duplicate_override"].VisibleIndex = 12;
                grdMain.Columns["duplicate_override"].Visible = true;
                grdMain.Columns["duplicate_override"].Title = "Dupe O/R";
                grdMain.Columns["duplicate_override"].Width = 68;
            }
            catch (TortaraException err)
            {
                // A TortaraException already carries a call stack, so this method's name is pushed
                // onto it. Any other exception is wrapped in a new TortaraException, so callers
                // only ever see that type.
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Binds the first table of dsMain to grdMain, lays out the columns and selects the first
        /// row if there is one. isLoading stays true for the rebuild, so handlers that check it can
        /// ignore the selection changes made here.
        /// </summary>
        private void BindGrid()
        {
            const string METHOD_NAME = "BindGrid";

            try
            {
                this.isLoading = true;
                grdMain.BeginInit();

                // Old bindings are dropped before DataSource is set, so the grid follows only
                // dsMain.Tables[0].
                grdMain.DataBindings.Clear();
                grdMain.AllowCellNavigation = false;
                grdMain.DataSource = dsMain.Tables[0];

                // The column layout is applied after binding, because the columns exist only once
                // the table is attached.
                setMainGridColumnsVisable();

                // With an empty table nothing is selected, and currentRow keeps whatever value it
                // had before.
                if (grdMain.DataRows.Count > 0)
                {
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]);
                    currentRow = (Xceed.Grid.DataRow)grdMain.CurrentRow;
                }

                grdMain.EndInit();
                grdMain.Refresh();

                this.isLoading = false;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Each combo is filled from a code table, chosen by the numeric table id passed in, and
        /// then set to SelectedIndex -1 so that nothing is preselected. The diagnostic code combo
        /// is filled instead from a stored procedure, showing dsm_iv_description with id as its
        /// value. setLastMonthsDate runs last, because it needs cboMonthsService already filled.
        /// </summary>
        private void LoadListsAndCombos()
        {
            const string METHOD_NAME = "LoadListsAndCombos";

            try
            {
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBillingProvider, 74);
                cboBillingProvider.SelectedIndex = -1;
                
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBillingProgram, 73);
                cboBillingProgram.SelectedIndex = -1;

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboMonthsService, 25);
                cboMonthsService.SelectedIndex = -1;

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDischarge, 10, true, false);
                cboDischarge.SelectedIndex = -1;
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboDiagnosticCode, MainSDIForm.Server, "billing_retrieve_dsm_diagnostic_codes_p", "dsm_iv_description", "id", false);
                cboDiagnosticCode.SelectedIndex = -1;

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboGender, 16);
                cboGender.SelectedIndex = -1;

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboRace, 37);
                cboRace.SelectedIndex = -1;

                setLastMonthsDate();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Sets the service month and year controls to the month before the server's current date.
        /// The server date is used, not the local clock. For example, a server date in January of
        /// year Y gives month 12 and year Y-1, and a date in March gives month 2 of the same year.
        /// </summary>
        private void setLastMonthsDate()
        {
            const string METHOD_NAME = "setLastMonthsDate";

            try
            {
                DateTime dt = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);

                int year = dt.Year;
                int month = dt.Month;

                // Only January wraps into the year before. Every other month is just decremented.
                if (month == 1)
                {
                    month = 12;
                    year--;
                }
                else
                {
                    month--;
                }
                // The month number is used as the combo's value, so the item whose value equals it
                // is selected.
                this.cboMonthsService.SelectedValue = month;
                this.ntxtYearService.Text = year.ToString();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Copies the fields of row currentRowNumber of dsMain.Tables[0] into the detail controls.
        /// It does nothing when the table is empty. currentRowNumber must point to an existing row.
        /// Convert.ToInt32 throws on DBNull, so a null in any of the integer columns read here ends
        /// the copy part way, and the error surfaces as a TortaraException.
        /// </summary>
        private void BindControls()
        {
            const string METHOD_NAME = "BindControls";

            try
            {
                if (dsMain.Tables[0].Rows.Count > 0)
                {
                    this.txtClaimId.Text = Convert.ToString(dsMain.Tables[0].Rows[currentRowNumber]["claim_id"]);
                    this.txtPatientId.Text = Convert.ToString(dsMain.Tables[0].Rows[currentRowNumber]["display_id"]);

                    // A stored day of 0 is shown as 1, and any other value is shown as it is. For
                    // example, first_day 0 shows 1 and first_day 15 shows 15.
                    if (Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["first_day"]) == 0)
                    {
                        this.updDaysService1.Value = 1;
                    }
                    else
                    {
                        this.updDaysService1.Value = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["first_day"]);
                    }

                    if (Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["last_day"]) == 0)
                    {
                        this.updDaysService2.Value = 1;
                    }
                    else
                    {
                        this.updDaysService2.Value = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["last_day"]);
                    }
                    
                    this.txtCounselorId.Text = Convert.ToString(dsMain.Tables[0].Rows[currentRowNumber]["counselor_indicator"]);
                    this.cboDiagnosticCode.SelectedValue = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["dsm_diagnostic_code_id"]);
                    this.updUnitsService.Value = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["units_of_service"]);

                    double dollarsClaimed;
                    // The amount is parsed and then shown in currency format for the current
                    // culture. If it cannot be parsed, as happens when DBNull becomes an empty
                    // string, the text box is left unchanged and keeps the previous row's text.
                    if (double.TryParse(Convert.ToString(dsMain.Tables[0].Rows[currentRowNumber]["dollars_claimed"]), out dollarsClaimed))
                    {
                        this.txtDollarsClaimed.Text = dollarsClaimed.ToString("c");
                    }

                    // A discharge reason of 0 clears the selection instead of looking for an item
                    // whose value is 0.
                    if (Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["discharge_reason_id"]) == 0)
                    {
                        this.cboDischarge.SelectedIndex = -1;
                    }
                    else
                    {
                        this.cboDischarge.SelectedValue = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["discharge_reason_id"]);
                    }
                    
                    this.cboServiceFunction.SelectedValue = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["service_function_code"]);
                    this.txtGoodCause.Text = Convert.ToString(dsMain.Tables[0].Rows[currentRowNumber]["good_cause"]);
                    this.txtDuplicate.Text = Convert.ToString(dsMain.Tables[0].Rows[currentRowNumber]["duplicate_override"]);

                    // Unlike the other fields, the CID is read with ToString directly.
                    this.txtCID.Text = dsMain.Tables[0].Rows[currentRowNumber]["patient_cid"].ToString();
                    this.cboRace.SelectedValue = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["patient_race_id"]);
                    this.cboGender.SelectedValue = Convert.ToInt32(dsMain.Tables[0].Rows[currentRowNumber]["patient_gender_id"]);
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Format handler for a data binding. It turns a DBNull source value into false, so the
        /// bound property receives a boolean. Every other value passes through unchanged.
        /// </summary>
        private void FormatHandler(object sender, ConvertEventArgs e)
        {
            const string METHOD_NAME = "FormatHandler()";

            try
            {
                if (e.Value == DBNull.Value)
                {
                    e.Value = false;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        #endregion Privates

        #region Events

        /// <summary>
        /// Opens the patient search dialog and uses the patient id it returns to load that
        /// patient's details through the web API. It then shows the display id and refills the
        /// dataset through retrievePatientInfoAndFillDataset.
        /// </summary>
        private void btnPatientSearch_Click(object sender, EventArgs e)
        {
            int patient_id;
            const string METHOD_NAME = "btnPatientSearch_Click";

            try
            {
                PatientSearch psForm = new PatientSearch(this.MainSDIForm);
                patient_id = psForm.Display();

                // The service call runs on the thread pool, and Result blocks the UI thread until
                // it finishes. If the call fails, the AggregateException from Result is caught by
                // the general Exception branch below.
                currentPatientInfo = Task.Run<Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo>(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server,patient_id)).Result;
                this.txtPatientId.Text = currentPatientInfo.DisplayID;

             
                retrievePatientInfoAndFillDataset();
            }
            catch (TortaraException err)
            {
                // This is an event handler, so errors are shown to the user here instead of being
                // rethrown.
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }

        /// <summary>
        /// Starts adding a claim. noneMode becomes addMode and tempMode becomes addTempMode, while
        /// any other mode is left unchanged. The detail panel is unlocked, a new row is appended to
        /// dsMain.Tables[0] and made current, and the grid and most buttons are disabled until the
        /// add is saved or cancelled.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnAdd_Click";

            try
            {
                isLoading = true;
                if (currentMode == mode.noneMode)
                {
                    currentMode = mode.addMode;
                }
                else if (currentMode == mode.tempMode)
                {
                    currentMode = mode.addTempMode;
                }

                // Passing false unlocks the detail panel for entry. cancelOrCompleatEdit and
                // unlockAfterAdd pass true to lock it again.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
                
                btnEdit.Enabled = false;

                // The row count is taken before the new row is added, so it equals the index the
                // new row will have. For example, with 3 rows the new row lands at index 3.
                int rowCount = grdMain.DataRows.Count;

                grdMain.SelectedRows.Clear();

                clearFields();
          
                // Both branches append the same row. Rows.Add fills the columns by position, so
                // the order and count of these values must match the table's columns. The
                // provider, program and service code come from the current combo selections, and
                // getNewClaimId supplies the claim id. The branches differ only in which grid row
                // they select: index rowCount, which is the new last row, or index 0 when the new
                // row is the only one.
                if (rowCount > 0)
                {
                    dsMain.Tables[0].Rows.Add(new object[] {   
                        1,null,cboBillingProvider.SelectedValue,0,cboBillingProgram.SelectedValue,cboServiceCode.SelectedValue, 1, getNewClaimId(), 0, "", "", "", "", "", "1/1/1800", 0, 0, 0, 0, 1, 1, 0, 0, 0, "", "", "", 0, 0, DateTime.Now, "", "", 0, 0});
                    grdMain.SelectedRows.Add(grdMain.DataRows[rowCount]);
                    currentRowNumber = dsMain.Tables[0].Rows.Count - 1;
                }
                else
                {
                    dsMain.Tables[0].Rows.Add(new object[] {   
                        1,null,cboBillingProvider.SelectedValue,0,cboBillingProgram.SelectedValue,cboServiceCode.SelectedValue, 1, getNewClaimId(), 0, "", "", "", "", "", "1/1/1800", 0, 0, 0, 0, 1, 1, 0, 0, 0, "", "", "", 0, 0, DateTime.Now, "", "", 0, 0});
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]); 
                    currentRowNumber = dsMain.Tables[0].Rows.Count - 1;
                }
        
                // The service function combo starts from the service code chosen in the header.
                cboServiceFunction.SelectedValue = this.cboServiceCode.SelectedValue;
                
                this.btnSaveAll.Enabled = true;
                this.grdMain.Enabled = false; 
                this.btnAdd.Enabled = false;
                this.btnClear.Enabled = false;
                this.btnDeleteAll.Enabled = false;
                this.btnDeleteItem.Enabled = false;
                // Renaming Close to Cancel pairs with btnClose_Click, which cancels the add while
                // the mode is addMode or addTempMode.
                this.btnClose.Text = "&Cancel";
                this.btnViewExisting.Enabled = false;
                this.btnGenerate.Enabled = false;
               
                // isLoading is cleared before focus moves, so changes the user makes from here on
                // are handled normally.
                this.isLoading = false; 
                
                this.txtPatientId.Focus(); 
               
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        }

        private void addBlankRow()
        {

        }

        /// <summary>
        /// The same button either closes or cancels, depending on currentMode. In noneMode or
        /// tempMode it closes the form, passing its Tag as a string. In an edit or add mode it
        /// discards the pending work through the matching cancel method. In the temp modes, Save
        /// stays enabled while the grid still holds rows.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClose_Click";

            try
            {
                resetLabelColor();
                if (currentMode == mode.noneMode || currentMode == mode.tempMode)
                {
                    this.Close(this.Tag.ToString());
                }
                else if (currentMode == mode.editMode)
                {
                    cancelOrCompleatEdit(true);
                    btnSaveAll.Enabled = false;
                }
                else if (currentMode == mode.editTempMode)
                {
                    cancelOrCompleatEdit(true);
                    if (grdMain.DataRows.Count == 0)
                    {
                        btnSaveAll.Enabled = false;
                    }
                }
                else if (currentMode == mode.addMode)
                {
                    cancelOrCompleatAdd(true);
                    btnSaveAll.Enabled = false;
                }
                else if (currentMode == mode.addTempMode)
                {
                    cancelOrCompleatAdd(true);
                    if (grdMain.DataRows.Count == 0)
                    {
                        btnSaveAll.Enabled = false;
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
            }
        } 

        #endregion Events

        #region Methods

        /// <summary>
        /// Ends an add. cancel true discards it and false keeps it. The details are cleared, and
        /// unlockAfterAdd removes the appended row only when cancelling. The grid row is then
        /// re-synced, and the pending DataSet changes are rejected or accepted. addMode returns to
        /// noneMode, and addTempMode returns to tempMode with View Existing kept disabled.
        /// </summary>
        private void cancelOrCompleatAdd(bool cancel)
        {
            const string METHOD_NAME = "cancelAdd";
            
            try 
            {
                clearDetails();
                
                unlockAfterAdd(cancel);
                ChangeGridRow();

                if (cancel)
                {
                    // RejectChanges rolls back every uncommitted change in dsMain, not just the
                    // added row. The totals are therefore recalculated only on this path.
                    dsMain.RejectChanges();
                    calcTotalDollarsClaimed();
                    calcTotalUnitsService();
                }
                else
                {
                    // AcceptChanges marks the rows as unchanged in memory only. It writes nothing
                    // to the database.
                    dsMain.AcceptChanges();
                }

                if (currentMode == mode.addMode)
                {
                    currentMode = mode.noneMode;
                }
                else if (currentMode == mode.addTempMode)
                {
                    currentMode = mode.tempMode;
                    btnViewExisting.Enabled = false;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Ends an edit. cancel true restores the row's values and false keeps them. The detail
        /// panel is locked, and the grid and buttons are restored. The mode then returns to
        /// noneMode, or to tempMode from editTempMode.
        /// </summary>
        private void cancelOrCompleatEdit(bool cancel)
        {
            const string METHOD_NAME = "cancelEdit";
            
            try
            {
                isLoading = true;
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);

                grdMain.Enabled = true;
                btnEdit.Enabled = true;
                btnClose.Text = "&Close";
                btnAdd.Enabled = true;
                btnClear.Enabled = true;
                btnDeleteAll.Enabled = true;
                btnDeleteItem.Enabled = true;
                // This check has to come before the mode is reset below, while currentMode still
                // shows whether this was a temp edit.
                if (currentMode == mode.editTempMode)
                {
                    btnViewExisting.Enabled = false;
                }

                if (cancel)
                {
                    // After RejectChanges the detail controls are filled again from the restored
                    // row, so they no longer show the abandoned values.
                    dsMain.RejectChanges();
                    BindControls();
                    calcTotalDollarsClaimed();
                    calcTotalUnitsService();
                }
                else
                {
                    dsMain.AcceptChanges();
                }

                if (currentMode == mode.editTempMode)
                {
                    currentMode = mode.tempMode;
                }
                else if (currentMode == mode.editMode)
                {
                    currentMode = mode.noneMode;
                }

                // The grid row is re-synced only after the mode is reset, so that ChangeGridRow
                // sees the browse state.
                ChangeGridRow();

                this.isLoading = false;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        /// <summary>
        /// Restores browse state after an add. When removeLastRow is true, it drops the last row of
        /// dsMain.Tables[0], which is the row btnAdd_Click appended. That case needs at least one
        /// row, since with none RemoveAt(-1) throws. It then locks the detail panel, enables the
        /// grid and buttons again, and selects the first grid row if one exists.
        /// </summary>
        private void unlockAfterAdd(bool removeLastRow)
        {
            const string METHOD_NAME = "unlockAfterAdd";

            try
            {
                this.isLoading = true;

                // The selection is cleared before the row is removed, so the grid is not left
                // pointing at a row that no longer exists.
                this.grdMain.SelectedRows.Clear();

                int count = dsMain.Tables[0].Rows.Count;

                if (removeLastRow)
                {
                    dsMain.Tables[0].Rows.RemoveAt(count - 1);
                }
                
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, true);

                this.grdMain.Enabled = true;
                this.btnAdd.Enabled = true;
                this.btnEdit.Enabled = true;
                this.btnClose.Text = "&Close";

                if (grdMain.DataRows.Count > 0)
                {
                    this.grdMain.SelectedRows.Add(this.grdMain.DataRows[0]);
                }
                this.btnClear.Enabled = true;
                this.btnDeleteAll.Enabled = true;
                this.btnDeleteItem.Enabled = true;

                this.isLoading = false;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }
        #endregion Methods
    }
}
