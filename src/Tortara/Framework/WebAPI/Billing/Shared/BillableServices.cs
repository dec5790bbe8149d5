/*
 * Byte-backed enums give billing code fixed numeric codes for service kinds, conditional-service
 * conditions, third-party choice, claim state and dose list query shape. Each member sets its own
 * value, so a new member needs an unused number below 256.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Values are explicit and byte-sized, so existing numbers must not be renumbered.
    /// </summary>
    public enum BillableServices : byte
    {
        Dosing = 1,
        Counseling = 2,
        CaseNote = 3,
        DrugScreens = 4,
        ScheduledEvents = 5,
        Unmanaged = 6,
        AbsentCharge = 7,
        EmergencyDosing = 8,
        Linked = 9,
        /// <summary>
        /// Values 10 to 12 reuse the names Dosing, Unmanaged and Counseling with a _Conditional
        /// suffix, but they are separate codes, so a test against Dosing does not match
        /// Dosing_Conditional.
        /// </summary>
        Dosing_Conditional = 10,
        Unmanaged_Conditional = 11,
        Counseling_Conditional = 12,
        Completed_Document = 13
    }

    /// <summary>
    /// No member is 0, so a default or unset value matches none of these conditions.
    /// </summary>
    public enum ConditionalServiceConditionTypes : byte
    {
        Dosing_Window = 1,
        Dosing_TakeOut = 2,
        Dosing_Both = 3,
        Periodic_ChargePerMg_OneUnitOfService = 4,
        Periodic_ChargePerDosingVisit_OneUnitOfService = 5,
        Periodic_ChargePerTotalDailyDosesPerPeriod_OneUnitOfService = 6,
        Counseing_CaseNote = 7,
        Periodic_ChargePerFiveMg_OneUnitOfService = 8,
        Periodic_ChargePerFiveMg_UnitsRoundDown = 9,
        Periodic_ChargePerFiveMg_UnitsRoundUp = 10,
        Periodic_Medicare_MAT_Visit_OneUnitOfService = 11,
        Periodic_Medicare_MAT_AdditionalTakeHome_SevenPerPeriod = 12,
        Periodic_Medicare_MAT_AdditionalTakeHome_Batch = 13,
        Periodic_SingleCharge_DailyDose_FiveMgOneUnit = 14,
        Dosing_ConditionallyChargePrevCharges_OneUnitOfService = 15,
        Periodic_ChargeTotalTakoutsPerPeriod_OneUnitOfService = 16
    }
    
    /// <summary>
    /// Unspecified is 0, so a new or default value reads as Unspecified.
    /// </summary>
    public enum ThirdPartyTypes : byte
    {
        Unspecified = 0,
        EnteredBy = 1,
        SpecificProvider = 2,
        ServiceProvidedBy = 3
    }
	
	/// <summary>
	/// Starts at 1, so a default ClaimStatus of 0 is neither Unsubmitted nor Submitted.
	/// </summary>
	public enum ClaimStatus: byte
    {
        Unsubmitted = 1,
        Submitted = 2,
    }

    public enum DoseListQueryFilter : byte
    {
        DefaultFilter = 0,
        TransactionDoseHeader = 1,
        TransactionDoseHeaderList = 2,
        TransactionDoseDetail = 3
    }

}
