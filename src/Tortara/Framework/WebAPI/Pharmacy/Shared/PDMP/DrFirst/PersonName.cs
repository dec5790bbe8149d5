/*
 * First and last name strings, with no middle name or formatting.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class PersonName
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }
}
