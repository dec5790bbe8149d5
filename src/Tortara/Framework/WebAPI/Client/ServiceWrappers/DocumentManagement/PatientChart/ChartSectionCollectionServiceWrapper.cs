/*
 * Calls the ChartSectionCollection Web API to list, save and delete patient chart sections through
 * the JSON client for MasterAuthTokenSingleton.Instance.BaseURL. Lists use GET, while save and
 * delete post the serialized ChartSection. No method here catches exceptions, so HTTP, network and
 * JSON errors reach the caller as they are rather than as a TortaraException.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Newtonsoft.Json;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagement.PatientChart
{
  public static class ChartSectionCollectionServiceWrapper
  {
    /// <summary>
    /// Shared route segment for all four calls in this class.
    /// </summary>
    private static string serviceName = "ChartSectionCollection";
    //==========================================================================

    public static async Task<int> DeleteChartSection(ChartSection chartSection)
    {
      // The delete is a POST carrying the full section as JSON, and the reply is parsed as an
      // integer.
      string urlString = $"api/{serviceName}/DeleteChartSection";
      using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
        new StringContent(JsonConvert.SerializeObject(chartSection), Encoding.UTF8, "application/json")))
        return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
    }
    //==========================================================================
    public static async Task<ChartSectionCollection> GetChartSections(int? tabID)
    {
      // A null tabID interpolates as an empty string, giving ?tabID= with no value, while 4 gives
      // ?tabID=4.
      string urlString = $"api/{serviceName}/GetChartSections?tabID={tabID}";
      using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
        return JsonConvert.DeserializeObject<ChartSectionCollection>(httpResponse.Content.ReadAsStringAsync().Result);
    }
    //==========================================================================
    public static async Task<ChartSectionCollection> GetChartSectionsForGrid()
    {
      // Sends no query values, and the sections come back as one collection deserialized from the
      // reply.
      string urlString = $"api/{serviceName}/GetChartSectionsForGrid";
      using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
        return JsonConvert.DeserializeObject<ChartSectionCollection>(httpResponse.Content.ReadAsStringAsync().Result);
    }
    //==========================================================================

    public static async Task<int> SaveChartSection(ChartSection chartSection)
    {
      // Same POST body as the delete, sent to the save route; only an integer comes back, so
      // chartSection keeps its local values.
      string urlString = $"api/{serviceName}/SaveChartSection";
      using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
        new StringContent(JsonConvert.SerializeObject(chartSection), Encoding.UTF8, "application/json")))
        return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
    }
  }
}
