/*
 * Groups the integer codes used across the shared WebAPI layer as enums nested in one class, so
 * callers write CommonEnumerators.FlagTypes and so on. The class has no state, and its constructor
 * does nothing. Every member has an explicit number, so renumbering one changes what any stored or
 * transmitted integer maps back to. Most enums start at 1. A default-initialized field of such an
 * enum holds 0, which matches no named member. Casting an undefined integer to an enum does not
 * throw in C#, so callers must check values with Enum.IsDefined.
 */
namespace Tortara.Framework.WebAPI.Shared
{
    public class CommonEnumerators
    {
        #region "Enumerators"
        /// <summary>
        /// The constructor does nothing. All the enums are nested types and are reached through the
        /// class name, not through an instance.
        /// </summary>
        public CommonEnumerators()
        {

        }
        public enum ChartJobStatuses
        {
            enuSuccess = 1,
            enuFailed = 2,
            enuInProgress = 3,
            enuCriticalFailure = 4,
        };
        /// <summary>
        /// The numbers here are crossed relative to SecurityGroupLevelType: 1 is enuUser here but
        /// enuGroup there. Casting the integer from one enum to the other therefore swaps user and
        /// group.
        /// </summary>
        public enum Permission
        {
            enuFalse = 0,
            enuUser = 1,
            enuGroup = 2,
            enuExclude = 3
        };
        public enum FilterOperand
        {
            Equals = 1,
            NotEquals = 2,
            GreaterThan = 3,
            LessThan = 4,
        };
        /// <summary>
        /// The values run from 1 to 18 with no gaps. A new member needs 19 or above so that
        /// existing numbers keep their meaning.
        /// </summary>
        public enum SolsalioTriggerTypes
        {
            enuIntake = 1,
            enuDischarge = 2,
            enuTxPlanCompletion = 3,
            enuDoseIncrease = 4,
            enuDoseDecrease = 5,
            enuDoseTypeChange = 6,
            enuPatientReAdmit = 7,
            enuTxPlanCreation = 8,
            enuMakeReferral = 9,
            enuTxPlanStart = 10,
            enuAssessment = 11,
            enuLinkedDocument = 12,
            enuBillingEpisode = 13,
            enuCompletedForm = 14,
            enuUnacceptableDS = 15,
            enuBillingEligibility = 16,
            enuGuestIntake = 17,
            enuGuestReAdmit = 18
        }
        public enum BiometricActionType
        {
            enuEnroll = 1,
            enuIdentify = 2,
            enuReEnroll = 3,
            enuVerify =  4
        }
        public enum BioverifyResult
        {
            Verified = 1,
            NoMatch = 2,
            NoFingerOnFile = 3,
            Cancel = 4,
            Skipped = 5,
            Exception = 6
        }
        /// <summary>
        /// The right hand takes 1 to 5 and the left hand takes 6 to 10, with fingers in the same
        /// order on both. The left finger is therefore the right one plus 5, for example RightRing
        /// 3 and LeftRing 8.
        /// </summary>
        public enum BiometricFingers
        {
            RightIndex = 1,
            RightMiddle = 2,
            RightRing = 3,
            RightLittle = 4,
            RightThumb = 5,
            LeftIndex = 6,
            LeftMiddle = 7,
            LeftRing = 8,
            LeftLittle = 9,
            LeftThumb = 10
        }
        public enum BiometricTransactionType
        {
            Verify = 1,
            Identify = 2
        }
        public enum BiometricTypes
        {
            enuNEC = 1,
            enuIris = 2,
            enuMicrosoft = 3,
            enuDigitalPersona = 4,
            enuNitgen = 5,
            // further readers the patient profile screens accept
            CrossMatchSCanFingerPrint = 6,
            GreenBit = 7,
            BioAPI = 8,
            BioSmart = 9,
            BioSmartPC1300D = 10,
            HIDEomniKey = 11,
            Iemlogic = 12
        }
        /// <summary>
        /// Group is 1 and user is 2 here, the reverse of Permission, where enuUser is 1 and
        /// enuGroup is 2.
        /// </summary>
        public enum SecurityGroupLevelType
        {
            enuGroup = 1,
            enuUser = 2
        }
        public enum UpsellItemStatus
        {
            enuEnabled = 1,
            enuDisabled = 2,
            enuHidden = 3
        }
        /// <summary>
        /// The security type id a permission check names (1: a screen or object, as the callers pass it).
        /// </summary>
        public enum SecurityAccessType
        {
            Object = 1
        }
        /// <summary>
        /// Feature areas (security types) whose rights are checked one by one. Value not given
        /// by the code; 7 is the type of the other feature (override) rights.
        /// </summary>
        public enum FeatureAreasEnum
        {
            CounselingTabs = 7
        }
        /// <summary>
        /// Rights under FeatureAreasEnum.CounselingTabs: ReviewDate lets the user set a goal's
        /// next review date on the treatment plan. Value not given by the code.
        /// </summary>
        public enum SecurityGroupCounselingPermissions
        {
            ReviewDate = 63
        }
        public enum UpsellItemTypes
        {
            enuMenu = 1,
            enuReport = 2,
            enuFormElement = 3
        }
        /// <summary>
        /// The values are sequential, not powers of two, so they cannot be OR-combined. enuAll is a
        /// value of its own, not the union of the others.
        /// </summary>
        public enum FlagTypes
        {
            enuAll = 1,
            enuPayment = 2,
            enuDosing = 3,
            enuCounselor = 4,
            enuDailyPour = 5,
            enuCheckIn = 6,
            enuKiosk = 7,
            // the daily pour screen asks for these flags with its own; the code does not give the value
            enuPrepPreparation = 8
        }
        public enum ScheduledTaskOutputEmailTypes
        {
            enuUser = 1,
            enuCustom = 2,
            enuPatient = 3
        }
        public enum ScheduledTaskOutputTypes
        {
            enuLinkedDocument = 1,
            enuSMTPEmail = 2,
            enuFileSystem = 3
        }
        public enum ScheduledTaskScheduleTypes
        {
            enuDaily = 1,
            enuWeekly = 2,
            enuMonthly = 3,
            enuSpecificDate = 4
        }
        public enum ScheduledTaskTypes
        {
            enuReports = 1,
            enuExport = 2,
            enuPatientReports = 3
        }
        /// <summary>
        /// These numbers are offset from TxPlanNodeTypes. Plan, problem, goal and method are one
        /// higher here, for example goal 3 here and nodeGoal 2 there. Outcome is 5 in both, because
        /// TxPlanNodeTypes inserts nodeIntervention at 4.
        /// </summary>
        public enum TxPlanInterventionLevel
        {
            enuPlan = 1,
            enuProblem = 2,
            enuGoal = 3,
            enuMethod = 4,
            enuOutcome = 5
        }
        public enum TxPlanNodeTypes
        {
            nodePlan = 0,
            nodeProblem = 1,
            nodeGoal = 2,
            nodeMethod = 3,
            nodeIntervention = 4,
            nodeOutcome = 5,
            nodeCaseNote = 6,
            nodeReview = 7,
            nodeCaseNoteText = 8,
            nodeReviewText = 9,
            nodeDummyHeader = 10,
            TreatmentPlanDSPlaceholder = 11,
            TreatmentPlanDSType = 12,
        }
        /// <summary>
        /// None is 0 and each provider is negative, so no positive value is a named member.
        /// </summary>
        public enum PDMPProviders
        {
            None = 0,
            Logicoy = -1,
            DrFirst = -2,
            NonIntegrated = -3
        }
        public enum DrFirstPDMPResponseType
        {
            enuHTML = 1,
            enuJson = 2
        };
        /// <summary>
        /// IDBarcode (2) and Fingerprint (3) share numbers with KioskIdentificationTypes, but 1 is
        /// PIN here and ClientID there. This enum also has a 0 member, enuNone, which the
        /// identification enum lacks.
        /// </summary>
        public enum KioskValidationTypes
        {
            enuNone = 0,
            enuPIN = 1,
            enuIDBarcode = 2,
            enuFingerprint = 3
        }
        public enum KioskIdentificationTypes
        {
            enuClientID = 1,
            enuIDBarcode = 2,
            enuFingerprint = 3
        }
        public enum MessagingPaneNotificationTags
        {
            DownloadFile = 1,
            CriticalChartExportFailureMessageBox = 2,
        }

        public enum FlagMessagesType
        {
            enuRegularFlag = 0,
            enuSchedulerFlag = 1,
        }

        #endregion
    }

}
