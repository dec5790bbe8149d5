/*
 * Checks the daily dosing log kept as files under a temporary folder of its own. Entries written
 * by separate log instances opened for the same day are read back together, in the order they were
 * written, with their dates and bottles. A log opened for another day reads nothing. A log opened
 * before a second instance wrote still keeps that write when it later adds its own. Dispose
 * removes the folder, so no run reads files left by another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solsalio.Client.UtilClasses.ClientLogging.DailyDosingLog;
using Solsalio.Client.UtilClasses.ClientLogging.DosingDailyLog;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client: the rules the dosing screens rest on that run without a window.
    /// </summary>
    public class Part041DosingAreaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own folder named
        /// by a fresh GUID and never sees another test's entries.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DailyDosingLogs-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// The take-on date is the base day plus doseNumber minus one: dose 1 falls on the base day
        /// and dose 2 on the next day, which the first test asserts. Each bottle ID becomes one
        /// inventory item of 40.
        /// </summary>
        private static DailyDosingLogEntry Entry(string patient, int doseNumber, bool takeout, params long[] bottles)
        {
            return new DailyDosingLogEntry
            {
                RecordID = Guid.NewGuid(),
                WorkstationID = "WS1",
                PatientDisplayID = patient,
                DoseNumber = doseNumber,
                DoseAmt = 40,
                IsTakeout = takeout,
                DosedDate = new DateTime(2026, 3, 2, 9, 15, 0),
                TakeOnDate = new DateTime(2026, 3, 2).AddDays(doseNumber - 1),
                Inventory = bottles.Select(b => new DailyDosingLogInventoryItem { PrimaryBottleID = b, InvUnitTypeDesc = "Bulk", TotalDoseAmount = 40, SubtractedAmountPrimaryBottle = 40 }).ToList()
            };
        }

        [Fact]
        public void DosesLoggedByTheDosingScreenAreListedByThePopupForThatDayOnly()
        {
            DateTime day = new DateTime(2026, 3, 2);
            using (DailyDosingLog log = new DailyDosingLog(folder, day))
                log.Add(new[] { Entry("P-1", 1, false, 7), Entry("P-1", 2, true, 7) });
            // a later transaction the same day is appended, the earlier ones stay
            using (DailyDosingLog log = new DailyDosingLog(folder, day.AddHours(15)))
                log.Add(new[] { Entry("P-2", 1, false, 8, 9) });

            // The day is read with a midnight date, yet it also returns the entry written through
            // a log opened at 15:00. So the calendar day selects the log, not the time of day.
            List<DailyDosingLogEntry> read;
            using (DailyDosingLog log = new DailyDosingLog(folder, day))
                read = log.LogEntries;

            Assert.Equal(new[] { "P-1", "P-1", "P-2" }, read.Select(e => e.PatientDisplayID));
            Assert.Equal(new[] { false, true, false }, read.Select(e => e.IsTakeout));
            Assert.Equal(day.AddDays(1), read[1].TakeOnDate);
            Assert.Equal(new long[] { 8, 9 }, read[2].Inventory.Select(i => i.PrimaryBottleID));
            // Three entries come back with three distinct record IDs, so no entry was lost, merged
            // or written twice across the two writes.
            Assert.Equal(3, read.Select(e => e.RecordID).Distinct().Count());

            // The next day has no log of its own yet, so its list is empty rather than holding the
            // previous day's entries.
            using (DailyDosingLog otherDay = new DailyDosingLog(folder, day.AddDays(1)))
                Assert.Empty(otherDay.LogEntries);
        }

        [Fact]
        public void ALogOpenedBeforeAnotherScreenWroteKeepsThatScreensEntriesWhenItAdds()
        {
            DateTime day = new DateTime(2026, 3, 3);
            // `first` is opened before `second` writes. Its own Add must therefore pick up what is
            // on disk instead of writing only what it held when opened. The expected order shows
            // that `second`'s entry stays ahead of `first`'s.
            using (DailyDosingLog first = new DailyDosingLog(folder, day))
            {
                using (DailyDosingLog second = new DailyDosingLog(folder, day))
                    second.Add(new[] { Entry("P-3", 1, false) });

                first.Add(new[] { Entry("P-4", 1, false) });
                Assert.Equal(new[] { "P-3", "P-4" }, first.LogEntries.Select(e => e.PatientDisplayID));
            }
        }
    }
}
