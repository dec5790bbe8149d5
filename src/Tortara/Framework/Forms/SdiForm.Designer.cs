namespace Tortara.Framework.Forms
{
    partial class SdiForm
    {
        private System.ComponentModel.IContainer components;

        private Xceed.SmartUI.Controls.StatusBar.CapsStatePanel capsStatePanel1;
        private Xceed.SmartUI.Controls.StatusBar.NumStatePanel numStatePanel1;
        private Xceed.SmartUI.Controls.StatusBar.DateTimePanel dateTimePanel1;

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
            this.StatusBar = new Xceed.SmartUI.Controls.StatusBar.SmartStatusBar(this.components);
            this.Status = new Xceed.SmartUI.Controls.StatusBar.SpringPanel("Ready");
            this.capsStatePanel1 = new Xceed.SmartUI.Controls.StatusBar.CapsStatePanel("CAPS");
            this.numStatePanel1 = new Xceed.SmartUI.Controls.StatusBar.NumStatePanel("NUM");
            this.dateTimePanel1 = new Xceed.SmartUI.Controls.StatusBar.DateTimePanel();

            this.dwManager = new ActiproSoftware.DockableWindow.DWManager();
            this.ClientArea = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).BeginInit();
            this.dwManager.SuspendLayout();
            this.SuspendLayout();

            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.Status,
            this.capsStatePanel1,
            this.numStatePanel1,
            this.dateTimePanel1});
            this.StatusBar.Location = new System.Drawing.Point(0, 568);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(1016, 23);
            this.StatusBar.TabIndex = 10;
            this.StatusBar.Text = "StatusBar";
            this.StatusBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
            // 
            // Status
            // 
            this.Status.Text = "Ready";
            this.dateTimePanel1.Format = "G";

            // 
            // dwManager
            // 
            this.dwManager.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dwManager.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dwManager.Controls.Add(this.ClientArea);
            this.dwManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwManager.ImageList = this.imageList;
            this.dwManager.Location = new System.Drawing.Point(0, 0);
            this.dwManager.Name = "dwManager";
            this.dwManager.Size = new System.Drawing.Size(1016, 568);
            this.dwManager.TabIndex = 11;
            this.dwManager.Text = "dwManager1";
            this.dwManager.WorkspaceBackColor = System.Drawing.Color.Gray;
            this.dwManager.ActiveDocumentChanged += new System.EventHandler(this.dwManager_ActiveDocumentChanged);
            this.dwManager.DocumentWindowClosing += new ActiproSoftware.DockableWindow.DWDocumentWindowEventHandler(this.dwManager_DocumentWindowClosing);
            this.dwManager.DocumentWindowClosed += new ActiproSoftware.DockableWindow.DWDocumentWindowEventHandler(this.dwManager_DocumentWindowClosed);
            this.dwManager.DocumentContainerCloseButtonClicked += new System.ComponentModel.CancelEventHandler(this.dwManager_DocumentContainerCloseButtonClicked);
            // 
            // ClientArea
            // 
            this.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientArea.Location = new System.Drawing.Point(0, 0);
            this.ClientArea.Name = "ClientArea";
            this.ClientArea.Size = new System.Drawing.Size(1016, 568);
            this.ClientArea.TabIndex = 1;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SdiForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1016, 591);
            this.Controls.Add(this.dwManager);
            this.Controls.Add(this.StatusBar);
            this.KeyPreview = true;
            this.Name = "SdiForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SdiForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SdiForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SdiForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).EndInit();
            this.dwManager.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
