/*
 * Drives the client's scheduling screens end to end against a server fixture shared by the class.
 * Each test opens the main window, reaches screens through menu leaves, and fills dialogs with
 * steps queued through Part041Forms.When before the click that opens them. It then reads back what
 * the other screens list. Controls and private handlers are reached by name through Part041Forms,
 * and the calendar's private Layout and protected mouse and key handlers through reflection. Rows
 * are found by comment texts or patient numbers used by one test only, since every test sees the
 * data the others saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Janus.Windows.Schedule;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Shared.TaskScheduler;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client scheduling: an event made on the calendar, as the screens that list events read it back.
    /// </summary>
    public class Part041SchedulingTests : IClassFixture<Part041ServerStandIn>
    {
        /// <summary>
        /// xUnit builds one fixture instance for the whole class and passes it to every test, so
        /// events, patients and preferences saved by one test stay on the server for the rest.
        /// </summary>
        private readonly Part041ServerStandIn server;

        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so this runs before every
        /// test and marks each listed menu paid again on the same fixture, not only before the
        /// first.
        /// </summary>
        public Part041SchedulingTests(Part041ServerStandIn server)
        {
            this.server = server;
            // Scheduler - Calendar View, Scheduler - Review Events, Daily Activities, Scheduler - Preferences, Approved External Emails,
            // Random Scheduled Events, Flag Patient
            foreach (int menu in new[] { 1073, 1074, 1051, 1099, 1126, 1125, 1003 })
                server.SetUpsellPaid(menu);
        }

        /// <summary>The appointments the calendar lays out in its current view.</summary>
        private static List<string> Shown(Schedule schedule)
        {
            // Calls the calendar's non-public, parameterless Layout method by reflection;
            // GetMethod returns null if no such instance method exists, and the call on it then
            // throws NullReferenceException.
            var layout = (System.Collections.IEnumerable)typeof(Schedule).GetMethod("Layout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(schedule, null);
            // Cast throws InvalidCastException if Layout yields anything but appointment and
            // rectangle pairs; each appointment carries its SchedEventItemInfo in DataRow and only
            // its comment text is kept, so two events with one comment give two equal entries.
            return layout.Cast<KeyValuePair<Appointment, System.Drawing.Rectangle>>().Select(a => ((SchedEventItemInfo)a.Key.DataRow).CommentText).ToList();
        }

        [Fact]
        public void AnEventAddedOnTheCalendarShowsInItsViewsIsReviewedWithTheStatusItWasGivenAndListedInDailyActivities()
        {
            // Both usings dispose in reverse order, window first and then the message capture,
            // even when an assertion throws inside the block.
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                // AddAndSelect returns the new patient's id, kept to check later that Daily
                // Activities is showing this same patient.
                int patient = Part041Patients.AddAndSelect(window, server, "Casey", "Calendar", "S-2001");
                // Open returns the screen behind the menu leaf; the cast throws if that leaf opens
                // something other than the calendar.
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));

                // the calendar's Add Event: the event dialog, an event type, scope, time and comment, saved
                var dialog = Part041Forms.When<ScheduledEvent>(e =>
                {
                    // These steps are queued before the click that opens the dialog; event type
                    // value 2 is the one the attendee test reads back as Random Drug Screen, and
                    // start and end are picked by list positions 18 and 19 rather than by text.
                    Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent").SelectedValue = 2;
                    Part041Forms.Get<NStandardCombo>(e, "cboEventScope").SelectedValue = 1;
                    Part041Forms.Get<NStandardCombo>(e, "cboStartTime").SelectedIndex = 18;
                    Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedIndex = 19;
                    Part041Forms.Get<System.Windows.Forms.TextBox>(e, "txtComment").Text = "Intake review";
                    // btnSave_Click is invoked as a handler by name; the later tests press btnSave
                    // with PerformClick instead, so the button's own Click wiring is covered
                    // there.
                    Part041Forms.Click(e, "btnSave_Click");
                });
                // The click opens the event dialog and the queued steps fill and save it; Check is
                // called once the click has returned.
                Part041Forms.Click(calendar, "mnuAddEvent_Click");
                messages.None();
                dialog.Check();

                // scdCalendarView is the Janus Schedule the calendar draws; each View change lays
                // the appointments out again, and Shown reads that layout after each switch.
                var schedule = Part041Forms.Get<Schedule>(calendar, "scdCalendarView");
                // The event must appear in the one-day, week and month views alike; Contains
                // tolerates other events the shared server holds for the same period.
                foreach (ScheduleView view in new[] { ScheduleView.OneDay, ScheduleView.Week, ScheduleView.Month })
                {
                    schedule.View = view;
                    Assert.Contains("Intake review", Shown(schedule));
                }

                // Review Events lists it; its status is updated to Complete
                var review = (SchedulerReviewEvent)window.Open(window.Leaf("mnuSchedulerReviewEvents"));
                // The first table of the review screen's dataset holds the listed events under
                // their stored column names, such as comment_text and status_id.
                DataTable rows = Part041Forms.Get<DataSet>(review, "dsReviewEvents").Tables[0];
                // Assert.Single with a predicate fails on zero matches and on two or more, so a
                // duplicate of this comment fails here as well as its absence.
                DataRow listed = Assert.Single(rows.Rows.Cast<DataRow>(), r => (string)r["comment_text"] == "Intake review");

                // its row chosen, as a user selects the event before Update Status
                var cm = Part041Forms.Get<System.Windows.Forms.CurrencyManager>(review, "cm");
                // The currency manager's list holds DataRowView wrappers; the index whose Row is
                // the very DataRow found above becomes the current position. Single throws if that
                // row is not in the bound list, for example when the status filter hides it.
                cm.Position = Enumerable.Range(0, cm.Count).Single(i => ((DataRowView)cm.List[i]).Row == listed);
                var status = Part041Forms.When<SchedulerUpdateStatus>(s =>
                {
                    // Status value 3 is the one the filter check below reads back as status_id 3.
                    Part041Forms.Get<NStandardCombo>(s, "cboEventStatus").SelectedValue = 3;
                    Part041Forms.Click(s, "btnSave_Click");
                });
                // The status dialog opens from the review screen's handler only after the row is
                // current; the queued steps pick the status and save.
                Part041Forms.Click(review, "btnUpdateStatus_Click");
                messages.None();
                status.Check();

                // listed again once Complete is among the statuses chosen
                Part041Forms.Get<NCheckedListBox>(review, "chkEventStatus").SetItemChecked(2, true);
                // The dataset's first table is fetched again after item 2 of the status list is
                // ticked instead of reusing the rows read before, so the check sees what the
                // screen holds after the filter change.
                rows = Part041Forms.Get<DataSet>(review, "dsReviewEvents").Tables[0];
                // Enumerable.Single throws InvalidOperationException if the completed event is
                // missing or listed twice; Convert.ToInt32 accepts whatever numeric type the
                // column holds.
                Assert.Equal(3, Convert.ToInt32(rows.Rows.Cast<DataRow>().Single(r => (string)r["comment_text"] == "Intake review")["status_id"]));

                // Daily Activities, on the patient, lists it among the scheduled events
                var daily = (DailyActivities)window.Open(window.Leaf("mnuDailyActivities"));
                // The scheduled-events tab is selected and then the tab control's click handler is
                // invoked, and the grid is read only after that handler has run.
                var tabs = Part041Forms.Get<System.Windows.Forms.TabControl>(daily, "tabDetails");
                tabs.SelectedTab = Part041Forms.Get<System.Windows.Forms.TabPage>(daily, "tabScheduledEvents");

                Part041Forms.Click(daily, "tabDetails_Click");
                // mlPatientId must equal the id returned when the patient was added, so the grid
                // read below is the one shown for that patient.
                Assert.Equal(patient, Part041Forms.Get<int>(daily, "mlPatientId"));
                messages.None();
                // The grid's DataSource is cast to DataTable; the cast throws if the grid is bound
                // to anything else.
                var events = (DataTable)Part041Forms.Get<Xceed.Grid.GridControl>(daily, "grdScheduledEvents").DataSource;
                Assert.Contains(events.Rows.Cast<DataRow>(), r => (string)r["comment_text"] == "Intake review");
                messages.None();
            }
        }
    

        [Fact]
        public void AnEventEditedOnReviewEventsAndItsStatusUpdatedAreSavedThroughTheirSaveButtons()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));
                var dialog = Part041Forms.When<ScheduledEvent>(e =>
                {
                    Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent").SelectedValue = 2;
                    Part041Forms.Get<NStandardCombo>(e, "cboEventScope").SelectedValue = 1;
                    // Times are chosen here by their display text, unlike the list positions of
                    // the first test, and every save below goes through PerformClick on btnSave.
                    Part041Forms.Get<NStandardCombo>(e, "cboStartTime").SelectedValue = "9:00 AM";
                    Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedValue = "9:30 AM";
                    Part041Forms.Get<System.Windows.Forms.TextBox>(e, "txtComment").Text = "Edited later";
                    Part041Forms.Get<NButton>(e, "btnSave").PerformClick();
                });
                Part041Forms.Click(calendar, "mnuAddEvent_Click");
                dialog.Check();

                // Review Events' Edit: the end time changed, Save pressed
                var review = (SchedulerReviewEvent)window.Open(window.Leaf("mnuSchedulerReviewEvents"));
                // listed queries the dataset again on every call instead of holding one row, so it
                // finds the event in whatever table the screen holds after an edit or a status
                // change; Single fails on no match or several.
                Func<DataRow> listed = () => Part041Forms.Get<DataSet>(review, "dsReviewEvents").Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["comment_text"] == "Edited later");
                Action choose = () =>
                {
                    var cm = Part041Forms.Get<System.Windows.Forms.CurrencyManager>(review, "cm");
                    // Because listed runs once per index inside Single, each comparison is against
                    // the row as the dataset holds it at that moment.
                    cm.Position = Enumerable.Range(0, cm.Count).Single(i => ((DataRowView)cm.List[i]).Row == listed());
                };
                // The row is made current before Edit, and made current again before Update
                // Status, so each action works on the event as it is listed at that point.
                choose();
                var edit = Part041Forms.When<ScheduledEvent>(e =>
                {
                    // Only the end time changes, from 9:30 AM to 10:00 AM, on the same date.
                    Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedValue = "10:00 AM";
                    Part041Forms.Get<NButton>(e, "btnSave").PerformClick();
                });
                Part041Forms.Click(review, "btnEdit_Click");
                edit.Check();
                // No date was set, so the event is on today: with Today at midnight, AddHours(10)
                // gives 10:00 that day, the value end_due_datetime must now hold; 9:30 would mean
                // the edit was not saved.
                Assert.Equal(DateTime.Today.AddHours(10), (DateTime)listed()["end_due_datetime"]);

                // its Update Status: Complete, Save pressed
                choose();
                var status = Part041Forms.When<SchedulerUpdateStatus>(s =>
                {
                    Part041Forms.Get<NStandardCombo>(s, "cboEventStatus").SelectedValue = 3;
                    Part041Forms.Get<NButton>(s, "btnSave").PerformClick();
                });
                Part041Forms.Click(review, "btnUpdateStatus_Click");
                status.Check();
                // Ticking status item 2 lets the completed event be listed again before listed()
                // reads its status_id.
                Part041Forms.Get<NCheckedListBox>(review, "chkEventStatus").SetItemChecked(2, true);
                Assert.Equal(3, Convert.ToInt32(listed()["status_id"]));
                messages.None();
            }
        }

        [Fact]
        public void APrivateEventCompletedByItsOwnerKeepsItsHistoryOnReviewEvents()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));
                var dialog = Part041Forms.When<ScheduledEvent>(e =>
                {
                    Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent").SelectedValue = 2;
                    Part041Forms.Get<NStandardCombo>(e, "cboEventScope").SelectedValue = 2; // Private
                    Part041Forms.Get<NStandardCombo>(e, "cboStartTime").SelectedValue = "11:00 AM";
                    Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedValue = "11:30 AM";
                    Part041Forms.Get<System.Windows.Forms.TextBox>(e, "txtComment").Text = "Own private review";
                    Part041Forms.Get<NButton>(e, "btnSave").PerformClick();
                });
                Part041Forms.Click(calendar, "mnuAddEvent_Click");
                dialog.Check();

                // completed by its owner, then chosen again: History stays offered
                var review = (SchedulerReviewEvent)window.Open(window.Leaf("mnuSchedulerReviewEvents"));
                Action choose = () =>
                {
                    var cm = Part041Forms.Get<System.Windows.Forms.CurrencyManager>(review, "cm");
                    // Here the row is matched by comment through the DataRowView indexer instead
                    // of by DataRow identity, so choose finds the event in whatever rows the list
                    // wraps after the filter change.
                    cm.Position = Enumerable.Range(0, cm.Count).Single(i => (string)((DataRowView)cm.List[i])["comment_text"] == "Own private review");
                };
                choose();
                var status = Part041Forms.When<SchedulerUpdateStatus>(s =>
                {
                    Part041Forms.Get<NStandardCombo>(s, "cboEventStatus").SelectedValue = 3;
                    Part041Forms.Get<NButton>(s, "btnSave").PerformClick();
                });
                Part041Forms.Click(review, "btnUpdateStatus_Click");
                status.Check();
                Part041Forms.Get<NCheckedListBox>(review, "chkEventStatus").SetItemChecked(2, true);
                // The completed private event is chosen again after the filter change, so the
                // button states checked below are the ones set for that row.
                choose();
                // For the completed event Edit must be off while Show History stays enabled.
                Assert.False(Part041Forms.Get<NButton>(review, "btnEdit").Enabled);
                Assert.True(Part041Forms.Get<NButton>(review, "btnShowHistory").Enabled);
                messages.None();
            }
        }

        [Fact]
        public void AnEventSavedWithAPatientAttendeeIsShownInTheDayViewOnItsDayAndTimeWithItsTypesName()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                Part041Patients.AddAndSelect(window, server, "Ada", "Attendee", "S-2101");
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));
                // Two days ahead, so the event lies off today's date and the day view has to be
                // moved to it before it can be found.
                DateTime day = DateTime.Today.AddDays(2);

                // the event dialog: type Random Drug Screen (the seed's), the day after tomorrow 10:00-10:30, the patient
                // chosen in Select Attendee (found by the filter, added, OK)
                var dialog = Part041Forms.When<ScheduledEvent>(e =>
                {
                    Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent").SelectedValue = 2;
                    Part041Forms.Get<NStandardCombo>(e, "cboEventScope").SelectedValue = 1;
                    // The date comes from dteStartDueDate and the times from the combos' text,
                    // giving 10:00 to 10:30 on that day.
                    Part041Forms.Get<NJanusCalendar>(e, "dteStartDueDate").Value = day;
                    Part041Forms.Get<NStandardCombo>(e, "cboStartTime").SelectedValue = "10:00 AM";
                    Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedValue = "10:30 AM";
                    // The attendee steps are queued inside the event dialog's steps because that
                    // dialog opens from btnSelectAttendee_Click while the event dialog is up; the
                    // filter on S-2101 narrows the list before Add All.
                    var attendees = Part041Forms.When<AttendeeSelection>(a =>
                    {
                        Part041Forms.Get<NSimpleTextBox>(a, "txtAttendeeFilter").Text = "S-2101";
                        Part041Forms.Get<System.Windows.Forms.Button>(a, "btnAddAll").PerformClick();
                        Part041Forms.Get<System.Windows.Forms.Button>(a, "btnOK").PerformClick();
                    });
                    Part041Forms.Click(e, "btnSelectAttendee_Click");
                    // Check follows the attendee click and comes before the save, so the attendee
                    // is chosen before the event is stored.
                    attendees.Check();
                    Part041Forms.Click(e, "btnSave_Click");
                });
                Part041Forms.Click(calendar, "mnuAddEvent_Click");
                messages.None();
                dialog.Check();

                var schedule = Part041Forms.Get<Schedule>(calendar, "scdCalendarView");
                schedule.View = ScheduleView.OneDay;
                schedule.Date = day;
                // Layout is read directly here instead of through Shown because the appointment
                // object and its rectangle are needed, not only the comment.
                var layout = (System.Collections.IEnumerable)typeof(Schedule).GetMethod("Layout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(schedule, null);
                // The appointment is found by its attendee text, patient number then last and
                // first name; Single fails if none or several match.
                var shown = layout.Cast<KeyValuePair<Appointment, System.Drawing.Rectangle>>().Select(a => a.Key)
                    .Single(a => ((SchedEventItemInfo)a.DataRow).DisplayAttendeeList == "S-2101 - Attendee, Ada");
                Assert.Equal("Random Drug Screen", shown.Text);
                // The start must be 10:00 on the chosen day, that is day at midnight plus ten
                // hours.
                Assert.Equal(day.AddHours(10), ((SchedEventItemInfo)shown.DataRow).StartDueDateTime);

                // dragged an hour later by a user whose Scheduler right has no edit (as a log-on with it unticked in Security loads
                // it): the event keeps its time on the server, and so on the calendar read again
                var rights = window.Form.appObject.SecurityAccessCollection;
                // The security entry reached with indexes 1 and 52 for the current user and level
                // gets Edit set to enuFalse before the drag, so the drag is made without that edit
                // right.
                rights[1, 52, rights.UserID, rights.Level].Edit = Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.Permission.enuFalse;
                // The rectangle from the same layout gives the appointment's place on screen; the
                // mouse coordinates below are taken from it.
                var place = layout.Cast<KeyValuePair<Appointment, System.Drawing.Rectangle>>().Single(a => a.Key == shown).Value;
                // A left press 5 pixels into the appointment, then a release 40 pixels lower in
                // the same column; Control's protected handlers are reached by reflection, and
                // Invoke dispatches to the Schedule's overrides.
                foreach (var (handler, y) in new[] { ("OnMouseDown", place.Top + 5), ("OnMouseUp", place.Top + 45) })
                    typeof(System.Windows.Forms.Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(schedule, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, place.Left + 5, y, 0) });
                // Appointments is read afresh instead of the earlier layout, and the event's start
                // must still be 10:00 on its day, so the drag made without the edit right left the
                // stored time as it was.
                Assert.Equal(day.AddHours(10), Enumerable.Range(0, schedule.Appointments.Count).Select(i => (SchedEventItemInfo)schedule.Appointments[i].DataRow)
                    .Single(e => e.DisplayAttendeeList == "S-2101 - Attendee, Ada").StartDueDateTime);
            }
        }

        [Fact]
        public void AnEventWhoseDeleteIsAnsweredNoStaysSelectedOnTheCalendar()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));
                DateTime day = DateTime.Today.AddDays(3);
                var dialog = Part041Forms.When<ScheduledEvent>(e =>
                {
                    Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent").SelectedValue = 2;
                    Part041Forms.Get<NStandardCombo>(e, "cboEventScope").SelectedValue = 1;
                    Part041Forms.Get<NJanusCalendar>(e, "dteStartDueDate").Value = day;
                    Part041Forms.Get<NStandardCombo>(e, "cboStartTime").SelectedValue = "10:00 AM";
                    Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedValue = "10:30 AM";
                    Part041Forms.Get<System.Windows.Forms.TextBox>(e, "txtComment").Text = "Kept on No";
                    Part041Forms.Click(e, "btnSave_Click");
                });
                Part041Forms.Click(calendar, "mnuAddEvent_Click");
                dialog.Check();

                // the event clicked on its day, then the Delete key pressed and the prompt answered No
                var schedule = Part041Forms.Get<Schedule>(calendar, "scdCalendarView");
                schedule.View = ScheduleView.OneDay;
                schedule.Date = day;
                var layout = (System.Collections.IEnumerable)typeof(Schedule).GetMethod("Layout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(schedule, null);
                // The event is located by comment in the day view's layout; Single fails if that
                // day shows none or more than one with this text.
                var place = layout.Cast<KeyValuePair<Appointment, System.Drawing.Rectangle>>().Single(a => ((SchedEventItemInfo)a.Key.DataRow).CommentText == "Kept on No").Value;
                // A left press 5 pixels inside the appointment selects it, then a Delete key press
                // goes to the Schedule's OnKeyDown override.
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(schedule, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, place.Left + 5, place.Top + 5, 0) });
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(schedule, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete) });

                // Exactly one message must be captured, the delete prompt with its title and text;
                // any second message, or none, breaks the equality.
                Assert.Equal(new[] { "Delete this event?: Are you sure you want to Delete this event?" }, messages);
                // After the prompt the selection still holds exactly this one event, and the
                // toolbar's Delete tool stays enabled.
                Assert.Equal(new[] { "Kept on No" }, Enumerable.Range(0, schedule.SelectedAppointments.Count).Select(i => ((SchedEventItemInfo)schedule.SelectedAppointments[i].DataRow).CommentText));
                Assert.True(Part041Forms.Get<Xceed.SmartUI.Controls.ToolBar.Tool>(calendar, "tlDelete").Enabled);
            }
        }

        [Fact]
        public void TwoNewEventsArePendingAndTheSecondOffersNoAttendeeUntilOneIsChosen()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                Part041Patients.AddAndSelect(window, server, "Nia", "Next", "S-2201");
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));

                // two events on the calendar's day: the patient chosen in Select Attendee for the first only
                var offered = new List<int>();
                // The same queued steps run for both events and differ only by comment and by the
                // attendee choice.
                foreach (string comment in new[] { "First visit", "Second visit" })
                {
                    var dialog = Part041Forms.When<ScheduledEvent>(e =>
                    {
                        // currEventItemInfo is read first in the steps, so the count recorded is
                        // the attendee count the dialog opens with, before anything is chosen.
                        offered.Add(Part041Forms.Get<SchedEventItemInfo>(e, "currEventItemInfo").AttendeeCollection.Count);
                        Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent").SelectedValue = 2;
                        Part041Forms.Get<NStandardCombo>(e, "cboEventScope").SelectedValue = 1;
                        // List positions 20 and 21 give both events the same start and end.
                        Part041Forms.Get<NStandardCombo>(e, "cboStartTime").SelectedIndex = 20;
                        Part041Forms.Get<NStandardCombo>(e, "cboEndTime").SelectedIndex = 21;
                        Part041Forms.Get<System.Windows.Forms.TextBox>(e, "txtComment").Text = comment;
                        // Only the first event gets an attendee; the second is saved with none.
                        if (comment == "First visit")
                        {
                            var attendees = Part041Forms.When<AttendeeSelection>(a =>
                            {
                                Part041Forms.Get<NSimpleTextBox>(a, "txtAttendeeFilter").Text = "S-2201";
                                Part041Forms.Get<System.Windows.Forms.Button>(a, "btnAddAll").PerformClick();
                                Part041Forms.Get<System.Windows.Forms.Button>(a, "btnOK").PerformClick();
                            });
                            Part041Forms.Click(e, "btnSelectAttendee_Click");
                            attendees.Check();
                        }
                        Part041Forms.Click(e, "btnSave_Click");
                    });
                    Part041Forms.Click(calendar, "mnuAddEvent_Click");
                    messages.None();
                    dialog.Check();
                }
                // Both counts must be 0, so the second dialog does not open with the attendee
                // chosen for the first.
                Assert.Equal(new[] { 0, 0 }, offered);

                // Review Events lists both as pending, the second without attendee
                var review = (SchedulerReviewEvent)window.Open(window.Leaf("mnuSchedulerReviewEvents"));
                var rows = Part041Forms.Get<DataSet>(review, "dsReviewEvents").Tables[0].Rows.Cast<DataRow>().ToList();
                // status_description and display_attendee_list are joined with a bar;
                // object-plus-string concatenation turns DBNull into an empty string, so the
                // second event reads Pending| whether its attendee column is empty or null.
                Assert.Equal("Pending|S-2201 - Next, Nia", rows.Where(r => (string)r["comment_text"] == "First visit").Select(r => r["status_description"] + "|" + r["display_attendee_list"]).Single());
                Assert.Equal("Pending|", rows.Where(r => (string)r["comment_text"] == "Second visit").Select(r => r["status_description"] + "|" + r["display_attendee_list"]).Single());
                messages.None();
            }
        }

        [Fact]
        public void AnEventTypeSavedInSchedulerPreferencesIsListedThereAndOfferedByTheEventDialogWithItsComment()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                // The steps are queued before the menu opens the dialog; Part041Forms.Enter sets
                // the named property of each control for the type name, category, scope and
                // default comment.
                var preferences = Part041Forms.When<SchedulerPreference>(p =>
                {
                    Part041Forms.Get<System.Windows.Forms.Button>(p, "btnNew").PerformClick();
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(p, "txtEventType"), "Text", "Counseling Session");
                    Part041Forms.Enter(Part041Forms.Get<NStandardCombo>(p, "cboEventCategory"), "SelectedValue", 1);
                    Part041Forms.Enter(Part041Forms.Get<NStandardCombo>(p, "cboEventScope"), "SelectedValue", 1);
                    // its default comment, on its own tab
                    Part041Forms.Get<System.Windows.Forms.TabControl>(p, "tabSchedulerPreference").SelectedTab = Part041Forms.Get<System.Windows.Forms.TabPage>(p, "tabCommentEmailRecurrence");
                    // The comment box sits on the comment, email and recurrence tab, so that tab
                    // is made current before the text is entered.
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(p, "txtComment"), "Text", "Bring your ID");
                    Part041Forms.Get<System.Windows.Forms.Button>(p, "btnSave").PerformClick();
                });
                // Opening the menu shows the preferences dialog, where the queued steps run; the
                // returned screen is not used.
                window.Open(window.Leaf("mnuSchedulerPreferences"));
                messages.None();
                preferences.Check();

                var names = new List<string>();
                // The dialog is opened a second time and only its dataset's names are collected,
                // so the new type has to come back as the dialog loads it again.
                var reopened = Part041Forms.When<SchedulerPreference>(p =>
                    names.AddRange(Part041Forms.Get<DataSet>(p, "dataSet").Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r["name"]))));
                window.Open(window.Leaf("mnuSchedulerPreferences"));
                reopened.Check();
                Assert.Contains("Counseling Session", names);

                var offered = new List<string>();
                string comment = null;
                var calendar = (Scheduler)window.Open(window.Leaf("mnuSchedulerCalendar"));
                var dialog = Part041Forms.When<ScheduledEvent>(e =>
                {
                    var types = Part041Forms.Get<NStandardCombo>(e, "cboScheduledEvent");
                    // GetItemText gives each item's display text, the same text FindStringExact
                    // searches; an absent name would make it return -1, and setting SelectedIndex
                    // to -1 clears the selection.
                    offered.AddRange(Enumerable.Range(0, types.Items.Count).Select(i => types.GetItemText(types.Items[i])));
                    // the type picked once: its default comment shown
                    types.SelectedIndex = types.FindStringExact("Counseling Session");
                    // The comment is read right after the type is picked, so it holds what the
                    // dialog filled in for that type.
                    comment = Part041Forms.Get<System.Windows.Forms.TextBox>(e, "txtComment").Text;
                });
                Part041Forms.Click(calendar, "mnuAddEvent_Click");
                dialog.Check();
                Assert.Contains("Counseling Session", offered);
                Assert.Equal("Bring your ID", comment);
                messages.None();
            }
        }
    

        [Fact]
        public void AnApprovedExternalEmailIsRefusedUntilItsAddressIsAnAddressThenSavedAndListed()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                // Two saves in one visit: the first with an address that has no at sign, the
                // second after only the address is corrected.
                var list = Part041Forms.When<TaskSchedulerExternalEmail>(f =>
                {
                    Part041Forms.Click(f, "btnAdd_Click");
                    Part041Forms.Get<System.Windows.Forms.Control>(f, "txtOwner").Text = "Dr. Rivera";
                    Part041Forms.Get<System.Windows.Forms.Control>(f, "txtEmail").Text = "rivera.clinic";
                    Part041Forms.Click(f, "btnSave_Click");
                    Part041Forms.Get<System.Windows.Forms.Control>(f, "txtEmail").Text = "rivera@clinic.org";
                    Part041Forms.Click(f, "btnSave_Click");
                });
                window.Open(window.Leaf("mnuApprovedEmailList"));
                list.Check();
                // Exactly one message is expected, from the first save; the second save must raise
                // none for this equality to hold.
                Assert.Equal(new[] { "Tortara System Message: The Email Address You entered doesn't appear to be a correct email address.  Please check and try again." }, messages);

                var listed = new List<ApprovedExternalEmail>();
                // The list is read from the reopened screen's binding source; Cast throws if its
                // items are not ApprovedExternalEmail.
                var reopened = Part041Forms.When<TaskSchedulerExternalEmail>(f => listed.AddRange(Part041Forms.Get<System.Windows.Forms.BindingSource>(f, "_bs").Cast<ApprovedExternalEmail>()));
                window.Open(window.Leaf("mnuApprovedEmailList"));
                reopened.Check();
                // Owner and address must match together on one listed entry, among any others the
                // shared server holds.
                Assert.Contains(listed, e => e.OwnerName == "Dr. Rivera" && e.EmailAddress == "rivera@clinic.org");
            }
        }

        [Fact]
        public void RandomScheduledEventsGeneratesTheEventsAskedOnAPatientsClinicDaysAndReportsAPatientWithoutADoseSchedule()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                // Two patients are added and the second one's id is kept; R-5002 gets no dose
                // schedule and is the case reported below.
                Part041Patients.AddAndSelect(window, server, "Noah", "Schedule", "R-5002");
                int patient = Part041Patients.AddAndSelect(window, server, "Rand", "Dom", "R-5001");
                // the patient's dose schedule as Dosing Information saves it: in clinic on Monday, Wednesday and Friday
                var clinicDays = new DoseSchedule { iPatientID = patient, bMonday = true, bWednesday = true, bFriday = true };
                // The dose schedule is saved through the client's service wrapper on a thread-pool
                // task and waited on, so it is stored before the randomize dialog loads patients.
                System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.DoseInfoServiceWrapper.SaveDoseInfo(new DoseInfo { iPatientID = patient, oSchedule = clinicDays })).Wait();
                var results = new Dictionary<string, List<string>>();
                var shown = Part041Forms.When<RandomizeScheduledEvent>(dialog =>
                {
                    // the filters' change lists the available patients again
                    Part041Forms.Call(dialog, "LoadAvailableGrid");
                    // AvailableCollection keys are patient ids as strings, so the id is compared
                    // through ToString.
                    Assert.Contains(Part041Forms.Get<Tortara.Framework.WebAPI.Core.Shared.SelectionFormCollection>(dialog, "AvailableCollection"), i => i.Key == patient.ToString());
                    // Add All moves every available patient into the selection, which is how
                    // R-5002 also gets a node in the results.
                    Part041Forms.Get<System.Windows.Forms.Button>(dialog, "btnAddAll").PerformClick();
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(dialog, "dteStartDate"), "BindableValue", DateTime.Today);
                    // The range runs from today to today plus 27 days, 28 days in all, so each
                    // weekday occurs exactly four times and Monday, Wednesday and Friday give
                    // twelve clinic days to draw three from.
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(dialog, "dteEndDate"), "BindableValue", DateTime.Today.AddDays(27));
                    Part041Forms.Get<NStandardCombo>(dialog, "cboEventType").SelectedValue = 2;
                    Part041Forms.Get<System.Windows.Forms.Control>(dialog, "nSTBFlagNote").Text = "Random screen";
                    Part041Forms.Get<NCheckedListBox>(dialog, "nclstFlagTypes").SetItemChecked(0, true);
                    // Three events per patient; with rdoForDayInClinic checked the days must fall
                    // on clinic days, and every weekday box is ticked so the day filter excludes
                    // none.
                    Part041Forms.Get<System.Windows.Forms.NumericUpDown>(dialog, "nudNumberOfEvents").Value = 3;
                    Part041Forms.Get<System.Windows.Forms.RadioButton>(dialog, "rdoForDayInClinic").Checked = true;
                    foreach (string day in new[] { "chkSunday", "chkMonday", "chkTuesday", "chkWednsday", "chkThursday", "chkFriday", "chkSaturday" })
                        Part041Forms.Get<System.Windows.Forms.CheckBox>(dialog, day).Checked = true;
                    // The results dialog opens during the OK press; its top nodes are keyed by
                    // patient number, and their child texts are the generated dates or the reason
                    // none were made.
                    var tree = Part041Forms.When<RanzomizeEventsResultsDisplay>(r =>
                    {
                        foreach (System.Windows.Forms.TreeNode node in Part041Forms.Get<System.Windows.Forms.TreeView>(r, "nTreeView1").Nodes)
                            results[node.Text] = node.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).ToList();
                    });
                    Part041Forms.Get<System.Windows.Forms.Button>(dialog, "btnOK").PerformClick();
                    tree.Check();
                });
                window.Open(window.Leaf("mnuRandomScheduledEvents"));
                shown.Check();
                messages.None();
                // The patient without a dose schedule gets a single child node with the refusal
                // text instead of dates.
                Assert.Equal(new[] { "No Events Generated The patient has no dose schedule defined" }, results["R-5002"]);
                // three distinct days of the range, each a day in clinic
                Assert.Equal(3, results["R-5001"].Count);
                // Child texts are parsed with DateTime.Parse under the current culture; a text
                // that is not a date throws here.
                var days = results["R-5001"].Select(DateTime.Parse).ToList();
                // The count of distinct dates that pass the filter must be 3: all different,
                // inside the range and on Monday, Wednesday or Friday; two equal dates would give
                // 2.
                Assert.Equal(3, days.Distinct().Count(d => d >= DateTime.Today && d <= DateTime.Today.AddDays(27)
                    && new[] { DayOfWeek.Monday, DayOfWeek.Wednesday, DayOfWeek.Friday }.Contains(d.DayOfWeek)));

                // each kept as the patient's scheduled event on its day, listed by Daily Activities (its Flag Messages, of a flag of
                // today, closed), and as the patient's flag on its day, listed by Flag Patient
                var flags = Part041Forms.When<FlagMessages>(f => { });
                var daily = (DailyActivities)window.Open(window.Leaf("mnuDailyActivities"));
                flags.Timer.Stop();
                // As in the first test, the scheduled-events tab is selected and its click handler
                // is run before the grid is read.
                Part041Forms.Get<System.Windows.Forms.TabControl>(daily, "tabDetails").SelectedTab = Part041Forms.Get<System.Windows.Forms.TabPage>(daily, "tabScheduledEvents");
                Part041Forms.Click(daily, "tabDetails_Click");
                var events = (DataTable)Part041Forms.Get<Xceed.Grid.GridControl>(daily, "grdScheduledEvents").DataSource;
                // The dates of the rows commented with the flag note, sorted, must equal the three
                // generated dates, sorted; a missing or extra event breaks the sequence equality.
                Assert.Equal(days.OrderBy(d => d), events.Rows.Cast<DataRow>().Where(r => (string)r["comment_text"] == "Random screen").Select(r => Convert.ToDateTime(r["start_due_datetime"]).Date).OrderBy(d => d));
                var flagged = (System.Windows.Forms.Control)window.Open(window.Leaf("mnuFlagPatient"));
                // Flag Patient's dataset must hold a flag with the same note on each of the three
                // dates, again compared as sorted sequences.
                Assert.Equal(days.OrderBy(d => d), Part041Forms.Get<DataSet>(flagged, "dataSet").Tables[0].Rows.Cast<DataRow>()
                    .Where(r => (string)r["notes"] == "Random screen").Select(r => Convert.ToDateTime(r["flag_due_date"]).Date).OrderBy(d => d));
                messages.None();
            }
        }
    }
}
