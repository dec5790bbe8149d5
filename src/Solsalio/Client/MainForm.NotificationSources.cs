/*
 * Builds the notification groups shown in the main form's message area and handles the
 * client/server version check. Each check method queries one source (the billing eligibility API,
 * the async job service, a signatures stored procedure or the DrFirst manager) and packages the
 * result as a BaseTortaraMessageCollection with a heading, a display count and messages that carry
 * a screen-launch or download target. Every server call runs through Task.Run and is blocked on
 * with .Result, so each method is synchronous for its caller. updatetwMessagesImage hands a
 * finished TortaraMessageList to the mess control and swaps the twMessages icon. Every method
 * pushes its own frame onto a TortaraException's call stack, or wraps any other exception in a new
 * TortaraException.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;
using System.Xml.Serialization;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Biometrics;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.Common;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using System.Linq;
using System.Runtime.InteropServices;
using Solsalio.Client.Pump;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.AsyncNotificationJobs;

namespace Solsalio.Client
{
    public partial class MainForm : Tortara.Framework.Forms.SdiForm, IMessageFilter, Tortara.Framework.WebAPI.Authentication.Shared.Interfaces.IReloginProvider
    {
        #region Class Methods

        /// <summary>
        /// Checks the billing eligibility.
        /// </summary>
        /// <returns>BaseTortaraMessageCollection.</returns>
        private BaseTortaraMessageCollection CheckBillingEligibility()
        {
            // Resolves to the method's own name through reflection and is used only when building
            // exception call-stack entries.
            string METHOD_NAME = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // Create filter for sent checks
                var filter = new Tortara.Framework.WebAPI.Billing.Shared.EligibilityCheckFilter();
                // First query: checks that the current user requested and that are still in the
                // Sent status.
                filter.RequestedByUserId = ((App)appObject).UserID;
                filter.EligibilityStatusId = (int)Solsalio.Common.EligibilityCheckStatus.Sent;

                // Call API
                var ecCollection = System.Threading.Tasks.Task.Run(() =>
                        BillingEligibilityWrapper.GetEligibilityChecks(Server, filter)).Result;

                // Create filter for notifications
                var notificationFilter = new Tortara.Framework.WebAPI.Billing.Shared.EligibilityCheckFilter();
                // Second query is independent of the first: it filters only on requester and an
                // unset Notified flag, with no status condition.
                notificationFilter.RequestedByUserId = ((App)appObject).UserID;
                notificationFilter.Notified = false;

                // Call API
                var ecNotifCollection = System.Threading.Tasks.Task.Run(() =>
                        BillingEligibilityWrapper.GetEligibilityChecks(Server, notificationFilter)).Result;

                var bmc = new BaseTortaraMessageCollection();
                bmc.MessageTypeDesc = "Billing Eligibility Checks";
                // The heading count is the plain sum of both result sets; for example, 3 sent and
                // 2 unnotified checks give 5.
                bmc.CountForDisplay = ecCollection.Count + ecNotifCollection.Count;

                // Menu item 236 supplies the launch tag, packed as
                // Assembly;MenuCaption;ID;Lockable; each message also passes the user id and
                // "Sent" or "Received" as arguments for the launched screen.
                var mi = ((App)appObject).MenuItemCollection[236L];

                // Sent
                bmc.Add(new BaseTortaraMessage(MessageActionType.ScreenOnly, string.Format("Sent ({0})", ecCollection.Count), Guid.NewGuid(), "mnuBillingEligibility",
                    string.Format("{0};{1};{2};{3}", mi.Assembly, mi.MenuCaption, mi.ID, mi.Lockable), new string[] { ((App)appObject).UserID.ToString(), "Sent" }));

                // Received
                bmc.Add(new BaseTortaraMessage(MessageActionType.ScreenOnly, string.Format("Received ({0})", ecNotifCollection.Count), Guid.NewGuid(), "mnuBillingEligibility",
                    string.Format("{0};{1};{2};{3}", mi.Assembly, mi.MenuCaption, mi.ID, mi.Lockable), new string[] { ((App)appObject).UserID.ToString(), "Received" }));

                return bmc;
            }
            catch (TortaraException exc)
            {
                // Adds this method's frame to the existing exception's call stack and rethrows it,
                // so callers always receive a TortaraException.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                // Database errors are wrapped with an empty message, keeping the SqlException as
                // the inner exception.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        
        /// <summary>
        /// Returns one message collection per async job type for the current user, or an empty list
        /// when there are no jobs.
        /// </summary>
        private List<BaseTortaraMessageCollection> CheckAsyncJobs()
        {
            // Exception call stacks record this method under this literal rather than under its
            // declared name.
            string METHOD_NAME = "checkChartItemJobs";
            try
            {
                var asyncJobs = new List<BaseTortaraMessageCollection>();
                var jobs = System.Threading.Tasks.Task.Run(() =>
                       AsyncNotificationJobServiceWrapper.GetAsyncJobsForUser(Server, ((App)this.appObject).UserID, false)).Result;

                if (jobs.Count > 0)
                {
                    // Groups jobs by JobTypeID, so each job type becomes its own collection in the
                    // returned list.
                    foreach (IGrouping<Int32, Tortara.Framework.WebAPI.Shared.Notifications.AsyncNotifications.AsyncNotificationJob> g in jobs.GroupBy(g => g.JobTypeID))
                    {
                        var coll = default(BaseTortaraMessageCollection);
                        coll = new BaseTortaraMessageCollection();
                        foreach (var job in g)
                        {
                            // Placeholder only; both branches below replace it with a fully built
                            // message.
                            var msg = new BaseTortaraMessage();
                            // Jobs with status 4 become screen-only entries: the description gets
                            // a leading asterisk, the critical-failure enum name takes the
                            // menu-name slot and the job's error list takes the tag slot.
                            if (job.JobStatusID == 4)
                            {
                                // Reassigned for every job, so the group heading ends up as the
                                // JobDisplayDesc of the group's last job.
                                coll.MessageTypeDesc = job.JobDisplayDesc;
                                // The description is the client display id, a colon and
                                // SubmittedOn as text with "AM" and "PM" removed;
                                // GetClientDisplayId is called twice for each job, once here and
                                // once for AsyncItemDesc.
                                msg = new BaseTortaraMessage(MessageActionType.ScreenOnly, "*" + Solsalio.Common.Common.GetClientDisplayId(Server, job.ClientID) + ": " + job.SubmittedOn.ToString().Replace("AM", "").Replace("PM", ""), System.Guid.NewGuid(), Tortara.Framework.WebAPI.Shared.CommonEnumerators.ChartJobStatuses.enuCriticalFailure.ToString(), job.JobErrorList)
                                {
                                    IsAsyncItemError = true,
                                    AsyncJobID = Convert.ToInt32(job.AsyncNotificationJobID),
                                    AsyncJobTypeID = job.JobTypeID,
                                    AsyncItemDesc = Solsalio.Common.Common.GetClientDisplayId(Server, job.ClientID)
                                };
                            }
                            else
                            {
                                coll.MessageTypeDesc = job.JobDisplayDesc;
                                // Jobs with any other status become Download entries whose target
                                // is Server + "/" + Location; status 2 is flagged as an error but
                                // keeps its download target.
                                msg = new BaseTortaraMessage(MessageActionType.Download, Solsalio.Common.Common.GetClientDisplayId(Server, job.ClientID) + ": " + job.SubmittedOn.ToString().Replace("AM", "").Replace("PM", ""), System.Guid.NewGuid(),
                                Server + "/" + job.Location, Server + "/" + job.Location)
                                {
                                    IsAsyncItemError = (job.JobStatusID == 2 ? true : false),
                                    AsyncJobID = Convert.ToInt32(job.AsyncNotificationJobID),
                                    AsyncJobTypeID = job.JobTypeID,
                                    AsyncItemDesc = Solsalio.Common.Common.GetClientDisplayId(Server, job.ClientID),
                                    AsyncItemDownloadURL = Server + "/" + job.Location
                                };
                            }
                            coll.Add(msg);
                            // Uses the total job count across all types, not the group's size; for
                            // example, 3 jobs of one type and 2 of another give both collections a
                            // count of 5.
                            coll.CountForDisplay = jobs.Count;
                        }
                        asyncJobs.Add(coll);
                    }
                }
                return asyncJobs;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// Builds the Digital Signing group from the counts a stored procedure returns for the
        /// current user.
        /// </summary>
        private BaseTortaraMessageCollection checkSignaturesForNotifications()
        {
            string METHOD_NAME = "checkSignaturesForNotifications";
            try
            {
                ArrayList arrayParameters = new ArrayList();
                // The window starts the number of days in preference 438 before now; for example,
                // a preference of 30 sets @from_date to now minus 30 days.
                arrayParameters.Add(CommonMethods.CreateParamObject("@from_date", SqlDbType.DateTime, 4, ParameterDirection.Input, DateTime.Now.AddDays(((App)appObject).Preferences.GetIntPreference((short)438) * -1)));
                // A null end date is sent as DBNull.Value.
                arrayParameters.Add(CommonMethods.CreateParamObject("@to_date", SqlDbType.DateTime, 4, ParameterDirection.Input, DBNull.Value));
                arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, ((App)appObject).UserID));

                BaseTortaraMessageCollection bmc = new BaseTortaraMessageCollection();
                // The using block disposes the DataSet as soon as the four counts and the messages
                // have been built.
                using (DataSet dsSignatures = System.Threading.Tasks.Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetData("common_signatures_notifications_count_retrieve_p", false, arrayParameters)).Result)
                {
                    // Reads the first row of the first table and unboxes each column straight to
                    // int, so an empty result or a non-int or null column throws and is wrapped by
                    // the generic catch.
                    Int32 overdue = (int)dsSignatures.Tables[0].Rows[0]["overdue"];
                    Int32 today = (int)dsSignatures.Tables[0].Rows[0]["today"];
                    Int32 future = (int)dsSignatures.Tables[0].Rows[0]["future"];
                    // The heading count comes from the procedure's own total column rather than
                    // the sum of the three buckets.
                    Int32 total = (int)dsSignatures.Tables[0].Rows[0]["total"];

                    BaseTortaraMessage msgOverdue = new BaseTortaraMessage();
                    msgOverdue.MessageDescription = "Overdue (" + overdue.ToString() + ")";
                    msgOverdue.MessageID = Guid.NewGuid();
                    msgOverdue.MessageTypeID = 0;
                    msgOverdue.screenToLaunchMenuName = "mnuDigitalSigning";
                    // All three messages launch menu item 212 with the same
                    // Assembly;MenuCaption;ID;Lockable tag used by the other groups.
                    msgOverdue.screenToLaunchTag = ((App)appObject).MenuItemCollection[212L].Assembly + ";" + ((App)appObject).MenuItemCollection[212L].MenuCaption + ";" + ((App)appObject).MenuItemCollection[212L].ID + ";" + ((App)appObject).MenuItemCollection[212L].Lockable.ToString();
                    BaseTortaraMessage msgToday = new BaseTortaraMessage();
                    msgToday.MessageDescription = "Due Today (" + today.ToString() + ")";
                    msgToday.MessageID = Guid.NewGuid();
                    msgToday.MessageTypeID = 0;
                    msgToday.screenToLaunchMenuName = "mnuDigitalSigning";
                    msgToday.screenToLaunchTag = ((App)appObject).MenuItemCollection[212L].Assembly + ";" + ((App)appObject).MenuItemCollection[212L].MenuCaption + ";" + ((App)appObject).MenuItemCollection[212L].ID + ";" + ((App)appObject).MenuItemCollection[212L].Lockable.ToString();
                    BaseTortaraMessage msgFuture = new BaseTortaraMessage();
                    msgFuture.MessageDescription = "Due in Future (" + future.ToString() + ")";
                    msgFuture.MessageID = Guid.NewGuid();
                    msgFuture.MessageTypeID = 0;
                    msgFuture.screenToLaunchMenuName = "mnuDigitalSigning";
                    msgFuture.screenToLaunchTag = ((App)appObject).MenuItemCollection[212L].Assembly + ";" + ((App)appObject).MenuItemCollection[212L].MenuCaption + ";" + ((App)appObject).MenuItemCollection[212L].ID + ";" + ((App)appObject).MenuItemCollection[212L].Lockable.ToString();

                    bmc.MessageTypeDesc = "Digital Signing";
                    bmc.MessageTypeID = 0;
                    bmc.CountForDisplay = total;

                    // Insertion order fixes the display order: overdue, then due today, then
                    // future.
                    bmc.Add(msgOverdue);
                    bmc.Add(msgToday);
                    bmc.Add(msgFuture);
                }
                return bmc;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(MainForm.CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        

        /// <summary>
        /// Shows the given list in the mess control and replaces the twMessages icon.
        /// </summary>
        private void updatetwMessagesImage(TortaraMessageList ml, Image theImage)
        {
            string METHOD_NAME = "updatetwMessagesImage";
            try
            {
                // When mess is disposed or disposing, nothing changes: the list is not shown and
                // theImage is neither assigned nor disposed here.
                if (!mess.IsDisposed && !mess.Disposing)
                {
                    mess.DisplayMessageNotifications(ml);

                    // twMessages owns its current image, so the old one is disposed before being
                    // replaced; callers therefore must not keep using an image they passed in
                    // earlier.
                    if (twMessages.Image != null)
                    {
                        twMessages.Image.Dispose();
                        twMessages.Image = null;
                    }
                    twMessages.Image = theImage;
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(MainForm.CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns null, not an empty collection, when DrFirst is disabled by preference or the
        /// user is not mapped, so callers must check for null.
        /// </summary>
        private BaseTortaraMessageCollection checkDrFirstNotifications()
        {
            string METHOD_NAME = "checkDrFirstNotifications";
            try
            {
                if (((App)appObject).Preferences.GetBoolPreference("DrFirstEnabled")
                    && Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(base.Server, ((App)appObject).UserID, 3, false))// check the user to see if it's mapped
                {
                    // The manager is created on first use and kept in drFirstMgr, so later calls
                    // reuse it with the user, site and machine values captured at that point.
                    if (drFirstMgr == null)
                    {
                        drFirstMgr = new DrFirstMgmt(base.Server, ((App)appObject).UserID, ((App)appObject).SiteName, ((App)appObject).MachineName, ((App)appObject).CodeTables, ((App)appObject).Preferences, null);
                    }

                    // Stored in a form field, so the latest notification list stays available to
                    // the rest of the form after this method returns.
                    drFirstNotificationCollection = drFirstMgr.GetDrFirstNotifications();

                    BaseTortaraMessageCollection bmc = new BaseTortaraMessageCollection();
                    bmc.MessageTypeDesc = "Dr First";
                    Int32 totalCount = 0;

                    // A null notification list yields an empty collection with a count of 0.
                    if (drFirstNotificationCollection != null)
                    {
                        foreach (Solsalio.Integration.DrFirstNotification n in drFirstNotificationCollection)
                        {
                            BaseTortaraMessage msg = new BaseTortaraMessage();
                            // Only three type strings are handled; notifications of any other type
                            // add nothing to the messages or the count.
                            switch (n.Type)
                            {
                                case "rx_need_signing":
                                    msg.MessageDescription = "Rx Needs Signing: (" + n.Number.ToString() + ")";
                                    msg.screenToLaunchMenuName = ((App)appObject).MenuItemCollection[222L].MenuName;
                                    msg.screenToLaunchTag = ((App)appObject).MenuItemCollection[222L].Assembly + ";" + ((App)appObject).MenuItemCollection[222L].MenuCaption + ";" + ((App)appObject).MenuItemCollection[222L].ID + ";" + ((App)appObject).MenuItemCollection[222L].Lockable.ToString();
                                    // The message is added only when the user has main-menu access
                                    // to item 222, but the count below is updated either way.
                                    if (((App)appObject).SecurityAccessCollection.HasAccessPermission((short)SecurityAccess.enuMainMenu, 222))
                                    {
                                        bmc.Add(msg);
                                    }
                                    // totalCount counts notification types with a nonzero number,
                                    // not the sum of the numbers; for example, 5 prescriptions to
                                    // sign and 0 renewals give a count of 1.
                                    if (Convert.ToInt32(n.Number) > 0)
                                    {
                                        totalCount++;
                                    }
                                    break;

                                case "refill":
                                    msg.MessageDescription = "Rx Renewals: (" + n.Number.ToString() + ")";
                                    msg.screenToLaunchMenuName = ((App)appObject).MenuItemCollection[222L].MenuName;
                                    msg.screenToLaunchTag = ((App)appObject).MenuItemCollection[222L].Assembly + ";" + ((App)appObject).MenuItemCollection[222L].MenuCaption + ";" + ((App)appObject).MenuItemCollection[222L].ID + ";" + ((App)appObject).MenuItemCollection[222L].Lockable.ToString();
                                    if (((App)appObject).SecurityAccessCollection.HasAccessPermission((short)SecurityAccess.enuMainMenu, 222))
                                    {
                                        bmc.Add(msg);
                                    }
                                    if (Convert.ToInt32(n.Number) > 0)
                                    {
                                        totalCount++;
                                    }
                                    break;

                                case "rx_pending":
                                    msg.MessageDescription = "Rx Pending: (" + n.Number.ToString() + ")";
                                    // Pending prescriptions launch menu item 223 rather than 222,
                                    // and are gated on access to that item.
                                    msg.screenToLaunchMenuName = ((App)appObject).MenuItemCollection[223L].MenuName;
                                    msg.screenToLaunchTag = ((App)appObject).MenuItemCollection[223L].Assembly + ";" + ((App)appObject).MenuItemCollection[223L].MenuCaption + ";" + ((App)appObject).MenuItemCollection[223L].ID + ";" + ((App)appObject).MenuItemCollection[223L].Lockable.ToString();
                                    if (((App)appObject).SecurityAccessCollection.HasAccessPermission((short)SecurityAccess.enuMainMenu, 223))
                                    {
                                        bmc.Add(msg);
                                    }
                                    if (Convert.ToInt32(n.Number) > 0)
                                    {
                                        totalCount++;
                                    }
                                    break;
                            }
                        }
                    }
                    bmc.CountForDisplay = totalCount;

                    return bmc;
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(MainForm.CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Menu Selection Events

        /// <summary>
        /// Tells the user about a client/server version mismatch, and when the server is newer it
        /// offers to install the server's setup before closing the form.
        /// </summary>
        public void DisplayDifferentVersionMessage(bool bDBVersionGreater, DataSet dsLatestVersion)
        {
            string METHOD_NAME = "DisplayDifferentVersionMessage()";
            try
            {
                // True means the server's version is higher than the running assembly's, and the
                // version shown comes from the "version" column of the first row.
                if (bDBVersionGreater)
                {
                    DialogResult n;
                    n = MessageBox.Show("There is a new version of the Solsalio Application available at this time. You are currently running version " +
                        Assembly.GetExecutingAssembly().GetName().Version.ToString() + " and the server is at version " +
                        dsLatestVersion.Tables[0].Rows[0]["version"].ToString() + ". Do you wish to be upgraded to the latest version of Solsalio at this time? After the upgrade, if you go to Help - What's New, you can review the changes in this new release.",
                        "New Version Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    // The dwManager window is hidden and disposed whatever the user answers.
                    dwManager.Visible = false;
                    dwManager.Dispose();
                    if (n == DialogResult.Yes)
                    {
                        var webclient = new WebClient();
                        // Downloads setup.exe from the server's /update path into the
                        // application's startup folder, replacing any file already there, and then
                        // starts it with that folder passed as INSTALLDIR in escaped quotes.
                        webclient.DownloadFile(base.Server + "/update/setup.exe", Application.StartupPath + "\\setup.exe");
                        Process.Start(Application.StartupPath + "\\setup.exe", " /s /v\"/qb INSTALLDIR=\\\"" + Application.StartupPath + "\"\"");
                    }
                    // The form closes on both Yes and No, and logOnResult is set to a failure so
                    // the login flow does not continue with this session.
                    base.Close();

                    logOnResult = LogInResult.enuFail;
                    return;
                }

                // Reached only when the client is the newer side; the message is informational and
                // the connection carries on.
                MessageBox.Show("You are currently running a version of Solsalio, " + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                    ", which is greater than the version this server is running, " + dsLatestVersion.Tables[0].Rows[0]["version"].ToString() +
                    ". You will be able to connect to the server at this time, but there may be some issues with the mis-matched versions.",
                    "Newer Client Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(MainForm.CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (SqlException SQLexc)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, SQLexc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, MainForm.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns a unique bare file name made of a new GUID plus ".update_tempfile", with no
        /// directory part.
        /// </summary>
        private static string GetTempName()
        {
            return Guid.NewGuid().ToString() + ".update_tempfile";
        }
        #endregion

        #region Security

        public void SetMenuItems(System.Windows.Forms.ToolStripItemCollection Items)
        {
        }

        private void ApplyMenuItemSecurity(ToolStripMenuItem Item)
        {
        }

        #endregion
    }
}
