namespace Tortara.Framework.WebAPI.Pharmacy.Shared
{
    /// <summary>
    /// Type ids of the titrate/detox schedule orders as the titrate/detox screen reads them.
    /// </summary>
    public static class DataTypes
    {
        /// <summary>
        /// The fixed-schedule orders (3, their template 5, the contingency ones 11 and 12) and
        /// the manual order (9).
        /// </summary>
        public enum OrderType
        {
            FixedSchedule = 3,
            FixedScheduleTemplate = 5,
            Manual = 9,
            FixedScheduleContingency = 11,
            FixedScheduleContingencyTemplate = 12
        }
    }
}
