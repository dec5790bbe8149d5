/*
 * Contract for a site's dosing queue: list it, take the next entry for a workstation and user,
 * insert, remove, move to the bottom, mark at the window, and update hold status.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.Queuing;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IDosingQueueService
    {
        List<DosingQueueEntry> GetCurrentDosingQueue(int siteID);
        Queuing.DosingQueue.GetNextFromQueueResult GetNextFromQueue(string workstationID, string userID, int siteID);
        DosingQueueEntry GetPatientQueueEntryByID(int dosingQueueID);
        int InsertIntoDosingQueue(DosingQueueEntry toInsert);
        void RemoveFromQueue(DosingQueueEntry toRemove);
        void MoveToBottom(DosingQueueEntry toMove);
        void SetPatientAtWindow(DosingQueueEntry toSetAtWindow);
        /// <summary>
        /// Takes only a patient ID, with no site.
        /// </summary>
        bool IsPatientInQueue(int patientID);
        int[] GetTotalDosedToday(int siteID);
        void UpdateHoldStatus(int piDosingQueueId, string psStatus, int piPatientID, int piSiteID);
    }
}
