/*
 * Maintains billing provider records in a child screen hosted either in the main window or in a
 * popup dialog. Display must run first: InitForm finds the host, LoadListsAndCombos fills the
 * states, RetrieveData loads billing_providers_retrieve_p into one DataTable and binds the grid,
 * every detail control and the CurrencyManager cm to it, and InitGrid titles the columns. Because
 * all of them share that table, moving cm.Position moves every bound control. currentMode drives
 * the buttons. Save and Delete send changed rows to the save and delete procedures through calls
 * waited on with Result, and errors are wrapped as TortaraException for the button handlers to
 * show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using SQL = Tortara.Framework.WebAPI.Core.Shared;
using Xceed.Grid;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for BillingProviders.
    /// </summary>
    public class BillingProviders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private NPanel pnlNewEditDelete;
        private NButton btnDelete;
        private NButton btnEdit;
        private NButton btnNew;
        private NButton btnPrint;
        protected NNicePanel pnlDetails;
        private NPanel pnlEnterCancel;
        private NLabel lblRequired;
        private NButton btnCancel;
        private NButton btnSave;
        protected NPanel pnlGrid;
        private NGrid grdDetails;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Template row for the grid. CaptureGridEvents attaches the double-click handler to its
        /// cells, so rows the grid builds from it open edit mode.
        /// </summary>
        Xceed.Grid.DataRow dataRowTemplate1;
        Xceed.Grid.ColumnManagerRow columnManagerRow1;
        protected NPanel pnlTop;
        protected Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        private int reportID = 0;
        private int _patientID = 0;
        /// <summary>
        /// InitForm sets this to MDI or ModalPopUpDialog. In view mode btnCancel_Click reads it to
        /// choose between closing this form by its Tag and closing popupForm.
        /// </summary>
        private Enumerators.displayModes displayMode;
        /// <summary>
        /// Holds the hosting dialog only when InitForm finds a PopupDialog as the parent. It stays
        /// null when the form runs as an MDI child.
        /// </summary>
        private PopupDialog popupForm;
        /// <summary>
        /// Each value is used as a grid column index, from colID = 0 through colFax = 13. The table
        /// returned by the retrieve procedure therefore needs at least 14 columns in this order, or
        /// InitGrid titles the wrong columns or fails.
        /// </summary>
        private enum Columns
        {
            colID,
            colProviderCode,
            colDescription,
            colShortDesc,
            colThirdPartyInsuranceMappingID,
            colThirdPartyInsuranceMappingName,
            colAdditionalInfo,
            colStreetAddress1,
            colStreetAddress2,
            colCity,
            colState,
            colZip,
            colPhone,
            colFax
        }
        protected bool requiredFieldIsNull = false;
        /// <summary>
        /// noneMode is viewing with the details locked, newMode follows NewRow and editMode follows
        /// EditRow. SetButtonState treats the two editing modes the same, while SaveData and
        /// btnCancel_Click branch between them.
        /// </summary>
        protected enum modes
        {
            noneMode,
            newMode,
            editMode
        }
        /// <summary>
        /// Starts in view mode. RefreshScreen does nothing unless it is noneMode, and SaveRow
        /// passes it to SaveData to choose between insert and update.
        /// </summary>
        protected modes currentMode = modes.noneMode;
        protected System.Data.DataRow currentRow;
        /// <summary>
        /// The row the details show. cm_PositionChanged and the delete paths refresh it from
        /// cm.Current, and it stays null until the position first changes or a delete reads it.
        /// </summary>
        protected DataRowView currentRowView;
        /// <summary>
        /// Null until RetrieveData runs. SetButtonState and SetSecurity read cm.Position only after
        /// finding a selected grid row, because &amp;&amp; stops early, so they can run from
        /// InitForm while the grid is still empty.
        /// </summary>
        protected CurrencyManager cm;
        protected int gridColumnCount = 0;
        #region Declarations
        /// <summary>
        /// RetrieveData replaces this with a new DataSet on every call. Code that keeps a reference
        /// to its table or rows across a reload is left holding the discarded copy.
        /// </summary>
        private DataSet dsBillingProviders;
        private NStandardCombo cboInsuranceProvider;
        private NLabel lblInsuranceProvider;
        private NSimpleTextBox txtCode;
        private NLabel lblCode;
        private NSimpleTextBox txtAbbreviation;
        private NLabel lblAbbreviation;
        private NSimpleTextBox txtName;
        private NLabel lblName;
        /// <summary>
        /// One list shared by every save and delete. Each builder clears it before adding, so
        /// parameters from a previous call are never sent with the next one.
        /// </summary>
        private List<SQL.SQLParameters> arrayParameters = new List<SQL.SQLParameters>();
        #endregion
        /// <summary>
        /// Pushed with each method's name onto TortaraException call stacks, so a shown error lists
        /// the methods it passed through.
        /// </summary>
        private string CLASS_NAME = "BillingProviders";
        /// <summary>
        /// Display sets this from preference 290. It shows the mapping combo and makes
        /// ValidateDetails require a mapping. Together with IsMPMSoftConnected it decides whether
        /// SaveData sends the mapping id and name or nulls.
        /// </summary>
        private bool UsesMpm = false;
        private NLabel lblAddress;
        private NLabel lblCity;
        private NSimpleTextBox txtCity;
        private NSimpleTextBox txtAddress2;
        private NSimpleTextBox txtAddress1;
        private NLabel lblState;
        private NSimpleTextBox txtZip;
        private NLabel lblZip;
        private NStandardCombo cboState;
        private NSimpleTextBox txtAdditionalInfo;
        private NLabel lblAdditionalInfo;
        private NMaskedTextBox txtFax;
        private NLabel lblFax;
        private NLabel lblPhone;
        private NMaskedTextBox txtPhone;
        private int selectedIndex = 0;

        /// <summary>
        /// Builds the controls only. No data is loaded until Display is called.
        /// </summary>
        public BillingProviders()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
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
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.txtFax = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblFax = new Tortara.Framework.Controls.NLabel();
            this.lblPhone = new Tortara.Framework.Controls.NLabel();
            this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
            this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
            this.txtZip = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblZip = new Tortara.Framework.Controls.NLabel();
            this.cboState = new Tortara.Framework.Controls.NStandardCombo();
            this.lblState = new Tortara.Framework.Controls.NLabel();
            this.lblCity = new Tortara.Framework.Controls.NLabel();
            this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtAddress2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtAddress1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAddress = new Tortara.Framework.Controls.NLabel();
            this.cboInsuranceProvider = new Tortara.Framework.Controls.NStandardCombo();
            this.lblInsuranceProvider = new Tortara.Framework.Controls.NLabel();
            this.txtCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCode = new Tortara.Framework.Controls.NLabel();
            this.txtAbbreviation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAbbreviation = new Tortara.Framework.Controls.NLabel();
            this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.pnlMain.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = false;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 262);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 36);
            this.pnlNewEditDelete.TabIndex = 17;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.otherRequired;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(168, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.otherRequired;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(84, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.otherRequired;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.otherRequired;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(692, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Full;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.txtFax);
            this.pnlDetails.Controls.Add(this.lblFax);
            this.pnlDetails.Controls.Add(this.lblPhone);
            this.pnlDetails.Controls.Add(this.txtPhone);
            this.pnlDetails.Controls.Add(this.txtAdditionalInfo);
            this.pnlDetails.Controls.Add(this.lblAdditionalInfo);
            this.pnlDetails.Controls.Add(this.txtZip);
            this.pnlDetails.Controls.Add(this.lblZip);
            this.pnlDetails.Controls.Add(this.cboState);
            this.pnlDetails.Controls.Add(this.lblState);
            this.pnlDetails.Controls.Add(this.lblCity);
            this.pnlDetails.Controls.Add(this.txtCity);
            this.pnlDetails.Controls.Add(this.txtAddress2);
            this.pnlDetails.Controls.Add(this.txtAddress1);
            this.pnlDetails.Controls.Add(this.lblAddress);
            this.pnlDetails.Controls.Add(this.cboInsuranceProvider);
            this.pnlDetails.Controls.Add(this.lblInsuranceProvider);
            this.pnlDetails.Controls.Add(this.txtCode);
            this.pnlDetails.Controls.Add(this.lblCode);
            this.pnlDetails.Controls.Add(this.txtAbbreviation);
            this.pnlDetails.Controls.Add(this.lblAbbreviation);
            this.pnlDetails.Controls.Add(this.txtName);
            this.pnlDetails.Controls.Add(this.lblName);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.AccessDB2000;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 0.33D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 298);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlDetails.Size = new System.Drawing.Size(768, 153);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.AliceBlue;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal_Reflection;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Square;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Vertical_Reflection;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient_Down;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 15;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // txtFax
            // 
            this.txtFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFax.AssociatedLabel = this.lblFax;
            this.txtFax.HiddenText = "";
            this.txtFax.IsDirty = false;
            this.txtFax.Location = new System.Drawing.Point(605, 42);
            this.txtFax.MaskString = "(###) ###-#### x####";
            this.txtFax.Name = "txtFax";
            this.txtFax.Required = true;
            this.txtFax.ShowCutCopyPasteContextMenu = false;
            this.txtFax.Size = new System.Drawing.Size(113, 19);
            this.txtFax.TabIndex = 5;
            this.txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Telephone;
            this.txtFax.UnderlineYOffset = 0;
            // 
            // lblFax
            // 
            this.lblFax.AssociatedLabel = null;
            this.lblFax.AutoSize = true;
            this.lblFax.BackColor = System.Drawing.Color.Transparent;
            this.lblFax.IsDataLabel = false;
            this.lblFax.Location = new System.Drawing.Point(558, 45);
            this.lblFax.Name = "lblFax";
            this.lblFax.Required = false;
            this.lblFax.Size = new System.Drawing.Size(27, 13);
            this.lblFax.TabIndex = 30;
            this.lblFax.Text = "Fax:";
            // 
            // lblPhone
            // 
            this.lblPhone.AssociatedLabel = null;
            this.lblPhone.AutoSize = true;
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.IsDataLabel = false;
            this.lblPhone.Location = new System.Drawing.Point(558, 20);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Required = false;
            this.lblPhone.Size = new System.Drawing.Size(41, 13);
            this.lblPhone.TabIndex = 29;
            this.lblPhone.Text = "Phone:";
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.AssociatedLabel = this.lblPhone;
            this.txtPhone.HiddenText = "";
            this.txtPhone.IsDirty = false;
            this.txtPhone.Location = new System.Drawing.Point(605, 17);
            this.txtPhone.MaskString = "(###) ###-#### x####";
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Required = true;
            this.txtPhone.ShowCutCopyPasteContextMenu = false;
            this.txtPhone.Size = new System.Drawing.Size(113, 19);
            this.txtPhone.TabIndex = 4;
            this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Telephone;
            this.txtPhone.UnderlineYOffset = 0;
            // 
            // txtAdditionalInfo
            // 
            this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalInfo.AssociatedLabel = this.lblAdditionalInfo;
            this.txtAdditionalInfo.HiddenText = "";
            this.txtAdditionalInfo.IsDirty = false;
            this.txtAdditionalInfo.Location = new System.Drawing.Point(160, 117);
            this.txtAdditionalInfo.MaxLength = 100;
            this.txtAdditionalInfo.Name = "txtAdditionalInfo";
            this.txtAdditionalInfo.Required = true;
            this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalInfo.Size = new System.Drawing.Size(558, 19);
            this.txtAdditionalInfo.TabIndex = 11;
            this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtAdditionalInfo.UnderlineYOffset = 0;
            // 
            // lblAdditionalInfo
            // 
            this.lblAdditionalInfo.AssociatedLabel = null;
            this.lblAdditionalInfo.AutoSize = true;
            this.lblAdditionalInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblAdditionalInfo.IsDataLabel = false;
            this.lblAdditionalInfo.Location = new System.Drawing.Point(50, 120);
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            this.lblAdditionalInfo.Required = false;
            this.lblAdditionalInfo.Size = new System.Drawing.Size(77, 13);
            this.lblAdditionalInfo.TabIndex = 26;
            this.lblAdditionalInfo.Text = "Additional Info:";
            // 
            // txtZip
            // 
            this.txtZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZip.AssociatedLabel = this.lblZip;
            this.txtZip.HiddenText = "";
            this.txtZip.IsDirty = false;
            this.txtZip.Location = new System.Drawing.Point(430, 92);
            this.txtZip.MaxLength = 10;
            this.txtZip.Name = "txtZip";
            this.txtZip.Required = true;
            this.txtZip.ShowCutCopyPasteContextMenu = false;
            this.txtZip.Size = new System.Drawing.Size(99, 19);
            this.txtZip.TabIndex = 10;
            this.txtZip.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtZip.UnderlineYOffset = 0;
            // 
            // lblZip
            // 
            this.lblZip.AssociatedLabel = null;
            this.lblZip.AutoSize = true;
            this.lblZip.BackColor = System.Drawing.Color.Transparent;
            this.lblZip.IsDataLabel = false;
            this.lblZip.Location = new System.Drawing.Point(355, 95);
            this.lblZip.Name = "lblZip";
            this.lblZip.Required = false;
            this.lblZip.Size = new System.Drawing.Size(25, 13);
            this.lblZip.TabIndex = 24;
            this.lblZip.Text = "Zip:";
            // 
            // cboState
            // 
            this.cboState.AssociatedLabel = this.lblState;
            this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboState.FormattingEnabled = true;
            this.cboState.IsDirty = false;
            this.cboState.Location = new System.Drawing.Point(605, 67);
            this.cboState.Name = "cboState";
            this.cboState.Required = false;
            this.cboState.Size = new System.Drawing.Size(113, 21);
            this.cboState.TabIndex = 9;
            // 
            // lblState
            // 
            this.lblState.AssociatedLabel = null;
            this.lblState.AutoSize = true;
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.IsDataLabel = false;
            this.lblState.Location = new System.Drawing.Point(558, 70);
            this.lblState.Name = "lblState";
            this.lblState.Required = false;
            this.lblState.Size = new System.Drawing.Size(35, 13);
            this.lblState.TabIndex = 22;
            this.lblState.Text = "State:";
            // 
            // lblCity
            // 
            this.lblCity.AssociatedLabel = null;
            this.lblCity.AutoSize = true;
            this.lblCity.BackColor = System.Drawing.Color.Transparent;
            this.lblCity.IsDataLabel = false;
            this.lblCity.Location = new System.Drawing.Point(355, 70);
            this.lblCity.Name = "lblCity";
            this.lblCity.Required = false;
            this.lblCity.Size = new System.Drawing.Size(27, 13);
            this.lblCity.TabIndex = 20;
            this.lblCity.Text = "City:";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.AssociatedLabel = this.lblCity;
            this.txtCity.HiddenText = "";
            this.txtCity.IsDirty = false;
            this.txtCity.Location = new System.Drawing.Point(430, 67);
            this.txtCity.MaxLength = 100;
            this.txtCity.Name = "txtCity";
            this.txtCity.Required = true;
            this.txtCity.ShowCutCopyPasteContextMenu = false;
            this.txtCity.Size = new System.Drawing.Size(99, 19);
            this.txtCity.TabIndex = 8;
            this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtCity.UnderlineYOffset = 0;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddress2.AssociatedLabel = null;
            this.txtAddress2.HiddenText = "";
            this.txtAddress2.IsDirty = false;
            this.txtAddress2.Location = new System.Drawing.Point(160, 92);
            this.txtAddress2.MaxLength = 100;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Required = true;
            this.txtAddress2.ShowCutCopyPasteContextMenu = false;
            this.txtAddress2.Size = new System.Drawing.Size(173, 19);
            this.txtAddress2.TabIndex = 7;
            this.txtAddress2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtAddress2.UnderlineYOffset = 0;
            // 
            // txtAddress1
            // 
            this.txtAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddress1.AssociatedLabel = this.lblAddress;
            this.txtAddress1.HiddenText = "";
            this.txtAddress1.IsDirty = false;
            this.txtAddress1.Location = new System.Drawing.Point(160, 67);
            this.txtAddress1.MaxLength = 100;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Required = true;
            this.txtAddress1.ShowCutCopyPasteContextMenu = false;
            this.txtAddress1.Size = new System.Drawing.Size(173, 19);
            this.txtAddress1.TabIndex = 6;
            this.txtAddress1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtAddress1.UnderlineYOffset = 0;
            // 
            // lblAddress
            // 
            this.lblAddress.AssociatedLabel = null;
            this.lblAddress.AutoSize = true;
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.IsDataLabel = false;
            this.lblAddress.Location = new System.Drawing.Point(50, 70);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Required = false;
            this.lblAddress.Size = new System.Drawing.Size(48, 13);
            this.lblAddress.TabIndex = 16;
            this.lblAddress.Text = "Address:";
            // 
            // cboInsuranceProvider
            // 
            this.cboInsuranceProvider.AssociatedLabel = this.lblInsuranceProvider;
            this.cboInsuranceProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInsuranceProvider.FormattingEnabled = true;
            this.cboInsuranceProvider.IsDirty = false;
            this.cboInsuranceProvider.Location = new System.Drawing.Point(160, 42);
            this.cboInsuranceProvider.Name = "cboInsuranceProvider";
            this.cboInsuranceProvider.Required = false;
            this.cboInsuranceProvider.Size = new System.Drawing.Size(173, 21);
            this.cboInsuranceProvider.TabIndex = 1;
            // 
            // lblInsuranceProvider
            // 
            this.lblInsuranceProvider.AssociatedLabel = null;
            this.lblInsuranceProvider.AutoSize = true;
            this.lblInsuranceProvider.BackColor = System.Drawing.Color.Transparent;
            this.lblInsuranceProvider.IsDataLabel = false;
            this.lblInsuranceProvider.Location = new System.Drawing.Point(50, 45);
            this.lblInsuranceProvider.Name = "lblInsuranceProvider";
            this.lblInsuranceProvider.Required = false;
            this.lblInsuranceProvider.Size = new System.Drawing.Size(98, 13);
            this.lblInsuranceProvider.TabIndex = 14;
            this.lblInsuranceProvider.Text = "External Insurance:";
            // 
            // txtCode
            // 
            this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCode.AssociatedLabel = this.lblCode;
            this.txtCode.HiddenText = "";
            this.txtCode.IsDirty = false;
            this.txtCode.Location = new System.Drawing.Point(430, 42);
            this.txtCode.MaxLength = 10;
            this.txtCode.Name = "txtCode";
            this.txtCode.Required = true;
            this.txtCode.ShowCutCopyPasteContextMenu = false;
            this.txtCode.Size = new System.Drawing.Size(99, 19);
            this.txtCode.TabIndex = 3;
            this.txtCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtCode.UnderlineYOffset = 0;
            // 
            // lblCode
            // 
            this.lblCode.AssociatedLabel = null;
            this.lblCode.AutoSize = true;
            this.lblCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCode.IsDataLabel = false;
            this.lblCode.Location = new System.Drawing.Point(355, 45);
            this.lblCode.Name = "lblCode";
            this.lblCode.Required = false;
            this.lblCode.Size = new System.Drawing.Size(51, 13);
            this.lblCode.TabIndex = 12;
            this.lblCode.Text = "Payer ID:";
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAbbreviation.AssociatedLabel = this.lblAbbreviation;
            this.txtAbbreviation.HiddenText = "";
            this.txtAbbreviation.IsDirty = false;
            this.txtAbbreviation.Location = new System.Drawing.Point(430, 17);
            this.txtAbbreviation.MaxLength = 25;
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Required = true;
            this.txtAbbreviation.ShowCutCopyPasteContextMenu = false;
            this.txtAbbreviation.Size = new System.Drawing.Size(99, 19);
            this.txtAbbreviation.TabIndex = 2;
            this.txtAbbreviation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtAbbreviation.UnderlineYOffset = 0;
            // 
            // lblAbbreviation
            // 
            this.lblAbbreviation.AssociatedLabel = null;
            this.lblAbbreviation.AutoSize = true;
            this.lblAbbreviation.BackColor = System.Drawing.Color.Transparent;
            this.lblAbbreviation.IsDataLabel = false;
            this.lblAbbreviation.Location = new System.Drawing.Point(355, 20);
            this.lblAbbreviation.Name = "lblAbbreviation";
            this.lblAbbreviation.Required = false;
            this.lblAbbreviation.Size = new System.Drawing.Size(69, 13);
            this.lblAbbreviation.TabIndex = 10;
            this.lblAbbreviation.Text = "Abbreviation:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.AssociatedLabel = this.lblName;
            this.txtName.HiddenText = "";
            this.txtName.IsDirty = false;
            this.txtName.Location = new System.Drawing.Point(160, 17);
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.ShowCutCopyPasteContextMenu = false;
            this.txtName.Size = new System.Drawing.Size(173, 19);
            this.txtName.TabIndex = 0;
            this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RequiresCapitalization;
            this.txtName.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.IsDataLabel = false;
            this.lblName.Location = new System.Drawing.Point(50, 20);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Name:";
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = false;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 451);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 39);
            this.pnlEnterCancel.TabIndex = 16;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(7, 8);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(69, 14);
            this.lblRequired.TabIndex = 2;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.cancel;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(608, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Controls.Add(this.pnlTop);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(768, 482);
            this.pnlGrid.TabIndex = 14;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(0, 0);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(766, 251);
            this.grdDetails.TabIndex = 5;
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
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(768, 10);
            this.pnlTop.TabIndex = 4;
            this.pnlTop.WidthFactor = 1D;
            // 
            // BillingProviders
            // 
            this.Name = "BillingProviders";
            this.pnlMain.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        //--------------------------------------------------------------------------------------------------------------
        #region Methods

        /// <summary>
        /// This method is called from the client code and sets the report parameters
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // Every method here uses one error pattern. A TortaraException gets this class and
            // method pushed on its call stack and is rethrown, and any other exception is wrapped
            // in a new TortaraException, so callers up the chain receive that type with the path
            // of calls.
            string strProcName = "Display";

            try
            {
                IsPatientAware = false;
                // The main panel is hidden while loading and shown again in finally, even if
                // loading fails.
                pnlMain.Visible = false;
                // Preference 290 turns on the external insurance mapping. It controls whether the
                // mapping combo is visible and whether ValidateDetails requires a choice in it.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference(290))
                {
                    UsesMpm = true;
                }
                else
                {
                    UsesMpm = false;
                }
                lblInsuranceProvider.Visible = UsesMpm;
                cboInsuranceProvider.Visible = UsesMpm;
                // The order matters. InitForm sets MainSDIForm, which the later steps use. The
                // state list is loaded before RetrieveData binds cboState.SelectedValue. The grid
                // columns must exist from the data before InitGrid sets them.
                InitForm();
                LoadListsAndCombos();
                RetrieveData();

                InitGrid();
                SetSecurity();

                // The form is shown only after every step above has succeeded. A failure skips
                // Show and leaves through the catch blocks below.
                this.Show();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                // SqlException and other exceptions are wrapped the same way. An exception raised
                // through Task.Run(...).Result arrives as an AggregateException and lands in the
                // general branch.
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        protected void InitForm()
        {
            string strProcName = "InitForm()";
            // ParentForm must be set before this runs, because its type is read directly. The
            // comparison is on the exact type, so a subclass of PopupDialog takes the MDI branch
            // and reads SdiParent instead.
            try
            {
                // When the form is hosted in a PopupDialog, the main form is reached through the
                // popup. This also sets how Cancel closes the form.
                if (typeof(PopupDialog) == this.ParentForm.GetType())
                {
                    popupForm = (PopupDialog)this.ParentForm;
                    MainSDIForm = (MainForm)popupForm.SdiParent;
                    displayMode = Enumerators.displayModes.ModalPopUpDialog;
                }
                else
                {
                    MainSDIForm = (MainForm)this.SdiParent;
                    displayMode = Enumerators.displayModes.MDI;
                }
                // Pressing Enter in the main form clicks btnSave, which SetButtonState hides in
                // view mode.
                MainSDIForm.AcceptButton = btnSave;

                // The details start locked, so the bound controls cannot change the current row
                // until NewRow or EditRow unlocks them.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
                currentMode = modes.noneMode;
                // This runs before RetrieveData has set cm. The grid has no selected rows yet, so
                // the cm.Position checks in SetButtonState are not reached.
                SetButtonState();

                // This array is created with a fixed length of 6.
                columnInfo = new SQL.Structures.ColumnInfo[6];
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        /// <summary>
        /// This method sets the state of the button.
        /// </summary>
        protected void SetButtonState()
        {
            string strProcName = "SetButtonState";

            try
            {
                if (currentMode == modes.noneMode)
                {
                    btnNew.Enabled = true;
                    btnPrint.Enabled = true;
                    // Edit and Delete need a selected grid row and a binding position of 0 or
                    // more.
                    btnEdit.Enabled = ((grdDetails.SelectedRows.Count > 0) && (!(cm.Position < 0))) ? true : false;
                    btnDelete.Enabled = ((grdDetails.SelectedRows.Count > 0) && (!(cm.Position < 0))) ? true : false;
                    // Only the label changes here. btnCancel_Click chooses between closing and
                    // cancelling by currentMode, not by this text.
                    btnCancel.Text = "&Close";
                    btnSave.Visible = false;
                    grdDetails.Enabled = true;
                }
                else
                {
                    // While a row is being added or edited, every row action is off and the grid
                    // is disabled, so no other row can be picked until Save or Cancel.
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
                    btnPrint.Enabled = false;
                    btnCancel.Text = "&Cancel";
                    btnSave.Visible = true;
                    grdDetails.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        /// <summary>
        /// This resets the grid and its modes.
        /// </summary>
        public void InitGrid()
        {
            string strProcName = "InitGrid()";

            try
            {
                // BeginInit delays grid layout while the column settings change, and EndInit in
                // finally always runs to match it.
                grdDetails.BeginInit();
                this.reportID = 0;

                // The Columns enum values are used as grid column indexes. They have to match the
                // column order that billing_providers_retrieve_p returns.
                grdDetails.Columns[(int)Columns.colID].Visible = false;
                grdDetails.Columns[(int)Columns.colID].Title = "ID";

                grdDetails.Columns[(int)Columns.colProviderCode].Visible = true;
                grdDetails.Columns[(int)Columns.colProviderCode].Title = "Payer ID";
                // VisibleIndex puts the grid columns in the order name, abbreviation, payer ID,
                // which is not the order of the Columns enum.
                grdDetails.Columns[(int)Columns.colProviderCode].VisibleIndex = 3;
                // At the designer's grid width of 766 pixels, the three visible columns fit within
                // it: 345 + 200 + 200 = 745 pixels.
                grdDetails.Columns[(int)Columns.colProviderCode].Width = 200;

                grdDetails.Columns[(int)Columns.colDescription].Visible = true;
                grdDetails.Columns[(int)Columns.colDescription].Title = "Provider Name";
                grdDetails.Columns[(int)Columns.colDescription].VisibleIndex = 1;
                grdDetails.Columns[(int)Columns.colDescription].Width = 345;

                grdDetails.Columns[(int)Columns.colShortDesc].Visible = true;
                grdDetails.Columns[(int)Columns.colShortDesc].Title = "Abbreviation";
                grdDetails.Columns[(int)Columns.colShortDesc].VisibleIndex = 2;
                grdDetails.Columns[(int)Columns.colShortDesc].Width = 200;

                // The hidden columns stay in the table. Their values reach the user only through
                // the detail controls bound in RetrieveData.
                grdDetails.Columns[(int)Columns.colThirdPartyInsuranceMappingID].Visible = false;
                grdDetails.Columns[(int)Columns.colThirdPartyInsuranceMappingID].Title = "Insurance External ID";

                grdDetails.Columns[(int)Columns.colThirdPartyInsuranceMappingName].Visible = false;
                grdDetails.Columns[(int)Columns.colThirdPartyInsuranceMappingName].Title = "Insurance External Name";

                grdDetails.Columns[(int)Columns.colAdditionalInfo].Visible = false;
                grdDetails.Columns[(int)Columns.colAdditionalInfo].Title = "Additional Info";


                grdDetails.Columns[(int)Columns.colStreetAddress1].Visible = false;
                grdDetails.Columns[(int)Columns.colStreetAddress1].Title = "Address Line 1";

                grdDetails.Columns[(int)Columns.colStreetAddress2].Visible = false;
                grdDetails.Columns[(int)Columns.colStreetAddress2].Title = "Address Line 2";

                grdDetails.Columns[(int)Columns.colCity].Visible = false;
                grdDetails.Columns[(int)Columns.colCity].Title = "City";

                grdDetails.Columns[(int)Columns.colState].Visible = false;
                grdDetails.Columns[(int)Columns.colState].Title = "State";

                grdDetails.Columns[(int)Columns.colZip].Visible = false;
                grdDetails.Columns[(int)Columns.colZip].Title = "Zip";

                grdDetails.Columns[(int)Columns.colPhone].Visible = false;
                grdDetails.Columns[(int)Columns.colPhone].Title = "Phone";

                grdDetails.Columns[(int)Columns.colFax].Visible = false;
                grdDetails.Columns[(int)Columns.colFax].Title = "Fax";

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            finally
            {
                grdDetails.EndInit();
            }
        }

        /// <summary>
        /// This SaveData method validates the entered data from before updating the Database and data.
        /// </summary>
        /// <returns></returns>
        protected bool SaveRow()
        {
            // Returns false only when ValidateDetails rejects the input, which leaves the form in
            // its editing mode. A failed server call throws instead, so the caller sees true,
            // false or an exception.
            string strProcName = "SaveRow";
            // The position is captured before saving so the grid can return to the same row once
            // the data has been changed.
            int tempPosition = this.currentRowPosition;
            bool saveOK = false;
            try
            {
                // view change to wait cursor
                this.Cursor = Cursors.WaitCursor;
                //Set colors back
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;
                //Validate entries
                if (ValidateDetails())
                {
                    // EndCurrentEdit pushes the values in the bound controls into the DataRow.
                    // Without it, GetChanges in SaveData would not see the edits.
                    cm.EndCurrentEdit();
                    //Update the database and get a copy of the changes
                    SaveData(currentMode);
                    // Once the data is saved, the form goes back to view mode: details locked,
                    // grid enabled and mode reset.
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
                    grdDetails.Enabled = true;
                    // The mode is reset only after SaveData, which has already received the old
                    // mode as its argument.
                    currentMode = modes.noneMode;
                    // -1 means there was no current row, and the position is left as it is.
                    if (tempPosition > -1)
                    {
                        // For example, saving an edit at position 2 returns the binding to
                        // position 2 after SaveData has merged the result and reset the grid.
                        cm.Position = tempPosition;
                    }
                    SetButtonState();
                    // SetSecurity runs after SetButtonState, so permissions decide each button
                    // last.
                    SetSecurity();
                    saveOK = true;
                }
                else
                {
                    saveOK = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return saveOK;
        }

        /// <summary>
        ///  This function saves data to the DB
        /// </summary>
        /// <param name="saveMode"></param>
        protected void SaveData(modes saveMode)
        {
            // Builds the procedure parameters from the detail controls, sends the changed rows of
            // the matching state and merges what the server returns. newMode sends Added rows.
            // editMode sends Modified rows and then any Deleted rows. Any other mode does nothing
            // except the finally step.
            DataSet dsChanges;
            string strProcName = "SaveData(modes)";

            try
            {
                dsChanges = new DataSet();
                DataSet dsResult = null;
                // This is read before the mode branches. When the external mapping list is in use,
                // the selected item must be a DataRowView with "ID" and "name" columns, or the
                // casts and lookups below fail.
                DataRowView selectedEntry = (DataRowView)cboInsuranceProvider.SelectedItem;

                if (saveMode == modes.newMode)
                { // insert new location             
                    this.arrayParameters.Clear();
                    // @id takes its value from the "id" column of each changed row, which for a
                    // new row is the negative placeholder from RetrieveData. It is InputOutput, so
                    // the procedure can hand a value back.
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 50, "id", ParameterDirection.InputOutput));
                    // The field values come from the control text, not from the row, so they match
                    // what EndCurrentEdit in SaveRow has just written.
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@provider_code", SqlDbType.VarChar, 50, ParameterDirection.Input, txtCode.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@description", SqlDbType.VarChar, 500, ParameterDirection.Input, txtName.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@short_desc", SqlDbType.VarChar, 50, ParameterDirection.Input, txtAbbreviation.Text));
                    // The mapping id and name are sent only when the preference is on and the
                    // external connection is live. Otherwise both are sent as null.
                    if (UsesMpm && MainSDIForm.IsMPMSoftConnected())
                    {
                        // When UsesMpm is set, ValidateDetails has already required SelectedIndex
                        // above 0, so an item is selected when this branch runs.
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_id", SqlDbType.Int, 50, ParameterDirection.Input, Convert.ToInt32(selectedEntry["ID"])));
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_name", SqlDbType.VarChar, 500, ParameterDirection.Input, selectedEntry["name"].ToString()));
                    }
                    else
                    {
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_id", SqlDbType.Int, 50, ParameterDirection.Input, null));
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_name", SqlDbType.VarChar, 500, ParameterDirection.Input, null));
                    }
                    // The signed-in user's id from the application object is sent with every save.
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 50, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@street_address1", SqlDbType.VarChar, 500, ParameterDirection.Input, txtAddress1.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@street_address2", SqlDbType.VarChar, 500, ParameterDirection.Input, txtAddress2.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@city", SqlDbType.VarChar, 50, ParameterDirection.Input, txtCity.Text));
                    // SelectedValue is the state_code of the chosen states_t row, or null when no
                    // state is picked.
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@state", SqlDbType.VarChar, 50, ParameterDirection.Input, cboState.SelectedValue));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@zip", SqlDbType.VarChar, 50, ParameterDirection.Input, txtZip.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@phone", SqlDbType.VarChar, 50, ParameterDirection.Input, txtPhone.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@fax", SqlDbType.VarChar, 50, ParameterDirection.Input, txtFax.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@additional_info", SqlDbType.VarChar, 500, ParameterDirection.Input, txtAdditionalInfo.Text));

                    // Only added rows are sent. The empty row that NewRow made with AddNew is what
                    // carries this insert.
                    DataTable dtChanges = dsBillingProviders.Tables[0].GetChanges(DataRowState.Added);
                    // This is null when no row is in the Added state. In that case nothing is sent
                    // and the table and grid are left as they are.
                    if (dtChanges != null)
                    {
                        // GetChanges returns a new table that belongs to no dataset, so it can be
                        // added to dsChanges.
                        dsChanges.Tables.Add(dtChanges);
                        // Result blocks the UI thread until the server answers.
                        dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.InsertData("billing_providers_save_p", dsChanges, this.arrayParameters)).Result;
                        // The first cell of the first returned row is read as the new key. An
                        // empty result table would throw here.
                        int newKeyID = Convert.ToInt32(dsResult.Tables[0].Rows[0][0]);

                        // RejectChanges drops the local placeholder row that has a negative id.
                        // The server copy merged in next then takes its place, so the same row
                        // does not show twice.
                        dsBillingProviders.Tables[0].RejectChanges();
                        // After the rollback, this marks the table as having no pending changes
                        // before the merge.
                        dsBillingProviders.Tables[0].AcceptChanges();
                        // Merge matches rows on the primary key that RetrieveData set on column 0.
                        this.dsBillingProviders.Merge(dsResult);
                        // InitGrid sets the column titles, order and widths again after the merge.
                        InitGrid();
                    }
                }
                else if (saveMode == modes.editMode)
                { //update existing location

                    this.arrayParameters.Clear();
                    // In edit mode, @id carries the existing positive id from the modified row.
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 50, "id", ParameterDirection.InputOutput));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@provider_code", SqlDbType.VarChar, 50, ParameterDirection.Input, txtCode.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@description", SqlDbType.VarChar, 500, ParameterDirection.Input, txtName.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@short_desc", SqlDbType.VarChar, 50, ParameterDirection.Input, txtAbbreviation.Text));
                    if (UsesMpm && MainSDIForm.IsMPMSoftConnected())
                    {
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_id", SqlDbType.Int, 50, ParameterDirection.Input, Convert.ToInt32(selectedEntry["ID"])));
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_name", SqlDbType.VarChar, 500, ParameterDirection.Input, selectedEntry["name"].ToString()));
                    }
                    else
                    {
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_id", SqlDbType.Int, 50, ParameterDirection.Input, null));
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@third_party_mapping_name", SqlDbType.VarChar, 500, ParameterDirection.Input, null));
                    }
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 50, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@street_address1", SqlDbType.VarChar, 500, ParameterDirection.Input, txtAddress1.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@street_address2", SqlDbType.VarChar, 500, ParameterDirection.Input, txtAddress2.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@city", SqlDbType.VarChar, 50, ParameterDirection.Input, txtCity.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@state", SqlDbType.VarChar, 50, ParameterDirection.Input, cboState.SelectedValue));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@zip", SqlDbType.VarChar, 50, ParameterDirection.Input, txtZip.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@phone", SqlDbType.VarChar, 50, ParameterDirection.Input, txtPhone.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@fax", SqlDbType.VarChar, 50, ParameterDirection.Input, txtFax.Text));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@additional_info", SqlDbType.VarChar, 500, ParameterDirection.Input, txtAdditionalInfo.Text));
                
                    // GetChanges returns null when nothing was modified. In that case no update
                    // call is made and the grid is not reset.
                    dsChanges = this.dsBillingProviders.GetChanges(DataRowState.Modified);
                    if (dsChanges != null)
                    {
                        dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.UpdateData("billing_providers_save_p", dsChanges, this.arrayParameters)).Result;
                        // Changes are accepted before the merge, so the rows the server returns
                        // overwrite the current values and the rows are not marked as modified
                        // again.
                        dsBillingProviders.AcceptChanges();
                        this.dsBillingProviders.Merge(dsResult);
                        InitGrid();
                    }

                    // Set only when deleted rows were sent, so the full reload below runs only
                    // then.
                    bool masterDelete = false;
                    // Deleted rows are looked for here in edit mode as well. If any exist they are
                    // sent to the delete procedure and the whole list is reloaded afterwards.
                    dsChanges = dsBillingProviders.GetChanges(DataRowState.Deleted);
                    if (dsChanges != null)
                    {
                        this.arrayParameters.Clear();
                        // @id again comes from the "id" column of each deleted row, and
                        // @deleted_by carries the user's id.
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                        this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 4, ParameterDirection.InputOutput, ((App)MainSDIForm.appObject).UserID));
                        dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("billing_providers_delete_p", dsChanges, this.arrayParameters)).Result;
                        masterDelete = true;
                    }
                    dsChanges = this.dsBillingProviders.GetChanges(DataRowState.Added);
                    if (masterDelete)
                    { 
                        // The reload replaces dsBillingProviders and rebinds everything, so rows
                        // removed on the server disappear from the grid.
                        this.RetrieveData();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            finally
            {
                // Runs on success and on failure, so button permissions are applied again after
                // any save attempt.
                SetSecurity();
            }
        }

        /// <summary>
        /// Returns true only when name, abbreviation and payer ID hold text and, with UsesMpm, a
        /// mapping after index 0 is picked. Only these fields are checked, so the other detail
        /// controls may be empty.
        /// </summary>
        public bool ValidateDetails()
        {
            string strProcName = "ValidateDetails()";

            try
            {
                bool proceed = true;

                //Check for missing Short Desc
                if (txtAbbreviation.Text.Length <= 0)
                {
                    // The red label stays until RestoreLabels in SaveRow or btnCancel_Click resets
                    // it.
                    txtAbbreviation.Required = true;
                    txtAbbreviation.AssociatedLabel.ForeColor = Color.Firebrick;
                    proceed = false;
                }

                //Check for missing name
                if (txtName.Text.Length <= 0)
                {
                    txtName.Required = true;
                    txtName.AssociatedLabel.ForeColor = Color.Firebrick;
                    proceed = false;
                }
                //Check for missing code
                if (txtCode.Text.Length <= 0)
                {
                    txtCode.Required = true;
                    txtCode.AssociatedLabel.ForeColor = Color.Firebrick;
                    proceed = false;
                }
                //Check for missing MPM Third Party
                if (UsesMpm)
                {
                    // Index 0 counts as no choice. Both 0 and -1 fail validation when the external
                    // mapping is in use.
                    if (cboInsuranceProvider.SelectedIndex <= 0)
                    {
                        cboInsuranceProvider.AssociatedLabel.ForeColor = Color.Firebrick;
                        cboInsuranceProvider.Required = true;
                        proceed = false;
                    }
                }
                if (!proceed)
                {
                    // All missing fields are marked in red before the message appears, so the user
                    // sees every gap at once.
                    MessageBox.Show("There are one or more fields that are required.", "Required Fields",
                        MessageBoxButtons.OK);
                    return proceed;
                }
                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }
        //--
        protected void DeleteRow()
        {
            // Asks for confirmation, marks the current row deleted and sends it to the delete
            // procedure. It then reloads the list and puts the binding back near the old position.
            // On any failure it rolls back local changes.
            string strProcName = "DeleteRow()";
            string strMsg;
            string strTitle;

            // Grid's selected row.
            int index = -1;
            // id of the item to delete.
            int tmpID = 0;

            try
            {
                // SelectedRows[0] throws when nothing is selected. That exception is caught below
                // and RejectChanges is applied.
                index = this.grdDetails.DataRows.IndexOf((Xceed.Grid.DataRow)this.grdDetails.SelectedRows[0]);
                // IndexOf gives -1 when the selected row is not one of the data rows, which leads
                // to the message below.
                if (index >= 0)
                {
                    // The button text decides whether the prompt asks to delete or to restore.
                    // Only the prompt changes, not the action taken.
                    if (btnDelete.Text == "&Delete")
                    {
                        strMsg = "Are you sure you want to Delete this record?";
                        strTitle = "Delete this Record?";
                    }
                    else
                    {
                        strMsg = "Are you sure you want to Restore this record?";
                        strTitle = "Restore this Record?";
                    }

                    if (MessageBox.Show(strMsg, strTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        currentMode = modes.noneMode;
                        // From here on, index holds the binding position rather than the grid
                        // index, and the repositioning after the reload uses it.
                        index = cm.Position;
                        // currentRowView can be null or point at a table that was since reloaded,
                        // so the current row of the CurrencyManager is used.
                        if ((cm != null) && (cm.Position >= 0))
                        {
                            currentRowView = (DataRowView)cm.Current;
                        }
                        // The id is read before Delete, because reading the current values of a
                        // deleted row throws.
                        tmpID = Convert.ToInt32(currentRowView["id"]);
                        // The row is marked deleted and the edit is ended before DeleteData,
                        // because DeleteData only calls the server when GetChanges(Deleted) finds
                        // a row.
                        currentRowView.Delete();
                        cm.EndCurrentEdit();
                        // The id reaches the delete procedure through the "id" column mapping on
                        // @id, read from the row now in the Deleted state.
                        DeleteData(tmpID);

                        // The data is reloaded after the delete, so the server's list replaces the
                        // local one. The cursor is then kept near the old index; for example,
                        // deleting row 4 of 5 lands on index 4 of the remaining 4 rows only if
                        // that index is still in range.
                        RetrieveData();
                        if (index < cm.Count)
                        {
                            cm.Position = index;
                        }
                        else if (cm.Count > 0)
                        {
                            // The CurrencyManager clamps a position past the end to the last row.
                            // For example, with 3 rows left, setting 3 lands on index 2. With no
                            // rows left, neither branch runs.
                            cm.Position = cm.Count;
                        }
                        if ((cm != null) && (cm.Position >= 0))
                        {
                            currentRowView = (DataRowView)cm.Current;
                        }
                    }
                }
                else
                {
                    // Reached when IndexOf returns -1.
                    MessageBox.Show("Please select the rows from the grid and try again.", "No Rows Selected");
                }
            }
            catch (TortaraException ex)
            {
                // Each failure path undoes local pending changes and moves back to the original
                // index before passing the error on.
                this.dsBillingProviders.RejectChanges();
                cm.Position = index;
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                this.dsBillingProviders.RejectChanges();
                cm.Position = index;
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                this.dsBillingProviders.RejectChanges();
                cm.Position = index;
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            finally
            {
                // Runs on every path, so the buttons match the final position and mode even after
                // an error or a No answer.
                SetButtonState();
                SetSecurity();
            }
        }

        /// <summary>
        /// Sends every row of the table that is in the Deleted state to billing_providers_delete_p.
        /// When no row is marked Deleted, nothing is sent.
        /// </summary>
        protected void DeleteData(int tempID)
        {
            string strProcName = "DeleteData";
            try
            {
                //Clear errors out of the Errors Collection
                foreach (System.Data.DataRow dr in this.dsBillingProviders.Tables[0].GetErrors())
                {
                    dr.ClearErrors();
                }
                // GetChanges returns null when no row is in the Deleted state, so an empty delete
                // is skipped.
                if (this.dsBillingProviders.GetChanges(DataRowState.Deleted) != null)
                {
                    this.arrayParameters.Clear();
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.InputOutput));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));
                    // The whole dataset is passed in. The wrapper is given the "id" column mapping
                    // so it can pick up the id from each deleted row.
                    DataSet dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("billing_providers_delete_p", this.dsBillingProviders, this.arrayParameters)).Result;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }
        /// <summary>
        /// This method is called to delete an entry from the database.  It creates a duplicate 
        /// dataset and calls a sproc to perform the deletion.  The sproc must not trap any errors
        /// because C# needs to catch them.
        /// </summary>
        protected void DeleteData()
        {
            // Does the same as DeleteData(int) and is the version deleteRowOnCancel calls. Here
            // @id is a plain input.
            string strProcName = "DeleteData";
            try
            {
                //Clear errors out of the Errors Collection
                foreach (System.Data.DataRow dr in this.dsBillingProviders.Tables[0].GetErrors())
                {
                    dr.ClearErrors();
                }
                if (this.dsBillingProviders.GetChanges(DataRowState.Deleted) != null)
                {
                    this.arrayParameters.Clear();
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                    this.arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 4, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID));
                    DataSet dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("billing_providers_delete_p", this.dsBillingProviders, this.arrayParameters)).Result;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        /// <summary>
        /// This method ensures that all lists and combos gets filled out.
        /// </summary>
        public void LoadListsAndCombos()
        {
            // Reads from MainSDIForm.Server, so it fails if called before InitForm has set
            // MainSDIForm.
            string strProcName = "LoadListsAndCombos";
            try
            {
                // Fills cboState from states_t, using state_code as the value and
                // state_description as the text. The bound state column must hold codes.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        public override void RefreshScreen()
        {
            string strProcName = "RefreshScreen";
            try
            {
                // The screen is refreshed only when it is not locked and not in the middle of
                // adding or editing, so unsaved input is never lost.
                if (!IsLocked)
                {
                    if (currentMode == modes.noneMode)
                    {
                        // Clearing these text boxes cannot reach saved data, because RetrieveData
                        // replaces the table they are bound to right after.
                        ClearDetails();
                        // The base refresh runs between the clear and the reload.
                        base.RefreshScreen();
                        currentMode = modes.noneMode;
                        RetrieveData();                      
                        SetButtonState();
                        SetSecurity();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        //------------------------------------------------------------------------------------------------
        #region Events

        /// <summary>
        /// This method populates the dataset.  Looks for return parameters.
        /// </summary>
        protected void RetrieveData()
        {
            string strProcName = "RetrieveData";

            try
            {
                // Replaces the whole dataset on every call, so any edit not yet saved is lost and
                // every binding below must be rebuilt against the new table.
                dsBillingProviders = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("billing_providers_retrieve_p", false)).Result;

                // The grid gets the new table here and again further down. Both assignments point
                // at the same table.
                grdDetails.DataSource = dsBillingProviders.Tables[0];
                // Column 0 becomes the primary key so Merge can match rows returned by the save
                // procedure to rows already in the table.
                DataColumn[] pks = new DataColumn[1];
                // Column 0 is taken as the id, matching Columns.colID being 0.
                pks[0] = dsBillingProviders.Tables[0].Columns[0];
                dsBillingProviders.Tables[0].PrimaryKey = pks;
                // New rows get negative ids (-1, -2, ...) from this seed and step, so a row added
                // on the client never takes the id of a row loaded from the server.
                dsBillingProviders.Tables[0].Columns[0].AutoIncrement = true;
                dsBillingProviders.Tables[0].Columns[0].AutoIncrementSeed = -1;
                dsBillingProviders.Tables[0].Columns[0].AutoIncrementStep = -1;

                // Bindings are cleared before they are added again because RetrieveData runs many
                // times; adding a second binding for the same property of the same control throws.
                grdDetails.DataBindings.Clear();
                foreach (Control c in pnlDetails.Controls)
                {
                    c.DataBindings.Clear();
                }

                // All these bindings share the table's CurrencyManager, so a change of cm.Position
                // shows that row in every detail control at once.
                txtName.DataBindings.Add("Text", dsBillingProviders.Tables[0], "description");
                txtAbbreviation.DataBindings.Add("Text", dsBillingProviders.Tables[0], "short_desc");
                txtCode.DataBindings.Add("Text", dsBillingProviders.Tables[0], "provider_code");
                // The combo is bound twice. Text carries the mapping name and SelectedValue
                // carries the mapping id, so both columns follow the selected row.
                cboInsuranceProvider.DataBindings.Add("Text", dsBillingProviders.Tables[0], "third_party_insurance_mapping_name");
                cboInsuranceProvider.DataBindings.Add("SelectedValue", dsBillingProviders.Tables[0], "third_party_insurance_mapping_id");
                txtAddress1.DataBindings.Add("Text", dsBillingProviders.Tables[0], "street_address1");
                txtAddress2.DataBindings.Add("Text", dsBillingProviders.Tables[0], "street_address2");
                txtCity.DataBindings.Add("Text", dsBillingProviders.Tables[0], "city");
                // Bound through SelectedValue, so the row's state value is matched against the
                // state_code values that LoadListsAndCombos put in the list.
                cboState.DataBindings.Add("SelectedValue", dsBillingProviders.Tables[0], "state");
                txtZip.DataBindings.Add("Text", dsBillingProviders.Tables[0], "zip");
                txtPhone.DataBindings.Add("Text", dsBillingProviders.Tables[0], "phone");
                txtFax.DataBindings.Add("Text", dsBillingProviders.Tables[0], "fax");
                txtAdditionalInfo.DataBindings.Add("Text", dsBillingProviders.Tables[0], "additional_info");

      
                grdDetails.AllowCellNavigation = false;
                grdDetails.DataSource = dsBillingProviders.Tables[0];
                // Runs after DataSource is set, so the data rows the grid has built from the new
                // table get the double-click handler.
                CaptureGridEvents();
                grdDetails.EndInit();

                // The CurrencyManager is fetched again because the table object is new after every
                // retrieve. The old manager would keep pointing at the discarded table.
                cm = (CurrencyManager)this.BindingContext[dsBillingProviders.Tables[0]];
                // A new handler is attached on every retrieve, and BindGrid attaches one as well.
                // Repeated calls against the same table add the handler more than once.
                cm.PositionChanged += new EventHandler(cm_PositionChanged);

                // With the new table bound, the buttons are refreshed for the new position and
                // selection.
                SetButtonState();
                SetSecurity();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        /// <summary>
        /// Rebinds the grid and cm to the table already in dsBillingProviders without calling the
        /// server. It does the grid half of RetrieveData.
        /// </summary>
        protected void BindGrid()
        {
            string strProcName = "BindGrid";
            try
            {
                grdDetails.DataBindings.Clear();
                grdDetails.AllowCellNavigation = false;
                grdDetails.DataSource = dsBillingProviders.Tables[0];
                CaptureGridEvents();
                grdDetails.EndInit();

                cm = (CurrencyManager)this.BindingContext[dsBillingProviders.Tables[0]];
                cm.PositionChanged += new EventHandler(cm_PositionChanged);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        protected void CaptureGridEvents()
        {
            string strProcName = "CaptureGridEvents()";

            try
            {
                // Double-clicking a row or a cell opens edit mode. The template cells cover rows
                // the grid creates later.
                foreach (Xceed.Grid.DataRow row in grdDetails.DataRows)
                {
                    // The handler is btnEdit_Click, so a double-click goes through the same
                    // edit-permission check as the button.
                    row.DoubleClick += new EventHandler(btnEdit_Click);
                }

                foreach (DataCell cell in ((CellRow)grdDetails.DataRowTemplate).Cells)
                {
                    cell.DoubleClick += new EventHandler(btnEdit_Click);
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }

        /// <summary>
        /// Keeps the grid selection and the current row in step with the binding position.
        /// </summary>
        protected void cm_PositionChanged(object sender, System.EventArgs e)
        {
            string strProcName = "cm_PositionChanged()";
            try
            {
                // The selection is cleared first, so a position that falls outside the grid rows
                // leaves nothing selected and Edit and Delete show disabled.
                grdDetails.SelectedRows.Clear();   //We need to clear the selected rows so that the edit and delete button does not show enabled
                // The selection is only added when the binding position is a valid grid row index.
                // This guards the moment right after a reload, when the grid can hold fewer rows
                // than the position points to.
                if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
                {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);

                }
                if (cm != null && cm.Position >= 0)
                {
                    // DeleteRow and deleteRowOnCancel start from this row view when they look up
                    // the id.
                    currentRowView = (DataRowView)cm.Current;
                }
            }
            catch (TortaraException ex)
            {
                // This is an event handler, so errors are shown to the user instead of being
                // thrown back into the binding code.
                ex.CallStack.Push(CLASS_NAME, strProcName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
            }
        }

        private void SetSecurity() // throws TortaraException
        {
            // None of these checks reads currentMode. Each button's state depends only on
            // permissions and, for Edit and Delete, on the grid selection.
            string strProcName = "SetSecurity()";

            try
            {
                // Permissions are checked after SetButtonState and override it. Edit and Delete
                // also need a selected row and a valid position, so permission alone does not
                // enable them.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, this.SecurityObjectID))
                {
                    btnNew.Enabled = false;
                }
                else
                {
                    btnNew.Enabled = true;
                }
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, this.SecurityObjectID))
                {
                    btnDelete.Enabled = false;
                }
                else
                {
                    // This repeats the selection check from SetButtonState, so having permission
                    // never enables Delete when no row is selected.
                    btnDelete.Enabled = ((grdDetails.SelectedRows.Count > 0) && (!(cm.Position < 0))) ? true : false;
                }
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission((short)1, this.SecurityObjectID))
                {
                    btnPrint.Enabled = false;
                }
                else
                {
                    // btnPrint stays hidden from the designer, so only its enabled state changes
                    // here.
                    btnPrint.Enabled = true;
                }
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short)1, this.SecurityObjectID))
                {
                    // Save is enabled by permission alone. Whether it can be seen comes from
                    // SetButtonState, which shows it only in new and edit mode.
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                }
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, this.SecurityObjectID))
                {
                    btnEdit.Enabled = false;
                }
                else
                {
                    btnEdit.Enabled = ((grdDetails.SelectedRows.Count > 0) && (!(cm.Position < 0))) ? true : false;
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strProcName, ex);
            }
        }
        #endregion
        #region Properties

        protected int currentRowPosition
        {
            get
            {
                try
                {
                    // -1 when no rows are yet to be added. In such case, an exception will
                    // be thrown each time we try to access a column when cm.position is -1
                    if (cm != null)
                    {
                        return cm.Position;
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is shown in a message box and reported as -1, which the callers
                    // treat as no current row to return to.
                    MessageBox.Show(ex.Message, ex.Source);
                    return -1;
                }
            }
        }
        #endregion
        #region Event Handlers for Toolbar and Exit, SelChange, SelectedIndexChange, Click, Validated, etc
        /// <summary>
		/// This method is the event handler for the Edit button on the form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
		    string strProcName = "btnEdit_Click";		
		    try
		    {					
			    // Without edit permission, the click does nothing and shows no message.
			    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, this.SecurityObjectID))
			    {
				    EditRow();
			    }
		    }
		    catch (TortaraException ex) 
		    {
			    ex.CallStack.Push(CLASS_NAME, strProcName);
			    Error.Show(ex);
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex) 
		    {
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		    catch (Exception ex) 
		    {										
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
		    string strProcName = "btnDelete_Click";		
		    try
		    {					
			    // DeleteRow checks no permission itself. The delete permission is applied through
			    // btnDelete.Enabled in SetSecurity.
			    DeleteRow();
		    }
		    catch (TortaraException ex) 
		    {
			    ex.CallStack.Push(CLASS_NAME, strProcName);
			    Error.Show(ex);
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex) 
		    {
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		    catch (Exception ex) 
		    {										
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
        }

        /// <summary>
		/// This method adds a new row and puts the detail controls in edit mode  
		/// </summary>
		protected void NewRow()
		{
			string strProcName = "NewRow()";
		    try
		    {
				// The mode is set and the panel unlocked before AddNew. After AddNew the bound
				// controls point at the new empty row.
				currentMode = modes.newMode;
				grdDetails.Enabled = true;
				SetButtonState();
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
				pnlDetails.Focus();
				// With the negative seed, the first row added this way gets id -1 and the next
				// gets -2. The row stays pending until SaveRow's EndCurrentEdit commits it, and
				// only then can GetChanges(Added) find it.
				cm.AddNew();
				// Editing the details acts as an clean up of what ever was there.
				ClearDetails();
		    } 
		    // If any error - 
			catch (TortaraException ex) 
			{
				// Every failure puts the form back in view mode, with the grid enabled and the
				// details locked, before the error is passed on.
				currentMode = modes.noneMode;
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				ex.CallStack.Push(CLASS_NAME, strProcName);
				throw ex;
			}
			catch(Microsoft.Data.SqlClient.SqlException ex)
			{
				currentMode = modes.noneMode;
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				throw new TortaraException("", CLASS_NAME, strProcName, ex);
			}
			catch(Exception ex)
			{
				currentMode = modes.noneMode;
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				throw new TortaraException("", CLASS_NAME, strProcName, ex);
		    }
		    finally
		    {
				// Runs even after a failure, so the buttons match the view mode that the catch
				// blocks restored.
				SetButtonState();
		    }
		}

		protected void ClearDetails()
		{
			// Only the three fields that ValidateDetails requires are cleared. The rest keep what
			// the current row binds to them.
			string strProcName = "ClearDetails";

		    try
		    {				
                txtCode.Text = "";
                txtName.Text = "";
                txtAbbreviation.Text = "";
                
            }
		    catch(TortaraException ex)
		    {
			    ex.CallStack.Push(CLASS_NAME, strProcName);
			    throw ex;
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex)
		    {
			    throw new TortaraException("", CLASS_NAME, strProcName, ex);
		    }
		    catch(Exception ex)
		    {
			    throw new TortaraException("", CLASS_NAME, strProcName, ex);
		    }
        }

        private void btnNew_Click(object sender, System.EventArgs e)
		{
		    string strProcName = "btnNew_Click";		
		    try
		    {					
			    NewRow();
		    }
		    catch (TortaraException ex) 
		    {
			    ex.CallStack.Push(CLASS_NAME, strProcName);
			    Error.Show(ex);
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex) 
		    {
			    // Errors from the button handlers are shown here and go no further.
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		    catch (Exception ex) 
		    {										
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
        }

        /// <summary>
		/// This method puts the detail controls in edit mode.
		/// </summary>
		protected void EditRow()
		{
            string strProcName = "EditRow()";
		    try
		    {				
			    // No row edit is begun here. Typing goes straight into the current row through the
			    // bindings, and btnCancel_Click undoes it with CancelCurrentEdit.
			    currentMode = modes.editMode;
			    SetButtonState();
			    grdDetails.Enabled = false;
			    // Unlocking the panel is what lets the bound controls change.
			    Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
			    pnlDetails.Focus();
		    }

		    // If any error - 
		    catch (TortaraException ex) 
		    {
			    currentMode = modes.noneMode;
			    SetButtonState();
			    grdDetails.Enabled = true;
			    Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);			
			    ex.CallStack.Push(CLASS_NAME, strProcName);
			    throw ex;
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex)
		    {
			    currentMode = modes.noneMode;
			    SetButtonState();
			    grdDetails.Enabled = true;
			    Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
			    throw new TortaraException("", CLASS_NAME, strProcName, ex);
		    }
		    catch(Exception ex)
		    {												
			    currentMode = modes.noneMode;
			    SetButtonState();
			    grdDetails.Enabled = true;
			    Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
			    throw new TortaraException("", CLASS_NAME, strProcName, ex);
		    }	
        }

        private void btnSave_Click(object sender, System.EventArgs e)
		{
		    string strProcName = "btnSave_Click";		
		    try
		    {					
			    // The result is not read. When validation fails, the form stays in its editing
			    // mode with the missing fields marked.
			    SaveRow();
		    }
		    catch (TortaraException ex) 
		    {
			    ex.CallStack.Push(CLASS_NAME, strProcName);
			    Error.Show(ex);
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex) 
		    {
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		    catch (Exception ex) 
		    {										
			    Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		}

		/// <summary>
		/// This method closes the form or cancels and reverts back to the prior record.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
		    string strProcName = "btnCancel_Click()";
		    try
		    {
				// Taken before the cancel so the binding can be put back. deleteRowOnCancel
				// reloads and repositions on its own, and this position is then applied again.
				int tempPosition = this.currentRowPosition;
				
				if(currentMode != modes.noneMode)
				{
					// An edit is cancelled in place. A new row was created by AddNew and must be
					// removed through deleteRowOnCancel instead.
					if (currentMode != modes.newMode)
					{
						// CancelCurrentEdit puts the bound columns back to the values the row had
						// before the edit.
						cm.CancelCurrentEdit();
					}
					else
					{
						deleteRowOnCancel();
					}
					if (tempPosition > -1)
					{
						cm.Position = tempPosition;
					}
					Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
					lblRequired.Visible = false;
					SetSecurity();
				}
				else
				{
					// In view mode this button is labelled Close and closes the host, which is
					// either this MDI child or the popup dialog that contains it.
					if (displayMode == Enumerators.displayModes.MDI)
					{
						// Tag must hold a value, because ToString is called on it to close this
						// child.
						this.Close(this.Tag.ToString());
					}
					else
					{
						// InitForm stored popupForm when the host was a PopupDialog.
						popupForm.Close();
					}
				}
		    }
		    catch (TortaraException ex) 
		    {
				ex.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ex);
		    }
		    catch(Microsoft.Data.SqlClient.SqlException ex) 
		    {
				Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
		    catch (Exception ex) 
		    {										
				Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
		    }
			finally
			{

				// The finally block always locks the details and enables the grid again, whether
				// the cancel succeeded or failed.
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				if(currentMode != modes.noneMode)
				{
					currentMode = modes.noneMode;
					SetButtonState();
					SetSecurity();
				}
				else
				{
					currentMode = modes.noneMode;
				}
				grdDetails.Enabled = true;
			}
		}

		/// <summary>
		/// Removes the row that NewRow added when the user cancels, then reloads the list and moves
		/// the binding back near where it was.
		/// </summary>
		protected void deleteRowOnCancel()
		{

			string strProcName = "deleteRowOnCancel";

			try
			{
				int tempID = 0;
				int tempPosition = 0;
				// The mode goes to view first, so the SetButtonState call inside RetrieveData
				// shows the view-mode buttons.
				currentMode = modes.noneMode;
				tempPosition = this.currentRowPosition;
				// The added row is deleted locally and then sent to DeleteData. It is cancelled by
				// deleting it and reloading, not by using CancelCurrentEdit.
				if ((currentRowView == null) && (cm != null) && (cm.Position >= 0))
				{
					currentRowView = (DataRowView)cm.Current;
				}
				// The id is read before Delete, while the row is still readable.
				tempID = Convert.ToInt32(currentRowView["id"]);
				currentRowView.Delete();
				cm.EndCurrentEdit();
				// Delete does not leave a row that was never saved in the Deleted state.
				// DeleteData therefore finds nothing for it and calls the server only if other
				// rows are marked Deleted.
				DeleteData();

				// The reload brings back the server list. The position is put back inside the new
				// row count when it still fits.
				RetrieveData();
				if (tempPosition < cm.Count)
				{
					cm.Position = tempPosition;
				}
				else if (cm.Count > 0)
				{
					// With an empty list neither branch runs, and the position stays where the
					// reload left it.
					cm.Position = cm.Count;
				}
				if ((cm != null) && (cm.Position >= 0))
				{
					currentRowView = (DataRowView)cm.Current;
				}
			}
			catch (TortaraException ex) 
			{
				ex.CallStack.Push(CLASS_NAME, strProcName);
				throw ex;
			}
			catch(Microsoft.Data.SqlClient.SqlException ex) 
			{
				throw new TortaraException("", CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) 
			{										
				throw new TortaraException("", CLASS_NAME, strProcName, ex);
			}
        }

        private void UpdateThirdPartyBillingInformation()
        {

        }
        #endregion
        #endregion
    }
}
