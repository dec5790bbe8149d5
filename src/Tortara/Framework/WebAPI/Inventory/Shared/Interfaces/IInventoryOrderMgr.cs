/*
 * Contract for the inventory order cycle. It covers checking for orders on a date, generating
 * regular or special orders, and accepting, listing, fetching, receiving and deleting them, along
 * with reading and saving minimum quantities. Several reads return raw DataSets, while order items
 * travel as InventoryOrderItemCollection.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IInventoryOrderMgr
    {
        bool CheckForExistingOrdersCreatedFor(DateTime dateToCheck);

        InventoryOrder GenerateNewInventoryOrder(DateTime order_date, int siteID, int userID, string workstationID);

        DataSet RetrieveMinQuantities();

        DataSet RetreiveItemsForMultiplier();

        /// <summary>
        /// Unlike a regular order, a special order takes no workstation ID.
        /// </summary>
        InventoryOrder GenerateNewSpecialInventoryOrder(DateTime order_date, int siteID, int userID);

        int AcceptInventoryOrder(InventoryOrder order);

        List<Tuple<string, int>> GetOrderList();

        InventoryOrder GetOrder(int orderID);

        InventoryOrder GetOrderForReceipt(int orderID);

        DataSet RetrieveOrderTotals(int orderID);

        DataSet RetrieveUnorderedDoses(int orderID);

        bool ReceiveInventoryOrder(InventoryOrder order);

        bool DeleteInventoryOrder(int orderID);

        InventoryOrderItemCollection GetInventoryItems();

        bool SaveInventoryMinimums(InventoryOrderItemCollection items);
    }
}
