using Tortara.Framework.WebAPI.Accounting.Shared;

namespace Solsalio.Common
{
    /// <summary>
    /// Values the payment screen compares with and checks: balance types and charge options (the
    /// ids of BalanceTypes and ChargeOptions), the date column of the dose receipt rows, and two
    /// security objects of the screen kept apart from AccessGroups.
    /// </summary>
    public static class Param
    {
        public const int BalanceTypePayment = (int)BalanceTypes.enuPatient;
        public const int BalanceTypeInsurance = (int)BalanceTypes.enu3rdParty;
        public const int BalanceTypeDeposit = (int)BalanceTypes.enuDeposit;

        public const int ChargeOptionByDay = (int)ChargeOptions.PerDose;
        public const int ChargeOptionByWeekday = (int)ChargeOptions.PerWeek;

        // retrieve_dose_receipt_p: the dose date is the third column (CheckInScreen reads it too)
        public const int DoseReceiptColumnDate = 2;

        public const int PaymentBalanceForm_BtnSaveReceipt = 915;
        public const int PaymentBalanceForm_TxtDosesCovered = 916;
    }
}
