/*
 * Returns scheduler event items between two dates for a user, an event object and a group.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Scheduler;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Scheduler
{
  public interface ISchedEventItemInfoCollectionMgr
  {
    SchedEventItemInfoCollection GetSchedEventItemCollection(DateTime startDate, DateTime endDate, int userId, int schedEventObjectId, int group_id);
    /// <summary>
    /// Adds filters for event scope, status_ids with status_id_count, a patient id and the current
    /// user id.
    /// </summary>
    SchedEventItemInfoCollection2 GetSchedEventItem2Collection(DateTime startDate, DateTime endDate, int userId, int sched_event_object_id, int event_scope, string status_ids, int status_id_count, Int32 patient_id, int current_user_id, int group_id);
  }
}
