/*
 * Holds one dose amount entry as plain auto-properties with no logic or validation, so values such
 * as DoseAmount and OneUnitMgs keep exactly what callers assign.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public class SingleDoseAmount
    {
        public Int64 ID { get; set; }
        public Int64 DoseDetailID { get; set; }
        public Int32 DoseTypeID { get; set; }
        public Double DoseAmount { get; set; }
        public Int64 SourceBottleId { get; set; }
        public Single OneUnitMgs { get; set; }
        public Single SmallestDose { get; set; }
        public Int32 InventoryDispenseID { get; set; }
    }
}
