/*
 * Contract returning the drug-type-change detail of an order, keyed by a long order ID.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOrderDrugTypeChangeDtlMgr
    {
        OrderDrugTypeChangeDtl GetOrderDrugTypeChangeDtl(long lOrderID);
    }
}
