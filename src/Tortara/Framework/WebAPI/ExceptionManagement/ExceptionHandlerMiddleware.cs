/*
 * Catches exceptions thrown further down the ASP.NET Core request pipeline and answers with a JSON
 * error body. Invoke awaits the next delegate and, on failure, passes the exception to
 * HandleExceptionAsync. That method copies the message, stack trace and, for TortaraException, SQL
 * details into a NetWebAPIException, appends the inner-exception chain, then serializes and writes
 * it.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Tortara.Framework.ExceptionManagement;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Microsoft.AspNetCore.Hosting;

namespace Tortara.Framework.WebAPI.ExceptionManagement.Handlers
{
    public class ExceptionHandlerMiddleware
    {
        private readonly RequestDelegate _next;

        public ExceptionHandlerMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context, IHostingEnvironment env)
        {
            try
            {
                // Only exceptions raised while the rest of the pipeline runs are caught here; an
                // error response is written instead of rethrowing.
                await _next.Invoke(context);
            }
            catch (Exception ex)
            {
                await HandleExceptionAsync(context, env, ex);
            }
        }

        private static Task HandleExceptionAsync(HttpContext context, IHostingEnvironment env, Exception exception)
        {
            var statusCode = HttpStatusCode.InternalServerError; // 500 if unexpected
            // SQL fields are filled only when the runtime type is exactly TortaraException;
            // subclasses and other exceptions get zeros and an empty procedure name.
            NetWebAPIException myException = new NetWebAPIException(exception.Message)
            {
                HelpLink = exception.HelpLink,
                SeverStackTrace = exception.StackTrace,
                ExceptionMessage = exception.Message,
                Type = "Exception",
                Source = exception.Source,
                SqlErrorLineNumber = exception.GetType() == typeof(TortaraException) ? ((TortaraException)exception).SqlErrorLineNumber : 0,
                SqlErrorNumber = exception.GetType() == typeof(TortaraException) ? ((TortaraException)exception).SqlErrorNumber : 0,
                SqlErrorSeverity = exception.GetType() == typeof(TortaraException) ? ((TortaraException)exception).SqlErrorSeverity : 0,
                SqlErrorState = exception.GetType() == typeof(TortaraException) ? ((TortaraException)exception).SqlErrorState : 0,
                StoredProcedure = exception.GetType() == typeof(TortaraException) ? ((TortaraException)exception).StoredProcedure : ""
            };

            // Walks the inner-exception chain, appending each message and stack trace on a new
            // line, stopping at a null inner exception, at one whose message equals its parent's,
            // or after 100 steps; A wrapping B wrapping C yields three messages.
            var index = 0;
            var currentEx = exception;
            Exception innerEx = null;
            do
            {
                innerEx = currentEx.InnerException;
                if (innerEx == null || (innerEx.Message == currentEx.Message))
                    break;
                myException.ExceptionMessage += Environment.NewLine + innerEx.Message;
                myException.SeverStackTrace += Environment.NewLine + innerEx.StackTrace;
                currentEx = innerEx;
                ++index;
            } while (index < 100);

            // IgnoreSerializableInterface makes Json.NET write public properties rather than the
            // ISerializable data it would otherwise use.
            var result = JsonConvert.SerializeObject(myException,
                                 new JsonSerializerSettings()
                                 {
                                     ContractResolver = new DefaultContractResolver { IgnoreSerializableInterface = true }
                                 }
                                 );
            context.Response.ContentType = "application/json";
            // Always 500, whatever the exception type.
            context.Response.StatusCode = (int)statusCode;
            return context.Response.WriteAsync(result);
        }
    }
}
