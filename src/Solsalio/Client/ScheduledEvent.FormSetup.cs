/*
 * Fills, locks and clears the controls of a scheduled-event editor that sits inside a popup
 * dialog. Display is the entry point: it reads the mode, event info and optional edit type from
 * its arguments, and runs InitForm, which loads the event-object collection and fills the combos
 * for that mode. It then loads attendees if there are none, applies the event's details and
 * override locks, and titles the popup by attendee count. SetGroupBoxState runs last and sets the
 * final frame locks. The isLoading flag stays set for the whole setup until just before the
 * new-mode combo selection. The Clear methods each reset one section of controls, and
 * ClearAllRecurrenceInfo chains the recurrence ones.
 */
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications;
using System;
using System.Threading.Tasks;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Janus.Windows.GridEX;
using Solsalio.Integration;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Common.Scheduler;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Solsalio.Common;
using Janus.Windows.Schedule;
using Tortara.Framework.Controls;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

#pragma warning disable IDE1006 // Naming Styles

namespace Solsalio.Client
{
    public partial class ScheduledEvent : PriroNixChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Has an empty body, so calling it leaves the form unchanged.
        /// </summary>
        public void RefreshScreen()
        {

        }
        #region Public Methods & Properties...
        public override void Display(params object[] arguments)
        {
            // The same name is passed to every TortaraException built or extended below, so the
            // error call stack shows where the failure happened.
            const string METHOD_NAME = "Display()";

            try
            {
                // The flag is set before anything else and stays true while the controls are
                // filled, and is only cleared further down after all setup succeeds.
                isLoading = true;
                base.Display(arguments);
                this.Show();
                // arguments[0] must hold a ScheduledEventModes value. An empty array throws here.
                // The mode has to be assigned before InitForm, because LoadListsAndCombos picks
                // its combo sources from it.
                this.eventMode = (MethEnumerators.ScheduledEventModes)arguments[0];
                InitForm();
                // arguments[1] must be a SchedEventItemInfo. Any other type makes the cast throw,
                // and the throw is wrapped as a TortaraException below.
                currEventItemInfo = (SchedEventItemInfo)arguments[1];
                // The edit type is optional: a third argument is cast, and with only two arguments
                // it defaults to enuNoEdit.
                if (arguments.Length > 2)
                {
                    editType = (MethEnumerators.SchedEventEditType)arguments[2];
                }
                else
                {
                    editType = MethEnumerators.SchedEventEditType.enuNoEdit;
                }
                // In new mode, a positive ScheduledEventObjectId means an event object is already
                // chosen, so the combo-loaded flag is set before the selection is applied below.
                if (this.eventMode == MethEnumerators.ScheduledEventModes.newMode && currEventItemInfo.ScheduledEventObjectId > 0)
                {
                    loadedScheduledEventCombo = true;
                }
                // Attendees come from the server only when the passed-in info has none, so a
                // caller that supplies attendees avoids the extra call.
                if (currEventItemInfo.AttendeeCollection.Count <= 0)
                {
                    SchedulerCommonTasks.LoadAttendeeList(currEventItemInfo, MainSDIForm.Server);
                }
                SetDetails(currEventItemInfo);
                // Runs after SetDetails, so its locks act on controls that already hold the
                // event's values. SetGroupBoxState at the end can re-lock fraRecurrence and
                // fraPatientReminder from the checkbox states, and that later call decides their
                // final state.
                ApplyOverrideSettings(currEventItemInfo);
                // Titles the popup by attendee count. For example, one attendee with DisplayId 12,
                // Description "Room" and ShortDescription "R" gives "Scheduled Event - 12 - Room
                // (R) ". With one attendee, that element must be an Attendee for the cast to
                // succeed.
                switch (currEventItemInfo.AttendeeCollection.Count)
                {
                    case 0:
                        this.popupForm.Text = "Scheduled Event";
                        break;
                    case 1:
                        this.popupForm.Text = "Scheduled Event - " + currEventItemInfo.AttendeeCollection[0].DisplayId.ToString() + " - " + currEventItemInfo.AttendeeCollection[0].Description + " (" + ((Attendee)currEventItemInfo.AttendeeCollection[0]).ShortDescription + ") ";
                        break;
                    default:
                        this.popupForm.Text = "Scheduled Event - Multiple Attendees";
                        break;
                }
                // Cleared before the new-mode combo selection, so the assignment and the handler
                // call below run with isLoading false.
                isLoading = false;
                if (this.eventMode == MethEnumerators.ScheduledEventModes.newMode)
                {
                    // The event object id is pushed into the combo and the change handler is then
                    // called directly, so its work runs once here whatever the combo itself
                    // raises.
                    cboScheduledEvent.SelectedValue = currEventItemInfo.ScheduledEventObjectId;
                    cboScheduledEventSelectedValueChanged();
                }
                // Second call. InitForm's earlier call ran before the details were set, so only
                // this one sees the loaded checkbox and option states.
                SetGroupBoxState();
            }
            catch (TortaraException TortaraEx)
            {
                // A TortaraException gets this method pushed on its call stack and is rethrown.
                // SQL and other errors are wrapped with the class and method name. The other
                // methods in this file follow the same pattern.
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }


        /// <summary>
        /// Builds an Attendees collection from one delimited string. It returns an empty collection
        /// when the procedure gives no rows or an empty first cell.
        /// </summary>
        private Attendees GetAttendeeList(int p)
        {
            const string METHOD_NAME = "GetAttendeeList";

            try
            {
                Attendees colAttendees = new Attendees();

                // Task.Run plus .Result blocks the calling thread until the remote call finishes.
                // A failure inside arrives as an AggregateException and lands in the generic catch
                // below.
                DataSet DS = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("sched_get_attendee_list_by_id_p", false, new object[] { p})).Result;
                if (DS.Tables[0].Rows.Count > 0)
                {
                    // The first cell of the first row holds all attendees: rows are split on "~"
                    // and fields on "|". For example, "a|b|c|7|d~e|f|g|8|h" yields two attendees,
                    // with 7 and 8 as the integer fourth fields.
                    string strRowDelimiter = "~";
                    string strColDelimiter = "|";

                    string strAttendee = Convert.ToString(DS.Tables[0].Rows[0][0]);
                    if (strAttendee.Length > 0)
                    {
                        var parts = strAttendee.Split(strRowDelimiter.ToCharArray());

                        for (int i = 0; i < parts.GetLength(0); i++)
                        {
                            // Empty segments, such as the one after a trailing "~", are skipped.
                            if (parts[i].Length > 0)
                            {
                                var parts2 = parts[i].Split(strColDelimiter.ToCharArray());
                                // Split returns at least one element for a non-empty segment, so
                                // this test passes for any segment. A segment with fewer than five
                                // fields throws on the indexing, and a non-numeric fourth field
                                // throws in Convert.ToInt32. Both are wrapped below.
                                if (parts2.GetLength(0) > 0)
                                {
                                    Attendee NewAttendee = new Attendee(parts2[0], parts2[1], parts2[2], Convert.ToInt32(parts2[3]), parts2[4]);
                                    colAttendees.Add(NewAttendee);
                                }
                            }
                        }
                    }
                }

                return colAttendees;
            }


            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        #endregion
        #region Privates....
        private void InitForm()
        {
            const string METHOD_NAME = "InitForm()";

            try
            {
                // The control must be hosted in a PopupDialog, or this cast throws. popupForm and
                // ctCodeTables have to be set before LoadListsAndCombos, which reads the server
                // and code tables through them.
                popupForm = (PopupDialog)ParentForm;
                ctCodeTables = popupForm.SdiParent.appObject.CodeTables;
                // Blocks on the remote call through Task.Run(...).Result, like GetAttendeeList.
                // The result is stored in eventObjectCollection for the rest of the form.
                eventObjectCollection = Task.Run(async () => await SchedEventObjectInfoCollectionServiceWrapper.GetSchedEventObjectCollection()).Result;
                LoadListsAndCombos();
                // Locks frames while the controls still have their default states. Display calls
                // this again once the event's details are in place.
                SetGroupBoxState();
                // Defaults the end-of-recurrence date to the application's current date.
                // ClearRecurrenceDurationInfo later blanks this field.
                dteEndOfRecurrence.Value = MainSDIForm.CurrentDate;
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Closes the popup with DialogResult.Cancel. As an event handler it has no caller to
        /// rethrow to, so errors are shown to the user instead of being thrown.
        /// </summary>
        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnClose_Click";

            try
            {
                popupForm.DialogResult = DialogResult.Cancel;
                popupForm.Close();
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                Error.Show(TortaraEx);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex));
            }

        }
        private void LoadListsAndCombos()
        {
            const string METHOD_NAME = "LoadListsAndCombos()";

            // Holds the two parameters for the responsible-staff procedure. By default these are
            // the current user id and false, and view-collection mode replaces the first with 3.
            object[] myArguments = new object[2];
            try
            {
                // The start and end time combos are filled from the same procedure with the same
                // display and value columns, so both offer identical choices.
                CommonMethods.FillBoundCombo(cboStartTime, popupForm.SdiParent.Server, "sched_times_list_retreive_p", "description", "time");
                CommonMethods.FillBoundCombo(cboEndTime, popupForm.SdiParent.Server, "sched_times_list_retreive_p", "description", "time");
                myArguments[0] = ((App)MainSDIForm.appObject).UserID;
                myArguments[1] = false;
                // Only new and edit modes fill the event combo from meth_event_objects_v, filtered
                // to rows with add_permission = 1. Other modes bind it to the scheduler-events
                // code table.
                if (eventMode == MethEnumerators.ScheduledEventModes.newMode || eventMode == MethEnumerators.ScheduledEventModes.editMode)
                {
                    CommonMethods.FillBoundCombo(popupForm.SdiParent.Server, "sched_event_object_id", "name", "meth_event_objects_v", cboScheduledEvent, "add_permission = 1");
                    CommonMethods.FillBoundCombo(cboResponsibleStaff, popupForm.SdiParent.Server, "meth_responsible_staff_retreive_p", "name", "id", false, myArguments);
                }
                else if (eventMode == MethEnumerators.ScheduledEventModes.ViewEventCollection)
                {
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboScheduledEvent, (int)MethEnumerators.CodeTableTypes.ctSchedulerEvents);
                    // In view-collection mode the staff procedure gets 3 in place of the user id.
                    // The second argument stays false.
                    myArguments[0] = 3;
                    CommonMethods.FillBoundCombo(cboResponsibleStaff, popupForm.SdiParent.Server, "meth_responsible_staff_retreive_p", "name", "id", false, myArguments);
                }
                else
                {
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboScheduledEvent, (int)MethEnumerators.CodeTableTypes.ctSchedulerEvents);
                    CommonMethods.FillBoundCombo(cboResponsibleStaff, popupForm.SdiParent.Server, "meth_responsible_staff_retreive_p", "name", "id", false, myArguments);
                }
                // These code-table combos are bound the same way in every mode.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboEventScope, (int)MethEnumerators.CodeTableTypes.ctSchedulerEventScope);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboMonthlySpecificDayOfTheWeek, (int)MethEnumerators.CodeTableTypes.ctSchedulerSpecificDayofWeek);
                // Each combo is set to index -1 right after binding, so it opens blank and does
                // not preselect the first code-table item.
                cboMonthlySpecificDayOfTheWeek.SelectedIndex = -1;
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboMonthlyDayOfTheWeek, (int)MethEnumerators.CodeTableTypes.ctSchedulerWeeks);
                cboMonthlyDayOfTheWeek.SelectedIndex = -1;
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlyMonth1, (int)MethEnumerators.CodeTableTypes.ctMonthsOfYear);
                cboYearlyMonth1.SelectedIndex = -1;
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlySpecificDayOfTheWeek, (int)MethEnumerators.CodeTableTypes.ctSchedulerSpecificDayofWeek);
                cboYearlySpecificDayOfTheWeek.SelectedIndex = -1;
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlyDayOfTheWeek, (int)MethEnumerators.CodeTableTypes.ctSchedulerWeeks);
                cboYearlyDayOfTheWeek.SelectedIndex = -1;
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlyMonth2, (int)MethEnumerators.CodeTableTypes.ctMonthsOfYear);
                cboYearlyMonth2.SelectedIndex = -1;
                // The reminder types use a list control bound to a DataView, not a combo like the
                // others.
                ctCodeTables.BindListControl(new DataView(), clstReminderTypes, (int)MethEnumerators.CodeTableTypes.ctFlagTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPatientReminderSeverity, (int)MethEnumerators.CodeTableTypes.ctSeverityTypes);
                cboPatientReminderSeverity.SelectedIndex = -1;
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        /// <summary>
        /// Locks frames by mode. View-collection locks every input and disables attendee selection.
        /// Edit locks the event combo and each frame whose option is unchecked. Other modes apply
        /// the same option-based locks but leave the event combo open.
        /// </summary>
        private void SetGroupBoxState()
        {
            const string METHOD_NAME = "SetGroupBoxState()";

            try
            {
                if (this.eventMode == MethEnumerators.ScheduledEventModes.ViewEventCollection)
                {
                    CommonMethods.LockControls(cboScheduledEvent, true);
                    CommonMethods.LockControls(cboEventScope, true);
                    CommonMethods.LockControls(cboResponsibleStaff, true);
                    CommonMethods.LockControls(txtComment, true);
                    CommonMethods.LockControls(chkEventRecurs, true);
                    CommonMethods.LockControls(fraRecurrence, true);
                    CommonMethods.LockControls(fraDaily, true);
                    CommonMethods.LockControls(fraWeekly, true);
                    CommonMethods.LockControls(fraMonthly, true);
                    CommonMethods.LockControls(fraYearly, true);
                    CommonMethods.LockControls(chkPatientReminder, true);
                    CommonMethods.LockControls(fraPatientReminder, true);
                    CommonMethods.LockControls(chkSendEmail, true);
                    CommonMethods.LockControls(fraSendEmail, true);
                    CommonMethods.LockControls(chkRemindResponsibleStaff, true);
                    CommonMethods.LockControls(fraAttendeeList, true);
                    btnSelectAttendee.Enabled = false;
                }
                else if (this.eventMode == MethEnumerators.ScheduledEventModes.editMode)
                {
                    CommonMethods.LockControls(cboScheduledEvent, true);
                    // Each frame is locked when its checkbox or option is off. For example, with
                    // optWeekly checked, fraWeekly is unlocked while the daily, monthly and yearly
                    // frames are locked.
                    CommonMethods.LockControls(fraRecurrence, !chkEventRecurs.Checked);
                    CommonMethods.LockControls(fraDaily, !optDaily.Checked);
                    CommonMethods.LockControls(fraWeekly, !optWeekly.Checked);
                    CommonMethods.LockControls(fraMonthly, !optMonthly.Checked);
                    CommonMethods.LockControls(fraYearly, !optYearly.Checked);
                    CommonMethods.LockControls(fraPatientReminder, !chkPatientReminder.Checked);
                }
                else
                {
                    CommonMethods.LockControls(fraRecurrence, !chkEventRecurs.Checked);
                    CommonMethods.LockControls(fraDaily, !optDaily.Checked);
                    CommonMethods.LockControls(fraWeekly, !optWeekly.Checked);
                    CommonMethods.LockControls(fraMonthly, !optMonthly.Checked);
                    CommonMethods.LockControls(fraYearly, !optYearly.Checked);
                    CommonMethods.LockControls(fraPatientReminder, !chkPatientReminder.Checked);
                }
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Locks a frame when the matching override setting is false. For example,
        /// CommentOverrideSetting false locks fraComment.
        /// </summary>
        private void ApplyOverrideSettings(SchedEventItemInfo schedEventItemInfo)
        {
            const string METHOD_NAME = "ApplyOverrideSettings";

            try
            {
                CommonMethods.LockControls(fraComment, !schedEventItemInfo.CommentOverrideSetting);
                CommonMethods.LockControls(fraPatientReminder, !schedEventItemInfo.ReminderOverrideSetting);
                CommonMethods.LockControls(fraSendEmail, !schedEventItemInfo.EmailOverrideSetting);
                // fraRecurrence is keyed to ReminderOverrideSetting, the same flag that drives
                // fraPatientReminder.
                CommonMethods.LockControls(fraRecurrence, !schedEventItemInfo.ReminderOverrideSetting);
                LockUnlockForRecurrance();

                // Copies the reminder checkbox's Enabled state onto its frame after the locks
                // above, so the frame's Enabled follows the checkbox whatever LockControls set.
                fraPatientReminder.Enabled = chkPatientReminder.Enabled;
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Resets the daily, weekly, monthly and yearly sections and then the duration fields. Each
        /// callee touches its own controls, so the order does not change the result.
        /// </summary>
        private void ClearAllRecurrenceInfo()
        {
            const string METHOD_NAME = "ClearRecurrenceInformation";
            try
            {
                ClearDailyRecurrenceInfo();
                ClearWeeklyRecurrenceInfo();
                ClearMonthlyRecurrenceInfo();
                ClearYearlyRecurrenceInfo();
                ClearRecurrenceDurationInfo();
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void ClearDailyRecurrenceInfo()
        {
            const string METHOD_NAME = "ClearDailyRecurrenceInfo() ";

            try
            {
                // Unchecks the daily pattern option and both of its sub-options, and blanks the
                // day count.
                optDaily.Checked = false;
                optDaily1.Checked = false;
                optDaily2.Checked = false;
                txtDailyDay.Text = "";
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void ClearWeeklyRecurrenceInfo()
        {
            const string METHOD_NAME = "ClearWeeklyRecurrenceInfo()";

            try
            {
                // Unchecks the weekly option and all seven day checkboxes, so no weekday stays
                // selected.
                optWeekly.Checked = false;
                chkSunday.Checked = false;
                chkMonday.Checked = false;
                chkTuesday.Checked = false;
                chkWednesday.Checked = false;
                chkThursday.Checked = false;
                chkFriday.Checked = false;
                chkSaturday.Checked = false;
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void ClearMonthlyRecurrenceInfo()
        {
            const string METHOD_NAME = "ClearMonthlyRecurrenceInfo()";

            try
            {
                optMonthly.Checked = false;
                optMonthly1.Checked = false;
                optMonthly2.Checked = false;
                txtMonthlyDay.Text = "";
                // Index -1 blanks both monthly day combos, which matches how LoadListsAndCombos
                // leaves them after binding.
                cboMonthlyDayOfTheWeek.SelectedIndex = -1;
                cboMonthlySpecificDayOfTheWeek.SelectedIndex = -1;
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        private void ClearYearlyRecurrenceInfo()
        {
            const string METHOD_NAME = "ClearYearlyRecurrenceInfo() ";

            try
            {
                // Resets the yearly option, both sub-options, the text field and all four yearly
                // combos to blank.
                optYearly.Checked = false;
                optYearly1.Checked = false;
                optYearly2.Checked = false;
                txtYearly.Text = "";
                cboYearlyMonth1.SelectedIndex = -1;
                cboYearlyMonth2.SelectedIndex = -1;
                cboYearlyDayOfTheWeek.SelectedIndex = -1;
                cboYearlySpecificDayOfTheWeek.SelectedIndex = -1;
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }

        private void ClearRecurrenceDurationInfo()
        {
            const string METHOD_NAME = "ClearRecurrenceDurationInfo()";

            try
            {
                // Clears the duration text and its label, then blanks the end date through both
                // Text and ResetText.
                txtRecurrenceDuration.Text = "";
                lblRecurrence.Text = "";
                dteEndOfRecurrence.Text = "";
                dteEndOfRecurrence.ResetText();
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        private void ClearPatientReminderInfo()
        {
            const string METHOD_NAME = "ClearPatientReminderInfo";

            try
            {
                // Blanks the severity combo and both day-count fields. The empty
                // SelectedIndicesList clears every selected reminder type.
                cboPatientReminderSeverity.SelectedIndex = -1;
                txtNumberOfDaysForReminderExpiry.Text = "";
                txtReminderNumberOfDaysPrior.Text = "";
                clstReminderTypes.SelectedIndicesList = "";

            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        private void ClearEmailInfo()
        {
            const string METHOD_NAME = "ClearEmailInfo()";
            try
            {
                // Only the days field is cleared. chkSendEmail and fraSendEmail are left
                // unchanged.
                txtSendEmailDays.Text = "";
            }
            catch (TortaraException TortaraEx)
            {
                TortaraEx.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
                throw TortaraEx;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        #endregion
    }
}
#pragma warning restore IDE1006 // Naming Styles
