namespace Solsalio.Client
{
    partial class DocumentSelectDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOkay = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.nGrpDocumentFilter = new Tortara.Framework.Controls.NGroupBox();
            this.lblCboDocSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.nGrpDocumentGrid = new Tortara.Framework.Controls.NGroupBox();
            this.grdDocuments = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.GroupByRow = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.nGrpDocumentFilter.SuspendLayout();
            this.nGrpDocumentGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOkay
            // 
            this.btnOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOkay.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOkay.Location = new System.Drawing.Point(517, 421);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(75, 23);
            this.btnOkay.TabIndex = 6;
            this.btnOkay.Text = "OK";
            this.btnOkay.UseVisualStyleBackColor = true;
            this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(598, 421);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // nGrpDocumentFilter
            // 
            this.nGrpDocumentFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nGrpDocumentFilter.AssociatedLabel = null;
            this.nGrpDocumentFilter.CanGrowHorizontally = false;
            this.nGrpDocumentFilter.CanGrowVertically = false;
            this.nGrpDocumentFilter.Controls.Add(this.lblCboDocSubtype);
            this.nGrpDocumentFilter.Controls.Add(this.cboDocSubtype);
            this.nGrpDocumentFilter.Controls.Add(this.dteToDate);
            this.nGrpDocumentFilter.Controls.Add(this.dteFromDate);
            this.nGrpDocumentFilter.Controls.Add(this.lblToDate);
            this.nGrpDocumentFilter.Controls.Add(this.lblFromDate);
            this.nGrpDocumentFilter.FixedHeight = 0D;
            this.nGrpDocumentFilter.FixedWidth = 0D;
            this.nGrpDocumentFilter.HeightFactor = 1D;
            this.nGrpDocumentFilter.Location = new System.Drawing.Point(12, 12);
            this.nGrpDocumentFilter.Name = "nGrpDocumentFilter";
            this.nGrpDocumentFilter.Required = false;
            this.nGrpDocumentFilter.Size = new System.Drawing.Size(661, 41);
            this.nGrpDocumentFilter.TabIndex = 3;
            this.nGrpDocumentFilter.TabStop = false;
            this.nGrpDocumentFilter.Text = "Search Criteria";
            this.nGrpDocumentFilter.WidthFactor = 1D;
            // 
            // lblCboDocSubtype
            // 
            this.lblCboDocSubtype.AssociatedLabel = null;
            this.lblCboDocSubtype.AutoSize = true;
            this.lblCboDocSubtype.IsDataLabel = false;
            this.lblCboDocSubtype.Location = new System.Drawing.Point(6, 18);
            this.lblCboDocSubtype.Name = "lblCboDocSubtype";
            this.lblCboDocSubtype.Required = false;
            this.lblCboDocSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblCboDocSubtype.TabIndex = 15;
            this.lblCboDocSubtype.Text = "Document Subtype:";
            // 
            // cboDocSubtype
            // 
            this.cboDocSubtype.AssociatedLabel = null;
            this.cboDocSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocSubtype.FormattingEnabled = true;
            this.cboDocSubtype.IsDirty = false;
            this.cboDocSubtype.Location = new System.Drawing.Point(110, 13);
            this.cboDocSubtype.Name = "cboDocSubtype";
            this.cboDocSubtype.Required = false;
            this.cboDocSubtype.Size = new System.Drawing.Size(140, 21);
            this.cboDocSubtype.TabIndex = 3;
            this.cboDocSubtype.SelectedIndexChanged += new System.EventHandler(this.BasicFilterValueChanged);
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = null;
            this.dteToDate.BindableValue = new System.DateTime(2015, 6, 16, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            this.dteToDate.IsDirty = false;
            this.dteToDate.Location = new System.Drawing.Point(513, 14);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = true;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 5;
            this.dteToDate.Value = new System.DateTime(2015, 6, 16, 0, 0, 0, 0);
            this.dteToDate.ValueChanged += new System.EventHandler(this.BasicFilterValueChanged);
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = null;
            this.dteFromDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.Location = new System.Drawing.Point(338, 14);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = true;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 4;
            this.dteFromDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.ValueChanged += new System.EventHandler(this.BasicFilterValueChanged);
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(458, 18);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(49, 13);
            this.lblToDate.TabIndex = 10;
            this.lblToDate.Text = "To Date:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(273, 18);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(59, 13);
            this.lblFromDate.TabIndex = 8;
            this.lblFromDate.Text = "From Date:";
            // 
            // nGrpDocumentGrid
            // 
            this.nGrpDocumentGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nGrpDocumentGrid.AssociatedLabel = null;
            this.nGrpDocumentGrid.CanGrowHorizontally = false;
            this.nGrpDocumentGrid.CanGrowVertically = false;
            this.nGrpDocumentGrid.Controls.Add(this.grdDocuments);
            this.nGrpDocumentGrid.FixedHeight = 0D;
            this.nGrpDocumentGrid.FixedWidth = 0D;
            this.nGrpDocumentGrid.HeightFactor = 1D;
            this.nGrpDocumentGrid.Location = new System.Drawing.Point(12, 59);
            this.nGrpDocumentGrid.Name = "nGrpDocumentGrid";
            this.nGrpDocumentGrid.Required = false;
            this.nGrpDocumentGrid.Size = new System.Drawing.Size(661, 356);
            this.nGrpDocumentGrid.TabIndex = 4;
            this.nGrpDocumentGrid.TabStop = false;
            this.nGrpDocumentGrid.Text = "Document";
            this.nGrpDocumentGrid.WidthFactor = 1D;
            // 
            // grdDocuments
            // 
            this.grdDocuments.AllowCellNavigation = false;
            this.grdDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDocuments.DataRowTemplate = this.dataRowTemplate1;
            // 
            // 
            // 
            this.grdDocuments.FixedColumnSplitter.Visible = false;
            this.grdDocuments.FixedHeaderRows.Add(this.GroupByRow);
            this.grdDocuments.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDocuments.Location = new System.Drawing.Point(6, 16);
            this.grdDocuments.Name = "grdDocuments";
            this.grdDocuments.ReadOnly = true;
            // 
            // 
            // 
            this.grdDocuments.RowSelectorPane.Visible = false;
            this.grdDocuments.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDocuments.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDocuments.Size = new System.Drawing.Size(649, 334);
            this.grdDocuments.TabIndex = 0;
            this.grdDocuments.UIStyle = Xceed.UI.UIStyle.WindowsXP;
            // 
            // DocumentSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 456);
            this.Controls.Add(this.nGrpDocumentGrid);
            this.Controls.Add(this.nGrpDocumentFilter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOkay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DocumentSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Document For Import";
            this.Load += new System.EventHandler(this.DocumentSelectDialog_Load);
            this.nGrpDocumentFilter.ResumeLayout(false);
            this.nGrpDocumentFilter.PerformLayout();
            this.nGrpDocumentGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnOkay;
        private System.Windows.Forms.Button btnCancel;
        private Tortara.Framework.Controls.NGroupBox nGrpDocumentFilter;
        private Tortara.Framework.Controls.NGroupBox nGrpDocumentGrid;
        private Tortara.Framework.Controls.NGrid grdDocuments;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow GroupByRow;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NJanusCalendar dteToDate;
        private Tortara.Framework.Controls.NJanusCalendar dteFromDate;
        private Tortara.Framework.Controls.NLabel lblToDate;
        private Tortara.Framework.Controls.NLabel lblFromDate;
        private Tortara.Framework.Controls.NLabel lblCboDocSubtype;
        private Tortara.Framework.Controls.NStandardCombo cboDocSubtype;
    }
}
