/*
 * Bundles what a PDMP query sends: caller context, patient, date range, provider, provider
 * organization and a consent string. None of these is filled in by default.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst
{
    public class PDMPRequest
    {
        public AccessContext accessContext { get; set; }
        public Patient patient { get; set; }
        public QueryDateRange queryDateRange { get; set; }
        public Provider provider { get; set; }
        public ProviderOrganization providerOrganization { get; set; }
        public string consent { get; set; }
    }
}
