/*
 * Fetches one SignatureDetailCollection with a single GET to the base URL held by
 * MasterAuthTokenSingleton and deserializes the reply body with Json.NET.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Client.UtilClasses;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning
{
  /// <summary>
  /// Read-only wrapper for the SignatureDetailCollection service: the signing rule lines of one
  /// signature object; failures surface as TortaraException.
  /// </summary>
  public static class SignatureDetailCollectionServiceWrapper
  {
    private static string ServiceName = "SignatureDetailCollection";
    private static string CLASS_NAME = "SignatureDetailCollectionServiceWrapper";
    //=============================================================================
    public static async Task<SignatureDetailCollection> GetSignatureDetailCollection(int signatureObjectID, bool includeInactive)
    {
      try
      {
        // includeInactive is interpolated as True or False, and the query string carries it as
        // written.
        string urlString = $"api/{ServiceName}/GetSignatureDetailCollection?signatureObjectID={signatureObjectID}&includeInactive={includeInactive}";
        // The body is parsed whatever the HTTP status, and the response is disposed once the
        // collection is built.
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(urlString))
          return JsonConvert.DeserializeObject<SignatureDetailCollection>(await httpResponse.Content.ReadAsStringAsync());
      }
      catch (Exception ex)
      {
        // The caught exception is passed on as the inner exception, keeping the cause visible to
        // callers.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
  }
}
