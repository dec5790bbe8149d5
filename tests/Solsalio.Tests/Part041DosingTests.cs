/*
 * Drives the client's dosing, order and clinical screens in a real main window connected to the
 * shared server fixture, reaching private controls and handlers through reflection. A WinForms
 * timer closes every other visible form as it appears. It records message box text and modal
 * dialog type names in `messages`, runs any action queued in `inDialog` for that title or type,
 * and collects error display text, which Dispose turns into a failure. Helpers open a screen by
 * its menu name after hiding the others, then pump the message loop so its loading and any dialogs
 * finish. Entry helpers fill Dosing Information, orders, emergency doses and inventory units as a
 * user would, so later screens can read those records back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.OtherMeds;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client dosing, orders and clinical screens: each opened from its menu behind the licence
    /// check on a patient saved and selected, its main action, and the screens that list the same
    /// records read back; a harmless mistake refused with the screen's own message.
    /// </summary>
    public class Part041DosingTests : IClassFixture<Part041ServerStandIn>, IDisposable
    {
        /// <summary>
        /// Instance members, both public and non-public: used by Get to read the screens' designer
        /// fields and to invoke protected or private handlers such as OnMouseDoubleClick and
        /// txtPatientID_Leave.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Part041ServerStandIn server;
        private readonly Part041MainWindow window;
        // the message boxes the screens show ("caption: text") and other dialogs (their type), closed as they open; errors fail the test
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Full text of every error display window the closer meets. Dispose asserts that this list
        /// is empty, so an unexpected error fails the test even when all of its own assertions
        /// passed.
        /// </summary>
        private readonly List<string> errors = new List<string>();
        /// <summary>
        /// This is a WinForms timer, so Tick runs on the UI thread whenever messages are pumped,
        /// including inside a screen's modal ShowDialog loop. That is how dialogs opened during a
        /// click are answered and closed without blocking the test.
        /// </summary>
        private readonly Timer closer = new Timer { Interval = 200 };
        // what a test does in a dialog of a type (Order Approvals), before the dialog is closed
        private readonly Dictionary<string, Action<Form>> inDialog = new Dictionary<string, Action<Form>>();

        /// <summary>
        /// The listed IDs, plus 1128 through 1143 from Range(1128, 16), are marked paid on the
        /// server before the main window is built.
        /// </summary>
        public Part041DosingTests(Part041ServerStandIn server)
        {
            this.server = server;
            // the leaves these tests open, set paid as only a test may
            foreach (int id in new[] { 1010, 1012, 1027, 1028, 1029, 1033, 1034, 1031, 1032, 1044, 1045, 1046, 1118, 1119, 1144, 1036, 1030, 1038, 1037, 1040 }.Concat(Enumerable.Range(1128, 16)))
                server.SetUpsellPaid(id);
            window = new Part041MainWindow(server.Url);
            closer.Tick += (s, e) =>
            {
                // The open forms are copied to a list first, because closing one changes
                // Application.OpenForms during the loop. The main window and hidden forms are
                // skipped.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != window.Form).ToList())
                {
                    // The error window's message is read from its private fullText field. The
                    // window is then closed like any other, so the test keeps running until
                    // Dispose reports it.
                    if (form is Tortara.Framework.ExceptionManagement.Forms.ErrorDisplay)
                        errors.Add((string)Get(form, "fullText"));
                    else if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        // Message box forms are recognised by their type's full name and their
                        // text is read from a private field. Each box is recorded as "caption:
                        // text" before any answer, so even answered boxes appear in `messages`.
                        messages.Add(form.Text + ": " + Get(form, "msgbox_text"));
                        // a message box a test answers (by its title), as its button does
                        if (inDialog.TryGetValue(form.Text, out Action<Form> answer) && inDialog.Remove(form.Text))
                        {
                            answer(form);
                            continue;
                        }
                    }
                    else if (form.Modal)
                    {
                        messages.Add(form.GetType().Name);
                        if (inDialog.TryGetValue(form.GetType().Name, out Action<Form> act) && inDialog.Remove(form.GetType().Name))
                            act(form);
                    }
                    else
                        continue;
                    // A box or dialog closed here without an answer ends the screen's ShowDialog
                    // call with whatever result closing gives. Tests that queue nothing rely on
                    // that result.
                    form.Close();
                }
            };
            closer.Start();
        }

        /// <summary>
        /// The timer stops before the window is disposed, so no tick runs against disposed forms.
        /// The error assertion comes last, so both are released even when it fails.
        /// </summary>
        public void Dispose()
        {
            closer.Dispose();
            window.Dispose();
            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
        }

        /// <summary>
        /// Dosing Information is saved with a clinic doctor created in its doctor popup. Reopened,
        /// it shows the same values, and Orders then shows the current dose.
        /// </summary>
        [Fact]
        public void DoseInformationSavedWithADoctorAddedOnClinicDoctorsIsShownAgainAndTheOrdersScreenReadsTheCurrentDose()
        {
            Part041Patients.AddAndSelect(window, server, "Dora", "Dosing", "C-1001");

            // a clinic doctor added on Clinic Doctors, opened by Dosing Information's doctor button, is offered as its Rx doctor
            Control screen = Open("mnuDosingInformation");
            // The action is queued before the click that opens the popup, because the popup's
            // modal loop runs the closer, and the closer runs the action while the popup is open.
            inDialog["PopupDialog"] = dialog =>
            {
                Control doctors = Get<Control>(dialog, "popupDoc");
                Get<Button>(doctors, "btnNew").PerformClick();
                foreach (var (box, text) in new[] { ("txtName", "Dr. Nova Clinic"), ("txtPrescriberNum", "P-200") })
                {
                    // Each box is focused before its text is set, as a user tabbing into it would.
                    Get<Control>(doctors, box).Focus();
                    Get<Control>(doctors, box).Text = text;
                }
                Get<CheckBox>(doctors, "chkIsClinicDoctor").Checked = true;
                Pick(doctors, "cboWaiver", "30");
                Get<Button>(doctors, "btnSave").PerformClick();
            };
            Click(screen, "btnRxClincDrLaunch");
            ComboBox doctor = Get<ComboBox>(screen, "cboRxDoctor");
            // Items are compared by GetItemText, the text the combo box displays, so the check
            // holds whether the items are strings or bound objects.
            Assert.Contains("Dr. Nova Clinic", Enumerable.Range(0, doctor.Items.Count).Select(i => doctor.GetItemText(doctor.Items[i])));
            EnterDoseInformation(45, "Dr. Nova Clinic");

            screen = Open("mnuDosingInformation");
            Assert.Equal("Dr. Nova Clinic", Get<ComboBox>(screen, "cboRxDoctor").Text);
            Assert.Equal("45", Get<Control>(screen, "txtDose1").Text);
            // The intake of 40, the Methadone default and "RX-" plus the dose (45 gives "RX-45")
            // all come from EnterDoseInformation.
            Assert.Equal("40", Get<Control>(screen, "txtIntakeDosage").Text);
            Assert.Equal("Methadone", Get<ComboBox>(screen, "cboDrugType").Text);
            Assert.Equal("RX-45", Get<Control>(screen, "txtRxNum").Text);
            // Max Dose left empty is sent as -1, no maximum, and is shown empty again
            Assert.Equal("", Get<Control>(screen, "txtMaxDose").Text);

            screen = Open("mnuOrders");
            Assert.Equal("45 mgs.", Get<Control>(screen, "txtCurrentDose").Text);
            // the drug test results' columns are titled by position: none is shown under its raw name
            Assert.DoesNotContain(Get<Xceed.Grid.GridControl>(screen, "grdDetails").Columns.Cast<Xceed.Grid.Column>(), c => c.Visible && c.Title.Contains("_"));
        }

        /// <summary>
        /// The patient is saved at 45, then the MaxIncreasDecreaseAmount preference is set to 20.
        /// Typing 90 is an increase of 45, more than 20, so saving shows the "Warning" box, which
        /// is answered No.
        /// </summary>
        [Fact]
        public void DoseInformationRefusedAtTheDoseIncreaseWarningLeavesItsPrescriptionUnsavedToo()
        {
            Part041Patients.AddAndSelect(window, server, "Ian", "Increase", "C-1302");
            EnterDoseInformation(45);
            window.Form.appObject.Preferences.SetDoublePreference("MaxIncreasDecreaseAmount", 20);
            Control screen = Open("mnuDosingInformation");
            Get<Control>(screen, "txtDose1").Text = "90";
            Get<Control>(screen, "txtRxNum").Text = "RX-90";
            inDialog["Warning"] = box => box.DialogResult = DialogResult.No;
            Click(screen, "btnSave");

            // Reopened, the screen still reads 45 and RX-45. Refusing the warning therefore
            // discarded both the dose and the new prescription number.
            screen = Open("mnuDosingInformation");
            Assert.Equal("45", Get<Control>(screen, "txtDose1").Text);
            Assert.Equal("RX-45", Get<Control>(screen, "txtRxNum").Text);
        }

        [Fact]
        public void APatientWithoutDoseInformationIsRefusedOrders()
        {
            Part041Patients.AddAndSelect(window, server, "Nora", "Nodose", "C-1002");

            // This patient has no Dosing Information saved, so Orders shows the "No Dosing Info"
            // box instead of taking an order.
            Open("mnuOrders");

            Assert.Contains(messages, m => m.StartsWith("No Dosing Info:"));
        }

        [Fact]
        public void APrescriptionEnteredOnRxInformationIsListedInItsHistoryAndOneWithoutNumberIsRefused()
        {
            // The first save has every field but the number and is refused. The second adds RX-9
            // and is saved.
            int patient = Part041Patients.AddAndSelect(window, server, "Rita", "Rx", "C-1003");
            Control screen = Open("mnuRxInfo");
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            SetDate(screen, "dteStartDate", DateTime.Today);
            SetDate(screen, "dteEndDate", DateTime.Today.AddDays(30));
            Get<Control>(screen, "txtRxName").Text = "Methadone 10 mg/ml";

            Click(screen, "btnSave");
            Assert.Contains(messages, m => m.StartsWith("Invalid Prescription:"));

            Get<Control>(screen, "txtRxNumber").Text = "RX-9";
            Click(screen, "btnSave");

            // The history control is built directly rather than from a menu. It is added to the
            // main form and given MainSDIForm before Display, which takes the patient ID as a
            // one-element string array.
            var history = new RXInfoHistory();
            window.Form.Controls.Add(history);
            history.MainSDIForm = window.Form;
            history.Display(new[] { patient.ToString() });
            // Single also proves that the refused save left no row behind.
            DataRow row = Get<DataSet>(history, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("RX-9", row["prescription_number"]);
            Assert.Equal("Methadone 10 mg/ml", row["rx_name"]);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(row["start_date"]));
            Assert.Equal("Methadone", row["drug_type_description"]);
        }

        [Fact]
        public void RxGeneratorNumbersTheTakeoutsOfEachDosingPatientOfTheDrugTypeAndRxInformationReadsThem()
        {
            // a Buprenorphine patient; two Methadone patients dosing Monday, Wednesday, Friday and Monday to Friday (selected last)
            Part041Patients.AddAndSelect(window, server, "Bea", "Bupe", "C-1023");
            // The Buprenorphine patient is excluded by the Methadone filter below. Only the two
            // Methadone patients should receive prescriptions.
            EnterDoseInformation(8, days: "MTWRF", drug: "Buprenorphine");
            Part041Patients.AddAndSelect(window, server, "Alma", "Alternate", "C-1022");
            EnterDoseInformation(60, days: "MWF");
            int weekdays = Part041Patients.AddAndSelect(window, server, "Wendy", "Weekdays", "C-1021");
            EnterDoseInformation(50, days: "MTWRF");

            // Takeout Patients Only (the screen's default), a week from a Monday
            DateTime monday = DateTime.Today.AddDays(14 - (int)DateTime.Today.DayOfWeek + 1);
            Control screen = Open("mnuRxGenerator");
            Pick(screen, "cboDrugType", "Methadone");
            // The range runs from a Monday to the Sunday after it. The Monday is Today + 14 −
            // DayOfWeek + 1: on a Wednesday (3) that is 12 days ahead, and on a Sunday (0) 15 days
            // ahead.
            SetDate(screen, "dteStartDate", monday);
            SetDate(screen, "dteEndDate", monday.AddDays(6));
            Click(screen, "btnGenerateNew");

            var rows = Get<Xceed.Grid.GridControl>(screen, "grdDetails").DataRows.Cast<Xceed.Grid.DataRow>().ToList();
            // The expected totals equal each patient's unticked days in the seven-day range:
            // ticking MTWRF leaves 2, ticking MWF leaves 4. Rows are sorted by patient ID, so the
            // order they are listed in does not matter.
            Assert.Equal(new[] { ("C-1021", "2"), ("C-1022", "4") },
                rows.Select(r => (r.Cells["patient_id"].Value.ToString(), r.Cells["total_units"].Value.ToString())).OrderBy(r => r.Item1));
            Assert.All(rows, r => Assert.Equal(monday, Convert.ToDateTime(r.Cells["start_date"].Value)));
            string number = rows.Single(r => r.Cells["patient_id"].Value.ToString() == "C-1021").Cells["prescription_number"].Value.ToString();
            Assert.Matches("^[0-9]+$", number);
            // Each of the two rows carries its own numeric prescription number.
            Assert.Equal(2, rows.Select(r => r.Cells["prescription_number"].Value).Distinct().Count());

            // dates already numbered are refused until Delete All (answered OK) removes their prescriptions
            messages.Clear();
            // Generating again over dates already numbered is refused with "Prescriptions Already
            // Exist". Delete All, confirmed OK, empties the grid. Generating again then gives two
            // fresh rows, whose numbers are the ones checked below.
            Click(screen, "btnGenerateNew");
            Assert.Contains(messages, m => m.StartsWith("Prescriptions Already Exist:"));
            inDialog["Delete All"] = box => box.DialogResult = DialogResult.OK;
            Click(screen, "btnDeleteAll");
            Assert.Empty(Get<Xceed.Grid.GridControl>(screen, "grdDetails").DataRows);
            Click(screen, "btnGenerateNew");
            rows = Get<Xceed.Grid.GridControl>(screen, "grdDetails").DataRows.Cast<Xceed.Grid.DataRow>().ToList();
            Assert.Equal(2, rows.Count);

            // the patient's prescription history (Rx Information's) reads the prescription made
            var history = new RXInfoHistory();
            window.Form.Controls.Add(history);
            history.MainSDIForm = window.Form;
            history.Display(new[] { weekdays.ToString() });
            // The row is found by the number generated for the weekday patient. Its total of 2
            // matches the grid, and its expiration is the range's last day, monday + 6.
            DataRow row = Get<DataSet>(history, "dataSet").Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["prescription_number"] == number);
            Assert.Equal("2", row["total_pills"]);
            Assert.Equal(monday.AddDays(6), Convert.ToDateTime(row["expiration_date"]));
            // Rx Information opened for it (a double-click on its row) reads its drug type
            string[] shown = null;
            // Double-clicking the selected history row opens Rx Information in a popup. The action
            // reads the number and drug type from it before the closer closes it.
            inDialog["PopupDialog"] = dialog => shown = new[] { "txtRxNumber", "cboDrugType" }.Select(box => Get<Control>(Get<Control>(dialog, "popupDoc"), box).Text).ToArray();
            var grid = Get<Xceed.Grid.GridControl>(history, "grdHistory");
            grid.SelectedRows.Clear();
            grid.SelectedRows.Add(grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => r.Cells["prescription_number"].Value.ToString() == number));
            // OnMouseDoubleClick is protected, so it is invoked through reflection on the grid
            // with a two-click event. The row must already be in SelectedRows for the popup to
            // show it.
            typeof(Control).GetMethod("OnMouseDoubleClick", Any).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
            Assert.Equal(new[] { number, "Methadone" }, shown);
            // opened from its menu it reads the prescription current today (Dosing Information's), not this later one
            screen = Open("mnuRxInfo");
            // RX-50 is the number EnterDoseInformation gave the weekday patient with dose 50. The
            // generated prescription starts on a later Monday, so it is not today's.
            Assert.Equal("RX-50", Get<Control>(screen, "txtRxNumber").Text);

            // Dosing Information's Next Rx# gives the number after the prescriptions kept
            screen = Open("mnuDosingInformation");
            Click(screen, "btnRxNumGen");
            // The expected next number is the largest of the regenerated rows' numbers plus one,
            // so the numbers deleted by Delete All do not count.
            Assert.Equal((rows.Max(r => long.Parse(r.Cells["prescription_number"].Value.ToString())) + 1).ToString(), Get<Control>(screen, "txtRxNum").Text);
        }

        [Fact]
        public void ADoseChangeOrderSavedIsListedAndViewedInOrderHistoryAndASecondIsRefusedOnTheSameDateOnly()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Otto", "Order", "C-1004");
            EnterDoseInformation(45);
            Control orders = EnterDoseChange(50);
            Assert.Contains(messages, m => m.Contains("Order saved successfully."));
            // a single change saved (the PromptToPrintOrder preference read, no error): the screen cleared for the next order
            Assert.Equal(new[] { "", "" }, new[] { "txtDC1NewDose1", "txtReason" }.Select(box => Get<Control>(orders, box).Text));

            Control screen = Open("mnuOrderHistory");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(DateTime.Today, Convert.ToDateTime(row["process_date"]));
            Assert.Equal("Cravings", row["reason"]);
            // The service wrapper is called inside Task.Run and waited on, so any await in it
            // continues on the thread pool rather than on the UI thread this test is blocking.
            Order order = Task.Run(() => OrderServiceWrapper.GetOrder(Convert.ToInt32(row["id"]))).Result;
            Assert.Equal(50, order.oOrderDoseChangeDtlCollection.Single().dblDose1Amount);
            Assert.Equal(patient, order.iPatientID);
            // View Order shows the order and the date it was made
            string[] shown = null;
            inDialog["PopupDialog"] = dialog => shown = new[] { "txtOrderDate", "txtDC1NewDose1" }.Select(box => Get<Control>(Get<Control>(dialog, "popupDoc"), box).Text).ToArray();
            Click(screen, "btnViewOrder");
            // The popup shows today's date as the order date, and the dose entered, 50.
            Assert.Equal(new[] { DateTime.Today.ToShortDateString(), "50" }, shown);

            messages.Clear();
            // A second dose change on the same date is refused with "Existing Order", naming
            // today's date, and no success message follows. The same dose on a date a week later
            // is saved.
            EnterDoseChange(55);
            Assert.Contains(messages, m => m.StartsWith("Existing Order:") && m.Contains(DateTime.Today.ToShortDateString()));
            Assert.DoesNotContain(messages, m => m.Contains("Order saved successfully."));
            // a second dose change on another date is saved
            EnterDoseChange(55, DateTime.Today.AddDays(7));
            Assert.Contains(messages, m => m.Contains("Order saved successfully."));
        }

        [Fact]
        public void ADoseChangeOrderEditedFromOrderHistoryIsSavedWithItsNewDose()
        {
            Part041Patients.AddAndSelect(window, server, "Eda", "Edit", "C-1018");
            EnterDoseInformation(45);
            EnterDoseChange(50);
            Control screen = Open("mnuOrderHistory");
            int id = Convert.ToInt32(Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single()["id"]);
            messages.Clear();
            inDialog["PopupDialog"] = dialog =>
            {
                Control edit = Get<Control>(dialog, "popupDoc");
                Get<Control>(edit, "txtDC1NewDose1").Text = "55";
                // the save's message (or error) box answered while this dialog's turn of the closer runs
                messages.AddRange(Part041BillingWindow.Dialogs(() => Click(edit, "btnSave")));
            };
            Click(screen, "btnEditOrder");
            Assert.Contains(messages, m => m.Contains("Order saved successfully."));
            Assert.Equal(55, Task.Run(() => OrderServiceWrapper.GetOrder(id)).Result.oOrderDoseChangeDtlCollection.Single().dblDose1Amount);
        }

        [Fact]
        public void ASignedOrderIsRefusedDeletionOnOrderHistoryToAUserWhoIsNoAdministrator()
        {
            Part041Patients.AddAndSelect(window, server, "Sid", "Signed", "C-1017");
            EnterDoseInformation(45);
            EnterDoseChange(50);
            // the order signed, its signing status as the server keeps it (1, signed by one user)
            int id = Convert.ToInt32(Get<DataSet>(Open("mnuOrderHistory"), "dataSet").Tables[0].Rows.Cast<DataRow>().Single()["id"]);
            Order order = Task.Run(() => OrderServiceWrapper.GetOrder(id)).Result;
            // Setting iSignedStatus to 1 and saving the header marks the order signed on the
            // server without going through any signing screen.
            order.iSignedStatus = 1;
            Task.Run(() => OrderServiceWrapper.SaveOrderHdr(order)).Wait();

            Control screen = Open("mnuOrderHistory");
            messages.Clear();
            inDialog["Delete Order?"] = box => box.DialogResult = DialogResult.Yes;
            Click(screen, "btnDeleteOrder");
            // Every box is recorded before it is answered, so exactly one message means the
            // refusal was shown with no "Delete Order?" confirmation, and the queued Yes went
            // unused. The reopened history still lists the order.
            Assert.Equal(new[] { "Insufficent permissions: You do not have security to delete signed orders or orders with a status of processed." }, messages);
            Assert.Single(Get<DataSet>(Open("mnuOrderHistory"), "dataSet").Tables[0].Rows);
        }

        [Fact]
        public void AScheduleChangeToDailyIsSavedAndOneForAPastClosedDayIsRefusedEvenWhenContinued()
        {
            Part041Patients.AddAndSelect(window, server, "Sam", "Schedule", "C-1015");
            EnterDoseInformation(45);
            // yesterday the clinic was closed: continuing past the closed-day warning still meets the past-date check
            DateTime past = DateTime.Today.AddDays(-1);
            // The preference name is "ClinicOpen" plus the English day name, so a Monday gives
            // "ClinicOpenMonday". Setting it false for yesterday's weekday makes the closed-day
            // question appear, and it is answered Yes.
            window.Form.appObject.Preferences.SetBoolPreference("ClinicOpen" + past.DayOfWeek, false);
            inDialog["Clinic closed on processing date."] = box => box.DialogResult = DialogResult.Yes;
            EnterScheduleChange(past, "Closed");
            Assert.Contains(messages, m => m.StartsWith("Date cannot be in the past:"));
            // Daily leaves no day to tick and no frequency to give: saved
            EnterScheduleChange(DateTime.Today.AddDays(1), "Steady");
            Assert.Contains(messages, m => m.Contains("Order saved successfully."));
            // Only the Daily change is listed. The refused past-dated one left no order.
            Assert.Equal(new[] { "Steady" }, Get<DataSet>(Open("mnuOrderHistory"), "dataSet").Tables[0].Rows.Cast<DataRow>().Select(r => r["reason"]));
        }

        /// <summary>
        /// Builds a Daily Schedule/Phase Change order on Orders for the date and reason given, then
        /// saves it.
        /// </summary>
        private void EnterScheduleChange(DateTime date, string reason)
        {
            Control screen = Open("mnuOrders");
            Pick(screen, "cboOrder", "Schedule/Phase Change");
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            Pick(screen, "cboScheduleType", "Daily");
            SetDate(screen, "dtePhaseChangeProcessDate", date);
            Get<Control>(screen, "txtReason").Text = reason;
            Click(screen, "btnSave");
        }

        [Fact]
        public void ASpecialTakeOutOrderSavedUnapprovedIsApprovedOnOrderApprovalsAndListedAndPrintedOnPrintOrders()
        {
            // A Special Take-Outs order for today, 2 take-outs with 1 special, is saved. It is
            // then approved, listed and printed.
            int patient = Part041Patients.AddAndSelect(window, server, "Ada", "Approve", "C-1010");
            EnterDoseInformation(45);
            Control screen = Open("mnuOrders");
            Pick(screen, "cboOrder", "Special Take-Outs");
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            SetDate(screen, "dteProcessDate", DateTime.Today);
            Get<Control>(screen, "txtTotalTakeouts").Text = "2";
            Get<Control>(screen, "txtSpecialTakeouts").Text = "1";
            Get<Control>(screen, "txtReason").Text = "Holiday";
            Click(screen, "btnSave");
            Assert.Contains(messages, m => m.Contains("Order saved successfully."));

            // Order Approvals (a dialog): the order, unapproved as the PreApproveOrders preference leaves it, is approved
            DataRow listed = null;
            object[] view = null;
            // Order Approvals is a modal dialog, so this action runs inside it and the assertions
            // read values it stored in `listed` and `view`.
            inDialog["OrderApprovalMessage"] = dialog =>
            {
                // the menu opens its approval view, not the EHR order's: Approve, the Type filter open
                view = new object[] { Get<ToolStripButton>(dialog, "tsbtn2").Text, Get<ToolStripComboBox>(dialog, "cboOrder").Enabled };
                // Process On/Before a later day lists the order processed today
                Get<NToolStripDateTime>(dialog, "tsDate").MonthCalendarControl.BindableValue = DateTime.Today.AddDays(1);
                // Moving the Process On/Before date to tomorrow reloads the bound order set. The
                // patient's order is then looked up there by patient ID.
                DataTable orders = Get<DataSet>(dialog, "dsAllOrders").Tables[0];
                listed = orders.Rows.Cast<DataRow>().SingleOrDefault(r => Convert.ToInt32(r["patient_id"]) == patient);
                // If the order is not listed, `listed` stays null and the assertion after the
                // dialog reports the failure.
                if (listed == null)
                    return;
                Assert.False(Convert.ToBoolean(listed["approved"]));
                // The currency manager's position moves the bound current row to the patient's
                // order, so the Approve button acts on that order.
                Get<CurrencyManager>(dialog, "cm").Position = orders.Rows.IndexOf(listed);
                Get<ToolStripButton>(dialog, "tsbtn2").PerformClick();
            };
            CloseScreens();
            // window.Open is called directly instead of through Open. The approval dialog is
            // modal, so the call returns only after the closer has run the action and closed it.
            window.Open(window.MenuLeaves().Single(l => l.AccessibleName == "mnuOrderMesgApproval"));
            Assert.NotNull(listed);
            Assert.Equal(new object[] { "&Approve", true }, view);
            // the columns the approval grid titles by position: patient ID, type, status, reason, full name
            Assert.Equal(new object[] { "C-1010", "Specials", "Pending", "Holiday", "Approve, Ada" }, new[] { 2, 4, 6, 9, 12 }.Select(i => listed[i]));

            Order order = Task.Run(() => OrderServiceWrapper.GetOrder(Convert.ToInt32(listed["id"]))).Result;
            Assert.True(order.bApproved);
            // a second order of the patient's
            EnterDoseChange(50);

            screen = Open("mnuPrintOrders");
            Click(screen, "btnSearch");
            DataRow row = Get<DataSet>(screen, "_dsOrders").Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["patient_id"]) == patient && (string)r["reason"] == "Holiday");
            Assert.Equal("C-1010", row["display_id"]);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(row["process_date"]));

            // Print Order prints the order's form on the PDF printer (README "Start"), Print All Orders each order listed
            var grid = Get<Xceed.Grid.GridControl>(screen, "grdOrders");
            grid.CurrentRow = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == Convert.ToInt32(row["id"]));
            // Printer output is snapshotted just before each click, so Inked judges only what that
            // click added: one true for Print Order, and one per listed grid row for Print All
            // Orders.
            string[] before = Part041Printer.Printed();
            Get<ToolStripButton>(screen, "btnPrintOrder").PerformClick();
            Assert.Equal(new[] { true }, Part041Printer.Inked(before));
            Assert.Equal(2, grid.DataRows.Cast<Xceed.Grid.DataRow>().Count(r => Convert.ToInt32(r.Cells["patient_id"].Value) == patient));
            before = Part041Printer.Printed();
            Get<ToolStripButton>(screen, "btnPrintOrders").PerformClick();
            Assert.Equal(Enumerable.Repeat(true, grid.DataRows.Count), Part041Printer.Inked(before, grid.DataRows.Count));
        }

        /// <summary>
        /// Builds a two-series Titrate Up template and saves it. A patient whose dose is its
        /// starting dose is then offered it, and it produces a dated schedule.
        /// </summary>
        [Fact]
        public void ATitrateDetoxTemplateSavedIsListedAndOfferedForAPatientAtItsStartingDoseAndMakesItsSchedule()
        {
            Part041Patients.AddAndSelect(window, server, "Tia", "Taper", "C-1011");
            Control screen = Open("mnuTitrateDetoxTemplates");
            inDialog["TitrateDetoxTemplateCreation"] = dialog =>
            {
                Get<Control>(dialog, "txtTemplateName").Text = "Step up";
                Pick(dialog, "cboDoseType", "Liquid");
                Get<Button>(dialog, "btnOK").PerformClick();
            };
            Click(screen, "btnAddEditTemplate");
            Pick(screen, "cboTitrateUpDownType", "Titrate Up");
            Get<RadioButton>(screen, "radFixedAmount").Checked = true;
            Get<Control>(screen, "txtStartingDose1").Text = "60";
            // two series: 60 up by 5 every 3 days to 70 (a new series generated), then by 2 every 2 days to 74 (finished)
            foreach (var (by, stop, every, option) in new[] { ("5", "70", "3", "optOption1"), ("2", "74", "2", "optOption3") })
            {
                Get<Control>(screen, "txtFChangeBy1").Text = by;
                Get<Control>(screen, "txtStop1").Text = stop;
                Get<Control>(screen, "txtApplyChanges").Text = every;
                // Each Generate asks in SelectOption what to do next. The first series answers
                // optOption1 and the second optOption3, each queued just before its own click.
                inDialog["SelectOption"] = dialog =>
                {
                    Get<RadioButton>(dialog, option).Checked = true;
                    Get<Button>(dialog, "btnOK").PerformClick();
                };
                Click(screen, "btnGenerate");
            }
            Click(screen, "btnSaveSchedule");
            Assert.Contains(messages, m => m.StartsWith("Template Saved:"));

            screen = Open("mnuTitrateDetoxTemplates");
            ComboBox templates = Get<ComboBox>(screen, "cboTitrateDetoxTemplate");
            Assert.Contains("Step up", Enumerable.Range(0, templates.Items.Count).Select(i => templates.GetItemText(templates.Items[i])));

            // a patient whose dose is the template's starting dose is offered it on Titrate/Detox Order
            EnterDoseInformation(60);
            screen = Open("mnuTitrateDetox");
            templates = Get<ComboBox>(screen, "cboTitrateDetoxTemplate");
            Assert.Equal("Step up", templates.GetItemText(templates.Items.Cast<object>().Single()));
            // chosen, from the start date asked: the template's changes from that day
            inDialog["BaseDateSelectionForm"] = dialog =>
            {
                SetDate(dialog, "dteCalendar", DateTime.Today.AddDays(2));
                Get<Button>(dialog, "btnOK").PerformClick();
            };
            templates.SelectedIndex = 0;
            // Starting two days from today: 60 + 5 gives 65 on day 2, 70 three days later on day
            // 5, then 72 on day 7 and 74 on day 9 at +2 every two days. The first change falls on
            // the start date itself.
            Assert.Equal(new[] { (2, "65"), (5, "70"), (7, "72"), (9, "74") }.Select(c => Tuple.Create(DateTime.Today.AddDays(c.Item1), c.Item2)), Schedule(screen));
        }

        [Fact]
        public void ATitrateDetoxScheduleGeneratedAndSavedIsListedOnReopeningAndInOrderHistoryAndAFixedOneReadsItsSteps()
        {
            Part041Patients.AddAndSelect(window, server, "Tom", "Titrate", "C-1014", modalityID: 1);
            EnterDoseInformation(80);
            // a dose change order of the patient is no titrate schedule
            EnterDoseChange(85);
            Control screen = Open("mnuTitrateDetox");
            // The starting dose is filled in from the dose saved on Dosing Information, 80.
            Assert.Equal("80", Get<Control>(screen, "txtStartingDose1").Text);
            Assert.True(Get<Control>(screen, "cboTitrateUpDownType").Enabled);
            Pick(screen, "cboTitrateUpDownType", "Administrative Detox");
            Get<RadioButton>(screen, "radFixedSchedule").Checked = true;
            Get<RadioButton>(screen, "radFixedAmount").Checked = true;
            Get<Control>(screen, "txtFChangeBy1").Text = "5";
            Get<Control>(screen, "txtStop1").Text = "70";
            Get<Control>(screen, "txtApplyChanges").Text = "3";
            SetDate(screen, "dteFixedScheduleStart", DateTime.Today.AddDays(1));

            // no starting dose: refused with the screen's message
            Get<Control>(screen, "txtStartingDose1").Text = "";
            // With the starting dose cleared, Generate is refused and the schedule grid stays
            // empty.
            Click(screen, "btnGenerate");
            Assert.Contains(messages, m => m.Contains("You must have at least one Starting Dose Number"));
            Assert.Empty(Get<Xceed.Grid.GridControl>(screen, "grdTDSchedule").DataRows);

            // 80 down by 5 every 3 days to 70: two changes; then a custom change added on a later day
            Get<Control>(screen, "txtStartingDose1").Text = "80";
            inDialog["SelectOption"] = dialog =>
            {
                Get<RadioButton>(dialog, "optOption2").Checked = true;  // add custom event(s)
                Get<Button>(dialog, "btnOK").PerformClick();
            };
            Click(screen, "btnGenerate");
            Get<Control>(screen, "txtCDoseBy1").Text = "65";
            SetDate(screen, "dteChangeDoseBy", DateTime.Today.AddDays(7));
            Click(screen, "btnAdd");
            // Starting tomorrow, 80 − 5 gives 75 on day 1 and 70 three days later on day 4, where
            // the stop of 70 is reached. The custom change to 65 on day 7 comes from optOption2
            // and Add.
            var expected = new[] { Tuple.Create(DateTime.Today.AddDays(1), "75"), Tuple.Create(DateTime.Today.AddDays(4), "70"), Tuple.Create(DateTime.Today.AddDays(7), "65") };
            Assert.Equal(expected, Schedule(screen));

            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            Get<Control>(screen, "txtReason").Text = "Taper";
            Click(screen, "btnSaveSchedule");

            screen = Open("mnuTitrateDetox");
            Assert.Equal(expected, Schedule(screen));
            Assert.Equal("Taper", Get<Control>(screen, "txtReason").Text);

            screen = Open("mnuOrderHistory");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToString(r["reason"]) == "Taper");
            // The order is listed under the date of its first change, tomorrow.
            Assert.Equal(DateTime.Today.AddDays(1), Convert.ToDateTime(row["process_date"]));

            // Delete All removes the schedule, and only it: the dose change order stays in Order History
            screen = Open("mnuTitrateDetox");
            Click(screen, "btnDeleteAll");
            Assert.Contains(messages, m => m.Contains("The Titrate/Detox Schedule has been deleted."));
            Assert.Empty(Schedule(Open("mnuTitrateDetox")));
            // Only the earlier dose change's reason, "Cravings", is left, so Delete All removed
            // nothing but the schedule.
            Assert.Equal(new[] { "Cravings" }, Get<DataSet>(Open("mnuOrderHistory"), "dataSet").Tables[0].Rows.Cast<DataRow>().Select(r => r["reason"]));

            // a fixed detox saved in its place (80 down by 3 every 4 days to 77 from today, amounts), closed and opened again: its steps as
            // saved, in boxes no caption reaches into (Mono drew the captions over them)
            screen = Open("mnuTitrateDetox");
            Pick(screen, "cboTitrateUpDownType", "Financial Detox");
            Get<RadioButton>(screen, "radFixedAmount").Checked = true;
            foreach (var (box, text) in new[] { ("txtStartingDose1", "80"), ("txtFChangeBy1", "3"), ("txtStop1", "77"), ("txtApplyChanges", "4"), ("txtReason", "Step down") })
                Get<Control>(screen, box).Text = text;
            SetDate(screen, "dteFixedScheduleStart", DateTime.Today);
            Click(screen, "btnGenerate");
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            Click(screen, "btnSaveSchedule");
            Click(screen, "btnClose");
            screen = Open("mnuTitrateDetox");
            var steps = new[] { "txtFChangeBy1", "txtStop1", "txtApplyChanges" }.Select(box => Get<Control>(screen, box)).ToList();
            Assert.Equal(new[] { "3", "77", "4" }, steps.Select(box => box.Text));
            // Each step box is compared with every other control in its parent, and none may
            // overlap it.
            Assert.All(steps, box => Assert.DoesNotContain(box.Parent.Controls.Cast<Control>(), c => c != box && c.Bounds.IntersectsWith(box.Bounds)));
            Assert.True(Get<RadioButton>(screen, "radFixedAmount").Checked);

            // its only change, today's, processed as Dose Patient opens on the patient: opened again, the schedule shows its row,
            // its date and reason
            Open("mnuDosePatient");
            screen = Open("mnuTitrateDetox");
            // 80 − 3 reaches the stop of 77 in one step, on the start date, today, so the schedule
            // has a single row.
            Assert.Equal(new[] { Tuple.Create(DateTime.Today, "77") }, Schedule(screen));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Get<NJanusCalendar>(screen, "dteFixedScheduleStart").BindableValue).Date);
            Assert.Equal("Step down", Get<Control>(screen, "txtReason").Text);
        }

        [Fact]
        public void ATitrateScheduleAboveThePatientsMaxDoseIsRefusedWhenItsPastStartDateIsAccepted()
        {
            Part041Patients.AddAndSelect(window, server, "Mae", "Titrate", "F-1001", modalityID: 1);
            // Dose 80 with a maximum of 85, so a Titrate Up to 95 passes the maximum.
            EnterDoseInformation(80, maxDose: 85);
            Control screen = Open("mnuTitrateDetox");
            Pick(screen, "cboTitrateUpDownType", "Titrate Up");
            Get<RadioButton>(screen, "radFixedSchedule").Checked = true;
            Get<RadioButton>(screen, "radFixedAmount").Checked = true;
            foreach (var (box, text) in new[] { ("txtFChangeBy1", "5"), ("txtStop1", "95"), ("txtApplyChanges", "3") })
                Get<Control>(screen, box).Text = text;
            SetDate(screen, "dteFixedScheduleStart", DateTime.Today.AddDays(-1));
            // every warning answered Yes, the past start date's among them
            Action<Form> yes = null;
            // The answer queues itself again before answering, because the closer removes each
            // answer as it uses it. Every Warning box in turn is therefore answered Yes. It is
            // declared null first so the lambda can refer to itself.
            yes = box => { inDialog["Warning"] = yes; box.DialogResult = DialogResult.Yes; };
            inDialog["Warning"] = yes;
            Click(screen, "btnGenerate");
            // Even with the past start date accepted, Generate is refused for the maximum dose and
            // the grid stays empty.
            Assert.Contains(messages, m => m.Contains("maximum dose above what is allowed"));
            Assert.Empty(Schedule(screen));
        }

        /// <summary>The change dates and first doses Titrate/Detox's schedule grid lists.</summary>
        private static Tuple<DateTime, string>[] Schedule(Control screen)
        {
            // Cells 1 and 2 are read by position. Dates are cut to their day so the times stored
            // with them do not affect comparisons.
            return Get<Xceed.Grid.GridControl>(screen, "grdTDSchedule").DataRows.Cast<Xceed.Grid.DataRow>()
                .Select(r => Tuple.Create(Convert.ToDateTime(r.Cells[1].Value).Date, Convert.ToString(r.Cells[2].Value))).ToArray();
        }

        [Fact]
        public void AnEmergencyDoseSavedIsListedAndASecondForTheSameDayIsOnlySavedInItsPlace()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Emil", "Emergency", "C-1012");
            EnterDoseInformation(45);
            Control screen = Open("mnuEmergencyDosingRecord");
            // The screen shows a "WARNING!" box when it opens, which the closer records and
            // closes.
            Assert.Contains(messages, m => m.StartsWith("WARNING!:"));
            EnterEmergencyDose(screen, 45);

            // The records for the dosed date are read from a private field of the screen.
            var records = Get<IEnumerable>(screen, "AllRecordsForDosedDate").Cast<Tortara.Framework.WebAPI.Pharmacy.Shared.EmergencyDosing.EmergencyDosingRecord>();
            var record = records.Single();
            Assert.Equal(patient, record.PatientID);
            Assert.Equal(45, record.DoseAmount);
            Assert.Equal(DateTime.Today, record.TakeOnDate.Date);

            // the same patient and day again: the screen asks to replace the dose (the question closed unanswered keeps it)
            EnterEmergencyDose(screen, 50);
            Assert.Contains(messages, m => m.StartsWith("Replace Dose(s)?:"));
            records = Get<IEnumerable>(screen, "AllRecordsForDosedDate").Cast<Tortara.Framework.WebAPI.Pharmacy.Shared.EmergencyDosing.EmergencyDosingRecord>();
            Assert.Equal(45, records.Single().DoseAmount);
            // another Dosed On date lists none of the day's
            SetDate(screen, "dteDoseDate", DateTime.Today.AddDays(-1));
            Assert.Empty(Get<IEnumerable>(screen, "AllRecordsForDosedDate"));
        }

        [Fact]
        public void AnEmergencyDoseWithATakeoutDayAndAPaymentPostsThePaymentOnce()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Tilda", "Takeout", "C-1016");
            EnterDoseInformation(45);
            Control screen = Open("mnuEmergencyDosingRecord");
            EnterEmergencyDose(screen, 45, "C-1016", "Takeout, Tilda", takeoutDays: 1, payment: "12.00");

            // a dose for today and the takeout for tomorrow, the payment posted once for the patient
            var records = Get<IEnumerable>(screen, "AllRecordsForDosedDate").Cast<Tortara.Framework.WebAPI.Pharmacy.Shared.EmergencyDosing.EmergencyDosingRecord>();
            // One take-out day gives two records for the patient, today's dose and tomorrow's
            // take-out.
            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(1) }, records.Where(r => r.PatientID == patient).Select(r => r.TakeOnDate.Date).OrderBy(d => d));
            DataTable journal = Get<DataSet>(Open("mnuBalanceJournal"), "dataSet").Tables[0];
            // A single journal amount of −12 for the patient shows that the payment of 12.00 was
            // posted once, not once per record.
            Assert.Equal(new[] { -12m }, journal.Rows.Cast<DataRow>().Where(r => (int)r["patient_id"] == patient).Select(r => (decimal)r["amount"]));
        }

        /// <summary>An emergency dose for today on Emergency Dosing Record, as a user enters it (with takeout days and a payment, if given).</summary>
        private void EnterEmergencyDose(Control screen, int dose, string patient = "C-1012", string name = "Emergency, Emil", int takeoutDays = 0, string payment = null)
        {
            Get<Control>(screen, "txtPatientID").Text = patient;
            // Setting Text does not raise Leave, so the private Leave handler is invoked directly.
            // It looks the patient up, and the name label is asserted to be filled before the rest
            // is entered.
            screen.GetType().GetMethod("txtPatientID_Leave", Any).Invoke(screen, new object[] { null, EventArgs.Empty });
            Assert.Equal(name, Get<Control>(screen, "lblPatientNameVal").Text);
            SetDate(screen, "dteDoseDate", DateTime.Today);
            SetDate(screen, "dteTakeOn", DateTime.Today);
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDoseType", "Liquid");
            // The first unit type and the first dosed-by entry, whatever they are.
            Get<ComboBox>(screen, "cboInvUnitTypeWindow").SelectedIndex = 0;
            Get<ComboBox>(screen, "cboDosedBy").SelectedIndex = 0;
            Get<Control>(screen, "txtDose1").Text = dose.ToString();
            Get<NumericUpDown>(screen, "nudTODays").Value = takeoutDays;
            if (payment != null)
                Get<Control>(screen, "txtPaymentAmount").Text = payment;
            Click(screen, "btnSave");
        }

        /// <summary>A dose change order for today (or the date given) on Orders, as a user enters it; the screen.</summary>
        private Control EnterDoseChange(int dose, DateTime? date = null)
        {
            // Fills a Dose Change on Orders and saves it. The screen is returned so callers can
            // check its boxes after the save.
            Control screen = Open("mnuOrders");
            Pick(screen, "cboOrder", "Dose Change");
            Pick(screen, "cboDoctor", "Dr. Ada Seed");
            SetDate(screen, "dteDC1ProcessDate", date ?? DateTime.Today);
            Get<Control>(screen, "txtDC1NewDose1").Text = dose.ToString();
            Get<Control>(screen, "txtReason").Text = "Cravings";
            Click(screen, "btnSave");
            return screen;
        }

        [Fact]
        public void ABloodAlcoholTestAddedIsListedAndOneWithoutResultIsRefused()
        {
            Part041Patients.AddAndSelect(window, server, "Bea", "Breath", "C-1005");
            Control screen = Open("mnuBloodAlcoholHistory");
            Click(screen, "btnAdd");
            SetDate(screen, "dteTestDate", DateTime.Today);
            // The test type is chosen by its value rather than its text. The result box is emptied
            // so that the first save lacks the required result.
            Get<ComboBox>(screen, "cboTestType").SelectedValue = 2;
            Get<Control>(screen, "nTxtResult").Text = "";

            Click(screen, "btnSave");
            // Saving without a result is refused with "Required Fields"; the second save, with a
            // result and a comment, is kept.
            Assert.Contains(messages, m => m.StartsWith("Required Fields:"));

            Get<Control>(screen, "nTxtResult").Text = "0.020";
            Get<Control>(screen, "txtComment").Text = "Morning test";
            Click(screen, "btnSave");

            screen = Open("mnuBloodAlcoholHistory");
            var result = Get<IEnumerable>(screen, "_results").Cast<Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult>().Single();
            Assert.Equal(0.020m, result.ResultValue);
            Assert.Equal("Breathalyzer", result.TestTypeIDDesc);
            Assert.Equal("Morning test", result.Comment);
        }

        [Fact]
        public void AnOtherMedicationSavedIsReadForItsPatient()
        {
            // A round trip through the service wrappers alone, with no screen: the units saved for
            // the patient ID are read back.
            Task.Run(() => OtherMedicationInfoServiceWrapper.SaveOtherMedicationInfo(
                new Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.OtherMedicationInfo { patient_id = 90001, units = 2 })).Wait();
            Assert.Equal(2, Task.Run(() => OtherMedicationInfoServiceWrapper.GetOtherMedicationInfo(90001)).Result.units);
        }

        [Fact]
        public void ABloodAlcoholTestEditedKeepsItsTestDate()
        {
            Part041Patients.AddAndSelect(window, server, "Ted", "Tested", "C-1093");
            Control screen = Open("mnuBloodAlcoholHistory");
            Click(screen, "btnAdd");
            SetDate(screen, "dteTestDate", DateTime.Today.AddDays(-3));
            Get<ComboBox>(screen, "cboTestType").SelectedValue = 2;
            Get<Control>(screen, "nTxtResult").Text = "0.010";
            Click(screen, "btnSave");

            // reopened, the test is edited and only its comment changed
            screen = Open("mnuBloodAlcoholHistory");
            // Edit opens the single saved test. Only its comment is changed before saving.
            Click(screen, "btnEdit");
            Get<Control>(screen, "txtComment").Text = "Rechecked";
            Click(screen, "btnSave");

            screen = Open("mnuBloodAlcoholHistory");
            var result = Get<IEnumerable>(screen, "_results").Cast<Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult>().Single();
            Assert.Equal("Rechecked", result.Comment);
            // The test date saved three days ago is still three days ago after the edit.
            Assert.Equal(DateTime.Today.AddDays(-3), result.TestDate.Date);
        }

        [Fact]
        public void APatientCheckedInIsListedInTheDosingQueueOpenedFromItOnDosePatientAndDosedWithAnOtherMedicationListedInItsHistory()
        {
            // Check-In and Dose Patient take a patient with a modality, as Patient Profile saves it
            int patient = Part041Patients.AddAndSelect(window, server, "Quinn", "Queue", "C-1006", modalityID: 1);
            // the clinic tracks other medications (its TrackOtherMeds preference), the patient's among them
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "TrackOtherMeds").PreferenceValue = "True";
            EnterDoseInformation(45, trackOtherMeds: true);
            AddOtherMedication();
            Control screen = Open("mnuCheckInScreen");
            Get<ToolStripButton>(screen, "tsbtnCheckIn").PerformClick();
            // Check-In queues the selected patient. The pump gives the queue time to take the
            // entry before the Dosing Queue screen reads it.
            Pump(300);

            screen = Open("mnuDosingQueue");
            var entry = Get<IEnumerable>(screen, "currentQueueList").Cast<Tortara.Framework.WebAPI.Shared.Queuing.DosingQueueEntry>().Single();
            Assert.Equal(patient, entry.PatientID);
            Assert.Equal("C-1006", entry.DisplayID);

            // a user without Dose Patient access: Enter on the patient's row, as on a double click, opens nothing and leaves the patient waiting
            var rights = window.Form.appObject.SecurityAccessCollection;
            var dosePatient = rights[1, 1027, rights.UserID, rights.Level];
            var access = dosePatient.Access;
            dosePatient.Access = Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.Permission.enuFalse;
            // Access to the permission entry looked up with these keys is turned off for a moment.
            // Enter is then sent to the grid through its protected OnKeyPress.
            typeof(Control).GetMethod("OnKeyPress", Any).Invoke(Get<Xceed.Grid.GridControl>(screen, "grdDosingQueue"), new object[] { new KeyPressEventArgs('\r') });
            Pump(300);
            Assert.Empty(window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Select(d => d.Child).OfType<DosePatientRx>());
            // The server still reports the queue entry's original status, so the refused Enter did
            // not move the patient on. Access is restored afterwards.
            Assert.Equal(entry.QueueStatusID, Task.Run(() => DosingQueueServiceWrapper.GetPatientFromQueue(server.Url, entry.ID)).Result.QueueStatusID);
            dosePatient.Access = access;

            // The screen's private loader is invoked directly. It selects the patient and opens
            // Dose Patient as a docked document.
            screen.GetType().GetMethod("loadPatientFromQueue", Any).Invoke(screen, null);
            Pump(500);
            Assert.Equal(patient, window.Form.CurrentPatientID);
            screen = window.Form.dwManager.Documents.Cast<ActiproSoftware.DockableWindow.DWDocumentWindow>().Select(d => d.Child).OfType<DosePatientRx>().Single();

            // dosed with its other medication, listed to dispense and ticked: Other Medication History lists it
            int listed = 0;
            inDialog["DispenseOtherMeds"] = dialog =>
            {
                var rows = Get<Xceed.Grid.GridControl>(dialog, "grdOtherMedications").DataRows.Cast<Xceed.Grid.DataRow>().ToList();
                listed = rows.Count;
                rows.ForEach(r => r.Cells["dispense"].Value = true);
                // When nothing is listed, Skip is pressed so the dialog still closes through its
                // own button, and `listed` stays 0 for the assertion.
                Get<Button>(dialog, listed > 0 ? "btnDispense" : "btnSkip").PerformClick();
            };
            Click(screen, "btnDose");
            Assert.Equal(1, listed);
            DataRow given = Get<DataSet>(Open("mnuOtherMedicationHistory"), "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(DateTime.Today, Convert.ToDateTime(given["dosed_date"]).Date);
            Assert.Equal(new[] { "Clonidine", "Tablet", "2" }, new[] { "drug_type_desc", "dose_type_desc", "units" }.Select(c => Convert.ToString(given[c])));

            // a patient dosed every 4 days, at a clinic giving up to 6 take-outs: Dose Patient reads 3 and the return date 4 days on
            Part041Patients.AddAndSelect(window, server, "Tara", "Takeout", "C-1092", modalityID: 1);
            // With doses every 4 days, the days between doses are 3, within the limit of 6, so
            // three take-outs are offered and the return date is four days on.
            window.Form.appObject.Preferences.Single(p => p.PreferenceName == "MaximumTakeoutsAllowed").PreferenceValue = "6";
            EnterDoseInformation(45, everyDays: 4);
            // Three 45 mg units are made first, so Dose Patient has a unit to give for each
            // take-out.
            AddUnits("45", 3);
            screen = Open("mnuDosePatient");
            Assert.Equal(3, Get<NumericUpDown>(screen, "nudTODays").Value);
            Assert.Equal(DateTime.Today.AddDays(4), Get<NJanusCalendar>(screen, "dteReturnDate").BindableValue);

            // its take-outs are given as the units made, each picked on Inventory Select Units: Unit Totals lists them no more, and
            // Dosing History lists each take-out on its day beside the dose of today
            var offered = new List<string>();
            inDialog["InventorySelectUnit"] = dialog =>
            {
                var available = Get<Xceed.Grid.GridControl>(dialog, "grdAvailableUnits");
                offered.AddRange(available.DataRows.Cast<Xceed.Grid.DataRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
                // The first available unit is selected repeatedly until the Select button disables
                // or none are left, then Next is pressed. The units offered are recorded before
                // any is picked.
                while (Get<Button>(dialog, "btnSelect").Enabled && available.DataRows.Count > 0)
                {
                    available.CurrentRow = available.DataRows[0];
                    Get<Button>(dialog, "btnSelect").PerformClick();
                }
                Get<Button>(dialog, "btnNext").PerformClick();
            };
            Click(screen, "btnDose");
            Assert.Equal(new[] { "45", "45", "45" }, offered);
            screen = Open("mnuUnitInventoryTotals");
            // the unit type first: the screen lists again when the drug or dose type changes
            Pick(screen, "cboUnitInventoryType", "Unit");
            Pick(screen, "cboDoseType", "Film");
            Pick(screen, "cboDoseType", "Liquid");
            Assert.Empty(Get<Xceed.Grid.GridControl>(screen, "grdMaster").DataRows);
            var doses = Get<DataSet>(Open("mnuDosingHistory"), "dataSet").Tables[0].Rows.Cast<DataRow>();
            // Four rows: today's dose, not a take-out, then take-outs on days 1 to 3.
            Assert.Equal(Enumerable.Range(0, 4).Select(d => (DateTime.Today.AddDays(d), d > 0)), doses.Select(r => (Convert.ToDateTime(r["take_on_date"]).Date, (bool)r["is_takeout"])));

            // Med Count reads the last dose: its take-outs the bottles the patient should have, New fills its amount and date, and
            // full and empty bottles counted to that total tick In Compliance
            screen = Open("mnuMedCount");
            Assert.Equal("3", Get<Control>(screen, "lblTotalBottlesPatientShouldHaveVal").Text);
            Get<Button>(screen, "btnNew").PerformClick();
            Pump(300);
            Assert.Equal(("45", DateTime.Today.ToShortDateString()), (Get<Control>(screen, "txtDoseAmount").Text, Get<Control>(screen, "lblLastDoseDate").Text));
            // Typed rather than set, so the screen's key handlers run and recompute compliance.
            Part045ControlsTests.Type(Get<TextBox>(screen, "txtNoofFullDoses"), "1");
            Part045ControlsTests.Type(Get<TextBox>(screen, "txtNoofEmptyDoses"), "2");
            // One full and two empty bottles add up to the 3 the patient should have, so In
            // Compliance is ticked.
            Assert.True(Get<CheckBox>(screen, "chkPatientCompliance").Checked);
            SetDate(screen, "dteCountDate", DateTime.Today);
            Click(screen, "btnSave");
            Assert.Single(Get<DataSet>(Open("mnuMedCount"), "dataSet").Tables[0].Rows);
            // the count is the patient's own: the first patient's Med Count lists none
            window.Form.SetPatient(patient);
            Assert.Empty(Get<DataSet>(Open("mnuMedCount"), "dataSet").Tables[0].Rows);
        }

        [Fact]
        public void AnOtherMedicationAddedIsShownAgainOnOtherMedicationInformation()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Olga", "Other", "C-1008");
            AddOtherMedication();

            Control screen = Open("mnuOtherMedicationInformation");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(patient, Convert.ToInt32(row["patient_id"]));
            Assert.Equal("Clonidine", row["drug_type_description"]);
            // Units come back as a decimal 2, stored from the "$2.00" the currency box showed.
            Assert.Equal(2m, row["units"]);
            Assert.Equal("With food", row["directions"]);
        }

        /// <summary>Clonidine, 2 tablets every 12 days with food, added for the patient on Other Medication Information.</summary>
        private void AddOtherMedication()
        {
            Control screen = Open("mnuOtherMedicationInformation");
            Click(screen, "btnNew");
            Pick(screen, "cboDrugType", "Clonidine");
            Pick(screen, "cboDoseType", "Tablet");
            // Units typed and left by Tab, as a user does: the currency box reads "$2.00"
            var units = Get<TextBox>(screen, "txtUnits");
            units.Focus();
            Part045ControlsTests.Type(units, "2");
            // A WM_KEYDOWN for Tab is passed through PreProcessMessage so the box handles leaving
            // as it would for a real Tab key.
            var tab = Message.Create(units.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
            units.PreProcessMessage(ref tab);
            Get<Control>(screen, "txtFrequency").Text = "12";
            Get<Control>(screen, "txtDirections").Text = "With food";
            Click(screen, "btnSave");
        }

        [Fact]
        public void AGuestDoseScheduleSavedIsListedAgainForThePatient()
        {
            int patient = Part041Patients.AddAndSelect(window, server, "Gus", "Guest", "C-1009");
            Control screen = Open("mnuGuestDoseSchedule");
            Click(screen, "btnNew");
            SetDate(screen, "dteGuestDoseStart", DateTime.Today);
            SetDate(screen, "dteGuestDoseEnd", DateTime.Today.AddDays(7));
            Pick(screen, "cboClinic", "Guest Clinic");
            Click(screen, "btnSave");

            screen = Open("mnuGuestDoseSchedule");
            DataRow row = Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(patient, Convert.ToInt32(row["patient_id"]));
            // The clinic ID expected for the "Guest Clinic" entry picked in the combo box.
            Assert.Equal(2, Convert.ToInt32(row["clinic_id"]));
            Assert.Equal(DateTime.Today.AddDays(7), Convert.ToDateTime(row["guest_dose_end"]).Date);

            // Edit reads the saved schedule's signing status and opens it for editing: a new end date is kept
            Click(screen, "btnEdit");
            SetDate(screen, "dteGuestDoseEnd", DateTime.Today.AddDays(9));
            Click(screen, "btnSave");
            row = Get<DataSet>(Open("mnuGuestDoseSchedule"), "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(DateTime.Today.AddDays(9), Convert.ToDateTime(row["guest_dose_end"]).Date);
        }

        [Fact]
        public void ASecondGuestDoseScheduleAddedWithNewIsSavedBesideTheFirst()
        {
            Part041Patients.AddAndSelect(window, server, "Gia", "Guest", "C-1013");
            Control screen = Open("mnuGuestDoseSchedule");
            // The two schedules cover days 12 to 15 and 30 to 33. They do not overlap, so both are
            // saved beside each other.
            foreach (int start in new[] { 12, 30 })
            {
                Click(screen, "btnNew");
                SetDate(screen, "dteGuestDoseStart", DateTime.Today.AddDays(start));
                SetDate(screen, "dteGuestDoseEnd", DateTime.Today.AddDays(start + 3));
                Pick(screen, "cboClinic", "Guest Clinic");
                Click(screen, "btnSave");
            }

            screen = Open("mnuGuestDoseSchedule");
            Assert.Equal(new[] { DateTime.Today.AddDays(12), DateTime.Today.AddDays(30) },
                Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToDateTime(r["guest_dose_start"]).Date).OrderBy(d => d));
        }

        [Fact]
        public void AGuestDoseScheduleRefusedForOverlappingAnotherLeavesTheStopDoseFlagOfTheSavedOne()
        {
            // The preference makes saving a guest schedule create a stop dose flag.
            int patient = Part041Patients.AddAndSelect(window, server, "Gwen", "Guest", "C-1301");
            window.Form.appObject.Preferences.SetBoolPreference("GenerateStopDoseFlagWithGuestDosingSchedule", true);
            Control screen = Open("mnuGuestDoseSchedule");
            // Both schedules start today, so the second, ending on day 9, overlaps the first,
            // ending on day 7. Each save is followed by a one-second pump.
            foreach (int end in new[] { 7, 9 })
            {
                Click(screen, "btnNew");
                SetDate(screen, "dteGuestDoseStart", DateTime.Today);
                SetDate(screen, "dteGuestDoseEnd", DateTime.Today.AddDays(end));
                Pick(screen, "cboClinic", "Guest Clinic");
                Click(screen, "btnSave");
                Pump(1000);
            }

            Assert.Contains(messages, m => m.StartsWith("Schedule Overlap:"));
            var flags = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags.FlagsServiceWrapper.GetFlags(patient, false)).Result;
            // Exactly one flag remains, and its notes hold the first schedule's end date, so the
            // refused save neither replaced nor added a flag.
            Assert.Contains(DateTime.Today.AddDays(7).ToShortDateString(), Assert.Single(flags).Notes);
        }

        /// <summary>Dosing Information as a user fills it for a new patient: liquid (Methadone unless given), daily on the days given (every day unless given) or every few days given, intake 40, the doctor given,
        /// other medications tracked or not.</summary>
        private void EnterDoseInformation(int dose, string doctor = "Dr. Ada Seed", string days = "SMTWRFA", string drug = "Methadone", bool trackOtherMeds = false, int everyDays = 0, int maxDose = 0)
        {
            Control screen = Open("mnuDosingInformation");
            Pick(screen, "cboDrugType", drug);
            Pick(screen, "cboDosageType", "Liquid");
            Pick(screen, "cboPhaseType", "Phase 1");
            Pick(screen, "cboScheduleType", everyDays > 0 ? "Every XX Days" : "Daily");
            // Each of the seven day boxes is ticked only if its letter appears in `days`, so the
            // default ticks every box.
            foreach (char day in "SMTWRFA")
                Get<CheckBox>(screen, "chkDays" + day).Checked = days.Contains(day);
            if (everyDays > 0)
                Get<Control>(screen, "txtXXDays").Text = everyDays.ToString();
            SetDate(screen, "dteIntakeDate", DateTime.Today);
            // every few days: no return date set (today's), Dose Patient takes the dose's
            SetDate(screen, "dteSetReturnDate", DateTime.Today.AddDays(everyDays > 0 ? 0 : 1));
            Get<Control>(screen, "txtIntakeDosage").Text = "40";
            Get<Control>(screen, "txtDose1").Text = dose.ToString();
            if (maxDose > 0)
                Get<Control>(screen, "txtMaxDose").Text = maxDose.ToString();
            Pick(screen, "cboRxDoctor", doctor);
            // "RX-" plus the dose, such as RX-45 or RX-50, is the number other tests expect to
            // read back.
            Get<Control>(screen, "txtRxNum").Text = "RX-" + dose;
            Get<CheckBox>(screen, "chkTrackOtherMeds").Checked = trackOtherMeds;
            Click(screen, "btnSave");
            // `messages` is not cleared here, so an earlier success message also satisfies this
            // check.
            Assert.Contains(messages, m => m.Contains("Dose Information Saved Successfully"));
            // Screens are hidden, so the caller's next Open starts from none.
            CloseScreens();
        }

        /// <summary>Units of Methadone liquid of the amount given, made on Add Units from Bulk from a bulk bottle added on Add to Bulk
        /// and opened on this workstation on Open/Close Bottles.</summary>
        private void AddUnits(string mgs, int units)
        {
            // The bottle is given a lot and bottle number by hand instead of generated ones, so
            // Open/Close Bottles can find its row by "U-1". The three screens run in the order the
            // summary gives: bottle added, bottle opened, units made.
            Control screen = Open("mnuAddtoBulk");
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDoseType", "Liquid");
            Pick(screen, "cboBulkType", "Liquid Bulk Bottle");
            Click(screen, "btnNew");
            Get<CheckBox>(screen, "chkAutoGenerate").Checked = false;
            Get<Control>(screen, "txtLotNumber").Text = "LOT-U";
            Get<Control>(screen, "txtBottleNumber").Text = "U-1";
            Get<Control>(screen, "txtNumberOfBottles").Text = "1";
            Get<Control>(screen, "txtMgsInEachBottle").Text = "1000";
            Click(screen, "btnSave");
            screen = Open("mnuOpenCloseBottles");
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDoseType", "Liquid");
            Part041InventoryScreens.SelectRow(screen, "grdDetails", "bottle_number", "U-1");
            Click(screen, "btnOpenClose");
            screen = Open("mnuAddtoUnitsFromBulk");
            Pick(screen, "cboDrugType", "Methadone");
            Pick(screen, "cboDoseType", "Liquid");
            Pick(screen, "cboUnitInventoryType", "Unit");
            Get<Control>(screen, "txtNoOfUnits").Text = units.ToString();
            Get<Control>(screen, "txtTotalamount").Text = mgs;
            Click(screen, "btnAddbyHand");
        }

        private Control Open(string menu)
        {
            // Other screens are hidden first, and the screen's loading is pumped after it opens.
            // Single throws if no menu leaf, or more than one, has the name.
            CloseScreens();
            var screen = (Control)window.Open(window.MenuLeaves().Single(l => l.AccessibleName == menu));
            Pump(500);
            return screen;
        }

        private void CloseScreens()
        {
            // The documents are copied to a list before each is hidden. They are hidden, not
            // closed.
            foreach (var document in window.Form.dwManager.Documents.ToList())
                document.Hide();
        }

        private static void Click(Control screen, string button)
        {
            // PerformClick raises Click only when the button can be selected, enabled and visible.
            // The pump lets the handler's follow-up work and the closer's ticks run.
            Get<Button>(screen, button).PerformClick();
            Pump(300);
        }

        private static void Pick(Control screen, string combo, string text)
        {
            ComboBox box = Get<ComboBox>(screen, combo);
            // Matched by the text shown. Single throws when the text is missing or appears twice,
            // so a wrong name fails here rather than picking nothing.
            box.SelectedIndex = Enumerable.Range(0, box.Items.Count).Single(i => box.GetItemText(box.Items[i]) == text);
        }

        private static void SetDate(Control screen, string field, DateTime date)
        {
            Get<NJanusCalendar>(screen, field).BindableValue = date;
        }

        private static void Pump(int milliseconds)
        {
            // DoEvents with short sleeps processes the message queue, including the closer's
            // ticks, until the time runs out.
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        private static object Get(object target, string name)
        {
            // Walks from the runtime type up through its base types, looking only at each type's
            // own fields. GetField on a derived type does not return a base type's private fields.
            // A missing field throws, naming the runtime type.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
