/*
 * Bundles a list of service lines and a list of service-line events with a general status, a
 * status text and a flag for deleted lines.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Billing.Shared;

namespace Tortara.Framework.WebAPI.Billing
{
    public class Payment835ServiceLinesInfo
    {
        public Payment835ServiceLinesInfo()
        {
            // GeneralStatus starts at 1, not the int default of 0, and both lists stay null until
            // a caller assigns them.
            GeneralStatus = 1;
        }

        public List<Payment835ServiceLine> Payment835ServiceLines { get; set; }
        public List<ServiceLineEvent> ServiceLineEvents { get; set; }
        public int GeneralStatus { get; set; }
        public string GeneralStatusString { get; set; }
        public bool HasDeletedServiceLines { get; set; }
    }
}
