using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using PureComponents.NicePanel;
using Xceed.Grid;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for BillingChargeMgmt.
    /// </summary>
    public partial class BillingChargeMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ContainerImage containerImage1 = new ContainerImage();
            HeaderImage headerImage1 = new HeaderImage();
            HeaderImage headerImage2 = new HeaderImage();
            PanelStyle panelStyle2 = new PanelStyle();
            ContainerStyle containerStyle1 = new ContainerStyle();
            PanelHeaderStyle panelHeaderStyle1 = new PanelHeaderStyle();
            PanelHeaderStyle panelHeaderStyle2 = new PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingChargeMgmt));
            this.gbBillingDetail = new Tortara.Framework.Controls.NGroupBox();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.lblPayerCalc = new Tortara.Framework.Controls.NLabel();
            this.lblPatientCalc = new Tortara.Framework.Controls.NLabel();
            this.lblOriginalPayerResponsibilityVal = new Tortara.Framework.Controls.NLabel();
            this.lblOriginalPatientResponsibilityVal = new Tortara.Framework.Controls.NLabel();
            this.lblOriginalPatientResponsibility = new Tortara.Framework.Controls.NLabel();
            this.lblOriginalPayerResponsibility = new Tortara.Framework.Controls.NLabel();
            this.lblDiscount = new Tortara.Framework.Controls.NLabel();
            this.lblChargeTotal = new Tortara.Framework.Controls.NLabel();
            this.ntxtPayerResponsibility = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPatientResponsibility = new Tortara.Framework.Controls.NLabel();
            this.lblPayerResponsibility = new Tortara.Framework.Controls.NLabel();
            this.ntxtPatientResponsibility = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblChargeTotalVal = new Tortara.Framework.Controls.NLabel();
            this.lblDiscountVal = new Tortara.Framework.Controls.NLabel();
            this.btnPatientSearch = new Tortara.Framework.Controls.NButton();
            this.txtPatientID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblTopPatientId = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.gbBillableItems = new Tortara.Framework.Controls.NGroupBox();
            this.btnChargeStatus = new Tortara.Framework.Controls.NButton();
            this.btnRegenAll = new Tortara.Framework.Controls.NButton();
            this.btnRegenSelected = new Tortara.Framework.Controls.NButton();
            this.btnDeleteAll = new Tortara.Framework.Controls.NButton();
            this.btnDeleteSelected = new Tortara.Framework.Controls.NButton();
            this.lblTotDiscountVal = new Tortara.Framework.Controls.NLabel();
            this.lblTotalVal = new Tortara.Framework.Controls.NLabel();
            this.lblPayerTotalVal = new Tortara.Framework.Controls.NLabel();
            this.lblPatientTotalVal = new Tortara.Framework.Controls.NLabel();
            this.lblTotDiscount = new Tortara.Framework.Controls.NLabel();
            this.lblTotal = new Tortara.Framework.Controls.NLabel();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.lblPayerTotal = new Tortara.Framework.Controls.NLabel();
            this.lblPatientTotal = new Tortara.Framework.Controls.NLabel();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.gbBillingCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.grpPayCat = new Tortara.Framework.Controls.NGroupBox();
            this.rbtnCategory = new Tortara.Framework.Controls.NRadioButton();
            this.rbtnPayer = new Tortara.Framework.Controls.NRadioButton();
            this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.btnUnSelectAll = new Tortara.Framework.Controls.NButton();
            this.btnViewExisting = new Tortara.Framework.Controls.NButton();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.btnGenerateNew = new Tortara.Framework.Controls.NButton();
            this.btnSelectAll = new Tortara.Framework.Controls.NButton();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.clbServices = new Tortara.Framework.Controls.NCheckedListBox();
            this.lblServices = new Tortara.Framework.Controls.NLabel();
            this.pnlMain.SuspendLayout();
            this.gbBillingDetail.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.gbBillableItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.gbBillingCriteria.SuspendLayout();
            this.grpPayCat.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.gbBillingDetail);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.gbBillableItems);
            this.pnlMain.Controls.Add(this.gbBillingCriteria);
            this.pnlMain.TabIndex = 0;
            //
            // gbBillingDetail
            //
            this.gbBillingDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBillingDetail.AssociatedLabel = null;
            this.gbBillingDetail.CanGrowHorizontally = false;
            this.gbBillingDetail.CanGrowVertically = false;
            this.gbBillingDetail.Controls.Add(this.pnlDetails);
            this.gbBillingDetail.FixedHeight = 0;
            this.gbBillingDetail.FixedWidth = 0;
            this.gbBillingDetail.HeightFactor = 1;
            this.gbBillingDetail.Location = new System.Drawing.Point(4, 367);
            this.gbBillingDetail.Name = "gbBillingDetail";
            this.gbBillingDetail.Required = false;
            this.gbBillingDetail.Size = new System.Drawing.Size(778, 80);
            this.gbBillingDetail.TabIndex = 2;
            this.gbBillingDetail.TabStop = false;
            this.gbBillingDetail.Text = "Charge Detail";
            this.gbBillingDetail.WidthFactor = 1;
            //
            // pnlDetails
            //
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Original;
            containerImage1.Transparency = ((byte)(50));
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.lblPayerCalc);
            this.pnlDetails.Controls.Add(this.lblPatientCalc);
            this.pnlDetails.Controls.Add(this.lblOriginalPayerResponsibilityVal);
            this.pnlDetails.Controls.Add(this.lblOriginalPatientResponsibilityVal);
            this.pnlDetails.Controls.Add(this.lblOriginalPatientResponsibility);
            this.pnlDetails.Controls.Add(this.lblOriginalPayerResponsibility);
            this.pnlDetails.Controls.Add(this.lblDiscount);
            this.pnlDetails.Controls.Add(this.lblChargeTotal);
            this.pnlDetails.Controls.Add(this.ntxtPayerResponsibility);
            this.pnlDetails.Controls.Add(this.lblPayerResponsibility);
            this.pnlDetails.Controls.Add(this.ntxtPatientResponsibility);
            this.pnlDetails.Controls.Add(this.lblPatientResponsibility);
            this.pnlDetails.Controls.Add(this.lblChargeTotalVal);
            this.pnlDetails.Controls.Add(this.lblDiscountVal);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Info;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(3, 17);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(772, 60);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((byte)(123)), ((byte)(162)), ((byte)(231)));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((byte)(1)), ((byte)(45)), ((byte)(150)));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Soft;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((byte)(99)), ((byte)(117)), ((byte)(214)));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(128)));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Soft;
            panelStyle2.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((byte)(9)), ((byte)(42)), ((byte)(127)));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((byte)(172)), ((byte)(191)), ((byte)(227)));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((byte)(102)), ((byte)(145)), ((byte)(215)));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((byte)(243)), ((byte)(122)), ((byte)(1)));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(215)), ((byte)(159)));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((byte)(169)), ((byte)(198)), ((byte)(237)));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle2.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((byte)(102)), ((byte)(145)), ((byte)(215)));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((byte)(172)), ((byte)(191)), ((byte)(227)));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((byte)(9)), ((byte)(42)), ((byte)(127)));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((byte)(243)), ((byte)(122)), ((byte)(1)));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(215)), ((byte)(159)));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((byte)(215)), ((byte)(230)), ((byte)(251)));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
            panelStyle2.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle2;
            this.pnlDetails.TabIndex = 0;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1;
            //
            // lblPayerCalc
            //
            this.lblPayerCalc.AssociatedLabel = null;
            this.lblPayerCalc.AutoSize = true;
            this.lblPayerCalc.IsDataLabel = false;
            this.lblPayerCalc.Location = new System.Drawing.Point(218, 41);
            this.lblPayerCalc.Name = "lblPayerCalc";
            this.lblPayerCalc.Required = false;
            this.lblPayerCalc.Size = new System.Drawing.Size(13, 13);
            this.lblPayerCalc.TabIndex = 5;
            this.lblPayerCalc.Text = "--";
            //
            // lblPatientCalc
            //
            this.lblPatientCalc.AssociatedLabel = null;
            this.lblPatientCalc.AutoSize = true;
            this.lblPatientCalc.IsDataLabel = false;
            this.lblPatientCalc.Location = new System.Drawing.Point(218, 6);
            this.lblPatientCalc.Name = "lblPatientCalc";
            this.lblPatientCalc.Required = false;
            this.lblPatientCalc.Size = new System.Drawing.Size(13, 13);
            this.lblPatientCalc.TabIndex = 2;
            this.lblPatientCalc.Text = "--";
            //
            // lblOriginalPayerResponsibilityVal
            //
            this.lblOriginalPayerResponsibilityVal.AssociatedLabel = null;
            this.lblOriginalPayerResponsibilityVal.AutoSize = true;
            this.lblOriginalPayerResponsibilityVal.IsDataLabel = false;
            this.lblOriginalPayerResponsibilityVal.Location = new System.Drawing.Point(500, 41);
            this.lblOriginalPayerResponsibilityVal.Name = "lblOriginalPayerResponsibilityVal";
            this.lblOriginalPayerResponsibilityVal.Required = false;
            this.lblOriginalPayerResponsibilityVal.Size = new System.Drawing.Size(0, 13);
            this.lblOriginalPayerResponsibilityVal.TabIndex = 9;
            //
            // lblOriginalPatientResponsibilityVal
            //
            this.lblOriginalPatientResponsibilityVal.AssociatedLabel = null;
            this.lblOriginalPatientResponsibilityVal.AutoSize = true;
            this.lblOriginalPatientResponsibilityVal.IsDataLabel = false;
            this.lblOriginalPatientResponsibilityVal.Location = new System.Drawing.Point(500, 6);
            this.lblOriginalPatientResponsibilityVal.Name = "lblOriginalPatientResponsibilityVal";
            this.lblOriginalPatientResponsibilityVal.Required = false;
            this.lblOriginalPatientResponsibilityVal.Size = new System.Drawing.Size(0, 13);
            this.lblOriginalPatientResponsibilityVal.TabIndex = 7;
            //
            // lblOriginalPatientResponsibility
            //
            this.lblOriginalPatientResponsibility.AssociatedLabel = null;
            this.lblOriginalPatientResponsibility.AutoSize = true;
            this.lblOriginalPatientResponsibility.IsDataLabel = false;
            this.lblOriginalPatientResponsibility.Location = new System.Drawing.Point(345, 6);
            this.lblOriginalPatientResponsibility.Name = "lblOriginalPatientResponsibility";
            this.lblOriginalPatientResponsibility.Required = false;
            this.lblOriginalPatientResponsibility.Size = new System.Drawing.Size(151, 13);
            this.lblOriginalPatientResponsibility.TabIndex = 6;
            this.lblOriginalPatientResponsibility.Text = "Original Patient Responsibility: ";
            //
            // lblOriginalPayerResponsibility
            //
            this.lblOriginalPayerResponsibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOriginalPayerResponsibility.AssociatedLabel = null;
            this.lblOriginalPayerResponsibility.AutoSize = true;
            this.lblOriginalPayerResponsibility.IsDataLabel = false;
            this.lblOriginalPayerResponsibility.Location = new System.Drawing.Point(345, 41);
            this.lblOriginalPayerResponsibility.Name = "lblOriginalPayerResponsibility";
            this.lblOriginalPayerResponsibility.Required = false;
            this.lblOriginalPayerResponsibility.Size = new System.Drawing.Size(145, 13);
            this.lblOriginalPayerResponsibility.TabIndex = 8;
            this.lblOriginalPayerResponsibility.Text = "Original Payer Responsibility: ";
            //
            // lblDiscount
            //
            this.lblDiscount.AssociatedLabel = null;
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.IsDataLabel = false;
            this.lblDiscount.Location = new System.Drawing.Point(590, 6);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Required = false;
            this.lblDiscount.Size = new System.Drawing.Size(102, 13);
            this.lblDiscount.TabIndex = 10;
            this.lblDiscount.Text = "Discount/Write Off: ";
            //
            // lblChargeTotal
            //
            this.lblChargeTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChargeTotal.AssociatedLabel = null;
            this.lblChargeTotal.AutoSize = true;
            this.lblChargeTotal.IsDataLabel = false;
            this.lblChargeTotal.Location = new System.Drawing.Point(590, 41);
            this.lblChargeTotal.Name = "lblChargeTotal";
            this.lblChargeTotal.Required = false;
            this.lblChargeTotal.Size = new System.Drawing.Size(74, 13);
            this.lblChargeTotal.TabIndex = 12;
            this.lblChargeTotal.Text = "Charge Total: ";
            //
            // ntxtPayerResponsibility
            //
            this.ntxtPayerResponsibility.AcceptsReturn = true;
            this.ntxtPayerResponsibility.AllowNegative = false;
            this.ntxtPayerResponsibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtPayerResponsibility.AssociatedLabel = this.lblPayerResponsibility;
            this.ntxtPayerResponsibility.ForceDecimals = false;
            this.ntxtPayerResponsibility.HiddenText = "";
            this.ntxtPayerResponsibility.IsDirty = false;
            this.ntxtPayerResponsibility.Location = new System.Drawing.Point(122, 38);
            this.ntxtPayerResponsibility.MaxValue = 2147483647;
            this.ntxtPayerResponsibility.MinValue = 0;
            this.ntxtPayerResponsibility.Name = "ntxtPayerResponsibility";
            this.ntxtPayerResponsibility.NumberOfDecimalDigits = 2;
            this.ntxtPayerResponsibility.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.ntxtPayerResponsibility.Required = true;
            this.ntxtPayerResponsibility.ShowCutCopyPasteContextMenu = false;
            this.ntxtPayerResponsibility.Size = new System.Drawing.Size(90, 19);
            this.ntxtPayerResponsibility.TabIndex = 4;
            this.ntxtPayerResponsibility.UnderlineYOffset = 0;
            this.ntxtPayerResponsibility.Leave += new System.EventHandler(this.ntxtPayerResponsibility_Leave);
            //
            // lblPatientResponsibility
            //
            this.lblPatientResponsibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPatientResponsibility.AssociatedLabel = null;
            this.lblPatientResponsibility.AutoSize = true;
            this.lblPatientResponsibility.IsDataLabel = false;
            this.lblPatientResponsibility.Location = new System.Drawing.Point(5, 6);
            this.lblPatientResponsibility.Name = "lblPatientResponsibility";
            this.lblPatientResponsibility.Required = false;
            this.lblPatientResponsibility.Size = new System.Drawing.Size(113, 13);
            this.lblPatientResponsibility.TabIndex = 0;
            this.lblPatientResponsibility.Text = "Patient Responsibility: ";
            //
            // lblPayerResponsibility
            //
            this.lblPayerResponsibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayerResponsibility.AssociatedLabel = null;
            this.lblPayerResponsibility.AutoSize = true;
            this.lblPayerResponsibility.IsDataLabel = false;
            this.lblPayerResponsibility.Location = new System.Drawing.Point(5, 41);
            this.lblPayerResponsibility.Name = "lblPayerResponsibility";
            this.lblPayerResponsibility.Required = false;
            this.lblPayerResponsibility.Size = new System.Drawing.Size(107, 13);
            this.lblPayerResponsibility.TabIndex = 3;
            this.lblPayerResponsibility.Text = "Payer Responsibility: ";
            //
            // ntxtPatientResponsibility
            //
            this.ntxtPatientResponsibility.AcceptsReturn = true;
            this.ntxtPatientResponsibility.AllowNegative = false;
            this.ntxtPatientResponsibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtPatientResponsibility.AssociatedLabel = this.lblPatientResponsibility;
            this.ntxtPatientResponsibility.ForceDecimals = false;
            this.ntxtPatientResponsibility.HiddenText = "";
            this.ntxtPatientResponsibility.IsDirty = false;
            this.ntxtPatientResponsibility.Location = new System.Drawing.Point(122, 3);
            this.ntxtPatientResponsibility.MaxValue = 2147483647;
            this.ntxtPatientResponsibility.MinValue = 0;
            this.ntxtPatientResponsibility.Name = "ntxtPatientResponsibility";
            this.ntxtPatientResponsibility.NumberOfDecimalDigits = 2;
            this.ntxtPatientResponsibility.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.ntxtPatientResponsibility.Required = true;
            this.ntxtPatientResponsibility.ShowCutCopyPasteContextMenu = false;
            this.ntxtPatientResponsibility.Size = new System.Drawing.Size(90, 19);
            this.ntxtPatientResponsibility.TabIndex = 1;
            this.ntxtPatientResponsibility.UnderlineYOffset = 0;
            this.ntxtPatientResponsibility.Leave += new System.EventHandler(this.ntxtPatientResponsibility_Leave);
            //
            // lblChargeTotalVal
            //
            this.lblChargeTotalVal.AssociatedLabel = null;
            this.lblChargeTotalVal.AutoSize = true;
            this.lblChargeTotalVal.IsDataLabel = false;
            this.lblChargeTotalVal.Location = new System.Drawing.Point(695, 41);
            this.lblChargeTotalVal.Name = "lblChargeTotalVal";
            this.lblChargeTotalVal.Required = false;
            this.lblChargeTotalVal.Size = new System.Drawing.Size(0, 13);
            this.lblChargeTotalVal.TabIndex = 13;
            //
            // lblDiscountVal
            //
            this.lblDiscountVal.AssociatedLabel = null;
            this.lblDiscountVal.AutoSize = true;
            this.lblDiscountVal.IsDataLabel = false;
            this.lblDiscountVal.Location = new System.Drawing.Point(695, 6);
            this.lblDiscountVal.Name = "lblDiscountVal";
            this.lblDiscountVal.Required = false;
            this.lblDiscountVal.Size = new System.Drawing.Size(0, 13);
            this.lblDiscountVal.TabIndex = 11;
            //
            // btnPatientSearch
            //
            this.btnPatientSearch.AssociatedLabel = null;
            this.btnPatientSearch.AssociatedMenuName = null;
            this.btnPatientSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnPatientSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPatientSearch.Location = new System.Drawing.Point(162, 95);
            this.btnPatientSearch.Name = "btnPatientSearch";
            this.btnPatientSearch.Required = false;
            this.btnPatientSearch.Size = new System.Drawing.Size(22, 20);
            this.btnPatientSearch.TabIndex = 6;
            this.btnPatientSearch.Text = "...";
            this.btnPatientSearch.UseVisualStyleBackColor = true;
            this.btnPatientSearch.Click += new System.EventHandler(this.btnPatientSearch_Click);
            //
            // txtPatientID
            //
            this.txtPatientID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientID.AssociatedLabel = null;
            this.txtPatientID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientID.HiddenText = "";
            this.txtPatientID.IsDirty = false;
            this.txtPatientID.Location = new System.Drawing.Point(71, 96);
            this.txtPatientID.Name = "txtPatientID";
            this.txtPatientID.Required = true;
            this.txtPatientID.ShowCutCopyPasteContextMenu = false;
            this.txtPatientID.Size = new System.Drawing.Size(85, 20);
            this.txtPatientID.TabIndex = 5;
            this.txtPatientID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumIdOnly;
            this.txtPatientID.UnderlineYOffset = 0;
            //
            // lblTopPatientId
            //
            this.lblTopPatientId.AssociatedLabel = null;
            this.lblTopPatientId.AutoSize = true;
            this.lblTopPatientId.IsDataLabel = false;
            this.lblTopPatientId.Location = new System.Drawing.Point(8, 99);
            this.lblTopPatientId.Name = "lblTopPatientId";
            this.lblTopPatientId.Required = false;
            this.lblTopPatientId.Size = new System.Drawing.Size(57, 13);
            this.lblTopPatientId.TabIndex = 4;
            this.lblTopPatientId.Text = "Patient ID:";
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(676, 453);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // gbBillableItems
            //
            this.gbBillableItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBillableItems.AssociatedLabel = null;
            this.gbBillableItems.CanGrowHorizontally = false;
            this.gbBillableItems.CanGrowVertically = false;
            this.gbBillableItems.Controls.Add(this.btnChargeStatus);
            this.gbBillableItems.Controls.Add(this.btnRegenAll);
            this.gbBillableItems.Controls.Add(this.btnRegenSelected);
            this.gbBillableItems.Controls.Add(this.btnDeleteAll);
            this.gbBillableItems.Controls.Add(this.btnDeleteSelected);
            this.gbBillableItems.Controls.Add(this.lblTotDiscountVal);
            this.gbBillableItems.Controls.Add(this.lblTotalVal);
            this.gbBillableItems.Controls.Add(this.lblPayerTotalVal);
            this.gbBillableItems.Controls.Add(this.lblPatientTotalVal);
            this.gbBillableItems.Controls.Add(this.lblTotDiscount);
            this.gbBillableItems.Controls.Add(this.lblTotal);
            this.gbBillableItems.Controls.Add(this.btnEdit);
            this.gbBillableItems.Controls.Add(this.lblPayerTotal);
            this.gbBillableItems.Controls.Add(this.lblPatientTotal);
            this.gbBillableItems.Controls.Add(this.grdMain);
            this.gbBillableItems.FixedHeight = 0;
            this.gbBillableItems.FixedWidth = 0;
            this.gbBillableItems.HeightFactor = 1;
            this.gbBillableItems.Location = new System.Drawing.Point(4, 136);
            this.gbBillableItems.Name = "gbBillableItems";
            this.gbBillableItems.Required = false;
            this.gbBillableItems.Size = new System.Drawing.Size(778, 225);
            this.gbBillableItems.TabIndex = 1;
            this.gbBillableItems.TabStop = false;
            this.gbBillableItems.Text = "Charges";
            this.gbBillableItems.WidthFactor = 1;
            //
            // btnChargeStatus
            //
            this.btnChargeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChargeStatus.AssociatedLabel = null;
            this.btnChargeStatus.AssociatedMenuName = null;
            this.btnChargeStatus.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ViewLookup;
            this.btnChargeStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChargeStatus.Location = new System.Drawing.Point(125, 195);
            this.btnChargeStatus.Name = "btnChargeStatus";
            this.btnChargeStatus.Required = false;
            this.btnChargeStatus.Size = new System.Drawing.Size(114, 23);
            this.btnChargeStatus.TabIndex = 14;
            this.btnChargeStatus.Text = "&View Charge Status";
            this.btnChargeStatus.UseVisualStyleBackColor = true;
            this.btnChargeStatus.Click += new System.EventHandler(this.btnChargeStatus_Click);
            //
            // btnRegenAll
            //
            this.btnRegenAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRegenAll.AssociatedLabel = null;
            this.btnRegenAll.AssociatedMenuName = null;
            this.btnRegenAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ViewLookup;
            this.btnRegenAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRegenAll.Location = new System.Drawing.Point(245, 195);
            this.btnRegenAll.Name = "btnRegenAll";
            this.btnRegenAll.Required = false;
            this.btnRegenAll.Size = new System.Drawing.Size(100, 23);
            this.btnRegenAll.TabIndex = 10;
            this.btnRegenAll.Text = "&Regenerate All";
            this.btnRegenAll.UseVisualStyleBackColor = true;
            this.btnRegenAll.Click += new System.EventHandler(this.btnRegenAll_Click);
            //
            // btnRegenSelected
            //
            this.btnRegenSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRegenSelected.AssociatedLabel = null;
            this.btnRegenSelected.AssociatedMenuName = null;
            this.btnRegenSelected.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ViewLookup;
            this.btnRegenSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRegenSelected.Location = new System.Drawing.Point(351, 195);
            this.btnRegenSelected.Name = "btnRegenSelected";
            this.btnRegenSelected.Required = false;
            this.btnRegenSelected.Size = new System.Drawing.Size(115, 23);
            this.btnRegenSelected.TabIndex = 11;
            this.btnRegenSelected.Text = "Rege&nerate Selected";
            this.btnRegenSelected.UseVisualStyleBackColor = true;
            this.btnRegenSelected.Click += new System.EventHandler(this.btnRegenSelected_Click);
            //
            // btnDeleteAll
            //
            this.btnDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteAll.AssociatedLabel = null;
            this.btnDeleteAll.AssociatedMenuName = null;
            this.btnDeleteAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ViewLookup;
            this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteAll.Location = new System.Drawing.Point(566, 195);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Required = false;
            this.btnDeleteAll.Size = new System.Drawing.Size(100, 23);
            this.btnDeleteAll.TabIndex = 12;
            this.btnDeleteAll.Text = "&Delete All";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            //
            // btnDeleteSelected
            //
            this.btnDeleteSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSelected.AssociatedLabel = null;
            this.btnDeleteSelected.AssociatedMenuName = null;
            this.btnDeleteSelected.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ViewLookup;
            this.btnDeleteSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteSelected.Location = new System.Drawing.Point(672, 195);
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.btnDeleteSelected.Required = false;
            this.btnDeleteSelected.Size = new System.Drawing.Size(100, 23);
            this.btnDeleteSelected.TabIndex = 13;
            this.btnDeleteSelected.Text = "De&lete Selected";
            this.btnDeleteSelected.UseVisualStyleBackColor = true;
            this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
            //
            // lblTotDiscountVal
            //
            this.lblTotDiscountVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotDiscountVal.AssociatedLabel = null;
            this.lblTotDiscountVal.AutoSize = true;
            this.lblTotDiscountVal.IsDataLabel = false;
            this.lblTotDiscountVal.Location = new System.Drawing.Point(697, 178);
            this.lblTotDiscountVal.Name = "lblTotDiscountVal";
            this.lblTotDiscountVal.Required = false;
            this.lblTotDiscountVal.Size = new System.Drawing.Size(0, 13);
            this.lblTotDiscountVal.TabIndex = 8;
            //
            // lblTotalVal
            //
            this.lblTotalVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalVal.AssociatedLabel = null;
            this.lblTotalVal.AutoSize = true;
            this.lblTotalVal.IsDataLabel = false;
            this.lblTotalVal.Location = new System.Drawing.Point(506, 178);
            this.lblTotalVal.Name = "lblTotalVal";
            this.lblTotalVal.Required = false;
            this.lblTotalVal.Size = new System.Drawing.Size(0, 13);
            this.lblTotalVal.TabIndex = 6;
            //
            // lblPayerTotalVal
            //
            this.lblPayerTotalVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayerTotalVal.AssociatedLabel = null;
            this.lblPayerTotalVal.AutoSize = true;
            this.lblPayerTotalVal.IsDataLabel = false;
            this.lblPayerTotalVal.Location = new System.Drawing.Point(348, 178);
            this.lblPayerTotalVal.Name = "lblPayerTotalVal";
            this.lblPayerTotalVal.Required = false;
            this.lblPayerTotalVal.Size = new System.Drawing.Size(0, 13);
            this.lblPayerTotalVal.TabIndex = 4;
            //
            // lblPatientTotalVal
            //
            this.lblPatientTotalVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPatientTotalVal.AssociatedLabel = null;
            this.lblPatientTotalVal.AutoSize = true;
            this.lblPatientTotalVal.IsDataLabel = false;
            this.lblPatientTotalVal.Location = new System.Drawing.Point(153, 178);
            this.lblPatientTotalVal.Name = "lblPatientTotalVal";
            this.lblPatientTotalVal.Required = false;
            this.lblPatientTotalVal.Size = new System.Drawing.Size(0, 13);
            this.lblPatientTotalVal.TabIndex = 2;
            //
            // lblTotDiscount
            //
            this.lblTotDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotDiscount.AssociatedLabel = null;
            this.lblTotDiscount.AutoSize = true;
            this.lblTotDiscount.IsDataLabel = false;
            this.lblTotDiscount.Location = new System.Drawing.Point(565, 178);
            this.lblTotDiscount.Name = "lblTotDiscount";
            this.lblTotDiscount.Required = false;
            this.lblTotDiscount.Size = new System.Drawing.Size(126, 13);
            this.lblTotDiscount.TabIndex = 7;
            this.lblTotDiscount.Text = "Total Discount/Write Off:";
            //
            // lblTotal
            //
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AssociatedLabel = null;
            this.lblTotal.AutoSize = true;
            this.lblTotal.IsDataLabel = false;
            this.lblTotal.Location = new System.Drawing.Point(424, 178);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Required = false;
            this.lblTotal.Size = new System.Drawing.Size(76, 13);
            this.lblTotal.TabIndex = 5;
            this.lblTotal.Text = "Total Charges:";
            //
            // btnEdit
            //
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(11, 195);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // lblPayerTotal
            //
            this.lblPayerTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayerTotal.AssociatedLabel = null;
            this.lblPayerTotal.AutoSize = true;
            this.lblPayerTotal.IsDataLabel = false;
            this.lblPayerTotal.Location = new System.Drawing.Point(216, 178);
            this.lblPayerTotal.Name = "lblPayerTotal";
            this.lblPayerTotal.Required = false;
            this.lblPayerTotal.Size = new System.Drawing.Size(126, 13);
            this.lblPayerTotal.TabIndex = 3;
            this.lblPayerTotal.Text = "Total Payer Reponsibility:";
            //
            // lblPatientTotal
            //
            this.lblPatientTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPatientTotal.AssociatedLabel = null;
            this.lblPatientTotal.AutoSize = true;
            this.lblPatientTotal.IsDataLabel = false;
            this.lblPatientTotal.Location = new System.Drawing.Point(10, 178);
            this.lblPatientTotal.Name = "lblPatientTotal";
            this.lblPatientTotal.Required = false;
            this.lblPatientTotal.Size = new System.Drawing.Size(137, 13);
            this.lblPatientTotal.TabIndex = 1;
            this.lblPatientTotal.Text = "Total Patient Responsibility:";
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
            this.grdMain.Location = new System.Drawing.Point(10, 19);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(762, 156);
            this.grdMain.TabIndex = 0;
            this.grdMain.TabStop = false;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2003;
            //
            // btnSave
            //
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(572, 453);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(100, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // gbBillingCriteria
            //
            this.gbBillingCriteria.AssociatedLabel = null;
            this.gbBillingCriteria.CanGrowHorizontally = false;
            this.gbBillingCriteria.CanGrowVertically = false;
            this.gbBillingCriteria.Controls.Add(this.grpPayCat);
            this.gbBillingCriteria.Controls.Add(this.btnUnSelectAll);
            this.gbBillingCriteria.Controls.Add(this.btnViewExisting);
            this.gbBillingCriteria.Controls.Add(this.btnClear);
            this.gbBillingCriteria.Controls.Add(this.btnGenerateNew);
            this.gbBillingCriteria.Controls.Add(this.lblTopPatientId);
            this.gbBillingCriteria.Controls.Add(this.btnSelectAll);
            this.gbBillingCriteria.Controls.Add(this.dteToDate);
            this.gbBillingCriteria.Controls.Add(this.btnPatientSearch);
            this.gbBillingCriteria.Controls.Add(this.lblToDate);
            this.gbBillingCriteria.Controls.Add(this.dteFromDate);
            this.gbBillingCriteria.Controls.Add(this.lblFromDate);
            this.gbBillingCriteria.Controls.Add(this.clbServices);
            this.gbBillingCriteria.Controls.Add(this.lblServices);
            this.gbBillingCriteria.Controls.Add(this.txtPatientID);
            this.gbBillingCriteria.FixedHeight = 0;
            this.gbBillingCriteria.FixedWidth = 0;
            this.gbBillingCriteria.HeightFactor = 1;
            this.gbBillingCriteria.Location = new System.Drawing.Point(4, 5);
            this.gbBillingCriteria.Name = "gbBillingCriteria";
            this.gbBillingCriteria.Required = false;
            this.gbBillingCriteria.Size = new System.Drawing.Size(778, 125);
            this.gbBillingCriteria.TabIndex = 0;
            this.gbBillingCriteria.TabStop = false;
            this.gbBillingCriteria.Text = "Service Criteria";
            this.gbBillingCriteria.WidthFactor = 1;
            //
            // grpPayCat
            //
            this.grpPayCat.AssociatedLabel = null;
            this.grpPayCat.CanGrowHorizontally = false;
            this.grpPayCat.CanGrowVertically = false;
            this.grpPayCat.Controls.Add(this.rbtnCategory);
            this.grpPayCat.Controls.Add(this.rbtnPayer);
            this.grpPayCat.Controls.Add(this.cboPayer);
            this.grpPayCat.FixedHeight = 0;
            this.grpPayCat.FixedWidth = 0;
            this.grpPayCat.HeightFactor = 1;
            this.grpPayCat.Location = new System.Drawing.Point(211, 9);
            this.grpPayCat.Name = "grpPayCat";
            this.grpPayCat.Required = false;
            this.grpPayCat.Size = new System.Drawing.Size(561, 40);
            this.grpPayCat.TabIndex = 16;
            this.grpPayCat.TabStop = false;
            this.grpPayCat.Text = "Payer/Payer Category";
            this.grpPayCat.WidthFactor = 1;
            //
            // rbtnCategory
            //
            this.rbtnCategory.AssociatedLabel = null;
            this.rbtnCategory.AutoSize = true;
            this.rbtnCategory.IsDirty = false;
            this.rbtnCategory.Location = new System.Drawing.Point(471, 14);
            this.rbtnCategory.Name = "rbtnCategory";
            this.rbtnCategory.Required = false;
            this.rbtnCategory.Size = new System.Drawing.Size(67, 17);
            this.rbtnCategory.TabIndex = 10;
            this.rbtnCategory.TabStop = true;
            this.rbtnCategory.Text = "Category";
            this.rbtnCategory.UseVisualStyleBackColor = true;
            this.rbtnCategory.CheckedChanged += new System.EventHandler(this.payerCatChanged);
            //
            // rbtnPayer
            //
            this.rbtnPayer.AssociatedLabel = null;
            this.rbtnPayer.AutoSize = true;
            this.rbtnPayer.IsDirty = false;
            this.rbtnPayer.Location = new System.Drawing.Point(396, 14);
            this.rbtnPayer.Name = "rbtnPayer";
            this.rbtnPayer.Required = false;
            this.rbtnPayer.Size = new System.Drawing.Size(52, 17);
            this.rbtnPayer.TabIndex = 9;
            this.rbtnPayer.TabStop = true;
            this.rbtnPayer.Text = "Payer";
            this.rbtnPayer.UseVisualStyleBackColor = true;
            this.rbtnPayer.CheckedChanged += new System.EventHandler(this.payerCatChanged);
            //
            // cboPayer
            //
            this.cboPayer.AssociatedLabel = null;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(6, 13);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(384, 21);
            this.cboPayer.TabIndex = 8;
            this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
            //
            // btnUnSelectAll
            //
            this.btnUnSelectAll.AssociatedLabel = null;
            this.btnUnSelectAll.AssociatedMenuName = null;
            this.btnUnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnUnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnSelectAll.Location = new System.Drawing.Point(607, 96);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Required = false;
            this.btnUnSelectAll.Size = new System.Drawing.Size(69, 23);
            this.btnUnSelectAll.TabIndex = 15;
            this.btnUnSelectAll.Text = "&UnSelect All";
            this.btnUnSelectAll.UseVisualStyleBackColor = true;
            this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            //
            // btnViewExisting
            //
            this.btnViewExisting.AssociatedLabel = null;
            this.btnViewExisting.AssociatedMenuName = null;
            this.btnViewExisting.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnViewExisting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewExisting.Location = new System.Drawing.Point(682, 50);
            this.btnViewExisting.Name = "btnViewExisting";
            this.btnViewExisting.Required = false;
            this.btnViewExisting.Size = new System.Drawing.Size(90, 23);
            this.btnViewExisting.TabIndex = 12;
            this.btnViewExisting.Text = "&View Existing";
            this.btnViewExisting.UseVisualStyleBackColor = true;
            this.btnViewExisting.Click += new System.EventHandler(this.btnViewExisting_Click);
            //
            // btnClear
            //
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(682, 96);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(90, 23);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "Clear Cr&iteria";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            //
            // btnGenerateNew
            //
            this.btnGenerateNew.AssociatedLabel = null;
            this.btnGenerateNew.AssociatedMenuName = null;
            this.btnGenerateNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnGenerateNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGenerateNew.Location = new System.Drawing.Point(682, 73);
            this.btnGenerateNew.Name = "btnGenerateNew";
            this.btnGenerateNew.Required = false;
            this.btnGenerateNew.Size = new System.Drawing.Size(90, 23);
            this.btnGenerateNew.TabIndex = 13;
            this.btnGenerateNew.Text = "&Generate New";
            this.btnGenerateNew.UseVisualStyleBackColor = true;
            this.btnGenerateNew.Click += new System.EventHandler(this.btnGenerateNew_Click);
            //
            // btnSelectAll
            //
            this.btnSelectAll.AssociatedLabel = null;
            this.btnSelectAll.AssociatedMenuName = null;
            this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectAll.Location = new System.Drawing.Point(607, 73);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Required = false;
            this.btnSelectAll.Size = new System.Drawing.Size(69, 23);
            this.btnSelectAll.TabIndex = 11;
            this.btnSelectAll.Text = "Selec&t All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            //
            // dteToDate
            //
            this.dteToDate.AssociatedLabel = this.lblToDate;
            this.dteToDate.BindableValue = ((object)(resources.GetObject("dteToDate.BindableValue")));
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteToDate.IsDirty = false;
            this.dteToDate.IsNullDate = true;
            this.dteToDate.Location = new System.Drawing.Point(72, 48);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = false;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 3;
            this.dteToDate.BindableValueChanged += new System.EventHandler(this.dteToDate_BindableValueChanged);
            //
            // lblToDate
            //
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(9, 52);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(49, 13);
            this.lblToDate.TabIndex = 2;
            this.lblToDate.Text = "To Date:";
            //
            // dteFromDate
            //
            this.dteFromDate.AssociatedLabel = this.lblFromDate;
            this.dteFromDate.BindableValue = ((object)(resources.GetObject("dteFromDate.BindableValue")));
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.IsNullDate = true;
            this.dteFromDate.Location = new System.Drawing.Point(72, 22);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = false;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 1;
            this.dteFromDate.BindableValueChanged += new System.EventHandler(this.dteFromDate_BindableValueChanged);
            //
            // lblFromDate
            //
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(9, 25);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(59, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From Date:";
            //
            // clbServices
            //
            this.clbServices.AssociatedLabel = this.lblServices;
            this.clbServices.CheckOnClick = true;
            this.clbServices.Delimiter = ",";
            this.clbServices.FormattingEnabled = true;
            this.clbServices.IsDirty = false;
            this.clbServices.Location = new System.Drawing.Point(217, 52);
            this.clbServices.Name = "clbServices";
            this.clbServices.Required = false;
            this.clbServices.SelectedIndicesList = "";
            this.clbServices.Size = new System.Drawing.Size(384, 64);
            this.clbServices.TabIndex = 10;
            this.clbServices.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            //
            // lblServices
            //
            this.lblServices.AssociatedLabel = null;
            this.lblServices.AutoSize = true;
            this.lblServices.IsDataLabel = false;
            this.lblServices.Location = new System.Drawing.Point(164, 50);
            this.lblServices.Name = "lblServices";
            this.lblServices.Required = false;
            this.lblServices.Size = new System.Drawing.Size(51, 13);
            this.lblServices.TabIndex = 9;
            this.lblServices.Text = "Services:";
            //
            // BillingChargeMgmt
            //
            this.Name = CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.gbBillingDetail.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.gbBillableItems.ResumeLayout(false);
            this.gbBillableItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.gbBillingCriteria.ResumeLayout(false);
            this.gbBillingCriteria.PerformLayout();
            this.grpPayCat.ResumeLayout(false);
            this.grpPayCat.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
