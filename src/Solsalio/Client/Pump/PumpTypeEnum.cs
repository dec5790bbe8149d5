namespace Solsalio.Client.Pump
{
    /// <summary>
    /// Pump type ids as PumpInfo.PumpTypeId holds them: 5 the Accuvert (the pump with
    /// zero-transfer reconciliation), 7 the Zing pump PumpInfo sets up from the Zing settings.
    /// </summary>
    public enum PumpTypeEnum
    {
        ACCUVERT = 5,
        Zing = 7
    }

    /// <summary>
    /// The label printing choice the dosing screen hands the pump dispense screen: print the
    /// labels once, with no reprint (the value taken as one further bottle allowed).
    /// </summary>
    public enum PumpPrintLabels
    {
        Yes_DoNotReprint = 1
    }
}
