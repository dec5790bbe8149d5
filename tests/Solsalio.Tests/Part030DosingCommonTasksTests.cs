using System;
using System.Collections;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Common.Dosing;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The next dosing day: schedule types step by their day count (whole weeks land on a flagged
    /// weekday), weekday-flag schedules take the first flagged day, others the patient's own
    /// interval, and the result moves past closed weekdays and holidays.
    /// </summary>
    public class Part030DosingCommonTasksTests
    {
        // 2026-01-07 is a Wednesday.
        private static readonly DateTime Wednesday = new DateTime(2026, 1, 7);

        /// <summary>Schedule types indexed by id: 0 own interval, 1 weekday flags, 2 every 14 days, 3 every 3 days.</summary>
        private static ScheduleTypeCollection Types()
        {
            var types = new ScheduleTypeCollection();
            foreach (var days in new[] { 0, 0, 14, 3 })
                types.Add(new ScheduleType { id = types.Count, days = days });
            return types;
        }

        /// <summary>Open Monday to Saturday, closed Sunday.</summary>
        private static Preferences OpenMondayToSaturday()
        {
            var prefs = new List<Preference>();
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                prefs.Add(new Preference { ID = prefs.Count + 1, PreferenceName = "ClinicOpen" + day, PreferenceValue = (day != DayOfWeek.Sunday).ToString() });
            return new Preferences(prefs);
        }

        private static DoseSchedule Schedule(int type, int xxDays = 0, params DayOfWeek[] flagged)
        {
            var s = new DoseSchedule { iScheduleType = type, iXXDays = xxDays };
            foreach (var day in flagged)
            {
                switch (day)
                {
                    case DayOfWeek.Sunday: s.bSunday = true; break;
                    case DayOfWeek.Monday: s.bMonday = true; break;
                    case DayOfWeek.Tuesday: s.bTuesday = true; break;
                    case DayOfWeek.Wednesday: s.bWednesday = true; break;
                    case DayOfWeek.Thursday: s.bThursday = true; break;
                    case DayOfWeek.Friday: s.bFriday = true; break;
                    case DayOfWeek.Saturday: s.bSaturday = true; break;
                }
            }
            return s;
        }

        private static string Day(int year, int month, int day) => new DateTime(year, month, day).ToShortDateString();

        public static IEnumerable<object[]> Schedules()
        {
            // weekday flags: first flagged day on or after the start
            yield return new object[] { Schedule(1, 0, DayOfWeek.Monday, DayOfWeek.Friday), Wednesday, Day(2026, 1, 9) };
            yield return new object[] { Schedule(1, 0, DayOfWeek.Wednesday), Wednesday, Day(2026, 1, 7) };
            // weekday flags with no day flagged: capped a week on
            yield return new object[] { Schedule(1), Wednesday, Day(2026, 1, 14) };
            // every 14 days, Monday flagged: to Monday the 12th, then one more week
            yield return new object[] { Schedule(2, 0, DayOfWeek.Monday), Wednesday, Day(2026, 1, 19) };
            // every 3 days: Saturday
            yield return new object[] { Schedule(3), Wednesday, Day(2026, 1, 10) };
            // own interval of 4 days lands on the closed Sunday: Monday
            yield return new object[] { Schedule(0, 4), Wednesday, Day(2026, 1, 12) };
        }

        [Theory]
        [MemberData(nameof(Schedules))]
        public void Next_day_follows_the_schedule_and_the_open_weekdays(DoseSchedule schedule, DateTime start, string expected)
        {
            Assert.Equal(expected, DosingCommonTasks.GetNextDayInClinic(start, schedule, Types(), new Hashtable(), OpenMondayToSaturday()));
        }

        [Fact]
        public void A_holiday_moves_the_day_on_past_it_and_past_a_closed_day()
        {
            var holidays = new Hashtable { { Day(2026, 1, 10), "Holiday" } };

            // every 3 days gives Saturday the 10th: a holiday, then the closed Sunday
            Assert.Equal(Day(2026, 1, 12), DosingCommonTasks.GetNextDayInClinic(Wednesday, Schedule(3), Types(), holidays, OpenMondayToSaturday()));
        }

        [Theory]
        [InlineData(DayOfWeek.Wednesday, true)]
        [InlineData(DayOfWeek.Thursday, false)]
        public void DueTomorrow_reads_the_flag_of_the_dates_weekday(DayOfWeek flagged, bool expected)
        {
            Assert.Equal(expected, DosingCommonTasks.DueTomorrow(Wednesday, Schedule(1, 0, flagged)));
        }
    }
}
