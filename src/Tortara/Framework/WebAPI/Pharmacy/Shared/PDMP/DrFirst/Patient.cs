/*
 * Describes a patient by identifiers, name, gender, contacts, address and birth date. Gender and
 * dateOfBirth are strings, and both lists stay null until set.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class Patient
    {
        public List<IdentifierList> identifierList { get; set; }
        public PersonName personName { get; set; }
        public string gender { get; set; }
        public List<CommunicationList> communicationList { get; set; }
        public Address address { get; set; }
        public string dateOfBirth { get; set; }
    }
}
