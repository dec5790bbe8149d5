namespace Solsalio.Common
{
    /// <summary>
    /// Security groups and objects the payment screen checks its controls against. The groups are
    /// security types (PaymentBalanceForm the screen's buttons, GeneralInformation field-level
    /// access); the other members are the object ids within them.
    /// </summary>
    public static class AccessGroups
    {
        public const int PaymentBalanceForm = 1;
        public const int GeneralInformation = 7;

        public const int PaymentBalanceForm_BtnAddCharge = 901;
        public const int PaymentBalanceForm_BtnEditCharge = 902;
        public const int PaymentBalanceForm_BtnEnterCharge = 903;
        public const int PaymentBalanceForm_TsAdd = 904;
        public const int PaymentBalanceForm_TsDelete = 905;
        public const int PaymentBalanceForm_TsEdit = 906;
        public const int PaymentBalanceForm_TsEnter = 907;
        public const int PaymentBalanceForm_BtnSave = 908;
        public const int PaymentBalanceForm_BtnReconcileBalance = 909;
        public const int PaymentBalanceForm_TsUndo = 910;
        public const int PaymentBalanceForm_TsUndoInsurance = 911;
        public const int PaymentBalanceForm_tsbtnCheckEligibility = 912;
        public const int PaymentBalanceForm_dteEffectiveDate = 913;
        public const int GeneralInformation_PaymentsPanel = 914;
    }
}
