/*
 * Wraps the ChartItemCollection Web API calls for patient chart items: deleting by id with a GET,
 * and reading or saving items by posting JSON. Each call goes through the JSON client that
 * HttpClientHelper returns for MasterAuthTokenSingleton.Instance.BaseURL, parses the reply with
 * JsonConvert, and turns every exception into a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.DTOs;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagement.PatientChart
{
  public static class ChartItemCollectionServiceWrapper
  {
    /// <summary>
    /// Shared route segment for all three calls; CLASS_NAME below labels the wrapped exceptions.
    /// </summary>
    private static string serviceName = "ChartItemCollection";
    private static string CLASS_NAME = "ChartItemCollectionServiceWrapper";
    //==========================================================================
    public static async Task<int> DeleteChartItem(int id)
    {
      try
      {
        // string.Format with boxed arguments builds the same text as interpolation, so id 3 gives
        // api/ChartItemCollection/DeleteChartItem?id=3.
        string urlString = string.Format("api/{0}/DeleteChartItem?id={1}", (object)serviceName, (object)id);
        // The delete goes through GET, and the reply is read as a JSON integer.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
          return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //==========================================================================
    public static async Task<ChartItemCollection> GetChartItems(ChartItemCollectionDTO dto = null)
    {
      try
      {
        // dto defaults to null, and JsonConvert.SerializeObject(null) yields the text null, so a
        // call with no filter still posts a JSON body of null.
        string urlString = $"api/{serviceName}/GetChartItems";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<ChartItemCollection>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //==========================================================================

    public static async Task<int> SaveChartItem(ChartItem chartItem)
    {
      try
      {
        string urlString = $"api/{serviceName}/SaveChartItem"; 

        // The whole ChartItem is posted and only an integer comes back, so chartItem is not
        // updated from the reply.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(chartItem), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
  }
}
