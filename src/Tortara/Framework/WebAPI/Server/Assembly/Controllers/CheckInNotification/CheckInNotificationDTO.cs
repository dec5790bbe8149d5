/*
 * Carries a list of check-in notification entries together with a user ID.
 */
namespace Tortara.Framework.WebAPI.Server.Assembly.Controllers.CheckInNotification
{
    using System.Collections.Generic;
    using Tortara.Framework.WebAPI.SignalR.Shared;

    public class CheckInNotificationDTO
    {
        public List<CheckInNotificationEntry> NotificationEntries { get; set; }
        public int UserID { get; set; }
    }
}
