using System.IO.Ports;
namespace Solsalio.Client
{
   public partial class PumpDispense : System.Windows.Forms.Form
   {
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PumpDispense));
         this.dataRowTemplate1 = new Xceed.Grid.DataRow();
         this.groupByRow1 = new Xceed.Grid.GroupByRow();
         this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
         this.commControl = new System.IO.Ports.SerialPort(this.components);
         this.pnlMain = new Tortara.Framework.Controls.NPanel();
         this.pnlGrid = new Tortara.Framework.Controls.NPanel();
         this.pnlGridTop = new Tortara.Framework.Controls.NPanel();
         this.grdDetails = new Tortara.Framework.Controls.NGrid();
         this.dataRow1 = new Xceed.Grid.DataRow();
         this.groupByRow2 = new Xceed.Grid.GroupByRow();
         this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
         this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
         this.grpDispenseInfo = new Tortara.Framework.Controls.NGroupBox();
         this.picPumpLocation = new Tortara.Framework.Controls.NPictureBox();
         this.lblPumpType = new Tortara.Framework.Controls.NLabel();
         this.lblPumpName = new Tortara.Framework.Controls.NLabel();
         this.lblTotalNumberofDoses = new Tortara.Framework.Controls.NLabel();
         this.lblDoseType = new Tortara.Framework.Controls.NLabel();
         this.lblDrugType = new Tortara.Framework.Controls.NLabel();
         this.lblPumpLocation1 = new Tortara.Framework.Controls.NLabel();
         this.lblDoseType1 = new Tortara.Framework.Controls.NLabel();
         this.lblPumpType1 = new Tortara.Framework.Controls.NLabel();
         this.lblTotalNumberofDoses1 = new Tortara.Framework.Controls.NLabel();
         this.lblPumpName1 = new Tortara.Framework.Controls.NLabel();
         this.lblDrugType1 = new Tortara.Framework.Controls.NLabel();
         this.pnlCurrentStatus = new Tortara.Framework.Controls.NPanel();
         this.grpCurrentStatus = new Tortara.Framework.Controls.NGroupBox();
         this.pbPumpProgress = new System.Windows.Forms.ProgressBar();
         this.lblPump = new Tortara.Framework.Controls.NLabel();
         this.lblProgressBar = new Tortara.Framework.Controls.NLabel();
         this.lblPumpStatus = new Tortara.Framework.Controls.NLabel();
         this.lblDoseAmount = new Tortara.Framework.Controls.NLabel();
         this.lblDAmt = new Tortara.Framework.Controls.NLabel();
         this.lblPDose = new Tortara.Framework.Controls.NLabel();
         this.lblPumpDose = new Tortara.Framework.Controls.NLabel();
         this.pnlSignature = new Tortara.Framework.Controls.NPanel();
         this.grpSignatureCapture = new Tortara.Framework.Controls.NGroupBox();
         this.nPanel1 = new Tortara.Framework.Controls.NPanel();
         this.SigPlusNET = new Topaz.SigPlusNET();
         this.prevSig2 = new Tortara.Framework.Controls.NPictureBox();
         this.prevSig1 = new Tortara.Framework.Controls.NPictureBox();
         this.nLabel1 = new Tortara.Framework.Controls.NLabel();
         this.lblPatientSignature = new Tortara.Framework.Controls.NLabel();
         this.lblSignal = new Tortara.Framework.Controls.NLabel();
         this.pnlBottom = new Tortara.Framework.Controls.NPanel();
         this.btnBubbleClear = new Tortara.Framework.Controls.NButton();
         this.btnClearFault = new Tortara.Framework.Controls.NButton();
         this.lblCurrentStatus = new Tortara.Framework.Controls.NLabel();
         this.btnFinished = new Tortara.Framework.Controls.NButton();
         this.btnSkipDosePumping = new Tortara.Framework.Controls.NButton();
         this.btnAbort = new Tortara.Framework.Controls.NButton();
         this.btnPumpDose = new Tortara.Framework.Controls.NButton();
         this.btnCancel = new Tortara.Framework.Controls.NButton();
         this.Timer = new System.Windows.Forms.Timer(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
         this.pnlMain.SuspendLayout();
         this.pnlGrid.SuspendLayout();
         this.pnlGridTop.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
         this.pnlDetails.SuspendLayout();
         this.grpDispenseInfo.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picPumpLocation)).BeginInit();
         this.pnlCurrentStatus.SuspendLayout();
         this.grpCurrentStatus.SuspendLayout();
         this.pnlSignature.SuspendLayout();
         this.grpSignatureCapture.SuspendLayout();
         this.nPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.prevSig2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.prevSig1)).BeginInit();
         this.pnlBottom.SuspendLayout();
         this.SuspendLayout();
         // 
         // pnlMain
         // 
         this.pnlMain.AssociatedLabel = null;
         this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.pnlMain.BackColor = System.Drawing.Color.Transparent;
         this.pnlMain.CanGrowHorizontally = false;
         this.pnlMain.CanGrowVertically = false;
         this.pnlMain.Controls.Add(this.pnlGrid);
         this.pnlMain.Controls.Add(this.pnlDetails);
         this.pnlMain.Controls.Add(this.pnlCurrentStatus);
         this.pnlMain.Controls.Add(this.pnlSignature);
         this.pnlMain.Controls.Add(this.pnlBottom);
         this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlMain.FixedHeight = 0D;
         this.pnlMain.FixedWidth = 0D;
         this.pnlMain.HeightFactor = 1D;
         this.pnlMain.Location = new System.Drawing.Point( 0, 0 );
         this.pnlMain.Name = "pnlMain";
         this.pnlMain.Padding = new System.Windows.Forms.Padding( 8, 8, 8, 0 );
         this.pnlMain.Required = false;
         this.pnlMain.Size = new System.Drawing.Size( 780, 460 );
         this.pnlMain.TabIndex = 12;
         this.pnlMain.WidthFactor = 1D;
         // 
         // pnlGrid
         // 
         this.pnlGrid.AssociatedLabel = null;
         this.pnlGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
         this.pnlGrid.CanGrowHorizontally = false;
         this.pnlGrid.CanGrowVertically = false;
         this.pnlGrid.Controls.Add(this.pnlGridTop);
         this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlGrid.FixedHeight = 0D;
         this.pnlGrid.FixedWidth = 0D;
         this.pnlGrid.HeightFactor = 1D;
         this.pnlGrid.Location = new System.Drawing.Point( 8, 8 );
         this.pnlGrid.Name = "pnlGrid";
         this.pnlGrid.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 8 );
         this.pnlGrid.Required = false;
         this.pnlGrid.Size = new System.Drawing.Size( 764, 168 );
         this.pnlGrid.TabIndex = 18;
         this.pnlGrid.WidthFactor = 1D;
         // 
         // pnlGridTop
         // 
         this.pnlGridTop.AssociatedLabel = null;
         this.pnlGridTop.BackColor = System.Drawing.Color.Transparent;
         this.pnlGridTop.CanGrowHorizontally = false;
         this.pnlGridTop.CanGrowVertically = false;
         this.pnlGridTop.Controls.Add(this.grdDetails);
         this.pnlGridTop.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlGridTop.FixedHeight = 0D;
         this.pnlGridTop.FixedWidth = 0D;
         this.pnlGridTop.HeightFactor = 1D;
         this.pnlGridTop.Location = new System.Drawing.Point( 0, 0 );
         this.pnlGridTop.Name = "pnlGridTop";
         this.pnlGridTop.Required = false;
         this.pnlGridTop.Size = new System.Drawing.Size( 764, 160 );
         this.pnlGridTop.TabIndex = 1;
         this.pnlGridTop.WidthFactor = 1D;
         // 
         // grdDetails
         // 
         this.grdDetails.AllowCellNavigation = false;
         this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.grdDetails.DataRowTemplate = this.dataRow1;
         this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grdDetails.Enabled = false;
         this.grdDetails.FixedColumnSplitter.Visible = false;
         this.grdDetails.FixedHeaderRows.Add(this.groupByRow2);
         this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow2);
         this.grdDetails.Location = new System.Drawing.Point( 0, 0 );
         this.grdDetails.Name = "grdDetails";
         this.grdDetails.ReadOnly = true;
         this.grdDetails.RowSelectorPane.Visible = false;
         this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
         this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
         this.grdDetails.Size = new System.Drawing.Size( 764, 160 );
         this.grdDetails.TabIndex = 1;
         this.grdDetails.TabStop = false;
         this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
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
         containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Fit;
         containerImage1.Transparency = 50;
         this.pnlDetails.ContainerImage = containerImage1;
         this.pnlDetails.Controls.Add(this.grpDispenseInfo);
         this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlDetails.FixedHeight = 0D;
         this.pnlDetails.FixedWidth = 0D;
         headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
         headerImage1.Image = null;
         this.pnlDetails.FooterImage = headerImage1;
         this.pnlDetails.FooterText = "";
         this.pnlDetails.FooterVisible = false;
         this.pnlDetails.ForeColor = System.Drawing.Color.Black;
         headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.NPanelManaged;
         headerImage2.Image = null;
         this.pnlDetails.HeaderImage = headerImage2;
         this.pnlDetails.HeaderText = "NPanelBase";
         this.pnlDetails.HeaderVisible = false;
         this.pnlDetails.HeightFactor = 1D;
         this.pnlDetails.IsExpanded = true;
         this.pnlDetails.Location = new System.Drawing.Point( 8, 176 );
         this.pnlDetails.Name = "pnlDetails";
         this.pnlDetails.OriginalFooterVisible = false;
         this.pnlDetails.OriginalHeight = 0;
         this.pnlDetails.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 20 );
         this.pnlDetails.Required = false;
         this.pnlDetails.Size = new System.Drawing.Size( 764, 100 );
         containerStyle1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 123 ) ) ) ), ( (int)( ( (byte)( 162 ) ) ) ), ( (int)( ( (byte)( 231 ) ) ) ) );
         containerStyle1.BaseColor = System.Drawing.Color.Transparent;
         containerStyle1.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 1 ) ) ) ), ( (int)( ( (byte)( 45 ) ) ) ), ( (int)( ( (byte)( 150 ) ) ) ) );
         containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Etched;
         containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
         containerStyle1.FadeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 99 ) ) ) ), ( (int)( ( (byte)( 117 ) ) ) ), ( (int)( ( (byte)( 214 ) ) ) ) );
         containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
         containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
         containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ) );
         containerStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         containerStyle1.ForeColor = System.Drawing.Color.Black;
         containerStyle1.Shape = PureComponents.NicePanel.Shape.Curve;
         panelStyle1.ContainerStyle = containerStyle1;
         panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 9 ) ) ) ), ( (int)( ( (byte)( 42 ) ) ) ), ( (int)( ( (byte)( 127 ) ) ) ) );
         panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 172 ) ) ) ), ( (int)( ( (byte)( 191 ) ) ) ), ( (int)( ( (byte)( 227 ) ) ) ) );
         panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 102 ) ) ) ), ( (int)( ( (byte)( 145 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
         panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Left;
         panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 243 ) ) ) ), ( (int)( ( (byte)( 122 ) ) ) ), ( (int)( ( (byte)( 1 ) ) ) ) );
         panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 159 ) ) ) ) );
         panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
         panelHeaderStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
         panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 169 ) ) ) ), ( (int)( ( (byte)( 198 ) ) ) ), ( (int)( ( (byte)( 237 ) ) ) ) );
         panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
         panelStyle1.FooterStyle = panelHeaderStyle1;
         panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 102 ) ) ) ), ( (int)( ( (byte)( 145 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
         panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 172 ) ) ) ), ( (int)( ( (byte)( 191 ) ) ) ), ( (int)( ( (byte)( 227 ) ) ) ) );
         panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 9 ) ) ) ), ( (int)( ( (byte)( 42 ) ) ) ), ( (int)( ( (byte)( 127 ) ) ) ) );
         panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
         panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 243 ) ) ) ), ( (int)( ( (byte)( 122 ) ) ) ), ( (int)( ( (byte)( 1 ) ) ) ) );
         panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 159 ) ) ) ) );
         panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
         panelHeaderStyle2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold );
         panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 230 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
         panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
         panelStyle1.HeaderStyle = panelHeaderStyle2;
         this.pnlDetails.Style = panelStyle1;
         this.pnlDetails.TabIndex = 17;
         this.pnlDetails.TabStop = false;
         this.pnlDetails.Text = "nNicePanel1";
         this.pnlDetails.WidthFactor = 1D;
         // 
         // grpDispenseInfo
         // 
         this.grpDispenseInfo.AssociatedLabel = null;
         this.grpDispenseInfo.CanGrowHorizontally = false;
         this.grpDispenseInfo.CanGrowVertically = false;
         this.grpDispenseInfo.Controls.Add(this.picPumpLocation);
         this.grpDispenseInfo.Controls.Add(this.lblPumpType);
         this.grpDispenseInfo.Controls.Add(this.lblPumpName);
         this.grpDispenseInfo.Controls.Add(this.lblTotalNumberofDoses);
         this.grpDispenseInfo.Controls.Add(this.lblDoseType);
         this.grpDispenseInfo.Controls.Add(this.lblDrugType);
         this.grpDispenseInfo.Controls.Add(this.lblPumpLocation1);
         this.grpDispenseInfo.Controls.Add(this.lblDoseType1);
         this.grpDispenseInfo.Controls.Add(this.lblPumpType1);
         this.grpDispenseInfo.Controls.Add(this.lblTotalNumberofDoses1);
         this.grpDispenseInfo.Controls.Add(this.lblPumpName1);
         this.grpDispenseInfo.Controls.Add(this.lblDrugType1);
         this.grpDispenseInfo.FixedHeight = 0D;
         this.grpDispenseInfo.FixedWidth = 0D;
         this.grpDispenseInfo.HeightFactor = 1D;
         this.grpDispenseInfo.Location = new System.Drawing.Point( 8, 4 );
         this.grpDispenseInfo.Name = "grpDispenseInfo";
         this.grpDispenseInfo.Required = false;
         this.grpDispenseInfo.Size = new System.Drawing.Size( 750, 90 );
         this.grpDispenseInfo.TabIndex = 0;
         this.grpDispenseInfo.TabStop = false;
         this.grpDispenseInfo.Text = "Dispense Information";
         this.grpDispenseInfo.WidthFactor = 1D;
         // 
         // picPumpLocation
         // 
         this.picPumpLocation.Location = new System.Drawing.Point( 559, 15 );
         this.picPumpLocation.Name = "picPumpLocation";
         this.picPumpLocation.Size = new System.Drawing.Size( 164, 51 );
         this.picPumpLocation.TabIndex = 12;
         this.picPumpLocation.TabStop = false;
         // 
         // lblPumpType
         // 
         this.lblPumpType.AssociatedLabel = null;
         this.lblPumpType.IsDataLabel = false;
         this.lblPumpType.Location = new System.Drawing.Point( 332, 40 );
         this.lblPumpType.Name = "lblPumpType";
         this.lblPumpType.Required = false;
         this.lblPumpType.Size = new System.Drawing.Size( 100, 15 );
         this.lblPumpType.TabIndex = 11;
         this.lblPumpType.Text = "XX";
         // 
         // lblPumpName
         // 
         this.lblPumpName.AssociatedLabel = null;
         this.lblPumpName.IsDataLabel = false;
         this.lblPumpName.Location = new System.Drawing.Point( 332, 15 );
         this.lblPumpName.Name = "lblPumpName";
         this.lblPumpName.Required = false;
         this.lblPumpName.Size = new System.Drawing.Size( 100, 15 );
         this.lblPumpName.TabIndex = 9;
         this.lblPumpName.Text = "XX";
         // 
         // lblTotalNumberofDoses
         // 
         this.lblTotalNumberofDoses.AssociatedLabel = null;
         this.lblTotalNumberofDoses.IsDataLabel = false;
         this.lblTotalNumberofDoses.Location = new System.Drawing.Point( 140, 65 );
         this.lblTotalNumberofDoses.Name = "lblTotalNumberofDoses";
         this.lblTotalNumberofDoses.Required = false;
         this.lblTotalNumberofDoses.Size = new System.Drawing.Size( 90, 15 );
         this.lblTotalNumberofDoses.TabIndex = 8;
         this.lblTotalNumberofDoses.Text = "XX";
         // 
         // lblDoseType
         // 
         this.lblDoseType.AssociatedLabel = null;
         this.lblDoseType.IsDataLabel = false;
         this.lblDoseType.Location = new System.Drawing.Point( 140, 40 );
         this.lblDoseType.Name = "lblDoseType";
         this.lblDoseType.Required = false;
         this.lblDoseType.Size = new System.Drawing.Size( 90, 15 );
         this.lblDoseType.TabIndex = 7;
         this.lblDoseType.Text = "XX";
         // 
         // lblDrugType
         // 
         this.lblDrugType.AssociatedLabel = null;
         this.lblDrugType.IsDataLabel = false;
         this.lblDrugType.Location = new System.Drawing.Point( 140, 15 );
         this.lblDrugType.Name = "lblDrugType";
         this.lblDrugType.Required = false;
         this.lblDrugType.Size = new System.Drawing.Size( 90, 15 );
         this.lblDrugType.TabIndex = 6;
         this.lblDrugType.Text = "XX";
         // 
         // lblPumpLocation1
         // 
         this.lblPumpLocation1.AssociatedLabel = null;
         this.lblPumpLocation1.IsDataLabel = false;
         this.lblPumpLocation1.Location = new System.Drawing.Point( 465, 15 );
         this.lblPumpLocation1.Name = "lblPumpLocation1";
         this.lblPumpLocation1.Required = false;
         this.lblPumpLocation1.Size = new System.Drawing.Size( 88, 15 );
         this.lblPumpLocation1.TabIndex = 5;
         this.lblPumpLocation1.Text = "Pump Location:";
         // 
         // lblDoseType1
         // 
         this.lblDoseType1.AssociatedLabel = null;
         this.lblDoseType1.IsDataLabel = false;
         this.lblDoseType1.Location = new System.Drawing.Point( 15, 40 );
         this.lblDoseType1.Name = "lblDoseType1";
         this.lblDoseType1.Required = false;
         this.lblDoseType1.Size = new System.Drawing.Size( 100, 15 );
         this.lblDoseType1.TabIndex = 4;
         this.lblDoseType1.Text = "Dose Type:";
         // 
         // lblPumpType1
         // 
         this.lblPumpType1.AssociatedLabel = null;
         this.lblPumpType1.IsDataLabel = false;
         this.lblPumpType1.Location = new System.Drawing.Point( 260, 40 );
         this.lblPumpType1.Name = "lblPumpType1";
         this.lblPumpType1.Required = false;
         this.lblPumpType1.Size = new System.Drawing.Size( 76, 15 );
         this.lblPumpType1.TabIndex = 3;
         this.lblPumpType1.Text = "Pump Type:";
         // 
         // lblTotalNumberofDoses1
         // 
         this.lblTotalNumberofDoses1.AssociatedLabel = null;
         this.lblTotalNumberofDoses1.IsDataLabel = false;
         this.lblTotalNumberofDoses1.Location = new System.Drawing.Point( 15, 65 );
         this.lblTotalNumberofDoses1.Name = "lblTotalNumberofDoses1";
         this.lblTotalNumberofDoses1.Required = false;
         this.lblTotalNumberofDoses1.Size = new System.Drawing.Size( 120, 15 );
         this.lblTotalNumberofDoses1.TabIndex = 2;
         this.lblTotalNumberofDoses1.Text = "Total Number of Doses:";
         // 
         // lblPumpName1
         // 
         this.lblPumpName1.AssociatedLabel = null;
         this.lblPumpName1.IsDataLabel = false;
         this.lblPumpName1.Location = new System.Drawing.Point( 260, 15 );
         this.lblPumpName1.Name = "lblPumpName1";
         this.lblPumpName1.Required = false;
         this.lblPumpName1.Size = new System.Drawing.Size( 76, 15 );
         this.lblPumpName1.TabIndex = 1;
         this.lblPumpName1.Text = "Pump Name:";
         // 
         // lblDrugType1
         // 
         this.lblDrugType1.AssociatedLabel = null;
         this.lblDrugType1.IsDataLabel = false;
         this.lblDrugType1.Location = new System.Drawing.Point( 15, 15 );
         this.lblDrugType1.Name = "lblDrugType1";
         this.lblDrugType1.Required = false;
         this.lblDrugType1.Size = new System.Drawing.Size( 100, 15 );
         this.lblDrugType1.TabIndex = 0;
         this.lblDrugType1.Text = "Drug Type:";
         // 
         // pnlCurrentStatus
         // 
         this.pnlCurrentStatus.AssociatedLabel = null;
         this.pnlCurrentStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.pnlCurrentStatus.CanGrowHorizontally = false;
         this.pnlCurrentStatus.CanGrowVertically = false;
         this.pnlCurrentStatus.Controls.Add(this.grpCurrentStatus);
         this.pnlCurrentStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlCurrentStatus.FixedHeight = 0D;
         this.pnlCurrentStatus.FixedWidth = 0D;
         this.pnlCurrentStatus.HeightFactor = 1D;
         this.pnlCurrentStatus.Location = new System.Drawing.Point( 8, 276 );
         this.pnlCurrentStatus.Name = "pnlCurrentStatus";
         this.pnlCurrentStatus.Padding = new System.Windows.Forms.Padding( 0, 5, 0, 5 );
         this.pnlCurrentStatus.Required = false;
         this.pnlCurrentStatus.Size = new System.Drawing.Size( 764, 67 );
         this.pnlCurrentStatus.TabIndex = 13;
         this.pnlCurrentStatus.WidthFactor = 1D;
         // 
         // grpCurrentStatus
         // 
         this.grpCurrentStatus.AssociatedLabel = null;
         this.grpCurrentStatus.CanGrowHorizontally = false;
         this.grpCurrentStatus.CanGrowVertically = false;
         this.grpCurrentStatus.Controls.Add(this.pbPumpProgress);
         this.grpCurrentStatus.Controls.Add(this.lblPump);
         this.grpCurrentStatus.Controls.Add(this.lblProgressBar);
         this.grpCurrentStatus.Controls.Add(this.lblPumpStatus);
         this.grpCurrentStatus.Controls.Add(this.lblDoseAmount);
         this.grpCurrentStatus.Controls.Add(this.lblPDose);
         this.grpCurrentStatus.Controls.Add(this.lblDAmt);
         this.grpCurrentStatus.Controls.Add(this.lblPumpDose);
         this.grpCurrentStatus.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grpCurrentStatus.FixedHeight = 0D;
         this.grpCurrentStatus.FixedWidth = 0D;
         this.grpCurrentStatus.HeightFactor = 1D;
         this.grpCurrentStatus.Location = new System.Drawing.Point( 0, 5 );
         this.grpCurrentStatus.Name = "grpCurrentStatus";
         this.grpCurrentStatus.Required = false;
         this.grpCurrentStatus.Size = new System.Drawing.Size( 764, 57 );
         this.grpCurrentStatus.TabIndex = 0;
         this.grpCurrentStatus.TabStop = false;
         this.grpCurrentStatus.Text = "Current Status:";
         this.grpCurrentStatus.WidthFactor = 1D;
         // 
         // pbPumpProgress
         // 
         this.pbPumpProgress.Location = new System.Drawing.Point( 141, 34 );
         this.pbPumpProgress.Name = "pbPumpProgress";
         this.pbPumpProgress.Size = new System.Drawing.Size( 611, 17 );
         this.pbPumpProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
         this.pbPumpProgress.TabIndex = 0;
         // 
         // lblPump
         // 
         this.lblPump.AssociatedLabel = null;
         this.lblPump.AutoSize = true;
         this.lblPump.IsDataLabel = false;
         this.lblPump.Location = new System.Drawing.Point( 36, 16 );
         this.lblPump.Name = "lblPump";
         this.lblPump.Required = false;
         this.lblPump.Size = new System.Drawing.Size( 70, 13 );
         this.lblPump.TabIndex = 3;
         this.lblPump.Text = "Pump Status:";
         this.lblPump.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblProgressBar
         // 
         this.lblProgressBar.AssociatedLabel = null;
         this.lblProgressBar.IsDataLabel = false;
         this.lblProgressBar.Location = new System.Drawing.Point( 36, 29 );
         this.lblProgressBar.Name = "lblProgressBar";
         this.lblProgressBar.Required = false;
         this.lblProgressBar.Size = new System.Drawing.Size( 96, 22 );
         this.lblProgressBar.TabIndex = 1;
         this.lblProgressBar.Text = "Overall Progress :";
         this.lblProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblPumpStatus
         // 
         this.lblPumpStatus.AssociatedLabel = this.lblPump;
         this.lblPumpStatus.IsDataLabel = false;
         this.lblPumpStatus.Location = new System.Drawing.Point( 138, 16 );
         this.lblPumpStatus.Name = "lblPumpStatus";
         this.lblPumpStatus.Required = false;
         this.lblPumpStatus.Size = new System.Drawing.Size( 206, 13 );
         this.lblPumpStatus.TabIndex = 2;
         this.lblPumpStatus.Text = "XX";
         this.lblPumpStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblDoseAmount
         // 
         this.lblDoseAmount.AssociatedLabel = this.lblDAmt;
         this.lblDoseAmount.IsDataLabel = false;
         this.lblDoseAmount.Location = new System.Drawing.Point( 641, 16 );
         this.lblDoseAmount.Name = "lblDoseAmount";
         this.lblDoseAmount.Required = false;
         this.lblDoseAmount.Size = new System.Drawing.Size( 81, 13 );
         this.lblDoseAmount.TabIndex = 7;
         this.lblDoseAmount.Text = "XX";
         this.lblDoseAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblDAmt
         // 
         this.lblDAmt.AssociatedLabel = null;
         this.lblDAmt.IsDataLabel = false;
         this.lblDAmt.Location = new System.Drawing.Point( 569, 16 );
         this.lblDAmt.Name = "lblDAmt";
         this.lblDAmt.Required = false;
         this.lblDAmt.Size = new System.Drawing.Size( 81, 13 );
         this.lblDAmt.TabIndex = 5;
         this.lblDAmt.Text = "Dose Amount:";
         this.lblDAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblPDose
         // 
         this.lblPDose.AssociatedLabel = null;
         this.lblPDose.IsDataLabel = false;
         this.lblPDose.Location = new System.Drawing.Point( 363, 16 );
         this.lblPDose.Name = "lblPDose";
         this.lblPDose.Required = false;
         this.lblPDose.Size = new System.Drawing.Size( 73, 13 );
         this.lblPDose.TabIndex = 4;
         this.lblPDose.Text = "Pump Dose:";
         this.lblPDose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.lblPDose.Click += new System.EventHandler( this.lblPDose_Click );
         // 
         // lblPumpDose
         // 
         this.lblPumpDose.AssociatedLabel = this.lblPDose;
         this.lblPumpDose.IsDataLabel = false;
         this.lblPumpDose.Location = new System.Drawing.Point( 435, 16 );
         this.lblPumpDose.Name = "lblPumpDose";
         this.lblPumpDose.Required = false;
         this.lblPumpDose.Size = new System.Drawing.Size( 80, 13 );
         this.lblPumpDose.TabIndex = 6;
         this.lblPumpDose.Text = "XX";
         this.lblPumpDose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // pnlSignature
         // 
         this.pnlSignature.AssociatedLabel = null;
         this.pnlSignature.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.pnlSignature.CanGrowHorizontally = false;
         this.pnlSignature.CanGrowVertically = false;
         this.pnlSignature.Controls.Add(this.grpSignatureCapture);
         this.pnlSignature.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlSignature.FixedHeight = 0D;
         this.pnlSignature.FixedWidth = 0D;
         this.pnlSignature.HeightFactor = 1D;
         this.pnlSignature.Location = new System.Drawing.Point( 8, 343 );
         this.pnlSignature.Name = "pnlSignature";
         this.pnlSignature.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 5 );
         this.pnlSignature.Required = false;
         this.pnlSignature.Size = new System.Drawing.Size( 764, 84 );
         this.pnlSignature.TabIndex = 16;
         this.pnlSignature.WidthFactor = 1D;
         // 
         // grpSignatureCapture
         // 
         this.grpSignatureCapture.AssociatedLabel = null;
         this.grpSignatureCapture.CanGrowHorizontally = false;
         this.grpSignatureCapture.CanGrowVertically = false;
         this.grpSignatureCapture.Controls.Add(this.nPanel1);
         this.grpSignatureCapture.Controls.Add(this.prevSig2);
         this.grpSignatureCapture.Controls.Add(this.prevSig1);
         this.grpSignatureCapture.Controls.Add(this.nLabel1);
         this.grpSignatureCapture.Controls.Add(this.lblPatientSignature);
         this.grpSignatureCapture.Controls.Add(this.lblSignal);
         this.grpSignatureCapture.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grpSignatureCapture.FixedHeight = 0D;
         this.grpSignatureCapture.FixedWidth = 0D;
         this.grpSignatureCapture.HeightFactor = 1D;
         this.grpSignatureCapture.Location = new System.Drawing.Point( 0, 0 );
         this.grpSignatureCapture.Name = "grpSignatureCapture";
         this.grpSignatureCapture.Required = false;
         this.grpSignatureCapture.Size = new System.Drawing.Size( 764, 79 );
         this.grpSignatureCapture.TabIndex = 22;
         this.grpSignatureCapture.TabStop = false;
         this.grpSignatureCapture.Text = "Signature Capture:";
         this.grpSignatureCapture.WidthFactor = 1D;
         // 
         // nPanel1
         // 
         this.nPanel1.AssociatedLabel = null;
         this.nPanel1.BackColor = System.Drawing.Color.Black;
         this.nPanel1.CanGrowHorizontally = false;
         this.nPanel1.CanGrowVertically = false;
         this.nPanel1.Controls.Add(this.SigPlusNET);
         this.nPanel1.FixedHeight = 0D;
         this.nPanel1.FixedWidth = 0D;
         this.nPanel1.HeightFactor = 1D;
         this.nPanel1.Location = new System.Drawing.Point( 572, 17 );
         this.nPanel1.Name = "nPanel1";
         this.nPanel1.Required = false;
         this.nPanel1.Size = new System.Drawing.Size( 169, 52 );
         this.nPanel1.TabIndex = 27;
         this.nPanel1.WidthFactor = 1D;
         // 
         // SigPlusNET
         // 
         this.SigPlusNET.BackColor = System.Drawing.Color.White;
         this.SigPlusNET.ForeColor = System.Drawing.Color.Black;
         this.SigPlusNET.Location = new System.Drawing.Point( 1, 1 );
         this.SigPlusNET.Name = "SigPlusNET";
         this.SigPlusNET.Size = new System.Drawing.Size( 167, 50 );
         this.SigPlusNET.TabIndex = 22;
         this.SigPlusNET.Text = "SigPlusNET";
         this.SigPlusNET.Paint += new System.Windows.Forms.PaintEventHandler( this.SigPlusNET_Paint );
         // 
         // prevSig2
         // 
         this.prevSig2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.prevSig2.Location = new System.Drawing.Point( 287, 19 );
         this.prevSig2.Name = "prevSig2";
         this.prevSig2.Size = new System.Drawing.Size( 167, 50 );
         this.prevSig2.TabIndex = 25;
         this.prevSig2.TabStop = false;
         // 
         // prevSig1
         // 
         this.prevSig1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.prevSig1.Location = new System.Drawing.Point( 109, 19 );
         this.prevSig1.Name = "prevSig1";
         this.prevSig1.Size = new System.Drawing.Size( 167, 50 );
         this.prevSig1.TabIndex = 24;
         this.prevSig1.TabStop = false;
         // 
         // nLabel1
         // 
         this.nLabel1.AssociatedLabel = null;
         this.nLabel1.IsDataLabel = false;
         this.nLabel1.Location = new System.Drawing.Point( 7, 32 );
         this.nLabel1.Name = "nLabel1";
         this.nLabel1.Required = false;
         this.nLabel1.Size = new System.Drawing.Size( 116, 15 );
         this.nLabel1.TabIndex = 23;
         this.nLabel1.Text = "Previous Signatures:";
         // 
         // lblPatientSignature
         // 
         this.lblPatientSignature.AssociatedLabel = null;
         this.lblPatientSignature.IsDataLabel = false;
         this.lblPatientSignature.Location = new System.Drawing.Point( 457, 32 );
         this.lblPatientSignature.Name = "lblPatientSignature";
         this.lblPatientSignature.Required = false;
         this.lblPatientSignature.Size = new System.Drawing.Size( 116, 15 );
         this.lblPatientSignature.TabIndex = 20;
         this.lblPatientSignature.Text = "Patient\'s Signature:";
         // 
         // lblSignal
         // 
         this.lblSignal.AssociatedLabel = null;
         this.lblSignal.BackColor = System.Drawing.Color.Firebrick;
         this.lblSignal.IsDataLabel = false;
         this.lblSignal.Location = new System.Drawing.Point( 747, 11 );
         this.lblSignal.Name = "lblSignal";
         this.lblSignal.Required = false;
         this.lblSignal.Size = new System.Drawing.Size( 11, 65 );
         this.lblSignal.TabIndex = 21;
         // 
         // pnlBottom
         // 
         this.pnlBottom.AssociatedLabel = null;
         this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.pnlBottom.CanGrowHorizontally = false;
         this.pnlBottom.CanGrowVertically = false;
         this.pnlBottom.Controls.Add(this.btnBubbleClear);
         this.pnlBottom.Controls.Add(this.btnClearFault);
         this.pnlBottom.Controls.Add(this.lblCurrentStatus);
         this.pnlBottom.Controls.Add(this.btnFinished);
         this.pnlBottom.Controls.Add(this.btnSkipDosePumping);
         this.pnlBottom.Controls.Add(this.btnAbort);
         this.pnlBottom.Controls.Add(this.btnPumpDose);
         this.pnlBottom.Controls.Add(this.btnCancel);
         this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlBottom.FixedHeight = 0D;
         this.pnlBottom.FixedWidth = 0D;
         this.pnlBottom.HeightFactor = 1D;
         this.pnlBottom.Location = new System.Drawing.Point( 8, 427 );
         this.pnlBottom.Name = "pnlBottom";
         this.pnlBottom.Required = false;
         this.pnlBottom.Size = new System.Drawing.Size( 764, 33 );
         this.pnlBottom.TabIndex = 15;
         this.pnlBottom.WidthFactor = 1D;
         // 
         // btnBubbleClear
         // 
         this.btnBubbleClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.btnBubbleClear.AssociatedLabel = null;
         this.btnBubbleClear.AssociatedMenuName = null;
         this.btnBubbleClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
         this.btnBubbleClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnBubbleClear.Location = new System.Drawing.Point( 446, 5 );
         this.btnBubbleClear.Name = "btnBubbleClear";
         this.btnBubbleClear.Required = false;
         this.btnBubbleClear.Size = new System.Drawing.Size( 75, 23 );
         this.btnBubbleClear.TabIndex = 13;
         this.btnBubbleClear.Text = "Clear Bubble";
         this.btnBubbleClear.UseVisualStyleBackColor = true;
         this.btnBubbleClear.Click += new System.EventHandler( this.btnBubbleClear_Click );
         // 
         // btnClearFault
         // 
         this.btnClearFault.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.btnClearFault.AssociatedLabel = null;
         this.btnClearFault.AssociatedMenuName = null;
         this.btnClearFault.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
         this.btnClearFault.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnClearFault.Location = new System.Drawing.Point( 365, 5 );
         this.btnClearFault.Name = "btnClearFault";
         this.btnClearFault.Required = false;
         this.btnClearFault.Size = new System.Drawing.Size( 75, 23 );
         this.btnClearFault.TabIndex = 12;
         this.btnClearFault.Text = "Clear Faults";
         this.btnClearFault.UseVisualStyleBackColor = true;
         this.btnClearFault.Click += new System.EventHandler( this.btnClearFault_Click );
         // 
         // lblCurrentStatus
         // 
         this.lblCurrentStatus.AssociatedLabel = null;
         this.lblCurrentStatus.IsDataLabel = false;
         this.lblCurrentStatus.Location = new System.Drawing.Point( 118, 10 );
         this.lblCurrentStatus.Name = "lblCurrentStatus";
         this.lblCurrentStatus.Required = false;
         this.lblCurrentStatus.Size = new System.Drawing.Size( 165, 13 );
         this.lblCurrentStatus.TabIndex = 10;
         this.lblCurrentStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // btnFinished
         // 
         this.btnFinished.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.btnFinished.AssociatedLabel = null;
         this.btnFinished.AssociatedMenuName = null;
         this.btnFinished.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
         this.btnFinished.Enabled = false;
         this.btnFinished.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnFinished.Location = new System.Drawing.Point( 608, 5 );
         this.btnFinished.Name = "btnFinished";
         this.btnFinished.Required = false;
         this.btnFinished.Size = new System.Drawing.Size( 75, 23 );
         this.btnFinished.TabIndex = 1;
         this.btnFinished.Text = "&Finished";
         this.btnFinished.UseVisualStyleBackColor = true;
         this.btnFinished.Click += new System.EventHandler( this.btnFinished_Click );
         // 
         // btnSkipDosePumping
         // 
         this.btnSkipDosePumping.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
         this.btnSkipDosePumping.AssociatedLabel = null;
         this.btnSkipDosePumping.AssociatedMenuName = null;
         this.btnSkipDosePumping.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
         this.btnSkipDosePumping.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnSkipDosePumping.Location = new System.Drawing.Point( 0, 5 );
         this.btnSkipDosePumping.Name = "btnSkipDosePumping";
         this.btnSkipDosePumping.Required = false;
         this.btnSkipDosePumping.Size = new System.Drawing.Size( 114, 23 );
         this.btnSkipDosePumping.TabIndex = 3;
         this.btnSkipDosePumping.Text = "&Skip Dose Pumping";
         this.btnSkipDosePumping.UseVisualStyleBackColor = true;
         this.btnSkipDosePumping.Click += new System.EventHandler( this.btnSkipDosePumping_Click );
         // 
         // btnAbort
         // 
         this.btnAbort.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.btnAbort.AssociatedLabel = null;
         this.btnAbort.AssociatedMenuName = null;
         this.btnAbort.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
         this.btnAbort.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnAbort.Location = new System.Drawing.Point( 284, 5 );
         this.btnAbort.Name = "btnAbort";
         this.btnAbort.Required = false;
         this.btnAbort.Size = new System.Drawing.Size( 75, 23 );
         this.btnAbort.TabIndex = 1;
         this.btnAbort.Text = "&Abort";
         this.btnAbort.UseVisualStyleBackColor = true;
         this.btnAbort.Click += new System.EventHandler( this.btnAbort_Click );
         // 
         // btnPumpDose
         // 
         this.btnPumpDose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.btnPumpDose.AssociatedLabel = null;
         this.btnPumpDose.AssociatedMenuName = null;
         this.btnPumpDose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
         this.btnPumpDose.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnPumpDose.Location = new System.Drawing.Point( 527, 5 );
         this.btnPumpDose.Name = "btnPumpDose";
         this.btnPumpDose.Required = false;
         this.btnPumpDose.Size = new System.Drawing.Size( 75, 23 );
         this.btnPumpDose.TabIndex = 0;
         this.btnPumpDose.Text = "&Pump Dose";
         this.btnPumpDose.UseVisualStyleBackColor = true;
         this.btnPumpDose.EnabledChanged += new System.EventHandler( this.btnPumpDose_EnabledChanged );
         this.btnPumpDose.Click += new System.EventHandler( this.btnPumpDose_Click );
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         this.btnCancel.AssociatedLabel = null;
         this.btnCancel.AssociatedMenuName = null;
         this.btnCancel.BackColor = System.Drawing.Color.Transparent;
         this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnCancel.Location = new System.Drawing.Point( 689, 5 );
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Required = false;
         this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
         this.btnCancel.TabIndex = 2;
         this.btnCancel.Text = "&Cancel";
         this.btnCancel.UseVisualStyleBackColor = false;
         this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
         // 
         // Timer
         // 
         this.Timer.Interval = 300;
         this.Timer.Tick += new System.EventHandler( this.Timer_Tick );
         // 
         // PumpDispense
         // 
         this.AcceptButton = this.btnPumpDose;
         this.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.ClientSize = new System.Drawing.Size( 780, 459 );
         this.Controls.Add(this.pnlMain);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "PumpDispense";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Pump Dispense";
         ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
         this.pnlMain.ResumeLayout(false);
         this.pnlGrid.ResumeLayout(false);
         this.pnlGridTop.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
         this.pnlDetails.ResumeLayout(false);
         this.grpDispenseInfo.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.picPumpLocation)).EndInit();
         this.pnlCurrentStatus.ResumeLayout(false);
         this.grpCurrentStatus.ResumeLayout(false);
         this.grpCurrentStatus.PerformLayout();
         this.pnlSignature.ResumeLayout(false);
         this.grpSignatureCapture.ResumeLayout(false);
         this.nPanel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.prevSig2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.prevSig1)).EndInit();
         this.pnlBottom.ResumeLayout(false);
         this.ResumeLayout(false);
        }
    }
}
