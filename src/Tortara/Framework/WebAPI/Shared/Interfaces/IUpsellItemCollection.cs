
/*
 * Returns the whole upsell item collection; the call takes no arguments.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface IUpsellItemCollection 
  {
    UpsellItemCollection GetUpsellItemCollection();
  }
}
