/*
 * Event data that pairs a dose collection with the split inventory it draws from, so a handler
 * gets both the doses and the inventory to remove in one object.
 */
using System;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense
{
    public class InventoryRemovalEventArgs : EventArgs
    {
        public InventoryRemovalEventArgs(SingleDoseCollection singleDoseCollection, SplitInventory splitInventory)
        {
            this.SingleDoseCollection = singleDoseCollection;
            this.SplitInventory = splitInventory;
        }

        public SingleDoseCollection SingleDoseCollection { get; set; }
        public SplitInventory SplitInventory { get; set; }
    }
}
