using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using System;
using Tortara.Identity.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryOrdering;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Xceed.Grid;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public class InventoryOrderReceiving : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Form Objects
        // Main Panel Controls
        private NGroupBox nGroupBox1;
        private NGrid grdDetails;
        private System.ComponentModel.IContainer components;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NStandardCombo cboOrders;
        private NLabel nLabel2;
        private NJanusCalendar dteDateReceived;
        private NLabel nLabel1;
        private NButton btnReceive;
        private NStandardCombo cboAddItemsNotOrdered;
        private NLabel nLabel3;
        private NButton btnAddItem;
        private NGrid grdTotals;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private NLabel nLabel4;
        private NNicePanel nNicePanel1;
        private NLabel lblItemsForOrder;
        private bool isLoading = false;
        InventoryOrder currentOrder;
        DataSet dsCurrentOrderTotals;
        DataSet dsUnorderedDoses;
        private NButton btnDelete;
        private NButton btnClose;
        private NNicePanel nNicePanel2;

        #endregion Form Objects


        const string CLASS_NAME = "InventoryOrderReceiving";

        #region Solsalio Methods

        public InventoryOrderReceiving()
        {
            CenterVertically = true;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage3 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage4 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryOrderReceiving));
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.nNicePanel2 = new Tortara.Framework.Controls.NNicePanel();
            this.lblItemsForOrder = new Tortara.Framework.Controls.NLabel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cboOrders = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.dteDateReceived = new Tortara.Framework.Controls.NJanusCalendar();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nNicePanel1 = new Tortara.Framework.Controls.NNicePanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.btnReceive = new Tortara.Framework.Controls.NButton();
            this.cboAddItemsNotOrdered = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.btnAddItem = new Tortara.Framework.Controls.NButton();
            this.grdTotals = new Tortara.Framework.Controls.NGrid();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.nNicePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.nGroupBox1.SuspendLayout();
            this.nNicePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.nGroupBox1);
            this.pnlMain.Controls.Add(this.nNicePanel1);
            this.pnlMain.TabIndex = 2;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.nNicePanel2);
            this.nGroupBox1.Controls.Add(this.grdDetails);
            this.nGroupBox1.Controls.Add(this.cboOrders);
            this.nGroupBox1.Controls.Add(this.nLabel2);
            this.nGroupBox1.Controls.Add(this.dteDateReceived);
            this.nGroupBox1.Controls.Add(this.nLabel1);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(430, 450);
            this.nGroupBox1.TabIndex = 1;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Order";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // nNicePanel2
            // 
            this.nNicePanel2.AssociatedLabel = null;
            this.nNicePanel2.BackColor = System.Drawing.Color.Transparent;
            this.nNicePanel2.CanGrowHorizontally = false;
            this.nNicePanel2.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = (PureComponents.NicePanel.ImageClipArt)0;
            containerImage1.Image = null;
            containerImage1.Size = (PureComponents.NicePanel.ContainerImageSize)0;
            containerImage1.Transparency = 50;
            this.nNicePanel2.ContainerImage = containerImage1;
            this.nNicePanel2.Controls.Add(this.lblItemsForOrder);
            this.nNicePanel2.FixedHeight = 0D;
            this.nNicePanel2.FixedWidth = 0D;
            headerImage1.ClipArt = (PureComponents.NicePanel.ImageClipArt)0;
            headerImage1.Image = null;
            this.nNicePanel2.FooterImage = headerImage1;
            this.nNicePanel2.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel2.FooterVisible = false;
            this.nNicePanel2.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage2.Image = null;
            this.nNicePanel2.HeaderImage = headerImage2;
            this.nNicePanel2.HeaderText = "NPanelBase";
            this.nNicePanel2.HeaderVisible = false;
            this.nNicePanel2.HeightFactor = 1D;
            this.nNicePanel2.IsExpanded = true;
            this.nNicePanel2.Location = new System.Drawing.Point(9, 40);
            this.nNicePanel2.Name = "nNicePanel2";
            this.nNicePanel2.OriginalFooterVisible = false;
            this.nNicePanel2.OriginalHeight = 0;
            this.nNicePanel2.Required = false;
            this.nNicePanel2.Size = new System.Drawing.Size(411, 27);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = (PureComponents.NicePanel.BorderStyle)2;
            containerStyle1.CaptionAlign = (PureComponents.NicePanel.CaptionAlign)0;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
            containerStyle1.FillStyle = (PureComponents.NicePanel.FillStyle)0;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = (PureComponents.NicePanel.Shape)0;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = (PureComponents.NicePanel.FillStyle)2;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = (PureComponents.NicePanel.PanelHeaderSize)16;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = (PureComponents.NicePanel.FillStyle)1;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = (PureComponents.NicePanel.PanelHeaderSize)24;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.nNicePanel2.Style = panelStyle1;
            this.nNicePanel2.TabIndex = 5;
            this.nNicePanel2.WidthFactor = 1D;
            // 
            // lblItemsForOrder
            // 
            this.lblItemsForOrder.AssociatedLabel = null;
            this.lblItemsForOrder.AutoSize = true;
            this.lblItemsForOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItemsForOrder.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblItemsForOrder.IsDataLabel = false;
            this.lblItemsForOrder.Location = new System.Drawing.Point(3, 4);
            this.lblItemsForOrder.Name = "lblItemsForOrder";
            this.lblItemsForOrder.Required = false;
            this.lblItemsForOrder.Size = new System.Drawing.Size(198, 20);
            this.lblItemsForOrder.TabIndex = 0;
            this.lblItemsForOrder.Text = "Items for Order Number";
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = true;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(9, 70);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(411, 374);
            this.grdDetails.TabIndex = 3;
            // 
            // cboOrders
            // 
            this.cboOrders.AssociatedLabel = null;
            this.cboOrders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrders.FormattingEnabled = true;
            this.cboOrders.IsDirty = false;
            this.cboOrders.Location = new System.Drawing.Point(130, 13);
            this.cboOrders.Name = "cboOrders";
            this.cboOrders.Required = false;
            this.cboOrders.Size = new System.Drawing.Size(103, 21);
            this.cboOrders.TabIndex = 1;
            this.cboOrders.SelectedIndexChanged += new System.EventHandler(this.cboOrders_SelectedIndexChanged);
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(3, 16);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(124, 13);
            this.nLabel2.TabIndex = 2;
            this.nLabel2.Text = "Select Order to Receive:";
            // 
            // dteDateReceived
            // 
            this.dteDateReceived.AssociatedLabel = null;
            this.dteDateReceived.BindableValue = new System.DateTime(2010, 12, 3, 0, 0, 0, 0);
            // 
            // dteDateReceived.DropDownCalendar 
            // 
            this.dteDateReceived.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDateReceived.DropDownCalendar.Name = "";
            this.dteDateReceived.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDateReceived.DropDownCalendar.TabIndex = 0;
            this.dteDateReceived.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ImmediateEdit;
            this.dteDateReceived.Enabled = false;
            this.dteDateReceived.IsDirty = false;
            this.dteDateReceived.Location = new System.Drawing.Point(327, 13);
            this.dteDateReceived.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDateReceived.Name = "dteDateReceived";
            this.dteDateReceived.Nullable = true;
            this.dteDateReceived.ReadOnly = true;
            this.dteDateReceived.Required = false;
            this.dteDateReceived.Size = new System.Drawing.Size(93, 20);
            this.dteDateReceived.TabIndex = 2;
            this.dteDateReceived.Value = new System.DateTime(2010, 12, 3, 0, 0, 0, 0);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(239, 16);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(82, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Date Received:";
            // 
            // nNicePanel1
            // 
            this.nNicePanel1.AssociatedLabel = null;
            this.nNicePanel1.BackColor = System.Drawing.Color.Transparent;
            this.nNicePanel1.CanGrowHorizontally = false;
            this.nNicePanel1.CanGrowVertically = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = (PureComponents.NicePanel.ImageClipArt)0;
            containerImage2.Image = null;
            containerImage2.Size = (PureComponents.NicePanel.ContainerImageSize)0;
            containerImage2.Transparency = 50;
            this.nNicePanel1.ContainerImage = containerImage2;
            this.nNicePanel1.Controls.Add(this.btnDelete);
            this.nNicePanel1.Controls.Add(this.nLabel4);
            this.nNicePanel1.Controls.Add(this.btnReceive);
            this.nNicePanel1.Controls.Add(this.cboAddItemsNotOrdered);
            this.nNicePanel1.Controls.Add(this.nLabel3);
            this.nNicePanel1.Controls.Add(this.btnAddItem);
            this.nNicePanel1.Controls.Add(this.grdTotals);
            this.nNicePanel1.FixedHeight = 0D;
            this.nNicePanel1.FixedWidth = 0D;
            headerImage3.ClipArt = (PureComponents.NicePanel.ImageClipArt)0;
            headerImage3.Image = null;
            this.nNicePanel1.FooterImage = headerImage3;
            this.nNicePanel1.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nNicePanel1.FooterVisible = false;
            this.nNicePanel1.ForeColor = System.Drawing.Color.Black;
            headerImage4.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage4.Image = null;
            this.nNicePanel1.HeaderImage = headerImage4;
            this.nNicePanel1.HeaderText = "NPanelBase";
            this.nNicePanel1.HeaderVisible = false;
            this.nNicePanel1.HeightFactor = 1D;
            this.nNicePanel1.IsExpanded = true;
            this.nNicePanel1.Location = new System.Drawing.Point(439, 10);
            this.nNicePanel1.Name = "nNicePanel1";
            this.nNicePanel1.OriginalFooterVisible = false;
            this.nNicePanel1.OriginalHeight = 0;
            this.nNicePanel1.Required = false;
            this.nNicePanel1.Size = new System.Drawing.Size(332, 443);
            containerStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle2.BaseColor = System.Drawing.Color.Transparent;
            containerStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle2.BorderStyle = (PureComponents.NicePanel.BorderStyle)2;
            containerStyle2.CaptionAlign = (PureComponents.NicePanel.CaptionAlign)0;
            containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle2.FillStyle = (PureComponents.NicePanel.FillStyle)1;
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = (PureComponents.NicePanel.Shape)0;
            panelStyle2.ContainerStyle = containerStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle3.FillStyle = (PureComponents.NicePanel.FillStyle)2;
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle3.Size = (PureComponents.NicePanel.PanelHeaderSize)16;
            panelStyle2.FooterStyle = panelHeaderStyle3;
            panelHeaderStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle4.FillStyle = (PureComponents.NicePanel.FillStyle)1;
            panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle4.Size = (PureComponents.NicePanel.PanelHeaderSize)24;
            panelStyle2.HeaderStyle = panelHeaderStyle4;
            this.nNicePanel1.Style = panelStyle2;
            this.nNicePanel1.TabIndex = 2;
            this.nNicePanel1.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(254, 414);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "&Delete Order";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(3, 6);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(326, 53);
            this.nLabel4.TabIndex = 12;
            this.nLabel4.Text = resources.GetString("nLabel4.Text");
            // 
            // btnReceive
            // 
            this.btnReceive.AssociatedLabel = null;
            this.btnReceive.AssociatedMenuName = null;
            this.btnReceive.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnReceive.Enabled = false;
            this.btnReceive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReceive.Location = new System.Drawing.Point(169, 414);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Required = false;
            this.btnReceive.Size = new System.Drawing.Size(79, 23);
            this.btnReceive.TabIndex = 7;
            this.btnReceive.Text = "&Receive Order";
            this.btnReceive.UseVisualStyleBackColor = true;
            this.btnReceive.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // cboAddItemsNotOrdered
            // 
            this.cboAddItemsNotOrdered.AssociatedLabel = null;
            this.cboAddItemsNotOrdered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddItemsNotOrdered.FormattingEnabled = true;
            this.cboAddItemsNotOrdered.IsDirty = false;
            this.cboAddItemsNotOrdered.Location = new System.Drawing.Point(6, 387);
            this.cboAddItemsNotOrdered.Name = "cboAddItemsNotOrdered";
            this.cboAddItemsNotOrdered.Required = false;
            this.cboAddItemsNotOrdered.Size = new System.Drawing.Size(242, 21);
            this.cboAddItemsNotOrdered.TabIndex = 5;
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(3, 367);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(245, 17);
            this.nLabel3.TabIndex = 7;
            this.nLabel3.Text = "Add item numbers received but not ordered:";
            // 
            // btnAddItem
            // 
            this.btnAddItem.AssociatedLabel = null;
            this.btnAddItem.AssociatedMenuName = null;
            this.btnAddItem.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnAddItem.Enabled = false;
            this.btnAddItem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddItem.Location = new System.Drawing.Point(254, 385);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Required = false;
            this.btnAddItem.Size = new System.Drawing.Size(75, 23);
            this.btnAddItem.TabIndex = 6;
            this.btnAddItem.Text = "Add &Item";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // grdTotals
            // 
            this.grdTotals.AllowCellNavigation = true;
            this.grdTotals.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdTotals.DataRowTemplate = this.dataRow1;
            this.grdTotals.FixedColumnSplitter.Visible = false;
            this.grdTotals.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdTotals.Location = new System.Drawing.Point(3, 63);
            this.grdTotals.Name = "grdTotals";
            this.grdTotals.ReadOnly = true;
            this.grdTotals.RowSelectorPane.Visible = false;
            this.grdTotals.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdTotals.Size = new System.Drawing.Size(326, 295);
            this.grdTotals.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(693, 459);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // InventoryOrderReceiving
            // 
            this.Name = "InventoryOrderReceiving";
            this.pnlMain.ResumeLayout(false);
            this.nNicePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.nNicePanel2.ResumeLayout(false);
            this.nNicePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This method gets called when a menu item is opened
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";
            try
            {
                base.RefreshScreen();
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// This method gets called when the form is loaded.  
        /// </summary>
        /// <param name="arguments"> The arguments are string parameters passed to the form.</param>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            { InitForm(); }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void LoadListAndCombos()
        {
            string METHOD_NAME = "LoadListAndCombos";
            try
            {
                // New Query for order numbers
                List<Tuple<string, int>> orderedItems = Task.Run(()=> InventoryOrderServiceWrapper.GetOrderList()).Result;

                cboOrders.DisplayMember = "Item1";
                cboOrders.ValueMember = "Item2";

                BindingSource bs = new System.Windows.Forms.BindingSource();

                bs.DataSource = orderedItems;
                cboOrders.DataSource = bs;
                cboOrders.SelectedIndex = -1;
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void InitForm()
        {
            string METHOD_NAME = "InitForm";
            try
            {
                isLoading = true;

                dteDateReceived.BindableValue = DateTime.Now;

                LoadListAndCombos();


                nNicePanel1.Enabled = false;

                isLoading = false;
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            { InitForm(); }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets up the datagrid controls to display data in a more usable format
        /// </summary>
        private void BindGrids()
        {
            string METHOD_NAME = "BindGrids";
            try
            {
                grdDetails.BeginInit();
                grdDetails.Columns.Clear();
                DataBoundColumn dtbDosesAllowedID = new DataBoundColumn("InventoryDosesAllowedID");
                DataBoundColumn dtbHdrID = new DataBoundColumn("InventoryOrderHdrID");
                DataBoundColumn dtbPharmacyName = new DataBoundColumn("LongDesc");
                DataBoundColumn dtbQuantityOrdered = new DataBoundColumn("QuantityOrdered");
                DataBoundColumn dtbQuantityReceived = new DataBoundColumn("QuantityReceived");
                DataBoundColumn dtbQuantityShipped = new DataBoundColumn("QuantityShipped");
                DataBoundColumn dtbNDC = new DataBoundColumn("ShortDesc");
                DataBoundColumn dtbDrugTypeID = new DataBoundColumn("DrugTypeID");
                DataBoundColumn dtbDoseTypeID = new DataBoundColumn("DoseTypeID");
                DataBoundColumn dtbDosesInBottle = new DataBoundColumn("DosesInBottle");
                DataBoundColumn dtbDoseAmount = new DataBoundColumn("DoseAmount");
                DataBoundColumn dtbDoseFormID = new DataBoundColumn("DoseFormID");
                DataBoundColumn dtbMinimumQuantity = new DataBoundColumn("MinimumQuantity");
                DataBoundColumn dtbSequenceID = new DataBoundColumn("SequenceID");
                dtbDoseAmount.Visible = false;
                dtbDosesInBottle.Visible = false;
                dtbDrugTypeID.Visible = false;
                dtbDoseTypeID.Visible = false;
                dtbDoseFormID.Visible = false;
                dtbMinimumQuantity.Visible = false;
                dtbSequenceID.Visible = false;
                dtbDosesAllowedID.Visible = false;
                dtbDosesAllowedID.ReadOnly = true;
                dtbHdrID.Visible = false;
                dtbHdrID.ReadOnly = true;
                dtbPharmacyName.Visible = false;
                dtbPharmacyName.VisibleIndex = 1;
                dtbPharmacyName.Title = "Description";
                dtbPharmacyName.ReadOnly = true;
                dtbPharmacyName.Width = 240;
                dtbNDC.Visible = true;
                dtbNDC.VisibleIndex = 0;
                dtbNDC.Title = "Item";
                dtbNDC.ReadOnly = true;
                dtbNDC.Width = 90;
                dtbQuantityOrdered.Visible = true;
                dtbQuantityOrdered.VisibleIndex = 2;
                dtbQuantityOrdered.Title = "Quantity Ordered";
                dtbQuantityOrdered.ReadOnly = true;
                dtbQuantityOrdered.Width = 98;
                dtbQuantityShipped.Visible = true;
                dtbQuantityShipped.ReadOnly = false;
                dtbQuantityShipped.VisibleIndex = 3;
                dtbQuantityShipped.Title = "Quantity Shipped";
                dtbQuantityShipped.Width = 98;
                dtbQuantityReceived.Visible = true;
                dtbQuantityReceived.ReadOnly = false;
                dtbQuantityReceived.VisibleIndex = 4;
                dtbQuantityReceived.Title = "Quantity Received";
                dtbQuantityReceived.Width = 103;
                grdDetails.Columns.Add(dtbDosesAllowedID);
                grdDetails.Columns.Add(dtbHdrID);
                grdDetails.Columns.Add(dtbPharmacyName);
                grdDetails.Columns.Add(dtbQuantityOrdered);
                grdDetails.Columns.Add(dtbQuantityReceived);
                grdDetails.Columns.Add(dtbQuantityShipped);
                grdDetails.Columns.Add(dtbNDC);
                grdDetails.Columns.Add(dtbDosesInBottle);
                grdDetails.Columns.Add(dtbDrugTypeID);
                grdDetails.Columns.Add(dtbDoseTypeID);
                grdDetails.Columns.Add(dtbDoseAmount);
                grdDetails.Columns.Add(dtbDoseFormID);
                grdDetails.Columns.Add(dtbMinimumQuantity);
                grdDetails.Columns.Add(dtbSequenceID);

                grdDetails.DataSource = currentOrder.OrderDetailItems;

                this.grdDetails.DataRowTemplate.Cells["QuantityReceived"].ValueChanged += new System.EventHandler(this.cell_ValueChanged);


                grdDetails.EndInit();

                grdTotals.BeginInit();
                grdTotals.Columns.Clear();
                DataBoundColumn dtbLabel = new DataBoundColumn("label_desc");
                DataBoundColumn dtbBottles = new DataBoundColumn("total_bottles");
                DataBoundColumn dtbMG = new DataBoundColumn("total_mgs");
                DataBoundColumn dtbFormID = new DataBoundColumn("form_id");
                DataBoundColumn dtbFormDescription = new DataBoundColumn("form_description");
                DataBoundColumn dtbSeq = new DataBoundColumn("sequence_id");
                dtbFormID.Visible = false;
                dtbFormDescription.Visible = false;
                dtbSeq.Visible = false;
                dtbLabel.Width = 170;
                dtbLabel.Title = "";
                dtbLabel.ReadOnly = true;
                dtbLabel.VisibleIndex = 1;
                dtbBottles.Width = 60;
                dtbBottles.Title = "Bottles";
                dtbBottles.ReadOnly = false;
                dtbBottles.VisibleIndex = 2;
                dtbMG.Width = 75;
                dtbMG.Title = "mgs";
                dtbMG.ReadOnly = false;
                dtbMG.VisibleIndex = 3;
                grdTotals.Columns.Add(dtbLabel);
                grdTotals.Columns.Add(dtbBottles);
                grdTotals.Columns.Add(dtbMG);
                grdTotals.Columns.Add(dtbFormID);
                grdTotals.Columns.Add(dtbFormDescription);
                grdTotals.Columns.Add(dtbSeq);


                grdTotals.DataSource = dsCurrentOrderTotals.Tables[0];
                grdTotals.DataRowTemplateStyles.Clear();
                VisualGridElementStyle newstyle1 = new VisualGridElementStyle();
                VisualGridElementStyle newstyle2 = new VisualGridElementStyle();
                VisualGridElementStyle newstyle3 = new VisualGridElementStyle();
                grdTotals.DataRowTemplateStyles.Add(newstyle1);
                grdTotals.DataRowTemplateStyles.Add(newstyle2);
                grdTotals.DataRowTemplateStyles.Add(newstyle3);

                grdTotals.DataRowTemplateStyles[0].BackColor = Color.Gray;
                grdTotals.DataRowTemplateStyles[1].BackColor = Color.Gray;
                grdTotals.DataRowTemplateStyles[2].BackColor = Color.White;

                for (int i = 1; i <= grdTotals.DataRows.Count; i++)
                {
                    if (i % 3 == 0)
                    {
                        grdTotals.DataRows[i - 1].ReadOnly = false;
                        grdTotals.DataRows[i - 1].AllowCellNavigation = true;
                    }
                    else
                    {
                        grdTotals.DataRows[i - 1].ReadOnly = true;
                        grdTotals.DataRows[i - 1].AllowCellNavigation = false;
                    }
                }

                grdTotals.EndInit();

            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion Solsalio Methods

        #region Custom Methods

        private void cboOrders_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "cboOrders_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    isLoading = true;

                    int order = Convert.ToInt32(cboOrders.SelectedValue);
                    currentOrder = Task.Run(() => InventoryOrderServiceWrapper.GetOrderForReceipt(order)).Result;
                    dsCurrentOrderTotals = Task.Run(()=>InventoryOrderServiceWrapper.RetrieveOrderTotals(order)).Result;

                    BindGrids();

                    lblItemsForOrder.Text = "Items for Order Number " + currentOrder.OrderNumber.ToString();
                    cboOrders.Enabled = false;

                    dsUnorderedDoses = Task.Run(()=> InventoryOrderServiceWrapper.RetrieveUnorderedDoses(order)).Result;
                    cboAddItemsNotOrdered.DataSource = dsUnorderedDoses.Tables[0];
                    cboAddItemsNotOrdered.DisplayMember = "full_desc";
                    cboAddItemsNotOrdered.ValueMember = "id";

                    btnReceive.Enabled = true;
                    btnAddItem.Enabled = true;
                    btnDelete.Enabled = true;

                    if (cboOrders.SelectedIndex > -1)
                    {
                        this.nNicePanel1.Enabled = true;
                    }
                    isLoading = false;
                }
            }
            catch (TortaraException netEx)
            {
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }

        }

        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                DialogResult result = DialogResult.Yes;
                if(grdDetails.DataRows.Count > 0)
                {
                    result = MessageBox.Show("This order has not been accepted into Inventory.  Are you sure you want to close without Accepting this Inventory Order?", "Close without Accepting Order?", MessageBoxButtons.YesNo);
                }
                
                if (result == DialogResult.Yes)
                {
                    Close(Tag.ToString());
                } 
            }
            catch (TortaraException netEx)
            {
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private bool ValidateOrder()
        {
            string METHOD_NAME = "ValidateOrder";
            try
            {
                int qtyBt = 0, totalBt = 0;
                double qtyMg = 0, totalMg = 0;

                for (int i = 1; i <= grdTotals.DataRows.Count; i++)
                {
                    switch (i % 3)
                    {
                        case 1:
                            if (qtyBt != totalBt || qtyMg != totalMg)
                            {
                                return false;
                            }
                            qtyBt = 0;
                            totalBt = 0;
                            qtyMg = 0;
                            totalMg = 0;
                            break;
                        case 2:
                            qtyBt = Convert.ToInt32(dsCurrentOrderTotals.Tables[0].Rows[i - 1]["total_bottles"].ToString());
                            qtyMg = Convert.ToDouble(dsCurrentOrderTotals.Tables[0].Rows[i - 1]["total_mgs"].ToString());
                            break;
                        case 0:
                            totalBt = Convert.ToInt32(dsCurrentOrderTotals.Tables[0].Rows[i - 1]["total_bottles"].ToString());
                            totalMg = Convert.ToDouble(dsCurrentOrderTotals.Tables[0].Rows[i - 1]["total_mgs"].ToString());
                            break;
                    }
                }

                if (qtyBt != totalBt || qtyMg != totalMg)
                {
                    return false;
                }
                return true;
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void CalculateComputedValues()
        {
            string METHOD_NAME = "CalculateComputedValues";
            Hashtable totals_bt = new Hashtable();
            Hashtable totals_mg = new Hashtable();
            int doseFormID = 0, tempBt = 0;
            double tempMg = 0;
            try
            {
                foreach (InventoryOrderItem item in currentOrder.OrderDetailItems)
                {
                    if (totals_bt.Contains(item.DoseFormID))
                    {
                        tempBt = (int)totals_bt[item.DoseFormID];
                        tempMg = (double)totals_mg[item.DoseFormID];
                        tempBt += item.QuantityReceived;
                        tempMg += item.DoseAmount * item.QuantityReceived * item.DosesInBottle;
                        totals_bt[item.DoseFormID] = tempBt;
                        totals_mg[item.DoseFormID] = tempMg;
                    }
                    else
                    {
                        totals_bt.Add(item.DoseFormID, item.QuantityReceived);
                        totals_mg.Add(item.DoseFormID, item.DoseAmount * item.QuantityReceived * item.DosesInBottle);
                    }
                }

                doseFormID = 0;
                for (int i = 1; i <= grdTotals.DataRows.Count; i++)
                {
                    if (i % 3 == 2)
                    {
                        doseFormID = Convert.ToInt32(dsCurrentOrderTotals.Tables[0].Rows[i - 1]["form_id"]);
                        dsCurrentOrderTotals.Tables[0].Rows[i - 1]["total_bottles"] = totals_bt[doseFormID];
                        dsCurrentOrderTotals.Tables[0].Rows[i - 1]["total_mgs"] = totals_mg[doseFormID];
                    }
                }
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void AddDoseToOrder()
        {
            string METHOD_NAME = "AddDoseToOrder";
            try
            {
                InventoryOrderItem item = new InventoryOrderItem();
                item.InventoryDosesAllowedID = Convert.ToInt32(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["id"]);
                item.DoseAmount = Convert.ToDouble(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["dose_amount"]);
                item.DoseFormID = Convert.ToInt32(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["dose_form_id"]);
                item.DosesInBottle = Convert.ToInt32(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["doses_in_bottle"]);
                item.DoseTypeID = Convert.ToInt32(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["dose_type_id"]);
                item.DrugTypeID = Convert.ToInt32(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["drug_type_id"]);
                item.ShortDesc = Convert.ToString(dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex]["short_desc"]);
                item.QuantityOrdered = 0;
                item.QuantityReceived = 0;
                item.QuantityShipped = 0;

                currentOrder.OrderDetailItems.Add(item);
                dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex].Delete();
                dsUnorderedDoses.Tables[0].Rows[cboAddItemsNotOrdered.SelectedIndex].AcceptChanges();
                cboAddItemsNotOrdered.SelectedIndex = 0;

                grdDetails.BeginInit();
                grdDetails.DataSource = null;
                grdDetails.DataSource = currentOrder.OrderDetailItems;
                grdDetails.EndInit();
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnAccept_Click(System.Object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnAccept_Click";
            try
            {
                if (ValidateOrder())
                {
                    QuickText qNote = new QuickText("Comment", "Enter any notes or comments for this order.");
                    if (qNote.ShowDialog() != DialogResult.Cancel)
                    {
                        currentOrder.ReceivedOrderCommentText = qNote.NoteText;
                        currentOrder.ReceivedBy = ((App)MainSDIForm.appObject).UserID;
                        currentOrder.ReceivedDate = DateTime.Now;
                        if (ReceiveInventoryOrder())
                        {
                            if (MessageBox.Show("Would you like to view the Inventory Order Receipt report?", "View Report?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                ViewOrderReport(cboOrders.Text);
                            }
                            Close(Tag.ToString());
                        }
                        else
                        {
                            MessageBox.Show("Error occurred receiving the order.  Please review the order details and try again.");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("The quantities computed from the 'Quantities Received' column in the Order Table does not match the 'Actual Quantities' entered in the Totals Table.  Please determine the reason for the difference(s) and make correction(s) before continuing.");
                }
            }
            catch (TortaraException netEx)
            {
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private bool ReceiveInventoryOrder()
        {
            string METHOD_NAME = "ReceiveInventoryOrder";
            try
            {
                //Set your Workstation Id here
                currentOrder.workstationID = ((App)MainSDIForm.appObject).MachineName;
                return Task.Run(()=> InventoryOrderServiceWrapper.ReceiveInventoryOrder(currentOrder)).Result;
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void cell_ValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "cell_ValueChanged";
            try
            {
                if (!isLoading)
                 {
                    CalculateComputedValues();
                }
            }
            catch (TortaraException netEx)
            {
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnAddItem_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnAddItem_Click";
            try
            {
                if (cboAddItemsNotOrdered.SelectedIndex > 0)
                {
                    AddDoseToOrder();
                }
            }
            catch (TortaraException netEx)
            {
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnDelete_Click";
            try
            {
                if (MessageBox.Show("This will permanently delete this order.\n\nAre you sure you want to delete this order?", "Delete Order", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (Task.Run(()=> InventoryOrderServiceWrapper.DeleteInventoryOrder(currentOrder.ID)).Result == true)
                    {
                        MessageBox.Show("Order " + currentOrder.OrderNumber + " has been deleted.");
                        isLoading = true;
                        grdDetails.DataBindings.Clear();
                        grdDetails.Clear();
                        grdTotals.DataBindings.Clear();
                        grdTotals.Clear();
                        cboOrders.Enabled = true;
                        LoadListAndCombos();
                        isLoading = false;
                        lblItemsForOrder.Text = "";
                    }
                }
            }
            catch (TortaraException netEx)
            {
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void ViewOrderReport(string orderNumber)
        {
            const string METHOD_NAME = "ViewOrderReport";
            const int REPORT_ID = 606;

            try
            {
                object[] args = new object[] { orderNumber, null, null };

                Solsalio.Common.Forms.Common.ViewReport(MainSDIForm.appObject, (Tortara.Framework.Forms.SdiForm)MainSDIForm, REPORT_ID, args);
            }
            catch (TortaraException netEx)
            {
                //TortaraException is always rethrown to be handled by Global Error Logging
                // DO NOT edit or remove these two lines of code
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                //DB Exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                //General exceptions wrapped and rethrown to be handled by Global Error Logging
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion Custom Methods


    }
}
