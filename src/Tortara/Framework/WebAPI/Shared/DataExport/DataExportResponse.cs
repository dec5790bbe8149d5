/*
 * Reports an export outcome as a success flag plus an error message string, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class DataExportResponse
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
