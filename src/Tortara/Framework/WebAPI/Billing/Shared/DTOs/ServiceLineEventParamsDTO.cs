/*
 * Carries claim and service line natural ids as two strings, null until set.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class ServiceLineEventParamsDTO
    {
        public string XmlClaimNaturalIds { get; set; }
        public string XmlServiceLineNaturalIds { get; set; }
    }
}
