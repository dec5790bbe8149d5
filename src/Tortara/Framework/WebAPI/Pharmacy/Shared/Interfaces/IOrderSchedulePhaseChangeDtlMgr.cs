/*
 * Contract returning the schedule/phase-change detail of an order, keyed by a long order ID.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOrderSchedulePhaseChangeDtlMgr
    {
        OrderSchedulePhaseChangeDtl GetOrderSchedulePhaseChangeDtl(long lOrderID);
    }
}
