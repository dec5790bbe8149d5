/*
 * Saves a titrate/detox schedule as a live order, or as a reusable template, depending on the
 * form's mode, and prints the saved order's reports. SaveTitrateInformation copies the form
 * controls onto the shared titrateorder and runs ValidateOnSave and CheckDoctorRequired. It turns
 * each schedule row into a dose change detail and sends the result to the order or template web
 * service. For a saved live order it then reloads the order, processes today's detail and may
 * offer printing through PrintOrders. getReportDefinition must run before retrieveReportData or
 * any printing, because both read the _reportDefinition field it fills. Each method wraps failures
 * in a TortaraException tagged with the class name and its own task name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solsalio.Client
{
    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Returns true when the order or template was stored and false when a check or the service
        /// call fails; a message box has already told the user why in every false case. Exceptions
        /// from any step, including blocking service calls, come out as TortaraException.
        /// </summary>
        private bool SaveTitrateInformation()
        {
            // Task is pushed onto the call stack of known errors, or given to new
            // TortaraExceptions, so a failure names this method.
            string Task = "SaveTitrateInformation()";
            try
            {
                // Cursor.Current is reset to Default only on the success path near the end; the
                // finally block resets this.Cursor instead.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The creating user, modifying user, Pending status and current patient are
                // stamped on the shared order before any check runs. An early false return leaves
                // these values on titrateorder.
                titrateorder.iCreatedBy = MainSDIForm.appObject.UserID;
                titrateorder.iModBy = MainSDIForm.appObject.UserID;
                titrateorder.eOrderStatusID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending;
                titrateorder.iPatientID = MainSDIForm.CurrentPatientID;
                int retVal_ChangeTitrateDetoxOrder = -1;
                bool bPreApproveOrders = MainSDIForm.appObject.Preferences.GetBoolPreference("PreApproveOrders");
                titrateorder.bApproved = true; //we are preapproving titrate/detox meds by default for now.

                // Stays empty for custom types and is passed to both the order and the template
                // save.
                String sMiscInfo = "";

                // A schedule type must be chosen first, because its value becomes the order type
                // and decides below whether change-by data is stored.
                if (cboTitrateUpDownType.SelectedValue == null)
                {
                    System.Windows.Forms.MessageBox.Show("You must select a schedule type before you can save a schedule", "Select a schedule type", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return false;
                }
                else
                {
                    // In template mode the fixed schedule must also pass ValidateFixedSchedule for
                    // the save reason. At least one generated row must exist, because the first
                    // row's change date is used both for the next processing date and for the
                    // template's day offset.
                    if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    {
                        if (!ValidateFixedSchedule((int)ValidateFixedScheduleReason.enuSave))
                            return false;

                        if (titrateorder.titrateDetoxDtlOrderCollection.Count == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("A schedule to save must be generated before it can be saved", "Generate Schedule First", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            return false;
                        }
                    }

                    // ValidateOnSave returns false only when the user turns down the over-limit
                    // dose warning.
                    if (ValidateOnSave())
                    {
                        // SelectedValue is converted to an int and serves both as the order type
                        // and as the argument to CheckTitrateType.
                        int orderType = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);
                        titrateorder.eOrderTypeID = orderType;
                        // The first detail's change date becomes the next processing date, so the
                        // schedule must hold at least one row here. An empty collection throws,
                        // and the general catch below wraps that as a TortaraException.
                        titrateorder.sNextProcessingDate = this.titrateorder.titrateDetoxDtlOrderCollection[0].dteChangeDate.ToShortDateString();

                        // Custom types (up and down) store no change-by data, so their misc info stays empty.
                        if (CheckTitrateType(orderType) != (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuCustom)
                        {
                            // Each blank change-by and stop box is set to "0" so that every
                            // position in the semicolon string holds a number. These writes also
                            // change what the user sees in the boxes.
                            if (txtFChangeBy1.Text.Length == 0)
                                txtFChangeBy1.Text = "0";

                            if (txtStop1.Text.Length == 0)
                                txtStop1.Text = "0";

                            if (txtFChangeBy2.Text.Length == 0)
                                txtFChangeBy2.Text = "0";

                            if (txtStop2.Text.Length == 0)
                                txtStop2.Text = "0";

                            if (txtFChangeBy3.Text.Length == 0)
                                txtFChangeBy3.Text = "0";

                            if (txtStop3.Text.Length == 0)
                                txtStop3.Text = "0";

                            if (txtFChangeBy4.Text.Length == 0)
                                txtFChangeBy4.Text = "0";

                            if (txtStop4.Text.Length == 0)
                                txtStop4.Text = "0";

                            // FixedAmount is stored as 0 when the fixed-amount radio button is
                            // checked and 1 otherwise.
                            int FixedAmount;
                            if (radFixedAmount.Checked)
                                FixedAmount = 0;
                            else
                                FixedAmount = 1;

                            // Ten fields in order: change-by and stop for slots 1 to 4, then the
                            // flag, then apply-changes. Example: change-by 5 and stop 20 in slot
                            // 1, other slots blank, fixed amount checked, apply-changes "7" gives
                            // "5;20;0;0;0;0;0;0;0;7". txtApplyChanges is not defaulted, so a blank
                            // box leaves the last field empty.
                            sMiscInfo = txtFChangeBy1.Text + ";" + txtStop1.Text +
                                        ";" + txtFChangeBy2.Text + ";" + txtStop2.Text +
                                        ";" + txtFChangeBy3.Text + ";" + txtStop3.Text +
                                        ";" + txtFChangeBy4.Text + ";" + txtStop4.Text +
                                        ";" + FixedAmount + ";" + txtApplyChanges.Text; //10 parameteres
                        }
                        else
                            sMiscInfo = "";

                        // The same misc string goes on the order here and is also passed directly
                        // to the template save.
                        titrateorder.sMiscInfo = sMiscInfo;
                        titrateorder.sRecommendations = "";
                        // CheckDoctorRequired shows its own warning. When it passes, the doctor id
                        // is read from the combo even when no doctor is required.
                        if (CheckDoctorRequired())
                            titrateorder.DoctorID = Convert.ToInt32(cboDoctor.SelectedValue);
                        else
                            return false;

                        titrateorder.sReason = txtReason.Text;

                        // The collection is emptied before the loop calls CreateDoseChangeDetail
                        // for each schedule row.
                        orderDoseChangeDtlCollection.Clear();

                        // Each schedule row yields one dose change detail with the row's change
                        // date as a short date string and its four doses as text. The "from" doses
                        // come from the order's current dose info for the three live modes and
                        // from the starting dose amounts for templates. Any other mode creates
                        // nothing.
                        foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrderDtl titrateDetoxOrderDtl in titrateorder.titrateDetoxDtlOrderCollection)
                        {
                            if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox
                                || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox
                                || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                                CreateDoseChangeDetail(0, 0, 1, titrateDetoxOrderDtl.dteChangeDate.ToShortDateString(),
                                                                                       titrateorder.doseInfo.dblDose1, titrateorder.doseInfo.dblDose2,
                                                                                       titrateorder.doseInfo.dblDose3, titrateorder.doseInfo.dblDose4,
                                                                                       titrateDetoxOrderDtl.dblDose1.ToString(), titrateDetoxOrderDtl.dblDose2.ToString(),
                                                                                       titrateDetoxOrderDtl.dblDose3.ToString(), titrateDetoxOrderDtl.dblDose4.ToString(),
                                                                                       0, 0, 0, 0);
                            else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                                CreateDoseChangeDetail(0, 0, 1, titrateDetoxOrderDtl.dteChangeDate.ToShortDateString(),
                                                                                       dblStartingDoseAmount1, dblStartingDoseAmount2,
                                                                                       dblStartingDoseAmount3, dblStartingDoseAmount4,
                                                                                       titrateDetoxOrderDtl.dblDose1.ToString(), titrateDetoxOrderDtl.dblDose2.ToString(),
                                                                                       titrateDetoxOrderDtl.dblDose3.ToString(), titrateDetoxOrderDtl.dblDose4.ToString(),
                                                                                       0, 0, 0, 0);
                        }

                        // Live modes build the parameter with no date, and templates pass the
                        // current date. For any other mode sDoseParam stays empty.
                        string sDoseParam = "";
                        if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox
                            || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox
                            || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                            sDoseParam = this.orderDoseChangeDtlCollection.BuildSPParameter();
                        else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                            sDoseParam = this.orderDoseChangeDtlCollection.BuildSPParameter(MainSDIForm.CurrentDate);

                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                        if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox
                            || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox
                            || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                        {
                            titrateorder.sDoseParameter = sDoseParam;
                            // Task.Run(...).Result blocks the UI thread until the service returns.
                            // A failed task surfaces as an AggregateException, which the general
                            // catch wraps. For live orders the return value is the new order id.
                            retVal_ChangeTitrateDetoxOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDoseChangeOrder((Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order)titrateorder)).Result;
                            btnEditDetail.Visible = true;
                        }
                        else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                        {
                            // The up/down type is read from the combo again, since the template
                            // call takes it as its own argument.
                            int iUpDownType = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);
                            // The day count that DateDiff gives between the current date and the
                            // first row's change date is saved with the template alongside the
                            // starting doses, misc string and dose parameter.
                            retVal_ChangeTitrateDetoxOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.TitrateDetoxOrderServiceWrapper.SaveTitrateDetoxOrderTemplate(
                            sTemplateName,
                            iTemplateDoseTypeID,
                            iUpDownType,
                            iTitrateDetoxTemplateTypes,
                            Convert.ToInt32(Tortara.Framework.Common.CommonMethods.DateDiff(MainSDIForm.CurrentDate, titrateorder.titrateDetoxDtlOrderCollection[0].dteChangeDate, "d")),
                            dblStartingDoseAmount1,
                            dblStartingDoseAmount2,
                            dblStartingDoseAmount3,
                            dblStartingDoseAmount4,
                            sMiscInfo,
                            sDoseParam,
                            MainSDIForm.appObject.UserID)).Result;
                        }

                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        // -1 is both the initial value and the failure result. A mode matching
                        // neither save branch therefore also lands in the failure path, where it
                        // returns false without a message.
                        if (retVal_ChangeTitrateDetoxOrder != -1)
                        {
                            if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox
                                || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox
                                || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox
                                )
                            {
                                // The returned id becomes the order id, which PrintOrders later
                                // uses for the order report.
                                titrateorder.lOrderID = (long)retVal_ChangeTitrateDetoxOrder;
                                isDirty = false;
                                btnAdd.Enabled = false;
                                btnDelete.Enabled = false;
                                // Delete All is enabled only when the user has delete permission
                                // for this security object, checked under the titrate/detox status
                                // value.
                                if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)TitrateDetoxStatus.enuTitrateDetox, SecurityObjectID))
                                    btnDeleteAll.Enabled = true;
                                else
                                    btnDeleteAll.Enabled = false;
                                // After a live save, adding, deleting single rows and saving are
                                // disabled, while hold/restart and the past-rows checkbox become
                                // available.
                                btnHoldRestart.Visible = true;
                                btnHoldRestart.Enabled = true;
                                btnSaveSchedule.Enabled = false;
                                chkShowPast.Enabled = true;

                            }
                            else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                            {
                                // A template save resets the form and reloads its lists and
                                // combos, leaving add/edit enabled and delete disabled.
                                System.Windows.Forms.MessageBox.Show("The template has been saved.", "Template Saved", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                this.ClearControls();
                                this.LoadListsAndCombos();
                                btnAddEditTemplate.Enabled = true;
                                btnDeleteTemplate.Enabled = false;
                            }
                        }
                        else
                        {
                            if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox
                                || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox
                                || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                            {
                                System.Windows.Forms.MessageBox.Show("There was an error attempting to save the Titrate/Detox Schedule. Please try again and contact customer support if you continue to receive this message.", "Titrate/Detox", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            }
                            else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                            {
                                System.Windows.Forms.MessageBox.Show("There was an error attempting to save the Titrate/Detox Template. Please try again and contact customer support if you continue to receive this message.", "Titrate/Detox", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                            }
                            // Returns false after the error message, skipping the reload, the
                            // printing and the final control lockdown.
                            return false;
                        }

                        if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox ||
                            iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox ||
                            iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                        {
                            // The order object is replaced by the result of
                            // RetrieveOrderData(true). The checks below read its
                            // sNextProcessingDate and oOrderDoseChangeDtlCollection.
                            titrateorder = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrder();
                            titrateorder.titrateDetoxDtlOrderCollection = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxDtlOrderCollection();
                            titrateorder = RetrieveOrderData(true);//sets values for flag

                            long lDetailID = 0;

                            // Short date strings are compared so that time of day is ignored. A
                            // next processing date that Convert.ToDateTime cannot parse throws,
                            // and the general catch wraps it.
                            if (Convert.ToDateTime(titrateorder.sNextProcessingDate).ToShortDateString() == MainSDIForm.CurrentDate.ToShortDateString())
                            {
                                // The first detail whose processing date is today supplies the
                                // detail id; later matches are ignored by the break.
                                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl orderDoseChangeDtl in titrateorder.oOrderDoseChangeDtlCollection)
                                {
                                    if (Convert.ToDateTime(orderDoseChangeDtl.sProcessingDate).ToShortDateString() == MainSDIForm.CurrentDate.ToShortDateString())
                                    {
                                        lDetailID = orderDoseChangeDtl.lOrderDetailID;
                                        break;
                                    }
                                }
                                //process current
                                if (lDetailID > 0)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                                    // ProcessOrder is called with the order id, type, detail id
                                    // and creating user; 0 means success. A non-zero result only
                                    // shows a message, and the method still goes on to return
                                    // true.
                                    int retValue = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.ProcessOrder((int)titrateorder.lOrderID, titrateorder.eOrderTypeID, (int)lDetailID, titrateorder.iCreatedBy)).Result;
                                    this.Cursor = System.Windows.Forms.Cursors.Default;

                                    if (retValue != 0)
                                        System.Windows.Forms.MessageBox.Show("There was an error saving the schedule. Please delete the schedule and try again", "Error saving schedule", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                                }
                            }
                            // The main form is told that dose info changed after today's detail
                            // has had its chance to be processed.
                            MainSDIForm.OnDoseInfoChanged();

                            // The order is loaded again with the flag false and its dose info
                            // refreshed before the grid is cleared and the initial values
                            // reloaded.
                            titrateorder = RetrieveOrderData(false);
                            titrateorder.doseInfo = RetrieveDoseInfoData();

                            ClearGrid();
                            loadInitialValues();

                            // With no Tag the form is treated as hosted in a dialog. Its parent
                            // closes with OK, and the method returns true before the print prompt
                            // and the final control changes.
                            if (this.Tag == null)
                            {
                                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
                                this.ParentForm.Close();
                                return true;
                            }


                            // The PromptToPrintOrder preference is matched case-insensitively.
                            // Single needs exactly one match, or it throws and the already stored
                            // save reports as an exception; the value must convert to a boolean.
                            if (System.Convert.ToBoolean(((IEnumerable<Tortara.Framework.WebAPI.Core.Shared.Preferences.Preference>)MainSDIForm.appObject.Preferences).Where(p => p.PreferenceName.ToLower() == "PromptToPrintOrder".ToLower()).Single().PreferenceValue))
                            {
                                if (System.Windows.Forms.MessageBox.Show("The schedule has been saved. Would you like to print a copy of this Titrate order?", "Print Order", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    Tortara.Framework.Forms.SelectOption orderSelection = new Tortara.Framework.Forms.SelectOption();
                                    // Nothing prints unless the selector returns OK.
                                    if (orderSelection.Display("What would you like to print?", "Would you like to print the schedule, the order, or both?", "Titrate/Detox Schedule", "Titrate Order", "Both") == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // Option 1 prints the schedule, option 2 the order, and
                                        // option 3 both with the schedule first. Any other value
                                        // prints nothing.
                                        switch (orderSelection.OptionSelection)
                                        {
                                            case 1:
                                                this.PrintOrders((int)ReportsToPrint.enuTitrateDetoxSchedule); //titrate/detox schedule report
                                                break;
                                            case 2:
                                                this.PrintOrders((int)ReportsToPrint.enuPatientOrders); //titrate/detox Order report
                                                break;
                                            case 3:
                                                this.PrintOrders((int)ReportsToPrint.enuTitrateDetoxSchedule);
                                                this.PrintOrders((int)ReportsToPrint.enuPatientOrders);
                                                break;
                                        }
                                    }
                                }

                            }
                        }
                        // This lockdown runs for templates and for live orders shown without a
                        // dialog. The close button becomes Close, and the doctor and reason
                        // controls are disabled.
                        btnClose.Text = "Close";
                        iCloseState = (int)CloseButtonState.enuClose;
                        cboDoctor.Enabled = false;
                        grpReasonNotes.Enabled = false;
                        txtReason.Enabled = false;
                        // The template name is cleared, and a template form goes back to Add mode
                        // for the next entry.
                        sTemplateName = "";
                        if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                            iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuAdd;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                // Known errors get this method pushed onto their call stack before being thrown
                // again.
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                // SQL errors are wrapped in a TortaraException that carries the class and task
                // name.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Scans the schedule grid's rows, not the order collection, and returns false only when
        /// the user declines to go over the maximum dose.
        /// </summary>
        private bool ValidateOnSave()
        {
            string Task = "ValidateOnSave";
            try
            {
                bool blnDoseExceeds = false;
                // A MaxAllowedDose preference of 0 or less turns the check off.
                double dblMaxAllowedDose = MainSDIForm.appObject.Preferences.GetDoublePreference("MaxAllowedDose");
                double dblSubDose1, dblSubDose2, dblSubDose3, dblSubDose4;
                double dblTotalSchDose = 0;

                foreach (Xceed.Grid.DataRow _dataRow in this.grdTDSchedule.DataRows)//loop through each row of the Titrate/Detox Schedule Grid and check if the total dose is greater then the allowed.
                {
                    // A null cell converts to 0, while text that is not a number throws and is
                    // wrapped by the general catch.
                    dblSubDose1 = Convert.ToDouble(_dataRow.Cells[(int)gridColumns.colDose1].Value);
                    dblSubDose2 = Convert.ToDouble(_dataRow.Cells[(int)gridColumns.colDose2].Value);
                    dblSubDose3 = Convert.ToDouble(_dataRow.Cells[(int)gridColumns.colDose3].Value);
                    dblSubDose4 = Convert.ToDouble(_dataRow.Cells[(int)gridColumns.colDose4].Value);

                    dblTotalSchDose = 0;

                    // Example: doses 40, 20, 0 and 0 give 60, which exceeds a maximum of 50 and
                    // triggers the warning.
                    dblTotalSchDose = dblSubDose1 + dblSubDose2 + dblSubDose3 + dblSubDose4;

                    if ((dblTotalSchDose > dblMaxAllowedDose) && (dblMaxAllowedDose > 0))
                    {
                        blnDoseExceeds = true;
                        // The first row over the limit stops the scan, since one warning covers
                        // the whole schedule.
                        break;
                    }
                }


                if (blnDoseExceeds)
                {
                    // Yes continues the save and No cancels it; the message reports the limit from
                    // preferences.
                    if (System.Windows.Forms.MessageBox.Show("This will put the total dose beyond the currently recomended value of " + dblMaxAllowedDose.ToString() + "mgs set in preferences. Do you wish to continue?", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        return true;
                    else
                        return false;
                }

                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
        }
        /// <summary>
        /// Requires a doctor only when the RequireDoctorOnOrders preference is on and the form is
        /// not in template mode. A SelectedIndex of 0 or -1 counts as no doctor.
        /// </summary>
        private bool CheckDoctorRequired()
        {
            string Task = "CheckDoctorRequired()";

            try
            {
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("RequireDoctorOnOrders") && TitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    if (cboDoctor.SelectedIndex <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("You must select a doctor for this order.", "Doctor not selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
        }

        /// <summary>
        /// Returns true when the MaxIncreasDecreaseAmount preference is 0 or less. Otherwise it
        /// gives CheckDoseIncreaseOrDecrease the limit, 0 and the change-by total, and returns that
        /// result.
        /// </summary>
        private bool ValidateChangeByPreference()
        {
            string Task = "ValidateChangeByPreference";
            try
            {
                bool blnValidateChangeByPreference = true;
                double dblMaxIncreaseDecreaseAmount = MainSDIForm.appObject.Preferences.GetDoublePreference("MaxIncreasDecreaseAmount");

                if (dblMaxIncreaseDecreaseAmount > 0)
                {
                    blnValidateChangeByPreference = Solsalio.Common.Forms.Common.CheckDoseIncreaseOrDecrease(dblMaxIncreaseDecreaseAmount, 0, sumChangeBy());
                }
                else
                    return true;

                return blnValidateChangeByPreference;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
        }

        /// <summary>
        /// Adds the four change-by boxes and skips blank ones. Example: 5, blank, 2.5 and 0 give
        /// 7.5. Text that is not a number throws a FormatException here, which the caller's catch
        /// wraps.
        /// </summary>
        private double sumChangeBy()
        {
            double tmpDblChangeBy = 0;


            if (txtFChangeBy1.Text.Length > 0)
                tmpDblChangeBy = tmpDblChangeBy + Convert.ToDouble(txtFChangeBy1.Text);
            if (txtFChangeBy2.Text.Length > 0)
                tmpDblChangeBy = tmpDblChangeBy + Convert.ToDouble(txtFChangeBy2.Text);
            if (txtFChangeBy3.Text.Length > 0)
                tmpDblChangeBy = tmpDblChangeBy + Convert.ToDouble(txtFChangeBy3.Text);
            if (txtFChangeBy4.Text.Length > 0)
                tmpDblChangeBy = tmpDblChangeBy + Convert.ToDouble(txtFChangeBy4.Text);

            return tmpDblChangeBy;
        }

        /// <summary>
        /// Handles only the patient-orders and titrate/detox schedule reports; any other id does
        /// nothing. Each branch loads the report definition before printing.
        /// </summary>
        private void PrintOrders(int ReportID)
        {
            string Task = "PrintOrders()";
            try
            {
                if (ReportID == (int)ReportsToPrint.enuPatientOrders)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    getReportDefinition(ReportID);
                    // The saved order's id is passed to PrintPatientOrder, where it fills the
                    // required order parameter.
                    int iPatientID = Convert.ToInt32(titrateorder.lOrderID);
                    PrintPatientOrder(iPatientID, ReportID);
                }
                else if (ReportID == (int)ReportsToPrint.enuTitrateDetoxSchedule)
                {
                    // The display id and a null second value are stored for retrieveReportData,
                    // which reads element 0 as the display id.
                    reportDataSetParams = new object[2];
                    reportDataSetParams[0] = MainSDIForm.CurrentDisplayID;
                    reportDataSetParams[1] = null; //Hide_Schedule_Column :

                    getReportDefinition(ReportID);


                    this.printTitrateDetoxcScheduleReport(ReportID);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Does nothing unless reportID is non-zero and reportDataSetParams is set. It runs the
        /// stored procedure named in the first row of the report definition, so getReportDefinition
        /// must have run first; an empty definition table throws and is wrapped.
        /// </summary>
        protected void retrieveReportData()
        {
            string Task = "retrieveReportData()";
            try
            {
                if ((reportID != 0) && (reportDataSetParams != null))
                {
                    string spName = _reportDefinition.Tables[0].Rows[0]["proc_name"].ToString();
                    string display_id = reportDataSetParams[0].ToString();
                    // The new DataSet is replaced by the service result, passed with the display
                    // id as the only argument besides the flags.
                    reportDataSet = new System.Data.DataSet();
                    reportDataSet = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData(spName, false, display_id, null)).Result;
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
        }

        /// <summary>
        /// Adds fixed dynamic parameters after the global report parameters and prints the report.
        /// Each parameter's position is the collection count plus one; for example, with 2 global
        /// parameters, dynamicParam1 gets position 3 and dynamicParam8 gets position 10.
        /// </summary>
        private void PrintPatientOrder(int orderID, int ReportID)
        {
            string Task = "PrintPatientOrder()";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // With the offset of 3, the loop over i = 3 to 6 adds dynamicParam1 to
                // dynamicParam4, each with a null value.
                const int PARM_OFFSET = 3;

                // Build the parameter collection
                List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo> parameterInfoCollection = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, MainSDIForm.appObject.SiteID, ReportID, "");

                {
                    // Add the rest of the required report parameters
                    for (int i = PARM_OFFSET; i < 7; i++)
                    {
                        // Parameters 5 to 8 follow: the order id, two nulls and false.
                        parameterInfoCollection.Add(
                            new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(
                                string.Format("dynamicParam{0}", i - PARM_OFFSET + 1), null, parameterInfoCollection.Count + 1));
                    }

                    // Order id (required)
                    parameterInfoCollection.Add(
                        new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(
                            string.Format("dynamicParam{0}", 5), orderID, parameterInfoCollection.Count + 1));

                    parameterInfoCollection.Add(
                        new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(
                            string.Format("dynamicParam{0}", 6), null, parameterInfoCollection.Count + 1));

                    parameterInfoCollection.Add(
                        new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(
                            string.Format("dynamicParam{0}", 7), null, parameterInfoCollection.Count + 1));

                    parameterInfoCollection.Add(
                        new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(
                            string.Format("dynamicParam{0}", 8), false, parameterInfoCollection.Count + 1));
                }

                // Print the report
                using (Tortara.Framework.Report.PrintReportSelector printReport =
                        new Tortara.Framework.Report.PrintReportSelector(
                            MainSDIForm,
                            MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"),
                            ReportID,
                            3 /* the printer type the report selector's callers pass */,
                            parameterInfoCollection))
                {
                    // The selector gets the main form, the UsePDFPrintForReports preference, the
                    // report id, printer type 3 and the parameter list. The using block disposes
                    // it after Print returns.
                    printReport.Print();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Fetches the definition for the given report id through the report_definition_retrieve_p
        /// procedure and stores it in _reportDefinition. retrieveReportData reads its proc_name
        /// column.
        /// </summary>
        private void getReportDefinition(int reportID)
        {
            string Task = "getReportDefinition()";
            try
            {
                // The empty DataSet is replaced right away by the service result.
                _reportDefinition = new System.Data.DataSet();
                _reportDefinition = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, reportID, false)).Result;


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException knownError)
            {
                knownError.CallStack.Push(CLASS_NAME, Task);
                throw knownError;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, sqlError);
            }
            catch (Exception unknownError)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, Task, unknownError);
            }
        }
    }
}
