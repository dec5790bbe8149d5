/*
 * Result of a check-in check: whether check-in is allowed, the group and day, the time window as
 * strings, and the current time.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Classes.CheckIn
{
    public class CheckInStatus
    {
        public CheckInStatus() { }

        /// <summary>
        /// Copies all six properties field for field, leaving the source unchanged.
        /// </summary>
        public CheckInStatus(CheckInStatus cis)
        {
            CanCheckIn = cis.CanCheckIn;
            GroupName = cis.GroupName;
            DayOfWeek = cis.DayOfWeek;
            StartTime = cis.StartTime;
            EndTime = cis.EndTime;
            CurrentTime = cis.CurrentTime;
        }

        public bool CanCheckIn { get; set; }
        public string GroupName { get; set; }
        public string DayOfWeek { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public DateTime CurrentTime { get; set; }
    }
}
