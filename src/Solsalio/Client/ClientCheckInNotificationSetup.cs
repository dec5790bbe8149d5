/*
 * Lets a user pick which patients raise a check-in notification for a chosen user, using two grids
 * in a fixed-size modal dialog. The left grid lists the patients of the counselor picked in
 * cboCounselor; the right grid lists the patients already requested for the user picked in
 * cboWhoToNotify. Display fills the combos, runs LoadData to fetch both lists from
 * CheckInNotificationServiceWrapper and drop already-requested patients from the left list, binds
 * each grid through a new BindingSource, then shows the dialog. Move handlers shift
 * PatientSelectionEntry objects between the two BindingSources, which edit availibleCollection and
 * selectedCollection in place, and set isDirty. SaveData sends the right grid's rows together for
 * the chosen user.
 */
using System;
using WinForms = System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Server.Assembly.Controllers.CheckInNotification;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;
using System.Data;

namespace Solsalio.Client
{
    /// <summary>
    /// Modal dialog that lists a counselor's patients on the left and the chosen user's check-in
    /// notification requests on the right. Save sends the right-hand list for that user.
    /// </summary>
    internal class ClientCheckInNotificationSetup : WinForms.Form
    {
        /// <summary>
        /// Designer container released in Dispose; controls added to the form are released by the
        /// base Form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NPanel pnlGrids;
        private Tortara.Framework.Controls.NGroupBox grpFromCounselor;
        private Tortara.Framework.Controls.NGrid grdAvailiblePatients;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NGroupBox grpToCounselor;
        private Tortara.Framework.Controls.NGrid grdSelectedPatients;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Tortara.Framework.Controls.NButton btnTransfer;
        private Tortara.Framework.Controls.NButton btnRemove;
        private Tortara.Framework.Controls.NButton btnTransferAll;
        private Xceed.Grid.Column patientid;
        private Xceed.Grid.Column patientname;
        /// <summary>
        /// Left-hand list: the counselor's patients minus those already requested for the user.
        /// LoadData replaces it with a new list, and bsAvailible edits it in place after binding.
        /// </summary>
        private List<PatientSelectionEntry> availibleCollection;
        /// <summary>
        /// Right-hand list, built by LoadData from notificationsForUser and edited in place through
        /// bsSelected. SaveData looks grid rows up in it by PatientID.
        /// </summary>
        private List<PatientSelectionEntry> selectedCollection;
        /// <summary>
        /// Saved requests for the chosen user as the service returns them, sorted by
        /// ClientDisplayID. Only LoadData reads it, to build selectedCollection and to filter
        /// availibleCollection.
        /// </summary>
        private List<CheckInNotificationEntry> notificationsForUser;
        /// <summary>
        /// Backing field for MainSDIForm; its Server and appObject supply the service connection,
        /// the logged-in user id and the permission check.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Each of these two sources is replaced on every bind and wraps the list current at that
        /// moment, so the move handlers always act on the lists the grids show.
        /// </summary>
        private WinForms.BindingSource bsAvailible;
        private WinForms.BindingSource bsSelected;
        /// <summary>
        /// Passed with each method's METHOD_NAME to every TortaraException raised or extended here.
        /// </summary>
        private string CLASS_NAME = "HolidayEligibility";
        /// <summary>
        /// Starts true; SaveData shows a permission message and returns without saving whenever it
        /// is false.
        /// </summary>
        private bool mbHasSavePermission = true;
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columninfo;
        private Xceed.Grid.Column colPatientId;
        private Xceed.Grid.Column colPatientName;
        private enum gridColumns
        {
            colActualPatientId,
            colPatientId,
            colPatientName
        }
        private int gridColumnsCount = 0;
        private Tortara.Framework.Controls.NButton btnSave;
        private enum gridcolumns
        {
            colActualPatientID,
            colPatientID,
            colPatientname
        }
        private int gridcolumnsCount = 0;
        private Tortara.Framework.Common.CodeTable ctCodeTables = null;
        private Tortara.Framework.Controls.NButton btnRemoveAll;
        private Tortara.Framework.Controls.NStandardCombo cboCounselor;
        private Tortara.Framework.Controls.NLabel lblCounselor;
        /// <summary>
        /// Display sets this by casting its SdiForm argument to MainForm, so the form passed in
        /// must be a MainForm, or the cast throws and Display wraps the error.
        /// </summary>
        public MainForm MainSDIForm 
        {
            set 
            {
                _mainForm = value;
            }
            get
            {
                return _mainForm;
            }
        }
        /// <summary>
        /// Set true by every move, and reset by LoadData and by a SaveData that completes.
        /// btnClose_Click reads it to decide whether to offer saving.
        /// </summary>
        private bool isDirty = false;
        private Tortara.Framework.Controls.NStandardCombo cboWhoToNotify;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private bool isLoading;
        
        /// <summary>
        /// Only builds the controls; the form has no data or main form until Display runs.
        /// </summary>
        public ClientCheckInNotificationSetup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The move buttons stay disabled until Display has bound the grids, because until then
            // the binding sources are null.
            btnTransferAll.Enabled = false;
            btnTransfer.Enabled = false;
            btnRemove.Enabled = false;
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from the finalizer
        /// path where disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Entry point for callers. Both SDIForm and its appObject are cast, to MainForm and to
        /// App, so a different type fails here. Display returns only after the dialog closes, and
        /// errors raised before ShowDialog reach the caller as TortaraException.
        /// </summary>
        public void Display( SdiForm SDIForm )
        {
            string METHOD_NAME = "Display";
            try
            {   
                this.Icon = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("app_icon");
                // isLoading stays true while the combos are filled and their SelectedIndex is set,
                // so the SelectedIndexChanged handlers do not run LoadData ahead of the first load
                // below. It must be false before ShowDialog, or later combo changes would not
                // reload.
                this.isLoading = true;
                this.MainSDIForm = (MainForm)SDIForm;
                // Reads MainSDIForm, so the assignment on the line above has to come first.
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;
                // Order matters here. The combos come first because LoadData reads their selected
                // values. LoadData comes before binding because binding wraps the lists it builds.
                // Binding comes before the buttons are enabled because the move handlers use
                // bsAvailible and bsSelected.
                this.LoadListsAndCombos();
                // Both combos have selections by now, so LoadData can read the counselor id and
                // the user id.
                this.LoadData();
                // Binds the lists that LoadData just built; binding first would wrap null
                // collections.
                this.BindAvailiblePatients();
                this.BindSelectedPatients();
                // The designer hides btnRemove, so it needs to be made visible here as well as
                // enabled.
                this.btnRemove.Visible = true;
                btnRemove.Enabled = true;
                // The designer creates btnSave disabled, so Save cannot run before the lists
                // exist.
                btnSave.Enabled = true;
                
                btnTransferAll.Enabled = true;
                btnTransfer.Enabled = true;
                this.isLoading = false;
				// ShowDialog blocks until the dialog closes, so Display returns only then.
				this.ShowDialog();
            }
            catch( Tortara.Framework.ExceptionManagement.TortaraException appException )
            {
                appException.CallStack.Push( CLASS_NAME, METHOD_NAME );
                throw appException;
            }
            catch(Microsoft.Data.SqlClient.SqlException sqlException)
            {
                // SqlException and other exceptions are wrapped in TortaraException, so callers
                // handle a single exception type.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch( System.Exception exception )
            {
                // Catches any other failure, including an InvalidCastException from the casts
                // above and the AggregateException that LoadData's service calls can raise.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlGrids = new Tortara.Framework.Controls.NPanel();
            this.cboWhoToNotify = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.btnRemoveAll = new Tortara.Framework.Controls.NButton();
            this.btnTransferAll = new Tortara.Framework.Controls.NButton();
            this.btnRemove = new Tortara.Framework.Controls.NButton();
            this.btnTransfer = new Tortara.Framework.Controls.NButton();
            this.grpToCounselor = new Tortara.Framework.Controls.NGroupBox();
            this.grdSelectedPatients = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grpFromCounselor = new Tortara.Framework.Controls.NGroupBox();
            this.grdAvailiblePatients = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.colPatientId = new Xceed.Grid.Column();
            this.colPatientName = new Xceed.Grid.Column();
            this.patientid = new Xceed.Grid.Column();
            this.patientname = new Xceed.Grid.Column();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlGrids.SuspendLayout();
            this.grpToCounselor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedPatients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpFromCounselor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailiblePatients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrids
            // 
            this.pnlGrids.AssociatedLabel = null;
            this.pnlGrids.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrids.CanGrowHorizontally = false;
            this.pnlGrids.CanGrowVertically = false;
            this.pnlGrids.Controls.Add(this.cboWhoToNotify);
            this.pnlGrids.Controls.Add(this.nLabel1);
            this.pnlGrids.Controls.Add(this.cboCounselor);
            this.pnlGrids.Controls.Add(this.lblCounselor);
            this.pnlGrids.Controls.Add(this.btnRemoveAll);
            this.pnlGrids.Controls.Add(this.btnTransferAll);
            this.pnlGrids.Controls.Add(this.btnRemove);
            this.pnlGrids.Controls.Add(this.btnTransfer);
            this.pnlGrids.Controls.Add(this.grpToCounselor);
            this.pnlGrids.Controls.Add(this.grpFromCounselor);
            this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrids.FixedHeight = 0D;
            this.pnlGrids.FixedWidth = 0D;
            this.pnlGrids.HeightFactor = 1D;
            this.pnlGrids.Location = new System.Drawing.Point(0, 0);
            this.pnlGrids.Name = "pnlGrids";
            this.pnlGrids.Required = false;
            this.pnlGrids.Size = new System.Drawing.Size(609, 410);
            this.pnlGrids.TabIndex = 27;
            this.pnlGrids.WidthFactor = 1D;
            // 
            // cboWhoToNotify
            // 
            this.cboWhoToNotify.AssociatedLabel = this.nLabel1;
            this.cboWhoToNotify.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboWhoToNotify.DropDownStyle = WinForms.ComboBoxStyle.DropDownList;
            this.cboWhoToNotify.FormattingEnabled = true;
            this.cboWhoToNotify.IsDirty = false;
            this.cboWhoToNotify.Location = new System.Drawing.Point(419, 5);
            this.cboWhoToNotify.Name = "cboWhoToNotify";
            this.cboWhoToNotify.Required = false;
            this.cboWhoToNotify.Size = new System.Drawing.Size(174, 21);
            this.cboWhoToNotify.TabIndex = 11;
            this.cboWhoToNotify.SelectedIndexChanged += new System.EventHandler(this.cboWhoToNotify_SelectedIndexChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(334, 8);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(79, 13);
            this.nLabel1.TabIndex = 10;
            this.nLabel1.Text = "Who To Notify:";
            // 
            // cboCounselor
            // 
            this.cboCounselor.AssociatedLabel = this.lblCounselor;
            this.cboCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounselor.DropDownStyle = WinForms.ComboBoxStyle.DropDownList;
            this.cboCounselor.FormattingEnabled = true;
            this.cboCounselor.IsDirty = false;
            this.cboCounselor.Location = new System.Drawing.Point(76, 5);
            this.cboCounselor.Name = "cboCounselor";
            this.cboCounselor.Required = false;
            this.cboCounselor.Size = new System.Drawing.Size(175, 21);
            this.cboCounselor.TabIndex = 9;
            this.cboCounselor.SelectedIndexChanged += new System.EventHandler(this.cboCounselor_SelectedIndexChanged);
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.AutoSize = true;
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Location = new System.Drawing.Point(13, 8);
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            this.lblCounselor.Size = new System.Drawing.Size(57, 13);
            this.lblCounselor.TabIndex = 8;
            this.lblCounselor.Text = "Counselor:";
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.AssociatedLabel = null;
            this.btnRemoveAll.AssociatedMenuName = null;
            this.btnRemoveAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Other;
            this.btnRemoveAll.FlatStyle = WinForms.FlatStyle.System;
            this.btnRemoveAll.Location = new System.Drawing.Point(260, 251);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Required = false;
            this.btnRemoveAll.Size = new System.Drawing.Size(87, 23);
            this.btnRemoveAll.TabIndex = 5;
            this.btnRemoveAll.Text = "<-- Remove All";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnTransferAll
            // 
            this.btnTransferAll.AssociatedLabel = null;
            this.btnTransferAll.AssociatedMenuName = null;
            this.btnTransferAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Other;
            this.btnTransferAll.FlatStyle = WinForms.FlatStyle.System;
            this.btnTransferAll.Location = new System.Drawing.Point(259, 166);
            this.btnTransferAll.Name = "btnTransferAll";
            this.btnTransferAll.Required = false;
            this.btnTransferAll.Size = new System.Drawing.Size(88, 23);
            this.btnTransferAll.TabIndex = 3;
            this.btnTransferAll.Text = "Add All ->>";
            this.btnTransferAll.UseVisualStyleBackColor = true;
            this.btnTransferAll.Click += new System.EventHandler(this.btnTransferAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AssociatedLabel = null;
            this.btnRemove.AssociatedMenuName = null;
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Other;
            this.btnRemove.FlatStyle = WinForms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(259, 222);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Required = false;
            this.btnRemove.Size = new System.Drawing.Size(88, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "<--  &Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Visible = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnTransfer
            // 
            this.btnTransfer.AssociatedLabel = null;
            this.btnTransfer.AssociatedMenuName = null;
            this.btnTransfer.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Other;
            this.btnTransfer.FlatStyle = WinForms.FlatStyle.System;
            this.btnTransfer.Location = new System.Drawing.Point(259, 137);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Required = false;
            this.btnTransfer.Size = new System.Drawing.Size(88, 23);
            this.btnTransfer.TabIndex = 2;
            this.btnTransfer.Text = "&Add -->";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // grpToCounselor
            // 
            this.grpToCounselor.Anchor = WinForms.AnchorStyles.Right;
            this.grpToCounselor.AssociatedLabel = null;
            this.grpToCounselor.CanGrowHorizontally = false;
            this.grpToCounselor.CanGrowVertically = false;
            this.grpToCounselor.Controls.Add(this.grdSelectedPatients);
            this.grpToCounselor.FixedHeight = 0D;
            this.grpToCounselor.FixedWidth = 0D;
            this.grpToCounselor.HeightFactor = 1D;
            this.grpToCounselor.Location = new System.Drawing.Point(348, 24);
            this.grpToCounselor.Name = "grpToCounselor";
            this.grpToCounselor.Required = false;
            this.grpToCounselor.Size = new System.Drawing.Size(252, 369);
            this.grpToCounselor.TabIndex = 2;
            this.grpToCounselor.TabStop = false;
            this.grpToCounselor.Text = "Selected Patients:";
            this.grpToCounselor.WidthFactor = 1D;
            // 
            // grdSelectedPatients
            // 
            this.grdSelectedPatients.AllowCellNavigation = false;
            this.grdSelectedPatients.BorderStyle = WinForms.BorderStyle.FixedSingle;
            this.grdSelectedPatients.DataRowTemplate = this.dataRowTemplate2;
            this.grdSelectedPatients.FixedColumnSplitter.Visible = false;
            this.grdSelectedPatients.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdSelectedPatients.Location = new System.Drawing.Point(7, 21);
            this.grdSelectedPatients.Name = "grdSelectedPatients";
            this.grdSelectedPatients.ReadOnly = true;
            this.grdSelectedPatients.RowSelectorPane.Visible = false;
            this.grdSelectedPatients.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdSelectedPatients.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSelectedPatients.Size = new System.Drawing.Size(238, 339);
            this.grdSelectedPatients.TabIndex = 0;
            this.grdSelectedPatients.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdSelectedPatients.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelectedPatients_MouseDoubleClick);
            // 
            // grpFromCounselor
            // 
            this.grpFromCounselor.Anchor = WinForms.AnchorStyles.Left;
            this.grpFromCounselor.AssociatedLabel = null;
            this.grpFromCounselor.CanGrowHorizontally = false;
            this.grpFromCounselor.CanGrowVertically = false;
            this.grpFromCounselor.Controls.Add(this.grdAvailiblePatients);
            this.grpFromCounselor.FixedHeight = 0D;
            this.grpFromCounselor.FixedWidth = 0D;
            this.grpFromCounselor.HeightFactor = 1D;
            this.grpFromCounselor.Location = new System.Drawing.Point(7, 24);
            this.grpFromCounselor.Name = "grpFromCounselor";
            this.grpFromCounselor.Required = false;
            this.grpFromCounselor.Size = new System.Drawing.Size(251, 369);
            this.grpFromCounselor.TabIndex = 1;
            this.grpFromCounselor.TabStop = false;
            this.grpFromCounselor.Text = "Patients:";
            this.grpFromCounselor.WidthFactor = 1D;
            // 
            // grdAvailiblePatients
            // 
            this.grdAvailiblePatients.AllowCellNavigation = false;
            this.grdAvailiblePatients.BorderStyle = WinForms.BorderStyle.FixedSingle;
            this.grdAvailiblePatients.DataRowTemplate = this.dataRowTemplate1;
            this.grdAvailiblePatients.FixedColumnSplitter.Visible = false;
            this.grdAvailiblePatients.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdAvailiblePatients.Location = new System.Drawing.Point(6, 21);
            this.grdAvailiblePatients.Name = "grdAvailiblePatients";
            this.grdAvailiblePatients.ReadOnly = true;
            this.grdAvailiblePatients.RowSelectorPane.Visible = false;
            this.grdAvailiblePatients.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdAvailiblePatients.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdAvailiblePatients.Size = new System.Drawing.Size(238, 339);
            this.grdAvailiblePatients.TabIndex = 0;
            this.grdAvailiblePatients.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdAvailiblePatients.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailiblePatients_MouseDoubleClick);
            // 
            // colPatientId
            // 
            this.colPatientId.VisibleIndex = 0;
            this.colPatientId.Width = 90;
            // 
            // colPatientName
            // 
            this.colPatientName.Title = "Patient Name";
            this.colPatientName.VisibleIndex = 1;
            this.colPatientName.Width = 130;
            // 
            // patientid
            // 
            this.patientid.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.patientid.VisibleIndex = 0;
            this.patientid.Width = 90;
            // 
            // patientname
            // 
            this.patientname.SortDirection = Xceed.Grid.SortDirection.None;
            this.patientname.Title = "Patient Name";
            this.patientname.VisibleIndex = 1;
            this.patientname.Width = 130;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 410);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(609, 31);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((WinForms.AnchorStyles)((WinForms.AnchorStyles.Bottom | WinForms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = WinForms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(437, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = WinForms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(525, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ClientCheckInNotificationSetup
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(609, 441);
            this.Controls.Add(this.pnlGrids);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = WinForms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(625, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(625, 480);
            this.Name = "ClientCheckInNotificationSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Patient Notification List";
            this.pnlGrids.ResumeLayout(false);
            this.pnlGrids.PerformLayout();
            this.grpToCounselor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedPatients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpFromCounselor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailiblePatients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Closes at once when nothing has moved since the last load or save; otherwise it asks
        /// first.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                if (isDirty == true)
                { 
                    // Yes saves and leaves the dialog open; No closes it without saving.
                    if (WinForms.MessageBox.Show("Do you want to save your changes?", "Save Changes", WinForms.MessageBoxButtons.YesNo) == WinForms.DialogResult.Yes)
                        SaveData();
                    else
                        Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                // Event handlers are the outermost callers, so they show the error here instead of
                // rethrowing.
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }
    
        /// <summary>
        /// Rebuilds the left grid's columns and its binding over availibleCollection. It must run
        /// after each LoadData, because LoadData swaps in a new list and the previous BindingSource
        /// would still wrap the old one.
        /// </summary>
        private void BindAvailiblePatients()
        {
            string METHOD_NAME = "BindAvailiblePatients";
            try
            {
                // Columns are cleared first because this runs again on every combo change; without
                // the clear, each rebind would add the columns again.
                grdAvailiblePatients.Columns.Clear();
                // Recreates the three columns after the clear above.
                this.InitAvailibleGrid();

                // BeginInit and EndInit bracket the data source change, so the grid rebuilds its
                // rows once, at EndInit.
                this.grdAvailiblePatients.BeginInit();
                // Drops any property bindings left from an earlier bind before the new DataSource
                // is set.
                this.grdAvailiblePatients.DataBindings.Clear();
                this.grdAvailiblePatients.AllowCellNavigation = false;
                // Each bind creates a new BindingSource over the newly loaded list. The move
                // handlers read this field, so it must be reassigned on every bind.
                bsAvailible = new WinForms.BindingSource();
                // The source wraps the list object itself, so later Add, Remove and Clear calls on
                // bsAvailible change availibleCollection.
                bsAvailible.DataSource = availibleCollection;
                this.grdAvailiblePatients.DataSource = bsAvailible;
                this.grdAvailiblePatients.EndInit();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                // Helper methods add this class and method to the exception's call stack and
                // rethrow, leaving the display to the calling event handler.
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Same steps as BindAvailiblePatients, for the right grid over selectedCollection;
        /// SaveData later reads the rows this grid shows.
        /// </summary>
        private void BindSelectedPatients()
        {
            string METHOD_NAME = "BindEligibleControls";
            try
            {
                grdSelectedPatients.Columns.Clear();
                this.InitSelectedGrid();

                this.grdSelectedPatients.BeginInit();
                this.grdSelectedPatients.DataBindings.Clear();
                this.grdSelectedPatients.AllowCellNavigation = false;
                this.bsSelected = new WinForms.BindingSource();
                this.bsSelected.DataSource = selectedCollection;
                this.grdSelectedPatients.DataSource = bsSelected;
                this.grdSelectedPatients.EndInit();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Adds three bound columns named after PatientSelectionEntry properties: a hidden
        /// PatientID, then DisplayID and FullName shown side by side.
        /// </summary>
        private void InitAvailibleGrid()
        {
            string METHOD_NAME = "InitEligibleGrid";
            try
            {
                // The hidden PatientID column must stay, because the move and save code read
                // Cells["PatientID"] to find the entry.
                Xceed.Grid.DataBoundColumn actualidcol = new Xceed.Grid.DataBoundColumn("PatientID");
                actualidcol.Visible = false;

                // Field names have to match PatientSelectionEntry property names, or the cells
                // stay empty.
                Xceed.Grid.DataBoundColumn idcol = new Xceed.Grid.DataBoundColumn("DisplayID");
                idcol.Visible = true;
                idcol.VisibleIndex = 0;
                idcol.Title = "Patient ID";
                // With the 238-pixel grid, each visible column is 238 / 2 - 10 = 109 pixels wide.
                idcol.Width = this.grdAvailiblePatients.Width / 2 - 10;

                Xceed.Grid.DataBoundColumn namecol = new Xceed.Grid.DataBoundColumn("FullName");
                namecol.Visible = true;
                namecol.VisibleIndex = 1;
                namecol.Title = "Patient Name";
                // Same width as the id column, so the two visible columns take equal space.
                namecol.Width = this.grdAvailiblePatients.Width / 2 - 10;

                // Columns are added hidden id first; VisibleIndex 0 and 1 set the order the user
                // sees.
                this.grdAvailiblePatients.Columns.Add(actualidcol);
                this.grdAvailiblePatients.Columns.Add(idcol);
                this.grdAvailiblePatients.Columns.Add(namecol);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Gives the right grid the same three columns as the left one, so an entry moved across
        /// shows the same fields.
        /// </summary>
        private void InitSelectedGrid()
        {
            string METHOD_NAME = "InitToGrid";
            try
            {
                // MoveBack and SaveData read Cells["PatientID"] from this grid, so this hidden
                // column is needed here as well.
                Xceed.Grid.DataBoundColumn actualidcol = new Xceed.Grid.DataBoundColumn("PatientID");
                actualidcol.Visible = false;

                Xceed.Grid.DataBoundColumn idcol = new Xceed.Grid.DataBoundColumn("DisplayID");
                idcol.Visible = true;
                idcol.VisibleIndex = 0;
                idcol.Title = "Patient ID";
                // Widths come from grdAvailiblePatients. Both grids are 238 pixels wide, so the
                // columns in the two grids match.
                idcol.Width = this.grdAvailiblePatients.Width / 2 - 10;

                Xceed.Grid.DataBoundColumn namecol = new Xceed.Grid.DataBoundColumn("FullName");
                namecol.Visible = true;
                namecol.VisibleIndex = 1;
                namecol.Title = "Patient Name";
                // For example, a 238-pixel grid gives 238 / 2 - 10 = 109 pixels here too.
                namecol.Width = this.grdAvailiblePatients.Width / 2 - 10;

                this.grdSelectedPatients.Columns.Add(actualidcol);
                this.grdSelectedPatients.Columns.Add(idcol);
                this.grdSelectedPatients.Columns.Add(namecol);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #region List Methods
        /// <summary>
        /// Fills both combos from server views and sets their starting selections. It reads
        /// MainSDIForm, so it needs Display to have set that first.
        /// </summary>
        public void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";
            try
            {
                // add counselor to counselor select control
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "id", "full_name", "counselors_v", this.cboCounselor, null, true, false);
                // Picks the first counselor. If the combo has no items, setting index 0 throws,
                // and Display reports that as a TortaraException.
                this.cboCounselor.SelectedIndex = 0;
                // Lists only rows matching active_user=1, keyed by id and shown by full_name.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "full_name", "common_user_profile_v", cboWhoToNotify, "active_user=1");
                // Gives cboWhoToNotify a selection even when the logged-in user is not in the
                // list.
                cboWhoToNotify.SelectedIndex = 0;
                // Defaults the target to the logged-in user. The loop below picks the same row by
                // comparing the id column. If the user is not in the list, the first row chosen
                // above stays selected.
                cboWhoToNotify.SelectedValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;
                // Items are cast to DataRowView in the foreach, so this relies on FillBoundCombo
                // binding rows from a data view.
                foreach (DataRowView user  in cboWhoToNotify.Items)
                {
                    if (Convert.ToInt32(user["id"]) == ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)
                    {
                        cboWhoToNotify.SelectedItem = user;
                        // Stops at the first matching row.
                        break;
                    }
                }

                // Only users with this permission may pick someone else; otherwise the requests
                // are saved for the user chosen above.
                cboWhoToNotify.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, (short)53);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #endregion List Methods

        /// <summary>
        /// Reads both combo selections and fetches the counselor's patients and the user's saved
        /// requests. It then rebuilds availibleCollection and selectedCollection so that a saved
        /// patient is not also listed on the left. Both lists are replaced, so the two Bind methods
        /// must run afterwards.
        /// </summary>
        private void LoadData()
        { 
            string METHOD_NAME = "LoadData()";
            // The ids are copied into locals because the Task.Run lambdas below run on pool
            // threads, where the combos should not be read.
            int workingCounselorId;
            int workingUserId;
            
            try
            {
                // Shows the wait cursor during the two blocking service calls; the finally block
                // puts it back.
                this.Cursor = WinForms.Cursors.WaitCursor;
                System.Collections.ArrayList paramArray = new System.Collections.ArrayList();
                paramArray.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@counselor_id", System.Data.SqlDbType.Int, 10, System.Data.ParameterDirection.Input, cboCounselor.SelectedValue));
                // A DBNull counselor selection is sent as counselor id 0.
                workingCounselorId = cboCounselor.SelectedValue != DBNull.Value ?
                    Convert.ToInt32(cboCounselor.SelectedValue) :
                    0;
                // There is no DBNull fallback here, and Convert.ToInt32 throws on DBNull, so a
                // user must be selected.
                workingUserId = Convert.ToInt32(cboWhoToNotify.SelectedValue);

                // Task.Run runs the wrapper on the thread pool, so any await inside it has no UI
                // context to resume on, and blocking on Result from the UI thread does not wait on
                // itself. The dialog does not repaint until both calls return. A failure inside
                // the task arrives wrapped in an AggregateException, so it reaches the general
                // catch below rather than the SqlException or TortaraException ones.
                availibleCollection = System.Threading.Tasks.Task.Run(() => CheckInNotificationServiceWrapper.GetPatientsForSelectionList(MainSDIForm.Server, workingCounselorId)).Result.OrderBy(p => p.DisplayID).ToList();
                // Sorting by ClientDisplayID gives the selected grid its initial order. Patients
                // moved later are appended at the end of either list.
                notificationsForUser = System.Threading.Tasks.Task.Run(() => CheckInNotificationServiceWrapper.GetNotificationRequestsForUser(MainSDIForm.Server, workingUserId)).Result.OrderBy(p => p.ClientDisplayID).ToList();
                // The lists now match the server, so there is nothing unsaved.
                isDirty = false;
                // A new list rather than a cleared one; the old bsSelected keeps wrapping the
                // previous list until BindSelectedPatients runs.
                selectedCollection = new List<PatientSelectionEntry>();
                foreach (CheckInNotificationEntry entry in notificationsForUser)
                {
                    // Copies the saved request's ClientDisplayID, ClientName and ClientID into the
                    // same fields the left side uses, so entries from either source fit the same
                    // grid columns.
                    selectedCollection.Add(new PatientSelectionEntry() { DisplayID = entry.ClientDisplayID, FullName = entry.ClientName, PatientID = entry.ClientID });

                    // Removing each saved patient from the available list keeps a patient in one
                    // grid only. SingleOrDefault throws if the same PatientID appears twice in the
                    // selection list. It returns null when the saved patient is not under the
                    // chosen counselor, and that patient then shows only on the selected side. For
                    // example, counselor patients 1, 2 and 3 with saved requests for 2 and 9 give
                    // available {1, 3} and selected {2, 9}.
                    PatientSelectionEntry entryToRemove = availibleCollection.Where(p => p.PatientID == entry.ClientID).SingleOrDefault();
                    if (entryToRemove != null)
                        availibleCollection.Remove(entryToRemove);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
            finally
            {
                // Runs on success and on failure, so a failed load does not leave the wait cursor
                // showing.
                this.Cursor = WinForms.Cursors.Default;
            }
        }
        /// <summary>
        /// Add button: moves the left grid's current patient to the right list.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnTransfer_Click";
            try
            {
                this.MoveForward();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }    
        }

        /// <summary>
        /// Moves the left grid's current patient to the end of the right list; the Add button and a
        /// double-click on the left grid both call it. For example, left {1, 3} and right {2, 9},
        /// with 3 current, become left {1} and right {2, 9, 3}.
        /// </summary>
        private void MoveForward()
        {
            string METHOD_NAME = "MoveForward";
            try
            {
                // CurrentRow is null when the grid is empty or no row is current, and then nothing
                // moves.
                if (grdAvailiblePatients.CurrentRow != null)
                {
                    // BeginInit and EndInit on both grids batch the remove and the add into a
                    // single update per grid.
                    grdAvailiblePatients.BeginInit();
                    grdSelectedPatients.BeginInit();

                    Xceed.Grid.DataRow currentDataRow = (Xceed.Grid.DataRow)grdAvailiblePatients.CurrentRow;
                    // The key comes from the hidden PatientID cell, because DisplayID is only for
                    // showing.
                    Int32 workingPatientID = Convert.ToInt32(currentDataRow.Cells["PatientID"].Value);
                    // Looks the entry up by id in the list behind the left grid; SingleOrDefault
                    // throws if two entries share that id.
                    PatientSelectionEntry entryToRemove = availibleCollection.Where(a => a.PatientID == workingPatientID).SingleOrDefault();
                    // Add and Remove go through the BindingSource, which wraps the List itself, so
                    // availibleCollection and selectedCollection change along with the grids.
                    // Remove runs before Add, so the entry is never in both lists at once.
                    bsAvailible.Remove(entryToRemove);
                    bsSelected.Add(entryToRemove);
                    // Marks the change so that Close offers to save.
                    isDirty = true;
                   
                    grdAvailiblePatients.EndInit();
                    grdSelectedPatients.EndInit();
                    // Repaints the right grid once both grids have left their batch update.
                    grdSelectedPatients.Refresh();
                }
            }
             catch( Tortara.Framework.ExceptionManagement.TortaraException appException )
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch(Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch( Exception exception )
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Remove button: returns the right grid's current patient to the left list.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnRemove_Click";
            try
            {
                this.MoveBack();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        /// <summary>
        /// The reverse of MoveForward: the right grid's current patient goes to the end of the left
        /// list, which is not re-sorted. For example, right {2, 9} and left {1, 3}, with 9 current,
        /// become right {2} and left {1, 3, 9}.
        /// </summary>
        private void MoveBack()
        {
            string METHOD_NAME = "MoveBack";
            try
            {
                // As in MoveForward, nothing moves when the selected grid has no current row.
                if (grdSelectedPatients.CurrentRow != null)
                {
                    grdAvailiblePatients.BeginInit();
                    grdSelectedPatients.BeginInit();

                    Xceed.Grid.DataRow currentDataRow = (Xceed.Grid.DataRow)grdSelectedPatients.CurrentRow;
                    // Reads the hidden PatientID cell that InitSelectedGrid adds.
                    Int32 workingPatientID = Convert.ToInt32(currentDataRow.Cells["PatientID"].Value);
                    // The entry is looked up in selectedCollection because bsSelected wraps that
                    // list, so it holds whatever the right-hand grid currently shows.
                    PatientSelectionEntry entryToReturn = selectedCollection.Where(a => a.PatientID == workingPatientID).SingleOrDefault();
                    // Add runs before Remove here, so the entry is briefly in both lists; once
                    // both calls finish it is only on the left.
                    bsAvailible.Add(entryToReturn);
                    bsSelected.Remove(entryToReturn);
                    isDirty = true;

                    grdAvailiblePatients.EndInit();
                    grdSelectedPatients.EndInit();
                    grdSelectedPatients.Refresh();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Moves every left entry to the right, in the left grid's order and after the entries
        /// already selected. For example, left {1, 3} and right {2, 9} become left {} and right {2,
        /// 9, 1, 3}.
        /// </summary>
        private void btnTransferAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnTransferAll_Click";
            try
            {
                // Both grids are batched so that the whole transfer redraws once.
                grdAvailiblePatients.BeginInit();
                grdSelectedPatients.BeginInit();

                // Enumerating bsAvailible while adding to bsSelected works because they wrap
                // different lists. The source is cleared after the loop, since removing inside it
                // would change the list being enumerated and throw.
                foreach(var entry in bsAvailible)
                    bsSelected.Add(entry);

                // Empties availibleCollection itself, because bsAvailible wraps that list.
                bsAvailible.Clear();
                // Set even when the left list was already empty and nothing moved.
                isDirty = true;
                grdAvailiblePatients.EndInit();
                grdSelectedPatients.EndInit();
                grdSelectedPatients.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        /// <summary>
        /// Save button: runs SaveData and shows any error it raises.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                SaveData();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
            finally
            {
                // Resets the wait cursor that SaveData sets, including when SaveData throws.
                this.Cursor = WinForms.Cursors.Default;
            }
        }

        /// <summary>
        /// Sends the right grid's patients as the full request list for the user chosen in
        /// cboWhoToNotify, then clears isDirty. The Save button calls it, and so does Close when
        /// the user answers Yes.
        /// </summary>
        private void SaveData()
        {
            string METHOD_NAME = "SaveData()";
            int workingUserID;

            try
            {
                // When save permission is lacking, a message is shown and nothing is sent; isDirty
                // stays as it was.
                if (mbHasSavePermission == false)
                {
                    WinForms.MessageBox.Show("You have insufficient security permissions to perform this operation.", "Application Message");
                    return;
                }

                this.Cursor = WinForms.Cursors.WaitCursor;
                List<CheckInNotificationEntry> entries = new List<CheckInNotificationEntry>();

                // The logged-in user's id, read once and stamped on every entry as the requester.
                int userId = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;
                // Entries are built from the rows shown in the selected grid and matched back to
                // selectedCollection by the hidden PatientID column. SingleOrDefault throws if
                // that id appears twice.
                foreach(Xceed.Grid.DataRow selectedRow in grdSelectedPatients.DataRows)
                {
                    // Entries follow the grid's row order, and each is keyed by the hidden
                    // PatientID cell.
                    int workingPatientID = Convert.ToInt32(selectedRow.Cells["PatientID"].Value);
                    PatientSelectionEntry entry = selectedCollection.Where(i => i.PatientID == workingPatientID).SingleOrDefault();

                    // RequestingUserID is the logged-in user, while the DTO's UserID is the user
                    // chosen to be notified. The two differ when someone sets up notifications for
                    // another user. The request date is local time from DateTime.Now.
                    entries.Add(new CheckInNotificationEntry()
                    {
                        ClientDisplayID = entry.DisplayID,
                        ClientID = entry.PatientID,
                        ClientName = entry.FullName,
                        NotificationRequestDate = DateTime.Now,
                        RequestingUserID = userId
                    });
                }
                // Read at save time. Since a change to this combo reloads the lists once Display
                // has finished, this is the user whose requests the right grid shows.
                workingUserID = Convert.ToInt32(cboWhoToNotify.SelectedValue);
                // The whole selected list goes in one DTO for the chosen user, as an empty list
                // when nothing is selected. The same Task.Run and Result pattern as in LoadData
                // applies: the UI waits, and failures arrive as AggregateException.
                _ = System.Threading.Tasks.Task.Run(() => CheckInNotificationServiceWrapper.SaveNotificationRequestsForUser(MainSDIForm.Server, new CheckInNotificationDTO() { UserID = workingUserID, NotificationEntries = entries })).Result;

                // The cursor is reset before the message box so the wait cursor is not shown while
                // the user reads it.
                this.Cursor = WinForms.Cursors.Arrow;
                // Cleared only after the service call returns; if it throws, isDirty stays set and
                // closing still offers to save.
                isDirty = false;
                // Confirms the save; the dialog stays open.
                WinForms.MessageBox.Show("Notification Request Saved.");
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw appException;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Returns every selected entry to the left list, after the entries still there; neither
        /// list is re-sorted. For example, right {2, 9} and left {1} become right {} and left {1,
        /// 2, 9}.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnRemoveAll_Click";
            try
            {
                grdAvailiblePatients.BeginInit();
                grdSelectedPatients.BeginInit();

                // Same pattern as Add All, in the other direction: copy every entry first, then
                // clear the source once the loop ends.
                foreach (var entry in bsSelected)
                    bsAvailible.Add(entry);

                // Empties selectedCollection itself, because bsSelected wraps it; a save
                // afterwards sends an empty entry list.
                bsSelected.Clear();
                // Set even when the right list was already empty.
                isDirty = true;
                grdAvailiblePatients.EndInit();
                grdSelectedPatients.EndInit();
                grdSelectedPatients.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }
        /// <summary>
        /// After loading, each counselor change runs the same LoadData-then-bind sequence Display
        /// uses. The left list comes from the new counselor, and the right list is fetched again
        /// for the unchanged user.
        /// </summary>
        private void cboCounselor_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboCounselor_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    // Reloading rebuilds both lists from the server, so moves not yet saved are
                    // discarded when the counselor changes.
                    LoadData();
                    // Rebinding is needed because LoadData replaced both lists and the old sources
                    // still wrap the previous ones.
                    BindAvailiblePatients();
                    BindSelectedPatients();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }    
        }

        /// <summary>
        /// A double-click anywhere on the right grid, including the header or empty space, acts on
        /// the current row, which may not be the row under the pointer.
        /// </summary>
        private void grdSelectedPatients_MouseDoubleClick(object sender, WinForms.MouseEventArgs e)
        {
            string METHOD_NAME = "grdSelectedPatients_MouseDoubleClick";
            try
            {
                this.MoveBack();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }    
        }

        /// <summary>
        /// As with the right grid, a double-click here moves the current row rather than the row
        /// under the pointer.
        /// </summary>
        private void grdAvailiblePatients_MouseDoubleClick(object sender, WinForms.MouseEventArgs e)
        {
            string METHOD_NAME = "grdAvailiblePatients_MouseDoubleClick";
            try
            {
                this.MoveForward();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }    
        }

        /// <summary>
        /// The counselor stays as chosen. The left list is fetched again and filtered against the
        /// new user's saved requests, and the right list shows that user's requests.
        /// </summary>
        private void cboWhoToNotify_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboWhoToNotify_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    // Changing the target user loads that user's saved requests; unsaved moves are
                    // discarded.
                    LoadData();
                    // Rebinds both grids over the lists LoadData just rebuilt.
                    BindAvailiblePatients();
                    BindSelectedPatients();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(appException);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }    
        }
    }
}
