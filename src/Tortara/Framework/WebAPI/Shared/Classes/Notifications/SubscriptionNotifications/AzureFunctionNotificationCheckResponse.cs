/*
 * Holds an id, a name and a URI as a plain settable record with no logic.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications
{
    public class AzureFunctionNotificationCheckResponse
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string URI { get; set; }

        public AzureFunctionNotificationCheckResponse()
        {

        }
    }
}
