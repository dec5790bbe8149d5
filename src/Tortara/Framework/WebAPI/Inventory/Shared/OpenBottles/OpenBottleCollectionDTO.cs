/*
 * Bundles the five arguments for opening or closing a bottle, which IBulkBottleInfoMgr takes as
 * separate parameters.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.OpenBottles
{
    public class OpenBottleCollectionDTO
    {
        public int SiteID { get; set; }
        public long BulkBottleID { get; set; }
        public int UserID { get; set; }
        public string WorkstationID { get; set; }
        public string Comment { get; set; }
    }
}
