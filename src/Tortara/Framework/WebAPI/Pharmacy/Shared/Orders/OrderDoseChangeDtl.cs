/*
 * Carries one dose-change detail as plain settable values: its own ID, a header ID, a status ID
 * with its description, a processing date kept as a string, and twelve dose amounts. The dose
 * amounts form three parallel sets of four numbered slots, named Entry, plain and Process. Nothing
 * is validated or derived, and each property just reads or writes its backing field.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    public class OrderDoseChangeDtl
    {
        private long _lOrderDetailID;
        private long _lOrderHdrID;
        private int _eOrderStatusID;
        private string _sDetailStatusDesc;
        private string _sProcessingDate;
        /// <summary>
        /// Slots 1 to 4 of the Entry set; the constructor fills them from the matching
        /// pdblEntryDose parameters in order.
        /// </summary>
        private double _dblEntryDose1Amount;
        private double _dblEntryDose2Amount;
        private double _dblEntryDose3Amount;
        private double _dblEntryDose4Amount;
        /// <summary>
        /// Slots 1 to 4 of the plain set, filled from pdblDose1Amount to pdblDose4Amount.
        /// </summary>
        private double _dblDose1Amount;
        private double _dblDose2Amount;
        private double _dblDose3Amount;
        private double _dblDose4Amount;
        /// <summary>
        /// Slots 1 to 4 of the Process set, filled from the last four constructor parameters.
        /// </summary>
        private double _dblProcessDose1Amount;
        private double _dblProcessDose2Amount;
        private double _dblProcessDose3Amount;
        private double _dblProcessDose4Amount;
        #region Constructors
        /// <summary>
        /// Leaves both IDs and the status at 0, the strings null and every dose amount at 0.0, so
        /// callers set the properties afterwards.
        /// </summary>
        public OrderDoseChangeDtl()
        {
        }

        /// <summary>
        /// Takes all seventeen values in field order and assigns them through the properties rather
        /// than the fields, so any logic placed in a setter also runs on construction. The
        /// parameters are positional, so swapping two double arguments still compiles but stores
        /// the amounts in the wrong slots. For example, passing 5 as the sixth argument puts 5 in
        /// dblEntryDose1Amount, whatever the caller meant it to be.
        /// </summary>
        public OrderDoseChangeDtl(long plOrderDetailID, long plOrderHdrID, int peOrderStatusID, string psDetailStatusDesc, string psProcessingDate, double pdblEntryDose1Amount, double pdblEntryDose2Amount, double pdblEntryDose3Amount, double pdblEntryDose4Amount, double pdblDose1Amount, double pdblDose2Amount, double pdblDose3Amount, double pdblDose4Amount, double pdblProcessDose1Amount, double pdblProcessDose2Amount, double pdblProcessDose3Amount, double pdblProcessDose4Amount)
        {
            lOrderDetailID = plOrderDetailID;
            lOrderHdrID = plOrderHdrID;
            eOrderStatusID = peOrderStatusID;
            sDetailStatusDesc = psDetailStatusDesc;
            sProcessingDate = psProcessingDate;
            dblEntryDose1Amount = pdblEntryDose1Amount;
            dblEntryDose2Amount = pdblEntryDose2Amount;
            dblEntryDose3Amount = pdblEntryDose3Amount;
            dblEntryDose4Amount = pdblEntryDose4Amount;
            dblDose1Amount = pdblDose1Amount;
            dblDose2Amount = pdblDose2Amount;
            dblDose3Amount = pdblDose3Amount;
            dblDose4Amount = pdblDose4Amount;
            dblProcessDose1Amount = pdblProcessDose1Amount;
            dblProcessDose2Amount = pdblProcessDose2Amount;
            dblProcessDose3Amount = pdblProcessDose3Amount;
            dblProcessDose4Amount = pdblProcessDose4Amount;
        }
        #endregion

        #region Properties
        public long lOrderDetailID
        {
            get
            {
                return _lOrderDetailID;
            }
            set
            {
                _lOrderDetailID = value;
            }
        }
        /// <summary>
        /// A second ID stored exactly as given; this class does not compare it with lOrderDetailID
        /// or with any order.
        /// </summary>
        public long lOrderHdrID
        {
            get
            {
                return _lOrderHdrID;
            }
            set
            {
                _lOrderHdrID = value;
            }
        }
        /// <summary>
        /// An int, so any value is accepted; its text counterpart sDetailStatusDesc is set
        /// separately and is not kept in step with it.
        /// </summary>
        public int eOrderStatusID
        {
            get
            {
                return _eOrderStatusID;
            }
            set
            {
                _eOrderStatusID = value;
            }
        }
        public string sDetailStatusDesc
        {
            get
            {
                return _sDetailStatusDesc;
            }
            set
            {
                _sDetailStatusDesc = value;
            }
        }
        /// <summary>
        /// Stored as a string with no parsing, so any format, or an empty value, passes through
        /// unchanged.
        /// </summary>
        public string sProcessingDate
        {
            get
            {
                return _sProcessingDate;
            }
            set
            {
                _sProcessingDate = value;
            }
        }
        /// <summary>
        /// Plain get and set. The other eleven dose properties follow the same pattern with no
        /// rounding or range check, so negative amounts are stored as given.
        /// </summary>
        public double dblEntryDose1Amount
        {
            get
            {
                return _dblEntryDose1Amount;
            }
            set
            {
                _dblEntryDose1Amount = value;
            }
        }
        public double dblEntryDose2Amount
        {
            get
            {
                return _dblEntryDose2Amount;
            }
            set
            {
                _dblEntryDose2Amount = value;
            }
        }
        public double dblEntryDose3Amount
        {
            get
            {
                return _dblEntryDose3Amount;
            }
            set
            {
                _dblEntryDose3Amount = value;
            }
        }
        public double dblEntryDose4Amount
        {
            get
            {
                return _dblEntryDose4Amount;
            }
            set
            {
                _dblEntryDose4Amount = value;
            }
        }
        public double dblDose1Amount
        {
            get
            {
                return _dblDose1Amount;
            }
            set
            {
                _dblDose1Amount = value;
            }
        }
        public double dblDose2Amount
        {
            get
            {
                return _dblDose2Amount;
            }
            set
            {
                _dblDose2Amount = value;
            }
        }
        public double dblDose3Amount
        {
            get
            {
                return _dblDose3Amount;
            }
            set
            {
                _dblDose3Amount = value;
            }
        }
        public double dblDose4Amount
        {
            get
            {
                return _dblDose4Amount;
            }
            set
            {
                _dblDose4Amount = value;
            }
        }
        public double dblProcessDose1Amount
        {
            get
            {
                return _dblProcessDose1Amount;
            }
            set
            {
                _dblProcessDose1Amount = value;
            }
        }
        public double dblProcessDose2Amount
        {
            get
            {
                return _dblProcessDose2Amount;
            }
            set
            {
                _dblProcessDose2Amount = value;
            }
        }
        public double dblProcessDose3Amount
        {
            get
            {
                return _dblProcessDose3Amount;
            }
            set
            {
                _dblProcessDose3Amount = value;
            }
        }
        public double dblProcessDose4Amount
        {
            get
            {
                return _dblProcessDose4Amount;
            }
            set
            {
                _dblProcessDose4Amount = value;
            }
        }
        #endregion

    }
}
