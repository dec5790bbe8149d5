/*
 * Handles the main form's notification and status work: preference-change events, messaging-pane
 * item events, the licence expiry check, biometric tool visibility, loading and checking the
 * external MPM API, and the periodic gathering of notifications. DoNotificationWork pulls message
 * collections from several checkers, including checkEmail and CheckForBroadcastAlerts, and totals
 * their display counts. It then passes the list and a chosen icon to the form thread through
 * Invoke. Methods share appObject (preferences, menus, security), Server and the oMPM field. Event
 * handlers show errors themselves, while helper methods push or wrap them as TortaraException and
 * rethrow to their caller.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtAPI.MPM;
using Solsalio.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.Resource;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.AsyncNotificationJobs;
using Environment = System.Environment;
using Error = Tortara.Framework.Common.Error;

namespace Solsalio.Client;

public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
{
    /// <summary>
    /// Applies only the first entry of e.UpdatedPreferences. An empty list raises an index
    /// exception, which ends in the general catch and is shown as an error.
    /// </summary>
    private void PrefListener_PreferencesUpdated(object sender, PreferenceUpdatedEventArgs e)
    {
        var MethodName = "PrefListener_PreferencesUpdated";

        try
        {
            var updatedPref = e.UpdatedPreferences[0];

            // SingleOrDefault gives null when no cached preference has this ID, and throws when
            // two share it. That throw is also shown through the general catch.
            var pref = appObject.Preferences.Where(p => p.ID == updatedPref.PreferenceID).SingleOrDefault();

            if (pref != null)
            {
                // Writes the server's new value and SystemOnly flag onto the matching cached
                // entry. No reload takes place.
                pref.PreferenceValue = updatedPref.PreferenceValue;
                pref.SystemOnly = updatedPref.SystemOnly;
            }
            else //The new preference was added since this client has logged in. Let the user know that they need to log out and back in in order to get the new pref.
            {
                MessageBox.Show(
                    "A new preference has been added since you last logged in. Please log out of Solsalio and back in.",
                    "Please log out and back in");
            }
        }
        catch (TortaraException NE)
        {
            // This is an event handler with nothing above it to catch, so errors are shown here
            // and not rethrown.
            NE.CallStack.Push(CLASS_NAME, MethodName);
            Error.Show(NE);
        }
        catch (SqlException SQLE)
        {
            // Non-framework exceptions are wrapped with an empty message plus the class and method
            // name, so Error.Show gets a uniform type.
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE));
        }
        catch (Exception e1)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, e1));
        }
    }

    private void MessagingWindow_OnItemNotify(object sender, MessageItemNotifyEventArgs e)
    {
        var MethodName = "MessagingWindow_OnItemNotify";

        try
        {
            // Only async-job items are acted on; clicks on any other pane item type do nothing
            // here.
            if (e.ItemType == messagingPaneItemType.AsyncJobID)
            {
                // The call blocks the calling thread through .Result until the server marks the
                // job as notified, and the returned value is not read. A failure inside the task
                // surfaces as AggregateException, so it is handled by the general Exception catch.
                var result = Task.Run(() => AsyncNotificationJobServiceWrapper.MarkJobAsNotified(Server, e.ItemID))
                    .Result;
            }
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            Error.Show(NE);
        }
        catch (SqlException SQLE)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE));
        }
        catch (Exception e1)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, e1));
        }
    }

    /// <summary>
    /// Asks the server how many days remain before expiry. A value from 1 to 14 warns, zero or less
    /// stops the application, and 15 or more does nothing. For example, 14 gives "expire in 14
    /// days", 15 is silent, and 0 shows the expired box and exits.
    /// </summary>
    private void CheckForExpiration()
    {
        var MethodName = "CheckForExpiration";

        try
        {
            int remain = Task.Run(() => RemoteServices.GetDaysForValidationExpiry(Server)).Result;

            if (remain > 0 && remain <= 14)
            {
                MessageBox.Show(
                    "The Solsalio Software Application is set to expire in " + remain +
                    " days. Please enter a new validation key, or if you do not have one, then contact Solsalio Support to obtain one to extend the application. Thank you.",
                    "Solsalio Expiration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (remain <= 0)
            {
                MessageBox.Show(
                    "The Solsalio Software Application has EXPIRED. You will need to contact Solsalio Support to obtain a new key. ",
                    "Solsalio Expiration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After the user presses OK, the process ends at once with exit code 0, and no
                // code after this call runs.
                Environment.Exit(0);
            }
        }
        catch (TortaraException NE)
        {
            // Unlike the event handlers, this helper rethrows, so its caller decides how the error
            // is shown.
            NE.CallStack.Push(CLASS_NAME, MethodName);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e1);
        }
    }

    /// <summary>
    /// Shows the biometric identify toolbar button and menu item together, and only when the
    /// workstation uses biometrics and the preference is also on. Otherwise both are hidden, so the
    /// two controls never differ in visibility.
    /// </summary>
    private void SetIdentify()
    {
        var null_variable = string.Empty;

        try
        {
            var useFPProfile = ClientSettings.UsesBiometrics;
            var bioID = appObject.Preferences.GetBoolPreference("UseBioMetricIDonDosing");
            if (useFPProfile && bioID)
            {
                toolIdentify.Visible = true;
                mnuBioIdentify.Visible = true;
            }
            else
            {
                toolIdentify.Visible = false;
                mnuBioIdentify.Visible = false;
            }
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, null_variable);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, null_variable, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, null_variable, e1);
        }
    }

    /// <summary>
    /// Reports only whether the oMPM field has been set, for example by GetMPM. The external API is
    /// not contacted.
    /// </summary>
    public bool IsMPMSoftConnected()
    {
        var MethodName = "IsMPMSoftConnected";

        try
        {
            if (oMPM != null)
            {
                return true;
            }

            return false;
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e1);
        }
    }

    /// <summary>
    /// Returns true only when three things hold: preference 290 is on, the workstation setting
    /// converts to true, and both a user ID and a password exist for the current user under
    /// application 2. A setting that Convert.ToBoolean cannot read ends in the wrapped rethrow
    /// below.
    /// </summary>
    public bool IsMPMUser()
    {
        var MethodName = "IsMPMUser";

        try
        {
            var connect_MPM = false;

            if (appObject.Preferences.GetBoolPreference(290) &&
                Convert.ToBoolean(AppSettings.WorkstationUsesMPMSoft))
            {
                // The && short-circuits, so the password is requested only after a non-empty user
                // ID comes back. An empty user ID means one server call and a false result.
                if (Tortara.Framework.Common.CommonMethods.GetApplicationUserID(Server, appObject.UserID, 2).Length > 0 &&
                    Tortara.Framework.Common.CommonMethods.GetApplicationPassword(Server, appObject.UserID, 2).Length > 0)
                {
                    connect_MPM = true;
                }
                else
                {
                    connect_MPM = false;
                }
            }
            else
            {
                connect_MPM = false;
            }

            return connect_MPM;
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e1);
        }
    }

    /// <summary>
    /// Loads the external API at run time from paths held in preferences 313 and 315 and stores the
    /// created object in oMPM. A failure at any step is rethrown wrapped, so a normal return means
    /// the field was set.
    /// </summary>
    private bool GetMPM()
    {
        var MethodName = "GetMPM";

        try
        {
            var isConnected = false;
            var Directory = string.Empty;
            Directory = appObject.Preferences.GetPreference(313);
            var DllPath = appObject.Preferences.GetPreference(315);

            // Changes the working directory for the whole process, and the change stays in effect
            // after return. Relative paths elsewhere then resolve against this directory.
            System.IO.Directory.SetCurrentDirectory(Directory);

            // LoadFrom takes the DLL path from the preference as given; a missing or unreadable
            // file throws here.
            var ass = Assembly.LoadFrom(DllPath);
            // CreateInstance returns null when no type of this name exists in the assembly. The
            // GetType call on the next line then throws a NullReferenceException, which is
            // rethrown wrapped.
            var obj = ass.CreateInstance("MPM.MPMExtAPI");
            var test = obj.GetType();

            // Creates a second instance from the type just found and casts it to IExtAPI. If the
            // type does not implement that interface, an InvalidCastException is thrown.
            oMPM = (IExtAPI)Activator.CreateInstance(test);

            if (oMPM != null)
            {
                isConnected = true;
            }
            else
            {
                isConnected = false;
            }

            return isConnected;
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e1);
        }
    }

    /// <summary>
    /// Editing is allowed whenever the session is active. While inactive, it is allowed only if the
    /// preference permits it, so for example isInactive=true with the preference false returns
    /// false.
    /// </summary>
    public bool CanEditInactive()
    {
        return !isInactive || isInactive && appObject.Preferences.GetBoolPreference(PREF_ALLOW_EDIT_INACTIVE);
    }

    /// <summary>
    /// Only shows a notice. Any failure is shown, never rethrown, because this is an event handler.
    /// </summary>
    private void _activityMon_OnInactive(object sender, EventArgs e)
    {
        var MethodName = "_activityMon_OnInactive";

        try
        {
            MessageBox.Show("System has gone inactive", "Inactive");
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            Error.Show(NE);
        }
        catch (SqlException SQLE)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE));
        }
        catch (Exception e1)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, e1));
        }
    }

    /// <summary>
    /// Builds an email notification from the first row's message_count. It returns null when there
    /// is no row, when the count is zero or less, or when the user lacks access permission 1 on
    /// item 74. For example, a count of 3 produces one message reading "You have 3 new emails."
    /// with CountForDisplay 3.
    /// </summary>
    private BaseTortaraMessageCollection checkEmail()
    {
        var MethodName = "checkEmail";

        try
        {
            // The using block disposes the returned data set on every exit path, including the
            // early returns inside it. A null data set or a missing first table throws and is
            // rethrown wrapped.
            using (var ds = Task.Run(() => EmailServiceWrapper.CheckForMessages(Server, appObject.UserID)).Result)
            {
                if (ds.Tables[0].Rows.Count > 0)
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["message_count"]) > 0)
                    {
                        var mEmailException = ResourceManagment.GetIcon("app_icon");
                        var textMessage = "Attention: you have " + ds.Tables[0].Rows[0]["message_count"] + " new messages.";
                        var Temp = new object[] { appObject.UserID.ToString() };
                        var collection = new BaseTortaraMessageCollection();
                        var msg = new BaseTortaraMessage();
                        msg.MessageDescription = "You have " + ds.Tables[0].Rows[0]["message_count"] + " new emails.";
                        // Menu item 74 supplies the screen to open. The tag joins Assembly,
                        // MenuCaption, ID and Lockable with semicolons in that order.
                        msg.screenToLaunchMenuName = appObject.MenuItemCollection[74L].MenuName;
                        msg.screenToLaunchTag = appObject.MenuItemCollection[74L].Assembly + ";" +
                                                appObject.MenuItemCollection[74L].MenuCaption + ";" +
                                                appObject.MenuItemCollection[74L].ID + ";" +
                                                appObject.MenuItemCollection[74L].Lockable;
                        collection.MessageTypeDesc = "Email";
                        collection.CountForDisplay = Convert.ToInt32(ds.Tables[0].Rows[0]["message_count"]);
                        collection.Add(msg);
                        // The collection is built first and then dropped when access is denied.
                        // The null return is why DoNotificationWork checks msgEmail before adding
                        // it.
                        if (appObject.SecurityAccessCollection
                            .HasAccessPermission(1, 74))
                            return collection;
                        return null;
                    }
                    else
                    {
                        return null;
                    }
            }

            return null;
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e1);
        }
    }

    /// <summary>
    /// Delegates each timer tick to RunNotificationThread. Errors are shown here, since a timer
    /// callback has no caller to hand them to.
    /// </summary>
    private void _notificationTimer_Tick(object sender, EventArgs e)
    {
        var MethodName = "_emailTimer_Tick";

        try
        {
            RunNotificationThread();
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            Error.Show(NE);
        }
        catch (SqlException SQLE)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE));
        }
        catch (Exception e1)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, e1));
        }
    }

    /// <summary>
    /// Gathers notifications from every source, totals the counts to show, picks the messages icon,
    /// and hands both to the form through Invoke. It does nothing once the form is disposed or
    /// disposing.
    /// </summary>
    private void DoNotificationWork()
    {
        var MethodName = "DoNotificationWork";

        try
        {
            if (!IsDisposed && !Disposing)
            {
                var errMsgDisp = new TortaraMessageList();
                var msgEmail = checkEmail();
                var msgSig = checkSignaturesForNotifications();
                var msgAsync = CheckAsyncJobs();
                BaseTortaraMessageCollection msgBilling = null;
                // The billing eligibility check runs only when the clinic preference enables it;
                // otherwise msgBilling stays null and is skipped.
                if (appObject.Preferences.GetBoolPreference("CanClinicPerformIntegratedEligibilityCheck"))
                    msgBilling = CheckBillingEligibility();

                var msgBroadcast = CheckForBroadcastAlerts();

                if (msgEmail != null) errMsgDisp.Add(msgEmail); //it may be null due to security
                if (msgSig != null) errMsgDisp.Add(msgSig);
                // Async jobs arrive as a list of collections, so they are added with AddRange.
                // Each other source contributes a single collection.
                if (msgAsync != null) errMsgDisp.AddRange(msgAsync);
                if (msgBilling != null) errMsgDisp.Add(msgBilling);
                // The check uses the item count, which is one per non-empty priority bucket, not
                // CountForDisplay. A broadcast result whose alerts all fall outside the user's
                // display level has no items, so it is dropped even if CountForDisplay is above
                // zero.
                if (msgBroadcast != null && msgBroadcast.Count > 0) errMsgDisp.Add(msgBroadcast);
                try
                {
                    // checking for notifications from Dr. First
                    var msgDrFirst = checkDrFirstNotifications();
                    // This source has its own try with an empty catch, so any failure there is
                    // ignored and the other notifications are still shown.
                    if (msgDrFirst != null) errMsgDisp.Add(msgDrFirst);
                }
                catch (Exception)
                {
                }

                myUpdatetwMessagesImageDelegate = updatetwMessagesImage;

                var totalMsgTobeDis = 0;
                // Only positive CountForDisplay values are summed. For example, email 3,
                // signatures 0 and broadcast 2 give 5, which selects the "MessageIn" icon; a total
                // of 0 selects "Message".
                foreach (var baseTortaraMessageCollection in errMsgDisp)
                    if (
                        baseTortaraMessageCollection.CountForDisplay > 0
                    )
                        totalMsgTobeDis = totalMsgTobeDis + baseTortaraMessageCollection.CountForDisplay;

                Image img;
                if (totalMsgTobeDis > 0)
                    img = ResourceManagement.GetIcon("MessageIn").ToBitmap();
                else
                    img = ResourceManagement.GetIcon("Message").ToBitmap();

                // Invoke runs the update on the thread that owns the form, so it is safe to reach
                // the controls when this method runs on another thread. The mess control is
                // checked first so a disposed pane is not updated.
                if (!mess.Disposing && !mess.IsDisposed)
                    Invoke(myUpdatetwMessagesImageDelegate, errMsgDisp, img);
            }
        }

        catch (TortaraException NE)
        {
            // Errors are shown only when the inactivity page exists and is hidden. If that page is
            // null or visible, the error is dropped without notice.
            if (_inactivityPage != null && !_inactivityPage.IsVisible())
            {
                NE.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(NE);
            }
        }
        catch (SqlException SQLE)
        {
            if (_inactivityPage != null && !_inactivityPage.IsVisible())
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE));
            }
        }
        catch (ObjectDisposedException)
        {
        }
        catch (Exception e1)
        {
            if (_inactivityPage != null && !_inactivityPage.IsVisible())
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, e1));
            }
        }
    }

    /// <summary>
    /// Fetches unnotified broadcast alerts and sums them by priority into summary messages. It
    /// returns null when the service returns null, and otherwise a collection that may hold no
    /// items.
    /// </summary>
    private BaseTortaraMessageCollection CheckForBroadcastAlerts()
    {
        var MethodName = "CheckForBroadcastAlerts";

        try
        {
            BaseTortaraMessageCollection msgBroadcast = null;

            var IsSystemLevelUser = appObject.IsAdmin || appObject.IsSystemUser;

            var listOfBroadcastAlerts =
                Task.Run(() => BroadcastMessageServiceWrapper.GetUnnotifiedBroadcastAlerts(Server)).Result;

            if (listOfBroadcastAlerts != null)
            {
                msgBroadcast = new BaseTortaraMessageCollection();

                var countLowAlerts = 0;
                var countMediumAlerts = 0;
                var countHighAlerts = 0;
                var countCriticalAlerts = 0;
                var countEmergencyAlerts = 0;

                // CountForDisplay is the full list size, including alerts skipped below for
                // display level or for a priority outside 1 to 5.
                var countForDisplay = listOfBroadcastAlerts.Count;

                msgBroadcast.CountForDisplay = countForDisplay;
                msgBroadcast.MessageTypeDesc = "Solsalio Support Alerts";

                // Level-1 alerts are counted for every user, and level-2 alerts only for admin or
                // system users; any other level is not bucketed. For example, two level-1
                // priority-3 alerts and one level-2 priority-4 alert give a plain user High (2)
                // and no Critical.
                foreach (var broadcastMessage in listOfBroadcastAlerts)
                {
                    if (broadcastMessage.MessageUserDisplayLevelID ==
                        1) //Display level of 1 = Regular user, 2 = SystemLevel user
                        switch (broadcastMessage.MessagePriorityID)
                        {
                            case 1:
                                countLowAlerts++;
                                break;
                            case 2:
                                countMediumAlerts++;
                                break;
                            case 3:
                                countHighAlerts++;
                                break;
                            case 4:
                                countCriticalAlerts++;
                                break;
                            case 5:
                                countEmergencyAlerts++;
                                break;
                        }
                    else if (broadcastMessage.MessageUserDisplayLevelID == 2 && IsSystemLevelUser)
                        switch (broadcastMessage.MessagePriorityID)
                        {
                            case 1:
                                countLowAlerts++;
                                break;
                            case 2:
                                countMediumAlerts++;
                                break;
                            case 3:
                                countHighAlerts++;
                                break;
                            case 4:
                                countCriticalAlerts++;
                                break;
                            case 5:
                                countEmergencyAlerts++;
                                break;
                        }
                }
                // For display, we won't just show the number of remaining alerts with bleeps, we will show them as High/Low/Mid/Critical Alerts (for ex)

                if (countLowAlerts > 0)
                {
                    var lowAlert = new BaseTortaraMessage();
                    lowAlert.MessageActionTypeID = MessageActionType.GENERIC_MESSAGE_NO_ACTION;
                    lowAlert.MessageDescription = string.Format("Low ({0})", countLowAlerts);
                    lowAlert.AsyncJobID = 0;
                    // A fresh GUID is made on each poll, so the same bucket gets a different
                    // MessageID every time.
                    lowAlert.MessageID = Guid.NewGuid();
                    lowAlert.MessageTypeID = 0;
                    lowAlert.screenToLaunchKey = "";
                    lowAlert.screenToLaunchMenuName = "mnuBroadcastAlerts";
                    // Every summary opens menu item 236, with its tag built from Assembly,
                    // MenuCaption, ID and Lockable joined by semicolons.
                    lowAlert.screenToLaunchTag = appObject.MenuItemCollection[236L].Assembly + ";" +
                                                 appObject.MenuItemCollection[236L].MenuCaption + ";" +
                                                 appObject.MenuItemCollection[236L].ID + ";" +
                                                 appObject.MenuItemCollection[236L].Lockable;
                    // The single parameter is the priority number as text, from "1" for Low up to
                    // "5" for Emergency, and it is passed to the launched screen.
                    lowAlert.ScreenToLaunchParameters =
                        new[] { "1" };
                    msgBroadcast.Add(lowAlert);
                }

                if (countMediumAlerts > 0)
                {
                    var mediumAlert = new BaseTortaraMessage();
                    mediumAlert.MessageActionTypeID = MessageActionType.GENERIC_MESSAGE_NO_ACTION;
                    mediumAlert.MessageDescription = string.Format("Medium ({0})", countMediumAlerts);
                    mediumAlert.AsyncJobID = 0;
                    mediumAlert.MessageID = Guid.NewGuid();
                    mediumAlert.MessageTypeID = 0;
                    mediumAlert.screenToLaunchKey = "";
                    mediumAlert.screenToLaunchMenuName = "mnuBroadcastAlerts";
                    mediumAlert.screenToLaunchTag = appObject.MenuItemCollection[236L].Assembly + ";" +
                                                    appObject.MenuItemCollection[236L].MenuCaption + ";" +
                                                    appObject.MenuItemCollection[236L].ID + ";" +
                                                    appObject.MenuItemCollection[236L].Lockable;
                    mediumAlert.ScreenToLaunchParameters =
                        new[] { "2" };
                    msgBroadcast.Add(mediumAlert);
                }

                if (countHighAlerts > 0)
                {
                    var highAlert = new BaseTortaraMessage();
                    highAlert.MessageActionTypeID = MessageActionType.GENERIC_MESSAGE_NO_ACTION;
                    highAlert.MessageDescription = string.Format("High ({0})", countHighAlerts);
                    highAlert.AsyncJobID = 0;
                    highAlert.MessageID = Guid.NewGuid();
                    highAlert.MessageTypeID = 0;
                    highAlert.screenToLaunchKey = "";
                    highAlert.screenToLaunchMenuName = "mnuBroadcastAlerts";
                    highAlert.screenToLaunchTag = appObject.MenuItemCollection[236L].Assembly + ";" +
                                                  appObject.MenuItemCollection[236L].MenuCaption + ";" +
                                                  appObject.MenuItemCollection[236L].ID + ";" +
                                                  appObject.MenuItemCollection[236L].Lockable;
                    highAlert.ScreenToLaunchParameters =
                        new[] { "3" };
                    msgBroadcast.Add(highAlert);
                }

                if (countCriticalAlerts > 0)
                {
                    var criticalAlert = new BaseTortaraMessage();
                    criticalAlert.MessageActionTypeID = MessageActionType.GENERIC_MESSAGE_NO_ACTION;
                    criticalAlert.MessageDescription = string.Format("Critical ({0})", countCriticalAlerts);
                    criticalAlert.AsyncJobID = 0;
                    criticalAlert.MessageID = Guid.NewGuid();
                    criticalAlert.MessageTypeID = 0;
                    criticalAlert.screenToLaunchKey = "";
                    criticalAlert.screenToLaunchMenuName = "mnuBroadcastAlerts";
                    criticalAlert.screenToLaunchTag = appObject.MenuItemCollection[236L].Assembly + ";" +
                                                      appObject.MenuItemCollection[236L].MenuCaption + ";" +
                                                      appObject.MenuItemCollection[236L].ID + ";" +
                                                      appObject.MenuItemCollection[236L].Lockable;
                    criticalAlert.ScreenToLaunchParameters =
                        new[] { "4" };
                    msgBroadcast.Add(criticalAlert);
                }

                if (countEmergencyAlerts > 0)
                {
                    var emergencyAlert = new BaseTortaraMessage();
                    emergencyAlert.MessageActionTypeID = MessageActionType.GENERIC_MESSAGE_NO_ACTION;
                    emergencyAlert.MessageDescription = string.Format("Emergency ({0})", countEmergencyAlerts);
                    emergencyAlert.AsyncJobID = 0;
                    emergencyAlert.MessageID = Guid.NewGuid();
                    emergencyAlert.MessageTypeID = 0;
                    emergencyAlert.screenToLaunchKey = "";
                    emergencyAlert.screenToLaunchMenuName = "mnuBroadcastAlerts";
                    emergencyAlert.screenToLaunchTag = appObject.MenuItemCollection[236L].Assembly + ";" +
                                                       appObject.MenuItemCollection[236L].MenuCaption + ";" +
                                                       appObject.MenuItemCollection[236L].ID + ";" +
                                                       appObject.MenuItemCollection[236L].Lockable;
                    emergencyAlert.ScreenToLaunchParameters =
                        new[] { "5" };
                    msgBroadcast.Add(emergencyAlert);
                }

                // Show a popup BroadcastAlertViewer form if we have Critical (system level users) or Emergency alerts to show
                if ((countCriticalAlerts > 0 && IsSystemLevelUser) || countEmergencyAlerts > 0)
                {
                    // The viewer is created and shown on the form's thread through Invoke, and
                    // ShowDialog blocks until it closes, so this method and its caller wait for
                    // the user. A form shown with ShowDialog is not disposed when closed, so it is
                    // disposed explicitly afterward.
                    Invoke((MethodInvoker)(() =>
                    {
                        var av = new BroadcastAlertViewer(this, null) { StartPosition = FormStartPosition.CenterParent };
                        av.ShowDialog();
                        av.Dispose();
                    }));
                }
            }

            // Returns null when the service returned null; DoNotificationWork also skips a
            // returned collection that has no items.
            return msgBroadcast;
        }
        catch (TortaraException NE)
        {
            NE.CallStack.Push(CLASS_NAME, MethodName);
            throw NE;
        }
        catch (SqlException SQLE)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SQLE);
        }
        catch (Exception e1)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e1);
        }
    }
}
