/*
 * How a subscription notification is checked: by stored procedure, by Azure Functions URL, or by a
 * URL that is always displayed.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public enum SubscriptionNotificationCheckType
    { 
        StoredProc = 1,
        AzureFunctionUrl = 2,
        AlwaysDisplayUrl = 3
    }
}
