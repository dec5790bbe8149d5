/*
 * Contract returning one single dose amount by its long ID.
 */
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface ISingleDoseAmountMgr
    {
        SingleDoseAmount GetSingleDoseAmount(long lID);
    }
}
