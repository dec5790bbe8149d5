/*
 * Whether an announcement shows on all sites (1) or one specific site (2).
 */
namespace Tortara.Framework.WebAPI.Shared
{
    public enum AnnouncmentSiteDisplayType
    {
        enuAllSites = 1,
        enuSpecificSite = 2
    }
}
