using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// 041 area E, payments: a payment taken on the Payments screen for the selected patient is
    /// listed by the Balance Journal and the Patient Transaction History, and Undo Payment undoes
    /// it with a reason.
    /// </summary>
    public class Part041PaymentsTests : IClassFixture<Part041BillingWindow>
    {
        private readonly Part041BillingWindow billing;

        public Part041PaymentsTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        /// <summary>A payment for the patient, selected first (the Payments menu clears the patient after a save).</summary>
        private void Pay(int patient, string method, string amount, string methodInfo)
        {
            billing.Window.Form.SetPatient(patient);
            Payments payments = billing.Open<Payments>("mnuPayments");
            Pick(payments, "cboPaymentMethod", method);
            Type(payments, "txtPaymentMethodInfo", methodInfo);
            Type(payments, "txtPaymentAmount", amount);
            Assert.True(Click(payments, "btnSave"));
        }

        [Fact]
        public void Payments_in_cash_and_by_check_are_listed_in_the_journal_and_the_history_and_one_is_undone()
        {
            int patient = 0;
            Dialogs(() =>
            {
                patient = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Paula", "Payer", "P-2001");
                Pay(patient, "Cash", "25.00", "");
                Pay(patient, "Check", "40.00", "Check 1234");

                billing.Window.Form.SetPatient(patient);
                DataTable journal = Get<DataSet>(billing.Open<BalanceJournal>("mnuBalanceJournal"), "dataSet").Tables[0];
                Assert.Equal(new[] { 25m, 40m }, journal.Rows.Cast<DataRow>().Select(r => (decimal)r["amount"]).OrderBy(a => a));
                Assert.All(journal.Rows.Cast<DataRow>(), r => Assert.Equal(patient, (int)r["patient_id"]));

                DataTable history = Get<DataSet>(billing.Open<PatientTransactionHistory>("mnuPatientTransactionHistory"), "dataSet").Tables[0];
                Assert.Contains(history.Rows.Cast<DataRow>(), r => ((string)r["transaction_text"]).Contains("Check 1234"));
            });

            billing.Window.Form.SetPatient(patient);
            // Undo Payment opens as a dialog: the cash payment is picked and undone with a reason.
            var shown = Dialogs(() => billing.Open<object>("mnuUndoPayment"), DialogResult.Yes, screen =>
            {
                var grid = Get<Xceed.Grid.GridControl>(screen, "grdPaymentsandCharges");
                Xceed.Grid.DataRow cash = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => r.Cells[5].Value.ToString() == "25");
                grid.CurrentRow = cash;
                Pick(screen, "cboAdjustmentReason", "Entered in error");
                Type(screen, "txtComment", "duplicate");
                Assert.True(Click(screen, "btnUndo"));
            });
            Assert.Contains(shown, s => s.StartsWith("Undo Payment/Charge: Payment/Charge has been removed"));

            DataTable undone = Get<DataSet>(billing.Open<BalanceJournal>("mnuBalanceJournal"), "dataSet").Tables[0];
            Assert.Equal("25", undone.Rows.Cast<DataRow>().Single(r => (decimal)r["amount"] == 25m)["void"]);
        }
    }
}
