/*
 * Reads the ReportServer app setting when constructed, splits it into semicolon-separated
 * key=value pairs, and keeps the url, loginpage, username and password values for the read-only
 * properties. Url always ends in a slash, and LoginUrl appends the login page to it.
 */
using System;
using System.Configuration;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Common
{
    public class ReportServerAttribute
    {
        private string url;
        private string userName;
        private string password;
        private string loginPage;

        private string CLASS_NAME = "ReportServerAttribute";

        #region Constructor

        public ReportServerAttribute()
        {
            GetConfigurationSettings();
        }

        public string Url
        {
            get
            {
                if (url.EndsWith("/"))
                    return url;
                else
                    return url + "/";
            }
        }
        public string LoginUrl
        {
            get { return (Url + loginPage); }

        }
        public string LoginPage
        {
            get { return loginPage; }
        }

        public string UserName
        {
            get { return userName; }
        }

        public string Password
        {
            get { return password; }
        }
        #endregion

        #region Methods

        private void GetConfigurationSettings()
        {
            String[] attributes;
            String[] attributeValuePair;
            const string configName = "ReportServer";

            string methodName = "GetConfigurationSettings";

            try
            {
                string serverSettings = ConfigurationSettings.AppSettings[configName];

                // A missing setting raises ApplicationException, which is not a TortaraException,
                // so it comes out wrapped by the generic catch.
                if (serverSettings == null)
                    throw new ApplicationException("ReportServer attributes cannot be found in the configuration file.");

                attributes = serverSettings.Split(';');

                foreach (String serverAttribute in attributes)
                {
                    // Keys are lower-cased but not trimmed, and unknown keys or an empty segment
                    // after a trailing ';' are ignored; the value is the text between the first
                    // and second '=', and a known key with no '=' throws IndexOutOfRangeException,
                    // which is wrapped below.
                    attributeValuePair = serverAttribute.Split('=');

                    switch (attributeValuePair[0].ToLower())
                    {
                        case "url":
                            url = attributeValuePair[1];
                            break;
                        case "loginpage":
                            loginPage = attributeValuePair[1];
                            break;
                        case "username":
                            userName = attributeValuePair[1];
                            break;
                        case "password":
                            password = attributeValuePair[1];
                            break;
                    }
                }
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
