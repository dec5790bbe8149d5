/*
 * Data source contract: queue items, windows and announcements per site, image bytes by key, type
 * and format, and a location string for weather.
 */
using static Tortara.QueueView.Shared.Enumerators;
namespace Tortara.QueueView.Shared
{
    public interface IQueueViewDataService
    {
        QueueItemCollection GetCurrentQueue(int siteID,string SiteGroupIDList);
        WindowDefinitionCollection GetCurrentWindows(int siteID);
        AnnouncementCollection GetCurrentAnnouncements(int siteID);
        byte[] GetImage(string keyId,int type,int format);
        string GetCityStateForWeatherFromHomeClinicInfo();
    }
}
