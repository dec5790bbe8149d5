/*
 * Contract returning one single dose record by its long ID.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface ISingleDoseMgr
    {
        SingleDose GetSingleDose(long lID);
    }
}
