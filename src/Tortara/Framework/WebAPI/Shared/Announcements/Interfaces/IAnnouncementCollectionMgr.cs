/*
 * Contract to read all announcements or only current ones, and to save or delete one; each write
 * returns an integer.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared.Announcements.Interfaces
{
    public interface IAnnouncementCollectionMgr
    {
         List<Announcement> GetAnnouncements();
         List<Announcement> GetCurrentAnnouncements();
        int SaveAnnouncement(Announcement ann);
        int DeleteAnnouncement(int id);
    }
}
