// Stand-in for the server the Solsalio client talks to: the members of TortaraException that the project's
// ExceptionHandlerMiddleware (part 002, linked) reads. The project's own TortaraException (part 032) is net48
// code over Microsoft.Data.SqlClient and a base class outside this runtime; the stand-in throws none, so the
// middleware's TortaraException branch never runs here.
namespace Tortara.Framework.ExceptionManagement
{
    public class TortaraException : System.Exception
    {
        public int SqlErrorLineNumber { get; set; }
        public int SqlErrorNumber { get; set; }
        public int SqlErrorSeverity { get; set; }
        public int SqlErrorState { get; set; }
        public string StoredProcedure { get; set; }
    }
}
