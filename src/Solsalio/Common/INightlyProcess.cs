namespace Solsalio.Common
{
    /// <summary>
    /// Summary description for INightlyProcess.
    /// </summary>
    public interface INightlyProcess
    {
        /// <summary>
        /// Contract a nightly batch job implements; SeverityId sits beside the
        /// ctNightlyProcessSeverityTypes code table.
        /// </summary>
        bool RunProcess(int ProcessId, string ProcessName, int SeverityId);
        object CreateObject();
        string AssemblyName { get; set; }
    }
} // namespace Solsalio.Common
