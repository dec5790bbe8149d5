using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    /// <summary>
    /// A list of dose-change detail rows, which can be looked up by lOrderDetailID or by position.
    /// Duplicate IDs are not prevented, so a lookup by ID throws when two rows share one.
    /// </summary>
    public class OrderDoseChangeDtlCollection : List<OrderDoseChangeDtl>
    {
        private string CLASS_NAME = "OrderDoseChangeDtlCollection";

        public OrderDoseChangeDtlCollection()
        {
        }

        /// <summary>
        /// Gets / sets the OrderDoseChange object in the collection based on the lOrderDetailID
        /// </summary>
        public OrderDoseChangeDtl this[long lOrderDetailID]
        { 
            get 
            {
                // SingleOrDefault returns null when no row matches and throws
                // InvalidOperationException when more than one row does.
                return this.Where<OrderDoseChangeDtl>(o => o.lOrderDetailID == lOrderDetailID).SingleOrDefault();
            }
            set 
            {
                // The setter runs the lookup and discards the result, so assigning through this
                // indexer never changes the list.
                this.Where<OrderDoseChangeDtl>(o => o.lOrderDetailID == lOrderDetailID).SingleOrDefault();
            }
        }
        
        /// <summary>
        /// Gets / sets the OrderDoseChange object in the collection based on the index
        /// </summary>
        public OrderDoseChangeDtl this[int index]
        { 
            get 
            {
                // This indexer hides List's own int indexer, so this[0] always resolves here
                // rather than to the long overload. An index that is out of range throws
                // ArgumentOutOfRangeException.
                return this.ElementAt<OrderDoseChangeDtl>(index);
            }
        }
        /// <summary>
        /// Removes an OrderDetail that was identified by the lOrderDetailID property
        /// </summary>
        /// <param name="lOrderDetailID"></param>
        public void Remove(long lOrderDetailID)
        {   
            try
            {
                // When no row matches, item is null and base.Remove(null) returns false without
                // throwing. When two rows match, SingleOrDefault throws before anything is
                // removed.
                OrderDoseChangeDtl item = this.Where<OrderDoseChangeDtl>(o => o.lOrderDetailID == lOrderDetailID).SingleOrDefault();
                base.Remove(item);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Checks the collection for an OrderDetail that was identified by the lOrderDetailID property
        /// </summary>
        /// <param name="lOrderDetailID"></param>
        /// <returns></returns>
        public bool Contains(long lOrderDetailID)
        {
            try
            {
                IEnumerable<OrderDoseChangeDtl> enu = this.Where<OrderDoseChangeDtl>(o => o.lOrderDetailID == lOrderDetailID);
                // An ID of zero always reports true, even on an empty list. The match found above
                // is not used in that case.
                if (lOrderDetailID == 0)
                {
                    return true;
                }
                else
                {
                    if (enu.Count<OrderDoseChangeDtl>() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception )
            {
                throw;
            }
        }
        /// <summary>
        /// Get the collection item that is identified by the supplied index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns>OrderDoseChangeDtl object that matches the submitted index, otherwise null is returned</returns>
        public OrderDoseChangeDtl GetIndex(int Index)
        {
            try
            {
                // This goes through the int indexer, so an index that is out of range throws and
                // never returns null.
                return this[Index];
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Add a new OrderDoseChangeDtl object to the collection
        /// </summary>
        /// <param name="orderDoseChangeDtl"></param>
        public void AddNew(OrderDoseChangeDtl orderDoseChangeDtl)
        {
            try
            {
                this.Add(orderDoseChangeDtl);
            }
            catch (Exception )
            {   
                throw;
            }
        }
        /// <summary>
        /// Builds the SP parameter string of the stored procedure, usp_CreateDoseChangeDetailFromCollection which is
        /// used to create detail records in the database.
        ///  Format is: 'lOrderDetailID,eOrderStatusID,sProcessingDate,
        ///              dblEntryDose1Amount,dblEntryDose2Amount,dblEntryDose3Amount,dblEntryDose4Amount,
        ///              dblDose1Amount,dblDose2Amount,dblDose3Amount,dblDose4Amount,
        ///              dblProcessDose1Amount,dblProcessDose2Amount,dblProcessDose3Amount,dblProcessDose4Amount;'
        /// </summary>
        /// <returns></returns>
        public string BuildSPParameter()
        {
            try
            {
                // Rows are joined with ';' and the fields inside each row with ','. The dose amounts
                // are formatted with the invariant culture, so their decimal separator is always '.'.
                string sParameter = "";
                foreach (OrderDoseChangeDtl dtl in this)
                {
                    sParameter += dtl.lOrderDetailID + "," +
                                  dtl.eOrderStatusID + "," +
                                  dtl.sProcessingDate + "," +
                                  Convert.ToString(dtl.dblEntryDose1Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblEntryDose2Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblEntryDose3Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblEntryDose4Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose1Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose2Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose3Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose4Amount, CultureInfo.InvariantCulture) + "," +
                
                                  Convert.ToString(dtl.dblProcessDose1Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblProcessDose2Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblProcessDose3Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblProcessDose4Amount, CultureInfo.InvariantCulture) + ";";
                }
                //removing the last semicolon
                if (sParameter.Length > 0)
                {
                    // TrimEnd removes every trailing ';', not just the last one. That is harmless
                    // here because each row ends with a number.
                    sParameter = sParameter.TrimEnd(';');
                }
                return sParameter;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the SP parameter string of the stored procedure, usp_UpdateDoseChangeDetailFromCollection which is
        /// used to modify detail records in the database.
        ///  Format is: 'iDayOffset,
        ///              dblEntryDose1Amount,dblEntryDose2Amount,dblEntryDose3Amount,dblEntryDose4Amount,
        ///              dblDose1Amount,dblDose2Amount,dblDose3Amount,dblDose4Amount;'
        /// </summary>
        /// <returns></returns>
        public string BuildSPParameter(DateTime dteStartDate)
        {
            try
            {
                string sParameter = "";
                foreach (OrderDoseChangeDtl dtl in this)
                {
                    // The first field is a whole-day offset from dteStartDate, for example
                    // 2024-03-01 to 2024-03-04 gives 3. Convert.ToDateTime parses sProcessingDate
                    // with the current culture and throws FormatException on text it cannot read.
                    sParameter += DateDiff(dteStartDate, Convert.ToDateTime(dtl.sProcessingDate), "d")+ "," +
                                  Convert.ToString(dtl.dblEntryDose1Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblEntryDose2Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblEntryDose3Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblEntryDose4Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose1Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose2Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose3Amount, CultureInfo.InvariantCulture) + "," +
                                  Convert.ToString(dtl.dblDose4Amount, CultureInfo.InvariantCulture) + ";";
                }
                //removing the last semicolon
                if (sParameter.Length > 0)
                {
                    sParameter = sParameter.TrimEnd(';');
                }
                return sParameter;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Create an OrderDoseChange object and return the object instance
        /// </summary>
        /// <param name="lOrderDetailID"></param>
        /// <param name="lOrderHdrID"></param>
        /// <param name="eOrderStatusID"></param>
        /// <param name="sDetailStatusDesc"></param>
        /// <param name="sProcessingDate"></param>
        /// <param name="dblEntryDose1Amount"></param>
        /// <param name="dblEntryDose2Amount"></param>
        /// <param name="dblEntryDose3Amount"></param>
        /// <param name="dblEntryDose4Amount"></param>
        /// <param name="dblDose1Amount"></param>
        /// <param name="dblDose2Amount"></param>
        /// <param name="dblDose3Amount"></param>
        /// <param name="dblDose4Amount"></param>
        /// <returns>OrderDoseChangeDtl object</returns>
        public OrderDoseChangeDtl CreateOrderDoseChangeDtl(long lOrderDetailID, long lOrderHdrID, int eOrderStatusID, string sDetailStatusDesc,
                                                           string sProcessingDate, double dblEntryDose1Amount, double dblEntryDose2Amount, double dblEntryDose3Amount, double dblEntryDose4Amount,
                                                           double dblDose1Amount, double dblDose2Amount, double dblDose3Amount, double dblDose4Amount,
                                                           double dblProcessDose1Amount, double dblProcessDose2Amount, double dblProcessDose3Amount, double dblProcessDose4Amount)
        {
            try
            {
                return new OrderDoseChangeDtl(lOrderDetailID, lOrderHdrID, eOrderStatusID, sDetailStatusDesc,
                                              sProcessingDate, dblEntryDose1Amount, dblEntryDose2Amount, dblEntryDose3Amount, dblEntryDose4Amount,
                                              dblDose1Amount, dblDose2Amount, dblDose3Amount, dblDose4Amount,
                                              dblProcessDose1Amount, dblProcessDose2Amount, dblProcessDose3Amount, dblProcessDose4Amount);
            }
            catch (Exception )
            {
                throw;
            }
        }
        /// <summary>
        /// Calculates the difference between two date values.
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="diff"></param>
        /// <returns>Double - the difference between the date values</returns>
        public static double DateDiff(DateTime StartDate, DateTime EndDate, string diff)
        {
            try
            {
                TimeSpan t = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
                switch (diff)
                {
                    //	Hour
                    case "h":
                         return (System.Convert.ToDouble(t.TotalHours));
                    // Minutes
                    case "m":
                        return (System.Convert.ToDouble(t.TotalMinutes));
                    //	 Second
                    case "s":
                        return (System.Convert.ToDouble(t.TotalSeconds));
                    //	Ticks
                    case "t":
                       return (System.Convert.ToDouble(t.Ticks));
                    //	months
                    case "mm":
                        // The month count is an absolute value, so its order does not matter. For
                        // example, January to April gives 3.
                        return (System.Convert.ToDouble(Math.Abs((StartDate.Year - EndDate.Year) * 12 + StartDate.Month - EndDate.Month)));
                    //	years
                    case "yyyy":
                        // The year count is EndDate minus StartDate without Abs, so a later
                        // EndDate gives a positive result, the sign of the time units.
                        return (EndDate.Year - StartDate.Year);
                    //Quarters
                    case "q":
                        // Integer division truncates before Abs is applied, so 5 months gives 1
                        // quarter.
                        return (System.Convert.ToDouble(Math.Abs(((StartDate.Year - EndDate.Year) * 12 + StartDate.Month - EndDate.Month) / 3)));
                }

                //Return Days as Deafult Vlaue For Switch
                DateTime RoundEndDate = Convert.ToDateTime(EndDate.ToShortDateString());
                // Formatting to a short date string and parsing it back drops the time of day, so
                // 23:00 on one day and 01:00 the next count as 1 day. This round trip depends on
                // the current culture reading back its own short date format.
                DateTime RoundStartDate = Convert.ToDateTime(StartDate.ToShortDateString());

                //FInd the Difference Between The Two Dates
                t = new TimeSpan(RoundEndDate.Ticks - RoundStartDate.Ticks);
                return (System.Convert.ToDouble(t.TotalDays));

             }
            catch (Exception )
            {   
                throw;
            }
        }
    }
}
