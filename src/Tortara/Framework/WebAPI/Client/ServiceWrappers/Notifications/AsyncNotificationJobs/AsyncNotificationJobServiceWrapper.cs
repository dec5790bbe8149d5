/*
 * Reads and updates asynchronous notification jobs on the web API: one job by ID, the jobs for a
 * user with or without those already notified, and marking a job as notified. Every call resolves
 * its route against the base URL from MasterAuthTokenSingleton. Replies are parsed with Newtonsoft
 * without a status check. Any exception is rethrown as a TortaraException with this class name and
 * the reflected method.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using System.Reflection;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared.Notifications.AsyncNotifications;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.AsyncNotificationJobs
{
	public static class AsyncNotificationJobServiceWrapper
	{
		private const string CLASS_NAME = "AsyncNotificationJobServiceWrapper";

		private const string _serviceName = "AsyncNotificationJob";

		/// <summary>
		/// gets the asynronous job.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <param name="jobID">The job identifier.</param>
		/// <returns></returns>
		/// <exception cref="TortaraException"></exception>
		public static async System.Threading.Tasks.Task<AsyncNotificationJob> GetAsyncJob(string server, int jobID)
		{
			try
			{
				string route = $@"api/{_serviceName}/GetAsyncJob?jobID={jobID}";

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
				{
					// The body is read by blocking on the read task's Result instead of awaiting
					// it, so a read failure arrives wrapped in an AggregateException before it is
					// wrapped again below.
					AsyncNotificationJob result = Newtonsoft.Json.JsonConvert
						.DeserializeObject<AsyncNotificationJob>(httpResponse.Content.ReadAsStringAsync().Result);

					return result;
				}

			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,
					System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
			}
		}

		public static async System.Threading.Tasks.Task<List<AsyncNotificationJob>> GetAsyncJobsForUser(string server, int userID, bool include_notified)
		{
			try
			{
				// Both values go in the query; userID 9 with include_notified false gives
				// ...GetAsyncJobsForUser?userID=9&include_notified=False.
				string route = $@"api/{_serviceName}/GetAsyncJobsForUser?userID={userID}&include_notified={include_notified}";

				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
				{
					List<AsyncNotificationJob> result = Newtonsoft.Json.JsonConvert
						.DeserializeObject<List<AsyncNotificationJob>>(httpResponse.Content.ReadAsStringAsync().Result);

					return result;
				}

			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,
					System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
			}
		}

		public static async System.Threading.Tasks.Task<int> MarkJobAsNotified(string server, long jobID)
		{

			try
			{
				string route = $@"api/{_serviceName}/MarkJobAsNotified?jobID={jobID}";

				// An empty body is posted and the response is disposed unread.
				using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent("")))
				{
				}

				// 0 is returned for any reply the server sends; only an exception from sending the
				// request reaches the catch.
				return 0;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,
					System.Reflection.MethodInfo.GetCurrentMethod().ToString(), ex);
			}
		}
	}
}
