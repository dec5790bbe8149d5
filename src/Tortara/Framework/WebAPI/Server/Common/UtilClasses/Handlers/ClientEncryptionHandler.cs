using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Tortara.Framework.Cryptography;

namespace Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers
{
    /// <summary>
    /// Body encryption of the chain. Off (false) the bodies pass unchanged, which is how every
    /// client of the program builds it. On, a request body is sent through
    /// CryptoService.EncryptStreamAES marked "Content-Encryption: aes", and a reply so marked is
    /// read back through CryptoService.DecryptStreamAES.
    /// </summary>
    public class ClientEncryptionHandler : DelegatingHandler
    {
        public const string EncryptionHeaderName = "Content-Encryption";
        public const string Aes = "aes";

        private readonly bool encrypt;

        public ClientEncryptionHandler(bool encrypt)
        {
            this.encrypt = encrypt;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (!encrypt)
            {
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }

            if (request.Content != null)
            {
                Stream body = new MemoryStream(await request.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                HttpContent encrypted = new StreamContent(CryptoService.EncryptStreamAES(body));
                encrypted.Headers.ContentType = request.Content.Headers.ContentType;
                request.Content = encrypted;
                request.Headers.TryAddWithoutValidation(EncryptionHeaderName, Aes);
            }

            HttpResponseMessage response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            if (response.Content != null && response.Headers.Contains(EncryptionHeaderName))
            {
                Stream body = new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                HttpContent plain = new StreamContent(CryptoService.DecryptStreamAES(body));
                plain.Headers.ContentType = response.Content.Headers.ContentType;
                response.Content = plain;
            }

            return response;
        }
    }
}
