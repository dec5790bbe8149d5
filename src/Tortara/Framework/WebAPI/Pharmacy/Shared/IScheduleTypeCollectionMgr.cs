/*
 * Contract returning the schedule type collection; it takes no filter.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public interface IScheduleTypeCollectionMgr
    {
        DoseInformation.ScheduleTypeCollection GetScheduleTypeCollection();
    }
}
