using System;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.Remote.Interface;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.Cryptography;

namespace Tortara.Framework.Common
{
	/// <summary>
	/// Summary description for AuthenticationCheckerWithActiveDirectory.
	/// </summary>
	public static class AuthenticationCheckerWithActiveDirectory
	{
		#region Constants
		
		public const string CLASS_NAME = "AuthenticationCheckerWithActiveDirectory";


		#endregion Constants

		#region Public Methods

		/// <summary>
		/// Checks if the the server is available.
		/// This function can be used to check whether to check the user credentials against LDAP or the local Solsalio DB.
		/// </summary>
		public static bool IsActiveDirectoryOnline(Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences prefs)
		{
			try
			{
				//now check if LDAP ldap is online
				var ldapPath = prefs.GetPreference((int)PreferenceType.AD_LDAP);
				
				//no LDAP is setup
				if (ldapPath == string.Empty)
				{
					return false;
				}

				//perform a login, to check
				var ldapConn = new LdapConnection(ldapPath);
				var netcred = new NetworkCredential("foo", "bar");
                ldapConn.Credential = netcred;
                ldapConn.Bind();

                //No exception thrown, so AD reachable
                return true;
			}
			catch (LdapException err)
			{
				//if LDAP is unavailable, return false
				if (err.ErrorCode == 81 && err.Message.Contains("The LDAP server is unavailable"))
				{
					return false;
				}

				//as LDAP did not generate an "unavailable" exception, it is on
				return true;
			}
		}

		/// <summary>
		/// Checks the user credentials against Active Directory, and against Solsalio if not found in Active Directory
		/// </summary>
		/// <param name="userName">User name supplied at login</param>
		/// <param name="password">Password supplied at login</param>
		/// <returns>bool</returns>
		public static bool CheckUserCredentials(string userName, string password, string server, Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences prefs)
		{
			string methodName = "CheckUserCredentials";
			
			try
			{
				//get the ldap search connection and path
				var useAD = prefs.GetBoolPreference((int)PreferenceType.AD_ENABLED);
				var ldapPath = prefs.GetPreference((int)PreferenceType.AD_LDAP);

				if (ldapPath.Length > 0 && userName.ToLower() != "system" && !string.IsNullOrEmpty(password)) 
				{ 
					//due to an errant Microsoft timeout, we simply need to bind once and do a validation
					try
					{
						//perform a login, to check
						var ldapConn = new LdapConnection(ldapPath);
						NetworkCredential netcred = new NetworkCredential(userName, password);
						ldapConn.Credential = netcred;
						ldapConn.Bind();

						//make sure we return true
						return true;
					}
					catch (LdapException err)
					{
						//if LDAP is unavailable, attempt login using the legacy solsalio login
						if (err.ErrorCode == 81 && err.Message.Contains("The LDAP server is unavailable"))
						{
							//attempt to login using legacy credentials
							if (useAD)
							{
								if (CheckSolsalioPassword(userName, password, server))
								{
									return true;
								}

								//next need to error
								throw new AuthenticationException("Unable to log in: The LDAP server is unavailable. Please log in using your " + 
									"Solsalio credentials or wait until the LDAP server becomes available.");
							}

							//no AD server to attempt a login against
							throw new AuthenticationException("Unable to log in: The LDAP server is unavailable.");
						}

						return CheckSolsalioPassword(userName, password, server);
					}
				} 

				//now check against the Solsalio password, as the user may not have a AD account, but they still should be able to log in with their Solsalio account (in case AD is offline)
				return CheckSolsalioPassword(userName, password, server);
			}
			catch (TortaraException except)
			{
				except.CallStack.Push(CLASS_NAME, methodName);
				throw except;
			}
			catch (SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, methodName, err);
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Check the user credential (in case of LDAP is offline)
		/// </summary>
		/// <param name="userName">User name supplied at login</param>
		/// <param name="password">Password supplied at login</param>
		/// <param name="server">Server name</param>
		/// <returns>bool</returns>
		private static bool CheckSolsalioPassword(string userName, string password, string server)
		{
			string methodName = "CheckSolsalioPassword";
		    try
		    {
		        string MSPassword = null;
                //get the users password
		        DataSet ds = new DataSet();

                ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("framework_user_credentials_p",
			            true,
			            new object[]{userName})).Result;
			
		        if (ds.Tables[0].Rows.Count > 0)
		        {
		            MSPassword = ds.Tables[0].Rows[0]["password"].ToString();
		            
		            //if a returned password, check it
		            if (MSPassword != null)
		            {
		                //compare the password back against Solsalio's own password system
		                string password1 = CryptoService.Decrypt(RemoteServices.GetEncryptionKey(server), MSPassword);

		                if (password1 == password)
		                {
		                    //all okay, return
		                    return true;
		                }
		            }
		        }
		        return false;
		    }
		    catch (TortaraException except)
			{
				except.CallStack.Push(CLASS_NAME, methodName);
				throw except;
			}
			catch (SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, methodName, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, methodName, err);
			}
		}

		
		private static string GetDomainName(string server)
		{
			string methodName = "GetDomainName";
			
			try
			{
			    NetSqlParameterCollection pcoll =  Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_preference_value_p", 
                    new object[] {false,(int)PreferenceType.AD_LDAP, null })).Result;
                         
				//Get the value from the preference
				string ret = "";
				string domainFromPreference = pcoll[0].Value.ToString();
				if (!string.IsNullOrEmpty(domainFromPreference))
				{
					ret = domainFromPreference; 
				}
				return ret;
			}
			catch (TortaraException except)
			{
				except.CallStack.Push(CLASS_NAME, methodName);
				throw except;
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, methodName, err);
			}
		}
        #endregion Private Methods
    }
}
