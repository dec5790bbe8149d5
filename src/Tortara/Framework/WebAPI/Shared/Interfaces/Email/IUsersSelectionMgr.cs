/*
 * Returns the selection of users for one job role id.
 */
using Tortara.Framework.WebAPI.Shared.Classes.Email;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Email
{
  public interface IUsersSelectionMgr
  {
    UsersSelection GetUsers(int jobRoleId);
  }
}
