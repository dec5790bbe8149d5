/*
 * Contract returning the schedule type collection; it takes no arguments.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IScheduleTypeCollectionMgr
    {
        ScheduleTypeCollection GetScheduleTypeCollection();
    }
}
