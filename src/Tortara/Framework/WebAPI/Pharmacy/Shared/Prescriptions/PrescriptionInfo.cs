/*
 * Holds one prescription record as settable values only. It covers IDs for the record, patient,
 * drug type and doctor, a change counter and modifying user, and the prescription number, name and
 * strength. It also holds pill total and refill text, instructions, fill details, a comment and
 * two flags. Dates and counts are kept as strings, so nothing here parses or checks them. No
 * property is derived from another, so bCurrent is simply whatever was last assigned.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions
{
    public class PrescriptionInfo
    {
        private int _iId;
        private int _iChangeCounter;
        private int _iModBy;
        private int _iPatientID;
        private string _sRxNumber;
        private int _iRxDrugTypeId;
        /// <summary>
        /// Start, end and expiry dates are stored as text exactly as assigned; any date comparison
        /// has to parse them first.
        /// </summary>
        private string _sStartDate;
        private string _sEndDate;
        private string _sExpDate;
        private int _iDrugTypeID;
        private string _sRxName;
        private string _sStrength;
        /// <summary>
        /// The pill total and refill count are strings, so non-numeric text is accepted without any
        /// check.
        /// </summary>
        private string _sTotalPills;
        private string _sInstructions;
        private string _sNumberOfRefills;
        private string _sDoctor;
        private int _iDoctorId;
        private string _sRxPrescriberNo;
        private string _sFilledAt;
        private string _sFilledAtPhoneNumber;
        private string _sComment;
        private bool _bNotifyOfExpiration;
        /// <summary>
        /// A stored flag, unlike PharmacyPrescription.Current, which is computed from dates each
        /// time it is read. Nothing here keeps it in step with sStartDate or sEndDate.
        /// </summary>
        private bool _bCurrent;
        /// <summary>
        /// Declared among the fields rather than with the other properties, but it works the same
        /// way.
        /// </summary>
        public string sRxNumber { get { return _sRxNumber; } set { _sRxNumber = value; } }
        /// <summary>
        /// Auto-property with no field declared above; it starts null.
        /// </summary>
        public string ERXPartnerID { get;  set;}

        #region Private Members

        /// <summary>
        /// Every instance starts with the same fixed string.
        /// </summary>
        private string CLASS_NAME = "PrescriptionInfo";

        #endregion

        #region Public Members

        /// <summary>
        /// Every new instance starts at 2 unless an object initializer or the setter changes it.
        /// </summary>
        public int RequiredForDrugTest { get; set; } = 2;

        #endregion

        #region Constructors

        #endregion

        #region Properties

        public int iId
        {
            get { return _iId; }
            set { _iId = value; }
        }

        public int iChangeCounter
        {
            get { return _iChangeCounter; }
            set { _iChangeCounter = value; }
        }

        public int iModBy
        {
            get { return _iModBy; }
            set { _iModBy = value; }
        }

        public int iPatientID
        {
            get { return _iPatientID; }
            set { _iPatientID = value; }
        }

        public int iRxDrugTypeId
        {
            get { return _iRxDrugTypeId; }
            set { _iRxDrugTypeId = value; }
        }

        public string sStartDate
        {
            get { return _sStartDate; }
            set { _sStartDate = value; }
        }

        public string sEndDate
        {
            get { return _sEndDate; }
            set { _sEndDate = value; }
        }

        public string sExpDate
        {
            get { return _sExpDate; }
            set { _sExpDate = value; }
        }

        /// <summary>
        /// Stored separately from iRxDrugTypeId, and nothing in this class keeps the two equal.
        /// </summary>
        public int iDrugTypeID
        {
            get { return _iDrugTypeID; }
            set { _iDrugTypeID = value; }
        }

        public string sRxName
        {
            get { return _sRxName; }
            set { _sRxName = value; }
        }

        public string sStrength
        {
            get { return _sStrength; }
            set { _sStrength = value; }
        }

        public string sTotalPills
        {
            get { return _sTotalPills; }
            set { _sTotalPills = value; }
        }

        public string sInstructions
        {
            get { return _sInstructions; }
            set { _sInstructions = value; }
        }

        public string sNumberOfRefills
        {
            get { return _sNumberOfRefills; }
            set { _sNumberOfRefills = value; }
        }

        public string sDoctor
        {
            get { return _sDoctor; }
            set { _sDoctor = value; }
        }
        /// <summary>
        /// Numeric doctor ID stored alongside the sDoctor text; this class does not link the two.
        /// </summary>
        public int iDoctorId
        {
            get { return _iDoctorId; }
            set { _iDoctorId = value; }
        }

        public string sRxPrescriberNo
        {
            get { return _sRxPrescriberNo; }
            set { _sRxPrescriberNo = value; }
        }

        public string sFilledAt
        {
            get { return _sFilledAt; }
            set { _sFilledAt = value; }
        }

        public string sFilledAtPhoneNumber
        {
            get { return _sFilledAtPhoneNumber; }
            set { _sFilledAtPhoneNumber = value; }
        }

        public string sComment
        {
            get { return _sComment; }
            set { _sComment = value; }
        }

        public bool bNotifyOfExpiration
        {
            get { return _bNotifyOfExpiration; }
            set { _bNotifyOfExpiration = value; }
        }

        public bool bCurrent
        {
            get { return _bCurrent; }
            set { _bCurrent = value; }
        }

        #endregion
    }
}
