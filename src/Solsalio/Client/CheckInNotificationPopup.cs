using System;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.SignalR.Shared;

namespace Solsalio.Client
{
    /// <summary>
    /// The check-in alert MainForm shows (modal, top-most) when the CheckInNotificationHub
    /// broadcasts that a patient the user asked to be told about (ClientCheckInNotificationSetup)
    /// has checked in.
    /// </summary>
    public class CheckInNotificationPopup : Form
    {
        const string CLASS_NAME = "CheckInNotificationPopup";

        private Label lblMessage;
        private Button btnOK;

        public CheckInNotificationEntry CheckInNotification { get; private set; }

        public CheckInNotificationPopup(CheckInNotificationEntry checkInNotification)
        {
            CheckInNotification = checkInNotification;
            InitializeComponent();

            // The hub sends the entry when the patient checks in; the entry's date is when the
            // user asked to be told, so the check-in time is the time it arrives.
            lblMessage.Text = string.Format("{0} ({1}) checked in at {2}.",
                checkInNotification.ClientName, checkInNotification.ClientDisplayID,
                DateTime.Now.ToString("g"));
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblMessage.Location = new Point(15, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(330, 60);
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(140, 85);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 25);
            this.btnOK.Text = "OK";
            // 
            // CheckInNotificationPopup
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(360, 125);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Patient Check-In";
            this.ResumeLayout(false);
        }
    }
}
