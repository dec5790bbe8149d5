/*
 * Contract for one inventory dispense by drug, dose and optional phase type.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IInventoryDispenseMgr
    {
        InventoryDispense GetInventoryDispense(int iDrugType, int iDoseType, int? iPhaseType);
    }
}
