/*
 * Holds one preparation record as plain settable values: patient, user and workstation, dispense
 * and take-on dates, dose amount and number, drug and dose type IDs, quantity, label texts, four
 * yes/no flags and a warning message. No property checks or derives anything, so each getter
 * returns whatever was last set. Clone builds a new instance with every property copied, so the
 * copy can be changed without touching the source.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation
{
    public class Preparation : ICloneable
    {
        #region
        /// <summary>
        /// Every instance starts with the same fixed string, so Clone has no need to copy it.
        /// </summary>
        private string CLASS_NAME = "Preparation";
        #endregion

        #region Member Variables

        /// <summary>
        /// Free text that the class only stores; Clone copies it along with the other properties.
        /// </summary>
        public string WarningMsg { get; set; }
        /// <summary>
        /// Starts false on every new instance. Clone copies the source's value, so a copy of a
        /// record marked retrieved reports true as well.
        /// </summary>
        private bool mbIsRetrieved = false;
        private long _lID;
        private int _iUserID;
        private string _sWorkstationID;
        private string _sProgramArea;
        private int _iPatientID;
        /// <summary>
        /// Dispense and take-on dates are kept as strings, so nothing here parses them or checks
        /// their format; any text set comes back unchanged.
        /// </summary>
        private string _dteDispenseDate;
        /// <summary>
        /// Held as a double, so fractional dose amounts are binary approximations and exact
        /// equality tests on them can fail.
        /// </summary>
        private double _dblDoseAmount;
        private int _iDoseNumber;
        private bool _bGuestDosing;
        private bool _bDetoxCurrent;
        private bool _bDetoxBlind;
        private bool _bMultiDoseBottle;
        private int _iDrugTypeId;

        /// <summary>
        /// Backs iPrimaryDoseTypeId, so the field and its property have different names; search for
        /// both when changing either one.
        /// </summary>
        private int _iDoseTypeId;
        private string _dteTakeOnDate;
        private string _sLabelInstructions;
        private string _sMultiDoseInstructions;
        private int _iQuantity;
        private string _sRxNumber;

        #endregion

        #region Properties

        public bool IsRetrieved { get { return mbIsRetrieved; } set { mbIsRetrieved = value; } }

        public long lID
        {
            get { return _lID; }
            set { _lID = value; }
        }

        public int iPatientID
        {
            get { return _iPatientID; }
            set { _iPatientID = value; }
        }

        public int iDoseNumber
        {
            get { return _iDoseNumber; }
            set { _iDoseNumber = value; }
        }

        public string dteTakeOnDate
        {
            get { return _dteTakeOnDate; }
            set { _dteTakeOnDate = value; }
        }

        public double dblDoseAmount
        {
            get { return _dblDoseAmount; }
            set { _dblDoseAmount = value; }
        }

        public int iDrugTypeId
        {
            get { return _iDrugTypeId; }
            set { _iDrugTypeId = value; }
        }

        /// <summary>
        /// Exposes _iDoseTypeId under a different name, and Clone copies it under this name.
        /// </summary>
        public int iPrimaryDoseTypeId
        {
            get { return _iDoseTypeId; }
            set { _iDoseTypeId = value; }
        }

        public string sLabelInstructions
        {
            get { return _sLabelInstructions; }
            set { _sLabelInstructions = value; }
        }

        public string sRxNumber
        {
            get { return _sRxNumber; }
            set { _sRxNumber = value; }
        }

        public string sMultiDoseInstructions
        {
            get { return _sMultiDoseInstructions; }
            set { _sMultiDoseInstructions = value; }
        }


        public int iQuantity
        {
            get { return _iQuantity; }
            set { _iQuantity = value; }
        }

        public int iUserID
        {
            get { return _iUserID; }
            set { _iUserID = value; }
        }

        public string sWorkstationID
        {
            get { return _sWorkstationID; }
            set { _sWorkstationID = value; }
        }

        public string sProgramArea
        {
            get { return _sProgramArea; }
            set { _sProgramArea = value; }
        }

        
        public bool bGuestDosing
        {
            get { return _bGuestDosing; }
            set { _bGuestDosing = value; }
        }

        public bool bDetoxCurrent
        {
            get { return _bDetoxCurrent; }
            set { _bDetoxCurrent = value; }
        }

        public bool bDetoxBlind
        {
            get { return _bDetoxBlind; }
            set { _bDetoxBlind = value; }
        }

        public bool bMultiDoseBottle
        {
            get { return _bMultiDoseBottle; }
            set { _bMultiDoseBottle = value; }
        }

        
        public string dteDispenseDate
        {
            get { return _dteDispenseDate; }
            set { _dteDispenseDate = value; }
        }
        
        #endregion

        #region Public Methods
        
        /// <summary>
        /// A clone of the Preparation with its own entity.
        /// </summary>
        public object Clone()
        {
            // Each of the 21 public properties is copied. All of them are value types or strings,
            // and strings can't be changed in place, so the copy shares no changeable state with
            // the source. The method returns object to meet ICloneable, so callers must cast the
            // result back to Preparation.
            return new Preparation
            {
                lID = this.lID,
                iPatientID = this.iPatientID,
                iDoseNumber = this.iDoseNumber,
                iDrugTypeId = this.iDrugTypeId,
                iPrimaryDoseTypeId = this.iPrimaryDoseTypeId,
                iQuantity = this.iQuantity,
                IsRetrieved = this.mbIsRetrieved,
                sLabelInstructions = this.sLabelInstructions,
                sMultiDoseInstructions = this.sMultiDoseInstructions,
                sProgramArea = this.sProgramArea,
                sRxNumber = this.sRxNumber,
                iUserID = this.iUserID,
                sWorkstationID = this.sWorkstationID,
                dblDoseAmount = this.dblDoseAmount,
                dteDispenseDate = this.dteDispenseDate,
                dteTakeOnDate = this.dteTakeOnDate,
                bDetoxBlind = this.bDetoxBlind,
                bDetoxCurrent = this.bDetoxCurrent,
                bGuestDosing = this.bGuestDosing,
                bMultiDoseBottle = this.bMultiDoseBottle,
                WarningMsg = this.WarningMsg
            };
        }
        #endregion
    }
}
