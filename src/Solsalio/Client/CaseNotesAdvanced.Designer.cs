namespace Solsalio.Client
{

    public partial class CaseNotesAdvanced : MethCenteredSDIChildDoc, ISolsalioForm, System.IDisposable
    {

        // NOTE: The following procedure is required by the Windows Form Designer.       
        // It can be modified using the Windows Form Designer. Do not modify it using the code editor.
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
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.pnlGroupInfo = new Tortara.Framework.Controls.NPanel();
            this.cboServiceProvidedBy = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.cmdAssociate = new Tortara.Framework.Controls.NButton();
            this.cboGroupName = new Tortara.Framework.Controls.NStandardCombo();
            this.lblGroupName = new Tortara.Framework.Controls.NLabel();
            this.tabNoteText = new Tortara.Framework.Controls.NTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpSessionDetails = new Tortara.Framework.Controls.NGroupBox();
            this.cmdEndTime = new Tortara.Framework.Controls.NButton();
            this.cmdStartTime = new Tortara.Framework.Controls.NButton();
            this.lblTemplateDesc = new Tortara.Framework.Controls.NLabel();
            this.lblAttended = new Tortara.Framework.Controls.NLabel();
            this.ntxtBillableUnits = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblSession = new Tortara.Framework.Controls.NLabel();
            this.chkAttended = new Tortara.Framework.Controls.NCheckBox();
            this.dteNoteDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblEntryDate = new Tortara.Framework.Controls.NLabel();
            this.timeEnd = new Tortara.Framework.Controls.NTimeControl();
            this.lblSessionEnd = new Tortara.Framework.Controls.NLabel();
            this.timeStart = new Tortara.Framework.Controls.NTimeControl();
            this.lblSessionStart = new Tortara.Framework.Controls.NLabel();
            this.chkCountAsSession = new Tortara.Framework.Controls.NCheckBox();
            this.lblBillableUnits = new Tortara.Framework.Controls.NLabel();
            this.lblNoteType = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnSmartNote = new Tortara.Framework.Controls.NButton();
            this.btnViewNote = new Tortara.Framework.Controls.NButton();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.spltMain = new System.Windows.Forms.SplitContainer();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.chkBillableFilter = new Tortara.Framework.Controls.NCheckBox();
            this.cboEnteredByFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.cboNoteTypeFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.chkViewDeleted = new Tortara.Framework.Controls.NCheckBox();
            this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlGroupInfo.SuspendLayout();
            this.tabNoteText.SuspendLayout();
            this.grpSessionDetails.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spltMain)).BeginInit();
            this.spltMain.Panel1.SuspendLayout();
            this.spltMain.Panel2.SuspendLayout();
            this.spltMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Location = new System.Drawing.Point(786, 1);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Controls.Add(this.spltMain);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(786, 494);
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Location = new System.Drawing.Point(786, 0);
            this.pnlTopSizable.Size = new System.Drawing.Size(2, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(786, 493);
            this.pnlBottomSizable.Size = new System.Drawing.Size(2, 1);
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = true;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Stretched;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.pnlGroupInfo);
            this.pnlDetails.Controls.Add(this.tabNoteText);
            this.pnlDetails.Controls.Add(this.grpSessionDetails);
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.UpArrow;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(0, 2);
            this.pnlDetails.MinimumSize = new System.Drawing.Size(0, 190);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 232);
            panelStyle1.BackColor = System.Drawing.Color.White;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Class;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangular;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Flat;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 4;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            this.pnlDetails.Click += new System.EventHandler(this.pnlDetails_Click);
            // 
            // pnlGroupInfo
            // 
            this.pnlGroupInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pnlGroupInfo.AssociatedLabel = null;
            this.pnlGroupInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlGroupInfo.CanGrowHorizontally = false;
            this.pnlGroupInfo.CanGrowVertically = true;
            this.pnlGroupInfo.Controls.Add(this.cboServiceProvidedBy);
            this.pnlGroupInfo.Controls.Add(this.nLabel3);
            this.pnlGroupInfo.Controls.Add(this.cmdAssociate);
            this.pnlGroupInfo.Controls.Add(this.cboGroupName);
            this.pnlGroupInfo.Controls.Add(this.lblGroupName);
            this.pnlGroupInfo.FixedHeight = 0D;
            this.pnlGroupInfo.FixedWidth = 0D;
            this.pnlGroupInfo.HeightFactor = 1D;
            this.pnlGroupInfo.Location = new System.Drawing.Point(0, 198);
            this.pnlGroupInfo.Name = "pnlGroupInfo";
            this.pnlGroupInfo.Required = false;
            this.pnlGroupInfo.Size = new System.Drawing.Size(768, 34);
            this.pnlGroupInfo.TabIndex = 3;
            this.pnlGroupInfo.WidthFactor = 1D;
            // 
            // cboServiceProvidedBy
            // 
            this.cboServiceProvidedBy.AssociatedLabel = null;
            this.cboServiceProvidedBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceProvidedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceProvidedBy.FormattingEnabled = true;
            this.cboServiceProvidedBy.IsDirty = false;
            this.cboServiceProvidedBy.Location = new System.Drawing.Point(517, 7);
            this.cboServiceProvidedBy.Name = "cboServiceProvidedBy";
            this.cboServiceProvidedBy.Required = false;
            this.cboServiceProvidedBy.Size = new System.Drawing.Size(137, 21);
            this.cboServiceProvidedBy.TabIndex = 63;
            // 
            // nLabel3
            // 
            this.nLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(412, 11);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(109, 18);
            this.nLabel3.TabIndex = 62;
            this.nLabel3.Text = "Service Provided by:";
            // 
            // cmdAssociate
            // 
            this.cmdAssociate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAssociate.AssociatedLabel = null;
            this.cmdAssociate.AssociatedMenuName = null;
            this.cmdAssociate.BackColor = System.Drawing.Color.Transparent;
            this.cmdAssociate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.cmdAssociate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdAssociate.Location = new System.Drawing.Point(681, 6);
            this.cmdAssociate.Name = "cmdAssociate";
            this.cmdAssociate.Required = false;
            this.cmdAssociate.Size = new System.Drawing.Size(75, 23);
            this.cmdAssociate.TabIndex = 3;
            this.cmdAssociate.Text = "&Associate";
            this.cmdAssociate.UseVisualStyleBackColor = false;
            this.cmdAssociate.Click += new System.EventHandler(this.cmdAssociate_Click);
            // 
            // cboGroupName
            // 
            this.cboGroupName.AssociatedLabel = null;
            this.cboGroupName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupName.FormattingEnabled = true;
            this.cboGroupName.IsDirty = false;
            this.cboGroupName.Location = new System.Drawing.Point(92, 8);
            this.cboGroupName.Name = "cboGroupName";
            this.cboGroupName.Required = false;
            this.cboGroupName.Size = new System.Drawing.Size(299, 21);
            this.cboGroupName.TabIndex = 1;
            this.cboGroupName.SelectedIndexChanged += new System.EventHandler(this.cboGroupName_SelectedIndexChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGroupName.AssociatedLabel = null;
            this.lblGroupName.IsDataLabel = false;
            this.lblGroupName.Location = new System.Drawing.Point(13, 11);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Required = false;
            this.lblGroupName.Size = new System.Drawing.Size(78, 16);
            this.lblGroupName.TabIndex = 60;
            this.lblGroupName.Text = "Group Name:";
            // 
            // tabNoteText
            // 
            this.tabNoteText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabNoteText.Controls.Add(this.tabPage1);
            this.tabNoteText.Location = new System.Drawing.Point(11, 82);
            this.tabNoteText.MinimumSize = new System.Drawing.Size(745, 100);
            this.tabNoteText.Multiline = true;
            this.tabNoteText.Name = "tabNoteText";
            this.tabNoteText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabNoteText.SelectedIndex = 0;
            this.tabNoteText.Size = new System.Drawing.Size(752, 135);
            this.tabNoteText.TabIndex = 2;
            this.tabNoteText.SelectedIndexChanged += new System.EventHandler(this.tabNoteText_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.AutoScrollMargin = new System.Drawing.Size(1, 1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabPage1.Size = new System.Drawing.Size(744, 109);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpSessionDetails
            // 
            this.grpSessionDetails.AssociatedLabel = null;
            this.grpSessionDetails.CanGrowHorizontally = false;
            this.grpSessionDetails.CanGrowVertically = false;
            this.grpSessionDetails.Controls.Add(this.cmdEndTime);
            this.grpSessionDetails.Controls.Add(this.cmdStartTime);
            this.grpSessionDetails.Controls.Add(this.lblTemplateDesc);
            this.grpSessionDetails.Controls.Add(this.lblAttended);
            this.grpSessionDetails.Controls.Add(this.ntxtBillableUnits);
            this.grpSessionDetails.Controls.Add(this.lblSession);
            this.grpSessionDetails.Controls.Add(this.chkAttended);
            this.grpSessionDetails.Controls.Add(this.dteNoteDate);
            this.grpSessionDetails.Controls.Add(this.timeEnd);
            this.grpSessionDetails.Controls.Add(this.timeStart);
            this.grpSessionDetails.Controls.Add(this.lblSessionEnd);
            this.grpSessionDetails.Controls.Add(this.lblSessionStart);
            this.grpSessionDetails.Controls.Add(this.chkCountAsSession);
            this.grpSessionDetails.Controls.Add(this.lblEntryDate);
            this.grpSessionDetails.Controls.Add(this.lblBillableUnits);
            this.grpSessionDetails.Controls.Add(this.lblNoteType);
            this.grpSessionDetails.FixedHeight = 0D;
            this.grpSessionDetails.FixedWidth = 0D;
            this.grpSessionDetails.HeightFactor = 1D;
            this.grpSessionDetails.Location = new System.Drawing.Point(11, 5);
            this.grpSessionDetails.Name = "grpSessionDetails";
            this.grpSessionDetails.Required = false;
            this.grpSessionDetails.Size = new System.Drawing.Size(746, 71);
            this.grpSessionDetails.TabIndex = 1;
            this.grpSessionDetails.TabStop = false;
            this.grpSessionDetails.Text = "Session Details:";
            this.grpSessionDetails.WidthFactor = 1D;
            // 
            // cmdEndTime
            // 
            this.cmdEndTime.AssociatedLabel = null;
            this.cmdEndTime.AssociatedMenuName = null;
            this.cmdEndTime.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.cmdEndTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdEndTime.Location = new System.Drawing.Point(380, 46);
            this.cmdEndTime.Name = "cmdEndTime";
            this.cmdEndTime.Required = false;
            this.cmdEndTime.Size = new System.Drawing.Size(24, 19);
            this.cmdEndTime.TabIndex = 72;
            this.cmdEndTime.Text = "...";
            this.cmdEndTime.UseVisualStyleBackColor = true;
            this.cmdEndTime.Click += new System.EventHandler(this.cmdEndTime_Click);
            // 
            // cmdStartTime
            // 
            this.cmdStartTime.AssociatedLabel = null;
            this.cmdStartTime.AssociatedMenuName = null;
            this.cmdStartTime.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.cmdStartTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdStartTime.Location = new System.Drawing.Point(185, 46);
            this.cmdStartTime.Name = "cmdStartTime";
            this.cmdStartTime.Required = false;
            this.cmdStartTime.Size = new System.Drawing.Size(24, 19);
            this.cmdStartTime.TabIndex = 71;
            this.cmdStartTime.Text = "...";
            this.cmdStartTime.UseVisualStyleBackColor = true;
            this.cmdStartTime.Click += new System.EventHandler(this.cmdStartTime_Click);
            // 
            // lblTemplateDesc
            // 
            this.lblTemplateDesc.AssociatedLabel = null;
            this.lblTemplateDesc.AutoSize = true;
            this.lblTemplateDesc.IsDataLabel = false;
            this.lblTemplateDesc.Location = new System.Drawing.Point(294, 21);
            this.lblTemplateDesc.Name = "lblTemplateDesc";
            this.lblTemplateDesc.Required = false;
            this.lblTemplateDesc.Size = new System.Drawing.Size(0, 13);
            this.lblTemplateDesc.TabIndex = 70;
            // 
            // lblAttended
            // 
            this.lblAttended.AssociatedLabel = null;
            this.lblAttended.AutoSize = true;
            this.lblAttended.IsDataLabel = false;
            this.lblAttended.Location = new System.Drawing.Point(662, 21);
            this.lblAttended.Name = "lblAttended";
            this.lblAttended.Required = false;
            this.lblAttended.Size = new System.Drawing.Size(53, 13);
            this.lblAttended.TabIndex = 69;
            this.lblAttended.Text = "Attended:";
            // 
            // ntxtBillableUnits
            // 
            this.ntxtBillableUnits.AllowNegative = false;
            this.ntxtBillableUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.ntxtBillableUnits.AssociatedLabel = null;
            this.ntxtBillableUnits.ForceDecimals = false;
            this.ntxtBillableUnits.HiddenText = "";
            this.ntxtBillableUnits.IsDirty = false;
            this.ntxtBillableUnits.Location = new System.Drawing.Point(602, 46);
            this.ntxtBillableUnits.MaxValue = 2147483647;
            this.ntxtBillableUnits.MinValue = 0D;
            this.ntxtBillableUnits.Name = "ntxtBillableUnits";
            this.ntxtBillableUnits.NumberOfDecimalDigits = 3;
            this.ntxtBillableUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.ByteOrHigher;
            this.ntxtBillableUnits.Required = false;
            this.ntxtBillableUnits.ShowCutCopyPasteContextMenu = false;
            this.ntxtBillableUnits.Size = new System.Drawing.Size(61, 19);
            this.ntxtBillableUnits.TabIndex = 6;
            this.ntxtBillableUnits.UnderlineYOffset = 0;
            this.ntxtBillableUnits.TextChanged += new System.EventHandler(this.ntxtBillableUnits_TextChanged);
            // 
            // lblSession
            // 
            this.lblSession.AssociatedLabel = null;
            this.lblSession.AutoSize = true;
            this.lblSession.IsDataLabel = false;
            this.lblSession.Location = new System.Drawing.Point(507, 20);
            this.lblSession.Name = "lblSession";
            this.lblSession.Required = false;
            this.lblSession.Size = new System.Drawing.Size(92, 13);
            this.lblSession.TabIndex = 68;
            this.lblSession.Text = "Count as Session:";
            // 
            // chkAttended
            // 
            this.chkAttended.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAttended.AssociatedLabel = null;
            this.chkAttended.Enabled = false;
            this.chkAttended.IsDirty = false;
            this.chkAttended.Location = new System.Drawing.Point(721, 18);
            this.chkAttended.Name = "chkAttended";
            this.chkAttended.Required = false;
            this.chkAttended.Size = new System.Drawing.Size(14, 20);
            this.chkAttended.TabIndex = 2;
            // 
            // dteNoteDate
            // 
            this.dteNoteDate.AssociatedLabel = this.lblEntryDate;
            this.dteNoteDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteNoteDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteNoteDate.DropDownCalendar.Name = "";
            this.dteNoteDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteNoteDate.DropDownCalendar.TabIndex = 0;
            this.dteNoteDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteNoteDate.FlatBorderColor = System.Drawing.Color.Transparent;
            this.dteNoteDate.IsDirty = false;
            this.dteNoteDate.Location = new System.Drawing.Point(102, 16);
            this.dteNoteDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteNoteDate.Name = "dteNoteDate";
            this.dteNoteDate.Nullable = true;
            this.dteNoteDate.NullButtonText = "Clear";
            this.dteNoteDate.Required = true;
            this.dteNoteDate.ShowNullButton = true;
            this.dteNoteDate.Size = new System.Drawing.Size(84, 20);
            this.dteNoteDate.TabIndex = 1;
            this.dteNoteDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // lblEntryDate
            // 
            this.lblEntryDate.AssociatedLabel = null;
            this.lblEntryDate.IsDataLabel = false;
            this.lblEntryDate.Location = new System.Drawing.Point(15, 20);
            this.lblEntryDate.Name = "lblEntryDate";
            this.lblEntryDate.Required = false;
            this.lblEntryDate.Size = new System.Drawing.Size(69, 16);
            this.lblEntryDate.TabIndex = 0;
            this.lblEntryDate.Text = "Note Date:";
            // 
            // timeEnd
            // 
            this.timeEnd.AssociatedLabel = this.lblSessionEnd;
            this.timeEnd.BindableValue = new System.DateTime(2022, 3, 15, 0, 0, 0, 0);
            this.timeEnd.CustomFormat = "hh\':\'mm tt";
            this.timeEnd.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Time;
            this.timeEnd.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
            this.timeEnd.DropDownCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.timeEnd.DropDownCalendar.Name = "";
            this.timeEnd.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.timeEnd.DropDownCalendar.TabIndex = 0;
            this.timeEnd.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.timeEnd.IsDirty = false;
            this.timeEnd.Location = new System.Drawing.Point(297, 45);
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Nullable = true;
            this.timeEnd.Required = false;
            this.timeEnd.ShowDropDown = false;
            this.timeEnd.Size = new System.Drawing.Size(84, 20);
            this.timeEnd.TabIndex = 5;
            this.timeEnd.TabStop = false;
            this.timeEnd.Time = "12:00 AM";
            this.timeEnd.LostFocus += new System.EventHandler(this.timeEnd_LostFocus);
            // 
            // lblSessionEnd
            // 
            this.lblSessionEnd.AssociatedLabel = null;
            this.lblSessionEnd.IsDataLabel = false;
            this.lblSessionEnd.Location = new System.Drawing.Point(216, 48);
            this.lblSessionEnd.Name = "lblSessionEnd";
            this.lblSessionEnd.Required = false;
            this.lblSessionEnd.Size = new System.Drawing.Size(78, 16);
            this.lblSessionEnd.TabIndex = 67;
            this.lblSessionEnd.Text = "Session End:";
            // 
            // timeStart
            // 
            this.timeStart.AssociatedLabel = this.lblSessionStart;
            this.timeStart.BindableValue = new System.DateTime(2022, 3, 15, 0, 0, 0, 0);
            this.timeStart.CustomFormat = "hh\':\'mm tt";
            this.timeStart.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Time;
            this.timeStart.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
            this.timeStart.DropDownCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.timeStart.DropDownCalendar.Name = "";
            this.timeStart.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.timeStart.DropDownCalendar.TabIndex = 0;
            this.timeStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.timeStart.IsDirty = false;
            this.timeStart.Location = new System.Drawing.Point(102, 45);
            this.timeStart.Name = "timeStart";
            this.timeStart.Nullable = true;
            this.timeStart.Required = false;
            this.timeStart.ShowDropDown = false;
            this.timeStart.Size = new System.Drawing.Size(84, 20);
            this.timeStart.TabIndex = 4;
            this.timeStart.TabStop = false;
            this.timeStart.Time = "12:00 AM";
            this.timeStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStart_KeyDown);
            this.timeStart.LostFocus += new System.EventHandler(this.timeStart_LostFocus);
            // 
            // lblSessionStart
            // 
            this.lblSessionStart.AssociatedLabel = null;
            this.lblSessionStart.IsDataLabel = false;
            this.lblSessionStart.Location = new System.Drawing.Point(15, 48);
            this.lblSessionStart.Name = "lblSessionStart";
            this.lblSessionStart.Required = false;
            this.lblSessionStart.Size = new System.Drawing.Size(81, 16);
            this.lblSessionStart.TabIndex = 65;
            this.lblSessionStart.Text = "Session Start:";
            // 
            // chkCountAsSession
            // 
            this.chkCountAsSession.AssociatedLabel = null;
            this.chkCountAsSession.AutoSize = true;
            this.chkCountAsSession.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCountAsSession.IsDirty = false;
            this.chkCountAsSession.Location = new System.Drawing.Point(602, 20);
            this.chkCountAsSession.Name = "chkCountAsSession";
            this.chkCountAsSession.Required = false;
            this.chkCountAsSession.Size = new System.Drawing.Size(15, 14);
            this.chkCountAsSession.TabIndex = 3;
            this.chkCountAsSession.UseVisualStyleBackColor = true;
            this.chkCountAsSession.CheckedChanged += new System.EventHandler(this.chkCountAsSession_CheckedChanged);
            // 
            // lblBillableUnits
            // 
            this.lblBillableUnits.AssociatedLabel = null;
            this.lblBillableUnits.IsDataLabel = false;
            this.lblBillableUnits.Location = new System.Drawing.Point(507, 48);
            this.lblBillableUnits.Name = "lblBillableUnits";
            this.lblBillableUnits.Required = false;
            this.lblBillableUnits.Size = new System.Drawing.Size(84, 16);
            this.lblBillableUnits.TabIndex = 58;
            this.lblBillableUnits.Text = "Units:";
            // 
            // lblNoteType
            // 
            this.lblNoteType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNoteType.AssociatedLabel = null;
            this.lblNoteType.IsDataLabel = false;
            this.lblNoteType.Location = new System.Drawing.Point(216, 20);
            this.lblNoteType.Name = "lblNoteType";
            this.lblNoteType.Required = false;
            this.lblNoteType.Size = new System.Drawing.Size(62, 16);
            this.lblNoteType.TabIndex = 61;
            this.lblNoteType.Text = "Note Type:";
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 458);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 34);
            this.pnlEnterCancel.TabIndex = 5;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 9);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(613, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnSmartNote);
            this.pnlNewEditDelete.Controls.Add(this.btnViewNote);
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(0, 177);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            this.pnlNewEditDelete.TabIndex = 3;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnSmartNote
            // 
            this.btnSmartNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSmartNote.AssociatedLabel = null;
            this.btnSmartNote.AssociatedMenuName = null;
            this.btnSmartNote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSmartNote.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnSmartNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSmartNote.Location = new System.Drawing.Point(505, 6);
            this.btnSmartNote.Name = "btnSmartNote";
            this.btnSmartNote.Required = false;
            this.btnSmartNote.Size = new System.Drawing.Size(100, 23);
            this.btnSmartNote.TabIndex = 5;
            this.btnSmartNote.Text = "View SmartNote";
            this.btnSmartNote.UseVisualStyleBackColor = true;
            this.btnSmartNote.Click += new System.EventHandler(this.btnSmartNote_Click);
            // 
            // btnViewNote
            // 
            this.btnViewNote.AssociatedLabel = null;
            this.btnViewNote.AssociatedMenuName = null;
            this.btnViewNote.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnViewNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewNote.Location = new System.Drawing.Point(611, 6);
            this.btnViewNote.Name = "btnViewNote";
            this.btnViewNote.Required = false;
            this.btnViewNote.Size = new System.Drawing.Size(75, 23);
            this.btnViewNote.TabIndex = 3;
            this.btnViewNote.Text = "View Note";
            this.btnViewNote.UseVisualStyleBackColor = true;
            this.btnViewNote.Click += new System.EventHandler(this.btnViewNote_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(693, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(160, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(80, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // spltMain
            // 
            this.spltMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltMain.Location = new System.Drawing.Point(8, 8);
            this.spltMain.Name = "spltMain";
            this.spltMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltMain.Panel1
            // 
            this.spltMain.Panel1.Controls.Add(this.pnlGrid);
            this.spltMain.Panel1.Controls.Add(this.pnlNewEditDelete);
            this.spltMain.Panel1MinSize = 100;
            // 
            // spltMain.Panel2
            // 
            this.spltMain.Panel2.Controls.Add(this.pnlDetails);
            this.spltMain.Panel2MinSize = 250;
            this.spltMain.Size = new System.Drawing.Size(768, 484);
            this.spltMain.SplitterDistance = 212;
            this.spltMain.TabIndex = 75;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Controls.Add(this.pnlTop);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 177);
            this.pnlGrid.TabIndex = 30;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRow2;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.groupByRow3);
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(0, 24);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 153);
            this.grdDetails.TabIndex = 2;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.UltraFlat;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.chkBillableFilter);
            this.pnlTop.Controls.Add(this.cboEnteredByFilter);
            this.pnlTop.Controls.Add(this.nLabel2);
            this.pnlTop.Controls.Add(this.cboNoteTypeFilter);
            this.pnlTop.Controls.Add(this.nLabel1);
            this.pnlTop.Controls.Add(this.chkViewDeleted);
            this.pnlTop.Controls.Add(this.chkShowGroupByRow);
            this.pnlTop.Controls.Add(this.txtBaseCompanyID);
            this.pnlTop.Controls.Add(this.txtBaseSiteID);
            this.pnlTop.Controls.Add(this.txtBaseUserID);
            this.pnlTop.Controls.Add(this.txtBasePatientID);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(768, 24);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1D;
            // 
            // chkBillableFilter
            // 
            this.chkBillableFilter.AssociatedLabel = null;
            this.chkBillableFilter.AutoSize = true;
            this.chkBillableFilter.IsDirty = false;
            this.chkBillableFilter.Location = new System.Drawing.Point(380, 4);
            this.chkBillableFilter.Name = "chkBillableFilter";
            this.chkBillableFilter.Required = false;
            this.chkBillableFilter.Size = new System.Drawing.Size(86, 17);
            this.chkBillableFilter.TabIndex = 3;
            this.chkBillableFilter.Text = "Billable Type";
            this.chkBillableFilter.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBillableFilter.UseVisualStyleBackColor = true;
            // 
            // cboEnteredByFilter
            // 
            this.cboEnteredByFilter.AssociatedLabel = this.nLabel1;
            this.cboEnteredByFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEnteredByFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnteredByFilter.FormattingEnabled = true;
            this.cboEnteredByFilter.IsDirty = false;
            this.cboEnteredByFilter.Location = new System.Drawing.Point(259, 1);
            this.cboEnteredByFilter.Name = "cboEnteredByFilter";
            this.cboEnteredByFilter.Required = true;
            this.cboEnteredByFilter.Size = new System.Drawing.Size(115, 21);
            this.cboEnteredByFilter.TabIndex = 2;
            this.cboEnteredByFilter.SelectedIndexChanged += new System.EventHandler(this.cboEnteredByFilter_SelectedIndexChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(3, 4);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(62, 16);
            this.nLabel1.TabIndex = 73;
            this.nLabel1.Text = "Note Type:";
            // 
            // nLabel2
            // 
            this.nLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(190, 4);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(66, 16);
            this.nLabel2.TabIndex = 74;
            this.nLabel2.Text = "Entered By:";
            // 
            // cboNoteTypeFilter
            // 
            this.cboNoteTypeFilter.AssociatedLabel = this.nLabel1;
            this.cboNoteTypeFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboNoteTypeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNoteTypeFilter.FormattingEnabled = true;
            this.cboNoteTypeFilter.IsDirty = false;
            this.cboNoteTypeFilter.Location = new System.Drawing.Point(69, 1);
            this.cboNoteTypeFilter.Name = "cboNoteTypeFilter";
            this.cboNoteTypeFilter.Required = true;
            this.cboNoteTypeFilter.Size = new System.Drawing.Size(115, 21);
            this.cboNoteTypeFilter.TabIndex = 1;
            this.cboNoteTypeFilter.SelectedIndexChanged += new System.EventHandler(this.cboNoteTypeFilter_SelectedIndexChanged);
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.AssociatedLabel = null;
            this.chkViewDeleted.IsDirty = false;
            this.chkViewDeleted.Location = new System.Drawing.Point(482, 4);
            this.chkViewDeleted.Name = "chkViewDeleted";
            this.chkViewDeleted.Required = false;
            this.chkViewDeleted.Size = new System.Drawing.Size(123, 15);
            this.chkViewDeleted.TabIndex = 4;
            this.chkViewDeleted.Text = "View Deleted Items";
            this.chkViewDeleted.Visible = false;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowGroupByRow.AssociatedLabel = null;
            this.chkShowGroupByRow.IsDirty = false;
            this.chkShowGroupByRow.Location = new System.Drawing.Point(607, 4);
            this.chkShowGroupByRow.Name = "chkShowGroupByRow";
            this.chkShowGroupByRow.Required = false;
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
            this.chkShowGroupByRow.TabIndex = 5;
            this.chkShowGroupByRow.Text = "Show the Group By Section";
            this.chkShowGroupByRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
            this.txtBaseCompanyID.Name = "txtBaseCompanyID";
            this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseCompanyID.TabIndex = 58;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
            this.txtBaseSiteID.Name = "txtBaseSiteID";
            this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseSiteID.TabIndex = 57;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
            this.txtBaseUserID.Name = "txtBaseUserID";
            this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseUserID.TabIndex = 56;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
            this.txtBasePatientID.Name = "txtBasePatientID";
            this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
            this.txtBasePatientID.TabIndex = 55;
            // 
            // CaseNotesAdvanced
            // 
            this.Name = "CaseNotesAdvanced";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlGroupInfo.ResumeLayout(false);
            this.tabNoteText.ResumeLayout(false);
            this.grpSessionDetails.ResumeLayout(false);
            this.grpSessionDetails.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.spltMain.Panel1.ResumeLayout(false);
            this.spltMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltMain)).EndInit();
            this.spltMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
