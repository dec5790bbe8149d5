namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Starts at 1 and continues implicitly, so enuFinancialDetox is 12. Appending keeps the
    /// existing numbers; the kinds appended run on from 13.
    /// </summary>
    public enum OrderTypes
    {
        enuSpecials = 1,
        enuDoseChange,
        enuTitrateUp,
        enuPhaseSchedule,
        enuAdministrativeDetox,
        enuDrugType,
        enuScheduleOnly,
        enuPhaseOnly,
        enuCustomTitrate,
        enuCustomOrder,
        enuVoluntaryDetox,
        enuFinancialDetox,
        // kinds the order screens name that are none of the twelve above
        DoseForceChange, MultipleDoseChange, StandardOrder, DrugHo, DrugX,
        Permanent, Takeout, Prescription, AddTakeout, SplitDose, EnterSplitDose, Refill,
        EnterDose, EnterTakeout, EnterPrescription, RefusalOfMethadone, RefusalOfMethadoneNoComment,
        ADMINISTER_MEDICATION, VACCINE_ORDER, TITRATE_UP_DOWN_MED, LAB_ORDER, REFERRAL, STANDING_ORDER, NOTE,
        // the dosing screen's titrate kinds for stabilizing and induction doses
        STABILIZING, INDUCTION,
        // the names the order screens give the twelve; where a screen groups several names under
        // one tab (the titrate/detox types, the schedule/phase types) each takes one of that group
        Special = enuSpecials, SpecialTakeout = enuSpecials, SPECIAL_TAKE_OUT = enuSpecials, TAKE_OUTS = enuSpecials,
        Stockoutlog = enuSpecials, Normal = enuSpecials,
        DoseChange = enuDoseChange, DOSE_CHANGE = enuDoseChange, ChangeDose = enuDoseChange,
        TitrateUp = enuTitrateUp, TITRATE_UP = enuTitrateUp, IncreaseControl = enuTitrateUp, DetoxTitrate = enuTitrateUp, D = enuTitrateUp,
        Phase = enuPhaseSchedule, ScheduleAndPhaseChange = enuPhaseSchedule, SCHEDULE_CHANGE_AND_PHASE_CHANGE = enuPhaseSchedule,
        Phase_Change_Both = enuPhaseSchedule, TriSchedule = enuPhaseSchedule, ComprehensiveChange = enuPhaseSchedule,
        ChangedMedication = enuPhaseSchedule, DDBR = enuPhaseSchedule, DEFINED_CHANGE = enuPhaseSchedule,
        AdministrativeDetox = enuAdministrativeDetox, DecreaseControl = enuAdministrativeDetox, TitrateDown = enuAdministrativeDetox,
        L = enuAdministrativeDetox, TITRATE_DOWN = enuAdministrativeDetox,
        DrugType = enuDrugType, DoseType = enuDrugType, DRUG_TYPE_CHANGE = enuDrugType, ChangeDrugType = enuDrugType,
        DoseTypeChange = enuDrugType, DOSE_TYPE_CHANGE = enuDrugType, OpioidRotation = enuDrugType,
        Schedule = enuScheduleOnly, ScheduleChange = enuScheduleOnly, Scheduled = enuScheduleOnly, SCHEDULE_CHANGE = enuScheduleOnly,
        Phase_Change_Drug = enuScheduleOnly, DoseReduction = enuScheduleOnly, DEFINED_DAYS_CHANGE = enuScheduleOnly,
        PhaseSchedule = enuPhaseOnly, PhaseChange = enuPhaseOnly, PHASE_CHANGE = enuPhaseOnly, ChangePhase = enuPhaseOnly,
        Phase_Change_Phase_Change = enuPhaseOnly, NewMedication = enuPhaseOnly, DoseIncrement = enuPhaseOnly,
        CustomTitrate = enuCustomTitrate, DrugTypeTitrate = enuCustomTitrate, ReduceDose = enuCustomTitrate,
        WeanOff = enuCustomTitrate, CHANGE_DOSE = enuCustomTitrate,
        CustomOrder = enuCustomOrder, Custom = enuCustomOrder, Custom_Order = enuCustomOrder, CUSTOM = enuCustomOrder,
        VoluntaryDetox = enuVoluntaryDetox, FastDetox = enuVoluntaryDetox, DrugFree = enuVoluntaryDetox, U = enuVoluntaryDetox,
        CHANGE_FREQUENCY = enuVoluntaryDetox,
        FinancialDetox = enuFinancialDetox, IncreasePharmacoDrug = enuFinancialDetox, NonPhysician = enuFinancialDetox,
        O = enuFinancialDetox, CHANGE_TIME = enuFinancialDetox
    }
}
