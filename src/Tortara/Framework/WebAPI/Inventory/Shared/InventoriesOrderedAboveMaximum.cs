using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>Represents an Inventory Order in BFS</summary>
    public class InventoryOrder
    {
        /// <summary>The default constructor.</summary>
        public InventoryOrder()
        {
            // The item collection starts empty so callers can add detail lines without a null
            // check; it can still be set to null later through the public setter.
            OrderDetailItems = new InventoryOrderItemCollection();
        }

        /// <summary>The values to represent the OrderHdr in the InventoryOrderHdr
        /// table.</summary>        
        public int ID { get; set; }
        /// <summary>The Order Number for the inventory order.</summary>
        public string OrderNumber { get; set; }
        /// <summary>The date the order is created.</summary>
        public DateTime CreateDate { get; set; }
        /// <summary>The ID of the user who created the order.</summary>
        public int CreateBy { get; set; }
        /// <summary>The date the order is received.</summary>
        public DateTime ReceivedDate { get; set; }
        /// <summary>The ID of the user who receives the order.</summary>
        public int ReceivedBy { get; set; }
        /// <summary>The collection of InventoryOrderDetailItem objects associated with the Inventory Order.</summary>
        public InventoryOrderItemCollection OrderDetailItems { get; set; }
        /// <summary>The comment id.</summary>
        /// <remarks>Added the following two mainly for SaveInventoryOrder method (caller: btnPrint_Click)</remarks>
        public int CommentID { get; set; }
        /// <summary>Received Order Comment ID</summary>
        public int ReceivedOrderCommentID { get; set; }
        /// <summary>Comment Text</summary>
        public string CommentText { get; set; }
        /// <summary>Received Order Comment Text</summary>
        public string ReceivedOrderCommentText { get; set; }
        /// <summary>Order For Date</summary>
        /// <remarks>For orders that aren't received yet, so don't have a received date, this value will be used as the created date.  Normally, the OrderForDate 
        /// will be set to a few days in the future.</remarks>
        public DateTime OrderForDate { get; set; }

        /// <summary>SaaS / NCM Workstation ID</summary>
        public string workstationID { get; set; }

    }

    /// <summary>Represents an Inventory Order Detail Item in an Inventory Order</summary>
    public class InventoryOrderItem
    {
        /// <summary>Default constructor.</summary>
        public InventoryOrderItem()
        {
        }

        /// <summary>The ID of the associated Inventory Order.</summary>
        public int InventoryOrderHdrID { get; set; }
        /// <summary>The ID of the Inventory Dispense object associated with the order item.</summary>
        public int InventoryDosesAllowedID { get; set; }
        /// <summary>The quantity ordered.</summary>
        public int QuantityOrdered { get; set; }
        /// <summary>The quantity shipped.</summary>
        public int QuantityShipped { get; set; }
        /// <summary>The quantity received.</summary>
        public int QuantityReceived { get; set; }
        /// <summary>The short description of the item being ordered.</summary>
        public string ShortDesc { get; set; }
        /// <summary>The long description of the item being ordered.</summary>
        public string LongDesc { get; set; }
        /// <summary>The drug type ID of the item being ordered.</summary>
        public int DrugTypeID { get; set; }
        /// <summary>The dose type ID of the item being ordered.</summary>
        public int DoseTypeID { get; set; }
        /// <summary>The dose amount (in MGs)  of the item being ordered.</summary>
        public double DoseAmount { get; set; }
        /// <summary>The doses in the bottle of the item being ordered.</summary>
        public int DosesInBottle { get; set; }
        /// <summary>The dose form ID of the item being ordered.</summary>
        public int DoseFormID { get; set; }

        /// <summary>The MinimumQuantity value is used when creating an Order at 
        /// microBFS/NCM/mBFS5000.  The value is passed from the server when the 
        /// Inventory Order temporary table is generated.  The microBFS/NCM/BFS5000
        /// calculates how many doses we had within a given set of days passed down 
        /// from the main server Administration application, and then divides it by 
        /// the number of days passed to generate an average doses per day.  This is 
        /// then used to determine how much stock we want to order based on how many 
        /// days worth of medications we want to stock.</summary>
        public int MinimumQuantity { get; set; }

        /// <summary>The Sequence ID value for the item.  This is used when displaying inventory items.</summary>
        public int SequenceID { get; set; }
    }

    /// <summary>Represents a collection of Inventory Order Items.</summary>
    public class InventoryOrderItemCollection : List<InventoryOrderItem>
    {
    }
}
