/*
 * Contract for broadcast alerts: get unnotified alerts, alerts of one priority, or the last ten,
 * and mark one alert as notified for a user.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.BroadcastMessage;
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IBroadcastMessageCheckService
    {
        List<Message> GetUnnotifiedBroadcastAlerts();
        List<Message> GetAlertMessagesForPriority(int priorityID);
        List<Message> GetLast10Alerts();
        void MarkAlertAsNotified(int message_id, int user_id);
    }
}
