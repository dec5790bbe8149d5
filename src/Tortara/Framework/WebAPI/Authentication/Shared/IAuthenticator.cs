namespace Tortara.Framework.WebAPI.Authentication.Shared
{
    /// <summary>
    /// The numeric values may be serialized, so keep them stable.
    /// </summary>
    public enum AuthMode
    {
        /// <summary>
        /// The secure web API key token is used
        /// 
        /// </summary>
        enuDefault = 0,
        /// <summary>
        /// The seure Identity Server JWT access token is used
        /// </summary>
        enuIAM = 1
    }

    /// <summary>
    /// Interface specifying method calls for windows and web api permormed logins
    /// </summary>
    public interface IAuthenticator
    {
        /// <summary>
        /// Negotiate authentication using windows
        /// </summary>
        /// <returns></returns>
        string Negotiate();
        /// <summary>
        /// Log in with a challenge and response
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="challenge"></param>
        /// <param name="response"></param>
        /// <param name="machineName"></param>
        /// <returns></returns>
        RemotePrincipal Login(string loginName, string challenge, string response, string machineName);
        /// <summary>
        /// Login with biometric encoding
        /// </summary>
        /// <param name="challenge"></param>
        /// <param name="machineName"></param>
        /// <param name="serializedFeatureSet"></param>
        /// <returns></returns>
        RemotePrincipal LoginWithFingerprint(string challenge, string machineName, byte[] serializedFeatureSet);
        /// <summary>
        /// WCF method
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="challenge"></param>
        /// <param name="password"></param>
        /// <param name="machineName"></param>
        /// <param name="writeSuccessAudit"></param>
        /// <returns></returns>
        RemotePrincipal LoginActiveDirectoryCheck(string loginName, string challenge, string password, string machineName, bool writeSuccessAudit);
        /// <summary>
        /// Log out the current user
        /// </summary>
        void Logout();
        /// <summary>
        /// Dump the authentication cache list
        /// </summary>
        /// <returns></returns>
        string CacheDump();
        /// <summary>
        /// WCF specific, The encryption key dump routine
        /// </summary>
        /// <returns></returns>
        byte[] GetEncryptionKey();
        /// <summary>
        /// WCF specific. Amount of time left before this validation key expires.
        /// </summary>
        /// <returns></returns>
        int GetDaysForValidationExpiry();
    }
}
