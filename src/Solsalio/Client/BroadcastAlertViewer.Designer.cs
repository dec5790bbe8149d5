using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Controls;

namespace Solsalio.Client {

  partial class BroadcastAlertViewer {

    private System.ComponentModel.IContainer components = null;

    private NPanel pnlMain;
    private NLabel lblNoData;
    private NPanel nPanel1;
    private NButton btnClose;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.pnlMain = new NPanel();
      this.lblNoData = new NLabel();
      this.nPanel1 = new NPanel();
      this.btnClose = new NButton();
      this.pnlMain.SuspendLayout();
      this.nPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.AssociatedLabel = null;
      this.pnlMain.AutoScroll = true;
      this.pnlMain.BackColor = Color.WhiteSmoke;
      this.pnlMain.CanGrowHorizontally = false;
      this.pnlMain.CanGrowVertically = false;
      this.pnlMain.Controls.Add(this.lblNoData);
      this.pnlMain.Dock = DockStyle.Fill;
      this.pnlMain.FixedHeight = 0D;
      this.pnlMain.FixedWidth = 0D;
      this.pnlMain.HeightFactor = 1D;
      this.pnlMain.Location = new Point(0, 0);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Required = false;
      this.pnlMain.Size = new Size(1008, 729);
      this.pnlMain.TabIndex = 1;
      this.pnlMain.WidthFactor = 1D;
      // 
      // lblNoData
      // 
      this.lblNoData.AssociatedLabel = null;
      this.lblNoData.AutoSize = true;
      this.lblNoData.IsDataLabel = false;
      this.lblNoData.Location = new Point(454, 326);
      this.lblNoData.Name = "lblNoData";
      this.lblNoData.Required = false;
      this.lblNoData.Size = new Size(100, 13);
      this.lblNoData.TabIndex = 4;
      this.lblNoData.Text = "No Data To Display";
      // 
      // nPanel1
      // 
      this.nPanel1.AssociatedLabel = null;
      this.nPanel1.BackColor = Color.Transparent;
      this.nPanel1.CanGrowHorizontally = false;
      this.nPanel1.CanGrowVertically = false;
      this.nPanel1.Controls.Add(this.btnClose);
      this.nPanel1.Dock = DockStyle.Bottom;
      this.nPanel1.FixedHeight = 0D;
      this.nPanel1.FixedWidth = 0D;
      this.nPanel1.HeightFactor = 1D;
      this.nPanel1.Location = new Point(0, 697);
      this.nPanel1.Name = "nPanel1";
      this.nPanel1.Required = false;
      this.nPanel1.Size = new Size(1008, 32);
      this.nPanel1.TabIndex = 4;
      this.nPanel1.WidthFactor = 1D;
      // 
      // btnClose
      // 
      this.btnClose.AssociatedLabel = null;
      this.btnClose.AssociatedMenuName = null;
      this.btnClose.FlatStyle = FlatStyle.System;
      this.btnClose.Location = new Point(907, 3);
      this.btnClose.Name = "btnClose";
      this.btnClose.Required = false;
      this.btnClose.Size = new Size(78, 23);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // BroadcastAlertViewer
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(1008, 729);
      this.Controls.Add(this.nPanel1);
      this.Controls.Add(this.pnlMain);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = "BroadcastAlertViewer";
      this.Text = "Tortara Alerts ";
      this.Load += new System.EventHandler(this.BroadcastAlertViewer_Load);
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      this.nPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
