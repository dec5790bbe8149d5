/*
 * Identifies a provider by a list of identifier entries and a name.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Provider
    {
        public List<IdentifierList> identifierList { get; set; }
        public PersonName personName { get; set; }
    }
}
