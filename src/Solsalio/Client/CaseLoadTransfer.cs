/*
 * Runs a modal dialog that moves patients from one counselor's caseload to another's and then
 * submits the result. Display binds both counselor combos from code tables, reads the Admin save
 * permission, attaches the combo handlers and blocks in ShowDialog. Choosing a counselor on either
 * side retrieves that counselor's patients into its own DataSet. It then rebuilds the matching
 * grid's columns and hooks that grid's CurrencyManager and double-click handlers. Transfer,
 * Transfer All and a double-click in the To grid copy rows cell by cell between the grids, reading
 * at the CurrencyManager position. The server is not called again until Save sends every To-grid
 * ID with the To counselor and checks the returned error code.
 */
using System;

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;

using Xceed.Grid;
using Xceed.UI.ListControl;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{

    /// <summary>
    /// This dialog moves patients between two counselors' caseloads. Each grid is filled from its
    /// own DataSet by the same retrieval procedure, keyed on that side's counselor. Moves affect
    /// only the grids until Save sends the To list.
    /// </summary>
    internal class CaseLoadTransfer : System.Windows.Forms.Form
    {
        /// <summary>
        /// These values index columnInfo for the From grid. Their order must match the column order
        /// of the retrieved table, because BindFromControls maps columnInfo[i] onto grid column i.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// colActualPatientId is 0, colPatientId is 1 and colPatientName is 2. The transfer
            /// handlers read and write cells by the literal indexes 0, 1 and 2, so these values
            /// also fix which cell holds the ID that Save sends.
            /// </summary>
            colActualPatientId,colPatientId, colPatientName
        }
        /// <summary>
        /// Designer-created container that Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NStandardCombo cboToCounselor;
        private Tortara.Framework.Controls.NLabel lblToCounselor;
        private Tortara.Framework.Controls.NStandardCombo cboFromCounselor;
        private Tortara.Framework.Controls.NLabel lblFromCounselor;
        private Tortara.Framework.Controls.NPanel pnlGrids;
        private Tortara.Framework.Controls.NGroupBox grpFromCounselor;
        /// <summary>
        /// Read-only, single-selection grid for the From counselor's patients. Each From selection
        /// points its DataSource at a newly retrieved table, and the transfer handlers remove rows
        /// from it at cmFromGrid.Position.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdFromCounselor;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NGroupBox grpToCounselor;
        /// <summary>
        /// Read-only, single-selection grid for the To counselor. It holds the patients retrieved
        /// for that counselor plus any rows moved in, and btnSave_Click sends cell 0 of every row
        /// it holds.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdToCounselor;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Tortara.Framework.Controls.NButton btnTransfer;
        private Tortara.Framework.Controls.NButton btnRemove;
        private Tortara.Framework.Controls.NButton btnTransferAll;
        private Xceed.Grid.Column patientid;
        private Xceed.Grid.Column patientname;
        /// <summary>
        /// Looked up from BindingContext each time the From grid is bound, so it is null until the
        /// first non-zero From selection. Its Position picks the row that Transfer and Transfer All
        /// read and remove.
        /// </summary>
        private System.Windows.Forms.CurrencyManager cmFromGrid;
        /// <summary>
        /// The To grid's counterpart, set in BindToControls. Its Position picks the row that
        /// btnRemove_Click reads and removes.
        /// </summary>
        private System.Windows.Forms.CurrencyManager cmToGrid;
        /// <summary>
        /// Each counselor selection replaces this with a freshly retrieved DataSet. The grids bind
        /// to Tables[0].
        /// </summary>
        private DataSet dsFromCounselor = new DataSet();
        /// <summary>
        /// Replaced on each non-zero To selection. Rebinding to the new table drops whatever the To
        /// grid showed before, including rows moved in from the From grid.
        /// </summary>
        private DataSet dsToCounselor = new DataSet();
        /// <summary>
        /// Backing field for MainSDIForm, set in Display.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Column metadata for the From grid, rebuilt by InitFromGrid on each binding and indexed
        /// by gridColumns. BindFromControls and Grid.ResizeGridColumns both read it.
        /// </summary>
        private ColumnInfo[] columnInfo;
        /// <summary>
        /// This name is pushed onto the call stack of every exception raised in this class.
        /// </summary>
        private string CLASS_NAME = "CaseLoadTransfer";

        /// <summary>
        /// This enum has the same order as gridColumns and is used only for the To grid's
        /// columninfo. The two must stay aligned, because rows are copied between the grids cell by
        /// cell.
        /// </summary>
        private enum gridcolumns
        {
            colActualPatientID, colPatientID, colPatientname
        }

        /// <summary>
        /// The To grid's column metadata, rebuilt by InitToGrid and indexed by gridcolumns. Its
        /// name differs from columnInfo only in letter case, so check which array an edit touches.
        /// </summary>
        private ColumnInfo[] columninfo;
        private Xceed.Grid.Column colPatientId;
        private Xceed.Grid.Column colPatientName;
        /// <summary>
        /// Set to 3 in InitFromGrid and used only as the length of columnInfo.
        /// </summary>
        private int gridColumnsCount;
        private Tortara.Framework.Controls.NButton btnSave;
        /// <summary>
        /// Set to 3 in InitToGrid and used only as the length of columninfo.
        /// </summary>
        private int gridcolumnsCount;

        /// <summary>
        /// This defaults to true until Display reads the Admin save permission.
        /// </summary>
        private bool mbHasSavePermission = true;

        /// <summary>
        /// Code tables taken from the main form's application object in Display. LoadCombos and the
        /// From-combo rebinding after a save both bind from this reference.
        /// </summary>
        private Tortara.Framework.Common.CodeTable ctCodeTables;

        /// <summary>
        /// Managed components are released only when disposing is true. The base class then
        /// disposes the form and its controls.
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
        /// <summary>
        /// Display sets this property. The save reads the user ID and code tables through it.
        /// </summary>
        public MainForm MainSDIForm
        {
            get{ 	return _mainForm;	}
            set{	_mainForm=value; 	}
        }
        /// <summary>
        /// Every action is disabled until a From and a To counselor are both chosen. The To combo
        /// stays disabled until a From counselor is picked.
        /// </summary>
        public CaseLoadTransfer()
        {
            // InitializeComponent must run first, because the lines below set properties on
            // controls it creates. btnSave is already disabled by the designer, so it is not set
            // again here.
            InitializeComponent();

            btnTransferAll.Enabled = false;
            btnTransfer.Enabled = false;
            btnRemove.Enabled = false;
            cboToCounselor.Enabled = false;
        }

        /// <summary>
        /// The selection handlers are attached only after LoadCombos has set both combos to 0. That
        /// initial assignment therefore does not trigger a patient retrieval. ShowDialog blocks
        /// until the dialog closes.
        /// </summary>
        public void Display(Tortara.Framework.Forms.SdiForm SDIForm)
        {
            // Method name recorded in the call-stack frame of any exception raised here.
            String strMethodName = "Display";

            try
            {
                // The cast throws if SDIForm is not a MainForm. The general catch below then wraps
                // the failure for the caller.
                MainSDIForm = (MainForm)SDIForm;

                // Must be set before LoadCombos, which binds both combos from this reference.
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                // Runs before the handlers are attached, so its assignments of 0 load no patients.
                LoadCombos();

                // The Admin module's Admin permission decides whether Save can be enabled and
                // whether btnSave_Click proceeds.
                mbHasSavePermission = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)Common.eModuleType.Admin, (int)Common.AdminPermissions.Admin);

                // From here on, every change in either combo's value runs its handler, and that
                // handler may call the remote service.
                cboFromCounselor.SelectedValueChanged += new EventHandler(cboFromCounselor_SelectedValueChanged);
                cboToCounselor.SelectedValueChanged += new EventHandler(cboToCounselor_SelectedValueChanged);

                // Display does not return until the dialog is closed, whether by btnClose_Click,
                // by a successful save or by the window's own close.
                this.ShowDialog();
            }
            catch (TortaraException Err)
            {
                // A framework exception gets this frame added and is rethrown. Any other exception
                // is wrapped with the class and method name.
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                // The same exception object is rethrown, so the caller sees the frames accumulated
                // in CallStack.
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                // An empty message is passed, and the wrapped SqlException carries the detail. The
                // SqlException clause has to stay ahead of the System.Exception one, because C#
                // rejects a general catch placed before a more specific one.
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }

        /// <summary>
        /// Designer layout. btnSave starts disabled and btnRemove starts hidden. The selection
        /// handlers only change Enabled, so Remove stays invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseLoadTransfer));
            this.pnlGrids = new Tortara.Framework.Controls.NPanel();
            this.btnTransferAll = new Tortara.Framework.Controls.NButton();
            this.btnRemove = new Tortara.Framework.Controls.NButton();
            this.btnTransfer = new Tortara.Framework.Controls.NButton();
            this.grpToCounselor = new Tortara.Framework.Controls.NGroupBox();
            this.grdToCounselor = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grpFromCounselor = new Tortara.Framework.Controls.NGroupBox();
            this.grdFromCounselor = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.colPatientId = new Xceed.Grid.Column();
            this.colPatientName = new Xceed.Grid.Column();
            this.patientid = new Xceed.Grid.Column();
            this.patientname = new Xceed.Grid.Column();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboToCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblToCounselor = new Tortara.Framework.Controls.NLabel();
            this.cboFromCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFromCounselor = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlGrids.SuspendLayout();
            this.grpToCounselor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdToCounselor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpFromCounselor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFromCounselor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrids
            // 
            this.pnlGrids.AssociatedLabel = null;
            this.pnlGrids.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrids.CanGrowHorizontally = false;
            this.pnlGrids.CanGrowVertically = false;
            this.pnlGrids.Controls.Add(this.btnTransferAll);
            this.pnlGrids.Controls.Add(this.btnRemove);
            this.pnlGrids.Controls.Add(this.btnTransfer);
            this.pnlGrids.Controls.Add(this.grpToCounselor);
            this.pnlGrids.Controls.Add(this.grpFromCounselor);
            this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrids.FixedHeight = 0D;
            this.pnlGrids.FixedWidth = 0D;
            this.pnlGrids.HeightFactor = 1D;
            this.pnlGrids.Location = new System.Drawing.Point(0, 34);
            this.pnlGrids.Name = "pnlGrids";
            this.pnlGrids.Required = false;
            this.pnlGrids.Size = new System.Drawing.Size(609, 376);
            this.pnlGrids.TabIndex = 27;
            this.pnlGrids.WidthFactor = 1D;
            // 
            // btnTransferAll
            // 
            this.btnTransferAll.AssociatedLabel = null;
            this.btnTransferAll.AssociatedMenuName = null;
            this.btnTransferAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NotFunctionCritical;
            this.btnTransferAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTransferAll.Location = new System.Drawing.Point(259, 166);
            this.btnTransferAll.Name = "btnTransferAll";
            this.btnTransferAll.Required = false;
            this.btnTransferAll.Size = new System.Drawing.Size(88, 23);
            this.btnTransferAll.TabIndex = 3;
            this.btnTransferAll.Text = "Transfer &All ->>";
            this.btnTransferAll.UseVisualStyleBackColor = true;
            this.btnTransferAll.Click += new System.EventHandler(this.btnTransferAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AssociatedLabel = null;
            this.btnRemove.AssociatedMenuName = null;
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NotFunctionCritical;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.btnTransfer.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NotFunctionCritical;
            this.btnTransfer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTransfer.Location = new System.Drawing.Point(259, 137);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Required = false;
            this.btnTransfer.Size = new System.Drawing.Size(88, 23);
            this.btnTransfer.TabIndex = 2;
            this.btnTransfer.Text = "&Transfer -->";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // grpToCounselor
            // 
            this.grpToCounselor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.grpToCounselor.AssociatedLabel = null;
            this.grpToCounselor.CanGrowHorizontally = false;
            this.grpToCounselor.CanGrowVertically = false;
            this.grpToCounselor.Controls.Add(this.grdToCounselor);
            this.grpToCounselor.FixedHeight = 0D;
            this.grpToCounselor.FixedWidth = 0D;
            this.grpToCounselor.HeightFactor = 1D;
            this.grpToCounselor.Location = new System.Drawing.Point(348, 7);
            this.grpToCounselor.Name = "grpToCounselor";
            this.grpToCounselor.Required = false;
            this.grpToCounselor.Size = new System.Drawing.Size(252, 369);
            this.grpToCounselor.TabIndex = 2;
            this.grpToCounselor.TabStop = false;
            this.grpToCounselor.Text = "To Counselor:";
            this.grpToCounselor.WidthFactor = 1D;
            // 
            // grdToCounselor
            // 
            this.grdToCounselor.AllowCellNavigation = false;
            this.grdToCounselor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdToCounselor.DataRowTemplate = this.dataRowTemplate2;
            this.grdToCounselor.FixedColumnSplitter.Visible = false;
            this.grdToCounselor.FixedHeaderRows.Add(this.groupByRow2);
            this.grdToCounselor.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdToCounselor.Location = new System.Drawing.Point(7, 21);
            this.grdToCounselor.Name = "grdToCounselor";
            this.grdToCounselor.ReadOnly = true;
            this.grdToCounselor.RowSelectorPane.Visible = false;
            this.grdToCounselor.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdToCounselor.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdToCounselor.Size = new System.Drawing.Size(238, 339);
            this.grdToCounselor.TabIndex = 0;
            this.grdToCounselor.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.groupByRow2.Visible = false;
            // 
            // grpFromCounselor
            // 
            this.grpFromCounselor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.grpFromCounselor.AssociatedLabel = null;
            this.grpFromCounselor.CanGrowHorizontally = false;
            this.grpFromCounselor.CanGrowVertically = false;
            this.grpFromCounselor.Controls.Add(this.grdFromCounselor);
            this.grpFromCounselor.FixedHeight = 0D;
            this.grpFromCounselor.FixedWidth = 0D;
            this.grpFromCounselor.HeightFactor = 1D;
            this.grpFromCounselor.Location = new System.Drawing.Point(7, 7);
            this.grpFromCounselor.Name = "grpFromCounselor";
            this.grpFromCounselor.Required = false;
            this.grpFromCounselor.Size = new System.Drawing.Size(251, 369);
            this.grpFromCounselor.TabIndex = 1;
            this.grpFromCounselor.TabStop = false;
            this.grpFromCounselor.Text = "From Caseload:";
            this.grpFromCounselor.WidthFactor = 1D;
            // 
            // grdFromCounselor
            // 
            this.grdFromCounselor.AllowCellNavigation = false;
            this.grdFromCounselor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdFromCounselor.DataRowTemplate = this.dataRowTemplate1;
            this.grdFromCounselor.FixedColumnSplitter.Visible = false;
            this.grdFromCounselor.FixedHeaderRows.Add(this.groupByRow1);
            this.grdFromCounselor.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdFromCounselor.Location = new System.Drawing.Point(6, 21);
            this.grdFromCounselor.Name = "grdFromCounselor";
            this.grdFromCounselor.ReadOnly = true;
            this.grdFromCounselor.RowSelectorPane.Visible = false;
            this.grdFromCounselor.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdFromCounselor.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdFromCounselor.Size = new System.Drawing.Size(238, 339);
            this.grdFromCounselor.TabIndex = 0;
            this.grdFromCounselor.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.groupByRow1.Visible = false;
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
            this.patientid.SortDirection = Xceed.Grid.SortDirection.Descending;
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
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.cboToCounselor);
            this.pnlTop.Controls.Add(this.lblToCounselor);
            this.pnlTop.Controls.Add(this.cboFromCounselor);
            this.pnlTop.Controls.Add(this.lblFromCounselor);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(609, 34);
            this.pnlTop.TabIndex = 26;
            this.pnlTop.WidthFactor = 1D;
            // 
            // cboToCounselor
            // 
            this.cboToCounselor.AssociatedLabel = this.lblToCounselor;
            this.cboToCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboToCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToCounselor.FormattingEnabled = true;
            this.cboToCounselor.IsDirty = false;
            this.cboToCounselor.Location = new System.Drawing.Point(460, 6);
            this.cboToCounselor.Name = "cboToCounselor";
            this.cboToCounselor.Required = false;
            this.cboToCounselor.Size = new System.Drawing.Size(144, 21);
            this.cboToCounselor.TabIndex = 1;
            // 
            // lblToCounselor
            // 
            this.lblToCounselor.AssociatedLabel = null;
            this.lblToCounselor.IsDataLabel = false;
            this.lblToCounselor.Location = new System.Drawing.Point(362, 9);
            this.lblToCounselor.Name = "lblToCounselor";
            this.lblToCounselor.Required = false;
            this.lblToCounselor.Size = new System.Drawing.Size(95, 15);
            this.lblToCounselor.TabIndex = 2;
            this.lblToCounselor.Text = "To Counselor:";
            // 
            // cboFromCounselor
            // 
            this.cboFromCounselor.AssociatedLabel = this.lblFromCounselor;
            this.cboFromCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFromCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFromCounselor.FormattingEnabled = true;
            this.cboFromCounselor.IsDirty = false;
            this.cboFromCounselor.Location = new System.Drawing.Point(108, 6);
            this.cboFromCounselor.Name = "cboFromCounselor";
            this.cboFromCounselor.Required = false;
            this.cboFromCounselor.Size = new System.Drawing.Size(144, 21);
            this.cboFromCounselor.TabIndex = 0;
            // 
            // lblFromCounselor
            // 
            this.lblFromCounselor.AssociatedLabel = null;
            this.lblFromCounselor.IsDataLabel = false;
            this.lblFromCounselor.Location = new System.Drawing.Point(12, 9);
            this.lblFromCounselor.Name = "lblFromCounselor";
            this.lblFromCounselor.Required = false;
            this.lblFromCounselor.Size = new System.Drawing.Size(95, 15);
            this.lblFromCounselor.TabIndex = 20;
            this.lblFromCounselor.Text = "From Caseload:";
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
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null; 
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(525, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CaseLoadTransfer
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(609, 441);
            this.Controls.Add(this.pnlGrids);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(625, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(625, 480);
            this.Name = "CaseLoadTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Case Load Transfer";
            this.pnlGrids.ResumeLayout(false);
            this.grpToCounselor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdToCounselor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpFromCounselor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFromCounselor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Closes the dialog, which lets the blocked ShowDialog call in Display return.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            String strMethodName = "btnClose_Click";

            try
            {
                this.Close();
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                // Event handlers show errors instead of rethrowing, so a failure never escapes to
                // the message loop.
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// Binds both counselor combos and clears their selection. It is called once from Display.
        /// Any failure is rethrown to Display's catch, which wraps it for Display's caller.
        /// </summary>
        private void LoadCombos()
        {
            String strMethodName = "LoadCombos";

            try
            {
                // Each combo is bound to its own code table: counselors who can give up a
                // caseload, and all counselors. Setting 0 leaves both combos with no selection.
                CodeTableExtensions.BindComboBox(ctCodeTables, new Tortara.Framework.Common.CodeTableItemCollection(), this.cboFromCounselor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCaseLoadCounselors);
                // No handler is attached yet, so this assignment does not retrieve anything.
                this.cboFromCounselor.SelectedValue = 0;

                // The To list is bound from a different code table than the From list, so the two
                // combos need not list the same counselors.
                CodeTableExtensions.BindComboBox(ctCodeTables, new Tortara.Framework.Common.CodeTableItemCollection(), this.cboToCounselor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCounselors);
                this.cboToCounselor.SelectedValue = 0;

            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
        /// <summary>
        /// Attached in Display. A non-zero value retrieves that counselor's patients and rebuilds
        /// the From grid, while zero only adjusts the buttons. Errors are shown rather than
        /// rethrown, because this runs from the message loop.
        /// </summary>
        private void cboFromCounselor_SelectedValueChanged(object sender, System.EventArgs e)
        {
            String strMethodName = "cboFromCounselor_SelectedValueChanged";

            try
            {
                // The wait cursor covers the blocking retrieval. The finally block restores it
                // even when the call fails.
                this.Cursor = Cursors.WaitCursor;

                // 0 is the "no counselor" value that LoadCombos assigns. The To combo is enabled
                // as soon as a From counselor is picked. The action buttons need both combos to be
                // non-zero.
                if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) != 0)
                {
                    // Enabling the To combo does not load it. The To grid fills only when the To
                    // value changes later.
                    this.cboToCounselor.Enabled = true;

                    // The action buttons are enabled here only if the To combo already holds a
                    // counselor. Otherwise the To handler enables them once a To counselor is
                    // chosen.
                    if (Convert.ToInt32(this.cboToCounselor.SelectedValue) != 0)
                    {
                        this.btnTransfer.Enabled = true;
                        this.btnRemove.Enabled = true;
                        this.btnTransferAll.Enabled = true;

                        // Save follows the Admin save permission read in Display, even when both
                        // counselors are chosen.
                        if (mbHasSavePermission)
                        {
                            this.btnSave.Enabled = true;
                        }
                        else
                        {
                            this.btnSave.Enabled = false;
                        }
                    }

                    // The only parameter is the From counselor, sent as a 4-byte Int straight from
                    // the combo's SelectedValue.
                    ArrayList arrayParameters = new ArrayList();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@counselor_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboFromCounselor.SelectedValue));
                    // Task.Run(...).Result blocks the UI thread until the service returns. A
                    // failure surfaces as an AggregateException and is handled by the general
                    // catch below.
                    dsFromCounselor = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("case_load_transfer_retrieve_patient_assigned_to_counselor_p", false, arrayParameters)).Result;

                    // Only the From grid is rebuilt. Rows already moved into the To grid stay
                    // there when the From counselor changes, and the From grid shows the new
                    // counselor's full list.
                    this.BindFromControls();
                }
                else 
                {
                    // Buttons are switched off only when both combos are at 0. Clearing just one
                    // combo leaves the buttons in their current state.
                    if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) == 0 && Convert.ToInt32(this.cboToCounselor.SelectedValue) == 0)
                    {
                        this.btnTransfer.Enabled = false;
                        this.btnTransferAll.Enabled = false;
                        this.btnRemove.Enabled = false;
                        this.btnSave.Enabled = false;
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// This rebuilds the From grid's columns from the retrieved table. The loop assumes the
        /// table has at least columnInfo.Length (3) columns.
        /// </summary>
        private void BindFromControls()
        {
            String strMethodName = "BindFromControls";

            try
            {
                // InitFromGrid must run first, because the loop below reads columnInfo, which
                // InitFromGrid creates.
                InitFromGrid();

                // BeginInit and EndInit batch the clearing, rebinding and column changes into a
                // single layout pass.
                this.grdFromCounselor.BeginInit();
                this.grdFromCounselor.DataBindings.Clear();
                // The loop below indexes Columns[i] right after DataSource is set. It therefore
                // relies on the grid producing one column for each column of the bound table.
                this.grdFromCounselor.Columns.Clear();
                this.grdFromCounselor.AllowCellNavigation = false;
                // Tables[0] throws if the retrieval returned no tables. The exception is wrapped
                // here and ends in the selection handler's Error.Show.
                this.grdFromCounselor.DataSource = dsFromCounselor.Tables[0];

                for (int i = 0; i < this.columnInfo.Length; i++)
                {
                    // With the metadata from InitFromGrid, column 0 is hidden, and columns 1 and 2
                    // show Patient ID and Patient Name.
                    this.grdFromCounselor.Columns[i].Visible = this.columnInfo[i].columnVisible;
                    this.grdFromCounselor.Columns[i].Title = this.columnInfo[i].columnLabel;
                    this.grdFromCounselor.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
                }

                this.grdFromCounselor.EndInit();

                // Runs after EndInit so that the columns being sized already exist. It uses the
                // width fields that InitFromGrid set.
                Grid.ResizeGridColumns(columnInfo, this.grdFromCounselor);
                // A new DataTable is bound on every retrieval, so the CurrencyManager is looked up
                // again and the position handler is attached to it.
                this.cmFromGrid = (CurrencyManager)this.BindingContext[grdFromCounselor.DataSource, grdFromCounselor.DataMember];
                this.cmFromGrid.PositionChanged += new EventHandler(this.cmFromGrid_PositionChanged);


                // The selected row follows the CurrencyManager position. The range check guards
                // the case where the position is outside the current rows.
                if (this.grdFromCounselor.DataRows.Count > 0)
                {
                    this.grdFromCounselor.SelectedRows.Clear();
                    this.grdFromCounselor.SelectedRows.Add(this.grdFromCounselor.DataRows[this.cmFromGrid.Position]);

                    if (this.cmFromGrid.Position >= 0 && this.grdFromCounselor.DataRows.Count > 0 && this.cmFromGrid.Position < this.grdFromCounselor.DataRows.Count)
                    {
                        this.grdFromCounselor.SelectedRows.Add(this.grdFromCounselor.DataRows[this.cmFromGrid.Position]);
                    }
                }

                // Runs after each rebinding so that the template cells send double-clicks to
                // btnTransfer_Click.
                this.CaptureFromGridEvents();
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
        /// <summary>
        /// This mirrors BindFromControls for the To grid, using columninfo and cmToGrid.
        /// </summary>
        private void BindToControls()
        {
            String strMethodName = "BindFromControls";

            try
            {
                // As on the From side, this must run before the loop reads columninfo.
                InitToGrid();

                this.grdToCounselor.BeginInit();
                this.grdToCounselor.DataBindings.Clear();
                this.grdToCounselor.Columns.Clear();
                this.grdToCounselor.AllowCellNavigation = false;
                // As on the From side, Tables[0] throws if the To retrieval returned no tables.
                this.grdToCounselor.DataSource = dsToCounselor.Tables[0];

                // Column i takes its visibility, title and display index from columninfo[i], so
                // the bound table needs at least three columns.
                for (int i = 0; i < this.columninfo.Length; i++)
                {
                    this.grdToCounselor.Columns[i].Visible = this.columninfo[i].columnVisible;
                    this.grdToCounselor.Columns[i].Title = this.columninfo[i].columnLabel;
                    this.grdToCounselor.Columns[i].VisibleIndex = this.columninfo[i].columnDisplayIndex;
                }

                this.grdToCounselor.EndInit();
                
                Grid.ResizeGridColumns(columninfo, this.grdToCounselor);
                // Replaces cmToGrid, which btnRemove_Click and cmToGrid_PositionChanged both read.
                this.cmToGrid = (CurrencyManager)this.BindingContext[grdToCounselor.DataSource, grdToCounselor.DataMember];
                this.cmToGrid.PositionChanged += new EventHandler(this.cmToGrid_PositionChanged);

    
                if (this.grdToCounselor.DataRows.Count > 0)
                {
                    this.grdToCounselor.SelectedRows.Clear();
                    this.grdToCounselor.SelectedRows.Add(this.grdToCounselor.DataRows[this.cmToGrid.Position]);

                    if (this.cmToGrid.Position >= 0 && this.grdToCounselor.DataRows.Count > 0 && this.cmToGrid.Position < this.grdToCounselor.DataRows.Count)
                    {
                        this.grdToCounselor.SelectedRows.Add(this.grdToCounselor.DataRows[this.cmToGrid.Position]);
                    }
                }

                // Re-attaches the To grid's double-click handler, which is how btnRemove_Click is
                // reached.
                this.CaptureToGridEvents();
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
        /// <summary>
        /// This sets column metadata for the From grid. Column 0 (Actual Patient ID) is hidden but
        /// still holds the ID that is saved. Each display index is the enum value plus 1: Patient
        /// ID gets 2 and Patient Name gets 3.
        /// </summary>
        private void InitFromGrid()
        {
            String strMethodName = "InitFromGrid";

            try
            {
                // 3 matches the member count of gridColumns. Adding a column means extending the
                // enum, this count, and the cell copies in the transfer handlers.
                this.gridColumnsCount = 3;
                // A fresh array is made on each call, so any field not set below keeps the array's
                // default value.
                this.columnInfo = new ColumnInfo[gridColumnsCount];

                this.columnInfo[(int)gridColumns.colActualPatientId].columnLabel = "Actual Patient ID";
                this.columnInfo[(int)gridColumns.colActualPatientId].columnVisible = false;
                // colActualPatientId is 0, so this display index is 1.
                this.columnInfo[(int)gridColumns.colActualPatientId].columnDisplayIndex = (int)gridColumns.colActualPatientId + 1;

                this.columnInfo[(int)gridColumns.colPatientId].columnLabel = "Patient ID";
                this.columnInfo[(int)gridColumns.colPatientId].columnVisible = true;
                this.columnInfo[(int)gridColumns.colPatientId].columnDisplayIndex = (int)gridColumns.colPatientId + 1;
                // Patient Name gets the whole width percentage (100) and Patient ID gets 0.
                this.columnInfo[(int)gridColumns.colPatientId].columnDisplayWidthPercent = 0;

                this.columnInfo[(int)gridColumns.colPatientName].columnLabel = "Patient Name";
                this.columnInfo[(int)gridColumns.colPatientName].columnVisible = true;
                this.columnInfo[(int)gridColumns.colPatientName].columnDisplayIndex = (int)gridColumns.colPatientName + 1;
                this.columnInfo[(int)gridColumns.colPatientName].columnDisplayWidth = 10;
                this.columnInfo[(int)gridColumns.colPatientName].columnDisplayWidthPercent = 100;
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
        /// <summary>
        /// This is the To-grid copy of InitFromGrid, and it must keep the same column order.
        /// Display indexes come out as 1, 2 and 3.
        /// </summary>
        private void InitToGrid()
        {
            String strMethodName = "InitToGrid";

            try
            {
                // Must equal the member count of gridcolumns, which mirrors gridColumns.
                this.gridcolumnsCount = 3;
                this.columninfo = new ColumnInfo[gridcolumnsCount];

                this.columninfo[(int)gridcolumns.colActualPatientID].columnLabel = "Actual Patient ID";
                this.columninfo[(int)gridcolumns.colActualPatientID].columnVisible = false;
                this.columninfo[(int)gridcolumns.colActualPatientID].columnDisplayIndex = (int)gridcolumns.colActualPatientID + 1;

                this.columninfo[(int)gridcolumns.colPatientID].columnLabel = "Patient ID";
                this.columninfo[(int)gridcolumns.colPatientID].columnVisible = true;
                this.columninfo[(int)gridcolumns.colPatientID].columnDisplayIndex = (int)gridcolumns.colPatientID + 1;
                this.columninfo[(int)gridcolumns.colPatientID].columnDisplayWidthPercent = 0;

                this.columninfo[(int)gridcolumns.colPatientname].columnLabel = "Patient Name";
                this.columninfo[(int)gridcolumns.colPatientname].columnVisible = true;
                this.columninfo[(int)gridcolumns.colPatientname].columnDisplayIndex = (int)gridcolumns.colPatientname + 1;
                this.columninfo[(int)gridcolumns.colPatientname].columnDisplayWidth = 10;
                this.columninfo[(int)gridcolumns.colPatientname].columnDisplayWidthPercent = 100;
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
        /// <summary>
        /// This mirrors the From handler. A non-zero To counselor loads that counselor's current
        /// patients into the To grid.
        /// </summary>
        private void cboToCounselor_SelectedValueChanged(object sender, System.EventArgs e)
        {
            String strMethodName = "cboToCounselor_SelectedValueChanged";
            
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Same test as the From handler: 0 is the no-counselor value that LoadCombos
                // assigned.
                if (Convert.ToInt32(this.cboToCounselor.SelectedValue) != 0)
                {
                    if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) != 0)
                    {
                        this.btnTransfer.Enabled = true;
                        this.btnRemove.Enabled = true;
                        this.btnTransferAll.Enabled = true;
                        if (mbHasSavePermission)
                        {
                            this.btnSave.Enabled = true;
                        }
                        else
                        {
                            this.btnSave.Enabled = false;
                        }                        
                    }
                    // The To counselor is the only parameter, sent as a 4-byte Int.
                    ArrayList arrayParameters = new ArrayList();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@counselor_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboToCounselor.SelectedValue));
                    // This uses the same procedure as the From side, keyed on the To counselor.
                    // The grid therefore starts with that counselor's existing patients, and they
                    // are all included in the save.
                    dsToCounselor = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("case_load_transfer_retrieve_patient_assigned_to_counselor_p", false, arrayParameters)).Result;

                    // The From grid is not rebound here. Rows moved out of it earlier stay out of
                    // it, even though the rebuilt To grid no longer shows them.
                    this.BindToControls();
                }
                else
                {
                    if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) == 0 && Convert.ToInt32(this.cboToCounselor.SelectedValue) == 0)
                    {
                        this.btnTransfer.Enabled = false;
                        this.btnRemove.Enabled = false;
                        this.btnTransferAll.Enabled = false;
                        this.btnSave.Enabled = false;
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Moves one patient from the From grid to the To grid, in memory only. Double-clicking a
        /// From cell also reaches this method, with the cell as sender.
        /// </summary>
        private void btnTransfer_Click(object sender, System.EventArgs e)
        {
            String strMethodName = "btnTransfer_Click";
            System.Int32 intPatientID = 0;
            System.String strFullName;
            System.String strMIName;

            try
            {
                // This check comes first, so with both combos at 0 the user sees the "must be
                // different" message, not the "To Counselor must be selected" one.
                if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) == Convert.ToInt32(this.cboToCounselor.SelectedValue))
                {
                    // Equal values cover two cases: both combos at 0, and the same counselor
                    // picked on both sides.
                    System.Windows.Forms.MessageBox.Show("The two counselors must be different in order to change the Counselor assigned to a Patient. Please select two different counselors before performing a Case Load Transfer", "Application Error");
                }
                else if (Convert.ToInt32(this.cboToCounselor.SelectedValue) == 0)
                {
                    // Reached when the From combo is non-zero and the To combo is 0.
                    MessageBox.Show("A To Counselor must be selected prior to performing a Case Load Transfer.", "Application Error");
                }
                else if (this.grdFromCounselor.DataRows.Count > 0)
                {
                    // The row is read at the CurrencyManager position, not from the grid's
                    // selection. Cells 0, 1 and 2 must line up with the three columns set in
                    // InitFromGrid. A null cell throws here, before anything is added or removed.
                    intPatientID = Convert.ToInt32(((Xceed.Grid.CellRow)this.grdFromCounselor.DataRows[this.cmFromGrid.Position]).Cells[0].Value.ToString());
                    // Despite the variable names, cell 1 is the column InitFromGrid labels Patient
                    // ID and cell 2 is the one labelled Patient Name. Both are copied as strings.
                    strFullName = ((Xceed.Grid.CellRow)this.grdFromCounselor.DataRows[this.cmFromGrid.Position]).Cells[1].Value.ToString();
                    strMIName = ((Xceed.Grid.CellRow)this.grdFromCounselor.DataRows[this.cmFromGrid.Position]).Cells[2].Value.ToString();

                    this.grdToCounselor.BeginInit();
                    // The copy is added to the To grid before the source row is removed. An error
                    // while adding therefore leaves the From grid unchanged.
                    Xceed.Grid.DataRow dr = this.grdToCounselor.DataRows.AddNew();
                    // Cell 0 is written as the parsed int, and cells 1 and 2 as strings, in the
                    // same order that InitToGrid defines.
                    dr.Cells[0].Value = intPatientID;
                    dr.Cells[1].Value = strFullName;
                    dr.Cells[2].Value = strMIName;
                    // EndEdit commits the new row before the grid's EndInit.
                    dr.EndEdit();
                    this.grdToCounselor.EndInit();
                    this.grdToCounselor.Refresh();

                    if (this.grdToCounselor.DataRows.Count > 0)
                    {
                        // The first To row is selected, not the row just added.
                        this.grdToCounselor.SelectedRows.Clear();
                        this.grdToCounselor.SelectedRows.Add(this.grdToCounselor.DataRows[0]);
                    }

                    // The row is removed at the same position it was read from. Position is only
                    // changed afterwards.
                    this.grdFromCounselor.DataRows.RemoveAt(this.cmFromGrid.Position);
                    // Refresh makes the CurrencyManager pick up the shortened list before its
                    // Position is set again.
                    this.cmFromGrid.Refresh();

                    if (this.grdFromCounselor.DataRows.Count > 0)
                    {
                        // After a move, the From selection goes back to the first remaining row.
                        // An empty grid keeps no selection.
                        this.cmFromGrid.Position = 0;
                        this.grdFromCounselor.SelectedRows.Add(this.grdFromCounselor.DataRows[this.cmFromGrid.Position]);
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// This keeps the To grid's selected row in step with the CurrencyManager. Position can
        /// fall outside the rows, for example -1 when the table is empty, so it is range-checked
        /// before indexing.
        /// </summary>
        private void cmToGrid_PositionChanged(object sender, System.EventArgs e)
        {
            String strMethodName = "cm_PositionChanged()";

            try
            {
                // With no rows, the current selection is left as it is. Otherwise it is cleared
                // and refilled from the position.
                if (this.grdToCounselor.DataRows.Count > 0)
                {
                    this.grdToCounselor.SelectedRows.Clear();

                    if (this.cmToGrid.Position >= 0 && this.grdToCounselor.DataRows.Count > 0 && this.cmToGrid.Position < this.grdToCounselor.DataRows.Count)
                    {
                        this.grdToCounselor.SelectedRows.Add(this.grdToCounselor.DataRows[this.cmToGrid.Position]);
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// This keeps the From grid's selected row in step with cmFromGrid, with the same range
        /// check as the To side.
        /// </summary>
        private void cmFromGrid_PositionChanged(object sender, System.EventArgs e)
        {
            String strMethodName = "cmFromGrid_PositionChanged()";

            try
            {
                if (this.grdFromCounselor.DataRows.Count > 0)
                {
                    this.grdFromCounselor.SelectedRows.Clear();

                    if (this.cmFromGrid.Position >= 0 && this.grdFromCounselor.DataRows.Count > 0 && this.cmFromGrid.Position < this.grdFromCounselor.DataRows.Count)
                    {
                        this.grdFromCounselor.SelectedRows.Add(this.grdFromCounselor.DataRows[this.cmFromGrid.Position]);
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// This moves the current To row back into the From grid: the mirror image of
        /// btnTransfer_Click. It checks only that the two counselors differ. It does not check that
        /// a To counselor is chosen.
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            String strMethodName = "btnRemove_Click";
            System.Int32 intPatientID = 0;
            System.String strFullName;
            System.String strMIName;

            try
            {
                if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) == Convert.ToInt32(this.cboToCounselor.SelectedValue))
                {
                    System.Windows.Forms.MessageBox.Show("The two counselors must be different in order to change the Counselor assigned to a Patient. Please select two different counselors before performing a Case Load Transfer", "Application Error");
                }
                else if (this.grdToCounselor.DataRows.Count > 0)
                {
                    // Cells 0, 1 and 2 are read at cmToGrid.Position, in the order InitToGrid
                    // defines, before either grid is changed.
                    intPatientID = Convert.ToInt32(((Xceed.Grid.CellRow)this.grdToCounselor.DataRows[this.cmToGrid.Position]).Cells[0].Value.ToString());
                    strFullName = ((Xceed.Grid.CellRow)this.grdToCounselor.DataRows[this.cmToGrid.Position]).Cells[1].Value.ToString();
                    strMIName = ((Xceed.Grid.CellRow)this.grdToCounselor.DataRows[this.cmToGrid.Position]).Cells[2].Value.ToString();

                    this.grdFromCounselor.BeginInit();
                    // The row is added to the From grid as it stands. A later From selection
                    // rebinds that grid and drops it.
                    Xceed.Grid.DataRow dr = this.grdFromCounselor.DataRows.AddNew();
                    dr.Cells[0].Value = intPatientID;
                    dr.Cells[1].Value = strFullName;
                    dr.Cells[2].Value = strMIName;
                    dr.EndEdit();
                    this.grdFromCounselor.EndInit();
                    this.grdFromCounselor.Refresh();

                    // As in btnTransfer_Click, the first From row is selected, not the one just
                    // added.
                    if (this.grdFromCounselor.DataRows.Count > 0)
                    {
                        this.grdFromCounselor.SelectedRows.Clear();
                        this.grdFromCounselor.SelectedRows.Add(this.grdFromCounselor.DataRows[0]);
                    }

                    // The row is removed at the position it was read from. The To position is then
                    // reset to 0, like the From side.
                    this.grdToCounselor.DataRows.RemoveAt(this.cmToGrid.Position);
                    this.cmToGrid.Refresh();

                    if (this.grdToCounselor.DataRows.Count > 0)
                    {
                        this.cmToGrid.Position = 0;
                        this.grdToCounselor.SelectedRows.Add(this.grdToCounselor.DataRows[this.cmToGrid.Position]);
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// Moves the From rows into the To grid one per pass, in memory only, with no server call.
        /// </summary>
        private void btnTransferAll_Click(object sender, System.EventArgs e)
        {
            String strMethodName = "btnTransferAll_Click";
            System.Int32 intPatientID = 0;
            System.String strFullName = "";
            System.String strMIName = "";
            // The count is taken before the loop because each pass removes a row from the From
            // grid. This way each original row is visited exactly once while DataRows.Count
            // shrinks.
            System.Int32 intFromGridcount = this.grdFromCounselor.DataRows.Count;

            try
            {
                // Same equality check as btnTransfer_Click, and it leaves both grids unchanged.
                if (Convert.ToInt32(this.cboFromCounselor.SelectedValue) == Convert.ToInt32(this.cboToCounselor.SelectedValue))
                {
                    System.Windows.Forms.MessageBox.Show("The two counselors must be different in order to change the Counselor assigned to a Patient. Please select two different counselors before performing a Case Load Transfer", "Application Error");
                }
                else if (this.grdFromCounselor.DataRows.Count > 0)
                {
                    // Loops over the count taken before any removal, not over the live
                    // DataRows.Count.
                    for (int i = 0; i < intFromGridcount; i++)
                    {
                        // Each pass takes the row at the current position. After a removal the
                        // position is reset to 0 below, so with 3 rows the passes take the first
                        // row three times.
                        if (this.cmFromGrid.Position >= 0)
                        {
                            // The cells are read before the RemoveAt below deletes the source row.
                            intPatientID = Convert.ToInt32(((Xceed.Grid.CellRow)this.grdFromCounselor.DataRows[this.cmFromGrid.Position]).Cells[0].Value.ToString());
                            strFullName = ((Xceed.Grid.CellRow)this.grdFromCounselor.DataRows[this.cmFromGrid.Position]).Cells[1].Value.ToString();
                            strMIName = ((Xceed.Grid.CellRow)this.grdFromCounselor.DataRows[this.cmFromGrid.Position]).Cells[2].Value.ToString();
                            this.grdFromCounselor.DataRows.RemoveAt(this.cmFromGrid.Position);
                        }

                        // Each pass wraps its single added row in its own BeginInit and EndInit.
                        this.grdToCounselor.BeginInit();
                        Xceed.Grid.DataRow dr = this.grdToCounselor.DataRows.AddNew();
                        dr.Cells[0].Value = intPatientID;
                        dr.Cells[1].Value = strFullName;
                        dr.Cells[2].Value = strMIName;
                        dr.EndEdit();
                        this.grdToCounselor.EndInit();
                        this.grdToCounselor.Refresh();

                        if (this.grdFromCounselor.DataRows.Count > 0)
                        {
                            // Resetting Position to 0 makes the next pass read the new first row.
                            this.cmFromGrid.Position = 0;
                            this.grdFromCounselor.SelectedRows.Add(this.grdFromCounselor.DataRows[this.cmFromGrid.Position]);
                        }
                    }

                    // After the loop, the selection in the To grid goes to its first row.
                    if (this.grdToCounselor.DataRows.Count > 0)
                    {
                        this.grdToCounselor.SelectedRows.Clear();
                        this.grdToCounselor.SelectedRows.Add(this.grdToCounselor.DataRows[0]);
                    }
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// Sends the To grid's patient IDs and the To counselor to the server in one call, then
        /// reloads the From counselor list.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            String strMethodName = "btnSave_Click";
            System.String strPatientIDs;
            // Starts empty. With no To rows, an empty string is sent.
            System.String strConvertedPatientIDs = "";
            // Despite its name, this holds the initial value of @error_code and then the code the
            // procedure returns.
            System.Int32 intpatientid = 0;

            try
            {
                // Save permission is checked again here because the flag can be false even when
                // the button was enabled earlier.
                if (!mbHasSavePermission)
                {
                    // Returns before any ID list is built, so nothing is sent.
                    System.Windows.Forms.MessageBox.Show("You dont have Security.", "Application Messsage");
                    return;
                }

                // Every row in the To grid is sent, including patients the To counselor already
                // had when the grid was loaded, not only the ones moved in this session. Cell 0 is
                // the hidden Actual Patient ID column. Each ID is followed by "+", so IDs 12 and
                // 40 give "12+40+", with a trailing separator.
                for (int i = 0; i < this.grdToCounselor.DataRows.Count; i++)
                {
                    // Value.ToString is called on each cell, so a null cell throws and the save
                    // stops before the service is called.
                    strPatientIDs = ((Xceed.Grid.CellRow)this.grdToCounselor.DataRows[i]).Cells[0].Value.ToString();
                    strConvertedPatientIDs = strConvertedPatientIDs + strPatientIDs + "+";
                }

                ArrayList arrayParameters = new ArrayList();
                // The joined list fills @patient_ids, declared as a VarChar of size 5000.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_ids", System.Data.SqlDbType.VarChar, 5000, ParameterDirection.Input, strConvertedPatientIDs));
                // The To combo's value is the counselor that all listed patients are assigned to.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@counselor_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboToCounselor.SelectedValue));
                // Output parameter seeded with 0. The value returned for it is read by name after
                // the call.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@error_code", System.Data.SqlDbType.Int, 4, ParameterDirection.Output, intpatientid));
                // The signed-in user's ID is passed with the transfer.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));

                // The values go in the order of the list above; the procedure's outcome is read back
                // from its @error_code output parameter.
                intpatientid = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("case_load_transfer_p",
                    arrayParameters.Cast<Tortara.Framework.WebAPI.Core.Shared.SQLParameters>().Select(p => p.paramValue).ToArray())).Result["@error_code"].Value);

                // 0 means success. Any other code shows an error message and leaves the grids and
                // the dialog as they are.
                if (intpatientid != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Error in transfering Counselor for Patients", "Application Error");
                }
                else
                {
                    // Close on a modal dialog returns to this method, so the code-table reload
                    // below still runs after a successful save.
                    if (System.Windows.Forms.MessageBox.Show("Case Load Transferred Successfully", "Transfer Successful", MessageBoxButtons.OK) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Close runs only after the user dismisses the success message with OK.
                        this.Close();
                    }                    
                }
                // The From list is reloaded so the combo reflects the caseloads after the
                // transfer. This runs whatever message was shown above.
                MainSDIForm.appObject.CodeTables.ReloadSpecific((int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCaseLoadCounselors);
                // Only the From combo is rebound. The To combo keeps its items and its current
                // selection.
                CodeTableExtensions.BindComboBox(ctCodeTables, new Tortara.Framework.Common.CodeTableItemCollection(), this.cboFromCounselor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCaseLoadCounselors);
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(Err);
            }
            catch (SqlException SqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex));
            }
        }
        /// <summary>
        /// The handlers are attached to the cells of the DataRowTemplate, so rows built from it
        /// double-click into btnTransfer_Click. Removing before adding keeps one handler per cell,
        /// because BindFromControls calls this on every From selection.
        /// </summary>
        protected void CaptureFromGridEvents()
        {
            String strMethodName = "CaptureFromGridEvents";

            try
            {
                // Iterates the template row's cells, not the current data rows.
                foreach (Xceed.Grid.DataCell D in ((Xceed.Grid.CellRow)this.grdFromCounselor.DataRowTemplate).Cells)
                {
                    // Removing a handler that was never added does nothing. An EventHandler for
                    // the same method on this instance compares equal, so this removal undoes an
                    // earlier addition.
                    D.DoubleClick -= new EventHandler(btnTransfer_Click);
                    D.DoubleClick += new EventHandler(btnTransfer_Click);
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
        /// <summary>
        /// A double-click in the To grid runs btnRemove_Click. The designer creates btnRemove
        /// hidden, so this double-click is the only way the Remove path is reached.
        /// </summary>
        protected void CaptureToGridEvents()
        {
            String strMethodName = "CaptureToGridEvents";

            try
            {
                // Same template-based wiring as the From grid, aimed at btnRemove_Click.
                foreach (Xceed.Grid.DataCell D in ((Xceed.Grid.CellRow)this.grdToCounselor.DataRowTemplate).Cells)
                {
                    D.DoubleClick -= new EventHandler(btnRemove_Click);
                    D.DoubleClick += new EventHandler(btnRemove_Click);
                }
            }
            catch (TortaraException Err)
            {
                Err.CallStack.Push(CLASS_NAME, strMethodName);
                throw Err;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, strMethodName, Ex);
            }
        }
    }
}
