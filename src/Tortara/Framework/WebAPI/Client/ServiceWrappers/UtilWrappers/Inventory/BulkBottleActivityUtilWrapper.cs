using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.UtilWrappers.Inventory
{
	/// <summary>
	/// Sends the bulk bottle requests through the shared JSON client at the log-on base URL. The
	/// caller owns the reply and checks its status (ThrowIfUnsuccessful).
	/// </summary>
	public static class BulkBottleActivityUtilWrapper
	{
		public static Task<HttpResponseMessage> GetRequestAsync(string route)
		{
			return HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route);
		}

		public static Task<HttpResponseMessage> PostRequestAsync(string route, HttpContent content)
		{
			return HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, content);
		}
	}
}
