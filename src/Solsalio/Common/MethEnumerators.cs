using System;

namespace Solsalio.Common
{
    /// <summary>
    /// Summary description for MethEnumerators.
    /// </summary>
    public class MethEnumerators
    {
        /// <summary>
        /// Values start at 1, so default(EventScope), which is 0, matches no member.
        /// </summary>
        public enum EventScope
        {
            publicEvent = 1,
            privateEvent
        }

        /// <summary>
        /// Starts at 0: enuAdmitted is 0 and enuOnWaitingList is 8, so a default value reads as
        /// admitted.
        /// </summary>
        public enum WaitingListStatuses
        {
            enuAdmitted,
            enuUnableToContact,
            enuDeclinedAdmission,
            enuHospitalized,
            enuIncarcerated,
            enuReferredToFacility,
            enuInPatient,
            enuNotEligible,
            enuOnWaitingList
        }

        /// <summary>
        /// Values 1 to 8 are explicit, so members can be reordered without changing the stored
        /// codes.
        /// </summary>
        public enum CommentTypes
        {
            Patient = 1,
            Dosing = 2,
            Payment = 3,
            Orders = 4,
            Additional_Charges = 5,
            Inventory = 6,
            ReconcileBalance = 7,
            DrawerCount = 8
        }

        public enum SchedEventEditType
        {
            enuFirstEventItem = 1,
            enuRecurranceItem,
            enuNoEdit
        }

        /// <summary>
        /// A dose schedule's type id; an unselected schedule type is saved as 0.
        /// </summary>
        public enum SchedType
        {
            None = 0
        }

        public enum EventStatus
        {
            pending = 1,
            rescheduled,
            complete,
            cancel,
            noShow,
            refused
        }

        public enum ScheduledEventModes
        {
            noneMode,
            newMode,
            editMode,
            rescheduleMode,
            /// <summary>Completes an event (a date and time, or opens its activity).</summary>
            Complete,
            /// <summary>Shows the events of a collection without editing one.</summary>
            ViewEventCollection,
            /// <summary>Schedules a new event linked to another item.</summary>
            Schedule_Linked,
            /// <summary>Schedules a new event from the calendar view.</summary>
            ScheduleView
        }

        /// <summary>
        /// How the calendar asks for its events; the value goes in the status count slot of
        /// GetSchedEventItem2Collection, matching the calendar's five status ids.
        /// </summary>
        public enum ScheduledEventModeTypes
        {
            ScheduleActivityForCurrentUser = 5
        }

        public enum DigitalSigningCommentTypes
        {
            General = 1,
            Refusal
        }

        /// <summary>
        /// Who signs (signed_by_user_patient): 1 the patient, 2 the user, 3 a third party.
        /// </summary>
        public enum DigitalSigningSignees
        {
            Patient = 1,
            User = 2,
            ThirdParty = 3
        }

        /// <summary>
        /// Who entered a row (entered_by_type): 1 a patient, 2 a user.
        /// </summary>
        public enum PatientUserTypes
        {
            Patient = 1,
            User = 2
        }

        /// <summary>
        /// signature_sequence_type_id: 1 signatures taken in sequence (voiding one voids the
        /// sequence), 2 signatures taken in any order.
        /// </summary>
        public enum SignatureSequenceTypes
        {
            Sequential = 1,
            NonSequential = 2
        }

        /// <summary>
        /// The signature id passed to the void procedure: 0 names no single signature, so every
        /// signature of the object is voided (as the screens pass it).
        /// </summary>
        public enum DigitalSigningSignedTypes
        {
            NonSequential = 0
        }

        /// <summary>
        /// Signed object types of the document family (the Tortara.Framework.WebAPI.Shared SignatureObjectTypes ids): forms,
        /// saved documents, prescriptions and linked documents. Documents are finalized again
        /// after signing.
        /// </summary>
        public enum DigitalSigningObjectTypes
        {
            QSDocument = 7,
            Document = 8,
            Prescription = 9,
            NonChemicalSigning = 10
        }

        public enum CounselingFrequencyTypes
        {
            enuWeek = 1,
            enuMonth,
            enuQuarter,
            enuYear
        }

        /// <summary>
        /// Members without an explicit value take the previous value plus one, so inserting or
        /// reordering a member shifts every code after it up to the next explicit assignment.
        /// </summary>
        public enum CodeTableTypes
        {
            ctGeneralAddressTypes = 1,
            ctAuditTypes,
            ctBalanceTypes,
            ctBillingCategoryTypes,
            ctCaseNotes,
            ctChargeOptions,
            ctDrugTypes,
            ctCommentTypes,
            ctDaysOfWeek,
            ctDischargeReasons,
            ctDosingQueueStatuses,
            ctDrugScreenEventTypes,
            ctDrugTestTypes,
            ctEmploymentStatuses,
            ctFlagTypes,
            ctGenderTypes,
            ctGroupTypes,
            ctInventoryStatuses,
            ctInventoryTrackingLevels,
            ctReportPeriodTypes,
            ctMaritalStatuses,
            ctMessageStatuses,
            ctMessageTypes,
            ctModalityTypes,
            ctMonthsOfYear,
            ctOrderStatuses,
            ctPaymentMethods,
            ctPaymentOptionTypes,
            ctPaymentTypes,
            ctPhaseTypes,
            ctPrinterTypes,
            ctPrescriptionDrugTypes,
            ctPreselectedFlags,
            ctPreselectedOrders,
            ctPumpLocations,
            ctPumpTypes,
            ctRaceTypes,
            ctReferralTypes,
            ctReportCategories,
            ctReportParameterTypes,
            ctDosingScheduleTypes,
            ctTestTypes,
            ctTreatmentPlanGoalTypes,
            ctTreatmentPlanTypes,
            ctWaitingListStatuses,
            ctEyeColor,
            ctHairColor,
            ctSeverityTypes,
            ctClientAddressTypes,
            ctUserAddressTypes,
            ctServiceModeTypes,
            ctBalanceReportTypes,
            ctTxPlanStatuses,
            ctTxPlanProblemStatuses,
            ctTxPlanProblemSeverityRatings,
            ctTxPlanProblemCategories,
            ctTxPlanOutcomeStatuses,
            ctClinicGroups,
            ctCountries,
            ctDoseTypes,
            ctFinancialContractConsequences,
            ctActiveUsers,
            ctCounties,
            ctInventoryUnitTypes,
            ctOrderTypes,
            ctDoseComment,
            ctNurses,
            ctCounselors,
            ctAccountants,
            ctPharmacists,
            ctAdministrators,
            ctDoctors,
            ctBillingPrograms,
            ctBillingProviders,
            ctServiceFunctionCodes,
            ctDiagnosticCodes,
            ctAdditionalCharges,
            ctBulkInventoryActionTypes,
            ctUnitInventoryActionTypes,
            ctBulkInventoryUnitTypes,
            ctUnitInventoryUnitTypes,
            ctTitrateUpDownOrders,
            ctDetoxOnlyOrders,
            ctCustomDetoxOrders,
            ctSchedulerEventCategories,
            ctSchedulerEventScope,
            ctSchedulerEvents,
            ctJournalTypes,
            ctSchedulerChargeTypes,
            ctSchedulerWeeks,
            ctReportPeriodCategories,
            ctDrugScreenGroups,
            ctHealthScreenTestResultsTypes,
            ctHealthScreenTestTypes,
            ctOtherMedicationDrugTypes,
            ctOtherMedicationDoseTypes,
            ctOrderScreenSelectionTypes,
            ctLabelPreferenceTypes,
            ctAuthorizationTypes,
            ctOtherMedsDrugClass,
            ctDoctorAddressTypes,
            ctDrugScreenLabels,
            ctNightlyProcessSeverityTypes,
            ctSchedulerSpecificDayofWeek,
            ctSchedulerUpdateStatus,
            ctTitrateDetoxTemplateTypes,
            ctCounselingFrequencyTypes,
            ctClinicDoctors,
            ctSecurityGroups,
            ctProblemStatuses,
            ctProblemCategories,
            ctOutcomeStatuses,
            ctProblemSeverity,
            ctBillingExportTypes,
            ctOtherMedicationActiveDrugTypes,
            ctOtherMedicationActiveDoseTypes,
            ctActiveBillingProviders,
            ctValidationAuditProgramAreas,
            ctSchedEventAllUpdateStatus,
            ctDrugScreenDrugTypes,
            ctHealthScreenTestResultsTestTypes,
            ctPatientStatuses,
            ctInterventionLevels,
            ctTransactionHistoryTypes,
            ctTxPlanCounselingTypes,
            ctExceptionTrackingTypes,
            ctBillingProgramCodes,
            /// <summary>
            /// Explicit value: the members above run 1 through 127, so this jump leaves 128 and 129
            /// unused and this table and the members after it start at 130.
            /// </summary>
            ctMonetaryDenominations = 130,
            ctCollectorTypes,
            ctIDTypes,
            ctCashDrawers,
            ctUserTrackingTypes,
            ctPaymentStatusTypes,
            ctGroupLocation,
            ctGroupOtherInformation,
            ctDocumentTypes,
            ctBillingNoteQualifiers,
            ctICDDiagnosticCodes,
            ctSigneeTypes,
            ctSignatureObjectTypes,
            ctPayerCategory,
            ctAdjustmentReasonsReconcileBalances,
            ctAdjustmentReasonsUndoDosing,
            ctAdjustmentTypes,
            ctAdjustmentReasonsUndoPayments,
            ctSignatureSequenceTypes,
            ctSignaturePadTypes,
            ctSignatureTypes,
            ctSNAPStrengths,
            ctSNAPNeeds,
            ctSNAPAbilities,
            ctSNAPPreferences,
            /// <summary>
            /// Explicit value: the preceding members run 131 to 157, so this one is pinned at 158
            /// rather than continuing the sequence.
            /// </summary>
            ctICDDiagnosticCodesV10 = 158,
            /// <summary>
            /// Explicit value skips 159; the next member is 161, so ctCaseLoadCounselors below must
            /// be pinned separately at 163.
            /// </summary>
            ctReasonCodes = 160,
            ctGroupCodes,
            ctCaseLoadCounselors = 163,
            ctAuthnetCustomerPaymentProfileTypes,
            /// <summary>
            /// Jumps from 164 to 202; members are stored and looked up by number, so changing an
            /// explicit value here shifts every implicit member that follows it.
            /// </summary>
            ctDataExportSources = 202,
            ctDrugCodeMappingTypes = 204,
            ctScheduledTaskTypes,
            ctScheduledTaskScheduleTypes,
            /// <summary>
            /// Explicit value: ctScheduledTaskTypes is 205 and ctScheduledTaskScheduleTypes 206, so
            /// this leaves 207 unused.
            /// </summary>
            ctScheduledTaskOutputTypes= 208,
            ctHealthScreenVaccineStatus = 214,
            ctCOWSReasons = 215,
            ctCustomRenewalOrders = 217,
            /// <summary>
            /// Implicit value 218, one past ctCustomRenewalOrders; adding a member above it without
            /// a value would change this number.
            /// </summary>
            ctThirdPartyAcceptedRxTypes,
            // the SystmOne integration's names: the medication types it marks as accepted, the
            // drug code mapping the sync reads with, and the linked demographic tables
            DrugRoutes = ctThirdPartyAcceptedRxTypes, DMDId = ctDrugCodeMappingTypes,
            Race = ctRaceTypes, Sex = ctGenderTypes, MaritalStatus = ctMaritalStatuses
        }

        public enum OrderMode
        {
            enuAddMode,
            enuEditMode,
            enuViewMode,
            // the order screen's further modes: a patient's own order, a standard order, a renewal,
            // and several changes at once
            PatientOrderMode, StandardOrder, Renewal, multipleChange,
            // the names the order screens and their openers give the three modes (a new order from the
            // menu is a single change: its save clears the screen for the next)
            Add = enuAddMode, New = enuAddMode, NEW = enuAddMode, NEW_ORDER = enuAddMode, AddNew = enuAddMode,
            Added = enuAddMode, Insert = enuAddMode, enuInsert = enuAddMode, omAdd = enuAddMode, singleChange = enuAddMode,
            Edit = enuEditMode, Modify = enuEditMode, Modified = enuEditMode, MODIFY_ORDER = enuEditMode,
            enuModify = enuEditMode, enuEdit = enuEditMode, omEdit = enuEditMode, Verify = enuEditMode,
            View = enuViewMode, DisplayOnly = enuViewMode, omView = enuViewMode, Review = enuViewMode
        }

        /// <summary>
        /// enuReal is 0, so a default value means real mode, not simulation.
        /// </summary>
        public enum PumpModes
        {
            enuReal,
            enuSimulate,
            // the names the pump drivers and screens give the real (sending) mode, and the off one
            RealMode = enuReal, Standard = enuReal, Serial = enuReal, Local = enuReal, Normal = enuReal,
            COMPort = enuReal, enuProduction = enuReal, enuOperation = enuReal,
            Disabled = enuSimulate
        }

        public enum PumpDirections
        {
            dirForward,
            dirReverse,
            // the drivers' names for the two directions
            Forward = dirForward, Pump = dirForward, enuPumpDirectionPump = dirForward,
            Reverse = dirReverse, Aspirate = dirReverse, enuPumpDirectionReverse = dirReverse
        }

        public enum PumpStatuses
        {
            enuReady,
            enuBusy,
            enuError,
            // the drivers' names for the three states
            Ready = enuReady, READY = enuReady, StatusOK = enuReady, enuStatusReady = enuReady, Available = enuReady, Default = enuReady,
            Busy = enuBusy, enuStatusBusy = enuBusy,
            Error = enuError, ERROR = enuError, StatusError = enuError
        }

        public enum PumpConnectionTypes
        {
            enuCOM = 1,
            enuUSB,
            enuWebAPI,
            // the screens' names: a serial port on this workstation, a USB pump, a pump on the network
            enuSerial = enuCOM, Direct = enuCOM, RemoteUSB = enuUSB, enuLan = enuWebAPI
        }

        /// <summary>
        /// Pump activity kinds as saved with each activity row (the drivers also pass the plain
        /// numbers: 1 prime, 2 empty, 3 dispense, 4 abort).
        /// </summary>
        public enum PumpActivityTypes
        {
            Prime = 1,
            Empty = 2,
            Dispense = 3,
            Abort = 4,
            BubbleClear = 5,
            ClearFaults = 6,
            enuPrime = Prime, enuEmpty = Empty, enuDispense = Dispense, enuAbort = Abort
        }

        /// <summary>
        /// Value 5 is skipped; enuUseRemainingMgsSpecialException is pinned at 6.
        /// </summary>
        public enum ExceptionTypes
        {
            enuVomitIntake = 1,
            enuTODoseIncrease,
            enuReDose,
            enuReturnedEarly,
            /// <summary>
            /// Explicit 6, not the 5 it would get by position.
            /// </summary>
            enuUseRemainingMgsSpecialException = 6
        }

        public enum BatchPaymentRemainingTypes
        {
            None = 1,
            Discount,
            Transfer
        }

        public enum AutoPaymentReceiptOptions
        {
            enuNone = 1,
            enuAuto,
            enuPrompt
        }

        public enum AdjustmentTypes
        {
            UndoPaymentCharge = 1,
            ReconcileBalance,
            UndoDosing
        }

        public enum DosingQueueStatus
        {
            Inline = 1,
            AtWindow,
            Dosed,
            Removed,
            OnHold
        }

        /// <summary>
        /// Starts at 0: pumpIVEK is 0 and pumpSciLog is 1.
        /// </summary>
        public enum PumpTypes
        {
            pumpIVEK,
            pumpSciLog,
            ThermoFisher,
            ZingPump,
            enuSyringePump,
            metImeasure,
            // the drivers' names for the first two
            IVEK = pumpIVEK, Ivek = pumpIVEK, SciLogPump = pumpSciLog
        }

        /// <summary>
        /// Starts at 0, so a default value reads as enuRight.
        /// </summary>
        public enum PumpLocations
        {
            enuRight,
            enuLeft,
            enuAbove,
            enuBelow
        };

        /// <summary>
        /// Starts at 2, so the tabs run 2 to 6 and the values 0 and 1 are not named.
        /// </summary>
        public enum DosingScreenTabs
        {
            tabCollectingParty = 2,
            tabExceptionSummary,
            tabDoseSummary,
            tabInformation,
            tabPhoto
        }
        /// <summary>
        /// Order type ids as the order tables hold them: 1 is special take-outs, 2 dose change,
        /// 10 the custom order that may show daily; the kinds the approval screen names beyond
        /// the twelve stored types run on from 13.
        /// </summary>
        public enum OrderTypeIds
        {
            SPECIAL_TAKEOUT = 1,
            DOSE_CHANGE = 2,
            ACA_CLIENT = 10,
            PRN = 13, PRN_DOSE_CHANGE, VARIABLE_DOSING, RANDOM_DOSE_CHANGE, CYCLICAL_FLAT_RATE,
            WEEKLY_TAKEHOME, ANTABUSE, TIMED_PATCH, NALTREXONE_VIVITROL
        }

        /// <summary>
        /// The entries of the order screen's order combo (the order methods), one per tab of the
        /// screen: several order types share one entry (the titrate/detox types, the phase and
        /// schedule types). The values are those the screen's save maps key on: 1 custom, 2
        /// titrate/detox, 3 dose change, 4 drug/dose type, 5 schedule/phase, 6 special take-outs.
        /// </summary>
        public enum OrderType
        {
            Stop = 1, Custom = Stop,
            Change_Qty = 2, UpDown = Change_Qty,
            Change_Dose = 3, DoseChg = Change_Dose, enuDoseChange = Change_Dose, DoseChange = Change_Dose,
            New = 4, DrugType = New,
            Change_Schedule = 5, Schedule = Change_Schedule, PhaseChange = Change_Schedule,
            STO_Takeouts = 6, enuSpecialTakeouts = STO_Takeouts, SpecialTakeout = STO_Takeouts
        }

        /// <summary>
        /// The order statuses under which an order's detail rows are still written, by the
        /// status ids of the order tables: pending 1, in progress 2, overdue 5, holding 6,
        /// partly completed 7 and scheduled 8 (processed 3 and canceled 4 are not among them).
        /// </summary>
        public enum OrderStatus
        {
            enuActive = 1,
            enuStarted = 2,
            enuInterrupted = 5,
            enuSuspended = 6,
            enuChanged = 7,
            enuActiveIll = 8
        }

        /// <summary>
        /// The statuses under which the approval screen processes an order when a patient is
        /// dosed, by the status ids of the order tables: pending 1 (approved and waiting),
        /// overdue 5 (its take-home time passed) and holding 6 (suspended).
        /// </summary>
        public enum OrderStatusTypes
        {
            APPROVED = 1,
            TAKEHOME_EXPIRED = 5,
            SUSPENDED = 6
        }

        /// <summary>
        /// The section of an order a detail row belongs to; special take-outs is 1, the number
        /// of their order type.
        /// </summary>
        public enum OrderTypeSection
        {
            enuSpecialTakeouts = 1
        }

        /// <summary>
        /// Dose type codes; take-outs is 3, as in the split dose types.
        /// </summary>
        public enum DoseTypeCode
        {
            enuTakeouts = 3
        }

        /// <summary>
        /// Report ids: OrdEndorsements is the order form report (30), printed for one order with
        /// the order id as its fifth dynamic parameter, as the Orders screen prints it.
        /// </summary>
        public enum Reports
        {
            OrdEndorsements = 30
        }

        /// <summary>
        /// The printer type a report is printed under: enuPDF is the report printers' type (3),
        /// the one the screens pass to PrintReportSelector.
        /// </summary>
        public enum ReportFormats
        {
            enuPDF = 3
        }

        public enum OrderScreenTypes
        {
            enuApproval,
            enuMessage,
            // the order approval screen's other views
            OT_ORDER_FROM_EHR, APPROVED_ORDERS, PRESCRIPTIONS, ProcessPendingOrders, OrderDetailsScreen, OrderSummaryScreen,
            // the orders shown when a patient is dosed
            PatientDosing,
            // the order messages/approval menu's view
            JustATitrateOrder,
            AllOrders = enuApproval
        }

        /// <summary>
        /// The trailing comma after the last member is allowed and adds no member; values run 1 to
        /// 7.
        /// </summary>
        public enum InventoryActions
        {
            enuAdd = 1,
            enuSubtract,
            enuRecordSpill,
            enuRecordWaste,
            enuBottleOverage,
            enuBottleShortage,
            enuReturntoBulk,
        };

        /// <summary>
        /// Which bulk bottles the bottle selection dialog lists; every screen that opens it
        /// passes 1, all of them.
        /// </summary>
        public enum InventoryBottleFilter
        {
            All = 1
        }

        public enum TitrateScheduleChangeTypes
        {
            enuChangeByDose,
            enuChangeByPercent
        };

        /// <summary>
        /// FlagSeverity and SeverityTypes share the values 1 to 5 in the same order; a cast between
        /// them only holds while both keep that order.
        /// </summary>
        public enum FlagSeverity
        {
            enuStopDose = 1,
            enuWarning,
            enuInformational,
            enuFinancial,
            enuStopCheckIn,
            // the SystmOne sync's names for them
            StopDose = enuStopDose, Warning = enuWarning, Information = enuInformational, Financial = enuFinancial, StopCheckINPatient = enuStopCheckIn
        }

        /// <summary>
        /// Mirrors FlagSeverity value for value.
        /// </summary>
        public enum SeverityTypes
        {
            StopDose = 1,
            Warning,
            Informational,
            Financial,
            StopCheckIn
        }

        public enum GenderTypes
        {
            enuMale = 1,
            enuFemale,
            enuUnknown
        }

        /// <summary>
        /// Starts at 0, so the default value is enuPatientDosingLabels.
        /// </summary>
        public enum LabelOptions
        {
            enuPatientDosingLabels,
            enuDosingLabels,
            enuUALabels,
            enuRXLabels,
            enuInventoryLabels,
            enuBulkBarcodeLabels,
            enuReceipts,
            enuBagLabels,
            enuDrugScreenLabels,
            // the label printer's names for them
            PatientDosingLabel = enuPatientDosingLabels, DosingLabel = enuDosingLabels, UrineCupLabel = enuUALabels,
            DrugScreenLabel = enuUALabels, RxLabel = enuRXLabels, InventoryLabel = enuInventoryLabels,
            BulkBarcodeLabel = enuBulkBarcodeLabels, ReceiptLabel = enuReceipts, BagTag = enuBagLabels,
            // the label preparation screen's names for them
            NormalDosingLabels = enuPatientDosingLabels, UALabels = enuUALabels, RxLabels = enuRXLabels,
            InventoryLabels = enuInventoryLabels, BagLabels = enuBagLabels, DrugScreenLabels = enuDrugScreenLabels,
            // labels made through the Label Preparation dialog instead of printed straight away
            Standard,
            // the inventory screens' options (inventory totals: new dose, multi-dose, repackage; daily
            // pour: ALL, SV, TO, PP, and Batch for the pour override); the code does not give their
            // values, so each stands apart from the others
            NewDose, Multidose, Repackage, ALL, SV, TO, PP, Batch
        }

        /// <summary>
        /// Preference ids read by number (the inventory screens read the enterprise name). The code
        /// does not give the value.
        /// </summary>
        public enum Preferences
        {
            Enterprise = 1
        }

        /// <summary>
        /// Inventory transfer kinds, passed as the validation's other security id when units are
        /// added from a bulk bottle. The code does not give the value.
        /// </summary>
        public enum InvTransferType : short
        {
            Add = 1
        }

        /// <summary>
        /// The applications settings belong to, passed as the validation's program area by the
        /// add-units-from-bulk screen. The code does not give the value.
        /// </summary>
        public enum SettingsApps : short
        {
            CLIENT = 1
        }

        /// <summary>
        /// The sections the digital signing screen checks its rights under (the security type of
        /// the Has...Permission checks). Signing rights are checked elsewhere under type 7; the code
        /// does not give these values.
        /// </summary>
        public enum WorkplaceSections : short
        {
            Patient = 1,
            Home = 7
        }

        /// <summary>
        /// The signing rights the digital signing screen checks. ObjectsBeingSigned is the add/edit
        /// signing right checked elsewhere as 52; the code does not give the other values.
        /// </summary>
        public enum SecurityAssignments : short
        {
            ObjectsBeingSigned = 52,
            ViewSigningTaskForOtherUsers = 101,
            UnsignSignedObjects,
            UnsignObjectsSignedByOtherUsersAndPatients,
            BatchSignDigitalObjects
        }

        public enum LabelSelection
        {
            enuAll,
            enuIndividual,
            // the label preparation screen's names for them
            AllPatients = enuAll, IndividualPatients = enuIndividual, enuPatientSpecific = enuIndividual,
            // the inventory totals screen prints one label for a new dose this way; the code does not
            // give the value
            Standard = 2
        }

        /// <summary>
        /// Type is 84 and Subtype 83, so declaration order does not follow numeric order.
        /// </summary>
        public enum DocumentTypeOrSubtype
        {
            Type = 84,
            Subtype = 83
        }

        public enum DocumentAssociationTypes
        {
            enuPatient = 1,
            enuClinic,
            enuBilling,
            enuClinicCustomForms,
            enuPatientCustomForms
        }

        /// <summary>
        /// Where a document's bytes are kept (storage_type_id): 2 in the document database.
        /// </summary>
        public enum DocumentStorageTypes
        {
            Database = 2
        }

        public enum FileImportOptions
        {
            pdfImport = 1,
            linkedDocImport,
            ccdImport,
            // the import dialog's names for them
            FromPDF = pdfImport, FromDocument = linkedDocImport, FromCCD = ccdImport
        }

        public enum CommonValidationType
        {
            enuPassword = 1,
            enuBiometric,
            // the validation form's names for them
            userID_password = enuPassword, fingerprint = enuBiometric
        }

        /// <summary>
        /// Starts at 0: enuPlan 0 through enuInterventions 5.
        /// </summary>
        public enum TxPlanItems
        {
            enuPlan,
            enuProblems,
            enuGoals,
            enuMethods,
            enuOutcomes,
            enuInterventions,
            // the treatment plan screens' names for them
            Problems = enuProblems, Goals = enuGoals, Methods = enuMethods, Outcomes = enuOutcomes
        }

        public enum TxPlanTypes
        {
            enuPatient = 1,
            enuTemplate,
            // the plan type the chart's document viewer shows; the code does not give the value
            Stable
        }

        /// <summary>
        /// Values run 1 to 13 in declaration order, so a new area is only safe appended at the end.
        /// </summary>
        public enum ValidationProgramAreas
        {
            InventoryBulkReconcile = 1,
            InventoryBulkAddition,
            InventoryUnitReconcile,
            InventoryUnitAddition,
            DosingValidation,
            UndoDosingValidation,
            UndoPaymentValidation,
            ReconcileBalancesValidation,
            UndoBatchPayment,
            InventorySwitchBulk,
            InventoryBulkDelete,
            PumpCalibration,
            DosingExceptions,
            // the bulk inventory screens' names: adding, deleting and reconciling a bulk bottle
            BULK_INVENTORY_ADD = InventoryBulkAddition, InventoryAdmin = InventoryBulkAddition,
            BULK_INVENTORY_DELETE = InventoryBulkDelete, InventoryDelete = InventoryBulkDelete,
            Inventory = InventoryBulkReconcile
        }

        /// <summary>
        /// Security types a SecurityAccessCollection check is made under: menu and toolbar
        /// navigation (1) and access levels of fields and actions (7).
        /// </summary>
        public enum AccessKeyType
        {
            Navigation = 1,
            AccessLevel = 7
        }

        /// <summary>
        /// Security object ids of the payment screen's actions, the ids of the menu rows of the
        /// screens those actions open.
        /// </summary>
        public enum MethAccessKeys
        {
            SchedulerAddFlagItem = 1003,
            EnterPayments = 1009,
            EditPatientBalance = 1011,
            CloseCharges = 1013,
            ReconcileBalances = 1015,
            BillingProviders = 1021,
            PatientComments = 1077
        }

        /// <summary>
        /// Group of a scheduled event attendee (Attendee.GroupDetailID).
        /// </summary>
        /// <summary>
        /// Access rights the order approval screen checks under the medication dispensing
        /// security type. The code does not give the value.
        /// </summary>
        public enum AccessRightsTypes
        {
            ADMIN_CHARTING = 0
        }

        public enum DataEntryGroupType
        {
            Patients = 1
        }

        /// <summary>
        /// The client kind whose rights the validation form loads for a user (the group level of
        /// the rights lookup). The code gives no number; 2 is the level App loads a user's own
        /// rights at.
        /// </summary>
        public enum RemoteClientType
        {
            WindowsClient = 2
        }

        /// <summary>
        /// The security type the validation form checks a validating user's rights under. The
        /// code gives no number; 1 is the type the screens' rights are checked under.
        /// </summary>
        public enum ModuleType
        {
            Security = 1
        }
    }
} // namespace Solsalio.Common
