/*
 * Shows a parent service's linked charges in three groups and records which ones the user ticks by
 * setting IsSelected on the BillableServiceDef objects the caller passed in. Display(object[])
 * stores the host form, the definition list and a patient id. FilterLists then splits the
 * definitions into three lists, and InitForm binds them, applies the override right, fills the
 * parent label and hooks the host's Closing event. The lists hold references to the caller's
 * objects, so SaveSelections writes its result straight into the caller's list. It is reached from
 * Save/Close or from a Yes on the close prompt. The _btnSaveClosePressed flag is the shared state
 * that keeps the close prompt from running again once Save/Close has saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Keyboard;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Billing.Shared;

namespace Solsalio.Client
{
    /// <summary>
    /// Dialog that splits a parent service's linked charges into optional, locked
    /// (permission-gated) and automatic groups, and writes the user's ticks back onto the passed-in
    /// definitions' IsSelected flags.
    /// </summary>
    public class BillableLinkedServiceSelections : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Constant/Local Variable Declarations

        /// <summary>
        /// Pushed onto each TortaraException's call stack, or passed when wrapping other
        /// exceptions, together with each method's CONST_METHOD_NAME.
        /// </summary>
        private const string CLASS_NAME = "BillableLinkedServiceSelections";
        private MainForm MainSDIForm;
        /// <summary>
        /// Select-all state is tracked here rather than read from the checkbox, so the toggle flips
        /// between checking and unchecking every item on each CheckedChanged.
        /// </summary>
        private bool availableAllSelected = false;
        private bool lockedAllSelected = false;
        private System.Drawing.Icon Icon;
        private int _patientID;
        private MainForm _mSDIForm;
        /// <summary>
        /// Holds argument [1] of Display(object[]) as a plain object; the same reference is then
        /// cast to the definition list.
        /// </summary>
        private object _linkedBSObject;
        private int _parentBsHdrType;
        /// <summary>
        /// This is the caller's own list, not a copy. SaveSelections sets IsSelected on its
        /// elements, and that is how the dialog's result reaches the caller. InitForm also needs it
        /// to hold at least one entry.
        /// </summary>
        private List<BillableServiceDef> _billableServiceDefs;
        /// <summary>
        /// FilterLists builds each of these three as a new list, but their elements are the same
        /// objects held in _billableServiceDefs.
        /// </summary>
        private List<BillableServiceDef> _automaticLinkedServices;
        private List<BillableServiceDef> _userSelectableLinkedServices;
        private List<BillableServiceDef> _lockedLinkedServices;
        /// <summary>
        /// Set only after a Save/Close click completes its save, so the close prompt is skipped for
        /// that close.
        /// </summary>
        private bool _btnSaveClosePressed = false;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent builds the controls and attaches the Save/Close and both select-all
        /// handlers. It leaves pnlMain hidden until Display runs.
        /// </summary>
        public BillableLinkedServiceSelections()
        {
            InitializeComponent();
            Icon = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("app_icon");
        }

        #endregion
        #region Display Methods

        /// <summary>
        /// Calls InitForm without reading any arguments, so the definition lists must already be
        /// set.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string CONST_METHOD_NAME = "Display()";
            // The methods in this class share this catch shape. A TortaraException gets the
            // method's frame pushed and is rethrown, while SQL and other exceptions are wrapped in
            // a new TortaraException that names the class and method; the event handlers show
            // these errors instead of throwing them.
            try
            {
                InitForm();
                this.Show();
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
            finally
            {
                // pnlMain starts hidden in the designer; it is made visible here even when
                // initialisation throws.
                this.pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Arguments are positional: [0] MainForm, [1] a List&lt;BillableServiceDef&gt;, [2] the
        /// patient id as int. A wrong type or a short array throws and is wrapped in a
        /// TortaraException.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            const string CONST_METHOD_NAME = "Display()";
            try
            {
                // The casts run in order, so a wrong type in any position stops here before
                // FilterLists runs. Fields assigned before the failing cast keep their new values.
                this._mSDIForm = (MainForm)arguments[0];
                this._linkedBSObject = (object)arguments[1];
                this._patientID = (int)arguments[2];
                this._billableServiceDefs = (List<BillableServiceDef>)_linkedBSObject;
                // FilterLists must run before InitForm, because BindLists reads the three filtered
                // lists.
                FilterLists();
                // Unlike the string overload, this overload does not call Show.
                InitForm();
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }

        #endregion

        #region Internal Methods
        private void InitForm()
        { string CONST_METHOD_NAME = "InitForm";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                BindLists();
                // SetSecurity reads _mSDIForm, so a host form must already be stored. If none is
                // stored, the resulting NullReferenceException is wrapped in a TortaraException by
                // the catch below.
                SetSecurity();
                // First() throws on an empty list, so at least one definition is required. The
                // label uses the first entry's parent description, so every entry is expected to
                // share the same parent.
                lblParentServiceInfo.Text = _billableServiceDefs.First().ParentServiceFullDesc.ToString();
                // Hooks the host window's Closing so that closing with the window's X also goes
                // through the save prompt.
                this.ParentForm.Closing += new CancelEventHandler(CancelXOut_Event);
                btnSaveClose.Focus();
                // The finally block resets the cursor as well, so the cursor is restored even when
                // a step above throws.
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
            finally
            { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// The three groups never overlap. Anything with IsUserSelectable false is automatic
        /// whatever its lock flag. Example: {selectable, unlocked}, {selectable, locked}, {not
        /// selectable, locked} give one item in each group.
        /// </summary>
        private void FilterLists()
        { const string CONST_METHOD_NAME = "FilterLists";
            try
            {
                // Where keeps the same object references as _billableServiceDefs, so items shown
                // in the lists are the very objects SaveSelections later updates.
                this._userSelectableLinkedServices = _billableServiceDefs.Where(ls => ls.IsUserSelectable == true && ls.UserSelectionLocked == false).ToList();
                this._lockedLinkedServices = _billableServiceDefs.Where(ls => ls.IsUserSelectable == true && ls.UserSelectionLocked == true).ToList();
                this._automaticLinkedServices = _billableServiceDefs.Where(ls => ls.IsUserSelectable == false).ToList();
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
        }

        /// <summary>
        /// Items are added as objects. DisplayMember makes each list show BillableServiceName, and
        /// the incoming IsSelected sets the starting tick.
        /// </summary>
        private void BindLists()
        {
            const string CONST_METHOD_NAME = "BindLists";
            try
            {
                // These calls clear property data bindings only. Items added by an earlier call
                // are kept, so BindLists adds to whatever each list already holds.
                this.chklstAvailable.DataBindings.Clear();
                this.chklstLocked.DataBindings.Clear();
                this.lbAutomatic.DataBindings.Clear();

                //BILLABLE LINKED SERVICES AVAILABLE FOR SELECTION
                if (this._userSelectableLinkedServices != null)
                {
                    this.chklstAvailable.DisplayMember = "BillableServiceName";
                    this.chklstAvailable.ValueMember = "BillableServiceNaturalId";

                    // The two-argument Items.Add stores the check state, so CheckedItems matches
                    // IsSelected before the user touches anything. An item the caller passed with
                    // IsSelected true starts ticked.
                    foreach (BillableServiceDef item in _userSelectableLinkedServices)
                    { this.chklstAvailable.Items.Add(item, item.IsSelected); }

                    foreach (var item in this.chklstAvailable.CheckedItems)
                    {
                        int id = ((BillableServiceDef)item).BillableServiceNaturalId;
                        string text = ((BillableServiceDef)item).BillableServiceName.ToString();
                    }
                }

                //LOCKED LINKED SERVICES REQUIRING SECURITY ACCESS TO SELECT
                if (this._lockedLinkedServices != null)
                {
                    this.chklstLocked.DisplayMember = "BillableServiceName";
                    this.chklstLocked.ValueMember = "BillableServiceNaturalId";

                    foreach (BillableServiceDef item in _lockedLinkedServices)
                    { this.chklstLocked.Items.Add(item, item.IsSelected); }

                    foreach (var item in this.chklstLocked.CheckedItems)
                    {
                        int id = ((BillableServiceDef)item).BillableServiceNaturalId;
                        string text = ((BillableServiceDef)item).BillableServiceName.ToString();
                    }
                }

                //AUTOMATIC LINKED SERVICES
                if (this._automaticLinkedServices != null)
                {
                    this.lbAutomatic.DisplayMember = "BillableServiceName";
                    this.lbAutomatic.ValueMember = "BillableServiceNaturalId";

                    // Added without a check state; lbAutomatic has SelectionMode None, so this
                    // list is display-only.
                    foreach (BillableServiceDef item in _automaticLinkedServices)
                    { this.lbAutomatic.Items.Add(item); }

                    foreach (var item in this.lbAutomatic.Items)
                    {
                        int id = ((BillableServiceDef)item).BillableServiceNaturalId;
                        string text = ((BillableServiceDef)item).BillableServiceName.ToString();
                    }
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
        }

        /// <summary>
        /// Without the OVERRIDE_BILLABLE dispensing right, the locked group cannot be changed.
        /// Items that arrived already ticked stay ticked, and SaveSelections still reads them.
        /// </summary>
        private void SetSecurity()
        {
            const string CONST_METHOD_NAME = "SetSecurity()";

            try
            {
                // The check uses the MEDICATION_DISPENSING module with OVERRIDE_BILLABLE converted
                // to its int value. Both branches set all three controls, so the result depends
                // only on the current rights, not on designer defaults.
                if (!((Tortara.Framework.Common.Forms.App)_mSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.MEDICATION_DISPENSING, (int)ClientRightsMedDispensingAccess.OVERRIDE_BILLABLE))
                {
                    lblSelectAllLocked.Enabled = false;
                    chkLockedSelectAll.Enabled = false;
                    chklstLocked.Enabled = false;
                }
                else
                {
                    lblSelectAllLocked.Enabled = true;
                    chkLockedSelectAll.Enabled = true;
                    chklstLocked.Enabled = true;
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Order matters. If SaveSelections throws, the handler stops before the flag is set, the
        /// error is shown, and the close prompt will still appear later.
        /// </summary>
        private void btnSaveClose_Click(object sender, EventArgs e)
        {
            const string CONST_METHOD_NAME = "btnSaveClose_Click";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // SaveSelections throws instead of showing its errors, so a failure lands in the
                // catches below. The lines after it do not run, the handlers stay attached, and
                // the user can change the ticks and press Save/Close again.
                SaveSelections();
                this.Cursor = Cursors.Default;
                // Detaches the button and select-all handlers so the lists cannot be toggled again
                // after saving.
                UnregisterEvents();
                // This must be set before DialogResult below. If the host is shown modally, that
                // assignment closes it, and the Closing handler must then find this flag true so
                // that it neither prompts nor saves a second time.
                _btnSaveClosePressed = true;

                // Cancel is set even after a successful save; callers cannot use the result to
                // tell a save from a dismiss.
                ParentForm.DialogResult = DialogResult.Cancel;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); Error.Show(ne); }
            catch (SqlException sqlex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex)); }
            catch (Exception ex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex)); }
        }

        /// <summary>
        /// Runs from the host window's Closing event. It does nothing once Save/Close has saved.
        /// </summary>
        public void CancelXClosePrompt()
        {
            const string CONST_METHOD_NAME = "CancelClosePrompt";
            try
            {
                string msg = "Closing this window will automatically save the currently selected Linked Service(s) and charge the patient accordingly.  Do you wish to continue and save the current selection(s)?";

                // The flag is false on any close that does not follow a completed Save/Close,
                // including a close after a failed save.
                if (!_btnSaveClosePressed)
                {
                    // Yes saves the current ticks exactly as Save/Close does.
                    if (MessageBox.Show(msg, "Save Selection(s)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        SaveSelections();
                        this.Cursor = Cursors.Default;
                        UnregisterEvents();

                        // Sets the same Cancel result as Save/Close, so the host sees no
                        // difference between the two save paths.
                        ParentForm.DialogResult = DialogResult.Cancel;
                    }
                    else
                    { ParentForm.DialogResult = DialogResult.None; SdiParent.DialogResult = DialogResult.None; }
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
        }

        /// <summary>
        /// Every definition is first cleared and then only the ticked ones are set. Automatic
        /// entries therefore always end with IsSelected false, and unticking an item really clears
        /// it.
        /// </summary>
        private void SaveSelections()
        {
            const string CONST_METHOD_NAME = "SaveSelections";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // For example, take definitions with ids 5, 7 and 9, where 7 is ticked in the
                // available list and 9 in the locked list. They end as 5 false, 7 true and 9 true,
                // whatever each held before.
                foreach(BillableServiceDef bsDef in _billableServiceDefs)
                { bsDef.IsSelected = false; }

                // Each checked item is itself a BillableServiceDef from the list. It is matched
                // back by BillableServiceNaturalId rather than being updated directly.
                foreach (var item in this.chklstAvailable.CheckedItems)
                {
                    // Single() throws when no definition, or more than one, has the same
                    // BillableServiceNaturalId, so ids must be unique in the list. For example,
                    // two entries with id 12 make the save fail and nothing after that point is
                    // marked.
                    var filteredItem = _billableServiceDefs.Where(bs => ((BillableServiceDef)item).BillableServiceNaturalId == bs.BillableServiceNaturalId).Single();
                    filteredItem.IsSelected = true;
                }

                // Locked ticks are saved whether or not the list was enabled for this user.
                foreach (var item in this.chklstLocked.CheckedItems)
                {
                    // Uses the same lookup as the available list, with the same rule that each
                    // BillableServiceNaturalId is unique.
                    var filteredItem = _billableServiceDefs.Where(bs => ((BillableServiceDef)item).BillableServiceNaturalId == bs.BillableServiceNaturalId).Single();
                    filteredItem.IsSelected = true;
                }

                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
        }

        /// <summary>
        /// Checking every item through SetItemChecked updates CheckedItems, which is what
        /// SaveSelections reads. The label text swaps so it shows the next action.
        /// </summary>
        private void chkAvailableSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            const string CONST_METHOD_NAME = "chkAvailableSelectAll_CheckedChanged";
            try
            {
                // Example with three items: the first change ticks indices 0 to 2 and shows
                // Deselect All. The next change unticks all three even if the user unticked one by
                // hand in between, because only availableAllSelected decides the direction.
                if (!availableAllSelected)
                {
                    // With no items the loop does nothing, but the label and the flag still flip.
                    for (int i = 0; i < this.chklstAvailable.Items.Count; i++)
                    { this.chklstAvailable.SetItemChecked(i, true); }
                    this.lblSelectAllAvailable.Text = "Deselect All";
                    availableAllSelected = true;
                }
                else
                {
                    for (int i = 0; i < this.chklstAvailable.Items.Count; i++)
                    { this.chklstAvailable.SetItemChecked(i, false); }
                    this.lblSelectAllAvailable.Text = "Select All";
                    availableAllSelected = false;
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); Error.Show(ne); }
            catch (SqlException sqlex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex)); }
            catch (Exception ex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex)); }
        }

        /// <summary>
        /// Mirrors the available-list toggle for the locked list. The control is disabled without
        /// the override right, so this only runs for permitted users.
        /// </summary>
        private void chkLockedSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            const string CONST_METHOD_NAME = "chkLockedSelectAll_CheckedChanged";
            try
            {
                // Follows the same direction rule as the available toggle: lockedAllSelected, not
                // the current ticks, decides whether this change checks or clears every locked
                // item.
                if (!lockedAllSelected)
                {
                    for (int i = 0; i < this.chklstLocked.Items.Count; i++)
                    { this.chklstLocked.SetItemChecked(i, true); }
                    this.lblSelectAllLocked.Text = "Deselect All";
                    lockedAllSelected = true;
                }
                else
                {
                    for (int i = 0; i < this.chklstLocked.Items.Count; i++)
                    { this.chklstLocked.SetItemChecked(i, false); }
                    this.lblSelectAllLocked.Text = "Select All";
                    lockedAllSelected = false;
                }
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); Error.Show(ne); }
            catch (SqlException sqlex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex)); }
            catch (Exception ex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex)); }
        }

        /// <summary>
        /// Errors here are shown rather than thrown, because an exception escaping a Closing
        /// handler would leave the window-close path unhandled.
        /// </summary>
        private void CancelXOut_Event(object sender, EventArgs e)
        {
            const string CONST_METHOD_NAME = "CancelXOut_Event";
            try
            {
                // The CancelEventArgs arrives typed as EventArgs, which a CancelEventHandler
                // accepts through parameter variance. This handler never reads or sets its Cancel
                // flag.
                CancelXClosePrompt();
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); Error.Show(ne); }
            catch (SqlException sqlex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex)); }
            catch (Exception ex)
            { Error.Show(new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex)); }
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// UnregisterEvents()
        /// </summary>
        /// <remarks> Unregister events </remarks>
        private void UnregisterEvents()
        {
            // The handlers removed here were attached in InitializeComponent; removing one that is
            // already detached has no effect.
            const string CONST_METHOD_NAME = "UnregisterEvents()";
            try
            {
                // Removal uses a new delegate, but delegate removal matches on target and method,
                // so it detaches the handler that InitializeComponent attached.
                this.btnSaveClose.Click -= new EventHandler(btnSaveClose_Click);
                // After this, the select-all checkboxes can still be toggled, but they no longer
                // change any ticks.
                this.chkLockedSelectAll.CheckedChanged -= new EventHandler(chkLockedSelectAll_CheckedChanged);
                this.chkAvailableSelectAll.CheckedChanged -= new EventHandler(chkAvailableSelectAll_CheckedChanged);
            }
            catch (TortaraException ne)
            { ne.CallStack.Push(CLASS_NAME, CONST_METHOD_NAME); throw ne; }
            catch (SqlException sqlex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, sqlex); }
            catch (Exception ex)
            { throw new TortaraException("", CLASS_NAME, CONST_METHOD_NAME, ex); }
        }

        /// <summary>
        /// Resource cleanup
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, following
            // the standard disposing pattern. base.Dispose then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.nNicePanel1 = new Tortara.Framework.Controls.NNicePanel();
            this.grpParentServiceInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblParentServiceInfo = new Tortara.Framework.Controls.NLabel();
            this.btnSaveClose = new Tortara.Framework.Controls.NButton();
            this.grpLocked = new Tortara.Framework.Controls.NGroupBox();
            this.lblSelectAllLocked = new Tortara.Framework.Controls.NLabel();
            this.chkLockedSelectAll = new Tortara.Framework.Controls.NCheckBox();
            this.chklstLocked = new Tortara.Framework.Controls.NCheckedListBox();
            this.grpUnlocked = new Tortara.Framework.Controls.NGroupBox();
            this.lblSelectAllAvailable = new Tortara.Framework.Controls.NLabel();
            this.chkAvailableSelectAll = new Tortara.Framework.Controls.NCheckBox();
            this.chklstAvailable = new Tortara.Framework.Controls.NCheckedListBox();
            this.grpAutomatic = new Tortara.Framework.Controls.NGroupBox();
            this.lbAutomatic = new Tortara.Framework.Controls.NListBox();
            this.pnlMain.SuspendLayout();
            this.nNicePanel1.SuspendLayout();
            this.grpParentServiceInfo.SuspendLayout();
            this.grpLocked.SuspendLayout();
            this.grpUnlocked.SuspendLayout();
            this.grpAutomatic.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftSizable.CanGrowHorizontally = false;
            this.pnlLeftSizable.CanGrowVertically = false;
            this.pnlLeftSizable.CausesValidation = false;
            this.pnlLeftSizable.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlLeftSizable.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftSizable.Size = new System.Drawing.Size(0, 10);
            this.pnlLeftSizable.Visible = false;
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlRightSizable.Location = new System.Drawing.Point(572, 562);
            this.pnlRightSizable.Size = new System.Drawing.Size(10, 10);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMain.Controls.Add(this.nNicePanel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlMain.FixedHeight = 541D;
            this.pnlMain.FixedWidth = 350D;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(450, 579);
            this.pnlMain.Visible = false;
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(442, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 568);
            this.pnlBottomSizable.Size = new System.Drawing.Size(442, 1);
            // 
            // nNicePanel1
            // 
            this.nNicePanel1.AssociatedLabel = null;
            this.nNicePanel1.BackColor = System.Drawing.Color.Transparent;
            this.nNicePanel1.CanGrowHorizontally = false;
            this.nNicePanel1.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.None;
            containerImage1.Transparency = 50;
            this.nNicePanel1.ContainerImage = containerImage1;
            this.nNicePanel1.Controls.Add(this.grpParentServiceInfo);
            this.nNicePanel1.Controls.Add(this.btnSaveClose);
            this.nNicePanel1.Controls.Add(this.grpLocked);
            this.nNicePanel1.Controls.Add(this.grpUnlocked);
            this.nNicePanel1.Controls.Add(this.grpAutomatic);
            this.nNicePanel1.FixedHeight = 0D;
            this.nNicePanel1.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.nNicePanel1.FooterImage = headerImage1;
            this.nNicePanel1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel1.FooterVisible = false;
            this.nNicePanel1.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Folder;
            headerImage2.Image = null;
            this.nNicePanel1.HeaderImage = headerImage2;
            this.nNicePanel1.HeaderText = "NPanelBase";
            this.nNicePanel1.HeaderVisible = false;
            this.nNicePanel1.HeightFactor = 1D;
            this.nNicePanel1.IsExpanded = true;
            this.nNicePanel1.Location = new System.Drawing.Point(-3, -1);
            this.nNicePanel1.Name = "nNicePanel1";
            this.nNicePanel1.OriginalFooterVisible = false;
            this.nNicePanel1.OriginalHeight = 0;
            this.nNicePanel1.Required = false;
            this.nNicePanel1.Size = new System.Drawing.Size(444, 569);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.LowerAndRaised;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.RoundedCorners;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Split;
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
            this.nNicePanel1.Style = panelStyle1;
            this.nNicePanel1.TabIndex = 18;
            this.nNicePanel1.WidthFactor = 1D;
            // 
            // grpParentServiceInfo
            // 
            this.grpParentServiceInfo.AssociatedLabel = null;
            this.grpParentServiceInfo.CanGrowHorizontally = false;
            this.grpParentServiceInfo.CanGrowVertically = false;
            this.grpParentServiceInfo.Controls.Add(this.lblParentServiceInfo);
            this.grpParentServiceInfo.FixedHeight = 0D;
            this.grpParentServiceInfo.FixedWidth = 0D;
            this.grpParentServiceInfo.HeightFactor = 1D;
            this.grpParentServiceInfo.Location = new System.Drawing.Point(12, 5);
            this.grpParentServiceInfo.Name = "grpParentServiceInfo";
            this.grpParentServiceInfo.Required = false;
            this.grpParentServiceInfo.Size = new System.Drawing.Size(423, 46);
            this.grpParentServiceInfo.TabIndex = 1;
            this.grpParentServiceInfo.TabStop = false;
            this.grpParentServiceInfo.Text = "Parent Billable Service Information:";
            this.grpParentServiceInfo.WidthFactor = 1D;
            // 
            // lblParentServiceInfo
            // 
            this.lblParentServiceInfo.AssociatedLabel = null;
            this.lblParentServiceInfo.AutoSize = true;
            this.lblParentServiceInfo.IsDataLabel = false;
            this.lblParentServiceInfo.Location = new System.Drawing.Point(7, 20);
            this.lblParentServiceInfo.Name = "lblParentServiceInfo";
            this.lblParentServiceInfo.Required = false;
            this.lblParentServiceInfo.Size = new System.Drawing.Size(0, 13);
            this.lblParentServiceInfo.TabIndex = 0;
            // 
            // btnSaveClose
            // 
            this.btnSaveClose.AssociatedLabel = null;
            this.btnSaveClose.AssociatedMenuName = null;
            this.btnSaveClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSaveClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveClose.Location = new System.Drawing.Point(360, 532);
            this.btnSaveClose.Name = "btnSaveClose";
            this.btnSaveClose.Required = false;
            this.btnSaveClose.Size = new System.Drawing.Size(75, 23);
            this.btnSaveClose.TabIndex = 0;
            this.btnSaveClose.Text = "&Save\\Close";
            this.btnSaveClose.UseVisualStyleBackColor = true;
            this.btnSaveClose.Click += new System.EventHandler(this.btnSaveClose_Click);
            // 
            // grpLocked
            // 
            this.grpLocked.AssociatedLabel = null;
            this.grpLocked.CanGrowHorizontally = false;
            this.grpLocked.CanGrowVertically = false;
            this.grpLocked.Controls.Add(this.lblSelectAllLocked);
            this.grpLocked.Controls.Add(this.chkLockedSelectAll);
            this.grpLocked.Controls.Add(this.chklstLocked);
            this.grpLocked.FixedHeight = 0D;
            this.grpLocked.FixedWidth = 0D;
            this.grpLocked.HeightFactor = 1D;
            this.grpLocked.Location = new System.Drawing.Point(12, 254);
            this.grpLocked.Name = "grpLocked";
            this.grpLocked.Required = false;
            this.grpLocked.Size = new System.Drawing.Size(423, 143);
            this.grpLocked.TabIndex = 0;
            this.grpLocked.TabStop = false;
            this.grpLocked.Text = "Locked Service(s) Requiring Security Access To Select:";
            this.grpLocked.WidthFactor = 1D;
            // 
            // lblSelectAllLocked
            // 
            this.lblSelectAllLocked.AssociatedLabel = null;
            this.lblSelectAllLocked.AutoSize = true;
            this.lblSelectAllLocked.IsDataLabel = false;
            this.lblSelectAllLocked.Location = new System.Drawing.Point(27, 20);
            this.lblSelectAllLocked.Name = "lblSelectAllLocked";
            this.lblSelectAllLocked.Required = false;
            this.lblSelectAllLocked.Size = new System.Drawing.Size(51, 13);
            this.lblSelectAllLocked.TabIndex = 0;
            this.lblSelectAllLocked.Text = "Select All";
            // 
            // chkLockedSelectAll
            // 
            this.chkLockedSelectAll.AssociatedLabel = null;
            this.chkLockedSelectAll.AutoSize = true;
            this.chkLockedSelectAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLockedSelectAll.IsDirty = false;
            this.chkLockedSelectAll.Location = new System.Drawing.Point(12, 20);
            this.chkLockedSelectAll.Name = "chkLockedSelectAll";
            this.chkLockedSelectAll.Required = false;
            this.chkLockedSelectAll.Size = new System.Drawing.Size(15, 14);
            this.chkLockedSelectAll.TabIndex = 0;
            this.chkLockedSelectAll.TabStop = false;
            this.chkLockedSelectAll.UseVisualStyleBackColor = true;
            this.chkLockedSelectAll.CheckedChanged += new System.EventHandler(this.chkLockedSelectAll_CheckedChanged);
            // 
            // chklstLocked
            // 
            this.chklstLocked.AssociatedLabel = null;
            this.chklstLocked.CheckOnClick = true;
            this.chklstLocked.ColumnWidth = 200;
            this.chklstLocked.Delimiter = ",";
            this.chklstLocked.FormattingEnabled = true;
            this.chklstLocked.IsDirty = false;
            this.chklstLocked.Location = new System.Drawing.Point(10, 40);
            this.chklstLocked.MultiColumn = true;
            this.chklstLocked.Name = "chklstLocked";
            this.chklstLocked.Required = false;
            this.chklstLocked.SelectedIndicesList = "";
            this.chklstLocked.Size = new System.Drawing.Size(404, 94);
            this.chklstLocked.TabIndex = 0;
            // 
            // grpUnlocked
            // 
            this.grpUnlocked.AssociatedLabel = null;
            this.grpUnlocked.CanGrowHorizontally = false;
            this.grpUnlocked.CanGrowVertically = false;
            this.grpUnlocked.Controls.Add(this.lblSelectAllAvailable);
            this.grpUnlocked.Controls.Add(this.chkAvailableSelectAll);
            this.grpUnlocked.Controls.Add(this.chklstAvailable);
            this.grpUnlocked.FixedHeight = 0D;
            this.grpUnlocked.FixedWidth = 0D;
            this.grpUnlocked.ForeColor = System.Drawing.Color.Black;
            this.grpUnlocked.HeightFactor = 1D;
            this.grpUnlocked.Location = new System.Drawing.Point(12, 57);
            this.grpUnlocked.Name = "grpUnlocked";
            this.grpUnlocked.Required = false;
            this.grpUnlocked.Size = new System.Drawing.Size(423, 191);
            this.grpUnlocked.TabIndex = 0;
            this.grpUnlocked.TabStop = false;
            this.grpUnlocked.Text = "Linked Billable Service(s) Available for Selection:";
            this.grpUnlocked.WidthFactor = 1D;
            // 
            // lblSelectAllAvailable
            // 
            this.lblSelectAllAvailable.AssociatedLabel = null;
            this.lblSelectAllAvailable.AutoSize = true;
            this.lblSelectAllAvailable.IsDataLabel = false;
            this.lblSelectAllAvailable.Location = new System.Drawing.Point(28, 20);
            this.lblSelectAllAvailable.Name = "lblSelectAllAvailable";
            this.lblSelectAllAvailable.Required = false;
            this.lblSelectAllAvailable.Size = new System.Drawing.Size(51, 13);
            this.lblSelectAllAvailable.TabIndex = 0;
            this.lblSelectAllAvailable.Text = "Select All";
            // 
            // chkAvailableSelectAll
            // 
            this.chkAvailableSelectAll.AssociatedLabel = null;
            this.chkAvailableSelectAll.AutoSize = true;
            this.chkAvailableSelectAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAvailableSelectAll.IsDirty = false;
            this.chkAvailableSelectAll.Location = new System.Drawing.Point(11, 20);
            this.chkAvailableSelectAll.Name = "chkAvailableSelectAll";
            this.chkAvailableSelectAll.Required = false;
            this.chkAvailableSelectAll.Size = new System.Drawing.Size(15, 14);
            this.chkAvailableSelectAll.TabIndex = 0;
            this.chkAvailableSelectAll.TabStop = false;
            this.chkAvailableSelectAll.UseVisualStyleBackColor = true;
            this.chkAvailableSelectAll.CheckedChanged += new System.EventHandler(this.chkAvailableSelectAll_CheckedChanged);
            // 
            // chklstAvailable
            // 
            this.chklstAvailable.AssociatedLabel = null;
            this.chklstAvailable.CheckOnClick = true;
            this.chklstAvailable.ColumnWidth = 200;
            this.chklstAvailable.Delimiter = ",";
            this.chklstAvailable.FormattingEnabled = true;
            this.chklstAvailable.IsDirty = false;
            this.chklstAvailable.Location = new System.Drawing.Point(9, 41);
            this.chklstAvailable.MultiColumn = true;
            this.chklstAvailable.Name = "chklstAvailable";
            this.chklstAvailable.Required = false;
            this.chklstAvailable.SelectedIndicesList = "";
            this.chklstAvailable.Size = new System.Drawing.Size(404, 139);
            this.chklstAvailable.TabIndex = 0;
            // 
            // grpAutomatic
            // 
            this.grpAutomatic.AssociatedLabel = null;
            this.grpAutomatic.CanGrowHorizontally = false;
            this.grpAutomatic.CanGrowVertically = false;
            this.grpAutomatic.Controls.Add(this.lbAutomatic);
            this.grpAutomatic.FixedHeight = 0D;
            this.grpAutomatic.FixedWidth = 0D;
            this.grpAutomatic.HeightFactor = 1D;
            this.grpAutomatic.Location = new System.Drawing.Point(12, 403);
            this.grpAutomatic.Name = "grpAutomatic";
            this.grpAutomatic.Required = false;
            this.grpAutomatic.Size = new System.Drawing.Size(423, 113);
            this.grpAutomatic.TabIndex = 0;
            this.grpAutomatic.TabStop = false;
            this.grpAutomatic.Text = "Linked Billable Service(s) to be Charged for Automatically:";
            this.grpAutomatic.WidthFactor = 1D;
            // 
            // lbAutomatic
            // 
            this.lbAutomatic.AssociatedLabel = null;
            this.lbAutomatic.ColumnWidth = 200;
            this.lbAutomatic.Delimiter = ",";
            this.lbAutomatic.ForeColor = System.Drawing.Color.Black;
            this.lbAutomatic.FormattingEnabled = true;
            this.lbAutomatic.IsDirty = false;
            this.lbAutomatic.Location = new System.Drawing.Point(9, 22);
            this.lbAutomatic.MultiColumn = true;
            this.lbAutomatic.Name = "lbAutomatic";
            this.lbAutomatic.Required = false;
            this.lbAutomatic.SelectedIndicesList = "";
            this.lbAutomatic.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lbAutomatic.Size = new System.Drawing.Size(404, 82);
            this.lbAutomatic.TabIndex = 11;
            this.lbAutomatic.TabStop = false;
            // 
            // BillableLinkedServiceSelections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormDisplayMode = Tortara.Framework.Forms.FormDisplayModeEnum.Dock;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BillableLinkedServiceSelections";
            this.Size = new System.Drawing.Size(442, 569);
            this.pnlMain.ResumeLayout(false);
            this.nNicePanel1.ResumeLayout(false);
            this.grpParentServiceInfo.ResumeLayout(false);
            this.grpParentServiceInfo.PerformLayout();
            this.grpLocked.ResumeLayout(false);
            this.grpLocked.PerformLayout();
            this.grpUnlocked.ResumeLayout(false);
            this.grpUnlocked.PerformLayout();
            this.grpAutomatic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Controls

        private Tortara.Framework.Controls.NNicePanel nNicePanel1;
        private Tortara.Framework.Controls.NGroupBox grpUnlocked;
        /// <summary>
        /// Holds the unlocked selectable group. SaveSelections reads its CheckedItems together with
        /// those of chklstLocked.
        /// </summary>
        private NCheckedListBox chklstAvailable;
        private NGroupBox grpAutomatic;
        /// <summary>
        /// Its Checked value is never read; each CheckedChanged only flips the available list
        /// through availableAllSelected.
        /// </summary>
        private NCheckBox chkAvailableSelectAll;
        private NGroupBox grpLocked;
        private NCheckBox chkLockedSelectAll;
        private NCheckedListBox chklstLocked;
        /// <summary>
        /// BindLists fills it, but nothing reads it when saving.
        /// </summary>
        private NListBox lbAutomatic;
        private NLabel lblSelectAllLocked;
        private NLabel lblSelectAllAvailable;
        /// <summary>
        /// Once a save completes, its Click handler is removed, so later clicks do nothing.
        /// </summary>
        private NButton btnSaveClose;
        private NGroupBox grpParentServiceInfo;
        /// <summary>
        /// The designer leaves the text empty with AutoSize on. InitForm fills it, so the label
        /// grows to the width of the parent description.
        /// </summary>
        private NLabel lblParentServiceInfo;
        #endregion
    }
}
