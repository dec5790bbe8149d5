using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Solsalio.Client;

namespace Solsalio.Client {
    partial class PDFViewer {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                if (this.documentStream != null) {
                    this.documentStream.Dispose();
                }
                components.Dispose();                
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.PDFViewer));
            this.tsToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbtnSinglePage = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOneColumn = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTwoColumn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnActualSize = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFitWidth = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFitHeight = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFitVisible = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnToggleFormFieldHighlight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnPrintPDF = new System.Windows.Forms.ToolStripButton();
            this.btnSavePDF = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAndLink = new System.Windows.Forms.ToolStripButton();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnSaveComplete = new Tortara.Framework.Controls.NButton();
            this.lblExpirationDate = new Tortara.Framework.Controls.NLabel();
            this.btnComplete = new Tortara.Framework.Controls.NButton();
            this.dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.btnImport = new Tortara.Framework.Controls.NButton();
            this.lblLastSaved = new Tortara.Framework.Controls.NLabel();
            this.btnSaveAndClose = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pdfPageView = new O2S.Components.PDFView4NET.PDFPageView();
            this.pdfDocument = new O2S.Components.PDFView4NET.PDFDocument(this.components);
            this.tsToolStrip.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsToolStrip
            // 
            this.tsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSinglePage,
            this.tsbtnOneColumn,
            this.tsbtnTwoColumn,
            this.toolStripSeparator1,
            this.tsbtnActualSize,
            this.tsbtnFitWidth,
            this.tsbtnFitHeight,
            this.tsbtnFitVisible,
            this.toolStripSeparator2,
            this.tsbtnToggleFormFieldHighlight,
            this.toolStripSeparator3,
            this.tsbtnPrintPDF,
            this.btnSavePDF,
            this.btnSaveAndLink});
            this.tsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.tsToolStrip.Name = "tsToolStrip";
            this.tsToolStrip.Size = new System.Drawing.Size(788, 25);
            this.tsToolStrip.TabIndex = 0;
            this.tsToolStrip.Text = "toolStrip1";
            // 
            // tsbtnSinglePage
            // 
            this.tsbtnSinglePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSinglePage.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSinglePage.Image")));
            this.tsbtnSinglePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSinglePage.Name = "tsbtnSinglePage";
            this.tsbtnSinglePage.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSinglePage.Text = "tsbtnSinglePage";
            this.tsbtnSinglePage.ToolTipText = "View Single Page";
            this.tsbtnSinglePage.Visible = false;
            this.tsbtnSinglePage.Click += new System.EventHandler(this.tsbtnSinglePage_Click);
            // 
            // tsbtnOneColumn
            // 
            this.tsbtnOneColumn.Image = global::Solsalio.Client.Properties.Resources._1col;
            this.tsbtnOneColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOneColumn.Name = "tsbtnOneColumn";
            this.tsbtnOneColumn.Size = new System.Drawing.Size(95, 22);
            this.tsbtnOneColumn.Text = "One Column";
            this.tsbtnOneColumn.ToolTipText = "View PDF In Single Column";
            this.tsbtnOneColumn.Click += new System.EventHandler(this.tsbtnOneColumn_Click);
            // 
            // tsbtnTwoColumn
            // 
            this.tsbtnTwoColumn.Image = global::Solsalio.Client.Properties.Resources._2col;
            this.tsbtnTwoColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTwoColumn.Name = "tsbtnTwoColumn";
            this.tsbtnTwoColumn.Size = new System.Drawing.Size(94, 22);
            this.tsbtnTwoColumn.Text = "Two Column";
            this.tsbtnTwoColumn.ToolTipText = "View PDF in two columns";
            this.tsbtnTwoColumn.Click += new System.EventHandler(this.tsbtnTwoColumn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnActualSize
            // 
            this.tsbtnActualSize.Image = global::Solsalio.Client.Properties.Resources.actualSize;
            this.tsbtnActualSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnActualSize.Name = "tsbtnActualSize";
            this.tsbtnActualSize.Size = new System.Drawing.Size(84, 22);
            this.tsbtnActualSize.Text = "Actual Size";
            this.tsbtnActualSize.ToolTipText = "View PDF as actual size";
            this.tsbtnActualSize.Click += new System.EventHandler(this.tsbtnActualSize_Click);
            // 
            // tsbtnFitWidth
            // 
            this.tsbtnFitWidth.Image = global::Solsalio.Client.Properties.Resources.fittowidth;
            this.tsbtnFitWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFitWidth.Name = "tsbtnFitWidth";
            this.tsbtnFitWidth.Size = new System.Drawing.Size(89, 22);
            this.tsbtnFitWidth.Text = "Fit to Width";
            this.tsbtnFitWidth.ToolTipText = "View PDF to fit width of screen";
            this.tsbtnFitWidth.Click += new System.EventHandler(this.tsbtnFitWidth_Click);
            // 
            // tsbtnFitHeight
            // 
            this.tsbtnFitHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFitHeight.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnFitHeight.Image")));
            this.tsbtnFitHeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFitHeight.Name = "tsbtnFitHeight";
            this.tsbtnFitHeight.Size = new System.Drawing.Size(23, 22);
            this.tsbtnFitHeight.Text = "toolStripButton6";
            this.tsbtnFitHeight.ToolTipText = "View PDF to fit height of screen";
            this.tsbtnFitHeight.Visible = false;
            this.tsbtnFitHeight.Click += new System.EventHandler(this.tsbtnFitHeight_Click);
            // 
            // tsbtnFitVisible
            // 
            this.tsbtnFitVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFitVisible.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnFitVisible.Image")));
            this.tsbtnFitVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFitVisible.Name = "tsbtnFitVisible";
            this.tsbtnFitVisible.Size = new System.Drawing.Size(23, 22);
            this.tsbtnFitVisible.Text = "toolStripButton7";
            this.tsbtnFitVisible.ToolTipText = "View PDF to visible on screen";
            this.tsbtnFitVisible.Visible = false;
            this.tsbtnFitVisible.Click += new System.EventHandler(this.tsbtnFitVisible_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnToggleFormFieldHighlight
            // 
            this.tsbtnToggleFormFieldHighlight.Image = global::Solsalio.Client.Properties.Resources.highlighter;
            this.tsbtnToggleFormFieldHighlight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnToggleFormFieldHighlight.Name = "tsbtnToggleFormFieldHighlight";
            this.tsbtnToggleFormFieldHighlight.Size = new System.Drawing.Size(132, 22);
            this.tsbtnToggleFormFieldHighlight.Text = "Toggle Highlighting";
            this.tsbtnToggleFormFieldHighlight.Click += new System.EventHandler(this.tsbtnToggleFormFieldHighlight_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnPrintPDF
            // 
            this.tsbtnPrintPDF.Image = global::Solsalio.Client.Properties.Resources.Print_Label;
            this.tsbtnPrintPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPrintPDF.Name = "tsbtnPrintPDF";
            this.tsbtnPrintPDF.Size = new System.Drawing.Size(76, 22);
            this.tsbtnPrintPDF.Text = "Print PDF";
            this.tsbtnPrintPDF.Click += new System.EventHandler(this.tsbtnPrintPDF_Click);
            // 
            // btnSavePDF
            // 
            this.btnSavePDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSavePDF.Image = ((System.Drawing.Image)(resources.GetObject("btnSavePDF.Image")));
            this.btnSavePDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSavePDF.Name = "btnSavePDF";
            this.btnSavePDF.Size = new System.Drawing.Size(59, 22);
            this.btnSavePDF.Text = "Save PDF";
            this.btnSavePDF.Click += new System.EventHandler(this.btnSavePDF_Click);
            // 
            // btnSaveAndLink
            // 
            this.btnSaveAndLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveAndLink.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAndLink.Image")));
            this.btnSaveAndLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAndLink.Name = "btnSaveAndLink";
            this.btnSaveAndLink.Size = new System.Drawing.Size(85, 22);
            this.btnSaveAndLink.Text = "Save And Link";
            this.btnSaveAndLink.Click += new System.EventHandler(this.btnSaveAndLink_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnSaveComplete);
            this.pnlBottom.Controls.Add(this.lblExpirationDate);
            this.pnlBottom.Controls.Add(this.btnComplete);
            this.pnlBottom.Controls.Add(this.dteExpirationDate);
            this.pnlBottom.Controls.Add(this.btnImport);
            this.pnlBottom.Controls.Add(this.lblLastSaved);
            this.pnlBottom.Controls.Add(this.btnSaveAndClose);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 455);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(788, 39);
            this.pnlBottom.TabIndex = 2;
            this.pnlBottom.WidthFactor = 1D;
            this.pnlBottom.MouseEnter += new System.EventHandler(this.pnlBottom_MouseEnter);
            // 
            // btnSaveComplete
            // 
            this.btnSaveComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveComplete.AssociatedLabel = null;
            this.btnSaveComplete.AssociatedMenuName = null;
            this.btnSaveComplete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnSaveComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveComplete.Location = new System.Drawing.Point(539, 6);
            this.btnSaveComplete.Name = "btnSaveComplete";
            this.btnSaveComplete.Required = false;
            this.btnSaveComplete.Size = new System.Drawing.Size(84, 23);
            this.btnSaveComplete.TabIndex = 18;
            this.btnSaveComplete.Text = "&Save/Complete";
            this.btnSaveComplete.UseVisualStyleBackColor = true;
            this.btnSaveComplete.Visible = false;
            this.btnSaveComplete.Click += new System.EventHandler(this.btnSaveComplete_Click);
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExpirationDate.AssociatedLabel = null;
            this.lblExpirationDate.AutoSize = true;
            this.lblExpirationDate.IsDataLabel = false;
            this.lblExpirationDate.Location = new System.Drawing.Point(111, 12);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Required = false;
            this.lblExpirationDate.Size = new System.Drawing.Size(82, 13);
            this.lblExpirationDate.TabIndex = 16;
            this.lblExpirationDate.Text = "Expiration Date:";
            // 
            // btnComplete
            // 
            this.btnComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnComplete.AssociatedLabel = null;
            this.btnComplete.AssociatedMenuName = null;
            this.btnComplete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnComplete.Location = new System.Drawing.Point(458, 6);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Required = false;
            this.btnComplete.Size = new System.Drawing.Size(75, 23);
            this.btnComplete.TabIndex = 17;
            this.btnComplete.Text = "&Complete";
            this.btnComplete.UseVisualStyleBackColor = true;
            this.btnComplete.Visible = false;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // dteExpirationDate
            // 
            this.dteExpirationDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dteExpirationDate.AssociatedLabel = null;
            this.dteExpirationDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteExpirationDate.DropDownCalendar.Name = "";
            this.dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteExpirationDate.DropDownCalendar.TabIndex = 0;
            this.dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBoxEx;
            this.dteExpirationDate.IsDirty = false;
            this.dteExpirationDate.Location = new System.Drawing.Point(199, 8);
            this.dteExpirationDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteExpirationDate.Name = "dteExpirationDate";
            this.dteExpirationDate.Nullable = true;
            this.dteExpirationDate.Required = false;
            this.dteExpirationDate.Size = new System.Drawing.Size(84, 20);
            this.dteExpirationDate.TabIndex = 1;
            this.dteExpirationDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.AssociatedLabel = null;
            this.btnImport.AssociatedMenuName = null;
            this.btnImport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImport.Location = new System.Drawing.Point(296, 6);
            this.btnImport.Name = "btnImport";
            this.btnImport.Required = false;
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "&Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblLastSaved
            // 
            this.lblLastSaved.AssociatedLabel = null;
            this.lblLastSaved.AutoSize = true;
            this.lblLastSaved.IsDataLabel = false;
            this.lblLastSaved.Location = new System.Drawing.Point(15, 15);
            this.lblLastSaved.Name = "lblLastSaved";
            this.lblLastSaved.Required = false;
            this.lblLastSaved.Size = new System.Drawing.Size(0, 13);
            this.lblLastSaved.TabIndex = 3;
            // 
            // btnSaveAndClose
            // 
            this.btnSaveAndClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAndClose.AssociatedLabel = null;
            this.btnSaveAndClose.AssociatedMenuName = null;
            this.btnSaveAndClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnSaveAndClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveAndClose.Location = new System.Drawing.Point(629, 6);
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            this.btnSaveAndClose.Required = false;
            this.btnSaveAndClose.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAndClose.TabIndex = 4;
            this.btnSaveAndClose.Text = "S&ave && Close";
            this.btnSaveAndClose.UseVisualStyleBackColor = true;
            this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(377, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(710, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pdfPageView
            // 
            this.pdfPageView.BackColor = System.Drawing.Color.White;
            this.pdfPageView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pdfPageView.DefaultEllipseAnnotationBorderWidth = 1D;
            this.pdfPageView.DefaultInkAnnotationWidth = 1D;
            this.pdfPageView.DefaultRectangleAnnotationBorderWidth = 1D;
            this.pdfPageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfPageView.Document = this.pdfDocument;
            this.pdfPageView.DownscaleLargeImages = false;
            this.pdfPageView.EnableRepeatedKeys = false;
            this.pdfPageView.FormFieldHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.pdfPageView.Location = new System.Drawing.Point(0, 25);
            this.pdfPageView.Name = "pdfPageView";
            this.pdfPageView.PageNumber = 0;
            this.pdfPageView.RenderingProgressColor = System.Drawing.Color.Empty;
            this.pdfPageView.RenderingProgressDisplay = O2S.Components.PDFView4NET.PDFRenderingProgressDisplayMode.None;
            this.pdfPageView.RequiredFormFieldHighlightColor = System.Drawing.Color.Empty;
            this.pdfPageView.ScrollPosition = new System.Drawing.Point(0, 0);
            this.pdfPageView.Size = new System.Drawing.Size(788, 430);
            this.pdfPageView.SubstituteFonts = null;
            this.pdfPageView.TabIndex = 3;
            this.pdfPageView.WorkMode = O2S.Components.PDFView4NET.UserInteractiveWorkMode.SelectObjects;
            this.pdfPageView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pdfPageView_MouseClick);
            // 
            // pdfDocument
            // 
            this.pdfDocument.Metadata = null;
            this.pdfDocument.PageLayout = O2S.Components.PDFView4NET.PDFPageLayout.None;
            this.pdfDocument.PageMode = O2S.Components.PDFView4NET.PDFPageMode.None;
            // 
            // PDFViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pdfPageView);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.tsToolStrip);
            this.Name = "PDFViewer";
            this.tsToolStrip.ResumeLayout(false);
            this.tsToolStrip.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsToolStrip;
        private System.Windows.Forms.ToolStripButton tsbtnSinglePage;
        private System.Windows.Forms.ToolStripButton tsbtnOneColumn;
        private System.Windows.Forms.ToolStripButton tsbtnTwoColumn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnActualSize;
        private System.Windows.Forms.ToolStripButton tsbtnFitWidth;
        private System.Windows.Forms.ToolStripButton tsbtnFitHeight;
        private System.Windows.Forms.ToolStripButton tsbtnFitVisible;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnClose;
        private O2S.Components.PDFView4NET.PDFPageView pdfPageView;
        private O2S.Components.PDFView4NET.PDFDocument pdfDocument;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnToggleFormFieldHighlight;
        private System.Windows.Forms.ToolStripButton tsbtnPrintPDF;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private Tortara.Framework.Controls.NButton btnSaveAndClose;
        private Tortara.Framework.Controls.NLabel lblLastSaved;
        public Tortara.Framework.Controls.NButton btnImport;
        private Tortara.Framework.Controls.NLabel lblExpirationDate;
        private Tortara.Framework.Controls.NJanusCalendar dteExpirationDate;
        private ToolStripButton btnSavePDF;
        private ToolStripButton btnSaveAndLink;
        private Tortara.Framework.Controls.NButton btnSaveComplete;
        private Tortara.Framework.Controls.NButton btnComplete;
    }
}
