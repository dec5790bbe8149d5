using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    /// <summary>
    /// Holds the entry, new and process drug type IDs and dose type IDs for one order detail row
    /// that is changing drug type. This is a plain holder with no checks, and every ID defaults to
    /// 0.
    /// </summary>
    public class OrderDrugTypeChangeDtl
    {
        private long _lOrderDetailID;
        private long _lOrderHdrID;
        private int _iEntryDrugTypeID;
        private int _iNewDrugTypeID;
        private int _iProcessDrugTypeID;
        private int _iEntryDoseTypeID;
        private int _iNewDoseTypeID;
        private int _iProcessDoseTypeID;

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderDrugTypeChangeDtl()
        {
        }

        /// <summary>
        /// Gets/sets the Detail Order ID
        /// </summary>
        public long lOrderDetailID
        {
            get { return _lOrderDetailID; }
            set { _lOrderDetailID = value; }
        }

        /// <summary>
        /// Gets/sets the Header Order ID
        /// </summary>
        public long lOrderHdrID
        {
            get { return _lOrderHdrID; }
            set { _lOrderHdrID = value; }
        }

        /// <summary>
        /// Gets/sets the Entry Drug Type ID
        /// </summary>
        public int iEntryDrugTypeID
        {
            get { return _iEntryDrugTypeID; }
            set { _iEntryDrugTypeID = value; }
        }
        /// <summary>
        /// Gets/sets the New Drug Type ID
        /// </summary>
        public int iNewDrugTypeID
        {
            get { return _iNewDrugTypeID; }
            set { _iNewDrugTypeID = value; }
        }
        /// <summary>
        /// Gets/sets the Process Drug Type ID
        /// </summary>
        public int iProcessDrugTypeID
        {
            get { return _iProcessDrugTypeID; }
            set { _iProcessDrugTypeID = value; }
        }

        /// <summary>
        /// Gets/sets the Entry Dose Type ID
        /// </summary>
        public int iEntryDoseTypeID
        {
            get { return _iEntryDoseTypeID; }
            set { _iEntryDoseTypeID = value; }
        }
        /// <summary>
        /// Gets/sets the New Dose Type ID
        /// </summary>
        public int iNewDoseTypeID
        {
            get { return _iNewDoseTypeID; }
            set { _iNewDoseTypeID = value; }
        }
        /// <summary>
        /// Gets/sets the Process Dose Type ID
        /// </summary>
        public int iProcessDoseTypeID
        {
            get { return _iProcessDoseTypeID; }
            set { _iProcessDoseTypeID = value; }
        }
    }
}
