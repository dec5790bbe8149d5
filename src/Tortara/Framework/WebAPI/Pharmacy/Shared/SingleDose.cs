/*
 * A dose record of plain settable properties. SingleDoseCollection sorts, filters and counts these
 * records by their dates, numbers and flags, and copies them one at a time through Clone.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// One dose entry for a patient. TakeOnDate, not DoseDate, drives ordering and the date filters
    /// in SingleDoseCollection.
    /// </summary>
    public class SingleDose
    {
        /// <summary>
        /// SingleDoseCollection.Contains(Int64) and GetIndex match doses on ID alone. AddNewAtIndex
        /// does no check, so two entries with the same ID can exist.
        /// </summary>
        public Int64 ID { get; set; }
        public Int64 TransactionHdrId { get; set; }
        public Int32 PatientID { get; set; }
        /// <summary>
        /// Breaks ties in SingleDoseCollection's sort when two doses share the exact same
        /// TakeOnDate.
        /// </summary>
        public Int32 DoseNumber { get; set; }
        /// <summary>
        /// NumberOfDosesForDay counts by this date's short date string. Every other collection
        /// filter uses TakeOnDate instead.
        /// </summary>
        public DateTime DoseDate { get; set; }
        public DateTime TakeOnDate { get; set; }
        public Int32 DosedBy { get; set; }
        public Double DoseAmount { get; set; }
        /// <summary>
        /// HasBulkDose treats 1 as a bulk dose. That matches InhouseDispenseUnitType.Package; 2 is
        /// a single dose.
        /// </summary>
        public Int32 InventoryUnitTypeId { get; set; }
        public Int32 DrugTypeId { get; set; }
        public Int32 PrimaryDoseTypeId { get; set; }
        public Int32 PrimaryInvDispenseId { get; set; }
        public Boolean Void { get; set; }
        public String CurrentPhase { get; set; }
        public Boolean SpecialTakeout { get; set; }
        public Int32 DosesReturned { get; set; }
        public Int32 EmptiesReturned { get; set; }
        public Boolean SplitDose { get; set; }
        /// <summary>
        /// A skipped dose is not counted by HasBulkDose. It also leaves out its whole day in
        /// GetDosingDaysCount when it is the first dose of that day.
        /// </summary>
        public Boolean SkipDose { get; set; }
        public Int32 ExceptionTypeID { get; set; }
        public Boolean TakeOut { get; set; }
        public String SplitInventoryDescription { get; set; }
        public List<SplitInventory> splitInventoryCollection { get; set; }
        public List<SingleDoseAmount> singleDoseAmounts { get; set; }

        /// <summary>
        /// The lists start empty rather than null, so callers can add to them right away.
        /// </summary>
        public SingleDose()
        {
            splitInventoryCollection = new List<SplitInventory>();
            singleDoseAmounts = new List<SingleDoseAmount>();
        }

        /// <summary>
        /// A shallow copy. singleDoseAmounts and splitInventoryCollection are the same list
        /// instances as the source, so editing them through the clone also changes the original.
        /// </summary>
        public Object Clone()
        {
            // The object initializer runs after the constructor. The two lists the constructor
            // creates are therefore replaced by the source's lists. Each property declared above
            // is copied here, so any new property must be added to this list by hand.
            return new SingleDose
            {
                TakeOut = this.TakeOut,
                SkipDose = this.SkipDose,
                SpecialTakeout = this.SpecialTakeout,
                SplitDose = this.SplitDose,
                Void = this.Void,
                DoseAmount = this.DoseAmount,
                DoseDate = this.DoseDate,
                TakeOnDate = this.TakeOnDate,
                DosedBy = this.DosedBy,
                DoseNumber = this.DoseNumber,
                DosesReturned = this.DosesReturned,
                DrugTypeId = this.DrugTypeId,
                EmptiesReturned = this.EmptiesReturned,
                ExceptionTypeID = this.ExceptionTypeID,
                InventoryUnitTypeId = this.InventoryUnitTypeId,
                PatientID = this.PatientID,
                PrimaryDoseTypeId = this.PrimaryDoseTypeId,
                PrimaryInvDispenseId = this.PrimaryInvDispenseId,
                ID = this.ID,
                TransactionHdrId = this.TransactionHdrId,
                CurrentPhase = this.CurrentPhase,
                singleDoseAmounts = this.singleDoseAmounts,
                splitInventoryCollection = this.splitInventoryCollection,
                SplitInventoryDescription = this.SplitInventoryDescription
            };
        }
    }
}
