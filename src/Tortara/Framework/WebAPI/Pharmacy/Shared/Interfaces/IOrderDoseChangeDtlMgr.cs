/*
 * Contract to read, update and delete one dose-change order detail, keyed by a long detail ID;
 * delete also takes the deleting user's ID.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOrderDoseChangeDtlMgr
    {
        OrderDoseChangeDtl GetOrderDoseChangeDtl(long lOrderDetailID);        
        int UpdateOrderDoseChangeDtl(OrderDoseChangeDtl orderDoseChangeDtl);
       void DeleteOrderDoseChangeDtl(long lOrderDetailID, int deletedBy);
    }
}
