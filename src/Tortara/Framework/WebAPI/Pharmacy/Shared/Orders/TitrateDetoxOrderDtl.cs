/*
 * Holds one detail step: an ID, a detail ID, a type value, status text, a change date, four dose
 * values each with its own changing flag, and a change-center value. Objects are built either with
 * the full constructor, which routes every argument through its property setter, or with the empty
 * constructor followed by later assignment. Clone creates a new instance and copies every backing
 * field. All fields are value types or strings, so the copy shares no mutable state with the
 * original.
 */
using System;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    public class TitrateDetoxOrderDtl: ICloneable
    {
        const string CLASS_NAME = "TitrateDetoxOrderDtl";

        #region Fields

        private int _iID;        
        private int _iDetailID;        
        private int _iTitrateType;        
        private string _sStatus;        
        private DateTime _dteChangeDate;        
        private double _dblDose1;        
        private double _dblDose2;        
        private double _dblDose3;        
        private double _dblDose4;        
        private bool _bDose1Changing;        
        private bool _bDose2Changing;        
        private bool _bDose3Changing;        
        private bool _bDose4Changing;        
        private int _iChangeCenter;        

        #endregion

        #region Constructors

        /// <summary>
        /// Assigns every argument through its property setter in parameter order. No value is
        /// checked, so any status text, date or dose is accepted.
        /// </summary>
        public TitrateDetoxOrderDtl(
            int piID,
            int piDetailID,
            int piTitrateType,
            string psStatus,
            DateTime pdteChangeDate,
            double pdblDose1,
            double pdblDose2,
            double pdblDose3,
            double pdblDose4,
            bool pbDose1Changing,
            bool pbDose2Changing,
            bool pbDose3Changing,
            bool pbDose4Changing,
            int piChangeCenter
            )
        {
            this.iID = piID;
            this.iDetailID = piDetailID;
            this.iTitrateType = piTitrateType;
            this.sStatus = psStatus;
            this.dteChangeDate = pdteChangeDate;
            this.dblDose1 = pdblDose1;
            this.dblDose2 = pdblDose2;
            this.dblDose3 = pdblDose3;
            this.dblDose4 = pdblDose4;
            this.bDose1Changing = pbDose1Changing;
            this.bDose2Changing = pbDose2Changing;
            this.bDose3Changing = pbDose3Changing;
            this.bDose4Changing = pbDose4Changing;
            this.iChangeCenter = piChangeCenter;
        }
        #endregion
        #region Accessors

        /// <summary>
        /// Leaves every field at its default: 0 for numbers, false for the changing flags, a null
        /// status and DateTime.MinValue for the change date. Clone starts from this constructor.
        /// </summary>
        public TitrateDetoxOrderDtl() 
        {
        }

        public int iID
        {
            get { return this._iID; }
            set { this._iID = value; }
        }

        public int iDetailID
        {
            get { return this._iDetailID; }
            set { this._iDetailID = value; }
        }

        public int iTitrateType
        {
            get { return this._iTitrateType; }
            set { this._iTitrateType = value; }
        }

        /// <summary>
        /// Status is free text, and no fixed set of values is enforced here.
        /// </summary>
        public string sStatus
        {
            get { return this._sStatus; }
            set { this._sStatus = value; }
        }

        public DateTime dteChangeDate
        {
            get { return this._dteChangeDate; }
            set { this._dteChangeDate = value; }
        }

        /// <summary>
        /// The four doses and the four changing flags are stored independently. Setting a dose does
        /// not set its flag, and a flag may be true while its dose is 0.
        /// </summary>
        public double dblDose1
        {
            get { return this._dblDose1; }
            set { this._dblDose1 = value; }
        }

        public double dblDose2
        {
            get { return this._dblDose2; }
            set { this._dblDose2 = value; }
        }

        public double dblDose3
        {
            get { return this._dblDose3; }
            set { this._dblDose3 = value; }
        }

        public double dblDose4
        {
            get { return this._dblDose4; }
            set { this._dblDose4 = value; }
        }

        public bool bDose1Changing
        {
            get { return this._bDose1Changing; }
            set { this._bDose1Changing = value; }
        }

        public bool bDose2Changing
        {
            get { return this._bDose2Changing; }
            set { this._bDose2Changing = value; }
        }

        public bool bDose3Changing
        {
            get { return this._bDose3Changing; }
            set { this._bDose3Changing = value; }
        }

        public bool bDose4Changing
        {
            get { return this._bDose4Changing; }
            set { this._bDose4Changing = value; }
        }

        public int iChangeCenter
        {
            get { return this._iChangeCenter; }
            set { this._iChangeCenter = value; }
        }
        #endregion

        /// <summary>
        /// Copies the backing fields directly instead of going through the setters. Because every
        /// field is a number, flag, DateTime or string, the copy can be changed without affecting
        /// the original.
        /// </summary>
        public object Clone()
        {
            try
            {
                TitrateDetoxOrderDtl _titrateDetoxOrderDtl = new TitrateDetoxOrderDtl();
                _titrateDetoxOrderDtl._iID = this._iID;
                _titrateDetoxOrderDtl._iDetailID = this._iDetailID;
                _titrateDetoxOrderDtl._iTitrateType = this._iTitrateType;
                _titrateDetoxOrderDtl._sStatus = this._sStatus;
                _titrateDetoxOrderDtl._dteChangeDate = this._dteChangeDate;
                _titrateDetoxOrderDtl._dblDose1 = this._dblDose1;
                _titrateDetoxOrderDtl._dblDose2 = this._dblDose2;
                _titrateDetoxOrderDtl._dblDose3 = this._dblDose3;
                _titrateDetoxOrderDtl._dblDose4 = this._dblDose4;
                _titrateDetoxOrderDtl._bDose1Changing = this._bDose1Changing;
                _titrateDetoxOrderDtl._bDose2Changing = this._bDose2Changing;
                _titrateDetoxOrderDtl._bDose3Changing = this._bDose3Changing;
                _titrateDetoxOrderDtl._bDose4Changing = this._bDose4Changing;
                // Reading through the iChangeCenter getter returns the same field value as a
                // direct read would.
                _titrateDetoxOrderDtl._iChangeCenter = this.iChangeCenter;

                return _titrateDetoxOrderDtl;
            }
            catch (Exception)
            {
                // Rethrows unchanged; the catch adds no handling.
                throw;
            }
        }
    }
}
