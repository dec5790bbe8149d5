// Stand-in for the server the Solsalio client talks to (the ASP.NET Web API over SQL Server, the identity
// server's token route and the SignalR hubs). It is not the product's server: it keeps what the client saves,
// answers reads from that and from the seed files under seed/, and does only the server's own work a job's result
// rests on (Work.cs); it computes none of the other server-side rules.
// It also plays ASAM's outside service, under {self}/asam/ (the ASAMUrl preference; its routes in seed/routes.schedule.tsv).
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:PORT [--stop-with-stdin]
// The report server's stand-in (ReportServer.cs) answers on the same port, on any path ending in ReportExecution2005.asmx.
//
// Wire format accepted (the client's NetHttpTokenHeaderHandler, ClientEncryptionHandler, ClientCompressionHandler
// must send this):
// - Token header: "AuthToken: <token>" (the AuthenticationToken of the log-on answer, or the identity server's
//   access token), or "Authorization: Bearer <token>". The stand-in accepts either and checks no token; requests
//   without a token are answered too (the Token routes before log-on send none).
// - Encryption: none. ClientEncryptionHandler(false) leaves bodies as they are; the stand-in decrypts nothing.
// - Compression: a request body may be gzip- or deflate-compressed when it says so with "Content-Encoding: gzip"
//   (or "deflate"); an answer is gzip-compressed, with "Content-Encoding: gzip", only when the request lists
//   gzip in "Accept-Encoding" (never on the hubs). Otherwise both travel plain.
// - Bodies: JSON with Newtonsoft's default settings ("$type"/"$values" of TypeNameHandling.All are accepted and
//   dropped); api/RemoteDataAccess takes the DataContract XML of RemoteDataAccessDTO and answers the
//   XmlSerializer XML of a DataSet (see RemoteDataAccess.cs). Errors: HTTP 500 with a NetWebAPIException JSON
//   body, written by the project's own ExceptionHandlerMiddleware (Tortara.Framework.WebAPI.ExceptionManagement, linked with its NetWebAPIException and
//   TortaraException from Tortara.Framework.ExceptionManagement).
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tortara.Framework.WebAPI.ExceptionManagement.Handlers;

namespace Solsalio.ServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // --stop-with-stdin: stop when standard input closes (a test that started it closes it, or ends)
            bool stopWithStdin = args.Contains("--stop-with-stdin");
            var builder = WebApplication.CreateBuilder(args.Where(a => a != "--stop-with-stdin").ToArray());
            builder.Services.AddSignalR();
            var app = builder.Build();
            var store = new Store(Path.Combine(AppContext.BaseDirectory, "seed"));
            var reportServer = new ReportServer(Path.Combine(AppContext.BaseDirectory, "seed"));

            app.UseMiddleware<ExceptionHandlerMiddleware>();
            app.Use(WireFormat);
            app.MapHub<PreferenceUpdateNotificationHub>("/PreferenceUpdateNotificationHub");
            app.MapHub<CheckInNotificationHub>("/CheckInNotificationHub");
            app.MapHub<OpioNotificationHub>("/OpioNotificationHub");
            app.Map("{**path}", ctx => Dispatch(ctx, store, reportServer));
            if (stopWithStdin)
                Task.Run(() => { Console.In.ReadToEnd(); app.StopAsync(); });
            app.Run();
        }

        /// <summary>Undoes the request's compression and compresses the answer as the comment at the top says.</summary>
        static async Task WireFormat(HttpContext ctx, RequestDelegate next)
        {
            string encoding = ctx.Request.Headers.ContentEncoding.ToString().ToLowerInvariant();
            if (encoding == "gzip")
                ctx.Request.Body = new GZipStream(ctx.Request.Body, CompressionMode.Decompress);
            else if (encoding == "deflate")
                ctx.Request.Body = new DeflateStream(ctx.Request.Body, CompressionMode.Decompress);
            if (!ctx.Request.Headers.AcceptEncoding.ToString().ToLowerInvariant().Contains("gzip") || ctx.Request.Path.Value.Contains("NotificationHub"))
            {
                await next(ctx);
                return;
            }
            var original = ctx.Response.Body;
            var buffer = new MemoryStream();
            ctx.Response.Body = buffer;
            try { await next(ctx); }
            finally { ctx.Response.Body = original; }
            var zipped = new MemoryStream();
            using (var zipper = new GZipStream(zipped, CompressionLevel.Fastest, true))
                zipper.Write(buffer.ToArray());
            ctx.Response.Headers.ContentEncoding = "gzip";
            ctx.Response.ContentLength = zipped.Length;
            await original.WriteAsync(zipped.ToArray());
        }

        static async Task Dispatch(HttpContext ctx, Store store, ReportServer reportServer)
        {
            string path = ctx.Request.Path.Value.Trim('/');
            string body;
            using (var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
                body = await reader.ReadToEndAsync();
            var query = ctx.Request.Query.ToDictionary(q => q.Key, q => Clean(q.Value.ToString()), StringComparer.OrdinalIgnoreCase);

            if (path.EndsWith("connect/token", StringComparison.OrdinalIgnoreCase))
            {
                await IdentityToken(ctx, store, body);
                return;
            }
            if (path.Equals("test/upsell-paid", StringComparison.OrdinalIgnoreCase))
            {
                // Test-only route (the program never calls it): marks one upsell item paid.
                store.SetUpsellPaid(Convert.ToInt32(query["itemID"]));
                return;
            }
            if (path.Equals("test/broadcast-alert", StringComparison.OrdinalIgnoreCase))
            {
                // Test-only route (the program never calls it; no client sends broadcast alerts, Solsalio Support does):
                // keeps the posted alert for the broadcast alert routes.
                store.Keep("BroadcastMessage", JObject.Parse(body));
                return;
            }
            if (path.EndsWith("ReportExecution2005.asmx", StringComparison.OrdinalIgnoreCase))
            {
                // the report server's stand-in (ReportServer.cs), where the ReportServer preference points
                await reportServer.Answer(ctx, body);
                return;
            }
            // "api/<Controller>/<Action>[/<route values>]", whatever stands before "api/" (web_api_server/, IAM prefixes).
            var segments = path.Split('/').ToList();
            int api = segments.FindIndex(s => s.Equals("api", StringComparison.OrdinalIgnoreCase));
            if (api < 0 || segments.Count < api + 3)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            string controller = segments[api + 1], action = segments[api + 2];

            if (controller.Equals("RemoteDataAccess", StringComparison.OrdinalIgnoreCase))
            {
                await RemoteDataAccess.Answer(ctx, store, action, body);
                return;
            }
            if (controller.Equals("Token", StringComparison.OrdinalIgnoreCase) && await TokenRoute(ctx, store, action, body, query))
                return;
            if (controller.Equals("ServerConfigurationVariables", StringComparison.OrdinalIgnoreCase))
            {
                string value = store.ServerConfigValue(query.GetValueOrDefault("configVarName"));
                await Json(ctx, (value ?? "").Replace("{self}", Self(ctx)));
                return;
            }

            Route route = store.FindRoute(ctx.Request.Method, controller, action);
            if (route == null)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            JToken posted = null;
            if (body.Length > 0 && ctx.Request.ContentType != null && ctx.Request.ContentType.Contains("json"))
                posted = Store.DropTypeNames(JToken.Parse(body));
            await Answer(ctx, Hubs.Relay(ctx, store, controller, action, posted, Work.Route(store, route, posted, query, route.Reply(store, action, posted, query))));
        }

        /// <summary>The sign-in routes of the Token controller; the other Token routes go the generic way.</summary>
        static async Task<bool> TokenRoute(HttpContext ctx, Store store, string action, string body, System.Collections.Generic.Dictionary<string, string> query)
        {
            switch (action.ToLowerInvariant())
            {
                case "negotiate":
                    await Json(ctx, Guid.NewGuid().ToString());
                    return true;
                case "getdaysforvalidationexpiry":
                    // A licence server that always refuses: no days left.
                    await Json(ctx, 0);
                    return true;
                case "loginwithactivedirectorycheck":
                    {
                        var model = JObject.Parse(body);
                        JObject user = store.FindUser((string)model["LogInName"]);
                        if (user == null || Store.Response(user) != (string)model["Response"])
                            throw new Exception("Invalid user name or password.");
                        await Json(ctx, store.LogIn(user));
                        return true;
                    }
                case "loginwithfingerprint":
                    throw new Exception("Fingerprint log-on is not available.");
                case "getlocaluseridfromprofileguid":
                    await Json(ctx, (int?)store.FindUserBy("ProfileGuid", query.GetValueOrDefault("profileGuid"))?["UserID"] ?? 0);
                    return true;
                case "getrolesforuser":
                    await Json(ctx, store.FindUserBy("UserID", query.GetValueOrDefault("userID"))?["Roles"] ?? new JArray());
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The identity server's token route: password grant for seed users, refresh grant for tokens it gave.</summary>
        static async Task IdentityToken(HttpContext ctx, Store store, string body)
        {
            var form = ctx.Request.HasFormContentType ? Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(body) : null;
            JObject answer = null;
            string Field(string name) => form != null && form.TryGetValue(name, out var value) ? value.ToString() : null;
            if (Field("grant_type") == "password")
            {
                JObject user = store.FindUser(Field("username"));
                if (user != null && (string)user["Password"] == Field("password"))
                    answer = store.IssueIdentityTokens(user);
            }
            else if (Field("grant_type") == "refresh_token")
                answer = store.RefreshIdentityTokens(Field("refresh_token"));
            if (answer == null)
            {
                ctx.Response.StatusCode = 400;
                await Json(ctx, new JObject { ["error"] = "invalid_grant" });
                return;
            }
            await Json(ctx, answer);
        }

        /// <summary>Query values as the client writes them: unencoded, "null", JSON-quoted dates.</summary>
        static string Clean(string value)
        {
            if (value == "null")
                return "";
            return value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\"") ? value.Substring(1, value.Length - 2) : value;
        }

        static Task Json(HttpContext ctx, object value)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }

        static Task Answer(HttpContext ctx, Reply reply)
        {
            if (reply.Text == null)
                return Task.CompletedTask;
            ctx.Response.ContentType = reply.IsJson ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            return ctx.Response.WriteAsync(reply.Text.Replace("{self}", Self(ctx)));
        }

        /// <summary>This stand-in's own address, which "{self}" in a seed value stands for (a server configuration
        /// variable; a preference naming an outside service the stand-in also plays, as ASAMUrl does).</summary>
        static string Self(HttpContext ctx) => ctx.Request.Scheme + "://" + ctx.Request.Host;
    }

    /// <summary>What a generic route answers: JSON text, plain text, or nothing.</summary>
    public class Reply
    {
        public string Text;
        public bool IsJson = true;
    }

    // The three hubs accept connections (the client's AuthToken header, not checked); what they push is relayed by
    // Hubs.Relay from what the clients send. A check-in hub connection joins the group of the user its query names.
    public class PreferenceUpdateNotificationHub : Hub { }
    public class CheckInNotificationHub : Hub
    {
        public override async Task OnConnectedAsync()
        {
            await Groups.AddToGroupAsync(Context.ConnectionId, "user:" + Context.GetHttpContext().Request.Query["UserID"]);
            await base.OnConnectedAsync();
        }
    }
    public class OpioNotificationHub : Hub
    {
        // the device stand-in never lets an order expire, so there is no timeout to restart
        public Task RefreshOrderExpirationNotification(string transactionHeaderId) => Task.CompletedTask;
    }

    /// <summary>
    /// What the hubs push, relayed from what a client sends on the JSON routes (no server rule computed):
    /// - a saved preference (Preferences/SavePreference) goes to every workstation on PreferenceUpdateNotificationHub;
    /// - a check-in (DosingQueueService/InsertIntoDosingQueue) goes on CheckInNotificationHub to each user whose
    ///   Check-In Notification setup (the CheckInNotificationDTO that user saved last) names the patient, as that entry;
    /// - doses sent to the dispensing device (OpioIntegration/SendDoseCollection...): the device stand-in takes them as
    ///   one transaction, answers its id and reports on OpioNotificationHub each dose dispensed, then the end; a
    ///   cancel (SendCancelDosing) is answered and reported as cancelled.
    /// </summary>
    public static class Hubs
    {
        public static Reply Relay(HttpContext ctx, Store store, string controller, string action, JToken posted, Reply reply)
        {
            IServiceProvider services = ctx.RequestServices;
            IClientProxy opio = services.GetRequiredService<IHubContext<OpioNotificationHub>>().Clients.All;
            switch ((controller + "/" + action).ToLowerInvariant())
            {
                case "preferences/savepreference":
                    if (posted is JObject preference)
                        Send(services.GetRequiredService<IHubContext<PreferenceUpdateNotificationHub>>().Clients.All, "GetUpdatedPreferences", new JArray(new JObject
                        {
                            ["PreferenceID"] = preference["ID"],
                            ["PreferenceValue"] = preference["PreferenceValue"],
                            ["SystemOnly"] = preference["SystemOnly"] ?? false
                        }));
                    return reply;
                case "dosingqueueservice/insertintodosingqueue":
                    var checkIns = services.GetRequiredService<IHubContext<CheckInNotificationHub>>().Clients;
                    foreach (JObject setup in store.Find("CheckInNotificationDTO", new Dictionary<string, string>()).GroupBy(d => (string)d["UserID"]).Select(g => g.Last()))
                        foreach (JObject entry in (setup["NotificationEntries"] as JArray ?? new JArray()).Children<JObject>().Where(e => (string)e["ClientID"] == (string)posted?["PatientID"]))
                            Send(checkIns.Group("user:" + (string)setup["UserID"]), "OnCheckInBroadcast", entry);
                    return reply;
                case "opiointegration/senddosecollection":
                case "opiointegration/senddosecollectionwithoutlabels":
                case "opiointegration/sendsingledosecollectionforpreparedailypour":
                    {
                        var doses = posted as JArray ?? new JArray();
                        Guid transaction = Guid.NewGuid();
                        // the device reports after the client has the transaction's id, a dose at a time
                        Task.Run(async () =>
                        {
                            for (int dose = 1; dose <= doses.Count; dose++)
                            {
                                await Task.Delay(500);
                                await opio.SendAsync("ReceiveDoseStatus", Payload(new JObject
                                { ["TransactionHdrId"] = transaction, ["DeviceStatus"] = 2, ["DoseNumber"] = dose, ["DoseCount"] = doses.Count, ["TimeStamp"] = DateTime.Now }));
                            }
                            await Task.Delay(500);
                            await opio.SendAsync("ReceiveCompleteStatus", Payload(new JObject
                            { ["TransactionHeaderId"] = transaction, ["Type"] = "Complete", ["DoseNumber"] = doses.Count, ["DoseCount"] = doses.Count, ["TimeStamp"] = DateTime.Now, ["StatusMessage"] = "dispensed" }));
                        });
                        return new Reply { Text = new JObject { ["TransactionHeaderId"] = transaction, ["SingleDoses"] = doses }.ToString(Formatting.None) };
                    }
                case "opiointegration/sendcanceldosing":
                    {
                        var cancelled = new JObject { ["TransactionHdrId"] = posted?["TransactionHdrId"], ["DeviceStatus"] = 4, ["DosesCompleted"] = 0, ["TimeStamp"] = DateTime.Now, ["StatusMessage"] = "" };
                        Send(opio, "ReceiveCancelStatus", cancelled);
                        return new Reply { Text = cancelled.ToString(Formatting.None) };
                    }
                default:
                    return reply;
            }
        }

        static void Send(IClientProxy clients, string method, JToken message) => clients.SendAsync(method, Payload(message));

        /// <summary>A message as the hubs' JSON protocol (System.Text.Json) writes it.</summary>
        static System.Text.Json.JsonElement Payload(JToken message) => System.Text.Json.JsonDocument.Parse(message.ToString(Formatting.None)).RootElement;
    }
}
