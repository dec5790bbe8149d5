using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Tortara.Framework.Compression;

namespace Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers
{
    /// <summary>
    /// Gzip on the wire through the framework's CompressionService: a request body is sent
    /// compressed with "Content-Encoding: gzip", every request asks for "Accept-Encoding: gzip",
    /// and a reply marked "Content-Encoding: gzip" is handed on decompressed. Replies that are not
    /// marked pass unchanged.
    /// </summary>
    public class ClientCompressionHandler : DelegatingHandler
    {
        public const string GZip = "gzip";

        public ClientCompressionHandler()
        {
        }

        public ClientCompressionHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (!request.Headers.AcceptEncoding.Any(e => e.Value == GZip))
            {
                request.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue(GZip));
            }

            if (request.Content != null && !request.Content.Headers.ContentEncoding.Contains(GZip))
            {
                byte[] body = await request.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (body.Length > 0)
                {
                    Stream compressed = CompressionService.Compress(new MemoryStream(body), CompressionMode.BestSpeed);
                    request.Content = CopyHeaders(request.Content, new StreamContent(compressed));
                    request.Content.Headers.ContentEncoding.Add(GZip);
                }
            }

            HttpResponseMessage response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            if (response.Content != null && response.Content.Headers.ContentEncoding.Contains(GZip))
            {
                Stream zipped = new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                HttpContent plain = CopyHeaders(response.Content, new StreamContent(CompressionService.DeCompress(zipped)));
                plain.Headers.ContentEncoding.Clear();
                response.Content = plain;
            }

            return response;
        }

        /// <summary>
        /// The new body keeps the old one's headers (type, charset) but not its length, which the
        /// new body works out itself.
        /// </summary>
        private static HttpContent CopyHeaders(HttpContent from, HttpContent to)
        {
            foreach (var header in from.Headers)
            {
                if (header.Key == "Content-Length")
                    continue;
                to.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return to;
        }
    }
}
