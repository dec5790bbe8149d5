/*
 * Wraps the remote authentication service for client code behind static methods that run each
 * service call on a thread-pool task and block on its result. The fingerprint login and the Active
 * Directory logins first fetch a negotiation challenge, stop if it is empty, then send it with the
 * user's credentials; the password is AES-encrypted first. After a principal comes back, the
 * shared static flag is set. Every method turns failures into a TortaraException carrying this
 * class and a method label. Errors surfacing through Result arrive as AggregateException and are
 * therefore wrapped rather than given an extra call-stack frame.
 */
using System;
using Microsoft.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.ResetPassword;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication;

namespace Tortara.Framework.Remote.Client
{
  /// <summary>
  /// Static-only facade whose one piece of mutable state is the authentication flag shared by all
  /// callers in the process.
  /// </summary>
  public class RemoteServices
  {
    private static String CLASS_NAME = "RemoteServices";
    /// <summary>
    /// Set to true by the two challenge-based login paths after a principal is returned; nothing in
    /// this class sets it back to false.
    /// </summary>
    static bool isAuthenticated = false;

    private RemoteServices()
    {
    }

    public static bool IsAuthenticated
    {
      get
      {
        return isAuthenticated;
      }
    }

    public static string AuthenticationToken
    {
      get
      {
        // A missing principal or one that is not a RemotePrincipal makes the cast or the property
        // access throw, so the getter then yields null instead of failing.
        string sString = null;
        try
        {
          sString = ((RemotePrincipal)Thread.CurrentPrincipal).AuthenticationToken;
        }
        catch
        {
          sString = null;
        }
        return sString;
      }
    }

    public static void WriteToFile(string fileName, string text)
    {
      string sMethod = "WriteToFile";

      try
      {
        // Opening with append true creates the file if it does not exist and adds to the end of
        // any existing file.
        using (StreamWriter write = new StreamWriter(fileName, true))
        {
          // Each entry becomes one line: the local time in the current culture's default format,
          // then ": ", then the text.
          write.Write(DateTime.Now);
          write.Write(": ");
          write.WriteLine(text);
        }
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, sMethod);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, sMethod, ex);
      }
    }

    //*****AuthenticationService
    public static async Task<RemotePrincipal> LoginWithFinger(string server, byte[] serializedFeatureSet, string machineName)
    {
      string methodName = "Login";
      try
      {
        // Task.Run unwraps the inner task, so Result gives the challenge string itself and this
        // thread blocks until it arrives.
        string challenge = Task.Run(() => { return GetNegotiateChallenge(server); }).Result;
        // A null challenge fails this check with a NullReferenceException, which the general catch
        // wraps like any other error.
        if (challenge.Length > 0)
        {
          RemotePrincipal principal = await DoWebAPILoginFinger(server, serializedFeatureSet, machineName, challenge, true);
          // The flag is set only after the service has returned a principal, so a failed call
          // leaves it unchanged.
          isAuthenticated = true;
          return principal;
        }

        // Whichever catch handles this exception, the caller sees it tagged with this class and
        // the label "Login".
        throw new Tortara.Framework.Remote.Interface.AuthenticationException("Unable to get negotiation token.");
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
      
    }

    /// <summary>
    /// Runs the fingerprint login on the thread pool and returns the principal built by the service
    /// wrapper.
    /// </summary>
    private static async Task<RemotePrincipal>  DoWebAPILoginFinger(string server, byte[] serializedFeatureSet, string machineName, string challenge, bool writeSuccessAudit)
    {
      string methodName = nameof(DoWebAPILoginFinger);

      try
      {
        var task = Task.Run(() =>
        {
          return AuthenticatorServiceWrapper.LogInWithFingerprint(server, serializedFeatureSet, machineName, challenge, writeSuccessAudit);
        });

        // Result rethrows service errors inside an AggregateException. Such errors therefore reach
        // the general catch rather than the TortaraException catch, and the original error is
        // kept as the inner exception.
        return task.Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    /// <summary>
    /// Same body as the job-scheduler variant below; both delegate to DoWebAPILogin and label their
    /// frames "Login".
    /// </summary>
    public static async Task<RemotePrincipal> LoginWithActiveDirectoryCheck(string server, string loginName, string password, string machineName, bool writeSuccessAudit)
    {
      string methodName = "Login";
      try
      {
        RemotePrincipal principal = await DoWebAPILogin(server, loginName, password, machineName, writeSuccessAudit);
        return principal;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    public static async Task<RemotePrincipal> LoginWithActiveDirectoryCheckForJobScheduler(string server, string loginName, string password, string machineName, bool writeSuccessAudit)
    {
      string methodName = "Login";
      try
      {
        RemotePrincipal principal = await DoWebAPILogin(server, loginName, password, machineName, writeSuccessAudit);
        return principal;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    //*****AuthenticationService
    public static async Task<int> GetDaysForValidationExpiry(string server)
    {
      // The label is empty, so frames and wrapped exceptions from this method carry an empty
      // method name.
      string methodName = "";

      try
      {
        int result = Task.Run(() =>
        {
          return AuthenticatorServiceWrapper.GetDaysForValidationExpiry(server);
        }).Result;

        return result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    /// <summary>
    /// The server argument is not read; the result is always the literal "Default".
    /// </summary>
    public static string GetAuthMode(string srv)
    {
      string sMethod = "";

      try
      {
        return "Default";
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, sMethod);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException("", CLASS_NAME, sMethod, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, sMethod, ex);
      }
    }

    /// <summary>
    /// Shared path for both Active Directory logins: challenge first, then the login call, then the
    /// flag.
    /// </summary>
    private static async Task<RemotePrincipal> DoWebAPILogin(string server, string loginName, string password, string machineName, bool writeSuccessAudit)
    {
      string methodName = "DoWebAPILogin";

      try
      {
        string challenge = await GetNegotiateChallenge(server);

        if (challenge.Length > 0)
        {
          // Only the encrypted form of the password is passed on, as the response argument next to
          // the challenge.
          RemotePrincipal principal = await CallLogInWebAPIService(loginName, challenge, CryptoService.EncryptStringAES(password), machineName, server, writeSuccessAudit);
          isAuthenticated = true;
          return principal;
        }

        throw new Tortara.Framework.Remote.Interface.AuthenticationException("Unable to get negotiation token.");
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    /// <summary>
    /// Unlike its neighbours, this method takes its label for frames and wrapped errors from
    /// reflection instead of a fixed string.
    /// </summary>
    private static async Task<RemotePrincipal> CallLogInWebAPIService(string loginName, string challenge, string response, string machineName, string server, bool writeSuccessAudit)
    {
      try
      {
        var task = Task.Run(() =>
        {
          // The wrapper takes server fifth here, after the credentials, not first as in the other
          // wrapper calls.
          return AuthenticatorServiceWrapper.LogInWithActiveDirectoryCheck(loginName, challenge, response, machineName, server, writeSuccessAudit);
        });

        return task.Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString());
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex);
      }
    }

    /// <summary>
    /// Callers treat an empty challenge as a failed negotiation and a non-empty one as permission
    /// to log in.
    /// </summary>
    private static async Task<String> GetNegotiateChallenge(string server)
    {
      string methodName = "GetNegotiateChallenge";

      try
      {
        var task = Task.Run(() =>
        {
          return AuthenticatorServiceWrapper.Negotiate(server);
        });

        return task.Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    /// <summary>
    /// The server argument is not read; the key comes from the local CryptoService.
    /// </summary>
    public static byte[] GetEncryptionKey(string server)
    {
      string sMethod = "GetEncryptionKey";

      try
      {
        // Any failure is wrapped in a TortaraException that carries this class and method name.
        return Tortara.Framework.Cryptography.CryptoService.GetEncryptionKey();
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, sMethod);
        throw ex;
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, sMethod, ex);
      }
    }

    /// <summary>
    /// Blocks the calling thread until the service reports whether the forgot-password feature may
    /// be used.
    /// </summary>
    public static Boolean GetCanUseForgotPasswordPreference(string server)
    {
      string methodName = "GetCanUseForgotPasswordPreference";

      try
      {
        var task = Task.Run(() =>
        {
          return AuthenticatorServiceWrapper.GetForgotPasswordPreference(server);
        });

        return task.Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    /// <summary>
    /// Blocks on the service call. Any failure is wrapped in a TortaraException with the method
    /// name on its call stack.
    /// </summary>
    public static SimpleUserInfo GetUserInfoFromDisplayID(string server, string userDisplayID)
    {
      string methodName = "GetUserInfoFromDisplayID";

      try
      {
        var task = Task.Run(() =>
        {
          return AuthenticatorServiceWrapper.GetUserInfoFromDisplayID(server, userDisplayID);
        });

        return task.Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
    }

    /// <summary>
    /// Declared async but does all its work by blocking on Result, so the returned task is already
    /// complete when the caller gets it.
    /// </summary>
    public static async Task<PasswordResetTokenEntry> GetLatestResetTokenForUser(string server, int userID)
    {
      string methodName = "GetLatestResetTokenForUser";

      try
      {
        var task = Task.Run(() =>
        {
          return AuthenticatorServiceWrapper.GetLatestResetTokenForUser(server, userID);
        });

        return task.Result;
      }
      catch (TortaraException ex)
      {
        ex.CallStack.Push(CLASS_NAME, methodName);
        throw ex;
      }
      catch (SqlException ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, methodName, ex);
      }

    }
  }
}
