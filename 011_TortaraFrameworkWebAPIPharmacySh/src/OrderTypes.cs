namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Starts at 1 and continues implicitly, so enuFinancialDetox is 12. Appending keeps the
    /// existing numbers.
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
        enuFinancialDetox
    }
}
