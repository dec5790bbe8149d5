/*
 * Handles a payment form's side tasks: saving a quick flag, collecting flags and scheduled events
 * for the flag-message dialog, printing receipts and drug-screen labels, enabling controls from
 * security permissions, coloring the balance, and closing with a save prompt. Service calls run
 * through Task.Run and are blocked on with Wait or Result, so the UI thread waits for each server
 * round trip. Private helpers add their own entry to a TortaraException's call stack, or wrap any
 * other exception in a TortaraException, and then rethrow. Event handlers and showFlags do the
 * same wrapping but report the error through Error.Show instead of rethrowing. Shared state
 * includes quickFlag, FlagMessages, moLabelPrinter, _reportDefinition and _showFlags, which
 * nbtnPaymentInfo_Click switches off while the screen refreshes.
 */
#region USING DIRECTIVES

using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Xceed.Editors;
using Xceed.Grid;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ButtonPanel;
using Xceed.SmartUI.Controls.Docking;
using Xceed.SmartUI.Controls.NavigationPane;
using Xceed.SmartUI.Controls.Ribbon;
using Xceed.SmartUI.Controls.Splitter;
using Xceed.SmartUI.Controls.TaskBar;
using Xceed.SmartUI.Controls.TaskList;

using Solsalio.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using System.Runtime.Remoting.Messaging;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Report.Rendering;

#endregion

namespace Solsalio.Client
{
    public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Methods
        /// <summary>
        /// Builds a Flag from the flag combo, severity combo and notes box, then saves it through
        /// the flags service. If no flag is chosen and the notes box is empty, nothing is saved.
        /// The two branches pass the same values except for the flag text.
        /// </summary>
        private void saveQuickFlag()
        {
            // This name is recorded in the call stack or in the wrapping exception when an error
            // occurs.
            string METHOD_NAME = "saveQuickFlag()";

            try
            {
                // The server date is read once and reused for the create, enter, effective and
                // archive dates, so all four hold the same value.
                DateTime dtSysDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);
               
                // A SelectedIndex of -1 means no flag is picked. In that case a flag is saved only
                // if notes were typed.
                if (cboFlag.SelectedIndex != -1)
                {
                    Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);

                    // Convert.ToInt32 turns a null SelectedValue into 0, so a missing severity
                    // becomes 0. A value that cannot be converted throws, and the error is wrapped
                    // by the generic catch. The flag text is the combo's display text.
                    quickFlag = new Flag(0,    // Flag ID
                           payment.patient_id,                                                                                                    // Patient ID
                           Convert.ToInt32(cboSeverity.SelectedValue),                                                                           //Severity
                           cboSeverity.Text,                                                                                                     //Severity Description
                           ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,    // Created By User ID
                           dtSysDate,     // Create Date
                           dtSysDate,     // Enter Date
                           dtSysDate,     // Effective Date 
                           dtSysDate,     // Archive Date
                           1,             // Save State, set to Working
                           3,             // SourceType
                           cboFlag.Text,                                                                                                        // mcFlag
                           txtFlagNotes.Text,                                                                                                   // mcNote
                           false,                                                                                                           // IsNew,
                           false,                 //Is Lot-Based
                           "",                 //Lot Prefix
                           0                 //Module type
                           );
                    // Wait blocks until the save finishes. Any error from flagSave comes out
                    // wrapped in an AggregateException, so it reaches the generic Exception catch
                    // rather than the TortaraException catch.
                    Task.Run(() => FlagsServiceWrapper.flagSave(quickFlag)).Wait();
                }
                else if (txtFlagNotes.Text.Length > 0)
                {
                    Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);

                    // Notes were typed with no flag picked, so the flag text comes from the first
                    // entry in cboFlag. This assumes cboFlag holds at least one CodeTableItem. If
                    // the list is empty, Items[0] throws and the error is rethrown as a
                    // TortaraException.
                    quickFlag = new Flag(0,    // Flag ID
                           payment.patient_id,                                                                                                    // Patient ID
                           Convert.ToInt32(cboSeverity.SelectedValue),                                                                           //Severity
                           cboSeverity.Text,                                                                                                     //Severity Description
                           ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,    // Created By User ID
                           dtSysDate,     // Create Date
                           dtSysDate,     // Enter Date
                           dtSysDate,     // Effective Date 
                           dtSysDate,     // Archive Date
                           1,             // Save State, set to Working
                           3,             // SourceType
                           ((CodeTableItem)cboFlag.Items[0]).Description,                                                                          // mcFlag
                           txtFlagNotes.Text,                                                                                                   // mcNote
                           false,                                                                                                           // IsNew,		
                           false,                 //Is Lot-Based
                           "",                 //Lot Prefix
                           0                 //Module type
                           );
                    // This blocks the same way as the save in the first branch, and errors are
                    // wrapped the same way.
                    Task.Run(() => FlagsServiceWrapper.flagSave(quickFlag)).Wait();
                }
            }
            catch (TortaraException netex)
            {
                // TortaraException is passed on with this method added to its call stack. Other
                // exceptions are wrapped with the class and method name. The caller decides how to
                // report the error.
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The exception keeps its type and message and now also records this method on its
                // call stack.
                throw netex;
            }
            catch (SqlException sqlex)
            {
                // The SqlException catch must come before the Exception catch because SqlException
                // derives from Exception. It is wrapped with an empty message.
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                // Any other failure, including the AggregateException from a blocked task, is
                // wrapped here.
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shows the flag-message dialog for the current patient when flags are enabled and a
        /// client is loaded. Errors are shown to the user and not rethrown, and the cursor is reset
        /// in every case.
        /// </summary>
        private void showFlags()
        {
            string METHOD_NAME = "showFlags";
            try
            {
                // nbtnPaymentInfo_Click clears this field around RefreshScreen, so while it is
                // false this method does nothing.
                if (_showFlags)
                {
                    // A client ID of zero or less means no client is loaded, so no lookup and no
                    // dialog happen.
                    if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).currentClientID > 0)
                    {
                        FlagCollection FlagsCollection;
                        SchedEventItemInfoCollection SchedEventItemInfoCollection;
                        // Rebuilds FlagMessages and fills both out collections, which are then
                        // handed to the dialog.
                        this.RetrieveFlagsAndEventsForFlagMsg(out FlagsCollection, out SchedEventItemInfoCollection);
                        this.Cursor = Cursors.WaitCursor;
                        // If there are no flags and no events, the dialog is skipped, but the
                        // second retrieval and the focus change below still run.
                        if (this.FlagMessages.Count > 0)
                        {
                            // The patient ID is passed as a string, together with the flag and
                            // event collections from the retrieval above.
                            MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, new object[] { PatientID.ToString(), FlagsCollection, SchedEventItemInfoCollection });
                        }
                        // Fetches again after the dialog closes, or straight away when it was
                        // skipped, so FlagMessages holds a fresh copy from the server.
                        this.RetrieveFlagsAndEventsForFlagMsg(out FlagsCollection, out SchedEventItemInfoCollection);
                        this.txtPaymentAmount.Focus();
                    }
                }
                // Returning from inside try still runs the finally block, so the wait cursor is
                // cleared.
                return;
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // Runs after success and after each handled error, so the wait cursor set earlier
                // never stays on.
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// This method will retrieve notes, schedule and flag messages for the selected patient.
        /// </summary>
        private void RetrieveFlagsAndEventsForFlagMsg(out FlagCollection FlagsCollection, out SchedEventItemInfoCollection SchedEventItemInfoCollection)
        {
            // Callers get both out collections only when the method completes. On any exception
            // the error propagates and the out values never reach the caller.
            string METHOD_NAME = "RetrieveFlagsAndEventsForFlagMsg";
            try
            {
                // The existing list is cleared, or created on first use, so repeated calls do not
                // pile up duplicate entries.
                if (this.FlagMessages != null)
                {
                    this.FlagMessages.Clear();
                }
                else
                {
                    this.FlagMessages = new FlagMessageCollection();
                }
                // Runs after the list is reset and before the server fetch.
                InsertSystemFlags();
                // Result blocks until the service returns. A service error arrives as an
                // AggregateException and is wrapped by the generic catch.
                FlagsCollection = Task.Run(() => FlagsServiceWrapper.GetFlags(this.PatientID, false, "2,1", MainSDIForm.CurrentDate)).Result;
                // Temporary flags held in moFlags are merged into the fetched collection before it
                // is copied. This means the out collection and FlagMessages both include them.
                FlagsCollection.AddTemporaryFlags(moFlags);
                // Scheduled events are fetched for the main form's current patient and current
                // date, and this call also blocks on Result.
                SchedEventItemInfoCollection = Task.Run(() => SchedEventItemInfoServiceWrapper.GetFlags(MainSDIForm.CurrentPatientID, MainSDIForm.CurrentDate, 2)).Result;
                // Flags are added before events, so in FlagMessages every flag comes ahead of
                // every event.
                foreach (Flag item in FlagsCollection)
                {
                    this.FlagMessages.Add(item);
                }
                foreach (SchedEventItemInfo aSchedEventItemInfo in SchedEventItemInfoCollection)
                {
                    this.FlagMessages.Add(aSchedEventItemInfo);
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// Loads the receipt label settings, then prints NumberOfReceipts copies of the receipt
        /// report. If NumberOfReceipts is zero or negative, the loops run no times and nothing
        /// prints.
        /// </summary>
        private void PrintPaymentReceipt()
        {
            string METHOD_NAME = "PrintPaymentReceipt";
            try
            {
                // A new LabelPrinter replaces the one stored in moLabelPrinter on each call.
                moLabelPrinter = new LabelPrinter(MainSDIForm.Server);
                // Loads the printer settings for the receipt label, which supply the
                // ReportId used below.
                moLabelPrinter.Retrieve(MethEnumerators.LabelOptions.enuReceipts, moLabelPrinter);

                // When the preference is on, receipts print for any balance type. When it is off,
                // they print only when the selected balance type is the patient balance. For
                // example, with the preference off and another balance type selected, nothing is
                // printed.
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintReciptForNonPatientBalance"))
                {
                    for (int i = 0; i < NumberOfReceipts; i++)// added for printing multiple copies of the same receipt
                    {
                        // Each copy calls PrintReceipt, which builds its parameters and prints the
                        // report again.
                        PrintReceipt(moLabelPrinter.ReportId);
                    }
                }
                else if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)Tortara.Framework.WebAPI.Accounting.Shared.BalanceTypes.enuPatient)
                {
                    for (int i = 0; i < NumberOfReceipts; i++)// added for printing multiple copies of the same receipt
                    {
                        PrintReceipt(moLabelPrinter.ReportId);
                    }
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Closes the hosting popup when the form sits inside a PopupDialog, and otherwise closes
        /// the document by the string form of its Tag.
        /// </summary>
        private void CloseForm()
        {
            string METHOD_NAME = "CloseForm";
            try
            {
                // GetType is compared exactly, so a parent that is a subclass of PopupDialog takes
                // the else branch. A null ParentForm throws here, and the error is wrapped.
                if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    this.ParentForm.Close();
                }
                else
                {
                    // A null Tag throws on ToString, and the error is wrapped by the generic
                    // catch.
                    this.Close(this.Tag.ToString());
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Enables the toolbar, frames and buttons only when a patient is selected and the main
        /// form is not inactive. Otherwise nothing is changed, and controls keep whatever state
        /// they had.
        /// </summary>
        private void EnableControls()
        {
            string METHOD_NAME = "EnableControls";
            try
            {
                if (MainSDIForm.CurrentPatientID != 0 && !MainSDIForm.isInactive)
                {
                    // Enable panels for the selected patient
                    this.toolStrip1.Enabled = true;

                    // Retrieve button panel settings from the SecurityAccessCollection modeled 
                    // on the Outpatient Maintenance form design.
                    tsbtnAddEvent.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)MethEnumerators.AccessKeyType.Navigation, (int)MethEnumerators.MethAccessKeys.SchedulerAddFlagItem);
                    // The show-flags button is enabled without a permission check, unlike the
                    // buttons around it.
                    tsbtnShowFlags.Enabled = true;
                    // Undo availability is tied to the CloseCharges access key.
                    tsbtnUndo.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)MethEnumerators.AccessKeyType.Navigation, (int)MethEnumerators.MethAccessKeys.CloseCharges);
                    tsPaymentInfo.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)MethEnumerators.AccessKeyType.Navigation, (int)MethEnumerators.MethAccessKeys.EditPatientBalance);
                    tsReconcileBalances.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)MethEnumerators.AccessKeyType.Navigation, (int)MethEnumerators.MethAccessKeys.ReconcileBalances);

                    this.fraCurrentInformation.Enabled = true;
                    // The payments frame is checked against the AccessLevel key type, while the
                    // toolbar buttons above use Navigation.
                    this.fraPayments.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)MethEnumerators.AccessKeyType.AccessLevel, (int)MethEnumerators.MethAccessKeys.EnterPayments);
                    this.fraDosingFlag.Enabled = true;
                    this.pnlMain.Enabled = true;
                    this.pnlSave.Enabled = true;

                    // The balance-type combo can be changed only when useInsDeposit is set.
                    if (useInsDeposit)
                    {
                        this.cboBalanceType.Enabled = true;
                    }
                    else
                    {
                        this.cboBalanceType.Enabled = false;
                    }
                    if (!MainSDIForm.isInactive)
                    {
                        this.btnSave.Enabled = true;
                        this.btnSaveReceipt.Enabled = true;
                    }
                    else
                    {
                        this.btnSave.Enabled = false;
                        this.btnSaveReceipt.Enabled = false;
                    }
                    // Runs last, after the frames and panels holding the payment box have been
                    // enabled.
                    this.txtPaymentAmount.Focus();
                }   
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Colors the balance red when the amount, with currency formatting removed, is above zero.
        /// It is blue for zero, for a negative amount, or when the label is empty. For example, a
        /// balance of 0.00 is shown in blue.
        /// </summary>
        private void setCurrentBalanceLabelColor()
        {
            string METHOD_NAME = "setCurrentBalanceLabelColor";
            try
            {
                 // The length check keeps empty text from being passed to RemoveCurrencyFormating.
                 if (this.lblCurrentBalanceVal.Text.Length > 0)
                {
                    if (Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(this.lblCurrentBalanceVal.Text) > 0)
                    {
                        this.lblCurrentBalanceVal.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        this.lblCurrentBalanceVal.ForeColor = System.Drawing.Color.Blue;
                    }
                }
                else
                {
                    this.lblCurrentBalanceVal.ForeColor = System.Drawing.Color.Blue;
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Builds a new scheduled-event item with the current patient as its only attendee and
        /// opens the ScheduledEvent dialog in new mode. Returns true only when the dialog closes
        /// with OK. It makes two server lookups, one for the patient's display ID and one for the
        /// name.
        /// </summary>
        bool CreateNewEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId)
        {
            string METHOD_NAME = "CreateNewEvent()";
            try
            {
                // Create schedule item to be sent
                SchedEventItemInfo aSchedEventItemInfo = new SchedEventItemInfo();
                aSchedEventItemInfo.AttendeeCollection = new Attendees();
                Attendee anAttendee = new Attendee();
                string Display_ID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID);
                // The attendee key is the patient ID as a string, and the display ID and name come
                // from the lookups.
                anAttendee.Key = this.PatientID.ToString();
                anAttendee.GroupDetailID = (int)MethEnumerators.DataEntryGroupType.Patients;
                anAttendee.ShortDescription = "P";
                anAttendee.DisplayId = Display_ID;
                anAttendee.Description = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, this.PatientID);
                aSchedEventItemInfo.AttendeeCollection.Add(anAttendee);
                aSchedEventItemInfo.ScheduledEventObjectId = schedEventObjectId;
                aSchedEventItemInfo.StartDueDateTime = startDateTime;
                aSchedEventItemInfo.EndDueDateTime = endDateTime;
                // A round trip through ToString and Parse keeps only what the default format
                // prints, dropping fractions of a second. For example, 10:15:30.750 becomes
                // 10:15:30.
                aSchedEventItemInfo.FirstEventItemStartDueDate = DateTime.Parse(aSchedEventItemInfo.StartDueDateTime.ToString());
                aSchedEventItemInfo.FirstEventItemEndDueDate = DateTime.Parse(aSchedEventItemInfo.EndDueDateTime.ToString());
                // End of recurrence takes the local clock, not the main form's current date.
                aSchedEventItemInfo.EndOfRecurrence = DateTime.Now;
                // The current user becomes both the responsible user and the assigner.
                aSchedEventItemInfo.ResponsibleUserId = this.SdiParent.appObject.UserID;
                aSchedEventItemInfo.AssignedById = this.SdiParent.appObject.UserID;
                this.Cursor = Cursors.WaitCursor;
                // The SchedulerAddFlagItem access key is passed with the dialog request, along
                // with the new mode and the prepared item.
                if (this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", (int)MethEnumerators.MethAccessKeys.SchedulerAddFlagItem, false, 0, 0, new object[] { MethEnumerators.ScheduledEventModes.newMode, aSchedEventItemInfo }) == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // The cursor is reset even when the dialog or a lookup throws.
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Fetches the report definition for reportID through the remote data service and stores it
        /// in _reportDefinition.
        /// </summary>
        private void getReportDefinition(int reportID)
        {
            string METHOD_NAME = "getReportDefinition";
            try
            {
                _reportDefinition = new DataSet();
                // Result blocks until the data returns. If the call fails, _reportDefinition is
                // left holding the empty DataSet created just above.
                _reportDefinition = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, new object[] { null, reportID, false })).Result;
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Builds the global report parameters for the site and report, adds three dynamic
        /// parameters, and prints the report through PrintReportSelector.
        /// </summary>
        private void PrintReceipt(int reportID)
        {
            const string METHOD_NAME = "PrintOrder";
            try
            {
                    this.Cursor = Cursors.WaitCursor;

                    // The global parameters come first. The dynamic parameters appended below are
                    // numbered after them.
                    List<ReportParameterInfo> reportParameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, reportID, null, null);

                    // Add group parameters
                    reportParameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), currentBalanceType, (reportParameters.Count + 1)));
                    // Each position is Count + 1, worked out before the Add. For example, with 4
                    // global parameters, dynamicParam1 gets 5, dynamicParam2 gets 6 and
                    // dynamicParam3 gets 7. The first dynamic parameter is the current balance
                    // type.
                    reportParameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID), (reportParameters.Count + 1)));
                    // The third dynamic parameter is the main form's current date.
                    reportParameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), MainSDIForm.CurrentDate, (reportParameters.Count + 1)));

                    // The UsePDFPrintForReports preference is passed to the selector, and the
                    // using block disposes the selector after Print returns or throws.
                    using (Tortara.Framework.Report.PrintReportSelector printReportSelector = new Tortara.Framework.Report.PrintReportSelector(MainSDIForm, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID,
                                                                                                                                                      2, reportParameters))
                    {
                        printReportSelector.Print();
                    }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // The cursor is reset on both success and failure.
                this.Cursor = Cursors.Default;
            }
        }
       #endregion

        #region Public Methods
        /// <summary>
        /// Returns true to cancel the close only when the user picks Cancel. If the form is not
        /// dirty, no patient is set, or the user lacks save permission, it returns false without
        /// asking. In that case pending changes are not saved.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            string METHOD_NAME = "CancelClosePrompt";
            try
            {
                if (this.isDirty && this.PatientID != 0)
                {
                    if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short)MethEnumerators.AccessKeyType.Navigation, this.SecurityObjectID))
                    {

                        // The prompt has three buttons: Yes saves and then lets the form close, No
                        // lets it close without saving, and Cancel keeps it open.
                        DialogResult result = MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (result == DialogResult.Cancel)
                        {
                            return true;
                        }

                        if (result == DialogResult.No)
                        {

                            return false;
                        }

                        if (result == DialogResult.Yes)
                        {
                            // SaveData runs before false is returned, so the save finishes first
                            // and then the close goes ahead.
                            this.SaveData();
                            return false;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Creates a drug-screen sample for the current patient at the local clock time and prints
        /// its labels using the label printer settings for this label type.
        /// </summary>
        public void Print()
        {
            string METHOD_NAME = "Print";

            try
            {
                int iActualClientID = this.PatientID;
                LabelPrinter oLabelPrinter = new LabelPrinter(MainSDIForm.Server);
                LabelPreparation oLabelPreparation = new LabelPreparation(MainSDIForm);
                // Retrieve has to run before printing because it supplies the ReportId used below.
                oLabelPrinter.Retrieve(MethEnumerators.LabelOptions.enuUALabels, oLabelPrinter);
                // The sample is created first because its ID is needed for printing.
                int iSampleId = oLabelPreparation.CreateDrugScreenSample(iActualClientID, DateTime.Now);
                oLabelPreparation.PrintDrugScreenLabels(iSampleId, oLabelPrinter.ReportId, Tortara.Framework.Common.Forms.CommonMethods.GetUserSiteID(MainSDIForm.appObject));
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Whenever the form gets focus, focus moves to the payment amount box.
        /// </summary>
        private void Payments_GotFocus(object sender, EventArgs e)
        {
            string METHOD_NAME = "Payments_GotFocus";
            try
            {
                    this.txtPaymentAmount.Focus();
                    return;
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Errors from Print are shown to the user here instead of propagating.
        /// </summary>
        private void btnPrintLabels_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnPrintLabels_Click";
            try
            {

                Print();
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Removes the selected charge row and then recalculates the balance, clears the extra
        /// charge fields, recalculates the recommended payment and calls setCRDB. If no row is
        /// selected, nothing happens.
        /// </summary>
        private void tsbtnDelete_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "tsbtnDelete_Click";

            try
            {
                if (grdCharges.CurrentRow != null)
                {
                    grdCharges.CurrentRow.Remove();
                    // These steps run only after the row is removed, so they work on the grid
                    // without it.
                    CalculateNewBalance();
                    ClearAdditionalChargeFields();
                    CalculateRecommendedPayment();
                    setCRDB();
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Opens the comments dialog with the patient ID, the patients group type and the payment
        /// comment type, all passed as strings.
        /// </summary>
        private void btnComments_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnComments_Click";
            try
            {
                MainSDIForm.ShowDialogDoc("Solsalio.Client.Comments", "Accounting Comments", Convert.ToInt32(MethEnumerators.MethAccessKeys.PatientComments), false, 0, 0, new string[] { this.PatientID.ToString(), ((int)MethEnumerators.DataEntryGroupType.Patients).ToString(), ((int)MethEnumerators.CommentTypes.Payment).ToString() });
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// If the form is dirty and the user may save, the user is asked Yes or No. Yes runs the
        /// save handler and then closes, and No closes without saving. Without save permission, or
        /// when nothing changed, the form closes without asking.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                if (this.isDirty)
                {
                    if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short)MethEnumerators.AccessKeyType.Navigation, this.SecurityObjectID))
                    {
                        if (MessageBox.Show("You have Payments/Charges that have not been saved.\n Do you wish to save before closing?", "Save Changes?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The save handler runs first and then CloseForm runs, in that order.
                            this.btnSave_Click(sender, e);
                            this.CloseForm();
                        }
                        else
                        {
                            CloseForm();
                        }
                    }
                    else
                    {
                        CloseForm();
                    }
                }
                else
                {
                    this.CloseForm();
                }
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Opens the reconcile dialog for the main form's current patient under the
        /// ReconcileBalances access key.
        /// </summary>
        private void nbtnReconcile_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "nbtnReconcile_Click";
            try
            {
                MainSDIForm.ShowDialogDoc("Solsalio.Client.ReconcileBalance", "Reconcile Balances", (int)MethEnumerators.MethAccessKeys.ReconcileBalances, false, 0, 0, new object[] { MainSDIForm.CurrentPatientID });
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Saves through CallSave with true, and any error is shown to the user.
        /// </summary>
        private void btnSaveReceipt_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "saveQuickFlag()";
            try
            {
                CallSave(true);
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Opens a new-event dialog running from the current date to the same time one day later,
        /// with object ID 0. For example, 9:00 today to 9:00 tomorrow. The dialog's result is
        /// ignored.
        /// </summary>
        private void btnAddNewEvent_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnAddNewEvent_Click";
            try
            {
                CreateNewEvent(MainSDIForm.CurrentDate, MainSDIForm.CurrentDate.AddDays(1), 0);
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Opens the payment information dialog and then refreshes the screen with payment info
        /// marked for refresh.
        /// </summary>
        private void nbtnPaymentInfo_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "nbtnPaymentInfo_Click";
            try
            {
                MainSDIForm.ShowDialogDoc("Solsalio.Client.PaymentInformation", "Payment Information", (int)MethEnumerators.MethAccessKeys.EditPatientBalance, false, 0, 0, new object[] { this.PatientID });
                this.NeedsPaymentInfoRefresh = true;
                // While _showFlags is false, showFlags does nothing, so the refresh does not open
                // the flag-message dialog. The flag is turned back on afterwards.
                this._showFlags = false;
                this.RefreshScreen();
                this._showFlags = true;
            }
            catch (TortaraException netex)
            {
                netex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
    }
}
