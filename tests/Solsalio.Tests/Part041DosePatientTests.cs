using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Solsalio.Client.UtilClasses.ClientLogging.DosingDailyLog;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client Dose Patient: a patient's current dose, from the dose information saved on
    /// Dosing Information, dosed from a bulk bottle open on this workstation (added and opened
    /// on the inventory screens) on Dose Patient opened from the Dosing Queue after Check-In,
    /// the dose read back in Dosing History and the Daily Dosing Log, and its label printed from Label Preparation.
    /// </summary>
    public class Part041DosePatientTests : Part041InventoryScreens, IClassFixture<Part041InventoryServer>
    {
        private List<DailyDosingLogEntry> logEntries;

        public Part041DosePatientTests(Part041InventoryServer fixture) : base(Paid(fixture))
        {
            // the Daily Dosing Log is a dialog: what it lists is kept before it is closed
            dialogs.Other = form =>
            {
                if (!(form is DailyDosingLogPopup))
                    return false;
                logEntries = (List<DailyDosingLogEntry>)typeof(DailyDosingLogPopup).GetField("_logEntries", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                form.Close();
                return true;
            };
        }

        /// <summary>The dosing leaves the test opens, set paid as only a test may.</summary>
        private static Part041InventoryServer Paid(Part041InventoryServer fixture)
        {
            foreach (int id in new[] { 1010, 1027, 1028, 1029, 1033, 1034, 1035, 1121, 1031, 1044 })
                fixture.Server.SetUpsellPaid(id);
            return fixture;
        }

        [Fact]
        public void APatientCheckedInIsDosedFromTheDosingQueueBesideTheOpenBottleListedInDosingHistoryAndTheDailyDosingLogAndGivenADosingLabel()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Dan", "Dosed", "D2001", modalityID: 1);
            AddBulkBottle("LOT-D", "D-1", "1000");
            OpenBulkBottle("D-1", Methadone, Liquid);
            Control screen = Open("mnuDosingInformation");
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDosageType", "Liquid");
            Pick(screen, "cboPhaseType", "Phase 1");
            Pick(screen, "cboScheduleType", "Daily");
            foreach (char day in "SMTWRFA")
                Find<CheckBox>(screen, "chkDays" + day).Checked = true;
            Find<NJanusCalendar>(screen, "dteIntakeDate").BindableValue = DateTime.Today;
            // the return date set is today's: Dose Patient takes the dose's, the next day the patient is due (the server's)
            Find<NJanusCalendar>(screen, "dteSetReturnDate").BindableValue = DateTime.Today;
            Type(screen, "txtIntakeDosage", "40");
            Type(screen, "txtDose1", "45");
            Pick(screen, "cboRxDoctor", "Dr. Ada Seed");
            Type(screen, "txtRxNum", "RX-45");
            Click(screen, "btnSave");

            Control checkIn = Open("mnuCheckInScreen");
            ((ToolStripButton)checkIn.GetType().GetField("tsbtnCheckIn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(checkIn)).PerformClick();

            // the Dosing Queue lists the patient checked in beside the level of the bottle open here
            Control queue = Open("mnuDosingQueue");
            Assert.Equal(patient, ((System.Collections.IEnumerable)queue.GetType().GetField("currentQueueList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(queue))
                .Cast<Tortara.Framework.WebAPI.Shared.Queuing.DosingQueueEntry>().Single().PatientID);
            Assert.Equal("Liquid", Find<Control>(queue, "lblDrugDoseType1").Text);
            Assert.Equal("1000", Find<Control>(queue, "lblDoseAmt1").Text);
            // its row shows the patient's dose amount and drug/dose type, joined from the dose information
            Xceed.Grid.DataRow row = Find<Xceed.Grid.GridControl>(queue, "grdDosingQueue").DataRows.Cast<Xceed.Grid.DataRow>().Single();
            Assert.Equal(new[] { "45", "Methadone Liquid" }, new[] { "SplitDoseAmounts", "DrugDoseType" }.Select(c => Convert.ToString(row.Cells[c].Value)));
            // a double click on the patient's row opens Dose Patient on the patient
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<Xceed.Grid.GridControl>(queue, "grdDosingQueue"), new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
            screen = window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Select(d => d.Child).OfType<DosePatientRx>().Single();
            Assert.Equal(patient, window.Form.CurrentPatientID);
            Assert.Equal("45", Find<Control>(screen, "txtDose1").Text);
            Assert.Equal(DateTime.Today.AddDays(1), Convert.ToDateTime(((Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.Dose)typeof(DosePatientRx).GetField("dose", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen)).dteReturnDate));
            // its Bulk Levels show the bottle's amount
            Assert.Equal(1000, Find<ProgressBar>(screen, "pbDoseType1").Value);
            // its Current Dose Breakdown tab shows the dose's row, with no error: the row's dose date and its split of the bottle
            TabControl tabs = Find<TabControl>(screen, "TCDosePatient");
            tabs.SelectedTab = Find<TabPage>(screen, "tabCDB");
            Assert.DoesNotContain(dialogs.Shown, d => d.Contains("Index was out of range"));
            Assert.Equal((DateTime.Today.ToShortDateString(), "45"), (Find<Control>(screen, "lblDoseDate").Text, Find<Control>(screen, "lblPrimaryAmount").Text));
            tabs.SelectedTab = Find<TabPage>(screen, "tabDosing");
            Click(screen, "btnDose");
            Assert.Contains("DoseSuccess: Patient Dose Completed Successfully", dialogs.Shown);
            // its DS Label prints a drug screen label of a new sample, whose id the report server is sent
            string[] labels = Part041Printer.Printed();
            string sent = Part041Printer.Sent(window, server.Url, ((ToolStripButton)screen.GetType().GetField("TSbtnDSLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen)).PerformClick);
            Assert.True(int.Parse(System.Text.RegularExpressions.Regex.Match(sent, "<Name>SampleID</Name><Value>(\\d+)<").Groups[1].Value) > 0);
            Assert.Equal(new[] { true }, Part041Printer.Inked(labels));
            // the dose is taken from the bottle: Open/Close Bottles, closed since the bottle was opened and opened again, reads it 45 less
            window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Single(d => d.Child is InventoryOpenCloseBottle).Hide();
            Control bottles = Open("mnuOpenCloseBottles");
            Assert.Equal(955m, Convert.ToDecimal(Column(bottles, "grdDetails", "current_amt")[Column(bottles, "grdDetails", "bottle_number").IndexOf("D-1")]));
            // Dose Patient opened again: Undo Dose lists the dose, Undo removes it, the bottle reads as before and the patient is dosed again
            foreach (var document in window.Form.dwManager.Documents.ToList())
                document.Hide();
            screen = Open("mnuDosePatient");
            Func<Form, bool> log = dialogs.Other;
            string[] listed = null;
            dialogs.Other = form =>
            {
                if (!(form is UndoDose) || listed != null)
                    return false;
                listed = new[] { "dose_amount", "drug_type_desc", "dose_type_desc", "total_doses", "display_id" }.Select(c => string.Join(",", Column(form, "grdDoses", c))).ToArray();
                form.BeginInvoke(new Action(() => Click(form, "btnUndo")));
                return true;
            };
            ((ToolStripButton)typeof(DosePatientRx).GetField("TSbtnUndoDose", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen)).PerformClick();
            dialogs.Other = log;
            Assert.Equal(new[] { "45", "Methadone", "Liquid", "1", "testuser" }, listed);
            Assert.Contains("MessageBoxForm: The Dose has been removed.", dialogs.Shown);
            Assert.Equal(1000, Find<ProgressBar>(screen, "pbDoseType1").Value);
            int given = dialogs.Shown.Count;
            Click(screen, "btnDose");
            Assert.Contains("DoseSuccess: Patient Dose Completed Successfully", dialogs.Shown.Skip(given));

            screen = Open("mnuDosingHistory");
            // the dose as its grid shows it, under the columns' titles
            Xceed.Grid.GridControl history = Find<Xceed.Grid.GridControl>(screen, "grdHistory");
            string Shown(string title) => Convert.ToString(history.DataRows.Cast<Xceed.Grid.DataRow>().Single().Cells[history.Columns.Cast<Xceed.Grid.Column>().Single(c => c.Title == title).FieldName].Value);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Shown("Dosed On")).Date);
            Assert.Equal(45, Convert.ToDouble(Shown("Mgs")));
            Assert.Equal("Liquid", Shown("Dose Type"));
            // the site the patient was dosed at, by its name
            Assert.Equal("Test Clinic", Shown("Site Name"));

            Open("mnuDailyDosingLog");
            // the log is a file of the day beside the program: this run's dose is its last entry for the patient
            DailyDosingLogEntry entry = logEntries.Last(e => e.PatientID == patient);
            Assert.Equal(45, entry.DoseAmt);
            Assert.Equal(window.Form.LoadOpenBottleCollection().Single(b => b.BottleNumber == "D-1").Id, entry.Inventory.Single().PrimaryBottleID);
            Assert.Equal(45, entry.Inventory.Single().SubtractedAmountPrimaryBottle);

            // Titrate/Detox reads the dose as the patient's last: a schedule starting today is warned of the dose given
            // today (answered Yes), and its change of today is left out
            screen = Taper("35");
            Assert.Contains(dialogs.Shown, d => d.Contains("this patient has already dosed today"));
            Assert.Equal(new[] { DateTime.Today.AddDays(3) }, Find<Xceed.Grid.GridControl>(screen, "grdTDSchedule").DataRows.Cast<Xceed.Grid.DataRow>().Select(r => Convert.ToDateTime(r.Cells[1].Value).Date));

            // Label Preparation opens on the patient: a dosing label, from the sheet's first place, is printed on the PDF
            // printer (README "Start")
            screen = Open("mnuLabelPreparation");
            Assert.Equal("D2001", Find<Control>(screen, "txtPatientId").Text);
            Type(screen, "txtNoOfDoses", "1");
            ((RadioButton[])screen.GetType().GetField("optButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen))[1].Checked = true;
            string[] before = Part041Printer.Printed();
            Click(screen, "btnPrintLabels");
            Assert.Equal(new[] { true }, Part041Printer.Inked(before));
        }

        [Fact]
        public void NextInQueueOpensDosePatientOnTheFirstPatientWaitingAndEachDosingHistoryListsItsOwnDose()
        {
            int first = CheckedIn("Nora", "Next", "D2002", "52");
            // the first patient's titrate up from today, saved on Titrate/Detox (approved as it saves): Dose Patient processes its change of today
            Saved(first, "62", "Titrate Up");
            int second = CheckedIn("Otto", "After", "D2003", "38");
            // the second patient's dose change, saved on Orders pending approval: Dose Patient opens Pending Orders on it, where
            // it is approved
            window.Form.SetPatient(second);
            Control screen = Open("mnuOrders");
            Pick(screen, "cboOrder", "Dose Change");
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            Find<NJanusCalendar>(screen, "dteDC1ProcessDate").BindableValue = DateTime.Today;
            Type(screen, "txtDC1NewDose1", "40");
            Type(screen, "txtReason", "Cravings");
            Click(screen, "btnSave");
            // the third patient's voluntary detox from tomorrow: its change of tomorrow waits for its day
            int third = CheckedIn("Vic", "Later", "D2004", "60");
            Saved(third, "50", "Voluntary Detox", 1);
            // Pending Orders' Dosage Change tab shows the pending change's date, new dose and reason
            object[] change = null;
            dialogs.Other = form =>
            {
                if (!(form is OrderApprovalMessage))
                    return false;
                change = new[] { Find<NJanusCalendar>(form, "dteDC1ProcessDate").BindableValue, Find<Control>(form, "txtDC1NewDose1").Text, Find<Control>(form, "txtReason").Text };
                ((ToolStripButton)typeof(OrderApprovalMessage).GetField("tsbtn2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                return false;
            };
            foreach (int patient in new[] { first, second, third })
            {
                // Next in Queue on the Dosing Queue opens Dose Patient on the first patient waiting
                Control queue = Open("mnuDosingQueue");
                ((ToolStripButton)queue.GetType().GetField("tsbtNextInQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(queue)).PerformClick();
                screen = window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Select(d => d.Child).OfType<DosePatientRx>().Single();
                Assert.Equal(patient, window.Form.CurrentPatientID);
                Assert.Equal(patient == second, dialogs.Shown.Remove("OrderApprovalMessage: Pending Orders"));
                Assert.Equal(patient == second ? new object[] { DateTime.Today, "40", "Cravings" } : null, change);
                change = null;
                // each button of its tool bar stands in its own place (Next in Queue, back from the overflow, not over Show Flags)
                var bar = ((ToolStrip)typeof(DosePatientRx).GetField("toolStrip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen)).Items.Cast<ToolStripItem>().Where(i => i.Placement == ToolStripItemPlacement.Main).ToList();
                Assert.All(bar.Zip(bar.Skip(1), (a, b) => b.Bounds.Left - a.Bounds.Right), gap => Assert.True(gap >= 0));
                // each change processed today sets the dose Dose Patient gives: the titrate's 57, the dose change approved 40
                Assert.Equal(patient == first ? "57" : patient == second ? "40" : "60", Find<Control>(screen, "lblDailyDose").Text);
                Click(screen, "btnDose");
                // the dose tells the queue (in the background) that the patient is dosed: the entry waits no more
                Assert.True(System.Threading.SpinWait.SpinUntil(() => Task.Run(() => DosingQueueServiceWrapper.GetPatientCurrentDosingQueueEntry(server.Url, 0, patient)).Result.QueueStatusID == 3, 5000));
            }
            Assert.Equal("Remaining : 0", Find<Control>(Open("mnuDosingQueue"), "lblRemaining").Text);
            // the titrate's change of today is processed, the next one pending, the detox's changes all pending; Dose Patient
            // opened again the same day processes and saves nothing, and refuses a second dose
            foreach (var (patient, statuses) in new[] { (first, new[] { "Processed", "Pending" }), (third, new[] { "Pending", "Pending" }) })
            {
                window.Form.SetPatient(patient);
                Assert.Equal(statuses, Schedule());
                Click(Open("mnuDosePatient"), "btnDose");
                Assert.Equal("MessageBoxForm: This patient has returned early. Use a dosing exception to dose this patient.", dialogs.Shown.Last());
                Assert.Equal(statuses, Schedule());
            }

            // each patient's Dosing History lists that patient's dose only
            foreach (var (patient, doses) in new[] { (first, new[] { "57" }), (second, new[] { "40" }), (third, new[] { "60" }) })
            {
                window.Form.SetPatient(patient);
                Assert.Equal(doses, Column(Open("mnuDosingHistory"), "grdHistory", "dose_amount"));
            }
            // Order History lists the second patient's dose change, its one change processed: dated, completed
            window.Form.SetPatient(second);
            DataRow order = ((DataSet)typeof(OrderHistory).GetField("dataSet", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Open("mnuOrderHistory"))).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { DateTime.Today, "Processed" }, new[] { Convert.ToDateTime(order["process_date"]), order["order_status_desc"] });
        }

        [Fact]
        public void DosePatientShowsTheLastVisitAsksForTheEmptiesOwedAndRefusesASecondVisitTheSameDay()
        {
            int patient = CheckedIn("Elle", "Empties", "D2005", "45");
            // a dose with two take-outs, posted as Dose Patient posts one, three days ago: the window dose, then a take-out each next day;
            // then an extra dose of that day, posted alone as Dosing Exceptions' is
            Task.Run(() => DoseServiceWrapper.DosePatient(new DosePatientDTO
            {
                patientID = patient, SystemDate = DateTime.Today.AddDays(-3), dose_day_window_info = "45-1-0-1-0", takeout_dose_info = "45-1-0-1-1-1-1-0;45-1-0-1-1-2-1-0"
            })).Wait();
            Task.Run(() => DoseServiceWrapper.DosePatient(new DosePatientDTO { patientID = patient, SystemDate = DateTime.Today.AddDays(-3), dose_day_takeout_info = "10-1-0-1-0" })).Wait();
            // the clinic tracks empty bottles (its EmptyBottleTracking preference)
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "EmptyBottleTracking").PreferenceValue = "True";
            window.Form.SetPatient(patient);
            Control screen = Open("mnuDosePatient");
            Assert.Equal(new[] { DateTime.Today.AddDays(-3).ToShortDateString(), DateTime.Today.AddDays(-1).ToShortDateString(), "2", "55" },
                new[] { "lblLastDoseDate", "lblLastTakeOnDate", "lblBottlesLastVisit", "lblAverageDailyDose" }.Select(l => Find<Control>(screen, l).Text));

            // Dose asks for the empties returned: the two take-outs outstanding, given last visit, none overdue; an emptied box is
            // refused, one returned is taken
            string[] counts = null;
            dialogs.Other = form =>
            {
                if (!(form is EmptyReturns) || counts != null)
                    return form is EmptyReturns;
                counts = new[] { "lblTotalOutstanding", "lblTotalTakeoutsLastVisit", "lblTotalOverdue", "txtEmptiesReturning" }.Select(l => Find<Control>(form, l).Text).ToArray();
                form.BeginInvoke(new Action(() =>
                {
                    Type(form, "txtEmptiesReturning", "");
                    Click(form, "btnOK");
                    Type(form, "txtEmptiesReturning", "1");
                    Click(form, "btnOK");
                }));
                return true;
            };
            Click(screen, "btnDose");
            Assert.Equal(new[] { "2", "2", "0", "2" }, counts);
            Assert.Contains("MessageBoxForm: Please enter the number of bottled returned.", dialogs.Shown);
            Assert.Contains("DoseSuccess: Patient Dose Completed Successfully", dialogs.Shown);
            Assert.Equal("1", Task.Run(() => RemoteDataAccessServiceWrapper.GetData("empties_outstanding_p", true, patient)).Result.Tables[0].Rows[0]["total_outstanding"]);

            // opened again the same day, all of today's dose is given
            window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Single(d => d.Child is DosePatientRx).Hide();
            Assert.Equal("All Prescribed Mgs for Today Have Been Dispensed!", Find<Control>(Open("mnuDosePatient"), "lblSpecialMessage").Text);

            // with exception dosing, the add-to-today exception lists today's dose already given and numbers the extra one 2, and
            // Finish gives it as dose 2
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "UseExceptionDosingFunctionality").PreferenceValue = "True";
            string[] given = null;
            bool driven = false;
            dialogs.Other = form =>
            {
                if (!(form is DosingExceptions) || driven)
                    return form is DosingExceptions;
                driven = true;
                form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        Find<RadioButton>(form, "radVomitIntake").Checked = true;
                        Click(form, "btnNext");
                        given = Column(form, "grdDoses", "dose_amount").ToArray();
                        Type(form, "txtAddDoseTodayAmount", "10");
                        Find<RadioButton>(form, "radVomit").Checked = true;
                        Type(form, "txtAdditionalComments", "Vomited");
                        Click(form, "btnNext");
                        given = given.Append(Find<Control>(Find<Control>(form, "ctrlCurrentDoseBreakdown"), "lblDoseNumber").Text).ToArray();
                        Click(form, "btnNext");
                        Click(form, "btnNext");
                    }
                    finally
                    {
                        form.Close();
                    }
                }));
                return true;
            };
            window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Single(d => d.Child is DosePatientRx).Hide();
            ((ToolStripButton)typeof(DosePatientRx).GetField("TSbtnExceptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Open("mnuDosePatient"))).PerformClick();
            Assert.Equal(new[] { "45", "2" }, given);
            Control history = Open("mnuDosingHistory");
            Assert.Equal(new[] { "1", "2" }, Column(history, "grdHistory", "dose_number").Where((number, i) => Convert.ToDateTime(Column(history, "grdHistory", "take_on_date")[i]) == DateTime.Today));
            // the last dose (Med Count's, Last Visit's) is the day's two: 45 and the extra 10
            DataRow last = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dose_lastdose_retrieve_p", false, patient)).Result.Tables[0].Rows[0];
            Assert.Equal(new[] { 55m, 2m }, new[] { last["dose_amount"], last["dose_number"] }.Select(Convert.ToDecimal));
        }

        /// <summary>Titrate/Detox on the patient: a schedule of the type given (an Administrative Detox) starting the days given after
        /// today, by 5 every 3 days to the stop dose, generated.</summary>
        private Control Taper(string stop, string type = "Administrative Detox", int days = 0)
        {
            Control screen = Open("mnuTitrateDetox");
            Pick(screen, "cboTitrateUpDownType", type);
            Find<RadioButton>(screen, "radFixedSchedule").Checked = true;
            Find<RadioButton>(screen, "radFixedAmount").Checked = true;
            Type(screen, "txtFChangeBy1", "5");
            Type(screen, "txtStop1", stop);
            Type(screen, "txtApplyChanges", "3");
            Find<NJanusCalendar>(screen, "dteFixedScheduleStart").BindableValue = DateTime.Today.AddDays(days);
            Click(screen, "btnGenerate");
            return screen;
        }

        /// <summary>A schedule generated on Titrate/Detox for the patient, saved with its doctor and reason.</summary>
        private void Saved(int patient, string stop, string type, int days = 0)
        {
            window.Form.SetPatient(patient);
            Control screen = Taper(stop, type, days);
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            Type(screen, "txtReason", "Taper");
            Click(screen, "btnSaveSchedule");
        }

        /// <summary>The statuses of the patient's schedule rows on Titrate/Detox opened anew.</summary>
        private List<string> Schedule()
        {
            foreach (var document in window.Form.dwManager.Documents.ToList())
                document.Hide();
            return Column(Open("mnuTitrateDetox"), "grdTDSchedule", "status");
        }

        /// <summary>A patient saved, given a daily dose on Dosing Information and checked in (unless not asked), as the test above does.</summary>
        private int CheckedIn(string first, string last, string displayId, string dose, bool checkIn = true)
        {
            int patient = Part041Patients.AddAndSelect(window, server, first, last, displayId, modalityID: 1);
            Control screen = Open("mnuDosingInformation");
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDosageType", "Liquid");
            Pick(screen, "cboPhaseType", "Phase 1");
            Pick(screen, "cboScheduleType", "Daily");
            foreach (char day in "SMTWRFA")
                Find<CheckBox>(screen, "chkDays" + day).Checked = true;
            Find<NJanusCalendar>(screen, "dteIntakeDate").BindableValue = DateTime.Today;
            Find<NJanusCalendar>(screen, "dteSetReturnDate").BindableValue = DateTime.Today.AddDays(1);
            Type(screen, "txtIntakeDosage", "40");
            Type(screen, "txtDose1", dose);
            Pick(screen, "cboRxDoctor", "Dr. Ada Seed");
            Type(screen, "txtRxNum", "RX-" + dose);
            Click(screen, "btnSave");
            if (!checkIn)
                return patient;
            Control checkInScreen = Open("mnuCheckInScreen");
            ((ToolStripButton)checkInScreen.GetType().GetField("tsbtnCheckIn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(checkInScreen)).PerformClick();
            return patient;
        }

        private static void Pick(Control screen, string combo, string text)
        {
            ComboBox box = Find<ComboBox>(screen, combo);
            box.Focus();
            box.SelectedIndex = Enumerable.Range(0, box.Items.Count).Single(i => box.GetItemText(box.Items[i]) == text);
        }

        [Fact]
        public void TheDoseSummaryTotalsADoseOfTheSecondColumnsStockInThatColumn()
        {
            // Dose Patient's summary tab: a dose split over liquid and film stock, then a dose all of film stock
            var split = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose { DoseNumber = 1, DoseAmount = 40 };
            split.splitInventoryCollection.Add(new Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory(1) { PrimaryDoseTypeId = Liquid, PrimaryDoseTypeDesc = "Liquid", PrimaryAmount = 30, SecondaryDoseTypeId = Film, SecondaryDoseTypeDesc = "Film", SecondaryAmount = 10 });
            var film = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose { DoseNumber = 1, DoseAmount = 20 };
            film.splitInventoryCollection.Add(new Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory(1) { PrimaryDoseTypeId = Film, PrimaryDoseTypeDesc = "Film", PrimaryAmount = 20 });
            var summary = new Solsalio.Controls.DosingSummaryCtrl();

            summary.Display(window.Form, new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection { split, film }, Methadone, Liquid, 1, window.Form.inventoryDispenseCollection);

            // the film column holds both doses' film: 10 + 20 mg
            Assert.Equal(new[] { "Liquid", "30 mgs", "Film", "30 mgs" }, new[] { "lblInventory1Display", "lblInventory1", "lblInventory2Display", "lblInventory2" }.Select(l => Find<Control>(summary, l).Text));
        }

        [Fact]
        public void TheDoseSummaryShowsSplitDosesForADayOfTwoDoseNumbersWithNoStockBreakdown()
        {
            var summary = new Solsalio.Controls.DosingSummaryCtrl();
            summary.Display(window.Form, new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection
            {
                new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose { DoseNumber = 1, DoseAmount = 30 },
                new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose { DoseNumber = 2, DoseAmount = 20 }
            }, Methadone, Liquid, 1, window.Form.inventoryDispenseCollection);
            Assert.Equal("Yes", Find<Control>(summary, "lblSplitDoses").Text);
        }

        [Fact]
        public void ReturnToQueueWithNoPatientAtThisWindowLeavesTheQueueRefreshingItself()
        {
            // the queue refreshes itself each second (its AutoRefreshQueue and RefreshQueueInterval preferences)
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "AutoRefreshQueue").PreferenceValue = "True";
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "RefreshQueueInterval").PreferenceValue = "1";
            CheckedIn("Rita", "Waiting", "D2006", "30");
            Control queue = Open("mnuDosingQueue");
            ((ToolStripButton)queue.GetType().GetField("tsbtnReturntoQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(queue)).PerformClick();
            // a patient checked in after is listed by the queue's own refresh
            CheckedIn("Ray", "Later", "D2007", "35");
            Xceed.Grid.GridControl grid = Find<Xceed.Grid.GridControl>(queue, "grdDosingQueue");
            bool listed = System.Threading.SpinWait.SpinUntil(() => { Application.DoEvents(); return grid.DataRows.Count == 2; }, 5000);
            // both leave the queue (Remove from Queue, answered Yes), which the other tests want empty
            ToolStripButton remove = (ToolStripButton)queue.GetType().GetField("tsbtnRemovefromQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(queue);
            remove.PerformClick();
            remove.PerformClick();
            Assert.True(listed);
        }

        [Fact]
        public void ALowBottleOfTheSecondaryDoseTypeIsWarnedOfByTheSecondaryDoseTypesDispenseRule()
        {
            int patient = CheckedIn("Lou", "Lowbottle", "D2008", "40", checkIn: false);
            AddBulkBottle("LOT-F", "F-8", "1000", dose: Film);
            OpenBulkBottle("F-8", Methadone, Film);
            // Liquid is backed by Film; Liquid's rule counts it in units of 10 mgs, Film's in mgs; bottles at or under 2000 mgs are warned of
            window.Form.doseTypeCollection.Single(d => d.Id == Liquid).SecondaryDoseType = Film;
            window.Form.inventoryDispenseCollection.GetInventoryDispense(Methadone, Liquid, 0, 1).dblOneUnitMgs = 10;
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "UseBulkMgsWarningFlag").PreferenceValue = "True";
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "LiquidBottleWarningLevel").PreferenceValue = "2000";
            window.Form.SetPatient(patient);
            Control screen = Open("mnuDosePatient");
            var flags = ((Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.Dose)typeof(DosePatientRx).GetField("dose", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen)).flagCollection.Select(f => f.Notes).ToList();
            // the bottle is closed again (answered Yes): the other tests want no film bottle open
            OpenBulkBottle("F-8", Methadone, Film);
            // the Film bottle, counted in mgs, is warned of
            Assert.Contains(flags, f => f.StartsWith("The current bottle for the secondary dose type (Film) has 1000 mgs"));
        }
    }
}
