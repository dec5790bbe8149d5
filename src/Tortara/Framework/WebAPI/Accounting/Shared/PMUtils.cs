namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    // Enumerators
    public enum ChargeOptions
    {
        /// <summary>
        /// Values start at 1, so a default int of 0 matches no member. Keep the numbers fixed,
        /// because int fields hold them directly.
        /// </summary>
        PerDose = 1,
        PerWeek = 2,
        PerMonth = 3,
        Semi_monthly = 4,
        // a prepaid block of doses: payments are counted in doses covered
        Jumbo = 5
    }

    public enum BalanceTypes
    {
        /// <summary>
        /// Matches the int balanceType, FromBalanceType and ToBalanceType values used in PaymentDTO
        /// and IPayments.
        /// </summary>
        enuPatient = 1,
        enu3rdParty = 2,
        enuDeposit = 3,
        enuDeductible = 4,
        // the balance type the chart's document viewer shows; the code does not give the value
        ChartType = 5
    }
}
