/*
 * Fetches a SignatureObjectCollection from the Web API with one GET through the shared JSON client
 * for MasterAuthTokenSingleton.Instance.BaseURL, awaiting the body before parsing it.
 */
using System;
using System.Reflection;
using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Client.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning
{
  /// <summary>
  /// Read-only wrapper for the SignatureObjectCollection service; failures surface as
  /// TortaraException.
  /// </summary>
  public static class SignatureObjectCollectionServiceWrapper
  {
    /// <summary>
    /// Controller segment of the route built in GetSignatureObjectCollection.
    /// </summary>
    private static string ServiceName = "SignatureObjectCollection";
    private static string CLASS_NAME = "SignatureObjectCollectionServiceWrapper";
    //=============================================================================
    public static async Task<SignatureObjectCollection> GetSignatureObjectCollection(bool includeInactive, int signatureObjectID)
    {
      try
      {
        // The bool is formatted by ToString, so includeInactive true with id 7 gives
        // ?includeInactive=True&signatureObjectID=7.
        string urlString = $"api/{ServiceName}/GetSignatureObjectCollection?includeInactive={includeInactive}&signatureObjectID={signatureObjectID}";
        // The body is awaited inside the using block, so the response is not disposed until its
        // text is read and parsed.
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
          return JsonConvert.DeserializeObject<SignatureObjectCollection>(await httpResponse.Content.ReadAsStringAsync());
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
  }
}
