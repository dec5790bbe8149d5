using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Solsalio.Integration.Forms;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System.Linq;

namespace Solsalio.Client
{
    /// <summary>
    /// This management form is for managing records for the
    /// Conditional Dosing Services and Counseling Dosing Services
    /// within the billable services setup
    /// </summary>
    public class BillableConditionalSvcTypesMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        //----------GUI Variables Start ----------//
        private const string CLASS_NAME = "BillableCondSvcTypesMgmt";
        /// <summary>
        /// Cancel-type button. Its text switches between Close in View mode and Cancel in New and
        /// Edit mode, and its click handler leaves the form only in View mode.
        /// </summary>
        private NButton btnClose;
        private NGroupBox gbDosingCondBillableSvcTypes;
        /// <summary>
        /// Read-only grid bound to either the active subset or the full list of records. Its
        /// current row drives the detail panel through grdMain_CurrentRowChanged, and its hidden
        /// ConditionalServiceTypeId cell is the key every lookup uses.
        /// </summary>
        private NGrid grdMain;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NButton btnSave;
        protected DataRowView currentRowView;
        private Xceed.Grid.DataRow currentRow;
        /// <summary>
        /// The designer adds this as a header, but InitGrid removes it again, so the grid shows no
        /// group-by row.
        /// </summary>
        private Xceed.Grid.GroupByRow groupByRow1;
        private NNicePanel gbRowDetails;
        private NLabel lblDrugDoseTypeCombo;
        private NGroupBox gbMinMaxValues;
        private NSimpleTextBox txtTypeDesc;
        private NLabel lblDosingCondSvcTypeDesc;
        /// <summary>
        /// Holds the selected condition id. LoadConditionalServiceCombo refilters its list from the
        /// radio and checkbox state, and its value decides the condition mode and which threshold
        /// rules ValidateDetailsSave applies.
        /// </summary>
        private NStandardCombo cboConditionalServiceCondition;
        private NLabel lblManagedDosingServiceType;
        /// <summary>
        /// Filled from the server by FillBoundCombo. Save and validation treat an index below 1 as
        /// no drug/dose choice, and Save then stores InventoryDispenseId 0.
        /// </summary>
        private NStandardCombo cboDrugTypeDoseType;
        private NButton btnDelete;
        private NButton btnEdit;
        private NButton btnNew;
        private NPanel pnlMidButtons;
        protected NLabel lblRequired;
        /// <summary>
        /// Stays hidden until SetMode(View) finds at least one grid row. SetActDeactivateBtnText
        /// sets its text from the selected record's Active flag.
        /// </summary>
        private NButton btnActDeactivate;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When unchecked, BindGrid shows only active records. Toggling it refetches everything
        /// from the server.
        /// </summary>
        private NCheckBox chkShowInactive;

        //----------GUI Variables End ----------//
        #region Private Constants & Variables
        private enum mode {New=0,Edit=1,View=2 }
        /// <summary>
        /// Eight condition modes, which SetConditionMode() picks from the radio buttons, the
        /// credential checkbox and the condition id. Each mode sets the threshold labels and which
        /// fields are enabled. It also decides whether the case note type and user credential
        /// combos get their full lists or an empty one.
        /// </summary>
        private enum conditionMode { DrugDose123NoUserCred = 0, DrugDose123UserCred = 1, DrugDose458910 = 2, DrugDose6 = 3, SessionTimeNoUserCred = 4, SessionTimeUserCred = 5, SingleChargeDailyDoseTN = 6, DrugDose16Takeouts = 7 }

        /// <summary>
        /// Form state for New, Edit and View. It is written only at the end of SetMode, and Save,
        /// Close and SetSecurity branch on it.
        /// </summary>
        private mode currentMode;
        /// <summary>
        /// The last mode applied by SetConditionMode(conditionMode).
        /// LoadConditionalServiceTypeCombo and LoadUserCredentialCombo read it to choose their
        /// lists.
        /// </summary>
        private conditionMode _currentConditionMode= conditionMode.DrugDose123NoUserCred;
        /// <summary>
        /// The full list from the server, active and inactive, replaced on every BindGrid.
        /// GetCurrentRow and the duplicate description check search this list, not the grid's
        /// filtered copy.
        /// </summary>
        private List<BillableConditionalServiceType> _billableConditionalServiceTypes = new List<BillableConditionalServiceType>();
        /// <summary>
        /// Working record shared by most methods. GetCurrentRow replaces it with the selected row's
        /// object from the cached list, so any change made through it changes that cached object
        /// until the next BindGrid.
        /// </summary>
        private BillableConditionalServiceType _billableConditionalServiceType = new BillableConditionalServiceType();
        private NNumericTextBox ntxtMaxValue;
        private NNumericTextBox ntxtMinValue;
        private NLabel lblMaxValue;
        private NLabel lblMinValue;
        /// <summary>
        /// Result handed to the parent form by Close. Only btnClose_Click sets it, and always to
        /// OK.
        /// </summary>
        private DialogResult _dialogResult;
        private int _userId;
        private NLabel lblUserCredentials;
        private NStandardCombo cboUserCredential;
        private NStandardCombo cboServiceType;
        private NLabel lblConditionalServiceType;
        private NGroupBox gbConditionTypes;
        private NCheckBox chkUserCredential;
        private NRadioButton rbtnCounseling;
        private NRadioButton rbtnDrugDoseType;
        /// <summary>
        /// Unfiltered lists, fetched once per LoadListAndCombos call. The _current* lists below are
        /// the filtered or empty subsets actually bound to the combos.
        /// </summary>
        private List<ComboItem> _conditionalServiceItems;
        private List<ComboItem> _conditionalServiceTypeItems;
        private List<ComboItem> _userCredentialItems;
        /// <summary>
        /// Condition items bound to cboConditionalServiceCondition: ids 1–3 for a drug/dose type
        /// with a credential, the wider drug/dose set without one, or ids 7 and 30 for counseling.
        /// </summary>
        private List<ComboItem> _currentConditionalServiceItems;
        private List<ComboItem> _currentConditionalServiceTypeItems;
        private NGroupBox gbChargeMultiplier;
        private NRadioButton rbtnFlatRate;
        private NRadioButton rbtnTimesUnits;
        private NRadioButton rbtnPerDiem;
        /// <summary>
        /// Credential items bound to cboUserCredential. They are sorted by description in the two
        /// credential modes and empty in every other mode.
        /// </summary>
        private List<ComboItem> _currentUserCredentialItems;

        /// <summary>
        /// If the display method is initialized with an "IsPerDiem" true
        /// value, then this boolean is set within this form to true.
        /// This sets off events for this form to act differently when
        /// Per-Diem Counseling is allowed.
        /// </summary>
        public bool IsPerDiemCounseling { get; private set; }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Only builds the controls. No data is loaded until Display runs.
        /// </summary>
        public BillableConditionalSvcTypesMgmt()
        {
            InitializeComponent();
        }

        #endregion


        #region GUI Methods

        /// <summary>
        /// This method initializes the GUI and Events for this form
        /// </summary>
        /// <SideEffect>this method initializes the GUI and Events for this form</SideEffect>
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
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.gbDosingCondBillableSvcTypes = new Tortara.Framework.Controls.NGroupBox();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.gbRowDetails = new Tortara.Framework.Controls.NNicePanel();
            this.gbChargeMultiplier = new Tortara.Framework.Controls.NGroupBox();
            this.rbtnFlatRate = new Tortara.Framework.Controls.NRadioButton();
            this.rbtnTimesUnits = new Tortara.Framework.Controls.NRadioButton();
            this.gbConditionTypes = new Tortara.Framework.Controls.NGroupBox();
            this.chkUserCredential = new Tortara.Framework.Controls.NCheckBox();
            this.rbtnCounseling = new Tortara.Framework.Controls.NRadioButton();
            this.rbtnDrugDoseType = new Tortara.Framework.Controls.NRadioButton();
            this.lblManagedDosingServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboConditionalServiceCondition = new Tortara.Framework.Controls.NStandardCombo();
            this.cboServiceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblConditionalServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboUserCredential = new Tortara.Framework.Controls.NStandardCombo();
            this.lblUserCredentials = new Tortara.Framework.Controls.NLabel();
            this.gbMinMaxValues = new Tortara.Framework.Controls.NGroupBox();
            this.ntxtMaxValue = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMaxValue = new Tortara.Framework.Controls.NLabel();
            this.ntxtMinValue = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMinValue = new Tortara.Framework.Controls.NLabel();
            this.txtTypeDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDosingCondSvcTypeDesc = new Tortara.Framework.Controls.NLabel();
            this.cboDrugTypeDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugDoseTypeCombo = new Tortara.Framework.Controls.NLabel();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.pnlMidButtons = new Tortara.Framework.Controls.NPanel();
            this.btnActDeactivate = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.chkShowInactive = new Tortara.Framework.Controls.NCheckBox();
            this.rbtnPerDiem = new Tortara.Framework.Controls.NRadioButton();
            this.pnlMain.SuspendLayout();
            this.gbDosingCondBillableSvcTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.gbRowDetails.SuspendLayout();
            this.gbChargeMultiplier.SuspendLayout();
            this.gbConditionTypes.SuspendLayout();
            this.gbMinMaxValues.SuspendLayout();
            this.pnlMidButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 540);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 540);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkShowInactive);
            this.pnlMain.Controls.Add(this.lblRequired);
            this.pnlMain.Controls.Add(this.pnlMidButtons);
            this.pnlMain.Controls.Add(this.gbRowDetails);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.gbDosingCondBillableSvcTypes);
            this.pnlMain.Size = new System.Drawing.Size(786, 540);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 541);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(704, 508);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbDosingCondBillableSvcTypes
            // 
            this.gbDosingCondBillableSvcTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDosingCondBillableSvcTypes.AssociatedLabel = null;
            this.gbDosingCondBillableSvcTypes.CanGrowHorizontally = false;
            this.gbDosingCondBillableSvcTypes.CanGrowVertically = false;
            this.gbDosingCondBillableSvcTypes.Controls.Add(this.grdMain);
            this.gbDosingCondBillableSvcTypes.FixedHeight = 0D;
            this.gbDosingCondBillableSvcTypes.FixedWidth = 0D;
            this.gbDosingCondBillableSvcTypes.HeightFactor = 1D;
            this.gbDosingCondBillableSvcTypes.Location = new System.Drawing.Point(4, 22);
            this.gbDosingCondBillableSvcTypes.Name = "gbDosingCondBillableSvcTypes";
            this.gbDosingCondBillableSvcTypes.Required = false;
            this.gbDosingCondBillableSvcTypes.Size = new System.Drawing.Size(775, 254);
            this.gbDosingCondBillableSvcTypes.TabIndex = 0;
            this.gbDosingCondBillableSvcTypes.TabStop = false;
            this.gbDosingCondBillableSvcTypes.Text = "Conditional Billable Service Types";
            this.gbDosingCondBillableSvcTypes.WidthFactor = 1D;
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
            this.grdMain.Size = new System.Drawing.Size(759, 217);
            this.grdMain.TabIndex = 1;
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
            this.btnSave.Location = new System.Drawing.Point(623, 508);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbRowDetails
            // 
            this.gbRowDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbRowDetails.AssociatedLabel = null;
            this.gbRowDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.gbRowDetails.CanGrowHorizontally = false;
            this.gbRowDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            this.gbRowDetails.ContainerImage = containerImage1;
            this.gbRowDetails.Controls.Add(this.gbChargeMultiplier);
            this.gbRowDetails.Controls.Add(this.gbConditionTypes);
            this.gbRowDetails.Controls.Add(this.cboServiceType);
            this.gbRowDetails.Controls.Add(this.lblConditionalServiceType);
            this.gbRowDetails.Controls.Add(this.cboUserCredential);
            this.gbRowDetails.Controls.Add(this.lblUserCredentials);
            this.gbRowDetails.Controls.Add(this.gbMinMaxValues);
            this.gbRowDetails.Controls.Add(this.txtTypeDesc);
            this.gbRowDetails.Controls.Add(this.lblDosingCondSvcTypeDesc);
            this.gbRowDetails.Controls.Add(this.cboDrugTypeDoseType);
            this.gbRowDetails.Controls.Add(this.lblDrugDoseTypeCombo);
            this.gbRowDetails.FixedHeight = 0D;
            this.gbRowDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.gbRowDetails.FooterImage = headerImage1;
            this.gbRowDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.gbRowDetails.FooterVisible = false;
            this.gbRowDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Update;
            headerImage2.Image = null;
            this.gbRowDetails.HeaderImage = headerImage2;
            this.gbRowDetails.HeaderText = "";
            this.gbRowDetails.HeaderVisible = false;
            this.gbRowDetails.HeightFactor = 0.33D;
            this.gbRowDetails.IsExpanded = true;
            this.gbRowDetails.Location = new System.Drawing.Point(8, 318);
            this.gbRowDetails.Name = "gbRowDetails";
            this.gbRowDetails.OriginalFooterVisible = false;
            this.gbRowDetails.OriginalHeight = 0;
            this.gbRowDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.gbRowDetails.Required = false;
            this.gbRowDetails.Size = new System.Drawing.Size(768, 184);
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
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Flat;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.gbRowDetails.Style = panelStyle1;
            this.gbRowDetails.TabIndex = 0;
            this.gbRowDetails.TabStop = false;
            this.gbRowDetails.Text = "Dosing (Conditional) Billable Service Type Details";
            this.gbRowDetails.WidthFactor = 1D;
            // 
            // gbChargeMultiplier
            // 
            this.gbChargeMultiplier.AssociatedLabel = null;
            this.gbChargeMultiplier.BackColor = System.Drawing.Color.Transparent;
            this.gbChargeMultiplier.CanGrowHorizontally = false;
            this.gbChargeMultiplier.CanGrowVertically = false;
            this.gbChargeMultiplier.Controls.Add(this.rbtnPerDiem);
            this.gbChargeMultiplier.Controls.Add(this.rbtnFlatRate);
            this.gbChargeMultiplier.Controls.Add(this.rbtnTimesUnits);
            this.gbChargeMultiplier.FixedHeight = 0D;
            this.gbChargeMultiplier.FixedWidth = 0D;
            this.gbChargeMultiplier.HeightFactor = 1D;
            this.gbChargeMultiplier.Location = new System.Drawing.Point(468, 120);
            this.gbChargeMultiplier.Name = "gbChargeMultiplier";
            this.gbChargeMultiplier.Required = false;
            this.gbChargeMultiplier.Size = new System.Drawing.Size(294, 61);
            this.gbChargeMultiplier.TabIndex = 17;
            this.gbChargeMultiplier.TabStop = false;
            this.gbChargeMultiplier.Text = "Counseling Charge Multiplier:";
            this.gbChargeMultiplier.WidthFactor = 1D;
            // 
            // rbtnFlatRate
            // 
            this.rbtnFlatRate.AssociatedLabel = null;
            this.rbtnFlatRate.AutoSize = true;
            this.rbtnFlatRate.IsDirty = false;
            this.rbtnFlatRate.Location = new System.Drawing.Point(137, 16);
            this.rbtnFlatRate.Name = "rbtnFlatRate";
            this.rbtnFlatRate.Required = false;
            this.rbtnFlatRate.Size = new System.Drawing.Size(103, 17);
            this.rbtnFlatRate.TabIndex = 1;
            this.rbtnFlatRate.TabStop = true;
            this.rbtnFlatRate.Text = "One Billable Unit";
            this.rbtnFlatRate.UseVisualStyleBackColor = true;
            // 
            // rbtnTimesUnits
            // 
            this.rbtnTimesUnits.AssociatedLabel = null;
            this.rbtnTimesUnits.AutoSize = true;
            this.rbtnTimesUnits.IsDirty = false;
            this.rbtnTimesUnits.Location = new System.Drawing.Point(10, 16);
            this.rbtnTimesUnits.Name = "rbtnTimesUnits";
            this.rbtnTimesUnits.Required = false;
            this.rbtnTimesUnits.Size = new System.Drawing.Size(121, 17);
            this.rbtnTimesUnits.TabIndex = 0;
            this.rbtnTimesUnits.TabStop = true;
            this.rbtnTimesUnits.Text = "Multiply Rate x Units";
            this.rbtnTimesUnits.UseVisualStyleBackColor = true;
            // 
            // gbConditionTypes
            // 
            this.gbConditionTypes.AssociatedLabel = null;
            this.gbConditionTypes.BackColor = System.Drawing.Color.Transparent;
            this.gbConditionTypes.CanGrowHorizontally = false;
            this.gbConditionTypes.CanGrowVertically = false;
            this.gbConditionTypes.Controls.Add(this.chkUserCredential);
            this.gbConditionTypes.Controls.Add(this.rbtnCounseling);
            this.gbConditionTypes.Controls.Add(this.rbtnDrugDoseType);
            this.gbConditionTypes.Controls.Add(this.lblManagedDosingServiceType);
            this.gbConditionTypes.Controls.Add(this.cboConditionalServiceCondition);
            this.gbConditionTypes.FixedHeight = 0D;
            this.gbConditionTypes.FixedWidth = 0D;
            this.gbConditionTypes.HeightFactor = 1D;
            this.gbConditionTypes.Location = new System.Drawing.Point(6, 6);
            this.gbConditionTypes.Name = "gbConditionTypes";
            this.gbConditionTypes.Required = false;
            this.gbConditionTypes.Size = new System.Drawing.Size(756, 43);
            this.gbConditionTypes.TabIndex = 4;
            this.gbConditionTypes.TabStop = false;
            this.gbConditionTypes.Text = "Conditions";
            this.gbConditionTypes.WidthFactor = 1D;
            // 
            // chkUserCredential
            // 
            this.chkUserCredential.AssociatedLabel = null;
            this.chkUserCredential.AutoSize = true;
            this.chkUserCredential.IsDirty = false;
            this.chkUserCredential.Location = new System.Drawing.Point(238, 16);
            this.chkUserCredential.Name = "chkUserCredential";
            this.chkUserCredential.Required = false;
            this.chkUserCredential.Size = new System.Drawing.Size(98, 17);
            this.chkUserCredential.TabIndex = 8;
            this.chkUserCredential.Text = "User Credential";
            this.chkUserCredential.UseVisualStyleBackColor = true;
            this.chkUserCredential.CheckedChanged += new System.EventHandler(this.conditionMode_Changed);
            // 
            // rbtnCounseling
            // 
            this.rbtnCounseling.AssociatedLabel = null;
            this.rbtnCounseling.AutoSize = true;
            this.rbtnCounseling.IsDirty = false;
            this.rbtnCounseling.Location = new System.Drawing.Point(115, 15);
            this.rbtnCounseling.Name = "rbtnCounseling";
            this.rbtnCounseling.Required = false;
            this.rbtnCounseling.Size = new System.Drawing.Size(77, 17);
            this.rbtnCounseling.TabIndex = 7;
            this.rbtnCounseling.TabStop = true;
            this.rbtnCounseling.Text = "Counseling";
            this.rbtnCounseling.UseVisualStyleBackColor = true;
            // 
            // rbtnDrugDoseType
            // 
            this.rbtnDrugDoseType.AssociatedLabel = null;
            this.rbtnDrugDoseType.AutoSize = true;
            this.rbtnDrugDoseType.IsDirty = false;
            this.rbtnDrugDoseType.Location = new System.Drawing.Point(9, 15);
            this.rbtnDrugDoseType.Name = "rbtnDrugDoseType";
            this.rbtnDrugDoseType.Required = false;
            this.rbtnDrugDoseType.Size = new System.Drawing.Size(105, 17);
            this.rbtnDrugDoseType.TabIndex = 6;
            this.rbtnDrugDoseType.TabStop = true;
            this.rbtnDrugDoseType.Text = "Drug/Dose Type";
            this.rbtnDrugDoseType.UseVisualStyleBackColor = true;
            this.rbtnDrugDoseType.CheckedChanged += new System.EventHandler(this.conditionMode_Changed);
            // 
            // lblManagedDosingServiceType
            // 
            this.lblManagedDosingServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblManagedDosingServiceType.AssociatedLabel = null;
            this.lblManagedDosingServiceType.AutoSize = true;
            this.lblManagedDosingServiceType.BackColor = System.Drawing.Color.Transparent;
            this.lblManagedDosingServiceType.IsDataLabel = false;
            this.lblManagedDosingServiceType.Location = new System.Drawing.Point(342, 17);
            this.lblManagedDosingServiceType.Name = "lblManagedDosingServiceType";
            this.lblManagedDosingServiceType.Required = false;
            this.lblManagedDosingServiceType.Size = new System.Drawing.Size(124, 13);
            this.lblManagedDosingServiceType.TabIndex = 4;
            this.lblManagedDosingServiceType.Text = "Service - (Service Type):";
            // 
            // cboConditionalServiceCondition
            // 
            this.cboConditionalServiceCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboConditionalServiceCondition.AssociatedLabel = null;
            this.cboConditionalServiceCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboConditionalServiceCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConditionalServiceCondition.FormattingEnabled = true;
            this.cboConditionalServiceCondition.IsDirty = false;
            this.cboConditionalServiceCondition.Location = new System.Drawing.Point(472, 14);
            this.cboConditionalServiceCondition.Name = "cboConditionalServiceCondition";
            this.cboConditionalServiceCondition.Required = true;
            this.cboConditionalServiceCondition.Size = new System.Drawing.Size(275, 21);
            this.cboConditionalServiceCondition.TabIndex = 9;
            this.cboConditionalServiceCondition.SelectedIndexChanged += new System.EventHandler(this.cboConditionalServiceCondition_SelectedIndexChanged);
            // 
            // cboServiceType
            // 
            this.cboServiceType.AssociatedLabel = null;
            this.cboServiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceType.FormattingEnabled = true;
            this.cboServiceType.IsDirty = false;
            this.cboServiceType.Location = new System.Drawing.Point(168, 93);
            this.cboServiceType.Name = "cboServiceType";
            this.cboServiceType.Required = false;
            this.cboServiceType.Size = new System.Drawing.Size(294, 21);
            this.cboServiceType.TabIndex = 11;
            // 
            // lblConditionalServiceType
            // 
            this.lblConditionalServiceType.AssociatedLabel = null;
            this.lblConditionalServiceType.AutoSize = true;
            this.lblConditionalServiceType.BackColor = System.Drawing.Color.Transparent;
            this.lblConditionalServiceType.IsDataLabel = false;
            this.lblConditionalServiceType.Location = new System.Drawing.Point(3, 96);
            this.lblConditionalServiceType.Name = "lblConditionalServiceType";
            this.lblConditionalServiceType.Required = false;
            this.lblConditionalServiceType.Size = new System.Drawing.Size(87, 13);
            this.lblConditionalServiceType.TabIndex = 16;
            this.lblConditionalServiceType.Text = "Case Note Type:";
            // 
            // cboUserCredential
            // 
            this.cboUserCredential.AssociatedLabel = null;
            this.cboUserCredential.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboUserCredential.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserCredential.FormattingEnabled = true;
            this.cboUserCredential.IsDirty = false;
            this.cboUserCredential.Location = new System.Drawing.Point(168, 147);
            this.cboUserCredential.Name = "cboUserCredential";
            this.cboUserCredential.Required = false;
            this.cboUserCredential.Size = new System.Drawing.Size(294, 21);
            this.cboUserCredential.TabIndex = 13;
            // 
            // lblUserCredentials
            // 
            this.lblUserCredentials.AssociatedLabel = null;
            this.lblUserCredentials.AutoSize = true;
            this.lblUserCredentials.BackColor = System.Drawing.Color.Transparent;
            this.lblUserCredentials.IsDataLabel = false;
            this.lblUserCredentials.Location = new System.Drawing.Point(3, 149);
            this.lblUserCredentials.Name = "lblUserCredentials";
            this.lblUserCredentials.Required = false;
            this.lblUserCredentials.Size = new System.Drawing.Size(82, 13);
            this.lblUserCredentials.TabIndex = 14;
            this.lblUserCredentials.Text = "User Credential:";
            // 
            // gbMinMaxValues
            // 
            this.gbMinMaxValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMinMaxValues.AssociatedLabel = null;
            this.gbMinMaxValues.BackColor = System.Drawing.Color.Transparent;
            this.gbMinMaxValues.CanGrowHorizontally = false;
            this.gbMinMaxValues.CanGrowVertically = false;
            this.gbMinMaxValues.Controls.Add(this.ntxtMaxValue);
            this.gbMinMaxValues.Controls.Add(this.ntxtMinValue);
            this.gbMinMaxValues.Controls.Add(this.lblMaxValue);
            this.gbMinMaxValues.Controls.Add(this.lblMinValue);
            this.gbMinMaxValues.FixedHeight = 0D;
            this.gbMinMaxValues.FixedWidth = 0D;
            this.gbMinMaxValues.HeightFactor = 1D;
            this.gbMinMaxValues.Location = new System.Drawing.Point(468, 53);
            this.gbMinMaxValues.Name = "gbMinMaxValues";
            this.gbMinMaxValues.Required = false;
            this.gbMinMaxValues.Size = new System.Drawing.Size(294, 66);
            this.gbMinMaxValues.TabIndex = 13;
            this.gbMinMaxValues.TabStop = false;
            this.gbMinMaxValues.Text = "Daily Dosage Min. and Max. mg Thresholds (Optional):";
            this.gbMinMaxValues.WidthFactor = 1D;
            // 
            // ntxtMaxValue
            // 
            this.ntxtMaxValue.AllowNegative = false;
            this.ntxtMaxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtMaxValue.AssociatedLabel = this.lblMaxValue;
            this.ntxtMaxValue.ForceDecimals = false;
            this.ntxtMaxValue.HiddenText = "";
            this.ntxtMaxValue.IsDirty = false;
            this.ntxtMaxValue.Location = new System.Drawing.Point(207, 39);
            this.ntxtMaxValue.MaxValue = 2147483647D;
            this.ntxtMaxValue.MinValue = 0D;
            this.ntxtMaxValue.Name = "ntxtMaxValue";
            this.ntxtMaxValue.NumberOfDecimalDigits = 3;
            this.ntxtMaxValue.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.ntxtMaxValue.Required = false;
            this.ntxtMaxValue.ShowCutCopyPasteContextMenu = false;
            this.ntxtMaxValue.Size = new System.Drawing.Size(78, 19);
            this.ntxtMaxValue.TabIndex = 15;
            this.ntxtMaxValue.UnderlineYOffset = 0;
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.AssociatedLabel = null;
            this.lblMaxValue.AutoSize = true;
            this.lblMaxValue.IsDataLabel = false;
            this.lblMaxValue.Location = new System.Drawing.Point(6, 40);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Required = false;
            this.lblMaxValue.Size = new System.Drawing.Size(186, 13);
            this.lblMaxValue.TabIndex = 12;
            this.lblMaxValue.Text = "Max. Value (mgs.) to Charge for Dose:";
            // 
            // ntxtMinValue
            // 
            this.ntxtMinValue.AllowNegative = false;
            this.ntxtMinValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtMinValue.AssociatedLabel = this.lblMinValue;
            this.ntxtMinValue.ForceDecimals = false;
            this.ntxtMinValue.HiddenText = "";
            this.ntxtMinValue.IsDirty = false;
            this.ntxtMinValue.Location = new System.Drawing.Point(207, 16);
            this.ntxtMinValue.MaxValue = 2147483647D;
            this.ntxtMinValue.MinValue = 0D;
            this.ntxtMinValue.Name = "ntxtMinValue";
            this.ntxtMinValue.NumberOfDecimalDigits = 3;
            this.ntxtMinValue.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.ntxtMinValue.Required = false;
            this.ntxtMinValue.ShowCutCopyPasteContextMenu = false;
            this.ntxtMinValue.Size = new System.Drawing.Size(78, 19);
            this.ntxtMinValue.TabIndex = 14;
            this.ntxtMinValue.UnderlineYOffset = 0;
            // 
            // lblMinValue
            // 
            this.lblMinValue.AssociatedLabel = null;
            this.lblMinValue.AutoSize = true;
            this.lblMinValue.IsDataLabel = false;
            this.lblMinValue.Location = new System.Drawing.Point(6, 19);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Required = false;
            this.lblMinValue.Size = new System.Drawing.Size(183, 13);
            this.lblMinValue.TabIndex = 11;
            this.lblMinValue.Text = "Min. Value (mgs.) to Charge for Dose:";
            // 
            // txtTypeDesc
            // 
            this.txtTypeDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTypeDesc.AssociatedLabel = null;
            this.txtTypeDesc.HiddenText = "";
            this.txtTypeDesc.IsDirty = false;
            this.txtTypeDesc.Location = new System.Drawing.Point(168, 66);
            this.txtTypeDesc.MaxLength = 82;
            this.txtTypeDesc.Name = "txtTypeDesc";
            this.txtTypeDesc.Required = true;
            this.txtTypeDesc.ShowCutCopyPasteContextMenu = false;
            this.txtTypeDesc.Size = new System.Drawing.Size(294, 21);
            this.txtTypeDesc.TabIndex = 10;
            this.txtTypeDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alphanumeric;
            this.txtTypeDesc.UnderlineYOffset = 0;
            // 
            // lblDosingCondSvcTypeDesc
            // 
            this.lblDosingCondSvcTypeDesc.AssociatedLabel = null;
            this.lblDosingCondSvcTypeDesc.AutoSize = true;
            this.lblDosingCondSvcTypeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDosingCondSvcTypeDesc.IsDataLabel = false;
            this.lblDosingCondSvcTypeDesc.Location = new System.Drawing.Point(3, 69);
            this.lblDosingCondSvcTypeDesc.Name = "lblDosingCondSvcTypeDesc";
            this.lblDosingCondSvcTypeDesc.Required = false;
            this.lblDosingCondSvcTypeDesc.Size = new System.Drawing.Size(156, 13);
            this.lblDosingCondSvcTypeDesc.TabIndex = 11;
            this.lblDosingCondSvcTypeDesc.Text = "Conditional Service Type Desc:";
            // 
            // cboDrugTypeDoseType
            // 
            this.cboDrugTypeDoseType.AssociatedLabel = null;
            this.cboDrugTypeDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugTypeDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugTypeDoseType.FormattingEnabled = true;
            this.cboDrugTypeDoseType.IsDirty = false;
            this.cboDrugTypeDoseType.Location = new System.Drawing.Point(168, 120);
            this.cboDrugTypeDoseType.Name = "cboDrugTypeDoseType";
            this.cboDrugTypeDoseType.Required = true;
            this.cboDrugTypeDoseType.Size = new System.Drawing.Size(294, 21);
            this.cboDrugTypeDoseType.TabIndex = 12;
            // 
            // lblDrugDoseTypeCombo
            // 
            this.lblDrugDoseTypeCombo.AssociatedLabel = null;
            this.lblDrugDoseTypeCombo.AutoSize = true;
            this.lblDrugDoseTypeCombo.BackColor = System.Drawing.Color.Transparent;
            this.lblDrugDoseTypeCombo.IsDataLabel = false;
            this.lblDrugDoseTypeCombo.Location = new System.Drawing.Point(3, 123);
            this.lblDrugDoseTypeCombo.Name = "lblDrugDoseTypeCombo";
            this.lblDrugDoseTypeCombo.Required = false;
            this.lblDrugDoseTypeCombo.Size = new System.Drawing.Size(160, 13);
            this.lblDrugDoseTypeCombo.TabIndex = 2;
            this.lblDrugDoseTypeCombo.Text = "Primary Drug Type / Dose Type:";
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
            this.btnNew.TabIndex = 2;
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
            this.btnEdit.TabIndex = 3;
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
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlMidButtons
            // 
            this.pnlMidButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.pnlMidButtons.Location = new System.Drawing.Point(4, 282);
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
            this.btnActDeactivate.TabIndex = 5;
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
            this.lblRequired.Location = new System.Drawing.Point(12, 513);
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
            this.chkShowInactive.TabIndex = 0;
            this.chkShowInactive.Text = "Show Inactive Types";
            this.chkShowInactive.UseVisualStyleBackColor = true;
            this.chkShowInactive.CheckedChanged += new System.EventHandler(this.chkShowInactive_CheckedChanged);
            // 
            // rbtnPerDiem
            // 
            this.rbtnPerDiem.AssociatedLabel = null;
            this.rbtnPerDiem.AutoSize = true;
            this.rbtnPerDiem.IsDirty = false;
            this.rbtnPerDiem.Location = new System.Drawing.Point(10, 38);
            this.rbtnPerDiem.Name = "rbtnPerDiem";
            this.rbtnPerDiem.Required = false;
            this.rbtnPerDiem.Size = new System.Drawing.Size(68, 17);
            this.rbtnPerDiem.TabIndex = 2;
            this.rbtnPerDiem.TabStop = true;
            this.rbtnPerDiem.Text = "Per Diem";
            this.rbtnPerDiem.UseVisualStyleBackColor = true;
            // 
            // BillableConditionalSvcTypesMgmt
            // 
            this.Name = "BillableConditionalSvcTypesMgmt";
            this.Size = new System.Drawing.Size(788, 542);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbDosingCondBillableSvcTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.gbRowDetails.ResumeLayout(false);
            this.gbRowDetails.PerformLayout();
            this.gbChargeMultiplier.ResumeLayout(false);
            this.gbChargeMultiplier.PerformLayout();
            this.gbConditionTypes.ResumeLayout(false);
            this.gbConditionTypes.PerformLayout();
            this.gbMinMaxValues.ResumeLayout(false);
            this.gbMinMaxValues.PerformLayout();
            this.pnlMidButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Entry point that loads and shows the form. The steps run in a fixed order: grid columns,
        /// grid data, combo lists, condition state, View mode, then the detail panel. Any failure
        /// reaches the caller as a TortaraException, and the main panel is still made visible.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // The per-diem flag is taken only from the last argument. Any argument that does
                // not parse as a bool, or no arguments at all, means false.
                if (arguments.Any() && bool.TryParse(arguments.Last(), out bool isPerDiem))
                {
                    this.IsPerDiemCounseling = isPerDiem;
                }
                else
                {
                    this.IsPerDiemCounseling = false;
                }
                

                // Columns must exist before BindGrid, because BindGrid indexes them by name.
                InitGrid();
                // Fetches the records and shows the active ones unless Show Inactive is checked.
                // It selects the first row while the row-changed handler is detached, so the
                // detail panel is not loaded at this point.
                BindGrid();
                
                // Initialize Condition Modes
                LoadListAndCombos();
                // This runs after the combos are filled. Checking rbtnDrugDoseType raises
                // conditionMode_Changed, which filters the condition list.
                InitConditionMode();
                
                // Disables the detail panel and sets the list buttons from the row count, and its
                // closing SetSecurity call narrows them by permission. It runs after
                // InitConditionMode, so the fields it disables stay disabled whatever the
                // condition mode enabled.
                SetMode(mode.View);
                // This is called after SetMode(View) so the detail panel shows the first row
                // selected by BindGrid.
                LoadDetailsCurrentRow();

                // Reached only when every load step succeeded. On an exception the control is not
                // shown here, though the finally block still makes the panel visible.
                this.Show();

                // These handlers are attached on every Display call. A second Display adds them
                // again, though the handler only copies rbtnPerDiem.Checked and gives the same
                // result.
                rbtnPerDiem.CheckedChanged += (sender, e) => UpdatePerDiemStatus();
                // LoadDetailsCurrentRow has already set the multiplier radios by now, so on the
                // first Display these handlers react only to later user changes.
                rbtnFlatRate.CheckedChanged += (sender, e) => UpdatePerDiemStatus();
                rbtnTimesUnits.CheckedChanged += (sender, e) => UpdatePerDiemStatus(); }
            catch (TortaraException be)
            {
                // A TortaraException from a called method gets this class and method pushed onto
                // its CallStack and is rethrown, so the report shows the path through the form.
                // Every method in the form uses the same pattern.
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // SQL and other exceptions are wrapped in a new TortaraException. It carries this
                // class and method name and the original exception, with an empty message text.
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                // The panel is shown even when loading throws, so the error appears over a visible
                // form.
                this.pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Same sequence as the string overload, for callers that pass objects. The last argument
        /// is turned into text with ToString before parsing, so a boolean true and the string
        /// "True" both turn on per-diem counseling.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string methodName = "Display()";

            try
            {
                // bool.TryParse ignores case and surrounding spaces, so "true", " TRUE " and true
                // all give true, while "1" or "yes" give false. A null last argument makes
                // ToString throw, and the general catch below wraps that.
                if (arguments.Any() && bool.TryParse(arguments.Last().ToString(), out bool isPerDiem))
                {
                    this.IsPerDiemCounseling = isPerDiem;
                }
                else
                {
                    this.IsPerDiemCounseling = false;
                }


                InitGrid();
                BindGrid();

                // Initialize Condition Modes
                LoadListAndCombos();
                // Runs after LoadListAndCombos because the radio change it makes refilters
                // _conditionalServiceItems, which must already be fetched.
                InitConditionMode();

                SetMode(mode.View);
                // Fills the detail panel from the selected row. On an empty grid it refetches the
                // combo lists and blanks the panel instead.
                LoadDetailsCurrentRow();

                this.Show();

                // After the form is shown, choosing any multiplier radio replaces the per-diem
                // flag that came from the Display argument with rbtnPerDiem's state. For example,
                // picking One Billable Unit sets the flag to false.
                rbtnPerDiem.CheckedChanged += (sender, e) => UpdatePerDiemStatus();
                rbtnFlatRate.CheckedChanged += (sender, e) => UpdatePerDiemStatus();
                rbtnTimesUnits.CheckedChanged += (sender, e) => UpdatePerDiemStatus(); }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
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

        /// <summary>
        /// Method used to update the necessary fields when
        /// the per-timesunits or flat rate are checked
        /// </summary>
        private void UpdatePerDiemStatus()
        {
            // The flag feeds LoadNewDetails, which presets a new record to counseling with per
            // diem. It also feeds ValidateDetailsSave, which drops the counseling
            // session-time-or-credential rule while the flag is true.
            this.IsPerDiemCounseling = rbtnPerDiem.Checked;
        }

        /// <summary>
        /// This method initializes the form and calls
        /// specific methods to build the collections
        /// and retrieve tables/records from the database
        /// such as loading combo values
        /// </summary>
        /// <SideEffect>this method initializes the form and calls
        /// specific methods to build the collections
        /// and retrieve needed records from the database</SideEffect>
        private void InitForm()
        {
          string methodName = "InitForm";
            try
            {
                 // Shows the wait cursor during the synchronous server calls in LoadListAndCombos.
                 // The finally block restores the default cursor even when loading fails.
                 this.Cursor = Cursors.WaitCursor;
                 LoadListAndCombos();
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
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
        /// This method initializes the grid and the grid total columns with names and types
        /// such as integers and string descriptions
        /// </summary>
        /// <SideEffect>this method initializes the grid and the grid total columns with names and types
        /// such as integers and string descriptions</SideEffect>
        private void InitGrid()
        {
            String methodName = "InitGrid";
            try
            {   
                // Clearing bindings, rows and columns first lets InitGrid run again on a later
                // Display without duplicating columns.
                this.grdMain.DataBindings.Clear();
                this.grdMain.DataRows.Clear();
                this.grdMain.Columns.Clear();
                // The group-by row added by the designer is dropped here. Only the column manager
                // header is kept.
                this.grdMain.FixedHeaderRows.Clear();
                this.grdMain.FixedHeaderRows.Add(columnManagerRow1);
               
                //Set up grid columns but do not add any items as we will be binding the grid to an object with items
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ConditionalServiceTypeId"));
                // Each name is the field its column binds to on BindGrid's records. BindGrid,
                // GetCurrentRow and the duplicate check look columns up by these exact strings, so
                // renaming one breaks those lookups at run time.
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("BillableServiceDetailId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ConditionalServiceTypeDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ServiceTypeDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("InventoryDispenseId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("DrugTypeId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("DoseTypeId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("DrugTypeDoseTypeComboDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("MinAmount"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("MaxAmount"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("MinAmountColumnDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("MaxAmountColumnDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ConditionalServiceConditionTypeId"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ConditionalServiceConditionTypeDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("UserCredentialDescription"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("Active"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("ActiveStatusDesc"));
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("IsInUseService"));
                // The order of adding does not set the display order. BindGrid assigns a
                // VisibleIndex to every column.
                this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("BillableServiceHdrId"));

            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        #region Initialize, Set, and Handle Condition Mode [InitConditionMode(), SetConditionMode(), cboUserCredential_CheckedChanged]

        /// <summary>
        /// Initialize settings of the condition mode radio buttons and the user credential checkbox
        /// </summary>
        private void InitConditionMode()
        {
            string methodName = "InitConditionMode";
            try
            {
                // The wait cursor may be reset earlier than this method's finally block, because
                // the raised event reaches SetConditionMode, whose own finally block also restores
                // the default cursor.
                this.Cursor = Cursors.WaitCursor;
                // Raises conditionMode_Changed only when the radio was unchecked, as on the first
                // Display. The handler filters the condition list to drug/dose ids, and
                // SetConditionMode then picks a mode from the condition the rebound combo selects.
                rbtnDrugDoseType.Checked = true;
                chkUserCredential.Checked = false;
                // Sets the mode field directly. The control state comes from the event handler
                // raised above, not from this assignment.
                _currentConditionMode = conditionMode.DrugDose123NoUserCred;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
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
        /// This method sets the mode mutually dependent on the radio and checkboxes where conditions must be met
        /// </summary>
        private void SetConditionMode()
        {
            // Maps the current controls onto one condition mode and applies it. With Drug/Dose
            // Type and no credential, condition 9 gives DrugDose458910 and condition 14 gives
            // SingleChargeDailyDoseTN. Counseling with the credential box checked gives
            // SessionTimeUserCred whatever condition is selected.
            string methodName = "SetConditionMode";
            try
            {
                // The initial value only matters when Drug/Dose Type is checked, no user
                // credential is checked and the selected condition is outside every listed id;
                // that case ends in DrugDose123UserCred.
                conditionMode newConditionMode = conditionMode.DrugDose123UserCred; // set to something initially to make compiler happy
                
                // Check to see if Drug/Dose Type is checked
                if (rbtnDrugDoseType.Checked)
                {   
                    // Check to see if the User Credential checkbox is checked
                    if (chkUserCredential.Checked)
                    {
                        // With a credential on a drug/dose type the condition id is not read. In
                        // that state the combo offers only ids 1–3 anyway.
                        newConditionMode = conditionMode.DrugDose123UserCred;
                    }
                    // Check to see if the User Credential checkbox is unchecked
                    else if (!chkUserCredential.Checked)
                    {

                        // drug/dose types selected include 1 (At least 1 dose from Conditional/Observation during a session), 2 (Full dose received from Conditional/Observation)
                        // OR 3 (Partial (missed) dose received from Conditional/Observation)
                        if ((Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 1) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 2) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 3))
                        {
                            newConditionMode = conditionMode.DrugDose123NoUserCred;
                        }

                        // 4 (Full dose granted in session when no clinic doses were available) OR 
                        // 5 (Take home dose received for Missed/partial dose) OR
                        // 8 (Take home dose given when walk-in client is connected to a posted take-home order) OR
                        // 9 (Take home dose given when walk-in client is connected to a posted carryout order and no other takehome orders are active-not take home order quantity limited, requires 48 hour advance notice to post and received in POS) OR  
                        // 10 (Take home dose given when walk-in client is connected to a posted carryout order and no other takehome orders are active-not take home order quantity limited, does not require 48 hour advance notice OR 
                        // 17 (First Carryout order received) OR 18 (Second Carryout orders received) OR 19 (Third Carryout orders received)  
                        else if (
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 4) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 5) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 8) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 9) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 10) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 17) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 18) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 19)
                            )
                        {
                            // Ids 17–19 join this group too, so they also clear the thresholds and
                            // disable the min/max box.
                            newConditionMode = conditionMode.DrugDose458910;
                        }

                        // 6 (Daily usage limit was not exceeded (+ result) as evidenced by completion of the 6 month preservation supply requirement)
                        else if (
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 6) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 11) ||                            
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 12) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 13) ||
                            (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 15)
                            )
                        {
                            // Ids 6, 11, 12, 13 and 15 share DrugDose6, which relabels the
                            // thresholds as total daily doses. ValidateDetailsSave requires both
                            // thresholds for each of these ids.
                            newConditionMode = conditionMode.DrugDose6;
                        }

                        else if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 14)
                        {
                            // Id 14 disables the threshold box. Unlike DrugDose458910, it does not
                            // clear the box text or the working object's amounts.
                            newConditionMode = conditionMode.SingleChargeDailyDoseTN;
                        }
                        else if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 16)
                        {
                            // Id 16 relabels the thresholds as takeouts, and ValidateDetailsSave
                            // requires both of them for this id.
                            newConditionMode = conditionMode.DrugDose16Takeouts;
                        }
                    }
                }
                // Check to see if Counseling is checked
                else if (rbtnCounseling.Checked)
                {
                    // Check to see if the User Credential checkbox is checked
                    if (chkUserCredential.Checked)
                    {
                        newConditionMode = conditionMode.SessionTimeUserCred;
                    }
                    // Check to see if the User Credential checkbox is unchecked
                    else if(!chkUserCredential.Checked)
                    {
                        // Counseling modes ignore the condition id. In this state the combo offers
                        // only 7 and 30.
                        newConditionMode = conditionMode.SessionTimeNoUserCred;
                    }
                }


                // If neither radio button is checked, the initial DrugDose123UserCred value is the
                // one applied.
                SetConditionMode(newConditionMode);
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method sets the condition mode if additional change in settings are needed to the GUI controls - use after SetConditionMode()
        /// </summary>
        /// <param name="newConditionMode"></param>
        private void SetConditionMode(conditionMode newConditionMode)
        {
            string methodName = "SetConditionMode";
            try
            {
                // The field is set before the switch because LoadConditionalServiceTypeCombo and
                // LoadUserCredentialCombo read it to choose their lists.
                _currentConditionMode = newConditionMode;

                // Every case reloads all three combos, so switching mode always rebinds them; the
                // cases differ in threshold labels and enabled inputs. For example,
                // SessionTimeUserCred binds the full case note type list and the sorted credential
                // list, clears the drug/dose selection and enables the multiplier group.
                switch (_currentConditionMode)
                {
                    case conditionMode.DrugDose123NoUserCred:
                        {
                             // Enabled here, but SetMode(View) disables the box again whenever
                             // View is applied after this method.
                             this.gbMinMaxValues.Enabled = true;
                            this.gbMinMaxValues.Text = @"Daily Dosage Min.and Max. mg Thresholds (Optional):";
                            this.lblMinValue.Text = @"Min. Value (mgs.) to Charge for Dose:";
                            this.lblMaxValue.Text = @"Max. Value (mgs.) to Charge for Dose:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboDrugTypeDoseType.Enabled = true;
                            // Without a credential, the credential combo is bound to an empty list
                            // and disabled, so nothing can be chosen in it.
                            this.cboUserCredential.Enabled = false;
                            // Drug/dose modes clear the case note type selection. The list bound
                            // to that combo is empty in these modes.
                            this.cboServiceType.SelectedIndex = -1;
                            this.cboServiceType.Enabled = false;
                            // The counseling multiplier radios are enabled only in the two
                            // session-time modes.
                            this.gbChargeMultiplier.Enabled = false;
                            break;
                        }
                    case conditionMode.DrugDose123UserCred:
                        {
                            this.gbMinMaxValues.Enabled = true;
                            this.gbMinMaxValues.Text = @"Daily Dosage Min.and Max. mg Thresholds (Optional):";
                            this.lblMinValue.Text = @"Min. Value (mgs.) to Charge for Dose:";
                            this.lblMaxValue.Text = @"Max. Value (mgs.) to Charge for Dose:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboDrugTypeDoseType.Enabled = true;
                            // Only the two credential modes enable cboUserCredential.
                            this.cboUserCredential.Enabled = true;
                            this.cboServiceType.SelectedIndex = -1;
                            this.cboServiceType.Enabled = false;
                            this.gbChargeMultiplier.Enabled = false;
                            break;
                        }
                    case conditionMode.DrugDose458910:
                        {
                            // These conditions take no thresholds. The boxes and the working
                            // object's amounts are cleared so that stale values are not saved.
                            this.gbMinMaxValues.Enabled = false;
                            this.gbMinMaxValues.Text = @"Daily Dosage Min.and Max. mg Thresholds (Optional):";
                            this.lblMinValue.Text = @"Min. Value (mgs.) to Charge for Dose:";
                            this.lblMaxValue.Text = @"Max. Value (mgs.) to Charge for Dose:";
                            this.ntxtMinValue.Text = "";
                            _billableConditionalServiceType.MinAmount = null;
                            this.ntxtMaxValue.Text = "";
                            _billableConditionalServiceType.MaxAmount = null;
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboServiceType.SelectedIndex = -1;
                            this.cboDrugTypeDoseType.Enabled = true;
                            this.cboUserCredential.Enabled = false;
                            this.cboServiceType.Enabled = false;
                            this.gbChargeMultiplier.Enabled = false;
                            break;
                        }
                    case conditionMode.DrugDose6:
                        {
                            this.gbMinMaxValues.Enabled = true;
                            // Only the labels change with the mode. The same two numeric boxes and
                            // the MinAmount/MaxAmount fields store the values, which mean
                            // milligrams, dose counts, minutes or takeouts depending on the
                            // condition.
                            this.gbMinMaxValues.Text = @"Total Daily Doses Received Thresholds";
                            this.lblMinValue.Text = @"Min. Total Daily Doses During Period:";
                            this.lblMaxValue.Text = @"Max. Total Daily Doses During Period:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboDrugTypeDoseType.Enabled = true;
                            this.cboUserCredential.Enabled = false;
                            this.cboServiceType.SelectedIndex = -1;
                            this.cboServiceType.Enabled = false;
                            this.gbChargeMultiplier.Enabled = false;
                            break;
                        }
                    case conditionMode.SessionTimeNoUserCred:
                        {
                            this.gbMinMaxValues.Enabled = true;
                            this.gbMinMaxValues.Text = @"Session Time Range (Minutes) (Optional)";
                            this.lblMinValue.Text = @"Minimum Session Time:";
                            this.lblMaxValue.Text = @"Maximum Session Time:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            // Counseling clears the drug/dose selection. ValidateDetailsSave does
                            // not ask for one when the condition is 7 or 30.
                            this.cboDrugTypeDoseType.SelectedIndex = -1;
                            this.cboDrugTypeDoseType.Enabled = false;
                            this.cboUserCredential.Enabled = false;
                            // The case note type combo is usable only in counseling modes, and
                            // Save stores its value only when Counseling is checked.
                            this.cboServiceType.Enabled = true;
                            this.gbChargeMultiplier.Enabled = true;
                            break;
                        }
                    case conditionMode.SessionTimeUserCred:
                        {
                            this.gbMinMaxValues.Enabled = true;
                            this.gbMinMaxValues.Text = @"Session Time Range (Minutes) (Optional)";
                            this.lblMinValue.Text = @"Minimum Session Time:";
                            this.lblMaxValue.Text = @"Maximum Session Time:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboDrugTypeDoseType.SelectedIndex = -1;
                            this.cboDrugTypeDoseType.Enabled = false;
                            this.cboUserCredential.Enabled = true;
                            this.cboServiceType.Enabled = true;
                            this.gbChargeMultiplier.Enabled = true;
                            break;
                        }
                    case conditionMode.SingleChargeDailyDoseTN:
                        {
                            this.gbMinMaxValues.Enabled = false;
                            this.gbMinMaxValues.Text = @"Total Daily Doses Received Thresholds";
                            this.lblMinValue.Text = @"Min. Total Daily Doses During Period:";
                            this.lblMaxValue.Text = @"Max. Total Daily Doses During Period:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboDrugTypeDoseType.Enabled = true;
                            this.cboUserCredential.Enabled = false;
                            this.cboServiceType.SelectedIndex = -1;
                            this.cboServiceType.Enabled = false;
                            this.gbChargeMultiplier.Enabled = false;
                            break;
                        }
                    case conditionMode.DrugDose16Takeouts:
                        {
                            this.gbMinMaxValues.Enabled = true;
                            this.gbMinMaxValues.Text = @"Total Daily Takeouts Received Thresholds";
                            this.lblMinValue.Text = @"Min. Total Takeouts During Period:";
                            this.lblMaxValue.Text = @"Max. Total Takeouts During Period:";
                            LoadConditionalServiceCombo();
                            LoadConditionalServiceTypeCombo();
                            LoadUserCredentialCombo();
                            this.cboDrugTypeDoseType.Enabled = true;
                            this.cboUserCredential.Enabled = false;
                            this.cboServiceType.SelectedIndex = -1;
                            this.cboServiceType.Enabled = false;
                            this.gbChargeMultiplier.Enabled = false;
                            break;
                        }

                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                // Restores the default cursor although this method never sets one, because a
                // caller such as InitConditionMode may have set the wait cursor before the event
                // arrived here.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
        
        #region Settings / Status [SetSecurity(), SetMode(), SetActDeactivateBtnText()]
        /// <summary>
        /// This method sets the security settigns by checking the security for add, eidit, delete the service service transactions
        /// </summary>
        private void SetSecurity()
        {
            String methodName = "SetSecurity()";
            try
            {    
                // Permissions are applied only in View mode. New and Edit have already disabled
                // these buttons.
                if (currentMode == mode.View)
                {
                    // The 1 passed to each permission check is used as it stands, and
                    // SecurityObjectID comes from the base form. Without add permission, New stays
                    // disabled even though SetMode(View) enabled it.
                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                    {
                        this.btnNew.Enabled = false;
                    }
                    else
                    {
                        this.btnNew.Enabled = true;
                    }


                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID))
                    {
                        this.btnDelete.Enabled = false;
                    }                    
                    else
                    {
                        // Delete, edit and activate stay disabled unless a row is selected. This
                        // runs after SetMode has set them from the row count.
                        this.btnDelete.Enabled = this.grdMain.SelectedRows.Count > 0;
                    }
                    
                    // Activate/Deactivate saves the record, so it follows the edit permission
                    // rather than the delete permission.
                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, SecurityObjectID))
                    {
                        this.btnEdit.Enabled = false;
                        this.btnActDeactivate.Enabled = false;
                    }
                    else
                    {
                        // With edit permission but no selected row, both Edit and
                        // Activate/Deactivate end up disabled, even though SetMode enabled Edit
                        // for a non-empty grid.
                        this.btnEdit.Enabled = this.grdMain.SelectedRows.Count > 0;
                        this.btnActDeactivate.Enabled = this.grdMain.SelectedRows.Count > 0;
                    }                    
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method sets the mode of the form at key points in the process - view, edit, or new mode
        /// </summary>
        /// <param name="newMode"></param>
        private void SetMode(mode newMode)
        {
            String methodName = "SetMode()";
            try
            {
                // View is the resting state after load, save, delete, cancel and filter changes.
                // The list side is enabled and every detail input is disabled.
                if (newMode == mode.View)
                {
                    this.btnClose.Enabled = true;
                    this.btnClose.Text = "Close";
                    this.btnNew.Enabled = true;
                    this.btnNew.Focus();
                    // Disabling the detail panel makes it a read-only mirror of the selected row.
                    this.gbRowDetails.Enabled = false;
                    this.grdMain.Enabled = true;
                    this.btnSave.Enabled = false;
                    this.gbDosingCondBillableSvcTypes.Enabled = true;
                    this.gbMinMaxValues.Enabled = false;
                    this.lblRequired.Visible = false;
                    // Color.Empty makes the label take its parent's color, removing the Firebrick
                    // highlight a failed validation may have left.
                    this.lblDosingCondSvcTypeDesc.ForeColor = Color.Empty;
                    this.chkShowInactive.Enabled = true;
                    this.txtTypeDesc.Enabled = false;
                    // The condition group stays enabled, but each control inside it is disabled on
                    // the lines below.
                    this.gbConditionTypes.Enabled = true;
                    this.rbtnDrugDoseType.Enabled = false;
                    this.rbtnCounseling.Enabled = false;
                    this.chkUserCredential.Enabled = false;
                    this.cboConditionalServiceCondition.Enabled = false;
                    this.cboDrugTypeDoseType.Enabled = false;
                    this.cboDrugTypeDoseType.Enabled = false;
                    this.cboUserCredential.Enabled = false;

                    // Button state is based on the whole grid being non-empty. SetSecurity then
                    // narrows it by permission and selection.
                    if (this.grdMain.DataRows.Count >= 1)
                    {
                        this.btnEdit.Enabled = true;
                        this.btnDelete.Enabled = true;
                        // Only visibility is set here. Whether the button is enabled is left to
                        // SetSecurity.
                        this.btnActDeactivate.Visible = true;
                        // Refreshes the button text from the current row, and in doing so reloads
                        // the working object through GetCurrentRow.
                        SetActDeactivateBtnText(true);
                    }
                    else
                    {
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnActDeactivate.Visible = false;
                    }
                   
                }
                else if ((newMode == mode.Edit))
                {
                    // Edit locks the list side, the grid and the list buttons, so the current row
                    // cannot change while its cached object is being edited.
                    this.btnClose.Enabled = true;
                    this.btnClose.Text = "Cancel";
                    this.gbRowDetails.Enabled = true;
                    this.gbDosingCondBillableSvcTypes.Enabled = false;
                    this.gbConditionTypes.Enabled = false;
                    this.grdMain.Enabled = false;
                    this.btnSave.Enabled = true;
                    this.btnEdit.Enabled = false;
                    this.btnNew.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnActDeactivate.Enabled = false;
                    this.chkShowInactive.Enabled = false;
                    this.txtTypeDesc.Enabled = true;
                    // The condition group was disabled a few lines above. This later assignment is
                    // the one that takes effect, so the group ends enabled.
                    this.gbConditionTypes.Enabled = true;
                    this.rbtnDrugDoseType.Enabled = true;
                    this.rbtnCounseling.Enabled = true;
                    this.chkUserCredential.Enabled = true;
                    this.cboConditionalServiceCondition.Enabled = true;
                    this.cboDrugTypeDoseType.Enabled = true;
                    this.cboDrugTypeDoseType.Enabled = true;
                    this.cboUserCredential.Enabled = true;
                    // This refilters the combos for the current radio and check state so that Edit
                    // opens with the correct enabled fields.
                    SetConditionMode();  // Use this to show/hide controls when editing depending on Drug-Dose Type or Counseling Type

                    // Focus goes to whichever condition radio matches the record loaded into the
                    // panel.
                    if(this.rbtnDrugDoseType.Checked == true)
                    {
                        this.rbtnDrugDoseType.Focus();
                    }
                    else
                    {
                        this.rbtnCounseling.Focus();
                    }
                }
                else if (newMode == mode.New)
                {
                    // New differs from Edit in leaving the list group box enabled. The grid inside
                    // it is still disabled.
                    this.btnClose.Enabled = true;
                    this.btnClose.Text = "Cancel";
                    this.gbRowDetails.Enabled = true;
                    this.gbDosingCondBillableSvcTypes.Enabled = true;
                    this.gbConditionTypes.Enabled = false;
                    this.grdMain.Enabled = false;
                    this.btnSave.Enabled = true;
                    this.btnEdit.Enabled = false;
                    this.btnNew.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnActDeactivate.Enabled = false;
                    this.chkShowInactive.Enabled = false;
                    this.txtTypeDesc.Enabled = true;
                    this.gbConditionTypes.Enabled = true;
                    this.rbtnDrugDoseType.Enabled = true;
                    this.rbtnCounseling.Enabled = true;
                    this.chkUserCredential.Enabled = true;
                    this.cboConditionalServiceCondition.Enabled = true;
                    this.cboDrugTypeDoseType.Enabled = true;
                    this.cboDrugTypeDoseType.Enabled = true;
                    this.cboUserCredential.Enabled = true;
                    // LoadNewDetails has already cleared the panel, so this picks the mode from
                    // the first condition item or from the counseling preset.
                    SetConditionMode(); // Use this to show/hide controls when editing depending on Drug-Dose Type or Counseling Type

                    if (this.rbtnDrugDoseType.Checked == true)
                    {
                        this.rbtnDrugDoseType.Focus();
                    }
                    else
                    {
                        this.rbtnCounseling.Focus();
                    }
                }
                
                // currentMode is written after the branch because SetSecurity, called next, acts
                // only when it reads View.
                currentMode = newMode;
                SetSecurity();
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method sets the text for the activate/deactivate button depending on the active status of the Conditional Service Type Record
        /// </summary>
        /// <param name="btntextChange"></param>
        private void SetActDeactivateBtnText(bool btntextChange)
        {
            String methodName = "SetActDeactivateBtnText()";
            try
            {
                // With an empty grid the text is left as it was, and SetMode hides the button in
                // that case.
                if (this.grdMain.DataRows.Count > 0)
                {    
                    // If no list entry matches the selected id, GetCurrentRow returns null,
                    // reading Active throws, and the catch below wraps the error.
                    _billableConditionalServiceType = GetCurrentRow();
                    
                    // The button reads 'Deactivate' for an active record and 'Activate' for an inactive record.
                    if (_billableConditionalServiceType.Active)
                    {
                        this.btnActDeactivate.Text = @"Deactivate";
                    }
                    else
                    {
                        this.btnActDeactivate.Text = @"Activate";
                    }
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        #endregion
        /// <summary>
        /// This method closes the form
        /// </summary>
        /// <SideEffect>The form will be closed</SideEffect>
        private void Close()
        {
            // The parent form's DialogResult is set first, so it is already in place when that
            // form closes on the next line.
            this.ParentForm.DialogResult = _dialogResult;

            this.ParentForm.Close();
        }

        /// <summary>
        /// This method returns the billable conditional service types used for the grid
        /// </summary>
        /// <returns>A list of billable conditional service types</returns>
        private List<BillableConditionalServiceType> RetrieveData()
        {
            String methodName = "RetrieveData";
            try
            {
                // Task.Run with Result blocks the UI thread until the web call finishes. A failure
                // inside the call arrives as an AggregateException, so the general Exception
                // clause catches and wraps it, not the TortaraException clause.
                return Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.
                    BillableConditionalServiceTypeServiceWrapper.GetBillableConditionalServiceTypes(SdiParent.Server)).Result;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method binds the conditional service types to the grid datasource
        /// </summary>
        /// <SideEffect>This method binds the conditional service types to the grid datasource</SideEffect>
        private void BindGrid()
        {
            String methodName = "BindGrid";
            
            try
            {
                // The row-changed handler is detached while the source is rebuilt and the first
                // row is selected. Each callback would otherwise reload the detail panel from a
                // half-bound grid.
                grdMain.CurrentRowChanged -= new EventHandler(grdMain_CurrentRowChanged);
                // BeginInit and EndInit bracket the rebinding and column setup, so the grid
                // applies these changes as one batch.
                grdMain.BeginInit();
                this.grdMain.DataBindings.Clear();
                // Data is always refetched from the server. _billableConditionalServiceTypes keeps
                // inactive rows even when the grid shows only active ones, so lookups and the
                // duplicate check see both.
                _billableConditionalServiceTypes = RetrieveData();

                // Example: of 5 fetched records with 2 inactive, the grid shows 3 while Show
                // Inactive is unchecked, and _billableConditionalServiceTypes still holds all 5.
                // The grid holds the cached list itself only when inactive rows are shown;
                // otherwise it holds a new filtered list.
                if (!this.chkShowInactive.Checked)
                    this.grdMain.DataSource = _billableConditionalServiceTypes.Where(a => a.Active).ToList();
                else
                    this.grdMain.DataSource = _billableConditionalServiceTypes;
                this.grdMain.Refresh();

                //Set the grid display column properties -headertext, visible, width, etc.
                foreach(Xceed.Grid.Column column in grdMain.Columns)
                   column.Visible = false;

                // Hidden, yet GetCurrentRow, btnDelete_Click and the duplicate check all read this
                // cell from the current row.
                this.grdMain.Columns["ConditionalServiceTypeId"].VisibleIndex = 0;
                this.grdMain.Columns["ConditionalServiceTypeId"].Visible = false;
                this.grdMain.Columns["ConditionalServiceTypeId"].Title = "Id";
                this.grdMain.Columns["ConditionalServiceTypeId"].Width = 158;

                this.grdMain.Columns["BillableServiceDetailId"].VisibleIndex = 1;
                this.grdMain.Columns["BillableServiceDetailId"].Visible = false;
                this.grdMain.Columns["BillableServiceDetailId"].Title = "Conditional Dosing Svc BS Dtl Id";
                this.grdMain.Columns["BillableServiceDetailId"].Width = 280;

                // Eight columns end up visible: description, condition, case note type, drug/dose,
                // min and max amount descriptions, user credential and Active.
                this.grdMain.Columns["ConditionalServiceTypeDesc"].VisibleIndex = 2;
                this.grdMain.Columns["ConditionalServiceTypeDesc"].Visible = true;
                this.grdMain.Columns["ConditionalServiceTypeDesc"].Title = "Conditional Service Type Description";
                this.grdMain.Columns["ConditionalServiceTypeDesc"].Width = 230;

                this.grdMain.Columns["InventoryDispenseId"].VisibleIndex = 3;
                this.grdMain.Columns["InventoryDispenseId"].Visible = false;
                this.grdMain.Columns["InventoryDispenseId"].Title = "Inventory Dispense Rule Id";
                this.grdMain.Columns["InventoryDispenseId"].Width = 190;

                this.grdMain.Columns["DrugTypeId"].VisibleIndex = 4;
                this.grdMain.Columns["DrugTypeId"].Visible = false;
                this.grdMain.Columns["DrugTypeId"].Title = "Drug Type Id";
                this.grdMain.Columns["DrugTypeId"].Width = 122;

                this.grdMain.Columns["DoseTypeId"].VisibleIndex = 5;
                this.grdMain.Columns["DoseTypeId"].Visible = false;
                this.grdMain.Columns["DoseTypeId"].Title = "Dose Type Id";
                this.grdMain.Columns["DoseTypeId"].Width = 122;

                this.grdMain.Columns["ConditionalServiceConditionTypeDesc"].VisibleIndex = 6;
                this.grdMain.Columns["ConditionalServiceConditionTypeDesc"].Visible = true;
                this.grdMain.Columns["ConditionalServiceConditionTypeDesc"].Title = "Service - Service Type";
                this.grdMain.Columns["ConditionalServiceConditionTypeDesc"].Width = 150;

                this.grdMain.Columns["ServiceTypeDesc"].VisibleIndex = 7;
                this.grdMain.Columns["ServiceTypeDesc"].Visible = true;
                this.grdMain.Columns["ServiceTypeDesc"].Title = "Case Note Type";
                this.grdMain.Columns["ServiceTypeDesc"].Width = 130;

                this.grdMain.Columns["DrugTypeDoseTypeComboDesc"].VisibleIndex = 8;
                this.grdMain.Columns["DrugTypeDoseTypeComboDesc"].Visible = true;
                this.grdMain.Columns["DrugTypeDoseTypeComboDesc"].Title = "Primary Drug Type / Dose Type";
                this.grdMain.Columns["DrugTypeDoseTypeComboDesc"].Width = 150;
                // Rows display sorted by drug/dose description. DataRows[0] below is therefore the
                // first row in that order.
                this.grdMain.Columns["DrugTypeDoseTypeComboDesc"].SortDirection = Xceed.Grid.SortDirection.Ascending;

                // The raw nullable amounts stay hidden, and the grid shows the MinAmountColumnDesc
                // and MaxAmountColumnDesc text instead. LoadDetailsCurrentRow uses an empty
                // MinAmountColumnDesc to tell that no thresholds are set.
                this.grdMain.Columns["MinAmount"].VisibleIndex = 9;
                this.grdMain.Columns["MinAmount"].Visible = false;
                this.grdMain.Columns["MinAmount"].Title = "Min Amount";
                this.grdMain.Columns["MinAmount"].Width = 80;

                this.grdMain.Columns["MaxAmount"].VisibleIndex = 10;
                this.grdMain.Columns["MaxAmount"].Visible = false;
                this.grdMain.Columns["MaxAmount"].Title = "Max Amount";
                this.grdMain.Columns["MaxAmount"].Width = 80;

                this.grdMain.Columns["MinAmountColumnDesc"].VisibleIndex = 11;
                this.grdMain.Columns["MinAmountColumnDesc"].Visible = true;
                this.grdMain.Columns["MinAmountColumnDesc"].Title = "Min Amt";
                this.grdMain.Columns["MinAmountColumnDesc"].Width = 50;

                this.grdMain.Columns["MaxAmountColumnDesc"].VisibleIndex = 12;
                this.grdMain.Columns["MaxAmountColumnDesc"].Visible = true;
                this.grdMain.Columns["MaxAmountColumnDesc"].Title = "Max Amt";
                this.grdMain.Columns["MaxAmountColumnDesc"].Width = 50;

                this.grdMain.Columns["ConditionalServiceConditionTypeId"].VisibleIndex = 13;
                this.grdMain.Columns["ConditionalServiceConditionTypeId"].Visible = false;
                this.grdMain.Columns["ConditionalServiceConditionTypeId"].Title = "Conditional Svc Type Id";
                this.grdMain.Columns["ConditionalServiceConditionTypeId"].Width = 48;

                this.grdMain.Columns["UserCredentialDescription"].VisibleIndex = 14;
                this.grdMain.Columns["UserCredentialDescription"].Visible = true;
                this.grdMain.Columns["UserCredentialDescription"].Title = "User Credential";
                this.grdMain.Columns["UserCredentialDescription"].Width = 190;

                this.grdMain.Columns["Active"].VisibleIndex = 15;
                this.grdMain.Columns["Active"].Visible = true;
                this.grdMain.Columns["Active"].Title = "Active";
                this.grdMain.Columns["Active"].Width = 48;

                this.grdMain.Columns["ActiveStatusDesc"].VisibleIndex = 16;
                this.grdMain.Columns["ActiveStatusDesc"].Visible = false;
                this.grdMain.Columns["ActiveStatusDesc"].Title = "Status";
                this.grdMain.Columns["ActiveStatusDesc"].Width = 48;

                this.grdMain.Columns["IsInUseService"].VisibleIndex = 17;
                this.grdMain.Columns["IsInUseService"].Visible = false;
                this.grdMain.Columns["IsInUseService"].Title = "In-Use";
                this.grdMain.Columns["IsInUseService"].Width = 48;

                this.grdMain.Columns["BillableServiceHdrId"].VisibleIndex = 18;
                this.grdMain.Columns["BillableServiceHdrId"].Visible = false;
                this.grdMain.Columns["BillableServiceHdrId"].Title = "Billable Service Hdr Id";
                this.grdMain.Columns["BillableServiceHdrId"].Width = 48;

                // Selects the first row in sort order when there is one. With an empty list
                // nothing is selected, and LoadDetailsCurrentRow later takes its no-data path.
                if (this.grdMain.DataRows.Count > 0)
                {
                    this.grdMain.SelectedRows.Clear();
                    this.grdMain.SelectedRows.Add(this.grdMain.DataRows[0]);
                }

                this.grdMain.EndInit();
                this.grdMain.Refresh();
                // Reattached only after the rows are settled, so callers must run
                // LoadDetailsCurrentRow themselves after BindGrid, and each caller in this form
                // does.
                grdMain.CurrentRowChanged += new EventHandler(grdMain_CurrentRowChanged);
                
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        #region Data Methods [GetCurrentRow(), LoadListAndCombos(), LoadConditionalServiceCombo(),
        //        LoadConditionalServiceTypeCombo(),LoadUserCredentialCombo(), LoadDetailsCurrentRow(),
        //        LoadNewDetails(), MinMaxValuesEntered()]
        /// <summary>
        /// This method gets the current row explicitly by finding the primary key column value
        /// </summary>
        /// <returns></returns>
        private BillableConditionalServiceType GetCurrentRow()
        {
            String methodName = "GetCurrentRow";
            try
            {
                if (this.grdMain.DataRows.Count > 0)
                {
                    // The row object is looked up by id in the full list, not in the grid's
                    // filtered copy. A missing id yields null.
                    int id = Convert.ToInt32(this.grdMain.CurrentRow.Cells["ConditionalServiceTypeId"].Value);
                    // SingleOrDefault returns null when no entry has the id and throws when two
                    // entries share it; the throw reaches the caller wrapped in a
                    // TortaraException. For example, a selected cell holding 12 returns the cached
                    // object whose ConditionalServiceTypeId is 12.
                    _billableConditionalServiceType =
                        _billableConditionalServiceTypes.Where(type => type.ConditionalServiceTypeId == id).SingleOrDefault();
                    
                    // The returned object is the cached list entry itself, so a caller that
                    // changes it changes the cached list.
                    return _billableConditionalServiceType;
                }
                // With an empty grid, whatever the field last held is returned unchanged.
                return _billableConditionalServiceType;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        
        /// <summary>
        /// This method loads the combo box values for the different types of combo lists and calls create combos for specific tables
        /// </summary>
        /// <SideEffect>This method loads the combo box values for the different types of combo lists and calls create combos for specific tables</SideEffect>
        private void LoadListAndCombos()
        {
            String methodName = "LoadListAndCombos";
             
            try
            {
                //Initialize the combo box values.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboDrugTypeDoseType, MainSDIForm.Server, "inv_disp_drug_type_dose_type_retrieve_for_combo_p",
                    "combo_desc", "id", true);
                // Starts with no drug/dose selection. Save and validation also treat index 0 as no
                // choice.
                this.cboDrugTypeDoseType.SelectedIndex = -1;

                // The three lists are fetched one after another, each blocking the UI thread. If
                // one fetch fails, the load stops there and the lists after it keep their previous
                // values.
                _conditionalServiceItems = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.
                    BillableConditionalServiceTypeServiceWrapper.GetConditionalServiceComboList(SdiParent.Server)).Result;

                _conditionalServiceTypeItems = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.
                    BillableConditionalServiceTypeServiceWrapper.GetConditionalServiceTypeComboList(SdiParent.Server)).Result;

                _userCredentialItems = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.
                    BillableConditionalServiceTypeServiceWrapper.GetUserCredentialComboList(SdiParent.Server)).Result;

                // used to help load combos
                LoadConditionalServiceCombo();
                // These two read _currentConditionMode, which on the first Display is still the
                // default DrugDose123NoUserCred, so both combos start with empty lists.
                LoadConditionalServiceTypeCombo();
                LoadUserCredentialCombo();
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        ///  This method loads the condition combo collection that is mutually dependentn in different radio/checboxes
        ///  and sets the cbo control, if needed, (SelectedValue) after
        /// </summary>
        private void LoadConditionalServiceCombo()
        {
            string methodName = "LoadConditionalServiceCombo";
            try
            {   // Set up the combo selectedvalue
                // Convert.ToInt32 of a null SelectedValue gives 0. No condition item is filtered
                // in with id 0, so on a first load nothing is reselected.
                int currentSelectedValue = Convert.ToInt32(cboConditionalServiceCondition.SelectedValue);
                // Finalize the collection
                if (rbtnDrugDoseType.Checked && chkUserCredential.Checked)
                {
                    // Ids 1–3 are the only conditions offered with a user credential on a
                    // drug/dose type. These match the DrugDose123UserCred mode in
                    // SetConditionMode.
                    _currentConditionalServiceItems = _conditionalServiceItems.
                        Where(conditionalServiceItem => conditionalServiceItem.ID == 1 | conditionalServiceItem.ID == 2 |
                        conditionalServiceItem.ID == 3).ToList();
                }
                else if (rbtnDrugDoseType.Checked && !chkUserCredential.Checked)
                {
                    // Without a credential, a drug/dose type may use every condition from 1 to 19
                    // except 7, 18 ids in all. Id 7 appears only in the counseling set, together
                    // with 30.
                    _currentConditionalServiceItems = _conditionalServiceItems.
                        Where(conditionalServiceItem => conditionalServiceItem.ID == 1 | conditionalServiceItem.ID == 2 |
                        conditionalServiceItem.ID == 3 | conditionalServiceItem.ID == 4 | conditionalServiceItem.ID == 5 |
                        conditionalServiceItem.ID == 6 | conditionalServiceItem.ID == 8 | conditionalServiceItem.ID == 9 |
                        conditionalServiceItem.ID == 10 | conditionalServiceItem.ID == 11 | conditionalServiceItem.ID == 12 |
                        conditionalServiceItem.ID == 13 | conditionalServiceItem.ID == 14 | conditionalServiceItem.ID == 15 |
                        conditionalServiceItem.ID == 16 | conditionalServiceItem.ID == 18 | conditionalServiceItem.ID == 17 |
                        conditionalServiceItem.ID == 19).ToList();
                }
                else 
                {
                    // Counseling offers only conditions 7 and 30. LoadDetailsCurrentRow and
                    // ValidateDetailsSave both use the same two ids to recognise a counseling row.
                    _currentConditionalServiceItems = _conditionalServiceItems.
                        Where(conditionalServiceItem => conditionalServiceItem.ID == 7 || conditionalServiceItem.ID == 30).ToList();
                }
                // Remove binding events then reset and set combo selected value to what it was before
                cboConditionalServiceCondition.SelectedIndexChanged -= new System.EventHandler(this.cboConditionalServiceCondition_SelectedIndexChanged);
                // Binding a new DataSource makes the combo select its first item when the list is
                // not empty. The SelectedIndexChanged handler is detached at this point, so the
                // rebinding does not recompute the condition mode; callers do that themselves.
                cboConditionalServiceCondition.DataSource = _currentConditionalServiceItems;
                cboConditionalServiceCondition.ValueMember = "ID";
                cboConditionalServiceCondition.DisplayMember = "Description";
                cboConditionalServiceCondition.DropDownWidth = Tortara.Framework.Common.Forms.CommonMethods.GetDropDownWidth(cboConditionalServiceCondition);
                // Reset to what combo item we were on
                if (_currentConditionalServiceItems.Any(_currentConditionalServiceItem => _currentConditionalServiceItem.ID == currentSelectedValue))
                {
                    // For example, if condition 9 was selected and the credential box is then
                    // checked, 9 is not among ids 1–3, so the first of those stays selected.
                    cboConditionalServiceCondition.SelectedValue = currentSelectedValue;
                }
                cboConditionalServiceCondition.SelectedIndexChanged += new System.EventHandler(this.cboConditionalServiceCondition_SelectedIndexChanged);
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method loads the service type combo collection that is mutually dependentn in different radio/checboxes
        /// and sets the cbo control, if needed, (SelectedValue) after
        /// </summary>
        private void LoadConditionalServiceTypeCombo()
        {
            string methodName = "LoadConditionalServiceTypeCombo";
            try
            {
                //retrieve and load service type items
                switch (_currentConditionMode)
                {
                    case conditionMode.DrugDose123NoUserCred:
                    case conditionMode.DrugDose123UserCred:
                    case conditionMode.DrugDose458910:
                    case conditionMode.DrugDose6:
                    case conditionMode.SingleChargeDailyDoseTN:
                    case conditionMode.DrugDose16Takeouts:
                        // Drug/dose modes bind an empty list, so a drug/dose row always has no
                        // case note type.
                        _currentConditionalServiceTypeItems = new List<ComboItem>();
                        break;
                    case conditionMode.SessionTimeNoUserCred:
                    case conditionMode.SessionTimeUserCred:
                        // Counseling modes bind the fetched list object itself, not a copy.
                        _currentConditionalServiceTypeItems = _conditionalServiceTypeItems;
                        break;
                }

                cboServiceType.DataSource = _currentConditionalServiceTypeItems;
                cboServiceType.ValueMember = "ID";
                cboServiceType.DisplayMember = "Description";

                // The case note type is reselected from the working object after rebinding.
                // ServiceTypeId 0 leaves the binding's default selection.
                if (_billableConditionalServiceType.ServiceTypeId > 0)
                {
                    // This reselection keeps a counseling row's case note type when a radio change
                    // rebinds the combo during LoadDetailsCurrentRow.
                    cboServiceType.SelectedValue = _billableConditionalServiceType.ServiceTypeId;
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method loads the user credential combo collection that is mutually dependent in different radio/checkboxes
        /// and sets the cbo control, if needed, (SelectedValue) after
        /// </summary>
        private void LoadUserCredentialCombo()
        {
            string methodName = "LoadUserCredentialCombo";
            try
            {
                //retrieve and load user credential items
                switch (_currentConditionMode)
                {
                    case conditionMode.DrugDose123NoUserCred:
                    case conditionMode.DrugDose458910:
                    case conditionMode.DrugDose6:
                    case conditionMode.SessionTimeNoUserCred:
                    case conditionMode.SingleChargeDailyDoseTN:
                    case conditionMode.DrugDose16Takeouts:
                        // Modes without a credential bind an empty list. Save then writes
                        // UserCredentialTypeId 0 through the unchecked box.
                        _currentUserCredentialItems = new List<ComboItem>();
                        break;
                    case conditionMode.DrugDose123UserCred:
                    case conditionMode.SessionTimeUserCred:
                        // OrderBy builds a new sorted list on each call, so the fetched list keeps
                        // its original order.
                        _currentUserCredentialItems = _userCredentialItems.OrderBy(cboItem => cboItem.Description).ToList();
                        break;
                }

                // No value is reselected after rebinding. LoadDetailsCurrentRow sets the
                // credential again after it has changed the checkbox.
                cboUserCredential.DataSource = _currentUserCredentialItems;
                cboUserCredential.ValueMember = "ID";
                cboUserCredential.DisplayMember = "Description";

            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method loads the detailed values of the current row on the cboStandardCombo, datefields, nummeric, text, etc.
        /// </summary>
        /// <SideEffect>this method loads the detailed values of the current row on the cboStandardCombo, datefields, nummeric, text, etc.</SideEffect>
        private void LoadDetailsCurrentRow()
        {
            String methodName = "LoadDetailsCurrentRow";
            bool loaded;
            
             try
             {
                 loaded = false;
                 _billableConditionalServiceType = GetCurrentRow();

                 // Null here means either no rows or an id not found in the list. Both cases reset
                 // the panel in the block below.
                 if (_billableConditionalServiceType != null)
                 {
                     // The panel is filled in a set order. Plain fields come first, then the radio
                     // and checkbox state, which rebinds combos through conditionMode_Changed when
                     // it changes, and the condition value comes last.
                     this.txtTypeDesc.Text = _billableConditionalServiceType.ConditionalServiceTypeDesc;
                     // SelectedValue picks the item by InventoryDispenseId, and the Text line then
                     // shows the stored combined description.
                     this.cboDrugTypeDoseType.SelectedValue = _billableConditionalServiceType.InventoryDispenseId;
                     this.cboDrugTypeDoseType.Text = _billableConditionalServiceType.DrugTypeDoseTypeComboDesc;
                     this.cboServiceType.SelectedValue = _billableConditionalServiceType.ServiceTypeId;
                     // Set here and set again after the credential checkbox below, because a
                     // checkbox change rebinds this combo and drops its selection.
                     this.cboUserCredential.SelectedValue = _billableConditionalServiceType.UserCredentialTypeId;

                     // An empty description marks a row with no thresholds. The nullable amounts
                     // are then not shown as text.
                     if (_billableConditionalServiceType.MinAmountColumnDesc != "")
                     {
                         // Nullable ToString gives an empty string for null, so a row with a
                         // description but no amount shows an empty box. An amount of 1.5 shows as
                         // "1.5".
                         this.ntxtMinValue.Text = _billableConditionalServiceType.MinAmount.ToString();
                         this.ntxtMaxValue.Text = _billableConditionalServiceType.MaxAmount.ToString();
                     }
                     else
                     {
                         this.ntxtMinValue.Text = "";
                         this.ntxtMaxValue.Text = "";
                     }

                     // Condition 7 or 30 marks a counseling row. Checking rbtnCounseling unchecks
                     // rbtnDrugDoseType in the same group, which raises conditionMode_Changed and
                     // rebinds the combos for the new state.
                     if (_billableConditionalServiceType.ConditionalServiceConditionTypeId == 7 ||
                         _billableConditionalServiceType.ConditionalServiceConditionTypeId == 30)
                     {
                         rbtnCounseling.Checked = true;
                         rbtnDrugDoseType.Checked = false;
                     }
                     else
                     {
                         rbtnCounseling.Checked = false;
                         rbtnDrugDoseType.Checked = true;
                     }

                     if (_billableConditionalServiceType.HasUserCredential)
                     {
                         chkUserCredential.Checked = true;
                         cboUserCredential.SelectedValue = _billableConditionalServiceType.UserCredentialTypeId;
                     }
                     else
                     {
                        chkUserCredential.Checked = false;
                     }

                    // Per diem takes precedence. Save clears UseOneUnitRate whenever per diem is
                    // chosen, so both are never true together.
                    if (_billableConditionalServiceType.UsePerDiemRate)
                    {
                        rbtnFlatRate.Checked = false;
                        rbtnTimesUnits.Checked = false;
                        rbtnPerDiem.Checked = true;
                    }
                    else if (_billableConditionalServiceType.UseOneUnitRate)
                    {
                        // Checking one multiplier radio clears the others in the same group, so
                        // rbtnTimesUnits needs no reset of its own here.
                        rbtnFlatRate.Checked = true;
                        rbtnPerDiem.Checked = false;
                    }
                    else
                    {
                        rbtnTimesUnits.Checked = true;
                        rbtnPerDiem.Checked = false;
                    }

                        // The condition is set last, after the radio and check boxes have
                        // refiltered the condition list. Otherwise the id might not be present
                        // yet.
                        this.cboConditionalServiceCondition.SelectedValue = _billableConditionalServiceType.ConditionalServiceConditionTypeId;
                    this.cboConditionalServiceCondition.Text = _billableConditionalServiceType.ConditionalServiceConditionTypeDesc;

                    // Updates the button text and fetches the row object once more through
                    // GetCurrentRow.
                    SetActDeactivateBtnText(true);
                    loaded = true;
                 }
                if(loaded == false) //handle when no data is in the grid
                 {
                    // This refetches all combo lists from the server before the panel is blanked.
                    InitForm();
                     
                    this.txtTypeDesc.Text = "";
                     
                    // Clears the selection by asking for a value that no item holds, then blanks
                    // the shown text.
                    this.cboDrugTypeDoseType.SelectedValue = -1;
                    this.cboDrugTypeDoseType.Text = "";

                    this.cboConditionalServiceCondition.SelectedValue = -1;
                    this.cboConditionalServiceCondition.Text = "";

                    this.cboUserCredential.SelectedValue = -1;
                    this.cboServiceType.SelectedValue = 1;
                     
                    this.ntxtMinValue.Text = "";
                    this.ntxtMaxValue.Text = "";

                    // An empty panel defaults to the Multiply Rate x Units multiplier.
                    this.rbtnTimesUnits.Checked = true;
                    this.rbtnFlatRate.Checked = false;
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method loads new values when the buils a new record
        /// </summary>
        /// <SideEffect>this method loads new values when the buils a new record</SideEffect>
        private void LoadNewDetails()
        {
            String methodName = "LoadNewDetails";
             try
             {
                 //Temporarily remove CheckedChanged event Added to prevent NREs with the GRID onCurrentRowChanged
                 chkShowInactive.CheckedChanged -= new System.EventHandler(this.chkShowInactive_CheckedChanged);

                // Clears the panel but leaves the condition radios as they were unless per-diem
                // counseling is set. A new record therefore starts with the condition type of the
                // row last shown.
                this.txtTypeDesc.Text = "";

                // Index 0 is the first drug/dose entry, which Save and validation treat as no
                // choice.
                this.cboDrugTypeDoseType.SelectedIndex = 0;
                this.cboDrugTypeDoseType.Text = "";

                // Setting index 0 raises SelectedIndexChanged when the index actually changes,
                // which recomputes the condition mode from the first condition item.
                this.cboConditionalServiceCondition.SelectedIndex = 0;
                this.cboConditionalServiceCondition.Text = "";

                // Unchecking the credential box raises conditionMode_Changed if it was checked,
                // narrowing the condition list back to the no-credential set.
                this.chkUserCredential.Checked = false;
                this.cboUserCredential.Text = "";

                this.ntxtMinValue.Text = "";
                _billableConditionalServiceType.MinAmount = null;
                this.ntxtMaxValue.Text = "";
                _billableConditionalServiceType.MaxAmount = null;

                //Add Check Changed event back
                chkShowInactive.CheckedChanged += new System.EventHandler(this.chkShowInactive_CheckedChanged);

                // When opened for per-diem counseling, a new record starts as counseling with the
                // per-diem multiplier.
                if (IsPerDiemCounseling)
                {
                    // Checking Counseling unchecks Drug/Dose Type and fires conditionMode_Changed,
                    // so the condition list switches to ids 7 and 30.
                    rbtnCounseling.Checked = true;
                    rbtnDrugDoseType.Checked = false;
                    rbtnPerDiem.Checked = true;
                    rbtnFlatRate.Checked = false;
                    rbtnTimesUnits.Checked = false;
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        private bool MinMaxValuesEntered()
        {
            // Decides whether Save stores the numeric boxes or nulls. Both boxes empty or
            // whitespace gives false; a min of "5" gives true whatever max holds; an empty min
            // with a max of "7" gives true.
            String methodName = "MinMaxValuesEntered";
            try
            {
                bool minMaxValuesEntered = true;  //default to save if they are entered

                _billableConditionalServiceType = GetCurrentRow();

                // Returns true if either box has text. ValidateDetailsSave has already required
                // both or neither, so true means both are filled.
                if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                {
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        minMaxValuesEntered = false; //use default mapping in management page
                    }
                    else
                    {
                        minMaxValuesEntered = true;
                    }
                }
                else
                {
                    minMaxValuesEntered = true;
                }

                return minMaxValuesEntered;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Handel Events (grdMain_CurrentRowChanged, btnDelete_Click, btnEdit_Click, btnNew_Click, btnSave_Click, btnCancel_Click) 

        /// <summary>
        /// This method is the event handler for grid row current row change, that is called when the grid current row changes. Load the data of the conditional service type on each row as the user
        /// clicks on each row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CurrentRowChanged(object sender, System.EventArgs e)
        {
            // Fires when the user moves to another row. BindGrid detaches it while rebinding.
            String methodName = "grdMain_CurrentRowChanged";
            try
            {
                LoadDetailsCurrentRow();  //Load the row of details when the row status changes.
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                // Event handlers show the error instead of rethrowing it, so after a failure the
                // form stays open in whatever state it reached.
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// This method is the event handler for button delete click, that is called when the btnDelete is clicked.  It deletes the selected conditional service type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            String methodName = "btnDelete_Click";
            try
            {    
                // ValidateDetailsDelete returns true in every case, so the confirmation box is
                // always shown.
                if (ValidateDetailsDelete())
                {
                    DialogResult pResult = MessageBox.Show(@"Are you sure you want to delete this record?", @"Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
                    if (pResult == DialogResult.Yes)
                    {    
                        //Create a copy of the current row object for delete
                        _billableConditionalServiceType = GetCurrentRow();
                        // The id is read again from the grid cell. It normally equals the id
                        // GetCurrentRow already matched.
                        _billableConditionalServiceType.ConditionalServiceTypeId = Convert.ToInt32(this.grdMain.CurrentRow.Cells["ConditionalServiceTypeId"].Value);
                        // The user id is converted to int for the delete call.
                        int userId = Convert.ToInt32(MainSDIForm.appObject.UserID);

                        // The result is awaited synchronously through Task.Run, which keeps the
                        // wrapper's continuation off the UI thread's context.
                        var _ = Task.Run(() => 
                            Tortara.Framework.WebAPI.Client.ServiceWrappers.
                            BillableConditionalServiceTypeServiceWrapper.DeleteType(SdiParent.Server, _billableConditionalServiceType.ConditionalServiceTypeId,
                            userId)).Result;

                        // After the server call returns, the list is refetched so the deleted row
                        // disappears. View mode and LoadDetailsCurrentRow then refresh the buttons
                        // and the panel for the new first row.
                        BindGrid();
                        SetMode(mode.View);
                        LoadDetailsCurrentRow();
                    }
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// This method is the event handler for button edit click, that is called when the btnEdit is clicked.
        /// Sets form mode to edit mode to allow editing grid row details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // Edit starts from the values already shown in the panel and reloads nothing. Save
            // later writes those values back into the row's cached object.
            String methodName = "btnEdit_Click";
            try
            {                    
               //Set the form mode to edit.
               SetMode(mode.Edit);
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// This method is the event handler for button new click, that is called when the New button is clicked.  It sets the form display to new record mode to allow input of new record data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            // LoadNewDetails runs before SetMode(New), so the condition mode that SetMode computes
            // reflects the cleared panel.
            String methodName = "btnNew_Click";
            try
            {
                //Clear the detail fields for the new record
                LoadNewDetails();
                
                SetMode(mode.New);
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// This method is the event handler for the save button click, that is called when the save button is clicked.
        /// It validates entries, calls the respective data call to save a row and sets page mode to view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">System.EventArgs</param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnSave_Click";
            try
            {
                // When validation fails nothing is changed. The form stays in New or Edit mode
                // with the message and any highlight shown.
                if (ValidateDetailsSave())
                {
                    if (currentMode == mode.New)
                    {
                        //new mode save
                        _billableConditionalServiceType.ConditionalServiceTypeId = 0;
                        // A null SelectedValue converts to 0.
                        _billableConditionalServiceType.ConditionalServiceConditionTypeId = Convert.ToInt32(cboConditionalServiceCondition.SelectedValue);
                        _billableConditionalServiceType.ConditionalServiceTypeDesc = this.txtTypeDesc.Text.ToString();

                        // Index 0 counts as no choice, the same as -1, and is saved as
                        // InventoryDispenseId 0. This assumes FillBoundCombo puts a blank entry
                        // first.
                        if (cboDrugTypeDoseType.SelectedIndex < 1)
                        {
                            _billableConditionalServiceType.InventoryDispenseId = 0;
                        }
                        else
                        {
                            _billableConditionalServiceType.InventoryDispenseId = Convert.ToInt32(cboDrugTypeDoseType.SelectedValue);
                        }

                        if (MinMaxValuesEntered())
                        {
                            // Convert.ToSingle parses with the current culture. Under a culture
                            // that uses a point as the decimal mark, "12.5" becomes 12.5.
                            _billableConditionalServiceType.MinAmount = Convert.ToSingle(ntxtMinValue.Text);
                            _billableConditionalServiceType.MaxAmount = Convert.ToSingle(ntxtMaxValue.Text);
                        }
                        else
                        {
                            _billableConditionalServiceType.MinAmount = null;
                            _billableConditionalServiceType.MaxAmount = null;
                        }

                        // User Credential Type
                        if (chkUserCredential.Checked == false)
                        {
                            // Without the checkbox, both the credential id and the flag are
                            // cleared, whatever the combo shows.
                            _billableConditionalServiceType.UserCredentialTypeId = 0;
                            _billableConditionalServiceType.HasUserCredential = false;
                        }
                        else
                        {
                            _billableConditionalServiceType.UserCredentialTypeId = Convert.ToInt32(cboUserCredential.SelectedValue);
                            _billableConditionalServiceType.HasUserCredential = true;
                        }

                        //Service type
                        if (rbtnCounseling.Checked == false)
                        {
                            _billableConditionalServiceType.ServiceTypeId = 0;
                        }
                        else
                        {
                            // A drug/dose record always gets ServiceTypeId 0. Only counseling
                            // keeps the chosen case note type.
                            _billableConditionalServiceType.ServiceTypeId = Convert.ToInt32(cboServiceType.SelectedValue);
                        }

                        //Flat Rate, defaults to unchecked in database
                        if (rbtnFlatRate.Checked == true)
                        {
                            _billableConditionalServiceType.UseOneUnitRate = true;
                        }
                        else
                        {
                            _billableConditionalServiceType.UseOneUnitRate = false;
                        }

                        //Per-Diem Rate, defaults to unchecked in database
                        if (rbtnPerDiem.Checked == true)
                        {
                            _billableConditionalServiceType.UsePerDiemRate = true;

                            // A per diem counseling type never uses the one unit rate.
                            _billableConditionalServiceType.UseOneUnitRate = false;
                        }
                        else
                        {
                            _billableConditionalServiceType.UsePerDiemRate = false;
                        }
                    }

                    //Now Handle the edit of the unit
                    if (currentMode == mode.Edit)
                    {
                        // Edit writes into the object held in the cached list. If the save fails,
                        // that object keeps the edited values until BindGrid refetches.
                        _billableConditionalServiceType = GetCurrentRow();
        
                        // These assignments match the New branch line for line apart from the id,
                        // so a change to one branch needs the same change in the other.
                        _billableConditionalServiceType.ConditionalServiceConditionTypeId = Convert.ToInt32(cboConditionalServiceCondition.SelectedValue);
                       _billableConditionalServiceType.ConditionalServiceTypeDesc = this.txtTypeDesc.Text.ToString();

                        if (cboDrugTypeDoseType.SelectedIndex < 1)
                        {
                            _billableConditionalServiceType.InventoryDispenseId = 0;
                        }
                        else
                        {
                            _billableConditionalServiceType.InventoryDispenseId = Convert.ToInt32(cboDrugTypeDoseType.SelectedValue);
                        }


                        if (MinMaxValuesEntered())
                        {
                            _billableConditionalServiceType.MinAmount = Convert.ToSingle(ntxtMinValue.Text);
                            _billableConditionalServiceType.MaxAmount = Convert.ToSingle(ntxtMaxValue.Text);
                        }
                        else
                        {
                            _billableConditionalServiceType.MinAmount = null;
                            _billableConditionalServiceType.MaxAmount = null;
                        }

                        // User Credential Type
                        if (chkUserCredential.Checked == false)
                        {
                            _billableConditionalServiceType.UserCredentialTypeId = 0;
                            _billableConditionalServiceType.HasUserCredential = false;
                        }
                        else
                        {
                            _billableConditionalServiceType.UserCredentialTypeId = Convert.ToInt32(cboUserCredential.SelectedValue);
                            _billableConditionalServiceType.HasUserCredential = true;
                        }

                        //Service type
                        if (rbtnCounseling.Checked == false)
                        {
                            _billableConditionalServiceType.ServiceTypeId = 0;
                        }
                        else
                        {
                            _billableConditionalServiceType.ServiceTypeId = Convert.ToInt32(cboServiceType.SelectedValue);
                        }

                        
                        //Flat Rate, defaults to unchecked in database
                        if (rbtnFlatRate.Checked == true)
                        {
                            _billableConditionalServiceType.UseOneUnitRate = true;
                        }
                        else
                        {
                            _billableConditionalServiceType.UseOneUnitRate = false;
                        }

                        //Per-Diem Rate, defaults to unchecked in database
                        if (rbtnPerDiem.Checked == true)
                        {
                            _billableConditionalServiceType.UsePerDiemRate = true;

                            // A per diem counseling type never uses the one unit rate.
                            _billableConditionalServiceType.UseOneUnitRate = false;
                        }
                        else
                        {
                            _billableConditionalServiceType.UsePerDiemRate = false;
                        }
                    }
                    //Record has been modified
                    _ = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.
                        BillableConditionalServiceTypeServiceWrapper.SaveType(SdiParent.Server, _billableConditionalServiceType, MainSDIForm.appObject.UserID)).Result;

                    // The grid is rebound before returning to View mode, so the selection and
                    // buttons reflect the saved data.
                    BindGrid();
                    // If SaveType throws, these refresh steps are skipped and the form stays in
                    // New or Edit mode with the error shown.
                    SetMode(mode.View);
                    LoadDetailsCurrentRow();
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// This method is the event handler for btnClose click event, that is called when the btnClose button is clicked.
        /// It sets the page mode to view mode, if in edit mode or displays the welcome screen and closes the page, if on view mode 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">System.EventArgs</param>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            String methodName = "btnClose_Click";

            try
            {
                // In View mode the button leaves the form. In New or Edit mode the same button
                // acts as Cancel.
                if (currentMode == mode.View)
                {
                    _dialogResult = DialogResult.OK;

                        // Call Close on the base, unless integrated with operating cashier
                        if (this.Tag == null)
                        {
                            // Without a Tag, the parent form is closed with OK. A Tag selects the
                            // base Close overload with that tag text.
                            Close();
                        }
                        else
                        {
                            this.Close(this.Tag.ToString());
                        }

                }
                else
                {
                    // Cancel discards edits by refetching from the server. Edits made to cached
                    // objects are lost at this point.
                    BindGrid();
                    SetMode(mode.View);
                    LoadDetailsCurrentRow();
                }
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void btnActDeactivate_Click(object sender, EventArgs e)
        {
            String methodName = "btnActDeactivate_Click";

            try
            {
                // Flips the Active flag on the selected record's cached object and saves the whole
                // object.
                _billableConditionalServiceType = GetCurrentRow();

                // Toggling sends the whole row object with only Active flipped. Reactivation asks
                // for no confirmation.
                if (Convert.ToBoolean(_billableConditionalServiceType.Active))
                {
                    DialogResult pResult = MessageBox.Show(@"Are you sure you want to Deactivate this record?", @"Deactivate?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (pResult == DialogResult.Yes)
                    {
                        _billableConditionalServiceType.Active = false;
                        // Save passes appObject.UserID as it is, while this path converts it to
                        // int first.
                        int userId = Convert.ToInt32(MainSDIForm.appObject.UserID);

                        var _ = Task.Run(() =>
                            Tortara.Framework.WebAPI.Client.ServiceWrappers.
                            BillableConditionalServiceTypeServiceWrapper.SaveType(SdiParent.Server, _billableConditionalServiceType, userId)).Result;

                        // With Show Inactive unchecked, rebinding drops the just-deactivated row
                        // from the grid, and the first remaining row is selected.
                        BindGrid();
                        SetMode(mode.View);
                        LoadDetailsCurrentRow();
                    }
                }
                else
                {
                    _billableConditionalServiceType.Active = true;
                    int userId = Convert.ToInt32(MainSDIForm.appObject.UserID);

                    var _ = Task.Run(() =>
                        Tortara.Framework.WebAPI.Client.ServiceWrappers.
                        BillableConditionalServiceTypeServiceWrapper.SaveType(SdiParent.Server, _billableConditionalServiceType, userId)).Result;
                    
                    // A just-activated row was visible only because inactive rows were shown, so
                    // it stays in the grid after rebinding.
                    BindGrid();
                    SetMode(mode.View);
                    LoadDetailsCurrentRow();
                }



            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void chkShowInactive_CheckedChanged(object sender, EventArgs e)
        {
            String methodName = "chkShowInactive_CheckedChanged";

            try
            {                    
                // Toggling the filter refetches from the server rather than refiltering the cached
                // list.
                BindGrid();
                SetMode(mode.View);
                LoadDetailsCurrentRow();
                
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Handles checked changed events for all the condition mode radio buttons and user credential checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conditionMode_Changed(object sender, System.EventArgs e)
        {
            String methodName = "conditionMode_Changed";
            try
            {
                // Only rbtnDrugDoseType and chkUserCredential raise this event. Switching to
                // Counseling still reaches it, because rbtnDrugDoseType becomes unchecked.
                LoadConditionalServiceCombo();
                // Refiltering comes first, so SetConditionMode reads the condition id from the new
                // list.
                SetConditionMode();
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// This method validates for blanks and proper values of controls before saving edits to a row record or saving a new record
        /// </summary>
        /// <returns></returns>
        private bool ValidateDetailsSave()
        {
            String methodName = "ValidateDetailsSave";
            try
            {
                // The checks run in order: description, min/max pairing, drug/dose presence,
                // duplicate description, max not below min, required thresholds per condition,
                // then the counseling rule. The first failure shows a message and returns false.
                ResetRequiredLabels();

                bool returnValue = true;

                // Each failed check returns at once, so only the first problem is reported.
                // ResetRequiredLabels clears earlier highlights between checks.
                if (this.txtTypeDesc.Text.ToString() == "" || this.txtTypeDesc.Text.All(Char.IsWhiteSpace))
                {
                    MessageBox.Show(@"Service Type Description is a required field.", "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this.lblRequired.Visible = true;
                    this.lblDosingCondSvcTypeDesc.ForeColor = Color.Firebrick;

                    this.txtTypeDesc.Focus();
                    returnValue = false;

                    return returnValue;
                }

                ResetRequiredLabels();

                // For example, an empty min with a max of "7" fails here, a min of "3" with an
                // empty max fails at the next check, and two empty boxes pass both checks.
                if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                {
                    // Only an empty Max passes here. A whitespace-only Max still counts as entered
                    // and triggers this message.
                    if (this.ntxtMaxValue.Text != "")
                    {
                        MessageBox.Show(@"A Minimum Value is required when a Maximum Value has been entered.", "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                ResetRequiredLabels();

                if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                {
                    if (this.ntxtMinValue.Text != "")
                    {
                        MessageBox.Show(@"A Maximum Value is required when a Minimum Value has been entered.", "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                ResetRequiredLabels();

                // Any condition other than 7 or 30 needs a drug/dose choice. Condition 4 with the
                // drug/dose combo at index 0 fails, while condition 30 passes with no drug/dose.
                if ((Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) != 7) && 
                    (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) != 30) && 
                    (this.cboDrugTypeDoseType.SelectedIndex < 1))
                {
                    MessageBox.Show(@"At least one of Primary Drug/Dose Type must be entered.", "Required Fields", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                }

                // prevent same conditional service from being saved twice;  second one becomes blank
                if (_billableConditionalServiceTypes.Where(type => type.ConditionalServiceTypeDesc == this.txtTypeDesc.Text &&
                        currentMode == mode.New || type.ConditionalServiceTypeDesc == this.txtTypeDesc.Text &&
                        type.ConditionalServiceTypeId != Convert.ToInt32(this.grdMain.CurrentRow.Cells["ConditionalServiceTypeId"].Value) &&
                        currentMode == mode.Edit).Count() > 0)
                {
                    // Reached when another record, active or inactive, has the same description
                    // under exact, case-sensitive comparison. In New mode any match counts; in
                    // Edit mode the row being edited is skipped by its id, so saving an unchanged
                    // description passes.
                    MessageBox.Show("The Conditional Service Type Description entered is identical to an existing Active or Inactive Conditional Service Type.  You must enter a unique Conditional Service Type Description.",
                        "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtTypeDesc.Focus();
                    returnValue = false;

                    return returnValue;
                }

                // Custom validation messages depending on the condition selected
                // Min Thresholds
                if (this.ntxtMinValue.Text != "" || !this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                {
                    // Max Thresholds
                    if (this.ntxtMaxValue.Text != "" || !this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        // A min of 7 with a max of 5 fails, while a min of 7 with a max of 7
                        // passes, so equal thresholds are allowed.
                        if ((Convert.ToSingle(this.ntxtMaxValue.Text) < Convert.ToSingle(this.ntxtMinValue.Text)) || Convert.ToSingle(this.ntxtMinValue.Text) > Convert.ToSingle(this.ntxtMaxValue.Text))
                        {
                            MessageBox.Show(@"The Maximum Value must be greater than the Minimum Value.", "Validation Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.ntxtMinValue.Focus();
                            returnValue = false;

                            return returnValue;
                        } 
                    }      
                }

                // Custom validation messages depending on the condition selected

                // Takeouts cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 6)
                {
                    // Min Thresholds
                    if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                    {
                        // Conditions 6, 11, 12, 13, 15 and 16 each require both thresholds. For
                        // each of them the min box is checked before the max box.
                        MessageBox.Show(@"A value must be entered in the Min. Total Daily Doses During Period field for the Conditional Service Type Condition selected.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;
                     
                    } 
                }
                
                // Takeouts cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 6)
                {

                    // Max Thresholds
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Max. Total Daily Doses During Period field for the Conditional Service Type Condition selected.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                // Med Weekly 1-7 cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 11)
                {
                    // Min Thresholds
                    if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                    {
                        // The messages for conditions 11, 12 and 13 suggest typical values, but no
                        // range is enforced; any min not above max passes.
                        MessageBox.Show(@"A value must be entered in the Min. Total Daily Doses During Period field for the Conditional Service Type Condition selected. This service is typically used for Medicare - the Min should be set to 1 along with the Max set to 7.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;

                    }
                }

                // Med Weekly 1-7 cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 11)
                {
                    // Max Thresholds
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Max. Total Daily Doses During Period field for the Conditional Service Type Condition selected.  This service is typically used for Medicare and this value should be set to 7.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                // Med Weekly 8-14 cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 12)
                {
                    // Min Thresholds
                    if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Min. Total Daily Doses During Period field for the Conditional Service Type Condition selected. This service is typically used for Medicare - the Min should be set to 7 along with the Max set to 7.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;

                    }
                }

                // Med Weekly 8-14 cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 12)
                {
                    // Max Thresholds
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Max. Total Daily Doses During Period field for the Conditional Service Type Condition selected.  This service is typically used for Medicare and this value should be set to 7.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                // Med Weekly 15-21 cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 13)
                {
                    // Min Thresholds
                    if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Min. Total Daily Doses During Period field for the Conditional Service Type Condition selected.  This service is typically used for Medicare - the Min should be set to 7 along with the Max set to 27.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;

                    }
                }

                // Med Weekly 15-21 cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 13)
                {
                    // Max Thresholds
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Max. Total Daily Doses During Period field for the Conditional Service Type Condition selected.  This service is typically used for Medicare and this value should be set to 27.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                // Med Weekly 18+ cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 15)
                {
                    // Min Thresholds
                    if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Min. Total Daily Doses During Period field for the Conditional Service Type Condition selected.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;

                    }
                }

                // Med Weekly 18+ cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 15)
                {
                    // Max Thresholds
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Max. Total Daily Doses During Period field for the Conditional Service Type Condition selected.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                // Takeouts Max 1 per day cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 16)
                {
                    // Min Thresholds
                    if (this.ntxtMinValue.Text == "" || this.ntxtMinValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Min. Total Takeouts During Period field for the Conditional Service Type Condition selected.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMinValue.ForeColor = Color.Firebrick;

                        this.ntxtMinValue.Focus();
                        returnValue = false;

                        return returnValue;

                    }
                }
                
                // Takeouts Max 1 per day cond mode
                if (Convert.ToInt32(cboConditionalServiceCondition.SelectedValue) == 16)
                {
                    // Max Thresholds
                    if (this.ntxtMaxValue.Text == "" || this.ntxtMaxValue.Text.All(Char.IsWhiteSpace))
                    {
                        MessageBox.Show(@"A value must be entered in the Max. Total Takeouts During Period field for the Conditional Service Type Condition selected.",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.lblRequired.Visible = true;
                        this.lblMaxValue.ForeColor = Color.Firebrick;

                        this.ntxtMaxValue.Focus();
                        returnValue = false;

                        return returnValue;
                    }
                }

                // A counseling type needs a minimum session time or a credential, unless it is per
                // diem.
                if (this.rbtnCounseling.Checked && string.IsNullOrWhiteSpace(this.ntxtMinValue.Text) &&
                    !this.chkUserCredential.Checked && !IsPerDiemCounseling)
                {
                    // Counseling with no minimum, no credential and per diem off fails. Checking
                    // the credential box or entering a minimum passes, and per diem on passes
                    // either way. Only the minimum box is tested.
                    MessageBox.Show(@"For Counseling Conditional Services at least one of Session Time Min and Max values and/or User Credentials must be selected",
                            "Required Field", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    returnValue = false;
                    return returnValue;
                }

                return returnValue;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method validates for blanks before deleting an existing record
        /// </summary>
        /// <returns></returns>
        private bool ValidateDetailsDelete()
        {
            String methodName = "ValidateDetailsDelete";
            try
            {
                // Makes no checks and returns true.
                bool returnValue = true;                

                return returnValue;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Resets the labels to black, while SetMode(View) uses Color.Empty for the description
        /// label. Only the three labels that ValidateDetailsSave can highlight are reset.
        /// </summary>
        private void ResetRequiredLabels()
        {
            String methodName = "ResetRequiredLabels";
            try
            {
                this.lblRequired.Visible = false;
                this.lblDosingCondSvcTypeDesc.ForeColor = Color.Black;
                this.lblMinValue.ForeColor = Color.Black;
                this.lblMaxValue.ForeColor = Color.Black;
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                throw be;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // The components container holds the designer-created components. Child controls are
            // disposed by the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void cboConditionalServiceCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            String methodName = "cboConditionalServiceCondition_SelectedIndexChanged";
            try
            {
                // Recomputes the mode whenever the selection changes while this handler is
                // attached. LoadConditionalServiceCombo detaches it during rebinding, so only user
                // picks and direct index or value changes reach here.
                SetConditionMode();
            }
            catch (TortaraException be)
            {
                be.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(be);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
    }
}
