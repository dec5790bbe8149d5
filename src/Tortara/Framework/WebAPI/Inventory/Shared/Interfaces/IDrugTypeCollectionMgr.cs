/*
 * Contract for fetching the whole drug type collection, without arguments.
 */
namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IDrugTypeCollectionMgr
    {
        DrugTypeCollection GetDrugTypeCollection();
    }
}
