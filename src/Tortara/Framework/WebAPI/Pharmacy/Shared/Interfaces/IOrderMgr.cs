/*
 * Contract for an order's life cycle. It reads an order by ID, saves the header, and has one save
 * per order kind: dose change, drug type change, schedule/phase change, special takeout and
 * custom. It also updates status, processes, deletes, and checks whether a patient has orders on a
 * date.
 */
using System;
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IOrderMgr
    {
        Order GetOrder(int OrderID);
        Order TitrateRetrieve(int iPatientID, bool bIncludePast);
        int UpdateStatus(int OrderID, int eOrderStatusID, int modBy );
        int SaveDoseChangeOrder(Orders.Order order);
        int SaveDrugTypeChangeOrder(Orders.Order order);
        int SaveSchedPhaseChangeOrder(Orders.Order order);
        int SaveSpecialTakeOutOrder(Orders.Order order);
        int SaveCustomOrder(Orders.Order order);
        int SaveOrderHdr(Order order);
        int DeleteOrder(int iOrderID, int modifiedBy);
        int ProcessOrder(int iOrderID, int iOrderTypeID, int iOrderDetailID, int iUserID);
        bool CheckForOrders(int patientID, DateTime processingDate);
        int SetDisplayDaily(Int64 order_id, bool display_daily);
    }
}
