using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Threading;

namespace Tortara.Framework.WebAPI.Client.UtilClasses
{
    /// <summary>
    /// A Helper to return appropriatly configured HttpClient objects
    /// </summary>
    public static class HttpClientHelper
    {
        /// <summary>
        /// This method returns a thread-safe instance of HttpClient for consumption by any thread.<para />
        /// This is a singleton instance of an HttpClient, so it shouldn't need to be disposed.<para />
        /// There is one such instance per <paramref name="baseUrl"/>, initialized with it as its BaseAddress.<para />
        /// It will use Json media types and serialization.<para />
        /// Pre-configured handlers include; <see cref="ClientCompressionHandler"/> and <see cref="NetHttpTokenHeaderHandler"/><para/>
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <returns>A singleton HttpClient instance for consumption by any thread</returns>
        public static HttpClient GetHttpClientJson(string baseUrl)
        {
            ThreadSafeJsonHttpClient jsonClientHelper = new ThreadSafeJsonHttpClient(baseUrl);
            return jsonClientHelper.Instance;
        }

        /// <summary>
        /// This method returns a thread-safe instance of HttpClient for consumption by any thread.<para />
        /// This is a singleton instance of an HttpClient, so it shouldn't need to be disposed.<para />
        /// There is one such instance per <paramref name="baseUrl"/>, initialized with it as its BaseAddress.<para />
        /// It will use Xml media types and serialization.<para />
        /// Pre-configured handlers include; <see cref="ClientCompressionHandler"/> and <see cref="NetHttpTokenHeaderHandler"/><para/>
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <returns>A singleton HttpClient instance for consumption by any thread</returns>
        public static HttpClient GetHttpClientXml(string baseUrl)
        {
            ThreadSafeXMLHttpClient xmlClientHelper = new ThreadSafeXMLHttpClient(baseUrl);
            return xmlClientHelper.Instance;
        }


        public static HttpClient GetPreLoginHttpClientJson(string baseUrl, string authTokenOverride = null)
        {
            var messageHandlers = new DelegatingHandler[]
            {
                new NetHttpTokenHeaderHandler(MasterAuthTokenSingleton.Instance.AuthMode)
                {
                    mediaTypeWithQualityHeaderValue = "application/json",
                    OverrideAuthToken = authTokenOverride
                },
                new ClientEncryptionHandler(false),
                new ClientCompressionHandler()
            };


            HttpClient client = HttpClientFactory.Create(messageHandlers);

            // Set to any default we want here
            client.BaseAddress = new Uri(baseUrl);

            // Apply timeout (if passed)
            if (Thread.CurrentPrincipal is RemotePrincipal principal)
            {
                int timeout = principal.WebAPITimeout;
                client.Timeout = timeout > 0 ? new TimeSpan(0, 0, timeout) : TimeSpan.FromMilliseconds(-1);
            }
            else
            {
                client.Timeout = new TimeSpan(0, 0, 90);
            }

            return client;
        }

        public static HttpClient GetHttpClientJson(string baseUrl, string authTokenOverride)
        {


            var messageHandlers = new DelegatingHandler[]
            {
                new NetHttpTokenHeaderHandler(MasterAuthTokenSingleton.Instance.AuthMode)
                {
                    mediaTypeWithQualityHeaderValue = "application/json",
                    OverrideAuthToken = authTokenOverride
                },
                new ClientEncryptionHandler(false),
                new ClientCompressionHandler()
            };

            HttpClient client = HttpClientFactory.Create(messageHandlers);

            // Set to any default we want here
            client.BaseAddress = new Uri(baseUrl);

            // Apply timeout (if passed)
            if (Thread.CurrentPrincipal is RemotePrincipal principal)
            {
                int timeout = principal.WebAPITimeout;
                client.Timeout = timeout > 0 ? new TimeSpan(0, 0, timeout) : TimeSpan.FromMilliseconds(-1);
            }
            else
            {
                client.Timeout = new TimeSpan(0, 0, 90);
            }

            return client;
        }

        public static HttpClient GetHttpClientXml(string BaseURL, string authTokenOverride)
        {
            try
            {

                var messageHandlers = new DelegatingHandler[] {
                    new NetHttpTokenHeaderHandler(MasterAuthTokenSingleton.Instance.AuthMode)
                    {
                        mediaTypeWithQualityHeaderValue = "text/xml",
                        OverrideAuthToken = authTokenOverride
                    },
                    new ClientEncryptionHandler(false),
                    new ClientCompressionHandler() };

                HttpClient client = HttpClientFactory.Create(messageHandlers);
                
                // Set to any default we want here
                client.BaseAddress = new Uri(BaseURL);

                // Apply timeout (if passed)
                if (Thread.CurrentPrincipal is RemotePrincipal)
                {
                    int timeout = ((RemotePrincipal)Thread.CurrentPrincipal).WebAPITimeout;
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
            }
            catch (Exception)
            {

                throw;
            }

        }

        public static JsonMediaTypeFormatter GetJsonMediaTypeFormatter()
        {
            JsonMediaTypeFormatter formatter = new JsonMediaTypeFormatter();

            formatter.SerializerSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                SerializationBinder = new MessageTypesBinder(),
                Formatting = Newtonsoft.Json.Formatting.Indented
            };
            return formatter;

        }

        /// <summary>
        /// Reads only the type names a message can hold: the project's own types, the framework's
        /// collections and plain values, and arrays and generics of these. Names are written as before.
        /// </summary>
        private class MessageTypesBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsMessageType(type))
                {
                    throw new JsonSerializationException("Type " + type.FullName + " is not a message type.");
                }
                return type;
            }

            private static bool IsMessageType(Type type)
            {
                if (type.IsArray)
                {
                    return IsMessageType(type.GetElementType());
                }
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    return IsMessageType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsMessageType);
                }
                return type.Assembly == typeof(HttpClientHelper).Assembly || type == typeof(object)
                    || Type.GetTypeCode(type) != TypeCode.Object || (type.IsValueType && type.Namespace == "System")
                    || (type.Namespace != null && type.Namespace.StartsWith("System.Collections"));
            }
        }
    }
}
