/*
 * Pairs one preparation record with a site ID and an override-check flag.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation
{
    public class PrepDTO
    {
        public Preparation PrepRecord { get; set; }
        public int SiteID { get; set; }
        public bool CheckForMessageOverrides { get; set; }
    }
}
