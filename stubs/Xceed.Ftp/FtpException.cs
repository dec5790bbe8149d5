// Stand-in for the Xceed.Ftp library (no registry serves it), written from the project's callers:
// the error an FTP server's refusal raises (a file to delete that is not there).
using System;

namespace Xceed.Ftp
{
    public class FtpException : Exception
    {
        public FtpException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
