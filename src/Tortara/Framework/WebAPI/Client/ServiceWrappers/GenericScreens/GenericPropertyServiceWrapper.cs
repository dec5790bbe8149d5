/*
 * Calls the GenericProperty web API route to read, save and delete property trees and the data
 * around them: root types, control types, and preferences per root type or per control. Each
 * method builds a request path under "api/GenericProperty/" and sends it through the HTTP client
 * obtained for MasterAuthTokenSingleton.Instance.BaseURL. The JSON body is then streamed through a
 * JsonSerializer into the declared result type. Reads keyed by ids use GET with query strings,
 * while the property-tree read and the save post a GenericPropertyDTO serialized as UTF-8 JSON.
 * The class holds no state beyond its two name strings, so the calls need no particular order, and
 * failures inside each try block are rethrown as TortaraException.
 */
using System;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.GenericScreens.DTOs;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System.Text;
using System.Net.Http;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Core.Shared;
using System.Collections.Generic;
using System.IO;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens
{
    public static class GenericPropertyServiceWrapper
    {
        /// <summary>
        /// Shared route segment for every URL in this class; changing it moves all nine requests at
        /// once.
        /// </summary>
        static string serviceName = "GenericProperty";
        /// <summary>
        /// Passed as the class name to each TortaraException raised here.
        /// </summary>
        private static string CLASS_NAME = "GenericPropertyServiceWrapper";

        /// <summary>
        /// Asks the server to delete the root given by RootId and RootTypeId on behalf of UserId,
        /// and returns the integer the server sends back.
        /// </summary>
        public static async Task<int> DeleteRoot(int RootId, int RootTypeId, int UserId)
        {
            try
            {
                // The delete is sent as a GET whose three ints fill the query. For example, RootId
                // 10, RootTypeId 2 and UserId 5 give
                // "api/GenericProperty/DeleteRoot?RootId=10&RootTypeId=2&UserId=5".
                string url = string.Format("api/{0}/DeleteRoot?RootId={1}&RootTypeId={2}&UserId={3}", serviceName, RootId, RootTypeId, UserId);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    // The body is read as a stream and parsed as it is read, rather than being
                    // loaded into one string first.
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        var jsonSerializer = new JsonSerializer();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            // The nested usings dispose the JSON reader, the stream reader, the
                            // stream and the response in that order, and only after the return
                            // value has been parsed.
                            using (var jsonTextReader = new JsonTextReader(streamReader))
                            {
                                // An empty or non-numeric body throws here and is wrapped as a
                                // TortaraException.
                                return jsonSerializer.Deserialize<int>(jsonTextReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Fetches the list of control types from the server.
        /// </summary>
        public static async Task<GenericControlTypeCollection> GetControlTypes()
        {
            try
            {
                // nameof keeps the action segment in step with the method name, giving
                // "api/GenericProperty/GetControlTypes" with no query string.
                string url = "api/" + serviceName + "/" + nameof(GetControlTypes);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        var jsonSerializer = new JsonSerializer();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            using (var jsonTextReader = new JsonTextReader(streamReader))
                            {
                                // Returns whatever GenericControlTypeCollection the JSON
                                // describes; the HTTP status is not looked at before parsing.
                                return jsonSerializer.Deserialize<GenericControlTypeCollection>(jsonTextReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Gets a property tree for a root type alone, so only RootTypeId is sent and no root id.
        /// </summary>
        public static async Task<GenericPropertyTree> GetEmptyPropertyTree(int RootTypeId)
        {
            try
            {
                // RootTypeId 3 gives "api/GenericProperty/GetEmptyPropertyTree?RootTypeId=3".
                string url = string.Format("api/{0}/GetEmptyPropertyTree?RootTypeId={1}", serviceName, RootTypeId);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(url))
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        var jsonSerializer = new JsonSerializer();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            using (var jsonTextReader = new JsonTextReader(streamReader))
                            {
                                return jsonSerializer.Deserialize<GenericPropertyTree>(jsonTextReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Convenience overload that wraps the two ids in a GenericPropertyDTO and posts it to the
        /// same GetPropertyTree action as the DTO overload below.
        /// </summary>
        public static async Task<GenericPropertyTree> GetPropertyTree(int RootId, int RootTypeId)
        {
            try
            {
                string url = "api/" + serviceName + "/GetPropertyTree";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // Only RootID and RootTypeID are set; every other DTO member keeps its default
                // value.
                var dto = new GenericPropertyDTO() { RootID = RootId, RootTypeID = RootTypeId };
                // JsonConvert serializes the DTO into a UTF-8 StringContent with the
                // "application/json" media type, so the ids travel in the request body rather than
                // the query.
                using (HttpResponseMessage httpResponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        var jsonSerializer = new JsonSerializer();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            using (var jsonTextReader = new JsonTextReader(streamReader))
                            {
                                return jsonSerializer.Deserialize<GenericPropertyTree>(jsonTextReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Posts a GenericPropertyDTO built by the caller, so callers can send more than the two
        /// ids that the overload above fills in.
        /// </summary>
        public static async Task<GenericPropertyTree> GetPropertyTree(GenericPropertyDTO dto)
        {
            try
            {
                string url = "api/" + serviceName + "/GetPropertyTree";
                // A null dto is serialized as the JSON literal null and is still posted.
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        var jsonSerializer = new JsonSerializer();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            using (var jsonTextReader = new JsonTextReader(streamReader))
                            {
                                // Parses the reply into a GenericPropertyTree before the response
                                // is disposed.
                                return jsonSerializer.Deserialize<GenericPropertyTree>(jsonTextReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Reads the description of one root type by id.
        /// </summary>
        public static async Task<GenericRootType> GetRootType(int RootTypeId)
        {
            try
            {
                string uri = string.Format("api/{0}/GetRootType?RootTypeId={1}", serviceName, RootTypeId);
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    // responseStream has no using of its own; disposing the StreamReader below
                    // also closes it, because StreamReader owns its stream by default.
                    var responseStream = await httpResponse.Content.ReadAsStreamAsync();
                    var jsonSerializer = new JsonSerializer();
                    using (var streamReader = new StreamReader(responseStream))
                    {
                        using (var jsonTextReader = new JsonTextReader(streamReader))
                        {
                            // The cast is needed because the non-generic Deserialize overload
                            // returns object.
                            return (GenericRootType)jsonSerializer.Deserialize(jsonTextReader, typeof(GenericRootType));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Saves a property tree by posting the DTO, and returns the server's reply parsed as a
        /// NetSqlParameterCollection.
        /// </summary>
        public static async Task<NetSqlParameterCollection> SavePropertyTree(GenericPropertyDTO dto)
        {
            try
            {
                // The save uses POST with the DTO in the body, encoded the same way as in
                // GetPropertyTree.
                string url = "api/" + serviceName + "/SavePropertyTree";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(url, new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync())
                    {
                        var jsonSerializer = new JsonSerializer();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            using (var jsonTextReader = new JsonTextReader(streamReader))
                            {
                                return jsonSerializer.Deserialize<NetSqlParameterCollection>(jsonTextReader);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Fetches the stored node preferences for one root type as a sequence of key/value
        /// entries.
        /// </summary>
        public static async Task<IEnumerable<GenericPropertyNodePreferenceKeyValue>> GetPropertyTreePreferences(int rootTypeID)
        {
            try
            {
                // rootTypeID 4 gives
                // "api/GenericProperty/GetPropertyTreePreferences?RootTypeId=4". The query key is
                // spelled RootTypeId while the parameter is rootTypeID.
                string url = string.Format("api/{0}/GetPropertyTreePreferences?RootTypeId={1}", serviceName, rootTypeID);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                JsonSerializer jsonSerializer = null;
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseStream = await httpResponse.Content.ReadAsStreamAsync();
                    jsonSerializer = new JsonSerializer();
                    using (var streamReader = new StreamReader(responseStream))
                    {
                        using (var jsonTextReader = new JsonTextReader(streamReader))
                        {
                            // The body is parsed as a List and handed back through the IEnumerable
                            // return type.
                            return jsonSerializer.Deserialize<List<GenericPropertyNodePreferenceKeyValue>>(jsonTextReader);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }

        /// <summary>
        /// Sends the same kind of request as GetPropertyTreePreferences, narrowed to one control
        /// type given as a Type.
        /// </summary>
        public static async Task<IEnumerable<GenericPropertyNodePreferenceKeyValue>> GetPropertyTreePreferencesForControl(int rootTypeID, Type control)
        {
            // Checked before the try block, so a null control throws a plain ArgumentNullException
            // and is not wrapped as a TortaraException.
            if(control == null) {
                throw new ArgumentNullException(nameof(control));
            }
            try
            {
                // The type's FullName is appended after "control=" without escaping. For example,
                // rootTypeID 4 and typeof(System.String) give
                // "...?RootTypeId=4&control=System.String".
                string url = string.Format("api/{0}/GetPropertyTreePreferencesForControl?RootTypeId={1}&control=", serviceName, rootTypeID) + control.FullName;
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                JsonSerializer jsonSerializer = null;
                using (HttpResponseMessage httpResponse = await httpClient.GetAsync(url))
                {
                    var responseStream = await httpResponse.Content.ReadAsStreamAsync();
                    jsonSerializer = new JsonSerializer();
                    using (var streamReader = new StreamReader(responseStream))
                    {
                        using (var jsonTextReader = new JsonTextReader(streamReader))
                        {
                            // Parsed the same way as the root-type preferences, into a List
                            // returned as IEnumerable.
                            return jsonSerializer.Deserialize<List<GenericPropertyNodePreferenceKeyValue>>(jsonTextReader);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Only failures after the null check end up here as a TortaraException.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }
    }
}
