/*
 * Keeps orders in a list and adds lookup, a presence test and removal by order ID next to the
 * list's positional access. Each ID lookup filters with Where and then calls SingleOrDefault, so
 * it yields null when nothing matches and throws InvalidOperationException when two orders share
 * an ID; IDs must stay unique. The catch blocks rethrow with a bare throw, so callers see the
 * original exception and stack.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    public class OrderCollection : List<Order>
    {
        private string CLASS_NAME = "OrderCollection";
        #region Constructors
        public OrderCollection()
        {
        }
        #endregion

        #region methods
        /// <summary>
        /// Looks up by ID. An int argument picks this overload too, as it hides List's own
        /// indexer; GetIndex reads by position.
        /// </summary>
        public Order this[long lOrderId]
        {
            get
            {
                return this.Where(o => o.lOrderID == lOrderId).SingleOrDefault<Order>();
            }
            set
            {
                var tOrder = this.Where(o => o.lOrderID == lOrderId).SingleOrDefault<Order>();
            }
        }
        /// <summary>
        /// Finds the single match and hands it to the list's Remove(Order) overload, which drops
        /// the first equal element. With no match the list receives null, and no order with that ID
        /// is removed.
        /// </summary>
        public void Remove(long lOrderId)
        {
            try
            {
                var tOrder = this.Where(o => o.lOrderID == lOrderId).SingleOrDefault<Order>();
                this.Remove(tOrder);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// This method checks to see if the OrderHdr object is in the collection.
        /// </summary>
        /// <param name="lOrderId">Order Hdr ID</param>
        /// <returns>Boolean</returns>
        public bool Contains(long lOrderId)
        {
            try
            {
                var tOrder = this.Where(o => o.lOrderID == lOrderId).SingleOrDefault<Order>();
                // An ID of 0 answers true whatever the list holds, and this is checked before the
                // match found above is used. Any other ID depends on whether the list contains
                // that match.
                if (lOrderId == 0)
                {
                    return true;
                }
                else if (this.Contains(tOrder))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Retrieves a member of the collection
        /// </summary>
        /// <param name="Index"></param>
        /// <returns>Order</returns>
        public Order GetIndex(int Index)
        {
            try
            {
                // An index below 0, or at or past Count, throws ArgumentOutOfRangeException.
                return base[Index];
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Creates a Order Object
        /// </summary>
        /// <returns>Order</returns>
        public Order CreateOrder(OrderDoseChangeDtlCollection oOrderDoseChangeDtlCollection, OrderSpecialTakeoutsDtl oOrderSpecialTakeoutsDtl, OrderDrugTypeChangeDtl oOrderDrugTypeChangeDtl, OrderSchedulePhaseChangeDtl oOrderSchedulePhaseChangeDtl, long lOrderID, int eOrderTypeID, int eOrderStatusID, string sNextProcessingDate, int iPatientID, string sReason, long lCommentId, int iModBy, string sModDate, int iCreatedBy, string sCreateDate, string sRecommendations, string sMiscInfo, bool bApproved, long lChangeCtr)
        {
            try
            {
                // Passes every argument straight to the Order constructor in the same order. The
                // new order is returned but not added to this collection, so callers Add it
                // themselves.
                return new Order(oOrderDoseChangeDtlCollection, oOrderSpecialTakeoutsDtl, oOrderDrugTypeChangeDtl, oOrderSchedulePhaseChangeDtl, lOrderID, eOrderTypeID, eOrderStatusID, sNextProcessingDate, iPatientID, sReason, lCommentId, iModBy, sModDate, iCreatedBy, sCreateDate, sRecommendations, sMiscInfo, bApproved, lChangeCtr);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion
    }
}
