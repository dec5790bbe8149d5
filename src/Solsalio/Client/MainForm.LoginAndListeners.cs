/*
 * Handles sign-in and the setup of the main form after a log-on, then keeps the form updated from
 * the server through timed notification checks and SignalR listeners. Sign-in goes through the IAM
 * dialog or the classic popup. A successful IAM sign-in fills MasterAuthTokenSingleton, and
 * SetBaseURLsAndAuthToken and SetMainFormProperties then read that state to build appObject, the
 * RemotePrincipal, the menus and the thread principal. Notification checks block on remote calls
 * and post only the window display back to the UI thread. The hub listeners forward check-ins,
 * preference updates and dosing status to handlers, and dose messages update the status bar only
 * for transactions held in _opioStatuses.
 */
#region Using directives

using System;
using System.Threading;
using System.Net;
using System.IO;
using System.Configuration;
using System.Data;
using System.ComponentModel;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;
using Xceed.SmartUI.Controls.MaskedEdit;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Opio;
using Janus.Windows.UI.Dock;
using Microsoft.Web.WebView2.WinForms;
using Tortara.Framework.Common;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Security.Policy;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Integration.TortaraCloud;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.SubscriptionNotifications;
using Tortara.Framework.WebAPI.Shared.Classes;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Newtonsoft.Json;
using Microsoft.AspNetCore.SignalR.Client;
using System.Collections.Generic;
using Solsalio.Client.LogIn.Interfaces;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;
using System.Linq;
using Tortara.Framework.WebAPI.SignalR.Shared.Opio;
#endregion
namespace Solsalio.Client
{
    public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
    {
        #region Class Methods
        /// <summary>
        /// Prepares the form after a successful log-on. Order matters: appObject must exist before
        /// the cloud helper, menus, sites and search options use it. The thread principal is set
        /// last, so it changes only when every earlier step has succeeded; a failure part-way
        /// leaves the previous principal in place.
        /// </summary>
        internal void SetMainFormProperties(int userIDLocal, string server)
        {
            const string METHOD_NAME = "SetMainFormProperties";

            try
            {
                this.Server = server;
                // The App is built from the server passed in and is also assigned to the base
                // form's field, so base-class code works with the same instance.
                appObject = new Solsalio.Common.Forms.App(this.Server, userIDLocal, null, null);
                base.appObject = appObject;

                //RemotePrincipal holds data for the current user and a barebones connection to the WebAPI so let's create one now
                remotePrincipal = new RemotePrincipal(userIDLocal.ToString(), MasterAuthTokenSingleton.Instance.AuthToken);
                // From here on Server, and the principal's ServerURL, use the app server from the
                // identity login (the server logged on to, for the classic log-on), while appObject
                // keeps the server value that was passed in.
                this.Server = MasterAuthTokenSingleton.Instance.IAMUser?.AppServer ?? server;
                remotePrincipal.ServerURL = this.Server;
                remotePrincipal.UserIDActual = userIDLocal;

                this.dwManager.WorkspaceChild = null;
                appObject.UserID = userIDLocal;

                NetCloudhelper = new Solsalio.Integration.TortaraCloudIntegrationHelper(appObject);
                // The cloud page list is fetched on a pool thread, and .Result blocks this thread
                // until it arrives. A failure surfaces as an AggregateException, which the generic
                // catch below wraps.
                NetCloudhelper.TortaraCloudPageInfos = System.Threading.Tasks.Task.Run(() =>
                {
                    return TortaraCloudPageInfoServiceWrapper.GetCloudPages();
                }).Result;

                LoadMenuDetails();
                LoadToolbarDetails();
                SetMenuItems(null);
                MapToolStripSecurity();

                this.SetSites(true);
                // DefaultSortBy is read as an int, narrowed with Convert.ToInt16 and cast to
                // SearchOptions. A stored value outside the Int16 range makes Convert throw
                // OverflowException, which is wrapped below.
                this.SetSearchOptions(((SearchOptions)Convert.ToInt16(appObject.Preferences.GetIntPreference("DefaultSortBy"))), true);

                //Focus on the search box if it's visible
                tbPatientSearch.TabIndex = 0;
                // Focus is requested only when the box is visible, since a hidden control cannot
                // take focus.
                if (tbPatientSearch.Visible)
                {
                    tbPatientSearch.Focus();
                    this.ActiveControl = tbPatientSearch;
                }

                //Set the thread principal.
                Thread.CurrentPrincipal = remotePrincipal;
            }
            catch (TortaraException tortaRaException)
            {
                // A TortaraException gets this class and method pushed on its CallStack and is
                // rethrown, so it builds a trail as it passes up. SQL and other exceptions are
                // wrapped in a new TortaraException with an empty message and this class and
                // method name. Most methods in this file repeat these three catches.
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {       
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Requires MasterAuthTokenSingleton.Instance.IAMUser to be set, as
        /// SetMainAuthTokenSingletonFromIAMUser does. If it is null, the dereference throws and the
        /// exception is wrapped.
        /// </summary>
        private void SetBaseURLsAndAuthToken()
        {
            const string METHOD_NAME = "SetBaseURLsAndAuthToken";

            try
            {
                // The trailing slash matters because RunSignalROpioNotificationListener appends
                // the hub name directly. An AppServer of "appsrv" gives BaseURL "appsrv/" and the
                // hub address "appsrv/OpioNotificationHub".
                MasterAuthTokenSingleton.Instance.BaseURL = MasterAuthTokenSingleton.Instance.IAMUser.AppServer + "/";
                MasterAuthTokenSingleton.Instance.AuthMode = AuthMode.enuIAM;
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// Shows the classic log-in popup modally and maps its result. Only DialogResult.OK counts
        /// as success; Cancel, closing the window or any other result gives enuFail. The outcome is
        /// also kept in the logOnResult field.
        /// </summary>
        private LogInResult DoOldLogIn()
        {
            const string METHOD_NAME = "DoOldLogIn";

            try
            {
                LogInPopup popUp = new LogInPopup();

                popUp.Display(this);

                if (popUp.returnValue == DialogResult.OK)
                {
                    logOnResult = LogInResult.enuSuccess;
                }
                else
                {
                    logOnResult = LogInResult.enuFail;
                }

                // The return value is recomputed from the field just set, so it always matches
                // what was stored.
                return logOnResult == LogInResult.enuSuccess ? LogInResult.enuSuccess : LogInResult.enuFail;
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Shows the IAM log-in dialog, centred on screen, for the given server plus the configured
        /// suffix, and blocks until the dialog closes. On OK the identity user it produced is
        /// copied into MasterAuthTokenSingleton and true is returned. On any other result the
        /// singleton is left untouched and false is returned. The using block disposes the dialog
        /// on every path, including exceptions.
        /// </summary>
        private bool ShowIAMLogin(String IAMServer)
        {
            const string METHOD_NAME = "ShowIAMLogin";

            try
            {
                string iamSuffix = GetIamServerLogInSuffix();

                using (IAMLogin iamLogin = new IAMLogin(this, IAMServer, iamSuffix))
                {
                    iamLogin.StartPosition = FormStartPosition.CenterScreen;
                    iamLogin.ShowDialog();

                    if (iamLogin.DialogResult == DialogResult.OK)
                    {
                        SetMainAuthTokenSingletonFromIAMUser(iamLogin.IdentityUser);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Reads the IamServerLogInSuffix app setting. A missing key, an empty value or a value of
        /// only whitespace all fall back to the built-in default, so callers always get a non-empty
        /// suffix.
        /// </summary>
        static string GetIamServerLogInSuffix()
        {
            const string METHOD_NAME = "GetIamServerLogInSuffix";

            try
            {
                string iamSuffix = "";

                iamSuffix = ConfigurationManager.AppSettings["IamServerLogInSuffix"];

                if (string.IsNullOrWhiteSpace(iamSuffix))
                {
                    iamSuffix = "/iam/login?next=/iam/solsalio";
                }

                return iamSuffix;
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Uses the same pattern for the lock-page suffix: it reads IamServerLockSuffix and has its
        /// own default when that setting is missing or blank.
        /// </summary>
        static string GetIamServerLockSuffix()
        {
            const string METHOD_NAME = "";

            try
            {
                string iamSuffix = "";

                iamSuffix = ConfigurationManager.AppSettings["IamServerLockSuffix"];

                if (string.IsNullOrWhiteSpace(iamSuffix))
                {
                    iamSuffix = "/iam/login?locked";
                }

                return iamSuffix;
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Copies the identity client's log-in user into a new framework IdentityLoginUser on the
        /// shared singleton, replacing any earlier one, and sets the refresh type to client. The
        /// source's IAMServer is stored as IAMEntryPoint, and the other fields keep their names.
        /// SetBaseURLsAndAuthToken and SetMainFormProperties later read AppServer from this object.
        /// </summary>
        private void SetMainAuthTokenSingletonFromIAMUser(Tortara.Identity.Client.IdentityLoginUser identityLoginUser)
        {
            const string METHOD_NAME = "SetMainAuthTokenSingletonFromIAMUser";

            try
            {
                MasterAuthTokenSingleton.Instance.IAMUser = new Tortara.Framework.WebAPI.Authentication.Shared.LogIn.IdentityLoginUser()
                {
                    AccessToken = identityLoginUser.AccessToken,
                    AccessTokenExpires = identityLoginUser.AccessTokenExpires,
                    AppServer = identityLoginUser.AppServer,
                    IAMEntryPoint = identityLoginUser.IAMServer,
                    RefreshToken = identityLoginUser.RefreshToken,
                    SiteId = identityLoginUser.SiteId,
                    SiteName = identityLoginUser.SiteName
                };

                MasterAuthTokenSingleton.Instance.RefreshType = Tortara.Framework.WebAPI.Authentication.Shared.LogIn.IAMRefreshType.enuclient;
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

      
        #endregion

        #region Notifications

        /// <summary>
        /// Runs as a System.Threading.Timer callback on a pool thread. It first replaces
        /// NotificationWindowTimer with a new timer whose due time and period are both
        /// Timeout.Infinite, so that timer does not fire, and then runs DisplayNotifications.
        /// Errors are shown rather than rethrown because a timer callback has no caller to catch
        /// them.
        /// </summary>
        private void notificationWindowTimerCallback(object state)
        {
            const string METHOD_NAME = "notificationWindowTimerCallback";

            try
            {
                NotificationWindowTimer = new System.Threading.Timer(new TimerCallback(notificationWindowTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
                DisplayNotifications();
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(tortaRaException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        /// <summary>
        /// Fetches the user's subscribed notifications, drops admin-only ones for non-admins,
        /// checks each remaining one by its CheckType, and opens the docked notification window
        /// with those that need action. Every remote call blocks the calling thread (Task.Run with
        /// .Result, and a synchronous web request). Only the window display is posted to the UI
        /// thread.
        /// </summary>
        private void DisplayNotifications()
        {
            const string METHOD_NAME = "DisplayNotifications";
            try
            {
                List<SubscriptionNotification> subscribedNotifications = Task.Run(() =>
                {
                    return SubscriptionNotificationServiceWrapper.GetSubscribedNotifications(appObject.UserID, (int)SubscriptionNotificationSubscriberType.enuUser);
                }).Result;

                List<SubscriptionNotification> notificationsWithActionNeeded = new List<SubscriptionNotification>();

                // The cast throws InvalidCastException if the thread principal is not a
                // RemotePrincipal, such as the one set at the end of SetMainFormProperties. The
                // generic catch wraps that exception.
                RemotePrincipal rp = (RemotePrincipal)System.Threading.Thread.CurrentPrincipal;
                var roles = rp.Roles;
                

                //Only show mandatory notifications if the user is a host admin.
                if (!IsUserInAdminRole())
                {
                    // ToList takes a snapshot first, because removing items from
                    // subscribedNotifications while enumerating it directly would throw
                    // InvalidOperationException.
                    foreach (var mandatoryRemoveNotification in subscribedNotifications.Where(n => n.Priority == SubscriptionNotificationPriority.enuTortaraAdminOnly).ToList())
                    {
                        subscribedNotifications.Remove(mandatoryRemoveNotification);
                    }
                }

                // A stored-procedure check adds the item when its output flag is true. A function
                // URL check adds one new entry per response element instead of the subscription
                // itself. An always-display item is added with no check. Any other check type adds
                // nothing.
                foreach (var item in subscribedNotifications)
                {
                        string key;
                        switch (item.CheckType)
                        {
                            //Stored Procedure Check
                            case SubscriptionNotificationCheckType.StoredProc:
                                // Calls the stored procedure named by CheckTarget with the user's
                                // active sites as a string, the user ID and 0, then converts its
                                // @hasNotifications output value to bool. A missing parameter, or
                                // a value Convert.ToBoolean cannot read, throws and is wrapped.
                                if (Convert.ToBoolean(Task.Run(() =>
                                {
                                    return RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                                      item.CheckTarget, appObject.SiteList.UserActiveSites.ToString(), appObject.UserID, 0
                                    );
                                }).Result["@hasNotifications"].Value))
                                {
                                    notificationsWithActionNeeded.Add(item);
                                }
                                break;

                            //Azure Function Check
                            case SubscriptionNotificationCheckType.AzureFunctionUrl:
                                key = item.URLCheckKey;
                                // Builds the request from CheckTarget plus TortaraClientID (the
                                // URL-encoded client ID preference), userID and code set to
                                // URLCheckKey; the user ID and key are inserted as they are. The
                                // response body is read in full and parsed as a JSON list.
                                using (Stream s = WebRequest.Create(string.Format("{0}?TortaraClientID={1}&userID={2}&code={3}", item.CheckTarget, HttpUtility.UrlEncode(appObject.Preferences.GetPreference("TortaraClientIDNumber")), appObject.UserID, key)).GetResponse().GetResponseStream())
                                {
                                    var azureResponseList = JsonConvert.DeserializeObject<List<AzureFunctionNotificationCheckResponse>>(new StreamReader(s).ReadToEnd());
                                    // Names run dynamic1, dynamic2 and so on within one response,
                                    // and the counter restarts for each function check. Two checks
                                    // that each return two items therefore both produce dynamic1
                                    // and dynamic2. The new entries have ID 0, take their type and
                                    // priority from the subscription, and use the response item's
                                    // URI as the target.
                                    int dynamicCounter = 1;
                                    foreach (AzureFunctionNotificationCheckResponse notification in azureResponseList)
                                    {
                                        notificationsWithActionNeeded.Add(new SubscriptionNotification()
                                        {
                                            Description = notification.Name,
                                            ID = 0,
                                            Name = string.Format("dynamic{0}", dynamicCounter),
                                            NotificationType = item.NotificationType,
                                            Priority = item.Priority,
                                            NotificationTarget = notification.URI
                                        });
                                        dynamicCounter++;
                                    }
                                }
                                break;

                            //Mandatory Only
                            case SubscriptionNotificationCheckType.AlwaysDisplayUrl:
                                notificationsWithActionNeeded.Add(item);
                                break;

                            default:
                                break;
                        }
                }

                // When nothing needs action, no window opens. BeginInvoke posts ShowDoc to the UI
                // thread and returns at once, so this method does not wait for the window. The
                // window receives this form and the list as its arguments.
                if (notificationsWithActionNeeded.Count > 0)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        ShowDoc("Solsalio.Client.NotificationWindowDocked", "Notifications", null, null, false, new object[] { this, notificationsWithActionNeeded });
                    }));
                }
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Returns true when any of the user's Solsalio roles in the singleton has ID "1", stopping
        /// at the first match; an empty role list gives false. The ID is compared as a string, so
        /// "01" or " 1" does not match.
        /// </summary>
        private static bool IsUserInAdminRole()
        {
            const string METHOD_NAME = "IsUserInAdminRole";

            try
            {
                var isUserInAdminRole = false;

                foreach (Tortara.Framework.WebAPI.Authentication.Shared.LogIn.Role item in Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.UserSolsalioRoles)
                {
                    //Administration role has the RoleID of 1
                    if (item.ID == "1")
                    {
                        isUserInAdminRole = true;
                        break;
                    }
                }

                return isUserInAdminRole;
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #endregion


        /// <summary>
        /// For message 0x0005 only, shows the lockout form when the form is idle-locked and no
        /// inactivity page is open, so a repeat of the message does not open a second page. Every
        /// message, this one included, is then passed to the base WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x0005)
            {
                if (isIdleLocked && _inactivityPage == null)
                {
                    ShowlockoutForm();
                }
            }

            base.WndProc(ref m);
        }

        #region notifications

        /// <summary>
        /// Initializes the notification items on the form.
        /// </summary>
        private void InitNotificationItems()
        {
            const string METHOD_NAME = "InitNotificationItems";

            try
            {
                // Each call adds another handler and creates and starts another timer. A Windows
                // Forms timer raises _notificationTimer_Tick on the UI thread.
                this.messagingWindow.OnItemNotify += new EventHandler<MessageItemNotifyEventArgs>(MessagingWindow_OnItemNotify);
                // A MailCheckTime of 5 gives 300000 ms. A value of 0 or less makes the Interval
                // setter throw ArgumentOutOfRangeException. A value above 35791 overflows the int
                // product to a negative number, which also throws; both cases end in the wrapped
                // exception below.
                _notificationTimer = new System.Windows.Forms.Timer();
                //Interval between mail checks, in minutes, taken from the app preferences.
                _notificationTimer.Interval = appObject.Preferences.GetIntPreference("MailCheckTime") * 60000;

                _notificationTimer.Tick += new EventHandler(_notificationTimer_Tick);

                var serverUrl = this.Server;

                _notificationTimer.Start();
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Triggers one check straight away instead of waiting for the first timer tick.
        /// </summary>
        private void RunInitialNotificationCheck()
        {
            const string METHOD_NAME = "RunInitialNotificationCheck";

            try
            {
                this.RunNotificationThread();
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Starts DoNotificationWork on a pool task unless the form is idle-locked, in which case
        /// nothing runs. The task is not awaited, so the method returns at once and exceptions
        /// raised inside DoNotificationWork do not reach these catches.
        /// </summary>
        private void RunNotificationThread()
        {
            const string METHOD_NAME = "RunNotificationThread";

            try
            {
                if (!isIdleLocked)
                    Task.Run(() =>
                    {
                        DoNotificationWork();
                    });
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #endregion

        #region SignalR
        #region Check-In Notification SignalR Broadcaster
        /// <summary>
        /// Connects to the check-in hub for the current user and sends the auth token in an
        /// AuthToken header. Each OnCheckInBroadcast payload goes to
        /// checkInListener_CheckInNotified. The address is built from appObject.Server, the server
        /// passed to SetMainFormProperties, not from the IAM base URL.
        /// </summary>
        private void RunSignalRCheckInNotificationListener()
        {
            const string METHOD_NAME = "RunSignalRCheckInNotificationListener";

            try
            {
                // With three 30-second delays, a dropped connection is retried three times, 30
                // seconds apart. After the third failed attempt the client stops reconnecting and
                // the connection closes.
                var connection = new HubConnectionBuilder()
                .WithUrl(string.Format("{0}/CheckInNotificationHub?UserID={1}",
                appObject.Server, appObject.UserID),
                (options) =>
                {
                    options.Headers.Add("AuthToken", MasterAuthTokenSingleton.Instance.AuthToken);
                })
                .WithAutomaticReconnect(new TimeSpan[] { TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30) }).Build();

                connection.On<CheckInNotificationEntry>("OnCheckInBroadcast", (checkIn) =>
                {
                    this.checkInListener_CheckInNotified(this, new Solsalio.Client.OnCheckInNotificationEventArgs { CheckInNotification = checkIn });
                });

                // StartAsync is not awaited, so the method returns before the connection is up and
                // a failure to connect does not reach these catches.
                connection.StartAsync();
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #endregion

        #region PreferenceUpdatedNotification SignalR Broadcaster
        /// <summary>
        /// Sets up the preference hub the same way, but keys it by WorkstationID
        /// (appObject.MachineName) instead of user ID. Each GetUpdatedPreferences list is passed
        /// straight to PrefListener_PreferencesUpdated on the SignalR callback thread; it is not
        /// marshalled here.
        /// </summary>
        private void RunSignalRPreferenceListener()
        {
            const string METHOD_NAME = "RunSignalRPreferenceListener";

            try
            {
                var connection = new HubConnectionBuilder()
                .WithUrl(string.Format("{0}/PreferenceUpdateNotificationHub?WorkstationID={1}",
                appObject.Server, appObject.MachineName),
                (options) =>
                {
                    options.Headers.Add("AuthToken", MasterAuthTokenSingleton.Instance.AuthToken);
                })
                .WithAutomaticReconnect(new TimeSpan[] { TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30) })
                .Build();

                connection.On<List<PreferenceUpdateNotification>>("GetUpdatedPreferences", (pref) =>
                {
                    this.PrefListener_PreferencesUpdated(this, new PreferenceUpdatedEventArgs { UpdatedPreferences = pref });
                });

                // Again not awaited; connection failures are not seen by this method.
                connection.StartAsync();
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaRaException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #endregion
        #region Opio Dosing Notifications
        /// <summary>
        /// Connects to the Opio hub at the IAM base URL and routes five message types to the dose
        /// handlers below. Two message names come from nameof on their DTO types, so renaming those
        /// classes changes the names the client listens for. Unlike the other listeners, this
        /// method shows errors instead of rethrowing them, and the finally block resets the cursor
        /// on every path.
        /// </summary>
        private void RunSignalROpioNotificationListener()
        {
            const string methodName = "RunSignalROpioListener";

            try
            {
                var connection = new HubConnectionBuilder()
                                .WithUrl(MasterAuthTokenSingleton.Instance.BaseURL + "OpioNotificationHub", options =>
                                {
                                    options.Headers.Add("AuthToken", MasterAuthTokenSingleton.Instance.AuthToken);
                                })
                                .WithAutomaticReconnect(new[] { TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30) })
                                .Build();

                connection.On<CancelDoseDTO>("ReceiveCancelStatus", this.HandleCancelDoseStatus);
                connection.On<CompleteStatusDTO>("ReceiveCompleteStatus", this.HandleCompleteDoseStatus);
                connection.On<DosingStatusDTO>("ReceiveDoseStatus", this.DoseReceived);

                connection.On<CurrentOrderExpirationNotification>(nameof(CurrentOrderExpirationNotification),
                    this.HandleCurrentOrderExpiration);

                connection.On<QueuedOrderExpirationNotification>(nameof(QueuedOrderExpirationNotification),
                    this.HandleQueuedOrderExpiration);

                // A failure to connect is shown once the start task ends.
                connection.StartAsync().ContinueWith(t =>
                {
                    // The continuation runs on a pool thread after the start task ends.
                    // GetBaseException unwraps the AggregateException, and Invoke runs the error
                    // display on the UI thread and waits for it.
                    if (t.IsFaulted)
                    {
                        this.Invoke(new Action(() => Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, t.Exception.GetBaseException()))));
                    }
                });
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(tortaRaException);
                
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, exception));
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Dosing progress from the dispensing device: shown in the status bar for the doses this
        /// workstation sent (AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue).
        /// </summary>
        private void DoseReceived(DosingStatusDTO dto)
        {
            OpioAsyncStatus status;
            // Messages for transactions missing from _opioStatuses are ignored. For DoseNumber 2,
            // DoseCount 5 and patient P, the text is "Dose 2 of 5 dispensed for P". The entry
            // stays, so later messages still update the same status.
            if (_opioStatuses.TryGetValue(dto.TransactionHdrId, out status))
            {
                UpdateAsyncStatusBarDisplayValue(dto.TransactionHdrId, $"Dose {dto.DoseNumber} of {dto.DoseCount} dispensed for {status.PatientDisplayID}");
            }
        }

        /// <summary>
        /// Dosing has stopped (cancel, clear or profile): the status is shown and no longer watched.
        /// </summary>
        private void HandleCompleteDoseStatus(CompleteStatusDTO dto)
        {
            OpioAsyncStatus status;
            if (_opioStatuses.TryGetValue(dto.TransactionHeaderId, out status))
            {
                // Removing the entry first means any later dose or expiry message for this
                // transaction is ignored. TrimEnd drops the trailing space left when StatusMessage
                // is empty, giving text ending "2 of 5 doses".
                _opioStatuses.Remove(dto.TransactionHeaderId);
                UpdateAsyncStatusBarDisplayValue(dto.TransactionHeaderId, $"Dosing {dto.Type} for {status.PatientDisplayID}: {dto.DoseNumber} of {dto.DoseCount} doses {dto.StatusMessage}".TrimEnd());
            }
        }

        /// <summary>
        /// The dose transaction was cancelled: the status is shown and no longer watched.
        /// </summary>
        private void HandleCancelDoseStatus(CancelDoseDTO dto)
        {
            OpioAsyncStatus status;
            if (_opioStatuses.TryGetValue(dto.TransactionHdrId, out status))
            {
                // The entry is removed here too. With DosesCompleted 3 and an empty message, the
                // text ends "after 3 doses".
                _opioStatuses.Remove(dto.TransactionHdrId);
                UpdateAsyncStatusBarDisplayValue(dto.TransactionHdrId, $"Dosing cancelled for {status.PatientDisplayID} after {dto.DosesCompleted} doses {dto.StatusMessage}".TrimEnd());
            }
        }

        /// <summary>
        /// An order already dispensing has sent no update within the timeout.
        /// </summary>
        private void HandleCurrentOrderExpiration(CurrentOrderExpirationNotification dto)
        {
            OpioAsyncStatus status;
            if (_opioStatuses.TryGetValue(dto.TransactionHeaderId, out status))
            {
                // The entry is kept, so later dose or completion messages for this transaction are
                // still shown. SecondsElapsed 90 with 1 of 4 dispensed gives "No update for 90
                // seconds for P: 1 of 4 doses dispensed".
                UpdateAsyncStatusBarDisplayValue(dto.TransactionHeaderId, $"No update for {dto.SecondsElapsed} seconds for {status.PatientDisplayID}: {dto.DosesDispensed} of {dto.TotalDoses} doses dispensed");
            }
        }

        /// <summary>
        /// An order still queued has sent no update within the timeout.
        /// </summary>
        private void HandleQueuedOrderExpiration(QueuedOrderExpirationNotification dto)
        {
            OpioAsyncStatus status;
            if (_opioStatuses.TryGetValue(dto.TransactionHeaderId, out status))
            {
                // The entry is kept here as well, and the text reports only the elapsed seconds
                // and the queued state.
                UpdateAsyncStatusBarDisplayValue(dto.TransactionHeaderId, $"No update for {dto.SecondsElapsed} seconds for {status.PatientDisplayID}: the order is still queued");
            }
        }
        #endregion
        #endregion


        #region Clsss Events
        /// <summary>
        /// Called on the SignalR callback thread. The payload is copied to a local, and Invoke runs
        /// the popup on the UI thread. Because ShowDialog is modal, the hub callback waits until
        /// the user closes the popup. Errors are shown rather than rethrown because the caller is
        /// the hub callback.
        /// </summary>
        private void checkInListener_CheckInNotified(object sender, OnCheckInNotificationEventArgs e)
        {
            const string METHOD_NAME = "checkInListener_CheckInNotified";

            try
            {
                var checkInNotification = e.CheckInNotification;
                this.Invoke(new Action(() => {
                    new CheckInNotificationPopup(checkInNotification) { TopMost = true }.ShowDialog(this);
                }));
            }
            catch (TortaraException tortaRaException)
            {
                tortaRaException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(tortaRaException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }
        #endregion

    }
}
