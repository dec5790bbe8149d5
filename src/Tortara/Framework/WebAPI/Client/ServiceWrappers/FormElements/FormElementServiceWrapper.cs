/*
 * Reads one form element, chosen by parent form id and control name, from the FormElement web API
 * route and returns the JSON reply parsed as a FormElement.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System.Net.Http;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.FormElements
{
    public static class FormElementServiceWrapper
    {
        private static string ServiceName = "FormElement";
        private static string CLASS_NAME = "FormElementServiceWrapper";
        
        public static async Task<FormElement> GetFormElement(int parentFormID, string controlName)
        {
            try
            {
                // controlName goes into the query as given, without escaping. For example, form 12
                // and "txtName" give
                // "api/FormElement/GetFormElement?parentFormID=12&controlName=txtName".
                string uri = string.Format("api/{0}/GetFormElement?parentFormID={1}&controlName={2}", ServiceName, parentFormID, controlName);
                using (var response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    return JsonConvert.DeserializeObject<FormElement>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                // Wraps any failure, including a parse failure, in a TortaraException that carries
                // CLASS_NAME.
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }
    }
}
