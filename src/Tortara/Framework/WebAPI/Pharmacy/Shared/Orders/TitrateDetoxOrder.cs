/*
 * Extends Order with four change-by and stop pairs, a fixed-amount flag, an apply-changes value
 * and a detail collection. ProcessMiscInfo unpacks the semicolon-separated sMiscInfo of the order
 * passed in into those fields when its eOrderTypeID is 3, 5, 11 or 12; for other types the fields
 * are left as they were. Clone builds a new instance member by member and assigns most values
 * directly. Only the detail collection is replaced by the result of its own Clone.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    public class TitrateDetoxOrder: Order, ICloneable
    {
        const string CLASS_NAME = "TitrateDetoxOrder";

        #region Fields            
        /// <summary>
        /// ProcessMiscInfo fills the four change-by and stop pairs, the fixed-amount flag and the
        /// apply-changes value; the pairs default to 0 until they are parsed or assigned.
        /// </summary>
        private Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseInfo _doseInfo;
        private double _dblFixedChangeBy1;
        private double _dblFixedStop1;
        private double _dblFixedChangeBy2;
        private double _dblFixedStop2;
        private double _dblFixedChangeBy3;
        private double _dblFixedStop3;
        private double _dblFixedChangeBy4;
        private double _dblFixedStop4;
        private bool _bFixedAmount;
        private int _iApplyChanges;        
        private TitrateDetoxDtlOrderCollection _titrateDetoxDtlOrderCollection;
        #endregion

        #region Constructors         
        public TitrateDetoxOrder()
        {
        }
        #endregion

        #region Accessors

        public Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseInfo doseInfo
        {
            get { return _doseInfo; }
            set { _doseInfo = value; }
        }

        public double dblFixedChangeBy1
        {
            get { return _dblFixedChangeBy1; }
            set { _dblFixedChangeBy1 = value; }
        }

        public double dblFixedStop1
        {
            get { return _dblFixedStop1; }
            set { _dblFixedStop1 = value; }
        }

        public double dblFixedChangeBy2
        {
            get { return _dblFixedChangeBy2; }
            set { _dblFixedChangeBy2 = value; }
        }

        public double dblFixedStop2
        {
            get { return _dblFixedStop2; }
            set { _dblFixedStop2 = value; }
        }

        public double dblFixedChangeBy3
        {
            get { return _dblFixedChangeBy3; }
            set { _dblFixedChangeBy3 = value; }
        }

        public double dblFixedStop3
        {
            get { return _dblFixedStop3; }
            set { _dblFixedStop3 = value; }
        }

        public double dblFixedChangeBy4
        {
            get { return _dblFixedChangeBy4; }
            set { _dblFixedChangeBy4 = value; }
        }

        public double dblFixedStop4
        {
            get { return _dblFixedStop4; }
            set { _dblFixedStop4 = value; }
        }

        public bool bFixedAmount
        {
            get { return _bFixedAmount; }
            set { _bFixedAmount = value; }
        }

        public int iApplyChanges
        {
            get { return _iApplyChanges; }
            set { _iApplyChanges = value; }
        }

        public TitrateDetoxDtlOrderCollection titrateDetoxDtlOrderCollection
        {
            get { return _titrateDetoxDtlOrderCollection; }
            set { _titrateDetoxDtlOrderCollection = value; }
        }
        #endregion

        /// <summary>
        /// Acts on the order passed in, not on this instance, so to fill an order's own fields the
        /// caller passes that same order.
        /// </summary>
        public void ProcessMiscInfo(TitrateDetoxOrder titrateDetoxOrder)
        {
            try
            {
                // Only these four order types carry the packed layout. Elements 0 to 7 are four
                // change-by and stop pairs, element 8 selects fixed amount and element 9 is the
                // apply-changes value. The string must split into at least ten elements or
                // indexing throws IndexOutOfRangeException, and a null sMiscInfo throws
                // NullReferenceException.
                switch (titrateDetoxOrder.eOrderTypeID)
                {
                    case 3:
                    case 5:
                    case 11:
                    case 12:
                        //Miscellaneous info is special, needs additional handling if here
                        string[] arMiscInfoElements = titrateDetoxOrder.sMiscInfo.Split(';');

                        if (Convert.ToDouble(arMiscInfoElements[0].ToString().Length) > 0
                            && Convert.ToDouble(arMiscInfoElements[0]) > 0)
                        {
                            titrateDetoxOrder.dblFixedChangeBy1 = Convert.ToDouble(arMiscInfoElements[0]);
                            // The stop element is parsed only when its change-by is positive, and
                            // it must then hold a number in the current culture's format or
                            // FormatException is thrown.
                            titrateDetoxOrder.dblFixedStop1 = Convert.ToDouble(arMiscInfoElements[1]);
                        }

                        if (Convert.ToDouble(arMiscInfoElements[2].ToString().Length) > 0
                            && Convert.ToDouble(arMiscInfoElements[2]) > 0)
                        {
                            titrateDetoxOrder.dblFixedChangeBy2 = Convert.ToDouble(arMiscInfoElements[2]);
                            titrateDetoxOrder.dblFixedStop2 = Convert.ToDouble(arMiscInfoElements[3]);
                        }

                        if (Convert.ToDouble(arMiscInfoElements[4].ToString().Length) > 0
                            && Convert.ToDouble(arMiscInfoElements[4]) > 0)
                        {
                            titrateDetoxOrder.dblFixedChangeBy3 = Convert.ToDouble(arMiscInfoElements[4]);
                            titrateDetoxOrder.dblFixedStop3 = Convert.ToDouble(arMiscInfoElements[5]);
                        }

                        if (Convert.ToDouble(arMiscInfoElements[6].ToString().Length) > 0
                            && Convert.ToDouble(arMiscInfoElements[6]) > 0)
                        {
                            titrateDetoxOrder.dblFixedChangeBy4 = Convert.ToDouble(arMiscInfoElements[6]);
                            titrateDetoxOrder.dblFixedStop4 = Convert.ToDouble(arMiscInfoElements[7]);
                        }

                        // Element 8 is inverted: 0 means fixed amount and any other number means
                        // not fixed. For example, '5;40;0;;;;;;0;1' sets pair 1 to 5 and 40, skips
                        // pair 2 because 0 is not positive, skips pairs 3 and 4 because they are
                        // empty, sets bFixedAmount true and sets iApplyChanges to 1.
                        if (Convert.ToInt16(arMiscInfoElements[8].ToString()) == 0)
                        {
                            titrateDetoxOrder.bFixedAmount = true;
                        }
                        else
                        {
                            titrateDetoxOrder.bFixedAmount = false;
                        }

                        // Parsed as Int16 before being widened to int, so a value outside -32768
                        // to 32767 throws OverflowException.
                        titrateDetoxOrder.iApplyChanges = Convert.ToInt16(arMiscInfoElements[9]);
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the copy member by member through the property setters.
        /// </summary>
        public object Clone()
        {
            try
            {
                TitrateDetoxOrder _titrateDetoxOrder = new TitrateDetoxOrder();
                // Every member except the detail collection is assigned directly rather than
                // cloned, doseInfo and the Order detail members included.
                _titrateDetoxOrder.Action = this.Action;
                _titrateDetoxOrder.bApproved = this.bApproved;
                _titrateDetoxOrder.bFixedAmount = this.bFixedAmount;
                _titrateDetoxOrder.dblFixedChangeBy1 = this.dblFixedChangeBy1;
                _titrateDetoxOrder.dblFixedChangeBy2 = this.dblFixedChangeBy2;
                _titrateDetoxOrder.dblFixedChangeBy3 = this.dblFixedChangeBy3;
                _titrateDetoxOrder.dblFixedChangeBy4 = this.dblFixedChangeBy4;
                _titrateDetoxOrder.dblFixedStop1 = this.dblFixedStop1;
                _titrateDetoxOrder.dblFixedStop2 = this.dblFixedStop2;
                _titrateDetoxOrder.dblFixedStop3 = this.dblFixedStop3;
                _titrateDetoxOrder.dblFixedStop4 = this.dblFixedStop4;
                _titrateDetoxOrder.DoctorID = this.DoctorID;
                _titrateDetoxOrder.doseInfo = this.doseInfo;
                _titrateDetoxOrder.eOrderStatusID = this.eOrderStatusID;
                _titrateDetoxOrder.eOrderTypeID = this.eOrderTypeID;
                _titrateDetoxOrder.iApplyChanges = this.iApplyChanges;
                _titrateDetoxOrder.iCreatedBy = this.iCreatedBy;
                _titrateDetoxOrder.iModBy = this.iModBy;
                _titrateDetoxOrder.iPatientID = this.iPatientID;
                _titrateDetoxOrder.lChangeCtr = this.lChangeCtr;
                _titrateDetoxOrder.lCommentId = this.lCommentId;
                _titrateDetoxOrder.lOrderID = this.lOrderID;
                _titrateDetoxOrder.oOrderDoseChangeDtlCollection = this.oOrderDoseChangeDtlCollection;
                _titrateDetoxOrder.oOrderDrugTypeChangeDtl = this.oOrderDrugTypeChangeDtl;
                _titrateDetoxOrder.oOrderSchedulePhaseChangeDtl = this.oOrderSchedulePhaseChangeDtl;
                _titrateDetoxOrder.oOrderSpecialTakeoutsDtl = this.oOrderSpecialTakeoutsDtl;
                _titrateDetoxOrder.sCreateDate = this.sCreateDate;
                _titrateDetoxOrder.sMiscInfo = this.sMiscInfo;
                _titrateDetoxOrder.sModDate = this.sModDate;
                _titrateDetoxOrder.sNextProcessingDate = this.sNextProcessingDate;
                _titrateDetoxOrder.sReason = this.sReason;
                _titrateDetoxOrder.sRecommendations = this.sRecommendations;
                // The object returned by Clone is cast back to TitrateDetoxDtlOrderCollection,
                // which throws InvalidCastException for any other type. A null collection throws
                // NullReferenceException here, so the collection must be set before Clone is
                // called.
                _titrateDetoxOrder.titrateDetoxDtlOrderCollection = (TitrateDetoxDtlOrderCollection)this.titrateDetoxDtlOrderCollection.Clone();
                _titrateDetoxOrder.Verbal = this.Verbal;
                return _titrateDetoxOrder;
            }
            catch (Exception)
            {
                // Rethrows unchanged; the catch adds no handling.
                throw;
            }
        }
    }
}
