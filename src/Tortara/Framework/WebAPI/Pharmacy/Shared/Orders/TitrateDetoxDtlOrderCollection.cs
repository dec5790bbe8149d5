using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    /// <summary>
    /// A list of titration or detox schedule rows. It can generate a stepped schedule toward stop
    /// doses, rebuild rows from a DataSet, and deep-copy itself.
    /// </summary>
    public class TitrateDetoxDtlOrderCollection : List<TitrateDetoxOrderDtl>,  ICloneable
    {
        private string CLASS_NAME = "TitrateDetoxDtlOrderCollection";

         #region Private Enum's

        /// <summary>
        /// These values are compared against the iChangeByOption argument: 1 means a fixed dose
        /// amount and 2 means a percentage of the running dose.
        /// </summary>
        private enum FixedChangeTypes
        {
            enuDoseAmount = 1,
            enuPercentage = 2
        }

        private enum ScheduleTypes
        {
            enuFixedSchedule = 1,
            enuCustomSchedule = 2
        }
        #endregion
        #region Constructor

        public TitrateDetoxDtlOrderCollection()
        {
        }

        #endregion
        #region Class Methods

        /// <summary>
        /// Method to clear out the collection that holds the titrate detail collections
        /// </summary>
        public void Clear()
        {
            try
            {
                base.Clear();
            }
        	catch (Exception )
        	{	   
                throw;
	        }
        }

        /// <summary>
        /// Method to remove the titrate detail entry from the collection
        /// </summary>
        /// <param name="iDetailID">Detail ID of the item to remove</param>
        public void Remove(long iDetailID)
        {
            try
            {
                // Duplicate detail IDs make SingleOrDefault throw. A missing ID is ignored.
                TitrateDetoxOrderDtl item = (this.Where<TitrateDetoxOrderDtl>(o => o.iDetailID == iDetailID).SingleOrDefault());
                if (item != null)
                {
                    base.Remove(item);
                }
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Method to check if the collection contains the submitted object
        /// </summary>
        /// <param name="iDetailID">Detail ID to check for</param>
        /// <returns>Boolean</returns>
        public bool Contains(long iDetailID)
        {
            try
            {
                TitrateDetoxOrderDtl item = (this.Where<TitrateDetoxOrderDtl>(o => o.iDetailID == iDetailID).SingleOrDefault());
                if (item != null)
                {
                    return true;
                }
                else
                {
                return false;
                }
            }
            catch (Exception )
            {
                throw;
            }
        }   
        /// <summary>
        /// Method to add a new titrate detail object to the collection
        /// </summary>
        /// <param name="titrateDetoxOrderDtl">Titrate detail item to add to the collection</param>
        public void AddNew(TitrateDetoxOrderDtl titrateDetoxOrderDtl)
        {
            try
            {
                // This calls List.Contains(T), which uses reference equality unless the item type
                // overrides Equals, so the same instance is never added twice.
                if (!this.Contains(titrateDetoxOrderDtl))
                {
                    Add(titrateDetoxOrderDtl);
                }
            }
            catch (Exception )
            {   
                throw;
            }
        }
        /// <summary>
        /// Function to instantiate a Titrate / Detox detail item and return the object instance
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="iDetailID"></param>
        /// <param name="iTitrateType"></param>
        /// <param name="sStatus"></param>
        /// <param name="dteChangeDate"></param>
        /// <param name="dblDose1"></param>
        /// <param name="dblDose2"></param>
        /// <param name="dblDose3"></param>
        /// <param name="dblDose4"></param>
        /// <param name="bDose1Changing"></param>
        /// <param name="bDose2Changing"></param>
        /// <param name="bDose3Changing"></param>
        /// <param name="bDose4Changing"></param>
        /// <param name="iChangeCenter"></param>
        /// <returns>TitrateDetoxOrderDtl</returns>
        public TitrateDetoxOrderDtl CreateTitrateDetoxOrderDtl(int iID, int iDetailID, int iTitrateType, string sStatus, 
                                                DateTime dteChangeDate, double dblDose1, double dblDose2, double dblDose3, double dblDose4,
                                                bool bDose1Changing, bool bDose2Changing, bool bDose3Changing, bool bDose4Changing,
                                                int iChangeCenter)
        {
            try
            {
                return new TitrateDetoxOrderDtl(iID, iDetailID, iTitrateType, sStatus,
                                                dteChangeDate, dblDose1, dblDose2, dblDose3, dblDose4,
                                                bDose1Changing, bDose2Changing, bDose3Changing, bDose4Changing,
                                                iChangeCenter);
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Function to generate the titrate collection item
        /// </summary>
        /// <returns>Collection of TitrateDetoxOrderDtl objects</returns>
        public TitrateDetoxDtlOrderCollection GenerateTitrateSchedule(int iChangeByOption, string dteStartDate, int iFixedInterval,
                                                 double dblChangeBy1, double dblStopDoseAt1,
                                                 double dblChangeBy2, double dblStopDoseAt2,
                                                 double dblChangeBy3, double dblStopDoseAt3,
                                                 double dblChangeBy4, double dblStopDoseAt4,
                                                 int eTitrateType, double dblCurrentDose1, double dblCurrentDose2,
                                                 double dblCurrentDose3, double dblCurrentDose4, int iDoseTypeID, Inventory.Shared.DoseTypeCollection doseTypeCollection, 
                                                 TitrateDetoxDtlOrderCollection titrateDetoxDtlOrderCollection)
        {
            try
            {
                double dblRunningDoseTotal1;
                double dblRunningDoseTotal2;
                double dblRunningDoseTotal3;
                double dblRunningDoseTotal4;

                //Initiate dose tracking variables
                //These variables keep track of finished titrations to stop the loop 
                bool bScheduleDose1Complete = false;
                bool bScheduleDose2Complete = false;
                bool bScheduleDose3Complete = false;
                bool bScheduleDose4Complete = false;

                // These flags are captured before the loop and so are always true. Every generated
                // row marks all four doses as changing.
                bool bDose1Changing = !bScheduleDose1Complete;
                bool bDose2Changing = !bScheduleDose2Complete;
                bool bDose3Changing = !bScheduleDose3Complete;
                bool bDose4Changing = !bScheduleDose4Complete;

                dblRunningDoseTotal1 = Convert.ToDouble(dblCurrentDose1);
                dblRunningDoseTotal2 = Convert.ToDouble(dblCurrentDose2);
                dblRunningDoseTotal3 = Convert.ToDouble(dblCurrentDose3);
                dblRunningDoseTotal4 = Convert.ToDouble(dblCurrentDose4);

                // iOperator is overwritten for each dose, so the titrate type written on each row
                // is the direction of the last dose handled in that pass, either 1 or 2.
                int iOperator = eTitrateType;
                string dteRunningChangeDate = dteStartDate;

                // Titration type 3: no change
                if (eTitrateType == 3)
                {
                    //Do nothing as the doses are remaining stable
                    return titrateDetoxDtlOrderCollection;
                }

                //Keep going until every dose has reached its stop value
                while (!bScheduleDose1Complete || !bScheduleDose2Complete || !bScheduleDose3Complete || !bScheduleDose4Complete)
                {
                    //Only perform the process if the dose has not reached the stop at value
                    //Operator 1 = plus, 2 = minus
                    if (!bScheduleDose1Complete)
                    {
                        // The direction comes from the starting dose, not the running total, so it
                        // stays fixed for the whole schedule. When the stop value equals the
                        // current dose, the direction is decrease, which reaches the stop on the
                        // first step.
                        if (dblStopDoseAt1 > dblCurrentDose1)
                        {
                            iOperator = 1;
                        }
                        else
                        {
                            iOperator = 2;
                        }
                        bScheduleDose1Complete = CalculateNewTitrateDose(iOperator, ref dblRunningDoseTotal1, ref dblChangeBy1, ref dblStopDoseAt1,
                                                                         iChangeByOption, iDoseTypeID, doseTypeCollection);
                        // A zero change would never reach the stop value, so the dose is marked
                        // complete to end the loop. The step for that pass has already been
                        // applied and recorded.
                        if (dblChangeBy1 == 0)
                        {
                            bScheduleDose1Complete = true;
                        }
                    }
                    if (!bScheduleDose2Complete)
                    {
                        if (dblStopDoseAt2 > dblCurrentDose2)
                        {
                            iOperator = 1;
                        }
                        else
                        {
                            iOperator = 2;
                        }
                        bScheduleDose2Complete = CalculateNewTitrateDose(iOperator, ref dblRunningDoseTotal2, ref dblChangeBy2, ref dblStopDoseAt2,
                                                                         iChangeByOption, iDoseTypeID, doseTypeCollection);
                        if (dblChangeBy2 == 0)
                        {
                            bScheduleDose2Complete = true;
                        }
                    }
                    if (!bScheduleDose3Complete)
                    {
                        if (dblStopDoseAt3 > dblCurrentDose3)
                        {
                            iOperator = 1;
                        }
                        else
                        {
                            iOperator = 2;
                        }
                        bScheduleDose3Complete = CalculateNewTitrateDose(iOperator, ref dblRunningDoseTotal3, ref dblChangeBy3, ref dblStopDoseAt3,
                                                                         iChangeByOption, iDoseTypeID, doseTypeCollection);
                        if (dblChangeBy3 == 0)
                        {
                            bScheduleDose3Complete = true;
                        }
                    }
                    if (!bScheduleDose4Complete)
                    {
                        if (dblStopDoseAt4 > dblCurrentDose4)
                        {
                            iOperator = 1;
                        }
                        else
                        {
                            iOperator = 2;
                        }

                        bScheduleDose4Complete = CalculateNewTitrateDose(iOperator, ref dblRunningDoseTotal4, ref dblChangeBy4, ref dblStopDoseAt4,
                                                                         iChangeByOption, iDoseTypeID, doseTypeCollection);
                        if (dblChangeBy4 == 0)
                        {
                            bScheduleDose4Complete = true;
                        }
                    }

                    // A running total of exactly zero is turned into -1, which AddDetailRecord
                    // reads as "leave unset". That dose's field stays at its default, and because
                    // the -1 carries over, later steps continue from -1.
                    if (dblRunningDoseTotal1 == 0)
                    {
                        dblRunningDoseTotal1 = -1;
                    }
                    if (dblRunningDoseTotal2 == 0)
                    {
                        dblRunningDoseTotal2 = -1;
                    }
                    if (dblRunningDoseTotal3 == 0)
                    {
                        dblRunningDoseTotal3 = -1;
                    }

                    if (dblRunningDoseTotal4 == 0)
                    {
                        dblRunningDoseTotal4 = -1;
                    }

                        titrateDetoxDtlOrderCollection.AddNew(
                                              AddDetailRecord(0, 0, iOperator, "Pending",
                                                              dteRunningChangeDate, Math.Round(dblRunningDoseTotal1, 2), 
                                                              Math.Round(dblRunningDoseTotal2, 2), Math.Round(dblRunningDoseTotal3, 2), 
                                                              Math.Round(dblRunningDoseTotal4, 2),
                                                            bDose1Changing, bDose2Changing, bDose3Changing, bDose4Changing, 0));

                        // The date goes through a string in the current culture and back on each
                        // pass. An iFixedInterval of 0 gives every row the same date.
                        dteRunningChangeDate = Convert.ToString(Convert.ToDateTime(dteRunningChangeDate).AddDays(iFixedInterval));
                    
                }
                return titrateDetoxDtlOrderCollection;
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// This function performs the arithmetic calculations performed to calculate the new titration dose amount
        /// </summary>
        /// <param name="iOperator">Operation to perform: Add (1) or Subtract (2)</param>
        /// <param name="dblRunningDoseTotal">The running total variable. This is a reference and has to be updated and revert back to the calling function.</param>
        /// <param name="dblChangeBy">The changing amount or percentage. This is a reference to ensure count numbers are returned to calling function.</param>
        /// <param name="dblStopAt">The threshold at which the calculations must stop</param>
        /// <returns> Boolean : False if threshold is not yet met. True if threshold is met</returns>
        private bool CalculateNewTitrateDose(int iOperator, ref double dblRunningDoseTotal, ref double dblChangeBy, ref double dblStopAt, 
                                                int iChangeByOption, int iDoseTypeID, Inventory.Shared.DoseTypeCollection doseTypeCollection)
        {
            try
            {
                double dblNewDoseChange = 0;
                Inventory.Shared.DoseType LowDoseType = new Inventory.Shared.DoseType();
                double dblPercentage;
                double dblActualAmount;
                double dblNewTotal, dblExistingTotal;

                dblExistingTotal = dblRunningDoseTotal;

                if(iChangeByOption == (int) FixedChangeTypes.enuPercentage )
                {
                    // Single throws if iDoseTypeID is missing from doseTypeCollection. A
                    // percentage step is taken from the running total, for example 10% of 50 gives
                    // 5.
                    LowDoseType = (from d in  doseTypeCollection where d.Id == iDoseTypeID select d).Single();

                    // Calculate the percentage
                    dblPercentage = dblChangeBy / 100;
                    dblNewDoseChange = dblRunningDoseTotal * dblPercentage;
                    
                    //Get the low dose amount
                    while ((from d in doseTypeCollection where d.Id == LowDoseType.Id select d).Single().SecondaryDoseType > 0)
                    {
                        // This follows the SecondaryDoseType chain down to the dose type that has
                        // none. A cycle in that chain never ends.
                        LowDoseType = (from d in doseTypeCollection where d.Id == (from d2 in doseTypeCollection where d2.Id == LowDoseType.Id select d2).Single().SecondaryDoseType select d).Single();
                    }
                }
                if (iOperator == 1)
                {
                    if (iChangeByOption == (int)FixedChangeTypes.enuDoseAmount)
                    {
                        dblRunningDoseTotal = dblRunningDoseTotal + dblChangeBy;
                    }
                    else if (iChangeByOption == (int)FixedChangeTypes.enuPercentage)
                    {
                        // New running total = exisiting running total + new dose change
                        dblNewTotal = dblRunningDoseTotal + dblNewDoseChange;

                        // Now we must calculate the corrent dose amount that will result from the formula above
                        dblActualAmount = doseTypeCollection.CalculateMaxPartialDose(LowDoseType.Id, dblNewTotal);

                        //If exisiting total is equal to actual amount, this mean the CalculateMaxPartialAmount function 
                        // has moved the decimal places away from the actual dose correctly. Just add the variance amount.
                        if (dblActualAmount == dblExistingTotal)
                        {
                            // When rounding to available dose units would leave the dose
                            // unchanged, one smallest unit of the low dose type is added so that
                            // each step moves the dose.
                            dblActualAmount = dblActualAmount + (from d in doseTypeCollection where d.Id == LowDoseType.Id select d).Single().SmallestAmount;
                        }

                        if (dblActualAmount != dblNewTotal)
                        {
                            // Several dose types were required
                            dblRunningDoseTotal = dblActualAmount;
                        }
                        else
                        {
                            // only one type of dosage - the formula calculation is the dose.
                            dblRunningDoseTotal = dblNewTotal;
                        }
                    }

                    //Check the new value against the stop at dose amount
                    
                    //If the change is an increase, increase the values to reach the new dose
                    if (dblRunningDoseTotal >= dblStopAt)
                    {
                        // An overshoot is clamped, so the last row lands exactly on the stop
                        // value. For example, 45 plus 10 with a stop at 50 gives 50.
                        dblRunningDoseTotal = dblStopAt;
                        return true;
                    }
                }
                else
                {
                    //If the change is a decrease, decrease the values to reach the new dose
                    if (iChangeByOption == (int)FixedChangeTypes.enuDoseAmount)
                    {
                        dblRunningDoseTotal = dblRunningDoseTotal - dblChangeBy;
                    }
                    else if (iChangeByOption == (int)FixedChangeTypes.enuPercentage)
                    {
                        dblNewTotal = dblRunningDoseTotal - dblNewDoseChange;

                        dblActualAmount = doseTypeCollection.CalculateMaxPartialDose(LowDoseType.Id, dblNewTotal);

                        //If exisiting total is equal to actual amount, this mean the CalculateMaxPartialAmount function 
                        // has moved the decimal places away from the actual dose correctly. Just subtract the variance amount.
                        if (dblActualAmount == dblExistingTotal)
                        {
                            dblActualAmount = dblActualAmount - (from d in doseTypeCollection where d.Id == LowDoseType.Id select d).Single().SmallestAmount;
                        }

                        if (dblActualAmount != dblNewTotal)
                        {
                            // Several dose types were required
                            dblRunningDoseTotal = dblActualAmount;
                        }
                        else
                        {
                            // only one type of dosage - the formula calculation is the dose.
                            dblRunningDoseTotal = dblNewTotal;
                        }
                    }

                    // A percentage decrease toward a stop of 0 shrinks each step but still moves
                    // the dose, because of the smallest-unit adjustment above when rounding would
                    // stall it.
                    if (dblRunningDoseTotal <= dblStopAt)
                    {
                        dblRunningDoseTotal = dblStopAt;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// This function adds a record to the titrate detail collection
        /// </summary>
        /// <param name="iID">Eveery detail item has a unique ID</param>
        /// <param name="iDetailID">Detail record ID the titration detail is associated with</param>
        /// <param name="iTitrateType">Titration Type of the titrate entry</param>
        /// <param name="sStatus">Status of the detail item: Pending etc.</param>
        /// <param name="dteChangeDate">Change Date indicating the titration date</param>
        /// <param name="dblDose1">New value for Dose 1</param>
        /// <param name="dblDose2">New value for Dose 2</param>
        /// <param name="dblDose3">New value for Dose 3</param>
        /// <param name="dblDose4">New value for Dose 4</param>
        /// <param name="bDose1Changing">Boolean flag to indicate that dose 1 is changing since it's value is not -1</param>
        /// <param name="bDose2Changing">Boolean flag to indicate that dose 2 is changing since it's value is not -1</param>
        /// <param name="bDose3Changing">Boolean flag to indicate that dose 3 is changing since it's value is not -1</param>
        /// <param name="bDose4Changing">Boolean flag to indicate that dose 4 is changing since it's value is not -1</param>
        /// <param name="iChangeCenter">The company centre ID associated with the titration change</param>
        /// <returns>TitrateDetoxOrderDtl</returns>
        public TitrateDetoxOrderDtl AddDetailRecord(int iID, int iDetailID, int iTitrateType, string sStatus, string dteChangeDate,
                                                    double dblDose1, double dblDose2, double dblDose3, double dblDose4, 
                                                    bool bDose1Changing, bool bDose2Changing, bool bDose3Changing, bool bDose4Changing,
                                                    int iChangeCenter)
        {
            try
            {
                TitrateDetoxOrderDtl titrateDetoxOrderDtl = new TitrateDetoxOrderDtl();

                titrateDetoxOrderDtl.iID = iID;
                titrateDetoxOrderDtl.iDetailID = iDetailID;
                titrateDetoxOrderDtl.iTitrateType = iTitrateType;
                titrateDetoxOrderDtl.sStatus = sStatus;
                titrateDetoxOrderDtl.bDose1Changing = bDose1Changing;
                titrateDetoxOrderDtl.bDose2Changing = bDose2Changing;
                titrateDetoxOrderDtl.bDose3Changing = bDose3Changing;
                titrateDetoxOrderDtl.bDose4Changing = bDose4Changing;
                titrateDetoxOrderDtl.iChangeCenter = iChangeCenter;
                // The date string is parsed with the current culture and throws FormatException on
                // text it cannot read.
                titrateDetoxOrderDtl.dteChangeDate = Convert.ToDateTime(dteChangeDate);

                if (dblDose1 != -1)
                {
                    titrateDetoxOrderDtl.dblDose1 = dblDose1;
                }
                if (dblDose2 != -1)
                {
                    titrateDetoxOrderDtl.dblDose2 = dblDose2;
                }

                if (dblDose3 != -1)
                {
                    titrateDetoxOrderDtl.dblDose3 = dblDose3;
                }
                if (dblDose4 != -1)
                {
                    titrateDetoxOrderDtl.dblDose4 = dblDose4;
                }
                return titrateDetoxOrderDtl;
            }
            catch (Exception )
            {   
                throw;
            }
        }
        /// <summary>
        /// This function fills the titration detail collection based on the data passed through.
        /// </summary>
        /// <param name="dsDetailCollection">Dataset containing multiple rows of decoded titrations</param>
        /// <param name="iChangeCenter">The Company centre - title change is associated with</param>
        /// <param name="dteStartDate">Start date for the titration</param>
        /// <param name="iOrderTypeID">Titration Type</param>
        /// <returns>TitrateDetoxDtlOrderCollection</returns>
        public TitrateDetoxDtlOrderCollection FillTitrateDetoxDtlOrderCollection(DataSet dsDetailCollection, int iOrderTypeID, int iChangeCenter, DateTime dteStartDate)
        {
            try
            {
                TitrateDetoxDtlOrderCollection tDtlOrderCollection = new TitrateDetoxDtlOrderCollection();
                TitrateDetoxOrderDtl tDetoxOrderDtl = new TitrateDetoxOrderDtl();

                if (dsDetailCollection.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dltRow in dsDetailCollection.Tables[0].Rows)
                    {
                        tDetoxOrderDtl.iID = 0;
                        tDetoxOrderDtl.iDetailID = 0;
                        tDetoxOrderDtl.iTitrateType = iOrderTypeID;
                        tDetoxOrderDtl.sStatus = "Pending";
                        // Convert.ToInt16 limits date_offset to the range of a short.
                        tDetoxOrderDtl.dteChangeDate = dteStartDate.AddDays(Convert.ToInt16(dltRow["date_offset"]));
                        tDetoxOrderDtl.dblDose1 = Convert.ToDouble(dltRow["process_dose1_amount"]);
                        tDetoxOrderDtl.dblDose2 = Convert.ToDouble(dltRow["process_dose2_amount"]);
                        tDetoxOrderDtl.dblDose3 = Convert.ToDouble(dltRow["process_dose3_amount"]);
                        tDetoxOrderDtl.dblDose4 = Convert.ToDouble(dltRow["process_dose4_amount"]);
                        tDetoxOrderDtl.bDose1Changing = (Convert.ToDouble(dltRow["entry_dose1_amount"]) == Convert.ToDouble(dltRow["process_dose1_amount"])) ? false : true;
                        tDetoxOrderDtl.bDose2Changing = (Convert.ToDouble(dltRow["entry_dose2_amount"]) == Convert.ToDouble(dltRow["process_dose2_amount"])) ? false : true;
                        tDetoxOrderDtl.bDose3Changing = (Convert.ToDouble(dltRow["entry_dose3_amount"]) == Convert.ToDouble(dltRow["process_dose3_amount"])) ? false : true;
                        tDetoxOrderDtl.bDose4Changing = (Convert.ToDouble(dltRow["entry_dose4_amount"]) == Convert.ToDouble(dltRow["process_dose4_amount"])) ? false : true;
                        tDetoxOrderDtl.iChangeCenter = iChangeCenter;

                        tDtlOrderCollection.AddNew(tDetoxOrderDtl);
                        
                        // A new instance is made for each row so that rows do not share one
                        // object. Otherwise AddNew would see the same reference and skip every row
                        // after the first.
                        tDetoxOrderDtl = new TitrateDetoxOrderDtl();
                    }
                }

                return tDtlOrderCollection;
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Function to clone the collection object
        /// </summary>
        public object Clone()
        {
            try
            {
                TitrateDetoxDtlOrderCollection dtlCollections = new TitrateDetoxDtlOrderCollection();

                dtlCollections.Capacity = this.Capacity;
                foreach (TitrateDetoxOrderDtl item in this)
                {
                    // Each item's own Clone is used, so the copy does not share row objects with
                    // this list. AddNew cannot skip anything here because every clone is a new
                    // reference.
                    dtlCollections.AddNew((TitrateDetoxOrderDtl)item.Clone());
                }

                return dtlCollections;
            }
            catch (Exception )
            {   
                throw;
            }
        }
        #endregion
    }
}
