/*
 * Holds one amount entry of the kind SingleDose keeps in singleDoseAmounts, with its source bottle
 * and unit figures, and no logic.
 */
namespace Tortara.Framework.WebAPI.Opio.Shared
{
    public class SingleDoseAmount
    {
        public long ID { get; set; }
        public long DoseDetailID { get; set; }
        public int DoseTypeID { get; set; }
        public double DoseAmount { get; set; }
        public long SourceBottleId { get; set; }
        public float OneUnitMgs { get; set; }
        public float SmallestDose { get; set; }
        public int InventoryDispenseID { get; set; }
    }
}
