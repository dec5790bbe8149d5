/*
 * Client-side calls to the dosing queue web service, one static async method per endpoint under
 * api/DosingQueueService. Each method builds its route, gets a JSON HttpClient from
 * HttpClientHelper for the base URL in MasterAuthTokenSingleton.Instance, and either sends a GET
 * with values in the query string or POSTs a DosingQueueEntry serialized as UTF-8 JSON. The read
 * methods parse the body with Json.NET into entries, a list, a bool or an int array. The six
 * methods returning Task<int> read the body but always return 0, so their result carries nothing
 * from the service. CLASS_NAME is the only shared state, no method needs another to be called
 * first, and every failure is rethrown as a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Queuing;
using Tortara.Framework.WebAPI.Shared.Queuing.DosingQueue;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class DosingQueueServiceWrapper
    {
        /// <summary>
        /// Passed to TortaraException so wrapped errors name this class.
        /// </summary>
        private static string CLASS_NAME = "DosingQueueServiceWrapper";


        public static async Task<int> PumpPatientIsDosedMessage(string server, int patientId, int siteId)
        {
            try
            {
                // The interpolation fills in the ids before string.Format sees the text, so Format
                // just returns it; patientId 12 and siteId 3 give
                // api/DosingQueueService/PumpPatientIsDosedMessage?patientId=12&siteId=3.
                var route = string.Format($"api/DosingQueueService/PumpPatientIsDosedMessage?patientId={patientId}&siteId={siteId}");
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // The body is awaited so the exchange completes before the response is
                    // disposed; the method then returns 0 whatever the body contains.
                    await httpresponse.Content.ReadAsStringAsync();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<List<DosingQueueEntry>> GetCurrentDosingQueue(string server, int siteID)
        {
            try
            {
                // Returns one site's queue in the order the service sends it; a JSON null body
                // yields null, not an empty list.
                var route = string.Format($"api/DosingQueueService/GetCurrentDosingQueue?siteID={siteID}");
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<List<DosingQueueEntry>>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }

        }

        public static async Task<DosingQueueEntry> GetPatientFromQueue(string server, int dosingQueueID)
        {
            try
            {
                // Fetches a single entry by its queue id; a JSON null body gives a null entry.
                var route = string.Format($"api/DosingQueueService/GetPatientFromQueue?dosingQueueID={dosingQueueID}");
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<DosingQueueEntry>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<GetNextFromQueueResult> GetNextFromQueue(string server, string workstationID, int userID, int siteID)
        {
            try
            {
                // Positional placeholders: workstationID is placed in the query text as given,
                // while userID and siteID are formatted as integers.
                var route = string.Format("api/DosingQueueService/GetNextFromQueue?workstationID={0}&userID={1}&siteID={2}", workstationID, userID, siteID);
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<GetNextFromQueueResult>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> InsertIntoDosingQueue(string server, DosingQueueEntry toInsert)
        {
            try
            {
                var route = "api/DosingQueueService/InsertIntoDosingQueue";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(toInsert), Encoding.UTF8, "application/json")))
                {
                    // The read task is waited on with .Result rather than awaited; 0 is then
                    // returned whatever the text holds, so only exceptions tell the caller that
                    // something went wrong.
                    var response = httpResponse.Content.ReadAsStringAsync().Result;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<DosingQueueEntry> GetPatientCurrentDosingQueueEntry(string server, int siteId, int patientId)
        {
            try
            {
                // siteID and patientId both go into the query, so the entry returned belongs to
                // that site; a JSON null body gives null.
                var route = string.Format($"api/DosingQueueService/GetPatientCurrentDosingQueueEntry?siteID={siteId}&patientId={patientId}");

                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<DosingQueueEntry>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<bool> IsPatientInQueue(string server, int patientID)
        {
            try
            {
                // The body is parsed as a JSON boolean; text that Json.NET cannot turn into a bool
                // throws and is wrapped in the catch below.
                var route = string.Format($"api/DosingQueueService/IsPatientInQueue?patientID={patientID}");
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<bool>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> RemoveFromQueue(string server, DosingQueueEntry toRemove)
        {
            try
            {
                var route = "api/DosingQueueService/RemoveFromQueue";
                // Posts the whole entry, not just its id, so the service receives every field the
                // caller set; 0 is returned after the body is read.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(toRemove), Encoding.UTF8, "application/json")))
                {
                    var response = httpResponse.Content.ReadAsStringAsync().Result;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> MoveToBottom(string server, DosingQueueEntry toMove)
        {
            try
            {
                var route = "api/DosingQueueService/MoveToBottom";
                // Same request shape and 0 result as RemoveFromQueue, sent to the MoveToBottom
                // endpoint.
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(toMove), Encoding.UTF8, "application/json")))
                {
                    var response = httpResponse.Content.ReadAsStringAsync().Result;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int> SetPatientAtWindow(string server, DosingQueueEntry toSetAtWindow)
        {
            try
            {
                var route = "api/DosingQueueService/SetPatientAtWindow";
                using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(toSetAtWindow), Encoding.UTF8, "application/json")))
                {
                    var response = httpResponse.Content.ReadAsStringAsync().Result;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        public static async Task<int[]> GetTotalDosedToday(string server, int siteID)
        {
            try
            {
                var route = string.Format($"api/DosingQueueService/GetTotalDosedToday?siteID={siteID}");
                // The body is parsed as a JSON array of integers; how many elements it holds and
                // what each one counts is decided by the service.
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                    return JsonConvert.DeserializeObject<Int32[]>(await httpresponse.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }


        public static async Task<int> UpdateHoldStatus(string server, int dosingQueueID, string statusID, int patientID, int siteID)
        {
            try
            {
                // The query keys differ from the parameter names: dosingQueueID is sent as
                // DosingQueueId and statusID as Status, so 5, X, 12 and 3 give
                // ?DosingQueueId=5&Status=X&patientID=12&siteID=3, with statusID inserted as
                // given.
                string route = string.Format("api/DosingQueueService/UpdateHoldStatus?DosingQueueId={0}&Status={1}&patientID={2}&siteID={3}", dosingQueueID, statusID, patientID, siteID);
                using (var httpresponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    // Unlike the POST commands, this GET awaits the read; the result is 0 either
                    // way.
                    await httpresponse.Content.ReadAsStringAsync();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
        
    }
}
