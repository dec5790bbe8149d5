/*
 * Holds SingleDose items and answers date-based questions about them, such as which days have
 * doses, how many dosing days there are and which doses fall on or after a day. AddAtIndex, AddNew
 * and AddNewAtIndex insert an item and then re-sort the whole list by TakeOnDate and DoseNumber,
 * so an item does not stay at the index the caller passes. Items added through List's own Add or
 * Insert are not re-sorted. Some filters compare only the calendar day through short date strings,
 * while others compare full DateTime values including the time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    public class SingleDoseCollection : List<SingleDose>
    {
        private String CLASS_NAME = "SingleDoseCollection";

        public SingleDoseCollection()
        {
        }

        /// <summary>
        /// Sorts a copy, then clears this list and refills it from that copy. Items with equal
        /// TakeOnDate values, time included, fall back to DoseNumber; List.Sort is not stable, so
        /// items equal on both may swap places.
        /// </summary>
        private void SortByTakeOnDate()
        {
            try
            {
                List<SingleDose> orderedSingleDoseCollection = new List<SingleDose>();

                foreach (SingleDose singleDose in this)
                {
                    orderedSingleDoseCollection.Add(singleDose);
                }
                orderedSingleDoseCollection.Sort((x, y) =>
                {
                    if (x != null && y != null)
                    {
                        if (Convert.ToDateTime(x.TakeOnDate).Equals(Convert.ToDateTime(y.TakeOnDate)))
                        {
                            return x.DoseNumber.CompareTo(y.DoseNumber);
                        }

                        return Convert.ToDateTime(x.TakeOnDate).CompareTo(Convert.ToDateTime(y.TakeOnDate));                        
                    }

                    return 0;
                });

                Clear();

                foreach (SingleDose singleDose in orderedSingleDoseCollection)
                {
                    this.Add(singleDose);
                }
            }
            catch (Exception)
            {
            }
        }


        // filter 
        public List<DateTime> GetDistinctTakeOnDates(DateTime? onOrAfter = null)
        {
            try
            {
                // An empty collection yields an empty list, whether or not onOrAfter is supplied.
                var startDate = this.OrderBy(sd => sd.TakeOnDate).Select(sd => sd.TakeOnDate).FirstOrDefault();

                // Without onOrAfter, the earliest TakeOnDate is the threshold, so every item
                // passes. Distinct works on full DateTime values: doses at 08:00 and 20:00 on the
                // same day give two entries, while two doses at 08:00 give one.
                return this.Where(sd => sd.TakeOnDate >= (onOrAfter ?? startDate)).Select(sd => sd.TakeOnDate).Distinct().ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<DateTime> GetStartAndEndDate()
        {
            try
            {
                // First throws InvalidOperationException on an empty collection. The result always
                // has two entries, earliest then latest; with one item, both entries are the same
                // value.
                var endDate = this.OrderByDescending(sd => sd.TakeOnDate).Select(sd => sd.TakeOnDate).First();
                var startDate = this.OrderBy(sd => sd.TakeOnDate).Select(sd => sd.TakeOnDate).First();

                return new List<DateTime> { startDate, endDate };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Will take the collection of doses for a given date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public SingleDoseCollection GetAllDosesForDate(DateTime date)
        {
            try
            {
                // Matches on the short date string only, so a dose at any time on the given day
                // matches. The result holds the same SingleDose objects in their current order,
                // not copies.
                IEnumerable<SingleDose> collecSingleDoses = this.Where(sd => sd.TakeOnDate.ToShortDateString() == date.ToShortDateString());
                SingleDoseCollection SingleDoseColleciton = new SingleDoseCollection();
                foreach (SingleDose sStruct in collecSingleDoses)
                {
                    SingleDoseColleciton.Add(sStruct);
                }
                return SingleDoseColleciton;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Will take the collection of doses on or after a given date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public SingleDoseCollection GetAllDosesOnOrAfterDate(DateTime date)
        {
            try
            {
                // Both sides are round-tripped through short date strings to drop the time. For
                // example, with a date of day 5 at 18:00, a dose on day 5 at 07:00 is still
                // included.
                IEnumerable<SingleDose> collecSingleDoses = this.Where(sd => DateTime.Parse(sd.TakeOnDate.ToShortDateString()) >= DateTime.Parse(date.ToShortDateString()));
                SingleDoseCollection SingleDoseColleciton = new SingleDoseCollection();
                foreach (SingleDose sStruct in collecSingleDoses)
                {
                    SingleDoseColleciton.Add(sStruct);
                }
                return SingleDoseColleciton;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method will return the number of dosings for a specific day             
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Int32 NumberOfDosesForDay(DateTime date)
        {
            try
            {
                // Counts by DoseDate rather than TakeOnDate, and includes skipped doses because
                // SkipDose is not checked.
                return this.Where(d => date.ToShortDateString() == d.DoseDate.ToShortDateString()).Count();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A linear scan by ID that returns on the first match, so duplicate IDs do not throw here.
        /// </summary>
        public Boolean Contains(Int64 lID)
        {
            try
            {
                foreach (SingleDose singleDoseStruct in this)
                {
                    if (singleDoseStruct.ID == lID)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Searches the singleDoseCollection argument and returns the index of the first item with
        /// the given ID, or -1 when none matches.
        /// </summary>
        public Int32 GetIndex(Int64 lID, SingleDoseCollection singleDoseCollection)
        {
            try
            {
                Int32 iIndex = -1;
                for (Int32 i = 0; i < singleDoseCollection.Count; i++)
                {
                    if (lID == singleDoseCollection[i].ID)
                    {
                        iIndex = i;
                        break;
                    }
                }
                if (iIndex >= 0)
                {
                    return iIndex;
                }
                return -1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void AddAtIndex(Int32 Index, SingleDose singleDose)
        {
            try
            {
                // Checks the item itself through List.Contains, not its ID; when the item is
                // already present, the call does nothing.
                if (this.Contains(singleDose) == false)
                {
                    Insert(Index, singleDose);
                    SortByTakeOnDate();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void AddNew(SingleDose singleDose)
        {
            try
            {
                // Inserting at Count appends the item; the sort that follows then moves it into
                // date order.
                AddNewAtIndex(Count, singleDose);
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        public void AddNewAtIndex(Int32 Index, SingleDose singleDose)
        {
            try
            {
                // Unlike AddAtIndex, there is no duplicate check here, so the same item can end up
                // in the list twice.
                Insert(Index, singleDose);
                SortByTakeOnDate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Will return the number of dosing days for a collection.  Will include takeouts but exclude skipped days.
        /// </summary>
        /// <param name="singleDoseCollection"></param>
        /// <returns></returns>
        public Int32 GetDosingDaysCount(SingleDoseCollection singleDoseCollection)
        {
            try
            {
                Int32 iDosingDays = 0;
                String sOld = "";
                String sNew = "";
                // Works on the argument, not on this. A new day is counted only when its date
                // differs from the previous item's, so the argument must be in date order; a day
                // that appears in two separate runs is counted twice.
                if (singleDoseCollection.Count > 0)
                {
                    foreach (SingleDose sd in singleDoseCollection)
                    {
                        // always number of days regardless of whether there are more than one takeouts or dispensings per day.
                        DateTime dtTakeOn = sd.TakeOnDate;
                        // Parsing the short date string back drops the time, so doses at different
                        // hours on the same day compare equal.
                        dtTakeOn = Convert.ToDateTime(dtTakeOn.ToShortDateString());
                        sNew = dtTakeOn.ToShortDateString();
                        if (sOld != sNew)
                        {
                            // Only the first item of each day decides whether it counts. For
                            // example, day 1 skipped, then day 1 taken, then day 2 taken gives 1,
                            // because the taken day-1 dose matches sOld.
                            if (!sd.SkipDose)
                            {
                                iDosingDays += 1;
                            }
                        }
                        sOld = sNew;
                    }
                }
                return iDosingDays;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool HasBulkDose(SingleDoseCollection singleDoseCollection)
        {
            try
            {
                Boolean _bReturnValue = false;
                foreach (SingleDose sd in singleDoseCollection)
                {
                    // Also reads the argument, not this. Returns true as soon as any non-skipped
                    // item has InventoryUnitTypeId 1, and false for an empty list.
                    if (sd.InventoryUnitTypeId == 1 && sd.SkipDose == false)
                    {
                        _bReturnValue = true;
                        break;
                    }
                }
                return _bReturnValue;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public SingleDoseCollection Clone()
        {
            try
            {
                SingleDoseCollection sdc = new SingleDoseCollection();
                foreach (SingleDose sd in this)
                {
                    // Each item is copied through its own Clone. AddNew re-sorts after every add,
                    // so the copy ends up in date order even if this list was not.
                    sdc.AddNew((SingleDose)sd.Clone());
                }
                return sdc;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
