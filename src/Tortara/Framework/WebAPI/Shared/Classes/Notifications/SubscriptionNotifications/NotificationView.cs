/*
 * Holds a description, header text and display text, with no logic.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public class NotificationView
    {
        public string Description { get; set; }
        public string HeaderText { get; set; }
        public string DisplayText { get; set; }

        public NotificationView()
        {

        }
    }
}
