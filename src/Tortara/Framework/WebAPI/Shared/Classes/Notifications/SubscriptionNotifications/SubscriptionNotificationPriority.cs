/*
 * Notification priority levels, numbered 1 to 5, from regular up to an admin-only level.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public enum SubscriptionNotificationPriority
    {
        enuRegular = 1,
        enuHigh = 2,
        enuCritical = 3,
        enuTortara = 4,
        enuTortaraAdminOnly = 5
    }
}
