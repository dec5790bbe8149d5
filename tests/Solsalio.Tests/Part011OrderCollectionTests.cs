/*
 * Tests OrderCollection's lookups keyed by lOrderID, and two PharmacyPrescription behaviours:
 * CancelEdit after BeginEdit, and EnlargeDoseChanges filling in one dose-change entry per day. It
 * also builds a ScheduleType from a DataRow. The Orders helper gives each Order only its ID.
 */
using System;
using System.Data;
using System.Linq;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Xunit;

namespace Solsalio.Tests
{
    public class Part011OrderCollectionTests
    {
        private static OrderCollection Orders(params long[] ids)
        {
            var orders = new OrderCollection();
            foreach (long id in ids)
            {
                orders.Add(new Order { lOrderID = id });
            }
            return orders;
        }

        [Fact]
        public void TheIndexLooksUpByOrderId()
        {
            var orders = Orders(500, 7, 31);

            // The indexer takes a long order ID, not a position. orders[7L] finds the second order
            // added, and an ID that is absent gives null.
            Assert.Equal(7, orders[7L].lOrderID);
            Assert.Null(orders[8L]);
            Assert.True(orders.Contains(31L));
            Assert.False(orders.Contains(32L));
        }

        [Fact]
        public void RemoveByIdTakesOnlyThatOrder()
        {
            var orders = Orders(500, 7, 31);

            orders.Remove(7L);
            orders.Remove(8L);

            Assert.Equal(new long[] { 500, 31 }, orders.Select(o => o.lOrderID));
        }

        [Fact]
        public void IdZeroCountsAsPresentAndDuplicateIdsThrow()
        {
            // An empty collection still reports ID 0 as present.
            Assert.True(Orders().Contains(0L));
            // Two orders with ID 7 make the indexer throw InvalidOperationException instead of
            // returning either one.
            Assert.Throws<InvalidOperationException>(() => Orders(7, 7)[7L]);
        }

        [Fact]
        public void CancellingAPrescriptionsEditKeepsItsDrugAndDoseTypesAndSecondaryAmount()
        {
            var rx = new PharmacyPrescription { DrugTypeID = 3, DoseTypeID = 7, Current_secondary_dose_amount = 20 };

            rx.BeginEdit();
            rx.DrugTypeID = 4;
            // CancelEdit restores the values held at BeginEdit. DrugDoseGrouping then reads
            // DrugTypeID 3 and DoseTypeID 7 as "3-7", and the secondary amount stays 20.
            rx.CancelEdit();

            Assert.Equal("3-7", rx.DrugDoseGrouping);
            Assert.Equal(20, rx.Current_secondary_dose_amount);
        }

        [Fact]
        public void DoseChangesFillFromTheFirstDatedEntryWhenTheStartHasNone()
        {
            // Starts on day 1 and ends on day 4, with a single entry dated day 2 at dose 60. Day 1
            // has no entry of its own.
            var rx = new PharmacyPrescription { Start_date = new DateTime(2026, 12, 1), End_date = new DateTime(2026, 12, 4) };
            rx.PrescriptionDoseChangeDtl.Add(new OrderDoseChangeDtl { sProcessingDate = new DateTime(2026, 12, 2).ToShortDateString(), dblDose1Amount = 60 });

            // Fills in days from the first dated entry through End_date, copying its dose: days 2,
            // 3 and 4, each at 60.
            rx.EnlargeDoseChanges();

            Assert.Equal(new[] { 2, 3, 4 }, rx.PrescriptionDoseChangeDtl.Select(d => Convert.ToDateTime(d.sProcessingDate).Day));
            Assert.All(rx.PrescriptionDoseChangeDtl, d => Assert.Equal(60, d.dblDose1Amount));
        }

        [Fact]
        public void AScheduleTypeLoadedFromItsLookupRowKeepsItsDescription()
        {
            var table = new DataTable();
            foreach (string column in new[] { "id", "description", "active", "days", "day_selection", "sequence_id" })
                table.Columns.Add(column);
            // Values go in column order, so description is the second value.
            DataRow row = table.Rows.Add(6, "Every XX Days", true, 0, false, 6);

            Assert.Equal("Every XX Days", ScheduleType.FromDataRow(row).description);
        }
    }
}
