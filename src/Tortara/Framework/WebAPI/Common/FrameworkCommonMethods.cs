using System;
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Common
{
	/// <summary>
	/// Application Framework methods
	/// </summary>
	public static class FrameworkCommonMethods
	{
		/// <summary>
		/// Creates a parameter object
		/// </summary>
		/// <param name="bindableDBParameter"></param>
		/// <param name="parameterType"></param>
		/// <param name="parameterSize"></param>
		/// <param name="columnDBName"></param>
		/// <param name="parameterDirection"></param>
		/// <param name="parameterValue"></param>
		/// <returns></returns>
		public static SQLParameters CreateParamObject(string bindableDBParameter, SqlDbType parameterType, int parameterSize, string columnDBName, ParameterDirection parameterDirection, object parameterValue)
		{
			// The five- and four-argument overloads both end here, so a field added to
			// SQLParameters needs setting only in this method.
			SQLParameters spParam = new SQLParameters();
			try
			{
				spParam.parameterName = bindableDBParameter;
				spParam.parameterType = parameterType;
				spParam.parameterSize = parameterSize;
				spParam.columnName = columnDBName;
				spParam.parameterDirection = parameterDirection;
				spParam.paramValue = parameterValue;
				return spParam;
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Method overload for CreateParamObject
		/// </summary>
		/// <param name="bindableDBParameter"></param>
		/// <param name="parameterType"></param>
		/// <param name="parameterSize"></param>
		/// <param name="parameterDirection"></param>
		/// <param name="parameterValue"></param>
		/// <returns></returns>
		public static SQLParameters CreateParamObject(string bindableDBParameter, SqlDbType parameterType, int parameterSize, ParameterDirection parameterDirection, object parameterValue)
		{
			try
			{
				// An empty string, not null, is passed as the column name when the caller gives
				// none.
				return CreateParamObject(bindableDBParameter, parameterType, parameterSize, "", parameterDirection, parameterValue);
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Method overload for CreateParamObject
		/// </summary>
		/// <param name="bindableDBParameter"></param>
		/// <param name="parameterType"></param>
		/// <param name="parameterSize"></param>
		/// <param name="columnDBName"></param>
		/// <param name="parameterDirection"></param>
		/// <returns></returns>
		public static SQLParameters CreateParamObject(string bindableDBParameter, SqlDbType parameterType, int parameterSize, string columnDBName, ParameterDirection parameterDirection)
		{
			try
			{
				// The parameter value is left null, as for an output parameter that takes no
				// input.
				return CreateParamObject(bindableDBParameter, parameterType, parameterSize, columnDBName, parameterDirection, null);
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Datediff implementation
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <param name="diff"></param>
		/// <returns></returns>
		public static double DateDiff(DateTime StartDate, DateTime EndDate, string diff)
		{
			try
			{
				// EndDate minus StartDate, so the hour, minute, second and tick results are
				// negative when EndDate is earlier.
				TimeSpan tsDiff = new TimeSpan(EndDate.Ticks - StartDate.Ticks);
				switch (diff)
				{
					case "h":
						return Convert.ToDouble(tsDiff.TotalHours);
					case "m":
						return Convert.ToDouble(tsDiff.TotalMinutes);
					case "s":
						return Convert.ToDouble(tsDiff.TotalSeconds);
					case "t":
						return Convert.ToDouble(tsDiff.Ticks);
					case "mm":
						// Unlike the units above, months are StartDate minus EndDate with the sign
						// dropped: March 2024 against January 2023 gives 12 * 1 + 3 - 1 = 14.
						return Convert.ToDouble(Math.Abs(12 * (StartDate.Year - EndDate.Year) + StartDate.Month - EndDate.Month));
					case "yyyy":
						// Years are EndDate minus StartDate and keep their sign, as the time units
						// and days do, so a later EndDate gives a positive count.
						return Convert.ToDouble(EndDate.Year - StartDate.Year);
					case "q":
						// Integer division by 3 happens before Math.Abs and truncates: 14 months
						// gives 4, 7 months gives 2.
						return Convert.ToDouble(Math.Abs((12 * (StartDate.Year - EndDate.Year) + StartDate.Month - EndDate.Month) / 3));
					default:
						// Any other code, including null, counts whole calendar days with the time
						// of day dropped; the round trip through the short date string relies on
						// the current culture parsing its own format.
						DateTime swStartDate = Convert.ToDateTime(StartDate.ToShortDateString());
						DateTime swEndDate = Convert.ToDateTime(EndDate.ToShortDateString());
						tsDiff = new TimeSpan(swEndDate.Ticks - swStartDate.Ticks);
						return Convert.ToDouble(tsDiff.TotalDays);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Converts the client time to UTC
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static string ConvertStringTimeToUTC(string time)
		{
			try
			{
				if ((time != null) && (time.Length > 0))
				{
					// Only the time of day of the parsed value is used; any date part in the
					// string is dropped and fractional seconds are lost.
					TimeSpan parsedTime = DateTime.Parse(time).TimeOfDay;
					// Today's date gives the offset in force now, and Kind stays unspecified, so
					// the conversion treats the time as local server time; a shift past midnight
					// wraps, so only the clock time survives.
					DateTime today = DateTime.Today;
					return TimeZoneInfo.ConvertTime(new DateTime(today.Year, today.Month, today.Day, parsedTime.Hours, parsedTime.Minutes, parsedTime.Seconds), TimeZoneInfo.Utc).TimeOfDay.ToString();
				}
				// Null or empty input returns an empty string rather than throwing.
				return "";
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
