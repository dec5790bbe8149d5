/*
 * Client calls for the TaskScheduler web API. They list, save and delete scheduled tasks; read and
 * save each task's output settings; list output email entries; and maintain the approved external
 * email list. Each method builds a path under api/TaskScheduler, gets a JSON HTTP client for the
 * base URL held by MasterAuthTokenSingleton, and then GETs or POSTs. Saves send the object as a
 * UTF-8 JSON body and parse the object returned in the reply. Every failure is rethrown as a
 * TortaraException naming this class and the current method.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class TaskSchedulerServiceWrapper
    {
        static string CLASS_NAME = "TaskSchedulerServiceWrapper";

        public static async Task<List<ScheduledTask>> GetAllTasks(string server, String overrideAuthToken = null)
        {
            try
            {
                string url = "api/TaskScheduler/GetAllTasks";
                // Only this method and GetOutputSettingsForTask pass overrideAuthToken to
                // GetHttpClientJson; the other calls in this class use the one-argument form.
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken);
                // The using block disposes the response only after the body has been read to a
                // string and parsed, so the returned list does not depend on it.
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpresponse.Content.ReadAsStringAsync();
                    // The whole reply is parsed as a JSON array of ScheduledTask.
                    var retVal = JsonConvert.DeserializeObject<List<ScheduledTask>>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception of the TortaraException,
                // which preserves the HTTP and JSON error detail.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts the task and returns the ScheduledTask parsed from the reply, which is a separate
        /// object from the task passed in.
        /// </summary>
        public static async Task<ScheduledTask> SaveTask(string server, ScheduledTask task)
        {
            try
            {
              
                string url = "api/TaskScheduler/SaveTask";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The task is serialized with Newtonsoft.Json and sent as UTF-8 application/json.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(task), Encoding.UTF8, "application/json")))
                {
                    var retVal = JsonConvert.DeserializeObject<ScheduledTask>(httpresponse.Content.ReadAsStringAsync().Result);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Deletes a scheduled task by id through a POST rather than a DELETE request.
        /// </summary>
        public static async Task<int> DeleteTask(string server, int taskID)
        {
            try
            {
                
                // The id travels in the query string, so taskID 42 posts to
                // api/TaskScheduler/DeleteTask?taskID=42.
                string url = "api/TaskScheduler/DeleteTask" + String.Format("?taskID={0}", taskID);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The response is disposed without its body being read, and the method returns 0
                // once the POST completes, so only an exception tells the caller that something
                // went wrong.
                using (await httpClient.PostAsync(url, new StringContent("")))
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// scheduledTaskID is sent in the query string, so the server returns that task's settings.
        /// </summary>
        public static async Task<ScheduledTaskOutputSettings> GetOutputSettingsForTask(string server, int scheduledTaskID, String overrideAuthToken = null)
        {
            try
            {
                string url = "api/TaskScheduler/GetOutputSettingsForTask" + String.Format("?scheduledTaskID={0}", scheduledTaskID);
                // As in GetAllTasks, overrideAuthToken is forwarded to GetHttpClientJson together
                // with the base URL.
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL, overrideAuthToken);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url))
                {
                    var responseContent = await httpresponse.Content.ReadAsStringAsync();
                    var retVal = JsonConvert.DeserializeObject<ScheduledTaskOutputSettings>(responseContent);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Mirrors SaveTask: posts the settings as JSON and returns the copy parsed from the reply.
        /// </summary>
        public static async Task<ScheduledTaskOutputSettings> SaveOutputSettingsForTask(string server, ScheduledTaskOutputSettings outputSettings)
        {
            try
            {
               
                string url = "api/TaskScheduler/SaveOutputSettingsForTask";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                // The settings are serialized whole with Newtonsoft.Json into a UTF-8
                // application/json body.
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(outputSettings), Encoding.UTF8, "application/json")))
                {
                    var retVal = JsonConvert.DeserializeObject<ScheduledTaskOutputSettings>(httpresponse.Content.ReadAsStringAsync().Result);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Fetches a list of ScheduledTaskOutputEmail entries with a GET that takes no query
        /// parameters.
        /// </summary>
        public static async Task<List<ScheduledTaskOutputEmail>> GetOutputValidEmailList(string server)
        {
            try
            {
                string url = "api/TaskScheduler/GetOutputValidEmailList";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url))
                {
                    var responseContent = httpresponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<List<ScheduledTaskOutputEmail>>(responseContent);
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// A GET of the approved external email list, parsed as a JSON array of
        /// ApprovedExternalEmail.
        /// </summary>
        public static async Task<List<ApprovedExternalEmail>> GetApprovedExternalEmails(String server)
        {
            try
            {
                string url = "api/TaskScheduler/GetApprovedExternalEmails";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.GetAsync(url))
                {
                    var responseContent = httpresponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<List<ApprovedExternalEmail>>(responseContent);

                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Posts one ApprovedExternalEmail and returns the object parsed from the reply, as
        /// SaveTask does.
        /// </summary>
        public static async Task<ApprovedExternalEmail> SaveApprovedExternalEmail(string server, ApprovedExternalEmail toSave)
        {
            try
            {
                string url = "api/TaskScheduler/SaveApprovedExternalEmail";
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (HttpResponseMessage httpresponse = await httpClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(toSave), System.Text.Encoding.UTF8, "application/json")))
                {
                    var retVal = httpresponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<ApprovedExternalEmail>(retVal);

                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }

        /// <summary>
        /// Same pattern as DeleteTask: the id goes in the query string, the response body is not
        /// read, and 0 is returned after the POST completes; idToDelete 9 gives ?idToDelete=9.
        /// </summary>
        public static async Task<int> DeleteApprovedExternalEmail(String server, int idToDelete)
        {
            try
            {
                string url = "api/TaskScheduler/DeleteApprovedExternalEmail" + String.Format("?idToDelete={0}", idToDelete);
                var httpClient = HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL);
                using (await httpClient.PostAsync(url, new StringContent("")))
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
            }
        }
    }
}
