/*
 * Holds a SystmOne demographics reply: its list of coded demographic items together with the
 * response message.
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
