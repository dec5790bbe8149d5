/*
 * Checks how TortaraException takes its fields from the exception it wraps. A NetWebAPIException
 * gives its message, its SQL error fields and its server stack trace. An AggregateException is
 * read through the TortaraException inside it, and any other exception gives no SQL fields. The
 * tests also round-trip the exception through BinaryFormatter, and follow an error from
 * ExceptionHandlerMiddleware's JSON response body back into a client-side TortaraException.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.ExceptionManagement.Handlers;
using Xunit;

namespace Solsalio.Tests
{
    public class Part032ExceptionTests
    {
        /// <summary>
        /// Every field gets a distinct value, so each assertion shows which field was carried
        /// across.
        /// </summary>
        private static NetWebAPIException ServerError()
        {
            return new NetWebAPIException("server said no")
            {
                SeverStackTrace = "at Server.Proc()",
                StoredProcedure = "usp_get_patient",
                SqlErrorNumber = 547,
                SqlErrorSeverity = 16,
                SqlErrorState = 1,
                SqlErrorLineNumber = 12
            };
        }

        [Fact]
        public void WrappingAWebApiErrorTakesItsSqlFieldsAndServerStack()
        {
            // An empty message argument lets the inner exception's message through, and the class
            // and method arguments become the first call-stack frame.
            var ex = new TortaraException("", "Client", "Load", ServerError());

            Assert.Equal("server said no", ex.Message);
            Assert.Equal("usp_get_patient", ex.StoredProcedure);
            Assert.Equal(547, ex.SqlErrorNumber);
            Assert.Equal(16, ex.SqlErrorSeverity);
            Assert.Equal(1, ex.SqlErrorState);
            Assert.Equal(12, ex.SqlErrorLineNumber);
            Assert.Equal("at Server.Proc()", ex.RemoteStackTrace);
            Assert.Equal("Exception", ex.Type);
            Assert.Equal("Load", ex.CallStack.Frames[0].SourceMethod);
        }

        [Fact]
        public void AnAggregateIsReadThroughItsFirstTortaraException()
        {
            var inner = new TortaraException("", "Wrapper", "Call", ServerError());
            // The aggregate's inner TortaraException supplies the message and SQL fields, which it
            // took in turn from the NetWebAPIException beneath it.
            var ex = new TortaraException("", "Form", "Save", new AggregateException(inner));

            Assert.Equal("server said no", ex.Message);
            Assert.Equal(547, ex.SqlErrorNumber);
            Assert.Equal("usp_get_patient", ex.StoredProcedure);
            // the new exception keeps its own trail, not the inner one's
            Assert.Equal(1, ex.CallStack.Length);
        }

        [Fact]
        public void OtherInnerExceptionsGiveNoSqlFieldsAndAnExplicitMessageWins()
        {
            // A non-empty message argument overrides the inner message. An inner exception of any
            // other kind leaves SqlErrorNumber at 0 and StoredProcedure as empty text rather than
            // null.
            var ex = new TortaraException("Could not save", "Form", "Save", new InvalidOperationException("boom"));

            Assert.Equal("Could not save", ex.Message);
            Assert.Equal(0, ex.SqlErrorNumber);
            Assert.Equal("", ex.StoredProcedure);
        }

        [Fact]
        public void SerializationKeepsTypeAndCallStack()
        {
            var ex = new TortaraException("", "Client", "Load", new InvalidOperationException("boom"));
            // Push adds a second frame, so the round trip must keep more than the frame the
            // constructor made.
            ex.CallStack.Push("Form", "Refresh");

            var back = (TortaraException)RoundTrip(ex);

            Assert.Equal("boom", back.Message);
            Assert.Equal("Exception", back.Type);
            // OSVersion is compared with the original rather than with a literal, because it
            // depends on the machine running the test.
            Assert.Equal(ex.OSVersion, back.OSVersion);
            Assert.Equal(2, back.CallStack.Length);
            Assert.Equal("Refresh", back.CallStack.Frames[1].SourceMethod);
        }

        [Fact]
        public void AServerErrorReachesTheClientWithItsSqlFields()
        {
            // server: the error middleware (Tortara.Framework.WebAPI.ExceptionManagement) turns the exception into the response body
            var serverError = new TortaraException("", "PatientRepository", "Get", ServerError());
            var context = new DefaultHttpContext();
            context.Response.Body = new MemoryStream();
            // The next delegate throws the prepared exception, so Invoke runs the middleware's
            // handling of a thrown error; the second argument is null.
            var middleware = new ExceptionHandlerMiddleware(c => throw serverError);

            // Wait blocks until the middleware has finished writing the body.
            middleware.Invoke(context, null).Wait();

            // The stream must be rewound after the write, or the reader starts at the end and
            // reads nothing.
            context.Response.Body.Position = 0;
            string body = new StreamReader(context.Response.Body).ReadToEnd();
            Assert.Equal(500, context.Response.StatusCode);

            // client: the service wrappers read the body back as a NetWebAPIException and wrap it
            var received = JsonConvert.DeserializeObject<NetWebAPIException>(body);
            var clientError = new TortaraException("", "PatientServiceWrapper", "Get", received);

            Assert.Equal("server said no", received.ExceptionMessage);
            Assert.Equal("usp_get_patient", clientError.StoredProcedure);
            Assert.Equal(547, clientError.SqlErrorNumber);
            Assert.Equal(12, clientError.SqlErrorLineNumber);
            Assert.False(string.IsNullOrEmpty(clientError.RemoteStackTrace));
            // The stack trace travels in SeverStackTrace and comes out as RemoteStackTrace on the
            // client-side exception.
            Assert.Equal(received.SeverStackTrace, clientError.RemoteStackTrace);
        }

        private static object RoundTrip(Exception ex)
        {
            var formatter = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, ex);
                ms.Position = 0;
                return formatter.Deserialize(ms);
            }
        }
    }
}
