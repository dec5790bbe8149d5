/*
 * Client for the ProcessingQueueItem web API, offered in two forms: static async methods that make
 * the HTTP calls, and a lazily created synchronous manager implementing IProcessingQueueItemMgr
 * that blocks on those same methods. Lookups use GET with query parameters built from the format
 * constants and deserialize the JSON replies. Save and delete post the item as UTF-8 JSON and
 * return 0 without reading the reply. Every async method rewraps failures in a TortaraException,
 * which the synchronous manager surfaces inside an AggregateException because it waits with
 * Result.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Collections.Generic;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.ProcessingQueues
{
    public static class ProcessingQueueItemWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"

        /// <summary>
        /// Backing field for ProcessingQueueItemManager. It stays null until the property is first
        /// read.
        /// </summary>
        private static InternalProcessingQueueItemManager _pqMgr = null;

        /// <summary>
        /// Each endpoint URL is BASE_URL with the action name in {0}. The PARAM_ constants are
        /// name=value pairs appended after the question mark.
        /// </summary>
        private const string BASE_URL = "api/ProcessingQueueItem/{0}";
        private const string PARAM_ID = "processingQueueItemId={0}";
        private const string PARAM_PQTYPE = "processingQueueId={0}";
        private const string PARAM_ACTIVE = "active={0}";
        private const string PARAM_SYSTEM = "system={0}";
        private const string PARAM_DELETED = "deleted={0}";
        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Public Properties"

        /// <summary>
        /// Creates the manager on first read and returns that same instance on later reads.
        /// </summary>
        public static IProcessingQueueItemMgr ProcessingQueueItemManager
        {
            get
            {
                if (_pqMgr == null)
                    _pqMgr = new InternalProcessingQueueItemManager();
                return _pqMgr;
            }
        }

        #endregion "Public Properties"

        #region "Functions/Methods"

        /// <summary>
        /// Guid.ToString produces the hyphenated form, which goes into processingQueueItemId as is.
        /// An empty or null reply gives a null result.
        /// </summary>
        public static async System.Threading.Tasks.Task<ProcessingQueueItem> GetProcessingQueueItem(Guid id)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(string.Format(BASE_URL, "GetProcessingQueueItem") + "?" + string.Format(PARAM_ID, id.ToString())))
                {
                    return JsonConvert.DeserializeObject<ProcessingQueueItem>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // Every failure, network or JSON, reaches callers as a TortaraException with the
                // original as the inner exception.
                throw new TortaraException("", "ProcessingQueueItemWrapper", "GetProcessingQueueItem", ex);
            }
        }

        /// <summary>
        /// All filters are optional, but a null filter is still sent as its parameter name with an
        /// empty value, so the query always carries all four names. Bools are written by ToString
        /// as True or False.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<ProcessingQueueItem>> GetProcessingQueueItems(ProcessingQueue pQueue = null, bool? active = null, bool? system = null, bool? deleted = null)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;

                StringBuilder url = new StringBuilder();

                // Example: with pQueue null, active true and the rest null, the built URL is
                // api/ProcessingQueueItem/GetProcessingQueueItems?&processingQueueId=&active=True&system=&deleted=.
                url.Append(string.Format(BASE_URL, "GetProcessingQueueItems"));
                url.Append("?");
                url.Append("&");
                // The queue filter sends the queue's ProcessingQueueId, even though the constant
                // carries the PQTYPE name.
                url.Append(string.Format(PARAM_PQTYPE, (pQueue != null ? pQueue.ProcessingQueueId.ToString() : string.Empty)));
                url.Append("&");
                url.Append(string.Format(PARAM_ACTIVE, (active != null ? active.Value.ToString() : string.Empty)));
                url.Append("&");
                url.Append(string.Format(PARAM_SYSTEM, (system != null ? system.Value.ToString() : string.Empty)));
                url.Append("&");
                url.Append(string.Format(PARAM_DELETED, (deleted != null ? deleted.Value.ToString() : string.Empty)));


                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url.ToString()))
                {
                    // A JSON null reply yields a null list, and the manager passes it on as null.
                    // A body that is not a JSON array of items throws and is wrapped below.
                    return JsonConvert.DeserializeObject<List<ProcessingQueueItem>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueItemWrapper", "GetProcessingQueueItems", ex);
            }
        }

        /// <summary>
        /// Posts the item as UTF-8 JSON to the SaveProcessingQueueItem action. The response is
        /// disposed unread, and 0 is returned whenever the POST completes, whatever the status
        /// code.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveProcessingQueueItem(ProcessingQueueItem queue)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;
                using (await httpClient.PostAsync(string.Format(BASE_URL, "SaveProcessingQueueItem"), new StringContent(JsonConvert.SerializeObject(queue), Encoding.UTF8, "application/json")))
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueItemWrapper", "SaveProcessingQueueItem", ex);
            }
        }

        /// <summary>
        /// Works like save but targets the DeleteProcessingQueueItem action. The deletion is
        /// requested by posting the whole item, not just its id.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> DeleteProcessingQueueItem(ProcessingQueueItem queue)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;
                using (await httpClient.PostAsync(string.Format(BASE_URL, "DeleteProcessingQueueItem"), new StringContent(JsonConvert.SerializeObject(queue), Encoding.UTF8, "application/json")))
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueItemWrapper", "DeleteProcessingQueueItem", ex);
            }
        }

        #endregion "Methods"

        #region "Internal Classes"

        /// <summary>
        /// Synchronous adapter behind ProcessingQueueItemManager. Each method runs the matching
        /// async wrapper method on the thread pool and blocks on Result.
        /// </summary>
        private class InternalProcessingQueueItemManager : IProcessingQueueItemMgr
        {
            public ProcessingQueueItem GetProcessingQueueItem(Guid id)
            {
                // Task.Run keeps the async call's continuations off the caller's synchronization
                // context while Result blocks. A TortaraException thrown inside arrives wrapped in
                // an AggregateException.
                return System.Threading.Tasks.Task.Run(() => ProcessingQueueItemWrapper.GetProcessingQueueItem(id)).Result;
            }

            public IEnumerable<ProcessingQueueItem> GetProcessingQueueItems(ProcessingQueue pQueue = null, bool? active = null, bool? system = null, bool? deleted = null)
            {
                // AsReadOnly wraps the list so callers of the interface cannot add or remove
                // entries. The ?. operator passes a null list through as null.
                return System.Threading.Tasks.Task.Run(() => ProcessingQueueItemWrapper.GetProcessingQueueItems(pQueue, active, system, deleted)).Result?.AsReadOnly();
            }

            public void SaveProcessingQueueItem(ProcessingQueueItem pq)
            {
                // The null check runs before Task.Run, so a null item throws ArgumentNullException
                // directly rather than inside an AggregateException, and no request is sent.
                if (pq == null)
                    throw new System.ArgumentNullException("pq");

                // Blocks until the POST finishes. The returned 0 is not used.
                int i = System.Threading.Tasks.Task.Run(() => ProcessingQueueItemWrapper.SaveProcessingQueueItem(pq)).Result;
            }

            public void DeleteProcessingQueueItem(ProcessingQueueItem pq)
            {
                if (pq == null)
                    throw new System.ArgumentNullException("pq");

                // Follows the same blocking pattern as save, against the delete endpoint.
                int i = System.Threading.Tasks.Task.Run(() => ProcessingQueueItemWrapper.DeleteProcessingQueueItem(pq)).Result;
            }
        }
        #endregion "Internal Classes"
    }
}
