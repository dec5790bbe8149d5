/*
 * Holds a PDMP query result: status, the target patient and provider, the date range, a list of
 * records and disclaimer text. A record list that was never set stays null.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class PDMPResponse
    {
        public Status status { get; set; }
        public TargetPatient targetPatient { get; set; }
        public TargetProvider targetProvider { get; set; }
        public QueryDateRange queryDateRange { get; set; }
        public List<PdmpRecordList> pdmpRecordList { get; set; }
        public string disclaimer { get; set; }
    }
}
