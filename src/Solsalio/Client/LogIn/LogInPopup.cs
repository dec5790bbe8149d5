/*
 * Shows a modal user name and password log-on whose server list is bound from the config's
 * "server" entries, showing FriendlyName and using ServerURL as the selected value. Log In checks
 * the boxes, calls RemoteServices.LoginWithActiveDirectoryCheck on a worker task and waits on its
 * Result, then SetUpMainForm fills MasterAuthTokenSingleton before setting up MainSDIForm. Any
 * exception on that path leaves returnValue at Cancel and shows its message in lblError. Display
 * must come first, since it sets the MainSDIForm that SetUpMainForm uses.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication;

namespace Solsalio.Client
{
    /// <summary>
    /// The classic log-on (used when the config lists no IAM server): the server is picked from
    /// the config's &lt;server&gt; entries, the user signs in with user name and password through
    /// RemoteServices, and the main window is then set up from that log-on as the IAM path does it
    /// (DoPostIAMLogInWork). returnValue is OK only once all of that has run.
    /// </summary>
    public class LogInPopup : Form
    {
        #region "Constants"
        const string CLASS_NAME = "LogInPopup";
        #endregion

        #region "Variables"
        /// <summary>
        /// Callers read this after the dialog closes; it starts at Cancel, so any close that does
        /// not finish a log-on, including the title bar's close button, reports Cancel.
        /// </summary>
        public DialogResult returnValue = DialogResult.Cancel;
        #endregion

        #region Global Properties
        public MainForm MainSDIForm { get; set; }
        #endregion

        #region Controls
        private Label labelServer;
        private Label labelUserName;
        private Label labelPassword;
        private Label lblError;
        private ComboBox cboServer;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnSignIn;
        private Button btnCancel;
        #endregion

        public LogInPopup()
        {
            InitializeComponent();

            cboServer.DisplayMember = "FriendlyName";
            cboServer.ValueMember = "ServerURL";
            // With no server entries in the config SelectedValue stays null, which ValidateDetails
            // checks before anything is sent.
            cboServer.DataSource = ClientSettings.GetServers("server");
            this.ActiveControl = txtUserName;
        }

        #region "Methods"
        /// <summary>
        /// Shows the log-on modally over the (still hidden) main window.
        /// </summary>
        public void Display(MainForm mainForm)
        {
            string methodName = "Display";
            try
            {
                MainSDIForm = mainForm;
                this.Icon = ClientSettings.OEMApplicationIcon;
                ShowDialog();
            }
            catch (TortaraException nex)
            {
                // A TortaraException gets this frame pushed on its call stack; every other
                // exception, SqlException included, is wrapped in a new TortaraException.
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateDetails())
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Trailing slashes are trimmed so SetUpMainForm can add exactly one back:
                    // "srv/api/" becomes "srv/api" here and "srv/api/" again as BaseURL.
                    string server = cboServer.SelectedValue.ToString().Trim().TrimEnd('/');
                    // the boxes are read here, on the UI thread, not inside the task
                    string userName = txtUserName.Text.ToLower();
                    // The user name is lowercased, so "JSmith" and "jsmith" send the same value.
                    string password = txtPassword.Text;

                    // Result blocks until the call ends; a service failure comes back wrapped in
                    // an AggregateException, which the catch below unwraps.
                    RemotePrincipal response = Task.Run(() => RemoteServices.LoginWithActiveDirectoryCheck(server, userName, password, Environment.MachineName, true)).Result;
                    lblError.Text = "";

                    SetUpMainForm(response, server);

                    // Set only after SetUpMainForm returns, so a failure while loading roles or
                    // setting up the form still leaves Cancel.
                    returnValue = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exc)
            {
                // As on the lock screen: the service error comes wrapped by .Result, so the inner
                // message is the readable one.
                lblError.Visible = true;
                if (exc.InnerException != null)
                {
                    lblError.Text = exc.InnerException.Message;
                }
                else
                {
                    lblError.Text = exc.Message;
                }
                // After a failure the password is selected, so typing again replaces it.
                this.ActiveControl = txtPassword;
                txtPassword.SelectAll();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The post-log-on work of the IAM path (DoPostIAMLogInWork) for a user name and password
        /// log-on: base URL and token for the service wrappers, the user's roles, the main window's
        /// properties (App, principal, menus, toolbar, security, sites), reporting fields and the
        /// workstation's client settings.
        /// </summary>
        private void SetUpMainForm(RemotePrincipal response, string server)
        {
            // BaseURL gets back the single slash trimmed in btnSignIn_Click.
            MasterAuthTokenSingleton.Instance.BaseURL = server + "/";
            MasterAuthTokenSingleton.Instance.AuthToken = response.AuthenticationToken;
            MasterAuthTokenSingleton.Instance.AuthMode = AuthMode.enuDefault;

            // If UserID cannot be converted, the exception reaches btnSignIn_Click's catch and its
            // message is shown in lblError.
            int userIDLocal = Convert.ToInt32(response.UserID);
            MasterAuthTokenSingleton.Instance.UserSolsalioRoles = Task.Run(() => AuthenticatorServiceWrapper.GetRolesForUser(userIDLocal)).Result;

            MainSDIForm.SetMainFormProperties(userIDLocal, server);
            // Reads the thread's current principal, not response, cast to RemotePrincipal.
            MainSDIForm.SetFieldsForAzureAppInsightsReporting((RemotePrincipal)Thread.CurrentPrincipal);

            // Runs after SetMainFormProperties, so the machine name is read from the appObject
            // that call has set up.
            ClientSettings.ReloadSettingsForWorkstationName(MainSDIForm.appObject.MachineName);
        }

        private bool ValidateDetails()
        {
            if (cboServer.SelectedValue == null)
            {
                MessageBox.Show("No server is listed in the configuration file.");
                return false;
            }
            // Whitespace-only entries count as empty and never reach the server.
            if (!String.IsNullOrWhiteSpace(txtUserName.Text) && !String.IsNullOrWhiteSpace(txtPassword.Text))
            {
                return true;
            }
            MessageBox.Show("Both user name and password are required!");
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            returnValue = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            this.labelServer = new Label();
            this.labelUserName = new Label();
            this.labelPassword = new Label();
            this.lblError = new Label();
            this.cboServer = new ComboBox();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.btnSignIn = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labelServer
            // 
            this.labelServer.Location = new Point(20, 23);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new Size(90, 20);
            this.labelServer.Text = "Server";
            // 
            // cboServer
            // 
            this.cboServer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboServer.Location = new Point(115, 20);
            this.cboServer.Name = "cboServer";
            this.cboServer.Size = new Size(230, 21);
            this.cboServer.TabIndex = 0;
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new Point(20, 57);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new Size(90, 20);
            this.labelUserName.Text = "User Name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(115, 54);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(230, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new Point(20, 91);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(90, 20);
            this.labelPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(115, 88);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(230, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblError
            // 
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(20, 118);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(325, 32);
            // 
            // btnSignIn
            // 
            this.btnSignIn.Location = new Point(189, 155);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new Size(75, 25);
            this.btnSignIn.TabIndex = 3;
            this.btnSignIn.Text = "Log In";
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(270, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // LogInPopup
            // 
            this.AcceptButton = this.btnSignIn;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(365, 195);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.cboServer);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.ShowInTaskbar = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Solsalio Log In";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
