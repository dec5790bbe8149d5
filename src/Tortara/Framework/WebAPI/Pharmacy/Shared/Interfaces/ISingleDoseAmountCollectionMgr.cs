/*
 * Contract returning the single dose amounts for one dose detail ID.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface ISingleDoseAmountCollectionMgr
  {
    SingleDoseAmountCollection GetSingleDoseAmountCollection(long lDoseDetailID);
  }
}
