/*
 * Holds one dosing order as plain data: header values such as IDs, status codes, string dates and
 * flags, plus up to four detail objects for dose, takeout, drug-type and schedule-phase changes.
 * OrderCollection.CreateOrder passes its arguments straight into the 19-argument constructor,
 * which copies them through the property setters. Every property only reads or writes its field,
 * with no checks, conversion or links between values. OrderCollection finds orders by lOrderID, so
 * that value acts as the key once an order is in a list.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{

    /// <summary>
    /// A dosing order: header fields plus optional detail objects for dose, takeout, drug-type and
    /// schedule-phase changes.
    /// </summary>
    public class Order
    {
        #region Private Members
        /// <summary>
        /// The four detail references start null. Only the 19-argument constructor or their setters
        /// fill them, because the class never builds one itself, so check each for null before use.
        /// </summary>
        private OrderDoseChangeDtlCollection _oOrderDoseChangeDtlCollection;
        private OrderSpecialTakeoutsDtl _oOrderSpecialTakeoutsDtl;
        private OrderDrugTypeChangeDtl _oOrderDrugTypeChangeDtl;
        private OrderSchedulePhaseChangeDtl _oOrderSchedulePhaseChangeDtl;
        /// <summary>
        /// The field is spelled _lOrderId but is exposed as lOrderID. The parameterless constructor
        /// leaves it 0, and OrderCollection.Contains(0) returns true for any list, even one that
        /// holds no order with that ID.
        /// </summary>
        private long _lOrderId;
        private int _eOrderTypeID;
        private int _eOrderStatusID;
        /// <summary>
        /// Every date is held as a string and never parsed here. An empty or badly formed value is
        /// stored as it is.
        /// </summary>
        private string _sNextProcessingDate;
        private int _iPatientID;
        private string _sReason;
        private long _lCommentId;
        private int _iModBy;
        private string _sModDate;
        private int _iCreatedBy;
        private string _sCreateDate;
        private string _sRecommendations;
        private string _sMiscInfo;
        private bool _bApproved;
        private long _lChangeCtr;
        /// <summary>
        /// Neither constructor sets this field, so it holds default(OrderActions), the enum value
        /// 0, until Action is assigned.
        /// </summary>
        private OrderActions _eAction;
        private bool _verbal;
        private int _doctorID;
        private double _dblDoseWhenEntered;
        private int _iSignedStatus;
        /// <summary>
        /// Both nullable fields start null, so HasValue is false. After a caller assigns 0,
        /// HasValue is true.
        /// </summary>
        private int? _CustomOrderType;
        private int? _CustomCategory;
        private bool _AutoRenew;
        private int? _IntervalDays;
        #endregion


        /// <summary>
        /// Auto-properties kept apart from the field-backed ones below; the constructor does not
        /// set them.
        /// </summary>
        public bool DisplayDaily { get; set; }

        /// <summary>
        /// Neither constructor sets this property, so it stays null until assigned.
        /// </summary>
        public string sDoseParameter { get; set; }


        #region Constructors
        /// <summary>
        /// Leaves every field at its default: null references, 0 numbers, false flags.
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// Sets only the values passed in. DoctorID, Verbal, dblDoseWhenEntered, iSignedStatus, the
        /// nullable custom fields, AutoRenew, IntervalDays and Action keep their defaults.
        /// </summary>
        public Order(OrderDoseChangeDtlCollection poOrderDoseChangeDtlCollection, OrderSpecialTakeoutsDtl poOrderSpecialTakeoutsDtl, OrderDrugTypeChangeDtl poOrderDrugTypeChangeDtl, OrderSchedulePhaseChangeDtl poOrderSchedulePhaseChangeDtl, long plOrderID, int peOrderTypeID, int peOrderStatusID, string psNextProcessingDate, int piPatientID, string psReason, long plCommentId, int piModBy, string psModDate, int piCreatedBy, string psCreateDate, string psRecommendations, string psMiscInfo, bool pbApproved, long plChangeCtr)
        {
            // The constructor assigns through the public properties. Their setters store values
            // unchanged, so each argument, including null, reaches its field as passed.
            oOrderDoseChangeDtlCollection = poOrderDoseChangeDtlCollection;
            oOrderSpecialTakeoutsDtl = poOrderSpecialTakeoutsDtl;
            oOrderDrugTypeChangeDtl = poOrderDrugTypeChangeDtl;
            oOrderSchedulePhaseChangeDtl = poOrderSchedulePhaseChangeDtl;
            // OrderCollection lookups match on this value. If two orders in one list share an ID,
            // the indexer, Remove and Contains all throw InvalidOperationException from
            // SingleOrDefault.
            lOrderID = plOrderID;
            eOrderTypeID = peOrderTypeID;
            eOrderStatusID = peOrderStatusID;
            sNextProcessingDate = psNextProcessingDate;
            iPatientID = piPatientID;
            sReason = psReason;
            lCommentId = plCommentId;
            iModBy = piModBy;
            sModDate = psModDate;
            iCreatedBy = piCreatedBy;
            sCreateDate = psCreateDate;
            sRecommendations = psRecommendations;
            sMiscInfo = psMiscInfo;
            bApproved = pbApproved;
            // The counter is copied as passed. A caller that wants a new counter value must
            // compute it before building the order.
            lChangeCtr = plChangeCtr;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Neither constructor sets DoctorID, so it reads 0 until assigned.
        /// </summary>
        public int DoctorID
        {
            get
            {
                return _doctorID;
            }
            set
            {
                _doctorID = value;
            }
        }
        /// <summary>
        /// The dose recorded when the order was entered; it is stored separately from the detail
        /// amounts.
        /// </summary>
        public double dblDoseWhenEntered
        {
            get
            {
                return _dblDoseWhenEntered;
            }
            set
            {
                _dblDoseWhenEntered = value;
            }
        }
        /// <summary>
        /// Defaults to false with either constructor. Nothing here ties it to DoctorID or
        /// bApproved.
        /// </summary>
        public bool Verbal
        {
            get
            {
                return _verbal;
            }
            set
            {
                _verbal = value;
            }
        }
        /// <summary>
        /// May be null; no default collection is created.
        /// </summary>
        public OrderDoseChangeDtlCollection oOrderDoseChangeDtlCollection
        {
            get
            {
                return _oOrderDoseChangeDtlCollection;
            }
            set
            {
                _oOrderDoseChangeDtlCollection = value;
            }
        }
        public OrderSpecialTakeoutsDtl oOrderSpecialTakeoutsDtl
        {
            get
            {
                return _oOrderSpecialTakeoutsDtl;
            }
            set
            {
                _oOrderSpecialTakeoutsDtl = value;
            }
        }
        public OrderDrugTypeChangeDtl oOrderDrugTypeChangeDtl
        {
            get
            {
                return _oOrderDrugTypeChangeDtl;
            }
            set
            {
                _oOrderDrugTypeChangeDtl = value;
            }
        }
        public OrderSchedulePhaseChangeDtl oOrderSchedulePhaseChangeDtl
        {
            get
            {
                return _oOrderSchedulePhaseChangeDtl;
            }
            set
            {
                _oOrderSchedulePhaseChangeDtl = value;
            }
        }
        /// <summary>
        /// The value 0 is both the default and a value a caller can assign. Code reading this
        /// property cannot tell the two cases apart.
        /// </summary>
        public long lOrderID
        {
            get
            {
                return _lOrderId;
            }
            set
            {
                _lOrderId = value;
            }
        }
        /// <summary>
        /// A plain int, not an enum type, so any value is accepted.
        /// </summary>
        public int eOrderTypeID
        {
            get
            {
                return _eOrderTypeID;
            }
            set
            {
                _eOrderTypeID = value;
            }
        }
        /// <summary>
        /// A plain int, with no range check.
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
        /// <summary>
        /// Dates are strings throughout, so parse them before comparing.
        /// </summary>
        public string sNextProcessingDate
        {
            get
            {
                return _sNextProcessingDate;
            }
            set
            {
                _sNextProcessingDate = value;
            }
        }
        /// <summary>
        /// A plain int with no check, so 0 or a negative value is accepted.
        /// </summary>
        public int iPatientID
        {
            get
            {
                return _iPatientID;
            }
            set
            {
                _iPatientID = value;
            }
        }
        public string sReason
        {
            get
            {
                return _sReason;
            }
            set
            {
                _sReason = value;
            }
        }
        /// <summary>
        /// The comment ID is stored only as a number. This class holds no comment text to go with
        /// it.
        /// </summary>
        public long lCommentId
        {
            get
            {
                return _lCommentId;
            }
            set
            {
                _lCommentId = value;
            }
        }
        public int iModBy
        {
            get
            {
                return _iModBy;
            }
            set
            {
                _iModBy = value;
            }
        }
        public string sModDate
        {
            get
            {
                return _sModDate;
            }
            set
            {
                _sModDate = value;
            }
        }
        public int iCreatedBy
        {
            get
            {
                return _iCreatedBy;
            }
            set
            {
                _iCreatedBy = value;
            }
        }
        public string sCreateDate
        {
            get
            {
                return _sCreateDate;
            }
            set
            {
                _sCreateDate = value;
            }
        }
        public string sRecommendations
        {
            get
            {
                return _sRecommendations;
            }
            set
            {
                _sRecommendations = value;
            }
        }
        public string sMiscInfo
        {
            get
            {
                return _sMiscInfo;
            }
            set
            {
                _sMiscInfo = value;
            }
        }
        /// <summary>
        /// The approval flag is stored apart from eOrderStatusID, and neither setter changes the
        /// other value.
        /// </summary>
        public bool bApproved
        {
            get
            {
                return _bApproved;
            }
            set
            {
                _bApproved = value;
            }
        }
        /// <summary>
        /// Stored as given; this class never increments it.
        /// </summary>
        public long lChangeCtr
        {
            get
            {
                return _lChangeCtr;
            }
            set
            {
                _lChangeCtr = value;
            }
        }
        /// <summary>
        /// Not set by either constructor, so it reads 0 until assigned. Any int is accepted.
        /// </summary>
        public int iSignedStatus
        {
            get { return _iSignedStatus; }
            set { _iSignedStatus = value; }
        }
        /// <summary>
        /// Null means the value is not set; it is not the same as 0.
        /// </summary>
        public int? CustomOrderType
        {
            get { return _CustomOrderType; }
            set { _CustomOrderType = value; }
        }
        /// <summary>
        /// Works like CustomOrderType: null means unset, and assigning 0 makes HasValue true.
        /// </summary>
        public int? CustomCategory
        {
            get { return _CustomCategory; }
            set { _CustomCategory = value; }
        }

        /// <summary>
        /// AutoRenew and IntervalDays are stored independently. Setting AutoRenew to true does not
        /// require IntervalDays to have a value, and a null interval does not clear the flag.
        /// </summary>
        public bool AutoRenew
        {
            get { return _AutoRenew; }
            set { _AutoRenew = value; }
        }

        /// <summary>
        /// Null means no interval, which differs from 0.
        /// </summary>
        public int? IntervalDays
        {
            get { return _IntervalDays; }
            set { _IntervalDays = value; }
        }

        /// <summary>
        /// Reading Action on an order built by either constructor returns the zero value of
        /// OrderActions, because neither constructor takes it as an argument.
        /// </summary>
        public OrderActions Action
        {
            get
            {
                return _eAction;
            }
            set
            {
                _eAction = value;
            }
        }
        #endregion

      

    }
}
