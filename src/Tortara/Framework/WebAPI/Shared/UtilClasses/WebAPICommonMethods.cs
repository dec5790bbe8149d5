/*
 * Converts a DateTime to and from JSON date text using Newtonsoft.Json, writing in UTC and reading
 * back as local time.
 */
using System;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared.UtilClasses
{
    public static class WebAPICommonMethods
    {
        public static string GetIS06801StringFromDate(DateTime dateToConvert)
        {
            try
            {
                // A value of Unspecified kind is treated as local before conversion to UTC. The
                // result is JSON text, so it includes the surrounding double quotes and ends in Z.
                return JsonConvert.SerializeObject(dateToConvert.ToUniversalTime(), Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Utc });
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static DateTime GetDateTimeFromIS06801String(string isoString)
        {
            try
            {
                // Expects JSON text with quotes included, such as the output of
                // GetIS06801StringFromDate. The parsed time is converted to local time.
                return JsonConvert.DeserializeObject<DateTime>(isoString, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
