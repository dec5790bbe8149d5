/*
 * Check-in group record whose start, end and display times are all kept as strings.
 */
namespace Tortara.Framework.WebAPI.Shared.Classes.CheckIn
{
    public class CheckInGroup
    {
        public CheckInGroup() { }

        /// <summary>
        /// Copies every property except Id, so the copy's Id stays 0.
        /// </summary>
        public CheckInGroup(CheckInGroup cig)
        {
            Active = cig.Active;
            GroupName = cig.GroupName;
            DefaultStartTime = cig.DefaultStartTime;
            DefaultEndTime = cig.DefaultEndTime;
            TimeString = cig.TimeString;
        }

        public int Id { get; set; }
        public bool Active { get; set; }
        public string GroupName { get; set; }
        public string DefaultStartTime { get; set; }
        public string DefaultEndTime { get; set; }
        public string TimeString { get; set; }
    }
}
