/*
 * Returns the scheduler event object collection; the call takes no arguments.
 */
using Tortara.Framework.WebAPI.Shared.Scheduler;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Scheduler
{
    public interface ISchedEventObjectInfoCollectionMgr
    {
        SchedEventObjectInfoCollection GetSchedEventObjectCollection();
    }
}
