/*
 * Client-side calls to the CaseNotes Web API controller for case notes, note templates and
 * template detail items. Each method builds a relative api/CaseNotes route, sends it through the
 * JSON HttpClient that HttpClientHelper builds from MasterAuthTokenSingleton.Instance.BaseURL, and
 * reads the response body as text. Lookups send ids as GET query values, while every save and
 * delete posts the whole object as UTF-8 JSON. Object replies go through JsonConvert, integer
 * replies are parsed with Convert.ToInt32, and every failure is rethrown as a TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Reflection;
using System.Threading.Tasks;
using System.Net.Http;


namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling
{
  public static class CaseNotesServiceWrapper
  {
    /// <summary>
    /// Class name handed to every TortaraException thrown below, so wrapped failures can be traced
    /// to this wrapper.
    /// </summary>
    private static readonly string CLASS_NAME = "CaseNotesServiceWrapper";
    /// <summary>
    /// Controller segment shared by every route in this class; routes here begin with lowercase
    /// api/.
    /// </summary>
    private static string ServiceName = "CaseNotes";
    //=============================================================================
    public static async Task<int> DeleteAdvancedCaseNote(string server, AdvancedCaseNote CN)
    {
      try
      {
        // Deletion is requested with a POST carrying the whole serialized note, so the server
        // receives every field rather than just an id.
        string serviceString = $"api/{ServiceName}/DeleteAdvancedCaseNote";
        // The reply is parsed as plain text: a body of 1 gives 1, an empty or quoted body such as
        // "1" throws FormatException, and a value past Int32.MaxValue throws OverflowException,
        // all wrapped by the catch below.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(CN), Encoding.UTF8, "application/json")))
          return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        // Any exception, including the parse errors above, is wrapped with this class name, the
        // current method's name and the original exception.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<int> DeleteAdvancedCaseNoteTemplate(string server, AdvancedCaseNoteTemplate template)
    {
      try
      {
        // Same POST-to-delete pattern as DeleteAdvancedCaseNote, with the whole template
        // serialized as the body and an integer parsed from the reply.
        string serviceString = $"api/{ServiceName}/DeleteAdvancedCaseNoteTemplate";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(template), Encoding.UTF8, "application/json")))
          return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<AdvancedCaseNote> GetAdvancedCaseNote(string server, int CaseNoteID)
    {
      try
      {
        // CaseNoteID keeps its capitalization as the query key, so note 15 gives
        // api/CaseNotes/GetAdvancedCaseNote?CaseNoteID=15.
        string serviceString = $"api/{ServiceName}/GetAdvancedCaseNote?CaseNoteID={CaseNoteID}";
        // A JSON null reply deserializes to a null note, which is returned unchanged to the
        // caller.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<AdvancedCaseNote>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<AdvancedCaseNoteCollection> GetAdvancedCaseNoteCollection(string server, int patientID)
    {
      try
      {
        // Only the patient id is sent, as a query value; the server decides which notes the
        // returned collection holds.
        string serviceString = $"api/{ServiceName}/GetAdvancedCaseNoteCollection?patientID={patientID}";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<AdvancedCaseNoteCollection>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<AdvancedCaseNoteCollection> GetAdvancedCaseNoteCollectionForTxPlan(string server, int caseNoteTypeId, int txPlanId)
    {
      try
      {
        // Two filters are joined with &, so caseNoteTypeId 3 and txPlanId 8 give
        // ?caseNoteTypeId=3&txPlanId=8; both are ints, so they need no URL escaping.
        string serviceString = $"api/{ServiceName}/GetAdvancedCaseNoteCollectionForTxPlan?caseNoteTypeId={caseNoteTypeId}&txPlanId={txPlanId}";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<AdvancedCaseNoteCollection>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<AdvancedCaseNoteTemplate> GetAdvancedCaseNoteTemplate(string server, int TemplateId)
    {
      try
      {
        // TemplateId is the query key, and the reply is deserialized as one template object.
        string serviceString = $"api/{ServiceName}/GetAdvancedCaseNoteTemplate?TemplateId={TemplateId}";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<AdvancedCaseNoteTemplate>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<AdvancedCaseNoteTemplateCollection> GetAdvancedCaseNoteTemplateCollection(string server)
    {
      try
      {
        // No query values are sent, so the server alone decides which templates come back in the
        // collection.
        string serviceString = $"api/{ServiceName}/GetAdvancedCaseNoteTemplateCollection";
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(serviceString))
          return JsonConvert.DeserializeObject<AdvancedCaseNoteTemplateCollection>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<AdvancedCaseNote> SaveAdvancedCaseNote(string server, AdvancedCaseNote CN)
    {
      try
      {
        string serviceString = $"api/{ServiceName}/SaveAdvancedCaseNote";
        // The saved note comes back as a new object built from the server's JSON reply, so the
        // caller's CN is not updated in place.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(CN), Encoding.UTF8, "application/json")))
          return JsonConvert.DeserializeObject<AdvancedCaseNote>(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<int> SaveAdvancedCaseNoteTemplate(string server, AdvancedCaseNoteTemplate template)
    {
      try
      {
        string serviceString = $"api/{ServiceName}/SaveAdvancedCaseNoteTemplate";
        // The template save yields only an integer parsed by Convert.ToInt32, so the caller's
        // template object is not refreshed from the server.
        using (var httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(template), Encoding.UTF8, "application/json")))
          return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<int> DeleteCaseNoteTemplateDetailItem(string server, CaseNoteTemplateDetailItem item)
    {
      try
      {
        string serviceString = $"api/{ServiceName}/DeleteCaseNoteTemplateDetailItem";
        // Detail items follow the same POST-and-parse-integer pattern as the template delete, with
        // the whole item as the body.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")))
          return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
    //=============================================================================
    public static async Task<int> SaveCaseNoteTemplateDetailItem(string server, CaseNoteTemplateDetailItem item)
    {
      try
      {
        string serviceString = $"api/{ServiceName}/SaveCaseNoteTemplateDetailItem";
        // Saving a detail item also returns an integer parsed from plain text; a non-numeric reply
        // ends in a wrapped FormatException.
        using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(serviceString,
          new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json")))
          return Convert.ToInt32(httpResponse.Content.ReadAsStringAsync().Result);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }
  }
}
