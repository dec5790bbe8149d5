/*
 * Describes a pharmacy by identifier entries, name, address and contact entries; both lists stay
 * null until assigned.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class HistoricalPharmacy
    {
        public List<IdentifierList> identifierList { get; set; }
        public string name { get; set; }
        public Address address { get; set; }
        public List<CommunicationList> communicationList { get; set; }
    }
}
