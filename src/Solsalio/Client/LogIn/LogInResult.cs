namespace Solsalio.Client
{
    /// <summary>
    /// How the log-on in the MainForm constructor ended. enuSuccess is the default (0): the IAM
    /// path never sets it and relies on the field starting there; every failure sets enuFail.
    /// </summary>
    public enum LogInResult
    {
        enuSuccess = 0,
        enuFail = 1
    }
}
