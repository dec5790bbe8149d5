/*
 * Describes a subscription notification: its type, priority, target, check type and targets,
 * display procedure and subscribers. Subscribers stays null until something assigns a list,
 * because the constructor does nothing.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public class SubscriptionNotification
    {
        public int ID { get; set; }
        public SubscriptionNotificationType NotificationType { get; set; }
        public SubscriptionNotificationPriority Priority { get; set; }
        public string NotificationTarget { get; set; }
        public string TypeName { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string CheckTarget { get; set; }
        public string DisplayProcedure { get; set; }
        public List<SubscriptionNotificationSubscriber> Subscribers { get; set; }
        public SubscriptionNotificationCheckType CheckType { get; set; }
        public string URLCheckKey { get; set; }

        public SubscriptionNotification() { }

    }
}
