/*
 * Resolves named client settings, preferring per-workstation, per-user values fetched from a
 * remote settings service over the local app.config. Setting is the central lookup, and every
 * typed property reads through it. On first use, Setting calls LoadSettingsFromDB, which fills the
 * shared static cache only when the thread principal is a RemotePrincipal.
 * ReloadSettingsForWorkstationName replaces the cache for another workstation, and SetSetting
 * edits cached entries in place. Server lists bypass the cache and are parsed straight from the
 * executable's configuration file.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using System.Data;
using System.Threading;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.App.Resource;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.ClientSettings;

namespace Tortara.Framework.Common.Forms
{
    public class ClientSettings
    {
        /// <summary>
        /// Pushed onto TortaraException call stacks, or passed when wrapping other exceptions, so
        /// failures trace back to this class.
        /// </summary>
        private static string CLASS_NAME = "ClientSettings";

        /// <summary>
        /// Process-wide cache shared by Setting, SetSetting and both loaders. It stays null until a
        /// load succeeds, so until then every Setting call tries the load again.
        /// </summary>
        private static ClientSettingsCollection clientSettingsCollection;

        /// <summary>
        /// Each read reparses the configuration file and returns a new list, so repeated reads
        /// repeat the file I/O.
        /// </summary>
        public static List<LogInServerConfigEntry> ServerName
        {
            get
            {
                return GetServers("ServerName");
            }
        }

        public static List<IAMServerConfigEntry> IAMServers
        {
            get
            {
                return GetIAMServers("ServerName");
            }
        }

        private static string defaultWorkstationName = Environment.MachineName;
        private static string _workstationName = "";

        /// <summary>
        /// Assigning an empty string restores the machine name; assign non-null, since the getter
        /// reads Length. The value only affects service loads that run after the change.
        /// </summary>
        public static string WorkstationName
        {
            get
            {
                if (_workstationName.Length > 0)
                {
                    return _workstationName;
                }
                else
                {
                    return defaultWorkstationName;
                }
            }
            set
            {
                _workstationName = value;
            }
        }

		public static string IDCardScannerType
		{
			get
			{
				return Setting("IDCardScannerType");
			}
		}

		public static string ReportRoot
		{
			get
			{
				return Setting("ReportRoot");
			}
		}

		public static string ReportServer
		{
			get
			{
				return Setting("ReportServer");
			}
		}

		public static string UserName
		{
			get
			{
				return Setting("UserName");
			}
		}

		public static string Password
		{
			get
			{
				return Setting("Password");
			}
		}

		public static string DataCompression
		{
			get
			{
				return Setting("DataCompression");
			}
		}
		
		public static string DataCompressionMode
		{
			get
			{
				return Setting("DataCompressionMode");
			}
		}

		public static string SendEmail
		{
			get
			{
				return Setting("SendEmail");
			}
		}

		/// <summary>
		/// Convert.ToBoolean accepts "True" or "False" in any case and maps null to false. Any
		/// other text, or a Setting failure, is caught and yields false.
		/// </summary>
		public static bool UsesBiometrics
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Setting("UsesBiometrics"));
				}
				catch (Exception ex)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Yields 0 when the value is null, not numeric, outside the Int32 range, or unreadable.
		/// </summary>
		public static int BiometricTypeID
		{
			get
			{
				try
				{
					return Convert.ToInt32(Setting("BiometricTypeID"));
				}
				catch
				{
					return 0;
				}
			}
		}

		public static string BiometricsAppName
		{
			get
			{
				try
				{
					return Convert.ToString(Setting("BiometricsAppName"));
				}
				catch
				{
					return "";
				}
			}
		}

		public static bool AllowBiometricLogin 
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Setting("AllowBiometricLogin"));
				}
				catch (Exception ex)
				{
					return false;
				}
			}
		}


		public static string SaveDB 
		{
			get
			{
				return Setting("SaveDB");
			}
		}

		public static string SaveLog
		{
			get
			{
				return Setting("SaveLog");
			}
		}

		public static string FrameworkLayoutFile
		{
			get
			{
				return Setting("FrameworkLayoutFile");
			}
		}

		public static string SmtpServer
		{
			get
			{
				return Setting("SmtpServer");
			}
		}

		/// <summary>
		/// The OEM string properties share one rule: a Setting failure becomes an empty string
		/// instead of an exception.
		/// </summary>
		public static string OEMFavoritesBarImage
		{
			get
			{
				try
				{
					return Convert.ToString(Setting("OEMFavoritesBarImage"));
				}
				catch
				{
					return "";
				}
			}
		}

		public static string OEMLoginImage
		{
			get
			{
				try
				{
					return Convert.ToString(Setting("OEMLoginImage"));
				}
				catch
				{
					return "";
				}
			}
		}

		public static string OEMAboutBoxImage
		{
			get
			{
				try
				{
					return Convert.ToString(Setting("OEMAboutBoxImage"));
				}
				catch
				{
					return "";
				}
			}
		}

		public static string OEMWatermarkImage
		{
			get
			{
				try
				{
					return Convert.ToString(Setting("OEMWatermarkImage"));
				}
				catch
				{
					return "";
				}
			}
		}

		public static string OEMWebSite
		{
			get
			{
				try
				{
					return Convert.ToString(Setting("OEMWebSite"));
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Falls back to the "app_icon" resource both when the configured name yields no icon and
		/// when reading the setting or the lookup throws.
		/// </summary>
		public static Icon OEMApplicationIcon
		{
			get
			{
				try
				{
					Icon newIcon = ResourceManagment.GetIcon(Convert.ToString(Setting("OEMApplicationIcon")));
					if (newIcon != null)
					{
						return newIcon;
					}
					else
					{
						return ResourceManagment.GetIcon("app_icon");
					}
				}
				catch
				{
					return ResourceManagment.GetIcon("app_icon");
				}
			}
		}

		/// <summary>
		/// Changes only an entry already in the collection. Nothing happens if the collection is
		/// not loaded or no entry matches. SingleOrDefault throws on duplicate descriptions, and
		/// that surfaces wrapped as a TortaraException.
		/// </summary>
		public static void SetSetting(string name, string value)
		{
			string METHOD_NAME = "SetSetting";

			try
			{
				if (clientSettingsCollection != null)
				{
					var setting = clientSettingsCollection.Where(s => s.ClientSettingDescription == name).SingleOrDefault();

					if (setting != null)
					{
						setting.SettingValue = value;
					}
				}
			}
			catch (TortaraException netEx)
			{
				// A TortaraException gets this class and method pushed onto its CallStack and is
				// rethrown; any other exception is wrapped in a new TortaraException.
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Priority order: a non-empty cached value, then appSettings, then the cached entry's
		/// DefaultValue. Example: an entry with SettingValue "" and DefaultValue "5", plus an
		/// appSettings value "3", returns "3". Remove the appSettings key and it returns "5".
		/// </summary>
		public static string Setting(string name)
		{
			string METHOD_NAME = "Setting";

			try
			{
                if (clientSettingsCollection == null)
                {
                    LoadSettingsFromDB();
                }

                string dbValue = String.Empty;
                string dbDefault = String.Empty;

                if (clientSettingsCollection != null)
                {
                    // Only the first entry whose description matches exactly (case-sensitive) is
                    // used; later duplicates are ignored here, unlike in SetSetting.
                    foreach (ClientSetting cs in clientSettingsCollection)
                    {
                        if (cs.ClientSettingDescription == name)
                        {
                            // A null SettingValue also passes this test and sets dbValue to null,
                            // which the IsNullOrEmpty check treats like empty.
                            if (cs.SettingValue != String.Empty)
                            {
                                dbValue = cs.SettingValue;
                            }

                            dbDefault = cs.DefaultValue;
                            break;
                        }
                    }
                }

                if (String.IsNullOrEmpty(dbValue))
                {
                    dbValue = ConfigurationManager.AppSettings[name];

                    if (dbValue == null)
                    {
                        dbValue = dbDefault;
                    }
                }

                // Reached only when a matched entry's DefaultValue is null and appSettings lacks
                // the key. With no matching entry, dbDefault is still String.Empty, so an unknown
                // name returns an empty string.
                if (dbValue == null)
                {
                    throw new Exception("Setting \"" + name + "\" was not found in either the database or the configuration file.");
                }

                return dbValue;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Does nothing unless the principal is a RemotePrincipal. WorkstationName is set before
		/// the fetch and kept even if the fetch fails. Failures surface from Task.Result as an
		/// AggregateException, not a TortaraException.
		/// </summary>
		public static void ReloadSettingsForWorkstationName(string workstationName)
        {
            try
            {
                if (Thread.CurrentPrincipal is RemotePrincipal)
                {
					RemotePrincipal remotePrinciple = (RemotePrincipal)Thread.CurrentPrincipal;
                    WorkstationName = workstationName;
                    clientSettingsCollection = Task.Run(() => ClientSettingsCollectionServiceWrapper.GetClientSettings(workstationName, remotePrinciple.UserIDActual)).Result;
                }
            }
            catch(Exception ex)
            {
                throw;
            }
        }

		/// <summary>
		/// Turns each element named exactly "server", at any depth, into an entry. Clearing
		/// XmlResolver stops external resources being resolved. Example: a server element with
		/// friendlyName "Main" containing srv1 gives ServerURL "srv1" and FriendlyName "Main".
		/// </summary>
		public static List<LogInServerConfigEntry> GetServers(string name)
		{
			string METHOD_NAME = "GetServers";

			try
			{
				List<LogInServerConfigEntry> serverList = new List<LogInServerConfigEntry>();
				XmlTextReader reader = new XmlTextReader(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if (reader.Name == "server")
					{
						string fName="";
						// With no attributes FriendlyName stays empty; if other attributes exist
						// but not friendlyName, GetAttribute returns null.
						if (reader.AttributeCount > 0)
						{
							fName = reader.GetAttribute("friendlyName");
						}
						// ReadInnerXml returns the raw markup between the tags and moves past the
						// end tag, so the closing tag is not matched as a second entry.
						LogInServerConfigEntry server = new LogInServerConfigEntry() { ServerURL = reader.ReadInnerXml(), FriendlyName = fName };
						serverList.Add(server);
					}
				}

				return serverList;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Same parsing as GetServers, but for IAMServer elements; exceptions propagate unwrapped.
		/// </summary>
		private static List<IAMServerConfigEntry> GetIAMServers(string v)
		{
			try
			{
				List<IAMServerConfigEntry> serverList = new List<IAMServerConfigEntry>();
				XmlTextReader reader = new XmlTextReader(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
				reader.XmlResolver = null;
				while (reader.Read())
				{
					if (reader.Name == "IAMServer")
					{
						string fName = "";
						if (reader.AttributeCount > 0)
						{
							fName = reader.GetAttribute("friendlyName");
						}
						IAMServerConfigEntry server = new IAMServerConfigEntry() { ServerURL = reader.ReadInnerXml(), FriendlyName = fName };
						serverList.Add(server);
					}
				}

				return serverList;
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Blocks until the service returns the settings for WorkstationName and the principal's
		/// UserIDActual.
		/// </summary>
		public static void LoadSettingsFromDB()
		{
			string METHOD_NAME = "LoadSettingsFromDB";

			try
			{
                // Every failure of the fetch is swallowed here, leaving the cache unchanged (null
                // on a first load). Setting then falls back to the config file.
                try
                {
					if (Thread.CurrentPrincipal is RemotePrincipal)
					{
						RemotePrincipal remotePrinciple = (RemotePrincipal)Thread.CurrentPrincipal;
						clientSettingsCollection = Task.Run(() => ClientSettingsCollectionServiceWrapper.GetClientSettings(WorkstationName, remotePrinciple.UserIDActual)).Result;
					}
				}
                catch(Exception ex)
                {
                }
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		public static bool WriteDebugValues
		{
			get
			{
				try
				{
					return Convert.ToBoolean(Setting("WriteDebugValues"));
				}
				catch (Exception ex)
				{
					return false;
				}
			}
		}

		public static string DebugFileName
		{
			get
			{
				try
				{
					return Setting("DebugFileName");
				}
				catch (Exception ex)
				{
					return "";
				}
			}
		}
	}

    /// <summary>
    /// Separate types keep login and IAM entries from mixing in one typed list.
    /// </summary>
    public class LogInServerConfigEntry : ServerConfigEntry
    {
		public LogInServerConfigEntry()
		{ }
    }

	public class IAMServerConfigEntry : ServerConfigEntry
	{
		public IAMServerConfigEntry()
		{ }
	}

	/// <summary>
	/// ServerURL holds the element's inner XML as read; FriendlyName may be empty or null.
	/// </summary>
	public abstract class ServerConfigEntry
	{
		public string ServerURL { get; set; }

		public string FriendlyName { get; set; }
	}

}
