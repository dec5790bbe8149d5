using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// The small modal window the pump screens show while a dose is pumped: it shows the message
    /// and holds the caller until the pumping time has passed (Display) or until the pump's
    /// completed event closes it (DisplayUntillClosed).
    /// </summary>
    public class StatusForm : Form
    {
        private readonly Label lblStatus;
        private readonly Timer closeTimer;

        public StatusForm()
        {
            this.lblStatus = new Label();
            this.closeTimer = new Timer();

            this.lblStatus.Dock = DockStyle.Fill;
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.closeTimer.Tick += new EventHandler(this.closeTimer_Tick);

            this.ClientSize = new Size(360, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pump Status";
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
        }

        /// <summary>
        /// Shows the message and returns when delay milliseconds have passed.
        /// </summary>
        public void Display(string message, long delay)
        {
            this.lblStatus.Text = message;
            this.closeTimer.Interval = (int)Math.Max(1, Math.Min(delay, int.MaxValue));
            this.closeTimer.Start();
            this.ShowDialog();
        }

        /// <summary>
        /// Shows the message and returns when the caller closes the window.
        /// </summary>
        public void DisplayUntillClosed(string message)
        {
            this.lblStatus.Text = message;
            this.ShowDialog();
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            this.closeTimer.Stop();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
