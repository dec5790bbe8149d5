/*
 * Lists bulk bottles for the chosen site, drug, dose type and unit type, and sends equal doses to
 * a pump dialog. Display sets the host form and code tables, then the combos, the grid column
 * settings, the button permissions and the pump switches, and then runs the first query. A change
 * to the site, dose or drug combo reruns the stored procedure. The show-all box only refilters the
 * rows already fetched. FilterData then rebinds the grid and the total, and the currency manager's
 * position sets currentRowView, which both the volume preview and the stock check read. The pump
 * button validates the entries, builds a SingleDose collection with one dose per whole count, and
 * hands it to PumpDispense. After an OK result it queries again.
 */
using Keyoti.RapidSpell;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using System.Linq;
using System.Threading.Tasks;
using SplitInventory = Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory;
using SingleDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using SingleDoseCollection = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection;
using SingleDoseAmount = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseAmount;

namespace Solsalio.Client
{
    /// <summary>
    /// A screen that lists bulk bottles for one site, drug, dose type and unit type, and dispenses
    /// equal doses through a configured pump after checking that the selected bottle holds enough.
    /// </summary>
    internal class InventoryPumpDoses : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private NPanel pnlBottom;
        private NButton btnClose;
        private NButton btnPumpDoses;
        private NNicePanel pnlDetails;
        private NPanel pnlGridBottom;
        private NLabel lblmgs;
        private NNumericTextBox txtDoseAmount;
        private NLabel lblDoseAmt;
        private NNumericTextBox txtNumofDoses;
        private NLabel lblNoofDoses;
        private NCheckBox chkShowAllBottles;
        private NLabel lblTotal;
        private NLabel lblTotalBulkInventoryValue;
        private NPanel pnlTop;
        private NStandardCombo cboDoseType;
        private NLabel lblTopDoseType;
        private NStandardCombo cboDrugType;
        private NLabel lblTopDrugType;
        private NStandardCombo cboBulkType;
        private NLabel lblBulkType;
        private NGrid grdDetails;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Controls.BulkBottleInfoCtrl ctrlBulkBottleInfo;
        private Tortara.Framework.Controls.NLabel lblPumpInfo;
        /// <summary>
        /// Pushed onto a framework exception's call stack, or passed when wrapping another
        /// exception, together with each method's own name, so a reported error shows which methods
        /// it went through.
        /// </summary>
        private string CLASS_NAME = "InventoryPumpDoses";
        /// <summary>
        /// Set in Display from the main form's application object. LoadListsAndCombos uses it to
        /// fill the bulk unit, dose type and drug type combos, so Display must set it first.
        /// </summary>
        CodeTable ctCodeTables;
        /// <summary>
        /// Replaced by each query in RetrieveBottles. Its first table backs the grid, and
        /// FilterData sets the row filter on that table's default view. Until the first query it is
        /// an empty DataSet with no tables.
        /// </summary>
        DataSet dsInventoryBottle = new DataSet();
        /// <summary>
        /// Drug and dose type ids served by pumps 1 and 2. Display reads them from AppSettings, and
        /// PumpStatus compares them with the combo selections. They stay 0 when Display takes a
        /// branch that does not load them.
        /// </summary>
        int iDoseType1, iDrugType1, iDoseType2, iDrugType2;
        /// <summary>
        /// Built in InitGrid and read by BindControls and ResizeGridColumns. InitGrid must
        /// therefore run before the first bind, which Display ensures by calling it ahead of
        /// RetrieveBottles.
        /// </summary>
        Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        /// <summary>
        /// Currency manager for the currently bound table, fetched again on each BindControls call.
        /// Its position picks the bottle row used for the preview and for the stock check in
        /// ValidatePumpDoses.
        /// </summary>
        CurrencyManager cm;
        /// <summary>
        /// Row view of the selected bottle. It is null until a bind finds at least one row, and
        /// CalculateNewVolume and ValidatePumpDoses both test it for null before use.
        /// </summary>
        DataRowView currentRowView;
        /// <summary>
        /// Created anew at the start of each PumpDoses call, filled by AddSingleDose and handed to
        /// the pump dialog. AddSingleDose assumes it already exists.
        /// </summary>
        private SingleDoseCollection oSingleDoseCollection;
        /// <summary>
        /// Size of columnInfo, set in InitGrid. BindControls walks this many grid columns by index.
        /// </summary>
        int gridColumnCount;
        /// <summary>
        /// requiredFieldIsNull holds ValidatePumpDoses's verdict inverted, so true means stop.
        /// bLoading is true while LoadListsAndCombos binds the combos, and RetrieveBottles does
        /// nothing while it is set.
        /// </summary>
        bool requiredFieldIsNull, bLoading;
        /// <summary>
        /// App-level pump switches. The true defaults last only until Display reads AppSettings.
        /// </summary>
        bool bUsePump = true, bUsePump2 = true;
        /// <summary>
        /// Workstation-level switches. A pump counts as usable in Display, RetrieveBottles and
        /// PumpStatus only when both its app switch and its workstation switch are true.
        /// </summary>
        bool bWorkstationUsePump = true, bWorkstationUsePump2 = true;

        #region Forms Designer Code

        private NStandardCombo cboSiteFilter;
        private NLabel nLabel1;
        /// <summary>
        /// Holds designer components so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only. Data, permissions and pump settings are loaded later in
        /// Display.
        /// </summary>
        public InventoryPumpDoses()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Designer layout. The site, dose and drug combos are wired to RetrieveBottles, the check
        /// box to FilterData through its handler, and both entry boxes to the preview. The bulk
        /// unit combo has no change handler, so picking another unit does not requery until one of
        /// the other combos changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage4 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage5 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage6 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle4 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle4 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle7 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle8 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryPumpDoses));
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblPumpInfo = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnPumpDoses = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.lblmgs = new Tortara.Framework.Controls.NLabel();
            this.txtDoseAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDoseAmt = new Tortara.Framework.Controls.NLabel();
            this.txtNumofDoses = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblNoofDoses = new Tortara.Framework.Controls.NLabel();
            this.ctrlBulkBottleInfo = new Solsalio.Controls.BulkBottleInfoCtrl();
            this.pnlGridBottom = new Tortara.Framework.Controls.NPanel();
            this.lblTotalBulkInventoryValue = new Tortara.Framework.Controls.NLabel();
            this.lblTotal = new Tortara.Framework.Controls.NLabel();
            this.chkShowAllBottles = new Tortara.Framework.Controls.NCheckBox();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBulkType = new Tortara.Framework.Controls.NLabel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlGridBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.grdDetails);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlGridBottom);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlBottom);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblPumpInfo);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnPumpDoses);
            this.pnlBottom.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblPumpInfo
            // 
            resources.ApplyResources(this.lblPumpInfo, "lblPumpInfo");
            this.lblPumpInfo.AssociatedLabel = null;
            this.lblPumpInfo.ForeColor = System.Drawing.Color.Firebrick;
            this.lblPumpInfo.IsDataLabel = false;
            this.lblPumpInfo.Name = "lblPumpInfo";
            this.lblPumpInfo.Required = false;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            // 
            // btnPumpDoses
            // 
            resources.ApplyResources(this.btnPumpDoses, "btnPumpDoses");
            this.btnPumpDoses.AssociatedLabel = null;
            this.btnPumpDoses.AssociatedMenuName = null;
            this.btnPumpDoses.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnPumpDoses.Name = "btnPumpDoses";
            this.btnPumpDoses.Required = false;
            this.btnPumpDoses.UseVisualStyleBackColor = true;
            this.btnPumpDoses.Click += new System.EventHandler(this.btnPumpDoses_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage4.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage4.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage4.Image = null;
            containerImage4.Size = PureComponents.NicePanel.ContainerImageSize.Natural;
            containerImage4.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage4;
            this.pnlDetails.Controls.Add(this.lblmgs);
            this.pnlDetails.Controls.Add(this.txtDoseAmount);
            this.pnlDetails.Controls.Add(this.txtNumofDoses);
            this.pnlDetails.Controls.Add(this.lblDoseAmt);
            this.pnlDetails.Controls.Add(this.lblNoofDoses);
            this.pnlDetails.Controls.Add(this.ctrlBulkBottleInfo);
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage5.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage5.Image = null;
            this.pnlDetails.FooterImage = headerImage5;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage6.ClipArt = PureComponents.NicePanel.ImageClipArt.Up;
            headerImage6.Image = null;
            this.pnlDetails.HeaderImage = headerImage6;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            containerStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle4.BaseColor = System.Drawing.Color.Transparent;
            containerStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle4.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
            containerStyle4.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle4.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle4.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle4.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle4.ForeColor = System.Drawing.Color.Black;
            containerStyle4.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle4.ContainerStyle = containerStyle4;
            panelHeaderStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle7.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle7.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle7.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle7.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle7.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle7.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle7.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle4.FooterStyle = panelHeaderStyle7;
            panelHeaderStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle8.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle8.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle8.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            panelHeaderStyle8.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle8.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle8.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle8.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle4.HeaderStyle = panelHeaderStyle8;
            this.pnlDetails.Style = panelStyle4;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // lblmgs
            // 
            this.lblmgs.AssociatedLabel = null;
            resources.ApplyResources(this.lblmgs, "lblmgs");
            this.lblmgs.IsDataLabel = false;
            this.lblmgs.Name = "lblmgs";
            this.lblmgs.Required = false;
            // 
            // txtDoseAmount
            // 
            this.txtDoseAmount.AllowNegative = false;
            resources.ApplyResources(this.txtDoseAmount, "txtDoseAmount");
            this.txtDoseAmount.AssociatedLabel = this.lblDoseAmt;
            this.txtDoseAmount.ForceDecimals = false;
            this.txtDoseAmount.HiddenText = "";
            this.txtDoseAmount.IsDirty = false;
            this.txtDoseAmount.MaxValue = 2147483647D;
            this.txtDoseAmount.MinValue = 0D;
            this.txtDoseAmount.Name = "txtDoseAmount";
            this.txtDoseAmount.NumberOfDecimalDigits = 2;
            this.txtDoseAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
            this.txtDoseAmount.Required = true;
            this.txtDoseAmount.ShowCutCopyPasteContextMenu = false;
            this.txtDoseAmount.UnderlineYOffset = 0;
            this.txtDoseAmount.TextChanged += new System.EventHandler(this.txtDoseAmount_TextChanged);
            // 
            // lblDoseAmt
            // 
            this.lblDoseAmt.AssociatedLabel = null;
            this.lblDoseAmt.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseAmt, "lblDoseAmt");
            this.lblDoseAmt.Name = "lblDoseAmt";
            this.lblDoseAmt.Required = false;
            // 
            // txtNumofDoses
            // 
            this.txtNumofDoses.AllowNegative = false;
            resources.ApplyResources(this.txtNumofDoses, "txtNumofDoses");
            this.txtNumofDoses.AssociatedLabel = this.lblNoofDoses;
            this.txtNumofDoses.ForceDecimals = false;
            this.txtNumofDoses.HiddenText = "";
            this.txtNumofDoses.IsDirty = false;
            this.txtNumofDoses.MaxValue = 2147483647D;
            this.txtNumofDoses.MinValue = 0D;
            this.txtNumofDoses.Name = "txtNumofDoses";
            this.txtNumofDoses.NumberOfDecimalDigits = 2;
            this.txtNumofDoses.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
            this.txtNumofDoses.Required = true;
            this.txtNumofDoses.ShowCutCopyPasteContextMenu = false;
            this.txtNumofDoses.UnderlineYOffset = 0;
            this.txtNumofDoses.TextChanged += new System.EventHandler(this.txtNumofDoses_TextChanged);
            // 
            // lblNoofDoses
            // 
            this.lblNoofDoses.AssociatedLabel = null;
            resources.ApplyResources(this.lblNoofDoses, "lblNoofDoses");
            this.lblNoofDoses.IsDataLabel = false;
            this.lblNoofDoses.Name = "lblNoofDoses";
            this.lblNoofDoses.Required = false;
            // 
            // ctrlBulkBottleInfo
            // 
            this.ctrlBulkBottleInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ctrlBulkBottleInfo, "ctrlBulkBottleInfo");
            this.ctrlBulkBottleInfo.Name = "ctrlBulkBottleInfo";
            this.ctrlBulkBottleInfo.NewBottleVolume = "";
            this.ctrlBulkBottleInfo.TabStop = false;
            // 
            // pnlGridBottom
            // 
            this.pnlGridBottom.AssociatedLabel = null;
            this.pnlGridBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridBottom.CanGrowHorizontally = false;
            this.pnlGridBottom.CanGrowVertically = false;
            this.pnlGridBottom.Controls.Add(this.lblTotalBulkInventoryValue);
            this.pnlGridBottom.Controls.Add(this.lblTotal);
            this.pnlGridBottom.Controls.Add(this.chkShowAllBottles);
            resources.ApplyResources(this.pnlGridBottom, "pnlGridBottom");
            this.pnlGridBottom.FixedHeight = 0D;
            this.pnlGridBottom.FixedWidth = 0D;
            this.pnlGridBottom.HeightFactor = 1D;
            this.pnlGridBottom.Name = "pnlGridBottom";
            this.pnlGridBottom.Required = false;
            this.pnlGridBottom.WidthFactor = 1D;
            // 
            // lblTotalBulkInventoryValue
            // 
            this.lblTotalBulkInventoryValue.AssociatedLabel = null;
            resources.ApplyResources(this.lblTotalBulkInventoryValue, "lblTotalBulkInventoryValue");
            this.lblTotalBulkInventoryValue.IsDataLabel = false;
            this.lblTotalBulkInventoryValue.Name = "lblTotalBulkInventoryValue";
            this.lblTotalBulkInventoryValue.Required = false;
            // 
            // lblTotal
            // 
            this.lblTotal.AssociatedLabel = null;
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.IsDataLabel = false;
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Required = false;
            // 
            // chkShowAllBottles
            // 
            this.chkShowAllBottles.AssociatedLabel = null;
            resources.ApplyResources(this.chkShowAllBottles, "chkShowAllBottles");
            this.chkShowAllBottles.IsDirty = false;
            this.chkShowAllBottles.Name = "chkShowAllBottles";
            this.chkShowAllBottles.Required = false;
            this.chkShowAllBottles.CheckedChanged += new System.EventHandler(this.chkShowAllBottles_CheckedChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.cboSiteFilter);
            this.pnlTop.Controls.Add(this.nLabel1);
            this.pnlTop.Controls.Add(this.cboDoseType);
            this.pnlTop.Controls.Add(this.lblTopDoseType);
            this.pnlTop.Controls.Add(this.cboDrugType);
            this.pnlTop.Controls.Add(this.lblTopDrugType);
            this.pnlTop.Controls.Add(this.cboBulkType);
            this.pnlTop.Controls.Add(this.lblBulkType);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.WidthFactor = 1D;
            // 
            // cboSiteFilter
            // 
            this.cboSiteFilter.AssociatedLabel = null;
            this.cboSiteFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSiteFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSiteFilter.FormattingEnabled = true;
            this.cboSiteFilter.IsDirty = false;
            resources.ApplyResources(this.cboSiteFilter, "cboSiteFilter");
            this.cboSiteFilter.Name = "cboSiteFilter";
            this.cboSiteFilter.Required = false;
            this.cboSiteFilter.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            resources.ApplyResources(this.nLabel1, "nLabel1");
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = null;
            this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            resources.ApplyResources(this.cboDoseType, "cboDoseType");
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = false;
            this.cboDoseType.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblTopDoseType
            // 
            this.lblTopDoseType.AssociatedLabel = null;
            this.lblTopDoseType.IsDataLabel = false;
            resources.ApplyResources(this.lblTopDoseType, "lblTopDoseType");
            this.lblTopDoseType.Name = "lblTopDoseType";
            this.lblTopDoseType.Required = false;
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = null;
            this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = false;
            this.cboDrugType.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblTopDrugType
            // 
            this.lblTopDrugType.AssociatedLabel = null;
            this.lblTopDrugType.IsDataLabel = false;
            resources.ApplyResources(this.lblTopDrugType, "lblTopDrugType");
            this.lblTopDrugType.Name = "lblTopDrugType";
            this.lblTopDrugType.Required = false;
            // 
            // cboBulkType
            // 
            this.cboBulkType.AssociatedLabel = null;
            this.cboBulkType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBulkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboBulkType, "cboBulkType");
            this.cboBulkType.FormattingEnabled = true;
            this.cboBulkType.IsDirty = false;
            this.cboBulkType.Name = "cboBulkType";
            this.cboBulkType.Required = false;
            this.cboBulkType.TabStop = false;
            // 
            // lblBulkType
            // 
            this.lblBulkType.AssociatedLabel = null;
            this.lblBulkType.IsDataLabel = false;
            resources.ApplyResources(this.lblBulkType, "lblBulkType");
            this.lblBulkType.Name = "lblBulkType";
            this.lblBulkType.Required = false;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.grdDetails, "grdDetails");
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // InventoryPumpDoses
            // 
            this.Name = "InventoryPumpDoses";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlGridBottom.ResumeLayout(false);
            this.pnlGridBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Sets label, visibility and display order for eight columns, indexed by gridColumns
        /// ordinals. Display indexes 1 to 8 fix their order from left to right.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                // BindControls sets visibility, title and order for the first gridColumnCount grid
                // columns. The result set must have at least this many columns, and entries not
                // set here take default values.
                gridColumnCount = 29;
                // A new array on each call, so calling InitGrid again resets every entry,
                // including those not set below.
                columnInfo = new ColumnInfo[gridColumnCount];
                // The site column is hidden, but FilterData still filters on the table's site_id
                // field, so the column must stay in the result.
                columnInfo[(int)gridColumns.colSiteId].columnLabel = "Site";
                columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
                columnInfo[(int)gridColumns.colSiteId].columnDisplayIndex = 1;

                columnInfo[(int)gridColumns.colLotNumber].columnLabel = "Lot Number";
                columnInfo[(int)gridColumns.colLotNumber].columnVisible = true;
                columnInfo[(int)gridColumns.colLotNumber].columnDisplayIndex = 2;

                columnInfo[(int)gridColumns.colBottleNumber].columnLabel = "Bottle Number";
                columnInfo[(int)gridColumns.colBottleNumber].columnVisible = true;
                columnInfo[(int)gridColumns.colBottleNumber].columnDisplayIndex = 3;

                columnInfo[(int)gridColumns.colStartingAmount].columnLabel = "Starting Amount";
                columnInfo[(int)gridColumns.colStartingAmount].columnVisible = true;
                columnInfo[(int)gridColumns.colStartingAmount].columnDisplayIndex = 4;

                // CalculateTotalInventory and ValidatePumpDoses read amounts from this column by
                // its ordinal, so it must stay at colCurrentAmount.
                columnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Current";
                columnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
                columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 5;

                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnLabel = "Opened By";
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnVisible = true;
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnDisplayIndex = 6;

                columnInfo[(int)gridColumns.colStatusDescription].columnLabel = "Current Status";
                columnInfo[(int)gridColumns.colStatusDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colStatusDescription].columnDisplayIndex = 7;
                // A width of 100 percent lets the status column take the spare width when the
                // columns are resized.
                columnInfo[(int)gridColumns.colStatusDescription].columnDisplayWidthPercent = 100;

                // Shown last, at display index 8, although in the result it is the second column
                // by ordinal.
                columnInfo[(int)gridColumns.colBulkBottleId].columnLabel = "Bulk Barcode";
                columnInfo[(int)gridColumns.colBulkBottleId].columnVisible = true;
                columnInfo[(int)gridColumns.colBulkBottleId].columnDisplayIndex = 8;
            }
            catch (TortaraException dbEx)
            {
                // Framework exceptions get this method's name added to their call stack and are
                // rethrown. SQL and other exceptions are wrapped with the class and method names.
                // The other methods use the same pattern.
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Entry point the host calls with arguments that this form does not read. On failure it
        /// rethrows to the caller after pnlMain has been made visible.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                // MainSDIForm must be set first, because every later step reaches the application
                // object, code tables and settings through it.
                MainSDIForm = (MainForm)base.SdiParent;

                ctCodeTables = MainSDIForm.appObject.CodeTables;
                ctrlBulkBottleInfo.Caption = "Source Bottle Information";

                // The combos are bound while bLoading is set, so their change events fire without
                // querying.
                LoadListsAndCombos();

                InitGrid();
                // The pump button is shown only when the user holds add, edit and delete rights on
                // form 104. Any one missing hides it.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 104) &&
                                MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 104) &&
                                MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 104))
                {
                    btnPumpDoses.Visible = true;
                }
                else
                {
                    btnPumpDoses.Visible = false;
                }
                // Pump settings are read after the permission check. They change only Enabled and
                // the message, so a button hidden for lack of rights stays hidden.
                bUsePump = AppSettings.UsePump1;
                bUsePump2 = AppSettings.UsePump2;
                // The workstation flags are converted from the same AppSettings members that the
                // app flags read directly.
                bWorkstationUsePump2 = Convert.ToBoolean(AppSettings.UsePump2);
                bWorkstationUsePump = Convert.ToBoolean(AppSettings.UsePump1);

                // Without either pump, the entry boxes and the button are switched off and the
                // reason is shown. PumpStatus is not reached in that case, because RetrieveBottles
                // calls it only for an enabled pump.
                if (!bUsePump && !bUsePump2)
                {
                    btnPumpDoses.Enabled = false;
                    lblPumpInfo.Visible = true;
                    lblPumpInfo.Text = "Pump is not configured for use";
                    txtDoseAmount.Enabled = false;
                    txtNumofDoses.Enabled = false;
                }
                else if ((bUsePump && bWorkstationUsePump))
                {
                    // Both pumps' drug and dose types are loaded whichever pump is enabled, so
                    // PumpStatus can test either one.
                    iDoseType1 = AppSettings.Pump1DoseTypeId;
                    iDrugType1 = AppSettings.Pump1DrugTypeId;
                    iDoseType2 = AppSettings.Pump2DoseTypeId;
                    iDrugType2 = AppSettings.Pump2DrugTypeId;
                    lblPumpInfo.Visible = false;
                }
                else if ((bUsePump2 && bWorkstationUsePump2))
                {
                    iDoseType1 = AppSettings.Pump1DoseTypeId;
                    iDrugType1 = AppSettings.Pump1DrugTypeId;
                    iDoseType2 = AppSettings.Pump2DoseTypeId;
                    iDrugType2 = AppSettings.Pump2DrugTypeId;
                    lblPumpInfo.Visible = false;
                }
                else
                {
                    // Reached when at least one app switch is on but no pump has its workstation
                    // switch on as well, so the entry boxes and button are switched off with a
                    // workstation message.
                    btnPumpDoses.Enabled = false;
                    lblPumpInfo.Visible = true;
                    lblPumpInfo.Text = "Pump is not configured for use for this WorkStation";
                    txtDoseAmount.Enabled = false;
                    txtNumofDoses.Enabled = false;
                }

                // The combos and the pump settings must be in place before this first query,
                // because RetrieveBottles reads both.
                RetrieveBottles();

                // Show runs only after the first query succeeds. An exception skips it and goes to
                // the host.
                this.Show();
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // The main panel is made visible even when loading fails, so the error shows over
                // a drawn form.
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Fills the site combo and the three code-table combos under the bLoading guard. If a bind
        /// throws, bLoading is not reset, and RetrieveBottles does nothing until it is.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";
            try
            {
                bLoading = true;
                // The site combo is filled first, so its value exists before any query or filter
                // text needs it.
                Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);

                // Each bind starts from a new, empty item collection. The code table type selects
                // which list fills the combo.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBulkType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctBulkInventoryUnitTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);

                // Cleared only after all four combos are bound, so the first real query is the one
                // Display runs.
                bLoading = false;
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Handler shared by the site, dose and drug combos. Errors are shown to the user here
        /// instead of rethrown, so a failed query reports itself and the form stays open.
        /// </summary>
        private void RetrieveBottles(object sender, EventArgs e)
        {
            string METHOD_NAME = "RetrieveBottles";
            try
            {
                RetrieveBottles();
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Sets the entry boxes, the button and the message from the selected drug and dose types.
        /// For example, with pump 1 on drug 3 and dose 5, selecting drug 3 and dose 5 enables the
        /// controls, while drug 3 and dose 6 falls through to the pump 2 test. A combo with no
        /// value makes SelectedValue.ToString throw, and the error is wrapped.
        /// </summary>
        private void PumpStatus()
        {
            string METHOD_NAME = "PumpStatus";
            try
            {
                // Pump 1 is tried first. If the selected drug and dose type match it, and it is
                // enabled for the app and the workstation, the controls are enabled and pump 2 is
                // not checked.
                if (iDrugType1 == Convert.ToInt32(cboDrugType.SelectedValue.ToString()) && iDoseType1 == Convert.ToInt32(cboDoseType.SelectedValue.ToString()) && bUsePump && bWorkstationUsePump)
                {
                    // On a pump 1 match the method returns here, so the pump 2 ids are never
                    // compared.
                    lblPumpInfo.Visible = false;
                    btnPumpDoses.Enabled = true;
                    txtDoseAmount.Enabled = true;
                    txtNumofDoses.Enabled = true;
                    return;
                }
                txtDoseAmount.Enabled = false;
                txtNumofDoses.Enabled = false;
                lblPumpInfo.Text = "Pump is not configured for this Drug or Dose Type";
                lblPumpInfo.Visible = true;
                btnPumpDoses.Enabled = false;

                // Pump 2 is checked only when pump 1 does not match. The message and the disabled
                // state set just above stay in place unless pump 2 matches.
                if (iDrugType2 == Convert.ToInt32(cboDrugType.SelectedValue.ToString()) && iDoseType2 == Convert.ToInt32(cboDoseType.SelectedValue.ToString()) && bUsePump2 && bWorkstationUsePump2)
                {
                    lblPumpInfo.Visible = false;
                    btnPumpDoses.Enabled = true;
                    txtDoseAmount.Enabled = true;
                    txtNumofDoses.Enabled = true;
                }
                else
                {
                    // Repeats the disabled state already set above, so the outcome for a pump 2
                    // mismatch does not rely on those earlier lines.
                    txtDoseAmount.Enabled = false;
                    txtNumofDoses.Enabled = false;
                    lblPumpInfo.Text = "Pump is not configured for this Drug or Dose Type";
                    lblPumpInfo.Visible = true;
                    btnPumpDoses.Enabled = false;
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Runs the bottle query for the current four combo values, refilters and rebinds the grid,
        /// then updates the pump controls. Display, the combo handler, PumpDoses after an OK
        /// dispense and RefreshScreen all call it.
        /// </summary>
        private void RetrieveBottles()
        {
            string METHOD_NAME = "RetrieveBottles";
            try
            {
                // LoadListsAndCombos sets bLoading while it binds the combos. The
                // SelectedIndexChanged handlers fire during binding, and this guard keeps them
                // from querying with half-set filters.
                if (!bLoading)
                {
                    // Parameters are built fresh for each query from whatever the combos hold at
                    // that moment.
                    ArrayList arrayParameters = new ArrayList();

                    // The four filter values are passed straight from SelectedValue. The
                    // procedure's parameters must keep these names and the int type.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDrugType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDoseType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboBulkType.SelectedValue));
                    // A site value of null is passed as it is. FilterData then needs a selected
                    // site to build its filter text.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 4, ParameterDirection.Input, cboSiteFilter.SelectedValue));

                    // .Result blocks the UI thread until the procedure returns. The form stays
                    // frozen while the query runs, and a failure arrives wrapped in an
                    // AggregateException, which the general catch rewraps.
                    dsInventoryBottle = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters)).Result;

                    // Filtering rebinds the grid to the new table, which replaces the previous
                    // currency manager, selection and total.
                    FilterData();

                    // PumpStatus is run once for each usable pump. With both usable it runs twice
                    // on the same fields and combos, and the second run ends in the same state as
                    // the first.
                    if (bUsePump && bWorkstationUsePump)
                    {
                        PumpStatus();
                    }
                    if (bUsePump2 && bWorkstationUsePump2)
                    {
                        PumpStatus();
                    }
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Binds the grid to the first table of the latest result and applies columnInfo to the
        /// grid columns by index. The table must have at least columnInfo.Length columns, or the
        /// column lookup throws and the error is wrapped.
        /// </summary>
        private void BindControls()
        {
            string METHOD_NAME = "BindControls";
            try
            {
                // BeginInit and EndInit bracket the rebind and the column changes. Column resizing
                // follows EndInit, once the columns exist.
                grdDetails.BeginInit();
                grdDetails.DataBindings.Clear();
                grdDetails.AllowCellNavigation = false;
                // The grid is bound to the table. The row filter set in FilterData is on that
                // table's default view, which is what both the grid and the currency manager list.
                grdDetails.DataSource = dsInventoryBottle.Tables[0];
                // The loop runs over columnInfo, not over the grid's columns, so any extra result
                // columns keep the grid's own defaults.
                for (int iColIndex = 0; iColIndex < columnInfo.Length; iColIndex++)
                {
                    grdDetails.Columns[iColIndex].Visible = columnInfo[iColIndex].columnVisible;
                    grdDetails.Columns[iColIndex].Title = columnInfo[iColIndex].columnLabel;
                    grdDetails.Columns[iColIndex].VisibleIndex = columnInfo[iColIndex].columnDisplayIndex;
                }
                grdDetails.EndInit();
                // Column widths are worked out from columnInfo, including the 100 percent width
                // set for the status column.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDetails);

                // The currency manager is looked up for the table, and it tracks the position in
                // the table's default view that the grid is bound to.
                cm = (CurrencyManager)this.BindingContext[dsInventoryBottle.Tables[0]];
                // Attached to the manager found for this table on each bind, so moving the
                // position updates the selection and the preview.
                cm.PositionChanged += new System.EventHandler(cm_PositionChanged);
                // With no rows after filtering, nothing is selected, and currentRowView and the
                // preview keep their previous values.
                if (grdDetails.DataRows.Count > 0)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
                    {
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    }

                    // currentRowView holds the selected bottle for the preview and for validation.
                    // It is left as it was when the position is negative.
                    if (cm != null && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                    }
                    // The preview is redrawn for the newly bound selection using whatever is in
                    // the entry boxes.
                    CalculateNewVolume();
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Runs when the currency manager's position changes. Errors are shown here because this is
        /// an event handler.
        /// </summary>
        private void cm_PositionChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cm_PositionChanged()";
            try
            {
                // The selection and the preview are updated only for a position inside the grid's
                // rows. This covers an empty view and a reset to -1.
                if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    // currentRowView is moved only together with the grid selection, so the
                    // preview and validation always use the highlighted row.
                    currentRowView = (DataRowView)cm.Current;
                    CalculateNewVolume();
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void CalculateTotalInventory()
        {
            string METHOD_NAME = "CalculateTotalInventory";
            // Starts at 0, so an empty view shows "0 mgs.".
            double dblInventory = 0.0;
            try
            {
                foreach (Xceed.Grid.DataRow oRow in grdDetails.DataRows)
                {
                    // Only rows that pass the filter are summed. For example, bottles holding 100,
                    // 50 and 0 show "150 mgs."; with the box unchecked the 0 bottle is hidden and
                    // the total is the same.
                    dblInventory = dblInventory + Convert.ToDouble(oRow.Cells[(int)gridColumns.colCurrentAmount].Value);
                }
                // The total uses the default double format of the current culture.
                lblTotalBulkInventoryValue.Text = dblInventory.ToString() + " mgs.";
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Closes through the base form's keyed Close. Errors are shown instead of rethrown.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                // The form is closed by the key stored in Tag, so Tag must be set when the form is
                // opened.
                this.Close(base.Tag.ToString());
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void chkShowAllBottles_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "chkShowAllBottles_CheckedChanged";
            try
            {
                // Only the filter changes. The rows already fetched are reused, and no new query
                // runs.
                FilterData();
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Sets the default view's row filter from the check box and the site combo, rebinds and
        /// totals. A site must be selected, because a null value leaves the expression ending after
        /// the equals sign, the view rejects it, and the error is wrapped.
        /// </summary>
        private void FilterData()
        {
            string METHOD_NAME = "FilterData";
            try
            {
                if (chkShowAllBottles.Checked)
                {
                    // When the box is checked, empty bottles for the site are shown as well. The
                    // site is still applied here even though it was also sent to the procedure.
                    dsInventoryBottle.Tables[0].DefaultView.RowFilter = string.Format("site_id = {0}", cboSiteFilter.SelectedValue);
                }
                else
                {
                    // By default, only bottles with stock left are listed. This filter decides
                    // which rows the total and the selected row are drawn from.
                    dsInventoryBottle.Tables[0].DefaultView.RowFilter = string.Format("site_id = {0} and current_amt > 0", cboSiteFilter.SelectedValue);
                }
                // The grid is rebound after every filter change, so the selected row and the
                // preview are worked out again from the new view.
                BindControls();
                // The total is taken from the grid rows after binding, so it follows the filter.
                CalculateTotalInventory();
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Passes the selected bottle's description fields, its current amount and the planned
        /// total to the bottle info control with a subtract action, so the control can preview the
        /// result of the dispense.
        /// </summary>
        private void CalculateNewVolume()
        {
            string METHOD_NAME = "CalculateNewVolume";
            try
            {
                // With no rows or no selected bottle there is nothing to preview, so the bottle
                // control keeps what it last showed.
                if (grdDetails.DataRows.Count > 0 && currentRowView != null)
                {
                    double dcTotalAmount = 0;
                    double dcNoofDoses = 0, dcDoseAmount = 0;
                    double dcCurrentAmount = 0;
                    string sDrugTypeDesc, sLotNumber, sBottleNumber;
                    string sStatusStrg;

                    // These fields are read by column name, not by gridColumns ordinal, so the
                    // result set must keep these names.
                    sDrugTypeDesc = currentRowView["drug_type_desc"].ToString();
                    sLotNumber = currentRowView["lot_number"].ToString();
                    sBottleNumber = currentRowView["bottle_number"].ToString();
                    sStatusStrg = currentRowView["status_desc"].ToString();
                    // current_amt goes through its string form. An empty or DBNull value turns
                    // into empty text, which throws, and the error is wrapped.
                    dcCurrentAmount = Convert.ToDouble(currentRowView["current_amt"].ToString());

                    // TryParse leaves 0 when the text is blank or not a number, so a half-filled
                    // form previews a total of 0 and does not throw.
                    double.TryParse(txtNumofDoses.Text, out dcNoofDoses);
                    double.TryParse(txtDoseAmount.Text, out dcDoseAmount);

                    // The preview total is doses times amount. For example, 4 doses of 12.5 give
                    // 50, which is taken from the selected bottle's current amount.
                    dcTotalAmount = dcNoofDoses * dcDoseAmount;

                    // Runs only when there are rows and a selected bottle. Otherwise the control
                    // is not updated at all.
                    ctrlBulkBottleInfo.CalculateNewVolume(sDrugTypeDesc, sLotNumber, sBottleNumber, sStatusStrg, dcCurrentAmount, dcTotalAmount, InventoryActionTypes.enuSubtract);
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Any non-empty text, even a partial entry, triggers a preview. Text that does not parse
        /// counts as 0 in CalculateNewVolume.
        /// </summary>
        private void txtNumofDoses_TextChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "txtNumofDoses_TextChanged";
            try
            {
                // Clearing the box, as PumpDoses does after dispensing, does not redraw the
                // preview.
                if (txtNumofDoses.Text != "")
                {
                    CalculateNewVolume();
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Mirrors the dose count handler. For example, typing 12.5 after 4 in the count box
        /// previews a total of 50.
        /// </summary>
        private void txtDoseAmount_TextChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "txtDoseAmount_TextChanged";
            try
            {
                if (txtDoseAmount.Text != "")
                {
                    CalculateNewVolume();
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Validation must pass before any dose is built. Errors from either step are shown here.
        /// </summary>
        private void btnPumpDoses_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnPumpDoses_Click";
            try
            {
                // Marks left from an earlier failed attempt are cleared before validating again.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;
                // On a false result nothing is built, the entries are kept, and the button stays
                // enabled for another try.
                if (ValidatePumpDoses())
                {
                    PumpDoses();
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(dbEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Builds one dose for each whole count, looks up the pump for the drug and dose type, and
        /// passes the doses to the pump dialog. An OK result reports the count and requeries. Any
        /// other result warns that no inventory was taken.
        /// </summary>
        private void PumpDoses()
        {
            string METHOD_NAME = "PumpDoses()";
            // The dispense form is created before the try so that the finally block can always
            // dispose it.
            PumpInfo oPumpInfo = new PumpInfo(MainSDIForm.Server);
            // Created outside the try so that the finally block can dispose it, whether or not it
            // was ever shown.
            PumpDispense oPumpForm = new PumpDispense("Pump Doses");
            try
            {
                // The button is disabled while the doses are built and the pump dialog is open,
                // which blocks a second click. An exception leaves it disabled, because it is
                // re-enabled only on the normal path.
                btnPumpDoses.Enabled = false;
                // A new collection each call, so doses from an earlier click are not carried over.
                oSingleDoseCollection = new SingleDoseCollection();
                int iInvUnitTypeId = 0, iDrugTypeId = 0, iDoseTypeId = 0;
                double dblDoseAmount;
                string sDate;
                // The three ids are read from the combos as they stand now. A combo with no value
                // throws here, before any dose is built.
                iInvUnitTypeId = Convert.ToInt32(cboBulkType.SelectedValue.ToString());
                iDrugTypeId = Convert.ToInt32(cboDrugType.SelectedValue.ToString());
                iDoseTypeId = Convert.ToInt32(cboDoseType.SelectedValue.ToString());
                // The date is turned into short date text and parsed back in AddSingleDose, so the
                // time of day is dropped and both conversions use the current culture.
                sDate = MainSDIForm.CurrentDate.ToShortDateString();

                // TryParse is enough here because ValidatePumpDoses has already required an amount
                // above 0.
                double.TryParse(txtDoseAmount.Text, out dblDoseAmount);
                // The count box allows two decimals and the bound is compared as a double, so only
                // whole doses are added. A count of 2.5 adds doses 1 and 2, because 3 <= 2.5 is
                // false.
                for (int iCount = 1; iCount <= Convert.ToDouble(txtNumofDoses.Text); iCount++)
                {
                    // Pumped doses carry patient 0 and no phase. The loop counter, starting at 1,
                    // becomes the dose number, and today's date is used for both the dose date and
                    // the take-on date.
                    AddSingleDose(dblDoseAmount, iDrugTypeId, iDoseTypeId, iInvUnitTypeId, 0, iCount, sDate, sDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                }

                // With a count below 1 the collection stays empty, no pump lookup happens, and
                // only the entries are cleared.
                if (oSingleDoseCollection.Count > 0)
                {
                    // A new PumpInfo replaces the one made before the try and is then filled by
                    // drug and dose type.
                    oPumpInfo = new PumpInfo(MainSDIForm.Server);
                    oPumpInfo.RetrieveById(iDrugTypeId, iDoseTypeId, MainSDIForm.appObject.Preferences);
                    // With no pump found for this drug and dose type, no dialog is shown. The
                    // fields are still cleared below.
                    if (!string.Equals(oPumpInfo.PumpName, string.Empty))
                    {
                        // Only DialogResult.OK counts as a dispense. Cancel or any other result
                        // leads to the pour-back warning and no requery.
                        if (oPumpForm.Display(oPumpInfo, oSingleDoseCollection, true, false, base.SdiParent, new Tortara.Framework.WebAPI.Inventory.Shared.BulkBottleInfoCollection(), false, 0, new string[] { "Test1", "Test2", "Test3", "Test4" }) != DialogResult.OK)
                        {
                            MessageBox.Show("No doses were taken out of inventory. If you dispensed doses you will need to pour them back into the bulk bottle for accurate inventory counts.", "Application Message");
                        }
                        else
                        {
                            // The message reports the number of doses built. For example, a count
                            // of 3 reports 3 doses.
                            int iDoseCount = oSingleDoseCollection.Count;
                            MessageBox.Show(iDoseCount.ToString() + " doses were taken out of inventory.", "Application Message");
                            // Requerying refreshes the grid, the total and the selected bottle
                            // with the amounts left after the dispense.
                            RetrieveBottles();
                        }
                    }
                }

                // Clearing the boxes fires TextChanged. Those handlers skip empty text, so the
                // preview is not recalculated here.
                txtNumofDoses.Text = "";
                txtDoseAmount.Text = "";
                // Reached on every normal path, including no pump found and a cancelled dialog.
                btnPumpDoses.Enabled = true;

            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // The dialog is disposed after an exception as well as on a normal return.
                oPumpForm.Dispose();
            }
        }

        /// <summary>
        /// Refreshes the sites and the bottle list only when NeedsInventoryRefresh is set. If the
        /// query throws, the flag stays set, so the next refresh tries again.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";
            try
            {
                // The query is run again only when the inventory has been marked as changed, and
                // the mark is cleared afterwards.
                if (NeedsInventoryRefresh)
                {
                    // The site list is refilled before the query so that the filter uses current
                    // sites.
                    Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);

                    RetrieveBottles();

                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns true only when both boxes are filled, both values are above 0, a bottle is
        /// selected and it holds at least doses times amount. Each failed check shows its own
        /// message and returns false at once, so only the first problem is reported.
        /// </summary>
        private bool ValidatePumpDoses()
        {
            string METHOD_NAME = "ValidatePumpDoses";
            try
            {
                double dblTotalInventory;
                // ResetLabel reports whether any required field in the details panel is empty and
                // colours its label. Both entry boxes are required.
                requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);
                lblRequired.Visible = requiredFieldIsNull;
                if (requiredFieldIsNull)
                {
                    MessageBox.Show("One or more fields ar required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    return (!requiredFieldIsNull);
                }
                //Make sure the dose amount is above zero
                if (Convert.ToDouble(txtDoseAmount.Text) <= 0)
                {
                    MessageBox.Show("Dose amount cannot be zero. Please re-adjust your Dose Amount and try again.", "Dose amount invalid");
                    requiredFieldIsNull = true;
                    return (!requiredFieldIsNull);
                }
                //Make sure they are not pumping 0 doses
                if (Convert.ToDouble(txtNumofDoses.Text) <= 0)
                {
                    MessageBox.Show("Number of Units cannot be zero. Please re-adjust your Number of Units and try again.", "Number of Units invalid");
                    requiredFieldIsNull = true;
                    return (!requiredFieldIsNull);
                }

                // This check runs after the amount checks, so a missing bottle is reported only
                // once the numbers are valid.
                if (grdDetails.DataRows.Count <= 0 || currentRowView == null)
                {
                    MessageBox.Show("There is no Source bottle to pump doses. Please add bottles to bulk inventory and try again.", "No Grid Rows");
                    requiredFieldIsNull = true;
                    return (!requiredFieldIsNull);
                }

                // The grid rows and the currency manager both come from the same filtered default
                // view, so cm.Position picks the grid row of the selected bottle. If the value
                // does not parse, the available amount is 0.
                double.TryParse(grdDetails.DataRows[cm.Position].Cells[(int)gridColumns.colCurrentAmount].Value.ToString(), out dblTotalInventory);

                // The count is multiplied as a decimal here, while PumpDoses adds only whole
                // doses. A count of 2.5 with an amount of 10 is checked against 25, but only 2
                // doses are built.
                double dblNoofDoses;
                double.TryParse(txtNumofDoses.Text, out dblNoofDoses);

                double dblDoseAmount;
                double.TryParse(txtDoseAmount.Text, out dblDoseAmount);

                double dblTotalNeeded = dblNoofDoses * dblDoseAmount;

                // Pulling exactly what the bottle holds is allowed. For example, 10 doses of 2.5
                // need 25, and a bottle with 25 current passes; a bottle with 24.99 does not.
                if (dblTotalInventory < dblTotalNeeded)
                {
                    MessageBox.Show("There is not enough mgs. in the current bottle to pump these doses. The current bottle has " + dblTotalInventory.ToString() + " mgs. and you need a total of " + dblTotalNeeded.ToString() + " mgs.", "Number of Units or Dose Amount Invalid");
                    requiredFieldIsNull = true;
                    return (!requiredFieldIsNull);
                }

                // Reached only when every check passed, with requiredFieldIsNull still false from
                // ResetLabel, so this returns true.
                return (!requiredFieldIsNull);
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds one dose with its primary, secondary and third portions from the split and adds
        /// it to oSingleDoseCollection. The collection must be created before this is called.
        /// </summary>
        private void AddSingleDose(double pdblDoseAmount, int piDrugTypeId, int piDoseTypeId, int piInvUnitTypeId,
                                        int piPatientId, int piDoseNumber, string dteDoseDate, string dteTakeOnDate, Boolean pbVoid,
                                        string psCurrentPhase, int psDosedBy, Boolean pbSpecialTakeout, int piDosesReturned,
                                        int piEmptiesReturned, Boolean pbHasSplits, Boolean pbSkipDose)
        {
            string METHOD_NAME = "AddSingleDose()";
            // Its amounts collection is created before the try, so portions can be added to it
            // below.
            SingleDose oSingleDose = new SingleDose();
            // The site comes from the site filter combo, so a site must be selected before any
            // dose is built.
            SplitInventory oSplitInv = new SplitInventory(Convert.ToInt32(cboSiteFilter.SelectedValue));
            // A new list per dose, holding this dose's split only.
            List<SplitInventory> oSplitInvColection = new List<SplitInventory>();
            oSingleDose.singleDoseAmounts = new SingleDoseAmountCollection();

            try
            {
                // The split is worked out again for each dose, using the same amount, site and
                // open bottles every time.
                oSplitInv = MainSDIForm.doseTypeCollection.CalculateSplitInventory(pdblDoseAmount, piDoseTypeId, piInvUnitTypeId, piDrugTypeId, MainSDIForm.openBottleCollection, Convert.ToInt32(cboSiteFilter.SelectedValue));

                // Fields are copied from the arguments as given. The two dates are parsed from
                // text with Convert.ToDateTime.
                oSingleDose.PatientID = piPatientId;
                oSingleDose.DoseNumber = piDoseNumber;
                oSingleDose.DoseDate = Convert.ToDateTime(dteDoseDate);
                oSingleDose.TakeOnDate = Convert.ToDateTime(dteTakeOnDate);
                oSingleDose.DosedBy = Convert.ToInt32(psDosedBy);
                oSingleDose.InventoryUnitTypeId = piInvUnitTypeId;
                oSingleDose.DrugTypeId = piDrugTypeId;
                oSingleDose.PrimaryDoseTypeId = piDoseTypeId;
                oSingleDose.Void = pbVoid;
                oSingleDose.CurrentPhase = psCurrentPhase;
                oSingleDose.SpecialTakeout = pbSpecialTakeout;
                oSingleDose.DosesReturned = piDosesReturned;
                oSingleDose.EmptiesReturned = piEmptiesReturned;
                oSingleDose.SkipDose = pbSkipDose;
                oSingleDose.SplitDose = pbHasSplits;
                // DoseAmount holds the whole dose, while the portions below hold the split parts
                // taken from each source bottle.
                oSingleDose.DoseAmount = pdblDoseAmount;

                SingleDoseAmount oSingleAmt = new SingleDoseAmount();
                {
                    // The primary portion is added whatever its amount. The second and third
                    // portions are added only when their amounts are above 0, so a split of 30, 0
                    // and 0 adds one portion.
                    oSingleAmt.DoseAmount = oSplitInv.PrimaryAmount;
                    oSingleAmt.DoseTypeID = oSplitInv.PrimaryDoseTypeId;
                    oSingleAmt.SourceBottleId = oSplitInv.PrimarySourceBulkBottleId;
                    oSingleDose.singleDoseAmounts.Add(oSingleAmt);
                    if (oSplitInv.SecondaryAmount > 0)
                    {
                        oSingleAmt.DoseAmount = oSplitInv.SecondaryAmount;
                        oSingleAmt.DoseTypeID = oSplitInv.SecondaryDoseTypeId;
                        oSingleAmt.SourceBottleId = oSplitInv.SecondarySourceBulkBottleId;
                        oSingleDose.singleDoseAmounts.Add(oSingleAmt);
                    }
                    if (oSplitInv.ThirdAmount > 0)
                    {
                        oSingleAmt.DoseAmount = oSplitInv.ThirdAmount;
                        oSingleAmt.DoseTypeID = oSplitInv.ThirdDoseTypeId;
                        oSingleAmt.SourceBottleId = oSplitInv.ThirdSourceBulkBottleId;
                        oSingleDose.singleDoseAmounts.Add(oSingleAmt);
                    }
                }

                // Each dose carries a list that holds only its own split.
                oSplitInvColection.Add(oSplitInv);
                oSingleDose.splitInventoryCollection = oSplitInvColection;

                // The finished dose is added to the shared collection that PumpDoses later counts
                // and passes to the dialog.
                oSingleDoseCollection.AddNew(oSingleDose);
            }
            catch (TortaraException dbEx)
            {
                dbEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw dbEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The ordinals must match the column order of the procedure's result set. InitGrid and
        /// CalculateTotalInventory index grid columns by these values.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Ordinal 0. The site column is hidden in the grid but still filtered on by name.
            /// </summary>
            colSiteId,
            colBulkBottleId,
            colLotNumber,
            colBottleNumber,
            colStartingAmount,
            /// <summary>
            /// Ordinal 5. CalculateTotalInventory sums this column and ValidatePumpDoses checks
            /// stock against it.
            /// </summary>
            colCurrentAmount,
            colBottleStatusId,
            colStatusDescription,
            colInvUnitTypeId,
            colInvUnitTypeDescription,
            colDrugTypeId,
            colDrugTypeDesc,
            colDoseTypeId,
            colDoseTypeDesc,
            colEnteredBy,
            colEnteredByDisplayId,
            colEntryDate,
            colOpenedBy,
            colOpenedByDisplayId,
            colOpenedDate,
            colWorkstationId,
            colCloseBy,
            colClosedByDisplayId,
            colClosedDate,
            /// <summary>
            /// Ordinal 24, the last member.
            /// </summary>
            colChangeCounter
        }
    }
}
