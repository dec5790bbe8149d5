/*
 * Provides process-wide static access to client configuration values. It merges settings fetched
 * per workstation and user from a web API with appSettings entries in the local config file. The
 * static settings collection is the shared cache: Setting fills it lazily through
 * LoadSettingsFromDB, ReloadSettingsForWorkstationName replaces it for another workstation, and
 * SetSetting changes values on entries already in it. Most properties are thin wrappers over
 * Setting, while the typed ones convert the string and fall back to false, 0 or an empty string
 * when lookup or conversion fails. Login server addresses come separately, by scanning the
 * executable's config file for server elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.Common
{
    public class ClientSettings
    {
        private static string CLASS_NAME = "ClientSettings";
        /// <summary>
        /// Null means nothing has been loaded. It stays null when there is no RemotePrincipal or
        /// the fetch fails, so each Setting call then retries the load.
        /// </summary>
        private static ClientSettingsCollection clientSettingsCollection = null;
        /// <summary>
        /// Read once, when the type is initialized, and used whenever no override name has been
        /// set.
        /// </summary>
        private static string defaultWorkstationName = System.Environment.MachineName;
        /// <summary>
        /// An empty string means no override, so WorkstationName reports the machine name.
        /// </summary>
        private static string _workstationName = "";

        /// <summary>
        /// Builds a new list on every read by reparsing the config file, so callers should keep the
        /// result rather than read this repeatedly.
        /// </summary>
        public static List<LogInServerConfigEntry> ServerName
        {
            get
            {
                return GetServers("ServerName");
            }
        }
        public static String WorkstationName
        {
            get
            {
                // Assigning an empty string later restores the machine-name fallback.
                if (_workstationName.Length != 0)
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
                // Only affects which workstation later loads ask for; it does not refresh the
                // cached collection by itself.
                _workstationName = value;
            }
        }
        public static String IDCardScannerType
        {
            get
            {
                // The untyped wrappers let Setting's TortaraException reach the caller, unlike the
                // typed wrappers that catch it.
                return Setting("IDCardScannerType");
            }
        }
        public static String ReportRoot
        {
            get
            {
                return Setting("ReportRoot");
            }
        }
        public static String ReportServer
        {
            get
            {
                return Setting("ReportServer");
            }
        }
        public static String UserName
        {
            get
            {
                return Setting("UserName");
            }
        }
        public static String Password
        {
            get
            {
                return Setting("Password");
            }
        }
        public static String DataCompression
        {
            get
            {
                return Setting("DataCompression");
            }
        }
        public static String DataCompressionMode
        {
            get
            {
                return Setting("DataCompressionMode");
            }
        }
        public static String SendEmail
        {
            get
            {
                return Setting("SendEmail");
            }
        }
        public static bool UsesBiometrics
        {
            get
            {
                try
                {
                    // Convert.ToBoolean accepts only "True" or "False" in any case. A value such
                    // as "1", "yes" or an empty string throws a FormatException, which the catch
                    // turns into false.
                    return Convert.ToBoolean(Setting("UsesBiometrics"));
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }
        public static int BiometricTypeID
        {
            get
            {
                try
                {
                    // A missing setting comes back from Setting as an empty string, and
                    // Convert.ToInt32("") throws a FormatException, so the result is 0, as it is
                    // for text such as "abc".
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
                    // Converting a string returns it as is; the catch is what turns any lookup
                    // failure into an empty string.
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
        public static String SaveDB
        {
            get
            {
                return Setting("SaveDB");
            }
        }
        public static String SaveLog
        {
            get
            {
                return Setting("SaveLog");
            }
        }
        public static String FrameworkLayoutFile
        {
            get
            {
                return Setting("FrameworkLayoutFile");
            }
        }
        public static String SmtpServer
        {
            get
            {
                return Setting("SmtpServer");
            }
        }
        public static String OEMFavoritesBarImage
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
        public static String OEMLoginImage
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
        public static String OEMAboutBoxImage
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
        public static String OEMWatermarkImage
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
        public static String OEMWebSite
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
        public static System.Drawing.Icon OEMApplicationIcon
        {
            get
            {
                try
                {
                    // Falls back to the built-in "app_icon" both when GetIcon returns null and
                    // when the lookup or GetIcon throws.
                    System.Drawing.Icon retVal = Tortara.Framework.App.Resource.ResourceManagment.GetIcon(Convert.ToString(Setting("OEMApplicationIcon")));

                    if (retVal != null)
                    {
                        return retVal;
                    }
                    else
                    {
                        return Tortara.Framework.App.Resource.ResourceManagment.GetIcon("app_icon");
                    }
                }
                catch
                {
                    return Tortara.Framework.App.Resource.ResourceManagment.GetIcon("app_icon");
                }
            }
        }

        /// <summary>
        /// Only edits a cache that is already loaded. With a null cache or no matching row it does
        /// nothing and does not trigger a load. Setting an empty value makes Setting fall through
        /// to the config file for that name.
        /// </summary>
        public static void SetSetting(String name, String value)
        {
            string METHOD_NAME = "SetSetting";
            try
            {
                if (clientSettingsCollection != null)
                {
                    // SingleOrDefault throws if two rows share the name, and that surfaces as a
                    // TortaraException.
                    var singleSetting = clientSettingsCollection.Where(s => s.ClientSettingDescription == name).SingleOrDefault();
                    if (singleSetting != null)
                    {
                        singleSetting.SettingValue = value;
                    }
                }
            }
            catch (TortaraException e) { e.CallStack.Push(CLASS_NAME, METHOD_NAME); throw e; }
            catch (System.Data.SqlClient.SqlException e) { throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e); }
            catch (Exception e) { throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e); }
        }

        /// <summary>
        /// Resolution order: a non-empty value from the cached server settings wins, then the
        /// appSettings entry of the local config file, then the server row's DefaultValue. A first
        /// call with an empty cache triggers a load. Every failure, including a name found nowhere,
        /// surfaces as a TortaraException.
        /// </summary>
        public static String Setting(String name)
        {
            // Setting is the only lookup path used by the properties. Every other way of reading a
            // value goes through it.
            string METHOD_NAME = "Setting";

            try
            {
                // Get setting from cache
                if (clientSettingsCollection == null)
                {
                    // Force database settings to be loaded
                    LoadSettingsFromDB();
                }

                // Result string
                string result = string.Empty;
                // Stays empty when no row matches, and that decides what a wholly unknown name
                // returns (see the null check below).
                string defaultValue = string.Empty;

                // Iterate through client settings
                if (clientSettingsCollection != null)
                {
                    foreach (Tortara.Framework.WebAPI.Core.Shared.ClientSetting clientSetting in clientSettingsCollection)
                    {
                        if (clientSetting.ClientSettingDescription == name)
                        {
                            // A null SettingValue passes this test and makes result null, which
                            // String.IsNullOrEmpty below still treats as missing.
                            if (clientSetting.SettingValue != String.Empty)
                            {
                                result = clientSetting.SettingValue;
                            }
                            defaultValue = clientSetting.DefaultValue;
                            // The first row with the name wins here, whereas SetSetting throws
                            // when a name appears twice.
                            break;
                        }
                    }
                }

                // Check if setting exists in local config file
                if (String.IsNullOrEmpty(result))
                {
                    // Get setting from the config file
                    result = System.Configuration.ConfigurationManager.AppSettings[name];

                    // Only a missing key falls back to the default; a key present with an empty
                    // value is returned as the empty string. Example: server value "", no config
                    // key, DefaultValue "5", so the result is "5".
                    if (result == null)
                    {
                        result = defaultValue;
                    }
                }

                // Result is null only when a matching row has a null DefaultValue and the config
                // has no key. When no row matches, defaultValue is empty, so an unknown name
                // returns "" rather than throwing.
                if (result == null)
                {
                    throw new Exception("Setting \"" + name + "\" was not found in either the database or the configuration file.");
                }

                return result;
            }
            catch (TortaraException e) { e.CallStack.Push(CLASS_NAME, METHOD_NAME); throw e; }
            catch (Exception e) { throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e); }
        }

        /// <summary>
        /// Does nothing, not even renaming the workstation, unless the current principal is a
        /// RemotePrincipal.
        /// </summary>
        public static void ReloadSettingsForWorkstationName(string workstationName)
        {
            try
            {
                if (System.Threading.Thread.CurrentPrincipal is Tortara.Framework.Remote.Interface.RemotePrincipal)
                {
                    // Set before fetching, so if the fetch fails the new name is kept and later
                    // loads use it.
                    WorkstationName = workstationName;
                    Tortara.Framework.Remote.Interface.RemotePrincipal remotePrincipal = (Tortara.Framework.Remote.Interface.RemotePrincipal)System.Threading.Thread.CurrentPrincipal;
                    // The principal is read on the calling thread before Task.Run, so the user ID
                    // does not depend on the pool thread. Blocking on .Result wraps any failure in
                    // an AggregateException, which the rethrow below passes on unchanged.
                    clientSettingsCollection = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.ClientSettings.ClientSettingsCollectionServiceWrapper.GetClientSettings(workstationName, remotePrincipal.UserIDActual)).Result;
                }
            }
            catch (Exception ex)
            {
                // Unlike LoadSettingsFromDB, failures here reach the caller, and the previous
                // cache is left in place.
                throw;
            }
        }

        public static List<LogInServerConfigEntry> GetServers(String name)
        {
            string METHOD_NAME = "GetServers";
            try
            {
                List<LogInServerConfigEntry> lServServ = new List<LogInServerConfigEntry>();

                // Reads the executable's config file as raw XML rather than through the
                // configuration API, so server elements are found at any depth.
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).FilePath);
                // A null resolver stops the reader from fetching external DTDs or entities
                // referenced by the file.
                xmlReader.XmlResolver = null;
                while (xmlReader.Read())
                {
                    if (xmlReader.Name == "server")
                    { 
                        string friendlyName = "";
                        // With no attributes the friendly name stays empty. With attributes but no
                        // friendlyName, GetAttribute returns null.
                        if (xmlReader.AttributeCount > 0)
                        {
                            friendlyName = xmlReader.GetAttribute("friendlyName");
                        }
                        // ReadInnerXml moves the reader past the element's end tag, so the loop
                        // does not see the closing server tag. Example: <server
                        // friendlyName="Main">host1</server> gives ServerURL "host1" and
                        // FriendlyName "Main".
                        LogInServerConfigEntry lice = new LogInServerConfigEntry {ServerURL = xmlReader.ReadInnerXml(), FriendlyName = friendlyName};
                        lServServ.Add(lice);
                    }
                }
                return lServServ;
            }
            catch (TortaraException e) { e.CallStack.Push(CLASS_NAME, METHOD_NAME); throw e; }
            catch (Exception e) { throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e); }
        }

        /// <summary>
        /// Fills the cache for the current WorkstationName and the RemotePrincipal's user.
        /// </summary>
        public static void LoadSettingsFromDB()
        {
            string METHOD_NAME = "LoadSettingsFromDB";
            try
            {                                
                // The empty catch swallows every fetch failure, leaving the cache as it was, so
                // Setting continues with config-file values only.
                try
                {
                    if (System.Threading.Thread.CurrentPrincipal is Tortara.Framework.Remote.Interface.RemotePrincipal)
                    {
                        Tortara.Framework.Remote.Interface.RemotePrincipal remotePrincipal = (Tortara.Framework.Remote.Interface.RemotePrincipal)System.Threading.Thread.CurrentPrincipal;

                        clientSettingsCollection = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.ClientSettings.ClientSettingsCollectionServiceWrapper.GetClientSettings(WorkstationName, remotePrincipal.UserIDActual)).Result;
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (TortaraException e) { e.CallStack.Push(CLASS_NAME, METHOD_NAME); throw e; }
            catch (System.Data.SqlClient.SqlException e) { throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e); }
            catch (Exception e) { throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e); }
        }

        public static bool WriteDebugValues
        {
            get
            {
                try
                {
                    // Any missing, empty or non-boolean value yields false, so debug output stays
                    // off unless explicitly set to "True".
                    return Convert.ToBoolean(Setting("WriteDebugValues"));
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }
        public static String DebugFileName
        {
            get
            {
                try
                {
                    // The catch covers failures from loading or reading the config; an unknown
                    // name already returns an empty string from Setting.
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
    /// Holds one server element from the config file: its inner XML as the address and its
    /// friendlyName attribute.
    /// </summary>
    public class LogInServerConfigEntry
    {
        /// <summary>
        /// Holds the element's inner XML verbatim, so any markup or whitespace inside the element
        /// is included.
        /// </summary>
        public string ServerURL { get; set; }
        public string FriendlyName { get; set; }
    }
}
