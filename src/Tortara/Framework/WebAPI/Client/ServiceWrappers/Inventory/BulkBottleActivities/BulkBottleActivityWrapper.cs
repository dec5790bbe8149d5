/*
 * Fetches bulk bottle data from the web API: the list of activity types, the bulk bottles for a
 * procedure bottle header, and the volume unit of measure for one bulk bottle. The first two calls
 * send their requests through BulkBottleActivityUtilWrapper's GET and POST helpers. The unit
 * lookup builds its own JSON client from the base URL held by MasterAuthTokenSingleton. Each call
 * checks the response with ThrowIfUnsuccessful before deserializing the body with Newtonsoft, and
 * any exception along the way is rethrown as a TortaraException tagged with this class and method
 * name.
 */
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.UtilWrappers.Inventory;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleActivities;
using Tortara.Framework.WebAPI.Inventory.Shared.BulkBottles;
using Tortara.Framework.WebAPI.Shared.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.BulkBottleActivities
{
	public static class BulkBottleActivityWrapper
    {
		private static string CLASS_NAME = "BulkBottleActivityWrapper";
		
		/// <summary>
		/// Gets the list of bulk bottle activity types.
		/// </summary>
		/// <returns>
		/// Returns a collection of <see cref="BulkBottleActivityTypeCollection"/>.
		/// </returns>
		/// <exception cref="TortaraException">Exception.</exception>
		public static async Task<BulkBottleActivityTypeCollection> GetBulkBottleActivityTypeCollection()
		{
			try
			{
				const string SERVICE_NAME = "BulkBottleActivity";

				// The route ends in a slash, so the request goes to
				// api/BulkBottleActivity/GetActivityTypeCollection/.
				string route = "api/" + SERVICE_NAME + "/GetActivityTypeCollection/";

				using (HttpResponseMessage response = await BulkBottleActivityUtilWrapper.GetRequestAsync(route))
				{
					// The status is checked before the body is read, so deserialization runs only
					// once this check returns.
					response.ThrowIfUnsuccessful();

					return JsonConvert.DeserializeObject<BulkBottleActivityTypeCollection>
						(await response.Content.ReadAsStringAsync());
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException(ex, CLASS_NAME, "GetBulkBottleActivityTypeCollection");
			}
		}

		/// <summary>
		/// Gets the bulk bottles.
		/// </summary>
		/// <param name="procedureBottleCollectionHeader">The procedure bottle collection header.</param>
		/// <param name="pbpScop">The pbp scop.</param>
		/// <returns>
		/// Returns an <see cref="ObservableProcedureBottleCollection"/>.
		/// </returns>
		/// <exception cref="TortaraException">Exception.</exception>
		public static async Task<ObservableProcedureBottleCollection> GetBulkBottles(
			ObservableProcedureBottleCollection procedureBottleCollectionHeader,
			int pbpScop)
		{
			try
			{
				const string SERVICE_NAME = "BulkBottle";

				// pbpScop travels in the query string while the header goes in the body; pbpScop 2
				// gives api/BulkBottle/GetBulkBottles/?pbpScop=2.
				string route = @"api/" + SERVICE_NAME + @"/GetBulkBottles/?pbpScop=" + pbpScop;

				// The whole header collection is sent as a UTF-8 JSON body, and the service's
				// reply is parsed back into the same collection type.
				StringContent json = new StringContent(
				   Newtonsoft.Json.JsonConvert.SerializeObject(procedureBottleCollectionHeader),
					Encoding.UTF8, "application/json");

				using (HttpResponseMessage response = await BulkBottleActivityUtilWrapper.PostRequestAsync(route, json))
				{
					response.ThrowIfUnsuccessful();
					return JsonConvert.DeserializeObject<ObservableProcedureBottleCollection>(await response.Content.ReadAsStringAsync());
				}
			}
			catch (Exception ex)
			{
				throw new TortaraException(ex, CLASS_NAME, "GetBulkBottles");
			}
		}

		/// <summary>
		/// Gets the bulk bottles.
		/// </summary>
		/// <param name="procedureBottleCollectionHeader">The procedure bottle collection header.</param>
		/// <returns>
		/// Returns an <see cref="ObservableProcedureBottleCollection"/>.
		/// </returns>
		/// <exception cref="TortaraException">Exception.</exception>
		public static async Task<ObservableProcedureBottleCollection> GetBulkBottles(
			ObservableProcedureBottleCollection procedureBottleCollectionHeader)
		{
			// With no pbpScop, this overload casts BPPriceSource.Facility to its integer value and
			// forwards to the two-argument call, so both share one request path and one error
			// wrapper.
			return await GetBulkBottles(procedureBottleCollectionHeader, (int)BPPriceSource.Facility);
		}

		public static async Task<UOM> GetCorrespondingVolumeUom(int bulkBottleId)
		{
			try
			{
                // bulkBottleId 15 yields
                // ...GetCorrespondingVolumeUomByBulkBottleID?bulkBottleId=15, resolved against the
                // singleton's base URL.
                string route = $@"api/BulkBottleActivity/GetCorrespondingVolumeUomByBulkBottleID?bulkBottleId={bulkBottleId}";
                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route))
                {
                    httpResponse.ThrowIfUnsuccessful();

                    string contentString = await httpResponse.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<UOM>(contentString);
                }
			}
			catch (Exception ex)
			{
				throw new TortaraException(ex, CLASS_NAME, "GetCorrespondingVolumeUom");
			}
		}
	}
}
