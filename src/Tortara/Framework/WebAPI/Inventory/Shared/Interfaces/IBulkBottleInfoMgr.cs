/*
 * Contract for listing bulk bottles by workstation and optional status, reading one bottle's
 * volume or info, and opening or closing a bottle.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IBulkBottleInfoMgr
    {
        BulkBottleInfoCollection GetBulkBottleCollection(string workstation_id, int? Status);
        double GetCurrentBottleVolume(int ID);
        int OpenBottle(int iSiteID, long lBulkBottleID, int iUserID, string sWorkstationID, string sComment);
        int CloseBottle(int iSiteID, long lBulkBottleID, int iUserID, string sWorkstationID, string sComment);
        BulkBottleInfo GetBottleInfo(long lBulkBottleID);
    }
}
