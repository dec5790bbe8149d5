/*
 * Works with one scheduler event item: load and save it, reschedule it to new start and end times,
 * and delete it. It can also update or complete its status, read flags and notify a patient.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Scheduler;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Scheduler
{
  public interface ISchedEventItemInfoMgr
  {
    SchedEventItemInfo GetEventItem(int eventItemID, int group_id);
    int SaveEventItem(SchedEventItemInfo eventItem);

    int Reschedule(int eventItemId, DateTime startDateTime, DateTime endDateTime, int modifiedById);
    /// <summary>
    /// deleteAllSiblings selects whether related sibling items are removed along with this one.
    /// </summary>
    int Delete(int eventItemId, bool deleteAllSiblings, int modifiedById);
    int UpdateStatus(int eventItemId, short statusId, String comment, int modifiedById, DateTime modifiedDate, Int32 followUpEventId);
    int Complete(int eventItemId, short statusId, int modifiedById, Int32 followUpEventId);
    Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection GetFlags(Int32 KeyId, DateTime FlagDate, Int32 FlagType);
    Int32 NotifyPatient(Int32 eventItemQueueId, Int32 KeyId);
  }
}
