/*
 * Finds one site by id or a collection by name, and publishes a site.
 */
namespace Tortara.Framework.WebAPI.Core.Shared
{
    public interface ISiteInterface
    {
        Site GetSiteByID(int id);

        SiteCollection GetSiteByName(string name);

        int PublishSiteCreatedUpdatedToKafkaBus(Site siteInfo);
    }
}
