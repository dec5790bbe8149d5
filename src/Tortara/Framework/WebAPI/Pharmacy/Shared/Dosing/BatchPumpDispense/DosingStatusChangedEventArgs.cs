/*
 * Event data that reports a status change for one row, identified by a grid index, with the new
 * status text and how many doses were dispensed.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense
{
    public class DosingStatusChangedEventArgs : EventArgs
    {
        public int PrepareDailyPourGridIndex { get; set; }
        public string Status { get; set; }
        public int DosesDispensed { get; set; }

        public DosingStatusChangedEventArgs(int prepareDailyPourGridIndex, string status, int dosesDispensed)
        {
            this.PrepareDailyPourGridIndex = prepareDailyPourGridIndex;
            this.Status = status;
            this.DosesDispensed = dosesDispensed;
        }
    }
}
