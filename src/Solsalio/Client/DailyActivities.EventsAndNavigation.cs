/*
 * Runs the daily activities screen: a patient list filtered by counselor, detail tabs for the
 * selected patient, and actions on that patient's scheduled events, orders, flags and drug
 * screens. Picking a patient row sends its id to the main form, raises every mbRefresh flag and
 * reloads only the tab on show. SwitchTabs later reloads any other tab when it is opened, and each
 * Init method clears its own flag after a successful load. Service calls are run through Task.Run
 * and read with .Result, so the UI thread waits for each answer. Event handlers show errors
 * themselves; helper methods push their name on the call stack and rethrow so their caller shows
 * them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using Solsalio;
using Solsalio.Controls;
using Solsalio.Client;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.Remote.Shared;
using ScheduledEventModes = Solsalio.Common.MethEnumerators.ScheduledEventModes;
using SchedEventEditType = Solsalio.Common.MethEnumerators.SchedEventEditType;

namespace Solsalio.Client
{
    public partial class DailyActivities : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Moves the dosing history back one page.
        /// </summary>
        private void linkPrevious_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string METHOD_NAME = "linkPrevious_LinkClicked";
            try
            {
                // Page numbers start at 1, so on the first page the click changes nothing and
                // nothing reloads.
                if (this.currentPage > 1)
                {
                    this.currentPage -= 1;
                    // The flag is raised before the reload, as linkNext_LinkClicked does, because
                    // SwitchTabs only calls InitDosingHistoryGrid while this flag is set.
                    mbRefreshDosingHistory = true;
                    InitDosingHistoryGrid();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // A framework exception already carries a call stack, so this handler's name is
                // pushed on it before it is shown. Other exceptions are wrapped below with the
                // class and method name.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                // Database errors are wrapped like any other exception; this catch only keeps them
                // apart from the general one below.
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Sets the Previous and Next links and the "first - last of total" label from currentPage,
        /// pageSize and the dosing history dataset. Errors are rethrown to the caller, not shown
        /// here.
        /// </summary>
        private void SetNavigationControls()
        {
            string METHOD_NAME = "SetNavigationControls";
            try
            {
                // Despite its name, totalPages holds the count read from the dataset's second
                // table, and the code compares it with row numbers, so it counts rows. It stays 0
                // when no dataset is loaded.
                Int32 totalPages = 0;
                Int32 currentPage = this.currentPage;
                Int32 pageSize = this.pageSize;
                Int32 startItem = 1; //The row number of the first item in the current page.
                Int32 lastItem = this.pageSize; //The row number of the last item in the current page.

                if (this.dsDosingHistory != null)
                {
                    // The dataset must hold a second table whose first row has an int in its first
                    // column; any other shape throws and reaches the catches below.
                    totalPages = (int)this.dsDosingHistory.Tables[1].Rows[0][0];
                }

                // Worked example with pageSize 25 and 60 rows: page 3 gives startItem 51, and 75
                // is not below 60, so lastItem becomes 60 and Next is hidden.
                if (currentPage > 1)
                {
                    // The rows of earlier pages are skipped: page 2 with pageSize 25 starts at row
                    // 26.
                    startItem = ((currentPage - 1) * pageSize) + 1;
                    // A full page ends at currentPage * pageSize. The last page stops at the total
                    // instead.
                    if ((currentPage * pageSize) < totalPages)
                    {
                        lastItem = currentPage * pageSize;
                    }
                    else
                    {
                        lastItem = totalPages;
                    }
                    this.linkPrevious.Visible = true;
                }
                else
                {
                    // On page 1, lastItem starts as the page size. It is cut down when fewer rows
                    // exist: 10 rows with pageSize 25 give "1 - 10 of 10".
                    if (lastItem > totalPages)
                    {
                        lastItem = totalPages;
                    }
                    this.linkPrevious.Visible = false;
                }

                // Next is shown only while rows remain past this page, and linkNext_LinkClicked
                // relies on that because it does not check the bound itself.
                if (lastItem < totalPages)
                {
                    this.linkNext.Visible = true;
                }
                else
                {
                    this.linkNext.Visible = false;
                }

                // Numbers are formatted with thousands separators, for example "1,001 - 1,025 of
                // 4,380".
                this.lblPageInfo.Text = startItem.ToString("#,##0") + " - " + lastItem.ToString("#,##0") + " of " + totalPages.ToString("#,##0");

                // The label is hidden when the rows fit on one page, since neither link is then
                // shown. With no dataset it would read "1 - 0 of 0", and it is hidden in that case
                // too.
                if (this.linkPrevious.Visible || this.linkNext.Visible)
                {
                    this.lblPageInfo.Visible = true;
                }
                else
                {
                    this.lblPageInfo.Visible = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // The exception is rethrown after its call stack gets this method, so the calling
                // handler's catch shows it.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                // Exceptions other than framework ones become a TortaraException naming this class
                // and method, and the caller shows it.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc);
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }


        // date when the physician dosed the patient

        private DateTime DosedDate
        {
            get
            {
                return _dosed_date;
            }
            set
            {
                _dosed_date = value;
            }
        }

        /// <summary>
        /// Reloads the patient list for the chosen counselor, reselects the main form's current
        /// patient if that patient is still listed, and reloads the tab on show.
        /// </summary>
        private void cboCounselorSelect_SelectedValueChanged(object sender, System.EventArgs e)
        {
            int liCurrentPatientID = 0; // No Current Patient
            string METHOD_NAME = "cboCounselorSelect_SelectedValueChanged";
            try
            {
                // While mbLoading is set, grdPatients_SelectedRowsChanged and
                // chkIncludeInactive_CheckedChanged do nothing, so clearing and reselecting rows
                // here does not send the patient to the main form again.
                this.mbLoading = true;
                // Display sets form_loading while it binds this combo, so binding does not reload
                // the grid a second time before Display loads it itself.
                if (!form_loading)
                {
                    // The selection is cleared before the reload so no old row stays selected
                    // against the new list.
                    this.grdPatients.SelectedRows.Clear();
                    InitPatientsGrid();
                    // A current patient id of 0 means no patient is loaded, so the selection and
                    // the local id are cleared and the tabs are not reloaded.
                    if (MainSDIForm.CurrentPatientID == 0)
                    {
                        this.grdPatients.SelectedRows.Clear();
                        mlPatientId = 0;
                    }
                    else
                    {
                        // Each row is checked, so a current patient id that appears in more than
                        // one row gets every matching row selected.
                        if (this.grdPatients.DataRows.Count > 0)
                        {
                            //Get the index to a specific element of the DataRowCollection
                            for (int i = 0; i < this.grdPatients.DataRows.Count; i++)
                            {
                                // Cell 0 of each patient row holds the patient id; a null value
                                // there throws and the catches show the error.
                                Int32 rowPatientId = System.Convert.ToInt32(this.grdPatients.DataRows[i].Cells[0].Value.ToString());
                                if (rowPatientId == MainSDIForm.CurrentPatientID)
                                {
                                    liCurrentPatientID = rowPatientId;
                                    mlPatientId = rowPatientId;
                                    this.grdPatients.SelectedRows.Add(this.grdPatients.DataRows[i]);
                                }
                            }
                        }

                        // The current patient is not under this counselor, so the local id and the
                        // detail data are cleared. The main form's current patient is left
                        // unchanged.
                        if (liCurrentPatientID == 0)
                        {
                            mlPatientId = 0;
                            this.grdPatients.SelectedRows.Clear();
                            ClearData();
                        }

                        // Every tab is marked stale. Only the tab on show reloads now; the others
                        // reload when SwitchTabs sees their flag.
                        mbRefreshPatientInfo = true;
                        mbRefreshDrugScreenResults = true;
                        mbRefreshCurrentFlags = true;
                        mbRefreshPendingOrders = true;
                        mbRefreshTxPlanGoals = true;
                        mbRefreshDosingHistory = true;
                        mbRefreshScheduledEvents = true;
                        // The tab is found through the tab control's child controls by index, and
                        // its Name is what SwitchTabs matches.
                        SwitchTabs(this.tabDetails.Controls[this.tabDetails.SelectedIndex].Name);
                    }
                }
                // Runs when form_loading is set too, so the flag is always cleared on the normal
                // path.
                this.mbLoading = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Loads a newly selected patient: it sends the id to the main form, marks every tab stale,
        /// goes back to dosing history page 1 and reloads the tab on show.
        /// </summary>
        private void grdPatients_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "grdPatients_SelectedRowsChanged";
            try
            {
                // Selection changes made while the counselor handler rebuilds the list are ignored
                // here.
                if (!mbLoading)
                {
                    // Events that fire with an empty grid or no selection skip the load but still
                    // reach the balance label colour below.
                    if (this.grdPatients.DataRows.Count > 0 && this.grdPatients.SelectedRows.Count > 0)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        //Check for GroupManager Row
                        if (this.grdPatients.CurrentRow.GetType() != typeof(Xceed.Grid.GroupManagerRow))
                        {
                            //Get the index to a specific element of the DataRowCollection
                            Int32 liCounter = this.grdPatients.DataRows.IndexOf(this.grdPatients.SelectedRows[0]);

                            // The id comes from cell 0 of the first selected row. Its position is
                            // looked up in DataRows so the row is read the same way as in the
                            // counselor handler.
                            mlPatientId = System.Convert.ToInt32(this.grdPatients.DataRows[liCounter].Cells[0].Value.ToString());
                            // mbNeedsRefresh is off while the main form receives and shows the
                            // patient, and is turned back on once the tab is loaded.
                            mbNeedsRefresh = false;
                            // The main form's current patient is set before DisplayLoadedPatient,
                            // which is passed that same value.
                            base.MainSDIForm.CurrentPatientID = mlPatientId;
                            MainSDIForm.DisplayLoadedPatient(MainSDIForm.CurrentPatientID);

                            mbRefreshPatientInfo = true;
                            mbRefreshDrugScreenResults = true;
                            mbRefreshCurrentFlags = true;
                            mbRefreshPendingOrders = true;
                            mbRefreshTxPlanGoals = true;
                            mbRefreshDosingHistory = true;
                            mbRefreshScheduledEvents = true;
                            // A different patient starts dosing history on page 1; the old page
                            // number could point past the new patient's rows.
                            this.currentPage = 1;
                            SwitchTabs(this.tabDetails.Controls[this.tabDetails.SelectedIndex].Name);
                            mbNeedsRefresh = true;
                        }
                    }
                    // Runs on every selection change outside loading, even when no patient row was
                    // loaded.
                    this.setCurrentBalanceLabelColor();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Shows or hides the grid's group-by row to match the check box.
        /// </summary>
        private void chkShowGroupByRow_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkShowGroupByRow_CheckedChanged";
            try
            {
                if (this.chkShowGroupByRow.Checked)
                {
                    this.groupByRow1.Visible = true;
                }
                else
                {
                    this.groupByRow1.Visible = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Double-clicking a scheduled event does what btnEditEvent_Click does, but only while the
        /// Edit button is enabled, so ApplySecurity's edit permission also covers the double-click.
        /// </summary>
        private void grdScheduledEvents_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string METHOD_NAME = "grdScheduledEvents_MouseDoubleClick";
            try
            {
                if (!btnEditEvent.Enabled)
                {
                    return;
                }

                // A selected row is required, because currentRowSchedulerView supplies the values
                // for the lookup below.
                if (this.grdScheduledEvents.SelectedRows.Count > 0 && this.grdScheduledEvents.DataRows.Count > 0)
                {
                    // Queries the event service with the row's start and end due times, its
                    // sched_event_object_id, the current patient and the current user, then takes
                    // the item with the row's event_item_queue_id from the answer. The call waits
                    // for the service on the UI thread.
                    var item = Task.Run(() => SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(System.Convert.ToDateTime(this.currentRowSchedulerView["start_due_datetime"]), System.Convert.ToDateTime(this.currentRowSchedulerView["end_due_datetime"]
                        ), 0, System.Convert.ToInt32(this.currentRowSchedulerView["sched_event_object_id"]), 0, "", 0, MainSDIForm.CurrentPatientID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, 0)).Result.GetSchedEventItem(System.Convert.ToInt32(this.currentRowSchedulerView["event_item_queue_id"]));
                    // UpdateEvent is given item.Clone(), not the item taken from the answer. Its
                    // result is not checked here.
                    UpdateEvent((SchedEventItemInfo)item.Clone(), ScheduledEventModes.editMode);

                    // The events grid reloads whatever the dialog returned, so a cancelled edit
                    // also reloads it.
                    mbRefreshScheduledEvents = true;
                    this.InitScheduledEventsGrid();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Opens the scheduled event dialog for one event and returns true only when the dialog
        /// ends with OK. It returns false without any dialog for events whose StatusId is above 2,
        /// and for events with EventScopeId 2 whose responsible user is not the current user.
        /// </summary>
        private Boolean UpdateEvent(SchedEventItemInfo eventItem, ScheduledEventModes mode)
        {
            var METHOD_NAME = nameof(UpdateEvent);
            try
            {
                var l_result = DialogResult.None;
                // Both the edit and the delete paths use this same check, so an event that is
                // blocked here is blocked in both.
                if (eventItem.StatusId > 2 || (eventItem.EventScopeId == 2 && eventItem.ResponsibleUserId != SdiParent.appObject.UserID))
                    return false;
                switch (mode)
                {
                    case ScheduledEventModes.editMode: // Edit only
                        // A RecurrenceTypeId above 0 marks a recurring event, and the user must
                        // choose between this occurrence and the series.
                        if (eventItem.RecurrenceTypeId > 0)
                        {
                            // Prompt to allow edit of just occurance or the series
                            SelectOption optionSelect = new SelectOption();
                            // If the chooser is not closed with OK, l_result stays None and the
                            // method returns false.
                            if (optionSelect.Display("Edit Event", eventItem.ScheduledEventObjectDescription + " is a recurring event. Do you want to edit this occurrence or the series?", "Edit this occurrence", "Edit the series") == DialogResult.OK)
                            {
                                switch (optionSelect.OptionSelection)
                                {
                                    case 1: // This Occurrance
                                        this.Cursor = Cursors.WaitCursor;
                                        // Editing a single occurrence opens the dialog in Complete
                                        // mode with enuRecurranceItem. Editing the series below
                                        // opens it in editMode with enuFirstEventItem.
                                        l_result = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Edit Scheduled Event", 0, false, 0, 0, ScheduledEventModes.Complete, eventItem, SchedEventEditType.enuRecurranceItem);
                                        this.Cursor = Cursors.Default;
                                        break;
                                    case 2: // The series
                                        this.Cursor = Cursors.WaitCursor;
                                        l_result = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, ScheduledEventModes.editMode, eventItem, SchedEventEditType.enuFirstEventItem);
                                        this.Cursor = Cursors.Default;
                                        break;
                                }
                            }
                            // The chooser is disposed on every path through this branch except an
                            // exception.
                            optionSelect.Dispose();
                        }
                        else
                        {
                            // Open Item for Editing
                            this.Cursor = Cursors.WaitCursor;
                            // A non-recurring event opens directly in editMode and is not given an
                            // edit type.
                            l_result = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, ScheduledEventModes.editMode, eventItem);
                            this.Cursor = Cursors.Default;
                        }

                        break;
                    // Complete mode opens the same dialog for a single item. Any other mode leaves
                    // l_result at None, so the method returns false.
                    case ScheduledEventModes.Complete: // Complete - either a date time or to open an activity
                        this.Cursor = Cursors.WaitCursor;
                        l_result = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "Rescheduled Event", 0, false, 0, 0, ScheduledEventModes.Complete, eventItem);
                        this.Cursor = Cursors.Default;
                        break;
                    default:
                        break;
                }

                // Only DialogResult.OK counts as a change; Cancel and None both return false.
                if (l_result == DialogResult.OK)
                    return true;
                else
                    return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc);
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Same lookup and edit as a double-click on an event row, but this path does not check
        /// whether the Edit button is enabled.
        /// </summary>
        private void btnEditEvent_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnEditEvent_Click";
            try
            {
                // Nothing happens unless a scheduled event row is selected and the grid has rows.
                if (this.grdScheduledEvents.SelectedRows.Count > 0 && this.grdScheduledEvents.DataRows.Count > 0)
                {
                    var item = Task.Run(() => SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(System.Convert.ToDateTime(this.currentRowSchedulerView["start_due_datetime"]), System.Convert.ToDateTime(this.currentRowSchedulerView["end_due_datetime"]
                    ), 0, System.Convert.ToInt32(this.currentRowSchedulerView["sched_event_object_id"]), 0, "", 0, MainSDIForm.CurrentPatientID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, 0)).Result.GetSchedEventItem(System.Convert.ToInt32(this.currentRowSchedulerView["event_item_queue_id"]));
                    // The event is edited in editMode. Whatever the dialog returns, the grid
                    // reloads below.
                    UpdateEvent((SchedEventItemInfo)item.Clone(), ScheduledEventModes.editMode);

                    mbRefreshScheduledEvents = true;
                    this.InitScheduledEventsGrid();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Opens the patient profile for the selected patient. btnProfile_Click also calls this
        /// handler, passing null for the mouse arguments, which this code never reads.
        /// </summary>
        private void grdPatients_MouseDoubleClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string METHOD_NAME = "grdPatients_MouseDoubleClick";
            try
            {
                // The Profile button's enabled state gates the double-click as well as the button
                // itself.
                if (!btnProfile.Enabled)
                {
                    return;
                }

                // mlPatientId is 0 when no listed patient is loaded, so the message below is shown
                // instead.
                if (mlPatientId > 0 && this.grdPatients.DataRows.Count > 0 && this.grdPatients.SelectedRows.Count > 0)
                {
                    // The patient profile screen opens with the patient id as its last argument.
                    MainSDIForm.ShowDoc("Solsalio.Client.PatientInformationRx", "Patient Profile", null, "26", false, mlPatientId);
                    mbRefreshPatientInfo = true;
                }
                else
                {
                    // The profile could not open, so the user is asked to pick a row first.
                    MessageBox.Show("Please Select the Patient from the Grid and Try Again", "Application Message");
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        private void btnComplete_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Marks an event complete after the user confirms, and can first move it to today. It
        /// returns true only when the service's Complete call answers 0. Events with StatusId above
        /// 2 return false at once.
        /// </summary>
        private Boolean Complete(SchedEventItemInfo eventItem)
        {
            const string METHOD_NAME = "Complete";
            try
            {
                // Events with StatusId above 2 are rejected, the same limit as UpdateEvent and
                // DeleteEvent.
                if (eventItem.StatusId > 2) return false;

                var liResult = 0;

                // set status to completed
                if (MessageBox.Show("Are you sure you want to change the status of the event to Complete?", "Complete this event?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    var checkForSyncDate = false;
                    // The move-to-today prompt appears only when this preference is on and the
                    // event was not due today.
                    if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PromptToSyncDatesWhenCompletingEvent"))
                    {
                        // Only the dates are compared: an event due earlier today never gets the
                        // prompt.
                        if (DateTime.Today != eventItem.StartDueDateTime.Date)
                        {
                            // No is the default button. Yes moves the event to today, No completes
                            // it on its old date, and Cancel stops before anything is saved.
                            var response = MessageBox.Show(string.Format("This event was originally scheduled for {0:d}.  Would you like to change the Scheduled Date to today when marking this event as Completed?", eventItem.StartDueDateTime), "Synchronize Dates?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (response == DialogResult.Yes)
                                checkForSyncDate = true;
                            else if (response == DialogResult.Cancel)
                                return false;
                        }
                    }

                    this.Cursor = Cursors.WaitCursor;
                    if (checkForSyncDate == true)
                    {
                        // The event's length is kept as a fraction of a day so it can be applied
                        // again from the new start.
                        var durationInDays = (eventItem.EndDueDateTime - eventItem.StartDueDateTime).TotalDays;
                        // The new start keeps the old time of day on today's date. For example, an
                        // event due 09:30 to 10:15 on an earlier day gets a duration of 0.03125
                        // days, starts today at 09:30 and ends at 10:15. Seconds are set to 0.
                        DateTime newStartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, eventItem.StartDueDateTime.Hour, eventItem.StartDueDateTime.Minute, 0);
                        var newEndDate = newStartDate.AddDays(durationInDays);
                        // The event is moved through the service before it is completed, using the
                        // current user.
                        liResult = Task.Run(() => SchedEventItemInfoServiceWrapper.Reschedule(eventItem.EventItemQueueId, newStartDate, newEndDate, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result;
                    }
                    // liResult is replaced by the Complete call's answer, so only that answer
                    // decides the result of this method. The event's FollowupScheduleEventObjectId
                    // is passed to the call.
                    liResult = Task.Run(() => SchedEventItemInfoServiceWrapper.Complete(eventItem.EventItemQueueId, 3, base.SdiParent.appObject.UserID, eventItem.FollowupScheduleEventObjectId)).Result;
                    this.Cursor = Cursors.Default;
                }
                else
                    return false;

                // 0 from the service means the event was completed.
                if (liResult == 0)
                {
                    // A follow-up event type above 0 leads to a prompt for scheduling the next
                    // event.
                    if (eventItem.FollowupScheduleEventObjectId > 0)
                    {
                        if (MessageBox.Show("This event has a Followup event. Do you want to schedule the Follow-up event?", "Confirm Follow-up?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The follow-up dialog opens with the current time as both start and
                            // end, to be changed in the dialog.
                            CreateNewEvent(System.DateTime.Now, System.DateTime.Now, eventItem.FollowupScheduleEventObjectId);
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc);
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Deletes one event, or a recurring event's whole series, after the user confirms. It
        /// returns true only when the service answers 0. The same StatusId and owner checks as
        /// UpdateEvent apply.
        /// </summary>
        private Boolean DeleteEvent(SchedEventItemInfo eventItem)
        {
            string METHOD_NAME = "DeleteEvent()";
            try
            {

                // Events with StatusId above 2, and EventScopeId 2 events owned by another user,
                // are refused before any prompt.
                if (eventItem.StatusId > 2 || (eventItem.EventScopeId == 2 && eventItem.ResponsibleUserId != SdiParent.appObject.UserID))
                    return false;

                Int32 liResult = -1;

                // Recurring events get the occurrence-or-series chooser; the rest get a plain
                // yes/no prompt.
                if (eventItem.RecurrenceTypeId > 0)
                {
                    SelectOption optionSelect = new SelectOption();
                    // Closing the chooser without OK leaves liResult at -1, so nothing is deleted.
                    if (optionSelect.Display("Delete Event", "Do you want to delete all ocurrences of the " + eventItem.ScheduledEventObjectDescription + " Event or just this one?", "Delete this occurrence", "Delete the series") == DialogResult.OK)
                    {
                        switch (optionSelect.OptionSelection)
                        {
                            case 1: // This Occurrance
                                this.Cursor = Cursors.WaitCursor;
                                // The second argument is false here, which deletes only this
                                // occurrence. The series case below passes true.
                                liResult = Task.Run(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, SdiParent.appObject.UserID)).Result;
                                this.Cursor = Cursors.Default;
                                break;
                            case 2: // The series
                                this.Cursor = Cursors.WaitCursor;
                                liResult = Task.Run(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, true, SdiParent.appObject.UserID)).Result;
                                this.Cursor = Cursors.Default;
                                break;
                        }
                    }
                    // The chooser is disposed after either choice, or when it is dismissed.
                    optionSelect.Dispose();
                }
                else if (MessageBox.Show("Are you sure you want to Delete this event?", "Delete this event?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    liResult = Task.Run(() => SchedEventItemInfoServiceWrapper.Delete(eventItem.EventItemQueueId, false, SdiParent.appObject.UserID)).Result; // Delete non-recurring Event
                    this.Cursor = Cursors.Default;
                }

                // liResult starts at -1, so a declined prompt or a dismissed chooser returns false.
                if (liResult == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc);
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Clicking the patient grid runs CheckForFlags, but only while a row is selected.
        /// </summary>
        private void grdPatients_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string METHOD_NAME = "grdPatients_MouseClick";
            try
            {
                if (this.grdPatients.DataRows.Count > 0 && this.grdPatients.SelectedRows.Count > 0)
                {
                    // Runs on every click on a selected row, including repeat clicks on the same
                    // patient.
                    CheckForFlags();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Deletes the selected scheduled event and reloads the screen. The method name passed to
        /// errors is "btnDelete_Click".
        /// </summary>
        private void btnDeleteEvent_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnDelete_Click";
            try
            {
                Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection2 collectionEventItem2 = null;
                // The event collection is fetched with the same row values as the edit handlers.
                if (this.grdScheduledEvents.SelectedRows.Count > 0 && this.grdScheduledEvents.DataRows.Count > 0)
                {
                    collectionEventItem2 = Task.Run(() => SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(System.Convert.ToDateTime(this.currentRowSchedulerView["start_due_datetime"]), System.Convert.ToDateTime(this.currentRowSchedulerView["end_due_datetime"]
                    ), 0, System.Convert.ToInt32(this.currentRowSchedulerView["sched_event_object_id"]), 0, "", 0, MainSDIForm.CurrentPatientID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, 0)).Result;
                }

                // currentRowSchedulerView supplies the event_item_queue_id used to take the item
                // from the fetched collection.
                if (this.currentRowSchedulerView != null && this.grdScheduledEvents.DataRows.Count > 0)
                {
                    // Get the Scheduled Event
                    var item = collectionEventItem2.GetSchedEventItem(System.Convert.ToInt32(this.currentRowSchedulerView["event_item_queue_id"]));
                    // The result of DeleteEvent is not checked, so the reload runs even after a
                    // declined prompt.
                    DeleteEvent(item);
                    mbRefreshScheduledEvents = true;
                    // RefreshScreen is called here, not InitScheduledEventsGrid as in the edit
                    // handlers.
                    this.RefreshScreen();
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbexc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, dbexc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        #region Opening

        /// <summary>
        /// Opens the screen on the current patient: the counselor filter (every counselor, as the
        /// other counselor combos list them), the patient list it filters, then the patient refresh
        /// selects the current patient's row, which loads the shown detail tab.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Errors in Display are rethrown, not shown, so the code that opened the screen
            // handles them.
            string METHOD_NAME = "Display";
            try
            {
                // The base form's Display runs first, then this screen is marked as patient aware.
                base.Display(arguments);
                IsPatientAware = true;
                // form_loading is set only while the combo is bound, so
                // cboCounselorSelect_SelectedValueChanged skips its reload during the binding.
                form_loading = true;
                MainSDIForm.appObject.CodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboCounselorSelect, (int)MethEnumerators.CodeTableTypes.ctCounselors, true);
                form_loading = false;
                // The patient list is loaded once, after the counselor combo has its items.
                InitPatientsGrid();
                // The patient refresh is requested before RefreshScreen so that it is applied in
                // that call.
                NeedsPatientRefresh = true;
                RefreshScreen();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        #endregion

        #region Tabs, paging and security

        /// <summary>
        /// Loads the grid of the named detail tab when its refresh flag is raised.
        /// </summary>
        private void SwitchTabs(string tabName)
        {
            // Only one tab is handled per call, matched on its Name. Names that match no tab do
            // nothing. The pending orders tab reloads each time it is opened, with no flag check.
            if (tabName == tabPatientInfo.Name && mbRefreshPatientInfo)
                InitPatientsGrid();
            else if (tabName == tabPendingOrders.Name)
                InitPendingOrdersGrid();
            else if (tabName == tabScheduledEvents.Name && mbRefreshScheduledEvents)
                InitScheduledEventsGrid();
            else if (tabName == tabTxPlanGoals.Name && mbRefreshTxPlanGoals)
                InitTxPlanGoalsGrid();
            else if (tabName == tabDosingHistory.Name && mbRefreshDosingHistory)
                InitDosingHistoryGrid();
            else if (tabName == tabDrugScreenResults.Name && mbRefreshDrugScreenResults)
                InitDrugScreenResultsGrid();
            else if (tabName == tabCurrentFlags.Name && mbRefreshCurrentFlags)
                InitCurrentFlagsGrid();
        }

        /// <summary>
        /// Reloads the clicked tab if its flag says its data is stale.
        /// </summary>
        private void tabDetails_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "tabDetails_Click";
            try
            {
                // The tab is taken from SelectedTab here; the patient handlers use an index into
                // the tab control's child controls instead.
                SwitchTabs(this.tabDetails.SelectedTab.Name);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Moves the dosing history forward one page.
        /// </summary>
        private void linkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string METHOD_NAME = "linkNext_LinkClicked";
            try
            {
                // The link is only shown while rows remain after this page.
                this.currentPage += 1;
                // Raising the flag lets InitDosingHistoryGrid reload for the new page, as in
                // linkPrevious_LinkClicked.
                mbRefreshDosingHistory = true;
                InitDosingHistoryGrid();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Reloads the patient list when the inactive filter changes, unless the screen is loading.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkIncludeInactive_CheckedChanged";
            try
            {
                // mbLoading is set by the counselor handler while it rebuilds the list.
                if (!this.mbLoading)
                {
                    InitPatientsGrid();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Closes the screen, passing its Tag as text.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close(Tag.ToString());
        }

        /// <summary>
        /// Shows a bit column as a check, or as Yes/No where text is bound.
        /// </summary>
        private void FormatHandler(object sender, ConvertEventArgs e)
        {
            // A null or DBNull value, or any value Convert.ToBoolean reads as false, becomes
            // false.
            bool value = e.Value != null && e.Value != DBNull.Value && Convert.ToBoolean(e.Value);
            // For a string target, 1 becomes "Yes" and DBNull becomes "No". For any other target
            // type the bool itself is returned.
            e.Value = e.DesiredType == typeof(string) ? (object)(value ? "Yes" : "No") : value;
        }

        /// <summary>
        /// Security has the last word on the add, edit and delete buttons: each stays enabled only
        /// with the matching permission on this screen.
        /// </summary>
        private void ApplySecurity()
        {
            // Each check uses the first argument 1 with this screen's SecurityObjectID.
            var security = MainSDIForm.appObject.SecurityAccessCollection;
            // The code only ever disables buttons here and never enables one, so a button disabled
            // elsewhere stays disabled.
            if (!security.HasAddPermission(1, this.SecurityObjectID))
            {
                btnAddDrugScreen.Enabled = false;
                btnAddEvent.Enabled = false;
                btnAddFlag.Enabled = false;
                btnAddOrder.Enabled = false;
            }
            // Disabling btnEditEvent also blocks double-click editing of events, since that
            // handler returns early when the button is disabled. btnEditTxPlan is covered by this
            // same edit check.
            if (!security.HasEditPermission(1, this.SecurityObjectID))
            {
                btnEditDrugScreen.Enabled = false;
                btnEditEvent.Enabled = false;
                btnEditFlag.Enabled = false;
                btnEditOrder.Enabled = false;
                btnEditTxPlan.Enabled = false;
            }
            // Without delete permission, the Delete buttons for events, flags, drug screens and
            // orders are all disabled.
            if (!security.HasDeletePermission(1, this.SecurityObjectID))
            {
                btnDeleteDrugScreen.Enabled = false;
                btnDeleteEvent.Enabled = false;
                btnDeleteFlag.Enabled = false;
                btnDeletOrder.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the event dialog on a new event of the given event type for the given times,
        /// assigned to and by the current user.
        /// </summary>
        private void CreateNewEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId)
        {
            // The new item starts from a blank SchedEventItemInfo. The first-occurrence dates
            // repeat the given times, because the event has no series yet.
            SchedEventItemInfo eventItemInfo = new SchedEventItemInfo();
            eventItemInfo.ScheduledEventObjectId = schedEventObjectId;
            eventItemInfo.StartDueDateTime = startDateTime;
            eventItemInfo.EndDueDateTime = endDateTime;
            // TimeSelectionOption is set to true for every new event made here.
            eventItemInfo.TimeSelectionOption = true;
            eventItemInfo.FirstEventItemStartDueDate = startDateTime;
            eventItemInfo.FirstEventItemEndDueDate = endDateTime;
            // The end of recurrence is set to the current time.
            eventItemInfo.EndOfRecurrence = System.DateTime.Now;
            eventItemInfo.ResponsibleUserId = SdiParent.appObject.UserID;
            eventItemInfo.AssignedById = SdiParent.appObject.UserID;

            // The wait cursor is restored in the finally block even if the dialog throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The mode and the item are passed together as one object array.
                if (SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", this.SecurityObjectID,
                        false, 0, 0, new Object[] { ScheduledEventModes.newMode, eventItemInfo }) == DialogResult.OK)
                {
                    // On OK the events tab is only marked stale; it reloads when SwitchTabs next
                    // handles it.
                    mbRefreshScheduledEvents = true;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Opening other screens

        /// <summary>
        /// Shares the double-click's checks, so the Profile button and a double-click act alike.
        /// </summary>
        private void btnProfile_Click(object sender, System.EventArgs e)
        {
            // Same as double-clicking the patient row.
            grdPatients_MouseDoubleClick(sender, null);
        }

        /// <summary>
        /// Opens case notes for the loaded patient in the enuCaseNotes load mode.
        /// </summary>
        private void btnCaseNotes_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnCaseNotes_Click";
            try
            {
                // With no patient loaded the click does nothing and shows no message.
                if (mlPatientId > 0)
                {
                    // The patient id is passed as a string, followed by the load mode as an int.
                    MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, mlPatientId.ToString(), (int)CaseNoteLoadMode.enuCaseNotes);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Opens the patient's treatment plans and marks the goals tab stale.
        /// </summary>
        private void btnEditTxPlan_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnEditTxPlan_Click";
            try
            {
                if (mlPatientId > 0)
                {
                    // The screen opens with the enuPatient plan type and the patient id as a
                    // string.
                    MainSDIForm.ShowDoc("Solsalio.Client.TxPlans2", "Treatment Plans", null, "155", false, MethEnumerators.TxPlanTypes.enuPatient, mlPatientId.ToString());
                    // The goals tab is marked stale right after the screen opens and reloads when
                    // SwitchTabs next handles it.
                    mbRefreshTxPlanGoals = true;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Opens the orders dialog for the patient: a new order, or the selected pending order in
        /// the given mode. The pending orders reload afterwards.
        /// </summary>
        private void OpenOrder(MethEnumerators.OrderMode mode)
        {
            // In add mode no row is needed, so the order id and type stay null in the dialog
            // arguments.
            object orderId = null;
            object orderType = null;
            // View and edit modes read the order from the current row of the pending orders grid.
            if (mode != MethEnumerators.OrderMode.enuAddMode)
            {
                // With no current row the dialog is not opened and the grid is not reloaded.
                if (grdPendingOrders.CurrentRow == null)
                {
                    return;
                }
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)grdPendingOrders.CurrentRow;
                // Both cells are read by their pending-order column index and passed to the dialog
                // as strings.
                orderId = row.Cells[(int)gridColumnsForPendingOrders.colOrderId].Value.ToString();
                orderType = row.Cells[(int)gridColumnsForPendingOrders.colOrderTypeId].Value.ToString();
            }
            // The dialog gets its arguments in this order: patient id, order id, mode, order type.
            MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new object[] { mlPatientId.ToString(), orderId, mode, orderType });
            // The pending orders reload whatever the dialog returned.
            mbRefreshPendingOrders = true;
            InitPendingOrdersGrid();
        }

        /// <summary>
        /// The Add, Edit and View buttons all pass through OpenOrderShowingErrors, each with its
        /// own mode.
        /// </summary>
        private void btnAddOrder_Click(object sender, System.EventArgs e)
        {
            OpenOrderShowingErrors(MethEnumerators.OrderMode.enuAddMode, "btnAddOrder_Click");
        }

        private void btnEditOrder_Click(object sender, System.EventArgs e)
        {
            OpenOrderShowingErrors(MethEnumerators.OrderMode.enuEditMode, "btnEditOrder_Click");
        }

        private void btnViewOrder_Click(object sender, System.EventArgs e)
        {
            OpenOrderShowingErrors(MethEnumerators.OrderMode.enuViewMode, "btnViewOrder_Click");
        }

        /// <summary>
        /// Shows errors from OpenOrder under the name of the button that called it, which each
        /// button passes in.
        /// </summary>
        private void OpenOrderShowingErrors(MethEnumerators.OrderMode mode, string METHOD_NAME)
        {
            try
            {
                // OpenOrder does not catch its own errors, so they are shown here.
                OpenOrder(mode);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // The framework exception gets the button handler's name, not OpenOrder's.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        #endregion

        /// <summary>
        /// Deletes the flag selected in the current flags grid once the user confirms; true when
        /// it was deleted.
        /// </summary>
        private bool DeleteFlag()
        {
            // A null current row means no flag is selected, and false is returned without a
            // prompt.
            if (grdCurrentFlags.CurrentRow == null)
            {
                return false;
            }
            // Any answer other than Yes returns false without calling the service.
            if (MessageBox.Show("Are you sure you want to delete this Flag?", "Confirm Delete!", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)grdCurrentFlags.CurrentRow;
            // The flag id and its change counter come from the selected row's cells.
            int flagId = Convert.ToInt32(row.Cells[(int)gridCurrentFlagsColumns.colID].Value);
            // The change counter read from the row is sent along with the delete.
            int changeCtr = Convert.ToInt32(row.Cells[(int)gridCurrentFlagsColumns.colChangeCtr].Value);
            // The delete uses the flag id, the current user and the change counter.
            int result = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags.FlagsServiceWrapper.Delete(flagId, MainSDIForm.appObject.UserID, changeCtr)).Result;
            // A result above 0 counts as deleted.
            return result > 0;
        }

        /// <summary>
        /// Deletes the order selected in the pending orders grid once the user confirms; true when
        /// it was deleted (the order service answers 0, as its other callers read it).
        /// </summary>
        private bool DeleteOrder()
        {
            // A null current row means no order is selected.
            if (grdPendingOrders.CurrentRow == null)
            {
                return false;
            }
            if (MessageBox.Show("Are you sure you want to delete this Order?", "Confirm Delete!", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            // The order id comes from the pending orders grid by its column index.
            int orderId = Convert.ToInt32(((Xceed.Grid.DataRow)grdPendingOrders.CurrentRow).Cells[(int)gridColumnsForPendingOrders.colOrderId].Value);
            // The call waits for the order service's answer on the UI thread.
            int status = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.DeleteOrder(orderId, MainSDIForm.appObject.UserID)).Result;
            // Here 0 means success, unlike DeleteFlag, where a result above 0 does.
            return status == 0;
        }

        /// <summary>
        /// Deletes the result selected in the drug screen results grid once the user confirms;
        /// true when it was deleted (the answer carries no row errors, as the edit forms check a
        /// delete). drug_screen_delete_p takes the row id, then the user.
        /// </summary>
        private bool DeleteDrugScreenResult()
        {
            // A null current row means no result is selected.
            if (grdDrugScreenResults.CurrentRow == null)
            {
                return false;
            }
            if (MessageBox.Show("Are you sure you want to delete this Drug Screen Result?", "Confirm Delete!", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            // The row id is read by its drug screen column index and converted to int.
            int resultId = Convert.ToInt32(((Xceed.Grid.DataRow)grdDrugScreenResults.CurrentRow).Cells[(int)gridDrugScreenResultsColumns.colID].Value);
            // The second argument, false, is passed with the row id and the user id.
            DataSet answer = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("drug_screen_delete_p", false, resultId, MainSDIForm.appObject.UserID)).Result;
            // Success is judged only by the DataSet's HasErrors.
            return !answer.HasErrors;
        }

        /// <summary>
        /// Loads the patient's rows (in the grid's column order) into a detail grid when its
        /// refresh flag is raised, showing the given columns (index and label) and hiding the rest.
        /// </summary>
        private bool LoadDetailGrid(Tortara.Framework.Controls.NGrid grid, bool refresh, Func<DataTable> retrieve, int columnCount, params object[] shownColumns)
        {
            // Returns false without loading when the tab is not stale, so the caller keeps its
            // flag as it was.
            if (!refresh)
            {
                // Each caller clears its flag only when this returns true, so a failed load leaves
                // the tab stale and it is retried.
                return false;
            }
            // The finally block below restores the cursor even if retrieve or the binding throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // retrieve runs inside the try, so a service failure leaves the grid as it was and
                // is passed on to the caller.
                DataTable rows = retrieve();
                // columnInfo is a field, so it is replaced on every load and afterwards describes
                // the last grid loaded. It has one entry for each of the grid's first columnCount
                // columns.
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[columnCount];
                // shownColumns is read in pairs of column index and label, so it must have an even
                // length, and each index must be below columnCount.
                for (int i = 0; i < shownColumns.Length; i += 2)
                {
                    int col = (int)shownColumns[i];
                    columnInfo[col].columnVisible = true;
                    columnInfo[col].columnLabel = (string)shownColumns[i + 1];
                    // Shown columns are ordered as listed. For example, pairs (3, "Plan Type") and
                    // (5, "Plan") give column 3 display index 0 and column 5 display index 1.
                    columnInfo[col].columnDisplayIndex = i / 2;
                }
                // The binding and column changes are made between BeginInit and EndInit.
                grid.BeginInit();
                grid.DataBindings.Clear();
                grid.AllowCellNavigation = false;
                grid.DataSource = rows;
                // Settings are applied to grid columns 0 to columnCount - 1, so the bound table
                // needs at least that many columns.
                for (int i = 0; i < columnInfo.Length; i++)
                {
                    grid.Columns[i].Visible = columnInfo[i].columnVisible;
                    grid.Columns[i].Title = columnInfo[i].columnLabel;
                    grid.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;
                }
                // EndInit must come before the resize so that columns are sized against the new
                // data.
                grid.EndInit();
                // Column widths are fitted using the same columnInfo array just built.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grid);
            }
            finally
            {
                // The cursor goes back to the default whether or not the load succeeded.
                this.Cursor = Cursors.Default;
            }
            // True tells the caller the grid was reloaded and its flag can be cleared.
            return true;
        }

        /// <summary>
        /// The goals of the patient's treatment plans, read through the treatment plan services as
        /// the Treatment Plans screen reads them: each plan's problems with their goals.
        /// </summary>
        private void InitTxPlanGoalsGrid()
        {
            // The rows are built only when LoadDetailGrid calls this function, so no service is
            // called while the tab is not stale.
            Func<DataTable> goals = () =>
            {
                // The table has one column per gridTxPlanGoalsColumns member, and each added row
                // fills them by position.
                DataTable rows = NewDetailRows(typeof(gridTxPlanGoalsColumns));
                // All of the patient's treatment plans are fetched first, then the problems of
                // each plan, so N plans take N + 1 service calls.
                var plans = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans.TxPlanCollectionServiceWrapper.GetTxPlanCollection(MainSDIForm.Server, mlPatientId, false, false, 0)).Result;
                // Each goal becomes one row carrying its plan's fields. For example, two plans
                // with 2 and 1 goals give 3 rows. A problem whose Goals is null adds no rows.
                foreach (var plan in plans)
                    foreach (var problem in Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans.TxPlanServiceWrapper.GetProblems(MainSDIForm.Server, plan.ID, true, false)).Result)
                        foreach (var goal in problem.Goals ?? new Tortara.Framework.WebAPI.Counseling.TxPlanGoalCollection())
                            rows.Rows.Add(plan.Patient_Id, plan.ID, plan.Created_Date, plan.Type_Id, null, plan.Plan_Description, goal.ID, goal.NextReviewDate, goal.Goal_Type_Id, goal.Goal_Description);
                // Plans with no problems or goals add no rows, so an empty table loads an empty
                // grid.
                return rows;
            };
            // Only the four listed columns are shown, in this order; the plan and goal ids stay
            // hidden.
            if (LoadDetailGrid(grdTxPlanGoals, mbRefreshTxPlanGoals, goals, gridTxPlanGoalsColumnsCount,
                (int)gridTxPlanGoalsColumns.colPlanTypeDescription, "Plan Type", (int)gridTxPlanGoalsColumns.colPlanDescription, "Plan",
                (int)gridTxPlanGoalsColumns.colGoalDescription, "Goal", (int)gridTxPlanGoalsColumns.colNextReviewDate, "Next Review"))
                mbRefreshTxPlanGoals = false;
        }

        private void InitDrugScreenResultsGrid()
        {
            // The rows come from a stored procedure, not from a typed service.
            Func<DataTable> results = () =>
            {
                // arrayParameters is a field, so it is cleared before adding the patient
                // parameter; otherwise it would keep parameters from an earlier call.
                arrayParameters.Clear();
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));
                // Only the first table of the answer is bound.
                return Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("drug_screen_retrieve_p", true, arrayParameters)).Result.Tables[0];
            };
            // Four columns are shown: test date, test type, drugs and other.
            if (LoadDetailGrid(grdDrugScreenResults, mbRefreshDrugScreenResults, results, gridDrugScreenResultsColumnsCount,
                (int)gridDrugScreenResultsColumns.colTestDate, "Test Date", (int)gridDrugScreenResultsColumns.colDrugTestTypeDesc, "Test Type",
                (int)gridDrugScreenResultsColumns.colDrugTypesList, "Drugs", (int)gridDrugScreenResultsColumns.colOther, "Other"))
                mbRefreshDrugScreenResults = false;
        }

        /// <summary>
        /// The patient's current flags, read through the flag service as the screen's check-in
        /// reads them.
        /// </summary>
        private void InitCurrentFlagsGrid()
        {
            // The flag service is asked for the patient's flags with false as the second argument.
            Func<DataTable> flags = () =>
            {
                // The flag table's columns follow gridCurrentFlagsColumns, so the values below
                // must stay in that member order.
                DataTable rows = NewDetailRows(typeof(gridCurrentFlagsColumns));
                // Each flag becomes one row. Rows.Add fills the columns by position, so the change
                // counter lands where DeleteFlag reads colChangeCtr.
                foreach (var f in Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags.FlagsServiceWrapper.GetFlags(mlPatientId, false)).Result)
                    rows.Rows.Add(f.FlagId, f.PatientId, f.SeverityType, f.SeverityDescription, f.ModifiedBy, f.CreatedDate, f.DueDate, f.ExpirationDate,
                        f.Interval, f.FlagType, f.FlagTypeDescription, f.Notes, f.Deleted, f.System, f.ModifiedByDisplayId, f.ChangeCounter, f.FlagStartDate);
                return rows;
            };
            // Severity, flag date, due date and notes are shown. The id and change counter stay
            // hidden but are still read by DeleteFlag.
            if (LoadDetailGrid(grdCurrentFlags, mbRefreshCurrentFlags, flags, gridCurrentFlagsColumnsCount,
                (int)gridCurrentFlagsColumns.colSeverityDescription, "Severity", (int)gridCurrentFlagsColumns.colFlagDate, "Flag Date",
                (int)gridCurrentFlagsColumns.colFlagDueDate, "Due Date", (int)gridCurrentFlagsColumns.colFlagNotes, "Notes"))
                mbRefreshCurrentFlags = false;
        }

        /// <summary>A table with one column per member of a grid's column enumeration, in its order.</summary>
        private static DataTable NewDetailRows(Type columns)
        {
            // Each column takes object values, so any value the services return fits without
            // conversion.
            DataTable rows = new DataTable();
            // Enum.GetNames returns the names ordered by their values, which is the order in which
            // the row values are added.
            foreach (string column in Enum.GetNames(columns))
                rows.Columns.Add(column, typeof(object));
            return rows;
        }
    }
}
