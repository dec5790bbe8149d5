/*
 * Contract that builds a dose-change detail collection from a DataSet the caller already holds.
 */
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOrderDoseChangeDtlCollectionMgr
    {
        OrderDoseChangeDtlCollection FillDoseChangeDtlCollection(DataSet ds);
    }
}
