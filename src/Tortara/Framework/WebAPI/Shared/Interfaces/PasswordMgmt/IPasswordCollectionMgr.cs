/*
 * Returns the current password or the full password collection for one user id.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.PasswordMgmt
{
  public interface IPasswordCollectionMgr
  {
    Password GetCurrentPassword(int userID);
    PasswordCollection GetAllPasswords(int userID);
  }
}
