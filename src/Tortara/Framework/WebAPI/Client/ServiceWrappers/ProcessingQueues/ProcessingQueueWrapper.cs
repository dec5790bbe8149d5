/*
 * Client for the ProcessingQueue web API, with the same layout as the processing queue item
 * wrapper. Static async methods build relative URLs from BASE_URL and the PARAM_ constants, send
 * GET requests for lookups and UTF-8 JSON POSTs for save and delete, and deserialize the JSON
 * replies. ProcessingQueueManager exposes the same operations synchronously through a private
 * manager created on first use. Every async method rewraps failures in a TortaraException naming
 * this wrapper and the method.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.ProcessingQueues
{
    public static class ProcessingQueueWrapper
    {
        #region "Declarations/Constructors/Instantiations/Injection"

        /// <summary>
        /// Null until ProcessingQueueManager is first read. After that it holds the one manager
        /// instance handed out.
        /// </summary>
        private static InternalProcessingQueueManager _pqMgr = null;

        /// <summary>
        /// {0} takes the action name, for example api/ProcessingQueue/GetProcessingQueues. The
        /// PARAM_ constants are appended after the question mark as name=value pairs.
        /// </summary>
        private const string BASE_URL = "api/ProcessingQueue/{0}";
        private const string PARAM_ID = "processingQueueId={0}";
        /// <summary>
        /// The type filter is sent as processingQueueTypeId, taken from the ProcessingQueueType
        /// passed in.
        /// </summary>
        private const string PARAM_PQTYPE = "processingQueueTypeId={0}";
        private const string PARAM_ACTIVE = "active={0}";
        private const string PARAM_SYSTEM = "system={0}";
        private const string PARAM_DELETED = "deleted={0}";
        #endregion "Declarations/Constructors/Instantiations/Injection"

        #region "Public Properties"

        public static IProcessingQueueMgr ProcessingQueueManager
        {
            get
            {
                if (_pqMgr == null)
                    _pqMgr = new InternalProcessingQueueManager();
                return _pqMgr;
            }
        }
        #endregion "Public Properties"

        #region "Functions/Methods"

        /// <summary>
        /// Fetches one queue by Guid, sent in processingQueueId in hyphenated form. An empty or
        /// null reply gives a null result.
        /// </summary>
        public static async System.Threading.Tasks.Task<ProcessingQueue> GetProcessingQueue(Guid id)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(string.Format(BASE_URL, "GetProcessingQueue") + "?" + string.Format(PARAM_ID, id.ToString())))
                {
                    return JsonConvert.DeserializeObject<ProcessingQueue>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueWrapper", "GetProcessingQueue", ex);
            }
        }

        /// <summary>
        /// Each null filter is still written as its name with an empty value. Example: pqType null,
        /// active false, system null and deleted false give
        /// api/ProcessingQueue/GetProcessingQueues?&amp;processingQueueTypeId=&amp;active=False&amp;system=&amp;deleted=False.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<ProcessingQueue>> GetProcessingQueues(ProcessingQueueType pqType = null, bool? active = null, bool? system = null, bool? deleted = null)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;

                StringBuilder url = new StringBuilder();

                url.Append(string.Format(BASE_URL, "GetProcessingQueues"));
                url.Append("?");
                url.Append("&");
                // When a type is given, its ProcessingQueueTypeId is written with ToString.
                // Otherwise the value after the equals sign is left empty.
                url.Append(string.Format(PARAM_PQTYPE, (pqType != null ? pqType.ProcessingQueueTypeId.ToString() : string.Empty)));
                url.Append("&");
                url.Append(string.Format(PARAM_ACTIVE, (active != null ? active.Value.ToString() : string.Empty)));
                url.Append("&");
                url.Append(string.Format(PARAM_SYSTEM, (system != null ? system.Value.ToString() : string.Empty)));
                url.Append("&");
                url.Append(string.Format(PARAM_DELETED, (deleted != null ? deleted.Value.ToString() : string.Empty)));


                // GetAsync does not throw on an error status, so the body is deserialized whatever
                // the status. A body that is not a JSON array of queues throws and is wrapped
                // below.
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url.ToString()))
                {
                    return JsonConvert.DeserializeObject<List<ProcessingQueue>>(await httpresponse.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueWrapper", "GetProcessingQueues", ex);
            }
        }

        /// <summary>
        /// Posts the queue as UTF-8 JSON. The reply is disposed unread, and 0 is returned once the
        /// POST completes without throwing.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> SaveProcessingQueue(ProcessingQueue queue)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;
                using (await httpClient.PostAsync(string.Format(BASE_URL, "SaveProcessingQueue"), new StringContent(JsonConvert.SerializeObject(queue), Encoding.UTF8, "application/json")))
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueWrapper", "SaveProcessingQueue", ex);
            }
        }

        /// <summary>
        /// The deletion is requested by posting the whole queue object, not just its id. The result
        /// is 0 whenever the call does not throw.
        /// </summary>
        public static async System.Threading.Tasks.Task<int> DeleteProcessingQueue(ProcessingQueue queue)
        {
            try
            {
                HttpClient httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                string serviceURL = string.Empty;
                using (await httpClient.PostAsync(string.Format(BASE_URL, "DeleteProcessingQueue"), new StringContent(JsonConvert.SerializeObject(queue), Encoding.UTF8, "application/json")))
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", "ProcessingQueueWrapper", "DeleteProcessingQueue", ex);
            }
        }

        #endregion "Functions/Methods"

        #region "Internal Classes"

        /// <summary>
        /// Synchronous IProcessingQueueMgr adapter; Task.Run plus Result blocks the caller and
        /// turns a TortaraException into the inner exception of an AggregateException.
        /// </summary>
        private sealed class InternalProcessingQueueManager : IProcessingQueueMgr
        {
            /// <summary>
            /// Blocks on the async lookup. It returns null when the service replied with nothing or
            /// with null.
            /// </summary>
            public ProcessingQueue GetProcessingQueue(Guid id)
            {
                return System.Threading.Tasks.Task.Run(() => ProcessingQueueWrapper.GetProcessingQueue(id)).Result;
            }

            public IEnumerable<ProcessingQueue> GetProcessingQueues(ProcessingQueueType pqType = null, bool? active = null, bool? system = null, bool? deleted = null)
            {
                // The list is wrapped read-only for IProcessingQueueMgr callers. A null list stays
                // null through the ?. operator.
                return System.Threading.Tasks.Task.Run(() => ProcessingQueueWrapper.GetProcessingQueues(pqType, active, system, deleted)).Result?.AsReadOnly();
            }

            public void SaveProcessingQueue(ProcessingQueue pq)
            {
                // The null check runs on the calling thread, so a null queue fails with a plain
                // ArgumentNullException and no request is made.
                if (pq == null)
                    throw new System.ArgumentNullException("pq");

                // Waits for the POST to finish. The 0 result is discarded.
                int i = System.Threading.Tasks.Task.Run(() => ProcessingQueueWrapper.SaveProcessingQueue(pq)).Result;
            }

            /// <summary>
            /// Follows the same blocking pattern as save, against the DeleteProcessingQueue
            /// endpoint.
            /// </summary>
            public void DeleteProcessingQueue(ProcessingQueue pq)
            {
                if (pq == null)
                    throw new System.ArgumentNullException("pq");

                int i = System.Threading.Tasks.Task.Run(() => ProcessingQueueWrapper.DeleteProcessingQueue(pq)).Result;
            }
        }
        #endregion "Internal Classes"
    }
}
