/*
 * Tests of the Solsalio.Client patient and front-desk screens, run against a server fixture whose
 * URL each main window and service call uses. Each case opens a main window and a Part041Dialogs,
 * and creates and selects a patient through Part041Patients.AddAndSelect. It opens screens by the
 * accessible name of their menu leaf and fills fields through helpers that also write the
 * control's data bindings. It then saves, hides every open document, and reopens the screen to
 * read the saved rows from its grid. Part041Dialogs closes modal dialogs on a timer and records
 * their caption and text, and a case may hand it a Use callback to work a popup itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// A patient for the tests of other areas: saved as the Patient Profile saves it
    /// (PatientInfoServiceWrapper.SavePatient), listed in the patient bar and selected; a patient
    /// Check-In and Dose Patient take is given a modality, as the profile saves it.
    /// </summary>
    public static class Part041Patients
    {
        /// <summary>
        /// Saves the patient through the service, then shows the main window, reloads its patient
        /// search combo and selects the patient; the id returned is the one the server assigned.
        /// Birth date defaults to "1/2/1980" and modality to 0.
        /// </summary>
        public static int AddAndSelect(Part041MainWindow window, Part041ServerStandIn server, string first, string last, string displayId, string birthDate = "1/2/1980", int modalityID = 0)
        {
            var patient = new PatientInfo { FirstName = first, LastName = last, DisplayID = displayId, Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = birthDate, GenderID = 1, ModalityID = modalityID, Height = "", Weight = "" };
            // The object returned by SavePatient replaces the local one, because only it carries
            // the assigned PatientID.
            patient = Task.Run(() => PatientInfoServiceWrapper.SavePatient(server.Url, patient)).Result;
            // the patient bar queues work on the main window, as the program shows it
            window.Form.Show();
            // The combo is reloaded after the save, so the items the bar offers include the
            // patient just saved, as later cases rely on when they choose from them.
            window.Form.LoadPatientSearchCombo(false, true, false);
            window.Form.SetPatient(patient.PatientID);
            return patient.PatientID;
        }
    }

    /// <summary>
    /// Closes every modal dialog as soon as it shows (a message box with the answer given), and
    /// keeps its caption and text.
    /// </summary>
    public sealed class Part041Dialogs : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through its message loop, so it also
        /// fires while ShowDialog's modal loop runs, which is how a dialog shown by the code under
        /// test gets closed.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };

        /// <summary>
        /// Entries are in the order the dialogs were seen, each as "caption: text".
        /// </summary>
        public List<string> Shown { get; } = new List<string>();

        /// <summary>
        /// Applies to every dialog closed here; the discharge case sets it to Yes to answer its
        /// print prompt.
        /// </summary>
        public DialogResult Answer { get; set; } = DialogResult.OK;

        /// <summary>A dialog the test works itself: given each new dialog once, true when it takes it.</summary>
        public Func<Form, bool> Use { get; set; }

        /// <summary>
        /// Forms a Use callback took; later ticks skip them, so each is offered to Use only once
        /// and is never recorded or closed here.
        /// </summary>
        private readonly HashSet<Form> used = new HashSet<Form>();

        public Part041Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                // The list is copied first, because closing a form by setting its DialogResult
                // changes Application.OpenForms while it is being walked.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !used.Contains(f)).ToList())
                {
                    // Use sees the form before any recording, and a form it takes is left open for
                    // the test to close.
                    if (Use != null && Use(box))
                    {
                        used.Add(box);
                        continue;
                    }
                    // The text is read by reflection from a private field, "msgbox_text" first and
                    // "fullText" next; if the type has neither, the entry is the caption and ": "
                    // only, as in ": Patient ID Changed." when the caption is empty.
                    var text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        ?? box.GetType().GetField("fullText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    Shown.Add(box.Text + ": " + text?.GetValue(box));
                    // Setting DialogResult on a modal form ends its ShowDialog with that result.
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer ends its ticks; Shown stays readable for assertions made after
            // the using block.
            timer.Dispose();
        }
    }

    /// <summary>
    /// Solsalio.Client patients and front desk: a patient saved is listed in the patient bar, found
    /// and selected, and the patient screens open on it.
    /// </summary>
    public class Part041PatientsTests : IClassFixture<Part041ServerStandIn>
    {
        /// <summary>
        /// The shared server fixture; each window and service call here is pointed at its Url.
        /// </summary>
        private readonly Part041ServerStandIn server;

        // the patient screens' menu rows, set paid as only a test may
        private static readonly int[] Menus = { 26, 156, 1002, 1003, 1004, 1005, 1006, 1007, 1010, 1028, 1061, 1062, 1063, 1070, 1076, 1077, 1095, 1115, 1116, 1117, 1082 };

        /// <summary>
        /// xUnit builds a new instance for each case, so every menu id is set again before each
        /// one.
        /// </summary>
        public Part041PatientsTests(Part041ServerStandIn server)
        {
            this.server = server;
            foreach (int menu in Menus)
                server.SetUpsellPaid(menu);
        }

        [Fact]
        public void The_patient_bar_lists_patients_by_last_name_and_by_id_and_the_one_chosen_is_selected_on_the_open_screen()
        {
            // Using blocks dispose in reverse order, so the dialog timer outlives the window and
            // keeps closing any dialog shown while the window is disposed.
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int ann = Part041Patients.AddAndSelect(window, server, "Ann", "Bar", "BAR1");
                int bob = Part041Patients.AddAndSelect(window, server, "Bob", "Bar", "BAR2");
                // The last patient added is the current one.
                Assert.Equal(bob, window.Form.CurrentPatientID);
                // Opened once and never reopened; the assertions below show that its PatientID
                // follows each change made through the bar.
                var comments = (ISolsalioForm)OpenMenu(window, "mnuComments");
                Assert.Equal(bob, comments.PatientID);

                ComboBox bar = window.Form.cboPatientSearch.ComboBox;
                // Chooses the single bar item whose displayed text matches, throwing if none or
                // several match; setting SelectedIndex is what changes the current patient.
                Func<string, int> choose = text =>
                {
                    bar.SelectedIndex = Enumerable.Range(0, bar.Items.Count).Single(i => bar.GetItemText(bar.Items[i]) == text);
                    return window.Form.CurrentPatientID;
                };
                // By last name each item reads "Last, First (ID)", and the display name becomes
                // "ID-Last, First".
                Assert.Equal(ann, choose("Bar, Ann (BAR1)"));
                Assert.Equal("BAR1-Bar, Ann", window.Form.CurrentPatientDisplayName);
                Assert.Equal(ann, comments.PatientID);

                // After this menu item is clicked, items read "ID (Last, First)" instead.
                MenuItem(window.Form, "mnuSearchByPatientID").PerformClick();
                Assert.Equal(bob, choose("BAR2 (Bar, Bob)"));
                Assert.Equal("BAR2", window.Form.CurrentDisplayID);
                Assert.Equal(bob, comments.PatientID);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void Find_a_patient_finds_by_last_name_by_id_and_by_birth_date_and_the_one_chosen_is_selected()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int cal = Part041Patients.AddAndSelect(window, server, "Cal", "Seeker", "FS1", "1/2/1980");
                int dee = Part041Patients.AddAndSelect(window, server, "Dee", "Seeker", "FS2", "7/14/1973");
                // Clearing the current patient makes the patient selected from the search the only
                // way CurrentPatientID can become Dee's.
                window.Form.SetPatient(0);
                var found = new List<string>();
                // Takes only the PatientSearch dialog; any other dialog falls through to being
                // recorded and closed.
                dialogs.Use = search =>
                {
                    if (!(search is PatientSearch))
                        return false;
                    // Runs the search and returns the second cell of each result row, sorted and
                    // joined with commas, so the result does not depend on the grid's row order.
                    Func<string> find = () =>
                    {
                        Click(search, "btnFindNow");
                        var rows = Find<Xceed.Grid.GridControl>(search, "grdResults").DataRows.Cast<Xceed.Grid.CellRow>();
                        return string.Join(",", rows.Select(r => r.Cells[1].Value).OrderBy(v => v));
                    };
                    // worked once the timer's turn is over, so the dialogs it opens are closed in turn
                    search.BeginInvoke(new Action(() =>
                    {
                        Find<Control>(search, "txtLastName").Text = "Seek";
                        found.Add(find());
                        Click(search, "btnNewSearch");
                        Find<Control>(search, "txtPatientID").Text = "FS1";
                        found.Add(find());
                        Click(search, "btnNewSearch");
                        Find<Tortara.Framework.Controls.NJanusCalendar>(search, "dteBirthdate").BindableValue = new DateTime(1973, 7, 14);
                        found.Add(find());
                        Click(search, "btnSelect");
                    }));
                    return true;
                };
                // OpenMenu returns once the modal search has closed, by which time found holds all
                // three results.
                OpenMenu(window, "mnuPatientSearch");

                Assert.Equal(new[] { "FS1,FS2", "FS1", "FS2" }, found);
                Assert.Equal(dee, window.Form.CurrentPatientID);
                Assert.Equal("FS2-Seeker, Dee", window.Form.CurrentPatientDisplayName);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void Comments_added_for_the_patient_are_listed_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Cy", "Comment", "CM1");
                // Returns the comment column of the comment list as it is shown after reopening.
                var listed = AddAndReopen(window, "mnuComments", screen =>
                {
                    Pick(screen, "cboCommentType", "Clinical");
                    Type(screen, "txtComment", "Asked about take-homes");
                }, "comment");

                Assert.Equal(new[] { "Asked about take-homes" }, listed);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void Collecting_parties_treatment_episodes_absences_and_reviews_added_for_the_patient_are_listed_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Col", "Lector", "CP1");
                // Four screens are added to in turn for the same patient, each read back through
                // its own list column.
                Assert.Equal(new[] { "Parker" }, AddAndReopen(window, "mnuCollectingParties", screen =>
                {
                    Pick(screen, "cboCollectorType", "Family Member");
                    Type(screen, "txtFirstName", "Pat");
                    Type(screen, "txtLastName", "Parker");
                    Type(screen, "txtDescription", "Sister");
                }, "last_name"));
                Assert.Equal(new[] { "Maintenance" }, AddAndReopen(window, "mnuTreatmentEpisodes", screen =>
                {
                    Pick(screen, "cboModality", "Maintenance");
                    Date(screen, "dteStartDate", new DateTime(2026, 1, 5));
                }, "modality_desc"));
                Assert.Equal(new[] { "Hospital stay" }, AddAndReopen(window, "mnuAbesentRecords", screen =>
                {
                    Date(screen, "dteAbsentDate", new DateTime(2026, 2, 3));
                    Type(screen, "txtReason", "Hospital stay");
                }, "reason"));
                // The bool column reads back as "True" through Convert.ToString.
                Assert.Equal(new[] { "True" }, AddAndReopen(window, "mnuReviewTracking", screen =>
                {
                    Date(screen, "dteReviewDate", new DateTime(2026, 3, 4));
                    Tick(screen, "chkTxPlanReviewed");
                }, "tx_plan_reviewed"));
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_treatment_episode_ended_before_an_open_ended_one_is_saved_and_one_overlapping_it_is_refused()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Ema", "Episodes", "TE1");
                // Returns the field entries for a Maintenance episode with both a start and an end
                // date.
                Action<Control> Episode(DateTime start, DateTime end) => screen =>
                {
                    Pick(screen, "cboModality", "Maintenance");
                    Date(screen, "dteStartDate", start);
                    Date(screen, "dteEndDate", end);
                };
                // The first episode starts on 2026-01-05 and has no end date, so it runs on from
                // then.
                AddAndReopen(window, "mnuTreatmentEpisodes", screen => { Pick(screen, "cboModality", "Maintenance"); Date(screen, "dteStartDate", new DateTime(2026, 1, 5)); }, "modality_desc");
                // The episode from 2025-03-01 to 2025-06-30 ends before 2026-01-05, so it is saved
                // and the list holds 2.
                Assert.Equal(2, AddAndReopen(window, "mnuTreatmentEpisodes", Episode(new DateTime(2025, 3, 1), new DateTime(2025, 6, 30)), "modality_desc").Count);
                Assert.Empty(dialogs.Shown);
                // The episode from 2025-12-01 to 2026-02-01 runs past 2026-01-05, so it overlaps;
                // it is refused, the list stays at 2, and the overlap message is the only one
                // shown.
                Assert.Equal(2, AddAndReopen(window, "mnuTreatmentEpisodes", Episode(new DateTime(2025, 12, 1), new DateTime(2026, 2, 1)), "modality_desc").Count);
                Assert.Equal(new[] { "Treatment Overlap: This patient already has a treatment episode that overlaps another time period.  Please select another time period and try again!" }, dialogs.Shown);
            }
        }

        [Fact]
        public void A_home_address_added_on_the_addresses_screen_is_listed_and_is_the_profiles_address()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Ada", "Dress", "AD1");
                Assert.Equal(new[] { "5 Elm St" }, AddAndReopen(window, "mnuAddresses", screen =>
                {
                    Pick(screen, "cboAddressType", "Home");
                    Type(screen, "txtStreetAddress1", "5 Elm St");
                    Type(screen, "txtCity", "Springfield");
                    Type(screen, "txtZip", "12345");
                }, "street_address1"));
                // The screens are hidden so that the profile opens fresh and reads the address
                // from storage.
                CloseScreens(window);

                Assert.Equal("5 Elm St", Find<Control>(OpenMenu(window, "mnuPatientProfile"), "txtFirstLinePatientAddress").Text);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_flag_added_for_the_patient_is_listed_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Fay", "Flagg", "FL1");
                Assert.Equal(new[] { "See counselor before dosing" }, AddAndReopen(window, "mnuFlagPatient", screen =>
                {
                    Pick(screen, "cboFlag", "See Counselor");
                    Type(screen, "txtFlagNotes", "See counselor before dosing");
                    Pick(screen, "cboSeverity", "Informational");
                    var types = Find<CheckedListBox>(screen, "clstFlagTypes");
                    // The Check-In type is ticked by finding its item index from the displayed
                    // text.
                    types.SetItemChecked(Enumerable.Range(0, types.Items.Count).Single(i => types.GetItemText(types.Items[i]) == "Check-In"), true);
                    Date(screen, "dteStartDate", DateTime.Today);
                }, "notes"));
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_patient_checked_in_is_shown_its_check_in_flags_and_is_in_the_dosing_queue()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Chet", "Checkin", "CI1");
                AddAndReopen(window, "mnuFlagPatient", screen =>
                {
                    Pick(screen, "cboFlag", "See Counselor");
                    Type(screen, "txtFlagNotes", "Bring ID");
                    Pick(screen, "cboSeverity", "Informational");
                    var types = Find<CheckedListBox>(screen, "clstFlagTypes");
                    types.SetItemChecked(Enumerable.Range(0, types.Items.Count).Single(i => types.GetItemText(types.Items[i]) == "Check-In"), true);
                    Date(screen, "dteStartDate", DateTime.Today);
                }, "notes");
                CloseScreens(window);

                var shown = new List<string>();
                // Takes any dialog that holds a grdFlags grid at any depth, records its FlagNotes
                // column and closes it after this tick through BeginInvoke.
                dialogs.Use = box =>
                {
                    if (box.Controls.Find("grdFlags", true).Length == 0)
                        return false;
                    shown.AddRange(Listed(box, "FlagNotes", "grdFlags"));
                    box.BeginInvoke(new Action(box.Close));
                    return true;
                };
                Control checkIn = OpenMenu(window, "mnuCheckInScreen");
                // The flag popup is shown while the check-in screen opens and is closed before
                // OpenMenu returns, so its notes are already recorded.
                Assert.Contains("Bring ID", shown);

                Click(checkIn, "btnCheckIn");
                Assert.Empty(dialogs.Shown);
                // After the check-in, the dosing queue's DisplayID column must include this
                // patient.
                Assert.Contains("CI1", Listed(OpenMenu(window, "mnuDosingQueue"), "DisplayID", "grdDosingQueue"));
            }
        }

        [Fact]
        public void A_discharge_of_the_patient_and_a_caller_on_the_waiting_list_are_listed_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Dot", "Discharge", "DC1");
                // admitted a week ago, dosed two days ago with two take-outs (posted as Dose Patient posts a dose): New shows both
                Task.Run(() => DoseInfoServiceWrapper.SaveDoseInfo(new DoseInfo { iPatientID = patient, sIntakeDate = DateTime.Today.AddDays(-7).ToString() })).Wait();
                Task.Run(() => DoseServiceWrapper.DosePatient(new DosePatientDTO
                {
                    patientID = patient, SystemDate = DateTime.Today.AddDays(-2), dose_day_window_info = "45-1-0-1-0", takeout_dose_info = "45-1-0-1-1-1-1-0;45-1-0-1-1-2-1-0"
                })).Wait();
                string[] shown = null;
                // its print prompt answered Yes: the discharge report printed (README "Start")
                dialogs.Answer = DialogResult.Yes;
                // Snapshot of printed output before the discharge; Inked is given it so that only
                // output after this point is judged, and it must yield exactly one true.
                string[] before = Part041Printer.Printed();
                Assert.Equal(new[] { "Moved away" }, AddAndReopen(window, "mnuDischargeTransfer", screen =>
                {
                    // Read before any field is changed, so these values are what the screen
                    // loaded: last dose date, amount, take-outs, and the admission date as a short
                    // date, or null if BindableValue is not a DateTime.
                    shown = new[] { "lblLastDoseDateValue", "lblLastDoseAmountValue", "lblTakeoutsValue" }.Select(l => Find<Control>(screen, l).Text)
                        .Append((Find<Tortara.Framework.Controls.NJanusCalendar>(screen, "dteAdmissionDate").BindableValue as DateTime?)?.ToShortDateString()).ToArray();
                    Pick(screen, "cboReason", "Completed Treatment");
                    // The admission date is overwritten only after it has been read above.
                    foreach (string calendar in new[] { "dteLastContact", "dteDischargeDate", "dteAdmissionDate" })
                        Date(screen, calendar, new DateTime(2026, 4, 1));
                    foreach (string box in new[] { "txtCurrentCondition", "txtAdmissionCondition", "txtTreatmentResults" })
                        Type(screen, box, "Stable");
                    Type(screen, "txtFollowupPlans", "Moved away");
                }, "followup_plans"));
                // The only dialog is the print prompt, answered Yes through Answer.
                Assert.Equal(new[] { "Print Discharge?: This patient has been discharged.\n Do you want to print the discharge report at this time?" }, dialogs.Shown);
                Assert.Equal(new[] { true }, Part041Printer.Inked(before));
                // Expected: last dose two days ago, amount "45", two take-outs, and admission a
                // week ago.
                Assert.Equal(new[] { DateTime.Today.AddDays(-2).ToShortDateString(), "45", "2", DateTime.Today.AddDays(-7).ToShortDateString() }, shown);

                Assert.Equal(new[] { "Wes Waiting" }, AddAndReopen(window, "mnuWaitingList", screen =>
                {
                    Pick(screen, "cboStatus", "On Waiting List");
                    Date(screen, "dteCallDate", new DateTime(2026, 4, 2));
                    Type(screen, "txtPhone", "5551234567");
                    Type(screen, "txtName", "Wes Waiting");
                }, "name"));
                // the list opens on the status the screen starts at, each entry with its status; another status lists its own
                var list = (Control)window.Form.dwManager.ActiveDocument.Child;
                Assert.Equal(new[] { "On Waiting List" }, Listed(list, "status_description"));
                // its status date is the day its status was saved; saved again, its status kept, a second on: the same
                string saved = Listed(list, "status_date").Single();
                Assert.Equal(DateTime.Today, Convert.ToDateTime(saved).Date);
                // The one-second pause means that a status date rewritten by the second save would
                // differ from saved.
                System.Threading.Thread.Sleep(1000);
                Click(list, "btnEdit");
                Type(list, "txtComments", "Called back");
                Click(list, "btnSave");
                Assert.Equal(new[] { "Called back" }, Listed(list, "comment"));
                Assert.Equal(saved, Listed(list, "status_date").Single());
                // Picking Admitted leaves no rows, because the caller was saved as On Waiting
                // List.
                Pick(list, "cboDisplayStatus", "Admitted");
                Assert.Empty(Listed(list, "name"));
                // Only the discharge print prompt has been shown in this case.
                Assert.Single(dialogs.Shown);
            }
        }

        [Fact]
        public void Client_id_administration_lists_the_patient_and_changes_its_display_id()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Ida", "Ident", "OLD1");
                Control screen = OpenMenu(window, "mnuClientIDAdministration");
                var grid = Find<Xceed.Grid.GridControl>(screen, "grdDetails");
                // Makes OLD1's row current; Single fails if that display ID is absent or repeated.
                grid.CurrentRow = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => Convert.ToString(r.Cells["DisplayID"].Value) == "OLD1");
                Assert.Equal("Ident, Ida", Convert.ToString(((Xceed.Grid.CellRow)grid.CurrentRow).Cells["PatientName"].Value));
                Click(screen, "btnEdit");
                Type(screen, "txtNewId", "NEW1");
                Click(screen, "btnSave");
                // The caption of this message box is empty, so the entry starts with ": ".
                Assert.Equal(new[] { ": Patient ID Changed." }, dialogs.Shown);
                CloseScreens(window);

                // Reopened from storage, the list shows the new display ID and not the old one.
                var listed = Listed(OpenMenu(window, "mnuClientIDAdministration"), "DisplayID");
                Assert.Contains("NEW1", listed);
                Assert.DoesNotContain("OLD1", listed);
            }
        }

        [Fact]
        public void Client_id_administration_deletes_the_patient_checked_though_another_row_is_current()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Cady", "Checked", "CHK1");
                Part041Patients.AddAndSelect(window, server, "Cole", "Current", "CUR1");
                Control screen = OpenMenu(window, "mnuClientIDAdministration");
                var grid = Find<Xceed.Grid.GridControl>(screen, "grdDetails");
                Func<string, Xceed.Grid.DataRow> row = id => grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => Convert.ToString(r.Cells["DisplayID"].Value) == id);
                // the first patient's check box clicked, then the second patient's row chosen
                grid.Refresh();
                var check = row("CHK1").Cells["IsSelected"];
                // The grid's protected OnMouseClick is invoked by reflection with a left click 2
                // pixels inside the check cell, which ticks CHK1's box without making its row
                // current.
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, check.DisplayRectangle.X + 2, check.DisplayRectangle.Y + 2, 0) });
                // CUR1's row becomes current after the box is ticked, so the delete must act on
                // the checked row and not the current one.
                grid.CurrentRow = row("CUR1");
                Click(screen, "btnDelete");
                // One checked patient gives "1 … deleted" and "0 … undeleted".
                Assert.Equal(new[] { ": 1 patients were deleted successfully, 0 patients were undeleted" }, dialogs.Shown);
                var listed = Listed(screen, "DisplayID");
                Assert.DoesNotContain("CHK1", listed);
                Assert.Contains("CUR1", listed);
            }
        }

        [Fact]
        public void Intake_info_saved_for_the_patient_is_shown_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Ira", "Intake", "IN1");
                var shown = new List<string>();
                // the first time the intake is entered and saved, the second it is only read
                Action<Form> enter = box =>
                {
                    Date(box, "dteIntakeDate", new DateTime(2026, 5, 4));
                    Date(box, "dteTimeInTreatmentDate", new DateTime(2026, 5, 4));
                    // a returning patient, with the latest readmission entered
                    Find<CheckBox>(box, "chkReturningPatient").Checked = true;
                    Find<Control>(box, "txtNumberOfReturns").Text = "2";
                    Date(box, "dteLatestReturnDate", new DateTime(2026, 4, 1));
                    Click(box, "btnSave");
                    Click(box, "btnClose");
                };
                // Takes the IntakePopup and reads the two dates before anything is entered, so the
                // first opening records the empty values and the second records what was saved.
                dialogs.Use = box =>
                {
                    if (!(box is IntakePopup))
                        return false;
                    box.BeginInvoke(new Action(() =>
                    {
                        shown.Add(Find<Control>(box, "dteIntakeDate").Text);
                        shown.Add(Find<Control>(box, "dteLatestReturnDate").Text);
                        // enter is read when the queued action runs; it is null by the second
                        // opening, so that popup is only closed.
                        if (enter != null)
                            enter(box);
                        else
                            Click(box, "btnClose");
                    }));
                    return true;
                };
                OpenMenu(window, "mnuIntakeInfo");
                // Set after the first OpenMenu returns, when the first popup has closed.
                enter = null;
                OpenMenu(window, "mnuIntakeInfo");

                // The first opening reads "" for both dates; the second reads them back as
                // MM/dd/yyyy.
                Assert.Equal(new[] { "", "", "05/04/2026", "04/01/2026" }, shown);
                Assert.Equal(new[] { "Intake Information: Intake Information Saved Successfully" }, dialogs.Shown);
            }
        }

        [Fact]
        public void A_problem_added_to_the_patients_master_problem_list_is_listed_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Pru", "Problem", "MP1");
                Control screen = OpenMenu(window, "mnuMasterPatientProblems");
                Click(screen, "btnAdd");
                Pick(screen, "cboProblem", "Opioid dependence");
                Pick(screen, "cboStatus", "Active");
                Date(screen, "dteDateIdentified", new DateTime(2026, 6, 1));
                Type(screen, "txtComment", "Since 2020");
                Click(screen, "btnSave");
                CloseScreens(window);

                // The comment column of the reopened list must hold only the problem just added.
                Assert.Equal(new[] { "Since 2020" }, Listed(OpenMenu(window, "mnuMasterPatientProblems"), "Comment"));
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_problem_deleted_is_no_longer_listed_for_the_patient()
        {
            // Every call below goes to the server directly with patient id 90002; the window is
            // opened but not used by them.
            using (new Part041MainWindow(server.Url))
            {
                var saved = Task.Run(() => MasterPatientProblemListServiceWrapper.SaveProblemForPatient(server.Url,
                    new Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList.MasterPatientProblem { PatientID = 90002, MasterProblem = new Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList.MasterMasterProblemListEntry() })).Result;
                // DeleteProblemForPatient is awaited inside the pool-thread task, and Wait blocks
                // until it has finished.
                Task.Run(async () => await MasterPatientProblemListServiceWrapper.DeleteProblemForPatient(server.Url, saved)).Wait();
                Assert.Empty(Task.Run(() => MasterPatientProblemListServiceWrapper.GetProblemListForPatient(server.Url, 90002)).Result);
            }
        }

        [Fact]
        public void A_referral_to_the_agency_chosen_is_listed_again_with_that_agency()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Rex", "Referral", "RF1");
                Control screen = OpenMenu(window, "mnuMakeReferral");
                Click(screen, "btnNew");
                var types = Find<CheckedListBox>(screen, "clstTypeOfReferral");
                foreach (string type in new[] { "Medical", "Psychiatric" })
                    types.SetItemChecked(Enumerable.Range(0, types.Items.Count).Single(i => types.GetItemText(types.Items[i]) == type), true);
                // each referral type is offered once, and only the agency offering both is listed
                Assert.Equal(types.Items.Count, types.Items.Cast<object>().Select(types.GetItemText).Distinct().Count());
                var agencies = Find<Xceed.Grid.GridControl>(screen, "grdReferralAgency");
                // With Medical and Psychiatric ticked, exactly one agency is listed.
                Assert.Equal(new[] { "Riverside Counseling" }, agencies.DataRows.Cast<Xceed.Grid.CellRow>().Select(r => Convert.ToString(r.Cells["name"].Value)));
                // Adding the row to SelectedRows is what chooses the agency for the referral.
                agencies.SelectedRows.Add(agencies.DataRows[0]);
                Find<RadioButton>(screen, "optIntake").Checked = true;
                Click(screen, "btnSave");
                CloseScreens(window);

                screen = OpenMenu(window, "mnuMakeReferral");
                // The stored referral lists agency id "2" and both types joined with a comma.
                Assert.Equal(new[] { "2" }, Listed(screen, "referral_agency_id"));
                Assert.Equal(new[] { "Medical,Psychiatric" }, Listed(screen, "referral_type_description_list"));
                // the referral's agency is the one chosen in the agency list
                Assert.Equal(new[] { "Riverside Counseling" }, Find<Xceed.Grid.GridControl>(screen, "grdReferralAgency").SelectedRows
                    .Cast<Xceed.Grid.CellRow>().Select(r => Convert.ToString(r.Cells["name"].Value)));
                // the patient chart's Referral History lists the referral for its patient, and none for another
                Assert.Equal(new[] { "Riverside Counseling", "Medical,Psychiatric" }, ReferralHistory(window, patient).SelectMany(c => c));
                // The new patient becomes the current one and has no referral rows, so an empty
                // history shows that the list is per patient.
                Assert.Empty(ReferralHistory(window, Part041Patients.AddAndSelect(window, server, "Una", "Unreferred", "RF3")));
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void The_referral_types_described_are_those_checked_with_the_one_just_checked()
        {
            // The dialog timer runs only to close any dialog; nothing shown is asserted here.
            using (new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Tia", "Types", "RF4");
                Control screen = OpenMenu(window, "mnuMakeReferral");
                Click(screen, "btnNew");
                var types = Find<CheckedListBox>(screen, "clstTypeOfReferral");
                foreach (string type in new[] { "Medical", "Psychiatric" })
                    types.SetItemChecked(Enumerable.Range(0, types.Items.Count).Single(i => types.GetItemText(types.Items[i]) == type), true);
                // The description is filled as boxes are ticked, joined with commas in the order
                // they were ticked.
                Assert.Equal("Medical,Psychiatric", Find<Control>(screen, "txtRefTypeDescriptions").Text);
            }
        }

        [Fact]
        public void Make_referral_opens_referral_agencies_with_new_enabled_and_offers_the_agency_added_there()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Ria", "Agency", "RF2");
                bool? canAdd = null;
                List<string> typesListed = null;
                // Takes the PopupDialog opened by Add Agency: it records whether New is enabled,
                // adds Harbor House with the Counseling type, reads that agency's types from the
                // popup's list, and cancels.
                dialogs.Use = box =>
                {
                    if (!(box is Tortara.Framework.Forms.PopupDialog))
                        return false;
                    box.BeginInvoke(new Action(() =>
                    {
                        canAdd = Find<Button>(box, "btnNew").Enabled;
                        Click(box, "btnNew");
                        Type(box, "txtName", "Harbor House");
                        Type(box, "txtPhone", "5551234567");
                        var kinds = Find<CheckedListBox>(box, "clstTypeOfReferral");
                        kinds.SetItemChecked(Enumerable.Range(0, kinds.Items.Count).Single(i => kinds.GetItemText(kinds.Items[i]) == "Counseling"), true);
                        Click(box, "btnSave");
                        typesListed = Find<Xceed.Grid.GridControl>(box, "grdDetails").DataRows.Cast<Xceed.Grid.CellRow>()
                            .Where(r => Convert.ToString(r.Cells["name"].Value) == "Harbor House").Select(r => Convert.ToString(r.Cells["referral_type_description_list"].Value)).ToList();
                        // Cancel ends the popup's ShowDialog after the agency has already been
                        // saved.
                        box.DialogResult = DialogResult.Cancel;
                    }));
                    return true;
                };
                Control screen = OpenMenu(window, "mnuMakeReferral");
                // Returns after the popup has closed, so canAdd and typesListed are set.
                Click(screen, "btnAddAgency");
                Assert.True(canAdd);
                Assert.Equal(new[] { "Counseling" }, typesListed);

                // the agency added is offered, and a referral made to it is listed with it
                Click(screen, "btnNew");
                var types = Find<CheckedListBox>(screen, "clstTypeOfReferral");
                types.SetItemChecked(Enumerable.Range(0, types.Items.Count).Single(i => types.GetItemText(types.Items[i]) == "Counseling"), true);
                var agencies = Find<Xceed.Grid.GridControl>(screen, "grdReferralAgency");
                // The newly added agency is chosen by name from the offered list; Single fails if
                // it is missing or repeated.
                agencies.SelectedRows.Add(agencies.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => Convert.ToString(r.Cells["name"].Value) == "Harbor House"));
                Find<RadioButton>(screen, "optIntake").Checked = true;
                Click(screen, "btnSave");
                CloseScreens(window);
                Assert.Equal(new[] { "Harbor House" }, Listed(OpenMenu(window, "mnuMakeReferral"), "referral_agency_name"));
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_grace_period_saved_on_the_patients_payment_information_is_shown_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Gus", "Grace", "GR1");
                // Payment information is saved first, so the popup opens on a record; its first
                // reading is "0", not the no-info text.
                var information = new Tortara.Framework.WebAPI.Accounting.Shared.SavePaymentInfoDTO { paymentInfo = new Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo { patient_id = patient }, UserID = 1 };
                Task.Run(() => PaymentInfoServiceWrapper.SavePaymentInfo(server.Url, information)).Wait();
                var shown = new List<string>();
                // the first time the grace period is entered and saved, the second it is only read
                Action<Form> enter = box =>
                {
                    Click(box, "btnEdit");
                    Type(box, "ntbGracePeriodDays", "3");
                    Type(box, "ntbAmountToStart", "100");
                    Type(box, "ntbAmountToReverse", "50");
                    Date(box, "dteGracePeriodUntil", new DateTime(2026, 6, 1));
                    Click(box, "btnSave");
                };
                dialogs.Use = box =>
                {
                    // Takes any dialog holding the grace period days box, wherever it sits in the
                    // control tree.
                    if (box.Controls.Find("ntbGracePeriodDays", true).Length == 0)
                        return false;
                    box.BeginInvoke(new Action(() =>
                    {
                        // Records the days shown, with " no payment info" appended when lblNoInfo
                        // is visible.
                        shown.Add(Find<Control>(box, "ntbGracePeriodDays").Text + (Find<Control>(box, "lblNoInfo").Visible ? " no payment info" : ""));
                        // enter is null on the second opening, so that opening only reads and
                        // closes.
                        enter?.Invoke(box);
                        Click(box, "btnClose");
                    }));
                    return true;
                };
                OpenMenu(window, "mnuPatientGracePeriod");
                enter = null;
                OpenMenu(window, "mnuPatientGracePeriod");

                Assert.Equal(new[] { "0", "3" }, shown);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_grace_period_entered_for_a_patient_without_one_is_kept_for_that_patient_only()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                // Ola is added first but not selected; Gia, added next, is current when the grace
                // period is entered.
                int other = Part041Patients.AddAndSelect(window, server, "Ola", "Other", "GR3");
                Part041Patients.AddAndSelect(window, server, "Gia", "Grace", "GR2");
                var shown = new List<string>();
                bool enter = true;
                dialogs.Use = box =>
                {
                    if (box.Controls.Find("ntbGracePeriodDays", true).Length == 0)
                        return false;
                    box.BeginInvoke(new Action(() =>
                    {
                        // Each opening records the days box before any change: "" with no stored
                        // period, then "4" once it is saved.
                        shown.Add(Find<Control>(box, "ntbGracePeriodDays").Text);
                        if (enter)
                        {
                            Click(box, "btnEdit");
                            Type(box, "ntbGracePeriodDays", "4");
                            Type(box, "ntbAmountToStart", "100");
                            Type(box, "ntbAmountToReverse", "50");
                            Date(box, "dteGracePeriodUntil", new DateTime(2026, 6, 1));
                            Click(box, "btnSave");
                        }
                        Click(box, "btnClose");
                    }));
                    return true;
                };
                OpenMenu(window, "mnuPatientGracePeriod");
                enter = false;
                OpenMenu(window, "mnuPatientGracePeriod");
                // Switching to Ola and reopening shows "", so the period saved for Gia is not
                // shown for her.
                window.Form.SetPatient(other);
                OpenMenu(window, "mnuPatientGracePeriod");

                Assert.Equal(new[] { "", "4", "" }, shown);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void An_id_card_scanned_for_the_patient_is_kept_under_the_document_type_its_id_type_maps_to()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Sid", "Scan", "SC1");
                // Takes two forms: the scan form, and the mapping form that the scan form's
                // mapping button opens; any other dialog is recorded and closed.
                dialogs.Use = box =>
                {
                    if (box is IDTypeToDocumentTypeSubtypeMappingForm)
                        box.BeginInvoke(new Action(() =>
                        {
                            // Runs inside the scan form's queued action, when btnDisplayMappings
                            // opens this form; it saves a mapping from Driver's License to
                            // Identification and closes.
                            Pick(box, "cboIDType", "Driver's License");
                            Pick(box, "cboDocumentType", "Identification");
                            Click(box, "btnSave");
                            Click(box, "btnClose");
                        }));
                    else if (box is ScanIDCards)
                        box.BeginInvoke(new Action(() =>
                        {
                            // the card as the scanner hands it over (the device is not on this machine)
                            typeof(ScanIDCards).GetField("_currentImageBytes", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(box, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
                            Find<Button>(box, "btnSave").Enabled = true;
                            Pick(box, "cboIDType", "Driver's License");
                            Type(box, "txtDescription", "Front of license");
                            // The first save, before any mapping exists, raises the No Mapping
                            // Found message; the second save, after the mapping form has run,
                            // succeeds.
                            Click(box, "btnSave");
                            Click(box, "btnDisplayMappings");
                            Click(box, "btnSave");
                            Click(box, "btnClose");
                        }));
                    else
                        return false;
                    return true;
                };
                OpenMenu(window, "mnuScanIDCard");

                // The order of entries shows the refusal first, then the mapping save, then the
                // successful scan.
                Assert.Equal(new[] { "No Mapping Found: No Mapping exists for the currently selected ID type. Please add one using the ... button below",
                    "Mapping Saved: Mapping has been saved successfully.", "Success: Card Scanned Successfully." }, dialogs.Shown);
                var documents = Find<Xceed.Grid.GridControl>(OpenMenu(window, "mnuDocumentManager"), "grdDocuments").DataRows.Cast<Xceed.Grid.CellRow>();
                // The document is named from the display ID and the ID type, "SC1" + "-" +
                // "Driver's License" + ".jpg".
                var card = documents.Single(r => Convert.ToString(r.Cells["doc_name"].Value) == "SC1-Driver's License.jpg");
                Assert.Equal(4, card.Cells["document_type_id"].Value);
                Assert.Equal(patient, card.Cells["patient_id"].Value);
            }
        }

        private static T Find<T>(Control screen, string name) where T : Control
        {
            // Searches all nested controls; Single throws if no control, or more than one, has the
            // name, and the cast throws if its type differs.
            return (T)screen.Controls.Find(name, true).Single();
        }

        private static ToolStripMenuItem MenuItem(Form form, string name)
        {
            // Menu items are read from the form's private field of that name by reflection.
            return (ToolStripMenuItem)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(Control screen, string button)
        {
            Find<Button>(screen, button).PerformClick();
        }

        /// <summary>A value entered as a user does: typed, then left (the control's bindings take it).</summary>
        private static void Type(Control screen, string name, string text)
        {
            var box = Find<Control>(screen, name);
            box.Text = text;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        /// <summary>
        /// Selects the first item only when the list has items and none is selected; an existing
        /// choice is kept, and an empty list stays empty.
        /// </summary>
        private static void Choose(Control screen, string combo)
        {
            var box = Find<ComboBox>(screen, combo);
            if (box.Items.Count > 0 && box.SelectedIndex < 0)
                box.SelectedIndex = 0;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        /// <summary>
        /// Fills the profile fields a save needs, with a fixed SSN, city and post code; every combo
        /// takes its current or first item through Choose. An empty last name is passed to test the
        /// required-field check.
        /// </summary>
        private static void Enter(Control screen, string first, string last, string displayId, DateTime birth, string street)
        {
            Type(screen, "txtFirstName", first);
            Type(screen, "txtLastName", last);
            Type(screen, "txtDisplayID", displayId);
            Type(screen, "txtSSN", "123-45-6789");
            Type(screen, "txtFirstLinePatientAddress", street);
            Type(screen, "txtCityPatientAddress", "Springfield");
            Type(screen, "txtPostCodePatientAddress", "12345");
            Find<Tortara.Framework.Controls.NJanusCalendar>(screen, "dteBirthDate").BindableValue = birth;
            foreach (string combo in new[] { "cboGender", "cboRace", "cboMaritalStatus", "cboCounselor", "cboModality", "cboEmploymentStatus", "cboHomeClinic" })
                Choose(screen, combo);
        }

        /// <summary>Picks the item a user sees under this text.</summary>
        private static void Pick(Control screen, string combo, string text)
        {
            var box = Find<ComboBox>(screen, combo);
            box.SelectedIndex = Enumerable.Range(0, box.Items.Count).Single(i => box.GetItemText(box.Items[i]) == text);
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        /// <summary>
        /// Only ever ticks; it never clears the box.
        /// </summary>
        private static void Tick(Control screen, string checkBox)
        {
            var box = Find<CheckBox>(screen, checkBox);
            box.Checked = true;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        private static void Date(Control screen, string calendar, DateTime day)
        {
            var box = Find<Tortara.Framework.Controls.NJanusCalendar>(screen, calendar);
            box.BindableValue = day;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        private static void CloseScreens(Part041MainWindow window)
        {
            // Documents is copied before the loop so that hiding them cannot change the collection
            // being walked; DoEvents then handles the messages the hiding left pending before the
            // next screen opens.
            foreach (var document in window.Form.dwManager.Documents.ToList())
                document.Hide();
            Application.DoEvents();
        }

        /// <summary>The values of a column in the list of a screen's records.</summary>
        private static List<string> Listed(Control screen, string column, string grid = "grdDetails")
        {
            // Convert.ToString turns null and DBNull cells into "", so empty cells read as empty
            // strings.
            return Find<Xceed.Grid.GridControl>(screen, grid).DataRows.Cast<Xceed.Grid.CellRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        /// <summary>A record added on a screen opened from its menu (New, the fields, Save) and the screen opened
        /// again: the values of the column its list shows.</summary>
        private static List<string> AddAndReopen(Part041MainWindow window, string menu, Action<Control> enter, string column)
        {
            Control screen = OpenMenu(window, menu);
            Click(screen, "btnNew");
            enter(screen);
            Click(screen, "btnSave");
            CloseScreens(window);
            return Listed(OpenMenu(window, menu), column);
        }

        /// <summary>The agency and referral types of each referral the patient chart's Referral History lists for the patient: the
        /// chart (opened as the menu handler opens a screen by name) given a tab with its viewer, as LoadTabs gives one, on that item.</summary>
        private static IEnumerable<string[]> ReferralHistory(Part041MainWindow window, int patient)
        {
            CloseScreens(window);
            // The chart is opened through the main form's ShowDoc with these exact arguments; the
            // Referrals tab holding the viewer is then added to its tab control.
            Control chart = window.Form.ShowDoc("Solsalio.Client.PatientChart", "Patient Chart", "PatientChart", "0", false);
            var viewer = new DocumentViewerCtrl { Dock = DockStyle.Fill };
            var tab = new TabPage("Referrals");
            tab.Controls.Add(viewer);
            Find<TabControl>(chart, "tabChart").TabPages.Add(tab);
            viewer.Display(window.Form, 0, patient, "", "");
            // The viewer's private method is invoked by reflection with a null argument; it places
            // a MakeReferralHistory control in pnlUserControls, which is read below.
            typeof(DocumentViewerCtrl).GetMethod("PrepaireReferralHistoryDocument", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(viewer, new object[] { null });
            var history = Find<Panel>(viewer, "pnlUserControls").Controls.OfType<MakeReferralHistory>().Single();
            // The two columns are paired row by row into agency and types; Zip stops at the
            // shorter column, and ToList reads the grid before the caller asserts.
            return Listed(history, "referral_agency_name", "grdHistory").Zip(Listed(history, "referral_type_desc_list", "grdHistory"), (agency, types) => new[] { agency, types }).ToList();
        }

        private static Control OpenMenu(Part041MainWindow window, string menu)
        {
            // Finds the single menu leaf with this AccessibleName and opens it; Single fails if
            // there is none or more than one.
            return (Control)window.Open(window.MenuLeaves().Single(l => l.AccessibleName == menu));
        }

        [Fact]
        public void Patient_profile_saves_new_patients_refuses_a_missing_field_and_a_used_id_and_shows_each_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                // The window is shown here directly, because no AddAndSelect call shows it in this
                // case.
                window.Form.Show();
                Control screen = OpenMenu(window, "mnuPatientProfile");

                // a required field left empty: refused, nothing saved
                Click(screen, "btnNew");
                Enter(screen, "Ann", "", "PR100", new DateTime(1980, 1, 2), "1 Main St");
                Click(screen, "btnSave");
                Assert.Equal(new[] { "Required Field: Required Fields Missing" }, dialogs.Shown);
                // The refused save selects no patient.
                Assert.Equal(0, window.Form.CurrentPatientID);

                // Only the missing field is filled, and the same screen saves again.
                Type(screen, "txtLastName", "Able");
                Click(screen, "btnSave");
                Assert.Equal("Patient Info Saved: The patient record for PR100 has been saved.", dialogs.Shown.Last());
                int ann = window.Form.CurrentPatientID;
                Assert.NotEqual(0, ann);

                // a display ID already used: refused (the patient bar cleared first: the screen lets the ID of
                // the patient it shows pass)
                window.Form.SetPatient(0);
                Click(screen, "btnNew");
                Enter(screen, "Bob", "Baker", "PR100", new DateTime(1975, 6, 30), "2 Oak Ave");
                Click(screen, "btnSave");
                // StartsWith is used because the message goes on after this sentence.
                Assert.StartsWith("Unique Patient ID Needed: The Patient ID you entered already exists.", dialogs.Shown.Last());
                Assert.Equal(0, window.Form.CurrentPatientID);

                // Changing only the display ID lets the same entry save as a second patient.
                Type(screen, "txtDisplayID", "PR200");
                Click(screen, "btnSave");
                int bob = window.Form.CurrentPatientID;
                Assert.NotEqual(ann, bob);
                Assert.Equal("PR200-Baker, Bob", window.Form.CurrentPatientDisplayName);

                // each shows again what was saved
                foreach (var (id, first, last, displayId, birth, street) in new[] { (ann, "Ann", "Able", "PR100", "01/02/1980", "1 Main St"), (bob, "Bob", "Baker", "PR200", "06/30/1975", "2 Oak Ave") })
                {
                    // The patient is selected first, so the reopened profile loads that patient.
                    window.Form.SetPatient(id);
                    screen = OpenMenu(window, "mnuPatientProfile");
                    Assert.Equal(first, Find<Control>(screen, "txtFirstName").Text);
                    Assert.Equal(last, Find<Control>(screen, "txtLastName").Text);
                    Assert.Equal(displayId, Find<Control>(screen, "txtDisplayID").Text);
                    Assert.Equal(birth, Find<Control>(screen, "dteBirthDate").Text);
                    Assert.Equal(street, Find<Control>(screen, "txtFirstLinePatientAddress").Text);
                }
            }
        }

        [Fact]
        public void A_profile_edit_cancelled_keeps_the_patients_status_for_the_next_save()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                Control screen = OpenMenu(window, "mnuPatientProfile");
                Click(screen, "btnNew");
                Enter(screen, "Cal", "Stone", "PS100", new DateTime(1980, 1, 2), "3 Elm St");
                Click(screen, "btnSave");
                int patient = window.Form.CurrentPatientID;
                // a status set for the patient
                PatientInfo kept = Task.Run(() => PatientInfoServiceWrapper.GetPatient(server.Url, patient)).Result;
                // The status is set through the service, outside the screen, so only the stored
                // record carries it.
                kept.PatientStatusID = 2;
                Task.Run(() => PatientInfoServiceWrapper.SavePatient(server.Url, kept)).Wait();

                // opened again: an edit cancelled, then an edit saved
                CloseScreens(window);
                screen = OpenMenu(window, "mnuPatientProfile");
                // The edit is begun and closed without saving, then begun again and saved.
                Click(screen, "btnEdit");
                Click(screen, "btnClose");
                Click(screen, "btnEdit");
                Click(screen, "btnSave");
                Assert.Equal("Patient Info Saved: The patient record for PS100 has been saved.", dialogs.Shown.Last());
                // The stored status must still be 2 after the screen's save.
                Assert.Equal(2, Task.Run(() => PatientInfoServiceWrapper.GetPatient(server.Url, patient)).Result.PatientStatusID);
            }
        }
    }
}
