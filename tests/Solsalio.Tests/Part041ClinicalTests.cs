/*
 * Drives the client's clinical screens through its main window against a server fixture shared by
 * the class. Each test adds and selects a patient, opens a screen from its menu leaf, fills
 * controls found by name and presses its handlers, then reopens the screen and reads the saved
 * rows back from its data sets or private fields. The constructor marks upsell ids paid on that
 * fixture before the window is built. A message list gathers the message texts each test asserts
 * on, and Dispose releases it before the window. Open hides the documents already shown before
 * opening a leaf and then pumps the message loop.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Core.Shared;
using Xunit;
using static Solsalio.Tests.Part041Forms;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client clinical screens: each opened from its menu behind the licence check on a patient
    /// saved and selected, its main action, and the records read back in the screen that lists them.
    /// </summary>
    public class Part041ClinicalTests : IClassFixture<Part041ServerStandIn>, IDisposable
    {
        /// <summary>
        /// xUnit builds one fixture for the whole class, so rows saved by one test stay on it for
        /// the others; each test therefore works on a patient added with its own code, and lists
        /// read back hold only that patient's rows.
        /// </summary>
        private readonly Part041ServerStandIn server;
        /// <summary>
        /// xUnit constructs the class once per test, so each test gets a fresh main window pointed
        /// at the fixture's URL.
        /// </summary>
        private readonly Part041MainWindow window;
        /// <summary>
        /// Tests call None to require that no message appeared, Clear to drop earlier ones, and
        /// compare its texts with the refusals they expect.
        /// </summary>
        private readonly MessageList messages = Messages();

        /// <summary>
        /// Runs before every test with the shared fixture; the paid ids are set again each time.
        /// </summary>
        public Part041ClinicalTests(Part041ServerStandIn server)
        {
            this.server = server;
            // the leaves these tests open, set paid as only a test may
            foreach (int id in new[] { 1003, 1010, 1035, 1038, 1040, 1042, 1047, 1049, 1059, 1060, 1091 })
                server.SetUpsellPaid(id);
            window = new Part041MainWindow(server.Url);
        }

        public void Dispose()
        {
            // The message list is released before the window, and Dispose runs after every test,
            // pass or fail.
            messages.Dispose();
            window.Dispose();
        }

        [Fact]
        public void AHealthScreenSavedIsListedForThePatient()
        {
            // The patient added here becomes the current one, and the screens opened after it read
            // and save against that patient.
            Part041Patients.AddAndSelect(window, server, "Hal", "Health", "K-2001");
            Control screen = Open("mnuHealthScreen");
            Click(screen, "btnNew_Click");
            Get<Control>(screen, "txtPulseRate").Text = "72";
            Get<Control>(screen, "txtBPMax").Text = "120";
            Get<Control>(screen, "txtBPMin").Text = "80";
            Get<Control>(screen, "txtComments").Text = "Intake screening";
            // Every one of the six result combos gets its first item before the save.
            foreach (string combo in new[] { "cboHIV", "cboTB", "cboPregnancy", "cboRPR", "cboHepC", "cboCovidVaccine" })
                Get<ComboBox>(screen, combo).SelectedIndex = 0;
            Click(screen, "btnSave_Click");
            // A save that raised no message box is the success condition here.
            messages.None();

            // Reopening reloads the list from the server; Single fails unless exactly one
            // screening exists for this patient.
            screen = Open("mnuHealthScreen");
            DataRow row = Get<DataSet>(screen, "dsTestResults").Tables[0].Rows.Cast<DataRow>().Single();
            // The pulse is stored in column BPM and the upper pressure in bp_high; Convert.ToInt32
            // accepts whatever numeric type the server returns.
            Assert.Equal(72, Convert.ToInt32(row["BPM"]));
            Assert.Equal(120, Convert.ToInt32(row["bp_high"]));
            Assert.Equal("Intake screening", row["comment"]);
        }

        [Fact]
        public void AnOtherResultAddedToAHealthScreenIsListedUnderItsTest()
        {
            Part041Patients.AddAndSelect(window, server, "Olga", "Other", "K-2013");
            Control screen = Open("mnuHealthScreen");
            Click(screen, "btnNew_Click");
            foreach (string combo in new[] { "cboHIV", "cboTB", "cboPregnancy", "cboRPR", "cboHepC", "cboCovidVaccine" })
                Get<ComboBox>(screen, combo).SelectedIndex = 0;
            // The work for the dialog that btnAddNew_Click opens is set up before the click, and
            // Check is called on it after the click.
            var added = When<Form>(dialog =>
            {
                Get<ComboBox>(dialog, "cboTestTypes").SelectedValue = 9401;  // Blood Glucose, 70 to 140
                // 150 lies above the range noted for this test type, which is why out_of_range is
                // expected true below.
                Get<Control>(dialog, "txtTestValue").Text = "150";
                Click(dialog, "btnSave_Click");
            });
            Click(screen, "btnAddNew_Click");
            added.Check();
            Click(screen, "btnSave_Click");
            messages.None();

            // the test's other results: its own list (the procedure called with the test's id) and under the test
            screen = Open("mnuHealthScreen");
            // Single requires exactly one other result, the glucose value added above.
            DataRow row = Get<DataSet>(screen, "dsOtherResults").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Blood Glucose", row["TestName"]);
            Assert.Equal(150m, row["test_value"]);
            Assert.True((bool)row["out_of_range"]);
            // The result's test_id equals the one screening row in the second table, tying the
            // result to its screening.
            Assert.Equal(row["test_id"], Get<DataSet>(screen, "dsTestResults").Tables[1].Rows.Cast<DataRow>().Single()["test_id"]);
        }

        [Fact]
        public void EachHealthScreenShowsItsOwnOtherResults()
        {
            Part041Patients.AddAndSelect(window, server, "Gil", "Glucose", "K-2014");
            Control screen = Open("mnuHealthScreen");
            // Two screenings are saved in turn, one with 96 and one with 162, each through New,
            // the add dialog and Save.
            foreach (string value in new[] { "96", "162" })
            {
                Click(screen, "btnNew_Click");
                foreach (string combo in new[] { "cboHIV", "cboTB", "cboPregnancy", "cboRPR", "cboHepC", "cboCovidVaccine" })
                    Get<ComboBox>(screen, combo).SelectedIndex = 0;
                var added = When<Form>(dialog =>
                {
                    Get<ComboBox>(dialog, "cboTestTypes").SelectedValue = 9401;  // Blood Glucose
                    Get<Control>(dialog, "txtTestValue").Text = value;
                    Click(dialog, "btnSave_Click");
                });
                Click(screen, "btnAddNew_Click");
                added.Check();
                Click(screen, "btnSave_Click");
            }
            messages.None();

            // the second screening's result is its own, and choosing each screening shows its own
            screen = Open("mnuHealthScreen");
            // Selecting each grid row alone (the selection is cleared first) reloads
            // dsOtherResults for that screening; the values read must come out 96 then 162 in grid
            // order, so a screening showing the other's result fails.
            var grid = Get<Xceed.Grid.GridControl>(screen, "grdDetails");
            Assert.Equal(new[] { 96m, 162m }, grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(row =>
            {
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(row);
                return (decimal)Get<DataSet>(screen, "dsOtherResults").Tables[0].Rows.Cast<DataRow>().Single()["test_value"];
            }).ToArray());
        }

        [Fact]
        public void ADrugScreenResultAddedIsListedForThePatient()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Dru", "Screen", "K-2002");
            Control screen = Open("mnuDrugScreenResults");
            Click(screen, "btnNew_Click");
            // Dates and combo values go in through the named bindable property, so the screen's
            // bound data carries them to the save.
            Enter(Get<Control>(screen, "dteTestDate"), "BindableValue", DateTime.Today);
            Enter(Get<Control>(screen, "dteDateRecieved"), "BindableValue", DateTime.Today);
            Enter(Get<ComboBox>(screen, "cboDrugTestType"), "SelectedValue", 1);
            Enter(Get<ComboBox>(screen, "cboEvent"), "SelectedValue", 2);
            Enter(Get<Control>(screen, "txtOther"), "Text", "Sent to lab");
            Click(screen, "btnSave_Click");
            messages.None();

            screen = Open("mnuDrugScreenResults");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            // Only the date part is compared, as the stored value may carry a time.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(row["test_date"]).Date);
            Assert.Equal(2, Convert.ToInt32(row["event_id"]));
            Assert.Equal("Sent to lab", row["other"]);
            // The saved row belongs to the patient selected at the start.
            Assert.Equal(patient, Convert.ToInt32(row["patient_id"]));

            // Cancel after New on a list with a row leaves the list as it was and unlocks the screen
            Click(screen, "btnNew_Click");
            Click(screen, "btnCancel_Click");
            messages.None();
            // After Cancel the screen must no longer be locked and the main window's patient
            // search must be enabled again.
            Assert.False(((Tortara.Framework.Forms.SdiChildDoc)screen).IsLocked);
            Assert.True(window.Form.toolPatientSearch.Enabled);
            // The list still holds the one saved row; Cancel added nothing.
            Assert.Single(Get<DataSet>(screen, "dataSet").Tables[0].Rows);

            // another patient's list holds none of them
            Part041Patients.AddAndSelect(window, server, "Ann", "Other", "K-2012");
            Assert.Empty(Get<DataSet>(Open("mnuDrugScreenResults"), "dataSet").Tables[0].Rows);
        }

        [Fact]
        public void ACowsAssessmentSavedIsListedForThePatientWithItsWithdrawalSeverity()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Cora", "Cows", "K-2003");
            // no menu names COWS: the program opens it (from digital signing) as the menu handler opens a screen
            Control screen = window.Form.ShowDoc("Solsalio.Client.COWS", "COWS", patient.ToString(), "0", false);
            // Half a second of message pumping lets the screen's loading run before controls are
            // read.
            Pump(500);
            // an assessment, and a second one (0 on each item), which is kept beside the first
            foreach (int response in new[] { 1, 0 })
            {
                Click(screen, "btnNew_Click");
                for (int i = 1; i <= 11; i++)
                    Get<ComboBox>(screen, "cboResponseBox" + i).SelectedIndex = response;
                Get<ComboBox>(screen, "cboReason").SelectedValue = 1;
                Click(screen, "btnSave_Click");
                messages.None();
            }

            // Opening it again reloads the assessments saved above from the server.
            screen = window.Form.ShowDoc("Solsalio.Client.COWS", "COWS", patient.ToString(), "0", false);
            var assessments = Get<System.Collections.Generic.List<Tortara.Framework.WebAPI.Shared.Classes.COWS.PatientCOWSAssessment>>(screen, "_patientAssessments");
            // Ordering the strings puts "0 None" before "13 Moderate", so the assertion holds
            // whichever order the screen keeps them in.
            Assert.Equal(new[] { "0 None", "13 Moderate" }, assessments.Select(a => a.ScoreTotal + " " + a.WithdrawalSeverity).OrderBy(a => a));
            // Only the first assessment has a score above zero, so Single picks it.
            var saved = assessments.Single(a => a.ScoreTotal > 0);
            Assert.Equal(patient, saved.PatientId);
            Assert.Equal(1, saved.ReasonId);
            Assert.Equal(11, saved.COWS.Count);
            // The total must equal the sum of the item scores, over eleven items.
            Assert.Equal(saved.COWS.Sum(c => c.Score), saved.ScoreTotal);
            // its score, 13 (1 on ten items, 3 on the last), reads the withdrawal severity of its band
            Assert.Equal("Moderate", saved.WithdrawalSeverity);

            // one whose date is emptied is refused with the screen's message, as any required field left empty
            Click(screen, "btnNew_Click");
            for (int i = 1; i <= 11; i++)
                Get<ComboBox>(screen, "cboResponseBox" + i).SelectedIndex = 0;
            Get<ComboBox>(screen, "cboReason").SelectedValue = 1;
            // Only the date is emptied; every other required field is filled as before.
            Enter(Get<Control>(screen, "dteCOWSDate"), "Text", "");
            Click(screen, "btnSave_Click");
            // Exactly one message, the required-fields refusal, must appear.
            Assert.Equal(new[] { "Required Items: One or more required fields are missing or invalid. Update the highlighted fields and try again." }, messages);
        }

        [Fact]
        public void ALabelPreferenceSavedIsReadBackOnLabelPreferences()
        {
            // The work runs inside the Label Preferences dialog: preference 1 is chosen, the
            // checkbox named "7" is ticked and the dialog saves.
            var saved = When<Form>(dialog =>
            {
                Get<ComboBox>(dialog, "cboPreferences").SelectedValue = 1;
                ((CheckBox)Get<Control[]>(dialog, "controlArray").Single(c => c?.Name == "7")).Checked = true;
                Click(dialog, "btnSave_Click");
            });
            window.Open(window.Leaf("mnuLabelPreferences"));
            saved.Check();

            bool takeOnDate = false;
            // The second opening only reads the box after choosing the same preference, so a
            // ticked box proves the save was stored and read back.
            var reopened = When<Form>(dialog =>
            {
                Get<ComboBox>(dialog, "cboPreferences").SelectedValue = 1;
                takeOnDate = ((CheckBox)Get<Control[]>(dialog, "controlArray").Single(c => c?.Name == "7")).Checked;
            });
            window.Open(window.Leaf("mnuLabelPreferences"));
            reopened.Check();
            Assert.True(takeOnDate);
            // The save's success text must be among the messages gathered over both openings.
            Assert.Contains(messages, m => m.Contains("Label Preference Saved Successfully."));
        }

        [Fact]
        public void RandomDrugScreensRefusesARunWithoutPatientsAndFlagsTheDaysItPicksForThePatientsChosen()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Rand", "Omly", "K-2004");
            // The second patient added is left as the current one.
            int other = Part041Patients.AddAndSelect(window, server, "Ray", "Ndom", "K-2026");
            // Drops the messages raised while adding the patients, so the run's own prompts are
            // checked alone.
            messages.Clear();
            DataTable picked = null;
            // Inside the dialog the range is set from today to 14 days on, with two flags per
            // patient, a note, the first severity and the first flag type.
            var run = When<RandomDrugScreens>(dialog =>
            {
                Enter(Get<Control>(dialog, "dteStartDate"), "BindableValue", DateTime.Today);
                Enter(Get<Control>(dialog, "dteEndDate"), "BindableValue", DateTime.Today.AddDays(14));
                Get<NumericUpDown>(dialog, "nNUDNumberFlags").Value = 2;
                Get<Control>(dialog, "nSTBFlagNote").Text = "Random screen";
                Get<ComboBox>(dialog, "nSTCSeverity").SelectedIndex = 0;
                Get<CheckedListBox>(dialog, "nclstFlagTypes").SetItemChecked(0, true);
                // The first OK, with no patients chosen yet, must prompt for a patient and list
                // the first patient's id as a string key among the available ones.
                Click(dialog, "btnOK_Click");
                Pump(300);
                Assert.Contains(messages, m => m.StartsWith("Please select a patient:"));
                Assert.Contains(Get<SelectionFormCollection>(dialog, "AvailableCollection"), p => p.Key == patient.ToString());
                // Add All moves every available patient across, so the second OK runs for both.
                Get<Button>(dialog, "btnAddAll").PerformClick();
                Click(dialog, "btnOK_Click");
                picked = Get<DataSet>(dialog, "dsPatientDates").Tables[0];
            });
            window.Open(window.Leaf("mnuRandomDrugScreens"));
            run.Check();
            Assert.Contains(messages, m => m.StartsWith("Drug screen labels?:"));
            Assert.DoesNotContain(messages, m => m.StartsWith("Dates out of order:"));
            // two days of the range picked for each patient, each the patient's flag on its day
            foreach (int chosen in new[] { patient, other })
            {
                // Column 0 of the picked table holds the patient id and column 1 the picked day.
                var days = picked.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r[0]) == chosen).Select(r => Convert.ToDateTime(r[1]).Date).ToList();
                Assert.Equal(2, days.Count);
                // Both days must be distinct and inside the inclusive range of 15 days from today.
                Assert.Equal(2, days.Distinct().Count(d => d >= DateTime.Today && d <= DateTime.Today.AddDays(14)));
                window.Form.SetPatient(chosen);
                // The patient's flags listed on the flag screen must fall on exactly the picked
                // days.
                Assert.Equal(days.OrderBy(d => d), Get<DataSet>(Open("mnuFlagPatient"), "dataSet").Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToDateTime(r["flag_due_date"]).Date).OrderBy(d => d));
            }
            // Check-In reads the flags of its day (its Flag Messages, when it shows them, closed): a screen today's, none of a later day
            var shown = When<FlagMessages>(dialog => { });
            Control checkIn = Open("mnuCheckInScreen");
            // The wait is stopped once the screen is open, so no later dialog is waited on.
            shown.Timer.Stop();
            var checkedIn = Get<Tortara.Framework.WebAPI.Shared.FlagCollection>(checkIn, "FlagsCollection").Where(f => f.Notes == "Random screen");
            // The loop leaves the second patient current; since the range starts today, only a day
            // picked as today counts, and Check-In must list a flag with the run's note on exactly
            // those days (none when both days are later).
            Assert.Equal(picked.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r[0]) == other).Select(r => Convert.ToDateTime(r[1]).Date).Where(d => d <= DateTime.Today),
                checkedIn.Select(f => f.FlagStartDate.Date));
        }

        [Fact]
        public void AnExpirationAddedIsListedOnExpirationTrackingForItsPatientOnly()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Ezra", "Expire", "K-2005");
            Control screen = Open("mnuExceptionTracking");
            Click(screen, "btnNew_Click");
            Enter(Get<ComboBox>(screen, "cboExceptionType"), "SelectedValue", 2);
            Enter(Get<Control>(screen, "txtComments"), "Text", "Annual TB test");
            // Save without the date is refused; its message box (over the main window, shown as the program's) leaves what was typed
            window.Form.Show();
            // The real button is pressed, so its own validation runs before the save.
            Get<Button>(screen, "btnSave").PerformClick();
            Assert.Contains(messages, m => m.StartsWith("Validation Failed!:"));
            // After the refusal, the type and comment typed must still be on the screen.
            Assert.Equal(2, Get<ComboBox>(screen, "cboExceptionType").SelectedValue);
            Assert.Equal("Annual TB test", Get<Control>(screen, "txtComments").Text);
            messages.Clear();
            // With the date 30 days on set, the same button must save without a message.
            Enter(Get<Control>(screen, "dteExpirationDate"), "BindableValue", DateTime.Today.AddDays(30));
            Get<Button>(screen, "btnSave").PerformClick();
            messages.None();

            screen = Open("mnuExceptionTracking");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(patient, Convert.ToInt32(row["patient_id"]));
            Assert.Equal(2, Convert.ToInt32(row["exception_type_id"]));
            // The stored date matches the one entered, compared by date only.
            Assert.Equal(DateTime.Today.AddDays(30), Convert.ToDateTime(row["expiration_date"]).Date);
            Assert.Equal("Annual TB test", row["comments"]);

            // another patient's list holds none of it
            Part041Patients.AddAndSelect(window, server, "Otto", "Other", "K-2025");
            Assert.Empty(Get<DataSet>(Open("mnuExceptionTracking"), "dataSet").Tables[0].Rows);
        }

        [Fact]
        public void AMedicationCountAddedIsListedForThePatient()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Mica", "Count", "K-2006");
            Control screen = Open("mnuMedCount");
            Get<Button>(screen, "btnNew").PerformClick();
            // Pumping lets New finish setting up the screen before values are entered.
            Pump(300);
            Enter(Get<Control>(screen, "dteCountDate"), "BindableValue", DateTime.Today);
            // Dose Amount typed and left by Tab, as a user does: the currency box reads "$62.50"
            var amount = Get<TextBox>(screen, "txtDoseAmount");
            amount.Focus();
            Part045ControlsTests.Type(amount, "62.5");
            var tab = Message.Create(amount.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
            amount.PreProcessMessage(ref tab);
            // Counts and comment go in through their Text bindings.
            Enter(Get<Control>(screen, "txtNoofFullDoses"), "Text", "3");
            Enter(Get<Control>(screen, "txtNoofEmptyDoses"), "Text", "1");
            Enter(Get<Control>(screen, "txtComments"), "Text", "Bottles counted");
            Get<Button>(screen, "btnSave").PerformClick();
            Pump(300);
            messages.None();

            screen = Open("mnuMedCount");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(patient, Convert.ToInt32(row["patient_id"]));
            Assert.Equal(3, Convert.ToInt32(row["num_of_full_doses"]));
            Assert.Equal(1, Convert.ToInt32(row["num_of_empty_doses"]));
            Assert.Equal("Bottles counted", row["comments"]);
            // The amount typed as 62.5 is stored as that decimal.
            Assert.Equal(62.5m, Convert.ToDecimal(row["dose_amount"]));
            // Reopening must show the stored amount in the box's currency format.
            Assert.Equal("$62.50", Get<Control>(screen, "txtDoseAmount").Text);
        }

        [Fact]
        public void PumpSetupOnAWorkstationWithoutAPumpSaysSoAndOffersNoCalibration()
        {
            // The defaults fail both asserts, so the test also fails if the dialog never opens and
            // its work never runs.
            string status = null;
            bool calibration = true;
            var shown = When<Form>(dialog =>
            {
                status = Get<Control>(dialog, "txtPumpStatus").Text;
                calibration = Get<Control>(dialog, "btnCalibration").Enabled;
            });
            window.Open(window.Leaf("mnuPumpSetup"));
            shown.Check();
            Assert.Equal("Pump is not configured.", status);
            Assert.False(calibration);
            messages.None();
        }

        [Fact]
        public void RxGeneratorRefusesAGenerationWithoutDrugTypeAndRunsOneForADrugType()
        {
            Control screen = Open("mnuRxGenerator");
            // Clears earlier messages so only the refusal of a generation with no drug type is
            // checked.
            messages.Clear();
            Click(screen, "btnGenerateNew_Click");
            Assert.Contains(messages, m => m.StartsWith("Invalid Prescription Criteria:"));

            messages.Clear();
            ComboBox drug = Get<ComboBox>(screen, "cboDrugType");
            // Picks the index whose display text is the named drug type; Single throws unless
            // exactly one item has that text.
            drug.SelectedIndex = Enumerable.Range(0, drug.Items.Count).Single(i => drug.GetItemText(drug.Items[i]) == "Methadone");
            // no patient doses on Methadone: no prescription is made
            Click(screen, "btnGenerateNew_Click");
            messages.None();
            // With no patient doses on that drug the generation raises no message and the grid
            // stays empty.
            Assert.Empty(Get<Xceed.Grid.GridControl>(screen, "grdDetails").DataRows);
        }

        /// <summary>
        /// Returns the screen for a menu leaf after hiding the open documents, so the leaf's screen
        /// is the one shown and returned.
        /// </summary>
        private Control Open(string menu)
        {
            // ToList takes the documents before any is hidden, so hiding does not disturb the
            // enumeration.
            foreach (var document in window.Form.dwManager.Documents.ToList())
                document.Hide();
            var screen = (Control)window.Open(window.Leaf(menu));
            Pump(500);
            return screen;
        }

        /// <summary>
        /// Keeps the UI thread processing messages for the given time, sleeping 10 ms between
        /// passes, so timers and posted work on the screens can run.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
