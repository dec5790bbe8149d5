/*
 * Calls the COWS endpoints of the Web API over HTTP and turns each JSON reply into a client-side
 * type. Every method builds a relative route from ServiceName and sends it through the JSON client
 * that HttpClientHelper returns for MasterAuthTokenSingleton.Instance.BaseURL. Reads use GET with
 * query-string values, while SavePatientCOWS posts the assessment as a UTF-8 JSON body. Every
 * exception along the way is rethrown as a TortaraException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Classes.COWS;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.COWS
{
  public static class COWSServiceWrapper
  {
    /// <summary>
    /// Passed to every TortaraException thrown below, so that a logged failure names this class.
    /// </summary>
    private static readonly string CLASS_NAME = "COWSServiceWrapper";
    /// <summary>
    /// Second segment of every route built here, so changing it moves all four calls to another
    /// controller.
    /// </summary>
    private static string ServiceName = "COWS";
    //=======================================================
    public static async Task<int> DeletePatientCOWS(string server, int hdrID)
    {
      try
      {
        // For hdrID 42 this yields API/COWS/DeletePatientCOWS?hdrID=42, and that route is reached
        // with a GET rather than the HTTP DELETE verb.
        string serviceString = $"API/{ServiceName}/DeletePatientCOWS?hdrID={hdrID}";
        // The body is read inside the using block because disposing the response also disposes its
        // content; the reply is parsed as a bare JSON integer.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<int>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        // Wraps HTTP, network and JSON parsing failures alike, passing the caught exception along
        // with an empty message and the current method's name.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=======================================================
    public static async Task<List<PatientCOWSAssessment>> GetPatientCOWS(string server, int patient_id)
    {
      try
      {
        // The query key keeps its underscore, so patient 7 gives ?patient_id=7; a JSON null reply
        // deserializes to a null list, not an empty one.
        string serviceString = $"API/{ServiceName}/GetPatientCOWS?patient_id={patient_id}";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<List<PatientCOWSAssessment>>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=======================================================
    public static async Task<COWSAssessmentTemplate> GetCOWSAssessmentTemplate(string server)
    {
      try
      {
        string serviceString = $"API/{ServiceName}/GetCOWSAssessmentTemplate";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<COWSAssessmentTemplate>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=======================================================
    public static async Task<PatientCOWSAssessment> SavePatientCOWS(string server, PatientCOWSAssessment cows)
    {
      try
      {
        string serviceString = $"API/{ServiceName}/SavePatientCOWS";
        // The whole assessment is serialized as the request body, and the reply is deserialized as
        // a new PatientCOWSAssessment instead of updating cows in place.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(cows),Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<PatientCOWSAssessment>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
  }
}
