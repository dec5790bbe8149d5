/*
 * Lets a client supply a fresh IAM login when token refresh fails.
 */
using Tortara.Framework.WebAPI.Authentication.Shared.LogIn;

namespace Tortara.Framework.WebAPI.Authentication.Shared.Interfaces
{
    public interface IReloginProvider
    {
        IdentityLoginUser PresentLogin();
    }
}
