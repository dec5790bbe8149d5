/*
 * Builds a WinForms screen that lists subscription notifications in a read-only grid and lets the
 * user tick which default subscribers each one should have. Display runs InitForm, which loads the
 * notification list and the subscriber checklist from remote services and then binds both. Moving
 * to a grid row sets _currentNotification and ticks its subscribers. Edit switches _currentMode so
 * SetFormState unlocks the checklist and locks the grid. Save rebuilds the current notification's
 * Subscribers from the ticked items and sends it to the service, while Cancel either closes the
 * screen or restores the stored ticks. Helpers rethrow failures as TortaraException, while the
 * event handlers show them with Error.Show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Solsalio.Client;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.SubscriptionNotifications;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;
using Xceed.Grid;

namespace Solsalio.Client
{
    /// <summary>
    /// Screen for choosing which default subscribers receive each subscription notification. The
    /// grid of notifications is read-only, and the subscriber checklist is edited only while in
    /// edit mode.
    /// </summary>
    public class NotificationSubscriptions : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Constructor

        /// <summary>
        /// Only the controls are built here. No data is loaded until the host calls Display, which
        /// runs InitForm.
        /// </summary>
        public NotificationSubscriptions()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region API

        //--
        public override void Display(params object[] arguments)
        {
            // Entry point the host calls to show the screen. It runs the whole InitForm sequence,
            // and methodName labels this frame when a failure is recorded.
            string methodName = "Display";
            try
            {
                this.InitForm();
            }
            catch (TortaraException ex)
            {
                // An existing TortaraException keeps its message and inner exception. Only this
                // frame's class and method name are pushed onto its call stack before it is
                // rethrown.
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                // Other failures are wrapped with an empty message, the class and method name, and
                // the original as the inner exception, so callers only ever receive
                // TortaraException from here.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        public override void Display(params string[] arguments)
        {
            // Runs the same sequence as the object[] overload, so the host can pass its arguments
            // in either form.
            string methodName = "Display";
            try
            {
                this.InitForm();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        #endregion API

        //--
        private void InitForm()
        {
            // Runs from both Display overloads. SetFormState goes first so the buttons already
            // show view mode and the edit permission before any data arrives.
            string methodName = "InitForm";
            try
            {
                // The order matters. RetrieveData must fill _notifications before BindGrid assigns
                // it as the data source. LoadListAndCombos must fill the checklist before
                // BindSubscribers matches the notification's subscribers against its items.
                this.SetFormState();
                this.RetrieveData();
                this.LoadListAndCombos();
                this.BindGrid();
                this.BindSubscribers();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                // Failures from LoadListAndCombos reach this catch as they were thrown, typically
                // an AggregateException from the blocked task, because that method rethrows
                // without wrapping. They are therefore wrapped under InitForm's name.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void LoadListAndCombos()
        {
            // Fills the subscriber checklist. Each row of the first table in the returned DataSet
            // becomes one entry through FromDataRow.
            try
            {
                List<SubscriptionNotificationSubscriberListEntry> list = new List<SubscriptionNotificationSubscriberListEntry>();
                // The service call runs on a thread-pool task and is waited on with .Result, so
                // the UI thread blocks until the DataSet arrives. Running it through Task.Run
                // keeps the awaited continuation off the WinForms synchronization context, which
                // the blocked UI thread could never service.
                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("subscription_notification_default_subscriber_list_retreive_p", false, false)).Result)
                {
                    // Only Tables[0] is read. An empty table leaves the checklist with no items,
                    // so BindSubscribers has nothing to tick and Save sends an empty subscriber
                    // list.
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        list.Add(SubscriptionNotificationSubscriberListEntry.FromDataRow(row));
                    }
                }

                // The checklist items are SubscriptionNotificationSubscriberListEntry objects.
                // BindSubscribers and btnSave_Click cast the items back to this type, so the data
                // source must keep that element type.
                this.chkLstSubscribers.DataSource = list;
                // The entries show their Description. BindSubscribers reads ID from the cast item
                // rather than through ValueMember when it matches entries against SubscriberID.
                this.chkLstSubscribers.DisplayMember = "Description";
                this.chkLstSubscribers.ValueMember = "ID";
            }
            catch (Exception)
            {
                // The bare throw keeps the original exception and its stack. InitForm adds the
                // wrapping.
                throw;
            }
        }

        //--
        private void BindSubscribers()
        {
            // Ticks the checklist entries that belong to _currentNotification. InitForm, grid row
            // changes and Cancel call it, so it must work for any notification or for none.
            string methodName = "BindSubscribers";
            try
            {
                // All checks are cleared first so that ticks from the previously selected
                // notification never carry over. With no current notification, the list is left
                // fully unchecked.
                this.UncheckSubscribers();
                // The null check covers both an empty grid and a current row whose ID matches no
                // notification.
                if (this._currentNotification != null)
                {
                    // Example: entries with IDs 3, 5 and 8 and subscribers with SubscriberID 5 and
                    // 8 give checkItemTargets of [1, 2], so the second and third items are ticked.
                    List<int> checkItemTargets = new List<int>();
                    foreach (var item in this.chkLstSubscribers.Items)
                    {
                        // A list entry is ticked when its ID equals some subscriber's
                        // SubscriberID. SingleOrDefault throws if the same SubscriberID appears
                        // twice in one notification. That exception is wrapped below as a
                        // TortaraException.
                        if (_currentNotification.Subscribers.Where(i => i.SubscriberID == ((SubscriptionNotificationSubscriberListEntry)item).ID)
                                .SingleOrDefault() != null)
                            checkItemTargets.Add(chkLstSubscribers.Items.IndexOf(item));
                    }

                    // Indices are gathered in the first pass and ticked in a second, so the Items
                    // enumeration finishes before any check state changes.
                    foreach (Int32 target in checkItemTargets)
                    {
                        // SetItemChecked works by position, which is why IndexOf was used to
                        // collect positions rather than the items themselves.
                        this.chkLstSubscribers.SetItemChecked(target, true);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void UncheckSubscribers()
        {
            // Called by BindSubscribers before ticking and by Remove All. It changes only check
            // marks on screen, not the notification's stored Subscribers.
            string methodName = "UncheckSubscribers";
            try
            {
                // Unchecking an item removes it from CheckedIndices, so the loop always takes
                // entry 0 until the collection is empty. Walking the collection by a rising index
                // would skip every other checked item.
                while (this.chkLstSubscribers.CheckedIndices.Count > 0)
                {
                    this.chkLstSubscribers.SetItemChecked(this.chkLstSubscribers.CheckedIndices[0], false);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void BindGrid()
        {
            // Defines the grid's columns in code, then binds the notification list as its data
            // source.
            string methodName = "BindGrid";
            try
            {
                // Every property of the bound notification gets a column, even the hidden ones.
                // GetCurrentNotification reads the "ID" cell, so the ID column must stay even
                // though it is invisible.
                DataBoundColumn colID = new DataBoundColumn("ID");
                colID.Visible = false;
                DataBoundColumn colType = new DataBoundColumn("NotificationType");
                colType.Visible = false;
                DataBoundColumn colPriority = new DataBoundColumn("Priority");
                colPriority.Visible = false;
                DataBoundColumn colTarget = new DataBoundColumn("NotificationTarget");
                colTarget.Visible = false;
                DataBoundColumn colName = new DataBoundColumn("Name");
                colName.Visible = true;
                // VisibleIndex puts Name first and Description second among the shown columns.
                colName.VisibleIndex = 1;
                colName.Width = 200;
                DataBoundColumn colDescription = new DataBoundColumn("Description");
                colDescription.Visible = true;
                colDescription.VisibleIndex = 2;
                // Description takes the grid width left after the 200-pixel Name column plus 20
                // pixels of slack. With the designer width of 768 that gives 548.
                colDescription.Width = this.grdDetails.Width - 220;
                DataBoundColumn colProcedure = new DataBoundColumn("ProcedureName");
                colProcedure.Visible = false;
                DataBoundColumn colSubscribers = new DataBoundColumn("Subscribers");
                colSubscribers.Visible = false;

                this.grdDetails.Columns.Add(colID);
                this.grdDetails.Columns.Add(colType);
                this.grdDetails.Columns.Add(colPriority);
                this.grdDetails.Columns.Add(colTarget);
                this.grdDetails.Columns.Add(colName);
                this.grdDetails.Columns.Add(colDescription);
                this.grdDetails.Columns.Add(colProcedure);
                this.grdDetails.Columns.Add(colSubscribers);

                // The grid binds directly to the _notifications list. The objects edited in
                // btnSave_Click are those same instances, so the grid and later row changes see
                // the saved subscriber lists without a reload.
                this.grdDetails.DataSource = this._notifications;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void RetrieveData()
        {
            // Replaces _notifications with the list from the notification service. BindGrid binds
            // it, and GetCurrentNotification searches it by ID.
            string methodName = "RetrieveData";
            try
            {
                // The call is blocked on from the UI thread, like the DataSet load. A failure
                // surfaces as an AggregateException and is wrapped by the general catch.
                this._notifications = Task.Run(() => SubscriptionNotificationServiceWrapper.GetNotificationList()).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void SetFormState()
        {
            // Sets the buttons and panels from _currentMode. Callers change the mode first and
            // then call this, so the controls always follow the stored mode.
            string methodName = "SetFormState";
            try
            {
                // _currentMode defaults to enuNone (0), so the first call from InitForm sets up
                // view mode.
                switch (this._currentMode)
                {
                    case formMode.enuNone:
                        // The edit permission is consulted only when entering view mode, and the
                        // save permission only when entering edit mode. A user with edit but not
                        // save rights can therefore tick items but never save them.
                        this.btnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID);
                        // In view mode the single button is labelled Close, and btnCancel_Click
                        // takes its closing branch.
                        this.btnCancel.Text = "Close";
                        this.btnSave.Enabled = false;
                        // grpDetails holds the checklist and the Add All and Remove All buttons,
                        // so disabling it blocks all ticking outside edit mode.
                        this.grpDetails.Enabled = false;
                        this.grdDetails.Enabled = true;
                        break;
                    case formMode.enuEdit:
                        // Edit is disabled while editing, so the mode can only be left through
                        // Save or Cancel.
                        this.btnEdit.Enabled = false;
                        this.btnCancel.Text = "Cancel";
                        this.btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, this.SecurityObjectID);
                        this.grpDetails.Enabled = true;
                        // The grid is disabled while editing so the current notification cannot
                        // change under unsaved ticks. Otherwise CurrentRowChanged would rebind the
                        // checklist and discard them.
                        this.grdDetails.Enabled = false;
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        public override void RefreshScreen()
        {
            // Defers entirely to the base refresh. The notification list and the checklist are not
            // reloaded here.
            string methodName = "RefreshScreen";
            try
            {
                base.RefreshScreen();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Only the mode changes. The checklist keeps the ticks BindSubscribers last set, so
            // editing starts from the stored subscribers.
            string methodName = "btnEdit_Click";
            try
            {
                this._currentMode = formMode.enuEdit;
                SetFormState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // One button serves as both Close and Cancel, so the current mode picks the action.
            string methodName = "btnCancel_Click";
            try
            {
                switch (this._currentMode)
                {
                    case formMode.enuNone:
                        // In view mode the button reads "Close" and closes the document by its
                        // Tag. Tag must be set by the host, or ToString throws and the error is
                        // shown instead.
                        this.Close(this.Tag.ToString());
                        break;
                    case formMode.enuEdit:
                        // Cancel leaves edit mode and rebinds the checklist from the stored
                        // notification, so unsaved ticks are discarded.
                        this._currentMode = formMode.enuNone;
                        SetFormState();
                        this.BindSubscribers();
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private void btnSave_Click(object sender, EventArgs e)
        {
            string methodName = "btnSave_Click";
            try
            {
                // update notification subscribers
                if (this._currentNotification != null)
                {
                    // The notification's subscriber list is replaced wholesale by the checked
                    // items. Unticked subscribers are removed from it before the save call.
                    this._currentNotification.Subscribers.Clear();
                    // Example: ticking entries 5 and 8 on notification 12 yields two subscribers,
                    // SubscriberID 5 and SubscriberID 8, both with ID 0, SubscriberTypeID 1 and
                    // SubscriptionNotificationID 12.
                    foreach (SubscriptionNotificationSubscriberListEntry entry in this.chkLstSubscribers.CheckedItems)
                    {
                        // Each rebuilt subscriber has ID 0 and carries the current notification's
                        // ID as its parent key.
                        this._currentNotification.Subscribers.Add(new SubscriptionNotificationSubscriber()
                        {
                            ID = 0,
                            SubscriberID = entry.ID,
                            SubscriberTypeID = 1,
                            SubscriptionNotificationID = this._currentNotification.ID
                        });
                    }
                    
                    // The save blocks the UI thread until the service returns. Its result is not
                    // examined here; failures arrive as exceptions and are shown by the catches
                    // below.
                    int result = Task.Run(() => SubscriptionNotificationServiceWrapper.SaveNotificationSubscribers(this._currentNotification)).Result;
                }
                // View mode is restored even when no notification was selected and nothing was
                // sent.
                this._currentMode = formMode.enuNone;
                // If the save throws, these lines are skipped and the form stays in edit mode. The
                // in-memory Subscribers list already holds the ticked entries.
                SetFormState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            // Reachable only in edit mode, because its container grpDetails is enabled only there.
            // Items that are already ticked stay ticked.
            string methodName = "btnAddAll_Click";
            try
            {
                // This ticks every item in the checklist. The change is only kept if Save is
                // pressed afterwards.
                for (int i = 0; i < this.chkLstSubscribers.Items.Count; i++)
                {
                    this.chkLstSubscribers.SetItemChecked(i, true);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // Like Add All, this clears ticks only on screen. The stored list changes only when
            // btnSave_Click runs.
            string methodName = "btnRemoveAll_Click";
            try
            {
                UncheckSubscribers();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private void grdDetails_CurrentRowChanged(object sender, EventArgs e)
        {
            // Runs from a grid event, so errors are shown rather than rethrown.
            string methodName = "grdDetails_CurrentRowChanged";
            try
            {
                // The current notification is refreshed on every row change, including when the
                // grid first binds its data source.
                this._currentNotification = this.GetCurrentNotification();
                // BindSubscribers clears the checklist first, so moving to a row with no matching
                // notification leaves nothing ticked.
                this.BindSubscribers();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private SubscriptionNotification GetCurrentNotification()
        {
            // Maps the grid's current row back to the object held in _notifications. Edits made
            // through _currentNotification therefore change the same instance the grid is bound
            // to.
            string methodName = "GetCurrentNotification";
            try
            {
                // CurrentRow is null when the grid is empty or nothing is current. Callers then
                // get null and the checklist is cleared.
                if (this.grdDetails.CurrentRow != null)
                {
                    // The current row is cast to an Xceed DataRow, and its ID cell drives the
                    // lookup into _notifications.
                    int cur_ID = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["ID"].Value);
                    // This yields null when no notification has that ID. It throws if two
                    // notifications share one.
                    SubscriptionNotification notification = this._notifications
                        .Where(n => n.ID == cur_ID)
                        .SingleOrDefault();

                    // The returned object is the list element itself, not a copy made here.
                    return notification;
                }

                return null;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        //--
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Routes filter text changes to ApplyFilter. Errors are shown rather than thrown, as
            // in the other handlers.
            string methodName = "txtFilter_TextChanged";
            try
            {
                ApplyFilter();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        //--
        private void ApplyFilter()
        {
        }

        #region Designer Generated Code

        /// <summary>
        /// Class name recorded, together with each method name, whenever a TortaraException is
        /// created or its call stack is pushed.
        /// </summary>
        private const string CLASS_NAME = "NotificationSubscriptions";
        /// <summary>
        /// Shared by SetFormState and the button handlers. Only btnEdit_Click sets enuEdit, and
        /// both Cancel and a completed Save set it back to enuNone.
        /// </summary>
        private formMode _currentMode;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only grid with single selection. Its CurrentRowChanged event is what sets
        /// _currentNotification.
        /// </summary>
        protected Tortara.Framework.Controls.NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NGroupBox grpDetails;
        private Tortara.Framework.Controls.NCheckedListBox chkLstSubscribers;
        protected Tortara.Framework.Controls.NButton btnRemoveAll;
        protected Tortara.Framework.Controls.NButton btnAddAll;
        /// <summary>
        /// Filled by RetrieveData and bound as the grid's data source. Saved subscriber changes are
        /// made to its elements in place.
        /// </summary>
        private List<SubscriptionNotification> _notifications;
        /// <summary>
        /// Set on every grid row change, and null when no row is current or no notification
        /// matches. BindSubscribers reads it, and btnSave_Click edits and sends it.
        /// </summary>
        private SubscriptionNotification _currentNotification;

        /// <summary>
        /// View mode (enuNone) and edit mode (enuEdit) drive which buttons and panels SetFormState
        /// enables.
        /// </summary>
        private enum formMode : int
        {
            enuNone = 0,
            enuEdit = 1,
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.btnRemoveAll = new Tortara.Framework.Controls.NButton();
            this.btnAddAll = new Tortara.Framework.Controls.NButton();
            this.chkLstSubscribers = new Tortara.Framework.Controls.NCheckedListBox();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdDetails);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRow2;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(8, 8);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            // 
            // 
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 152);
            this.grdDetails.TabIndex = 6;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdDetails.CurrentRowChanged += grdDetails_CurrentRowChanged;
            // 
            // 
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 160);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            this.pnlNewEditDelete.TabIndex = 7;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(14, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Default;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Default;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 195);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 261);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.SolidColor;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangular;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalLinearBlend;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 8;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.btnRemoveAll);
            this.grpDetails.Controls.Add(this.btnAddAll);
            this.grpDetails.Controls.Add(this.chkLstSubscribers);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(14, 6);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(739, 249);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            this.grpDetails.WidthFactor = 1D;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.AssociatedLabel = null;
            this.btnRemoveAll.AssociatedMenuName = null;
            this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveAll.Location = new System.Drawing.Point(90, 19);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Required = false;
            this.btnRemoveAll.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveAll.TabIndex = 2;
            this.btnRemoveAll.Text = "&Remove All";
            this.btnRemoveAll.UseVisualStyleBackColor = false;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.AssociatedLabel = null;
            this.btnAddAll.AssociatedMenuName = null;
            this.btnAddAll.BackColor = System.Drawing.Color.Transparent;
            this.btnAddAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddAll.Location = new System.Drawing.Point(9, 19);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Required = false;
            this.btnAddAll.Size = new System.Drawing.Size(75, 23);
            this.btnAddAll.TabIndex = 1;
            this.btnAddAll.Text = "&Add All";
            this.btnAddAll.UseVisualStyleBackColor = false;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // chkLstSubscribers
            // 
            this.chkLstSubscribers.AssociatedLabel = null;
            this.chkLstSubscribers.CheckOnClick = true;
            this.chkLstSubscribers.Delimiter = ",";
            this.chkLstSubscribers.FormattingEnabled = true;
            this.chkLstSubscribers.IsDirty = false;
            this.chkLstSubscribers.Location = new System.Drawing.Point(9, 55);
            this.chkLstSubscribers.Name = "chkLstSubscribers";
            this.chkLstSubscribers.Required = false;
            this.chkLstSubscribers.SelectedIndicesList = "";
            this.chkLstSubscribers.Size = new System.Drawing.Size(724, 184);
            this.chkLstSubscribers.TabIndex = 3;
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 456);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 34);
            this.pnlEnterCancel.TabIndex = 9;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 9);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(613, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NotificationSubscriptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NotificationSubscriptions";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
        #endregion Designer Generated Code
    }
}
