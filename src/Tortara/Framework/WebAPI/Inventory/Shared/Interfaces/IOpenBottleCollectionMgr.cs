/*
 * Contract for listing open bottles per workstation, reading a bottle's volume, and opening or
 * closing one from a single DTO.
 */
using Tortara.Framework.WebAPI.Inventory.Shared.OpenBottles;

namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IOpenBottleCollectionMgr
    {
        OpenBottleCollection GetOpenBottleCollection(string workstation_id);
        double GetCurrentBottleVolume(int ID);
        int OpenBottle(OpenBottleCollectionDTO dto);
        int CloseBottle(OpenBottleCollectionDTO dto);
    }
}
