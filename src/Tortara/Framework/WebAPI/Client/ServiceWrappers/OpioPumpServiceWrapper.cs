/*
 * Sends pharmacy dose collections, status queries and cancel requests to the OpioIntegration web
 * API, using the base URL held by MasterAuthTokenSingleton and a JSON client from
 * HttpClientHelper. The three send methods post the serialized pharmacy SingleDoseCollection, with
 * their settings as route segments, and return the deserialized Opio collection or an empty one.
 * Failures in those three send methods reach the caller as TortaraException. The status and cancel
 * methods instead turn failures into a placeholder DTO whose DeviceStatus is Unknown. The methods
 * share only the static route prefix and need no call order.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Opio.Shared;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
  public static class OpioPumpServiceWrapper
  {
    /// <summary>
    /// Passed to each TortaraException so the failure names this class.
    /// </summary>
    private static string CLASS_NAME = "OpioPumpServiceWrapper";
    /// <summary>
    /// First segment after api/ in every route built here.
    /// </summary>
    private static string ServiceName = "OpioIntegration";

    public static async Task<Opio.Shared.SingleDoseCollection> SendDoseCollection(WebAPI.Pharmacy.Shared.SingleDoseCollection pharmacySDC, string originProgramArea, int userId, string machineName, bool includeInHouseLabels, int zingId)
    {
      try
      {
        // Arguments go into the path as-is, without escaping; for example area OTP, user 7,
        // machine WS1, labels true and id 3 give
        // api/OpioIntegration/SendDoseCollection/OTP/7/WS1/True/3.
        var route = string.Format("api/{0}/SendDoseCollection/{1}/{2}/{3}/{4}/{5}", ServiceName, originProgramArea, userId, machineName, includeInHouseLabels, zingId);
        // A new JSON request body is built from pharmacySDC on each call, and the response is
        // disposed when the block ends.
        using (HttpResponseMessage response = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(pharmacySDC), Encoding.UTF8, "application/json"))))
        {
          // A non-success status throws and is wrapped below, as does a body that does not parse.
          response.EnsureSuccessStatusCode();
          // A body of the JSON literal null deserializes to null, which the check below turns into
          // an empty collection.
          var list = JsonConvert.DeserializeObject<Opio.Shared.SingleDoseCollection>(response.Content.ReadAsStringAsync().Result);

          // So a successful call never hands the caller a null collection.
          if (list != null)
            return list;
          else
            return new Opio.Shared.SingleDoseCollection();
        }
      }
      catch (Exception ex)
      {
        // Every failure, including timeouts and parse errors, reaches the caller as a
        // TortaraException with this class and method name.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }

    /// <summary>
    /// Same flow as SendDoseCollection against the daily-pour endpoint, with doseNumber added as
    /// the last path segment.
    /// </summary>
    public static async Task<Opio.Shared.SingleDoseCollection> SendSingleDoseCollectionForPrepareDailyPour(WebAPI.Pharmacy.Shared.SingleDoseCollection pharmacySDC, string originProgramArea, int userId, string machineName, bool includeInHouseLabels, int zingId, int doseNumber)
    {
      try
      {
        // With the earlier example values and dose number 2, the route ends in
        // /OTP/7/WS1/True/3/2.
        var route = string.Format("api/{0}/SendSingleDoseCollectionForPrepareDailyPour/{1}/{2}/{3}/{4}/{5}/{6}", ServiceName, originProgramArea, userId, machineName, includeInHouseLabels, zingId, doseNumber);
        using (HttpResponseMessage response = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(pharmacySDC), Encoding.UTF8, "application/json"))))
        {
          response.EnsureSuccessStatusCode();
          var list = JsonConvert.DeserializeObject<Opio.Shared.SingleDoseCollection>(response.Content.ReadAsStringAsync().Result);

          if (list != null)
            return list;
          else
            return new Opio.Shared.SingleDoseCollection();
        }
      }
      catch (Exception ex)
      {
        // Errors are wrapped exactly as in SendDoseCollection.
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }

    /// <summary>
    /// Posts to the SendDoseCollectionWithoutLabels route yet still passes includeInHouseLabels as
    /// a path segment; otherwise the flow and null handling match SendDoseCollection.
    /// </summary>
    public static async Task<Opio.Shared.SingleDoseCollection> SendDoseCollectionNoLabels(WebAPI.Pharmacy.Shared.SingleDoseCollection pharmacySDC, string originProgramArea, int userId, string machineName, bool includeInHouseLabels, int zingId)
    {
      try
      {
        var route = string.Format("api/{0}/SendDoseCollectionWithoutLabels/{1}/{2}/{3}/{4}/{5}", ServiceName, originProgramArea, userId, machineName, includeInHouseLabels, zingId);
        using (HttpResponseMessage response = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(pharmacySDC), Encoding.UTF8, "application/json"))))
        {
          response.EnsureSuccessStatusCode();
          var list = JsonConvert.DeserializeObject<Opio.Shared.SingleDoseCollection>(response.Content.ReadAsStringAsync().Result);

          if (list != null)
            return list;
          else
            return new Opio.Shared.SingleDoseCollection();
        }
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }

    /// <summary>
    /// GET with no request body; callers receive a DosingStatusDTO whether or not the call
    /// succeeds.
    /// </summary>
    public static async Task<DosingStatusDTO> GetDosingStatus()
    {
      try
      {
        var route = "api/" + ServiceName + "/GetDosingStatus";
        using (HttpResponseMessage response = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).GetAsync(route)))
        {
          // A non-success status gives the same placeholder as the catch block below, with zero
          // counts.
          if (response.IsSuccessStatusCode)
            return (JsonConvert.DeserializeObject<DosingStatusDTO>(response.Content.ReadAsStringAsync().Result));
          else
            return new DosingStatusDTO()
            {
              DeviceStatus = Opio.Shared.Enumerators.DeviceStatus.Unknown,
              DoseCount = 0,
              DoseNumber = 0,
              TransactionHdrId = Guid.NewGuid(),
              TimeStamp = DateTime.Now
            };
        }
      }
      catch (Exception)
      {
        // Network errors, parse errors and a missing auth singleton all land here; each
        // placeholder gets a fresh Guid and the local time, so separate failures carry different
        // transaction ids.
        return new DosingStatusDTO()
        {
          DeviceStatus = Opio.Shared.Enumerators.DeviceStatus.Unknown,
          DoseCount = 0,
          DoseNumber = 0,
          TransactionHdrId = Guid.NewGuid(),
          TimeStamp = DateTime.Now
        };
      }
    }

    /// <summary>
    /// Posts the device status request and, like GetDosingStatus, returns a placeholder rather than
    /// throwing.
    /// </summary>
    public static async Task<DeviceStatusDTO> GetDeviceStatus(DeviceStatusRequest deviceStatusRequest)
    {
      try
      {
        var route = "api/" + ServiceName + "/GetDeviceStatus";
        using (HttpResponseMessage response = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(deviceStatusRequest), Encoding.UTF8, "application/json"))))
        {
          // A non-success status and an exception both produce DeviceStatus Unknown, ErrorCode 0
          // and the message Could Not Connect.
          if (response.IsSuccessStatusCode)
            return (JsonConvert.DeserializeObject<DeviceStatusDTO>(response.Content.ReadAsStringAsync().Result));
          else
            return new DeviceStatusDTO()
            {
              DeviceStatus = Opio.Shared.Enumerators.DeviceStatus.Unknown,
              ErrorCode = 0,
              ErrorMessage = "Could Not Connect",
              TransactionHdrId = Guid.NewGuid(),
              TimeStamp = DateTime.Now
            };
        }
      }
      catch (Exception)
      {
        return new DeviceStatusDTO()
        {
          DeviceStatus = Opio.Shared.Enumerators.DeviceStatus.Unknown,
          ErrorCode = 0,
          ErrorMessage = "Could Not Connect",
          TransactionHdrId = Guid.NewGuid(),
          TimeStamp = DateTime.Now
        };
      }
    }

    public static async Task<CancelDoseDTO> CancelDose(CancelDoseRequestDTO cancelDoseRequestDTO)
    {
      try
      {
        var route = "api/" + ServiceName + "/SendCancelDosing";
        using (HttpResponseMessage response = (await HttpClientHelper.GetHttpClientJson(MasterAuthTokenSingleton.Instance.BaseURL).PostAsync(route, new StringContent(JsonConvert.SerializeObject(cancelDoseRequestDTO), Encoding.UTF8, "application/json"))))
        {
          // A non-success status throws and yields the Unknown result below instead of being
          // parsed as a CancelDoseDTO.
          response.EnsureSuccessStatusCode();
          // A body of null deserializes to a null result, which is returned as is.
          return (JsonConvert.DeserializeObject<CancelDoseDTO>(response.Content.ReadAsStringAsync().Result));
        }
      }
      catch (Exception )
      {
        // Only DeviceStatus is set; the other fields keep their default values.
        return new CancelDoseDTO()
        {
          DeviceStatus = Opio.Shared.Enumerators.DeviceStatus.Unknown,
        };
      }
    }
  }
}
