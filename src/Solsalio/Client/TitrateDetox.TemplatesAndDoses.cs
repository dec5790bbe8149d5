/*
 * Builds and shows titrate/detox dose schedules on one form, either from a saved template, from a
 * reverse financial dataset, or from a patient's current doses. It also records dose-change
 * details, prints the schedule report and deletes templates. The methods share the titrateorder
 * object, the mode in iTitrateDetoxValue/TitrateDetoxValue, and the sets of four starting,
 * change-by and stop text boxes. Service calls run through Task.Run and block on .Result. Helper
 * methods push their frame onto a TortaraException and rethrow it. The user-facing loaders
 * (DeleteTemplate, LoadTemplateDetails, LoadReverseFinancialDetox) show errors with Error.Show
 * instead of rethrowing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Shared;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Report.Rendering;
using Solsalio.Controls;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for TitrateDetox.
	/// </summary>
	public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
	{
        private void CreateDoseChangeDetail(int pOrderDetailId, int pOrderHeaderId, int pOrderStatusId, string pProcessingDate, double pEntryDose1Amount, double pEntryDose2Amount, double pEntryDose3Amount, double pEntryDose4Amount, string pDose1Amount, string pDose2Amount, string pDose3Amount, string pDose4Amount, double pProcessDose1Amount, double pProcessDose2Amount, double pProcessDose3Amount, double pProcessDose4Amount)
        {
            // Label pushed onto the error call stack or placed in a wrapped exception, so a
            // failure can be traced to this method.
            string sMethodName = "CreateDoseChangeDetail()";

            try
            {
                // Each local starts at 0 and is set once below. For example, "" gives 0 and "12.5"
                // gives 12.5, parsed under the current culture.
                double entryDose1 = 0;
                double entryDose2 = 0;
                double entryDose3 = 0;
                double entryDose4 = 0;

                if (pDose1Amount.Length == 0)
                {
                    entryDose1 = 0;
                }
                else
                {
                    entryDose1 = Convert.ToDouble(pDose1Amount);
                }
                if (pDose2Amount.Length == 0)
                {
                    entryDose2 = 0;
                }
                else
                {
                    entryDose2 = Convert.ToDouble(pDose2Amount);
                }
                if (pDose3Amount.Length == 0)
                {
                    entryDose3 = 0;
                }
                else
                {
                    entryDose3 = Convert.ToDouble(pDose3Amount);
                }
                if (pDose4Amount.Length == 0)
                {
                    entryDose4 = 0;
                }
                else
                {
                    entryDose4 = Convert.ToDouble(pDose4Amount);
                }

                // The status description comes from the code tables, looked up with the status id
                // and table id 26. Arguments go in this order: ids, status text, date, the four
                // entry doubles, the four parsed strings, then the four process amounts.
                OrderDoseChangeDtl orderDoseChangeDtl = orderDoseChangeDtlCollection.CreateOrderDoseChangeDtl
                    (pOrderDetailId, pOrderHeaderId, pOrderStatusId, MainSDIForm.appObject.CodeTables.GetCodeDescFromID(pOrderStatusId, 26), pProcessingDate,
                    pEntryDose1Amount, pEntryDose2Amount, pEntryDose3Amount, pEntryDose4Amount, entryDose1, entryDose2, entryDose3, entryDose4,
                    pProcessDose1Amount, pProcessDose2Amount, pProcessDose3Amount, pProcessDose4Amount);

                // AddNew comes last, so nothing is appended if any conversion or lookup above
                // throws.
                orderDoseChangeDtlCollection.AddNew(orderDoseChangeDtl);
            }
            catch (TortaraException err)
            {
                // Adds this frame to the existing exception's call stack and rethrows the same
                // object, so callers see every method it passed through.
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                // Database and all other exceptions are wrapped with an empty message plus the
                // class and method name.
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Moves each non-empty stop value into the matching starting-dose box. In titrate,
        /// financial and reverse-financial modes it only copies. In template mode it also clears
        /// the copied slot's change-by and stop boxes, disables all starting boxes and clears the
        /// apply-changes box. Any other mode changes only the label.
        /// </summary>
        private void CurrentDoseDisplayChange()
        {
            string sMethodName = "CurrentDoseDisplayChange()";

            try
            {
                // The label is reset in every mode, before the mode check.
                lblCurrentDoseAmount.Text = "Starting Dose Amounts (mgs):";
                if ((iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox) || (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox) || (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox))
                {
                    // An empty stop box leaves its starting dose untouched. For example, stop1
                    // "30" and stop2 "" make start1 "30" while start2 keeps its old text.
                    if (txtStop1.Text.Length > 0)
                    {
                        txtStartingDose1.Text = txtStop1.Text;
                    }
                    if (txtStop2.Text.Length > 0)
                    {
                        txtStartingDose2.Text = txtStop2.Text;
                    }
                    if (txtStop3.Text.Length > 0)
                    {
                        txtStartingDose3.Text = txtStop3.Text;
                    }
                    if (txtStop4.Text.Length > 0)
                    {
                        txtStartingDose4.Text = txtStop4.Text;
                    }
                }
                else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    // Clearing happens per slot, and only for slots whose stop box had text.
                    if (txtStop1.Text.Length > 0)
                    {
                        txtStartingDose1.Text = txtStop1.Text;
                        txtFChangeBy1.Text = "";
                        txtStop1.Text = "";
                    }
                    if (txtStop2.Text.Length > 0)
                    {
                        txtStartingDose2.Text = txtStop2.Text;
                        txtFChangeBy2.Text = "";
                        txtStop2.Text = "";
                    }
                    if (txtStop3.Text.Length > 0)
                    {
                        txtStartingDose3.Text = txtStop3.Text;
                        txtFChangeBy3.Text = "";
                        txtStop3.Text = "";
                    }
                    if (txtStop4.Text.Length > 0)
                    {
                        txtStartingDose4.Text = txtStop4.Text;
                        txtFChangeBy4.Text = "";
                        txtStop4.Text = "";
                    }
                    // All four starting boxes are disabled, whichever slots were copied.
                    txtStartingDose1.Enabled = false;
                    txtStartingDose2.Enabled = false;
                    txtStartingDose3.Enabled = false;
                    txtStartingDose4.Enabled = false;
                    txtApplyChanges.Text = "";
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Collects the site's global report parameters, appends three dynamic parameters (client
        /// display id, a null, the order id) and prints through PrintReportSelector. The selector
        /// is told whether to use PDF printing from the user preference.
        /// </summary>
        protected void printTitrateDetoxcScheduleReport(int ReportID)
        {
            string sMethodName = "printReport()";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                var parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, MainSDIForm.appObject.SiteID, this.reportID, "");

                // Each position is parameters.Count + 1, evaluated before Add runs, so the dynamic
                // parameters continue the global numbering. For example, with 4 global parameters
                // they get positions 5, 6 and 7.
                parameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID), parameters.Count + 1));
                parameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 2), null, parameters.Count + 1));
                // Convert.ToInt32 throws if the order id cannot be converted to an int, and the
                // general catch wraps that.
                parameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 3), Convert.ToInt32(this.titrateorder.lOrderID), parameters.Count + 1));

                // The using block disposes the selector whether Print returns or throws.
                using (var printHelper = new Tortara.Framework.Report.PrintReportSelector(MainSDIForm, MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), ReportID, 3, parameters))
                {
                    printHelper.Print();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Reloads the order and redraws the form, then locks editing when past entries are shown
        /// or the main form is inactive.
        /// </summary>
        private void ShowPastChecked()
        {
            string sMethodName = "ShowPastChecked()";

            try
            {
                // The grid is cleared and titrateorder is replaced before loadInitialValues runs.
                ClearGrid();
                titrateorder = RetrieveOrderData(false);
                this.loadInitialValues();
                // Either condition disables hold/restart, delete, delete-all and save. Otherwise
                // those buttons keep whatever state earlier code left them in.
                if (chkShowPast.Checked || MainSDIForm.isInactive)
                {
                    btnHoldRestart.Enabled = false;
                    btnDelete.Enabled = false;
                    btnDeleteAll.Enabled = false;
                    btnSaveSchedule.Enabled = false;
                }
                // Runs on both paths, after any lock-out.
                PreferenceSetting();

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        
        /// <summary>
        /// Sets titrateorder.doseInfo and returns that same object. In any mode except template, it
        /// fetches the dose info of MainSDIForm.CurrentPatientID. Template mode gets a new, empty
        /// DoseInfo instead.
        /// </summary>
        public DoseInfo RetrieveDoseInfoData()
        {            
            string sMethodName = "RetrieveDoseInfoData()";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (iTitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    // Blocking on .Result wraps any fault from the task in an AggregateException.
                    // Even a TortaraException from the service therefore lands in the general
                    // catch and is wrapped again.
                    titrateorder.doseInfo = System.Threading.Tasks.Task.Run(() =>
                    DoseInfoServiceWrapper.GetDoseInfo(MainSDIForm.CurrentPatientID)).Result;
                }
                else
                {
                    titrateorder.doseInfo = new DoseInfo();
                }
                
                this.Cursor = Cursors.Default;
                return titrateorder.doseInfo;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            finally
            {
                // The finally block restores the default cursor on the error paths as well.
                this.Cursor = Cursors.Default;           
            }
        }

        /// <summary>
        /// Asks for confirmation. Only Yes proceeds; No and Cancel return without changes. The
        /// service result 0 counts as success and any other value shows an error message. On
        /// success the form is reset to add mode with a new, empty order.
        /// </summary>
        private void DeleteTemplate()
        {
            string sMethodName = "DeleteTemplate()";

            try
            {
                if (MessageBox.Show("Do you REALLY want to delete this template?",
                    "Delete the template?",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The selected id is read on the UI thread, so the task body only reads this
                    // int and the user id. A null selection converts to 0, and that id is still
                    // sent.
                    int tempVal = Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue);

                    var result = System.Threading.Tasks.Task.Run(() =>
                    TitrateDetoxOrderServiceWrapper.DeleteTitrateDetoxTemplate(tempVal, MainSDIForm.appObject.UserID)).Result;
                    if (result == 0)
                    {
                        MessageBox.Show("The Template has been deleted.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ClearControls();
                        ClearGrid();
                        // Lists and combos are reloaded after the clears.
                        LoadListsAndCombos();
                        cboTitrateUpDownType.Enabled = false;
                        btnAddEditTemplate.Text = "Add";
                        btnDeleteTemplate.Enabled = false;
                        // Add mode is set three ways: the status value, the button text "Add" and
                        // the disabled delete button.
                        iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuAdd;
                        titrateorder = new TitrateDetoxOrder();
                        // The replacement order is given an explicit empty detail collection.
                        TitrateDetoxDtlOrderCollection newCollection = new TitrateDetoxDtlOrderCollection();
                        titrateorder.titrateDetoxDtlOrderCollection = newCollection;
                    }
                    else
                    {
                        MessageBox.Show("There was an error deleting the Template.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                // Errors are shown to the user here instead of rethrown, so callers never receive
                // an exception from this method.
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, err));
            }
        }

        /// <summary>
        /// Switches the change-by label between milligrams and percent. If neither radio is
        /// checked, the label keeps its old text. The days-remaining calculation runs in every
        /// case.
        /// </summary>
        private void radTypeChange()
        {
            string sMethodName = "radTypeChange()";

            try
            {
                if (radFixedAmount.Checked)
                {
                    lblChangeDoseByType.Text = "Change Dose by XX mgs:";
                }
                else if (radFixedPercentage.Checked)
                {
                    lblChangeDoseByType.Text = "Change Dose by XX %:";
                }
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, err);
            }
        }

        /// <summary>
        /// Fills the form from the first row of dvTemplate. An empty view throws on dvTemplate[0],
        /// and the catch shows that error.
        /// </summary>
        private void LoadTemplateDetails(DataView dvTemplate)
        {
            string sMethodName = "LoadTemplateDetails()";

            try
            {
                titrateorder.eOrderTypeID = Convert.ToInt32(dvTemplate[0]["order_type_id"]);
                cboTitrateUpDownType.SelectedValue = titrateorder.eOrderTypeID;
                titrateorder.sMiscInfo = dvTemplate[0]["misc_info"].ToString();
                // The fixed-schedule fields used below are read only after ProcessMiscInfo has run
                // on the misc_info text.
                titrateorder.ProcessMiscInfo(titrateorder);

                // Schedule type 1 fills the boxes and calls ProcessTitrateGeneration. Type 2
                // fetches ready-made rows from the service and locks the inputs. Any other value
                // skips both branches, and only the doctor and reason controls at the end are
                // enabled.
                if (Convert.ToInt32(dvTemplate[0]["template_schedule_type_id"]) == 1)
                {
                    radFixedSchedule.Checked = true;
                    radFixedAmount.Checked = titrateorder.bFixedAmount;
                    // The percentage radio is set to the opposite of the amount radio, so exactly
                    // one of the two is checked.
                    radFixedPercentage.Checked = !titrateorder.bFixedAmount;
                    if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    {
                        dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
                    }
                    if (TitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    {
                        // Outside template mode, an empty starting box takes the patient's dose
                        // when that dose is above 0. For example, an empty box 1 with dblDose1 =
                        // 40 becomes "40", while a box already holding "35" keeps it. This
                        // dereferences titrateorder.doseInfo, so that must already be set, as
                        // RetrieveDoseInfoData does.
                        if (txtStartingDose1.Text.Length == 0 && titrateorder.doseInfo.dblDose1 > 0)
                            txtStartingDose1.Text = titrateorder.doseInfo.dblDose1.ToString();
                        if (txtStartingDose2.Text.Length == 0 && titrateorder.doseInfo.dblDose2 > 0)
                            txtStartingDose2.Text = titrateorder.doseInfo.dblDose2.ToString();
                        if (txtStartingDose3.Text.Length == 0 && titrateorder.doseInfo.dblDose3 > 0)
                            txtStartingDose3.Text = titrateorder.doseInfo.dblDose3.ToString();
                        if (txtStartingDose4.Text.Length == 0 && titrateorder.doseInfo.dblDose4 > 0)
                            txtStartingDose4.Text = titrateorder.doseInfo.dblDose4.ToString();
                    }

                    // A slot is loaded only when its change-by is above 0, and slots at 0 keep
                    // their current text. In template mode the starting value comes from the row's
                    // starting_valueN column. In other modes it stays as filled above.
                    if (titrateorder.dblFixedChangeBy1 > 0)
                    {
                        if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                        {
                            txtStartingDose1.Text = dvTemplate[0]["starting_value1"].ToString();
                        }
                        txtFChangeBy1.Text = titrateorder.dblFixedChangeBy1.ToString();
                        txtStop1.Text = titrateorder.dblFixedStop1.ToString();
                    }
                    if (titrateorder.dblFixedChangeBy2 > 0)
                    {
                        if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                        {
                            txtStartingDose2.Text = dvTemplate[0]["starting_value2"].ToString();
                        }
                        txtFChangeBy2.Text = titrateorder.dblFixedChangeBy2.ToString();
                        txtStop2.Text = titrateorder.dblFixedStop2.ToString();
                    }
                    if (titrateorder.dblFixedChangeBy3 > 0)
                    {
                        if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                        {
                            txtStartingDose3.Text = dvTemplate[0]["starting_value3"].ToString();
                        }
                        txtFChangeBy3.Text = titrateorder.dblFixedChangeBy3.ToString();
                        txtStop3.Text = titrateorder.dblFixedStop3.ToString();
                    }
                    if (titrateorder.dblFixedChangeBy4 > 0)
                    {
                        if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                        {
                            txtStartingDose4.Text = dvTemplate[0]["starting_value4"].ToString();                            
                        }
                        txtFChangeBy4.Text = titrateorder.dblFixedChangeBy4.ToString();
                        txtStop4.Text = titrateorder.dblFixedStop4.ToString();
                    }
                    txtApplyChanges.Text = titrateorder.iApplyChanges.ToString();
                    // Generation runs only after every box and the apply-changes count are filled.
                    ProcessTitrateGeneration(true);
                }
                else if (Convert.ToInt32(dvTemplate[0]["template_schedule_type_id"]) == 2)
                {
                    // Outside template mode, the existing start date is kept and becomes
                    // fixedStart below.
                    if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    {
                        dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
                    }
                    cboTitrateUpDownType.Enabled = false;
                    grpFixedSchedule.Enabled = false;

                    // In this branch the starting values always come from the template row,
                    // whatever the mode.
                    if (titrateorder.dblFixedChangeBy1 > 0)
                    {
                        txtStartingDose1.Text = dvTemplate[0]["starting_value1"].ToString();
                        txtFChangeBy1.Text = titrateorder.dblFixedChangeBy1.ToString();
                        txtStop1.Text = titrateorder.dblFixedStop1.ToString();
                    }
                    if (titrateorder.dblFixedChangeBy2 > 0)
                    {
                        txtStartingDose2.Text = dvTemplate[0]["starting_value2"].ToString();
                        txtFChangeBy2.Text = titrateorder.dblFixedChangeBy2.ToString();
                        txtStop2.Text = titrateorder.dblFixedStop2.ToString();
                    }
                    if (titrateorder.dblFixedChangeBy3 > 0)
                    {
                        txtStartingDose3.Text = dvTemplate[0]["starting_value3"].ToString();
                        txtFChangeBy3.Text = titrateorder.dblFixedChangeBy3.ToString();
                        txtStop3.Text = titrateorder.dblFixedStop3.ToString();
                    }
                    if (titrateorder.dblFixedChangeBy4 > 0)
                    {
                        txtStartingDose4.Text = dvTemplate[0]["starting_value4"].ToString();                        
                        txtFChangeBy4.Text = titrateorder.dblFixedChangeBy4.ToString();
                        txtStop4.Text = titrateorder.dblFixedStop4.ToString();
                    }
                    txtApplyChanges.Text = titrateorder.iApplyChanges.ToString();

                    TitrateDetoxDtlOrderCollection newCollection = new TitrateDetoxDtlOrderCollection();
                    titrateorder.titrateDetoxDtlOrderCollection = newCollection;
                    // The template id and start date are read into locals on the UI thread. The
                    // date round-trips through its string form, parsed under the current culture.
                    // The service is asked for "Pending" rows built from these values, the order
                    // type and the change counter converted to int.
                    int tempVal = Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue);
                    DateTime fixedStart = Convert.ToDateTime(dteFixedScheduleStart.BindableValue.ToString());
                    titrateorder.titrateDetoxDtlOrderCollection = System.Threading.Tasks.Task.Run(() =>
                    TitrateDetoxOrderServiceWrapper.FillTitrateDetoxDtlOrderCollectionFromTemplate(tempVal, fixedStart, titrateorder.eOrderTypeID, "Pending", Convert.ToInt32(titrateorder.lChangeCtr))).Result;
                    // titrateorder is replaced by what removePastDates returns, so the loop reads
                    // that order's collection.
                    titrateorder = removePastDates();
                    // The lock-outs sit inside the loop. If the service returns no rows, the
                    // inputs stay enabled and save and delete-all keep their earlier state.
                    foreach (TitrateDetoxOrderDtl dtlOrder in titrateorder.titrateDetoxDtlOrderCollection)
                    {
                        AddNewGridRecord(dtlOrder);
                        dtlOrder.dteChangeDate.ToShortDateString();
                        txtStartingDose1.Enabled = false;
                        txtStartingDose2.Enabled = false;
                        txtStartingDose3.Enabled = false;
                        txtStartingDose4.Enabled = false;
                        txtFChangeBy1.Enabled = false;
                        txtFChangeBy2.Enabled = false;
                        txtFChangeBy3.Enabled = false;
                        txtFChangeBy4.Enabled = false;
                        txtStop1.Enabled = false;
                        txtStop2.Enabled = false;
                        txtStop3.Enabled = false;
                        txtStop4.Enabled = false;
                        txtApplyChanges.Enabled = false;
                        btnGenerate.Enabled = false;
                        chkShowPast.Enabled = false;
                        btnSaveSchedule.Enabled = true;
                        btnDeleteAll.Visible = true;
                        // Delete-all is shown either way, but it is enabled only if the user holds
                        // delete permission on the Client module for this form's security object.
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(SecurityModules.Client, this.SecurityObjectID))
                        {
                            btnDeleteAll.Enabled = true;
                        }
                        else
                        {
                            btnDeleteAll.Enabled = false;
                        }
                    }
                }
                // Runs after either branch, and also when the schedule type is neither 1 nor 2.
                cboDoctor.Enabled = true;
                grpReasonNotes.Enabled = true;
                txtReason.Enabled = true;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                // Errors are shown here rather than rethrown, like DeleteTemplate.
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, err));
            }
        }

        /// <summary>
        /// Builds a schedule of order type 9 from dsReverseFinancialDetox for the current site and
        /// date, then fills the grid. The type combo and the fixed-schedule group are disabled, so
        /// the schedule comes only from that dataset.
        /// </summary>
        private void LoadReverseFinancialDetox()
        {
            string sMethodName = "LoadReverseFinancialDetox()";

            try
            {
                // bIsLoading is raised for the length of the load and lowered as the try block's
                // last step.
                bIsLoading = true;                
                titrateorder.eOrderTypeID = 9;
                cboTitrateUpDownType.SelectedValue = titrateorder.eOrderTypeID;
                titrateorder.sMiscInfo = "";
                dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
                cboTitrateUpDownType.Enabled = false;
                grpFixedSchedule.Enabled = false;

                TitrateDetoxDtlOrderCollection dtlCollection = new TitrateDetoxDtlOrderCollection();
                // The fill is called on a fresh collection, and its return value is used. The same
                // type id 9 set on the order is passed.
                dtlCollection = dtlCollection.FillTitrateDetoxDtlOrderCollection(dsReverseFinancialDetox, 9, MainSDIForm.appObject.SiteID, MainSDIForm.CurrentDate);
                titrateorder.titrateDetoxDtlOrderCollection = dtlCollection;
                foreach (TitrateDetoxOrderDtl dtlOrder in titrateorder.titrateDetoxDtlOrderCollection)
                {
                    AddNewGridRecord(dtlOrder);
                    dtlOrder.dteChangeDate.ToShortDateString();
                    // Save is enabled only if at least one row exists. An empty dataset leaves the
                    // save button as it was.
                    btnSaveSchedule.Enabled = true;
                }
                // Unlike the template branch, show-past and delete-all are set here whatever the
                // row count.
                chkShowPast.Enabled = false;
                btnDeleteAll.Visible = true;
                if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(SecurityModules.Client, this.SecurityObjectID))
                {
                    btnDeleteAll.Enabled = true;
                }
                else
                {
                    btnDeleteAll.Enabled = false;
                }

                bIsLoading = false;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, err));
            }
        }
    }
}
