/*
 * Checks the remaining balance of BatchPaymentRow, the keyed lookups and totals of
 * BatchPaymentRowCollection, and the sums of BatchPaymentCollection. The collection's Type decides
 * which key a row is indexed under. Claim, service-line and charge modes refuse a second row with
 * the same key. Third-party-balance mode keeps both rows and finds a patient through the first one
 * still present. Row gives all three ids one value, so a row can be looked up under any mode.
 */
using System;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The batch-payment arithmetic the Batch Payments screen (Solsalio.Client BillingBatchPayments) rests on:
    /// what is left on a row after payments, discounts and transfers, the rows the grid finds by
    /// claim, service line, charge or patient, and the totals of the grid and of the applied payments.
    /// </summary>
    public class Part036BatchPaymentTests
    {
        /// <summary>
        /// Remaining starts equal to Outstanding and changes as payments, discounts and transfers
        /// are set.
        /// </summary>
        private static BatchPaymentRow Row(int id, decimal outstanding, int patientId = 1)
        {
            return new BatchPaymentRow
            {
                ClaimId = id,
                ServiceLineId = id,
                ChargeHdrId = id,
                PatientId = patientId,
                Outstanding = outstanding,
                Remaining = outstanding
            };
        }

        /// <summary>
        /// For example, 100 less 60, 10 and 5 leaves 25, and paying 60 against 50 leaves -10, so
        /// Remaining can go below zero.
        /// </summary>
        [Theory]
        [InlineData(100, 60, 10, 5, 25)]
        [InlineData(50, 50, 0, 0, 0)]
        [InlineData(50, 60, 0, 0, -10)]
        [InlineData(80, 0, 0, 80, 0)]
        public void Remaining_is_outstanding_less_payments_discounts_and_transfers(
            decimal outstanding, decimal payments, decimal discounts, decimal transfers, decimal remaining)
        {
            var row = Row(1, outstanding);

            row.Payments = payments;
            row.Discounts = discounts;
            row.Transfers = transfers;

            Assert.Equal(remaining, row.Remaining);
        }

        [Fact]
        public void Grid_totals_add_up_outstanding_and_remaining_of_every_row()
        {
            var rows = new BatchPaymentRowCollection { Type = BatchPaymentRowCollection.Types.ServiceLine };
            rows.Add(Row(1, 100m));
            rows.Add(Row(2, 40m));
            // The lookups return the stored row itself, so setting Payments through them changes
            // the totals: remaining is 100-70 plus 40-15, which is 55.
            rows.GetServiceLine(1).Payments = 70m;
            rows.GetServiceLine(2).Discounts = 15m;

            Assert.Equal(140m, rows.Outstanding());
            Assert.Equal(55m, rows.Remaining());
        }

        [Theory]
        [InlineData(BatchPaymentRowCollection.Types.Claim)]
        [InlineData(BatchPaymentRowCollection.Types.ServiceLine)]
        [InlineData(BatchPaymentRowCollection.Types.Charge)]
        public void A_row_already_in_the_grid_is_refused_and_the_grid_is_unchanged(BatchPaymentRowCollection.Types type)
        {
            var rows = new BatchPaymentRowCollection { Type = type };
            rows.Add(Row(7, 10m));

            // The duplicate throws ArgumentException before anything changes: the count stays 1
            // and the outstanding total stays at the first row's 10.
            Assert.Throws<ArgumentException>(() => rows.Add(Row(7, 20m)));
            Assert.Single(rows);
            Assert.Equal(10m, rows.Outstanding());
        }

        [Fact]
        public void Rows_are_found_only_under_the_mode_they_were_added_in_and_not_after_removal()
        {
            var rows = new BatchPaymentRowCollection { Type = BatchPaymentRowCollection.Types.Claim };
            var claim = Row(3, 10m);
            rows.Add(claim);

            Assert.Same(claim, rows.GetClaim(3));
            // The row's service-line and charge ids are also 3, but only the claim index holds it,
            // because the collection was in claim mode when the row was added.
            Assert.False(rows.ContainsServiceLine(3));
            Assert.Null(rows.GetCharge(3));

            // Remove also takes the row out of the claim index.
            rows.Remove(claim);

            Assert.False(rows.ContainsClaim(3));
            Assert.Empty(rows);
        }

        [Fact]
        public void Third_party_balances_keep_every_row_but_find_a_patient_by_the_first()
        {
            var rows = new BatchPaymentRowCollection { Type = BatchPaymentRowCollection.Types.ThirdPartyBalance };
            var first = Row(1, 30m, patientId: 9);
            rows.Add(first);
            rows.Add(Row(2, 20m, patientId: 9));

            Assert.Equal(2, rows.Count);
            // Both rows belong to patient 9, and the lookup returns the row that was added first.
            Assert.Same(first, rows.GetPatient(9));

            // Clear empties the patient index as well as the list.
            rows.Clear();

            Assert.False(rows.ContainsPatient(9));
        }

        [Fact]
        public void A_paid_third_party_row_removed_leaves_its_patient_found_by_the_row_left()
        {
            var rows = new BatchPaymentRowCollection { Type = BatchPaymentRowCollection.Types.ThirdPartyBalance };
            rows.Add(Row(1, 30m, patientId: 9));
            var left = Row(2, 20m, patientId: 9);
            rows.Add(left);

            // Once the first row for patient 9 is removed, the lookup finds the remaining row
            // instead of returning null.
            rows.RemoveAt(0);

            Assert.Same(left, rows.GetPatient(9));
        }

        [Fact]
        public void Applied_payments_add_up_payments_discounts_and_transfers_separately()
        {
            var applied = new BatchPaymentCollection
            {
                new BatchPayment { Payment = 10.00m, Discount = 1.25m, Transfer = 0m },
                new BatchPayment { Payment = 15.50m, Discount = 0m, Transfer = 4m }
            };

            // Each sum totals one field across all payments: 10.00 + 15.50, 1.25 + 0, and 0 + 4.
            Assert.Equal(25.50m, applied.Payments());
            Assert.Equal(1.25m, applied.Discounts());
            Assert.Equal(4m, applied.Transfers());
        }
    }
}
