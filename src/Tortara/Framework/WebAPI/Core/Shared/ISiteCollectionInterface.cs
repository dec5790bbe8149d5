/*
 * Contract returning site collections: the home company's sites or all sites.
 */
namespace Tortara.Framework.WebAPI.Core.Shared
{
    public interface ISiteCollectionInterface
    {
        SiteCollection GetHomeCompanySites();

        SiteCollection GetAllSites();
    }
}
