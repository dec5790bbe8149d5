namespace Solsalio.Client
{
    /// <summary>Names of the client's appSettings keys (Solsalio.Client.exe.config).</summary>
    public static class AppSettingsKey
    {
        /// <summary>"1" turns the identity server (IAM) log-on on.</summary>
        public const string EnableIAM = "EnableIAM";
    }
}
