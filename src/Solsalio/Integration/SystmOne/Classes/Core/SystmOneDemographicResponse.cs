/*
 * Pairs a list of SystmOne code items with a response message.
 */
using System.Collections.Generic;

namespace Solsalio.Integration.SystmOne.Classes.Core
{
    public class SystmOneDemographicResponse
    {
        public List<SystmOneCodeItem> DemographicsItems { get; set; }

        public SystmOneResponseMessage Message { get; set; }
    }
}
