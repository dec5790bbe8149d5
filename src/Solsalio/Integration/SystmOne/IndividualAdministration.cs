/*
 * Holds one administration entry: day number, time and amount as text, and a computed date.
 */
using System;

namespace Solsalio.Integration.SystmOne
{
    public class IndividualAdministration
    {
        public int Day { get; set; }
        public string Time { get; set; }
        public string Amount { get; set; }
        public DateTime CalculatedDate { get; set; }
    }
}
