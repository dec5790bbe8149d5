/*
 * Tests the batch payments screen's claim path by reflection, without showing its window.
 * ClaimsScreen fills in the mode, grid rows, applied-payment collection and binding source that a
 * search would set, and Enter types amounts into the three numeric boxes. The private validation,
 * apply and click-handler methods are then invoked directly. The first test applies two payments
 * to one 100.00 claim and checks each batch entry and the claim's running totals. The second
 * checks that a bad entry leaves the batch empty and the claim untouched.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client Batch Payments screen (built without its window; the fields a search would fill are
    /// set): a payment applied to a claim goes into the batch keyed by the claim and moves the
    /// claim's remaining and status; a wrong entry is refused with a message and nothing applied.
    /// </summary>
    public class Part041BatchPaymentsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Get(object target, string field)
        {
            // A misspelt field name makes GetField return null, so the test fails here with a
            // NullReferenceException rather than at an assertion.
            return typeof(BillingBatchPayments).GetField(field, Any).GetValue(target);
        }

        private static void Set(object target, string field, object value)
        {
            typeof(BillingBatchPayments).GetField(field, Any).SetValue(target, value);
        }

        private static object Call(object target, string method, params object[] arguments)
        {
            return typeof(BillingBatchPayments).GetMethod(method, Any).Invoke(target, arguments);
        }

        /// <summary>The screen in claims mode after a search found one claim of 100.00.</summary>
        private static BillingBatchPayments ClaimsScreen(out BatchPaymentRow claim)
        {
            var screen = new BillingBatchPayments();
            // The mode enum is nested and can't be named from here, so it is found by reflection
            // and parsed from its member name.
            Set(screen, "currentPaymentMode", Enum.Parse(typeof(BillingBatchPayments).GetNestedType("paymentModes", Any), "Claims"));
            var rows = new BatchPaymentRowCollection { Type = BatchPaymentRowCollection.Types.Claim };
            // Outstanding and Remaining both start at 100.00, the base that every later amount is
            // taken from.
            claim = new BatchPaymentRow { ClaimId = 7, PatientId = 3, Outstanding = 100m, Remaining = 100m, StatusString = "Billed" };
            rows.Add(claim);
            Set(screen, "gridRows", rows);
            Set(screen, "appliedPayments", new BatchPaymentCollection());
            Set(screen, "bs", new BindingSource { DataSource = rows });
            return screen;
        }

        /// <summary>
        /// Transfer is always cleared, so each entry is a payment and a discount only; an empty
        /// discount counts as none in the second apply.
        /// </summary>
        private static void Enter(BillingBatchPayments screen, string payment, string discount)
        {
            ((NNumericTextBox)Get(screen, "ntxtPayment")).Text = payment;
            ((NNumericTextBox)Get(screen, "ntxtDiscount")).Text = discount;
            ((NNumericTextBox)Get(screen, "ntxtTransfer")).Text = "";
        }

        [Fact]
        public void A_payment_applied_to_a_claim_joins_the_batch_and_moves_the_claims_remaining_and_status()
        {
            BatchPaymentRow claim;
            using (BillingBatchPayments screen = ClaimsScreen(out claim))
            {
                ((NSimpleTextBox)Get(screen, "txtBatchPayment")).Text = "B-12";
                Enter(screen, "40.00", "10.00");

                // Validation and applying are separate private steps, so the test checks the first
                // before running the second.
                Assert.True((bool)Call(screen, "ValidatePayment"));
                Call(screen, "ApplyPayment");

                BatchPayment applied = ((BatchPaymentCollection)Get(screen, "appliedPayments")).Single();
                Assert.Equal(7, applied.ClaimId);
                Assert.Null(applied.ServiceLineId);
                Assert.Equal(3, applied.PatientId);
                // Amounts go into the batch negated: 40.00 paid and 10.00 discount are stored as
                // -40 and -10.
                Assert.Equal(-40m, applied.Payment);
                Assert.Equal(-10m, applied.Discount);
                Assert.Equal(32, applied.PaymentJournalTypeId);
                Assert.Equal("B-12", applied.BatchNumber);
                Assert.Equal(40m, claim.Payments);
                // Remaining drops by payment plus discount: 100 - 40 - 10 = 50, so the claim is
                // only partly paid.
                Assert.Equal(50m, claim.Remaining);
                Assert.Equal("Partially Paid", claim.CurrentStatusString);

                // A second payment of 50.00 with no discount uses up the 50 left, giving remaining
                // 0 and status Paid.
                Enter(screen, "50.00", "");
                Assert.True((bool)Call(screen, "ValidatePayment"));
                Call(screen, "ApplyPayment");

                Assert.Equal(2, ((BatchPaymentCollection)Get(screen, "appliedPayments")).Count);
                Assert.Equal(0m, claim.Remaining);
                Assert.Equal("Paid", claim.CurrentStatusString);
                // The totals label shows 90.00, the two payments of 40 and 50 together.
                Assert.Contains("90.00", ((Control)Get(screen, "lblTotals")).Text);
            }
        }

        /// <summary>
        /// 150.00 is more than the 100.00 remaining, and "ten" is no number; each case names the
        /// box whose label should turn red.
        /// </summary>
        [Theory]
        [InlineData("150.00", "", "ntxtPayment")]   // more than the claim's 100.00 remaining
        [InlineData("40.00", "ten", "ntxtDiscount")] // not an amount
        public void A_wrong_entry_is_refused_with_a_message_and_nothing_is_applied(string payment, string discount, string wrongBox)
        {
            BatchPaymentRow claim;
            using (BillingBatchPayments screen = ClaimsScreen(out claim))
            {
                Enter(screen, payment, discount);

                // The refusal's message box is closed as soon as it shows.
                string shown = null;
                // A forms timer ticks from the modal dialog's own message loop, so it can close
                // the box while the click handler is still blocked inside it.
                using (var closer = new Timer { Interval = 100 })
                {
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            shown = box.Text;
                            box.Close();
                        }
                    };
                    closer.Start();
                    // The handler is invoked with the screen as sender and returns only after the
                    // dialog has closed.
                    Call(screen, "btnApplyPayment_Click", screen, EventArgs.Empty);
                }

                Assert.Equal("Batch Payments", shown);
                Assert.Empty((BatchPaymentCollection)Get(screen, "appliedPayments"));
                Assert.Equal(100m, claim.Remaining);
                Assert.Equal(Color.Red, ((NNumericTextBox)Get(screen, wrongBox)).AssociatedLabel.ForeColor);
            }
        }
    }
}
