/*
 * Kinds of notification display: a local or remote web page, a WPF or WinForms control, or the
 * list page.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public enum SubscriptionNotificationType
    {
        LocalWebPage = 1,
        RemoteWebPage = 2,
        WPFUserControl = 3,
        WinformsUserControl = 4,
        NotificationListPage = 5,
    }
}
