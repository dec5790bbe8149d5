/*
 * Contract returning a patient's orders with process dates in a range, filtered by order type ID
 * and order status ID.
 */
using System;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOrderCollectionMgr
    {
        OrderCollection GetOrderCollectionByRange(int ipatientID, DateTime dteStartProcessDate, DateTime dteEndProcessDate, int iOrderTypeID, int iOrderStatusID);
    }
}
