/*
 * Moves an amount of bulk inventory from one bottle to another at a chosen site. Display fills the
 * filter combos, builds the column settings and fetches bottles; changing the site, dose or drug
 * combo fetches again through RetrieveBottles, which gives source and destination separate copies
 * of the result for FilterData and BindControls to filter and bind. Choosing a row stores its
 * DataRowView and refreshes a preview that subtracts or adds the typed amount. Transfer validates,
 * calls a stored procedure and reloads, after which the button handler rebuilds the parent's
 * open-bottle list and raises an inventory notification.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// The constructor only builds the controls. Data, permissions, column settings and grid
    /// bindings are ready only after Display has run, and every handler below relies on that.
    /// </summary>
    public class TransferBottletoBottle : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Data Members

        /// <summary>
        /// Each catch block in this class passes this name, together with the method's own name, to
        /// the exception's call stack or to a new TortaraException.
        /// </summary>
        private const string CLASS_NAME = "TransferBottletoBottle";

        private Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NStandardCombo cboDoseType;
        private Tortara.Framework.Controls.NLabel lblTopDoseType;
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;
        private Tortara.Framework.Controls.NLabel lblTopDrugType;
        /// <summary>
        /// No change handler is wired to this combo, so choosing a unit type does not reload the
        /// grids by itself. Its value is read the next time RetrieveBottles runs for another
        /// reason.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboBulkType;
        private Tortara.Framework.Controls.NLabel lblBulkType;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NPanel pnlGrid;
        /// <summary>
        /// Wired to SelectedIndexChanged, while the dose and drug combos use SelectedValueChanged.
        /// All three lead to the same RetrieveBottles handler.
        /// </summary>
        private NStandardCombo cboSiteFilter;
        private NLabel nLabel1;
        private Solsalio.Controls.BulkBottleInfoCtrl ctrlSourceBottleInfo;
        private Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Solsalio.Controls.BulkBottleInfoCtrl ctrlDestinationBulkBottleInfo;
        private NLabel lblmgs;
        /// <summary>
        /// Set up as an integer box with a minimum of 0 and negatives refused. Its TextChanged
        /// handler refreshes both previews on every edit.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtTransferAmount;
        private Tortara.Framework.Controls.NLabel lblTransferAmount;
        private Tortara.Framework.Controls.NPanel pnlGridSourceBottle;
        private Tortara.Framework.Controls.NPanel pnlGridDestinationBottle;
        private Tortara.Framework.Controls.NPanel pnlGridMiddle;
        private Xceed.Grid.TextRow rowSourceTitle;
        private Xceed.Grid.TextRow rowDestinationTitle;
        private Tortara.Framework.Controls.NPanel pnlGridBottom;
        private Tortara.Framework.Controls.NCheckBox chkShowAllBottles;
        private Tortara.Framework.Controls.NButton btnTransfer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets the length of columnInfo, which is the number of columns BindControls configures in
        /// each grid.
        /// </summary>
        private int gridColumnCount;
        /// <summary>
        /// Indexed by gridColumns values. Each entry holds a column's title, visibility, display
        /// index and width percent, and the same settings are applied to both grids.
        /// </summary>
        private ColumnInfo[] columnInfo;
        /// <summary>
        /// Set by the source grid's position-change, click and key handlers, and read by the source
        /// preview, ValidateDetails and Transfer. Rebinding does not reset it, so readers also
        /// check that the grid has a selected row, which BindControls clears.
        /// </summary>
        protected DataRowView currentRowViewSource;
        /// <summary>
        /// Destination counterpart of currentRowViewSource, set by the destination grid's handlers
        /// and read the same way.
        /// </summary>
        protected DataRowView currentRowViewDestination;
        /// <summary>
        /// Taken from BindingContext for the source table in BindControls. Its Position is used as
        /// the index into the source grid's DataRows.
        /// </summary>
        protected CurrencyManager cmSource;
        /// <summary>
        /// Taken from BindingContext for the destination table in BindControls. Its Position is
        /// used as the index into the destination grid's DataRows.
        /// </summary>
        protected CurrencyManager cmDestination;
        /// <summary>
        /// Holds the last ResetLabel result from ValidateDetails, and lblRequired is shown while it
        /// is true.
        /// </summary>
        protected bool requiredFieldIsNull;
        /// <summary>
        /// True only while LoadListsAndCombos binds the combos. RetrieveBottles does nothing while
        /// it is set.
        /// </summary>
        private bool bLoading;
        /// <summary>
        /// Assigned in Display from the application object, and used by LoadListsAndCombos to bind
        /// the code-table combos.
        /// </summary>
        private Tortara.Framework.Common.CodeTable ctCodeTables;
        
        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the rest.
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
        /// Designer layout. Besides sizes and styles, it wires the events the rest of the class
        /// depends on: the site, dose and drug combos to RetrieveBottles, both grids' KeyUp and
        /// MouseClick, the amount box's TextChanged, the show-all check box, both buttons, and
        /// Resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage3 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferBottletoBottle));
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboSiteFilter = new NStandardCombo();
            this.nLabel1 = new NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBulkType = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnTransfer = new NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.ctrlSourceBottleInfo = new Solsalio.Controls.BulkBottleInfoCtrl();
            this.ctrlDestinationBulkBottleInfo = new Solsalio.Controls.BulkBottleInfoCtrl();
            this.lblmgs = new Tortara.Framework.Controls.NLabel();
            this.txtTransferAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblTransferAmount = new Tortara.Framework.Controls.NLabel();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.pnlGridDestinationBottle = new Tortara.Framework.Controls.NPanel();
            this.grdDestinationBottle = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.rowDestinationTitle = new Xceed.Grid.TextRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGridMiddle = new Tortara.Framework.Controls.NPanel();
            this.pnlGridSourceBottle = new Tortara.Framework.Controls.NPanel();
            this.grdSourceBottle = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.rowSourceTitle = new Xceed.Grid.TextRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGridBottom = new Tortara.Framework.Controls.NPanel();
            this.chkShowAllBottles = new Tortara.Framework.Controls.NCheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlGridDestinationBottle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDestinationBottle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.pnlGridSourceBottle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceBottle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlGridBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlTop);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.cboSiteFilter);
            this.pnlTop.Controls.Add(this.nLabel1);
            this.pnlTop.Controls.Add(this.cboDoseType);
            this.pnlTop.Controls.Add(this.lblTopDoseType);
            this.pnlTop.Controls.Add(this.cboDrugType);
            this.pnlTop.Controls.Add(this.lblTopDrugType);
            this.pnlTop.Controls.Add(this.cboBulkType);
            this.pnlTop.Controls.Add(this.lblBulkType);
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 0.5D;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.WidthFactor = 1D;
            // 
            // cboSiteFilter
            // 
            this.cboSiteFilter.AssociatedLabel = null;
            this.cboSiteFilter.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboSiteFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSiteFilter.FormattingEnabled = true;
            this.cboSiteFilter.IsDirty = false;
            resources.ApplyResources(this.cboSiteFilter, "cboSiteFilter");
            this.cboSiteFilter.Name = "cboSiteFilter";
            cboSiteFilter.SelectedIndexChanged += new EventHandler(this.RetrieveBottles);
            this.cboSiteFilter.Required = false;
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
            this.cboDoseType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDoseType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            resources.ApplyResources(this.cboDoseType, "cboDoseType");
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = false;
            this.cboDoseType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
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
            this.cboDrugType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = false;
            this.cboDrugType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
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
            this.cboBulkType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboBulkType.DropDownStyle = ComboBoxStyle.DropDownList;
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
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Controls.Add(this.btnTransfer);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 0.5D;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnTransfer
            // 
            resources.ApplyResources(this.btnTransfer, "btnTransfer");
            this.btnTransfer.AssociatedLabel = null;
            this.btnTransfer.AssociatedMenuName = null;
            this.btnTransfer.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Ok;
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Required = false;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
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
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage2.Image = null;
            containerImage2.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
            containerImage2.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage2;
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.Controls.Add(this.ctrlSourceBottleInfo);
            this.pnlDetails.Controls.Add(this.ctrlDestinationBulkBottleInfo);
            this.pnlDetails.Controls.Add(this.lblmgs);
            this.pnlDetails.Controls.Add(this.txtTransferAmount);
            this.pnlDetails.Controls.Add(this.lblTransferAmount);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage2.Image = null;
            this.pnlDetails.FooterImage = headerImage2;
            this.pnlDetails.FooterText = "";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage3.ClipArt = PureComponents.NicePanel.ImageClipArt.Nube;
            headerImage3.Image = null;
            this.pnlDetails.HeaderImage = headerImage3;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            containerStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle2.BaseColor = System.Drawing.Color.Transparent;
            containerStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle2.BorderStyle = PureComponents.NicePanel.BorderStyle.Inset;
            containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Center;
            containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = PureComponents.NicePanel.Shape.Chamfer;
            panelStyle2.ContainerStyle = containerStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalGradient;
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.Percent150;
            panelStyle2.FooterStyle = panelHeaderStyle3;
            panelHeaderStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle4.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
            panelHeaderStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle4.Size = PureComponents.NicePanel.PanelHeaderSize.Percent200;
            panelStyle2.HeaderStyle = panelHeaderStyle4;
            this.pnlDetails.Style = panelStyle2;
            this.pnlDetails.TabStop = false;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // ctrlSourceBottleInfo
            // 
            this.ctrlSourceBottleInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ctrlSourceBottleInfo, "ctrlSourceBottleInfo");
            this.ctrlSourceBottleInfo.Name = "ctrlSourceBottleInfo";
            this.ctrlSourceBottleInfo.NewBottleVolume = "";
            this.ctrlSourceBottleInfo.TabStop = false;
            // 
            // ctrlDestinationBulkBottleInfo
            // 
            this.ctrlDestinationBulkBottleInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ctrlDestinationBulkBottleInfo, "ctrlDestinationBulkBottleInfo");
            this.ctrlDestinationBulkBottleInfo.Name = "ctrlDestinationBulkBottleInfo";
            this.ctrlDestinationBulkBottleInfo.NewBottleVolume = "";
            this.ctrlDestinationBulkBottleInfo.TabStop = false;
            // 
            // lblmgs
            // 
            this.lblmgs.AssociatedLabel = null;
            resources.ApplyResources(this.lblmgs, "lblmgs");
            this.lblmgs.IsDataLabel = false;
            this.lblmgs.Name = "lblmgs";
            this.lblmgs.Required = false;
            // 
            // txtTransferAmount
            // 
            this.txtTransferAmount.AllowNegative = false;
            resources.ApplyResources(this.txtTransferAmount, "txtTransferAmount");
            this.txtTransferAmount.AssociatedLabel = this.lblTransferAmount;
            this.txtTransferAmount.ForceDecimals = false;
            this.txtTransferAmount.HiddenText = "";
            this.txtTransferAmount.IsDirty = false;
            this.txtTransferAmount.MaxValue = 2147483647D;
            this.txtTransferAmount.MinValue = 0D;
            this.txtTransferAmount.Name = "txtTransferAmount";
            this.txtTransferAmount.NumberOfDecimalDigits = 2;
            this.txtTransferAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtTransferAmount.Required = true;
            this.txtTransferAmount.ShowCutCopyPasteContextMenu = false;
            this.txtTransferAmount.UnderlineYOffset = 0;
            this.txtTransferAmount.TextChanged += new System.EventHandler(this.txtTransferAmount_TextChanged);
            // 
            // lblTransferAmount
            // 
            this.lblTransferAmount.AssociatedLabel = null;
            resources.ApplyResources(this.lblTransferAmount, "lblTransferAmount");
            this.lblTransferAmount.IsDataLabel = false;
            this.lblTransferAmount.Name = "lblTransferAmount";
            this.lblTransferAmount.Required = false;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = true;
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.Controls.Add(this.pnlGridDestinationBottle);
            this.pnlGrid.Controls.Add(this.pnlGridMiddle);
            this.pnlGrid.Controls.Add(this.pnlGridSourceBottle);
            this.pnlGrid.Controls.Add(this.pnlGridBottom);
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // pnlGridDestinationBottle
            // 
            this.pnlGridDestinationBottle.AssociatedLabel = null;
            this.pnlGridDestinationBottle.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridDestinationBottle.CanGrowHorizontally = false;
            this.pnlGridDestinationBottle.CanGrowVertically = true;
            this.pnlGridDestinationBottle.Controls.Add(this.grdDestinationBottle);
            resources.ApplyResources(this.pnlGridDestinationBottle, "pnlGridDestinationBottle");
            this.pnlGridDestinationBottle.FixedHeight = 0D;
            this.pnlGridDestinationBottle.FixedWidth = 0D;
            this.pnlGridDestinationBottle.HeightFactor = 0.55D;
            this.pnlGridDestinationBottle.Name = "pnlGridDestinationBottle";
            this.pnlGridDestinationBottle.Required = false;
            this.pnlGridDestinationBottle.WidthFactor = 1D;
            // 
            // grdDestinationBottle
            // 
            this.grdDestinationBottle.AllowCellNavigation = false;
            this.grdDestinationBottle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDestinationBottle.DataRowTemplate = this.dataRowTemplate2;
            this.grdDestinationBottle.FixedColumnSplitter.Visible = false;
            this.grdDestinationBottle.FixedHeaderRows.Add(this.rowDestinationTitle);
            this.grdDestinationBottle.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdDestinationBottle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdDestinationBottle_KeyUp);
            this.grdDestinationBottle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdDestinationBottle_MouseClick);
            this.grdDestinationBottle.Name = "grdDestinationBottle";
            this.grdDestinationBottle.ReadOnly = true;
            resources.ApplyResources(this.grdDestinationBottle, "grdDestinationBottle");
            this.grdDestinationBottle.RowSelectorPane.Visible = false;
            this.grdDestinationBottle.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDestinationBottle.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDestinationBottle.Title = "Select Destination Bottle to Transfer To:";
            this.grdDestinationBottle.UIStyle = Xceed.UI.UIStyle.Window2010;
            // 
            // rowDestinationTitle
            // 
            resources.ApplyResources(this.rowDestinationTitle, "rowDestinationTitle");
            this.rowDestinationTitle.Tag = "";
            // 
            // pnlGridMiddle
            // 
            this.pnlGridMiddle.AssociatedLabel = null;
            this.pnlGridMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridMiddle.CanGrowHorizontally = false;
            this.pnlGridMiddle.CanGrowVertically = false;
            resources.ApplyResources(this.pnlGridMiddle, "pnlGridMiddle");
            this.pnlGridMiddle.FixedHeight = 0D;
            this.pnlGridMiddle.FixedWidth = 0D;
            this.pnlGridMiddle.HeightFactor = 1D;
            this.pnlGridMiddle.Name = "pnlGridMiddle";
            this.pnlGridMiddle.Required = false;
            this.pnlGridMiddle.WidthFactor = 1D;
            // 
            // pnlGridSourceBottle
            // 
            this.pnlGridSourceBottle.AssociatedLabel = null;
            this.pnlGridSourceBottle.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridSourceBottle.CanGrowHorizontally = false;
            this.pnlGridSourceBottle.CanGrowVertically = true;
            this.pnlGridSourceBottle.Controls.Add(this.grdSourceBottle);
            resources.ApplyResources(this.pnlGridSourceBottle, "pnlGridSourceBottle");
            this.pnlGridSourceBottle.FixedHeight = 0D;
            this.pnlGridSourceBottle.FixedWidth = 0D;
            this.pnlGridSourceBottle.HeightFactor = 0.45D;
            this.pnlGridSourceBottle.Name = "pnlGridSourceBottle";
            this.pnlGridSourceBottle.Required = false;
            this.pnlGridSourceBottle.WidthFactor = 1D;
            // 
            // grdSourceBottle
            // 
            this.grdSourceBottle.AllowCellNavigation = false;
            this.grdSourceBottle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdSourceBottle.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.grdSourceBottle, "grdSourceBottle");
            this.grdSourceBottle.FixedColumnSplitter.Visible = false;
            this.grdSourceBottle.FixedHeaderRows.Add(this.rowSourceTitle);
            this.grdSourceBottle.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdSourceBottle.Name = "grdSourceBottle";
            this.grdSourceBottle.ReadOnly = true;
            this.grdSourceBottle.RowSelectorPane.Visible = false;
            this.grdSourceBottle.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdSourceBottle.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSourceBottle.Tag = "";
            this.grdSourceBottle.Title = "Select Source Bottle to Transfer From:";
            this.grdSourceBottle.UIStyle = Xceed.UI.UIStyle.Window2010;
            this.grdSourceBottle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdSourceBottle_KeyUp);
            this.grdSourceBottle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdSourceBottle_MouseClick);
            // 
            // rowSourceTitle
            // 
            resources.ApplyResources(this.rowSourceTitle, "rowSourceTitle");
            // 
            // pnlGridBottom
            // 
            this.pnlGridBottom.AssociatedLabel = null;
            this.pnlGridBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridBottom.CanGrowHorizontally = false;
            this.pnlGridBottom.CanGrowVertically = false;
            this.pnlGridBottom.Controls.Add(this.chkShowAllBottles);
            resources.ApplyResources(this.pnlGridBottom, "pnlGridBottom");
            this.pnlGridBottom.FixedHeight = 0D;
            this.pnlGridBottom.FixedWidth = 0D;
            this.pnlGridBottom.HeightFactor = 1D;
            this.pnlGridBottom.Name = "pnlGridBottom";
            this.pnlGridBottom.Required = false;
            this.pnlGridBottom.WidthFactor = 1D;
            // 
            // chkShowAllBottles
            // 
            this.chkShowAllBottles.AssociatedLabel = null;
            this.chkShowAllBottles.IsDirty = false;
            resources.ApplyResources(this.chkShowAllBottles, "chkShowAllBottles");
            this.chkShowAllBottles.Name = "chkShowAllBottles";
            this.chkShowAllBottles.Required = false;
            this.chkShowAllBottles.CheckedChanged += new EventHandler(this.chkShowAllBottles_CheckedChanged);
            // 
            // TransferBottletoBottle
            // 
            this.Name = "TransferBottletoBottle";
            this.Resize += new System.EventHandler(this.CenteredSdiChildDoc_Resize);
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.pnlGridDestinationBottle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDestinationBottle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.pnlGridSourceBottle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceBottle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlGridBottom.ResumeLayout(false);
            this.pnlGridBottom.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Destination grid. Its DataSource is replaced with the destination table each time
        /// BindControls runs.
        /// </summary>
        private NGrid grdDestinationBottle;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private ColumnManagerRow columnManagerRow2;
        /// <summary>
        /// Source grid. Its DataSource is replaced with the source table each time BindControls
        /// runs.
        /// </summary>
        private NGrid grdSourceBottle;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;

        /// <summary>
        /// Only the controls are created here. Display must be called before the screen holds any
        /// data.
        /// </summary>
        public TransferBottletoBottle()
        {
            InitializeComponent();
        }

        #region Private Methods

        /// <summary>
        /// Builds the column settings that BindControls applies. It has to run before the first
        /// RetrieveBottles, because that call reaches BindControls, which loops over columnInfo.
        /// </summary>
        private void InitGrid()
        {
            // Named in the exception call stack if building the settings fails.
            const string sMethodName = "InitGrid";
            // This sizes columnInfo. Entries that InitGrid does not set keep their default values,
            // which leaves those columns hidden and untitled in the grids.
            gridColumnCount = 29;

            try
            {
                columnInfo = new ColumnInfo[gridColumnCount];
                // The site column is hidden because every row belongs to the site chosen in
                // cboSiteFilter.
                columnInfo[(int)gridColumns.colSiteId].columnLabel = "Site";
                columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
                // Visible columns are numbered in the order Lot Number, Bottle Number, Starting
                // Amount, Current, Opened By, Current Status and Bulk Barcode, with the hidden
                // site column placed before them.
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
                // The column is titled only "Current", next to "Starting Amount", so the two
                // figures can be compared at a glance.
                columnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Current";
                columnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
                columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnLabel = "Opened By";
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnVisible = true;
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colStatusDescription].columnLabel = "Current Status";
                columnInfo[(int)gridColumns.colStatusDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colStatusDescription].columnDisplayIndex = 7;
                // This is the column that Grid.ResizeGridColumns is told to stretch in
                // BindControls.
                columnInfo[(int)gridColumns.colStatusDescription].columnDisplayWidthPercent = 100;
                // colBulkBottleId is position 1 in the result but gets display index 8, so the
                // bulk barcode is shown after all the other visible columns.
                columnInfo[(int)gridColumns.colBulkBottleId].columnLabel = "Bulk Barcode";
                columnInfo[(int)gridColumns.colBulkBottleId].columnVisible = true;
                columnInfo[(int)gridColumns.colBulkBottleId].columnDisplayIndex = 8;
            }
            catch (TortaraException ne)
            {
                // A TortaraException already raised lower down keeps its own details and only
                // gains this frame. SQL and other exceptions are wrapped in a new TortaraException
                // instead.
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Entry point that sets the screen up and shows it. The steps run in a fixed order: code
        /// tables, combos, column settings, first retrieval, captions, notification flag,
        /// permissions and Show. Any failure is wrapped and rethrown to the caller once the finally
        /// block has made pnlMain visible again.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string sMethodName = "Display()";

            try
            {
                // The main panel is hidden while the screen loads. The finally block shows it
                // again even if loading throws.
                this.pnlMain.Visible = false;
                // The cast throws InvalidCastException if the parent is not a MainForm, and the
                // generic catch below wraps it.
                MainSDIForm = (MainForm)this.SdiParent;

                // LoadListsAndCombos uses these code tables to bind the combos, so they must be
                // set first.
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                LoadListsAndCombos();
                // Must come before RetrieveBottles, because binding the grids reads columnInfo.
                InitGrid();
                // This is the first load. It runs after LoadListsAndCombos, because during loading
                // the combo events are suppressed and nothing has been retrieved yet.
                this.RetrieveBottles();
                // Captions are set after the first retrieval, whose BindControls has already
                // passed nulls and zeros to both panels when the grids have rows.
                ctrlSourceBottleInfo.Caption = "Source Bottle Information";
                ctrlDestinationBulkBottleInfo.Caption = "Destination Bottle Information";

                //need this to accept notification
                IsInventoryAware = true;

                // Transfer is enabled only when the user holds all three rights (add, edit and
                // delete) on bulk bottle inventory. Missing any one of them disables the button.
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 87) &&
                    MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 87) &&
                    MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 87))
                {
                    this.btnTransfer.Enabled = true;
                }
                else
                {
                    this.btnTransfer.Enabled = false;
                }
                // Shown only after data, captions and button state are in place, so the user never
                // sees a partly set-up screen.
                this.Show();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;

            }
        }

        /// <summary>
        /// Fills the four filter combos inside a bLoading window. The site combo is filled by the
        /// shared helper, and the other three are bound from code tables.
        /// </summary>
        private void LoadListsAndCombos()
        {
            const string sMethodName = "LoadListsAndCombos";

            try
            {
                // This must be set before the combos are bound, and cleared only after all four
                // are filled, so the first retrieval sees a complete set of filters.
                bLoading = true;

                // Fills the site list from the application's site list, its current location and
                // its site id. The selection it leaves becomes the @site_id parameter in
                // RetrieveBottles.
                CommonMethods.FillSiteCombo(this.cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
                // Each code-table combo is bound by its table type. Its SelectedValue is later
                // passed straight to the stored procedure in RetrieveBottles.
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), this.cboBulkType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctBulkInventoryUnitTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), this.cboDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), this.cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);

                // From here on, a change in the site, dose or drug combo triggers a retrieval.
                bLoading = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Event overload shared by the site, dose and drug combos. Errors are shown here instead
        /// of being rethrown, so a failed query produces a message rather than an exception
        /// escaping from the event.
        /// </summary>
        private void RetrieveBottles(object sender, EventArgs e)
        {
            const string sMethodName = "RetrieveBottles";

            try
            {
                // All the work is done by the parameterless overload, which rethrows wrapped
                // errors to this handler.
                RetrieveBottles();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Fetches the bottles for the current filter values, gives each grid its own copy, then
        /// filters and rebinds. Display, RefreshScreen and Transfer call it directly and let errors
        /// propagate.
        /// </summary>
        private void RetrieveBottles()
        {
            const string sMethodName = "RetrieveBottles";

            try
            {
                // Binding a combo fires SelectedValueChanged, which is wired to RetrieveBottles.
                // This guard stops a query from running for each combo while LoadListsAndCombos is
                // still filling them.
                if (!bLoading)
                {
                    ArrayList arrayParameters = new ArrayList();
                    // Names, SQL types and sizes must match the stored procedure's parameters.
                    // Each value is the combo's SelectedValue, passed as it is.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboDrugType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboDoseType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboBulkType.SelectedValue));
                    // The site parameter comes from the same combo that Transfer later reads, and
                    // since a site change reloads the grids, the two always agree.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 4, ParameterDirection.Input, this.cboSiteFilter.SelectedValue));
                    // The grid calls are made from a worker thread and the UI thread blocks on
                    // .Result until they finish. A failure comes back wrapped in an
                    // AggregateException and is caught by the generic handler.
                    dsSourceInventoryBottle = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters); }).Result;
                    // Destination gets its own copy of the result so each grid binds to a separate
                    // table. BindingContext hands out one CurrencyManager per data source, so if
                    // both grids shared a table, picking a row in one grid would move the other.
                    dsDestinationInventoryBottle = dsSourceInventoryBottle.Copy();
                    // Without this, the fresh tables would not be filtered or bound, and the grids
                    // would keep showing the old ones.
                    FilterData();
                }
                
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Starts empty and is replaced on each retrieval. FilterData and BindControls index
        /// Tables[0], so they need a retrieval to have run first.
        /// </summary>
        private DataSet dsSourceInventoryBottle = new DataSet();
        /// <summary>
        /// Independent copy of the source result, made by DataSet.Copy in RetrieveBottles.
        /// </summary>
        private DataSet dsDestinationInventoryBottle = new DataSet();

        /// <summary>
        /// Rebinds both grids to the current tables, applies columnInfo, resizes the columns, and
        /// takes the CurrencyManagers. It then leaves each grid that has rows with nothing selected
        /// and its preview blank.
        /// </summary>
        private void BindControls()
        {
            const string sMethodName = "BindControls";

            try
            {
                // BeginInit and EndInit hold the column changes below until both grids are
                // configured.
                this.grdSourceBottle.BeginInit();
                this.grdDestinationBottle.BeginInit();
                this.grdSourceBottle.DataBindings.Clear();
                this.grdDestinationBottle.DataBindings.Clear();
                this.grdSourceBottle.AllowCellNavigation = false;
                this.grdDestinationBottle.AllowCellNavigation = false;
                // Binding to a DataTable goes through its DefaultView, which carries the RowFilter
                // that FilterData has just set.
                this.grdSourceBottle.DataSource = this.dsSourceInventoryBottle.Tables[0];
                this.grdDestinationBottle.DataSource = this.dsDestinationInventoryBottle.Tables[0];

                // This applies the settings by position to both grids. It assumes every grid has
                // at least columnInfo.Length columns.
                for (int i = 0; i < columnInfo.Length; i++)
                {
                    this.grdSourceBottle.Columns[i].Visible = columnInfo[i].columnVisible;
                    this.grdSourceBottle.Columns[i].Title = columnInfo[i].columnLabel;
                    this.grdSourceBottle.Columns[i].VisibleIndex = (int)columnInfo[i].columnDisplayIndex;
                    this.grdDestinationBottle.Columns[i].Visible = columnInfo[i].columnVisible;
                    this.grdDestinationBottle.Columns[i].Title = columnInfo[i].columnLabel;
                    this.grdDestinationBottle.Columns[i].VisibleIndex = (int)columnInfo[i].columnDisplayIndex;
                }

                this.grdSourceBottle.EndInit();
                this.grdDestinationBottle.EndInit();
                // Runs after EndInit, when the columns and their visibility are final, and
                // stretches the status column.
                Grid.ResizeGridColumns(columnInfo, this.grdSourceBottle, (int)gridColumns.colStatusDescription);
                Grid.ResizeGridColumns(columnInfo, this.grdDestinationBottle, (int)gridColumns.colStatusDescription);

                // The handlers index the grid's DataRows with this manager's Position, which
                // assumes the grid lists rows in the same order as the bound view.
                cmSource = (CurrencyManager)this.BindingContext[this.dsSourceInventoryBottle.Tables[0]];
                cmDestination = (CurrencyManager)this.BindingContext[this.dsDestinationInventoryBottle.Tables[0]];
                // These handlers keep the grid selection, the current row view and the preview in
                // step with the manager.
                cmSource.PositionChanged += new EventHandler(cmSource_PositionChanged);
                cmDestination.PositionChanged += new EventHandler(cmDestination_PositionChanged);
                
                // When a grid has no rows, neither its selection nor its info panel is touched
                // here.
                if (this.grdSourceBottle.DataRows.Count > 0)
                {
                    this.grdSourceBottle.SelectedRows.Clear();
                    // Setting the position to -1 leaves no row current after a rebind, so the user
                    // has to pick both bottles again. The info panels are then cleared by passing
                    // nulls and zero amounts.
                    this.cmSource.Position = -1;
                    // Passing nulls and zeros blanks the source panel so it shows no bottle from
                    // before the rebind.
                    ctrlSourceBottleInfo.CalculateNewVolume(null, null, null, null, 0, 0, InventoryActionTypes.enuSubtract);
                }

                // Same reset for the destination grid, done separately so an empty source grid
                // does not stop the destination from being cleared.
                if (this.grdDestinationBottle.DataRows.Count > 0)
                {
                    this.grdDestinationBottle.SelectedRows.Clear();
                    this.cmDestination.Position = -1;
                    this.ctrlDestinationBulkBottleInfo.CalculateNewVolume(null, null, null, null, 0, 0, InventoryActionTypes.enuSubtract);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Selects the grid row at the manager's new position, stores it as the current source row
        /// and refreshes the source preview. For example, position 2 in a grid of 5 rows selects
        /// DataRows[2], while the -1 set by BindControls is ignored. Errors are shown, not thrown.
        /// </summary>
        private void cmSource_PositionChanged(object sender, EventArgs e)
        {
            const string sMethodName = "cmSource_PositionChanged";

            try
            {
                // This fires for every position change, including -1 and changes made while the
                // view is shrinking, so the index is range-checked before DataRows is indexed.
                if (cmSource.Position >= 0 && grdSourceBottle.DataRows.Count > 0 && cmSource.Position < grdSourceBottle.DataRows.Count)
                {
                    // Clearing before adding keeps exactly one selected row, in line with the
                    // grid's single-selection mode.
                    grdSourceBottle.SelectedRows.Clear();
                    this.grdSourceBottle.SelectedRows.Add(this.grdSourceBottle.DataRows[this.cmSource.Position]);
                    // The grid selection and currentRowViewSource are kept in step here.
                    // ValidateDetails and CalculateNewSourceVolume rely on both.
                    currentRowViewSource = (DataRowView)cmSource.Current;
                    CalculateNewSourceVolume();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Destination mirror of cmSource_PositionChanged, with the same range check and the same
        /// sequence of select, store and preview.
        /// </summary>
        private void cmDestination_PositionChanged(object sender, EventArgs e)
        {
            const string sMethodName = "cmDestination_PositionChanged";

            try
            {
                if (cmDestination.Position >= 0 && grdDestinationBottle.DataRows.Count > 0 && cmDestination.Position < grdDestinationBottle.DataRows.Count)
                {
                    grdDestinationBottle.SelectedRows.Clear();
                    this.grdDestinationBottle.SelectedRows.Add(this.grdDestinationBottle.DataRows[this.cmDestination.Position]);
                    currentRowViewDestination = (DataRowView)cmDestination.Current;
                    // The destination preview adds the amount instead of subtracting it.
                    CalculateNewDestinationVolume();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        

        /// <summary>
        /// Errors are shown rather than rethrown because this runs from a button click.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const string sMethodName = "btnClose_Click";

            try
            {
                // Tag is expected to hold the key this screen was opened with. If Tag is null,
                // ToString throws here, and the error is shown.
                Close(this.Tag.ToString());
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Returns true only when validation passes and the stored procedure's result code is not
        /// negative. It returns false when validation fails or the transfer is refused, and wraps
        /// and rethrows any exception. The cursor is reset in every case.
        /// </summary>
        private bool Transfer()
        {
            const string sMethodName = "Transfer";

            try
            {
                // Shows the wait cursor while the remote call blocks the UI thread.
                this.Cursor = Cursors.WaitCursor;
                // Labels flagged by an earlier failed validation are restored before validating
                // again.
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                // Hidden here, and ValidateDetails shows it again if a required field is still
                // empty.
                this.lblRequired.Visible = false;
                if (ValidateDetails())
                {

                    // This parse happens only after ValidateDetails has passed.
                    double dTransferAmount = Convert.ToDouble(txtTransferAmount.Text);
                    // Ids are parsed as Int32 and widened to long, so an id above Int32.MaxValue
                    // throws OverflowException here.
                    long lSourceBottleId = Convert.ToInt32(currentRowViewSource["bulk_bottle_id"].ToString());
                    long lDestinationBottleId = Convert.ToInt32(currentRowViewDestination["bulk_bottle_id"].ToString());
                    // Read at the time of the click, this is also the site the listed bottles were
                    // fetched for, because every site change reloads them.
                    object site = this.cboSiteFilter.SelectedValue;
                    // Arguments go in positional order: site, source id, destination id, amount,
                    // user, machine. The trailing "", 0, 0 fill the output slots. Element 8 of the
                    // returned values is read as the result code, and any negative value means the
                    // transfer was refused.
                    int returnCode = Convert.ToInt32((Task.Run(() => { return RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_transfer_bulk_btl_to_btl_p", new object[] { site, lSourceBottleId, lDestinationBottleId, dTransferAmount, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName
                    , "", 0, 0 }); }).Result)[8].Value);
                    // A negative code means the transfer was refused. The grids and amount stay as
                    // they were so the user can adjust and try again.
                    if (returnCode < 0)
                    {
                        // The user sees only a general message, and the result code is not
                        // displayed.
                        MessageBox.Show("Bulk Inventory was not Transferred successfully.", "Transfer Failed");
                        return false;
                    }

                    // The message is shown while the old rows are still bound, and the reload
                    // follows once it is dismissed.
                    MessageBox.Show("Bulk Inventory was Transferred successfully", "Transfer Successful");
                    // Reloading rebinds both grids and resets their positions to -1, so the rows
                    // used for this transfer no longer count as selected.
                    RetrieveBottles();
                    // True tells btnTransfer_Click to clear the amount, blank the panels and
                    // notify the other screens.
                    return true;
                }
                // ValidateDetails has already shown a message explaining the failure.
                return false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
            finally
            {
                // Runs on success, refusal, failed validation and exceptions alike.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the button and grid handlers, it rethrows wrapped errors to its caller instead of
        /// showing them.
        /// </summary>
        public override void RefreshScreen()
        {
            const string sMethodName = "RefreshScreen";

            try
            {
                // The refresh runs only when an inventory notification has set the flag. The flag
                // is cleared only after the reload succeeds, so a failed refresh is tried again
                // next time.
                if (NeedsInventoryRefresh)
                {
                    // The site list is filled again before the reload because the available sites
                    // may have changed along with inventory.
                    CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
                    // Reloading rebinds both grids, so any selection the user had made is lost.
                    RetrieveBottles();
                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }

        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, showing one message and
        /// returning false: required fields, rows present in both grids, a selection in each,
        /// different bottles, amount within the source's stock, amount above zero, and amount
        /// allowed by the dose type. Errors are wrapped and rethrown.
        /// </summary>
        private bool ValidateDetails()
        {
            const string sMethodName = "ValidateDetails";
            try
            {
                // Reset Labels
                requiredFieldIsNull = CommonMethods.ResetLabel(this.pnlDetails, Color.Firebrick);
                // The label is hidden again when the fields are complete, so an earlier failure
                // does not leave it showing.
                this.lblRequired.Visible = requiredFieldIsNull;
                // If any required fields are null, show warning message otherwise, continue
                if (requiredFieldIsNull == true)
                {
                    MessageBox.Show(@"One or more fields are required.  Please fill in the required fields and Save again.", @"Validation Failed!");
                    return false;
                }

                // Make sure to Transfer bottle to different Bottle if source and destination are the same
                if (this.grdDestinationBottle.DataRows.Count > 0 && this.grdSourceBottle.DataRows.Count > 0)
                {
                    // SelectedRows is filled by the grids themselves and by the position-change
                    // and key-up handlers.
                    if (this.grdSourceBottle.SelectedRows.Count > 0 && this.grdDestinationBottle.SelectedRows.Count > 0)
                    {
                        // Ids are compared as strings. Both come from the same column, so equal
                        // ids always produce equal text.
                        if (currentRowViewSource["bulk_bottle_id"].ToString() == currentRowViewDestination["bulk_bottle_id"].ToString())
                        {
                            // The check stops a bottle from being both source and destination,
                            // even though both grids list the same bottles.
                            MessageBox.Show("The Source and Destination bottles must be different in order to perform a Bulk Inventory Transfer. \nPlease select a different source and destination bottle before attempting to transfer the inventory.", "Source and Destination Bottle are same");
                            return false;
                        }
                    }
                    else
                    {
                        // This case is reached when either grid, or both, has no selected row.
                        MessageBox.Show(@"Select the Source or Destination bottles to Transfer Bottles and try again", "No Bottles Selected");
                        return false;
                    }
                }
                else
                {
                    // Only rows that pass the filter count. If every bottle has a current_amt of 0
                    // and show-all is unchecked, both grids are empty and this message is shown.
                    MessageBox.Show(@"There is no Source or Destination bottles to Transfer Bottles. Please add bottles to bulk inventory and try again.", "No Grid Rows");
                    return false;
                }

                // The available amount is the current_amt from the last retrieval, not a fresh
                // read from the database.
                if (this.txtTransferAmount.Text != "" && currentRowViewSource != null)
                {
                    // The amount may not be more than the source bottle holds. For example, with
                    // current_amt 50, 60 is rejected, while 50 passes and empties the bottle.
                    if (Convert.ToDouble(txtTransferAmount.Text) > Convert.ToDouble(currentRowViewSource["current_amt"].ToString()))
                    {
                        MessageBox.Show(@"The Transfer Amount is more than the available amount in the Source bottle.  Please adjust your transfer amount accordingly.", "Transfer Amount is more than available amount");
                        return false;
                    }
                }

                // An empty amount skips the remaining checks, leaving it to the required-field
                // check at the start.
                if (this.txtTransferAmount.Text != "")
                {
                    // Zero passes the numeric box's MinValue of 0, so it has to be rejected
                    // separately here.
                    if (Convert.ToDouble(this.txtTransferAmount.Text) <= 0)
                    {
                        // This check also catches a value such as 0.
                        MessageBox.Show(@"The Transfer Amount cannot be zero.  Please adjust your transfer amount.", "Transfer Amount is invalid");
                        return false;
                    }

                    // The amount must be a whole multiple of the dose type's smallest step, and
                    // ValidateAmount decides this from the selected dose type.
                    if (!MainSDIForm.doseTypeCollection.ValidateAmount(Convert.ToDouble(this.txtTransferAmount.Text), Convert.ToInt32(this.cboDoseType.SelectedValue)))
                    {
                        // The selected dose type id is used to look up its smallest step for the
                        // message.
                        int DoseTypeId = Convert.ToInt32(this.cboDoseType.SelectedValue);
                        // Single throws unless exactly one dose type matches the selected id. That
                        // exception is wrapped and rethrown, so no message is shown for this case.
                        double dSmallestAmount = MainSDIForm.doseTypeCollection.Where(d => d.Id == DoseTypeId).Single().SmallestAmount;
                        // The message names the dose type and its smallest step. For example, with
                        // a step of 5, it asks for a multiple of 5.
                        MessageBox.Show(@"Transfer Amount value is not correct. The Dose type ( " + this.cboDoseType.Text + " ) doesn't allow change by this increment. " +
                                                "The amount must be increments of " + dSmallestAmount.ToString() + @" mgs. Please re-adjust your Transfer Amount and try again", "Transfer amount is invalid");
                        return false;
                    }
                }
                // Reaching this point means both bottles are selected and different, and the
                // amount is positive, within the source's stock, and allowed for the dose type.
                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Runs Transfer and, only after a successful transfer, clears the amount, blanks both
        /// panels and tells the application that inventory changed. Errors are shown, not thrown.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            const string sMethodName = "btnTransfer_Click";

            try
            {
                // A false result means a message has already been shown, and nothing on the screen
                // is reset.
                if (Transfer())
                {
                    // Clearing the text raises TextChanged. That recalculates only when a row is
                    // still current, and the panels are then reset explicitly on the next two
                    // lines.
                    this.txtTransferAmount.Text = "";
                    ctrlSourceBottleInfo.CalculateNewVolume(null, null, null, null, 0, 0, InventoryActionTypes.enuSubtract);
                    ctrlDestinationBulkBottleInfo.CalculateNewVolume(null, null, null, null, 0, 0, InventoryActionTypes.enuSubtract);
                    // After a successful transfer, the shared list of open bottles is rebuilt and
                    // other inventory-aware screens are notified so their figures update too.
                    MainSDIForm.openBottleCollection.Clear();
                    // The collection is cleared first and then reloaded, so no entries from before
                    // the transfer remain.
                    MainSDIForm.LoadOpenBottleCollection("");
                    // Raised last, after the open-bottle list has been rebuilt, so any screen that
                    // responds sees the new data.
                    MainSDIForm.OnInventoryChanged();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Resizes the child controls for the new height and width first, then lets the base class
        /// handle the resize. Errors are shown, not thrown.
        /// </summary>
        protected override void CenteredSdiChildDoc_Resize(object sender, EventArgs e)
        {
            const string sMethodName = "CenteredSdiChildDoc_Resize";

            try
            {
                CommonMethods.ResizeChild(this, this.Height, this.Width);
                base.CenteredSdiChildDoc_Resize(sender, e);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Refreshes both previews as the amount is typed. Each preview runs only if its side has a
        /// current and selected row.
        /// </summary>
        private void txtTransferAmount_TextChanged(object sender, EventArgs e)
        {
            const string sMethodName = "txtTransferAmount_TextChanged";

            try
            {
                // Show the new Bottle info Calculation
                CalculateNewSourceVolume();
                CalculateNewDestinationVolume();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Refreshes the source panel with the current row's descriptive fields, its current amount
        /// and the typed amount, with the amount subtracted. Errors are wrapped and rethrown to the
        /// calling handler.
        /// </summary>
        private void CalculateNewSourceVolume()
        {
            const string sMethodName = "CalculateNewSourceVolume";

            double dNewVolume;

            try
            {
                // Nothing is calculated until a source row is both current and selected.
                if (currentRowViewSource != null && this.grdSourceBottle.SelectedRows.Count > 0)
                {
                    // Fields are read by column name, so they do not depend on the positions in
                    // gridColumns.
                    string strSelectedDrugType = currentRowViewSource["drug_type_desc"].ToString();
                    string strSelectedLotNumber = currentRowViewSource["lot_number"].ToString();
                    string strSelectedBottleNumber = currentRowViewSource["bottle_number"].ToString();
                    string strSelectedStatus = currentRowViewSource["status_desc"].ToString();
                    double dSelectedBottleCurrentAmount = Convert.ToDouble(currentRowViewSource["current_amt"].ToString());
                    // If the text is empty or cannot be parsed, TryParse sets the amount to 0, so
                    // the panel shows the bottle unchanged.
                    double.TryParse(txtTransferAmount.Text, out dNewVolume);
                    // For example, a bottle holding 100 with 30 typed is previewed with 30
                    // subtracted.
                    ctrlSourceBottleInfo.CalculateNewVolume(strSelectedDrugType, strSelectedLotNumber, strSelectedBottleNumber, strSelectedStatus,
                                                                              dSelectedBottleCurrentAmount, dNewVolume, InventoryActionTypes.enuSubtract);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Destination counterpart of CalculateNewSourceVolume. It reads the same fields from the
        /// destination row, with the amount added.
        /// </summary>
        private void CalculateNewDestinationVolume()
        {
            const string sMethodName = "CalculateNewDestinationVolume";

            double dNewVolume;

            try
            {
                // Nothing is calculated until a destination row is both current and selected.
                if (currentRowViewDestination != null && this.grdDestinationBottle.SelectedRows.Count > 0)
                {
                    string strSelectedDrugType = currentRowViewDestination["drug_type_desc"].ToString();
                    string strSelectedLotNumber = currentRowViewDestination["lot_number"].ToString();
                    string strSelectedBottleNumber = currentRowViewDestination["bottle_number"].ToString();
                    string strSelectedStatus = currentRowViewDestination["status_desc"].ToString();
                    double dSelectedBottleCurrentAmount = Convert.ToDouble(currentRowViewDestination["current_amt"].ToString());
                    // An empty or unparsable amount gives 0, so the panel shows the destination
                    // bottle unchanged.
                    double.TryParse(txtTransferAmount.Text, out dNewVolume);
                    // The destination preview adds the amount while the source preview subtracts
                    // it. For example, with 30 entered, bottles holding 100 and 20 preview as 70
                    // and 50.
                    ctrlDestinationBulkBottleInfo.CalculateNewVolume(strSelectedDrugType, strSelectedLotNumber, strSelectedBottleNumber, strSelectedStatus, 
                                                                              dSelectedBottleCurrentAmount, dNewVolume, InventoryActionTypes.enuAdd);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }


        /// <summary>
        /// Re-filters the rows already fetched, without querying again, and the rebind clears both
        /// selections. Errors are shown, not thrown.
        /// </summary>
        private void chkShowAllBottles_CheckedChanged(object sender, EventArgs e)
        {
            const string sMethodName = "chkShowAllBottles_CheckedChanged";

            try
            {
                FilterData();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Applies or removes the current_amt filter on both tables, then rebinds. It is called
        /// after each retrieval and whenever the show-all box changes.
        /// </summary>
        private void FilterData()
        {
            const string sMethodName = "FilterData";

            try
            {
                // The same filter is applied to both tables, so source and destination always list
                // the same set of bottles.
                if (this.chkShowAllBottles.Checked)
                {
                    // A null RowFilter removes the filter, so empty bottles appear in both grids
                    // again.
                    dsSourceInventoryBottle.Tables[0].DefaultView.RowFilter = null;
                    dsDestinationInventoryBottle.Tables[0].DefaultView.RowFilter = null;
                }
                else
                {
                    // By default only bottles with something left are listed, in both grids. For
                    // example, a bottle with current_amt 0 is hidden until "show all" is checked.
                    dsSourceInventoryBottle.Tables[0].DefaultView.RowFilter = "current_amt > 0";
                    dsDestinationInventoryBottle.Tables[0].DefaultView.RowFilter = "current_amt > 0";
                }
                // Rebinding after a filter change resets both selections, so a row hidden by the
                // filter can never stay selected.
                BindControls();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// A click on the row that is already current does not change the position, so
        /// PositionChanged does not fire. This handler refreshes the row view and the preview in
        /// that case too.
        /// </summary>
        private void grdSourceBottle_MouseClick(object sender, MouseEventArgs e)
        {
            const string sMethodName = "grdSourceBottle_MouseClick";

            try
            {
                // A click can land on a header or empty space. Only a non-negative position with
                // rows present gives a usable current row.
                if (cmSource.Position >= 0 && grdSourceBottle.DataRows.Count > 0)
                {
                    // The grid's selection is not changed here. CalculateNewSourceVolume runs only
                    // if the grid already has a selected row.
                    currentRowViewSource = (DataRowView)cmSource.Current;
                    CalculateNewSourceVolume();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Destination mirror of the source click handler, for a click on the row that is already
        /// current.
        /// </summary>
        private void grdDestinationBottle_MouseClick(object sender, MouseEventArgs e)
        {
            const string sMethodName = "grdDestinationBottle_MouseClick";

            try
            {
                if (cmDestination.Position >= 0 && grdDestinationBottle.DataRows.Count > 0)
                {
                    currentRowViewDestination = (DataRowView)cmDestination.Current;
                    CalculateNewDestinationVolume();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Keeps keyboard navigation in step with the source row view and preview. It returns early
        /// when the grid is empty, has no current row or has not been bound yet.
        /// </summary>
        private void grdSourceBottle_KeyUp(object sender, KeyEventArgs e)
        {
            const string sMethodName = "grdSourceBottle_KeyUp";

            try
            {
                // An empty grid has no row to store or preview.
                if (grdSourceBottle.DataRows.Count <= 0)
                {
                    return;
                }

                if (this.grdSourceBottle.CurrentRow != null)
                {
                    // cmSource is null until BindControls has run for the first time.
                    if (cmSource != null)
                    {
                        if (cmSource.Position >= 0)
                        {
                            if (grdSourceBottle.SelectedRows.Count == 0)
                            {
                                // Keyboard navigation can move the current row without selecting
                                // it, so the row at the manager's position is selected here. That
                                // lets ValidateDetails' selected-row check pass.
                                grdSourceBottle.SelectedRows.Add(grdSourceBottle.DataRows[cmSource.Position]);
                            }
                            // This test is repeated after the selection above, so a selection that
                            // was just added also counts.
                            if (cmSource.Position >= 0 && grdSourceBottle.DataRows.Count > 0 && grdSourceBottle.SelectedRows.Count > 0)
                            {
                                currentRowViewSource = (DataRowView)cmSource.Current;
                                CalculateNewSourceVolume();
                            }
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Destination mirror of the source key-up handler, with the same early returns and the
        /// same selection step.
        /// </summary>
        private void grdDestinationBottle_KeyUp(object sender, KeyEventArgs e)
        {
            const string sMethodName = "grdDestinationBottle_KeyUp";

            try
            {
                if (grdDestinationBottle.DataRows.Count <= 0)
                {
                    return;
                }

                if (this.grdDestinationBottle.CurrentRow != null)
                {
                    if (cmDestination != null)
                    {
                        // A position of -1 means no row is current, as after a rebind.
                        if (cmDestination.Position >= 0)
                        {
                            if (grdDestinationBottle.SelectedRows.Count == 0)
                            {
                                // Same as for the source grid: keyboard moves can leave the
                                // current row unselected.
                                grdDestinationBottle.SelectedRows.Add(grdDestinationBottle.DataRows[cmDestination.Position]);
                            }
                            // Stores the current destination row and refreshes the preview. The
                            // preview itself still checks for a selected row.
                            if (cmDestination.Position >= 0 && grdDestinationBottle.DataRows.Count > 0)
                            {
                                currentRowViewDestination = (DataRowView)cmDestination.Current;
                                CalculateNewDestinationVolume();
                            }
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        #endregion
        /// <summary>
        /// The members must follow the column order of the result set. BindControls indexes
        /// Columns[i] by position, so a reordered or inserted column changes which title and
        /// visibility each column receives.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Value 0. The column is hidden and given display index 1.
            /// </summary>
            colSiteId,				        // 0
            /// <summary>
            /// Value 1, shown last with the title "Bulk Barcode".
            /// </summary>
            colBulkBottleId,                // 1
            colLotNumber,                   // 2
            colBottleNumber,                // 3
            colStartingAmount,              // 4
            colCurrentAmount,               // 5
            /// <summary>
            /// Columns that InitGrid does not configure, like this one, stay hidden. The previews
            /// and Transfer read the values they need by column name.
            /// </summary>
            colBottleStatusId,              // 6
            /// <summary>
            /// Value 7, the column that both grids stretch to fill the remaining width.
            /// </summary>
            colStatusDescription,           // 7
            colInvUnitTypeId,               // 8
            colInvUnitTypeDescription,      // 9
            colDrugTypeId,                  // 10
            colDrugTypeDesc,               // 11
            colDoseTypeId,                  // 12
            colDoseTypeDesc,                // 13
            colEnteredBy,			        // 14
            colEnteredByDisplayId,          // 15
            colEntryDate,			        // 16
            colOpenedBy,			        // 17
            colOpenedByDisplayId,           // 18
            colOpenedDate,			        // 19
            colWorkstationId,		        // 20
            colCloseBy,                     // 21
            colClosedByDisplayId,           // 22
            /// <summary>
            /// Value 23. colChangeCounter after it is 24, the last member.
            /// </summary>
            colClosedDate,
            colChangeCounter
        }
        
    }
}
