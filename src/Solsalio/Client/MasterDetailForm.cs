/*
 * A base screen that shows a read-only master grid above a read-only detail grid, with a footer
 * under each grid that counts its rows and a Save and Close button bar along the bottom.
 * InitializeComponent builds the whole layout and wires the grid, button and resize events to the
 * handlers below. Each grid's DataRowsChanged event rewrites its footer label, so the counts track
 * every rebind. Saving and the grid init and bind steps are empty virtual methods for derived
 * screens to fill in. Every handler shares one error pattern: a TortaraException gets this method
 * pushed onto its call stack, and any other exception is wrapped with the class and method name
 * before Error.Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using PureComponents.NicePanel;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for MasterDetailForm.
	/// </summary>
	public class MasterDetailForm : MethCenteredSDIChildDoc
	{
		/// <summary>
		/// Fields are protected so derived screens can fill, bind and retitle the grids, labels and
		/// buttons.
		/// </summary>
		protected Tortara.Framework.Controls.NPanel pnlTop;
		protected Tortara.Framework.Controls.NPanel pnlBottom;
		protected Tortara.Framework.Controls.NNicePanel pnlDetails;
		/// <summary>
		/// pnlGrids fills the space the top, details and button panels leave. Inside it,
		/// pnlMasterGrid is docked to the top with HeightFactor 0.45, and pnlDetailGrid fills the
		/// rest with 0.55. Both are the only panels here with CanGrowVertically set.
		/// </summary>
		protected Tortara.Framework.Controls.NPanel pnlGrids;
		protected Tortara.Framework.Controls.NPanel pnlDetailGrid;
		protected Tortara.Framework.Controls.NPanel pnlMasterGrid;
		/// <summary>
		/// Read-only, with one row selectable at a time and the row selector pane hidden. Its
		/// DataRowsChanged event is the only thing that updates lblMasterFooter.
		/// </summary>
		protected Tortara.Framework.Controls.NGrid grdMaster;
		/// <summary>
		/// Assigned as grdMaster.DataRowTemplate; columnManagerRow1 is added to grdMaster's fixed
		/// header rows. dataRowTemplate2 and columnManagerRow2 fill the same roles for grdDetail.
		/// </summary>
		protected Xceed.Grid.DataRow dataRowTemplate1;
		protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
		protected Tortara.Framework.Controls.NGrid grdDetail;
		protected Xceed.Grid.DataRow dataRowTemplate2;
		protected Xceed.Grid.ColumnManagerRow columnManagerRow2;
		protected Tortara.Framework.Controls.NButton btnClose;
		/// <summary>
		/// Wired to btnSave_Click, whose body is empty, so Save does nothing until a derived screen
		/// overrides it.
		/// </summary>
		protected Tortara.Framework.Controls.NButton btnSave;
		/// <summary>
		/// Created empty in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Used as the class part of every call-stack entry and wrapped error raised in this form.
		/// </summary>
		private string CLASS_NAME = "MasterDetailForm";
		protected Tortara.Framework.Controls.NGroupBox grpMaster;
		protected Tortara.Framework.Controls.NPanel pnlMasterFooter;
		protected Tortara.Framework.Controls.NLabel lblMasterFooter;
		protected Tortara.Framework.Controls.NPanel pnlDetailFooter;
		protected Tortara.Framework.Controls.NLabel lblDetailFooter;
		protected Tortara.Framework.Controls.NGroupBox grpDetails;

		/// <summary>
		/// pnlMain is not declared here, yet InitializeComponent adds the four outer panels to it
		/// and gives it 8 pixels of padding.
		/// </summary>
		public MasterDetailForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unhooks the Resize handler attached in InitializeComponent so the override below
				// no longer runs while the child controls are being torn down.
				this.Resize -= new System.EventHandler(this.CenteredSdiChildDoc_Resize);
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both the disposing and finalizer paths, so the base class always gets its
			// own cleanup.
			base.Dispose( disposing );
		}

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
			PureComponents.NicePanel.PanelHeaderStyle headerStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.grpMaster = new Tortara.Framework.Controls.NGroupBox();
			this.grdMaster = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.pnlMasterFooter = new Tortara.Framework.Controls.NPanel();
			this.lblMasterFooter = new Tortara.Framework.Controls.NLabel();
			this.pnlBottom = new Tortara.Framework.Controls.NPanel();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
			this.pnlGrids = new Tortara.Framework.Controls.NPanel();
			this.pnlDetailGrid = new Tortara.Framework.Controls.NPanel();
			this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
			this.grdDetail = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate2 = new Xceed.Grid.DataRow();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.pnlDetailFooter = new Tortara.Framework.Controls.NPanel();
			this.lblDetailFooter = new Tortara.Framework.Controls.NLabel();
			this.pnlMasterGrid = new Tortara.Framework.Controls.NPanel();
			this.pnlMain.SuspendLayout();
			this.grpMaster.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.pnlMasterFooter.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlGrids.SuspendLayout();
			this.pnlDetailGrid.SuspendLayout();
			this.grpDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			this.pnlDetailFooter.SuspendLayout();
			this.pnlMasterGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrids);
			this.pnlMain.Controls.Add(this.pnlDetails);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.FixedHeight = 0D;
			this.pnlTop.FixedWidth = 0D;
			this.pnlTop.HeightFactor = 1D;
			this.pnlTop.Location = new System.Drawing.Point(8, 8);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(768, 30);
			this.pnlTop.TabIndex = 26;
			this.pnlTop.WidthFactor = 1D;
			// 
			// grpMaster
			// 
			this.grpMaster.AssociatedLabel = null;
			this.grpMaster.CanGrowHorizontally = false;
			this.grpMaster.CanGrowVertically = false;
			this.grpMaster.Controls.Add(this.grdMaster);
			this.grpMaster.Controls.Add(this.pnlMasterFooter);
			this.grpMaster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMaster.FixedHeight = 0D;
			this.grpMaster.FixedWidth = 0D;
			this.grpMaster.HeightFactor = 1D;
			this.grpMaster.Location = new System.Drawing.Point(0, 0);
			this.grpMaster.Name = "grpMaster";
			this.grpMaster.Required = false;
			this.grpMaster.Size = new System.Drawing.Size(768, 151);
			this.grpMaster.TabIndex = 0;
			this.grpMaster.TabStop = false;
			this.grpMaster.Text = "The Title for Master Grid goes here";
			this.grpMaster.WidthFactor = 1D;
			// 
			// grdMaster
			// 
			this.grdMaster.AllowCellNavigation = false;
			this.grdMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdMaster.DataRowTemplate = this.dataRowTemplate1;
			this.grdMaster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMaster.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdMaster.Location = new System.Drawing.Point(3, 16);
			this.grdMaster.Name = "grdMaster";
			this.grdMaster.ReadOnly = true;
			this.grdMaster.RowSelectorPane.Visible = false;
			this.grdMaster.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdMaster.Size = new System.Drawing.Size(762, 103);
			this.grdMaster.TabIndex = 0;
			this.grdMaster.DataRowsChanged += new System.EventHandler(this.grdMaster_DataRowsChanged);
			// 
			// pnlMasterFooter
			// 
			this.pnlMasterFooter.BackColor = System.Drawing.Color.Transparent;
			this.pnlMasterFooter.CanGrowHorizontally = false;
			this.pnlMasterFooter.CanGrowVertically = false;
			this.pnlMasterFooter.Controls.Add(this.lblMasterFooter);
			this.pnlMasterFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlMasterFooter.FixedHeight = 0D;
			this.pnlMasterFooter.FixedWidth = 0D;
			this.pnlMasterFooter.HeightFactor = 1D;
			this.pnlMasterFooter.Location = new System.Drawing.Point(3, 119);
			this.pnlMasterFooter.Name = "pnlMasterFooter";
			this.pnlMasterFooter.Size = new System.Drawing.Size(762, 29);
			this.pnlMasterFooter.TabIndex = 2;
			this.pnlMasterFooter.WidthFactor = 1D;
			// 
			// lblMasterFooter
			// 
			this.lblMasterFooter.AssociatedLabel = null;
			this.lblMasterFooter.Location = new System.Drawing.Point(9, 10);
			this.lblMasterFooter.Name = "lblMasterFooter";
			this.lblMasterFooter.Required = false;
			this.lblMasterFooter.Size = new System.Drawing.Size(750, 13);
			this.lblMasterFooter.TabIndex = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.FixedHeight = 0D;
			this.pnlBottom.FixedWidth = 0D;
			this.pnlBottom.HeightFactor = 1D;
			this.pnlBottom.Location = new System.Drawing.Point(8, 452);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(768, 30);
			this.pnlBottom.TabIndex = 27;
			this.pnlBottom.WidthFactor = 1D;
			// 
			// btnSave
			// 
			this.btnSave.AssociatedLabel = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CustomButton1;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(612, 4);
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
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CloseButton;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(693, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlDetails
			// 
			this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetails.CanGrowHorizontally = false;
			this.pnlDetails.CanGrowVertically = false;
			containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
			containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			containerImage1.Image = null;
			containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
			containerImage1.Transparency = 50;
			this.pnlDetails.ContainerImage = containerImage1;
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetails.FixedHeight = 0D;
			this.pnlDetails.FixedWidth = 0D;
			headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			headerImage1.Image = null;
			this.pnlDetails.FooterImage = headerImage1;
			this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.pnlDetails.FooterVisible = false;
			this.pnlDetails.ForeColor = System.Drawing.Color.Black;
			headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.TwoArrows;
			headerImage2.Image = null;
			this.pnlDetails.HeaderImage = headerImage2;
			this.pnlDetails.HeaderText = "";
			this.pnlDetails.HeaderVisible = false;
			this.pnlDetails.HeightFactor = 1D;
			this.pnlDetails.IsExpanded = true;
			this.pnlDetails.Location = new System.Drawing.Point(8, 341);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.OriginalFooterVisible = false;
			this.pnlDetails.OriginalHeight = 0;
			this.pnlDetails.Size = new System.Drawing.Size(768, 111);
			containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
			containerStyle1.BaseColor = System.Drawing.Color.Transparent;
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
			panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
			panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			panelStyle1.FooterStyle = panelHeaderStyle1;
			headerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			headerStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			headerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			headerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.ReverseGradient;
			headerStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			headerStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			headerStyle1.FlashForeColor = System.Drawing.Color.White;
			headerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			headerStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			headerStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
			panelStyle1.HeaderStyle = headerStyle1;
			this.pnlDetails.Style = panelStyle1;
			this.pnlDetails.TabIndex = 28;
			this.pnlDetails.Text = "nNicePanel1";
			this.pnlDetails.WidthFactor = 1D;
			// 
			// pnlGrids
			// 
			this.pnlGrids.BackColor = System.Drawing.Color.Transparent;
			this.pnlGrids.CanGrowHorizontally = false;
			this.pnlGrids.CanGrowVertically = false;
			this.pnlGrids.Controls.Add(this.pnlDetailGrid);
			this.pnlGrids.Controls.Add(this.pnlMasterGrid);
			this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrids.FixedHeight = 0D;
			this.pnlGrids.FixedWidth = 0D;
			this.pnlGrids.HeightFactor = 1D;
			this.pnlGrids.Location = new System.Drawing.Point(8, 38);
			this.pnlGrids.Name = "pnlGrids";
			this.pnlGrids.Size = new System.Drawing.Size(768, 303);
			this.pnlGrids.TabIndex = 29;
			this.pnlGrids.WidthFactor = 1D;
			// 
			// pnlDetailGrid
			// 
			this.pnlDetailGrid.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailGrid.CanGrowHorizontally = false;
			this.pnlDetailGrid.CanGrowVertically = true;
			this.pnlDetailGrid.Controls.Add(this.grpDetails);
			this.pnlDetailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetailGrid.FixedHeight = 0D;
			this.pnlDetailGrid.FixedWidth = 0D;
			this.pnlDetailGrid.HeightFactor = 0.55D;
			this.pnlDetailGrid.Location = new System.Drawing.Point(0, 151);
			this.pnlDetailGrid.Name = "pnlDetailGrid";
			this.pnlDetailGrid.Size = new System.Drawing.Size(768, 152);
			this.pnlDetailGrid.TabIndex = 1;
			this.pnlDetailGrid.WidthFactor = 1D;
			// 
			// grpDetails
			// 
			this.grpDetails.AssociatedLabel = null;
			this.grpDetails.CanGrowHorizontally = false;
			this.grpDetails.CanGrowVertically = false;
			this.grpDetails.Controls.Add(this.grdDetail);
			this.grpDetails.Controls.Add(this.pnlDetailFooter);
			this.grpDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpDetails.FixedHeight = 0D;
			this.grpDetails.FixedWidth = 0D;
			this.grpDetails.HeightFactor = 1D;
			this.grpDetails.Location = new System.Drawing.Point(0, 0);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Required = false;
			this.grpDetails.Size = new System.Drawing.Size(768, 152);
			this.grpDetails.TabIndex = 2;
			this.grpDetails.TabStop = false;
			this.grpDetails.Text = "The Title for Detail Grid goes here";
			this.grpDetails.WidthFactor = 1D;
			// 
			// grdDetail
			// 
			this.grdDetail.AllowCellNavigation = false;
			this.grdDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDetail.DataRowTemplate = this.dataRowTemplate2;
			this.grdDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdDetail.FixedHeaderRows.Add(this.columnManagerRow2);
			this.grdDetail.Location = new System.Drawing.Point(3, 16);
			this.grdDetail.Name = "grdDetail";
			this.grdDetail.ReadOnly = true;
			this.grdDetail.RowSelectorPane.Visible = false;
			this.grdDetail.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdDetail.Size = new System.Drawing.Size(762, 103);
			this.grdDetail.TabIndex = 0;
			this.grdDetail.VerticalAlignment = Xceed.Grid.VerticalAlignment.Stretch;
			this.grdDetail.DataRowsChanged += new System.EventHandler(this.grdDetail_DataRowsChanged);
			// 
			// pnlDetailFooter
			// 
			this.pnlDetailFooter.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailFooter.CanGrowHorizontally = false;
			this.pnlDetailFooter.CanGrowVertically = false;
			this.pnlDetailFooter.Controls.Add(this.lblDetailFooter);
			this.pnlDetailFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetailFooter.FixedHeight = 0D;
			this.pnlDetailFooter.FixedWidth = 0D;
			this.pnlDetailFooter.HeightFactor = 1D;
			this.pnlDetailFooter.Location = new System.Drawing.Point(3, 119);
			this.pnlDetailFooter.Name = "pnlDetailFooter";
			this.pnlDetailFooter.Size = new System.Drawing.Size(762, 30);
			this.pnlDetailFooter.TabIndex = 4;
			this.pnlDetailFooter.WidthFactor = 1D;
			// 
			// lblDetailFooter
			// 
			this.lblDetailFooter.AssociatedLabel = null;
			this.lblDetailFooter.Location = new System.Drawing.Point(3, 8);
			this.lblDetailFooter.Name = "lblDetailFooter";
			this.lblDetailFooter.Required = false;
			this.lblDetailFooter.Size = new System.Drawing.Size(742, 15);
			this.lblDetailFooter.TabIndex = 1;
			this.lblDetailFooter.Text = "Testing Display Label";
			// 
			// pnlMasterGrid
			// 
			this.pnlMasterGrid.BackColor = System.Drawing.Color.Transparent;
			this.pnlMasterGrid.CanGrowHorizontally = false;
			this.pnlMasterGrid.CanGrowVertically = true;
			this.pnlMasterGrid.Controls.Add(this.grpMaster);
			this.pnlMasterGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMasterGrid.FixedHeight = 0D;
			this.pnlMasterGrid.FixedWidth = 0D;
			this.pnlMasterGrid.HeightFactor = 0.45D;
			this.pnlMasterGrid.Location = new System.Drawing.Point(0, 0);
			this.pnlMasterGrid.Name = "pnlMasterGrid";
			this.pnlMasterGrid.Size = new System.Drawing.Size(768, 151);
			this.pnlMasterGrid.TabIndex = 0;
			this.pnlMasterGrid.WidthFactor = 1D;
			// 
			// MasterDetailForm
			// 
			this.Name = "MasterDetailForm";
			this.Resize += new System.EventHandler(this.CenteredSdiChildDoc_Resize);
			this.pnlMain.ResumeLayout(false);
			this.grpMaster.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.pnlMasterFooter.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlGrids.ResumeLayout(false);
			this.pnlDetailGrid.ResumeLayout(false);
			this.grpDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			this.pnlDetailFooter.ResumeLayout(false);
			this.pnlMasterGrid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Control Event Handlers

		/// <summary>
		/// btnSave_Click
		/// </summary>
		protected virtual void btnSave_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// btnClose_Click
		/// </summary>
		protected virtual void btnClose_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnClose_Click";

			try
			{
				// A Tag, when set, is passed as text to Close(string). Without one, the containing
				// ParentForm is closed, so a form with neither a Tag nor a parent ends up in the
				// generic catch below.
				if(Tag != null)
				{
					Close(Tag.ToString());
				}
				else
				{
					ParentForm.Close();
				}
			}
			catch (TortaraException netExp)
			{
				// A TortaraException raised further down is shown as it is, with this method
				// added to its call stack. Any other exception is wrapped with the class and
				// method name first.
				netExp.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(netExp);
			}
			catch (SqlException sqlExp)
			{
				// A SqlException is wrapped exactly as the general catch wraps any other
				// exception.
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlExp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, exp));
			}
		}

		/// <summary>
		/// Virtual and wired by InitializeComponent, so an override that does not call this base
		/// version leaves lblDetailFooter unchanged.
		/// </summary>
		protected virtual void grdDetail_DataRowsChanged(
			object sender,
			System.EventArgs e)
		{
			string strMethodName = "grdDetail_DataRowsChanged";

			try
			{
				// Runs whenever the detail grid's data rows change, so the count follows each
				// rebind. Zero rows shows as 0.
				lblDetailFooter.Text = "Total Number of Records : " + grdDetail.DataRows.Count.ToString();
			}
			catch (TortaraException netExp)
			{
				netExp.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(netExp);
			}
			catch (SqlException sqlExp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlExp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, exp));
			}
		}

		protected virtual void grdMaster_DataRowsChanged(
			object sender,
			System.EventArgs e)
		{
			// The same three-way catch as in btnClose_Click. This name is what reaches the call
			// stack or the wrapped error.
			string strMethodName = "grdMaster_DataRowsChanged";

			try
			{
				// Same count for the master grid. Its text has no space before the colon, unlike
				// the detail label.
				lblMasterFooter.Text = "Total Number of Records: " + grdMaster.DataRows.Count.ToString();
			}
			catch (TortaraException netExp)
			{
				netExp.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(netExp);
			}
			catch (SqlException sqlExp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlExp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, exp));
			}
		}
		#endregion

		#region Virtual Methods

		/// <summary>
		/// InitMasterGrid - Initializes the master grid
		/// </summary>
		protected virtual void InitMasterGrid()
		{
		}

		/// <summary>
		/// InitDetailGrid - Initializes the detail grid
		/// </summary>
		protected virtual void InitDetailGrid()
		{
		}

		/// <summary>
		/// BindMasterGrid - Binds data to a grid
		/// </summary>
		protected virtual void BindMasterGrid()
		{
		}

		/// <summary>
		/// BindDetailGrid - Binds data to a grid
		/// </summary>
		protected virtual void BindDetailGrid()
		{
		}

		#endregion

		#region Form Level Methods

		/// <summary>
		/// Runs on every resize of the form. Tortara.Framework.Common.Forms.CommonMethods.ResizeChild goes first, so the panels'
		/// HeightFactor values (0.45 master, 0.55 detail) share out the new height before the base
		/// class positions the document.
		/// </summary>
		protected override void CenteredSdiChildDoc_Resize(object sender, 
			System.EventArgs e)
		{
			// Overrides the base resize handler. InitializeComponent hooks it to Resize, and
			// Dispose unhooks it.
			string strMethodName = "CenteredSdiChildDoc_Resize";

			try
			{
				// With a grid area 400 high, the master panel gets about 180 and the detail panel
				// about 220.
				Tortara.Framework.Common.Forms.CommonMethods.ResizeChild(this, Height, Width);
				// Reached only if ResizeChild returns normally. If it throws, the base positioning
				// is skipped for that resize, and the error is shown by the catches below.
				base.CenteredSdiChildDoc_Resize(sender, e);
			}
			catch (TortaraException netExp)
			{
				netExp.CallStack.Push(CLASS_NAME, strMethodName);
				Error.Show(netExp);
			}
			catch (SqlException sqlExp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlExp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, exp));
			}
		}
		#endregion
	}

}
