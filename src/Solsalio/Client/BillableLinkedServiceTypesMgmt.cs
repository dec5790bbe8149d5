/*
 * Runs a WinForms child screen that lists linked billable service types in a read-only grid and
 * edits one of them at a time in a detail panel below the grid. Display builds the columns, binds
 * the grid from the server, loads the rule cache and the combos, switches to View mode and fills
 * the details from the current row. Each completed save, delete, activation change and Show
 * Inactive toggle repeats the same sequence: rebind, LoadRules, SetMode(View),
 * LoadDetailsCurrentRow. SetMode, SetChargeBehaviorMode and SetBillableServiceMode share
 * currentMode, the checked radio button and the selected parent service value to decide which
 * inputs are enabled. Non-event methods wrap failures in TortaraException with a call-stack entry
 * and rethrow, and the event handlers show those errors through Error.Show.
 */
#region Using statements

using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Billing.Shared;
using Microsoft.Data.SqlClient;

#endregion
namespace Solsalio.Client
{
    /// <summary>
    /// WindowsForms screen for managing Linked Billable Service Types
    /// </summary>
    public class BillableLinkedServiceTypesMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Member Variables
        /// <summary>
        /// This also serves as the control's Name and is the class label used in error call stacks.
        /// </summary>
        private const string CLASS_NAME = "BillableLinkedServiceTypesMgmt";

        /// <summary>
        /// The three screen states. View shows the selected row read-only. New and Edit unlock the
        /// detail inputs and lock the grid until Save or Cancel returns the screen to View.
        /// </summary>
        private enum mode
        {
            New,
            Edit,
            View
        };
        /// <summary>
        /// This is the cache of rules used to show rule-based links. It is refilled after every
        /// save, delete and rebind.
        /// </summary>
        private List<BillableServiceRule> BillableServiceRules = new List<BillableServiceRule>();
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NGroupBox gbLinkBillSvcTypes;
        /// <summary>
        /// Read-only, single-selection grid bound to a List of BillableLinkedServiceType. Its
        /// CurrentRowChanged handler reloads the detail panel whenever the user moves to another
        /// row.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdMain;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NButton btnSave;
        protected System.Data.DataRowView currentRowView;
        /// <summary>
        /// BindGrid sets this after selecting the first row. btnSave_Click and ValidateDetailsSave
        /// declare locals with the same name, and those locals hide this field inside those
        /// methods.
        /// </summary>
        private Xceed.Grid.DataRow currentRow;				// The grid's current data row.
        private Xceed.Grid.GroupByRow groupByRow1;
        /// <summary>
        /// Holds the detail inputs for one linked type. SetMode enables these inputs or locks them
        /// according to the screen mode.
        /// </summary>
        private NNicePanel pnlRowDetails;
        private NLabel lblParBillableService;
        private NGroupBox gbUserSelectOpts;
        private NSimpleTextBox txtTypeDesc;
        private NLabel lblLinkSvcTypeDesc;
        private NLabel lblLinkSvcBehavType;
        private NRadioButton rbtnUserSelected;
        private NRadioButton rbtnAutomatic;
        /// <summary>
        /// Lists the service types of the parent chosen in cboService. It is refilled from
        /// billable_service_dtl_t whenever that parent changes, and its selected value is saved as
        /// ParentServiceDtlId.
        /// </summary>
        private NStandardCombo cboServiceType;
        private NLabel lblParServiceType;
        /// <summary>
        /// Lists the linkable parent billable services. Its selected value drives
        /// SetBillableServiceMode, the enabled state of the note-units checkbox and the
        /// parent-specific checks in ValidateDetailsSave.
        /// </summary>
        private NStandardCombo cboService;
        private NButton btnDelete;
        private NButton btnEdit;
        private NButton btnNew;
        private NPanel pnlMidButtons;
        private NCheckBox chkUserInitDefault;
        private NCheckBox chkUserInitLocked;
        protected NLabel lblRequired;
        /// <summary>
        /// Its text switches between Activate and Deactivate to match the current row's IsActive.
        /// SetMode shows the button only when the grid has rows.
        /// </summary>
        private NButton btnActDeactivate;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Toggling this rebinds the grid. RetrieveGridData reads its state to decide whether
        /// inactive types are included.
        /// </summary>
        private NCheckBox chkShowInactive;
        /// <summary>
        /// This holds the screen mode after the last SetMode. Event handlers pass it to
        /// SetChargeBehaviorMode and SetBillableServiceMode.
        /// </summary>
        private mode currentMode;
        private NGroupBox gbConditionalOpt;
        /// <summary>
        /// Rule type and rule combos are enabled only for Rule-Based links. Their selected values
        /// go into the BillableServiceRule sent with a save.
        /// </summary>
        private NStandardCombo cboRuleTypes;
        private NLabel lblConditionalRuleTypes;
        private NRadioButton rbtnConditional;
        private NStandardCombo cboRules;
        private NLabel lblConditionalRule;
        /// <summary>
        /// Usable only while the parent service value is 2. Its state is saved as UseNoteUnits and
        /// compared against the stored value for linked rows.
        /// </summary>
        protected internal NCheckBox chkUseNoteUnits;
        #endregion
        /// <summary>
        /// btnClose_Click sets this to OK in View mode just before the local Close copies it to the
        /// parent form's DialogResult.
        /// </summary>
        DialogResult _dialogResult;

        #region Properties
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public BillableLinkedServiceTypesMgmt()
            : base()
        {
            // Builds and lays out the controls and wires their handlers. No data is loaded until
            // Display runs.
            InitializeComponent();
        }
        /// <summary>
        /// Creates each control, sets its position, size, anchors and tab order, and nests the
        /// controls into pnlMain, the grid group box, the detail panel and the button panel. It
        /// also attaches the click, check and selection handlers. Layout is suspended at the start
        /// and resumed at the end, so the controls are arranged once rather than after every
        /// property change. The starting states are set here: btnSave disabled, btnActDeactivate
        /// and lblRequired hidden, and grdMain read-only with one selectable row. SetMode changes
        /// these states later.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle5 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle6 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.gbLinkBillSvcTypes = new Tortara.Framework.Controls.NGroupBox();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlRowDetails = new Tortara.Framework.Controls.NNicePanel();
            this.chkUseNoteUnits = new Tortara.Framework.Controls.NCheckBox();
            this.gbConditionalOpt = new Tortara.Framework.Controls.NGroupBox();
            this.cboRules = new Tortara.Framework.Controls.NStandardCombo();
            this.lblConditionalRule = new Tortara.Framework.Controls.NLabel();
            this.cboRuleTypes = new Tortara.Framework.Controls.NStandardCombo();
            this.lblConditionalRuleTypes = new Tortara.Framework.Controls.NLabel();
            this.rbtnConditional = new Tortara.Framework.Controls.NRadioButton();
            this.gbUserSelectOpts = new Tortara.Framework.Controls.NGroupBox();
            this.chkUserInitLocked = new Tortara.Framework.Controls.NCheckBox();
            this.chkUserInitDefault = new Tortara.Framework.Controls.NCheckBox();
            this.txtTypeDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.rbtnUserSelected = new Tortara.Framework.Controls.NRadioButton();
            this.lblLinkSvcTypeDesc = new Tortara.Framework.Controls.NLabel();
            this.lblLinkSvcBehavType = new Tortara.Framework.Controls.NLabel();
            this.rbtnAutomatic = new Tortara.Framework.Controls.NRadioButton();
            this.cboServiceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblParServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboService = new Tortara.Framework.Controls.NStandardCombo();
            this.lblParBillableService = new Tortara.Framework.Controls.NLabel();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.pnlMidButtons = new Tortara.Framework.Controls.NPanel();
            this.btnActDeactivate = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.chkShowInactive = new Tortara.Framework.Controls.NCheckBox();
            this.pnlMain.SuspendLayout();
            this.gbLinkBillSvcTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlRowDetails.SuspendLayout();
            this.gbConditionalOpt.SuspendLayout();
            this.gbUserSelectOpts.SuspendLayout();
            this.pnlMidButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkShowInactive);
            this.pnlMain.Controls.Add(this.lblRequired);
            this.pnlMain.Controls.Add(this.pnlMidButtons);
            this.pnlMain.Controls.Add(this.pnlRowDetails);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.gbLinkBillSvcTypes);
            this.pnlMain.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(704, 460);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbLinkBillSvcTypes
            // 
            this.gbLinkBillSvcTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLinkBillSvcTypes.AssociatedLabel = null;
            this.gbLinkBillSvcTypes.CanGrowHorizontally = false;
            this.gbLinkBillSvcTypes.CanGrowVertically = false;
            this.gbLinkBillSvcTypes.Controls.Add(this.grdMain);
            this.gbLinkBillSvcTypes.FixedHeight = 0D;
            this.gbLinkBillSvcTypes.FixedWidth = 0D;
            this.gbLinkBillSvcTypes.HeightFactor = 1D;
            this.gbLinkBillSvcTypes.Location = new System.Drawing.Point(4, 22);
            this.gbLinkBillSvcTypes.Name = "gbLinkBillSvcTypes";
            this.gbLinkBillSvcTypes.Required = false;
            this.gbLinkBillSvcTypes.Size = new System.Drawing.Size(775, 240);
            this.gbLinkBillSvcTypes.TabIndex = 0;
            this.gbLinkBillSvcTypes.TabStop = false;
            this.gbLinkBillSvcTypes.Text = "Linked Billable Service Types";
            this.gbLinkBillSvcTypes.WidthFactor = 1D;
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdMain.DataRowTemplate = this.dataRowTemplate1;
            this.grdMain.FixedColumnSplitter.Visible = false;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.FixedHeaderRows.Add(this.groupByRow1);
            this.grdMain.Location = new System.Drawing.Point(10, 20);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.ScrollBars = Xceed.Grid.GridScrollBars.None;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(759, 215);
            this.grdMain.TabIndex = 0;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.System;
            this.grdMain.CurrentRowChanged += new System.EventHandler(this.grdMain_CurrentRowChanged);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(623, 460);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlRowDetails
            // 
            this.pnlRowDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlRowDetails.AssociatedLabel = null;
            this.pnlRowDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlRowDetails.CanGrowHorizontally = false;
            this.pnlRowDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            this.pnlRowDetails.ContainerImage = containerImage1;
            this.pnlRowDetails.Controls.Add(this.chkUseNoteUnits);
            this.pnlRowDetails.Controls.Add(this.gbConditionalOpt);
            this.pnlRowDetails.Controls.Add(this.rbtnConditional);
            this.pnlRowDetails.Controls.Add(this.gbUserSelectOpts);
            this.pnlRowDetails.Controls.Add(this.txtTypeDesc);
            this.pnlRowDetails.Controls.Add(this.rbtnUserSelected);
            this.pnlRowDetails.Controls.Add(this.lblLinkSvcTypeDesc);
            this.pnlRowDetails.Controls.Add(this.lblLinkSvcBehavType);
            this.pnlRowDetails.Controls.Add(this.rbtnAutomatic);
            this.pnlRowDetails.Controls.Add(this.cboServiceType);
            this.pnlRowDetails.Controls.Add(this.lblParServiceType);
            this.pnlRowDetails.Controls.Add(this.cboService);
            this.pnlRowDetails.Controls.Add(this.lblParBillableService);
            this.pnlRowDetails.FixedHeight = 0D;
            this.pnlRowDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlRowDetails.FooterImage = headerImage1;
            this.pnlRowDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlRowDetails.FooterVisible = false;
            this.pnlRowDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Accept;
            headerImage2.Image = null;
            this.pnlRowDetails.HeaderImage = headerImage2;
            this.pnlRowDetails.HeaderText = "";
            this.pnlRowDetails.HeaderVisible = false;
            this.pnlRowDetails.HeightFactor = 1D;
            this.pnlRowDetails.IsExpanded = true;
            this.pnlRowDetails.Location = new System.Drawing.Point(6, 301);
            this.pnlRowDetails.Name = "pnlRowDetails";
            this.pnlRowDetails.OriginalFooterVisible = false;
            this.pnlRowDetails.OriginalHeight = 0;
            this.pnlRowDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlRowDetails.Required = false;
            this.pnlRowDetails.Size = new System.Drawing.Size(774, 153);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.AliceBlue;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.RoundedRectangle;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle5.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle5.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle5.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle5.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle5.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle5.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle5.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle5;
            panelHeaderStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle6.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle6.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle6.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalGradient;
            panelHeaderStyle6.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle6.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle6.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle6.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle6;
            this.pnlRowDetails.Style = panelStyle1;
            this.pnlRowDetails.TabIndex = 5;
            this.pnlRowDetails.TabStop = false;
            this.pnlRowDetails.Text = "Linked Billable Service Type Details";
            this.pnlRowDetails.WidthFactor = 1D;
            // 
            // chkUseNoteUnits
            // 
            this.chkUseNoteUnits.AssociatedLabel = null;
            this.chkUseNoteUnits.AutoSize = true;
            this.chkUseNoteUnits.BackColor = System.Drawing.Color.Transparent;
            this.chkUseNoteUnits.IsDirty = false;
            this.chkUseNoteUnits.Location = new System.Drawing.Point(179, 85);
            this.chkUseNoteUnits.Name = "chkUseNoteUnits";
            this.chkUseNoteUnits.Required = false;
            this.chkUseNoteUnits.Size = new System.Drawing.Size(157, 17);
            this.chkUseNoteUnits.TabIndex = 17;
            this.chkUseNoteUnits.Text = "Use the Units from the Note";
            this.chkUseNoteUnits.UseVisualStyleBackColor = false;
            // 
            // gbConditionalOpt
            // 
            this.gbConditionalOpt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConditionalOpt.AssociatedLabel = null;
            this.gbConditionalOpt.BackColor = System.Drawing.Color.Transparent;
            this.gbConditionalOpt.CanGrowHorizontally = false;
            this.gbConditionalOpt.CanGrowVertically = false;
            this.gbConditionalOpt.Controls.Add(this.cboRules);
            this.gbConditionalOpt.Controls.Add(this.lblConditionalRule);
            this.gbConditionalOpt.Controls.Add(this.cboRuleTypes);
            this.gbConditionalOpt.Controls.Add(this.lblConditionalRuleTypes);
            this.gbConditionalOpt.FixedHeight = 0D;
            this.gbConditionalOpt.FixedWidth = 0D;
            this.gbConditionalOpt.HeightFactor = 1D;
            this.gbConditionalOpt.Location = new System.Drawing.Point(8, 101);
            this.gbConditionalOpt.Name = "gbConditionalOpt";
            this.gbConditionalOpt.Required = false;
            this.gbConditionalOpt.Size = new System.Drawing.Size(760, 46);
            this.gbConditionalOpt.TabIndex = 15;
            this.gbConditionalOpt.TabStop = false;
            this.gbConditionalOpt.Text = "Rule-Based Options";
            this.gbConditionalOpt.WidthFactor = 1D;
            // 
            // cboRules
            // 
            this.cboRules.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboRules.AssociatedLabel = null;
            this.cboRules.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRules.FormattingEnabled = true;
            this.cboRules.IsDirty = false;
            this.cboRules.Location = new System.Drawing.Point(441, 16);
            this.cboRules.Name = "cboRules";
            this.cboRules.Required = false;
            this.cboRules.Size = new System.Drawing.Size(308, 21);
            this.cboRules.TabIndex = 8;
            // 
            // lblConditionalRule
            // 
            this.lblConditionalRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblConditionalRule.AssociatedLabel = null;
            this.lblConditionalRule.AutoSize = true;
            this.lblConditionalRule.IsDataLabel = false;
            this.lblConditionalRule.Location = new System.Drawing.Point(406, 19);
            this.lblConditionalRule.Name = "lblConditionalRule";
            this.lblConditionalRule.Required = false;
            this.lblConditionalRule.Size = new System.Drawing.Size(32, 13);
            this.lblConditionalRule.TabIndex = 7;
            this.lblConditionalRule.Text = "Rule:";
            // 
            // cboRuleTypes
            // 
            this.cboRuleTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboRuleTypes.AssociatedLabel = null;
            this.cboRuleTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRuleTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRuleTypes.FormattingEnabled = true;
            this.cboRuleTypes.IsDirty = false;
            this.cboRuleTypes.Location = new System.Drawing.Point(79, 16);
            this.cboRuleTypes.Name = "cboRuleTypes";
            this.cboRuleTypes.Required = false;
            this.cboRuleTypes.Size = new System.Drawing.Size(312, 21);
            this.cboRuleTypes.TabIndex = 6;
            // 
            // lblConditionalRuleTypes
            // 
            this.lblConditionalRuleTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblConditionalRuleTypes.AssociatedLabel = null;
            this.lblConditionalRuleTypes.AutoSize = true;
            this.lblConditionalRuleTypes.IsDataLabel = false;
            this.lblConditionalRuleTypes.Location = new System.Drawing.Point(7, 19);
            this.lblConditionalRuleTypes.Name = "lblConditionalRuleTypes";
            this.lblConditionalRuleTypes.Required = false;
            this.lblConditionalRuleTypes.Size = new System.Drawing.Size(64, 13);
            this.lblConditionalRuleTypes.TabIndex = 5;
            this.lblConditionalRuleTypes.Text = "Rule Types:";
            // 
            // rbtnConditional
            // 
            this.rbtnConditional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnConditional.AssociatedLabel = null;
            this.rbtnConditional.AutoSize = true;
            this.rbtnConditional.BackColor = System.Drawing.Color.Transparent;
            this.rbtnConditional.IsDirty = false;
            this.rbtnConditional.Location = new System.Drawing.Point(682, 11);
            this.rbtnConditional.Name = "rbtnConditional";
            this.rbtnConditional.Required = false;
            this.rbtnConditional.Size = new System.Drawing.Size(80, 17);
            this.rbtnConditional.TabIndex = 14;
            this.rbtnConditional.TabStop = true;
            this.rbtnConditional.Text = "Rule-Based";
            this.rbtnConditional.UseVisualStyleBackColor = false;
            this.rbtnConditional.CheckedChanged += new System.EventHandler(this.rbtnConditional_CheckedChanged);
            // 
            // gbUserSelectOpts
            // 
            this.gbUserSelectOpts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUserSelectOpts.AssociatedLabel = null;
            this.gbUserSelectOpts.BackColor = System.Drawing.Color.Transparent;
            this.gbUserSelectOpts.CanGrowHorizontally = false;
            this.gbUserSelectOpts.CanGrowVertically = false;
            this.gbUserSelectOpts.Controls.Add(this.chkUserInitLocked);
            this.gbUserSelectOpts.Controls.Add(this.chkUserInitDefault);
            this.gbUserSelectOpts.FixedHeight = 0D;
            this.gbUserSelectOpts.FixedWidth = 0D;
            this.gbUserSelectOpts.HeightFactor = 1D;
            this.gbUserSelectOpts.Location = new System.Drawing.Point(416, 31);
            this.gbUserSelectOpts.Name = "gbUserSelectOpts";
            this.gbUserSelectOpts.Required = false;
            this.gbUserSelectOpts.Size = new System.Drawing.Size(352, 60);
            this.gbUserSelectOpts.TabIndex = 13;
            this.gbUserSelectOpts.TabStop = false;
            this.gbUserSelectOpts.Text = "User-Selected Options";
            this.gbUserSelectOpts.WidthFactor = 1D;
            // 
            // chkUserInitLocked
            // 
            this.chkUserInitLocked.AssociatedLabel = null;
            this.chkUserInitLocked.AutoSize = true;
            this.chkUserInitLocked.IsDirty = false;
            this.chkUserInitLocked.Location = new System.Drawing.Point(8, 40);
            this.chkUserInitLocked.Name = "chkUserInitLocked";
            this.chkUserInitLocked.Required = false;
            this.chkUserInitLocked.Size = new System.Drawing.Size(307, 17);
            this.chkUserInitLocked.TabIndex = 1;
            this.chkUserInitLocked.Text = "Selection is Locked on Charge for Linked Billable Service(s)";
            this.chkUserInitLocked.UseVisualStyleBackColor = true;
            // 
            // chkUserInitDefault
            // 
            this.chkUserInitDefault.AssociatedLabel = null;
            this.chkUserInitDefault.AutoSize = true;
            this.chkUserInitDefault.IsDirty = false;
            this.chkUserInitDefault.Location = new System.Drawing.Point(8, 19);
            this.chkUserInitDefault.Name = "chkUserInitDefault";
            this.chkUserInitDefault.Required = false;
            this.chkUserInitDefault.Size = new System.Drawing.Size(307, 17);
            this.chkUserInitDefault.TabIndex = 0;
            this.chkUserInitDefault.Text = "Selected by Default on Charge for Linked Billable Service(s)";
            this.chkUserInitDefault.UseVisualStyleBackColor = true;
            // 
            // txtTypeDesc
            // 
            this.txtTypeDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTypeDesc.AssociatedLabel = null;
            this.txtTypeDesc.HiddenText = "";
            this.txtTypeDesc.IsDirty = false;
            this.txtTypeDesc.Location = new System.Drawing.Point(179, 58);
            this.txtTypeDesc.MaxLength = 86;
            this.txtTypeDesc.Name = "txtTypeDesc";
            this.txtTypeDesc.Required = false;
            this.txtTypeDesc.ShowCutCopyPasteContextMenu = false;
            this.txtTypeDesc.Size = new System.Drawing.Size(223, 21);
            this.txtTypeDesc.TabIndex = 2;
            this.txtTypeDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtTypeDesc.UnderlineYOffset = 0;
            // 
            // rbtnUserSelected
            // 
            this.rbtnUserSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnUserSelected.AssociatedLabel = null;
            this.rbtnUserSelected.AutoSize = true;
            this.rbtnUserSelected.BackColor = System.Drawing.Color.Transparent;
            this.rbtnUserSelected.IsDirty = false;
            this.rbtnUserSelected.Location = new System.Drawing.Point(585, 11);
            this.rbtnUserSelected.Name = "rbtnUserSelected";
            this.rbtnUserSelected.Required = false;
            this.rbtnUserSelected.Size = new System.Drawing.Size(92, 17);
            this.rbtnUserSelected.TabIndex = 4;
            this.rbtnUserSelected.TabStop = true;
            this.rbtnUserSelected.Text = "User-Selected";
            this.rbtnUserSelected.UseVisualStyleBackColor = false;
            this.rbtnUserSelected.CheckedChanged += new System.EventHandler(this.rbtnUserSelected_CheckedChanged);
            // 
            // lblLinkSvcTypeDesc
            // 
            this.lblLinkSvcTypeDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLinkSvcTypeDesc.AssociatedLabel = null;
            this.lblLinkSvcTypeDesc.AutoSize = true;
            this.lblLinkSvcTypeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkSvcTypeDesc.IsDataLabel = false;
            this.lblLinkSvcTypeDesc.Location = new System.Drawing.Point(7, 61);
            this.lblLinkSvcTypeDesc.Name = "lblLinkSvcTypeDesc";
            this.lblLinkSvcTypeDesc.Required = false;
            this.lblLinkSvcTypeDesc.Size = new System.Drawing.Size(164, 13);
            this.lblLinkSvcTypeDesc.TabIndex = 11;
            this.lblLinkSvcTypeDesc.Text = "Linked Service Type Description:";
            // 
            // lblLinkSvcBehavType
            // 
            this.lblLinkSvcBehavType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLinkSvcBehavType.AssociatedLabel = null;
            this.lblLinkSvcBehavType.AutoSize = true;
            this.lblLinkSvcBehavType.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkSvcBehavType.IsDataLabel = false;
            this.lblLinkSvcBehavType.Location = new System.Drawing.Point(416, 12);
            this.lblLinkSvcBehavType.Name = "lblLinkSvcBehavType";
            this.lblLinkSvcBehavType.Required = false;
            this.lblLinkSvcBehavType.Size = new System.Drawing.Size(89, 13);
            this.lblLinkSvcBehavType.TabIndex = 10;
            this.lblLinkSvcBehavType.Text = "Charge Behavior:";
            // 
            // rbtnAutomatic
            // 
            this.rbtnAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnAutomatic.AssociatedLabel = null;
            this.rbtnAutomatic.AutoSize = true;
            this.rbtnAutomatic.BackColor = System.Drawing.Color.Transparent;
            this.rbtnAutomatic.IsDirty = false;
            this.rbtnAutomatic.Location = new System.Drawing.Point(509, 11);
            this.rbtnAutomatic.Name = "rbtnAutomatic";
            this.rbtnAutomatic.Required = false;
            this.rbtnAutomatic.Size = new System.Drawing.Size(72, 17);
            this.rbtnAutomatic.TabIndex = 3;
            this.rbtnAutomatic.TabStop = true;
            this.rbtnAutomatic.Text = "Automatic";
            this.rbtnAutomatic.UseVisualStyleBackColor = false;
            this.rbtnAutomatic.CheckedChanged += new System.EventHandler(this.rbtnAutomatic_CheckedChanged);
            // 
            // cboServiceType
            // 
            this.cboServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboServiceType.AssociatedLabel = null;
            this.cboServiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceType.FormattingEnabled = true;
            this.cboServiceType.IsDirty = false;
            this.cboServiceType.Location = new System.Drawing.Point(179, 35);
            this.cboServiceType.Name = "cboServiceType";
            this.cboServiceType.Required = false;
            this.cboServiceType.Size = new System.Drawing.Size(222, 21);
            this.cboServiceType.TabIndex = 1;
            // 
            // lblParServiceType
            // 
            this.lblParServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblParServiceType.AssociatedLabel = null;
            this.lblParServiceType.AutoSize = true;
            this.lblParServiceType.BackColor = System.Drawing.Color.Transparent;
            this.lblParServiceType.IsDataLabel = false;
            this.lblParServiceType.Location = new System.Drawing.Point(7, 38);
            this.lblParServiceType.Name = "lblParServiceType";
            this.lblParServiceType.Required = false;
            this.lblParServiceType.Size = new System.Drawing.Size(107, 13);
            this.lblParServiceType.TabIndex = 4;
            this.lblParServiceType.Text = "Parent Service Type:";
            // 
            // cboService
            // 
            this.cboService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboService.AssociatedLabel = null;
            this.cboService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboService.FormattingEnabled = true;
            this.cboService.IsDirty = false;
            this.cboService.Location = new System.Drawing.Point(179, 12);
            this.cboService.Name = "cboService";
            this.cboService.Required = false;
            this.cboService.Size = new System.Drawing.Size(222, 21);
            this.cboService.TabIndex = 0;
            this.cboService.SelectedIndexChanged += new System.EventHandler(this.cboBillableService_SelectedIndexChanged);
            // 
            // lblParBillableService
            // 
            this.lblParBillableService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblParBillableService.AssociatedLabel = null;
            this.lblParBillableService.AutoSize = true;
            this.lblParBillableService.BackColor = System.Drawing.Color.Transparent;
            this.lblParBillableService.IsDataLabel = false;
            this.lblParBillableService.Location = new System.Drawing.Point(7, 14);
            this.lblParBillableService.Name = "lblParBillableService";
            this.lblParBillableService.Required = false;
            this.lblParBillableService.Size = new System.Drawing.Size(116, 13);
            this.lblParBillableService.TabIndex = 2;
            this.lblParBillableService.Text = "Parent Billable Service:";
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(8, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(89, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(170, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlMidButtons
            // 
            this.pnlMidButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMidButtons.AssociatedLabel = null;
            this.pnlMidButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlMidButtons.CanGrowHorizontally = false;
            this.pnlMidButtons.CanGrowVertically = false;
            this.pnlMidButtons.Controls.Add(this.btnActDeactivate);
            this.pnlMidButtons.Controls.Add(this.btnNew);
            this.pnlMidButtons.Controls.Add(this.btnEdit);
            this.pnlMidButtons.Controls.Add(this.btnDelete);
            this.pnlMidButtons.FixedHeight = 0D;
            this.pnlMidButtons.FixedWidth = 0D;
            this.pnlMidButtons.HeightFactor = 1D;
            this.pnlMidButtons.Location = new System.Drawing.Point(6, 265);
            this.pnlMidButtons.Name = "pnlMidButtons";
            this.pnlMidButtons.Required = false;
            this.pnlMidButtons.Size = new System.Drawing.Size(772, 30);
            this.pnlMidButtons.TabIndex = 11;
            this.pnlMidButtons.WidthFactor = 1D;
            // 
            // btnActDeactivate
            // 
            this.btnActDeactivate.AssociatedLabel = null;
            this.btnActDeactivate.AssociatedMenuName = null;
            this.btnActDeactivate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnActDeactivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnActDeactivate.Location = new System.Drawing.Point(251, 4);
            this.btnActDeactivate.Name = "btnActDeactivate";
            this.btnActDeactivate.Required = false;
            this.btnActDeactivate.Size = new System.Drawing.Size(75, 23);
            this.btnActDeactivate.TabIndex = 3;
            this.btnActDeactivate.Text = "De&activate";
            this.btnActDeactivate.UseVisualStyleBackColor = true;
            this.btnActDeactivate.Visible = false;
            this.btnActDeactivate.Click += new System.EventHandler(this.btnActDeactivate_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(12, 465);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 17;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // chkShowInactive
            // 
            this.chkShowInactive.AssociatedLabel = null;
            this.chkShowInactive.AutoSize = true;
            this.chkShowInactive.IsDirty = false;
            this.chkShowInactive.Location = new System.Drawing.Point(650, 7);
            this.chkShowInactive.Name = "chkShowInactive";
            this.chkShowInactive.Required = false;
            this.chkShowInactive.Size = new System.Drawing.Size(126, 17);
            this.chkShowInactive.TabIndex = 2;
            this.chkShowInactive.Text = "Show Inactive Types";
            this.chkShowInactive.UseVisualStyleBackColor = true;
            this.chkShowInactive.CheckedChanged += new System.EventHandler(this.chkShowInactive_CheckedChanged);
            // 
            // BillableLinkedServiceTypesMgmt
            // 
            this.Name = BillableLinkedServiceTypesMgmt.CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbLinkBillSvcTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlRowDetails.ResumeLayout(false);
            this.pnlRowDetails.PerformLayout();
            this.gbConditionalOpt.ResumeLayout(false);
            this.gbConditionalOpt.PerformLayout();
            this.gbUserSelectOpts.ResumeLayout(false);
            this.gbUserSelectOpts.PerformLayout();
            this.pnlMidButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region Display methods
        /// <summary>
        /// Displays the child screen.
        /// </summary>
        /// <param name="arguments">Display arguments</param>
        public override void Display(params string[] arguments)
        {
            // The catch blocks below use this name when they push a frame onto the exception call
            // stack or wrap a new exception, so each frame shows where the failure passed through.
            string methodName = "Display()";
            try
            {
                // The grid columns must exist before BindGrid configures them by name, and the
                // rules must be loaded before LoadDetailsCurrentRow looks one up. The order of
                // these calls matters.
                InitGrid();
                BindGrid();
                LoadRules();
                LoadListAndCombos();

                // SetMode(View) clears the detail fields, so the current row is loaded after it.
                SetMode(mode.View);
                LoadDetailsCurrentRow();
                Show();
            }
            catch (TortaraException ne)
            {
                // A TortaraException from a callee already carries the frames it passed through.
                // This adds the Display frame and rethrows the same object to the host.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                // SQL errors and other exceptions are wrapped in a new TortaraException built from
                // the class name, the method name and the caught exception, with an empty message
                // string.
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                // The main panel is shown even when loading fails, so the screen is never left
                // blank behind the error.
                this.pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// Displays the child screen.
        /// </summary>
        /// <param name="arguments">Display arguments</param>
        public override void Display(params object[] arguments)
        {
            // Runs the same sequence as the string overload. Neither overload reads the arguments
            // it receives.
            string methodName = "Display()";
            try
            {
                InitGrid();
                BindGrid();
                LoadRules();
                LoadListAndCombos();

                SetMode(mode.View);
                LoadDetailsCurrentRow();
                Show();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        #endregion

        #region Control Inits
        /// <summary>
        /// The combos are reloaded under a wait cursor. It is used when there is no current row to
        /// show.
        /// </summary>
        private void InitForm()
        {
            string methodName = "InitForm";
            try
            {
                // The wait cursor covers the combo fills, each of which is passed
                // MainSDIForm.Server. The finally block restores the default cursor even when a
                // fill throws.
                this.Cursor = Cursors.WaitCursor;
                LoadListAndCombos();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Initialize the grid
        /// </summary>
        private void InitGrid()
        {
            string methodName = "InitGrid";
            try
            {
                // Bindings, rows, columns and header rows are all cleared first. Calling InitGrid
                // again therefore rebuilds the column set instead of adding duplicate columns.
                this.grdMain.DataBindings.Clear();
                this.grdMain.DataRows.Clear();
                this.grdMain.Columns.Clear();
                this.grdMain.FixedHeaderRows.Clear();
                // Only columnManagerRow1 is put back, so the groupByRow1 added in
                // InitializeComponent is no longer a header row after this runs.
                this.grdMain.FixedHeaderRows.Add(columnManagerRow1);

                // BindGrid, GetTypeCurrentRow, the validation code and the button handlers look up
                // columns and cells by these exact names. Renaming a column here requires the same
                // change in each of those places.
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("TypeId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ParentServiceHdrId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ParentServiceHdrIdDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ParentServiceDtlId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ParentServiceDtlIdDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ChildServiceDtlId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ChildServiceDtlIdDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsUserSelectable"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsLocked"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsDefault"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsAuto"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsConditional"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsLinked"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsActive"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsGroupNote"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("RuleType"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("Rule"));
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Sets the security for the data input controls based on the user's 
        /// permission and mode.
        /// </summary>
        private void SetSecurity()
        {
            string methodName = "SetSecurity()";
            try
            {
                // Permissions only narrow the buttons in View mode. New and Edit modes disable
                // these buttons themselves in SetMode.
                if (currentMode == mode.View)
                {

                    // The first argument 1 is passed unchanged to every permission check.
                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                        btnNew.Enabled = false;
                    else
                        btnNew.Enabled = true;

                    // Delete and Edit need both the permission and a selected grid row. With no
                    // row selected they stay disabled, even for a user who holds the permission.
                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID))
                        btnDelete.Enabled = false;
                    else
                        btnDelete.Enabled = (this.grdMain.SelectedRows.Count > 0);

                    // Edit permission also governs the Activate/Deactivate button, because that
                    // toggle saves the record through the same save call as Edit.
                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, SecurityObjectID))
                    {
                        btnEdit.Enabled = false;
                        btnActDeactivate.Enabled = false;
                    }
                    else
                    {
                        btnEdit.Enabled = (this.grdMain.SelectedRows.Count > 0);
                        btnActDeactivate.Enabled = (this.grdMain.SelectedRows.Count > 0);
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Manages what controls are enabled or disabled.
        /// </summary>
        private void SetMode(mode newMode)
        {
            string methodName = "SetMode()";
            try
            {
                // View mode locks every detail input, re-enables the grid and its group box, and
                // turns the first button back into Close.
                if (newMode == mode.View)
                {
                    btnClose.Enabled = true;
                    btnClose.Text = "Close";

                    btnNew.Enabled = true;
                    btnNew.Focus();

                    cboService.Enabled = false;
                    cboServiceType.Enabled = false;
                    txtTypeDesc.Enabled = false;
                    rbtnAutomatic.Enabled = false;
                    rbtnConditional.Enabled = false;
                    rbtnUserSelected.Enabled = false;
                    chkUseNoteUnits.Enabled = false;
                    chkUserInitDefault.Enabled = false;
                    chkUserInitLocked.Enabled = false;

                    cboRules.Enabled = false;
                    cboRuleTypes.Enabled = false;

                    grdMain.Enabled = true;
                    btnSave.Enabled = false;
                    gbLinkBillSvcTypes.Enabled = true;
                    lblRequired.Visible = false;
                    // Color.Empty returns the description label to its inherited color after a
                    // failed required-field check has turned it Firebrick.
                    lblLinkSvcTypeDesc.ForeColor = System.Drawing.Color.Empty;
                    chkShowInactive.Enabled = true;

                    // Row-dependent buttons are enabled only when the grid has rows, and
                    // SetSecurity, called at the end, may disable them again.
                    if (this.grdMain.DataRows.Count >= 1)
                    {
                        btnEdit.Enabled = true;
                        btnDelete.Enabled = true;
                        // The Activate/Deactivate button is made visible here, and its label is
                        // then set from the current row's IsActive.
                        btnActDeactivate.Visible = true;

                        this.SetActDeactivateBtnText(true);
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                        btnDelete.Enabled = false;
                        btnActDeactivate.Visible = false;
                    }

                    // In View mode only SetChargeBehaviorMode runs, which clears and disables the
                    // user-selected checkboxes and the rule combos. SetBillableServiceMode is not
                    // called for View.
                    SetChargeBehaviorMode(newMode);


                }
                else if (newMode == mode.Edit)
                {
                    btnClose.Enabled = true;
                    // The same button now cancels. btnClose_Click reads currentMode to choose
                    // between closing the screen and discarding the edit.
                    btnClose.Text = "Cancel";

                    cboService.Enabled = true;
                    cboServiceType.Enabled = true;
                    txtTypeDesc.Enabled = true;

                    rbtnAutomatic.Enabled = true;
                    rbtnConditional.Enabled = true;
                    rbtnUserSelected.Enabled = true;

                    chkUserInitDefault.Enabled = true;
                    chkUserInitLocked.Enabled = true;

                    cboRules.Enabled = true;
                    cboRuleTypes.Enabled = true;

                    // The grid and its group box are disabled so the current row cannot change
                    // mid-edit. A row change would run grdMain_CurrentRowChanged and drop the
                    // screen back to View.
                    gbLinkBillSvcTypes.Enabled = false;
                    this.grdMain.Enabled = false;
                    btnSave.Enabled = true;
                    btnEdit.Enabled = false;
                    btnNew.Enabled = false;
                    btnDelete.Enabled = false;
                    btnActDeactivate.Enabled = false;
                    chkShowInactive.Enabled = false;

                    // The note-units checkbox is enabled only when the parent billable service
                    // value is 2, which matches the rule in SetBillableServiceMode.
                    if (Convert.ToInt32(cboService.SelectedValue) == 2)
                        chkUseNoteUnits.Enabled = true;
                    else
                        chkUseNoteUnits.Enabled = false;

                    // SetChargeBehaviorMode runs before SetBillableServiceMode, so the parent
                    // service restrictions have the last word on which radio buttons and rule
                    // combos are enabled.
                    SetChargeBehaviorMode(newMode);
                    SetBillableServiceMode(newMode);

                }
                else if (newMode == mode.New)
                {
                    // New mode enables the same inputs as Edit. The two modes differ later:
                    // SetChargeBehaviorMode preselects a rule type in New, and btnSave_Click and
                    // ValidateDetailsSave treat the two modes differently.
                    btnClose.Enabled = true;
                    btnClose.Text = "Cancel";

                    cboService.Enabled = true;
                    cboServiceType.Enabled = true;
                    txtTypeDesc.Enabled = true;

                    rbtnAutomatic.Enabled = true;
                    rbtnConditional.Enabled = true;
                    rbtnUserSelected.Enabled = true;

                    // In New mode this enables the checkbox, but the check on the parent value a
                    // few lines below settles the final state.
                    chkUseNoteUnits.Enabled = true;

                    chkUserInitDefault.Enabled = true;
                    chkUserInitLocked.Enabled = true;

                    cboRules.Enabled = true;
                    cboRuleTypes.Enabled = true;

                    gbLinkBillSvcTypes.Enabled = false;
                    this.grdMain.Enabled = false;
                    btnSave.Enabled = true;
                    btnEdit.Enabled = false;
                    btnNew.Enabled = false;
                    btnDelete.Enabled = false;
                    btnActDeactivate.Enabled = false;
                    chkShowInactive.Enabled = false;

                    // When no service is selected, SelectedValue is null and Convert.ToInt32
                    // returns 0, so the checkbox ends up disabled.
                    if (Convert.ToInt32(cboService.SelectedValue) == 2)
                        chkUseNoteUnits.Enabled = true;
                    else
                        chkUseNoteUnits.Enabled = false;

                    SetChargeBehaviorMode(newMode);
                    SetBillableServiceMode(newMode);

                }

                // currentMode is updated only after the controls are set. Event handlers fired
                // during SetMode therefore still see the previous mode.
                currentMode = newMode;
                // SetSecurity runs last so that permissions can only disable what the mode has
                // just enabled. It acts only when the new mode is View.
                SetSecurity();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Manages what is enabled or disabled for the User Selected and Auto radio buttons.
        /// </summary>
        private void SetChargeBehaviorMode(mode Mode)
        {
            string methodName = "SetChargeBehaviorMode()";
            try
            {
                if (Mode == mode.View)
                {
                    // View mode clears the user-selected checkboxes and the rule combos. A row's
                    // details must therefore be loaded after SetMode(View), never before it, or
                    // they are wiped. Every caller follows that order.
                    chkUserInitDefault.Checked = false;
                    chkUserInitLocked.Checked = false;
                    // The group boxes themselves stay enabled, and only the controls inside them
                    // are switched off.
                    gbUserSelectOpts.Enabled = true;
                    chkUserInitDefault.Enabled = false;
                    chkUserInitLocked.Enabled = false;

                    gbConditionalOpt.Enabled = true;
                    cboRuleTypes.SelectedIndex = -1;
                    cboRules.SelectedIndex = -1;
                    cboRuleTypes.Enabled = false;
                    cboRules.Enabled = false;
                }
                else
                {
                    // Outside View mode the checked radio button decides the layout. User-Selected
                    // unlocks the default and locked checkboxes, while Automatic and Rule-Based
                    // clear them. If no radio button is checked, no branch runs and the controls
                    // keep their states.
                    if (rbtnUserSelected.Checked)
                    {
                        gbUserSelectOpts.Enabled = true;
                        chkUserInitDefault.Enabled = true;
                        chkUserInitDefault.Focus();
                        chkUserInitLocked.Enabled = true;

                        gbConditionalOpt.Enabled = true;
                        // Switching to User-Selected discards any rule type or rule picked
                        // earlier, so none is left selected behind a behavior that has no rule.
                        cboRuleTypes.SelectedIndex = -1;
                        cboRules.SelectedIndex = -1;
                        cboRuleTypes.Enabled = false;
                        cboRules.Enabled = false;
                    }
                    else if (rbtnAutomatic.Checked)
                    {
                        // Automatic unchecks both boxes so the panel matches what btnSave_Click
                        // stores for Automatic, which is IsLocked and IsDefault false.
                        chkUserInitDefault.Checked = false;
                        chkUserInitLocked.Checked = false;
                        gbUserSelectOpts.Enabled = true;
                        chkUserInitDefault.Enabled = false;
                        chkUserInitLocked.Enabled = false;

                        gbConditionalOpt.Enabled = true;
                        cboRuleTypes.SelectedIndex = -1;
                        cboRules.SelectedIndex = -1;
                        cboRuleTypes.Enabled = false;
                        cboRules.Enabled = false;
                        btnSave.Focus();
                    }
                    else if (rbtnConditional.Checked)
                    {
                        chkUserInitDefault.Checked = false;
                        chkUserInitLocked.Checked = false;
                        gbUserSelectOpts.Enabled = true;
                        chkUserInitDefault.Enabled = false;
                        chkUserInitLocked.Enabled = false;

                        gbConditionalOpt.Enabled = true;
                        // A rule type is preselected when a new rule-based link is started, or
                        // when an edit switches to Rule-Based with nothing chosen. An existing
                        // rule type is kept during an edit.
                        if (Mode == mode.New || (Mode == mode.Edit && cboRuleTypes.SelectedIndex == -1))
                            cboRuleTypes.SelectedIndex = 0;

                        // The rule combos are enabled here, but SetBillableServiceMode can disable
                        // them again when the parent service does not allow rules.
                        cboRuleTypes.Enabled = true;
                        cboRules.Enabled = true;
                        btnSave.Focus();
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Sets the text on the Activate/Deactivate button when the currently selected
        /// billable service does or does not have Active = 1.
        /// </summary>
        private void SetActDeactivateBtnText(bool btntextChange)
        {
            string methodName = "SetActDeactivateBtnText()";
            try
            {
                // With no rows the button text stays as it was. SetMode hides the button in that
                // case.
                if (this.grdMain.DataRows.Count > 0)
                {
                    // The label names the action the button performs: an active row offers
                    // Deactivate and an inactive one offers Activate. btnActDeactivate_Click makes
                    // the same IsActive test to choose its branch.
                    if (this.GetTypeCurrentRow().IsActive)
                        btnActDeactivate.Text = "Deactivate";
                    else
                        btnActDeactivate.Text = "Activate";
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Unlike Display, this skips InitGrid and LoadListAndCombos. It reuses the existing
        /// columns and combo lists and only refetches the rows and the rules.
        /// </summary>
        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen()";
            try
            {
                // A refresh reloads only when it has been flagged, and the flag is cleared
                // afterwards.
                if (NeedsPaymentInfoRefresh)
                {
                    BindGrid();
                    LoadRules();
                    SetMode(mode.View);
                    LoadDetailsCurrentRow();
                    // The flag is cleared only after all four steps succeed. If one of them
                    // throws, the flag stays set and the next refresh tries again.
                    NeedsPaymentInfoRefresh = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Close
        /// </summary>
        private void Close()
        {
            // The parent form's DialogResult is set before it closes, so the caller reads the
            // value stored in _dialogResult.
            this.ParentForm.DialogResult = _dialogResult;
            // Closing the parent form ends the whole screen, not just this child control.
            this.ParentForm.Close();
        }
        #endregion

        #region DAL methods
        /// <summary>
        /// Fetches the billable service rules into BillableServiceRules, where
        /// LoadDetailsCurrentRow looks up a rule-based row's rule by ConditionalRuleId. The call
        /// blocks the UI thread until the wrapper returns.
        /// </summary>
        private void LoadRules()
        {
            string methodName = "LoadRulesList";
            try
            {
                // The rule list is replaced as a whole, never merged.
                BillableServiceRules = Task.Run(() => BillableLinkedServiceTypeWrapper.GetBillableServiceRules(MainSDIForm.Server)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// This method retrieves the data pulled from the database.
        /// </summary>
        private List<BillableLinkedServiceType> RetrieveGridData()
        {
            string methodName = "RetrieveGridData";
            try
            {
                // The request carries only MainSDIForm.Server, so no filter is sent to the server.
                // The Show Inactive filter is applied to the result below.
                List<BillableLinkedServiceType> types = Task.Run(() => BillableLinkedServiceTypeWrapper.GetBillableLinkedServiceTypes(MainSDIForm.Server)).Result;
                // The full list is fetched every time and the inactive rows are filtered out on
                // the client. Toggling "Show Inactive" therefore costs one fetch from the server.
                List<BillableLinkedServiceType> activeTypes = types.Where(a => a.IsActive).ToList();

                if (types != null)
                {
                    // Which list is returned depends on the checkbox at the time of the call.
                    // BindGrid therefore has to be run again whenever the checkbox changes.
                    if (chkShowInactive.Checked)
                        return types;
                    else
                        return activeTypes;
                }
                else
                    return null;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Grid methods
        /// <summary>
        /// Rebinds grdMain to a fresh list from RetrieveGridData, then sets each column's title,
        /// width, order and visibility and selects the first row. Because the CurrentRowChanged
        /// handler is detached during the rebind, callers follow this with LoadRules, SetMode(View)
        /// and LoadDetailsCurrentRow themselves.
        /// </summary>
        private void BindGrid()
        {
            string methodName = "BindGrid";
            try
            {
                // The CurrentRowChanged handler is detached while rebinding. Otherwise each row
                // change during the rebind would run SetMode and LoadDetailsCurrentRow against a
                // half-built grid. It is attached again at the end of this method. If an exception
                // is thrown in between, the handler stays detached.
                this.grdMain.CurrentRowChanged -= new System.EventHandler(this.grdMain_CurrentRowChanged);

                // BeginInit and EndInit bracket the rebind so the grid applies the new data source
                // and the column settings together.
                this.grdMain.BeginInit();

                this.grdMain.DataBindings.Clear();
                // The data source is the List itself, not a copy. GetTypeCurrentRow and the
                // validation code cast DataSource back to List<BillableLinkedServiceType>, so the
                // data source must stay a List of that type.
                this.grdMain.DataSource = RetrieveGridData();
                this.grdMain.Refresh();

                // All columns are hidden first, and then only the ones set below are shown. A
                // column added in InitGrid but not configured here stays hidden.
                foreach (Xceed.Grid.Column column in this.grdMain.Columns)
                    column.Visible = false;

                // TypeId stays hidden but must remain a column. GetTypeCurrentRow, the validation
                // code and the button handlers read the row's id from its TypeId cell.
                this.grdMain.Columns["TypeId"].VisibleIndex = 0;
                this.grdMain.Columns["TypeId"].Visible = false;
                this.grdMain.Columns["TypeId"].Title = "Id";
                this.grdMain.Columns["TypeId"].Width = 280;

                this.grdMain.Columns["ParentServiceHdrId"].VisibleIndex = 1;
                this.grdMain.Columns["ParentServiceHdrId"].Visible = false;
                this.grdMain.Columns["ParentServiceHdrId"].Title = "Parent Svc Hdr Id";
                this.grdMain.Columns["ParentServiceHdrId"].Width = 280;

                this.grdMain.Columns["ParentServiceHdrIdDesc"].VisibleIndex = 2;
                this.grdMain.Columns["ParentServiceHdrIdDesc"].Visible = true;
                this.grdMain.Columns["ParentServiceHdrIdDesc"].Title = "Parent Service";
                this.grdMain.Columns["ParentServiceHdrIdDesc"].Width = 80;

                this.grdMain.Columns["ParentServiceDtlId"].VisibleIndex = 3;
                this.grdMain.Columns["ParentServiceDtlId"].Visible = false;
                this.grdMain.Columns["ParentServiceDtlId"].Title = "Parent Svc Dtl Id";
                this.grdMain.Columns["ParentServiceDtlId"].Width = 280;

                this.grdMain.Columns["ParentServiceDtlIdDesc"].VisibleIndex = 4;
                this.grdMain.Columns["ParentServiceDtlIdDesc"].Visible = true;
                this.grdMain.Columns["ParentServiceDtlIdDesc"].Title = "Parent Service Type";
                this.grdMain.Columns["ParentServiceDtlIdDesc"].Width = 202;
                // Parent Service Type is the only column given a sort direction, so rows are
                // ordered ascending by that description.
                this.grdMain.Columns["ParentServiceDtlIdDesc"].SortDirection = Xceed.Grid.SortDirection.Ascending;

                this.grdMain.Columns["ChildServiceDtlId"].VisibleIndex = 5;
                this.grdMain.Columns["ChildServiceDtlId"].Visible = false;
                this.grdMain.Columns["ChildServiceDtlId"].Title = "Child Svc Dtl Id";
                this.grdMain.Columns["ChildServiceDtlId"].Width = 280;

                this.grdMain.Columns["ChildServiceDtlIdDesc"].VisibleIndex = 6;
                this.grdMain.Columns["ChildServiceDtlIdDesc"].Visible = true;
                this.grdMain.Columns["ChildServiceDtlIdDesc"].Title = "Linked Service Type";
                this.grdMain.Columns["ChildServiceDtlIdDesc"].Width = 86;

                // The boolean flag columns share a width of 48, and their titles are short labels
                // for the charge behavior, link and active state.
                this.grdMain.Columns["IsAuto"].VisibleIndex = 7;
                this.grdMain.Columns["IsAuto"].Visible = true;
                this.grdMain.Columns["IsAuto"].Title = "Auto";
                this.grdMain.Columns["IsAuto"].Width = 48;

                this.grdMain.Columns["IsLocked"].VisibleIndex = 8;
                this.grdMain.Columns["IsLocked"].Visible = true;
                this.grdMain.Columns["IsLocked"].Title = "Locked";
                this.grdMain.Columns["IsLocked"].Width = 48;

                this.grdMain.Columns["IsDefault"].VisibleIndex = 9;
                this.grdMain.Columns["IsDefault"].Visible = true;
                this.grdMain.Columns["IsDefault"].Title = "Default";
                this.grdMain.Columns["IsDefault"].Width = 48;

                this.grdMain.Columns["IsConditional"].VisibleIndex = 10;
                this.grdMain.Columns["IsConditional"].Visible = true;
                this.grdMain.Columns["IsConditional"].Title = "Rule";
                this.grdMain.Columns["IsConditional"].Width = 48;

                this.grdMain.Columns["IsLinked"].VisibleIndex = 11;
                this.grdMain.Columns["IsLinked"].Visible = true;
                this.grdMain.Columns["IsLinked"].Title = "Linked";
                this.grdMain.Columns["IsLinked"].Width = 48;

                this.grdMain.Columns["IsActive"].VisibleIndex = 12;
                this.grdMain.Columns["IsActive"].Visible = true;
                this.grdMain.Columns["IsActive"].Title = "Active";
                this.grdMain.Columns["IsActive"].Width = 48;

                this.grdMain.Columns["IsGroupNote"].VisibleIndex = 13;
                this.grdMain.Columns["IsGroupNote"].Visible = false;
                this.grdMain.Columns["IsGroupNote"].Title = "Is Group Note";
                this.grdMain.Columns["IsGroupNote"].Width = 48;

                this.grdMain.Columns["RuleType"].VisibleIndex = 14;
                this.grdMain.Columns["RuleType"].Visible = true;
                this.grdMain.Columns["RuleType"].Title = "Rule Type";
                this.grdMain.Columns["RuleType"].Width = 220;

                this.grdMain.Columns["Rule"].VisibleIndex = 15;
                this.grdMain.Columns["Rule"].Visible = true;
                this.grdMain.Columns["Rule"].Title = "Rule";
                this.grdMain.Columns["Rule"].Width = 120;


                // The first row is selected after a rebind so that the detail panel and the
                // Activate/Deactivate button text refer to a real row. This step is skipped for an
                // empty list.
                if (this.grdMain.DataRows.Count > 0)
                {
                    // The selection is cleared before row 0 is added, so exactly one row ends up
                    // selected after a rebind.
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]);
                    currentRow = (Xceed.Grid.DataRow)grdMain.CurrentRow;
                }

                this.grdMain.EndInit();
                this.grdMain.Refresh();
                // Reattaching last means later user clicks on other rows run SetMode(View) and
                // LoadDetailsCurrentRow again.
                this.grdMain.CurrentRowChanged += new System.EventHandler(this.grdMain_CurrentRowChanged);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Maps the grid's current row back to its BillableLinkedServiceType by TypeId within the
        /// bound list, and returns null when the grid has no rows. The returned object belongs to
        /// the list itself, so callers that change it change the bound data in memory.
        /// </summary>
        private BillableLinkedServiceType GetTypeCurrentRow()
        {
            string methodName = "GetTypeCurrentRow";
            try
            {
                if (this.grdMain.DataRows.Count > 0)
                {
                    // CurrentRow is cast to an Xceed DataRow. This assumes the current row is a
                    // data row and not a header or group row.
                    int id = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["TypeId"].Value);
                    // The grid row is matched back to its object by TypeId. SingleOrDefault throws
                    // if two objects share a TypeId and returns null if none match.
                    return ((List<BillableLinkedServiceType>)this.grdMain.DataSource).Where(type => type.TypeId == id).SingleOrDefault();
                }
                else
                    return null;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Load methods
        /// <summary>
        /// This method loads the all the combo boxes with their items.
        /// </summary>
        private void LoadListAndCombos()
        {
            string methodName = "LoadListAndCombos";
            try
            {
                // Only parent billable services flagged linkable = 1 are offered.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_hdr_t", cboService, "linkable = 1");
                // The first service is selected, and this fires SelectedIndexChanged, which fills
                // the service type combo.
                cboService.SelectedIndex = 0;
                // Rule types come from billable_linked_service_rule_types_t with no filter, using
                // id as the value and description as the text.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_linked_service_rule_types_t", this.cboRuleTypes, null);
                // The rule type selection is cleared before the rules combo is filled and then set
                // to the first entry. This order ensures a fresh change of selection.
                cboRuleTypes.SelectedIndex = -1;
                // The rules combo is filled from inventory_dispense_combo_p through a different
                // FillBoundCombo overload. The final false argument is passed as is.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboRules, MainSDIForm.Server, "inventory_dispense_combo_p", "description", "id", false);
                cboRuleTypes.SelectedIndex = 0;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// This method loads the objects with the current row's values.
        /// </summary>
        private void LoadDetailsCurrentRow()
        {
            string methodName = "LoadDetailsCurrentRow";
            try
            {
                // A null result means there is no row to show, and the else branch below resets
                // the panel.
                BillableLinkedServiceType type = this.GetTypeCurrentRow();

                if (type != null)
                {
                    // The service type combo is refilled for the row's parent before its value is
                    // set. Otherwise ParentServiceDtlId might not be among the combo's items, and
                    // the selection would not take.
                    cboService.SelectedValue = type.ParentServiceHdrId;
                    string strSQL = "";
                    // When no service ends up selected, the refill is skipped and cboServiceType
                    // keeps whatever list it held before.
                    if (this.cboService.SelectedIndex >= 0)
                    {
                        strSQL = "billable_service_hdr_id = " + Convert.ToString(Convert.ToInt32(cboService.SelectedValue)) + " ";
                        // Setting cboService.SelectedValue also raises SelectedIndexChanged when
                        // the selection actually changes, and that handler performs the same
                        // refill. The explicit fill here does not depend on the event firing.
                        Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t", cboServiceType, strSQL.ToString());
                    }
                    cboServiceType.SelectedValue = type.ParentServiceDtlId;

                    // The flags are tested in the order User-Selectable, Auto, Conditional, so a
                    // row with several flags set shows the first match. A row with none of them
                    // set keeps the radio button checked for the previous row.
                    if (type.IsUserSelectable)
                    {
                        // Checking the radio button fires its handler, which in View mode clears
                        // the checkboxes and rule combos. The row's checkbox values are therefore
                        // set after this line, not before.
                        rbtnUserSelected.Checked = true;

                        if (type.IsDefault)
                            chkUserInitDefault.Checked = true;
                        else
                            chkUserInitDefault.Checked = false;

                        if (type.IsLocked)
                            chkUserInitLocked.Checked = true;
                        else
                            chkUserInitLocked.Checked = false;

                        // Behaviors with no rule reset both rule combos to value 0. This leaves
                        // any earlier row's rule out of the display.
                        cboRuleTypes.SelectedValue = 0;
                        cboRules.SelectedValue = 0;
                    }
                    else if (type.IsAuto)
                    {
                        rbtnAutomatic.Checked = true;
                        cboRuleTypes.SelectedValue = 0;
                        cboRules.SelectedValue = 0;
                    }
                    else if (type.IsConditional)
                    {
                        rbtnConditional.Checked = true;
                        BillableServiceRule serviceRule = BillableServiceRules.Where(rule => rule.ID == type.ConditionalRuleId).SingleOrDefault();
                        // The rule type and rule combos are filled from the rule matched by
                        // ConditionalRuleId in BillableServiceRules, so LoadRules must run before
                        // this method whenever rules may have changed.
                        cboRuleTypes.SelectedValue = serviceRule.BillableServiceRuleTypeId;
                        cboRules.SelectedValue = serviceRule.InventoryDispenseId;
                    }

                    // The description box shows ChildServiceDtlIdDesc, the same text that the
                    // duplicate check in ValidateDetailsSave compares.
                    txtTypeDesc.Text = type.ChildServiceDtlIdDesc;
                    SetActDeactivateBtnText(true);
                    if (type.UseNoteUnits)
                    {
                        chkUseNoteUnits.Checked = true;
                    }
                    else
                        chkUseNoteUnits.Checked = false;
                }
                else
                {
                    // With no current row, which happens when the list is empty or filtered to
                    // nothing, the combos are reloaded and the detail fields reset to Automatic
                    // with blank text.
                    InitForm();
                    txtTypeDesc.Text = "";
                    // Checking Automatic here fires the radio handlers, which run
                    // SetChargeBehaviorMode with the current mode before the SetMode call below.
                    rbtnAutomatic.Checked = true;
                    rbtnUserSelected.Checked = false;
                    chkUserInitDefault.Checked = false;
                    cboRuleTypes.SelectedValue = 0;
                    cboRules.SelectedValue = 0;
                    // This inner SetMode(View) re-evaluates the buttons for the empty grid. It
                    // hides Activate/Deactivate and disables Edit and Delete.
                    SetMode(mode.View);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Loads the object with values set to be default.
        /// </summary>
        private void LoadNewDetails()
        {
            string methodName = "LoadNewDetails";
            try
            {
                // The radio and checkbox handlers are detached while the defaults are set.
                // Otherwise each change would call SetChargeBehaviorMode while currentMode still
                // holds the previous mode, and toggling Show Inactive would rebind the grid. The
                // rbtnConditional handler is not detached.
                rbtnUserSelected.CheckedChanged -= new EventHandler(rbtnUserSelected_CheckedChanged);
                rbtnAutomatic.CheckedChanged -= new EventHandler(rbtnAutomatic_CheckedChanged);
                chkShowInactive.CheckedChanged -= chkShowInactive_CheckedChanged;

                // This assumes both combos have at least one item. SelectedIndex = 0 throws on an
                // empty combo.
                cboService.SelectedIndex = 0;
                // cboServiceType is set after cboService because a change of service refills the
                // type list through cboBillableService_SelectedIndexChanged. Index 0 then picks
                // the first type of the newly selected parent.
                cboServiceType.SelectedIndex = 0;
                // With the handlers detached, checking Automatic does not reset the panel yet.
                // SetMode(New), which btnNew_Click calls next, applies the Automatic layout
                // through SetChargeBehaviorMode.
                rbtnAutomatic.Checked = true;
                rbtnUserSelected.Checked = false;
                txtTypeDesc.Text = "";

                this.chkShowInactive.CheckedChanged += new EventHandler(chkShowInactive_CheckedChanged);
                rbtnUserSelected.CheckedChanged += new EventHandler(rbtnUserSelected_CheckedChanged);
                rbtnAutomatic.CheckedChanged += new EventHandler(rbtnAutomatic_CheckedChanged);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the user moves to another grid row. BindGrid detaches this handler while it
        /// rebinds.
        /// </summary>
        private void grdMain_CurrentRowChanged(object sender, EventArgs e)
        {
            string methodName = "grdMain_CurrentRowChanged";
            try
            {
                // Every change of row drops back to View mode, which discards any unsaved edits.
                SetMode(mode.View);
                LoadDetailsCurrentRow();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                // Event handlers end the exception chain. They show the error to the user instead
                // of rethrowing, so the exception does not escape the event handler.
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string methodName = "btnDelete_Click";
            try
            {
                // A linked type cannot be deleted and may only be deactivated.
                if (ValidateDetailsDelete())
                {
                    if (MessageBox.Show("Are you sure you want to delete this record?", "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        BillableLinkedServiceType type = GetTypeCurrentRow();
                        // TypeId is read again from the current row's TypeId cell.
                        // GetTypeCurrentRow found the object by that same value.
                        type.TypeId = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["TypeId"].Value);
                        type.UserId = Convert.ToInt32(MainSDIForm.appObject.UserID);

                        // The delete request sends only the type id and the user id, not the rest
                        // of the record.
                        int result = Task.Run(() => BillableLinkedServiceTypeWrapper.DeleteBillableLinkedServiceType(MainSDIForm.Server, type.TypeId, type.UserId)).Result;
                        // After the delete, the rebind selects the first remaining row. If none
                        // remain, LoadDetailsCurrentRow puts the panel into its empty-grid state.
                        BindGrid();
                        LoadRules();
                        SetMode(mode.View);
                        LoadDetailsCurrentRow();
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string methodName = "btnEdit_Click";
            try
            {
                // Edit keeps the values already loaded for the current row. SetMode(Edit) only
                // unlocks the inputs and applies the parent service restrictions.
                SetMode(mode.Edit);
                cboService.Focus();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            string methodName = "btnNew_Click";
            try
            {
                // The defaults are loaded before switching to New, so that SetMode(New) reads the
                // default parent service when it enables the note-units box and the charge
                // behaviors.
                LoadNewDetails();
                SetMode(mode.New);
                // Focus starts on the parent service combo, the first field of a new link.
                cboService.Focus();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void rbtnAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "rbtnAutomatic_CheckedChanged";
            try
            {
                // While View is the current mode, this call clears the checkboxes and the rule
                // combos. That is why LoadDetailsCurrentRow checks the radio button first and sets
                // those values afterwards. Checking one radio button unchecks another in the same
                // panel, so this may run more than once per click; each run reads only the current
                // Checked values.
                SetChargeBehaviorMode(currentMode);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void rbtnUserSelected_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "rbtnUserSelected_CheckedChanged";
            try
            {
                // Same behavior as the Automatic handler. LoadNewDetails detaches this one and the
                // Automatic handler while it sets defaults.
                SetChargeBehaviorMode(currentMode);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void rbtnConditional_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "rbtnConditional_CheckedChanged";
            try
            {
                // Same behavior as the other two handlers, but this one stays attached during
                // LoadNewDetails.
                SetChargeBehaviorMode(currentMode);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            string methodName = "btnSave_Click";
            try
            {
                // Nothing is sent when any validation check fails. The user sees the messages and
                // the screen stays in New or Edit mode.
                if (ValidateDetailsSave())
                {
                    // In New mode the current grid row object is reused, and its TypeId is set to
                    // 0 so the save is treated as an insert. Because the object comes from the
                    // bound list, its fields change in memory before the save, though BindGrid
                    // refetches straight after. The object's ParentServiceHdrId and other unset
                    // fields keep the values of the selected row.
                    BillableLinkedServiceType currentRow = GetTypeCurrentRow();
                    // serviceRule stays an unfilled new object unless Rule-Based is checked, and
                    // it is sent with the type on every save.
                    BillableServiceRule serviceRule = new BillableServiceRule();

                    if (currentRow != null)
                    {
                        if (currentMode == mode.New)
                            currentRow.TypeId = 0;

                        currentRow.ParentServiceDtlId = Convert.ToInt32(cboServiceType.SelectedValue);
                        currentRow.ChildServiceDtlIdDesc = txtTypeDesc.Text.ToString();

                        // User-Selected copies the two checkboxes into IsLocked and IsDefault and
                        // clears IsAuto and IsConditional.
                        if (rbtnUserSelected.Checked)
                        {
                            currentRow.IsUserSelectable = Convert.ToBoolean(true);
                            currentRow.IsAuto = false;
                            currentRow.IsConditional = false;

                            if (chkUserInitLocked.Checked)
                                currentRow.IsLocked = Convert.ToBoolean(true);
                            else
                                currentRow.IsLocked = Convert.ToBoolean(false);

                            if (chkUserInitDefault.Checked)
                                currentRow.IsDefault = Convert.ToBoolean(true);
                            else
                                currentRow.IsDefault = Convert.ToBoolean(false);
                        }
                        else if (rbtnAutomatic.Checked)
                        {
                            // For example, saving row 7 as Automatic sends TypeId 7 with IsAuto
                            // true and the user-selected, locked, default and conditional flags
                            // false. ConditionalRuleId keeps whatever the row held, and the rule
                            // object goes out unfilled.
                            currentRow.IsUserSelectable = Convert.ToBoolean(false);
                            currentRow.IsLocked = Convert.ToBoolean(false);
                            currentRow.IsDefault = Convert.ToBoolean(false);
                            currentRow.IsAuto = true;
                            currentRow.IsConditional = false;
                        }
                        else
                        {
                            currentRow.IsUserSelectable = false;
                            currentRow.IsLocked = false;
                            currentRow.IsDefault = false;
                            currentRow.IsConditional = true;
                            currentRow.IsAuto = false;
                            currentRow.IsDefault = false;
                            currentRow.IsUserSelectable = false;

                            // For a rule-based link, the existing ConditionalRuleId is sent with
                            // the rule, or 0 for a new link so the rule is saved as a new record.
                            // The min, max, dose and drug values are always sent as 0.
                            if (currentMode == mode.New)
                                currentRow.ConditionalRuleId = 0;
                            serviceRule.ID = currentRow.ConditionalRuleId;
                            serviceRule.BillableServiceRuleTypeId = Convert.ToInt32(cboRuleTypes.SelectedValue);
                            serviceRule.InventoryDispenseId = Convert.ToInt32(cboRules.SelectedValue);
                            serviceRule.MinAmount = 0;
                            serviceRule.MaxAmount = 0;
                            serviceRule.DoseTypeId = 0;
                            serviceRule.DrugTypeId = 0;
                            serviceRule.DoseTypeUnitMultiplier = 0;
                        }

                        // UseNoteUnits is taken from the checkbox in every branch, even when the
                        // checkbox is disabled for the selected parent.
                        if (chkUseNoteUnits.Checked)
                        {
                            currentRow.UseNoteUnits = true;
                        }
                        else
                            currentRow.UseNoteUnits = false;

                        // The signed-in user's id goes with the record on each save.
                        currentRow.UserId = Convert.ToInt32(MainSDIForm.appObject.UserID);

                        // The type and its rule are sent together in one
                        // BillableServiceLinkedTypeRule, so a single wrapper call carries both.
                        BillableServiceLinkedTypeRule serviceLinkedTypeRule = new BillableServiceLinkedTypeRule();
                        serviceLinkedTypeRule.LinkedServiceType = currentRow;
                        serviceLinkedTypeRule.ServiceRule = serviceRule;

                        // The server call runs on a thread-pool task and is waited on
                        // synchronously. The UI thread blocks until the call returns, and server
                        // exceptions arrive wrapped in an AggregateException, which the general
                        // handler catches.
                        int result = Task.Run(() => BillableLinkedServiceTypeWrapper.SaveBillableLinkedServiceType(MainSDIForm.Server, serviceLinkedTypeRule)).Result;
                        // After any save, the grid, the rules and the mode are refreshed in this
                        // order. LoadDetailsCurrentRow depends on the new DataSource and on
                        // BillableServiceRules.
                        BindGrid();
                        LoadRules();
                        SetMode(mode.View);
                        LoadDetailsCurrentRow();
                    }
                    else
                    {
                        // This branch runs when the grid has no current row, for example the first
                        // link ever created. A fresh object is built, so fields not set here, such
                        // as UseNoteUnits and ParentServiceHdrId, keep the default values of their
                        // type.
                        BillableLinkedServiceType newType = new BillableLinkedServiceType();

                        // A fresh object is used here, so TypeId is 0 whenever this branch runs,
                        // whether or not the mode is New.
                        if (currentMode == mode.New)
                            newType.TypeId = 0;

                        newType.ParentServiceDtlId = Convert.ToInt32(cboServiceType.SelectedValue);
                        newType.ChildServiceDtlIdDesc = txtTypeDesc.Text.ToString();

                        if (rbtnUserSelected.Checked)
                        {
                            newType.IsUserSelectable = Convert.ToBoolean(true);
                            newType.IsConditional = false;
                            newType.IsAuto = false;

                            if (chkUserInitLocked.Checked)
                                newType.IsLocked = Convert.ToBoolean(true);
                            else
                                newType.IsLocked = Convert.ToBoolean(false);

                            if (chkUserInitDefault.Checked)
                                newType.IsDefault = Convert.ToBoolean(true);
                            else
                                newType.IsDefault = Convert.ToBoolean(false);
                        }
                        else if (rbtnAutomatic.Checked)
                        {
                            newType.IsUserSelectable = Convert.ToBoolean(false);
                            newType.IsLocked = Convert.ToBoolean(false);
                            newType.IsDefault = Convert.ToBoolean(false);
                            newType.IsAuto = true;
                            newType.IsConditional = false;
                        }
                        else
                        {
                            // This branch leaves the min, max, dose and drug values of serviceRule
                            // unset, so they keep the default values of their types.
                            newType.IsConditional = true;
                            // A new rule-based link carries rule id 0, so the rule is saved as a
                            // new record.
                            newType.ConditionalRuleId = 0;
                            newType.IsAuto = false;
                            newType.IsUserSelectable = false;

                            serviceRule.ID = newType.ConditionalRuleId;
                            serviceRule.BillableServiceRuleTypeId = Convert.ToInt32(cboRuleTypes.SelectedValue);
                            serviceRule.InventoryDispenseId = Convert.ToInt32(cboRules.SelectedValue);
                        }

                        // The user id is set the same way as in the branch that reuses the current
                        // row.
                        newType.UserId = Convert.ToInt32(MainSDIForm.appObject.UserID);

                        BillableServiceLinkedTypeRule serviceLinkedTypeRule = new BillableServiceLinkedTypeRule();
                        serviceLinkedTypeRule.LinkedServiceType = newType;
                        serviceLinkedTypeRule.ServiceRule = serviceRule;

                        int result = Task.Run(() => BillableLinkedServiceTypeWrapper.SaveBillableLinkedServiceType(MainSDIForm.Server, serviceLinkedTypeRule)).Result;

                        // The same refresh order as the other branch follows, so the newly saved
                        // link appears once the grid has been rebound.
                        BindGrid();
                        LoadRules();
                        SetMode(mode.View);
                        LoadDetailsCurrentRow();
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            string methodName = "btnClose_Click";
            try
            {
                // In View mode this button closes the screen. In New or Edit mode it acts as
                // Cancel: edits are discarded by reloading the selected row's stored values.
                if (currentMode == mode.View)
                {
                    // Closing from View mode reports OK to the parent form.
                    _dialogResult = DialogResult.OK;

                    // If the form has a Tag, its string form is passed to the base Close overload.
                    // Otherwise the local Close sets the parent's DialogResult to OK.
                    if (Tag == null)
                        Close();
                    else
                        Close(Tag.ToString());
                }
                else
                {
                    // For Cancel, SetMode(View) clears and locks the panel, and
                    // LoadDetailsCurrentRow then refills it from the selected row's object, which
                    // the edit has not changed. In New mode that row is the one that was selected
                    // before New was pressed.
                    SetMode(mode.View);
                    LoadDetailsCurrentRow();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Reloads the Service Type combo box with items that relate to the selected Billable Service.
        /// </summary>
        private void cboBillableService_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboBillableService_SelectedIndexChanged";
            try
            {
                string strSQL = "";
                // When nothing is selected, the handler leaves the type list and the controls as
                // they are.
                if (this.cboService.SelectedIndex >= 0)
                {
                    // For a selected service whose value is 3, the filter becomes
                    // "billable_service_hdr_id = 3 " with a trailing space.
                    strSQL = "billable_service_hdr_id = " + Convert.ToString(Convert.ToInt32(cboService.SelectedValue)) + " ";
                    // The filter is built from an int conversion of the selected id, so only a
                    // number is placed in the condition text.
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t", cboServiceType, strSQL.ToString());
                    // After the service type list is refilled, the charge behavior options are
                    // recomputed for the new parent. In View mode that call does nothing.
                    SetBillableServiceMode(currentMode);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Manages what can and cannot be executed in other user controls based on the selection
        /// of the Billable Service.
        /// </summary>
        private void SetBillableServiceMode(mode Mode)
        {
            string methodName = "SetBillableServiceMode";
            try
            {
                // This is an unboxing cast, so it throws if SelectedValue is null or is not a
                // boxed int. The outer handler wraps any exception that results.
                int selectVal = (int)cboService.SelectedValue;

                // In View mode the cast above still runs, but nothing is enabled or disabled.
                if (Mode != mode.View)
                {
                    // Each parent billable service value sets which charge behaviors may be
                    // picked. Only 2 allows the note-units option, and only 1 allows Rule-Based.
                    // Any value not listed allows Automatic only.
                    switch (selectVal)
                    {
                        case 1:
                            rbtnAutomatic.Enabled = true;
                            rbtnUserSelected.Enabled = false;
                            rbtnConditional.Enabled = true;
                            chkUseNoteUnits.Enabled = false;

                            // For parent value 1, the rule combos stay usable only while
                            // Rule-Based is checked. This keeps a rule choice from being made
                            // under another behavior.
                            if (rbtnConditional.Checked)
                            {
                                gbConditionalOpt.Enabled = true;
                                cboRuleTypes.Enabled = true;
                                cboRules.Enabled = true;
                            }
                            else
                            {
                                gbConditionalOpt.Enabled = false;
                                cboRuleTypes.Enabled = false;
                                cboRules.Enabled = false;
                            }
                            break;
                        // Value 2 allows Automatic and User-Selected plus the note-units option,
                        // and it blocks Rule-Based.
                        case 2:
                            rbtnAutomatic.Enabled = true;
                            rbtnUserSelected.Enabled = true;
                            rbtnConditional.Enabled = false;
                            gbConditionalOpt.Enabled = true;
                            // Clearing the rule selections means a switch away from a rule-capable
                            // parent carries no leftover rule type or rule into the save.
                            cboRuleTypes.SelectedIndex = -1;
                            cboRules.SelectedIndex = -1;
                            cboRuleTypes.Enabled = false;
                            cboRules.Enabled = false;
                            chkUseNoteUnits.Enabled = true;
                            break;
                        // Value 4 behaves like value 2, except that the note-units checkbox stays
                        // disabled.
                        case 4:
                            rbtnAutomatic.Enabled = true;
                            rbtnUserSelected.Enabled = true;
                            rbtnConditional.Enabled = false;
                            gbConditionalOpt.Enabled = true;
                            cboRuleTypes.SelectedIndex = -1;
                            cboRules.SelectedIndex = -1;
                            cboRuleTypes.Enabled = false;
                            cboRules.Enabled = false;
                            chkUseNoteUnits.Enabled = false;
                            break;
                        // For example, value 5 or 10 falls here. Only Automatic can be picked, and
                        // the checks for 5 and 10 in ValidateDetailsSave enforce the same rule on
                        // save.
                        default:
                            rbtnAutomatic.Enabled = true;
                            rbtnUserSelected.Enabled = false;
                            rbtnConditional.Enabled = false;
                            gbConditionalOpt.Enabled = true;
                            cboRuleTypes.SelectedIndex = -1;
                            cboRules.SelectedIndex = -1;
                            cboRuleTypes.Enabled = false;
                            cboRules.Enabled = false;
                            chkUseNoteUnits.Enabled = false;
                            break;
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        private void btnActDeactivate_Click(object sender, EventArgs e)
        {
            string methodName = "btnActDeactivate_Click";
            try
            {
                // The button is hidden when the grid has no rows, so a current row is expected
                // when this handler runs.
                BillableLinkedServiceType type = this.GetTypeCurrentRow();
                BillableServiceRule serviceRule = new BillableServiceRule();

                // Deactivation asks for confirmation, and activation does not. Both paths copy the
                // row's stored values from the grid cells and change only IsActive.
                if (Convert.ToBoolean(type.IsActive))
                {
                    if (MessageBox.Show("Are you sure you want to Deactivate this record?", "Deactivate?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // TypeId and the other fields are read again from the grid cells rather
                        // than trusted from the object. The values are the same, since both come
                        // from the same bound row.
                        type.TypeId = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["TypeId"].Value);
                        type.ParentServiceDtlId = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["ParentServiceDtlId"].Value);
                        type.ChildServiceDtlIdDesc = Convert.ToString(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["ChildServiceDtlIdDesc"].Value);
                        type.IsUserSelectable = Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["IsUserSelectable"].Value);
                        type.IsLocked = Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["IsLocked"].Value);
                        type.IsDefault = Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["IsDefault"].Value);
                        // Only IsActive changes from the stored row. The other copied fields keep
                        // the values already shown in the grid.
                        type.IsActive = Convert.ToBoolean(false);
                        type.UserId = Convert.ToInt32(MainSDIForm.appObject.UserID);
                        serviceRule.ID = type.ConditionalRuleId;
                        // The rule type and rule are taken from the combos as the details panel
                        // currently shows them, which in View mode reflects the selected row.
                        serviceRule.BillableServiceRuleTypeId = Convert.ToInt32(cboRuleTypes.SelectedValue);
                        serviceRule.InventoryDispenseId = Convert.ToInt32(cboRules.SelectedValue);

                        BillableServiceLinkedTypeRule serviceLinkedTypeRule = new BillableServiceLinkedTypeRule();
                        serviceLinkedTypeRule.LinkedServiceType = type;
                        serviceLinkedTypeRule.ServiceRule = serviceRule;

                        // Activation state goes through the same save call as btnSave_Click, with
                        // the whole type and its rule, rather than through a separate call.
                        int result = Task.Run(() => BillableLinkedServiceTypeWrapper.SaveBillableLinkedServiceType(MainSDIForm.Server, serviceLinkedTypeRule)).Result;

                        // If Show Inactive is unchecked, the rebind drops the row that was just
                        // deactivated, and the first remaining row becomes current.
                        BindGrid();
                        LoadRules();
                        SetMode(mode.View);
                        LoadDetailsCurrentRow();
                    }
                }
                else
                {
                    // This branch sends the same fields as the one above, with IsActive set to
                    // true.
                    type.TypeId = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["TypeId"].Value);
                    type.ParentServiceDtlId = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["ParentServiceDtlId"].Value);
                    type.ChildServiceDtlIdDesc = Convert.ToString(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["ChildServiceDtlIdDesc"].Value);
                    type.IsUserSelectable = Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["IsUserSelectable"].Value);
                    type.IsLocked = Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["IsLocked"].Value);
                    type.IsDefault = Convert.ToBoolean(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["IsDefault"].Value);
                    type.IsActive = Convert.ToBoolean(true);
                    type.UserId = Convert.ToInt32(MainSDIForm.appObject.UserID);
                    serviceRule.ID = type.ConditionalRuleId;
                    serviceRule.BillableServiceRuleTypeId = Convert.ToInt32(cboRuleTypes.SelectedValue);
                    serviceRule.InventoryDispenseId = Convert.ToInt32(cboRules.SelectedValue);

                    BillableServiceLinkedTypeRule serviceLinkedTypeRule = new BillableServiceLinkedTypeRule();
                    serviceLinkedTypeRule.LinkedServiceType = type;
                    serviceLinkedTypeRule.ServiceRule = serviceRule;

                    int result = Task.Run(() => BillableLinkedServiceTypeWrapper.SaveBillableLinkedServiceType(MainSDIForm.Server, serviceLinkedTypeRule)).Result;

                    BindGrid();
                    LoadRules();
                    SetMode(mode.View);
                    LoadDetailsCurrentRow();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Binds the grid and sets the screen display based on the checkbox clicked event.
        /// </summary>
        private void chkShowInactive_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "chkShowInactive_CheckedChanged";
            try
            {
                // The rebind refetches from the server and filters by the new checkbox state. The
                // selection then moves back to the first row.
                BindGrid();
                LoadRules();
                SetMode(mode.View);
                LoadDetailsCurrentRow();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region Validation methods
        private bool ValidateDetailsSave()
        {
            string methodName = "ValidateDetailsSave";
            try
            {
                // Every check runs even after one has failed, so the user may see several message
                // boxes for a single save attempt. The method returns false if any check failed.
                bool valid = true;
                BillableLinkedServiceType currentRow = GetTypeCurrentRow();

                // With an empty grid there is nothing to compare against, so only the description
                // and charge behavior checks run.
                if(currentRow != null)
                {
                    // The duplicate checks read the bound list. While Show Inactive is unchecked
                    // that list lacks inactive types, so a description that matches only an
                    // inactive type is not counted.
                    int typeExist = 0;
                    // This counts rows in the bound list whose parent service type and description
                    // both match the entered values. The comparison is exact and case-sensitive,
                    // so "Lab Fee" and "lab fee" count as different descriptions.
                    typeExist = ((List<BillableLinkedServiceType>)this.grdMain.DataSource).Where(type => type.ParentServiceDtlId == Convert.ToInt32(cboServiceType.SelectedValue) && type.ChildServiceDtlIdDesc == txtTypeDesc.Text).Count();

                    // In New mode any match is a duplicate. The current row's own record is not
                    // excluded here, because a new record has no identity yet.
                    if (currentMode == mode.New || currentMode == mode.View)
                    {
                        // For example, entering a description under parent type 3 in New mode when
                        // one row under type 3 already has that exact text gives typeExist 1 and
                        // fails.
                        if (typeExist > 0)
                        {
                            MessageBox.Show("The Linked Service Type Description entered is identical to an existing Linked Billable Service Type associated with the same Parent Service Type.  You must enter a unique Linked Service Type Description.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            valid = false;
                        }
                    }

                    int editTypeExist = 0;
                    // In Edit mode the row being edited is excluded by TypeId. Saving a record
                    // with its own unchanged description therefore does not count as a duplicate.
                    // For example, editing TypeId 7 while TypeId 7 alone matches gives a count of
                    // 0.
                    editTypeExist = ((List<BillableLinkedServiceType>)this.grdMain.DataSource).Where(type => type.ParentServiceDtlId == Convert.ToInt32(cboServiceType.SelectedValue) && type.ChildServiceDtlIdDesc == txtTypeDesc.Text && !(type.TypeId == Convert.ToInt32(((Xceed.Grid.DataRow)this.grdMain.CurrentRow).Cells["TypeId"].Value))).Count();

                    // This check applies only in Edit mode. In that mode the count excludes the
                    // edited row, so only other rows can make it fail.
                    if (currentMode == mode.Edit && editTypeExist > 0)
                    {
                        MessageBox.Show("The Linked Service Type Description entered is identical to an existing Linked Billable Service Type associated with the same Parent Service Type.  You must enter a unique Linked Service Type Description.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        valid = false;
                    }

                    if (currentMode != mode.New)
                    {
                        // Once a type is linked, only its description may change. Any difference
                        // from the stored parent service type, charge behavior flags or note-units
                        // flag fails validation.
                        if (currentRow.IsLinked)
                        {
                            // For instance, a linked row stored as User-Selected and saved with
                            // Automatic checked compares IsUserSelectable true against false and
                            // fails. Changing only the description passes.
                            if (currentRow.ParentServiceDtlId != Convert.ToInt32(cboServiceType.SelectedValue) || (currentRow.IsUserSelectable != Convert.ToBoolean(rbtnUserSelected.Checked)) || (currentRow.IsLocked != Convert.ToBoolean(chkUserInitLocked.Checked))
                               || (currentRow.IsDefault != Convert.ToBoolean(chkUserInitDefault.Checked)) || (currentRow.UseNoteUnits != Convert.ToBoolean(chkUseNoteUnits.Checked)))
                            {
                                MessageBox.Show("The selected Linked Billable Service Type has been linked to a Parent Billable Service.  Only the Linked Service Type Description can be edited.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                valid = false;
                            }
                        }
                    }
                }

                // A description made only of whitespace is treated as empty, so "   " is rejected.
                // An empty string also passes All(char.IsWhiteSpace), so the explicit check for ""
                // only makes the intent plain.
                if (txtTypeDesc.Text == "" || txtTypeDesc.Text.All(char.IsWhiteSpace))
                {
                    MessageBox.Show("Linked Service Type Description is a required field.", "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The required marker and the red label stay on until SetMode(View) resets
                    // them.
                    lblRequired.Visible = true;
                    lblLinkSvcTypeDesc.ForeColor = System.Drawing.Color.Firebrick;
                    valid = false;
                }

                // The charge behavior is checked against the parent billable service value, as the
                // messages below name them: 1 is Dosing, 5 is Scheduled Events, 10 is Dosing
                // (Conditional), 4 is Drug Screens and 2 is Case Notes. SetBillableServiceMode
                // enables the radio buttons along the same lines, and these checks enforce that on
                // save.
                if (rbtnUserSelected.Checked && (int)cboService.SelectedValue == 1)
                {
                    MessageBox.Show("The Parent Service Type selected is 'Dosing'. The Charge Behavior of Linked Billable Service Types associated with Dosing services can only be Automatic or Conditional.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    valid = false;
                }
                // Each check is independent, so one save can fail several of them. User-Selected
                // under parent value 5 fails only the Scheduled Events check.
                if (rbtnUserSelected.Checked || rbtnConditional.Checked)
                {
                    if ((int)cboService.SelectedValue == 5)
                    {
                        MessageBox.Show("The Parent Service Type selected is 'Scheduled Events'. The Charge Behavior of Linked Billable Service Types associated with Scheduled Event services can only be Automatic.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        valid = false;
                    }
                }
                if (rbtnUserSelected.Checked || rbtnConditional.Checked)
                {
                    if ((int)cboService.SelectedValue == 10)
                    {
                        MessageBox.Show("The Parent Service Type selected is 'Dosing (Conditional)'. The Charge Behavior of Linked Billable Service Types associated with Dosing (Conditional) services can only be Automatic.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        valid = false;
                    }
                }
                if (rbtnConditional.Checked && (int)cboService.SelectedValue == 4)
                {
                    MessageBox.Show("The Parent Service Type selected is 'Drug Screens'. The Charge Behavior of Linked Billable Service Types associated with Drug Screen Types can only be Automatic or User-Selected.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    valid = false;
                }
                if (rbtnConditional.Checked && (int)cboService.SelectedValue == 2)
                {
                    MessageBox.Show("The Parent Service Type selected is 'Case Notes'. The Charge Behavior of Linked Billable Service Types associated with Case Note services can only be Automatic or User-Selected.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    valid = false;
                }
                // For example, a blank description with User-Selected under parent value 1 shows
                // two messages and returns false.
                return valid;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        private bool ValidateDetailsDelete()
        {
            string methodName = "validateDetailsDelete";
            try
            {
                bool valid = true;
                BillableLinkedServiceType currentType = GetTypeCurrentRow();

                // This assumes a current row exists. The Delete button is enabled only when rows
                // are present.
                if (currentType.IsLinked)
                {
                    MessageBox.Show("The selected Linked Billable Service Type has been linked to a Parent Billable Service and cannot be deleted.  This item can be deactivated by using the Deactivate button.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    valid = false;
                }

                // An unlinked row passes with no message, and btnDelete_Click then asks the user
                // for confirmation.
                return valid;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        /// <summary>
        /// Only the designer components container is disposed here, and the base class disposes the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            // base.Dispose runs whether or not disposing is true, so the base class can release
            // its own resources in both cases.
            base.Dispose(disposing);
        }
    }
}
