/*
 * Fetches a SingleDoseCollection for a patient from the SingleDoseCollection Web API route. The
 * date is turned into text by WebAPICommonMethods.GetIS06801StringFromDate and joined with the
 * ids, the day count and the voided flag into a relative GET query. The request goes through
 * HttpClientHelper's JSON client with MasterAuthTokenSingleton's base URL, and the body is
 * deserialized with Newtonsoft.Json. Any exception is rethrown as TortaraException.
 */
using Tortara.Framework.WebAPI.Authentication.Shared;
using System.Threading.Tasks;
using System.Net.Http;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Reflection;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers.Dosing.SingleDose
{

    public static class SingleDoseCollectionServiceWrapper
    {
        private static string serviceName = "SingleDoseCollection";
        private static string CLASS_NAME = "SingleDoseCollectionServiceWrapper";

        public static async Task<SingleDoseCollection> GetSingleDoseCollection(int iPatientID,
            long lTransactionHdrId, long lNumberofDays, bool bIgnoreVoided, System.DateTime SystemDate )
            
        {
            try
            {

                string formattedDate = WebAPICommonMethods.GetIS06801StringFromDate(SystemDate);
                // The five values fill {1} to {5} in argument order after serviceName. For
                // example, 42, 0, 7 and true give
                // 'iPatientID=42&lTransactionHdrId=0&lNumberofDays=7&bIgnoreVoided=True&SystemDate='
                // followed by the converted date, because a bool is written as True or False.
                string httpCall = string.Format("api/{0}/GetSingleDoseCollection?iPatientID={1}&" +
                    "lTransactionHdrId={2}&lNumberofDays={3}&bIgnoreVoided={4}&SystemDate={5}", serviceName, iPatientID, lTransactionHdrId, 
                    lNumberofDays, bIgnoreVoided, formattedDate);

                using (HttpResponseMessage httpResponse = await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(httpCall))
                {
                    string r1 = httpResponse.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<SingleDoseCollection>(r1);
                }
            }
            catch (System.Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), exc);
            }
        }
    }
}
