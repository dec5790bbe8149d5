/*
 * Contract for reading user or group security access, either across security types or for one, and
 * for saving a whole collection or a single item.
 */
namespace Tortara.Framework.WebAPI.Core.Shared.Security.Interfaces
{
    public interface IUserGroupSecurityAccessCollectionMgr
    {
        UserGroupSecurityAccessCollection GetUserGroupSecurityAccessCollection(bool isSystem, int? groupLevelType, int? userOrGroupId);

        UserGroupSecurityAccessCollection GetFullUserSecurityAccessCollectionBySecurityType(int groupLevelType, int userOrGroupId, int securityObjectType, bool isSystem);

        int SaveUserGroupSecurityCollection(UserGroupSecurityAccessCollection secCollection);

        int SaveUserGroupSecurityItem(UserGroupSecurityAccess item);
    }
}
