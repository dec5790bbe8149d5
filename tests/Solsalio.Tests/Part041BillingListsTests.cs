/*
 * Drives the billing screens end to end through menu clicks on a main window shared by the whole
 * class, recording and answering each dialog through the imported helpers. One test sends a batch
 * eligibility check and reads the result from the screen's binding source. Another saves a batch
 * of claim payments, lists it on Undo Batch Payments and finds it again by check number in Batch
 * ID Selection. The last sets a service date on the undo screen and searches with no payer chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client lists of what another screen sends: a batch eligibility check sent for a
    /// patient's payer is listed by Billing Eligibility as sent, and a batch of payments saved on
    /// Batch Payments is listed by Undo Batch Payments and found by Batch ID Selection.
    /// </summary>
    public class Part041BillingListsTests : IClassFixture<Part041BillingWindow>
    {
        private readonly Part041BillingWindow billing;

        /// <summary>
        /// xUnit creates the fixture once and hands the same instance to every test of the class,
        /// so preferences and saved batches carry over between tests.
        /// </summary>
        public Part041BillingListsTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        [Fact]
        public void A_batch_eligibility_check_sent_for_a_patients_payer_is_listed_as_sent()
        {
            // The preference is set on the shared application object, so it stays on for the later
            // tests too.
            billing.Window.Form.appObject.Preferences.SetBoolPreference("CanClinicPerformIntegratedEligibilityCheck", true);
            BillingEligibility eligibility = billing.Open<BillingEligibility>("mnuBillingEligibility");

            // The selection dialog is not a message box, so onForm adds all and confirms it; the
            // confirmation that follows is recorded as caption and text.
            var shown = Dialogs(() => Assert.True(Click(eligibility, "btnBatch")), onForm: selection =>
            {
                Assert.True(Click(selection, "btnAddAll"));
                Assert.True(Click(selection, "btnOK"));
            });

            Assert.Contains("Batch Check Submitted: Batch eligibility check has been submitted for processing.", shown);
            // The grid's binding source holds the checks, and Single requires exactly one.
            EligibilityCheck check = ((IEnumerable<EligibilityCheck>)Get<BindingSource>(eligibility, "_bindingSource").DataSource).Single();
            Assert.Equal(new object[] { 901, "E-901", 1, "Medi-Cal", "Sent" }, new object[] { check.PatientId, check.PatientDisplayId, check.PayerNaturalId, check.PayerName, check.EligibilityStatus });
        }

        [Fact]
        public void A_batch_of_payments_saved_on_batch_payments_is_listed_by_undo_batch_payments_and_found_by_batch_id_selection()
        {
            BillingBatchPayments batch = billing.Open<BillingBatchPayments>("mnuBillingBatchPayments");
            // Every dialog in this run is answered Yes, and that answer is what makes Clear save
            // the applied payments.
            var shown = Dialogs(() =>
            {
                Pick(batch, "cboPaymentMode", "Claims");
                Assert.True(Click(batch, "btnSearch"));
                Type(batch, "txtBatchPayment", "B-77");
                Type(batch, "txtCheckPayment", "CHK-5");
                Type(batch, "ntxtCheckAmountPayment", "40.00");
                Type(batch, "ntxtPayment", "40.00");
                Assert.True(Click(batch, "btnApplyPayment"));
                // Clear asks whether to save the applied payments: yes
                Assert.True(Click(batch, "btnClear"));
            }, DialogResult.Yes);
            // Batch ID 1 holds only while no other test of the class has saved a batch first.
            Assert.Contains("Batch Payments: Applied payments have been saved as Batch ID: 1", shown);

            UndoBatchPayments undo = billing.Open<UndoBatchPayments>("mnuUndoBatchPayments");
            Dialogs(() => Assert.True(Click(undo, "btnSearch")));

            // Single requires the search to list exactly the one batch saved above.
            UndoBatchPaymentRow listed = Get<UndoBatchPaymentRowCollection>(undo, "undoBatchPaymentRowCollection").Cast<UndoBatchPaymentRow>().Single();
            Assert.Equal(new object[] { 1, "B-77", "CHK-5", 40m }, new object[] { listed.BatchId, listed.BatchNumber, listed.CheckNumber, listed.CheckAmount });

            // Batch ID Selection (Claims, Search by Batch ID Only) finds it by its check number, and Select hands it to Batch Payments
            batch = billing.Open<BillingBatchPayments>("mnuBillingBatchPayments");
            List<BatchPaymentSelectionRow> found = null;
            // The selection dialog is a popup screen, so onScreen searches it and keeps the rows
            // found before Select closes it.
            shown = Dialogs(() =>
            {
                Pick(batch, "cboPaymentMode", "Claims");
                Get<CheckBox>(batch, "chkBatchOnly").Checked = true;
                Assert.True(Click(batch, "btnFindBatchID"));
            }, onScreen: selection =>
            {
                Type(selection, "nTxtCheckNumber", "CHK-5");
                Click(selection, "btnSearch");
                found = Get<List<BatchPaymentSelectionRow>>(selection, "batchPaymentSelectionRows");
                Click(selection, "btnSelect");
            });
            // A popup has neither text field, so its record is just the caption and a colon; no
            // message box showed.
            Assert.Equal(new[] { "Batch ID Selection: " }, shown);
            BatchPaymentSelectionRow row = found.Single();
            Assert.Equal(new object[] { 1, "B-77", "CHK-5", 40m }, new object[] { row.BatchId, row.BatchNumber, row.CheckNumber, row.CheckAmount });
            // Select hands batch 1 to the combo of the screen that was opened again.
            Assert.Equal(1, Get<ComboBox>(batch, "cboBatchID").SelectedValue);
        }

        [Fact]
        public void Undo_batch_payments_keeps_no_payer_when_a_service_date_is_set_and_searches()
        {
            UndoBatchPayments undo = billing.Open<UndoBatchPayments>("mnuUndoBatchPayments");
            var shown = Dialogs(() =>
            {
                // Only the service start date is set; the payer combo stays as it opened.
                Get<Tortara.Framework.Controls.NJanusCalendar>(undo, "dteServiceFrom").Value = new DateTime(2026, 1, 1);
                Assert.True(Click(undo, "btnSearch"));
            });
            // An empty list means no message box refused the search.
            Assert.Empty(shown);
            Assert.Equal(DBNull.Value, Get<ComboBox>(undo, "cboPayer").SelectedValue);
        }
    }
}
