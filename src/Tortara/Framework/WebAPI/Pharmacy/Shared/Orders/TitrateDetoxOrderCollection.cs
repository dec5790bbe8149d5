/*
 * Declares a class with only an empty parameterless constructor and no other members.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Orders
{
    public class TitrateDetoxOrderCollection
    {
        public TitrateDetoxOrderCollection()
        {
        }
    }
}
