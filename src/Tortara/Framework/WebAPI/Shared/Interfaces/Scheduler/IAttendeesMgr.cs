/*
 * Returns attendees for a group detail id and a site_ids string, optionally including inactive
 * ones.
 */
using System;
using Tortara.Framework.WebAPI.Shared.Scheduler;
namespace Tortara.Framework.WebAPI.Shared.Interfaces.Scheduler
{
  public interface IAttendeesMgr
  {
    Attendees GetAttendees(Int32 groupDetailId, String site_ids, Boolean includeInactive);
  }
}
