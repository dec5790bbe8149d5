using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    /// <summary>
    /// Holds the schedule and phase change details for one order detail. It has a day-dose flag and
    /// a drug type ID for each weekday, plus iXXDays and a non-weekly drug type.
    /// </summary>
    public class OrderSchedulePhaseChangeDtl
    {
        private long _lOrderDetailID;
        private long _lOrderHdrID;
        private int _iEntryPhaseTypeID;
        private int _iNewPhaseTypeID;
        private int _iProcessPhaseTypeID;
        /// <summary>
        /// Every flag defaults to false and every ID to 0. Nothing here checks that the weekday
        /// fields agree with iScheduleTypeID; any such consistency has to come from the code that
        /// fills this object.
        /// </summary>
        private int _iScheduleTypeID;
        private bool _bDDSunday;
        private bool _bDDMonday;
        private bool _bDDTuesday;
        private bool _bDDWednesday;
        private bool _bDDThursday;
        private bool _bDDFriday;
        private bool _bDDSaturday;
        private int _iSundayDrugTypeID;
        private int _iMondayDrugTypeID;
        private int _iTuesdayDrugTypeID;
        private int _iWednesdayDrugTypeID;
        private int _iThursdayDrugTypeID;
        private int _iFridayDrugTypeID;
        private int _iSaturdayDrugTypeID;
        private int _iXXDays;
        private int _iNonWeeklyDrugTypeID;

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderSchedulePhaseChangeDtl()
        {
        }

        #region Class Properties

        /// <summary>
        /// Gets/sets the Detail Order ID
        /// </summary>
        public long lOrderDetailID
        {
	        get {return _lOrderDetailID;}
	        set {_lOrderDetailID = value;}
        }

        /// <summary>
        /// Gets/sets the Header Order ID
        /// </summary>
        public long lOrderHdrID
        {
	        get {return _lOrderHdrID;}
	        set {_lOrderHdrID = value;}
        }

        /// <summary>
        /// Gets/sets the Entry Phase Type ID
        /// </summary>
        public int iEntryPhaseTypeID
        {
	        get {return _iEntryPhaseTypeID;}
	        set {_iEntryPhaseTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the New Phase Type ID
        /// </summary>
        public int iNewPhaseTypeID
        {
	        get {return _iNewPhaseTypeID;}
	        set {_iNewPhaseTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Process Phase Type ID
        /// </summary>
        public int iProcessPhaseTypeID
        {
	        get {return _iProcessPhaseTypeID;}
	        set {_iProcessPhaseTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Schedule Type ID
        /// </summary>
        public int iScheduleTypeID
        {
	        get {return _iScheduleTypeID;}
	        set {_iScheduleTypeID = value;}
        }

        /// <summary>
        /// Get's/sets the Sunday Day Dose flag
        /// </summary>
        public bool bDDSunday
        {
	        get {return _bDDSunday;}
	        set {_bDDSunday = value;}
        }

        /// <summary>
        /// Get's/sets the Monday Day Dose flag
        /// </summary>
        public bool bDDMonday
        {
	        get {return _bDDMonday;}
	        set {_bDDMonday = value;}
        }

        /// <summary>
        /// Get's/sets the Tuesday Day Dose flag
        /// </summary>
        public bool bDDTuesday
        {
	        get {return _bDDTuesday;}
	        set {_bDDTuesday = value;}
        }

        /// <summary>
        /// Get's/sets the Wednesday Day Dose flag
        /// </summary>
        public bool bDDWednesday
        {
	        get {return _bDDWednesday;}
	        set {_bDDWednesday = value;}
        }

        /// <summary>
        /// Get's/sets the Thursday Day Dose flag
        /// </summary>
        public bool bDDThursday
        {
	        get {return _bDDThursday;}
	        set {_bDDThursday = value;}
        }

        /// <summary>
        /// Get's/sets the Friday Day Dose flag
        /// </summary>
        public bool bDDFriday
        {
	        get {return _bDDFriday;}
	        set {_bDDFriday = value;}
        }

        /// <summary>
        /// Get's/sets the Saturday Day Dose flag
        /// </summary>
        public bool bDDSaturday
        {
	        get {return _bDDSaturday;}
	        set {_bDDSaturday = value;}
        }

        /// <summary>
        /// Get's/sets the Sunday Drug Type ID
        /// </summary>
        public int iSundayDrugTypeID
        {
	        get {return _iSundayDrugTypeID;}
	        set {_iSundayDrugTypeID = value;}
        }

        /// <summary>
        /// Get's/sets the Monday Drug Type ID
        /// </summary>
        public int iMondayDrugTypeID
        {
	        get {return _iMondayDrugTypeID;}
	        set {_iMondayDrugTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Tuesday Drug Type ID
        /// </summary>
        public int iTuesdayDrugTypeID
        {
	        get {return _iTuesdayDrugTypeID;}
	        set {_iTuesdayDrugTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Wednesday Drug Type ID
        /// </summary>
        public int iWednesdayDrugTypeID
        {
	        get {return _iWednesdayDrugTypeID;}
	        set {_iWednesdayDrugTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Thursday Drug Type ID
        /// </summary>
        public int iThursdayDrugTypeID
        {
	        get {return _iThursdayDrugTypeID;}
	        set {_iThursdayDrugTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Friday Drug Type ID
        /// </summary>
        public int iFridayDrugTypeID
        {
	        get {return _iFridayDrugTypeID;}
	        set {_iFridayDrugTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the Saturday Drug Type ID
        /// </summary>
        public int iSaturdayDrugTypeID
        {
	        get {return _iSaturdayDrugTypeID;}
	        set {_iSaturdayDrugTypeID = value;}
        }

        /// <summary>
        /// Gets/sets the XX Days
        /// </summary>
        public int iXXDays
        {
	        get {return _iXXDays;}
	        set {_iXXDays = value;}
        }

        /// <summary>
        /// Gets/sets the Non Weekly Drug Type ID
        /// </summary>
        public int iNonWeeklyDrugTypeID
        {
	        get {return _iNonWeeklyDrugTypeID;}
	        set {_iNonWeeklyDrugTypeID = value;}
        }
        
        #endregion
   }
}
