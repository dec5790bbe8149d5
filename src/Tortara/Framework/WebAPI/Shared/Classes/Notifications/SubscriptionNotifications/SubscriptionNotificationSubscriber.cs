/*
 * Links a subscriber, identified by its type id and its own id, to a subscription notification by
 * its id.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public class SubscriptionNotificationSubscriber
    {
        public int ID { get; set; }
        public int SubscriptionNotificationID { get; set; }
        public int SubscriberTypeID { get; set; }
        public int SubscriberID { get; set; }

        public SubscriptionNotificationSubscriber() { }
    }
}
