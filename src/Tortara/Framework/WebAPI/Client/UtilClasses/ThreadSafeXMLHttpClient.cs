using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers;
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Net.Http.Handlers;
using System.Threading;


namespace Tortara.Framework.WebAPI.Client.UtilClasses
{
    /// <summary>
    /// A thread-safe implementation of HttpClient to configure client for XML media type.
    /// </summary>
    public sealed class ThreadSafeXMLHttpClient
    {
        private static readonly Func<HttpClient> createClient =
            () =>
            {
                var messageHandlers = new DelegatingHandler[]
                {
                new ClientCompressionHandler(),
                new ClientEncryptionHandler(false),
                new NetHttpTokenHeaderHandler(MasterAuthTokenSingleton.Instance.AuthMode)
                {
                    mediaTypeWithQualityHeaderValue = "application/xml"
                }
                };

                // Compression Handler cannot be the last handler, so we can employ a dummy to stop chain
                HttpClientHandler clientHandler = new HttpClientHandler
                {
                    UseCookies = false,
                };

                HttpClient client = new HttpClient(CreatePipeline(messageHandlers, clientHandler));

                // Apply timeout (if passed)
                if (Thread.CurrentPrincipal is RemotePrincipal principal)
                {
                    int timeout = principal.WebAPITimeout;
                    if (timeout > 0)
                    {
                        client.Timeout = new TimeSpan(0, 0, timeout);
                    }
                    else
                    {
                        client.Timeout = TimeSpan.FromMilliseconds(-1);
                    }
                }
                else
                {
                    client.Timeout = new TimeSpan(0, 0, 90);
                }

                return client;
            };

        private static readonly ConcurrentDictionary<string, Lazy<HttpClient>> lazyClients =
            new ConcurrentDictionary<string, Lazy<HttpClient>>();




        private readonly string _baseURL;


        public ThreadSafeXMLHttpClient(string baseURL)
        {
            _baseURL = baseURL;
        }

        public HttpClient Instance
        {
            get
            {
                var instance = lazyClients.GetOrAdd(_baseURL, url => new Lazy<HttpClient>(() =>
                {
                    var client = createClient();
                    client.BaseAddress = new Uri(url);
                    return client;
                })).Value;

                if (instance.BaseAddress == null) {
                    instance.BaseAddress = new Uri(_baseURL);
                }

                return instance;
            }
        }


        /// <summary>
        /// A helper method to staple each registered Http delegating handlers to each other.
        /// </summary>
        /// <param name="handlers">The collection of handlers</param>
        /// <param name="innerHandler">The handler that all other handlers will point to</param>
        /// <returns>The first handler in the chain.</returns>
        private static HttpMessageHandler CreatePipeline(DelegatingHandler[] handlers, HttpMessageHandler innerHandler)
        {
            HttpMessageHandler pipeline = innerHandler;

            foreach (var handler in handlers)
            {
                handler.InnerHandler = pipeline;
                pipeline = handler;
            }
            return pipeline;
        }
  

    }
}
