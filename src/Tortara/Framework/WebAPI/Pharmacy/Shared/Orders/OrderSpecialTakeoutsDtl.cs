namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    /// <summary>
    /// Holds the takeout counts and return details for one order detail. The return date is kept as
    /// a string, so nothing here checks its format or that iSpecialTakeouts stays within
    /// iTotalTakeouts.
    /// </summary>
    public class OrderSpecialTakeoutsDtl
    {
        private long _lOrderDetailID;
        private long _lOrderHdrID;
        private int _iTotalTakeouts;
        private int _iSpecialTakeouts;
        /// <summary>
        /// This is a string despite the dte prefix, and it defaults to null.
        /// </summary>
        private string _dteScheduledReturnDate;
        private string _sVerification;

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderSpecialTakeoutsDtl()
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
        /// Gets/sets the Total Takeouts for the specialised takeout period
        /// </summary>
        public int iTotalTakeouts
        {
	        get { return _iTotalTakeouts;}
	        set { _iTotalTakeouts = value;}
        }

        /// <summary>
        /// Gets/sets the Number of Special Takeouts taken during the specialised takeout period 
        /// </summary>
        public int iSpecialTakeouts
        {
	        get { return _iSpecialTakeouts;}
	        set { _iSpecialTakeouts = value;}
        }

        /// <summary>
        /// Gets/sets the Scheduled Return Date
        /// </summary>
        public string dteScheduledReturnDate
        {
	        get {return _dteScheduledReturnDate;}
	        set {_dteScheduledReturnDate = value;}
        }

        /// <summary>
        /// Gets/sets the Verification
        /// </summary>
        public string sVerification
        {
            get { return _sVerification; }
            set { _sVerification = value; }
        }
        #endregion
   }
}
