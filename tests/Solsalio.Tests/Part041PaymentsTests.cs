/*
 * Drives the billing screens of one shared client window as a user would, by setting the patient,
 * opening menu leaves, typing into fields, picking combo entries and pressing buttons, then reads
 * labels, grids and data sets to check what was saved. Each test adds and selects its own patient,
 * so tests that share the class fixture's window and server do not see each other's rows. Work
 * that can raise dialogs runs inside Dialogs, whose returned messages are asserted when a test
 * expects a prompt. The three-argument Dialogs form is used where a screen opens as a dialog, with
 * a callback that works on that screen.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client payments: a payment taken on the Payments screen for the selected patient is
    /// listed by the Balance Journal and the Patient Transaction History, and Undo Payment undoes
    /// it with a reason; Check-In shows the date of a dose receipt given with one; the patient's
    /// payment information is saved and shown again, and Reconcile Balances adjusts its balance in
    /// the journal; a financial contract is saved with its items.
    /// </summary>
    public class Part041PaymentsTests : IClassFixture<Part041BillingWindow>
    {
        /// <summary>
        /// Created once for the whole class by xUnit and handed to each test instance, so the
        /// selected patient and any preference a test changes carry over to the next test on the
        /// same window.
        /// </summary>
        private readonly Part041BillingWindow billing;

        public Part041PaymentsTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        /// <summary>A payment for the patient, selected first (the Payments menu clears the patient after a save), with
        /// "Give Dose Receipt" ticked when asked.</summary>
        private void Pay(int patient, string method, string amount, string methodInfo, bool receipt = false)
        {
            billing.Window.Form.SetPatient(patient);
            Payments payments = billing.Open<Payments>("mnuPayments");
            Pick(payments, "cboPaymentMethod", method);
            Type(payments, "txtPaymentMethodInfo", methodInfo);
            Type(payments, "txtPaymentAmount", amount);
            // Assigned whether the flag is true or false, so the saved payment follows this call's
            // argument whatever state the box was left in.
            Get<CheckBox>(payments, "chkGiveDoseReceipt").Checked = receipt;
            // A false result fails the test at the save itself rather than later at a journal or
            // history check.
            Assert.True(Click(payments, "btnSave"));
        }

        [Fact]
        public void Payments_in_cash_and_by_check_are_listed_in_the_journal_and_the_history_and_one_is_undone()
        {
            // Declared outside the Dialogs callback because the undo step and the final journal
            // check run after it and need the patient and the cash payment's date.
            int patient = 0;
            object paid = null;
            Dialogs(() =>
            {
                patient = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Paula", "Payer", "P-2001");
                Pay(patient, "Cash", "25.00", "");
                // with dose receipts in use, one given with the check: Check-In shows its date
                billing.Window.Form.appObject.Preferences.SetBoolPreference("UseDoseReceipts", true);
                Pay(patient, "Check", "40.00", "Check 1234", receipt: true);
                billing.Window.Form.SetPatient(patient);
                // Expects today's date in the current culture's short format, the day the receipt
                // was given with the check.
                Assert.Equal(DateTime.Today.ToShortDateString(), Get<Control>(billing.Open<Control>("mnuCheckInScreen"), "lblLastDoseReceiptVal").Text);
                billing.Window.Form.appObject.Preferences.SetBoolPreference("UseDoseReceipts", false);

                billing.Window.Form.SetPatient(patient);
                DataTable journal = Get<DataSet>(billing.Open<BalanceJournal>("mnuBalanceJournal"), "dataSet").Tables[0];
                // Payments are listed as negative amounts; sorting ascending puts -40 before -25,
                // so the check holds whatever row order the journal returns.
                Assert.Equal(new[] { -40m, -25m }, journal.Rows.Cast<DataRow>().Select(r => (decimal)r["amount"]).OrderBy(a => a));
                // Every row must carry this patient's id, so the journal shows only the selected
                // patient's rows.
                Assert.All(journal.Rows.Cast<DataRow>(), r => Assert.Equal(patient, (int)r["patient_id"]));
                // The cash payment's date is kept so the final check can confirm that undoing it
                // leaves the date unchanged.
                paid = journal.Select("amount = -25")[0]["pay_date"];

                DataTable history = Get<DataSet>(billing.Open<PatientTransactionHistory>("mnuPatientTransactionHistory"), "dataSet").Tables[0];
                // The method information typed with the check must appear inside a history row's
                // text.
                Assert.Contains(history.Rows.Cast<DataRow>(), r => ((string)r["transaction_text"]).Contains("Check 1234"));
            });

            billing.Window.Form.SetPatient(patient);
            // Undo Payment opens as a dialog: the cash payment is picked and undone with a reason.
            var shown = Dialogs(() => billing.Open<object>("mnuUndoPayment"), DialogResult.Yes, screen =>
            {
                var grid = Get<Xceed.Grid.GridControl>(screen, "grdPaymentsandCharges");
                // The sixth cell holds the amount; the cash row is matched by the text "-25", and
                // Single fails if no row or several rows show it.
                Xceed.Grid.DataRow cash = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => r.Cells[5].Value.ToString() == "-25");
                grid.CurrentRow = cash;
                Pick(screen, "cboAdjustmentReason", "Entered in error");
                Type(screen, "txtComment", "duplicate");
                Assert.True(Click(screen, "btnUndo"));
            });
            // StartsWith lets the message carry further text after the fixed sentence.
            Assert.Contains(shown, s => s.StartsWith("Undo Payment/Charge: Payment/Charge has been removed"));

            DataTable undone = Get<DataSet>(billing.Open<BalanceJournal>("mnuBalanceJournal"), "dataSet").Tables[0];
            // The undone payment is still listed, marked void with the string "True", so undo
            // keeps the row instead of deleting it.
            Assert.Equal("True", undone.Rows.Cast<DataRow>().Single(r => (decimal)r["amount"] == -25m)["void"]);
            Assert.Equal(paid, undone.Select("amount = -25")[0]["pay_date"]);
        }

        [Fact]
        public void Two_payments_make_the_balance_and_the_second_is_the_last_payment()
        {
            Dialogs(() =>
            {
                int patient = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Tobias", "Balance", "TB-7021");
                Pay(patient, "Cash", "37.85", "");
                Pay(patient, "Check", "62.40", "Check 7021");

                billing.Window.Form.SetPatient(patient);
                Payments payments = billing.Open<Payments>("mnuPayments");
                // 37.85 + 62.40 = 100.25, shown in parentheses as a negative currency amount; the
                // last payment is the second, 62.40, made today.
                Assert.Equal(new[] { "($100.25)", "$62.40", DateTime.Today.ToShortDateString() },
                    new[] { "lblCurrentBalanceVal", "lblLastPaymentVal", "lblLastPaymentDateVal" }.Select(l => Get<Control>(payments, l).Text));
                // Financial Contract and Check-In must show the same balance text as the Payments
                // screen.
                Assert.Equal("($100.25)", Get<Control>(billing.Open<FinancialContract>("mnuFinancialContract"), "txtCurrentBalance").Text);
                Assert.Equal("($100.25)", Get<Control>(billing.Open<Control>("mnuCheckInScreen"), "lblCurrentBalanceVal").Text);
            });
        }

        [Fact]
        public void Payment_information_is_shown_again_and_a_reconciled_balance_is_listed_in_the_journal()
        {
            Dialogs(() =>
            {
                int patient = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Ruth", "Reckon", "P-2002");
                PaymentInformation information = billing.Open<PaymentInformation>("mnuPaymentInformation");
                Pick(information, "cboPaymentType", "Self Pay");
                Pick(information, "cboPaymentOption", "Daily");
                Assert.True(Click(information, "btnSave"));

                // Opened again from the menu so the combos show the values read back for the
                // patient after the save.
                information = billing.Open<PaymentInformation>("mnuPaymentInformation");
                Assert.Equal("Self Pay", Get<ComboBox>(information, "cboPaymentType").Text);
                Assert.Equal("Daily", Get<ComboBox>(information, "cboPaymentOption").Text);
            });

            // Reconcile Balances opens as a dialog on the patient's balances: the patient balance set to 10.00.
            Dialogs(() => billing.Open<object>("mnuReconcileBalances"), DialogResult.OK, screen =>
            {
                Type(screen, "txtNewPatientBalance", "10.00");
                Pick(screen, "cboAdjustmentReason", "Entered in error");
                Assert.True(Click(screen, "btnReconcile"));
            });

            DataTable journal = Get<DataSet>(billing.Open<BalanceJournal>("mnuBalanceJournal"), "dataSet").Tables[0];
            // Single requires the new patient's journal to hold only the reconciling row, whose
            // amount equals the new balance of 10.00 because no payment was made first.
            Assert.Equal(10m, (decimal)journal.Rows.Cast<DataRow>().Single()["amount"]);
        }

        [Fact]
        public void A_financial_contract_is_refused_without_a_consequence_and_saved_with_one_and_shown_again()
        {
            var shown = Dialogs(() =>
            {
                int patient = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Carl", "Contract", "P-2003");
                FinancialContract contract = billing.Open<FinancialContract>("mnuFinancialContract");
                // Two items, 12 and 26 days from today, are each dated, given a payment and added,
                // so the grid holds 2 rows before any save.
                foreach (var item in new[] { (Days: 12, Payment: "33.15"), (Days: 26, Payment: "27.60") })
                {
                    Get<Janus.Windows.CalendarCombo.CalendarCombo>(contract, "dtePaymentDate").Value = DateTime.Today.AddDays(item.Days);
                    Type(contract, "txtPayment", item.Payment);
                    Assert.True(Click(contract, "btnAdd"));
                }
                Assert.Equal(2, Get<Xceed.Grid.GridControl>(contract, "grdContractItems").DataRows.Count);

                // The first save has no consequence picked; the visible error label and the
                // still-enabled Save show it was refused.
                Assert.True(Click(contract, "btnSave"));
                Assert.True(Get<Control>(contract, "lblError").Visible);
                Assert.True(Get<Control>(contract, "btnSave").Enabled);

                Pick(contract, "cboConsequences", "Dosing suspended");
                Assert.True(Click(contract, "btnSave"));
                // Save turning disabled after the second click marks the save that succeeded.
                Assert.False(Get<Control>(contract, "btnSave").Enabled);

                // reopened, the contract is the one saved for the patient; another patient has none
                contract = billing.Open<FinancialContract>("mnuFinancialContract");
                // Each row is read as its date cell's default DateTime text joined by "|" to its
                // amount cell's currency text, such as today plus 12 days with "$33.15".
                Assert.Equal(new[] { DateTime.Today.AddDays(12) + "|$33.15", DateTime.Today.AddDays(26) + "|$27.60" },
                    Get<Xceed.Grid.GridControl>(contract, "grdContractItems").DataRows.Cast<Xceed.Grid.DataRow>().Select(r => r.Cells[2].Value + "|" + r.Cells[3].Value));
                Assert.Equal("Dosing suspended", Get<ComboBox>(contract, "cboConsequences").Text);
                // Selecting a new patient with no contract gives an empty item grid, so the saved
                // items belong to the first patient only.
                Part041Patients.AddAndSelect(billing.Window, billing.Server, "Nora", "Nocontract", "P-2004");
                Assert.Empty(Get<Xceed.Grid.GridControl>(billing.Open<FinancialContract>("mnuFinancialContract"), "grdContractItems").DataRows);
            }, DialogResult.No);
            // The print prompt must be the only message shown during the whole callback.
            Assert.Equal(new[] { "Print Contract?: Would you like to print the contract at this time?" }, shown);
        }
    }
}
