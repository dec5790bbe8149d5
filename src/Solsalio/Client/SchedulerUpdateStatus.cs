/*
 * Shows one scheduled event item's details and attendees in a popup and lets the user record a new
 * status, comment and status date for it through a web service call. Display takes the item as its
 * first argument, InitForm finds the hosting PopupDialog and binds the status combo from the
 * parent's code tables, and SetDetails fills the read-only labels and the attendee list. Save
 * checks the required controls in the update panel, may ask for confirmation before completing an
 * item with several attendees, and calls the service. On a zero result it sets the popup's result
 * to OK and usually closes it, optionally opening a follow-up event editor first. Every method
 * handles errors the same way: a TortaraException gets this frame pushed and is rethrown, any
 * other exception is wrapped, and the click handlers report errors instead of rethrowing.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client {
    /// <summary>
    /// Panel hosted inside a PopupDialog that shows one scheduled event item and saves a new status
    /// for it. Close sets the popup's DialogResult to Cancel, and a successful save sets it to OK.
    /// </summary>
    public class SchedulerUpdateStatus : PriroNixChildDoc {
        private Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NPanel pnlMiddle2;
        private Tortara.Framework.Controls.NGroupBox grpAttendeeList;
        private Tortara.Framework.Controls.NListBox lstAttendeeList;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NPanel pnlMiddle1;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NGroupBox grpUpdateEvent;
        private Tortara.Framework.Controls.NGroupBox grpEventType;
        private Tortara.Framework.Controls.NLabel lblEventStatus;
        private Tortara.Framework.Controls.NLabel lblNewStatusDate;
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        private Tortara.Framework.Controls.NLabel lblComment;
        private Tortara.Framework.Controls.NLabel lblEndDateTime;
        private Tortara.Framework.Controls.NLabel lblStartDateTime;
        private Tortara.Framework.Controls.NLabel lblEndDateTimeName;
        private Tortara.Framework.Controls.NLabel lblStartDateTimeName;
        private Tortara.Framework.Controls.NLabel lblResponsibleStaff;
        private Tortara.Framework.Controls.NLabel lblAssignedBy;
        private Tortara.Framework.Controls.NLabel lblResponsibleStaffName;
        private Tortara.Framework.Controls.NLabel lblAssignedByName;
        private Tortara.Framework.Controls.NLabel lblEventScope;
        private Tortara.Framework.Controls.NLabel lblEventType;
        private Tortara.Framework.Controls.NLabel lblEventTypeName;
        private Tortara.Framework.Controls.NLabel lblEventScopeName;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set once in Display and read by FillAttendeeList and by the save path, so Display must
        /// run before either button is used.
        /// </summary>
        private SchedEventItemInfo currEventItemInfo;
        /// <summary>
        /// Assigned in InitForm from ParentForm. Both click handlers use it to set DialogResult and
        /// close, and the save reads the user id from its SdiParent.
        /// </summary>
        private Tortara.Framework.Forms.PopupDialog popupForm;
        private Tortara.Framework.Controls.NStandardCombo cboEventStatus;
        private Tortara.Framework.Controls.NJanusCalendar dteNewStatus;
        /// <summary>
        /// Taken from the popup's SdiParent in InitForm and used only to bind the status combo.
        /// </summary>
        private CodeTable ctCodeTables;

        /// <summary>
        /// This name, together with each method's methodName, identifies the frame recorded in
        /// TortaraException call stacks.
        /// </summary>
        private string CLASS_NAME = "SchedulerUpdateStatus";

        /// <summary>
        /// Only builds the controls. The event item and its data arrive later through Display.
        /// </summary>
        public SchedulerUpdateStatus()
        {
            InitializeComponent();
        }

		/// <summary>
		/// When disposing, this releases the designer's component container before the base class
		/// disposes the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The order matters: InitForm reads ParentForm, so the panel must already sit inside its
        /// PopupDialog by the time InitForm runs, and the combo must be bound before SetDetails
        /// clears its selection.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // The base class receives the full argument array unchanged. Only arguments[0] is
                // used here.
                base.Display(arguments);

                this.Show();

                // The date is set here and again in SetDetails through BindableValue, so both
                // properties start at the application's current date.
                this.dteNewStatus.Value = MainSDIForm.CurrentDate;
                // Binding the status combo here, before SetDetails, lets SetDetails clear the
                // selection once the items are loaded.
                InitForm();
                // The first argument must be a SchedEventItemInfo, otherwise the cast failure is
                // rethrown as a TortaraException. The field has to be set before SetDetails,
                // because FillAttendeeList reads the field and not the parameter.
                currEventItemInfo = (SchedEventItemInfo)arguments[0];
                SetDetails(currEventItemInfo);
            }
            catch (TortaraException ex)
            {
                // Exceptions raised here are rethrown to the caller with this method pushed onto
                // the call stack. Other exception types are wrapped in a TortaraException with
                // this class and method name.
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }

        /// <summary>
        /// If the parent is not a PopupDialog, the cast throws an InvalidCastException, and the
        /// general catch wraps it in a TortaraException for the caller.
        /// </summary>
        private void InitForm()
        {
            string methodName = "InitForm()";

            try {
                // InitForm requires the hosting form to be a PopupDialog. Its SdiParent supplies
                // both the code tables and the user id used on save.
                popupForm = (Tortara.Framework.Forms.PopupDialog)this.ParentForm;
                this.ctCodeTables = popupForm.SdiParent.appObject.CodeTables;
                LoadListsAndCombos();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }

        /// <summary>
        /// Fills cboEventStatus from code table 105, starting with an empty item collection. The
        /// combo's SelectedValue later supplies the status id that is sent on save.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string methodName = "LoadListsAndCombos()";

            try
            {
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboEventStatus, 105);    
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }

        /// <summary>
        /// The labels read from the parameter, but FillAttendeeList reads the currEventItemInfo
        /// field. Callers must set the field to the same item first, as Display does.
        /// </summary>
        private void SetDetails(SchedEventItemInfo eventItemInfo)
        {
            string methodName = "SetDetails";

            try
            {
                // The start and end values are shown with their default ToString formatting and
                // are never parsed back.
                lblStartDateTime.Text = eventItemInfo.StartDueDateTime.ToString();
                lblEndDateTime.Text = eventItemInfo.EndDueDateTime.ToString();
                lblAssignedBy.Text = eventItemInfo.AssignedByName;
                lblResponsibleStaff.Text = eventItemInfo.ResponsibleStaffName;
                lblEventScope.Text = eventItemInfo.EventScopeDescription;
                lblEventType.Text = eventItemInfo.ScheduledEventObjectDescription;

                // This resets the new-status date to the application's current date each time the
                // details are shown, not to any date stored on the item.
                this.dteNewStatus.BindableValue = MainSDIForm.CurrentDate;

                // Clearing the selection forces the user to pick a status. The combo is Required,
                // so an empty pick fails validation.
                this.cboEventStatus.SelectedIndex = -1;
                FillAttendeeList();
            }
            catch (TortaraException ex) {
                ex.CallStack.Push(this.CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }

    #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.grpAttendeeList = new Tortara.Framework.Controls.NGroupBox();
            this.lstAttendeeList = new Tortara.Framework.Controls.NListBox();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlMiddle2 = new Tortara.Framework.Controls.NPanel();
            this.grpUpdateEvent = new Tortara.Framework.Controls.NGroupBox();
            this.dteNewStatus = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblNewStatusDate = new Tortara.Framework.Controls.NLabel();
            this.cboEventStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblEventStatus = new Tortara.Framework.Controls.NLabel();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlMiddle1 = new Tortara.Framework.Controls.NPanel();
            this.grpEventType = new Tortara.Framework.Controls.NGroupBox();
            this.lblEventScope = new Tortara.Framework.Controls.NLabel();
            this.lblEventType = new Tortara.Framework.Controls.NLabel();
            this.lblEventTypeName = new Tortara.Framework.Controls.NLabel();
            this.lblEventScopeName = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaff = new Tortara.Framework.Controls.NLabel();
            this.lblAssignedBy = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaffName = new Tortara.Framework.Controls.NLabel();
            this.lblAssignedByName = new Tortara.Framework.Controls.NLabel();
            this.lblEndDateTime = new Tortara.Framework.Controls.NLabel();
            this.lblStartDateTime = new Tortara.Framework.Controls.NLabel();
            this.lblEndDateTimeName = new Tortara.Framework.Controls.NLabel();
            this.lblStartDateTimeName = new Tortara.Framework.Controls.NLabel();
            this.pnlTop.SuspendLayout();
            this.grpAttendeeList.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle2.SuspendLayout();
            this.grpUpdateEvent.SuspendLayout();
            this.pnlMiddle1.SuspendLayout();
            this.grpEventType.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.grpAttendeeList);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(584, 320);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1D;
            // 
            // grpAttendeeList
            // 
            this.grpAttendeeList.AssociatedLabel = null;
            this.grpAttendeeList.BackColor = System.Drawing.Color.Transparent;
            this.grpAttendeeList.CanGrowHorizontally = false;
            this.grpAttendeeList.CanGrowVertically = false;
            this.grpAttendeeList.Controls.Add(this.lstAttendeeList);
            this.grpAttendeeList.FixedHeight = 0D;
            this.grpAttendeeList.FixedWidth = 0D;
            this.grpAttendeeList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpAttendeeList.HeightFactor = 1D;
            this.grpAttendeeList.Location = new System.Drawing.Point(8, 0);
            this.grpAttendeeList.Name = "grpAttendeeList";
            this.grpAttendeeList.Required = false;
            this.grpAttendeeList.Size = new System.Drawing.Size(568, 88);
            this.grpAttendeeList.TabIndex = 0;
            this.grpAttendeeList.TabStop = false;
            this.grpAttendeeList.Text = "AttendeeList";
            this.grpAttendeeList.WidthFactor = 1D;
            // 
            // lstAttendeeList
            // 
            this.lstAttendeeList.AssociatedLabel = null;
            this.lstAttendeeList.BackColor = System.Drawing.Color.White;
            this.lstAttendeeList.ColumnWidth = 200;
            this.lstAttendeeList.Delimiter = ",";
            this.lstAttendeeList.FormattingEnabled = true;
            this.lstAttendeeList.IsDirty = false;
            this.lstAttendeeList.Location = new System.Drawing.Point(8, 13);
            this.lstAttendeeList.MultiColumn = true;
            this.lstAttendeeList.Name = "lstAttendeeList";
            this.lstAttendeeList.Required = false;
            this.lstAttendeeList.SelectedIndicesList = "";
            this.lstAttendeeList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstAttendeeList.Size = new System.Drawing.Size(552, 69);
            this.lstAttendeeList.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 288);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(584, 32);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.Location = new System.Drawing.Point(8, 0);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 17;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.BT_SAVE;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(416, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.BT_CANCEL;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(501, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlMiddle2
            // 
            this.pnlMiddle2.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle2.CanGrowHorizontally = false;
            this.pnlMiddle2.CanGrowVertically = false;
            this.pnlMiddle2.Controls.Add(this.grpUpdateEvent);
            this.pnlMiddle2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMiddle2.FixedHeight = 0D;
            this.pnlMiddle2.FixedWidth = 0D;
            this.pnlMiddle2.HeightFactor = 1D;
            this.pnlMiddle2.Location = new System.Drawing.Point(0, 192);
            this.pnlMiddle2.Name = "pnlMiddle2";
            this.pnlMiddle2.Size = new System.Drawing.Size(584, 96);
            this.pnlMiddle2.TabIndex = 3;
            this.pnlMiddle2.WidthFactor = 1D;
            // 
            // grpUpdateEvent
            // 
            this.grpUpdateEvent.AssociatedLabel = null;
            this.grpUpdateEvent.BackColor = System.Drawing.Color.Transparent;
            this.grpUpdateEvent.CanGrowHorizontally = false;
            this.grpUpdateEvent.CanGrowVertically = false;
            this.grpUpdateEvent.Controls.Add(this.dteNewStatus);
            this.grpUpdateEvent.Controls.Add(this.cboEventStatus);
            this.grpUpdateEvent.Controls.Add(this.lblComment);
            this.grpUpdateEvent.Controls.Add(this.txtComment);
            this.grpUpdateEvent.Controls.Add(this.lblNewStatusDate);
            this.grpUpdateEvent.Controls.Add(this.lblEventStatus);
            this.grpUpdateEvent.FixedHeight = 0D;
            this.grpUpdateEvent.FixedWidth = 0D;
            this.grpUpdateEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpUpdateEvent.HeightFactor = 1D;
            this.grpUpdateEvent.Location = new System.Drawing.Point(8, 0);
            this.grpUpdateEvent.Name = "grpUpdateEvent";
            this.grpUpdateEvent.Required = false;
            this.grpUpdateEvent.Size = new System.Drawing.Size(568, 88);
            this.grpUpdateEvent.TabIndex = 0;
            this.grpUpdateEvent.TabStop = false;
            this.grpUpdateEvent.Text = "Update Event";
            this.grpUpdateEvent.WidthFactor = 1D;
            // 
            // dteNewStatus
            // 
            this.dteNewStatus.AssociatedLabel = this.lblNewStatusDate;
            this.dteNewStatus.BindableValue = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
            this.dteNewStatus.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteNewStatus.DropDownCalendar.Name = "";
            this.dteNewStatus.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteNewStatus.DropDownCalendar.TabIndex = 0;
            this.dteNewStatus.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteNewStatus.IsDirty = false;
            this.dteNewStatus.Location = new System.Drawing.Point(127, 41);
            this.dteNewStatus.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteNewStatus.Name = "dteNewStatus";
            this.dteNewStatus.Nullable = true;
            this.dteNewStatus.NullButtonText = "Clear";
            this.dteNewStatus.Required = true;
            this.dteNewStatus.ShowNullButton = true;
            this.dteNewStatus.Size = new System.Drawing.Size(104, 20);
            this.dteNewStatus.TabIndex = 16;
            this.dteNewStatus.Value = new System.DateTime(2005, 3, 24, 0, 0, 0, 0);
            // 
            // lblNewStatusDate
            // 
            this.lblNewStatusDate.AssociatedLabel = null;
            this.lblNewStatusDate.BackColor = System.Drawing.Color.Transparent;
            this.lblNewStatusDate.Location = new System.Drawing.Point(15, 44);
            this.lblNewStatusDate.Name = "lblNewStatusDate";
            this.lblNewStatusDate.Required = false;
            this.lblNewStatusDate.Size = new System.Drawing.Size(104, 15);
            this.lblNewStatusDate.TabIndex = 11;
            this.lblNewStatusDate.Text = "Date of New Status:";
            // 
            // cboEventStatus
            // 
            this.cboEventStatus.AssociatedLabel = this.lblEventStatus;
            this.cboEventStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventStatus.FormattingEnabled = true;
            this.cboEventStatus.IsDirty = false;
            this.cboEventStatus.Location = new System.Drawing.Point(127, 14);
            this.cboEventStatus.Name = "cboEventStatus";
            this.cboEventStatus.Required = true;
            this.cboEventStatus.Size = new System.Drawing.Size(121, 21);
            this.cboEventStatus.TabIndex = 15;
            // 
            // lblEventStatus
            // 
            this.lblEventStatus.AssociatedLabel = null;
            this.lblEventStatus.Location = new System.Drawing.Point(15, 17);
            this.lblEventStatus.Name = "lblEventStatus";
            this.lblEventStatus.Required = false;
            this.lblEventStatus.Size = new System.Drawing.Size(80, 15);
            this.lblEventStatus.TabIndex = 1;
            this.lblEventStatus.Text = "New Status:";
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            this.lblComment.Location = new System.Drawing.Point(259, 17);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(56, 15);
            this.lblComment.TabIndex = 14;
            this.lblComment.Text = "Comment:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtComment.AssociatedLabel = null;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(320, 16);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(240, 64);
            this.txtComment.TabIndex = 3;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.COMMENT;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // pnlMiddle1
            // 
            this.pnlMiddle1.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle1.CanGrowHorizontally = false;
            this.pnlMiddle1.CanGrowVertically = false;
            this.pnlMiddle1.Controls.Add(this.grpEventType);
            this.pnlMiddle1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMiddle1.FixedHeight = 0D;
            this.pnlMiddle1.FixedWidth = 0D;
            this.pnlMiddle1.HeightFactor = 1D;
            this.pnlMiddle1.Location = new System.Drawing.Point(0, 88);
            this.pnlMiddle1.Name = "pnlMiddle1";
            this.pnlMiddle1.Size = new System.Drawing.Size(584, 104);
            this.pnlMiddle1.TabIndex = 2;
            this.pnlMiddle1.WidthFactor = 1D;
            // 
            // grpEventType
            // 
            this.grpEventType.AssociatedLabel = null;
            this.grpEventType.BackColor = System.Drawing.Color.Transparent;
            this.grpEventType.CanGrowHorizontally = false;
            this.grpEventType.CanGrowVertically = false;
            this.grpEventType.Controls.Add(this.lblEventScope);
            this.grpEventType.Controls.Add(this.lblEventType);
            this.grpEventType.Controls.Add(this.lblEventTypeName);
            this.grpEventType.Controls.Add(this.lblEventScopeName);
            this.grpEventType.Controls.Add(this.lblResponsibleStaff);
            this.grpEventType.Controls.Add(this.lblAssignedBy);
            this.grpEventType.Controls.Add(this.lblResponsibleStaffName);
            this.grpEventType.Controls.Add(this.lblAssignedByName);
            this.grpEventType.Controls.Add(this.lblEndDateTime);
            this.grpEventType.Controls.Add(this.lblStartDateTime);
            this.grpEventType.Controls.Add(this.lblEndDateTimeName);
            this.grpEventType.Controls.Add(this.lblStartDateTimeName);
            this.grpEventType.FixedHeight = 0D;
            this.grpEventType.FixedWidth = 0D;
            this.grpEventType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpEventType.HeightFactor = 1D;
            this.grpEventType.Location = new System.Drawing.Point(8, 8);
            this.grpEventType.Name = "grpEventType";
            this.grpEventType.Required = false;
            this.grpEventType.Size = new System.Drawing.Size(568, 88);
            this.grpEventType.TabIndex = 0;
            this.grpEventType.TabStop = false;
            this.grpEventType.Text = "Event Details";
            this.grpEventType.WidthFactor = 1D;
            // 
            // lblEventScope
            // 
            this.lblEventScope.AssociatedLabel = null;
            this.lblEventScope.Location = new System.Drawing.Point(408, 17);
            this.lblEventScope.Name = "lblEventScope";
            this.lblEventScope.Required = false;
            this.lblEventScope.Size = new System.Drawing.Size(136, 15);
            this.lblEventScope.TabIndex = 22;
            // 
            // lblEventType
            // 
            this.lblEventType.AssociatedLabel = null;
            this.lblEventType.Location = new System.Drawing.Point(112, 17);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Required = false;
            this.lblEventType.Size = new System.Drawing.Size(136, 15);
            this.lblEventType.TabIndex = 21;
            // 
            // lblEventTypeName
            // 
            this.lblEventTypeName.AssociatedLabel = null;
            this.lblEventTypeName.Location = new System.Drawing.Point(16, 17);
            this.lblEventTypeName.Name = "lblEventTypeName";
            this.lblEventTypeName.Required = false;
            this.lblEventTypeName.Size = new System.Drawing.Size(90, 15);
            this.lblEventTypeName.TabIndex = 20;
            this.lblEventTypeName.Text = "Event Type:";
            // 
            // lblEventScopeName
            // 
            this.lblEventScopeName.AssociatedLabel = null;
            this.lblEventScopeName.Location = new System.Drawing.Point(304, 17);
            this.lblEventScopeName.Name = "lblEventScopeName";
            this.lblEventScopeName.Required = false;
            this.lblEventScopeName.Size = new System.Drawing.Size(96, 15);
            this.lblEventScopeName.TabIndex = 19;
            this.lblEventScopeName.Text = "Event Scope:";
            // 
            // lblResponsibleStaff
            // 
            this.lblResponsibleStaff.AssociatedLabel = null;
            this.lblResponsibleStaff.Location = new System.Drawing.Point(408, 65);
            this.lblResponsibleStaff.Name = "lblResponsibleStaff";
            this.lblResponsibleStaff.Required = false;
            this.lblResponsibleStaff.Size = new System.Drawing.Size(136, 15);
            this.lblResponsibleStaff.TabIndex = 18;
            // 
            // lblAssignedBy
            // 
            this.lblAssignedBy.AssociatedLabel = null;
            this.lblAssignedBy.Location = new System.Drawing.Point(408, 41);
            this.lblAssignedBy.Name = "lblAssignedBy";
            this.lblAssignedBy.Required = false;
            this.lblAssignedBy.Size = new System.Drawing.Size(136, 15);
            this.lblAssignedBy.TabIndex = 17;
            // 
            // lblResponsibleStaffName
            // 
            this.lblResponsibleStaffName.AssociatedLabel = null;
            this.lblResponsibleStaffName.Location = new System.Drawing.Point(304, 65);
            this.lblResponsibleStaffName.Name = "lblResponsibleStaffName";
            this.lblResponsibleStaffName.Required = false;
            this.lblResponsibleStaffName.Size = new System.Drawing.Size(96, 15);
            this.lblResponsibleStaffName.TabIndex = 16;
            this.lblResponsibleStaffName.Text = "Responsible Staff:";
            // 
            // lblAssignedByName
            // 
            this.lblAssignedByName.AssociatedLabel = null;
            this.lblAssignedByName.Location = new System.Drawing.Point(304, 41);
            this.lblAssignedByName.Name = "lblAssignedByName";
            this.lblAssignedByName.Required = false;
            this.lblAssignedByName.Size = new System.Drawing.Size(96, 15);
            this.lblAssignedByName.TabIndex = 15;
            this.lblAssignedByName.Text = "Assigned By:";
            // 
            // lblEndDateTime
            // 
            this.lblEndDateTime.AssociatedLabel = null;
            this.lblEndDateTime.Location = new System.Drawing.Point(112, 65);
            this.lblEndDateTime.Name = "lblEndDateTime";
            this.lblEndDateTime.Required = false;
            this.lblEndDateTime.Size = new System.Drawing.Size(136, 15);
            this.lblEndDateTime.TabIndex = 14;
            // 
            // lblStartDateTime
            // 
            this.lblStartDateTime.AssociatedLabel = null;
            this.lblStartDateTime.Location = new System.Drawing.Point(112, 41);
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.Required = false;
            this.lblStartDateTime.Size = new System.Drawing.Size(136, 15);
            this.lblStartDateTime.TabIndex = 13;
            // 
            // lblEndDateTimeName
            // 
            this.lblEndDateTimeName.AssociatedLabel = null;
            this.lblEndDateTimeName.Location = new System.Drawing.Point(16, 65);
            this.lblEndDateTimeName.Name = "lblEndDateTimeName";
            this.lblEndDateTimeName.Required = false;
            this.lblEndDateTimeName.Size = new System.Drawing.Size(90, 15);
            this.lblEndDateTimeName.TabIndex = 12;
            this.lblEndDateTimeName.Text = "End Date/Time:";
            // 
            // lblStartDateTimeName
            // 
            this.lblStartDateTimeName.AssociatedLabel = null;
            this.lblStartDateTimeName.Location = new System.Drawing.Point(16, 41);
            this.lblStartDateTimeName.Name = "lblStartDateTimeName";
            this.lblStartDateTimeName.Required = false;
            this.lblStartDateTimeName.Size = new System.Drawing.Size(90, 15);
            this.lblStartDateTimeName.TabIndex = 11;
            this.lblStartDateTimeName.Text = "Start Date/Time:";
            // 
            // SchedulerUpdateStatus
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMiddle1);
            this.Controls.Add(this.pnlMiddle2);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "SchedulerUpdateStatus";
            this.Size = new System.Drawing.Size(584, 320);
            this.pnlTop.ResumeLayout(false);
            this.grpAttendeeList.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMiddle2.ResumeLayout(false);
            this.grpUpdateEvent.ResumeLayout(false);
            this.pnlMiddle1.ResumeLayout(false);
            this.grpEventType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets Cancel before closing, so the code that opened the popup reads Cancel as the
        /// result.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
		{ 
            string methodName = "btnClose_Click";
            try
            {
                popupForm.DialogResult = DialogResult.Cancel;
                popupForm.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                // Click handlers sit at the top of the call chain, so they show errors to the user
                // instead of rethrowing.
                Error.Show(ex);
            }
            catch (SqlException ex) { Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex)); }
            catch (Exception ex) { Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex)); } 
		}

		/// <summary>
		/// Nothing is saved unless validation passes. Status 3 may trigger a confirmation, and a
		/// zero service result marks success.
		/// </summary>
		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
            string methodName = "btnSave_Click()";

			try {

                // On failure, ValidateDetails has already highlighted the empty labels and shown
                // the required note. The dialog simply stays open.
                if (ValidateDetails())
                {
                    // This stays true unless the user declines the multiple-attendee warning.
                    bool proceed = true;

                    //Check if status is changed to Completed
                    if (Convert.ToInt32(cboEventStatus.SelectedValue) == 3)
                    {
                        // The shared-completion warning applies only to items with several
                        // attendees. Answering No skips the save completely and leaves every field
                        // as entered.
                        if (currEventItemInfo.HasMultipleAttendees)
                        {
                            if (MessageBox.Show("Warning this event has multiple attendees. Completing it will mark the event complete for everyone. Do you wish to do this?", "Complete Event?", MessageBoxButtons.YesNo)==DialogResult.No)
                                proceed = false;
                        }
                    }

                    if (proceed)
                    {
                        //get the details from the form
                        short statusID = Convert.ToInt16(this.cboEventStatus.SelectedValue.ToString());
                        // The trimmed comment can be empty because txtComment is not Required.
                        string comment = this.txtComment.Text.Trim();
                        // Validation has already checked that this Required date control is not
                        // empty.
                        DateTime newStatusDate = this.dteNewStatus.Value;

                        // The service call runs on the thread pool and .Result blocks the UI
                        // thread until it returns, so the dialog freezes for the round trip.
                        // Service exceptions arrive wrapped in an AggregateException and are
                        // reported by the general catch below.
                        int resultCode = Task.Run(() => SchedEventItemInfoServiceWrapper.UpdateStatus(currEventItemInfo.EventItemQueueId, statusID, comment, popupForm.SdiParent.appObject.UserID, newStatusDate, currEventItemInfo.FollowupScheduleEventObjectId)).Result;

                        // Any non-zero result code leaves the dialog open with no message, so the
                        // user can retry or close.
                        if (resultCode == 0)
                        {
                            // DialogResult is set to OK before the follow-up prompt, so the result
                            // stays OK whatever the answer.
                            popupForm.DialogResult = DialogResult.OK;
                            // The follow-up prompt appears only after a successful save to status
                            // 3 and only when the item carries a positive follow-up object id.
                            if (currEventItemInfo.FollowupScheduleEventObjectId > 0 && Convert.ToInt32(cboEventStatus.SelectedValue) == 3)
                            {
                                // The follow-up starts and ends at the current time. Each
                                // DateTime.Now call reads the clock separately, so the two values
                                // can differ by a few ticks. The bool result of
                                // CreateFollowupEvent is ignored, and the popup closes whether or
                                // not the follow-up editor ends with OK.
                                if (MessageBox.Show("This event has a Followup event. Do you want to schedule the Follow-up event?", "Confirm Follow-up?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    CreateFollowupEvent(DateTime.Now, DateTime.Now, currEventItemInfo.FollowupScheduleEventObjectId, currEventItemInfo);
                                else {
                                    // Declining the follow-up returns before the Close call below,
                                    // so the popup stays open with its result already OK.
                                    return;
                                }
                            }
                            // Reached after a successful save when no follow-up prompt was shown
                            // or when the user accepted it.
                            popupForm.Close();
                        }

                    }
				}
            }
            catch (TortaraException ex)
            {
                // Errors from validation, the service call or the follow-up editor all end here or
                // in the catches below and are shown to the user.
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex) { Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex)); }
            catch (Exception ex) { Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex)); }
        }

        /// <summary>
        /// Builds a new item for the follow-up object that reuses the parent's attendee collection,
        /// then hands it to the event editor. The caller decides nothing further from the result.
        /// </summary>
        private bool CreateFollowupEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId, SchedEventItemInfo parentItem)
        {
            string methodName = "CreateNewEvent()";
            try
            {
                SchedEventItemInfo eventItem = new SchedEventItemInfo();
                // This id becomes the scheduled event object of the new item, while the parent's
                // own object id is not copied.
                eventItem.ScheduledEventObjectId = schedEventObjectId;
                eventItem.AttendeeCollection = parentItem.AttendeeCollection;

                eventItem.StartDueDateTime = startDateTime;
                eventItem.EndDueDateTime = endDateTime;

                // Round-tripping through ToString and Parse keeps only what the default format
                // prints, so seconds survive and fractions do not, e.g. 10:15:30.750 becomes
                // 10:15:30.
                eventItem.FirstEventItemStartDueDate = DateTime.Parse(eventItem.StartDueDateTime.ToString());
                eventItem.FirstEventItemEndDueDate = DateTime.Parse(eventItem.EndDueDateTime.ToString());
                // End of recurrence is also the current time, so the new item does not recur past
                // the moment it is created.
                eventItem.EndOfRecurrence = DateTime.Now;
                // The user id comes from this document's SdiParent, whereas the save call takes it
                // from popupForm.SdiParent.
                eventItem.ResponsibleUserId = this.SdiParent.appObject.UserID;
                eventItem.AssignedById = this.SdiParent.appObject.UserID;

                this.Cursor = Cursors.WaitCursor;
                // This opens the event editor in ADD mode, prefilled with the parent's attendees
                // and the current user as responsible and assigning staff. It returns true only
                // when that editor ends with OK.
                DialogResult enterMode = this.SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0, MethEnumerators.ScheduledEventModes.newMode, eventItem);
                this.Cursor = Cursors.Default;

                // Any result other than OK, including Cancel, gives false.
                if (enterMode == DialogResult.OK)
                    return true;
                else
                    return false;
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, methodName); throw (ex); }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }

        /// <summary>
        /// Only the controls inside pnlMiddle2 are checked, which means the Required status combo
        /// and the Required date control. The returned bool is the inverse of isError, so true
        /// means the save may go ahead.
        /// </summary>
        private bool ValidateDetails()
        {
            string methodName = "ValidateDetails()"; 
            try{
				// Earlier highlights must be restored before re-checking, or labels marked on a
				// previous failed save would stay red after being corrected.
				CommonMethods.RestoreLabels(pnlMiddle2, Color.Empty);
				bool isError = false;
				// This returns true when any required control in the lower panel is empty, and the
				// required-fields note is shown only in that case.
				isError = CommonMethods.ResetLabel(pnlMiddle2, Color.Firebrick);
				this.lblRequired.Visible = isError;

                return (!isError);
            }
            catch (TortaraException ex){ ex.CallStack.Push(CLASS_NAME, methodName); throw (ex); }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }

        /// <summary>
        /// Rebuilds the read-only attendee list from currEventItemInfo. The list's SelectionMode is
        /// None, so its rows are display only.
        /// </summary>
        private void FillAttendeeList()
        {
            string methodName = "FillAttendeeList()";

            try
            {
                // Clearing first prevents duplicate rows if the list is refilled. A null attendee
                // collection leaves the list empty.
                lstAttendeeList.Items.Clear();
                if (currEventItemInfo.AttendeeCollection != null)
                {
                    // Each element is cast to Attendee. An element of any other type throws, and
                    // the general catch wraps that exception, so the list stops partway through.
                    for (int i = 0; i <currEventItemInfo.AttendeeCollection.Count; i++)
                    {
                        Attendee attendee = (Attendee)currEventItemInfo.AttendeeCollection[i];
                        // Each row reads "DisplayId - Description (ShortDescription) " with a
                        // trailing space, e.g. "12 - Name (NM) ".
                        lstAttendeeList.Items.Add(attendee.DisplayId.ToString() + " - " + attendee.Description + " (" + attendee.ShortDescription + ") ");
                    }
                }

            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, methodName); throw (ex); }
            catch (SqlException ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
            catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex); }
        }
    }
}
