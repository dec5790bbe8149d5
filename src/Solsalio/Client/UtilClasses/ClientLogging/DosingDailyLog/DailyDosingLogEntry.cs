using System;
using System.Collections.Generic;

namespace Solsalio.Client.UtilClasses.ClientLogging.DosingDailyLog
{
    /// <summary>
    /// One dose given at this workstation, as the daily dosing log keeps it. The property names are
    /// the column names DailyDosingLogPopup binds its grid to.
    /// </summary>
    public class DailyDosingLogEntry
    {
        public Guid RecordID { get; set; }
        public string WorkstationID { get; set; }
        public int UserID { get; set; }
        public string UserDisplayID { get; set; }
        public int PatientID { get; set; }
        public string PatientDisplayID { get; set; }
        public int DoseNumber { get; set; }
        public double DoseAmt { get; set; }
        public int DrugTypeID { get; set; }
        public string DrugTypeDesc { get; set; }
        public int DoseTypeID { get; set; }
        public string DoseTypeDesc { get; set; }
        public DateTime DosedDate { get; set; }
        public DateTime TakeOnDate { get; set; }
        public bool IsTakeout { get; set; }

        /// <summary>
        /// The bottles the dose was taken from; the popup shows them as the entry's detail rows.
        /// </summary>
        public List<DailyDosingLogInventoryItem> Inventory { get; set; } = new List<DailyDosingLogInventoryItem>();
    }

    /// <summary>
    /// The split of one dose over up to three bottles.
    /// </summary>
    public class DailyDosingLogInventoryItem
    {
        public long PrimaryBottleID { get; set; }
        public long SecondaryBottleID { get; set; }
        public long TertiaryBottleID { get; set; }
        public string InvUnitTypeDesc { get; set; }
        public double TotalDoseAmount { get; set; }
        public double SubtractedAmountPrimaryBottle { get; set; }
        public double SubtractedAmountSecondaryBottle { get; set; }
        public double SubtractedAmountTertiaryBottle { get; set; }
    }
}
