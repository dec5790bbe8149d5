namespace Solsalio.Client
{
    /// <summary>
    /// What the prescription panel did with the patient's script: nothing yet, or it saved a
    /// change to it.
    /// </summary>
    public enum RxScreenResult
    {
        enuNone = 0,
        enuUpdatedScript = 1
    }
}
