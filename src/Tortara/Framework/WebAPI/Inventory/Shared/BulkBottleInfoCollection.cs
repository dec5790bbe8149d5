/*
 * Keeps a list of bulk bottle records, builds each record from a data row, and finds records by
 * database id, by list position, or by the unit, drug, dose and site ids that BulkBottleInfo.Key
 * also encodes. CreateBulkBottleInfo only returns the new object, so the caller must Add it. Clone
 * copies each item through BulkBottleInfo.Clone, so the copy and the original can be changed
 * independently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>
    /// This collection is used to hold a set of BulkBottleInfo objects. These are the objects that
    /// are returned by the procedure Nrcupd_BulkBottle_GetBulkBottleBalanceInfo. 
    /// </summary>
    public class BulkBottleInfoCollection : List<BulkBottleInfo>, ICloneable
    {
        private string CLASS_NAME = "BulkBottleInfoCollection";

        public BulkBottleInfoCollection()
        {
        }

        public virtual bool Contains(int ID)
        {
            try
            {
                // SingleOrDefault throws InvalidOperationException when two items share the Id, so
                // this returns true for one match, false for none, and throws for duplicates.
                // Taking an int makes it an overload beside List's Contains(BulkBottleInfo).
                if (this.Where(i => i.Id == ID).SingleOrDefault() != null)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region ******************** GET INDEXED ITEM ********************
        public virtual BulkBottleInfo GetIndex(int Index)
        {
            try
            {

                // An index below 0, or at or above Count, makes the list indexer throw
                // ArgumentOutOfRangeException.
                return this[Index];


            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region ******************** CREATE BULK BOTTLE INFO OBJECT ********************
        public virtual BulkBottleInfo CreateBulkBottleInfo(DataRow dr)
        {
            try
            {
                BulkBottleInfo oItem = new BulkBottleInfo();

                // Columns read without a DBNull check are required: a missing column throws
                // ArgumentException, and DBNull passed to Convert.ToInt32 or Convert.ToDateTime
                // throws InvalidCastException.
                oItem.Id = Convert.ToInt32(dr["bulk_bottle_id"]);
                oItem.SiteId = Convert.ToInt32(dr["site_id"]);

                // Parsed from text using the current culture; a DBNull here turns into an empty
                // string, and double.Parse throws FormatException on it.
                oItem.StartingAmount = double.Parse(dr["starting_amt"].ToString());
                if (dr["current_amt"] != System.DBNull.Value)
                {
                    // When current_amt is DBNull, CurrentAmount keeps its default of 0.
                    oItem.CurrentAmount = double.Parse(dr["current_amt"].ToString());
                }
                oItem.UnitTypeId = Convert.ToInt32(dr["inv_unit_type_id"]);
                // Description columns are not null-checked; a DBNull becomes an empty string
                // through ToString, not null.
                oItem.UnitTypeDesc = dr["unit_type_desc"].ToString();
                oItem.DrugTypeId = Convert.ToInt32(dr["drug_type_id"]);
                oItem.DrugTypeDesc = dr["drug_type_desc"].ToString();
                oItem.DoseTypeId = Convert.ToInt32(dr["dose_type_id"]);
                oItem.DoseTypeDesc = dr["dose_type_desc"].ToString();

                if (dr["bottle_number"] != System.DBNull.Value)
                {
                    oItem.BottleNumber = dr["bottle_number"].ToString();
                }

                if (dr["lot_number"] != System.DBNull.Value)
                {
                    oItem.LotNumber = dr["lot_number"].ToString();
                }

                oItem.BottleStatusId = Convert.ToInt32(dr["bottle_status_id"]);
                oItem.BottleStatusDesc = dr["status_desc"].ToString();
                oItem.EnteredBy = Convert.ToInt32(dr["entered_by"]);

                if (dr["entered_by_display_id"] != System.DBNull.Value)
                {
                    oItem.EnteredByDisplayId = dr["entered_by_display_id"].ToString();
                }
                oItem.EnteredDate = Convert.ToDateTime(dr["entry_date"]);

                // When any of these opened or closed columns is DBNull, the id stays 0, the
                // display id stays null and the date stays DateTime.MinValue.
                if (dr["opened_by"] != System.DBNull.Value)
                {
                    oItem.OpenedBy = Convert.ToInt32(dr["opened_by"]);
                }

                if (dr["opened_by_display_id"] != System.DBNull.Value)
                {
                    oItem.OpenedByDisplayId = dr["opened_by_display_id"].ToString();
                }

                if (dr["opened_date"] != System.DBNull.Value)
                {
                    oItem.OpenedDate = Convert.ToDateTime(dr["opened_date"]);
                }

                if (dr["closed_by"] != System.DBNull.Value)
                {
                    oItem.ClosedBy = Convert.ToInt32(dr["closed_by"]);
                }

                if (dr["closed_by_display_id"] != System.DBNull.Value)
                {
                    oItem.ClosedByDisplayId = dr["closed_by_display_id"].ToString();
                }

                if (dr["closed_date"] != System.DBNull.Value)
                {
                    oItem.ClosedDate = Convert.ToDateTime(dr["closed_date"]);
                }

                if (dr["workstation_id"] != System.DBNull.Value)
                {
                    oItem.WorksationID = dr["workstation_id"].ToString();
                }

                oItem.ChangeCounter = Convert.ToInt32(dr["change_ctr"]);

                return oItem;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual BulkBottleInfo GetBulkBottleInfo(int UnitTypeId, int DrugTypeId, int DoseTypeId, int siteID)
        {
            try
            {
                BulkBottleInfo oItem = null;
                foreach (BulkBottleInfo oInfo in this)
                {
                    // Every item is checked and the loop never breaks, so when several items
                    // match, the last one in list order is returned; when none match, the result
                    // is null. Unit 2, drug 15, dose 3 and site 1 select the same items whose Key
                    // is "2-15-3-1".
                    if (oInfo.UnitTypeId == UnitTypeId && oInfo.DrugTypeId == DrugTypeId && oInfo.DoseTypeId == DoseTypeId && oInfo.SiteId == siteID)
                    {
                        oItem = oInfo;
                    }
                }

                return oItem;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            try
            {
                BulkBottleInfoCollection oClone = new BulkBottleInfoCollection();
                foreach (BulkBottleInfo oInfo in this)
                {
                    // Each item is cloned instead of added by reference, so edits to the copy's
                    // items do not reach this list; the cloned items read Used and
                    // PossibleDiscrepancy as false.
                    object oCloneItem = oInfo.Clone();
                    oClone.Add((BulkBottleInfo)oCloneItem);
                }
                return oClone;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

    }
}
