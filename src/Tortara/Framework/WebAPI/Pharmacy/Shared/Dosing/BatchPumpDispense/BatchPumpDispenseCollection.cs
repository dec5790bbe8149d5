/*
 * Bundles one patient's batch pump dispense in one object: the patient identifiers, the doses to
 * send, the split inventory to draw from, a status string and a dose number. It also carries
 * counters, which are plain public fields.
 */
using System;
using System.Linq;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense
{
    public class BatchPumpDispenseCollection
    {
        public BatchPumpDispenseCollection(string patientDisplayId, int patientId, SingleDoseCollection singleDoseCollection, SplitInventory splitInventory, string status, int doseNumber)
        {
            this.PatientDisplayId = patientDisplayId;
            this.PatientId = patientId;
            this.SingleDoseCollection = singleDoseCollection;
            // TotalDoses is counted once, here. Reassigning SingleDoseCollection or changing its
            // contents later does not update it.
            this.TotalDoses = singleDoseCollection.Count();
            this.SplitInventory = splitInventory;
            this.Status = status;
            this.DoseNumber = doseNumber;
        }

        public int PatientId { get; set; }
        public string PatientDisplayId { get; set; }
        public SingleDoseCollection SingleDoseCollection { get; set; }
        public SplitInventory SplitInventory { get; set; }
        /// <summary>
        /// Starts as Guid.Empty until a value is assigned.
        /// </summary>
        public Guid TrackingTransactionHeaderId { get; set; } = Guid.Empty;
        public string Status { get; set; }
        public int DosingStatusUpdatesReceived = 0;
        public int TotalDoses = 0;
        public int DoseNumber = 0;
    }
}
