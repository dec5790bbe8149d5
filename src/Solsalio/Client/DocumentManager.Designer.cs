namespace Solsalio.Client
{
    using Tortara.Framework.Common;
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Scanning;
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Xceed.Grid;
    using Janus.Windows.CalendarCombo;
    using Solsalio.Integration.Forms;
    using Janus.Windows.GridEX;
    using O2S.Components.PDFView4NET;
    using PureComponents.NicePanel;
    using Xceed.Grid.Editors;
    using System.Text.RegularExpressions;

    public partial class DocumentManager : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Windows Form Designer generated code

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlButtons = new Tortara.Framework.Controls.NPanel();
            this.btnExpirationDate = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnFillForm = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnDownload = new Tortara.Framework.Controls.NButton();
            this.btnViewDoc = new Tortara.Framework.Controls.NButton();
            this.btnLinkDoc = new Tortara.Framework.Controls.NButton();
            this.btnDeleteDoc = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDocuments = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlDetails = new Tortara.Framework.Controls.NPanel();
            this.grpDocumentInfo = new Tortara.Framework.Controls.NGroupBox();
            this.dlblExpirationDate = new Tortara.Framework.Controls.NLabel();
            this.lblExpirationDate = new Tortara.Framework.Controls.NLabel();
            this.barDBSize = new Telerik.WinControls.UI.RadProgressBar();
            this.lblDBUsage = new Tortara.Framework.Controls.NLabel();
            this.lblDBLabel = new Tortara.Framework.Controls.NLabel();
            this.dlblDocumentSubtype = new Tortara.Framework.Controls.NLabel();
            this.lblDocumentSubtype = new Tortara.Framework.Controls.NLabel();
            this.lblDocumentTypeVal = new Tortara.Framework.Controls.NLabel();
            this.lblDocumentType = new Tortara.Framework.Controls.NLabel();
            this.dlblDescription = new Tortara.Framework.Controls.NLabel();
            this.lblDocDesc = new Tortara.Framework.Controls.NLabel();
            this.dlblLinkedBy = new Tortara.Framework.Controls.NLabel();
            this.dlblMimeType = new Tortara.Framework.Controls.NLabel();
            this.dlblDocAssociationType = new Tortara.Framework.Controls.NLabel();
            this.dlblDocumentName = new Tortara.Framework.Controls.NLabel();
            this.lblMimeType = new Tortara.Framework.Controls.NLabel();
            this.lblLinkedBy = new Tortara.Framework.Controls.NLabel();
            this.lblDocType = new Tortara.Framework.Controls.NLabel();
            this.lblDocName = new Tortara.Framework.Controls.NLabel();
            this.pnlSearch = new Tortara.Framework.Controls.NPanel();
            this.cboExpirationStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblCboDocSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.btnRefresh = new Tortara.Framework.Controls.NButton();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblCboDocType = new Tortara.Framework.Controls.NLabel();
            this.cboDocType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCboDocAssociation = new Tortara.Framework.Controls.NLabel();
            this.cboDocAssociationType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.chkShowColumnGroup = new Tortara.Framework.Controls.NCheckBox();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.fldSaveLoc = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.grpDocumentInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barDBSize)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 534);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 534);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlSearch);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(786, 534);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 535);
            // 
            // pnlButtons
            // 
            this.pnlButtons.AssociatedLabel = null;
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.btnExpirationDate);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnFillForm);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnDownload);
            this.pnlButtons.Controls.Add(this.btnViewDoc);
            this.pnlButtons.Controls.Add(this.btnLinkDoc);
            this.pnlButtons.Controls.Add(this.btnDeleteDoc);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FixedHeight = 0D;
            this.pnlButtons.FixedWidth = 0D;
            this.pnlButtons.HeightFactor = 1D;
            this.pnlButtons.Location = new System.Drawing.Point(8, 500);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Required = false;
            this.pnlButtons.Size = new System.Drawing.Size(768, 32);
            this.pnlButtons.TabIndex = 4;
            this.pnlButtons.WidthFactor = 1D;
            // 
            // btnExpirationDate
            // 
            this.btnExpirationDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpirationDate.AssociatedLabel = null;
            this.btnExpirationDate.AssociatedMenuName = null;
            this.btnExpirationDate.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnExpirationDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExpirationDate.Location = new System.Drawing.Point(373, 6);
            this.btnExpirationDate.Name = "btnExpirationDate";
            this.btnExpirationDate.Required = false;
            this.btnExpirationDate.Size = new System.Drawing.Size(94, 23);
            this.btnExpirationDate.TabIndex = 4;
            this.btnExpirationDate.Text = "Expiration Date";
            this.btnExpirationDate.UseVisualStyleBackColor = true;
            this.btnExpirationDate.Click += new System.EventHandler(this.btnExpirationDate_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(270, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnFillForm
            // 
            this.btnFillForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFillForm.AssociatedLabel = null;
            this.btnFillForm.AssociatedMenuName = null;
            this.btnFillForm.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnFillForm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFillForm.Location = new System.Drawing.Point(473, 6);
            this.btnFillForm.Name = "btnFillForm";
            this.btnFillForm.Required = false;
            this.btnFillForm.Size = new System.Drawing.Size(94, 23);
            this.btnFillForm.TabIndex = 5;
            this.btnFillForm.Text = "Fill In Form";
            this.btnFillForm.UseVisualStyleBackColor = true;
            this.btnFillForm.Click += new System.EventHandler(this.btnFillForm_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(670, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(94, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.AssociatedLabel = null;
            this.btnDownload.AssociatedMenuName = null;
            this.btnDownload.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDownload.Location = new System.Drawing.Point(104, 6);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Required = false;
            this.btnDownload.Size = new System.Drawing.Size(80, 23);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "Do&wnload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnViewDoc
            // 
            this.btnViewDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewDoc.AssociatedLabel = null;
            this.btnViewDoc.AssociatedMenuName = null;
            this.btnViewDoc.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnViewDoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnViewDoc.Location = new System.Drawing.Point(21, 6);
            this.btnViewDoc.Name = "btnViewDoc";
            this.btnViewDoc.Required = false;
            this.btnViewDoc.Size = new System.Drawing.Size(80, 23);
            this.btnViewDoc.TabIndex = 0;
            this.btnViewDoc.Text = "&View";
            this.btnViewDoc.UseVisualStyleBackColor = true;
            this.btnViewDoc.Click += new System.EventHandler(this.btnViewDoc_Click);
            // 
            // btnLinkDoc
            // 
            this.btnLinkDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLinkDoc.AssociatedLabel = null;
            this.btnLinkDoc.AssociatedMenuName = null;
            this.btnLinkDoc.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnLinkDoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLinkDoc.Location = new System.Drawing.Point(573, 6);
            this.btnLinkDoc.Name = "btnLinkDoc";
            this.btnLinkDoc.Required = false;
            this.btnLinkDoc.Size = new System.Drawing.Size(94, 23);
            this.btnLinkDoc.TabIndex = 6;
            this.btnLinkDoc.Text = "&Link Document";
            this.btnLinkDoc.UseVisualStyleBackColor = true;
            this.btnLinkDoc.Click += new System.EventHandler(this.btnLinkDoc_Click);
            // 
            // btnDeleteDoc
            // 
            this.btnDeleteDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteDoc.AssociatedLabel = null;
            this.btnDeleteDoc.AssociatedMenuName = null;
            this.btnDeleteDoc.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnDeleteDoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteDoc.Location = new System.Drawing.Point(187, 6);
            this.btnDeleteDoc.Name = "btnDeleteDoc";
            this.btnDeleteDoc.Required = false;
            this.btnDeleteDoc.Size = new System.Drawing.Size(80, 23);
            this.btnDeleteDoc.TabIndex = 2;
            this.btnDeleteDoc.Text = "&Delete";
            this.btnDeleteDoc.UseVisualStyleBackColor = true;
            this.btnDeleteDoc.Click += new System.EventHandler(this.btnDeleteDoc_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDocuments);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 133);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 367);
            this.pnlGrid.TabIndex = 3;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDocuments
            // 
            this.grdDocuments.AllowCellNavigation = false;
            this.grdDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDocuments.DataRowTemplate = this.dataRowTemplate1;
            this.grdDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDocuments.FixedColumnSplitter.Visible = false;
            this.grdDocuments.FixedHeaderRows.Add(this.groupByRow1);
            this.grdDocuments.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDocuments.Location = new System.Drawing.Point(0, 0);
            this.grdDocuments.Name = "grdDocuments";
            this.grdDocuments.ReadOnly = true;
            this.grdDocuments.RowSelectorPane.Visible = false;
            this.grdDocuments.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDocuments.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDocuments.Size = new System.Drawing.Size(768, 367);
            this.grdDocuments.TabIndex = 0;
            this.grdDocuments.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.Controls.Add(this.grpDocumentInfo);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.Location = new System.Drawing.Point(8, 60);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 73);
            this.pnlDetails.TabIndex = 2;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpDocumentInfo
            // 
            this.grpDocumentInfo.AssociatedLabel = null;
            this.grpDocumentInfo.CanGrowHorizontally = false;
            this.grpDocumentInfo.CanGrowVertically = false;
            this.grpDocumentInfo.Controls.Add(this.dlblExpirationDate);
            this.grpDocumentInfo.Controls.Add(this.lblExpirationDate);
            this.grpDocumentInfo.Controls.Add(this.barDBSize);
            this.grpDocumentInfo.Controls.Add(this.lblDBUsage);
            this.grpDocumentInfo.Controls.Add(this.lblDBLabel);
            this.grpDocumentInfo.Controls.Add(this.dlblDocumentSubtype);
            this.grpDocumentInfo.Controls.Add(this.lblDocumentSubtype);
            this.grpDocumentInfo.Controls.Add(this.lblDocumentTypeVal);
            this.grpDocumentInfo.Controls.Add(this.lblDocumentType);
            this.grpDocumentInfo.Controls.Add(this.dlblDescription);
            this.grpDocumentInfo.Controls.Add(this.dlblLinkedBy);
            this.grpDocumentInfo.Controls.Add(this.dlblMimeType);
            this.grpDocumentInfo.Controls.Add(this.dlblDocAssociationType);
            this.grpDocumentInfo.Controls.Add(this.dlblDocumentName);
            this.grpDocumentInfo.Controls.Add(this.lblMimeType);
            this.grpDocumentInfo.Controls.Add(this.lblLinkedBy);
            this.grpDocumentInfo.Controls.Add(this.lblDocDesc);
            this.grpDocumentInfo.Controls.Add(this.lblDocType);
            this.grpDocumentInfo.Controls.Add(this.lblDocName);
            this.grpDocumentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDocumentInfo.FixedHeight = 0D;
            this.grpDocumentInfo.FixedWidth = 0D;
            this.grpDocumentInfo.HeightFactor = 1D;
            this.grpDocumentInfo.Location = new System.Drawing.Point(0, 0);
            this.grpDocumentInfo.Name = "grpDocumentInfo";
            this.grpDocumentInfo.Required = false;
            this.grpDocumentInfo.Size = new System.Drawing.Size(768, 73);
            this.grpDocumentInfo.TabIndex = 4;
            this.grpDocumentInfo.TabStop = false;
            this.grpDocumentInfo.Text = "Document Information:";
            this.grpDocumentInfo.WidthFactor = 1D;
            // 
            // dlblExpirationDate
            // 
            this.dlblExpirationDate.AssociatedLabel = null;
            this.dlblExpirationDate.AutoSize = true;
            this.dlblExpirationDate.ForeColor = System.Drawing.Color.Blue;
            this.dlblExpirationDate.IsDataLabel = true;
            this.dlblExpirationDate.Location = new System.Drawing.Point(394, 18);
            this.dlblExpirationDate.Name = "dlblExpirationDate";
            this.dlblExpirationDate.Required = false;
            this.dlblExpirationDate.Size = new System.Drawing.Size(79, 13);
            this.dlblExpirationDate.TabIndex = 19;
            this.dlblExpirationDate.Text = "Expiration Date";
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.AssociatedLabel = null;
            this.lblExpirationDate.AutoSize = true;
            this.lblExpirationDate.IsDataLabel = false;
            this.lblExpirationDate.Location = new System.Drawing.Point(309, 18);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Required = false;
            this.lblExpirationDate.Size = new System.Drawing.Size(82, 13);
            this.lblExpirationDate.TabIndex = 18;
            this.lblExpirationDate.Text = "Expiration Date:";
            // 
            // barDBSize
            // 
            this.barDBSize.BackColor = System.Drawing.SystemColors.ControlLightLight;
            // 
            // 
            // 
            this.barDBSize.RootElement.AccessibleDescription = null;
            this.barDBSize.RootElement.AccessibleName = null;
            this.barDBSize.RootElement.ControlBounds = new System.Drawing.Rectangle(611, 56, 130, 24);
            this.barDBSize.Location = new System.Drawing.Point(611, 56);
            this.barDBSize.Name = "barDBSize";
            this.barDBSize.Size = new System.Drawing.Size(89, 14);
            this.barDBSize.TabIndex = 17;
            // 
            // lblDBUsage
            // 
            this.lblDBUsage.AssociatedLabel = null;
            this.lblDBUsage.AutoSize = true;
            this.lblDBUsage.ForeColor = System.Drawing.Color.Blue;
            this.lblDBUsage.IsDataLabel = true;
            this.lblDBUsage.Location = new System.Drawing.Point(731, 56);
            this.lblDBUsage.Name = "lblDBUsage";
            this.lblDBUsage.Required = false;
            this.lblDBUsage.Size = new System.Drawing.Size(21, 13);
            this.lblDBUsage.TabIndex = 16;
            this.lblDBUsage.Text = "0%";
            // 
            // lblDBLabel
            // 
            this.lblDBLabel.AssociatedLabel = null;
            this.lblDBLabel.AutoSize = true;
            this.lblDBLabel.IsDataLabel = false;
            this.lblDBLabel.Location = new System.Drawing.Point(500, 56);
            this.lblDBLabel.Name = "lblDBLabel";
            this.lblDBLabel.Required = false;
            this.lblDBLabel.Size = new System.Drawing.Size(90, 13);
            this.lblDBLabel.TabIndex = 14;
            this.lblDBLabel.Text = "Database Usage:";
            this.lblDBLabel.Visible = false;
            // 
            // dlblDocumentSubtype
            // 
            this.dlblDocumentSubtype.AssociatedLabel = null;
            this.dlblDocumentSubtype.AutoSize = true;
            this.dlblDocumentSubtype.ForeColor = System.Drawing.Color.Blue;
            this.dlblDocumentSubtype.IsDataLabel = false;
            this.dlblDocumentSubtype.Location = new System.Drawing.Point(608, 37);
            this.dlblDocumentSubtype.Name = "dlblDocumentSubtype";
            this.dlblDocumentSubtype.Required = false;
            this.dlblDocumentSubtype.Size = new System.Drawing.Size(98, 13);
            this.dlblDocumentSubtype.TabIndex = 13;
            this.dlblDocumentSubtype.Text = "Document Subtype";
            // 
            // lblDocumentSubtype
            // 
            this.lblDocumentSubtype.AssociatedLabel = null;
            this.lblDocumentSubtype.AutoSize = true;
            this.lblDocumentSubtype.IsDataLabel = false;
            this.lblDocumentSubtype.Location = new System.Drawing.Point(500, 37);
            this.lblDocumentSubtype.Name = "lblDocumentSubtype";
            this.lblDocumentSubtype.Required = false;
            this.lblDocumentSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblDocumentSubtype.TabIndex = 12;
            this.lblDocumentSubtype.Text = "Document Subtype:";
            // 
            // lblDocumentTypeVal
            // 
            this.lblDocumentTypeVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentTypeVal.AssociatedLabel = this.lblDocumentType;
            this.lblDocumentTypeVal.AutoSize = true;
            this.lblDocumentTypeVal.ForeColor = System.Drawing.Color.Blue;
            this.lblDocumentTypeVal.IsDataLabel = true;
            this.lblDocumentTypeVal.Location = new System.Drawing.Point(607, 18);
            this.lblDocumentTypeVal.MaximumSize = new System.Drawing.Size(750, 100);
            this.lblDocumentTypeVal.Name = "lblDocumentTypeVal";
            this.lblDocumentTypeVal.Required = false;
            this.lblDocumentTypeVal.Size = new System.Drawing.Size(83, 13);
            this.lblDocumentTypeVal.TabIndex = 11;
            this.lblDocumentTypeVal.Text = "Document Type";
            // 
            // lblDocumentType
            // 
            this.lblDocumentType.AssociatedLabel = null;
            this.lblDocumentType.AutoSize = true;
            this.lblDocumentType.IsDataLabel = false;
            this.lblDocumentType.Location = new System.Drawing.Point(500, 18);
            this.lblDocumentType.Name = "lblDocumentType";
            this.lblDocumentType.Required = false;
            this.lblDocumentType.Size = new System.Drawing.Size(86, 13);
            this.lblDocumentType.TabIndex = 10;
            this.lblDocumentType.Text = "Document Type:";
            // 
            // dlblDescription
            // 
            this.dlblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dlblDescription.AssociatedLabel = this.lblDocDesc;
            this.dlblDescription.AutoSize = true;
            this.dlblDescription.ForeColor = System.Drawing.Color.Blue;
            this.dlblDescription.IsDataLabel = true;
            this.dlblDescription.Location = new System.Drawing.Point(146, 56);
            this.dlblDescription.MaximumSize = new System.Drawing.Size(750, 100);
            this.dlblDescription.Name = "dlblDescription";
            this.dlblDescription.Required = false;
            this.dlblDescription.Size = new System.Drawing.Size(60, 13);
            this.dlblDescription.TabIndex = 5;
            this.dlblDescription.Text = "Description";
            // 
            // lblDocDesc
            // 
            this.lblDocDesc.AssociatedLabel = null;
            this.lblDocDesc.AutoSize = true;
            this.lblDocDesc.IsDataLabel = false;
            this.lblDocDesc.Location = new System.Drawing.Point(24, 56);
            this.lblDocDesc.Name = "lblDocDesc";
            this.lblDocDesc.Required = false;
            this.lblDocDesc.Size = new System.Drawing.Size(115, 13);
            this.lblDocDesc.TabIndex = 4;
            this.lblDocDesc.Text = "Document Description:";
            // 
            // dlblLinkedBy
            // 
            this.dlblLinkedBy.AssociatedLabel = null;
            this.dlblLinkedBy.AutoSize = true;
            this.dlblLinkedBy.ForeColor = System.Drawing.Color.Blue;
            this.dlblLinkedBy.IsDataLabel = true;
            this.dlblLinkedBy.Location = new System.Drawing.Point(394, 37);
            this.dlblLinkedBy.Name = "dlblLinkedBy";
            this.dlblLinkedBy.Required = false;
            this.dlblLinkedBy.Size = new System.Drawing.Size(54, 13);
            this.dlblLinkedBy.TabIndex = 7;
            this.dlblLinkedBy.Text = "Linked By";
            // 
            // dlblMimeType
            // 
            this.dlblMimeType.AssociatedLabel = null;
            this.dlblMimeType.AutoSize = true;
            this.dlblMimeType.ForeColor = System.Drawing.Color.Blue;
            this.dlblMimeType.IsDataLabel = true;
            this.dlblMimeType.Location = new System.Drawing.Point(394, 56);
            this.dlblMimeType.Name = "dlblMimeType";
            this.dlblMimeType.Required = false;
            this.dlblMimeType.Size = new System.Drawing.Size(62, 13);
            this.dlblMimeType.TabIndex = 9;
            this.dlblMimeType.Text = "MIME Type";
            // 
            // dlblDocAssociationType
            // 
            this.dlblDocAssociationType.AssociatedLabel = null;
            this.dlblDocAssociationType.AutoSize = true;
            this.dlblDocAssociationType.ForeColor = System.Drawing.Color.Blue;
            this.dlblDocAssociationType.IsDataLabel = true;
            this.dlblDocAssociationType.Location = new System.Drawing.Point(146, 37);
            this.dlblDocAssociationType.Name = "dlblDocAssociationType";
            this.dlblDocAssociationType.Required = false;
            this.dlblDocAssociationType.Size = new System.Drawing.Size(113, 13);
            this.dlblDocAssociationType.TabIndex = 3;
            this.dlblDocAssociationType.Text = "Document Association";
            // 
            // dlblDocumentName
            // 
            this.dlblDocumentName.AssociatedLabel = null;
            this.dlblDocumentName.AutoSize = true;
            this.dlblDocumentName.ForeColor = System.Drawing.Color.Blue;
            this.dlblDocumentName.IsDataLabel = true;
            this.dlblDocumentName.Location = new System.Drawing.Point(146, 18);
            this.dlblDocumentName.Name = "dlblDocumentName";
            this.dlblDocumentName.Required = false;
            this.dlblDocumentName.Size = new System.Drawing.Size(82, 13);
            this.dlblDocumentName.TabIndex = 1;
            this.dlblDocumentName.Text = "documentName";
            // 
            // lblMimeType
            // 
            this.lblMimeType.AssociatedLabel = null;
            this.lblMimeType.AutoSize = true;
            this.lblMimeType.IsDataLabel = false;
            this.lblMimeType.Location = new System.Drawing.Point(309, 56);
            this.lblMimeType.Name = "lblMimeType";
            this.lblMimeType.Required = false;
            this.lblMimeType.Size = new System.Drawing.Size(75, 13);
            this.lblMimeType.TabIndex = 8;
            this.lblMimeType.Text = "File Extension:";
            // 
            // lblLinkedBy
            // 
            this.lblLinkedBy.AssociatedLabel = null;
            this.lblLinkedBy.AutoSize = true;
            this.lblLinkedBy.IsDataLabel = false;
            this.lblLinkedBy.Location = new System.Drawing.Point(309, 37);
            this.lblLinkedBy.Name = "lblLinkedBy";
            this.lblLinkedBy.Required = false;
            this.lblLinkedBy.Size = new System.Drawing.Size(57, 13);
            this.lblLinkedBy.TabIndex = 6;
            this.lblLinkedBy.Text = "Linked By:";
            // 
            // lblDocType
            // 
            this.lblDocType.AssociatedLabel = null;
            this.lblDocType.AutoSize = true;
            this.lblDocType.IsDataLabel = false;
            this.lblDocType.Location = new System.Drawing.Point(24, 37);
            this.lblDocType.Name = "lblDocType";
            this.lblDocType.Required = false;
            this.lblDocType.Size = new System.Drawing.Size(116, 13);
            this.lblDocType.TabIndex = 2;
            this.lblDocType.Text = "Document Association:";
            // 
            // lblDocName
            // 
            this.lblDocName.AssociatedLabel = null;
            this.lblDocName.AutoSize = true;
            this.lblDocName.IsDataLabel = false;
            this.lblDocName.Location = new System.Drawing.Point(24, 18);
            this.lblDocName.Name = "lblDocName";
            this.lblDocName.Required = false;
            this.lblDocName.Size = new System.Drawing.Size(90, 13);
            this.lblDocName.TabIndex = 0;
            this.lblDocName.Text = "Document Name:";
            // 
            // pnlSearch
            // 
            this.pnlSearch.AssociatedLabel = null;
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.CanGrowHorizontally = false;
            this.pnlSearch.CanGrowVertically = false;
            this.pnlSearch.Controls.Add(this.cboExpirationStatus);
            this.pnlSearch.Controls.Add(this.nLabel1);
            this.pnlSearch.Controls.Add(this.lblCboDocSubtype);
            this.pnlSearch.Controls.Add(this.cboDocSubtype);
            this.pnlSearch.Controls.Add(this.btnRefresh);
            this.pnlSearch.Controls.Add(this.dteToDate);
            this.pnlSearch.Controls.Add(this.dteFromDate);
            this.pnlSearch.Controls.Add(this.lblCboDocType);
            this.pnlSearch.Controls.Add(this.cboDocType);
            this.pnlSearch.Controls.Add(this.lblCboDocAssociation);
            this.pnlSearch.Controls.Add(this.cboDocAssociationType);
            this.pnlSearch.Controls.Add(this.lblToDate);
            this.pnlSearch.Controls.Add(this.chkShowColumnGroup);
            this.pnlSearch.Controls.Add(this.lblFromDate);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.FixedHeight = 0D;
            this.pnlSearch.FixedWidth = 0D;
            this.pnlSearch.HeightFactor = 1D;
            this.pnlSearch.Location = new System.Drawing.Point(8, 8);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Required = false;
            this.pnlSearch.Size = new System.Drawing.Size(768, 52);
            this.pnlSearch.TabIndex = 1;
            this.pnlSearch.WidthFactor = 1D;
            // 
            // cboExpirationStatus
            // 
            this.cboExpirationStatus.AssociatedLabel = null;
            this.cboExpirationStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboExpirationStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpirationStatus.FormattingEnabled = true;
            this.cboExpirationStatus.IsDirty = false;
            this.cboExpirationStatus.Location = new System.Drawing.Point(277, 25);
            this.cboExpirationStatus.Name = "cboExpirationStatus";
            this.cboExpirationStatus.Required = false;
            this.cboExpirationStatus.Size = new System.Drawing.Size(85, 21);
            this.cboExpirationStatus.TabIndex = 3;
            this.cboExpirationStatus.SelectedIndexChanged += new System.EventHandler(this.CboExpirationStatus_SelectedIndexChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(157, 30);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(89, 13);
            this.nLabel1.TabIndex = 12;
            this.nLabel1.Text = "Expiration Status:";
            // 
            // lblCboDocSubtype
            // 
            this.lblCboDocSubtype.AssociatedLabel = null;
            this.lblCboDocSubtype.AutoSize = true;
            this.lblCboDocSubtype.IsDataLabel = false;
            this.lblCboDocSubtype.Location = new System.Drawing.Point(370, 30);
            this.lblCboDocSubtype.Name = "lblCboDocSubtype";
            this.lblCboDocSubtype.Required = false;
            this.lblCboDocSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblCboDocSubtype.TabIndex = 11;
            this.lblCboDocSubtype.Text = "Document Subtype:";
            // 
            // cboDocSubtype
            // 
            this.cboDocSubtype.AssociatedLabel = null;
            this.cboDocSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocSubtype.FormattingEnabled = true;
            this.cboDocSubtype.IsDirty = false;
            this.cboDocSubtype.Location = new System.Drawing.Point(474, 25);
            this.cboDocSubtype.Name = "cboDocSubtype";
            this.cboDocSubtype.Required = false;
            this.cboDocSubtype.Size = new System.Drawing.Size(140, 21);
            this.cboDocSubtype.TabIndex = 5;
            this.cboDocSubtype.SelectedIndexChanged += new System.EventHandler(this.cboDocSubtype_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AssociatedLabel = null;
            this.btnRefresh.AssociatedMenuName = null;
            this.btnRefresh.ButtonFunction = ((Tortara.Framework.Controls.NButton.ButtonType)(0));
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefresh.Location = new System.Drawing.Point(625, 24);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Required = false;
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = null;
            this.dteToDate.BindableValue = new System.DateTime(2012, 5, 24, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            this.dteToDate.IsDirty = false;
            this.dteToDate.Location = new System.Drawing.Point(65, 28);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = false;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 1;
            this.dteToDate.Value = new System.DateTime(2012, 5, 24, 0, 0, 0, 0);
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = null;
            this.dteFromDate.BindableValue = new System.DateTime(2012, 5, 25, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.Location = new System.Drawing.Point(65, 2);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = false;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 0;
            this.dteFromDate.Value = new System.DateTime(2012, 5, 25, 0, 0, 0, 0);
            // 
            // lblCboDocType
            // 
            this.lblCboDocType.AssociatedLabel = null;
            this.lblCboDocType.AutoSize = true;
            this.lblCboDocType.IsDataLabel = false;
            this.lblCboDocType.Location = new System.Drawing.Point(370, 4);
            this.lblCboDocType.Name = "lblCboDocType";
            this.lblCboDocType.Required = false;
            this.lblCboDocType.Size = new System.Drawing.Size(86, 13);
            this.lblCboDocType.TabIndex = 6;
            this.lblCboDocType.Text = "Document Type:";
            // 
            // cboDocType
            // 
            this.cboDocType.AssociatedLabel = null;
            this.cboDocType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocType.FormattingEnabled = true;
            this.cboDocType.IsDirty = false;
            this.cboDocType.Location = new System.Drawing.Point(474, 1);
            this.cboDocType.Name = "cboDocType";
            this.cboDocType.Required = false;
            this.cboDocType.Size = new System.Drawing.Size(140, 21);
            this.cboDocType.TabIndex = 4;
            this.cboDocType.SelectedIndexChanged += new System.EventHandler(this.cboDocType_SelectedIndexChanged);
            // 
            // lblCboDocAssociation
            // 
            this.lblCboDocAssociation.AssociatedLabel = null;
            this.lblCboDocAssociation.AutoSize = true;
            this.lblCboDocAssociation.IsDataLabel = false;
            this.lblCboDocAssociation.Location = new System.Drawing.Point(157, 4);
            this.lblCboDocAssociation.Name = "lblCboDocAssociation";
            this.lblCboDocAssociation.Required = false;
            this.lblCboDocAssociation.Size = new System.Drawing.Size(116, 13);
            this.lblCboDocAssociation.TabIndex = 4;
            this.lblCboDocAssociation.Text = "Document Association:";
            // 
            // cboDocAssociationType
            // 
            this.cboDocAssociationType.AssociatedLabel = null;
            this.cboDocAssociationType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocAssociationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocAssociationType.FormattingEnabled = true;
            this.cboDocAssociationType.IsDirty = false;
            this.cboDocAssociationType.Location = new System.Drawing.Point(277, 1);
            this.cboDocAssociationType.Name = "cboDocAssociationType";
            this.cboDocAssociationType.Required = false;
            this.cboDocAssociationType.Size = new System.Drawing.Size(85, 21);
            this.cboDocAssociationType.TabIndex = 2;
            this.cboDocAssociationType.SelectedIndexChanged += new System.EventHandler(this.cboDocAssociationType_SelectedIndexChanged);
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(4, 28);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(49, 13);
            this.lblToDate.TabIndex = 2;
            this.lblToDate.Text = "To Date:";
            // 
            // chkShowColumnGroup
            // 
            this.chkShowColumnGroup.AssociatedLabel = null;
            this.chkShowColumnGroup.AutoSize = true;
            this.chkShowColumnGroup.IsDirty = false;
            this.chkShowColumnGroup.Location = new System.Drawing.Point(625, 3);
            this.chkShowColumnGroup.Name = "chkShowColumnGroup";
            this.chkShowColumnGroup.Required = false;
            this.chkShowColumnGroup.Size = new System.Drawing.Size(139, 17);
            this.chkShowColumnGroup.TabIndex = 6;
            this.chkShowColumnGroup.Text = "Show Group By Section";
            this.chkShowColumnGroup.UseVisualStyleBackColor = true;
            this.chkShowColumnGroup.Click += new System.EventHandler(this.chkShowColumnGroup_CheckedChanged);
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(4, 4);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(59, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From Date:";
            // 
            // DocumentManager
            // 
            this.Name = "DocumentManager";
            this.Size = new System.Drawing.Size(788, 536);
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.grpDocumentInfo.ResumeLayout(false);
            this.grpDocumentInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barDBSize)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
