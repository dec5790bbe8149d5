/*
 * Checks Parameter.ParsedValue for data-export parameters. With DataType "date", keywords such as
 * yesterday or begin_year become a MM/dd/yyyy date worked out from today, and a literal date is
 * returned in that same form. Other type names, including a differently cased "Date", return the
 * text unchanged. A null value gives an empty string.
 */
using System;
using Tortara.Framework.WebAPI.Shared.DataExport;
using Xunit;

namespace Solsalio.Tests
{
    public class Part010DataExportParameterTests
    {
        private static string Parsed(string type, string value)
        {
            return new Parameter { Name = "START_DATE", DataType = new DataType { Type = type }, Value = value }.ParsedValue;
        }

        [Theory]
        [InlineData("yesterday")]
        [InlineData("last_monday")]
        [InlineData("next_friday")]
        [InlineData("end_last_month")]
        [InlineData("begin_year")]
        [InlineData("05/01/2020")]
        public void DateKeywordsResolveAgainstToday(string keyword)
        {
            DateTime today = DateTime.Today;
            DateTime lastMonth = today.AddMonths(-1);
            DateTime expected;
            switch (keyword)
            {
                case "yesterday": expected = today.AddDays(-1); break;
                // Counts back to the previous Monday and never lands on today. On a Monday
                // (DayOfWeek 1): (0+6)%7+1 = 7 days back. On a Wednesday (3): (2+6)%7+1 = 2 days
                // back.
                case "last_monday": expected = today.AddDays(-(((int)today.DayOfWeek - (int)DayOfWeek.Monday + 6) % 7 + 1)); break;
                // Counts forward to the next Friday and never lands on today. On a Friday (5):
                // (0+6)%7+1 = 7 days ahead. On a Monday (1): (4+6)%7+1 = 4 days ahead.
                case "next_friday": expected = today.AddDays(((int)DayOfWeek.Friday - (int)today.DayOfWeek + 6) % 7 + 1); break;
                // The last day of the month before today's, using DaysInMonth of that month.
                case "end_last_month": expected = new DateTime(lastMonth.Year, lastMonth.Month, DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month)); break;
                case "begin_year": expected = new DateTime(today.Year, 1, 1); break;
                default: expected = new DateTime(2020, 5, 1); break;   // a literal date is kept as entered
            }

            // Both sides use the MM/dd/yyyy format, so only the date part is compared.
            Assert.Equal(expected.ToString("MM/dd/yyyy"), Parsed("date", keyword));
        }

        [Theory]
        [InlineData("Date", "yesterday", "yesterday")]   // the type match is case-sensitive
        [InlineData("int", "42", "42")]
        [InlineData("date", null, "")]
        public void OtherTypesKeepTheirTextAndNoValueGivesEmpty(string type, string value, string expected)
        {
            Assert.Equal(expected, Parsed(type, value));
        }
    }
}
