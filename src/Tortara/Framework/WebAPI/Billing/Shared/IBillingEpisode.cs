/*
 * Contract with one lookup: a patient's current primary billing episode.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillingEpisode
    {
        BillingEpisode GetCurrentPrimaryBillingEpisode(int patientId);
    }
}
