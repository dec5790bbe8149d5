/*
 * Saves one SignatureDetail by posting it as UTF-8 JSON to the SignatureDetail service at the base
 * URL held by MasterAuthTokenSingleton. It then deserializes the reply body into a new
 * SignatureDetail instance rather than updating the one passed in.
 */
using System;
using System.Reflection;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Client.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning
{
  /// <summary>
  /// Wrapper for the SignatureDetail service; failures surface as TortaraException.
  /// </summary>
  public static class SignatureDetailServiceWrapper
  {
    private static string ServiceName = "SignatureDetail";
    private static string CLASS_NAME = "SignatureDetailServiceWrapper";
    //=============================================================================
    public static async Task<SignatureDetail> SaveDetail(SignatureDetail sigDetail)
    {
      try
      {
        // Returns the detail as the service sends it back, with its detailId once saved.
        string urlString = $"api/{ServiceName}/SaveDetail";
        // The whole object is serialized with default Json.NET settings. The reply is read
        // whatever the HTTP status, and the response is disposed after parsing.
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(sigDetail), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<SignatureDetail>(await httpResponse.Content.ReadAsStringAsync());
      }
      catch (Exception ex)
      {
        // Any failure in serializing, sending or parsing ends here, with the cause kept as the
        // inner exception.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
  }
}
