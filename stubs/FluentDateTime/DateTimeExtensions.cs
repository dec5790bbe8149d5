// Stand-in for the FluentDateTime library, written from the project's callers
// (src/Tortara/Framework/WebAPI/Shared/DataExport/Parameter.cs): the DateTime extension methods it calls, computing for real.
// The time of day of the given date is kept.
using System;

namespace FluentDateTime
{
    public static class DateTimeExtensions
    {
        /// <summary>The day before.</summary>
        public static DateTime PreviousDay(this DateTime start)
        {
            return start.AddDays(-1);
        }

        /// <summary>The day after.</summary>
        public static DateTime NextDay(this DateTime start)
        {
            return start.AddDays(1);
        }

        /// <summary>The last given weekday strictly before this date (a week back when it is that weekday).</summary>
        public static DateTime Previous(this DateTime start, DayOfWeek day)
        {
            int back = ((int)start.DayOfWeek - (int)day + 7) % 7;
            return start.AddDays(-(back == 0 ? 7 : back));
        }

        /// <summary>The first given weekday strictly after this date (a week on when it is that weekday).</summary>
        public static DateTime Next(this DateTime start, DayOfWeek day)
        {
            int ahead = ((int)day - (int)start.DayOfWeek + 7) % 7;
            return start.AddDays(ahead == 0 ? 7 : ahead);
        }

        /// <summary>The same day a month back (the month's last day when it is shorter).</summary>
        public static DateTime PreviousMonth(this DateTime start)
        {
            return start.AddMonths(-1);
        }

        /// <summary>The same day a month on (the month's last day when it is shorter).</summary>
        public static DateTime NextMonth(this DateTime start)
        {
            return start.AddMonths(1);
        }

        public static DateTime FirstDayOfMonth(this DateTime current)
        {
            return current.AddDays(1 - current.Day);
        }

        public static DateTime LastDayOfMonth(this DateTime current)
        {
            return current.AddDays(DateTime.DaysInMonth(current.Year, current.Month) - current.Day);
        }

        public static DateTime FirstDayOfYear(this DateTime current)
        {
            return current.AddDays(1 - current.DayOfYear);
        }

        public static DateTime LastDayOfYear(this DateTime current)
        {
            return current.FirstDayOfYear().AddYears(1).AddDays(-1);
        }
    }
}
