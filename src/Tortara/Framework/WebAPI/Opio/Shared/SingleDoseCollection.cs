using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// The doses sent to the pump in one transaction. An empty TransactionHeaderId means the send
    /// failed.
    /// </summary>
    public class SingleDoseCollection
    {
        public Guid TransactionHeaderId { get; set; }
        public List<SingleDose> SingleDoses { get; set; } = new List<SingleDose>();
    }
}
