/*
 * Fetches security type objects for a security type id, which may be omitted.
 */
namespace Tortara.Framework.WebAPI.Core.Shared.Security.Interfaces
{
    public interface ISecurityTypeObjectCollectionMgr
    {
        SecurityTypeObjectCollection GetSecurityTypeObjectCollection(int? securityTypeID = default);
    }
}
