namespace Solsalio
{
    /// <summary>
    /// The client reports the screens print, by report id: Report17 is the drug screen client
    /// report.
    /// </summary>
    public enum ClientReports
    {
        Report17 = 17
    }
}
