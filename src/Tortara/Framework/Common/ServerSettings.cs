using System;
using System.Configuration;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// Static access to appSettings values. The private constructor keeps this class from being
    /// instantiated.
    /// </summary>
    public class ServerSettings
    {
        #region Private Constructor (don't allow instantiation outside class)

        private ServerSettings() { }

        #endregion

        private static string CLASS_NAME = "ServerSettings";

        #region Static Properties

        /// <summary>
        /// Returns the ConnectionString.
        /// </summary>
        public static string ConnectionString
        {
            get { return Setting("ConnectionString"); }
        }

        /// <summary>
        /// Returns the session timeout.
        /// </summary>
        public static double SessionTimeoutMinutes
        {
            get
            {
                double result = 0;

                try
                {
                    // A missing setting or a non-number both end here. The message replaces the
                    // TortaraException raised by Setting.
                    result = double.Parse(Setting("SessionTimeoutMinutes"));
                }
                catch
                {
                    throw new Exception("Server setting SessionTimeoutMinutes is not a valid value.");
                }

                return result;
            }
        }

        /// <summary>
        /// Returns whether SSL encryption is enabled.
        /// </summary>
        public static bool SSLEncryption
        {
            get
            {
                bool result = false;

                try
                {
                    // Parsing ignores case, so only "true" or "false" are accepted.
                    result = bool.Parse(Setting("SSLEncryption"));
                }
                catch
                {
                    throw new Exception("Server setting SSLEncryption is not a valid value.");
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the Url for the SQL Report Server
        /// </summary>
        public static ReportServerAttribute ReportServer { get { return new ReportServerAttribute(); } }


        #endregion

        #region Static Helper Methods

        /// <summary>
        /// Return a configuration setting from the configuration file's 
        /// <appSettings></appSettings> section.
        /// </summary>
        private static string Setting(string name)
        {
            string methodName = "Setting";

            try
            {
                // A missing key throws, but an empty value is returned as is.
                string setting = ConfigurationManager.AppSettings[name];
                if (setting == null) throw new
                    Exception("Server setting '" + name + "' cannot be found in the configuration file.");
                return setting;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        #endregion
    }
}
