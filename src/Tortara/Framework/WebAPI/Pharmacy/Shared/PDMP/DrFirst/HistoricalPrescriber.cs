/*
 * Describes a prescriber by identifiers, name and address; its list property is named
 * IdentifierList, capitalized, unlike in the other classes.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class HistoricalPrescriber
    {
        public List<IdentifierList> IdentifierList { get; set; }
        public PersonName personName { get; set; }
        public Address address { get; set; }
    }
}
