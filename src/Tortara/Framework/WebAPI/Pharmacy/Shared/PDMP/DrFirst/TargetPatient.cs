/*
 * Describes the patient named in a response, like Patient but without identifiers; gender and
 * birth date are strings.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class TargetPatient
    {
        public PersonName personName { get; set; }
        public string gender { get; set; }
        public List<CommunicationList> communicationList { get; set; }
        public Address address { get; set; }
        public string dateOfBirth { get; set; }
    }
}
