/*
 * Shows a WPF user control inside a fixed-size Windows Forms dialog through an ElementHost, sizing
 * the dialog from the control's Width and Height. When the control raises ControlClosed, the form
 * takes the control's DialogResult and SelectedItem as its own DialogResult and ReturnObject, then
 * closes. A bottom panel with a Close button offers another way out, and UseBottomClosePanel shows
 * or hides that panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using Tortara.Framework.Controls;
using Tortara.Framework.Forms;

namespace Tortara.Framework.WPF
{
    public class WPFPopupHost : Form
    {

        private bool _useBottomClosePanel;
        public object ReturnObject { get; set; }
        public SdiForm MainSDIForm { get; set; }
        private System.Windows.Controls.UserControl _control;

        private IContainer components;
        private Panel pnlBottom;
        private NButton btnClose;
        private Panel pnlContent;
        private ElementHost wpfHost;

        /// <summary>
        /// The control must derive from BaseWPFPopupcontrol, because the constructor casts it to
        /// subscribe to ControlClosed.
        /// </summary>
        public WPFPopupHost(string title, System.Windows.Controls.UserControl control, SdiForm mainForm)
        {
            InitializeComponent();
            MainSDIForm = mainForm;
            Text = title;
            _control = control;
            _control.Margin = new System.Windows.Thickness(10);
            ((BaseWPFPopupcontrol)_control).ControlClosed += WPFPopupHost_ControlClosed;
            wpfHost.Padding = new Padding(10);
            // The client area is 50 px larger than the control on each axis to fit its margin and
            // the paddings, and also as tall as the bottom panel. For example, a 400x300 control
            // gives a 450x383 client area. The control needs an explicit Height and Width, because
            // Convert.ToInt32 throws on NaN.
            ClientSize = new Size(Convert.ToInt32(control.Width) + 50,
                Convert.ToInt32(control.Height) + 50 + pnlBottom.Height);
            wpfHost.Child = _control;
        }

        /// <summary>
        /// Runs when the hosted control raises ControlClosed. The event arguments are not read.
        /// </summary>
        private void WPFPopupHost_ControlClosed(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The result and the item are copied before Close, so the caller can read them
                // once the dialog returns.
                DialogResult = ((BaseWPFPopupcontrol)_control).DialogResult;
                ReturnObject = ((BaseWPFPopupcontrol)_control).SelectedItem;
                Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Closes without reading anything from the control, so ReturnObject keeps whatever value
        /// it already had.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only toggles the bottom panel's visibility. The panel starts visible from
        /// InitializeComponent, so it stays shown until this property is set to false.
        /// </summary>
        public bool UseBottomClosePanel
        {
            get { return _useBottomClosePanel; }
            set
            {
                _useBottomClosePanel = value;
                if (_useBottomClosePanel)
                    pnlBottom.Visible = true;
                else
                    pnlBottom.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlContent is added before pnlBottom, so the bottom panel docks first and the content
        /// panel fills what is left. The constructor later overwrites the ClientSize set here.
        /// </summary>
        private void InitializeComponent()
        {
            pnlBottom = new Panel();
            btnClose = new NButton();
            pnlContent = new Panel();
            wpfHost = new ElementHost();
            pnlBottom.SuspendLayout();
            pnlContent.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnClose);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 436);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(541, 33);
            pnlBottom.TabIndex = 1;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.AssociatedLabel = null;
            btnClose.AssociatedMenuName = null;
            btnClose.ButtonFunction = NButton.ButtonType.None;
            btnClose.FlatStyle = FlatStyle.System;
            btnClose.Location = new Point(461, 4);
            btnClose.Name = "btnClose";
            btnClose.Required = false;
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // pnlContent
            // 
            pnlContent.Controls.Add(wpfHost);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.Padding = new Padding(5);
            pnlContent.Size = new Size(541, 436);
            pnlContent.TabIndex = 2;
            // 
            // wpfHost
            // 
            wpfHost.Dock = DockStyle.Fill;
            wpfHost.Location = new Point(5, 5);
            wpfHost.Name = "wpfHost";
            wpfHost.Size = new Size(531, 426);
            wpfHost.TabIndex = 1;
            wpfHost.Text = "elementHost1";
            wpfHost.Child = null;
            // 
            // WPFPopupHost
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(541, 469);
            Controls.Add(pnlContent);
            Controls.Add(pnlBottom);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WPFPopupHost";
            StartPosition = FormStartPosition.CenterParent;
            pnlBottom.ResumeLayout(false);
            pnlContent.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
