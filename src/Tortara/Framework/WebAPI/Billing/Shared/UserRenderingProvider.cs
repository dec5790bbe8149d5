/*
 * Links a user id to a rendering provider natural id.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class UserRenderingProvider
    {
        public int UserId { get; set; }
        public int RenderingProviderNaturalId { get; set; }
    }
}
