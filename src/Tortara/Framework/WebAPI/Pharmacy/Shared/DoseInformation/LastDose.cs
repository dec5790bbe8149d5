/*
 * Holds the most recent dose given to a patient: the dose and take-on dates as strings, drug and
 * dose type ids, the amount, takeout and bottle-return counts, comments, and values for void,
 * split dose and exception type. Every property is a plain get/set over its backing field with no
 * checks, so the object keeps whatever GetLastDoseForPatient or a caller puts in.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation
{
    public class LastDose
    {
        #region Private Member Variables
        private int _iPatientID;
        /// <summary>
        /// Kept as text, not DateTime, so no parsing or format check happens here; callers receive
        /// whatever string the dose_date column yielded.
        /// </summary>
        private string _dteDoseDate;
        private string _dteTakeOnDate;
        private int _iDrugType;
        private int _iDoseType;
        /// <summary>
        /// A double, so fractional amounts are kept, but sums of amounts can show binary rounding.
        /// </summary>
        private double _dblDoseAmount;
        /// <summary>
        /// GetLastDoseForPatient reads neither takeout count, so after that load both stay 0.
        /// </summary>
        private int _iTotalTakeouts;
        private int _iSpecialTakeouts;
        private int _iBottlesReturned;
        private int _iEmptyBottlesReturned;
        private int _iModBy;
        private string _sComment;
        private string _sAdditionalInfo;
        private string _sPhase;
        /// <summary>
        /// An int rather than a bool, copied from the void column; it is 0 when the loader falls
        /// back to its default.
        /// </summary>
        private int _iVoid;
        /// <summary>
        /// Filled from dose_number, the column bSplitDose is derived from, so after a load
        /// bSplitDose is true exactly when this exceeds 1.
        /// </summary>
        private int _iDosesPerDay;
        private bool _bSplitDose;
        private int _iExceptionType;
        #endregion

        #region Public Member Properties
        /// <summary>
        /// 0 after GetLastDoseForPatient, which sets it explicitly instead of reading a column.
        /// </summary>
        public int iPatientID
        {
            get { return _iPatientID; }
            set { _iPatientID = value; }
        }
        public string dteDoseDate
        {
            get { return _dteDoseDate; }
            set { _dteDoseDate = value; }
        }
        public string dteTakeOnDate
        {
            get { return _dteTakeOnDate; }
            set { _dteTakeOnDate = value; }
        }
        public int iDrugType
        {
            get { return _iDrugType; }
            set { _iDrugType = value; }
        }
        public int iDoseType
        {
            get { return _iDoseType; }
            set { _iDoseType = value; }
        }
        public double dblDoseAmount
        {
            get { return _dblDoseAmount; }
            set { _dblDoseAmount = value; }
        }
        public int iTotalTakeouts
        {
            get { return _iTotalTakeouts; }
            set { _iTotalTakeouts = value; }
        }
        public int iSpecialTakeouts
        {
            get { return _iSpecialTakeouts; }
            set { _iSpecialTakeouts = value; }
        }
        public int iBottlesReturned
        {
            get { return _iBottlesReturned; }
            set { _iBottlesReturned = value; }
        }
        public int iEmptyBottlesReturned
        {
            get { return _iEmptyBottlesReturned; }
            set { _iEmptyBottlesReturned = value; }
        }
        public int iModBy
        {
            get { return _iModBy; }
            set { _iModBy = value; }
        }
        public string sComment
        {
            get { return _sComment; }
            set { _sComment = value; }
        }
        public string sAdditionalInfo
        {
            get { return _sAdditionalInfo; }
            set { _sAdditionalInfo = value; }
        }
        public string sPhase
        {
            get { return _sPhase; }
            set { _sPhase = value; }
        }
        public int iVoid
        {
            get { return _iVoid; }
            set { _iVoid = value; }
        }
        public int iDosesPerDay
        {
            get { return _iDosesPerDay; }
            set { _iDosesPerDay = value; }
        }
        public bool bSplitDose
        {
            get { return _bSplitDose; }
            set { _bSplitDose = value; }
        }
        public int iExceptionType
        {
            get { return _iExceptionType; }
            set { _iExceptionType = value; }
        }
        #endregion
    }
}
