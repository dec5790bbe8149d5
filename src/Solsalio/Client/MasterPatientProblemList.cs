/*
 * Shows one patient's problem list in a read-only grid, with a details group below it for adding,
 * editing and deleting entries. Display and RefreshScreen both run InitForm, which fills the
 * lookup combos, fetches the patient's problems into _results, copies the rows that match the
 * status filter into _filteredResults, builds the grid columns and binds the grid to
 * _filteredResults. _currentMode drives the screen: browse mode shows the current row read-only,
 * while add and edit mode enable the detail controls, disable the grid and filter, and lock the
 * patient document until Save or Cancel returns to browse. Saving writes the detail controls onto
 * the matching entity in _filteredResults, sends it to the service, then rebinds the grid. Most
 * methods wrap failures in TortaraException with their own name on its call stack; the click,
 * change and row handlers show the error instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public class MasterPatientProblemList : MethCenteredSDIChildDoc
    {
        // UI Components
        private Tortara.Framework.Controls.NCheckBox chkShowDeleted;
        /// <summary>
        /// Status filter above the grid, bound to _problemStatuses; its first item is "All" with ID
        /// 0, which FilterResults treats as no filter.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboStatusFilter;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NJanusCalendar dteDateIdentified;
        private Tortara.Framework.Controls.NLabel lblDateIdentified;
        private Tortara.Framework.Controls.NLabel lblComment;
        /// <summary>
        /// Master problem lookup bound to the service's problem list sorted by statement; its
        /// ValueMember is the problem ID that FillControlsFromCurrentRow selects and
        /// MapFieldsForSave reads back.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboProblem;
        private Tortara.Framework.Controls.NLabel lblProblem;
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        private Tortara.Framework.Controls.NJanusCalendar dteDateResolved;
        private Tortara.Framework.Controls.NLabel lblDateResolved;
        /// <summary>
        /// Status lookup for the record itself, bound to the service statuses without the "All"
        /// entry, so "All" is never offered as a record status.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboStatus;
        private Tortara.Framework.Controls.NLabel lblStatus;
        /// <summary>
        /// Red "* Required Fields" hint, shown by SaveData after a failed validation and hidden
        /// again by ValidateDetails and by browse mode in SetFormState.
        /// </summary>
        protected Tortara.Framework.Controls.NLabel lblRequired;

        // Form Controls (from designer)
        private System.ComponentModel.IContainer components;
        private NPanel pnlDetails;
        private NPanel pnlSave;
        private NButton btnCancel;
        private NButton btnSave;
        private NPanel nPanel1;
        /// <summary>
        /// Used as the control Name and as the class entry pushed onto every TortaraException call
        /// stack built in this class.
        /// </summary>
        private const string CLASS_NAME = "MasterPatientProblemList";
        /// <summary>
        /// Current screen mode; SetFormState, SetDirty, btnCancel_Click, SaveData and
        /// MapFieldsForSave all branch on it, and only the Add, Edit, Save and Cancel paths change
        /// it.
        /// </summary>
        private FormModes _currentMode;
        private NNicePanel nnPnlDetails;
        private NGroupBox grpDetails;
        private NPanel pnlButtons;
        private NButton btnDelete;
        private NButton btnEdit;
        private NButton btnAdd;
        /// <summary>
        /// Every problem returned for the patient; FilterResults reads from it, a successful add
        /// appends the saved entity and a delete removes it.
        /// </summary>
        private List<MasterPatientProblem> _results;
        /// <summary>
        /// The subset bound to the grid, holding the same entity objects as _results; while adding
        /// it also holds the unsaved placeholder row with ID 0, which _results never gets until the
        /// save succeeds.
        /// </summary>
        private List<MasterPatientProblem> _filteredResults;
        private NPanel pnlGrid;
        private NGrid grdDetails;
        private DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Set by SetDirty only in add or edit mode; btnCancel_Click asks for confirmation only
        /// when it is true, and browse mode in SetFormState clears it.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Starts true so the CurrentRowChanged events raised while InitForm binds the grid do not
        /// refill the detail controls early; AddNewRow and RemoveNewRowOnCancel raise it again
        /// around their own rebinding.
        /// </summary>
        private bool _ignoreRowChanged = true;
        /// <summary>
        /// Starts true because setting the filter combo's DataSource raises SelectedIndexChanged
        /// before RetrieveData has filled _results; cboStatusFilter_SelectedIndexChanged does
        /// nothing while it is set.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Backing list for cboStatusFilter: the "All" entry followed by the service statuses;
        /// rebuilt on every LoadListAndCombos call.
        /// </summary>
        private List<MasterProblemStatus> _problemStatuses = new List<MasterProblemStatus>();
        private BindingSource _bs = new BindingSource();


        #region Constructor & Disposal
        /// <summary>
        /// Constructor
        /// </summary>
        public MasterPatientProblemList()
        {
            // Creates and lays out the designer controls and wires their events; no data is loaded
            // until Display runs.
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Display Form
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            // Name pushed onto the exception call stack so a logged failure shows it passed
            // through Display.
            const string CNT = "Display";

            // Display ignores its arguments; the form draws everything it needs from PatientID and
            // the main form.
            try
            {
                InitForm();
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // A TortaraException already carries a call stack, so this frame is only appended
                // and the same exception sent on to the caller.
                ne.CallStack.Push(CLASS_NAME, CNT);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database and other failures get a new TortaraException with an empty message,
                // the class and method names, and the original as inner exception.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    CNT,
                    e);
            }
            catch (Exception e)
            {
                // Any other exception, including an AggregateException from a blocked service
                // task, is wrapped the same way.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    CNT,
                    e);
            }
        }


        /// <summary>
        /// Display Form with an arguments list
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // This string overload behaves exactly like the object overload: arguments are not
            // read and InitForm does all the work.
            const string CNT = "Display";

            try
            {
                // Any failure in the load sequence surfaces here already wrapped by the inner
                // method that failed.
                InitForm();
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Adds this frame to a call stack that InitForm and its helpers have already
                // extended.
                ne.CallStack.Push(CLASS_NAME, CNT);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Wrapping keeps callers to a single TortaraException type.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    CNT,
                    e);
            }
            catch (Exception e)
            {
                // Catch-all wrapper for failures other than database and TortaraException ones.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    CNT,
                    e);
            }
        }
        #endregion

        #region Standard Form Methods
        /// <summary>
        /// Designer-built layout: a filter strip docked at the top, the grid filling the middle,
        /// and the Add/Edit/Delete buttons, details group and Save/Cancel strip docked at the
        /// bottom. pnlGrid is added to pnlMain first, so WinForms docks it last and it takes
        /// whatever space the other panels leave. cboProblem, cboStatus and dteDateIdentified are
        /// marked Required, and the four detail inputs plus txtComment all raise Details_Changed.
        /// chkShowDeleted is created hidden. The grid is read-only with single selection, and its
        /// CurrentRowChanged event feeds grdDetails_CurrentRowChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.cboStatusFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.chkShowDeleted = new Tortara.Framework.Controls.NCheckBox();
            this.pnlSave = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NPanel();
            this.nnPnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.dteDateResolved = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblDateResolved = new Tortara.Framework.Controls.NLabel();
            this.cboStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblStatus = new Tortara.Framework.Controls.NLabel();
            this.dteDateIdentified = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblDateIdentified = new Tortara.Framework.Controls.NLabel();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.cboProblem = new Tortara.Framework.Controls.NStandardCombo();
            this.lblProblem = new Tortara.Framework.Controls.NLabel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlButtons = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.pnlSave.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.nnPnlDetails.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.nPanel1);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlSave);
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.cboStatusFilter);
            this.nPanel1.Controls.Add(this.nLabel1);
            this.nPanel1.Controls.Add(this.chkShowDeleted);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(0, 0);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(784, 38);
            this.nPanel1.TabIndex = 0;
            this.nPanel1.WidthFactor = 1D;
            // 
            // cboStatusFilter
            // 
            this.cboStatusFilter.AssociatedLabel = null;
            this.cboStatusFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStatusFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatusFilter.FormattingEnabled = true;
            this.cboStatusFilter.IsDirty = false;
            this.cboStatusFilter.Location = new System.Drawing.Point(60, 9);
            this.cboStatusFilter.Name = "cboStatusFilter";
            this.cboStatusFilter.Required = false;
            this.cboStatusFilter.Size = new System.Drawing.Size(121, 21);
            this.cboStatusFilter.TabIndex = 0;
            this.cboStatusFilter.SelectedIndexChanged += new System.EventHandler(cboStatusFilter_SelectedIndexChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(14, 12);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(40, 13);
            this.nLabel1.TabIndex = 1;
            this.nLabel1.Text = "Status:";
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.AssociatedLabel = null;
            this.chkShowDeleted.AutoSize = true;
            this.chkShowDeleted.IsDirty = false;
            this.chkShowDeleted.Location = new System.Drawing.Point(680, 11);
            this.chkShowDeleted.Name = "chkShowDeleted";
            this.chkShowDeleted.Required = false;
            this.chkShowDeleted.Size = new System.Drawing.Size(101, 17);
            this.chkShowDeleted.TabIndex = 0;
            this.chkShowDeleted.Text = "Include Deleted";
            this.chkShowDeleted.UseVisualStyleBackColor = true;
            this.chkShowDeleted.Visible = false;
            this.chkShowDeleted.CheckedChanged += new System.EventHandler(this.chkShowDeleted_CheckedChanged);
            // 
            // pnlSave
            // 
            this.pnlSave.AssociatedLabel = null;
            this.pnlSave.BackColor = System.Drawing.Color.Transparent;
            this.pnlSave.CanGrowHorizontally = false;
            this.pnlSave.CanGrowVertically = false;
            this.pnlSave.Controls.Add(this.lblRequired);
            this.pnlSave.Controls.Add(this.btnCancel);
            this.pnlSave.Controls.Add(this.btnSave);
            this.pnlSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSave.FixedHeight = 0D;
            this.pnlSave.FixedWidth = 0D;
            this.pnlSave.HeightFactor = 1D;
            this.pnlSave.Location = new System.Drawing.Point(0, 459);
            this.pnlSave.Name = "pnlSave";
            this.pnlSave.Required = false;
            this.pnlSave.Size = new System.Drawing.Size(784, 31);
            this.pnlSave.TabIndex = 4;
            this.pnlSave.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(22, 6);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 16;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = NButton.ButtonType.Standard;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(704, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = NButton.ButtonType.Standard;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(623, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.Controls.Add(this.nnPnlDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.Location = new System.Drawing.Point(0, 258);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(784, 201);
            this.pnlDetails.TabIndex = 3;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // nnPnlDetails
            // 
            this.nnPnlDetails.AssociatedLabel = null;
            this.nnPnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.nnPnlDetails.CanGrowHorizontally = false;
            this.nnPnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Size1;
            containerImage1.Transparency = 50;
            this.nnPnlDetails.ContainerImage = containerImage1;
            this.nnPnlDetails.Controls.Add(this.grpDetails);
            this.nnPnlDetails.FixedHeight = 0D;
            this.nnPnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.nnPnlDetails.FooterImage = headerImage1;
            this.nnPnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nnPnlDetails.FooterVisible = false;
            this.nnPnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.preferences;
            headerImage2.Image = null;
            this.nnPnlDetails.HeaderImage = headerImage2;
            this.nnPnlDetails.HeaderText = "NPanelBase";
            this.nnPnlDetails.HeaderVisible = false;
            this.nnPnlDetails.HeightFactor = 1D;
            this.nnPnlDetails.IsExpanded = true;
            this.nnPnlDetails.Location = new System.Drawing.Point(4, 7);
            this.nnPnlDetails.Margin = new System.Windows.Forms.Padding(10);
            this.nnPnlDetails.Name = "nnPnlDetails";
            this.nnPnlDetails.OriginalFooterVisible = false;
            this.nnPnlDetails.OriginalHeight = 0;
            this.nnPnlDetails.Required = false;
            this.nnPnlDetails.Size = new System.Drawing.Size(774, 189);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Middle;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Square;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.InverseVertical;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Size1;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Size2;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.nnPnlDetails.Style = panelStyle1;
            this.nnPnlDetails.TabIndex = 0;
            this.nnPnlDetails.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.dteDateResolved);
            this.grpDetails.Controls.Add(this.lblDateResolved);
            this.grpDetails.Controls.Add(this.cboStatus);
            this.grpDetails.Controls.Add(this.lblStatus);
            this.grpDetails.Controls.Add(this.dteDateIdentified);
            this.grpDetails.Controls.Add(this.lblDateIdentified);
            this.grpDetails.Controls.Add(this.lblComment);
            this.grpDetails.Controls.Add(this.cboProblem);
            this.grpDetails.Controls.Add(this.lblProblem);
            this.grpDetails.Controls.Add(this.txtComment);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(4, 10);
            this.grpDetails.Margin = new System.Windows.Forms.Padding(10);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Padding = new System.Windows.Forms.Padding(10);
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(766, 169);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            this.grpDetails.WidthFactor = 1D;
            // 
            // dteDateResolved
            // 
            this.dteDateResolved.AssociatedLabel = this.lblDateResolved;
            this.dteDateResolved.BindableValue = new System.DateTime(2017, 7, 21, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteDateResolved.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDateResolved.DropDownCalendar.Name = "";
            this.dteDateResolved.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDateResolved.DropDownCalendar.TabIndex = 0;
            this.dteDateResolved.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteDateResolved.IsDirty = false;
            this.dteDateResolved.Location = new System.Drawing.Point(522, 50);
            this.dteDateResolved.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDateResolved.Name = "dteDateResolved";
            this.dteDateResolved.Nullable = true;
            this.dteDateResolved.Required = false;
            this.dteDateResolved.Size = new System.Drawing.Size(84, 20);
            this.dteDateResolved.TabIndex = 3;
            this.dteDateResolved.TextChanged += new System.EventHandler(this.Details_Changed);
            this.dteDateResolved.Value = new System.DateTime(2017, 7, 21, 0, 0, 0, 0);
            // 
            // lblDateResolved
            // 
            this.lblDateResolved.AssociatedLabel = null;
            this.lblDateResolved.AutoSize = true;
            this.lblDateResolved.IsDataLabel = false;
            this.lblDateResolved.Location = new System.Drawing.Point(443, 55);
            this.lblDateResolved.Name = "lblDateResolved";
            this.lblDateResolved.Required = false;
            this.lblDateResolved.Size = new System.Drawing.Size(81, 13);
            this.lblDateResolved.TabIndex = 8;
            this.lblDateResolved.Text = "Date Resolved:";
            // 
            // cboStatus
            // 
            this.cboStatus.AssociatedLabel = this.lblStatus;
            this.cboStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.IsDirty = false;
            this.cboStatus.Location = new System.Drawing.Point(85, 52);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Required = true;
            this.cboStatus.Size = new System.Drawing.Size(172, 21);
            this.cboStatus.TabIndex = 1;
            this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.Details_Changed);
            // 
            // lblStatus
            // 
            this.lblStatus.AssociatedLabel = null;
            this.lblStatus.AutoSize = true;
            this.lblStatus.IsDataLabel = false;
            this.lblStatus.Location = new System.Drawing.Point(6, 55);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Required = false;
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status:";
            // 
            // dteDateIdentified
            // 
            this.dteDateIdentified.AssociatedLabel = this.lblDateIdentified;
            this.dteDateIdentified.BindableValue = new System.DateTime(2017, 7, 21, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteDateIdentified.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDateIdentified.DropDownCalendar.Name = "";
            this.dteDateIdentified.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDateIdentified.DropDownCalendar.TabIndex = 0;
            this.dteDateIdentified.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteDateIdentified.IsDirty = false;
            this.dteDateIdentified.Location = new System.Drawing.Point(346, 50);
            this.dteDateIdentified.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDateIdentified.Name = "dteDateIdentified";
            this.dteDateIdentified.Nullable = true;
            this.dteDateIdentified.Required = true;
            this.dteDateIdentified.Size = new System.Drawing.Size(84, 20);
            this.dteDateIdentified.TabIndex = 2;
            this.dteDateIdentified.TextChanged += new System.EventHandler(this.Details_Changed);
            this.dteDateIdentified.Value = new System.DateTime(2017, 7, 21, 0, 0, 0, 0);
            // 
            // lblDateIdentified
            // 
            this.lblDateIdentified.AssociatedLabel = null;
            this.lblDateIdentified.AutoSize = true;
            this.lblDateIdentified.IsDataLabel = false;
            this.lblDateIdentified.Location = new System.Drawing.Point(267, 55);
            this.lblDateIdentified.Name = "lblDateIdentified";
            this.lblDateIdentified.Required = false;
            this.lblDateIdentified.Size = new System.Drawing.Size(79, 13);
            this.lblDateIdentified.TabIndex = 4;
            this.lblDateIdentified.Text = "Date Identified:";
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            this.lblComment.AutoSize = true;
            this.lblComment.IsDataLabel = false;
            this.lblComment.Location = new System.Drawing.Point(6, 84);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 3;
            this.lblComment.Text = "Comment:";
            // 
            // cboProblem
            // 
            this.cboProblem.AssociatedLabel = this.lblProblem;
            this.cboProblem.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboProblem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProblem.FormattingEnabled = true;
            this.cboProblem.IsDirty = false;
            this.cboProblem.Location = new System.Drawing.Point(85, 20);
            this.cboProblem.Name = "cboProblem";
            this.cboProblem.Required = true;
            this.cboProblem.Size = new System.Drawing.Size(668, 21);
            this.cboProblem.TabIndex = 0;
            this.cboProblem.SelectedIndexChanged += new System.EventHandler(this.Details_Changed);
            // 
            // lblProblem
            // 
            this.lblProblem.AssociatedLabel = null;
            this.lblProblem.AutoSize = true;
            this.lblProblem.IsDataLabel = false;
            this.lblProblem.Location = new System.Drawing.Point(6, 23);
            this.lblProblem.Name = "lblProblem";
            this.lblProblem.Required = false;
            this.lblProblem.Size = new System.Drawing.Size(48, 13);
            this.lblProblem.TabIndex = 1;
            this.lblProblem.Text = "Problem:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.AssociatedLabel = null;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(85, 84);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(668, 72);
            this.txtComment.TabIndex = 4;
            this.txtComment.TextChanged += new System.EventHandler(this.Details_Changed);
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.AssociatedLabel = null;
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FixedHeight = 0D;
            this.pnlButtons.FixedWidth = 0D;
            this.pnlButtons.HeightFactor = 1D;
            this.pnlButtons.Location = new System.Drawing.Point(0, 223);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Required = false;
            this.pnlButtons.Size = new System.Drawing.Size(784, 35);
            this.pnlButtons.TabIndex = 2;
            this.pnlButtons.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = NButton.ButtonType.Standard;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(165, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = NButton.ButtonType.Standard;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(84, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.ButtonFunction = NButton.ButtonType.Standard;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(3, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "&New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(0, 38);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(5);
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(784, 185);
            this.pnlGrid.TabIndex = 1;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(5, 5);
            this.grdDetails.Margin = new System.Windows.Forms.Padding(10);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(774, 175);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.System;
            this.grdDetails.CurrentRowChanged += new System.EventHandler(this.grdDetails_CurrentRowChanged);
            // 
            // MasterPatientProblemList
            // 
            this.Name = CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.nPanel1.ResumeLayout(false);
            this.nPanel1.PerformLayout();
            this.pnlSave.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.nnPnlDetails.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Standard Form Methods

        #region Private Methods
        #region Private Methods called by InitForm method

        /// <summary>
        /// Initializes all necessary 
        /// </summary>
        /// <returns>Standard integer return code</returns>
        private int InitForm()
        {
            // Runs the full load sequence; called by both Display overloads and again by
            // RefreshScreen after a patient switch.
            const string METHOD_NAME = "InitForm";

            // The order of the steps below matters: the combos must exist before filtering, the
            // columns before binding, and the binding before the controls are filled.
            try
            {
                // A fresh empty list means that when the patient has no problems FilterResults,
                // which skips an empty _results, leaves an empty grid rather than rows from an
                // earlier patient.
                _filteredResults = new List<MasterPatientProblem>();
                // Raised again on every reload so rebinding the filter combo in LoadListAndCombos
                // cannot trigger filtering mid-load.
                _isLoading = true;

                // Set IsPatientAware = true for this form 
                IsPatientAware = true;

                // Move Save Panel to the bottom of the form.
                pnlSave.Location = new Point(0, Height - pnlSave.Height);

                // Initial Form Setup.
                SetFormState();

                // Check to see if a valid patient is set.
                CheckPatientInvalid();


                // By now SetFormState has applied the current mode and CheckPatientInvalid may
                // have disabled the grid and buttons when no patient is set; that check comes
                // after SetFormState because browse mode would otherwise re-enable them.
                LoadListAndCombos();

                // Retrieve Data
                RetrieveData();

                // Reads the filter combo's selection, which LoadListAndCombos has just bound, so
                // after a reload the filter starts from that fresh binding.
                FilterResults();

                // Columns are rebuilt before BindGrid so the grid has its column set when the list
                // is attached.
                InitGrid();


                // Bind Grid
                BindGrid();
                // Shows the grid's current row in the detail controls, or clears them when the
                // list is empty.
                FillControlsFromCurrentRow();

                // From here on, user row changes refill the detail controls.
                _ignoreRowChanged = false;
                // From here on, filter combo changes refilter and rebind the grid.
                _isLoading = false;

                // The return code is not read by the Display overloads.
                return 0;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        } 

        /// <summary>
        /// Retrieve all the data from the datasource.
        /// </summary>
        /// <returns>Standard integer return code</returns>
        private int RetrieveData()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "RetrieveData";

            // A failed service call here aborts InitForm before the grid is built.
            try
            {
                // Runs the service call on the thread pool and blocks the UI thread on Result
                // until the patient's list comes back; a failure arrives as an AggregateException
                // and is wrapped by the general catch. This call takes the server from
                // MainSDIForm.appObject, while the lookup calls use MainSDIForm.Server.
                _results = Task.Run(() => MasterPatientProblemListServiceWrapper.GetProblemListForPatient(MainSDIForm.appObject.Server, PatientID)
                ).Result;

                // Always 0; failures leave by exception instead.
                return 0;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Initialize the grid columns
        /// </summary>
        private void InitGrid()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "InitGrid";

            // InitGrid runs on every InitForm, including reloads from RefreshScreen.
            try
            {
                //the following lines clear the grid bindings and columns.
                //We will add the columns that we need and then bind the grid.
                grdDetails.DataBindings.Clear();
                // Clearing first stops a reload from adding a second copy of every column.
                grdDetails.Columns.Clear();

                // Hidden, but GetCurrentFromGrid and SaveData read the current row's "ID" cell to
                // find the entity, so this column must stay in the grid.
                DataBoundColumn ID = new DataBoundColumn("ID");
                ID.Visible = false;

                DataBoundColumn comment = new DataBoundColumn("Comment");
                comment.Visible = false;

                DataBoundColumn dateIdentified = new DataBoundColumn("DateIdentified");
                // Visible columns show as Problem Code (1), Problem Statement (2), Status (3),
                // Date Identified (4) and Entered By (5); the rest are hidden.
                dateIdentified.VisibleIndex = 4;
                dateIdentified.Title = "Date Identified";
                dateIdentified.Width = 80;

                // Bound and hidden; its VisibleIndex of 0 has no effect while it stays invisible.
                DataBoundColumn dateResolved = new DataBoundColumn("DateResolved");
                dateResolved.Visible = false;
                dateResolved.VisibleIndex = 0;
                dateResolved.Width = 80;


                DataBoundColumn enteredBy = new DataBoundColumn("EnteredBy");
                enteredBy.Visible = false;

                // The display form of the entering user is shown rather than the raw EnteredBy
                // value.
                DataBoundColumn enteredByDisplayID = new DataBoundColumn("EnteredByDisplayID");
                enteredByDisplayID.VisibleIndex = 5;
                enteredByDisplayID.Title = "Entered By";

                DataBoundColumn entryDate = new DataBoundColumn("EntryDate");
                entryDate.Visible = false;

                DataBoundColumn patientID = new DataBoundColumn("PatientID");
                patientID.Visible = false;

                DataBoundColumn statusID = new DataBoundColumn("StatusID");
                statusID.Visible = false;

                // The status text is shown instead of StatusID, so MapFieldsForSave must keep
                // StatusDesc in step with StatusID for the grid to read correctly.
                DataBoundColumn statusDesc = new DataBoundColumn("StatusDesc");
                statusDesc.VisibleIndex = 3;
                statusDesc.Title = "Status";
                statusDesc.Width = 80;

                DataBoundColumn modifiedDate = new DataBoundColumn("ModifiedDate");
                modifiedDate.Visible = false;

                DataBoundColumn modifiedBy = new DataBoundColumn("ModifiedBy");
                modifiedBy.Visible = false;

                DataBoundColumn modifiedByDisplayID = new DataBoundColumn("ModifiedByDisplayID");
                modifiedByDisplayID.Visible = false;

                DataBoundColumn masterProblem = new DataBoundColumn("MasterProblem");
                masterProblem.Visible = false;

                // The statement column takes most of the width: 415 of the grid's 774 pixels, next
                // to three 80-pixel columns and the default-width Entered By column.
                DataBoundColumn problemStatement = new DataBoundColumn("ProblemStatement");
                problemStatement.VisibleIndex = 2;
                problemStatement.Title = "Problem Statement";
                problemStatement.Width = 415;

                DataBoundColumn problemCode = new DataBoundColumn("ProblemCode");
                problemCode.VisibleIndex = 1;
                problemCode.Title = "Problem Code";
                problemCode.Width = 80;

                DataBoundColumn deleted = new DataBoundColumn("Deleted");
                deleted.Visible = false;

                // Every column is added, hidden ones included; each name must match a field the
                // bound items expose.
                grdDetails.Columns.Add(ID);
                grdDetails.Columns.Add(comment);
                grdDetails.Columns.Add(dateIdentified);
                grdDetails.Columns.Add(dateResolved);
                grdDetails.Columns.Add(enteredBy);
                grdDetails.Columns.Add(enteredByDisplayID);
                grdDetails.Columns.Add(entryDate);
                grdDetails.Columns.Add(patientID);
                grdDetails.Columns.Add(statusID);
                grdDetails.Columns.Add(statusDesc);
                grdDetails.Columns.Add(modifiedDate);
                grdDetails.Columns.Add(modifiedBy);
                grdDetails.Columns.Add(modifiedByDisplayID);
                grdDetails.Columns.Add(masterProblem);
                grdDetails.Columns.Add(problemCode);
                grdDetails.Columns.Add(problemStatement);
                grdDetails.Columns.Add(deleted);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Fills the three combos from the service; InitForm calls it before RetrieveData so the
        /// status filter has a selection when FilterResults reads it.
        /// </summary>
        private void LoadListAndCombos()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "LoadListAndCombos";

            // Both lookups are fetched before any combo is bound, so a failed call leaves the
            // combos as they were.
            try
            {
                // Rebuilt from scratch so repeated loads do not add another "All" entry.
                _problemStatuses = new List<MasterProblemStatus>();
                // ID 0 is the "no filter" value: FilterResults only filters when the selected
                // value is greater than 0.
                _problemStatuses.Add(new MasterProblemStatus
                {
                    ID = 0,
                    Description = "All"
                });
                // Blocks the UI thread until the statuses arrive, then sorts them by Description
                // for both status combos.
                List<MasterProblemStatus> problemStatuses = Task.Run(() => MasterPatientProblemListServiceWrapper.GetProblemStatuses(MainSDIForm.Server)).Result
                    .OrderBy(o => o.Description).ToList();
                // Problems are sorted by statement, the text cboProblem displays.
                List<MasterMasterProblemListEntry> problems = Task.Run(() => MasterPatientProblemListServiceWrapper.GetMasterProblemList(MainSDIForm.Server)).Result.OrderBy(o => o.ProblemStatement).ToList();

                // Appended after "All", so "All" stays first and the sorted statuses follow it.
                _problemStatuses.AddRange(problemStatuses);

                // Display and value members are set before DataSource, so the list binds with them
                // already in place.
                cboStatusFilter.DisplayMember = "Description";
                cboStatusFilter.ValueMember = "ID";
                cboStatusFilter.DataSource = _problemStatuses;

                cboStatus.DisplayMember = "Description";
                cboStatus.ValueMember = "ID";
                // The record status combo gets the list without "All".
                cboStatus.DataSource = problemStatuses;

                cboProblem.DisplayMember = "ProblemStatement";
                cboProblem.ValueMember = "ID";
                // Binding cboProblem also raises its SelectedIndexChanged, which reaches
                // Details_Changed but marks nothing dirty outside add or edit mode.
                cboProblem.DataSource = problems;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        #endregion

        #region Private Methods called by RefreshScreen method
        /// <summary>
        /// Refresh details screen
        /// </summary>
        public override void RefreshScreen()
        {
            // An empty name is what this method pushes onto the exception call stack.
            const string METHOD_NAME = "";

            // Other forms can call this after changing the selected patient.
            try
            {
                // Refresh screen could be called from a different form that could have switched the selected patient.
                // Check if patient needs to be refresh.
                if (NeedsPatientRefresh && _currentMode == FormModes.BrowseMode)
                {
                    // The reload happens only when the base class flags a patient change and the
                    // form is in browse mode, so an add or edit in progress is not discarded; the
                    // new patient ID is taken before InitForm fetches that patient's problems.
                    PatientID = MainSDIForm.appObject.currentClientID;
                    InitForm();
                    // The base refresh runs only when the reload above has run.
                    base.RefreshScreen();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        } 
        #endregion


        /// <summary>
        /// Adds a new row the datasource. Sets all columns and then
        /// rebinds the data.
        /// </summary>
        private void AddNewRow()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "AddNewRow";

            // Called from btnAdd_Click after SetFormState has switched to add mode and disabled
            // the grid.
            try
            {
                // Rebinding and moving the selection below would raise CurrentRowChanged; the flag
                // keeps those events from refilling the controls midway.
                _ignoreRowChanged = true;

                // Paired with EndInit after the rebind, so the grid takes the data change as one
                // update.
                grdDetails.BeginInit();


                // The placeholder lives only in _filteredResults with ID 0; SaveData and
                // RemoveNewRowOnCancel find it by that ID, and Single would throw if two ID-0 rows
                // existed. DateIdentified is new DateTime(), the default value, which
                // FillControlsFromCurrentRow shows as an empty date.
                _filteredResults.Add(new MasterPatientProblem
                {
                    ID = 0,
                    Comment = "",
                    DateIdentified = new DateTime(),
                    DateResolved = null,
                    EnteredBy = MainSDIForm.appObject.UserID,
                    EnteredByDisplayID = MainSDIForm.appObject.UserDisplayID,
                    EntryDate = DateTime.Now,
                    ModifiedBy = null,
                    ModifiedByDisplayID = null,
                    ModifiedDate = null,
                    PatientID = PatientID,
                    StatusDesc = "",
                    StatusID = 0,
                    MasterProblem = new MasterMasterProblemListEntry
                    {
                        ID = 0,
                        ProblemCode = "",
                        ProblemStatement = ""

                    }
                });

                // Rebinding shows the placeholder as a new grid row.
                BindGrid();


                // Closes the BeginInit above before the selection is changed.
                grdDetails.EndInit();

                //force right to the new row
                grdDetails.SelectedRows.Clear();
                // The placeholder was appended to the end of _filteredResults, so the last data
                // row is taken to be it.
                grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count - 1]);
                // Making it the current row lets GetCurrentFromGrid and SaveData resolve ID 0 to
                // the placeholder.
                grdDetails.CurrentRow = grdDetails.SelectedRows[0];
                // Repaints the grid to show the new selection.
                grdDetails.Invalidate();
                // Fills the controls with the placeholder's blank values; in add mode this also
                // raises Details_Changed, so btnAdd_Click clears _isDirty afterwards.
                FillControlsFromCurrentRow();

                // Row changes are handled again once the placeholder is current.
                _ignoreRowChanged = false;
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }


        /// <summary>
        /// Check if patient is valid if not lock the form.
        /// </summary>
        private void CheckPatientInvalid()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "CheckPatientInvalid";

            // Runs after SetFormState inside InitForm.
            try
            {
                // Set the form according to the permissions on the list/table
                // if client is invalid, lock the form.
                if (MainSDIForm.CurrentPatientID <= 0)
                {
                    // A patient ID of 0 or less disables the grid and the editing controls; this
                    // method never unlocks, so a valid patient leaves the states SetFormState set.
                    LockForm(true);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Locks the form when there is no Display Patient
        /// </summary>
        /// <param name="doLock">Flag to indicate whether you want to lock, true - lock, false - unlock</param>
        private void LockForm(bool doLock)
        {
            // This overload enables or disables the grid and editing controls; the parameterless
            // LockForm is a separate method that locks the document in the main form.
            const string METHOD_NAME = "LockForm";

            // A single flag drives every control listed below.
            try
            {
                // Every listed control gets the inverse of doLock; txtComment is not among them,
                // so it keeps the state SetFormState gave it.
                grdDetails.Enabled = !doLock;
                // Add, Edit and Delete switch together with the grid.
                btnAdd.Enabled = !doLock;                                                       // EnableDisable ADD
                // Edit is disabled together with Add.
                btnEdit.Enabled = !doLock;                                                      // EnableDisable EDIT
                // Delete is disabled together with Add.
                btnDelete.Enabled = !doLock;                                                    // EnableDisable DELETE
                // The lookup combos switch together.
                cboStatus.Enabled = !doLock;
                // cboProblem follows cboStatus.
                cboProblem.Enabled = !doLock;
                // The date pickers switch together.
                dteDateResolved.Enabled = !doLock;
                // dteDateIdentified follows dteDateResolved.
                dteDateIdentified.Enabled = !doLock;
                // Save follows the grid.
                btnSave.Enabled = !doLock;
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Set the dirty flag for the main form only if we are in modify or Add mode
        /// </summary>
        private void SetDirty()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "SetDirty";

            // Called for every detail control change, including the ones code raises while filling
            // the controls.
            try
            {
                //this function should be called on DetailsChange events etc, which would
                //get called on form init as well. so put the check inside the function
                if (_currentMode == FormModes.AddMode || _currentMode == FormModes.EditMode)
                {
                    // Set only in add or edit mode; the changes that loading and row navigation
                    // cause in browse mode never mark the form dirty.
                    _isDirty = true;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        #endregion


        #region Event Handlers
        /// <summary>
        /// Show Deleted CheckBox Check Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Details controls change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Details_Changed(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "Details_Changed";

            // Shared by every detail control's change event.
            try
            {
                // Whether a change counts depends only on the current mode, not on which control
                // changed or its new value.
                SetDirty();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown here instead of rethrown, since no caller is above an event
                // handler.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }

        /// <summary>
        /// BtnCancel Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "btnCancel_Click";

            // The button reads Close in browse mode and Cancel in add or edit mode.
            try
            {
                //check if regular mode if yes close the window.
                //if not reset to regular mode of the window.
                DialogResult res = DialogResult.Yes;

                // res starts as Yes, so a form with no changes cancels without asking.
                switch (_currentMode)
                {
                    // In browse mode the button closes the form.
                    case FormModes.BrowseMode:
                        // With no Tag the parent form closes; otherwise the Tag text is passed to
                        // the base Close overload.
                        if (Tag == null)
                        {
                            // Close form
                            ParentForm.Close();
                        }
                        else
                        {
                            // Close form and return to another form.
                            Close(Tag.ToString());
                        }
                        // Closing ends the browse case.
                        break;

                    // In add mode only the unsaved placeholder needs undoing.
                    case FormModes.AddMode:
                        // Asks only when a detail control changed after the placeholder was shown.
                        if (_isDirty)
                        {
                            res = MessageBox.Show("Are you sure you want to cancel these changes?", "Cancel?",
                                    MessageBoxButtons.YesNo);
                        }
                        // Answering No leaves the form in add mode with the user's entries intact.
                        if (res == DialogResult.Yes)
                        {
                            // Removed while still in add mode: its FillControlsFromCurrentRow
                            // marks the form dirty, and SetFormState just below clears that flag.
                            RemoveNewRowOnCancel();

                            // Browse mode is set before SetFormState applies it.
                            _currentMode = FormModes.BrowseMode;
                            SetFormState();

                        }

                        // End of the add-mode cancel.
                        break;

                    // In edit mode nothing has been written to the entity yet, because
                    // MapFieldsForSave only runs on Save.
                    case FormModes.EditMode:
                        // Same confirmation rule as add mode.
                        if (_isDirty)
                        {
                            res = MessageBox.Show("Are you sure you want to cancel these changes?", "Cancel?",
                                    MessageBoxButtons.YesNo);
                        }
                        // No keeps the user's edits on screen.
                        if (res == DialogResult.Yes)
                        {
                            // The mode switches to browse before the controls are refilled.
                            _currentMode = FormModes.BrowseMode;
                            // Applied before the refill so the change events of the refill fire in
                            // browse mode and do not mark the form dirty.
                            SetFormState();
                            // Puts the entity's stored values back over the user's edits.
                            FillControlsFromCurrentRow();
                        }

                        // End of the edit-mode cancel.
                        break;
                }
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown to the user instead of rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }

            // Plain return after any outcome, including a shown error.
            return;
        }

        /// <summary>
        /// Save Btn Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnSave_Click(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "btnSave_Click";

            // Nothing is awaited, so the save runs start to finish on the UI thread before the
            // handler returns.
            try
            {
                // Call SaveData function
                SaveData();
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors from validation, mapping or the service call are shown here.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <param name="delete"></param>
        private void SaveData(
            bool delete = false)
        {
            // Shared by Save (delete false) and DeleteCurrentRow (delete true); on success the
            // form ends in browse mode.
            const string METHOD_NAME = "SaveData";

            // Validation comes first; when it fails, nothing is mapped or sent.
            try
            {
                // Validate Control
                if (ValidateDetails(delete))
                {
                    // The entity is found through the current grid row's hidden ID cell; in add
                    // mode this is the placeholder's 0.
                    var id = Convert.ToInt32(((DataRow)grdDetails.CurrentRow).Cells["ID"].Value);
                    // Single throws when no entity or more than one entity in _filteredResults has
                    // that ID, and the general catch wraps that failure.
                    var current = _filteredResults.Where(r => r.ID == id).Single();

                    // Writes the control values straight onto the entity, which is the same object
                    // held in _results, so both lists see the change even if the service call then
                    // fails.
                    MapFieldsForSave(delete, current);


                    // Blocks the UI thread until the service returns the saved entry; only its ID
                    // is used below.
                    var singleCopyOfEntry = Task.Run(()
                        => MasterPatientProblemListServiceWrapper.SaveProblemForPatient(MainSDIForm.Server, current)).Result;


                    // Only a new row takes the server-assigned ID, for example the placeholder's 0
                    // becoming the new key, and only then joins _results, so later filtering keeps
                    // it.
                    if (_currentMode == FormModes.AddMode)
                    {
                        // Replacing 0 also stops RemoveNewRowOnCancel from finding the row as an
                        // unsaved placeholder.
                        current.ID = singleCopyOfEntry.ID;
                        // _filteredResults already holds this object from AddNewRow.
                        _results.Add(current);
                    }

                    // A deleted row leaves both lists, so it disappears from the grid and from
                    // later filtering.
                    if (delete)
                    {
                        // MapFieldsForSave has already set Deleted from the delete flag; it is set
                        // again here before the entity leaves the lists.
                        current.Deleted = true;
                        // Paired with EndInit so the grid takes both removals as one update.
                        grdDetails.BeginInit();
                        // Removes the same object reference from the full list.
                        _results.Remove(current);
                        // Removes it from the bound list as well.
                        _filteredResults.Remove(current);
                        // Ends the batched grid update.
                        grdDetails.EndInit();
                    }

                    // Rebinding shows the new ID, changed fields or removed row.
                    BindGrid();

                    // Set before SetFormState, which then unlocks the document and clears the
                    // dirty flag.
                    _currentMode = FormModes.BrowseMode;

                    // Set the form to BrowseMode and reset the values.
                    SetFormState();
                }

                else
                {
                    //we have a validation problem.
                    MessageBox.Show("One or more Required Fields are missing. Please provide values for these fields and try again.", "Required Fields");

                    // switch on validation messages
                    lblRequired.Visible = true;
                }
            }


            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Copies the detail controls onto the entity; SaveData calls it only after ValidateDetails
        /// has passed.
        /// </summary>
        private void MapFieldsForSave(bool delete, MasterPatientProblem current)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "MapFieldsForSave";

            // In delete mode validation is skipped, and the controls show the row being deleted,
            // so the copied values match the stored ones.
            try
            {
                // With nothing selected SelectedItem is null, and reading its ID throws a
                // NullReferenceException that the general catch wraps.
                current.MasterProblem.ID = ((MasterMasterProblemListEntry)cboProblem.SelectedItem).ID;
                // The code and statement are copied as well, so the grid columns read correctly
                // without a reload.
                current.MasterProblem.ProblemCode = ((MasterMasterProblemListEntry)cboProblem.SelectedItem).ProblemCode;
                // The statement shown in the grid comes from the selected lookup entry.
                current.MasterProblem.ProblemStatement = ((MasterMasterProblemListEntry)cboProblem.SelectedItem).ProblemStatement;
                // Status ID and text come from the same selected item, keeping the grid's Status
                // column in step with StatusID.
                current.StatusID = ((MasterProblemStatus)cboStatus.SelectedItem).ID;
                // The grid's Status column shows this text.
                current.StatusDesc = ((MasterProblemStatus)cboStatus.SelectedItem).Description;
                // Convert.ToDateTime on DBNull throws InvalidCastException, so an empty Date
                // Identified fails here if validation let it through.
                current.DateIdentified = Convert.ToDateTime(dteDateIdentified.BindableValue);
                // An empty resolved date comes back as DBNull and is stored as null; for example a
                // cleared picker leaves DateResolved null rather than the default date.
                if (dteDateResolved.BindableValue != DBNull.Value)
                {
                    // Any other value is converted and wrapped as a nullable date.
                    current.DateResolved = new DateTime?(Convert.ToDateTime(dteDateResolved.BindableValue));
                }
                else
                {
                    // A null resolved date is stored as null.
                    current.DateResolved = null;
                }

                // A new entry is stamped with the current user and time; the placeholder already
                // had these values, and this refreshes them at save time.
                if (_currentMode == FormModes.AddMode)
                {
                    // The entering user is set only for a new entry.
                    current.EnteredBy = MainSDIForm.appObject.UserID;
                    // The entry time is set to the moment of saving.
                    current.EntryDate = DateTime.Now;
                }
                else if (_currentMode == FormModes.EditMode)
                {
                    // An edit stamps the modifier fields instead; a delete runs in browse mode and
                    // stamps neither.
                    current.ModifiedBy = MainSDIForm.appObject.UserID;
                    // The modification time is set to the moment of saving.
                    current.ModifiedDate = DateTime.Now;
                }

                // The comment is taken as typed, empty text included.
                current.Comment = txtComment.Text;
                // The delete flag travels to the service on the entity itself.
                current.Deleted = delete;
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Validate the controls on the form
        /// </summary>
        /// <param name="deleteMode"></param>
        /// <returns>Boolean flag. true - success or false - failure</returns>
        private bool ValidateDetails(
            bool deleteMode)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "ValidateDetails";

            // Returns true when saving may go ahead.
            try
            {
                // A delete skips every check and always validates.
                if (!deleteMode)
                {
                    // Hide validation messages
                    lblRequired.Visible = false;

                    // Set label color to empty, to restore labels.
                    Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(grpDetails, Color.Empty);

                    // Validate the entry, set the label color to firebrick, for validation read failure.
                    if (Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(grpDetails, Color.Firebrick))
                    {
                        // ResetLabel returning true means a required control in grpDetails failed;
                        // its label is recoloured firebrick and the save is refused.
                        return false;
                    }
                }

                // If everything validates, return true.
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Delete Btn Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "btnDelete_Click";

            // Delete runs in browse mode on whichever row is current.
            try
            {
                // Without delete permission for this module and SecurityObjectID the click does
                // nothing and shows no message; Edit and Add check the same module.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)SecurityModules.CounselorCollectionsList, SecurityObjectID))
                {
                    // Only a Yes answer goes on to delete.
                    if (MessageBox.Show("Are you sure you want to delete this record?", "Delete?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The delete goes through SaveData with the delete flag, so the entity is
                        // sent to the service with Deleted set.
                        DeleteCurrentRow(); // Deletes just the current row, so data saved from other pages is kept.
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown instead of rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }

        /// <summary>
        /// Deletes the selected row only. This prevents against saving data from other form pages and then having it 
        /// overwritten with a dataview that contains old data.
        /// </summary>
        private void DeleteCurrentRow()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "DeleteCurrentRow";

            // A thin wrapper so the delete path has its own frame on the exception call stack.
            try
            {
                // Validation is skipped and the current grid row is the one removed.
                SaveData(true);
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Edit Btn Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "btnEdit_Click";

            // Editing starts on the row already shown in the details group.
            try
            {
                // Without edit permission the click does nothing.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)SecurityModules.CounselorCollectionsList, SecurityObjectID))
                {
                    // Only the mode changes; the controls already hold the current row, and
                    // changes made from here on mark the form dirty.
                    _currentMode = FormModes.EditMode;
                    // Enables the inputs, disables the grid and filter, and locks the patient
                    // document.
                    SetFormState();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown instead of rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }

        }


        /// <summary>
        /// Add Btn Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "btnAdd_Click";

            // The order below puts the form into add mode before the placeholder row exists.
            try
            {
                // Without add permission the click does nothing.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)SecurityModules.CounselorCollectionsList, SecurityObjectID))
                {
                    // Set current mode.
                    _currentMode = FormModes.AddMode;
                    // Add mode is applied first, so the grid and filter are disabled before the
                    // placeholder row appears and the filter cannot drop it.
                    SetFormState();
                    // Appends and selects the ID-0 placeholder.
                    AddNewRow();
                    // Refills the blank placeholder values; because the mode is already add, the
                    // fills above mark the form dirty, and the reset below undoes that.
                    FillControlsFromCurrentRow();

                    //setting _isDirty to false will ensure that user is not warned
                    //if he cancels before entering any values
                    _isDirty = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown instead of rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }

        /// <summary>
        /// Grid Current Row Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdDetails_CurrentRowChanged(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "grdDetails_CurrentRowChanged";

            // Fires for user navigation as well as for rebinding done in code.
            try
            {
                // Ignored while InitForm, AddNewRow or RemoveNewRowOnCancel are rebinding, since
                // each fills the controls itself when done.
                if (!_ignoreRowChanged)
                {
                    // Shows the newly current row in the detail controls.
                    FillControlsFromCurrentRow();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown instead of rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }
        /// <summary>
        /// Status filter selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboStatusFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "cboStatusFilter_SelectedIndexChanged";

            // The filter combo is disabled in add and edit mode, so this runs only while browsing.
            try
            {
                // Skipped during InitForm, which filters and binds once itself.
                if (!_isLoading)
                {
                    // Rebuilds _filteredResults from _results for the newly selected status.
                    FilterResults();
                    // The grid needs the new list reassigned to show the filtered rows.
                    BindGrid();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }

        /// <summary>
        /// Active check event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkActive_CheckedChanged(object sender, EventArgs e)
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "chkActive_CheckedChanged";

            // Only _filteredResults is recomputed here.
            try
            {
                // No BindGrid follows, so the grid shows the new list only after the next rebind.
                FilterResults();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Errors are shown instead of rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException e1)
            {
                // Database failures are wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
            catch (Exception e1)
            {
                // Any other failure is wrapped and shown.
                Tortara.Framework.Common.Error.Show(
                    new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e1));
            }
        }

        /// <summary>
        /// Filters the results by a specific status
        /// </summary>
        private void FilterResults()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "FilterResults";

            // Always builds a new list, so _filteredResults and _results share entity objects but
            // not the list itself.
            try
            {
                // With an empty _results the existing _filteredResults is left as it is; InitForm
                // resets it to an empty list beforehand for that case.
                if (_results.Count > 0)
                {
                    // A null SelectedValue converts to 0, which means "All".
                    var selectedStatus2 = Convert.ToInt32(cboStatusFilter.SelectedValue);

                    // A selected status above 0, for example 2, keeps only rows with StatusID 2;
                    // for 0 the condition becomes a.StatusID == a.StatusID, which keeps every row.
                    _filteredResults = _results.Where(a => a.StatusID == (selectedStatus2 > 0 ? selectedStatus2 : a.StatusID)).ToList();

                    if (_filteredResults == null)
                    {
                        _filteredResults = new List<MasterPatientProblem>();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }


        /// <summary>
        /// Enables/Disables Add,Edit and Delete buttons on the form.
        /// </summary>
        /// <param name="enable">Flag to indicate whether it's an enable or disable</param>
        private void EnableAddEditDelete(bool enable)
        {
            // This name, not the method's, is what appears on the exception call stack.
            const string METHOD_NAME = "EnableDisableAddEditDelete";

            // All three buttons take the same flag.
            try
            {
                // SetFormState passes true in browse mode and false in add or edit mode.
                btnAdd.Enabled = enable;
                // Edit follows Add.
                btnEdit.Enabled = enable;
                // Delete follows Add.
                btnDelete.Enabled = enable;
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Set the form state depending on the view the user has selected.
        /// </summary>
        private void SetFormState()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "SetFormState";

            // Modes other than browse, add and edit leave every control unchanged.
            try
            {
                switch (_currentMode)
                {
                    // Browse mode shows the current row read-only and allows navigating, filtering
                    // and starting another action.
                    case FormModes.BrowseMode:
                        //  Controls.
                        nnPnlDetails.Enabled = true;
                        //Master Problem
                        cboProblem.Enabled = false;

                        //Status
                        cboStatus.Enabled = false;

                        //Date Identified
                        dteDateIdentified.Enabled = false;

                        //Date Resolved
                        dteDateResolved.Enabled = false;

                        //Comment
                        txtComment.Enabled = false;


                        // Buttons
                        //save
                        btnSave.Enabled = false;

                        //close
                        btnCancel.Enabled = true;
                        // The relabel matches btnCancel_Click, which closes the form in browse
                        // mode.
                        btnCancel.Text = "&Close";

                        //grid 
                        grdDetails.Enabled = true;
                        // Enabled although the checkbox is created hidden.
                        chkShowDeleted.Enabled = true;
                        // Add, Edit and Delete become available; CheckPatientInvalid may disable
                        // them again afterwards during InitForm.
                        EnableAddEditDelete(true);
                        // Releases the document lock taken by LockForm when add or edit began.
                        UnlockForm();

                        //Hide validations
                        lblRequired.Visible = false;

                        //Enable the filter search
                        cboStatusFilter.Enabled = true;


                        // Clears the firebrick labels left by a failed validation.
                        CommonMethods.RestoreLabels(grpDetails, Color.Empty);

                        // Every return to browse mode starts clean, which btnCancel_Click and
                        // SaveData both count on.
                        _isDirty = false;

                        // End of the browse setup.
                        break;

                    // Add and edit mode share one setup; they differ only in how Cancel and
                    // MapFieldsForSave treat them.
                    case FormModes.AddMode:
                    // Edit mode takes the same setup as add mode.
                    case FormModes.EditMode:
                        //Controls

                        nnPnlDetails.Enabled = true;
                        //Master Problem
                        cboProblem.Enabled = true;

                        //Status
                        cboStatus.Enabled = true;

                        //Date Identified
                        dteDateIdentified.Enabled = true;

                        //Date Resolved
                        dteDateResolved.Enabled = true;

                        //Comment
                        txtComment.Enabled = true;

                        // Buttons
                        //save
                        btnSave.Enabled = true;

                        //close
                        btnCancel.Enabled = true;
                        // The same button now cancels instead of closing.
                        btnCancel.Text = "&Cancel";


                        //grid
                        grdDetails.Enabled = false;
                        // Disabled together with the grid while editing.
                        chkShowDeleted.Enabled = false;

                        //Disable the filter search
                        cboStatusFilter.Enabled = false;

                        // No new action can start until Save or Cancel returns to browse mode.
                        EnableAddEditDelete(false); // Disable Control buttons
                        // The parameterless overload locks the patient document in the main form,
                        // not the controls.
                        LockForm();


                        // Focus starts on the first field in the details group.
                        cboProblem.Focus();

                        // End of the add and edit setup.
                        break;
                }
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }
        /// <summary>
        /// Reverses LockForm: re-enables the main form's patient tools and raises the unlock event;
        /// SetFormState calls it on every entry to browse mode.
        /// </summary>
        private void UnlockForm()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "UnlockForm";

            // Nothing happens unless the base class reports the document as locked.
            try
            {
                // There is a condition, where Unlock event fires before Lock event, because of this Unlock causes problem.
                // Hence the check for IsLocked flag.
                if (IsLocked)
                {
                    // The document name is the active document's title up to the first '-', for
                    // example "Name - List" gives "Name ".
                    UnlockDocEventArgs evt = new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);

                    // The patient tools come back so another patient can be chosen.
                    MainSDIForm.toolPatientSearch.Enabled = true;
                    // Refresh list follows patient search.
                    MainSDIForm.toolRefreshList.Enabled = true;
                    // Search-by follows patient search.
                    MainSDIForm.toolSearchBy.Enabled = true;

                    // Do not fire the UnLock event for a child form of a Popup dialog
                    if (ParentForm.GetType() != typeof(Tortara.Framework.Forms.PopupDialog))
                    {
                        // Raised only when the form is not hosted in a PopupDialog.
                        MainSDIForm.OnUnlockDoc(this, evt);
                    }
                }
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Locks the document while the form is in add or edit mode
        /// </summary>
        private void LockForm()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "LockForm";

            // Runs on every switch into add or edit mode.
            try
            {
                // Filled just below.
                LockDocEventArgs evt = null;

                // Carries the current patient's display name up to the first '-' and the patient
                // ID.
                evt = new LockDocEventArgs(MainSDIForm.CurrentPatientDisplayName.Split('-')[0],
                    MainSDIForm.CurrentPatientID);

                // Disabling patient search keeps the patient from being switched while an entry is
                // being added or edited.
                MainSDIForm.toolPatientSearch.Enabled = false;

                // Refresh list is disabled as well.
                MainSDIForm.toolRefreshList.Enabled = false;
                // Search-by is disabled as well.
                MainSDIForm.toolSearchBy.Enabled = false;

                // Do not fire the Lock event for a child form of a Popup dialog
                if (ParentForm.GetType() != typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    // btnEdit is passed as the sender in add mode too; the event is skipped when
                    // the parent is a PopupDialog.
                    MainSDIForm.OnSystemLockDoc(btnEdit, evt);
                }
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Drops the unsaved ID-0 placeholder when an add is cancelled and shows whichever row
        /// becomes current.
        /// </summary>
        private void RemoveNewRowOnCancel()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "RemoveNewRowOnCancel";

            // Called only from the add-mode branch of btnCancel_Click.
            try
            {
                // Suppresses row-change refills while the grid is rebound.
                _ignoreRowChanged = true;
                // Paired with EndInit below so the removal and rebind are one grid update.
                grdDetails.BeginInit();

                // Single throws unless exactly one row has ID 0; after a successful save the
                // placeholder has a real ID and is no longer found.
                _filteredResults.Remove(_filteredResults.Where(r => r.ID == 0).Single());
                // Rebinding drops the placeholder row from the grid.
                BindGrid();

                // Ends the batched grid update.
                grdDetails.EndInit();
                // Filled while still in add mode, so this marks the form dirty; browse mode in
                // SetFormState clears it right after.
                FillControlsFromCurrentRow();
                // Row changes refill the controls again.
                _ignoreRowChanged = false;
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Populate the controls on the form from the current row
        /// </summary>
        private void FillControlsFromCurrentRow()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "FillControlsFromCurrentRow";

            // Each assignment below raises the control's change event, which SetDirty counts only
            // in add or edit mode.
            try
            {
                // Both the list and the grid must hold rows; the grid is also expected to have a
                // current row, since a null result from GetCurrentFromGrid would fail on the next
                // line.
                if (_filteredResults.Count > 0 && grdDetails.DataRows.Count > 0)
                {
                    // Returns the live entity, so nothing here copies it.
                    MasterPatientProblem current = GetCurrentFromGrid();

                    // The comment goes in as stored.
                    txtComment.Text = current.Comment;

                    //Set the Master Problem the person is working on.
                    cboProblem.SelectedValue = current.MasterProblem.ID;

                    //Set the Date Identified
                    if (current.DateIdentified != default(DateTime))
                    {
                        // A real date is shown; the default DateTime, such as the placeholder's
                        // new DateTime(), falls to the else branch and shows an empty picker.
                        dteDateIdentified.BindableValue = current.DateIdentified;
                    }
                    else
                    {
                        // The bound value is cleared and the text blanked so the picker shows
                        // empty.
                        dteDateIdentified.BindableValue = null;
                        dteDateIdentified.Text = "";
                    }

                    //Set the Date Resolved
                    if (current.DateResolved != default(DateTime) && current.DateResolved != null)
                    {
                        // Shown only when the resolved date is neither null nor the default date.
                        dteDateResolved.BindableValue = current.DateResolved;
                    }
                    else
                    {
                        // A null or default resolved date leaves the picker empty.
                        dteDateResolved.BindableValue = null;
                        dteDateResolved.Text = "";
                    }

                    //Set the Status
                    cboStatus.SelectedValue = current.StatusID;
                }
                else
                {
                    // With no rows every detail control is cleared; -1 matches no item's ID, so
                    // the combos are left without a matching selection.
                    txtComment.Text = "";
                    // The problem combo is cleared the same way.
                    cboProblem.SelectedValue = -1;
                    // The Date Identified picker is emptied.
                    dteDateIdentified.BindableValue = null;
                    // Its text is blanked too.
                    dteDateIdentified.Text = "";
                    // The Date Resolved picker is emptied.
                    dteDateResolved.BindableValue = null;
                    // Its text is blanked too.
                    dteDateResolved.Text = "";
                    // The status combo is cleared the same way.
                    cboStatus.SelectedValue = -1;
                }
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }

        }

        /// <summary>
        /// Get the current record from the grid and return it as an Entity
        /// </summary>
        /// <returns>An MasterPatientProblem Entity</returns>
        private MasterPatientProblem GetCurrentFromGrid()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "GetCurrentFromGrid";

            // The lookup depends on the hidden ID column built in InitGrid.
            try
            {
                // With no current row there is nothing to look up.
                if (grdDetails.CurrentRow != null)
                {
                    // The ID cell of the current grid row, for example 0 for an unsaved
                    // placeholder.
                    var id = Convert.ToInt32(((DataRow)grdDetails.CurrentRow).Cells["ID"].Value);
                    // Looked up in _filteredResults: null when no entity has the ID, and an
                    // exception when more than one does.
                    return _filteredResults.Where(r => r.ID == id).SingleOrDefault();
                }
                else
                {
                    // Callers get null when the grid has no current row.
                    return null;
                }
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }

        /// <summary>
        /// Binds the filtered results to the grid and 
        /// refreshes it
        /// </summary>
        private void BindGrid()
        {
            // Name recorded in this method's exception call stack.
            const string METHOD_NAME = "BindGrid";

            // Called after every change to _filteredResults: filtering, adding, saving, deleting
            // and cancelling an add.
            try
            {
                // Clearing the source first makes the grid re-read the list even when the same
                // list instance is assigned again after an in-place Add or Remove.
                grdDetails.DataSource = null;
                // The grid shows _filteredResults, never _results directly.
                grdDetails.DataSource = _filteredResults;
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                // Call stack is extended and the exception rethrown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // Database failures are wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped and rethrown.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty,
                    CLASS_NAME,
                    METHOD_NAME,
                    e);
            }
        }
        #endregion
    }
}
