/*
 * Holds a postal address with the street lines as a list of strings; the list stays null until
 * set.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Address
    {
        public List<string> lines { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
    }
}
