/*
 * Builds the client handler chain by hand: the token header handler, then the encryption handler
 * switched off, then the compression handler. The chain ends in ServerEnd, which captures the
 * outgoing request and returns a canned reply. The tests check the auth header each AuthMode
 * chooses, and that the token is read from the singleton at send time. They also check gzip on
 * request bodies and on replies, ThrowIfUnsuccessful turning an error response into a
 * NetWebAPIException, and the JSON formatter's type-name settings. Any test that changes
 * MasterAuthTokenSingleton restores the old token in finally, because that token is shared across
 * the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Tortara.Framework.Compression;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.RemoteDataAccess.DTOs;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The chain every client of HttpClientHelper is built with (token header, encryption off,
    /// gzip), run against an in-process end that plays the server.
    /// </summary>
    public class Part017HandlerChainTests
    {
        /// <summary>Records the request as it leaves the chain and answers with the given reply.</summary>
        private class ServerEnd : HttpMessageHandler
        {
            /// <summary>
            /// The last request seen. A later send overwrites it, so tests read it right after the
            /// call they check.
            /// </summary>
            public HttpRequestMessage Request;
            /// <summary>
            /// Captured during the send, so it holds the body exactly as it left the chain
            /// (compressed when the chain compresses it). It is null when the request has no
            /// content.
            /// </summary>
            public byte[] RequestBody;
            /// <summary>
            /// Default reply: status 200 with empty string content.
            /// </summary>
            public Func<HttpRequestMessage, HttpResponseMessage> Reply = r => new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("") };

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Request = request;
                RequestBody = request.Content == null ? null : await request.Content.ReadAsByteArrayAsync();
                return Reply(request);
            }
        }

        /// <summary>
        /// Token wraps encryption, which wraps compression. Headers are therefore set first and the
        /// body is compressed last, just before ServerEnd sees it.
        /// </summary>
        private static HttpClient Chain(ServerEnd end, AuthMode mode, string overrideToken = null)
        {
            var token = new NetHttpTokenHeaderHandler(mode) { mediaTypeWithQualityHeaderValue = "application/json", OverrideAuthToken = overrideToken };
            // false turns encryption off, so the body reaching compression is the plain text.
            var encryption = new ClientEncryptionHandler(false);
            var compression = new ClientCompressionHandler(end);
            encryption.InnerHandler = compression;
            token.InnerHandler = encryption;
            // BaseAddress lets the tests pass relative paths such as api/a.
            return new HttpClient(token) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        private static byte[] Gzip(string text)
        {
            // Compresses with the framework's CompressionService to build a gzipped reply body.
            using (Stream zipped = CompressionService.Compress(new MemoryStream(Encoding.UTF8.GetBytes(text)), CompressionMode.BestSpeed))
            using (var copy = new MemoryStream())
            {
                zipped.CopyTo(copy);
                return copy.ToArray();
            }
        }

        private static string Gunzip(byte[] bytes)
        {
            // Reverses Gzip and reads the decompressed bytes as UTF-8.
            using (var reader = new StreamReader(CompressionService.DeCompress(new MemoryStream(bytes)), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        [Theory]
        [InlineData(AuthMode.enuDefault, "AuthToken", "key-token-1")]
        [InlineData(AuthMode.enuIAM, "Authorization", "Bearer key-token-1")]
        public async Task Token_is_put_on_the_request_in_the_header_of_the_auth_mode(AuthMode mode, string header, string expected)
        {
            // The old token is saved here and put back in finally.
            var saved = MasterAuthTokenSingleton.Instance.AuthToken;
            MasterAuthTokenSingleton.Instance.AuthToken = "key-token-1";
            try
            {
                var end = new ServerEnd();
                await Chain(end, mode).GetAsync("api/Token/GetRolesForUser?userID=1");

                // enuDefault sends the bare token in an AuthToken header. enuIAM prefixes it with
                // "Bearer" and sends it in Authorization.
                Assert.Equal(expected, string.Join(",", end.Request.Headers.GetValues(header)));
                Assert.Equal("application/json", end.Request.Headers.Accept.Single().MediaType);
                // Only the chosen mode's header is present, never both.
                Assert.False(end.Request.Headers.Contains(mode == AuthMode.enuIAM ? "AuthToken" : "Authorization"));
            }
            finally
            {
                MasterAuthTokenSingleton.Instance.AuthToken = saved;
            }
        }

        [Fact]
        public async Task Token_is_read_when_sent_and_an_override_wins()
        {
            var saved = MasterAuthTokenSingleton.Instance.AuthToken;
            try
            {
                var end = new ServerEnd();
                HttpClient client = Chain(end, AuthMode.enuDefault);
                MasterAuthTokenSingleton.Instance.AuthToken = "first";
                await client.GetAsync("api/a");
                // Changed after the client was built. The next send must show the new value, so
                // the token is read per request, not when the handler is created.
                MasterAuthTokenSingleton.Instance.AuthToken = "after-unlock";
                await client.GetAsync("api/a");
                Assert.Equal("after-unlock", end.Request.Headers.GetValues("AuthToken").Single());

                // A handler given OverrideAuthToken sends that value even though the singleton
                // still holds after-unlock.
                await Chain(end, AuthMode.enuDefault, "override").GetAsync("api/a");
                Assert.Equal("override", end.Request.Headers.GetValues("AuthToken").Single());
            }
            finally
            {
                MasterAuthTokenSingleton.Instance.AuthToken = saved;
            }
        }

        [Fact]
        public async Task Body_goes_out_gzipped_and_a_gzipped_reply_comes_back_plain()
        {
            var end = new ServerEnd
            {
                Reply = r =>
                {
                    // A gzipped JSON reply with a non-ASCII character. Reading it back as the same
                    // text needs the utf-8 charset set below.
                    var content = new ByteArrayContent(Gzip("{\"Reply\":\"ä ok\"}"));
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json") { CharSet = "utf-8" };
                    content.Headers.ContentEncoding.Add("gzip");
                    return new HttpResponseMessage(HttpStatusCode.OK) { Content = content };
                }
            };

            HttpResponseMessage response = await Chain(end, AuthMode.enuDefault)
                .PostAsync("api/SignatureDetail/SaveDetail", new StringContent("{\"detailId\":7}", Encoding.UTF8, "application/json"));

            // The request advertises gzip in Accept-Encoding, and its body is both marked and
            // compressed.
            Assert.Contains("gzip", end.Request.Headers.AcceptEncoding.Select(e => e.Value));
            Assert.Equal(new[] { "gzip" }, end.Request.Content.Headers.ContentEncoding.ToArray());
            Assert.Equal("application/json", end.Request.Content.Headers.ContentType.MediaType);
            Assert.Equal("{\"detailId\":7}", Gunzip(end.RequestBody));

            // The reply handed back has lost its gzip marker and its body is plain text again.
            Assert.Empty(response.Content.Headers.ContentEncoding);
            Assert.Equal("{\"Reply\":\"ä ok\"}", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Unmarked_reply_and_empty_request_pass_unchanged()
        {
            var end = new ServerEnd { Reply = r => new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("True") } };
            // The compression handler alone, with no token or encryption handler.
            var client = new HttpClient(new ClientCompressionHandler(end)) { BaseAddress = new Uri("http://127.0.0.1/") };

            HttpResponseMessage response = await client.PostAsync("api/Dose/UndoDoseSP", new StringContent(""));

            // An empty body is sent without a gzip marker, and a reply without Content-Encoding
            // passes through unchanged.
            Assert.Empty(end.Request.Content.Headers.ContentEncoding);
            Assert.Equal("True", await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("{\"ExceptionMessage\":\"proc failed\",\"Type\":\"Exception\",\"StoredProcedure\":\"dose_save_p\",\"SqlErrorNumber\":50001,\"SqlErrorSeverity\":16,\"SqlErrorState\":1,\"SqlErrorLineNumber\":12,\"ServerStackTrace\":\"at x\"}", "proc failed", "dose_save_p", 50001)]
        [InlineData("<html>Bad Gateway</html>", "<html>Bad Gateway</html>", "", 0)]
        public void ThrowIfUnsuccessful_throws_the_servers_exception(string body, string message, string proc, int sqlNumber)
        {
            // A 500 carrying either a JSON exception body or an HTML page.
            var response = new HttpResponseMessage(HttpStatusCode.InternalServerError) { Content = new StringContent(body) };

            // A JSON body fills the exception's fields. Any other text becomes the whole
            // ExceptionMessage, with StoredProcedure empty and SqlErrorNumber 0.
            NetWebAPIException ex = Assert.Throws<NetWebAPIException>(() => response.ThrowIfUnsuccessful());

            Assert.Equal(message, ex.ExceptionMessage);
            Assert.Equal(proc, ex.StoredProcedure);
            Assert.Equal(sqlNumber, ex.SqlErrorNumber);
        }

        [Fact]
        public void ThrowIfUnsuccessful_lets_a_success_pass()
        {
            // A success status returns without throwing, and the test passes because nothing is
            // thrown.
            new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("x") }.ThrowIfUnsuccessful();
        }

        [Fact]
        public async Task Json_formatter_reads_the_types_its_messages_name_and_no_other()
        {
            JsonMediaTypeFormatter formatter = HttpClientHelper.GetJsonMediaTypeFormatter();
            var item = new SchedEventItemInfo { CommentText = "Intake" };
            item.AttendeeCollection.Add(new Attendee { Key = "7", Description = "Doe, Jane" });
            var dto = new RemoteDataAccessDTO { StoredProcedure = "photo_save_p", ArrayListParameters = new List<object> { 5, "x" },
                ArraySQLParameters = new List<SQLParameters> { new SQLParameters { parameterName = "@photo", paramValue = new byte[] { 1, 2 } } } };

            // Reading back an Attendee and a byte array from these collections checks that type
            // information survives the round trip.
            var readItem = (SchedEventItemInfo)await RoundTrip(formatter, item);
            var readDto = (RemoteDataAccessDTO)await RoundTrip(formatter, dto);

            Assert.Equal("Doe, Jane", ((Attendee)readItem.AttendeeCollection[0]).Description);
            Assert.Equal(new byte[] { 1, 2 }, readDto.ArraySQLParameters[0].paramValue);
            Assert.Equal(2, readDto.ArrayListParameters.Count);
            var plain = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple, Formatting = Formatting.Indented };
            // The formatter's settings serialize exactly like TypeNameHandling.All with simple
            // assembly names and indented output.
            Assert.Equal(JsonConvert.SerializeObject(dto, plain), JsonConvert.SerializeObject(dto, formatter.SerializerSettings));
            // A $type naming a type outside those the messages use is refused with a
            // JsonSerializationException.
            await Assert.ThrowsAsync<JsonSerializationException>(() => formatter.ReadFromStreamAsync(typeof(object),
                new MemoryStream(Encoding.UTF8.GetBytes("{\"$type\":\"System.Version, mscorlib\"}")), null, null));
        }

        private static async Task<object> RoundTrip(JsonMediaTypeFormatter formatter, object value)
        {
            // ObjectContent serializes the value with the formatter, and reading its stream back
            // through the same formatter completes the round trip.
            var content = new ObjectContent(value.GetType(), value, formatter);
            return await formatter.ReadFromStreamAsync(value.GetType(), await content.ReadAsStreamAsync(), content, null);
        }
    }
}
