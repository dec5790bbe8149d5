/*
 * Holds one bulk bottle's balance record: its ids, starting and current amounts, status, unit,
 * drug and dose type codes with their descriptions, and who entered, opened and closed it and
 * when. Every setter only stores its value, with no checks and nothing derived. Key joins the
 * unit, drug, dose and site ids into one string. BulkBottleInfoCollection fills instances from
 * data rows and looks them up by those same four ids. Clone builds a new instance property by
 * property, and the collection's Clone uses it to copy each item.
 */
using System;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>
    /// This Object holds the information about Bulk Bottles. Basically, it holds the
    /// information retrieved from the call to GetBulkBottleBalanceInfo. 
    /// </summary>
    public class BulkBottleInfo : ICloneable
    {
        #region PRIVATE INSTANCE MEMBER FIELDS
        private const string CLASS_NAME = "BulkBottleInfo";
        int _site_id;
        int _id;
        /// <summary>
        /// Strings start as null and stay null unless assigned, so callers reading LotNumber,
        /// BottleNumber or any display id must allow for null.
        /// </summary>
        string _lot_number = null;
        string _bottle_number = null;
        double _starting_amount;
        /// <summary>
        /// The current amount stays 0 if it is never assigned, so a 0 can mean either a real zero
        /// balance or that no value was loaded.
        /// </summary>
        double _current_amount;
        int _bottle_status_id;
        string _bottle_status_desc = null;
        int _inv_unit_type_id;
        string _inv_unit_type_desc = null;
        int _drug_type_id;
        string _drug_type_desc = null;
        int _dose_type_id;
        string _dose_type_desc = null;
        int _entered_by;
        string _entered_by_display_id = null;
        /// <summary>
        /// Dates default to DateTime.MinValue, and that is what an opened or closed date reads as
        /// when it was never set; no flag tells an unset date from a real one.
        /// </summary>
        DateTime _entered_date;
        int _opened_by;
        string _opened_by_display_id = null;
        DateTime _opened_date;
        string _workstation_id = null;
        int _closed_by;
        string _closed_by_display_id = null;
        DateTime _closed_date;
        /// <summary>
        /// Carried through unchanged; nothing in this class increments it.
        /// </summary>
        int _change_ctr;
        #endregion

        #region CONSTRUCTORS
        public BulkBottleInfo()
        {
        }
        #endregion

        #region ******************** PROPERTIES ********************
        public string Key
        {
            // Built on each read in the order unit, drug, dose, site, joined by hyphens:
            // UnitTypeId 2, DrugTypeId 15, DoseTypeId 3 and SiteId 1 give "2-15-3-1". Because it
            // is computed, it follows later changes to those four properties. Two bottles with the
            // same four ids share a key even when their Id differs.
            get { return UnitTypeId.ToString() + "-" + DrugTypeId.ToString() + "-" + DoseTypeId.ToString() + "-" + SiteId.ToString(); }
        }

        /// <summary>
        /// Used and PossibleDiscrepancy are plain flags without a backing field in the region
        /// above. Neither CreateBulkBottleInfo nor Clone sets them, so new and cloned objects both
        /// read false until a caller sets them.
        /// </summary>
        public bool Used
        {
            get; set;
        }

        public bool PossibleDiscrepancy
        {
            get; set;
        }
        public int SiteId
        {
            get
            {
                return _site_id;
            }
            set
            {
                _site_id = value;
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string LotNumber
        {
            get
            {
                return _lot_number;
            }
            set
            {
                _lot_number = value;
            }
        }

        public string BottleNumber
        {
            get
            {
                return _bottle_number;
            }
            set
            {
                _bottle_number = value;
            }
        }

        public double StartingAmount
        {
            get
            {
                return _starting_amount;
            }
            set
            {
                _starting_amount = value;
            }
        }

        public double CurrentAmount
        {
            get
            {
                return _current_amount;
            }
            set
            {
                _current_amount = value;
            }
        }

        public int BottleStatusId
        {
            get
            {
                return _bottle_status_id;
            }
            set
            {
                _bottle_status_id = value;
            }
        }

        public string BottleStatusDesc
        {
            get
            {
                return _bottle_status_desc;
            }
            set
            {
                _bottle_status_desc = value;
            }
        }

        public int UnitTypeId
        {
            get
            {
                return _inv_unit_type_id;
            }
            set
            {
                _inv_unit_type_id = value;
            }
        }

        public string UnitTypeDesc
        {
            get
            {
                return _inv_unit_type_desc;
            }
            set
            {
                _inv_unit_type_desc = value;
            }
        }

        public int DrugTypeId
        {
            get
            {
                return _drug_type_id;
            }
            set
            {
                _drug_type_id = value;
            }
        }

        public string DrugTypeDesc
        {
            get
            {
                return _drug_type_desc;
            }
            set
            {
                _drug_type_desc = value;
            }
        }

        public int DoseTypeId
        {
            get
            {
                return _dose_type_id;
            }
            set
            {
                _dose_type_id = value;
            }
        }

        public string DoseTypeDesc
        {
            get
            {
                return _dose_type_desc;
            }
            set
            {
                _dose_type_desc = value;
            }
        }

        public int EnteredBy
        {
            get
            {
                return _entered_by;
            }
            set
            {
                _entered_by = value;
            }
        }

        public string EnteredByDisplayId
        {
            get
            {
                return _entered_by_display_id;
            }
            set
            {
                _entered_by_display_id = value;
            }
        }

        public DateTime EnteredDate
        {
            get
            {
                return _entered_date;
            }
            set
            {
                _entered_date = value;
            }
        }

        public int OpenedBy
        {
            get
            {
                return _opened_by;
            }
            set
            {
                _opened_by = value;
            }
        }

        public string OpenedByDisplayId
        {
            get
            {
                return _opened_by_display_id;
            }
            set
            {
                _opened_by_display_id = value;
            }
        }

        public DateTime OpenedDate
        {
            get
            {
                return _opened_date;
            }
            set
            {
                _opened_date = value;
            }
        }

        /// <summary>
        /// The property is spelled WorksationID, while its field and the data column say
        /// workstation; anything that binds to it by name must use this spelling.
        /// </summary>
        public string WorksationID
        {
            get
            {
                return _workstation_id;
            }
            set
            {
                _workstation_id = value;
            }
        }

        public int ClosedBy
        {
            get
            {
                return _closed_by;
            }
            set
            {
                _closed_by = value;
            }
        }

        public string ClosedByDisplayId
        {
            get
            {
                return _closed_by_display_id;
            }
            set
            {
                _closed_by_display_id = value;
            }
        }

        public DateTime ClosedDate
        {
            get
            {
                return _closed_date;
            }
            set
            {
                _closed_date = value;
            }
        }

        public int ChangeCounter
        {
            get
            {
                return _change_ctr;
            }
            set
            {
                _change_ctr = value;
            }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Copies all 25 field-backed properties one by one into a new instance. Numbers and
        /// DateTimes are copied by value. Strings are shared references, but they are immutable, so
        /// one object cannot change the other's text. Key needs no copying because it is derived
        /// from the copied ids.
        /// </summary>
        public object Clone()
        {
            try
            {
                BulkBottleInfo oItem = new BulkBottleInfo();
                // The order of these assignments does not matter, because each setter only stores
                // its value with no side effects.
                oItem.BottleNumber = this.BottleNumber;
                oItem.BottleStatusId = this.BottleStatusId;
                oItem.BottleStatusDesc = this.BottleStatusDesc;
                oItem.ChangeCounter = this.ChangeCounter;
                oItem.ClosedBy = this.ClosedBy;
                oItem.ClosedByDisplayId = this.ClosedByDisplayId;
                oItem.ClosedDate = this.ClosedDate;
                oItem.CurrentAmount = this.CurrentAmount;
                oItem.DoseTypeDesc = this.DoseTypeDesc;
                oItem.DoseTypeId = this.DoseTypeId;
                oItem.DrugTypeDesc = this.DrugTypeDesc;
                oItem.DrugTypeId = this.DrugTypeId;
                oItem.EnteredBy = this.EnteredBy;
                oItem.EnteredByDisplayId = this.EnteredByDisplayId;
                oItem.EnteredDate = this.EnteredDate;
                oItem.Id = this.Id;
                oItem.LotNumber = this.LotNumber;
                oItem.OpenedBy = this.OpenedBy;
                oItem.OpenedByDisplayId = this.OpenedByDisplayId;
                oItem.OpenedDate = this.OpenedDate;
                oItem.SiteId = this.SiteId;
                oItem.StartingAmount = this.StartingAmount;
                oItem.UnitTypeDesc = this.UnitTypeDesc;
                oItem.UnitTypeId = this.UnitTypeId;
                oItem.WorksationID = this.WorksationID;

                return oItem;
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack trace intact; the try/catch adds
                // no handling of its own.
                throw;
            }
        }
        #endregion
    }
}
