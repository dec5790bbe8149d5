/*
 * Collects small pieces of the main form: refresh and search option enums, delegates, task
 * factories, a patient-search text handler and status-bar updates for asynchronous work. Each task
 * factory calls a service wrapper with the current patient and the signed-in user's ID and hands
 * back the unawaited task. Registering an OpioAsyncStatus stores it in _opioStatuses, keyed by its
 * single-dose collection's transaction header ID, and then pushes display text to the status panel
 * on the UI thread. The handler and both status methods report failures through Error.Show instead
 * of letting them escape. Two EventArgs types at the end carry check-in and preference-update
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Solsalio.Integration.Opio;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Data.SqlClient;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Authentication.Shared.LogIn;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Users;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared.Opio;
using Tortara.Framework.WebAPI.Shared.Classes;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;
using Tortara.Framework.WebAPI.Shared.Classes.Users;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using Tortara.Framework.WebAPI.Shared.Notifications.AsyncNotifications;

using PureComponents.NicePanel;

using Telerik.WinControls.UI;

using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.StatusBar;

using static Tortara.Framework.WebAPI.Client.ServiceWrappers.EmailServiceWrapper;

namespace Solsalio.Client
{
    /// <description>This is the main form of the application. It is derived from SdiForm and hosts all forms.
    /// </description>
    public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
    {

        public enum RefreshOptions
        {
            enuAllForms = 0,
            enuPatientForms = 1
        }

        /// <summary>
        /// Members start at 1, so default(SearchOptions), which is 0, matches neither named option.
        /// </summary>
        public enum SearchOptions
        {
            enuPatientID = 1,
            enuLastName = 2
        }

        public delegate void UpdatetwMessagesImage(TortaraMessageList ml, Image theImage);

        /// <summary>
        /// Paired with each method's methodName to label frames pushed onto a TortaraException call
        /// stack.
        /// </summary>
        private static string CLASS_NAME = "MainForm";

        private delegate void expirationCheckDelegate(); // define the delegate

        /// <summary>
        /// CurrentPatientID and appObject.UserID are read when this is called, not when the
        /// returned task is awaited, so callers get the patient selected at that moment.
        /// </summary>
        private Task<Uri> GetPDMPLogicoyAddressTask()
        {
            return PDMPChecksServiceWrapper.GetLogicoyPDMPUri(CurrentPatientID, appObject.UserID);
        }

        private Task<bool> CurrentUserHasProviderRoleTask()
        {
            return PDMPChecksServiceWrapper.CurrentUserIsProvider(appObject.UserID);
        }

        private Task<PDMPResponse> GetDrFirstPDMPResponseTask()
        {
            return PDMPChecksServiceWrapper.GetDrFirstPDMPResponse(CurrentPatientID, appObject.UserID);
        }

        private Task<SolsalioUserProfile> GetSolsalioUserProfileTask()
        {
            return UserProfileServiceWrapper.GetSolsalioUserProfile(appObject.UserID);
        }

        private void cboPatientSearch_TextChanged(object sender, EventArgs e)
        {
            string methodName = "cboPatientSearch_TextChanged()";

            try
            {
                // An empty search string never queues a close, nor does text set before the window
                // exists (the form's BeginInvoke needs its handle; no list is dropped down then).
                if (cboPatientSearch.Text.Length > 0 && IsHandleCreated)
                {
                    // BeginInvoke posts the close to the message queue, so it runs after the combo
                    // box finishes handling the current text change instead of inside it.
                    BeginInvoke(new System.Action(() => cboPatientSearch.DroppedDown = false));
                }
            }
            catch (TortaraException nex)
            {
                // TortaraException already carries a call stack, so this method's frame is pushed
                // onto it rather than wrapping it again.
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                // SQL errors are wrapped with this class and method name, the same as any other
                // exception.
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        #region Methods

        /// <description>Updates the status bar so the user knows what the application is working on.</description>

        public void UpdateAsyncStatusBarDisplayValue(Guid messageIdentifier, string displayValue)
        {
            string methodName = "UpdateAsyncStatus";

            try
            {
                // Invoke is synchronous: a worker-thread caller blocks until the panel text is
                // set. Refresh repaints the panel at once instead of waiting for a later paint
                // message.
                Invoke(new System.Action(() =>
                {
                    pnlAsyncStatus.Text = displayValue;
                    pnlAsyncStatus.Refresh();
                }));
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <description>Adds a status to be wacthed in the status bar.</description>

        public void AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue(OpioAsyncStatus status, string initialDisplayValue)
        {
            string methodName = "AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue";

            try
            {
                // A duplicate transaction header ID keeps the status first registered and drops
                // the new one. For example, a second call with the same ID leaves the stored
                // status as it was, but its display text still reaches the status bar below.
                if (!_opioStatuses.ContainsKey(status.SingleDoseCollection.TransactionHeaderId))
                {
                    _opioStatuses.Add(status.SingleDoseCollection.TransactionHeaderId, status);
                }

                // A null or empty initial value leaves the current status text showing.
                if (!string.IsNullOrEmpty(initialDisplayValue))
                {
                    UpdateAsyncStatusBarDisplayValue(status.SingleDoseCollection.TransactionHeaderId, initialDisplayValue);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries a single check-in notification entry to subscribers of a check-in event.
    /// </summary>
    public class OnCheckInNotificationEventArgs : EventArgs
    {
        public CheckInNotificationEntry CheckInNotification { get; set; }
    }

    /// <summary>
    /// Carries the list of preference updates from one notification, so one event can report
    /// several changed preferences.
    /// </summary>
    public class PreferenceUpdatedEventArgs : EventArgs
    {
        public List<PreferenceUpdateNotification> UpdatedPreferences { get; set; }
    }
}
