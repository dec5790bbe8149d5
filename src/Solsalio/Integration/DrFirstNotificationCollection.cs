/*
 * Holds notification records in a BindingList, which raises change events when items are added or
 * removed.
 */
using Tortara.Framework.ExceptionManagement;
using System.ComponentModel;

namespace Solsalio.Integration
{
    public class DrFirstNotificationCollection : BindingList<DrFirstNotification>
    {
        private string CLASS_NAME = "DrFirstNotificationCollection";
    }
}
