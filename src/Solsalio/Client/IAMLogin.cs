/*
 * Hosts an IdentityLogin control in a fixed-size dialog and hands the authenticated user back to
 * the caller. The constructor points the control at the server root joined with a suffix, and
 * starts the dialog result at Cancel. When the control raises Authenticated, OnAuthenticated keeps
 * the user, tags it with the root address, sets OK and closes the form. Callers read IdentityUser
 * once the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Identity.Client;

namespace Solsalio.Client
{
    public class IAMLogin : Form
    {
        private const string CLASS_NAME = "IAMLogin";
        private string IAMServerFull;
        private string IAMServerRoot;
        private IContainer components;
        private IdentityLogin identityLogin;
        public MainForm MainSDIForm { get; set; }
        public IdentityLoginUser IdentityUser { get; set; }

        #region Constructors
        public IAMLogin(MainForm mainForm, string iamServer, string iamServerSuffix)
        {
            InitializeComponent();
            this.IAMServerRoot = iamServer;
            this.IAMServerFull = iamServer+iamServerSuffix;
            this.MainSDIForm = mainForm;
            // This must run after InitializeComponent, because the designer code assigns its own
            // LoginUrl and would otherwise replace this one.
            identityLogin.LoginUrl = this.IAMServerFull;
            // The result stays Cancel unless OnAuthenticated succeeds, so closing the window
            // without signing in reports Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Event Handlers
        private void OnAuthenticated(object sender, IdentityLoginUser identityLoginUser)
        {
            const string METHOD_NAME = "OnAuthenticated";
            try
            {
                this.IdentityUser = identityLoginUser;
                // The user is tagged with the root address, not the suffixed login URL.
                this.IdentityUser.IAMServer = this.IAMServerRoot;
                DialogResult = DialogResult.OK;
                this.Icon = ClientSettings.OEMApplicationIcon;
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IAMLogin));
            this.identityLogin = new IdentityLogin();
            this.SuspendLayout();
            this.identityLogin.Dock = DockStyle.Fill;
            this.identityLogin.Location = new Point(0, 0);
            this.identityLogin.LoginUrl = "https://login.example";
            this.identityLogin.Margin = new Padding(1);
            this.identityLogin.Name = "identityLogin";
            this.identityLogin.Size = new Size(597, 522);
            this.identityLogin.TabIndex = 0;
            this.identityLogin.Authenticated += new EventHandler<IdentityLoginUser>(this.OnAuthenticated);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(597, 522);
            this.Controls.Add(this.identityLogin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Solsalio";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
