/*
 * Returns one upsell item chosen by a type and an id.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface IUpsellItem 
  {
    UpsellItem GetUpsellItem(int type, int id);
  }
}
