/*
 * Writes exceptions through the ClientExceptionLogFileWriter singleton and checks only the text
 * each call appended to ErrorLog.txt in the application's base folder. Each test records the file
 * length first and reads from that offset, so entries left by earlier runs or other tests don't
 * affect the checks. Both a TortaraException wrapping a NetWebAPIException and an unrelated
 * exception type are written.
 */
using System;
using System.IO;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.ExceptionManagement.Forms;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The client's error log: each exception is appended to ErrorLog.txt in the application
    /// folder as an indented JSON entry between star lines.
    /// </summary>
    public class Part016ErrorTests
    {
        private static readonly string logPath = AppDomain.CurrentDomain.BaseDirectory + "ErrorLog.txt";

        [Fact]
        public void A_TortaraException_is_appended_with_its_call_stack_and_sql_fields()
        {
            var server = new NetWebAPIException { ExceptionMessage = "proc failed", StoredProcedure = "dose_save_p", SqlErrorNumber = 50001 };
            var first = new TortaraException("first entry", "DosingForm", "Save", server);
            var second = new TortaraException("second entry", "OrdersForm", "Load", new Exception("inner"));
            // The length before writing, or zero when the log doesn't exist yet, in which case the
            // whole new file is read.
            long before = File.Exists(logPath) ? new FileInfo(logPath).Length : 0;

            ClientExceptionLogFileWriter.Instance.WriteErrorLogEntry(first);
            ClientExceptionLogFileWriter.Instance.WriteErrorLogEntry(second);

            string added;
            using (var stream = File.OpenRead(logPath))
            {
                // Skips everything written before this test.
                stream.Seek(before, SeekOrigin.Begin);
                added = new StreamReader(stream).ReadToEnd();
            }
            // Entries are appended in call order, so the first message comes before the second.
            Assert.True(added.IndexOf("first entry", StringComparison.Ordinal) < added.IndexOf("second entry", StringComparison.Ordinal));
            Assert.Contains("**Exception logged at: ", added);
            // The stored procedure name and SQL error number come from the wrapped
            // NetWebAPIException, so the entry carries the server-side details.
            Assert.Contains("dose_save_p", added);
            Assert.Contains("50001", added);
            Assert.Contains("DosingForm", added);
        }

        [Fact]
        public void Another_exception_type_is_appended_too()
        {
            long before = File.Exists(logPath) ? new FileInfo(logPath).Length : 0;

            ClientExceptionLogFileWriter.Instance.WriteErrorLogEntry(new InvalidOperationException("not ours"));

            string added;
            using (var stream = File.OpenRead(logPath))
            {
                stream.Seek(before, SeekOrigin.Begin);
                added = new StreamReader(stream).ReadToEnd();
            }
            Assert.Contains("not ours", added);
        }
    }
}
