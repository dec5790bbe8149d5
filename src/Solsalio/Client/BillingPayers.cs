/*
 * Lays out a payer maintenance form with no behavior of its own: the constructor runs
 * InitializeComponent, which creates every control, suspends layout on pnlMain and its child
 * panels while setting positions and styles, and resumes layout at the end. Nothing here loads
 * data, binds the grid or attaches handlers to any button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    /// <summary>
    /// Payer maintenance screen. It builds its controls inside the inherited pnlMain: the payer
    /// grid, then the New/Edit/Delete bar, then the detail panel, with the Save/Cancel bar docked
    /// at the bottom.
    /// </summary>
    public class BillingPayers : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private NButton btnCancel;
        /// <summary>
        /// Save sits left of Cancel (x 613 against 694) and comes first in tab order.
        /// </summary>
        private NButton btnSave;
        /// <summary>
        /// Protected, unlike the other controls, so derived forms can reach the detail panel that
        /// holds grpGeneral and every payer input.
        /// </summary>
        protected NNicePanel pnlDetails;
        private NGroupBox grpGeneral;
        private NSimpleTextBox nSimpleTextBox9;
        private NLabel nLabel13;
        private NSimpleTextBox nSimpleTextBox8;
        private NLabel nLabel12;
        private NSimpleTextBox nSimpleTextBox7;
        private NLabel nLabel11;
        /// <summary>
        /// The postal code, phone and fax boxes all use the mask "99999-9999" with MaxLength 10,
        /// which is five digits plus a hyphen plus four digits.
        /// </summary>
        private NMaskEditBox nMaskEditBox3;
        private NLabel nLabel10;
        private NMaskEditBox nMaskEditBox2;
        private NLabel nLabel9;
        /// <summary>
        /// Both combos use DropDownList, so only listed items can be chosen; nStandardCombo1 is the
        /// ID Code Type list and nStandardCombo2 the Country list, and nothing here fills either.
        /// </summary>
        private NStandardCombo nStandardCombo2;
        private NLabel nLabel8;
        /// <summary>
        /// nMaskEditBox1, 2 and 3 are the postal code, phone and fax boxes.
        /// </summary>
        private NMaskEditBox nMaskEditBox1;
        private NLabel nLabel7;
        private NSimpleTextBox nSimpleTextBox6;
        private NLabel nLabel6;
        private NSimpleTextBox nSimpleTextBox5;
        private NLabel nLabel5;
        private NSimpleTextBox nSimpleTextBox4;
        private NSimpleTextBox nSimpleTextBox3;
        private NLabel nLabel4;
        private NLabel nLabel3;
        private NSimpleTextBox nSimpleTextBox2;
        private NLabel nLabel2;
        private NStandardCombo nStandardCombo1;
        private NLabel nLabel1;
        private NSimpleTextBox nSimpleTextBox1;
        private NLabel lblAbbreviation;
        private NSimpleTextBox txtPayerName;
        private NLabel lblPayerName;
        /// <summary>
        /// Holds the New, Edit and Delete buttons that sit between the grid and the detail panel.
        /// </summary>
        private NPanel nPanel2;
        /// <summary>
        /// nButton1, nButton2 and nButton3 are New, Edit and Delete, left to right and in tab
        /// order.
        /// </summary>
        private NButton nButton3;
        private NButton nButton2;
        private NButton nButton1;
        /// <summary>
        /// Read-only grid that allows one selected row at a time and no cell navigation.
        /// </summary>
        private NGrid nGrid1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid uses dataRowTemplate1 for its data rows and shows groupByRow1 above
        /// columnManagerRow1 as fixed header rows.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NPanel nPanel1;


        public BillingPayers()
        {
            // Every control field is null until this call returns.
            InitializeComponent();
        }

        private void InitForm()
        {
           
        }

        #region Windows Form Designer generated code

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
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.lblPayerName = new Tortara.Framework.Controls.NLabel();
            this.txtPayerName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAbbreviation = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nStandardCombo1 = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox3 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nSimpleTextBox4 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox5 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox6 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel7 = new Tortara.Framework.Controls.NLabel();
            this.nMaskEditBox1 = new Tortara.Framework.Controls.NMaskEditBox();
            this.nLabel8 = new Tortara.Framework.Controls.NLabel();
            this.nStandardCombo2 = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel9 = new Tortara.Framework.Controls.NLabel();
            this.nMaskEditBox2 = new Tortara.Framework.Controls.NMaskEditBox();
            this.nLabel10 = new Tortara.Framework.Controls.NLabel();
            this.nMaskEditBox3 = new Tortara.Framework.Controls.NMaskEditBox();
            this.nLabel11 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox7 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel12 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox8 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel13 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox9 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.grpGeneral = new Tortara.Framework.Controls.NGroupBox();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.nButton1 = new Tortara.Framework.Controls.NButton();
            this.nButton2 = new Tortara.Framework.Controls.NButton();
            this.nButton3 = new Tortara.Framework.Controls.NButton();
            this.nGrid1 = new Tortara.Framework.Controls.NGrid();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.pnlMain.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            this.nPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.nGrid1);
            this.pnlMain.Controls.Add(this.nPanel2);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.nPanel1);
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.btnCancel);
            this.nPanel1.Controls.Add(this.btnSave);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nPanel1.FixedHeight = 0;
            this.nPanel1.FixedWidth = 0;
            this.nPanel1.HeightFactor = 1;
            this.nPanel1.Location = new System.Drawing.Point(0, 457);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(784, 33);
            this.nPanel1.TabIndex = 0;
            this.nPanel1.WidthFactor = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(694, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(613, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpGeneral);
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Identification32;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 0.33;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(3, 181);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(778, 275);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.AliceBlue;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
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
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Smaller;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 1;
            this.pnlDetails.WidthFactor = 1;
            // 
            // lblPayerName
            // 
            this.lblPayerName.AssociatedLabel = null;
            this.lblPayerName.AutoSize = true;
            this.lblPayerName.IsDataLabel = false;
            this.lblPayerName.Location = new System.Drawing.Point(7, 20);
            this.lblPayerName.Name = "lblPayerName";
            this.lblPayerName.Required = false;
            this.lblPayerName.Size = new System.Drawing.Size(68, 13);
            this.lblPayerName.TabIndex = 0;
            this.lblPayerName.Text = "Payer Name:";
            // 
            // txtPayerName
            // 
            this.txtPayerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayerName.AssociatedLabel = null;
            this.txtPayerName.HiddenText = "";
            this.txtPayerName.IsDirty = false;
            this.txtPayerName.Location = new System.Drawing.Point(93, 17);
            this.txtPayerName.Name = "txtPayerName";
            this.txtPayerName.Required = false;
            this.txtPayerName.ShowCutCopyPasteContextMenu = false;
            this.txtPayerName.Size = new System.Drawing.Size(430, 19);
            this.txtPayerName.TabIndex = 1;
            this.txtPayerName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.txtPayerName.UnderlineYOffset = 0;
            // 
            // lblAbbreviation
            // 
            this.lblAbbreviation.AssociatedLabel = null;
            this.lblAbbreviation.AutoSize = true;
            this.lblAbbreviation.IsDataLabel = false;
            this.lblAbbreviation.Location = new System.Drawing.Point(529, 20);
            this.lblAbbreviation.Name = "lblAbbreviation";
            this.lblAbbreviation.Required = false;
            this.lblAbbreviation.Size = new System.Drawing.Size(69, 13);
            this.lblAbbreviation.TabIndex = 2;
            this.lblAbbreviation.Text = "Abbreviation:";
            // 
            // nSimpleTextBox1
            // 
            this.nSimpleTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox1.AssociatedLabel = null;
            this.nSimpleTextBox1.HiddenText = "";
            this.nSimpleTextBox1.IsDirty = false;
            this.nSimpleTextBox1.Location = new System.Drawing.Point(604, 17);
            this.nSimpleTextBox1.Name = "nSimpleTextBox1";
            this.nSimpleTextBox1.Required = false;
            this.nSimpleTextBox1.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox1.Size = new System.Drawing.Size(159, 19);
            this.nSimpleTextBox1.TabIndex = 3;
            this.nSimpleTextBox1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox1.UnderlineYOffset = 0;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(7, 45);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(76, 13);
            this.nLabel1.TabIndex = 4;
            this.nLabel1.Text = "ID Code Type:";
            // 
            // nStandardCombo1
            // 
            this.nStandardCombo1.AssociatedLabel = null;
            this.nStandardCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStandardCombo1.FormattingEnabled = true;
            this.nStandardCombo1.IsDirty = false;
            this.nStandardCombo1.Location = new System.Drawing.Point(93, 42);
            this.nStandardCombo1.Name = "nStandardCombo1";
            this.nStandardCombo1.Required = false;
            this.nStandardCombo1.Size = new System.Drawing.Size(211, 21);
            this.nStandardCombo1.TabIndex = 5;
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(328, 45);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(49, 13);
            this.nLabel2.TabIndex = 6;
            this.nLabel2.Text = "ID Code:";
            // 
            // nSimpleTextBox2
            // 
            this.nSimpleTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox2.AssociatedLabel = null;
            this.nSimpleTextBox2.HiddenText = "";
            this.nSimpleTextBox2.IsDirty = false;
            this.nSimpleTextBox2.Location = new System.Drawing.Point(383, 42);
            this.nSimpleTextBox2.Name = "nSimpleTextBox2";
            this.nSimpleTextBox2.Required = false;
            this.nSimpleTextBox2.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox2.Size = new System.Drawing.Size(380, 19);
            this.nSimpleTextBox2.TabIndex = 7;
            this.nSimpleTextBox2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox2.UnderlineYOffset = 0;
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(7, 70);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(80, 13);
            this.nLabel3.TabIndex = 8;
            this.nLabel3.Text = "Address Line 1:";
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(7, 95);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(80, 13);
            this.nLabel4.TabIndex = 9;
            this.nLabel4.Text = "Address Line 2:";
            // 
            // nSimpleTextBox3
            // 
            this.nSimpleTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox3.AssociatedLabel = null;
            this.nSimpleTextBox3.HiddenText = "";
            this.nSimpleTextBox3.IsDirty = false;
            this.nSimpleTextBox3.Location = new System.Drawing.Point(93, 67);
            this.nSimpleTextBox3.Name = "nSimpleTextBox3";
            this.nSimpleTextBox3.Required = false;
            this.nSimpleTextBox3.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox3.Size = new System.Drawing.Size(670, 19);
            this.nSimpleTextBox3.TabIndex = 10;
            this.nSimpleTextBox3.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox3.UnderlineYOffset = 0;
            // 
            // nSimpleTextBox4
            // 
            this.nSimpleTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox4.AssociatedLabel = null;
            this.nSimpleTextBox4.HiddenText = "";
            this.nSimpleTextBox4.IsDirty = false;
            this.nSimpleTextBox4.Location = new System.Drawing.Point(92, 92);
            this.nSimpleTextBox4.Name = "nSimpleTextBox4";
            this.nSimpleTextBox4.Required = false;
            this.nSimpleTextBox4.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox4.Size = new System.Drawing.Size(670, 19);
            this.nSimpleTextBox4.TabIndex = 11;
            this.nSimpleTextBox4.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox4.UnderlineYOffset = 0;
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.AutoSize = true;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(7, 120);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(27, 13);
            this.nLabel5.TabIndex = 12;
            this.nLabel5.Text = "City:";
            // 
            // nSimpleTextBox5
            // 
            this.nSimpleTextBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox5.AssociatedLabel = null;
            this.nSimpleTextBox5.HiddenText = "";
            this.nSimpleTextBox5.IsDirty = false;
            this.nSimpleTextBox5.Location = new System.Drawing.Point(92, 117);
            this.nSimpleTextBox5.Name = "nSimpleTextBox5";
            this.nSimpleTextBox5.Required = false;
            this.nSimpleTextBox5.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox5.Size = new System.Drawing.Size(211, 19);
            this.nSimpleTextBox5.TabIndex = 13;
            this.nSimpleTextBox5.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox5.UnderlineYOffset = 0;
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(328, 120);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(82, 13);
            this.nLabel6.TabIndex = 14;
            this.nLabel6.Text = "State/Province:";
            // 
            // nSimpleTextBox6
            // 
            this.nSimpleTextBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox6.AssociatedLabel = null;
            this.nSimpleTextBox6.HiddenText = "";
            this.nSimpleTextBox6.IsDirty = false;
            this.nSimpleTextBox6.Location = new System.Drawing.Point(425, 117);
            this.nSimpleTextBox6.Name = "nSimpleTextBox6";
            this.nSimpleTextBox6.Required = false;
            this.nSimpleTextBox6.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox6.Size = new System.Drawing.Size(97, 19);
            this.nSimpleTextBox6.TabIndex = 15;
            this.nSimpleTextBox6.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox6.UnderlineYOffset = 0;
            // 
            // nLabel7
            // 
            this.nLabel7.AssociatedLabel = null;
            this.nLabel7.AutoSize = true;
            this.nLabel7.IsDataLabel = false;
            this.nLabel7.Location = new System.Drawing.Point(7, 145);
            this.nLabel7.Name = "nLabel7";
            this.nLabel7.Required = false;
            this.nLabel7.Size = new System.Drawing.Size(67, 13);
            this.nLabel7.TabIndex = 16;
            this.nLabel7.Text = "Postal Code:";
            // 
            // nMaskEditBox1
            // 
            this.nMaskEditBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nMaskEditBox1.AssociatedLabel = null;
            this.nMaskEditBox1.Format = "";
            this.nMaskEditBox1.HiddenText = "";
            this.nMaskEditBox1.IsDirty = false;
            this.nMaskEditBox1.Location = new System.Drawing.Point(92, 142);
            this.nMaskEditBox1.Mask = "99999-9999";
            this.nMaskEditBox1.MaxLength = 10;
            this.nMaskEditBox1.Name = "nMaskEditBox1";
            this.nMaskEditBox1.Required = false;
            this.nMaskEditBox1.ShowCutCopyPasteContextMenu = false;
            this.nMaskEditBox1.Size = new System.Drawing.Size(211, 19);
            this.nMaskEditBox1.TabIndex = 17;
            this.nMaskEditBox1.Text = "99999-9999";
            this.nMaskEditBox1.UnderlineYOffset = 0;
            this.nMaskEditBox1.WordWrap = false;
            // 
            // nLabel8
            // 
            this.nLabel8.AssociatedLabel = null;
            this.nLabel8.AutoSize = true;
            this.nLabel8.IsDataLabel = false;
            this.nLabel8.Location = new System.Drawing.Point(328, 145);
            this.nLabel8.Name = "nLabel8";
            this.nLabel8.Required = false;
            this.nLabel8.Size = new System.Drawing.Size(46, 13);
            this.nLabel8.TabIndex = 18;
            this.nLabel8.Text = "Country:";
            // 
            // nStandardCombo2
            // 
            this.nStandardCombo2.AssociatedLabel = null;
            this.nStandardCombo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStandardCombo2.FormattingEnabled = true;
            this.nStandardCombo2.IsDirty = false;
            this.nStandardCombo2.Location = new System.Drawing.Point(425, 142);
            this.nStandardCombo2.Name = "nStandardCombo2";
            this.nStandardCombo2.Required = false;
            this.nStandardCombo2.Size = new System.Drawing.Size(337, 21);
            this.nStandardCombo2.TabIndex = 19;
            // 
            // nLabel9
            // 
            this.nLabel9.AssociatedLabel = null;
            this.nLabel9.AutoSize = true;
            this.nLabel9.IsDataLabel = false;
            this.nLabel9.Location = new System.Drawing.Point(7, 170);
            this.nLabel9.Name = "nLabel9";
            this.nLabel9.Required = false;
            this.nLabel9.Size = new System.Drawing.Size(41, 13);
            this.nLabel9.TabIndex = 20;
            this.nLabel9.Text = "Phone:";
            // 
            // nMaskEditBox2
            // 
            this.nMaskEditBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nMaskEditBox2.AssociatedLabel = null;
            this.nMaskEditBox2.Format = "";
            this.nMaskEditBox2.HiddenText = "";
            this.nMaskEditBox2.IsDirty = false;
            this.nMaskEditBox2.Location = new System.Drawing.Point(92, 167);
            this.nMaskEditBox2.Mask = "99999-9999";
            this.nMaskEditBox2.MaxLength = 10;
            this.nMaskEditBox2.Name = "nMaskEditBox2";
            this.nMaskEditBox2.Required = false;
            this.nMaskEditBox2.ShowCutCopyPasteContextMenu = false;
            this.nMaskEditBox2.Size = new System.Drawing.Size(211, 19);
            this.nMaskEditBox2.TabIndex = 21;
            this.nMaskEditBox2.Text = "99999-9999";
            this.nMaskEditBox2.UnderlineYOffset = 0;
            this.nMaskEditBox2.WordWrap = false;
            // 
            // nLabel10
            // 
            this.nLabel10.AssociatedLabel = null;
            this.nLabel10.AutoSize = true;
            this.nLabel10.IsDataLabel = false;
            this.nLabel10.Location = new System.Drawing.Point(328, 170);
            this.nLabel10.Name = "nLabel10";
            this.nLabel10.Required = false;
            this.nLabel10.Size = new System.Drawing.Size(27, 13);
            this.nLabel10.TabIndex = 22;
            this.nLabel10.Text = "Fax:";
            // 
            // nMaskEditBox3
            // 
            this.nMaskEditBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nMaskEditBox3.AssociatedLabel = null;
            this.nMaskEditBox3.Format = "";
            this.nMaskEditBox3.HiddenText = "";
            this.nMaskEditBox3.IsDirty = false;
            this.nMaskEditBox3.Location = new System.Drawing.Point(425, 167);
            this.nMaskEditBox3.Mask = "99999-9999";
            this.nMaskEditBox3.MaxLength = 10;
            this.nMaskEditBox3.Name = "nMaskEditBox3";
            this.nMaskEditBox3.Required = false;
            this.nMaskEditBox3.ShowCutCopyPasteContextMenu = false;
            this.nMaskEditBox3.Size = new System.Drawing.Size(337, 19);
            this.nMaskEditBox3.TabIndex = 23;
            this.nMaskEditBox3.Text = "99999-9999";
            this.nMaskEditBox3.UnderlineYOffset = 0;
            this.nMaskEditBox3.WordWrap = false;
            // 
            // nLabel11
            // 
            this.nLabel11.AssociatedLabel = null;
            this.nLabel11.AutoSize = true;
            this.nLabel11.IsDataLabel = false;
            this.nLabel11.Location = new System.Drawing.Point(7, 195);
            this.nLabel11.Name = "nLabel11";
            this.nLabel11.Required = false;
            this.nLabel11.Size = new System.Drawing.Size(130, 13);
            this.nLabel11.TabIndex = 24;
            this.nLabel11.Text = "Secondary ID Code Type:";
            // 
            // nSimpleTextBox7
            // 
            this.nSimpleTextBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox7.AssociatedLabel = null;
            this.nSimpleTextBox7.HiddenText = "";
            this.nSimpleTextBox7.IsDirty = false;
            this.nSimpleTextBox7.Location = new System.Drawing.Point(143, 192);
            this.nSimpleTextBox7.Name = "nSimpleTextBox7";
            this.nSimpleTextBox7.Required = false;
            this.nSimpleTextBox7.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox7.Size = new System.Drawing.Size(619, 19);
            this.nSimpleTextBox7.TabIndex = 25;
            this.nSimpleTextBox7.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox7.UnderlineYOffset = 0;
            // 
            // nLabel12
            // 
            this.nLabel12.AssociatedLabel = null;
            this.nLabel12.AutoSize = true;
            this.nLabel12.IsDataLabel = false;
            this.nLabel12.Location = new System.Drawing.Point(6, 220);
            this.nLabel12.Name = "nLabel12";
            this.nLabel12.Required = false;
            this.nLabel12.Size = new System.Drawing.Size(103, 13);
            this.nLabel12.TabIndex = 26;
            this.nLabel12.Text = "Secondary ID Code:";
            // 
            // nSimpleTextBox8
            // 
            this.nSimpleTextBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox8.AssociatedLabel = null;
            this.nSimpleTextBox8.HiddenText = "";
            this.nSimpleTextBox8.IsDirty = false;
            this.nSimpleTextBox8.Location = new System.Drawing.Point(143, 217);
            this.nSimpleTextBox8.Name = "nSimpleTextBox8";
            this.nSimpleTextBox8.Required = false;
            this.nSimpleTextBox8.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox8.Size = new System.Drawing.Size(619, 19);
            this.nSimpleTextBox8.TabIndex = 27;
            this.nSimpleTextBox8.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox8.UnderlineYOffset = 0;
            // 
            // nLabel13
            // 
            this.nLabel13.AssociatedLabel = null;
            this.nLabel13.AutoSize = true;
            this.nLabel13.IsDataLabel = false;
            this.nLabel13.Location = new System.Drawing.Point(5, 245);
            this.nLabel13.Name = "nLabel13";
            this.nLabel13.Required = false;
            this.nLabel13.Size = new System.Drawing.Size(111, 13);
            this.nLabel13.TabIndex = 28;
            this.nLabel13.Text = "Additional Information:";
            // 
            // nSimpleTextBox9
            // 
            this.nSimpleTextBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox9.AssociatedLabel = null;
            this.nSimpleTextBox9.HiddenText = "";
            this.nSimpleTextBox9.IsDirty = false;
            this.nSimpleTextBox9.Location = new System.Drawing.Point(143, 242);
            this.nSimpleTextBox9.Name = "nSimpleTextBox9";
            this.nSimpleTextBox9.Required = false;
            this.nSimpleTextBox9.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox9.Size = new System.Drawing.Size(619, 19);
            this.nSimpleTextBox9.TabIndex = 29;
            this.nSimpleTextBox9.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LinedText;
            this.nSimpleTextBox9.UnderlineYOffset = 0;
            // 
            // grpGeneral
            // 
            this.grpGeneral.AssociatedLabel = null;
            this.grpGeneral.BackColor = System.Drawing.Color.Transparent;
            this.grpGeneral.CanGrowHorizontally = false;
            this.grpGeneral.CanGrowVertically = false;
            this.grpGeneral.Controls.Add(this.nSimpleTextBox9);
            this.grpGeneral.Controls.Add(this.nLabel13);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox8);
            this.grpGeneral.Controls.Add(this.nLabel12);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox7);
            this.grpGeneral.Controls.Add(this.nLabel11);
            this.grpGeneral.Controls.Add(this.nMaskEditBox3);
            this.grpGeneral.Controls.Add(this.nLabel10);
            this.grpGeneral.Controls.Add(this.nMaskEditBox2);
            this.grpGeneral.Controls.Add(this.nLabel9);
            this.grpGeneral.Controls.Add(this.nStandardCombo2);
            this.grpGeneral.Controls.Add(this.nLabel8);
            this.grpGeneral.Controls.Add(this.nMaskEditBox1);
            this.grpGeneral.Controls.Add(this.nLabel7);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox6);
            this.grpGeneral.Controls.Add(this.nLabel6);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox5);
            this.grpGeneral.Controls.Add(this.nLabel5);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox4);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox3);
            this.grpGeneral.Controls.Add(this.nLabel4);
            this.grpGeneral.Controls.Add(this.nLabel3);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox2);
            this.grpGeneral.Controls.Add(this.nLabel2);
            this.grpGeneral.Controls.Add(this.nStandardCombo1);
            this.grpGeneral.Controls.Add(this.nLabel1);
            this.grpGeneral.Controls.Add(this.nSimpleTextBox1);
            this.grpGeneral.Controls.Add(this.lblAbbreviation);
            this.grpGeneral.Controls.Add(this.txtPayerName);
            this.grpGeneral.Controls.Add(this.lblPayerName);
            this.grpGeneral.FixedHeight = 0;
            this.grpGeneral.FixedWidth = 0;
            this.grpGeneral.HeightFactor = 1;
            this.grpGeneral.Location = new System.Drawing.Point(3, 3);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Required = false;
            this.grpGeneral.Size = new System.Drawing.Size(772, 269);
            this.grpGeneral.TabIndex = 0;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "General";
            this.grpGeneral.WidthFactor = 1;
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.nButton3);
            this.nPanel2.Controls.Add(this.nButton2);
            this.nPanel2.Controls.Add(this.nButton1);
            this.nPanel2.FixedHeight = 0;
            this.nPanel2.FixedWidth = 0;
            this.nPanel2.HeightFactor = 1;
            this.nPanel2.Location = new System.Drawing.Point(3, 152);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(778, 28);
            this.nPanel2.TabIndex = 2;
            this.nPanel2.WidthFactor = 1;
            // 
            // nButton1
            // 
            this.nButton1.AssociatedLabel = null;
            this.nButton1.AssociatedMenuName = null;
            this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.nButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nButton1.Location = new System.Drawing.Point(3, 1);
            this.nButton1.Name = "nButton1";
            this.nButton1.Required = false;
            this.nButton1.Size = new System.Drawing.Size(75, 23);
            this.nButton1.TabIndex = 0;
            this.nButton1.Text = "New";
            this.nButton1.UseVisualStyleBackColor = true;
            // 
            // nButton2
            // 
            this.nButton2.AssociatedLabel = null;
            this.nButton2.AssociatedMenuName = null;
            this.nButton2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.nButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nButton2.Location = new System.Drawing.Point(84, 2);
            this.nButton2.Name = "nButton2";
            this.nButton2.Required = false;
            this.nButton2.Size = new System.Drawing.Size(75, 23);
            this.nButton2.TabIndex = 1;
            this.nButton2.Text = "Edit";
            this.nButton2.UseVisualStyleBackColor = true;
            // 
            // nButton3
            // 
            this.nButton3.AssociatedLabel = null;
            this.nButton3.AssociatedMenuName = null;
            this.nButton3.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.nButton3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nButton3.Location = new System.Drawing.Point(165, 2);
            this.nButton3.Name = "nButton3";
            this.nButton3.Required = false;
            this.nButton3.Size = new System.Drawing.Size(75, 23);
            this.nButton3.TabIndex = 2;
            this.nButton3.Text = "Delete";
            this.nButton3.UseVisualStyleBackColor = true;
            // 
            // nGrid1
            // 
            this.nGrid1.AllowCellNavigation = false;
            this.nGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nGrid1.DataRowTemplate = this.dataRowTemplate1;
            this.nGrid1.FixedColumnSplitter.Visible = false;
            this.nGrid1.FixedHeaderRows.Add(this.groupByRow1);
            this.nGrid1.FixedHeaderRows.Add(this.columnManagerRow1);
            this.nGrid1.Location = new System.Drawing.Point(3, 3);
            this.nGrid1.Name = "nGrid1";
            this.nGrid1.ReadOnly = true;
            this.nGrid1.RowSelectorPane.Visible = false;
            this.nGrid1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nGrid1.Size = new System.Drawing.Size(778, 145);
            this.nGrid1.TabIndex = 3;
            // 
            // BillingPayers
            // 
            this.Name = "BillingPayers";
            this.pnlMain.ResumeLayout(false);
            this.nPanel1.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.nPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
