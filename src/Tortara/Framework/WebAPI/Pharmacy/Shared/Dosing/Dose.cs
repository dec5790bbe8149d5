/*
 * Gathers what a dosing screen or service works with into one object: related records from the
 * pharmacy, patient profile, accounting, inventory and scheduler areas, plus counts, flags, text
 * values and a signature image. The class has no logic, and each public property reads and writes
 * its own private field with no checks or conversions, so callers may fill it in any order.
 * Anything not assigned keeps the language default: null for objects and strings, 0 for integers
 * and false for flags. Readers must allow for those defaults.
 */
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class Dose
    {
        /// <summary>
        /// These objects are only held here and the class never creates them, so each property
        /// returns null until a caller assigns it.
        /// </summary>
        private Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseInfo _doseInfo;
        private Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.LastDose _lastDose;
        private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo _patientInfo;
        private Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo _paymentInfo;
        private Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderCollection _futureOrderCollection;
        private Tortara.Framework.WebAPI.Inventory.Shared.DoseTypeCollection _doseTypeCollection;
        private Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order _titrateOrder;
        private Tortara.Framework.WebAPI.Shared.FlagCollection _flagCollection;
        /// <summary>
        /// Holds a scheduler SchedEventItemInfoCollection that is stored apart from
        /// _flagCollection; the two are not linked in any way.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection _schedEventItemInfoCollectionFlagCollection;
        /// <summary>
        /// Text values stay null, not empty, until they are set.
        /// </summary>
        private string _sScheduleDescription;
        private string _sPhaseTypeDescription;
        /// <summary>
        /// Kept as a string rather than a DateTime, so parsing and format checks are left to the
        /// code that sets or reads it; the same holds for _dteRXExpirationDate.
        /// </summary>
        private string _dteReturnDate;
        /// <summary>
        /// Integers have no range checks, so negative values and zero are stored as given. Because
        /// 0 is also what an unset field returns, a reader cannot tell the two apart.
        /// </summary>
        private int _iTakeOuts;
        private int _iFrequency;
        /// <summary>
        /// Stored apart from _iTakeOuts; nothing here forces the count to 0 when this flag is
        /// false.
        /// </summary>
        private bool _bAllowTakeouts;
        private string _sCounselor;
        private int _iMaxDoseNumber;
        /// <summary>
        /// The required and completed values are plain integers, and no relation between them is
        /// enforced.
        /// </summary>
        private int _idrug_screen_required;
        private int _idrug_screen_completed;
        /// <summary>
        /// The two guest flags are independent and may both be true; the class does not choose
        /// between them.
        /// </summary>
        private bool _bGuestDosingHere;
        private bool _bGuestDosingAway;
        private bool _bHasDoseReceipt;
        private int _iConsecutiveDaysAbsent;
        private string _sSignature;
        /// <summary>
        /// System.Drawing.Image is disposable, but this class is not and never disposes it. The
        /// getter returns the same instance that was set, so whoever creates the image must manage
        /// its lifetime.
        /// </summary>
        private Image _SignatureImage;
        /// <summary>
        /// The type name is unqualified and only System.Drawing is imported, so it resolves from
        /// this namespace or an enclosing one.
        /// </summary>
        private OtherMedicationInfoCollection _otherMedicationInfoCollection;
        private bool _hasNeedsApproval;
        private bool _hasApprovedOrderToday;
        private Tortara.Framework.WebAPI.Accounting.Shared.GracePeriod _gracePeriod;

        /// <summary>
        /// Backs CurrentRXNumber, whose property name uses different capitalisation from this
        /// field.
        /// </summary>
        private string _currentRxNumber;
        private string _dteRXExpirationDate;

        private int _collectedBy;

        /// <summary>
        /// The three ID fields are separate, so setting IDSeen changes neither IDRequested nor
        /// IDType.
        /// </summary>
        private int _idType;
        private bool _idRequested;
        private bool _idSeen;

        public bool IDSeen
        {
            get { return _idSeen; }
            set { _idSeen = value; }
        }

        public bool IDRequested
        {
            get { return _idRequested; }
            set { _idRequested = value; }
        }

        public int IDType
        {
            get { return _idType; }
            set { _idType = value; }
        }

        public int CollectedBy
        {
            get { return _collectedBy; }
            set { _collectedBy = value; }
        }


        public Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseInfo doseInfo
        {
            get { return _doseInfo; }
            set { _doseInfo = value; }
        }

        public Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.LastDose lastDose
        {
            get { return _lastDose; }
            set { _lastDose = value; }
        }

        public Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo
        {
            get { return _patientInfo; }
            set { _patientInfo = value; }
        }

        public Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo paymentInfo
        {
            get { return _paymentInfo; }
            set { _paymentInfo = value; }
        }

        public Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderCollection futureOrderCollection
        {
            get { return _futureOrderCollection; }
            set { _futureOrderCollection = value; }
        }

        public Tortara.Framework.WebAPI.Inventory.Shared.DoseTypeCollection doseTypeCollection
        {
            get { return _doseTypeCollection; }
            set { _doseTypeCollection = value; }
        }

        public Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order titrateOrder
        {
            get { return _titrateOrder; }
            set { _titrateOrder = value; }
        }

        public Tortara.Framework.WebAPI.Shared.FlagCollection flagCollection
        {
            get { return _flagCollection; }
            set { _flagCollection = value; }
        }

        public Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection schedEventItemInfoCollectionFlagCollection
        {
            get { return _schedEventItemInfoCollectionFlagCollection; }
            set { _schedEventItemInfoCollectionFlagCollection = value; }
        }

        public string sPhaseTypeDescription
        {
            get { return _sPhaseTypeDescription; }
            set { _sPhaseTypeDescription = value; }
        }
        public string sScheduleDescription
        {
            get { return _sScheduleDescription; }
            set { _sScheduleDescription = value; }
        }
        public string dteReturnDate
        {
            get { return _dteReturnDate; }
            set { _dteReturnDate = value; }
        }
        public int iTakeOuts
        {
            get { return _iTakeOuts; }
            set { _iTakeOuts = value; }
        }
        public int iFrequency
        {
            get { return _iFrequency; }
            set { _iFrequency = value; }
        }
        public bool bAllowTakeouts
        {
            get { return _bAllowTakeouts; }
            set { _bAllowTakeouts = value; }
        }

        public int idrug_screen_required
        {
            get { return _idrug_screen_required; }
            set { _idrug_screen_required = value; }
        }

        public int idrug_screen_completed
        {
            get { return _idrug_screen_completed; }
            set { _idrug_screen_completed = value; }
        }
        public string sCounselor
        {
            get { return _sCounselor; }
            set { _sCounselor = value; }
        }
        public int iMaxDoseNumber
        {
            get { return _iMaxDoseNumber; }
            set { _iMaxDoseNumber = value; }
        }
        public bool bGuestDosingHere
        {
            get { return _bGuestDosingHere; }
            set { _bGuestDosingHere = value; }
        }
        public bool bGuestDosingAway
        {
            get { return _bGuestDosingAway; }
            set { _bGuestDosingAway = value; }
        }
        public bool bHasDoseReceipt
        {
            get { return _bHasDoseReceipt; }
            set { _bHasDoseReceipt = value; }
        }
        public int iConsecutiveDaysAbsent
        {
            get { return _iConsecutiveDaysAbsent; }
            set { _iConsecutiveDaysAbsent = value; }
        }
        /// <summary>
        /// The text signature and SignatureImage are separate stores, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public string sSignature
        {
            get { return _sSignature; }
            set { _sSignature = value; }
        }
        public Image SignatureImage
        {
            get { return _SignatureImage; }
            set { _SignatureImage = value; }
        }

        public OtherMedicationInfoCollection otherMedicationInfoCollection
        {
            get { return _otherMedicationInfoCollection; }
            set { _otherMedicationInfoCollection = value; }
        }

        /// <summary>
        /// Both approval flags default to false and change only when a caller sets them.
        /// </summary>
        public bool hasNeedsApproval
        {
            get { return _hasNeedsApproval; }
            set { _hasNeedsApproval = value; }
        }

        public bool hasApprovedOrderToday
        {
            get { return _hasApprovedOrderToday; }
            set { _hasApprovedOrderToday = value; }
        }

        public Tortara.Framework.WebAPI.Accounting.Shared.GracePeriod gracePeriod
        {
            get { return _gracePeriod; }
            set { _gracePeriod = value; }
        }

        public string CurrentRXNumber
        {
            get { return _currentRxNumber; }
            set { _currentRxNumber = value; }
        }

        public string dteRXExpirationDate
        {
            get { return _dteRXExpirationDate; }
            set { _dteRXExpirationDate = value; }
        }
        
    }
}
