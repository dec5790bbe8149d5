/*
 * Whether a notification subscriber is one user (1) or a group (2).
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public enum SubscriptionNotificationSubscriberType
    {
        enuUser = 1,
        enuGroup = 2
    }
}
