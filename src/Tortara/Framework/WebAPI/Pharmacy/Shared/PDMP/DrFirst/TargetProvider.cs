using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    /// <summary>
    /// Describes the provider named in a response by identifiers, name and a role string.
    /// </summary>
    public class TargetProvider
    {
        public List<IdentifierList> identifierList { get; set; }
        public PersonName personName { get; set; }
        public string role { get; set; }
    }
}
