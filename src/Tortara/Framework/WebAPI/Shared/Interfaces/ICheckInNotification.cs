/*
 * Contract for check-in notification requests: read them for one user or for all, save a user's
 * requests from a DTO, delete one entry, and list a counselor's patients for selection.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Server.Assembly.Controllers.CheckInNotification;
using Tortara.Framework.WebAPI.SignalR.Shared;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface ICheckInNotification
    {
        List<CheckInNotificationEntry> GetNotificationRequestsForUser(int userID);
        List<CheckInNotificationEntry> GetNotificationRequests();
        int SaveNotificationRequestsForUser(CheckInNotificationDTO dto);
        int DeleteNotificationEntryForUser(CheckInNotificationEntry toDelete);
        List<PatientSelectionEntry> GetPatientsForSelectionList(int counselorID);
    }
}
