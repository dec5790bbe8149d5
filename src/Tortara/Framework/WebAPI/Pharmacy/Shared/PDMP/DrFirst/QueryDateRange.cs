/*
 * Holds a date range under two pairs of property names and lets callers read whichever pair was
 * filled.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class QueryDateRange
    {
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public string GetStartDate()
        {
            // A null, empty or blank startDate falls back to start, and a null start becomes an
            // empty string. For example, startDate of one space with start "a" returns "a", and
            // with start null it returns an empty string.
            return string.IsNullOrWhiteSpace(startDate) ? start ?? string.Empty : startDate;
        }

        public string GetEndDate()
        {
            // Same fallback rule, applied to endDate and end.
            return string.IsNullOrWhiteSpace(endDate) ? end ?? string.Empty : endDate;
        }
    }
}
