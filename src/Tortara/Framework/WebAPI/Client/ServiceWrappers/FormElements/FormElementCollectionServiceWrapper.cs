/*
 * Loads the form elements that belong to one parent form from the FormElementCollection web API
 * route and returns them parsed as a FormElementCollection. Any failure in the call comes back as
 * a TortaraException.
 */
using System;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using System.Net.Http;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.FormElements
{
    public static class FormElementCollectionServiceWrapper
    {
        private static string ServiceName = "FormElementCollection";
        private static string CLASS_NAME = "FormElementCollectionServiceWrapper";
        
        public static async Task<FormElementCollection> GetFormElementCollection(int? parentFormID)
        {
            try
            {
                // parentFormID is nullable and string.Format writes null as nothing. A null id
                // gives "...?parentFormID=" with an empty value, while 7 gives
                // "...?parentFormID=7".
                string uri = string.Format("api/{0}/GetFormElementCollection?parentFormID={1}", ServiceName, parentFormID);
                using (var response = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(uri))
                {
                    // The JSON is parsed before the using block disposes the response.
                    return JsonConvert.DeserializeObject<FormElementCollection>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().ToString(), exception);
            }
        }
    }
}
