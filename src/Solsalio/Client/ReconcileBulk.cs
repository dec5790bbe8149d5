/*
 * Lists the bulk bottles of one site from a stored procedure, narrowed by drug, dose and unit
 * type, and lets the user reconcile a bottle's amount or delete an untouched bottle. Display fills
 * the combos while bLoading is set, builds the column settings, then queries once. Every later
 * query replaces dsInventoryBottle and passes through FilterData, which rebinds the grid, clears
 * the inputs and totals the rows shown. Picking a row sets currentRowView, through the currency
 * manager or a grid click, and each change of row, amount or action reruns the volume preview in
 * ctrlBulkBottleInfo. A reconcile validates the inputs and asks for confirmation, and by
 * preference for a second user. It then sends the change, writes the preview back into the row and
 * reloads from the server.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;

namespace Solsalio.Client
{
	/// <summary>
	/// SDI child screen to reconcile the mgs of a bottle in the Bulk mgs Inventory
	/// </summary>
	public class ReconcileBulk : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Sub-Class Declarations
		private Tortara.Framework.Controls.NPanel pnlBottom;
		private Tortara.Framework.Controls.NLabel lblRequired;
		private Tortara.Framework.Controls.NButton btnReconcile;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NPanel pnlTop;
		private Tortara.Framework.Controls.NStandardCombo cboDoseType;
		private Tortara.Framework.Controls.NLabel lblTopDoseType;
		private Tortara.Framework.Controls.NStandardCombo cboDrugType;
		private Tortara.Framework.Controls.NLabel lblTopDrugType;
		private Tortara.Framework.Controls.NStandardCombo cboBulkType;
		private Tortara.Framework.Controls.NLabel lblBulkType;
		private Tortara.Framework.Controls.NNicePanel pnlDetails;
		private Tortara.Framework.Controls.NLabel lblComment;
		/// <summary>
		/// The designer limits it to non-negative numbers with two decimal digits, so whether the
		/// bottle goes up or down comes from the chosen action, not from a sign.
		/// </summary>
		private Tortara.Framework.Controls.NNumericTextBox txtReconcileAmount;
		private Tortara.Framework.Controls.NLabel lblReconcileAmount;
		private Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NPanel pnlGridTop;
		private Tortara.Framework.Controls.NGrid grdDetails;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private Tortara.Framework.Controls.NPanel pnlGridBottom;
		private Tortara.Framework.Controls.NSimpleTextBox txtComment;
		private Tortara.Framework.Controls.NLabel lblReconcileAction;
		private Tortara.Framework.Controls.NStandardCombo cboReconcileAction;
		private Tortara.Framework.Controls.NLabel lblmgs;
		/// <summary>
		/// Computes and shows the preview for the selected bottle. Its NewBottleVolume string is
		/// read back by ValidateDetails and Reconcile.
		/// </summary>
		private Solsalio.Controls.BulkBottleInfoCtrl ctrlBulkBottleInfo;
		private Tortara.Framework.Controls.NButton btnDelete;
		private Tortara.Framework.Controls.NLabel lblTotal;
		private Tortara.Framework.Controls.NLabel lblTotalBulkInventoryValue;
        /// <summary>
        /// Toggling it only changes the row filter on the table already loaded. No server query
        /// runs.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkShowAllBottles;
        /// <summary>
        /// Per-column settings indexed by position in the retrieved table. InitGrid fills it and
        /// BindControls applies it.
        /// </summary>
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[ ] columnInfo;
		#endregion

		#region Variable Declarations
		/// <summary>
		/// Paired with each method's METHOD_NAME to tag exceptions before they are rethrown or
		/// shown.
		/// </summary>
		private string CLASS_NAME = "ReconcileBulk";
		/// <summary>
		/// Replaced by each RetrieveBottles call. Tables[0] is the grid's data source and the table
		/// that reconcile edits write into.
		/// </summary>
		private DataSet dsInventoryBottle = new DataSet();
		/// <summary>
		/// Taken anew in BindControls for each newly bound table. It is null until the first bind,
		/// which grdDetails_MouseClick checks for.
		/// </summary>
		private CurrencyManager cm;
		/// <summary>
		/// The bottle row that the preview, Reconcile and delete work on. It is set only by
		/// cm_PositionChanged and grdDetails_MouseClick and is not cleared by ClearFields, so the
		/// preview, validation and delete paths also check that a grid row is selected.
		/// </summary>
		private DataRowView currentRowView;
		/// <summary>
		/// Length of columnInfo. InitGrid explains why it is larger than the enum's count.
		/// </summary>
		private int gridColumnCount;
		/// <summary>
		/// Holds the outcome of the last ValidateDetails run. True means any check failed, not only
		/// a missing required field.
		/// </summary>
		private bool requiredFieldIsNull;
		/// <summary>
		/// Set while LoadListsAndCombos binds the combos. RetrieveBottles and the action handler do
		/// nothing while it is true.
		/// </summary>
		private bool bLoading;
        public List<System.Collections.DictionaryEntry> RecActionSecurityIndexMapping = new List<System.Collections.DictionaryEntry>();
        /// <summary>
        /// Set in LoadListsAndCombos and in the action handler, and read only by
        /// CalculateNewVolume. Clearing the combo to index -1 does not reset it, so the last action
        /// stays in effect for the preview.
        /// </summary>
        private int miActionType;


        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Taken from the application object in Display. LoadListsAndCombos, Reconcile and the
        /// action handler use it, so Display must run before them.
        /// </summary>
        private Tortara.Framework.Common.CodeTable ctCodeTables;
        private Tortara.Framework.Controls.NStandardCombo cboSiteFilter;
        private Tortara.Framework.Controls.NLabel nLabel1;

        /// <summary>
        /// Column positions in the retrieved table, counted from colSiteId at 0, so
        /// colCurrentAmount is 5 and colChangeCounter is 24. InitGrid and CalculateTotalInventory
        /// index by these, so a column added to or moved in the result set must be mirrored here.
        /// </summary>
        private enum gridColumns
        {
            colSiteId = 0,
            colBulkBottleId = 1,
            colLotNumber,
            colBottleNumber,
            colStartingAmount,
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
            colChangeCounter
        };

		#endregion

		#region Constructors
		/// <summary>
		/// Builds the controls only. No data is loaded until Display runs.
		/// </summary>
		public ReconcileBulk()
		{
			// Required to support designer
			InitializeComponent();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the designer's component container when called with disposing true, then calls
		/// the base implementation in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			} 
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReconcileBulk));
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnReconcile = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBulkType = new Tortara.Framework.Controls.NLabel();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.ctrlBulkBottleInfo = new Solsalio.Controls.BulkBottleInfoCtrl();
            this.lblmgs = new Tortara.Framework.Controls.NLabel();
            this.cboReconcileAction = new Tortara.Framework.Controls.NStandardCombo();
            this.lblReconcileAction = new Tortara.Framework.Controls.NLabel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.txtReconcileAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblReconcileAmount = new Tortara.Framework.Controls.NLabel();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.pnlGridTop = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGridBottom = new Tortara.Framework.Controls.NPanel();
            this.chkShowAllBottles = new Tortara.Framework.Controls.NCheckBox();
            this.lblTotalBulkInventoryValue = new Tortara.Framework.Controls.NLabel();
            this.lblTotal = new Tortara.Framework.Controls.NLabel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlGridTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlGridBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlBottom);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnReconcile);
            this.pnlBottom.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.WidthFactor = 1D;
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
            // btnReconcile
            // 
            resources.ApplyResources(this.btnReconcile, "btnReconcile");
            this.btnReconcile.AssociatedLabel = null;
            this.btnReconcile.AssociatedMenuName = null;
            this.btnReconcile.BackColor = System.Drawing.Color.Transparent;
            this.btnReconcile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.StandardButtonType;
            this.btnReconcile.Name = "btnReconcile";
            this.btnReconcile.Required = false;
            this.btnReconcile.UseVisualStyleBackColor = false;
            this.btnReconcile.Click += new System.EventHandler(this.btnReconcile_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CancelButtonType;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.Custom;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.ctrlBulkBottleInfo);
            this.pnlDetails.Controls.Add(this.lblmgs);
            this.pnlDetails.Controls.Add(this.cboReconcileAction);
            this.pnlDetails.Controls.Add(this.lblReconcileAction);
            this.pnlDetails.Controls.Add(this.txtComment);
            this.pnlDetails.Controls.Add(this.txtReconcileAmount);
            this.pnlDetails.Controls.Add(this.lblComment);
            this.pnlDetails.Controls.Add(this.lblReconcileAmount);
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.Custom;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Curved;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.ForwardDiagonal;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangular;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.BackwardDiagonal;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.ForwardDiagonal;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabStop = false;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // ctrlBulkBottleInfo
            // 
            this.ctrlBulkBottleInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ctrlBulkBottleInfo, "ctrlBulkBottleInfo");
            this.ctrlBulkBottleInfo.Name = "ctrlBulkBottleInfo";
            this.ctrlBulkBottleInfo.NewBottleVolume = "";
            this.ctrlBulkBottleInfo.TabStop = false;
            // 
            // lblmgs
            // 
            this.lblmgs.AssociatedLabel = null;
            resources.ApplyResources(this.lblmgs, "lblmgs");
            this.lblmgs.IsDataLabel = false;
            this.lblmgs.Name = "lblmgs";
            this.lblmgs.Required = false;
            // 
            // cboReconcileAction
            // 
            this.cboReconcileAction.AssociatedLabel = this.lblReconcileAction;
            this.cboReconcileAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboReconcileAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReconcileAction.FormattingEnabled = true;
            this.cboReconcileAction.IsDirty = false;
            resources.ApplyResources(this.cboReconcileAction, "cboReconcileAction");
            this.cboReconcileAction.Name = "cboReconcileAction";
            this.cboReconcileAction.Required = true;
            this.cboReconcileAction.SelectedValueChanged += new System.EventHandler(this.cboReconcileAction_SelectedValueChanged);
            // 
            // lblReconcileAction
            // 
            this.lblReconcileAction.AssociatedLabel = null;
            resources.ApplyResources(this.lblReconcileAction, "lblReconcileAction");
            this.lblReconcileAction.IsDataLabel = false;
            this.lblReconcileAction.Name = "lblReconcileAction";
            this.lblReconcileAction.Required = false;
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.AssociatedLabel = this.lblComment;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MultiLineType;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            resources.ApplyResources(this.lblComment, "lblComment");
            this.lblComment.IsDataLabel = false;
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            // 
            // txtReconcileAmount
            // 
            this.txtReconcileAmount.AllowNegative = false;
            resources.ApplyResources(this.txtReconcileAmount, "txtReconcileAmount");
            this.txtReconcileAmount.AssociatedLabel = this.lblReconcileAmount;
            this.txtReconcileAmount.ForceDecimals = false;
            this.txtReconcileAmount.HiddenText = "";
            this.txtReconcileAmount.IsDirty = false;
            this.txtReconcileAmount.MaxValue = 2147483647D;
            this.txtReconcileAmount.MinValue = 0D;
            this.txtReconcileAmount.Name = "txtReconcileAmount";
            this.txtReconcileAmount.NumberOfDecimalDigits = 2;
            this.txtReconcileAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.PositiveDoubleType;
            this.txtReconcileAmount.Required = true;
            this.txtReconcileAmount.ShowCutCopyPasteContextMenu = false;
            this.txtReconcileAmount.UnderlineYOffset = 0;
            this.txtReconcileAmount.TextChanged += new System.EventHandler(this.txtReconcileAmount_TextChanged);
            // 
            // lblReconcileAmount
            // 
            this.lblReconcileAmount.AssociatedLabel = null;
            resources.ApplyResources(this.lblReconcileAmount, "lblReconcileAmount");
            this.lblReconcileAmount.IsDataLabel = false;
            this.lblReconcileAmount.Name = "lblReconcileAmount";
            this.lblReconcileAmount.Required = false;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.pnlGridTop);
            this.pnlGrid.Controls.Add(this.pnlGridBottom);
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // pnlGridTop
            // 
            this.pnlGridTop.AssociatedLabel = null;
            this.pnlGridTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridTop.CanGrowHorizontally = false;
            this.pnlGridTop.CanGrowVertically = false;
            this.pnlGridTop.Controls.Add(this.grdDetails);
            resources.ApplyResources(this.pnlGridTop, "pnlGridTop");
            this.pnlGridTop.FixedHeight = 0D;
            this.pnlGridTop.FixedWidth = 0D;
            this.pnlGridTop.HeightFactor = 1D;
            this.pnlGridTop.Name = "pnlGridTop";
            this.pnlGridTop.Required = false;
            this.pnlGridTop.WidthFactor = 1D;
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
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.UseSystemSettings_UseXP;
            this.grdDetails.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdDetails_MouseClick);
            // 
            // pnlGridBottom
            // 
            this.pnlGridBottom.AssociatedLabel = null;
            this.pnlGridBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridBottom.CanGrowHorizontally = false;
            this.pnlGridBottom.CanGrowVertically = false;
            this.pnlGridBottom.Controls.Add(this.chkShowAllBottles);
            this.pnlGridBottom.Controls.Add(this.lblTotalBulkInventoryValue);
            this.pnlGridBottom.Controls.Add(this.lblTotal);
            this.pnlGridBottom.Controls.Add(this.btnDelete);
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
            resources.ApplyResources(this.chkShowAllBottles, "chkShowAllBottles");
            this.chkShowAllBottles.IsDirty = false;
            this.chkShowAllBottles.Name = "chkShowAllBottles";
            this.chkShowAllBottles.Required = false;
            this.chkShowAllBottles.CheckedChanged += new System.EventHandler(this.chkShowAllBottles_CheckedChanged);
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
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DeleteButtonType;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDeleteBottle_Click);
            // 
            // ReconcileBulk
            // 
            this.Name = "ReconcileBulk";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.pnlGridTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlGridBottom.ResumeLayout(false);
            this.pnlGridBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		#region InitGrid
		/// <summary>
		/// Builds the per-column settings that BindControls applies to the grid by position. Each
		/// gridColumns value is an index into the result set of
		/// inv_bulk_bottle_inventory_retrieve_p, so that enum must follow the procedure's column
		/// order.
		/// </summary>
		private void InitGrid()
		{
			string METHOD_NAME = "InitGrid";
			try
			{
                // The array gets 29 slots even though gridColumns names 25. BindControls loops
                // over every slot and indexes grdDetails.Columns with it, so the bound table must
                // have at least 29 columns. Slots that are never set keep their default values.
                this.gridColumnCount = 29;

                // Each call builds a fresh array, so no settings carry over from an earlier call.
                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                // Hidden columns stay in the bound table, so CalculateNewVolume can still read
                // drug_type_desc, and ValidateDelete can still read bottle_status_id, by name.
                this.columnInfo[(int)gridColumns.colWorkstationId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colOpenedBy].columnVisible = false;
                this.columnInfo[(int)gridColumns.colOpenedDate].columnVisible = false;
                this.columnInfo[(int)gridColumns.colCloseBy].columnVisible = false;
                this.columnInfo[(int)gridColumns.colClosedByDisplayId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colClosedDate].columnVisible = false;
                this.columnInfo[(int)gridColumns.colEnteredBy].columnVisible = false;
                this.columnInfo[(int)gridColumns.colEnteredByDisplayId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colEntryDate].columnVisible = false;
                this.columnInfo[(int)gridColumns.colChangeCounter].columnVisible = false;
                this.columnInfo[(int)gridColumns.colInvUnitTypeId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDrugTypeId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDoseTypeId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colBottleStatusId].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnVisible = false;
                this.columnInfo[(int)gridColumns.colInvUnitTypeDescription].columnVisible = false;

                // The site column stays hidden because cboSiteFilter already limits the rows to a
                // single site.
                this.columnInfo[(int)gridColumns.colSiteId].columnLabel = "Site";
                this.columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
                // Display indexes run from 1 for the site to 8 for the barcode, so among the
                // visible columns the lot number shows first and the barcode last.
                this.columnInfo[(int)gridColumns.colSiteId].columnDisplayIndex = 1;
                
                this.columnInfo[(int)gridColumns.colLotNumber].columnLabel = "Lot Number";
                this.columnInfo[(int)gridColumns.colLotNumber].columnVisible = true;
                this.columnInfo[(int)gridColumns.colLotNumber].columnDisplayIndex = 2;
                
                this.columnInfo[(int)gridColumns.colBottleNumber].columnLabel = "Bottle Number";
                this.columnInfo[(int)gridColumns.colBottleNumber].columnVisible = true;
                this.columnInfo[(int)gridColumns.colBottleNumber].columnDisplayIndex = 3;
                
                this.columnInfo[(int)gridColumns.colStartingAmount].columnLabel = "Starting Amount";
                this.columnInfo[(int)gridColumns.colStartingAmount].columnVisible = true;
                this.columnInfo[(int)gridColumns.colStartingAmount].columnDisplayIndex = 4;
                
                this.columnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Current";
                this.columnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
                this.columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 5;
                
                this.columnInfo[(int)gridColumns.colOpenedByDisplayId].columnLabel = "Opened By";
                this.columnInfo[(int)gridColumns.colOpenedByDisplayId].columnVisible = true;
                this.columnInfo[(int)gridColumns.colOpenedByDisplayId].columnDisplayIndex = 6;
                
                this.columnInfo[(int)gridColumns.colStatusDescription].columnLabel = "Current Status";
                this.columnInfo[(int)gridColumns.colStatusDescription].columnVisible = true;
                this.columnInfo[(int)gridColumns.colStatusDescription].columnDisplayIndex = 7;
                // Only the status column gets a width share here. The other widths are left to
                // ResizeGridColumns in BindControls.
                this.columnInfo[(int)gridColumns.colStatusDescription].columnDisplayWidthPercent = 100;
                
                // The barcode column is the bulk_bottle_id value. Reconcile and DeleteBottle send
                // that same value to the server.
                this.columnInfo[(int)gridColumns.colBulkBottleId].columnLabel = "Bulk Barcode";
                this.columnInfo[(int)gridColumns.colBulkBottleId].columnVisible = true;
                this.columnInfo[(int)gridColumns.colBulkBottleId].columnDisplayIndex = 8;
            }
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				// Framework exceptions get this class and method pushed onto their call stack and
				// are rethrown. The two branches below wrap any other exception with the same
				// names. The non-event methods here all follow this pattern, while the event
				// handlers show the error instead.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region Override Methods
		#region Display()
		/// <summary>
		/// Loads the screen in a fixed order. The code tables and combos must exist before InitGrid
		/// and RetrieveBottles read them, because RetrieveBottles takes its parameters from the
		/// combo selections.
		/// </summary>
		public override void Display(params string[] arguments )
		{
			string METHOD_NAME = "Display()";
			try
			{
				// The main panel is hidden while the combos and grid are filled, so their
				// rebinding is not drawn step by step. The finally block shows it again even when
				// loading throws.
				pnlMain.Visible = false;
			
				ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;

				ctrlBulkBottleInfo.Caption = "Reconcile Bulk";
							
				// Runs with bLoading set, so no query fires while the combos fill. It clears
				// bLoading again before returning normally.
				LoadListsAndCombos();
				// The column settings must exist before the first query, because RetrieveBottles
				// ends in FilterData and BindControls, which read columnInfo.
				InitGrid();				
				// The single query of the initial load, run after all four filter combos have been
				// bound.
				RetrieveBottles();
				
				this.IsInventoryAware = true;
				
				// Reconcile is enabled only when the user has both add and edit permission on that
				// security item. Either permission alone leaves the button disabled.
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.Remote.Shared.Enumerators.SecurityObject.Pages, 88) &&
					((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.Remote.Shared.Enumerators.SecurityObject.Pages, 88))
					btnReconcile.Enabled=true;
				else 
					btnReconcile.Enabled=false;

                // Reached only when loading succeeded. On a throw the form is not shown, though
                // the finally block still makes pnlMain visible.
                base.Show();
				
				
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}
		#endregion

		#region LoadListsAndCombos
		/// <summary>
		/// Binds the filter combos and the action combo to their code tables. While bLoading is
		/// set, the SelectedIndexChanged handlers that call RetrieveBottles do nothing, so filling
		/// each combo does not start a server query.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos";
			try
			{
				// Turn off event firing
				bLoading = true;

                //Bind Sites
                Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(this.cboSiteFilter, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID);

				// The numbers are code table ids. These three combos feed @unit_type_id,
				// @drug_type_id and @dose_type_id in RetrieveBottles.
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboBulkType, 80);
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDrugType, 7);
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboDoseType, 60);				
				// The action combo's values are ids in code table 78. Reconcile sends the selected
				// id to the server, and the action handler turns it into a code value.
				ctCodeTables.BindComboBoxWithSecurityAndActiveStatus(new Tortara.Framework.Common.CodeTableItemCollection(), cboReconcileAction, 78, 
					((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection, (int) Tortara.Framework.Remote.Shared.Enumerators.InventoryTransactionTypes.ReconcileInventory);
				
				// The starting action is set while bLoading is still true, so
				// cboReconcileAction_SelectedValueChanged skips it. miActionType is therefore
				// taken straight from SelectedValue here, not from the code value lookup that the
				// handler uses.
				cboReconcileAction.SelectedValue = (int)Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.AdjustReconcile;
				miActionType = Convert.ToInt32(cboReconcileAction.SelectedValue);
			
				// Turn on event firing
				bLoading = false;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region RefreshScreen
		public override void RefreshScreen()
		{
			string METHOD_NAME = "RefreshScreen";

			try
			{
				// Only reloads when another screen has flagged an inventory change. The site combo
				// is filled again first, because RetrieveBottles reads its selection.
				if(NeedsInventoryRefresh)
				{
                    //Bind Sites
                    Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(this.cboSiteFilter, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID);

					RetrieveBottles();
					// Cleared only after the reload succeeds. A throw leaves it set, so the next
					// RefreshScreen tries again.
					NeedsInventoryRefresh = false;
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion
		#endregion

		#region RetrieveBottles
		/// <summary>
		/// Event entry point shared by the site, drug and dose combos. Errors are shown to the user
		/// here instead of being rethrown out of a UI event.
		/// </summary>
		private void RetrieveBottles(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "RetrieveBottles";
			try
			{
				RetrieveBottles();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

        /// <summary>
        /// Queries the bottles for the current filters and rebinds the grid. It does nothing while
        /// bLoading is true, which keeps combo binding from firing queries before every filter has
        /// a value.
        /// </summary>
        private void RetrieveBottles( )
        {
            string METHOD_NAME = "RetrieveBottles";
            try
            {
                if (!bLoading)
                {
                    ArrayList arrayParameters = new ArrayList( );

                    // Parameter names and Int types must match
                    // inv_bulk_bottle_inventory_retrieve_p. Each combo's SelectedValue is passed
                    // as it stands, with no conversion here.
                    arrayParameters.Add ( Tortara.Framework.Common.CommonMethods.CreateParamObject ( "@drug_type_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboDrugType.SelectedValue ));
                    arrayParameters.Add ( Tortara.Framework.Common.CommonMethods.CreateParamObject ( "@dose_type_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboDoseType.SelectedValue ));
                    arrayParameters.Add ( Tortara.Framework.Common.CommonMethods.CreateParamObject ( "@unit_type_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboBulkType.SelectedValue ));
                    arrayParameters.Add ( Tortara.Framework.Common.CommonMethods.CreateParamObject ( "@site_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, this.cboSiteFilter.SelectedValue ));

                    // The call runs on the thread pool and .Result blocks the UI thread until it
                    // finishes. Waiting on a task started on the UI context could deadlock, which
                    // running it on the pool avoids. The previous DataSet is replaced, not merged.
                    this.dsInventoryBottle = Task.Run(( ) => RemoteDataAccessServiceWrapper.GetData(
                                                                "inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters)).Result;

					// Clears the chosen action after each reload. The change handler ignores index
					// -1, so miActionType keeps its previous value until the user picks an action
					// again.
					cboReconcileAction.SelectedIndex = -1;

					// FilterData rebinds the grid to the new table, clears the inputs and
					// recomputes the total, so each reload ends with no bottle selected.
					FilterData();
                }
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region BindControls
		/// <summary>
		/// Points the grid at the freshly retrieved table and applies columnInfo to it. It also
		/// takes the CurrencyManager for that table, so row selection follows the new data.
		/// </summary>
		private void BindControls()
		{
			string METHOD_NAME = "BindControls";
			try
			{
				// BeginInit and EndInit bracket the source and column changes, so the grid applies
				// them together.
				grdDetails.BeginInit();

				grdDetails.DataBindings.Clear();
				grdDetails.AllowCellNavigation = false;
				// Binding to the table goes through its DefaultView, so the RowFilter that
				// FilterData set just before decides which rows appear.
				grdDetails.DataSource = dsInventoryBottle.Tables[0];

				//Set the gridcontrol columns and properties
				for (int iCounter = 0; iCounter < columnInfo.Length; iCounter++)
				{
					// Column iCounter of the grid is taken to be column iCounter of the table,
					// which is why columnInfo follows the gridColumns positions.
					grdDetails.Columns[iCounter].Visible = columnInfo[iCounter].columnVisible;
					grdDetails.Columns[iCounter].Title = columnInfo[iCounter].columnLabel;
					grdDetails.Columns[iCounter].VisibleIndex = columnInfo[iCounter].columnDisplayIndex;
				}
				grdDetails.EndInit();

                // Widths are set after EndInit, once each column has its final visibility.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDetails, 7);

				//Get the currancy manager
				cm = (CurrencyManager)this.BindingContext[dsInventoryBottle.Tables[0]];
				// A handler is attached on each bind, to the manager that the binding context
				// returns for the new table.
				cm.PositionChanged += new System.EventHandler(this.cm_PositionChanged);

				//Set the current Selected field
				if (grdDetails.DataRows.Count > 0)
				{
					// With no rows this block is skipped and the preview is not recalculated here.
					// ClearFields, which FilterData calls next, blanks it either way.
					this.grdDetails.SelectedRows.Clear();
					// Starts with no bottle selected, so a reconcile or delete always needs an
					// explicit pick. CalculateNewVolume only acts when currentRowView is set and a
					// row is selected.
					cm.Position = -1;
					CalculateNewVolume();
				}

			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion
		
		#region cm_PositionChanged
		/// <summary>
		/// Keeps the grid selection, currentRowView and the preview in step with the currency
		/// manager's position.
		/// </summary>
		private void cm_PositionChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cm_PositionChanged()";
			try
			{
				// The position is checked against both ends of the grid rows. It can be -1 after
				// BindControls, and it can be outside the grid's row list while the data is being
				// rebound.
				if (cm.Position >=0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
				{
					this.grdDetails.SelectedRows.Clear();
					// The grid row at cm.Position is taken to be the same record as cm.Current, so
					// both lists must share the view's order.
					this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[cm.Position]);
					// This row is where Reconcile, ValidateDelete and DeleteBottle read the bottle
					// id, amounts and status from.
					currentRowView = (DataRowView)cm.Current;
					
					// Recomputed with the amount and action already entered, so moving to another
					// bottle updates the preview at once.
					CalculateNewVolume();
				}

			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion
		
		#region CalculateNewVolume
		/// <summary>
		/// Sends the selected bottle and the entered amount to ctrlBulkBottleInfo. NewBottleVolume
		/// holds the result, which ValidateDetails checks and Reconcile writes back into the row.
		/// </summary>
		private void CalculateNewVolume()
		{
			string METHOD_NAME = "CalculateNewVolume";
			try
			{
				// Both a remembered row and a selected grid row are needed, because currentRowView
				// survives a rebind while the selection is cleared.
				if (currentRowView !=null && grdDetails.SelectedRows.Count > 0)
				{
                    // Values are read by column name here, unlike CalculateTotalInventory, which
                    // reads by position.
                    string drugTypeDesc = currentRowView["drug_type_desc"].ToString();
					string lotNumber = currentRowView["lot_number"].ToString();
					string bottleNumber = currentRowView["bottle_number"].ToString();
					string statusDesc = currentRowView["status_desc"].ToString();
                	double currentBottleAmount = Convert.ToDouble(currentRowView["current_amt"].ToString());
					double reconcileAmount;
					// An empty or non-numeric amount leaves reconcileAmount at 0, so the preview
					// shows the bottle unchanged while the user is still typing.
					double.TryParse(txtReconcileAmount.Text, out reconcileAmount);

					// miActionType holds the code value from code table 78, not the combo's id. -1
					// stands for the subtract action. Any value that matches no case leaves the
					// previous preview in place.
					switch (miActionType)
					{
						case (int) Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.enuAdd:
							ctrlBulkBottleInfo.CalculateNewVolume(drugTypeDesc, lotNumber, bottleNumber, statusDesc, currentBottleAmount, reconcileAmount, Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.enuAdd);
							break;
						case -1:
							ctrlBulkBottleInfo.CalculateNewVolume(drugTypeDesc, lotNumber, bottleNumber, statusDesc, currentBottleAmount, reconcileAmount, Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.enuSubtract);
							break;
						// AdjustReconcile is the action set at load, so this case drives the
						// preview until the user picks another action.
						case (int) Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.AdjustReconcile:						
							ctrlBulkBottleInfo.CalculateNewVolume(drugTypeDesc, lotNumber, bottleNumber, statusDesc, currentBottleAmount, reconcileAmount, Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.AdjustReconcile);
							break;
					}
				
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region CalculateTotalInventory
		/// <summary>
		/// Adds up the current amount of every grid row, which means only the rows left after
		/// FilterData's row filter. Each cell is read by the colCurrentAmount position. For
		/// example, 1234.5 and 10 give "1,244.5 mgs.", and no rows give "0 mgs.".
		/// </summary>
		private void CalculateTotalInventory()
		{
			string METHOD_NAME = "CalculateTotalInventory";
			try
			{
				double TotalInventory = 0.0;
			
				foreach (Xceed.Grid.DataRow row in grdDetails.DataRows)
				{
					// Reads the cell by gridColumns position, so the sum depends on the column
					// order matching the result set.
					TotalInventory += Convert.ToDouble(row.Cells[(int) gridColumns.colCurrentAmount].Value);
				}
				// The pattern rounds to at most three decimals and groups thousands by the current
				// culture, so 2.34567 shows as "2.346 mgs.".
				lblTotalBulkInventoryValue.Text = String.Format("{0:#,0.###} mgs.", TotalInventory);
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion
		
		#region btnClose_Click
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnClose_Click";

			try
			{
				// The form is closed by the key held in Tag. A null Tag throws here, and the error
				// is shown to the user.
				this.Close(this.Tag.ToString());
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);				
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion
				
		#region ClearFields
		/// <summary>
		/// Resets the action, amount and comment fields and removes the row selection. The bottle
		/// info control is then sent empty values so it shows no bottle.
		/// </summary>
		private void ClearFields()
		{
			string METHOD_NAME = "ClearFields";
			try
			{
				cboReconcileAction.SelectedIndex = -1;
				// Clearing the amount raises TextChanged, which reruns CalculateNewVolume while
				// the row is still selected. The blank amount counts as 0 there.
				txtReconcileAmount.Text = "";
				txtComment.Text = "";
				grdDetails.SelectedRows.Clear();
				// An empty NewBottleVolume makes ValidateDetails skip its negative-volume check
				// until a new preview is computed.
				ctrlBulkBottleInfo.NewBottleVolume = "";

				// The selection was cleared just above, so this branch runs on each call and the
				// info control is reset with blank texts and zero amounts.
				if (grdDetails.SelectedRows.Count == 0)
				{
					ctrlBulkBottleInfo.CalculateNewVolume("","", "", "", 0.0, 0.0, Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.AdjustReconcile);
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion
		
		#region btnReconcile_Click
		/// <summary>
		/// After a successful reconcile, the open-bottle collection is rebuilt and the grid
		/// reloaded from the server, and other screens are told about the change. A failed or
		/// cancelled reconcile leaves all of them untouched.
		/// </summary>
		private void btnReconcile_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnReconcile_Click";

			try
			{
				if (Reconcile())
				{
					// The main form's open-bottle collection is emptied and then refilled through
					// LoadOpenBottleCollection after each successful reconcile.
					MainSDIForm.openBottleCollection.Clear();
					MainSDIForm.LoadOpenBottleCollection("");
					// The reload replaces the row that Reconcile updated locally with the server's
					// copy. Through FilterData, it also clears the inputs and the selection.
					RetrieveBottles();
					// Raised last, after this screen already holds the new data.
					MainSDIForm.OnInventoryChanged();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);				
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion

		#region Reconcile
		/// <summary>
		/// Returns true only when the server accepted the transaction. Any path that returns false
		/// or throws leaves the data set unchanged.
		/// </summary>
		private bool Reconcile()
		{
			string METHOD_NAME = "Reconcile";

			// The position is captured before the try block so that every catch can put the
			// selection back after rejecting edits.
			int listPosition = cm.Position;
            // Stays No unless the prompt is shown, so a failed validation falls through to the
            // final return false.
            DialogResult dr = DialogResult.No;

			try
			{
                // The finally block restores the default cursor on every exit, including the early
                // returns and throws.
                this.Cursor = Cursors.WaitCursor;

				// Labels in pnlDetails are restored before ValidateDetails runs ResetLabel with
				// Firebrick on the same panel.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);
			
				// This preference decides whether a second user must confirm the change after the
				// Yes/No prompt.
				bool valAdd = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireValidationOnInventoryReconcile");

				// Hidden here. ValidateDetails shows it again when a required field is empty.
				lblRequired.Visible = false;

                if (ValidateDetails())
                {
                    // Trimmed, so a comment of only spaces is sent as an empty string.
                    string vsComment = txtComment.Text.Trim();
                    // On every path where ValidateDetails returns true, it has already parsed this
                    // text for its dose check, so the text holds a number here.
                    double dblReconcileAmount = Convert.ToDouble(this.txtReconcileAmount.Text);
                    // The id is parsed with Convert.ToInt32 and then widened to long, so values
                    // outside the int range throw here.
                    long bottleId = Convert.ToInt32(currentRowView["bulk_bottle_id"].ToString());
                    // This is the combo's id from code table 78, which is different from
                    // miActionType (the code value). It is the id that is compared with
                    // InventoryActionTypes.enuAdd and sent to the server.
                    int iInventoryTransactionTypeId = Convert.ToInt16(this.cboReconcileAction.SelectedValue);

                    // Adding gets its own wording. Any other action puts its description from code
                    // table 78 into the prompt.
                    if (iInventoryTransactionTypeId == (int)Tortara.Framework.WebAPI.Inventory.Shared.InventoryActionTypes.enuAdd)
                    {
                        dr = MessageBox.Show("You are about to Add to Bulk Inventory. Are you sure you want to do this? ", "Solsalio", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    else
                    {
                        dr = MessageBox.Show("You are about to RECORD an Inventory \"" + ctCodeTables.GetCodeDescFromID((int)this.cboReconcileAction.SelectedValue, 78) + "\" Transaction with your bulk inventory.  Are you sure you want to do this?? ", "Solsalio", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    // Answering No skips everything below and returns false with no server call.
                    if (dr == DialogResult.Yes)
                    {
                        // Starts true, so with the preference off the change goes straight to the
                        // server.
                        bool ok = true;

                        if (valAdd)
                        {
                            // The validation dialog is disposed by the using block once its
                            // results have been read.
                            using (BaseValidationForm validation = new BaseValidationForm("Please Validate Bulk Inventory Reconcile", false,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserDisplayID,
                                5,
                                "",
                                MainSDIForm.Server,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject), 
                                (int)MethEnumerators.ValidationProgramAreas.InventoryBulkReconcile, 
                                -1
                                ))
                            {

                                DialogResult dl = validation.ShowDialog();

                                ValidationResults vr = validation.validationResult;

                                Int32 ValidatingUser = validation.ValidatedUserID;

                                // The change proceeds only when the dialog returned OK and the
                                // validation succeeded. Closing the dialog any other way cancels
                                // the reconcile with nothing sent to the server.
                                if (dl == DialogResult.OK && vr == ValidationResults.Success)
                                {
                                    ok = true;
                                }
                                else
                                {
                                    ok = false;
                                }
                            }
                        }

                        if (ok)
                        {
                            // The site is taken from the filter combo at save time, not from the
                            // row's site_id column.
                            object siteID = this.cboSiteFilter.SelectedValue;

                            // The two trailing zeros are output slots. Index 7 comes back as the
                            // validation log id and index 8 as the result code, and a negative
                            // result means the server rejected the change.
                            NetSqlParameterCollection outputParams = Task.Run(( ) => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                                                                                    "inv_reconcile_bulk_p", siteID, bottleId, dblReconcileAmount,
                                                                                    ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, 
                                                                                    iInventoryTransactionTypeId, vsComment,
                                                                                    ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, 0, 0)).Result;

                            // If there's a problem...
                            if (Convert.ToInt32(outputParams[8].Value) < 0)
                            {
                                // Undoes any pending row edit and restores the old selection so
                                // that the grid still matches the server.
                                this.cm.CancelCurrentEdit();
                                // RejectChanges undoes any uncommitted change in the whole data
                                // set, not only in this row.
                                this.dsInventoryBottle.RejectChanges();
                                cm.Position = listPosition;

                                MessageBox.Show("Bulk Inventory was NOT Reconciled successfully.", "Reconciliation Failed.");
                                
                                // Returning false skips the reload in btnReconcile_Click, so the
                                // amount, action and comment stay filled in for another attempt.
                                return false;
                            }

                            //Set the validation log
                            using (Task.Run(( ) => RemoteDataAccessServiceWrapper.GetData(
                                                        "update_common_validation_log_values_p", false, (int)MethEnumerators.ValidationProgramAreas.Inventory,
                                                        Convert.ToInt32(outputParams[7].Value), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result)
                            {
                            }

						
                            // Update the bottle's level
                            currentRowView["current_amt"] = this.ctrlBulkBottleInfo.NewBottleVolume;

                            // The row edit above stores the NewBottleVolume string into
                            // current_amt. EndCurrentEdit commits it and AcceptChanges marks it
                            // unchanged, so a later RejectChanges cannot undo it.
                            this.cm.EndCurrentEdit();
                            this.dsInventoryBottle.AcceptChanges();
                            // Puts back the position captured at the start. btnReconcile_Click
                            // then reloads the grid anyway.
                            cm.Position = listPosition;

                            // Clears the inputs before the success message, so the fields are
                            // already blank when it shows.
                            ClearFields();

                            MessageBox.Show("Bulk Inventory was Reconciled successfully.", "Reconciliation Successful.");
                        }
                        else
                        {
                            // Reached when the second-user validation was cancelled or failed. The
                            // data set has not been changed.
                            return false;
                        }

                        return true;
                    }
                }

                // Reached when ValidateDetails fails or the user answers No.
                return false;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				// Every catch rolls back pending edits and restores the captured position before
				// rethrowing, so a failed server call leaves the grid as it was.
				this.cm.CancelCurrentEdit();
				this.dsInventoryBottle.RejectChanges();
				cm.Position = listPosition;
				
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				this.cm.CancelCurrentEdit();
				this.dsInventoryBottle.RejectChanges();
				cm.Position = listPosition;
			
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				this.cm.CancelCurrentEdit();
				this.dsInventoryBottle.RejectChanges();
				cm.Position = listPosition;				
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region ValidateDetails
		/// <summary>
		/// The checks run in this order: required fields, a selected bottle, a comment when the
		/// preference asks for one, a new volume that is not negative, then the dose increment. The
		/// first failure shows its message and returns false.
		/// </summary>
		private bool ValidateDetails() 
		{
			string METHOD_NAME = "ValidateDetails()";
			try
			{
                // Required must be set before ResetLabel scans pnlDetails, so that the comment box
                // is counted when the preference is on.
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireReconcileComment"))
                {
                    txtComment.Required = true;
                }
                else
                {
                    txtComment.Required = false;
                }


				// The designer marks cboReconcileAction and txtReconcileAmount as required, so an
				// empty amount or no chosen action stops validation here.
				requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlDetails, System.Drawing.Color.Firebrick);

				lblRequired.Visible = requiredFieldIsNull;

				if (requiredFieldIsNull)
				{
					System.Windows.Forms.MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
				}
				else
				{
					// A bottle must be selected in the grid. currentRowView alone is not enough,
					// because it outlives a rebind.
					if (grdDetails.SelectedRows.Count <= 0)
					{
						System.Windows.Forms.MessageBox.Show("You must select the bottle from the list of available bottles to Reconcile Bulk Inventory. ", "Application Message");
						// Unlike the branches below, this one falls through to the final return,
						// which gives the same false.
						requiredFieldIsNull = true;
					}
					else if (this.txtComment.Required && this.txtComment.Text.Trim().Length == 0)
					{
						System.Windows.Forms.MessageBox.Show("You must enter comments to Reconcile Bulk Inventory", "Application Message");
						requiredFieldIsNull = true;
                        // Clears text that was only whitespace, so the box no longer looks filled
                        // in.
                        this.txtComment.Text = "";
						return !requiredFieldIsNull;
					}
					else
					{
						//Validate that the reconcile amount does not exceed what we have in the source bottle.
						if (ctrlBulkBottleInfo.NewBottleVolume != "" && Convert.ToDouble(ctrlBulkBottleInfo.NewBottleVolume) < 0)
						{
							// A preview such as "-10" lands here. An empty preview skips this
							// check.
							System.Windows.Forms.MessageBox.Show("You cannot subtract more than the amount available in the source bottle.  Please re-adjust your Reconcile Amount and try again.", 
								"Reconciliation amount invalid");
							requiredFieldIsNull = true;
							return !requiredFieldIsNull; 
						}
						//Validate that the reconcile amount is a multiple of the dose type.
						else if (!MainSDIForm.doseTypeCollection.ValidateAmount(Convert.ToDouble(txtReconcileAmount.Text), Convert.ToInt32(cboDoseType.SelectedValue)))
						{
							// Reached when the dose type collection rejects the amount for the
							// selected dose type. The id is read again to find the smallest amount
							// for the message.
							int iDoseTypeSelectedId = Convert.ToInt32 ( this.cboDoseType.SelectedValue );
							// Single needs exactly one dose type with this id. None or several
							// would throw, and the error is wrapped below.
							Double iSmallestDoseAmount = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseTypeSelectedId).Single().SmallestAmount;
							
							System.Windows.Forms.MessageBox.Show("Reconcile Amount value is not correct. The Dose type ( " + cboDoseType.Text + " ) doesn't allow change by this increment. The amount must be increments of " + iSmallestDoseAmount.ToString() +"  mgs. Please re-adjust your Reconcile Amount and try again", 
								"Reconcilation amount invalid");
							requiredFieldIsNull = true;
							return !requiredFieldIsNull;
						}
					}
				}
				// Returns false after the required-field or selection failure, and true when every
				// check passed.
				return !requiredFieldIsNull;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region txtReconcileAmount_TextChanged
		/// <summary>
		/// Runs on each keystroke and on the programmatic clear in ClearFields, so the preview
		/// follows the typed amount.
		/// </summary>
		private void txtReconcileAmount_TextChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "txtReconcileAmount_TextChanged";

			try
			{
				CalculateNewVolume();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);				
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion

		#region cboReconcileAction_SelectedValueChanged
		private void cboReconcileAction_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cboReconcileAction_SelectedValueChanged";

			try
			{
				// Index -1 comes from RetrieveBottles and ClearFields. It is ignored so that
				// miActionType keeps its last value.
				if (!bLoading && cboReconcileAction.SelectedIndex > -1)
				{
					// The id is narrowed to Int16 before the lookup, the same way Reconcile
					// narrows it.
					Int16 selectedTransactionId = Convert.ToInt16(cboReconcileAction.SelectedValue);
                    // The combo value is an id, and the code value looked up from table 78 is what
                    // CalculateNewVolume switches on.
                    miActionType = Convert.ToInt32(ctCodeTables.GetCodeValueFromID(selectedTransactionId, 78));

					// With the same amount, switching the action reruns the preview in the new
					// direction.
					CalculateNewVolume();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);				
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion

		#region chkShowAllBottles_CheckedChanged
		/// <summary>
		/// Only refilters the loaded table. The bottles themselves come from the last query.
		/// </summary>
		private void chkShowAllBottles_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkShowAllBottles_CheckedChanged";

			try
			{
				FilterData();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);				
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion

		#region FilterData
		/// <summary>
		/// Applies the "show all" choice, rebinds and clears the inputs, then recomputes the total.
		/// The total must come after BindControls, because it is read from the grid rows.
		/// </summary>
		private void FilterData()
		{
			string METHOD_NAME = "FilterData";
			try
			{
				if (chkShowAllBottles.Checked)
				{
                    //remove the Row Filter
                    dsInventoryBottle.Tables[0].DefaultView.RowFilter = null;
				}
				else
				{
					// By default only bottles with stock left are shown. Both the grid and the
					// total leave out empty bottles.
					dsInventoryBottle.Tables[0].DefaultView.RowFilter = "current_amt > 0";
				}

			    // Rebinds even though the table is unchanged, so the grid columns and the currency
			    // manager are set up again after each filter change.
			    BindControls();
				// Runs after the rebind and clears the action, amount and comment the user had
				// entered.
				ClearFields();
				
				CalculateTotalInventory();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region btnDeleteBottle_Click
		private void btnDeleteBottle_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnDeleteBottle_Click";

			try
			{
				//validate if the user has selected the right row(s)
				if (grdDetails.SelectedRows.Count <= 0)
                {
					// With no selected row nothing happens and no message is shown.
					return;
                }


                // validate the current logged in user
                if (ValidateDelete() && ValidateByUser(MethEnumerators.ValidationProgramAreas.InventoryDelete))
				{
					//Delete the currently selected row
					DeleteBottle();
					// Raised whenever DeleteBottle returns without throwing, since it reports a
					// server failure only through a message.
					MainSDIForm.OnInventoryChanged();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);				
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion

		#region DeleteBottle
		private void DeleteBottle()
		{
			string METHOD_NAME = "DeleteBottle";

			try
            {
                // The site and the bottle id are taken from the current selection, which
                // ValidateDelete has already required to be set.
                int siteId = Convert.ToInt32(this.cboSiteFilter.SelectedValue);

                // After the procedure name the arguments sit at indexes 0 to 6. The two trailing
                // zeros are output slots, read back as index 5 for the validation log id and index
                // 6 for the result code.
                NetSqlParameterCollection outputParams = Task.Run(( ) => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                                                                        "inv_delete_bottle_p", siteId, 
                                                                        int.Parse(currentRowView["bulk_bottle_id"].ToString()), 
                                                                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, 
                                                                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, 
                                                                        "", 0, 0)).Result;

                //Set the validation log
                using (Task.Run(( ) => RemoteDataAccessServiceWrapper.GetData(
                                            "update_common_validation_log_values_p", false, (int)MethEnumerators.ValidationProgramAreas.InventoryDelete,
                                            Convert.ToInt32(outputParams[5].Value), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result)
                {
                }

						
                // If there's a problem...
				if (Convert.ToInt32(outputParams[6].Value.ToString()) < 0) 
                {
					// On failure the grid is left as it was and the bottle stays listed. On
					// success RetrieveBottles reloads it. The validation log above is written in
					// both cases, because it runs before this check.
					System.Windows.Forms.MessageBox.Show("Could not delete the bottle successfully.", "Delete Failed");
				}
				else
				{
					//Bind the grid control
					RetrieveBottles();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region ValidateDelete
		/// <summary>
		/// Only an untouched bottle can be deleted: status id 1 and a current amount equal to the
		/// starting amount. For example, 500 of 500 passes and 499.5 of 500 is refused. The user
		/// must then confirm with Yes.
		/// </summary>
		private bool ValidateDelete()
		{
			string METHOD_NAME = "ValidateDelete";

			try
			{
				
				// With no remembered row there is no delete, and no message is shown.
				if (currentRowView == null) return false;
				
				int bottleStatusId = int.Parse(currentRowView["bottle_status_id"].ToString());

				// Parsed with the current culture from the row's text and compared exactly below,
				// so 500 and 500.0 match but 499.99 does not.
				double currentAmount = double.Parse(currentRowView["current_amt"].ToString());
				double startingAmount = double.Parse(currentRowView["starting_amt"].ToString());

				if (bottleStatusId != 1 ||
					currentAmount != startingAmount)
				{
					System.Windows.Forms.MessageBox.Show("This bottle already has some activity against it. You cannot delete this bottle from inventory.", "Cannot Delete Bulk Bottle!");
					return false;
				}
			
				// Only an explicit No blocks the delete here. Yes falls through to true.
				if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete this bottle from Bulk Inventory?", "Confirm Delete", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
					return false;

				return true;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region grdDetails_MouseClick
		private void grdDetails_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string METHOD_NAME = "grdDetails_MouseClick";

			try
			{
				// ERROR CHECK
				if (grdDetails.DataRows.Count <= 0) return;

				// Clicking again on a row that is already current raises no PositionChanged. This
				// handler rereads cm.Current so the preview updates anyway.
				if (grdDetails.SelectedRows.Count > 0)
				{
					// cm is null until the first bind, and Position is -1 while no bottle has been
					// picked.
					if (cm !=null && cm.Position >= 0)
					{
						currentRowView = (DataRowView) cm.Current;					
						CalculateNewVolume();
					}
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#endregion

		#region ValidateByUser
		/// <summary>
		/// Maps the program area to a preference name and a prompt. Only InventoryAdmin and
		/// InventoryDelete are mapped, and for any other area the preference name stays "". The
		/// dialog is always opened with the InventoryDelete security action.
		/// </summary>
		private bool ValidateByUser(Solsalio.Common.MethEnumerators.ValidationProgramAreas vpa)
		{
			string METHOD_NAME = "ValidateByUser";
			try
			{
				string VorN = "";
				string msg = "";
				switch (vpa)
				{
					case MethEnumerators.ValidationProgramAreas.InventoryAdmin:
						VorN = "RequireValidationOnInventoryAddition";
						msg = "Please Validate Bulk Inventory Addition";
						break;
					case MethEnumerators.ValidationProgramAreas.InventoryDelete:
						VorN = "RequireValidationOnInventoryDelete";
						msg = "Please Validate Bulk Inventory Deletion";
						break;
				}

				bool valAdd = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference(VorN);

				if(valAdd)
				{
					// The prompt text comes from the switch above, and the using block disposes
					// the dialog after its result is read.
					using (BaseValidationForm validation = new BaseValidationForm(msg, false,
						((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
						((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserDisplayID,
						4,
						"",
						MainSDIForm.Server,
						((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject), 
						(int)MethEnumerators.ValidationProgramAreas.InventoryDelete, 
						-1
						))
					{

						DialogResult dl = validation.ShowDialog();

						ValidationResults vr = validation.validationResult;

						Int32 ValidatingUser = validation.ValidatedUserID;
				
						// A successful validation falls out of this empty branch to the final
						// return true.
						if(dl == DialogResult.OK && vr == ValidationResults.Success)
						{
						}
						else
						{
							// Cancelling the dialog or failing the validation blocks the action.
							// When the preference is off, the method returns true without asking.
							return false;
						}
					}
				}
				return true;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion
		#endregion
	}
}
