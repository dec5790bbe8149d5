/*
 * Builds signed browser URLs and XML requests for an external prescribing service, posts the XML
 * over HTTP, parses the replies and writes a log row for each HTTP attempt. The constructor loads
 * the endpoints, the decrypted shared secret and the current user's external id, and fails if that
 * id is empty, so the other members work from that state. The URL methods share one recipe: fixed
 * query parameters, a UTC timestamp, then an MD5 hash of the query text plus the secret, appended
 * as MAC. Each XML call first lays down the common root with CreateGenericRequestXML, appends one
 * command-specific Request element and hands the document to SendHttpRequest. SendHttpRequest
 * retries some transport failures and calls LogRequestResponse from its finally block. Errors are
 * mostly surfaced as the framework exception, with this class and the method label pushed onto its
 * call stack.
 */
using Solsalio.Integration.DrFirst.Classes;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Patient;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;

namespace Solsalio.Integration
{
    /// <summary>
    /// This class wraps the existing DrFirst class.
    /// </summary>
    public class DrFirstMgmt
    {
        /// <summary>
        /// Class label pushed onto the framework exception call stack by the catch blocks, paired
        /// with the method label each method keeps in its local c.
        /// </summary>
        static string CLASS_NAME = "DrFirstMgmt";

        // The application id the DrFirst user mapping is stored under (3, as the callers of
        // CommonMethods.CheckDrFirstUserMapped pass it).
        private enum Application { DrFirst = 3 }

        // The code table the patient's gender id belongs to (16, MethEnumerators.CodeTableTypes.ctGenderTypes).
        private enum CodeTableGroup { Gender = 16 }

        /// <summary>
        /// Scheme written before :// in the browser URLs and in the upload address used by the XML
        /// requests. It is public, so code outside the class can read or replace it after
        /// construction.
        /// </summary>
        public string _protocol;
        /// <summary>
        /// Host and path of the browser page. The URL methods append ? and the signed query to it.
        /// </summary>
        string _webUrlRoot;
        string _ans1UrlRoot;
        string _ans2UrlRoot;
        /// <summary>
        /// Host and path that the XML requests are posted to. Each request method joins it to
        /// _protocol; like _protocol, it is public.
        /// </summary>
        public string _uploadUrlRoot;
        string _downloadUrlRoot;
        string _rcopiaPortalSystemName;
        string _rcopiaPracticeUserName;
        /// <summary>
        /// External id of the current user, looked up in the constructor. Construction fails when
        /// the lookup gives an empty string, so an instance always carries a non-empty id into the
        /// URLs it builds.
        /// </summary>
        string _rcopiaUserExternalId;
        string _service;
        string _action;
        string _startupScreen;
        string _rcopiaPatientSystemName;
        string _rcopiaPatientExternalId;
        string _skipAuth;
        string _time;
        /// <summary>
        /// Holds the decrypted shared secret once the constructor finishes. It is appended to the
        /// query text before hashing in the URL methods, and it is written as VendorPassword into
        /// the header of every XML request.
        /// </summary>
        string _secretKey;
        string _application;
        string _version;
        string _practiceName;
        string _station;
        string _mac;
        /// <summary>
        /// Set to true in the constructor, so LogRequestResponse stores the indented request and
        /// reply text with each log row.
        /// </summary>
        bool _debug;
        DateTime _urlLastCheckDate;
        /// <summary>
        /// The last URL passed to SendHttpRequest, kept separately for address checks and for
        /// uploads. The retry path reads it back, so a retried attempt goes to the same destination
        /// as the failed one.
        /// </summary>
        string _currentUploadURL;
        string _currentANSURL;
        /// <summary>
        /// Kept after construction because SendHttpRequest reads the retry delay from it each time
        /// it retries.
        /// </summary>
        Preferences _preferences;
        int _userID;
        /// <summary>
        /// Written as the version attribute on the root element built by CreateGenericRequestXML.
        /// </summary>
        string RcopiaEngineAPIVersion = "2.34";
        /// <summary>
        /// Used only to turn the patient's gender id into a description when the patient XML is
        /// built.
        /// </summary>
        CodeTable _codeTables;
        string _server = "";
        string _siteName = "";
        string _machineName = "";
        /// <summary>
        /// Stays empty unless the constructor receives a non-null token. When non-empty it selects
        /// the token-override data access call in LogRequestResponse.
        /// </summary>
        string _overrideAuthToken = "";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="server">server</param>
        /// <param name="userID">userID</param>
        /// <param name="siteName">siteName</param>
        /// <param name="machineName">machineName</param>
        /// <param name="codeTables">codeTables</param>
        /// <param name="prefs">prefs</param>
        /// <param name="overrideAuthToken">overrideAuthToken</param>
        public DrFirstMgmt(string server, int userID, string siteName, string machineName, 
                            CodeTable codeTables, Preferences prefs, string overrideAuthToken)
        {
            // Method label for the catch blocks. It is empty here, so errors raised during
            // construction carry an empty method name.
            string c = "";
            try
            {
                _server = server;
                _userID = userID;
                _siteName = siteName;
                _preferences = prefs;
                _machineName = machineName;
                _codeTables = codeTables;
                _protocol = _preferences.GetPreference("DrFirstProtocol");
                _webUrlRoot = _preferences.GetPreference("DrFirstWebUrlRoot");
                _ans1UrlRoot = _preferences.GetPreference("DrFirstANS1UrlRoot");
                _ans2UrlRoot = _preferences.GetPreference("DrFirstANS2UrlRoot");
                _uploadUrlRoot = _preferences.GetPreference("DrFirstUploadUrlRoot");
                _downloadUrlRoot = _preferences.GetPreference("DrFirstDownloadUrlRoot");
                _rcopiaPortalSystemName = _preferences.GetPreference("DrFirstRcopiaPortalSystemName");
                _rcopiaPracticeUserName = _preferences.GetPreference("DrFirstRcopiaPracticeUserName");
                
                // With a token, the external user id comes from a token-override stored procedure
                // call. Reading .Result blocks until the task finishes, and a failed call arrives
                // as an AggregateException, which the general catch below wraps again.
                if(overrideAuthToken != null)
                {
                    _overrideAuthToken = overrideAuthToken;
                    using (DataSet dS = Task.Run(() => RemoteDataAccessServiceWrapper.GetDataWithTokenOverride("common_application_user_id_retrieve_p", false, _overrideAuthToken, _userID, (int)Application.DrFirst)).Result)
                    {
                        _rcopiaUserExternalId = "";
                        // A null data set or an empty first table leaves the id empty, which leads
                        // to the exception below. A data set with no tables at all throws on
                        // Tables[0] instead.
                        if (dS != null && dS.Tables[0].Rows.Count > 0)
                        {
                            _rcopiaUserExternalId = dS.Tables[0].Rows[0]["application_user_id"].ToString();
                        }
                    }
                } else
                {
                    // Without a token, the lookup goes through the server-based helper with the
                    // same application id. A null result would make the Length check below throw,
                    // and that error is wrapped as well.
                    _rcopiaUserExternalId = CommonMethods.GetApplicationUserID(_server, _userID, (int)Application.DrFirst);
                }

                // Checked after both lookup paths. The plain Exception thrown here is caught by
                // the general catch below and rethrown inside a new framework exception, with this
                // message kept on the inner exception.
                if (_rcopiaUserExternalId.Length == 0)
                {
                    throw new Exception("This user has no DrFirst user id registered." + Environment.NewLine +
                        "Please use the Application Sync screen Under the administration menu) to register the usersDrFirst user id");
                }

                _service = _preferences.GetPreference("DrFirstService");
                _action = _preferences.GetPreference("DrFirstAction");
                // Start screen used only by the patient summary URL. The other URL methods write
                // their screen name straight into the query.
                _startupScreen = "patient";
                _rcopiaPatientSystemName = _preferences.GetPreference("DrFirstPatientSystemName");

                _skipAuth = _preferences.GetPreference("DrFirstSkipAuth");
                _time = "";
                _secretKey = _preferences.GetPreference("DrFirstSecretKey");
                // The stored preference is ciphertext. It is decrypted with a key fetched from the
                // server, so construction fails if that fetch or the decryption throws.
                _secretKey = CryptoService.Decrypt(RemoteServices.GetEncryptionKey(_server), _secretKey);

                _application = "Tortara";
                // Version of the assembly that contains this class, sent in the Caller header of
                // every XML request.
                _version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // The practice name and station sent in the request header are simply the site and
                // machine names given to the constructor.
                _practiceName = _siteName;
                _station = _machineName;
                _debug = true;
                _mac = "";
            }
            catch (TortaraException nex)
            {
                // Framework exceptions from deeper calls get this class and method added to their
                // call stack and are rethrown. SQL and other exceptions are wrapped in a new
                // framework exception that keeps the original as its inner exception. The same
                // pattern repeats in the methods below.
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Returns a URL used for the Drfirst patient summary webpage
        /// </summary>
        /// <returns></returns>
        public String GetUrlPatientSummaryURL(string currentClientID)
        {
            string c = "GetUrlPatientSummaryURL";
            try
            {
                // The result is protocol, ://, the web root, ?, then the query. Only the query
                // part goes into the hash below; the scheme and host do not.
                string url = _protocol + "://";
                url += _webUrlRoot + "?";

                // Values are joined as they stand, with no URL encoding. The parameter order is
                // part of the hashed text, so reordering or inserting a parameter before the hash
                // step changes the MAC.
                string urlString = "rcopia_portal_system_name=" + _rcopiaPortalSystemName;
                urlString += "&rcopia_practice_user_name=" + _rcopiaPracticeUserName;
                urlString += "&rcopia_user_external_id=" + _rcopiaUserExternalId;
                urlString += "&service=" + _service;
                urlString += "&action=" + _action;
                urlString += "&startup_screen=" + _startupScreen;
                urlString += "&rcopia_patient_system_name=" + _rcopiaPatientSystemName;
                // The caller's client id becomes the patient external id. It is the only input
                // that changes from call to call.
                urlString += "&rcopia_patient_external_id=" + currentClientID;

                // The patient summary URL sends limp_mode n. The renewal and pending prescription
                // URLs send y, and the three manage URLs omit it.
                urlString += "&limp_mode=n";
                urlString += "&allow_popup_screen=no";

                urlString += "&time=";
                // The timestamp is taken in UTC and formatted MMddyyHHmmss: two digits each for
                // month, day, two-digit year, 24-hour hour, minute and second, twelve digits in
                // all. A time of 9:05:07 in the evening therefore ends the string with 210507.
                DateTime dt = new DateTime();
                dt = DateTime.UtcNow;
                string t = (dt.Month.ToString() + dt.Day.ToString() + dt.Year.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
                string tt = dt.ToString("MMddyyHHmmss");
                urlString += tt;

                // The MAC is the MD5 hash of the query text built so far, with the secret appended
                // directly after the timestamp digits; the secret itself never appears in the URL.
                // Any parameter appended after this point is outside the hash. Each call also
                // overwrites _mac with the new hash.
                string ww = urlString + _secretKey;
                _mac = CryptoService.GenerateMD5HashFromString(ww);
                urlString += "&MAC=" + _mac;

                url += urlString;

                return url;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }
        /// <summary>
        /// Returns a URL used for the Drfirst manage problems webpage
        /// </summary>
        /// <returns></returns>
        public String GetUrlManageProblemURL(string currentClientID)
        {
            string c = "GetUrlManageProblemURL";
            try
            {
                string url = _protocol + "://";
                url += _webUrlRoot + "?";

                string urlString = "rcopia_portal_system_name=" + _rcopiaPortalSystemName;
                urlString += "&rcopia_practice_user_name=" + _rcopiaPracticeUserName;
                urlString += "&rcopia_user_external_id=" + _rcopiaUserExternalId;
                urlString += "&service=" + _service;
                urlString += "&action=" + _action;
                // Same recipe as the patient summary URL, except that the start screen is
                // manage_problems and no limp_mode parameter is sent.
                urlString += "&startup_screen=manage_problems";
                urlString += "&rcopia_patient_system_name=" + _rcopiaPatientSystemName;
                urlString += "&rcopia_patient_external_id=" + currentClientID;
                
                urlString += "&allow_popup_screen=no";

                urlString += "&time=";
                DateTime dt = new DateTime();
                dt = DateTime.UtcNow;
                string t = (dt.Month.ToString() + dt.Day.ToString() + dt.Year.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
                // The timestamp and hash are computed as in GetUrlPatientSummaryURL. Building the
                // URL again gives a fresh timestamp and a different MAC.
                string tt = dt.ToString("MMddyyHHmmss");
                urlString += tt;

                string ww = urlString + _secretKey;
                _mac = CryptoService.GenerateMD5HashFromString(ww);
                urlString += "&MAC=" + _mac;

                url += urlString;

                // @url is the verbatim-identifier form of url, so this returns the same variable
                // as the other methods do.
                return @url;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Returns a URL used for the Drfirst medications webpage
        /// </summary>
        /// <returns></returns>
        public String GetUrlManageMedicationsURL(string currentClientID)
        {
            string c = "GetUrlManageMedicationsURL";
            try
            {
                string url = _protocol + "://";
                url += _webUrlRoot + "?";

                string urlString = "rcopia_portal_system_name=" + _rcopiaPortalSystemName;
                urlString += "&rcopia_practice_user_name=" + _rcopiaPracticeUserName;
                urlString += "&rcopia_user_external_id=" + _rcopiaUserExternalId;
                urlString += "&service=" + _service;
                urlString += "&action=" + _action;
                // Same recipe as the manage problems URL, with the manage_medications start
                // screen.
                urlString += "&startup_screen=manage_medications";
                urlString += "&rcopia_patient_system_name=" + _rcopiaPatientSystemName;
                urlString += "&rcopia_patient_external_id=" + currentClientID;
                urlString += "&allow_popup_screen=no";

                urlString += "&time=";
                DateTime dt = new DateTime();
                dt = DateTime.UtcNow;
                string t = (dt.Month.ToString() + dt.Day.ToString() + dt.Year.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
                string tt = dt.ToString("MMddyyHHmmss");
                urlString += tt;

                string ww = urlString + _secretKey;
                _mac = CryptoService.GenerateMD5HashFromString(ww);
                urlString += "&MAC=" + _mac;

                url += urlString;

                return @url;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Returns a URL used for the Drfirst manage allergies webpage
        /// </summary>
        /// <returns></returns>
        public String GetUrlManageAllergiesURL(string currentClientID)
        {
            string c = "GetUrlManageAllergiesURL";
            try
            {
                string url = _protocol + "://";
                url += _webUrlRoot + "?";

                string urlString = "rcopia_portal_system_name=" + _rcopiaPortalSystemName;
                urlString += "&rcopia_practice_user_name=" + _rcopiaPracticeUserName;
                urlString += "&rcopia_user_external_id=" + _rcopiaUserExternalId;
                urlString += "&service=" + _service;
                urlString += "&action=" + _action;
                // Same recipe as the manage problems URL, with the manage_allergies start screen.
                urlString += "&startup_screen=manage_allergies";
                urlString += "&rcopia_patient_system_name=" + _rcopiaPatientSystemName;
                urlString += "&rcopia_patient_external_id=" + currentClientID;
                urlString += "&allow_popup_screen=no";

                urlString += "&time=";
                DateTime dt = new DateTime();
                dt = DateTime.UtcNow;
                string t = (dt.Month.ToString() + dt.Day.ToString() + dt.Year.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
                string tt = dt.ToString("MMddyyHHmmss");
                urlString += tt;

                string ww = urlString + _secretKey;
                _mac = CryptoService.GenerateMD5HashFromString(ww);
                urlString += "&MAC=" + _mac;

                url += urlString;

                return @url;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Returns a URL used for the Drfirst renewal request webpage for the outcome of the renewal request
        /// </summary>
        /// <returns></returns>
        public String GetRenewalRequestURL()
        {
            string c = "GetRenewalRequestURL";
            try
            {
                string url = _protocol + "://";
                url += _webUrlRoot + "?";

                string urlString = "rcopia_portal_system_name=" + _rcopiaPortalSystemName;
                urlString += "&rcopia_practice_user_name=" + _rcopiaPracticeUserName;
                urlString += "&rcopia_user_external_id=" + _rcopiaUserExternalId;
                urlString += "&service=" + _service;
                urlString += "&action=" + _action;
                // This URL takes no client id, so no patient external id is sent. It opens the
                // message start screen and sends limp_mode y.
                urlString += "&startup_screen=message";
                urlString += "&rcopia_patient_system_name=" + _rcopiaPatientSystemName;

                urlString += "&limp_mode=y";
                urlString += "&allow_popup_screen=no";

                urlString += "&time=";
                DateTime dt = new DateTime();
                dt = DateTime.UtcNow;
                string t = (dt.Month.ToString() + dt.Day.ToString() + dt.Year.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
                string tt = dt.ToString("MMddyyHHmmss");
                urlString += tt;

                string ww = urlString + _secretKey;
                _mac = CryptoService.GenerateMD5HashFromString(ww);
                urlString += "&MAC=" + _mac;

                url += urlString;

                return @url;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Returns a URL used for the Drfirst pending prescriptions report webpage
        /// </summary>
        /// <returns></returns>
        public String GetPendingPrescriptionsURL()
        {
            string c = "GetPendingPrescriptionsURL";
            try
            {
                string url = _protocol + "://";
                url += _webUrlRoot + "?";

                string urlString = "rcopia_portal_system_name=" + _rcopiaPortalSystemName;
                urlString += "&rcopia_practice_user_name=" + _rcopiaPracticeUserName;
                urlString += "&rcopia_user_external_id=" + _rcopiaUserExternalId;
                urlString += "&service=" + _service;
                urlString += "&action=" + _action;
                // Like the renewal URL, no patient external id is sent and limp_mode is y; only
                // the start screen differs, here report.
                urlString += "&startup_screen=report";
                urlString += "&rcopia_patient_system_name=" + _rcopiaPatientSystemName;

                urlString += "&limp_mode=y";
                urlString += "&allow_popup_screen=no";
                urlString += "&time=";
                DateTime dt = new DateTime();
                dt = DateTime.UtcNow;
                string t = (dt.Month.ToString() + dt.Day.ToString() + dt.Year.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString());
                string tt = dt.ToString("MMddyyHHmmss");
                urlString += tt;

                string ww = urlString + _secretKey;
                _mac = CryptoService.GenerateMD5HashFromString(ww);
                urlString += "&MAC=" + _mac;

                url += urlString;

                return @url;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Asks the upload endpoint for notification counts and turns each NotificationCount
        /// element in the reply into one notification. It returns null when the send fails in any
        /// way or the reply status is error. It returns an empty collection when the reply holds no
        /// NotificationCount elements.
        /// </summary>
        public DrFirstNotificationCollection GetDrFirstNotifications()
        {
            string c = "GetDrFirstNotifications";
            string uploadURL = _protocol + "://" + _uploadUrlRoot;

            //Create request xml
            XmlDocument doc;
            XmlDocument returnDoc = null;

            // The builder first receives the indented request text and then, if a reply comes
            // back, the reply text after it.
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xmlWriter = null;

            DrFirstNotificationCollection drFirstNotificationCollection = null;

            try
            {
                doc = new XmlDocument();
                // CreateGenericRequestXML adds the declaration and root to the new document and
                // returns the root. The Request element built next must be appended under that
                // root before the document is sent.
                XmlNode genericRequestXMLNode = CreateGenericRequestXML(doc);

                DrFirstNotification drFirstNotification;

                XmlNode specificPatientXMLNode = CreateSpecificGetNotificationXML(doc);
                genericRequestXMLNode.AppendChild(specificPatientXMLNode);


                xmlWriter = new XmlTextWriter(sw);
                xmlWriter.Formatting = Formatting.Indented;
                doc.WriteTo(xmlWriter);
                string t = sb.ToString();

                //Submit request and get response doc
                try
                {
                    // Every exception from the send is absorbed here, including a transport
                    // failure that is still failing after the retries, so returnDoc stays null and
                    // the method returns null.
                    returnDoc = SendHttpRequest(uploadURL, doc, 0, false, "get_notification_count");
                }
                catch (Exception ex)
                {
                }

                //Parse response doc
                if (returnDoc != null)
                {
                    returnDoc.WriteTo(xmlWriter);
                    t = sb.ToString();


                    // Only the first Status element anywhere in the reply is checked. If the reply
                    // has no Status element, the indexer yields null, InnerText throws, and the
                    // general catch wraps the error.
                    if (returnDoc.GetElementsByTagName("Status")[0].InnerText.Equals("error"))
                    {
                        return null;
                    }

                    XmlNodeList nodes = returnDoc.GetElementsByTagName("NotificationCount");

                    drFirstNotificationCollection = new DrFirstNotificationCollection();
                    // Each NotificationCount element yields one notification, filled from its
                    // direct children. Child names other than the three cases below are ignored.
                    foreach (XmlNode node in nodes)
                    {
                        drFirstNotification = new DrFirstNotification();
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            string nodeName = childNode.Name.ToString();
                            switch (nodeName)
                            {
                                case "Type":
                                    drFirstNotification.Type = childNode.InnerText;
                                    break;
                                case "Number":
                                    drFirstNotification.Number = childNode.InnerText;
                                    break;
                                case "Prescription":
                                    // Inside Prescription, only the RcopiaID and Provider children
                                    // are read. If one NotificationCount holds several
                                    // Prescription elements, later ones overwrite the fields set
                                    // by earlier ones.
                                    foreach (XmlNode presNode in childNode.ChildNodes)
                                    {
                                        if (presNode.Name.Equals("RcopiaID"))
                                        {
                                            drFirstNotification.Prescription_id = presNode.InnerText;
                                        }
                                        if (presNode.Name.Equals("Provider"))
                                        {
                                            // From Provider, only Username and ExternalID are
                                            // copied; they go straight onto the notification.
                                            foreach (XmlNode providerNode in presNode.ChildNodes)
                                            {
                                                if (providerNode.Name.Equals("Username"))
                                                {
                                                    drFirstNotification.Username = providerNode.InnerText;
                                                }
                                                if (providerNode.Name.Equals("ExternalID"))
                                                {
                                                    drFirstNotification.External_id = providerNode.InnerText;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        drFirstNotificationCollection.Add(drFirstNotification);
                    }
                }

                return drFirstNotificationCollection;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }




        /// <summary>
        /// update patient in drfirst
        /// </summary>
        /// <returns>0=Ok, 1=Error</returns>
        public int UpdatePatientFromDrFirst(PatientInfo patientInfo)
        {
            string c = "SubmitPatient";
            string uploadURL = _protocol + "://" + _uploadUrlRoot;

            //Create request xml
            XmlDocument doc;
            XmlDocument returnDoc;

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xmlWriter = null;
            try
            {
                doc = new XmlDocument();
                XmlNode genericRequestXMLNode = CreateGenericRequestXML(doc);
                // The request asks for patient updates since one day ago for this patient's
                // numeric id. It is built by CreateSpecificPatientRetrieveRequestXML and appended
                // under the generic root.
                XmlNode specificPatientXMLNode = CreateSpecificPatientRetrieveRequestXML(doc, patientInfo);

                genericRequestXMLNode.AppendChild(specificPatientXMLNode);

                xmlWriter = new XmlTextWriter(sw);
                xmlWriter.Formatting = Formatting.Indented;
                doc.WriteTo(xmlWriter);
                string t = sb.ToString();

                //Submit request and get response doc

                returnDoc = SendHttpRequest(uploadURL, doc, 0, false, "update_patient");

                if (returnDoc != null)
                {
                    returnDoc.WriteTo(xmlWriter);
                    t = sb.ToString();

                    XmlNodeList validXMLNodes = returnDoc.GetElementsByTagName("Response");
                    // Success means the text of the first Status element is exactly ok, in lower
                    // case; any other status gives 1. A Status element with no child text makes
                    // FirstChild null, so this line throws and the general catch wraps the error.
                    if (returnDoc.GetElementsByTagName("Status")[0].FirstChild.Value == "ok")
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (WebException wex)
            {
                // A WebException that escapes SendHttpRequest, such as a retried transport failure
                // that still fails on its last attempt, is turned into 1 here instead of an
                // exception.
                return 1;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        public List<DrFirstPrescription> GetAllPrescriptionsFromDrFirstForPatient(int patientID)
        {
            string c = "SubmitPatient";
            string uploadURL = _protocol + "://" + _uploadUrlRoot;

            //Create request xml
            XmlDocument doc;
            XmlDocument returnDoc;

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xmlWriter = null;
            try
            {
                doc = new XmlDocument();
                XmlNode genericRequestXMLNode = CreateGenericRequestXML(doc);

                // A patientID above zero is sent as the patient's ExternalID. Zero or less sends
                // an empty Patient element. The request window starts 365 days back.
                XmlNode specificPatientXMLNode = CreateRXRetrieveAllForPatientRequestXML(doc, patientID);
                
                genericRequestXMLNode.AppendChild(specificPatientXMLNode);

                xmlWriter = new XmlTextWriter(sw);
                xmlWriter.Formatting = Formatting.Indented;
                doc.WriteTo(xmlWriter);
                string t = sb.ToString();
                
                returnDoc = SendHttpRequest(uploadURL, doc, 0, false, "update_prescription");

                if (returnDoc != null)
                {
                    returnDoc.WriteTo(xmlWriter);
                    t = sb.ToString();

                    XmlNodeList validXMLNodes = returnDoc.GetElementsByTagName("Response");
                    XmlNodeList statusNodes = returnDoc.GetElementsByTagName("Status");
                    // Both ok and all count as success here. The other status checks in this class
                    // accept only ok.
                    if (statusNodes[0].FirstChild.Value == "ok" || statusNodes[0].FirstChild.Value == "all")
                    {
                        XmlDocument outputDoc = new XmlDocument();
                        // The first Response element is deep-cloned into a fresh document, so the
                        // Prescription search below looks only inside it. GetElementsByTagName
                        // finds Prescription elements at any depth within that copy.
                        XmlNode nod = outputDoc.ImportNode(returnDoc.GetElementsByTagName("Response")[0].Clone(), true);
                        outputDoc.AppendChild(nod);

                        List<DrFirstPrescription> prescriptions = new List<DrFirstPrescription>();

                        XmlNodeList prescriptionsnodes = outputDoc.GetElementsByTagName("Prescription");
                        foreach (XmlNode prescriptionsnode in prescriptionsnodes) 
                        {
                            // Each Prescription element is read into an XElement through a subtree
                            // reader and converted by FromXML. A successful reply with no
                            // Prescription elements returns an empty list, not null.
                            prescriptions.Add(DrFirstPrescription.FromXML(XElement.Load(prescriptionsnode.CreateNavigator().ReadSubtree())));
                        }

                        return prescriptions;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (WebException wex)
            {
                // Callers see null for a failed send, a missing reply or a non-success status, and
                // an empty list only for a successful reply with no prescriptions.
                return null;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }
        /// <summary>
        /// Posts an update_prescription request for one patient id and one prescription id. It
        /// returns 0 when the first Status text is ok and 1 otherwise, including when there is no
        /// reply or a WebException occurs. The prescription data in the reply is not read into
        /// objects.
        /// </summary>
        public int GetSpecificPrescriptionsFromDrFirstForPatient(int patientID, int rxID)
        {
            string c = "SubmitPatient";
            string uploadURL = _protocol + "://" + _uploadUrlRoot;

            //Create request xml
            XmlDocument doc;
            XmlDocument returnDoc;

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xmlWriter = null;
            try
            {
                doc = new XmlDocument();
                XmlNode genericRequestXMLNode = CreateGenericRequestXML(doc);

                XmlNode specificPatientXMLNode = CreateRXRetrieveSpecificForPatientRequestXML(doc, patientID, rxID);

                genericRequestXMLNode.AppendChild(specificPatientXMLNode);

                xmlWriter = new XmlTextWriter(sw);
                xmlWriter.Formatting = Formatting.Indented;
                doc.WriteTo(xmlWriter);
                string t = sb.ToString();


                returnDoc = SendHttpRequest(uploadURL, doc, 0, false, "update_prescription");

                if (returnDoc != null)
                {
                    returnDoc.WriteTo(xmlWriter);
                    t = sb.ToString();

                    XmlNodeList validXMLNodes = returnDoc.GetElementsByTagName("Response");
                    if (returnDoc.GetElementsByTagName("Status")[0].FirstChild.Value == "ok")
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (WebException wex)
            {
                return 1;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// Prescription Retrieve - Create xml for the request XML
        /// </summary>
        /// <param name="doc"></param>
        private XmlNode CreateRXRetrieveAllForPatientRequestXML(XmlDocument doc, int patientID)
        {
            string c = "CreateRXRetrieveAllForPatientRequestXML";
            try
            {
                // Returns a detached Request element. The caller appends it under the root
                // returned by CreateGenericRequestXML.
                XmlNode request = doc.CreateElement("Request");
                CreateAppendSimpleChildLeafNode(doc, request, "Command", "update_prescription");
                // LastUpdateDate is the current UTC time minus 365 days, written with
                // DateTime.ToString(). Its text therefore follows the current culture's default
                // date and time format.
                CreateAppendSimpleChildLeafNode(doc, request, "LastUpdateDate", DateTime.UtcNow.AddDays(-365d).ToString());
                // MaximumLastUpdateDate is sent as an empty element.
                // CreateAppendSimpleChildLeafNode accepts empty strings and rejects only null.
                CreateAppendSimpleChildLeafNode(doc, request, "MaximumLastUpdateDate", "");
                CreateAppendSimpleChildLeafNode(doc, request, "ReturnAllNDCIDs", "y");
                CreateAppendSimpleChildLeafNode(doc, request, "IncludeClass", "n");

                // Patient is created holding an empty text node, and ExternalID, when added, is
                // appended after that text node.
                XmlNode patientNode = CreateAppendSimpleChildLeafNode(doc, request, "Patient", "");
                if (patientID > 0)
                {
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "ExternalID", patientID.ToString());
                }

                // The Status element with value all is written last in this Request.
                CreateAppendSimpleChildLeafNode(doc, request, "Status", "all");

                return request;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }
        /// <summary>
        /// Prescription Retrieve - Create xml for the request XML
        /// </summary>
        /// <param name="doc"></param>
        private XmlNode CreateRXRetrieveSpecificForPatientRequestXML(XmlDocument doc, int patientID, int prescriptionID)
        {
            string c = "CreateRXRetrieveSpecificForPatientRequestXML";
            try
            {
                XmlNode request = doc.CreateElement("Request");
                CreateAppendSimpleChildLeafNode(doc, request, "Command", "update_prescription");
                // The request window here is only one day back, against 365 days in the
                // all-prescriptions request.
                CreateAppendSimpleChildLeafNode(doc, request, "LastUpdateDate", DateTime.UtcNow.AddDays(-1d).ToString());
                CreateAppendSimpleChildLeafNode(doc, request, "MaximumLastUpdateDate", "");
                CreateAppendSimpleChildLeafNode(doc, request, "ReturnAllNDCIDs", "y");
                CreateAppendSimpleChildLeafNode(doc, request, "IncludeClass", "n");

                XmlNode patientNode = CreateAppendSimpleChildLeafNode(doc, request, "Patient", "");
                CreateAppendSimpleChildLeafNode(doc, patientNode, "ExternalID", patientID.ToString());

                XmlNode prescriptionListNode = CreateAppendSimpleChildLeafNode(doc, request, "PrescriptionList", "");
                // Prescription is first appended to the request itself and then moved under
                // PrescriptionList further down; AppendChild on a node that already has a parent
                // removes it from that parent. The final order is Command, LastUpdateDate,
                // MaximumLastUpdateDate, ReturnAllNDCIDs, IncludeClass, Patient, PrescriptionList
                // holding Prescription, and then Status.
                XmlNode prescriptionNode = CreateAppendSimpleChildLeafNode(doc, request, "Prescription", "");
                CreateAppendSimpleChildLeafNode(doc, prescriptionNode, "ExternalID", prescriptionID.ToString());

                CreateAppendSimpleChildLeafNode(doc, request, "Status", "all");


                prescriptionListNode.AppendChild(prescriptionNode);

                return request;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// This Function sends the request
        /// </summary>
        /// <param name="url">The Url to submit to, as a string.</param>
        /// <param name="xmlDoc">The entire XML request.</param>
        /// <param name="retryCount">This value is set based on how many times a resubmission was attempted.</param>
        /// <param name="fromURLCheck">If checking the validity of the ans urls.</param>
        /// <param name="loggedCommand">The command name written to the log.</param>
        /// <returns>The response document returned by Drfirst, or null.</returns>
        public XmlDocument SendHttpRequest(string url, XmlDocument xmlDoc, int retryCount, bool fromURLCheck, string loggedCommand)
        {
            string requestTimestamp = "";

            string destinationURL = "";
            // The request time is local time in the current culture's default format.
            // LogRequestResponse replaces it with the service's own timestamp when the reply
            // carries trace information.
            requestTimestamp = Convert.ToString(DateTime.Now);

            // The url is stored in one of two fields according to its purpose and then read back
            // as destinationURL, so a retry uses the same address chosen for this call.
            if (fromURLCheck)
            {
                _currentANSURL = url;
            }
            else
            {
                _currentUploadURL = url;
            }

            string c = "SendHttpRequest";

            UTF8Encoding encoding = new UTF8Encoding();
            XmlDocument doc = null;
            String handledExceptionString = "";
            XmlDocument returnDoc = null;
            HttpWebRequest httpWReq;
            HttpWebResponse response = null;
            Stream requestStream = null;
            Stream responseStream = null;
            XmlTextReader read;

            try
            {
                if (fromURLCheck)
                {
                    destinationURL = _currentANSURL;
                }
                else
                {
                    destinationURL = _currentUploadURL;
                }

                httpWReq = (HttpWebRequest)WebRequest.Create(destinationURL);

                byte[] bytes = encoding.GetBytes(xmlDoc.InnerXml);
                string results = encoding.GetString(bytes);

                // The body is form style: xml= followed by the document's InnerXml, including the
                // XML declaration, percent-escaped by Uri.EscapeDataString with %20 turned into +.
                // For example, a space in a practice name is sent as + and a < as %3C.
                string urlEncodedXMLString = Uri.EscapeDataString(xmlDoc.InnerXml).Replace("%20", "+");
                string postString = "xml=" + urlEncodedXMLString;
                bytes = encoding.GetBytes(postString);

                httpWReq.Method = "POST";

                // After escaping, the body is plain ASCII, so its UTF-8 byte count equals the
                // length of the post string.
                httpWReq.ContentLength = bytes.Length;
                httpWReq.ContentType = "text/xml; encoding='utf-8'";
                // Opening the request stream connects to the server, so connection, name
                // resolution, trust and timeout failures can surface here. They then reach the
                // outer WebException catch and its retry logic.
                requestStream = httpWReq.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();

                try
                {
                    // Only a 200 status is parsed; any other status leaves returnDoc null.
                    // HttpWebRequest throws WebException for error statuses, and the inner catch
                    // below absorbs those, so the method returns null without retrying.
                    response = (HttpWebResponse)httpWReq.GetResponse();

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        responseStream = response.GetResponseStream();
                        read = new XmlTextReader(responseStream);
                        // With XmlResolver set to null, the reader fetches no external DTDs or
                        // entities that the reply refers to.
                        read.XmlResolver = null;
                        doc = new XmlDocument();
                        doc.Load(read);

                        returnDoc = doc;
                        read.Close();
                    }

                    response.Close();
                }

                catch (WebException wEx)
                {

                }

                // A null result means no reply was parsed, either because of a non-200 status or
                // because of an absorbed response-side WebException.
                return returnDoc;
            }
            catch (TortaraException nex)
            {
                handledExceptionString = nex.Message;
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (WebException we)
            {
                // Only these four transport failures are retried. Any other WebException status
                // becomes a TortaraException. WebExceptions from GetResponse never reach here,
                // because the inner catch absorbs them and null is returned.
                if (we.Status == WebExceptionStatus.Timeout || we.Status == WebExceptionStatus.NameResolutionFailure || we.Status == WebExceptionStatus.ConnectFailure || we.Status == WebExceptionStatus.TrustFailure)
                {
                    if (retryCount < 2)
                    {
                        int timeout = 0;
                        int t;
                        // The refresh-time preference is read in seconds and converted to
                        // milliseconds; a missing or non-integer value gives 2000 ms, and a value
                        // of 5 gives a 5000 ms wait. A retryCount of 0 or 1 retries and 2
                        // rethrows, so one outside call makes at most three attempts.
                        if (Int32.TryParse(_preferences.GetPreference("DrFirstRefreshTime"), out timeout))
                        {
                            t = timeout * 1000;
                        }
                        else
                        {
                            t = 2000;
                        }
                        Thread.Sleep(t);
                        retryCount = retryCount + 1;
                        if (fromURLCheck)
                        {
                            destinationURL = _currentANSURL;
                        }
                        else
                        {
                            destinationURL = _currentUploadURL;
                        }

                        // The recursive call runs its own finally block and logs its own attempt.
                        // Its reply is stored in doc, so this frame's finally block logs that same
                        // reply again once it returns. If the recursive call throws, doc stays
                        // null and this frame logs a failure.
                        doc = SendHttpRequest(destinationURL, xmlDoc, retryCount, fromURLCheck, loggedCommand);

                        return doc;
                    }
                    else
                    {
                        // throw; rethrows the original WebException unwrapped, after the finally
                        // block has logged it. The sibling catch blocks below do not see it.
                        throw;
                    }
                }
                else
                {
                    handledExceptionString = we.Message;
                    // Statuses that are not retried are wrapped at once, and the WebException
                    // message is carried over as the new exception's message.
                    throw new TortaraException(we.Message, CLASS_NAME, c, we);
                }

            }
            catch (Exception e)
            {
                handledExceptionString = e.Message;
                throw new TortaraException("", CLASS_NAME, c, e);
            }
            finally
            {
                // Runs after every attempt, with doc null when no reply was parsed.
                // LogRequestResponse masks the password inside xmlDoc itself, so the caller's
                // request document is changed by the call. An exception thrown while logging
                // replaces whatever this method was returning or throwing.
                LogRequestResponse(xmlDoc, doc, handledExceptionString, destinationURL, requestTimestamp, loggedCommand);

                // These closes repeat the ones in the try block and cover the paths where an
                // exception skipped them.
                if (requestStream != null)
                {
                    requestStream.Close();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                }

                if (response != null)
                {
                    response.Close();
                }

                read = null;
                requestStream = null;
                responseStream = null;
                response = null;
                httpWReq = null;
            }
        }

        /// <summary>
        /// Writes one row per HTTP attempt through the log-save stored procedure. Ids, timestamps,
        /// server details and status are pulled from the request and reply documents, with fixed
        /// placeholder text where the reply is missing.
        /// </summary>
        private void LogRequestResponse(XmlDocument request, XmlDocument response, string exceptionMessage, string destinationURL, string requestTimestamp, string command)
        {
            string requestMessageId = "";
            string responseMessageId = "";
            string responseTimestamp = "";
            string rcopiaServerName = "";
            string serverIpAddress = "";
            string status = "";
            string errorCode = "";
            string errorText = "";
            string debugFullRequest = "";
            string debugFullResponse = "";

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xmlWriter;

            string c = "LogRequestResponse";

            try
            {
                // The path is relative to the document node, so it matches only while the root is
                // RCExtRequest with a Caller/VendorPassword child, as CreateGenericRequestXML
                // builds it. A document without that path throws on InnerText, and the error is
                // wrapped. The overwrite changes the caller's document, not a copy.
                request.SelectSingleNode("RCExtRequest/Caller/VendorPassword").InnerText = "xxxxxxxx";
                XmlElement rootRequest = request.DocumentElement;
                // The request message id is the GUID that CreateGenericRequestXML put in
                // TraceInformation. Retries of the same document share it.
                requestMessageId = rootRequest.SelectSingleNode("TraceInformation/RequestMessageID").InnerText;

                if (_debug)
                {
                    xmlWriter = new XmlTextWriter(sw);
                    xmlWriter.Formatting = Formatting.Indented;
                    request.WriteTo(xmlWriter);
                    debugFullRequest = sb.ToString();
                }

                // When no reply was parsed, the row gets status error, error code 1 and a fixed
                // text. The response timestamp is the literal word now, not a time value.
                if (response == null)
                {
                    responseTimestamp = "now";
                    status = "error";
                    errorCode = "1";
                    errorText = "Request Failed, No Response";
                }
                else
                {
                    XmlElement rootResponse = response.DocumentElement;
                    XmlNode traceInformation = rootResponse.SelectSingleNode("TraceInformation");
                    // A reply without TraceInformation still needs Response/ServerIPAddress and
                    // Response/Status under its root. Otherwise SelectSingleNode returns null and
                    // the InnerText access throws.
                    if (traceInformation == null)
                    {
                        responseMessageId = "Not Available";
                        responseTimestamp = "now";
                        rcopiaServerName = "Not Available";
                    }
                    else
                    {
                        // When trace information is present, the service's destination URL and
                        // request time replace the ones this class recorded.
                        responseMessageId = traceInformation.SelectSingleNode("ResponseMessageID").InnerText;
                        destinationURL = traceInformation.SelectSingleNode("DestinationURL").InnerText;
                        requestTimestamp = traceInformation.SelectSingleNode("RequestTimestamp").InnerText;
                        responseTimestamp = traceInformation.SelectSingleNode("ResponseStartTimestamp").InnerText;
                        rcopiaServerName = traceInformation.SelectSingleNode("RcopiaServerName").InnerText;
                    }

                    serverIpAddress = rootResponse.SelectSingleNode("Response/ServerIPAddress").InnerText;
                    status = rootResponse.SelectSingleNode("Response/Status").InnerText;
                    // The error code and text are read only when the status is exactly error, so
                    // both elements must exist in that case.
                    if (status.Equals("error"))
                    {
                        errorCode = rootResponse.SelectSingleNode("Response/Error/Code").InnerText;
                        errorText = rootResponse.SelectSingleNode("Response/Error/Text").InnerText;
                    }

                    if (_debug)
                    {
                        // The same StringBuilder already holds the request text, so with debug on,
                        // debugFullResponse holds the indented request followed by the reply.
                        xmlWriter = new XmlTextWriter(sw);
                        xmlWriter.Formatting = Formatting.Indented;
                        response.WriteTo(xmlWriter);
                        debugFullResponse = sb.ToString();
                    }
                }

                // The named parameters are used only on the path without an override token. The
                // token path passes the same fourteen values by position, in the same order as
                // this list.
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Add(CommonMethods.CreateParamObject("@request_message_id", SqlDbType.VarChar, 50, ParameterDirection.Input, requestMessageId));
                arrayParameters.Add(CommonMethods.CreateParamObject("@request_timestamp", SqlDbType.VarChar, 30, ParameterDirection.Input, requestTimestamp));
                arrayParameters.Add(CommonMethods.CreateParamObject("@response_message_id", SqlDbType.VarChar, 50, ParameterDirection.Input, responseMessageId));
                arrayParameters.Add(CommonMethods.CreateParamObject("@destination_url", SqlDbType.VarChar, 500, ParameterDirection.Input, destinationURL));
                arrayParameters.Add(CommonMethods.CreateParamObject("@response_timestamp", SqlDbType.VarChar, 30, ParameterDirection.Input, responseTimestamp));
                arrayParameters.Add(CommonMethods.CreateParamObject("@rcopia_server_name", SqlDbType.VarChar, 100, ParameterDirection.Input, rcopiaServerName));
                arrayParameters.Add(CommonMethods.CreateParamObject("@server_id_address", SqlDbType.VarChar, 50, ParameterDirection.Input, serverIpAddress));
                arrayParameters.Add(CommonMethods.CreateParamObject("@status", SqlDbType.VarChar, 50, ParameterDirection.Input, status));
                arrayParameters.Add(CommonMethods.CreateParamObject("@error_code", SqlDbType.VarChar, 50, ParameterDirection.Input, errorCode));
                arrayParameters.Add(CommonMethods.CreateParamObject("@error_text", SqlDbType.VarChar, 500, ParameterDirection.Input, errorText));
                arrayParameters.Add(CommonMethods.CreateParamObject("@debug_full_request", SqlDbType.VarChar, 5000, ParameterDirection.Input, debugFullRequest));
                arrayParameters.Add(CommonMethods.CreateParamObject("@debug_full_response", SqlDbType.VarChar, 5000, ParameterDirection.Input, debugFullResponse));
                arrayParameters.Add(CommonMethods.CreateParamObject("@exception_message", SqlDbType.VarChar, 5000, ParameterDirection.Input, exceptionMessage));
                arrayParameters.Add(CommonMethods.CreateParamObject("@command", SqlDbType.VarChar, 100, ParameterDirection.Input, command));

                // An empty override token selects the named-parameter path. This includes a
                // constructor call that passed an empty but non-null token, which still used the
                // override path for its own lookup.
                if (_overrideAuthToken.Length > 0)
                {
                    // The returned data set is disposed at once, because only the save matters.
                    // Waiting on .Result blocks the calling thread, and a failed call surfaces as
                    // an AggregateException that the general catch wraps.
                    using (DataSet dS = Task.Run(() => RemoteDataAccessServiceWrapper.GetDataWithTokenOverride("integration_drfirst_log_save_p", false, _overrideAuthToken,
                        requestMessageId, requestTimestamp, responseMessageId, destinationURL, responseTimestamp, rcopiaServerName, serverIpAddress, status, errorCode, errorText, 
                        debugFullRequest, debugFullResponse, exceptionMessage, command)).Result)
                    {
                    }
                }
                else
                {
                    using (DataSet dS = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("integration_drfirst_log_save_p", false, arrayParameters)).Result)
                    {
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (XPathException xpath)
            {
                String t = c + " Could not Parse the Response XML";
                throw new TortaraException("", CLASS_NAME, c, xpath);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// CreateGenericRequestXML
        /// </summary>
        /// <param />
        /// <returns>XmlNode</returns>
        /// <remarks />
        public XmlNode CreateGenericRequestXML(XmlDocument doc)
        {
            string c = "CreateGenericRequestXML";
            try
            {
                //Create the Request XML doc sections
                XmlNode xmlDecNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The declaration and root are appended directly to doc, so doc must be empty. A
                // second call on the same document fails because a document can hold only one root
                // element, and that error is wrapped.
                doc.AppendChild(xmlDecNode);

                XmlNode xmlRootNode = doc.CreateElement("RCExtRequest");
                XmlAttribute xmlRootNodeVersionAttrib = doc.CreateAttribute("version");
                xmlRootNodeVersionAttrib.Value = RcopiaEngineAPIVersion;
                xmlRootNode.Attributes.Append(xmlRootNodeVersionAttrib);
                doc.AppendChild(xmlRootNode);

                XmlNode traceInformationNode = doc.CreateElement("TraceInformation");
                // A new GUID is generated for each document built. LogRequestResponse reads it
                // back by path as the request message id.
                CreateAppendSimpleChildLeafNode(doc, traceInformationNode, "RequestMessageID", System.Guid.NewGuid().ToString());
                xmlRootNode.AppendChild(traceInformationNode);

                XmlNode callerNode = doc.CreateElement("Caller");
                CreateAppendSimpleChildLeafNode(doc, callerNode, "VendorName", _rcopiaPortalSystemName);
                // The decrypted secret is written as VendorPassword. LogRequestResponse finds and
                // overwrites this node by the path RCExtRequest/Caller/VendorPassword before it
                // records anything, so renaming these elements breaks the logging.
                CreateAppendSimpleChildLeafNode(doc, callerNode, "VendorPassword", _secretKey);
                CreateAppendSimpleChildLeafNode(doc, callerNode, "Application", _application);
                CreateAppendSimpleChildLeafNode(doc, callerNode, "Version", _version);
                // The practice name and station are the site and machine names that were passed to
                // the constructor.
                CreateAppendSimpleChildLeafNode(doc, callerNode, "PracticeName", _practiceName);
                CreateAppendSimpleChildLeafNode(doc, callerNode, "Station", _station);
                xmlRootNode.AppendChild(callerNode);

                CreateAppendSimpleChildLeafNode(doc, xmlRootNode, "SystemName", _rcopiaPatientSystemName);

                CreateAppendSimpleChildLeafNode(doc, xmlRootNode, "RcopiaPracticeUsername", _rcopiaPracticeUserName);

                // Returns the root element so that each caller can append its own Request element
                // beneath it.
                return xmlRootNode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// CreateGetURLRequest
        /// </summary>
        /// <param />
        /// <returns>XmlNode</returns>
        /// <remarks />
        private XmlNode CreateGetURLRequest(XmlDocument doc)
        {
            string c = "CreateGetURLRequest";
            try
            {
                // Returns a detached Request element that carries only the get_url command. The
                // caller has to append it under the generic root.
                XmlNode requestNode = doc.CreateElement("Request");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "Command", "get_url");

                return requestNode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// CreateSpecificGetNotificationXML
        /// </summary>
        /// <param />
        /// <returns>XmlNode</returns>
        /// <remarks />
        public XmlNode CreateSpecificGetNotificationXML(XmlDocument doc)
        {
            string c = "CreateSpecificPatientRequestXML";
            try
            {
                // Returns a detached Request element. Its Provider element holds an empty
                // Username, and Type is all; GetDrFirstNotifications appends it under the generic
                // root.
                XmlNode requestNode = doc.CreateElement("Request");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "Command", "get_notification_count");

                CreateAppendSimpleChildLeafNode(doc, requestNode, "ReturnPrescriptionIDs", "y");

                XmlNode providerNode = doc.CreateElement("Provider");
                CreateAppendSimpleChildLeafNode(doc, providerNode, "Username", "");
                requestNode.AppendChild(providerNode);

                CreateAppendSimpleChildLeafNode(doc, requestNode, "Type", "all");

                return requestNode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;

            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// CreateSpecificPatientRequestXML
        /// </summary>
        /// <param />
        /// <returns>XmlNode</returns>
        /// <remarks />
        public XmlNode CreateSpecificPatientRetrieveRequestXML(XmlDocument doc, PatientInfo patientInfo)
        {
            string c = "CreateSpecificPatientRequestXML";
            try
            {
                XmlNode requestNode = doc.CreateElement("Request");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "Command", "update_patient");
                // The window is one day back from the current UTC time, written in the current
                // culture's default date and time format.
                CreateAppendSimpleChildLeafNode(doc, requestNode, "LastUpdateDate", DateTime.UtcNow.AddDays(-1d).ToString());
                CreateAppendSimpleChildLeafNode(doc, requestNode, "MaximumLastUpdateDate", "");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "ReturnAllNDCIDs", "y");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "IncludeClass", "n");


                // PatientList is appended by the helper and again further down. Because it is
                // already the last child, the second AppendChild leaves the order unchanged.
                XmlNode patientListNode = CreateAppendSimpleChildLeafNode(doc, requestNode, "PatientList", "");

                XmlNode patientNode = CreateAppendSimpleChildLeafNode(doc, patientListNode, "Patient", "");
                // Only the numeric patient id is sent, as ExternalID. No other patient fields
                // appear in this request.
                CreateAppendSimpleChildLeafNode(doc, patientNode, "ExternalID", patientInfo.PatientID.ToString());
                requestNode.AppendChild(patientListNode);

                return requestNode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }


        }
        /// <summary>
        /// This function updates the patient record in DrFirst based upon out records
        /// </summary>
        /// <param />
        /// <returns>XmlNode</returns>
        /// <remarks />
        public XmlNode CreateSpecificPatientRequestXML(XmlDocument doc, PatientInfo patientInfo, Address patientAddress, String cellPhone, String email)
        {
            string c = "CreateSpecificPatientRequestXML";
            try
            {
                // Returns a detached Request element for the send_patient command, with
                // Synchronous and CheckEligibility both set to y. The caller appends it under the
                // generic root.
                XmlNode requestNode = doc.CreateElement("Request");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "Command", "send_patient");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "Synchronous", "y");
                CreateAppendSimpleChildLeafNode(doc, requestNode, "CheckEligibility", "y");


                XmlNode patientListNode = doc.CreateElement("PatientList");
                XmlNode patientNode = doc.CreateElement("Patient");

                //SystemName mandatory
                //RcopiaID mandatory if ExternalID=NULL
                //ExternalID mandatory if RcopiaID=NULL
                CreateAppendSimpleChildLeafNode(doc, patientNode, "ExternalID", patientInfo.PatientID.ToString());

                //EmailAddress optional
                if (!string.IsNullOrWhiteSpace(email))
                {
                    // The email address is written only when it is not null, empty or whitespace.
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "EmailAddress", email);
                }

                //FirstName mandatory
                CreateAppendSimpleChildLeafNode(doc, patientNode, "FirstName", patientInfo.FirstName.ToString());
                //MiddleName optional
                if (patientInfo.MiddleInitial != null)
                {
                    // MiddleName is skipped only for null, so an empty string still produces an
                    // empty element. FirstName and LastName above are always written, and a null
                    // name throws on ToString.
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "MiddleName", patientInfo.MiddleInitial);
                }
                //LastName mandatory
                CreateAppendSimpleChildLeafNode(doc, patientNode, "LastName", patientInfo.LastName.ToString());
                //DOB mandatory
                CreateAppendSimpleChildLeafNode(doc, patientNode, "DOB", Convert.ToDateTime(patientInfo.BirthDate).ToString("d"));
                //Sex mandatory
                int gndr_id = patientInfo.GenderID;
                // The gender id is looked up in the gender code table group. The description is
                // trimmed and upper-cased: MALE gives m, FEMALE gives f, and anything else,
                // including UNKNOWN, gives u. A null description throws on ToUpper, and the error
                // is wrapped.
                string code_desc = _codeTables.GetCodeDescFromID(patientInfo.GenderID, (int)CodeTableGroup.Gender);
                string drfirstGender;
                switch (code_desc.ToUpper().TrimStart().TrimEnd())
                {
                    case "MALE":
                        drfirstGender = "m";
                        break;
                    case "FEMALE":
                        drfirstGender = "f";
                        break;
                    case "UNKNOWN":
                        drfirstGender = "u";
                        break;
                    default:
                        drfirstGender = "u";
                        break;
                }
                CreateAppendSimpleChildLeafNode(doc, patientNode, "Sex", drfirstGender);


                //Height in cm
                double height = 0;
                if (!string.IsNullOrWhiteSpace(patientInfo.Height))
                {
                    // Spaces are stripped from patientInfo.Height itself, so the caller's object
                    // keeps the edited text.
                    patientInfo.Height = patientInfo.Height.Replace(" ", "");
                    System.Text.RegularExpressions.Regex regFtIn = new System.Text.RegularExpressions.Regex(@"\d{1}'\s*\d{1,2}\""");
                    // regIn matches any string that contains one to three digits, so it would also
                    // match the feet form. The feet-and-inches pattern is therefore tested first.
                    System.Text.RegularExpressions.Regex regIn = new System.Text.RegularExpressions.Regex(@"\d{1,3}\.{0,1}\d{0,2}\s{0,3}(in){0,1}");
                    // Feet and inches, with one digit of feet: for 5'10" the apostrophe is at
                    // index 1, feet is 5, and Substring(2, 5-1-1) gives 10" and then 10, so
                    // (5*12+10)*2.54 = 177.8 cm. For 5'9", Substring(2, 2) gives 9 inches and
                    // 175.26 cm.
                    if (regFtIn.IsMatch(patientInfo.Height))
                    {
                        string s = patientInfo.Height.Replace(" ", "");
                        int index1 = s.IndexOf("'");
                        int footIndex = Convert.ToInt32(s.Substring(0, 1));
                        int inchIndex = Convert.ToInt32(s.Substring(2, s.Length - 1 - index1).Replace(@"""", ""));
                        
                        ////inch to cm
                        double cm = ((Convert.ToDouble(footIndex) * 12) + Convert.ToDouble(inchIndex)) * 2.54;
                        height = cm;
                        CreateAppendSimpleChildLeafNode(doc, patientNode, "HeightUnit", "cm");
                        CreateAppendSimpleChildLeafNode(doc, patientNode, "Height", cm.ToString());
                    }
                    else if (regIn.IsMatch(patientInfo.Height))
                    {
                        double cm = (Convert.ToDouble(patientInfo.Height.Replace("in", ""))) * 2.54;
                        height = cm;
                        CreateAppendSimpleChildLeafNode(doc, patientNode, "HeightUnit", "cm");
                        CreateAppendSimpleChildLeafNode(doc, patientNode, "Height", cm.ToString());
                    }
                }

                //Weight in lb
                double weightLb = 0;
                if (!string.IsNullOrWhiteSpace(patientInfo.Weight))
                {
                    // Spaces are removed from patientInfo.Weight on the caller's object, as with
                    // height.
                    patientInfo.Weight = patientInfo.Weight.Replace(" ", "");
                    double lb = 0;
                    if (patientInfo.Weight.EndsWith("lb"))
                    {
                        lb = Convert.ToDouble(patientInfo.Weight.Replace("lb", ""));
                    }
                    else if (patientInfo.Weight.EndsWith("lbs") ||
                            patientInfo.Weight.EndsWith("lbs."))
                    {
                        lb = Convert.ToDouble(patientInfo.Weight.Replace("lbs", ""));
                    }
                    else
                    {
                        lb = Convert.ToDouble(patientInfo.Weight);
                    }

                    weightLb = lb;

                    CreateAppendSimpleChildLeafNode(doc, patientNode, "Weight", lb.ToString());
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "WeightUnit", "lb");
                }

                //BSA optional
                if (height > 0 && weightLb > 0)
                {
                    // BSA is written only when both height and weight are positive. For 177.8 cm
                    // and 150 lb, CalculateBSA returns 1.83.
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "BSA", CalculateBSA(height, weightLb));
                    //Hardcoding m2 as unit from drfirst as there is no standardized code table in solsalio
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "BSAUnit", "m2");
                }

                // HomePhone is always written, so a null phone makes
                // CreateAppendSimpleChildLeafNode throw its framework exception naming HomePhone.
                // MobilePhone is written only when it is not blank.
                CreateAppendSimpleChildLeafNode(doc, patientNode, "HomePhone", patientAddress.Phone);
                if (!string.IsNullOrWhiteSpace(cellPhone))
                {
                    CreateAppendSimpleChildLeafNode(doc, patientNode, "MobilePhone", cellPhone);
                }

                // Each street line is cut to its first 35 characters, so a 40-character line loses
                // its last 5. A null street line throws on ToString, and the error is wrapped.
                String address1 = patientAddress.Street_address1.ToString();
                String address2 = patientAddress.Street_address2.ToString();

                if (address1.Length > 35)
                {
                    address1 = address1.Substring(0, 35);
                }
                if (address2.Length > 35)
                {
                    address2 = address2.Substring(0, 35);
                }

                CreateAppendSimpleChildLeafNode(doc, patientNode, "Address1", address1);
                CreateAppendSimpleChildLeafNode(doc, patientNode, "Address2", address2);
                // City, State and Zip are always written, so a null value in any of them throws
                // through CreateAppendSimpleChildLeafNode.
                CreateAppendSimpleChildLeafNode(doc, patientNode, "City", patientAddress.City);
                CreateAppendSimpleChildLeafNode(doc, patientNode, "State", patientAddress.State);
                //Don't include country if using US
                CreateAppendSimpleChildLeafNode(doc, patientNode, "Zip", patientAddress.Zip);

                // SSN is always sent as an empty element.
                CreateAppendSimpleChildLeafNode(doc, patientNode, "SSN", ""); //optional - drfirst will ignore this if given.
                
                // The Patient element goes into PatientList, the list goes into the request, and
                // the request is returned detached.
                patientListNode.AppendChild(patientNode);

                requestNode.AppendChild(patientListNode);

                return requestNode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// Takes the square root of weight in kilograms times height in centimetres divided by
        /// 3600, converting pounds to kilograms by 0.453592. The result has at most two decimals
        /// and uses the current culture's separator. For 177.8 cm and 150 lb: 68.0388 kg,
        /// 68.0388*177.8/3600 ≈ 3.3604, square root ≈ 1.8331, returned as 1.83.
        /// </summary>
        private String CalculateBSA(Double heightForBSA, Double weightForBSA)
        {
            string c = "CalculateBSA";
            try
            {
                double bsa = Math.Sqrt(weightForBSA * 0.453592 * heightForBSA / 3600);

                string s = bsa.ToString("0.##");

                return s;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }

        /// <summary>
        /// This function creates a simple tagName, tagValur leaf node.  It first creates the tagName node, then it then creates a 
        /// text node for the value, and finally appends the name node to the passed AppendChildToNode.  This was necessary because
        /// of the main User prefs request block being made up entirely of simple nodes with the same formatting,
        /// this can eliminate a lot of code.
        /// </summary>
        /// <param />
        /// <returns></returns>
        /// <remarks />
        private XmlNode CreateAppendSimpleChildLeafNode(XmlDocument doc, XmlNode AppendChildToNode, String tagName, String tagValue)
        {
            string c = "CreateAppendSimpleChildLeafNode";
            try
            {
                // A null value is rejected with a framework exception whose message names the tag.
                // An empty string is allowed and yields an element with empty text.
                if (tagValue == null)
                {
                    throw new TortaraException("A value in Solsalio has not been filled in for: " + tagName + "Error From: " + c);
                }
                XmlNode xmlNode = doc.CreateElement(tagName);
                xmlNode.AppendChild(doc.CreateTextNode(tagValue));
                AppendChildToNode.AppendChild(xmlNode);
                // Returns the new element so that callers can nest further children under it, as
                // they do for Patient and PrescriptionList.
                return xmlNode;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }


        /// <summary>
        /// Static certificate check shaped like a TLS validation callback. No errors means accept.
        /// Any chain error means reject, even when a name mismatch is also present. A name mismatch
        /// alone is accepted only when the request URI falls in the MyComputer or Intranet security
        /// zone, and any other case, such as a missing certificate, is rejected.
        /// </summary>
        public static bool MyCertValidationCb(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            string c = "MyCertValidationCb";
            try
            {
                // If there are no errors, the certificate is valid.
                if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                {
                    return true;
                }

                // Reject chain errors
                if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    return false;
                }

                // A name mismatch is accepted only for the local computer or the intranet
                if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch) == System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch)
                {
                    // Check to make sure that the request is coming from the intranet or localhost 
                    Zone requestComingFrom = Zone.CreateFromUrl(((HttpWebRequest)sender).RequestUri.ToString());
                    // sender must be an HttpWebRequest. Any other sender type fails the cast
                    // above, and the error is wrapped and thrown rather than returned as false.
                    if (requestComingFrom.SecurityZone == SecurityZone.MyComputer || requestComingFrom.SecurityZone == SecurityZone.Intranet)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // In all other cases, return false.
                return false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, c);
                throw nex;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, c, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, c, ex);
            }
        }
    
    }

}
