/*
 * Saves orders from the Orders form, offers to print them as a report, and handles the form's
 * save, schedule and date-control events. Saving runs from btnSave_Click to SaveData, which needs
 * an order type to be chosen. SaveData then calls SaveOrder, which adds the current patient to the
 * batch selection list and passes every selected patient id to the batch SaveOrder overload. The
 * shared field mlOrderId carries the first saved order's id from SaveOrder to PrintOrders, so
 * printing has to happen before SaveData sets it back to zero in single-change mode. Helper
 * methods wrap failures in TortaraException and push this class and procedure name onto its call
 * stack, while event handlers show the error with Error.Show and do not rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.Report;
using System.Windows.Automation;
using Janus.Windows.GridEX;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Janus.Windows.Schedule;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Solsalio.Common;
using Solsalio.Common.Forms;
using System.Data;
using System.Windows.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Scanning;
using Tortara.Framework.ExceptionManagement;
using static System.Net.Mime.MediaTypeNames;
using Color = System.Drawing.Color;
using Microsoft.AspNetCore.SignalR.Client;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.Biometrics;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.Report.Rendering;
using static Solsalio.Common.MethEnumerators;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.CheckIn;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region:Protected Methods
        /// <summary>
        /// Because the method is virtual, a derived form can replace this prompt. The message is
        /// filled from ERR_DAILY_DOSE_EXCEEDS_MAX using the total, the maximum and the patient name
        /// in parentheses, or an empty string when no name is given or it is only whitespace.
        /// </summary>
        protected virtual DialogResult ShowTotalDoseAmountExceedsMaximumDoseAmountMessage(Double totalDose, Double maximumDose,
            string patientName = null)
        {
            // The format arguments are passed in this order: total dose, maximum dose, then the
            // bracketed name.
            return MessageBox.Show(string.Format(ERR_DAILY_DOSE_EXCEEDS_MAX, totalDose, maximumDose, string.IsNullOrWhiteSpace(patientName) ? string.Empty : "(" + patientName + ")"), "Validation Error!");
        }

        protected double SumNumericTextBoxes(IEnumerable<NNumericTextBox> controls)
        {
            // An empty sequence is rejected the same way as null, with an ArgumentNullException
            // that names controls.
            if (controls == null || !controls.Any())
                throw new ArgumentNullException("controls");

            return controls.Sum((control) =>
            {
                return !string.IsNullOrWhiteSpace(control.Text) ? Convert.ToDouble(control.Text) : 0;
            });
        }



        #endregion

        /// <summary>
        /// Save the Order
        /// </summary>
        private Boolean SaveOrder()
        {
            // Stays null when the batch ends up empty, and that makes the method return false.
            IEnumerable<OrderResult> result = null;

            #region: Batch Order Form Processing
            // Adds the form's current patient when the batch is empty or doesn't yet hold that
            // patient's key. A single-patient save therefore goes through the same batch path, and
            // a patient who is already selected is not added twice.
            if (!BatchOrderSelectedPatients.Any() ||
                !BatchOrderSelectedPatients.Any(item => Convert.ToInt32(item.Key) == PatientID))
            {
                // A PatientID of zero or less adds nothing, so an empty batch reaches the "Please
                // select a patient" prompt below.
                if (PatientID > 0)
                {
                    BatchOrderSelectedPatients.Add(new Tortara.Framework.WebAPI.Core.Shared.SelectionFormItem()
                    {
                        Description = string.Empty,
                        DisplayId = string.Empty,
                        Key = Convert.ToString(PatientID)
                    });
                }
            }

            if (BatchOrderSelectedPatients.Any())
            {
                // Every key in the batch must parse as an integer, or Convert.ToInt32 throws and
                // the whole save is wrapped as a TortaraException by SaveData.
                result = SaveOrder(BatchOrderSelectedPatients.Select(patient => Convert.ToInt32(patient.Key)));

                // Only the first result's order id is kept in mlOrderId, and PrintOrders reads it
                // later. With several patients, the other order ids are not stored here, and a
                // result with no Order stores 0.
                if (result.Count() > 0)
                    mlOrderId = result.FirstOrDefault()?.Order?.lOrderID ?? 0;
            }
            else
            {
                // The result stays null here, so the save reports failure and SaveData does none
                // of its post-save steps.
                MessageBox.Show("Please select a patient.");
            }
            #endregion

            // Reports success when at least one patient's order saved, even if other orders in the
            // batch did not.
            if (result != null)
                return result.Where(or => or.Success).Any();

            return false;
        }

        /// <summary>
        /// Sends an approved order for processing only when its next processing date is the
        /// application's current date. Dates are compared as short date strings, so the time of day
        /// is ignored. Each order type passes the detail id from its own detail object, and types
        /// not listed here are skipped without error. Each service call runs on a pool thread, and
        /// this method blocks on .Result until the call finishes; any exception that comes back is
        /// wrapped by the catch blocks below.
        /// </summary>
        private void ProcessOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order newOrder, bool bApproved)
        {
            string ProcName = "ProcessOrder";

            try
            {
                // Only process orders whose next processing date is today
                if (Convert.ToDateTime(newOrder.sNextProcessingDate).ToShortDateString() ==
                    MainSDIForm.CurrentDate.ToShortDateString())
                {
                    if (bApproved)
                    {
                        switch (newOrder.eOrderTypeID)
                        {
                            // Methadose orders take the detail id from the special takeouts detail
                            // and pass the Methadose constant, which equals eOrderTypeID in this
                            // branch.
                            case (int)Constants.OrderTypes.Methadose:
                                _ = Task.Run(() => OrderServiceWrapper.ProcessOrder((int)newOrder.lOrderID, (int)Constants.OrderTypes.Methadose,
                                    (int)newOrder.oOrderSpecialTakeoutsDtl.lOrderDetailID,
                                    MainSDIForm.appObject.UserID)).Result;
                                break;
                            // All of these dose-change types share one call that uses the first
                            // entry of the dose change detail collection. An empty collection
                            // throws, and that exception is wrapped below.
                            case (int)Constants.OrderTypes.DoseChange:
                            case (int)Constants.OrderTypes.DoseChangeWithAmountXX:
                            case (int)Constants.OrderTypes.Detox:
                            case (int)Constants.OrderTypes.StartDetox:
                            case (int)Constants.OrderTypes.StartMaintenance:
                            case (int)Constants.OrderTypes.TitrateDownHold:
                                _ = Task.Run(() => OrderServiceWrapper.ProcessOrder((int)newOrder.lOrderID, newOrder.eOrderTypeID,
                                    (int)newOrder.oOrderDoseChangeDtlCollection[0].lOrderDetailID,
                                    MainSDIForm.appObject.UserID)).Result;
                                break;
                            // Schedule frequency changes take their detail id from the schedule
                            // phase change detail.
                            case (int)Constants.OrderTypes.TakeHomeFrequencyChange:
                                _ = Task.Run(() => OrderServiceWrapper.ProcessOrder((int)newOrder.lOrderID, newOrder.eOrderTypeID,
                                    (int)newOrder.oOrderSchedulePhaseChangeDtl.lOrderDetailID,
                                    MainSDIForm.appObject.UserID)).Result;
                                break;
                            // Patient transfers take their detail id from the drug type change
                            // detail.
                            case (int)Constants.OrderTypes.PatientTransfer:
                                _ = Task.Run(() => OrderServiceWrapper.ProcessOrder((int)newOrder.lOrderID, newOrder.eOrderTypeID,
                                    (int)newOrder.oOrderDrugTypeChangeDtl.lOrderDetailID,
                                    MainSDIForm.appObject.UserID)).Result;
                                break;
                        }
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                // The same exception object is rethrown, so the call stack entry pushed above
                // travels with it to the caller.
                throw nex;
            }
            catch (SqlException e)
            {
                // A SqlException and any other exception are wrapped the same way, with an empty
                // message and this procedure name.
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
        }

        /// <summary>
        /// Save any changes made to an order.
        /// </summary>
        private void SaveData()
        {
            string ProcName = "SaveData";
            try
            {
                // Do not allow an order type to not be selected.
                if ((cboOrder.SelectedIndex >= 0))
                {
                    // The wait cursor stays on through the save and any print prompt, and is set
                    // back to the default after the try block.
                    this.Cursor = Cursors.WaitCursor;

                    // SaveOrder returns true when at least one order saved. On false, none of the
                    // steps below run, the form stays open and the batch selection is kept.
                    if (SaveOrder())
                    {
                        this.bDialogResult = DialogResult.Yes;
                        // Clearing the batch makes the next SaveOrder start again from the current
                        // patient alone.
                        BatchOrderSelectedPatients.Clear();

                        // In single-change mode, the print prompt appears only when the
                        // PromptToPrintOrder preference converts to true, and afterwards the form
                        // is reset for the next order. The preference name is matched after
                        // lower-casing both sides, and Single throws if there is no matching
                        // preference or more than one.
                        if (btnSave.Enabled && miOrderMode == OrderMode.singleChange)
                        {
                            if (Convert.ToBoolean(MainSDIForm.appObject.Preferences.Where(p =>
                                    p.PreferenceName.ToLower() == "PromptToPrintOrder".ToLower()).Single()
                                    .PreferenceValue) &&
                                MessageBox.Show(
                                    "The order was saved successfully. Would you like to print a copy of the order at this time?",
                                    "Order Saved", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // PrintOrders must run before mlOrderId is set to zero just below,
                                // because it prints the order with that id.
                                PrintOrders();
                            }

                            mlOrderId = 0;
                            clearFieldsPostSave();
                            // After the fields are cleared, focus moves to the main form's patient
                            // search box, and OnDoseInfoChanged notifies the main form of the new
                            // dose data.
                            MainSDIForm.cboPatientSearch.Focus();
                            isDirty = false;
                            MainSDIForm.OnDoseInfoChanged();
                            cboNewDoseType.SelectedIndex = -1;
                            cboNewDrugType.SelectedIndex = -1;
                            isDirty = false;
                        }

                        else if (btnSave.Enabled && miOrderMode == OrderMode.multipleChange)
                        {
                            btnSave.Enabled = false;

                            DialogResult res = MessageBox.Show(
                                "The order was saved successfully. Would you like to print a copy of the order at this time?",
                                "Order Saved", MessageBoxButtons.YesNo);

                            isDirty = false;

                            if (res == DialogResult.Yes)
                            {
                                PrintOrders();
                            }

                            MainSDIForm.OnDoseInfoChanged();
                        }

                        // A form with no Tag closes after a successful save, while a form with a
                        // Tag stays open.
                        if (Tag == null)
                        {
                            this.Close();
                        }
                    }

                }

                else
                {
                    // Reached when no order type is selected; nothing is saved.
                    MessageBox.Show("Please select an order type.",
                        "Select Order Type");
                }
            }
            catch (TortaraException nex)
            {
                // Same wrapping pattern as ProcessOrder: TortaraException gets this procedure
                // pushed and is rethrown, and anything else is wrapped.
                nex.CallStack.Push(CLASS_NAME, ProcName);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }

            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Print the currently selected order.
        /// </summary>
        private void PrintOrders()
        {
            string ProcName = "PrintOrders";
            try
            {
                this.Cursor = Cursors.WaitCursor;


                // Casts the stored order id to int. A value of 0, as left after a single-change
                // reset, is still passed on to PrintOrder.
                int orderID = (int)this.mlOrderId;

                PrintOrder(orderID);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the report parameters in two steps. It first takes the site's global parameters
        /// for this report id. It then appends eight parameters named dynamicParam1 to
        /// dynamicParam8, each given the position one past the list's current count. Only the fifth
        /// carries the order id, the eighth is false, and the rest are null. For example, with 4
        /// global parameters, dynamicParam1 gets position 5 and dynamicParam5, the order id, gets
        /// position 9.
        /// </summary>
        private void PrintOrder(int orderID)
        {
            string ProcName = "PrintOrder";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                int reportId = 30;
                int iSummaryId = 3;
                List<ReportParameterInfo> reportParameters = ReportRenderingHelperMethods.GetGlobalReportParameters(
                    MainSDIForm.Server, MainSDIForm.appObject.SiteID, reportId, "");
                // Each position is read from Count before its own Add, so the positions stay
                // consecutive only if these Adds keep this order.
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), null,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 2), null,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 3), null,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 4), null,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 5), orderID,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 6), null,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 7), null,
                    reportParameters.Count + 1));
                reportParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 8), false,
                    reportParameters.Count + 1));



                // The UsePDFPrintForReports preference selects PDF printing, and the using block
                // disposes the selector after Print returns.
                using (PrintReportSelector printSelector = new PrintReportSelector(MainSDIForm,
                           MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportId,
                           iSummaryId, reportParameters))
                {
                    printSelector.Print();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            finally
            {
                // This also runs when PrintOrder is called from SaveData, so SaveData's wait
                // cursor ends once printing finishes.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a list of records separated by semicolons, one for each of the four dose-change
        /// process dates whose IsDirty flag is set, in order from DC1 to DC4. Each record has 15
        /// comma-separated fields: 0, 1, the short date, the values of txt1 to txt4, that slot's
        /// four new doses, then four zeros. Empty text counts as 0. For example, if only DC1 is
        /// dirty, txt1 holds "60" and new dose 1 holds "55", the result is
        /// "0,1,&lt;date&gt;,60,0,0,0,55,0,0,0,0,0,0,0".
        /// </summary>
        private string CalcDoseParam()
        {
            string ProcName = "CalcDoseParam";
            try
            {
                string strReturn = "";
                // The DC1 date is parsed before its IsDirty check, so a value that is not a date
                // makes the method throw even when DC1 is not included.
                string strProcessDate =
                    Convert.ToDateTime(dteDC1ProcessDate.BindableValue.ToString()).ToShortDateString();

                if (dteDC1ProcessDate.IsDirty)
                {
                    strReturn += 0 + "," + 1 + "," + strProcessDate + "," +
                                 (txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text)) + "," +
                                 (txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text)) + "," +
                                 (txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text)) + "," +
                                 (txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text)) + "," +
                                 (txtDC1NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose1.Text)) + "," +
                                 (txtDC1NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose2.Text)) + "," +
                                 (txtDC1NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose3.Text)) + "," +
                                 (txtDC1NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose4.Text)) + "," +
                                 (0) + "," + (0) + "," + (0) + "," + 0;
                }

                // Each later record starts with ";" whether or not an earlier record was written,
                // so if only DC2 is dirty the result begins with ";".
                if (dteDC2ProcessDate.IsDirty)
                {
                    strReturn += ";" + 0 + "," + 1 + "," +
                                 Convert.ToDateTime(dteDC2ProcessDate.BindableValue.ToString()).ToShortDateString() +
                                 "," + (txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text)) + "," +
                                 (txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text)) + "," +
                                 (txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text)) + "," +
                                 (txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text)) + "," +
                                 (txtDC2NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose1.Text)) + "," +
                                 (txtDC2NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose2.Text)) + "," +
                                 (txtDC2NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose3.Text)) + "," +
                                 (txtDC2NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose4.Text)) + "," +
                                 (0) + "," + (0) + "," + (0) + "," + 0;
                }

                if (dteDC3ProcessDate.IsDirty)
                {
                    strReturn += ";" + 0 + "," + 1 + "," +
                                 Convert.ToDateTime(dteDC3ProcessDate.BindableValue.ToString()).ToShortDateString() +
                                 "," + (txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text)) + "," +
                                 (txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text)) + "," +
                                 (txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text)) + "," +
                                 (txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text)) + "," +
                                 (txtDC3NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose1.Text)) + "," +
                                 (txtDC3NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose2.Text)) + "," +
                                 (txtDC3NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose3.Text)) + "," +
                                 (txtDC3NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose4.Text)) + "," +
                                 (0) + "," + (0) + "," + (0) + "," + 0;
                }

                if (dteDC4ProcessDate.IsDirty)
                {
                    strReturn += ";" + 0 + "," + 1 + "," +
                                 Convert.ToDateTime(dteDC4ProcessDate.BindableValue.ToString()).ToShortDateString() +
                                 "," + (txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text)) + "," +
                                 (txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text)) + "," +
                                 (txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text)) + "," +
                                 (txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text)) + "," +
                                 (txtDC4NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose1.Text)) + "," +
                                 (txtDC4NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose2.Text)) + "," +
                                 (txtDC4NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose3.Text)) + "," +
                                 (txtDC4NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose4.Text)) + "," +
                                 (0) + "," + (0) + "," + (0) + "," + 0;
                }

                // Returns an empty string when none of the four dates is dirty.
                return strReturn;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, e);
            }
        }

        #region: Control Events

        /// <summary>
        /// Reset the required field markers and save the order.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string ProcName = "btnSave_Click";
            try
            {
                // The required-field markers are reset before saving. Any exception from the save
                // stops here and is shown with Error.Show rather than passed up.
                initRequied();
                SaveData();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }

        private void initRequied()
        {
            // Setting Color.Empty removes the doctor label's own colour, so it shows its inherited
            // colour again.
            lblDoctor.ForeColor = System.Drawing.Color.Empty;
            lblRequired.Visible = false;
        }

        private void cboPreselectedOrders_TextChanged(object sender, EventArgs e)
        {
        }

        private void chkGenerateSchedule_CheckedChanged(object sender, EventArgs e)
        {
            string ProcName = "chkGenerateSchedule_CheckedChanged";
            try
            {
                // Both schedule groups follow the checkbox: checked enables them, unchecked
                // disables them.
                grpChangeDoseBy.Enabled = grpIntervalSchedule.Enabled = chkGenerateSchedule.Checked;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }

        private void dteDCProcessDate_TextChanged(object sender, System.EventArgs e)
        {
            string ProcName = "dteDCProcessDate_TextChanged";
            try
            {
                // The sender must be an NJanusCalendar, or the cast throws and the error is shown
                // with Error.Show.
                NJanusCalendar calTemp = (NJanusCalendar)sender;

                // CalcDoseParam reads this calendar IsDirty flag to decide whether to include that
                // date's record.
                if (calTemp.IsDirty == true)
                {
                    calTemp.IsDirty = false;
                }

                else
                {
                    calTemp.IsDirty = true;
                }

                this.setIsDirty(sender, e);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }

        private void optFixedAmountOrPercentage_CheckedChanged(object sender, EventArgs e)
        {
            string ProcName = "optFixedAmountOrPercentage_CheckedChanged";
            try
            {
                // Both radio buttons share this handler. The label reads mgs when fixed amount is
                // checked and % otherwise.
                if (optFixedAmount.Checked)
                {
                    lblChangeDose.Text = "Change Dose Amount by XX mgs:";
                }

                else
                {
                    lblChangeDose.Text = "Change Dose Amount by XX %:";
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }




        /// <summary>
        /// Locks Generate Detox schedule fields depending on the Titrate up/down value selected by talking to the database
        /// </summary>
        private void LockDetoxGenerateScheduleFields()
        {
            string ProcName = "LockDetoxGenerateScheduleFields";
            try
            {
                // When no titrate type is selected, the fields are left as they are.
                if (cboTitrateUpDownType.SelectedIndex != -1)
                {
                    int iOperator = 0;
                    // Looks up the operator for the selected titrate type through
                    // MainSDIForm.Server. An operator of 0 disables the generate-schedule
                    // checkbox.
                    iOperator = Common.Common.GetTitrateOperator(MainSDIForm.Server,
                        Convert.ToInt32(cboTitrateUpDownType.SelectedValue));
                    chkGenerateSchedule.Enabled = iOperator != 0 ? true : false;
                    // The groups are enabled only when the operator is nonzero and the checkbox is
                    // not unchecked. For example, operator 1 with the box checked enables both
                    // groups, while operator 0 disables both whatever the box shows.
                    grpChangeDoseBy.Enabled = grpIntervalSchedule.Enabled =
                        (iOperator == 0 |
                         chkGenerateSchedule.CheckState == CheckState.Unchecked == true)
                            ? false
                            : true;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }

        private void cboTitrateUpDownType_TextChanged(object sender, EventArgs e)
        {
            string ProcName = "cboTitrateUpDownType_TextChanged";
            try
            {
                // Skipped while bLoading is true, so filling the combo during loading does not
                // trigger the database lookup.
                if (!bLoading)
                {
                    this.LockDetoxGenerateScheduleFields();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }

        private void RecalcReturnDate(System.Object sender, System.EventArgs e)
        {
            string ProcName = "RecalcReturnDate";
            try
            {
                //  if other controls are being updated with Bind don't recalc ReturnDate
                //  than recalc it explicitly in LoadControls
                if (!bBinding && !bLoading)
                {
                    // Blank takeout text counts as 0. Text that is not numeric throws, and the
                    // error is shown with Error.Show.
                    int iNumTakeouts = 0;

                    if (dteProcessDate.BindableValue != System.DBNull.Value)
                    {
                        if (txtTotalTakeouts.Text.Length > 0)
                        {
                            iNumTakeouts = Convert.ToInt32(txtTotalTakeouts.Text);
                        }

                        // The return date is calculated from the process date as a string, the
                        // current drug type and the takeout count, using the server and
                        // preferences, and is shown as text.
                        txtReturnDate.Text = Tortara.Framework.WebAPI.Common.Common.ApplicationCommonMethods
                            .CalculateReturnDate(MainSDIForm.Server, MainSDIForm.appObject.Preferences,
                                Convert.ToDateTime(dteProcessDate.BindableValue).ToString(), iCurrentDrugType,
                                iNumTakeouts);
                    }

                    else
                    {
                        // Returning here skips the isDirty assignment below, so an empty process
                        // date does not mark the form dirty.
                        return;
                    }


                }

                // While bBinding is true and not loading, no return date is calculated, but the
                // form is still marked dirty.
                if (bLoading == false)
                {
                    isDirty = true;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error
                    .Show(new TortaraException("", CLASS_NAME, ProcName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, ex));
            }
        }
        #endregion
    }
}
