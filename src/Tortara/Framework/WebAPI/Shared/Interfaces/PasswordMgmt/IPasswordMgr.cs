/*
 * Reads a user's current or old password, updates the password from an UpdatePasswordDTO, and
 * checks that DTO for reuse.
 */
using Tortara.Framework.WebAPI.Shared.PasswordMgmt.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.PasswordMgmt
{
  public interface IPasswordMgr
  {
    Password GetCurrentPassword(int userID);
    Password GetOldPassword(int userID, string password);
    int UpdateUserPassword(UpdatePasswordDTO dto);
    bool CheckForPWReuse(UpdatePasswordDTO dto);
  }
}
