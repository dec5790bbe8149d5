/*
 * Holds one dose record together with its list of per-source amounts. Clone builds a new
 * SingleDose with each property copied by hand. The list itself is not copied, so the clone and
 * the original refer to the same collection. A change made through either one shows up in both.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Opio.Shared
{
    public class SingleDose
    {
        public long ID { get; set; }
        public long TransactionHdrId { get; set; }
        public int PatientID { get; set; }
        public System.Guid DoseId { get; set; }
        public int DoseNumber { get; set; }
        public System.DateTime DoseDate { get; set; }
        public System.DateTime TakeOnDate { get; set; }
        public int DosedBy { get; set; }
        public double DoseAmount { get; set; }
        public int InventoryUnitTypeId { get; set; }
        public int DrugTypeId { get; set; }
        public int PrimaryDoseTypeId { get; set; }
        public int PrimaryInvDispenseId { get; set; }
        public bool Void { get; set; }
        public string CurrentPhase { get; set; }
        public bool SpecialTakeout { get; set; }
        public int DosesReturned { get; set; }
        public int EmptiesReturned { get; set; }
        public bool SplitDose { get; set; }
        public bool SkipDose { get; set; }
        public int ExceptionTypeID { get; set; }
        public bool TakeOut { get; set; }
        public string SplitInventoryDescription { get; set; }
        /// <summary>
        /// Starts as an empty list, so a freshly built SingleDose never has a null collection. A
        /// setter or Clone can still replace it, and Clone hands over the same list instance rather
        /// than a new one.
        /// </summary>
        public List<SingleDoseAmount> singleDoseAmounts { get; set; } = new List<SingleDoseAmount>();
        public string Label { get; set; }
        
        /// <summary>
        /// Uses an object initializer, so any property left out of it keeps its default in the
        /// copy, for example 0, null or false. Strings are shared, which is harmless because they
        /// are immutable. The list of amounts is also shared, so adding an amount to the copy adds
        /// it to the original too.
        /// </summary>
        public object Clone()  // Make sure this remains synchronized.
        {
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
                DoseId = this.DoseId,
                Label = this.Label,
                ID = this.ID,
                TransactionHdrId = this.TransactionHdrId,
                CurrentPhase = this.CurrentPhase,
                singleDoseAmounts = this.singleDoseAmounts,
                SplitInventoryDescription = this.SplitInventoryDescription
            };
        }
    }
}
