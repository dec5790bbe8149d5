/*
 * An organization name together with its address.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class ProviderOrganization
    {
        public string orgName { get; set; }
        public Address address { get; set; }
    }
}
