/*
 * One type and value string pair; patients and pharmacies hold lists of them.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class CommunicationList
    {
        public string type { get; set; }
        public string value { get; set; }
    }
}
