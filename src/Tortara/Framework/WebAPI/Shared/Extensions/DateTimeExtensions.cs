using System;
using System.Text;

namespace Tortara.Framework.WebAPI.Shared.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">The first date.</param>
        /// <param name="b">The second date.</param>
        /// <param name="byDateOnly">An indicator used to specify if comparison should be made by date only, or both date and time.</param>
        /// <returns>
        ///   <c>true</c> if the specified instances are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool Equals(this DateTime a, DateTime b, bool byDateOnly)
        {
            var isEqual = false;
            if (!byDateOnly)
            {
                isEqual = a.Equals(b);
            }
            else
            {
                isEqual = (a.Month == b.Month && a.Day == b.Day && a.Year == b.Year);
            }

            return isEqual;
        }

        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">The first date.</param>
        /// <param name="b">The second date.</param>
        /// <param name="byDateOnly">An indicator used to specify if comparison should be made by date only, or both date and time.</param>
        /// <returns>
        ///   <c>true</c> if the specified instances are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool Equals(this DateTime? a, DateTime? b, bool byDateOnly)
        {
            var isEqual = false;
            if ((!a.HasValue) && (!b.HasValue))
            {
                isEqual = true;
            }
            else if ((a.HasValue) && (b.HasValue))
            {
                isEqual = Equals(a.Value, b.Value, byDateOnly);
            }

            return isEqual;
        }

        /// <summary>
        /// Generates the a filename prefix based on the current date.
        /// </summary>
        /// <param name="dateTime">The date to generate the prefix.</param>
        /// <returns>A <see cref="string"/> representation of the prefix.</returns>
        public static string GenerateFileNamePrefix(this DateTime dateTime)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(dateTime.Year);
            strBuilder.Append('_');
            strBuilder.Append($"{dateTime.Month:00}");
            strBuilder.Append('_');
            strBuilder.Append($"{dateTime.Day:00}");
            strBuilder.Append('_');
            return strBuilder.ToString();
        }

        /// <summary>
        /// Gets the SQL server date time minimum; without
        /// encountering the SQL Server out of range error.
        /// </summary>
        /// <param name="dateTime">The dateTime instance to act upon.</param>
        /// <returns>A <see cref="DateTime"/>; set to 1 Jan 1753</returns>
        public static DateTime GetSqlServerDateTimeMin(this DateTime dateTime)
        {
            return new DateTime(1753, 01, 01);
        }

        /// <summary>
        /// Gets the date with the time component as zero (midnight time)
        /// </summary>
        /// <param name="dateTime">The date/time instance to act upon.</param>
        /// <returns>A <see cref="DateTime"/> with the time component is zero or midnight.</returns>
        public static DateTime ToDateOnly(this DateTime dateTime)
        {
            // The result has Kind Unspecified whatever the input Kind was.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
        }

        /// <summary>
        /// Gets the previous day
        /// </summary>
        /// <param name="dateTime">The instatnce to act upon.</param>
        /// <param name="includeTime">if set to <c>true</c> includes the time component.</param>
        /// <returns></returns>
        public static DateTime Yesterday(this DateTime dateTime, bool includeTime = false)
        {
            return (includeTime ? dateTime.AddDays(-1) : dateTime.AddDays(-1).ToDateOnly());
        }

        /// <summary>
        /// Gets the next day
        /// </summary>
        /// <param name="dateTime">The instatnce to act upon.</param>
        /// <param name="includeTime">if set to <c>true</c> includes the time component.</param>
        /// <returns></returns>
        public static DateTime Tomorrow(this DateTime dateTime, bool includeTime = false)
        {
            return (includeTime ? dateTime.AddDays(1) : dateTime.AddDays(1).ToDateOnly());
        }
    }
}
