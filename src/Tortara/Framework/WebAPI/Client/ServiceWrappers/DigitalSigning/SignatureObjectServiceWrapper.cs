/*
 * Sends SignatureObject data to the Web API's SignatureObject controller by POSTing the serialized
 * object as UTF-8 JSON through the shared client for MasterAuthTokenSingleton.Instance.BaseURL.
 * Three methods parse the reply as a JSON integer, and SaveObject parses it back into a
 * SignatureObject. Bodies are read with await, and every failure is rethrown as a TortaraException
 * labelled with this class name.
 */
using System;
using System.Reflection;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.DigitalSigning.DTOs;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning
{
  public static class SignatureObjectServiceWrapper
  {
    /// <summary>
    /// Route segment and exception label, both static and shared by all four methods.
    /// </summary>
    private static string ServiceName = "SignatureObject";
    private static string CLASS_NAME = "SignatureObjectServiceWrapper";
    //=============================================================================
    public static async Task<int> CloneDetails(SignatureObjectDTO dto)
    {
      try
      {
        // Posts a SignatureObjectDTO rather than a SignatureObject, and the JSON reply is read as
        // one integer.
        string urlString = $"api/{ServiceName}/CloneDetails";
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
      }
      catch (Exception ex)
      {
        // The empty message and the method name from reflection go to TortaraException together
        // with the caught exception.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<int> GetSignatureCountBeforeStartDate(SignatureObject sigObject)
    {
      try
      {
        // The count is fetched with a POST, passing the full serialized object in the body rather
        // than any query values.
        string urlString = $"api/{ServiceName}/GetSignatureCountBeforeStartDate";
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(sigObject), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<int> GetSignatureCountBeyondEndDate(SignatureObject sigObject)
    {
      try
      {
        // Mirrors the before-start-date call against the end-date route; both return the integer
        // the server sends back.
        string urlString = $"api/{ServiceName}/GetSignatureCountBeyondEndDate";
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(sigObject), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<int>(await httpResponse.Content.ReadAsStringAsync());
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<SignatureObject> SaveObject(SignatureObject sigObject)
    {
      try
      {
        string urlString = $"api/{ServiceName}/SaveObject";
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(urlString,
          new StringContent(JsonConvert.SerializeObject(sigObject), Encoding.UTF8, "application/json")))
        {
          // Throws HttpRequestException on a non-success status before the body is parsed, so an
          // error reply is never deserialized as a SignatureObject; the catch then wraps it.
          httpResponse.EnsureSuccessStatusCode();
          // The saved object comes back as a fresh instance built from the reply, so sigObject
          // itself is left unchanged.
          return JsonConvert.DeserializeObject<SignatureObject>(await httpResponse.Content.ReadAsStringAsync());
        }
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }  
  }
}
