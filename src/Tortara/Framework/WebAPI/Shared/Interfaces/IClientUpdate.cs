/*
 * Contract returning an update check result string for a client version.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IClientUpdate
    {
        string CheckUpdate(string requestingVersion, bool isSplashScreenUpdateCheck);
    }
}
