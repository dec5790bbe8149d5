/*
 * A borderless lock screen that asks the current user to sign in again after inactivity, either by
 * re-entering a password or, when biometric login is enabled, by a fingerprint. The constructor
 * fills in the user name from the main form's application object and makes it read-only. Either
 * path calls a remote login on the server held by MainSDIForm and passes the returned
 * authentication token to MainSDIForm.UnlockFromInactivity. Errors from the login calls are shown
 * in lblError rather than thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client.LogIn.Interfaces;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Biometrics;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.Remote.Client;
using System.Threading.Tasks;
using Tortara.Identity.Client;

namespace Solsalio.Client
{
    public partial class InactivityLogIn : Form, IInactivityPage
    {
        #region "Constants"
        /// <summary>
        /// Recorded with the method name on each TortaraException this class builds or passes on.
        /// </summary>
        const string CLASS_NAME = "InactivityLogIn";

        #endregion

        #region "Variables"
        /// <summary>
        /// Created only in InactivityLogIn_Load when biometric login is allowed, so it stays null
        /// otherwise, and Dispose checks for that.
        /// </summary>
        private DigitalPersonaFingerprintUserControl dpFinger1;
        /// <summary>
        /// Set to true only after the user confirms the exit prompt, just before Application.Exit.
        /// </summary>
        public bool allowClose;
        private IdentityLogin identityLogin;
        #endregion

        #region Global Properties

        /// <summary>
        /// Set by the constructor before InitializeComponent runs. It supplies the user name, the
        /// Server for both login calls and the unlock target, and it is cleared in Dispose.
        /// </summary>
        public MainForm MainSDIForm { get; set; }
        public IdentityLoginUser IdentityUser { get; set; }
        public bool IsIAMLogin { get; set; }

        #endregion

        #region Controls
        private NPanel pnlMain;
        private NPanel pnlCentered;
        private NLabel lblError;
        private NPanel nPanel3;
        private NButton btnExit;
        private NButton btnSignIn;
        private NPanel nPanel2;
        protected Label labelMessage;
        protected Label labelPassword;
        protected Label labelUserName;
        private NSimpleTextBox txtPassword;
        private NSimpleTextBox txtUserName;
        #endregion

        public InactivityLogIn(MainForm mainForm)
        {
   
            ShowInTaskbar = false;
            MainSDIForm = mainForm;

            InitializeComponent();

            // Set after InitializeComponent, because the designer code sets this box to
            // Type.Normal and would overwrite an earlier value.
            txtPassword.TextBoxType = NSimpleTextBox.Type.Password;

            // The Active Directory name is used only when the ActiveDirectoryDomain preference is
            // non-blank and that name is non-empty. For example, with the domain set but an empty
            // AD name, UserDisplayID is shown instead.
            if (!string.IsNullOrWhiteSpace(MainSDIForm.appObject.Preferences.GetPreference("ActiveDirectoryDomain")))
            {
                if (MainSDIForm.appObject.UserActiveDirectoryName.Length > 0)
                {
                    txtUserName.Text = MainSDIForm.appObject.UserActiveDirectoryName;
                }
                else
                {
                    txtUserName.Text = MainSDIForm.appObject.UserDisplayID;
                }
            }
            else
            {
                txtUserName.Text = MainSDIForm.appObject.UserDisplayID;
            }

            // The name can't be edited, so the sign-in is always for the prefilled account; focus
            // starts in the password box.
            txtUserName.ReadOnly = true;
            this.ActiveControl = txtPassword;
            ControlBox = false; //Make the control box invisible.
        }

        #region "Methods"
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer exits; No leaves the lock screen as it is.
                if (MessageBox.Show("This will exit the application. Are you sure?", "Exit?", MessageBoxButtons.YesNo) ==
                    System.Windows.Forms.DialogResult.Yes)
                {
                    allowClose = true;
                    Application.Exit();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Sends the lower-cased name and the password to the server. Task.Run(...).Result blocks
        /// the UI thread until the login returns. A failure then arrives wrapped in an
        /// AggregateException, which is why the catch below prefers InnerException.Message.
        /// </summary>
        private void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateDetails())
                {
                    string userName = txtUserName.Text.ToLower();
                    string password = txtPassword.Text;
                    RemotePrincipal response = System.Threading.Tasks.Task.Run(() => RemoteServices.LoginWithActiveDirectoryCheck(this.MainSDIForm.Server, userName, password, Environment.MachineName, true)).Result;
                    // Any earlier error text is cleared before control passes to the main form.
                    lblError.Text = "";
                    MainSDIForm.UnlockFromInactivity(response.AuthenticationToken);
                    
                   
                }
            
            }
            catch (Exception exc)
            {
                // A wrong password or server failure ends here, so the lock screen stays up with
                // the reason shown.
                lblError.Visible = true;
                if (exc.InnerException != null)
                {
                    lblError.Text = exc.InnerException.Message;
                }
                else
                {
                    lblError.Text = exc.Message;
                }
            }
        }

        #endregion


        /// <summary>
        /// Unlocking is passed on to the main form; any failure is rethrown as a TortaraException,
        /// with this class and method recorded on its call stack.
        /// </summary>
        public void UnlockFromInactivity(string authToken)
        {
            string methodName = "CallMainFormUnlock";
            try
            {
                MainSDIForm.UnlockFromInactivity(authToken);
            }
            catch (TortaraException nex)
            {
                // A TortaraException gets this frame pushed onto its call stack and is rethrown.
                // Any other exception is wrapped in a new TortaraException with an empty message.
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

        /// <summary>
        /// Reports the form's Visible state through IInactivityPage, with the same exception
        /// wrapping as UnlockFromInactivity.
        /// </summary>
        public bool IsVisible()
        {
            string methodName = "IsVisible";

            try
            {
                return Visible;
            }
            catch (TortaraException nex)
            {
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

        /// <summary>
        /// Both fields must contain non-whitespace text. Otherwise a message box is shown and false
        /// is returned, so btnSignIn_Click makes no server call.
        /// </summary>
        private bool ValidateDetails()
        {
            try
            {
                if (!String.IsNullOrWhiteSpace(txtUserName.Text) && !String.IsNullOrWhiteSpace(txtPassword.Text))
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Both user name and password are required!");
                    return false;
                }
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        private void InactivityLogIn_Load(object sender, EventArgs e)
        {
            try
            {

                if (ClientSettings.AllowBiometricLogin)
                {
                    //fingerprint reader code starts here
                    dpFinger1 = new DigitalPersonaFingerprintUserControl();
                    // Placed 5 pixels to the right of the centred panel, level with its top. At
                    // design size pnlCentered.Right is 216 + 369 = 585, which gives (590, 87).
                    this.pnlMain.Controls.Add(this.dpFinger1);
                    this.dpFinger1.BackColor = Color.Transparent;
                    this.dpFinger1.ClientTypeID = (int)ClientType.MDM;
                    this.dpFinger1.Location = new Point(pnlCentered.Right + 5, pnlCentered.Top);
                    this.dpFinger1.Name = "dpFinger1";
                    this.dpFinger1.Server = null;
                    this.dpFinger1.Size = new Size(150, 150);
                    this.dpFinger1.TabIndex = 37;
                    this.dpFinger1.StatusChanged += new DigitalPersonaFingerprintUserControl.StatusChangedEventHandler(dpFinger1_StatusChanged);
                    this.dpFinger1.BioIdentifyComplete += new DigitalPersonaFingerprintUserControl.BioIdentifyCompleteEventHandler(dpFinger1_BioIdentifyComplete);
                    // Capture starts at once; results come back through the two handlers wired
                    // just above.
                    dpFinger1.BeginCapture();
                   
                }
            }
            catch (Exception)
            {
                
                throw;
            }
          
        }
        /// <summary>
        /// The reader's status text replaces the inactivity message in labelMessage. Errors here
        /// are shown to the user and not rethrown.
        /// </summary>
        void dpFinger1_StatusChanged(object sender, StatusChangedEventArgs e)
        {
            string methodName = "dpFinger1_StatusChanged";
            try
            {
                labelMessage.Text = e.Status;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        void dpFinger1_BioIdentifyComplete(object sender, BioIdentityCompleteEventArgs e)
        {
            try
            {

               // Invoke runs the login on the form's UI thread, which the control updates need if
               // the event is raised on another thread. An exception from LoginWithFinger comes
               // back out of Invoke into the catch below.
               this.Invoke((MethodInvoker)(() => LoginWithFinger(e.FingerArray)));

            }
            catch (Exception ex)
            {
                // On failure the error is shown, focus returns to the password box with its text
                // selected, and the cursor is reset to the arrow.
                this.Invoke((MethodInvoker)(delegate
                {
                    this.ActiveControl = txtPassword;
                    txtPassword.SelectAll();
                    lblError.Text = ex.Message;
                    this.Cursor = Cursors.Arrow;
                }));
            }
             
              
        }

        /// <summary>
        /// Same flow as the password sign-in, but it sends the captured fingerprint bytes; errors
        /// propagate to dpFinger1_BioIdentifyComplete.
        /// </summary>
        private void LoginWithFinger(byte[] fingerArray)
        {
            try
            {

                RemotePrincipal response = System.Threading.Tasks.Task.Run(() => RemoteServices.LoginWithFinger(this.MainSDIForm.Server, fingerArray, Environment.MachineName)).Result;
                lblError.Text = "";
                MainSDIForm.UnlockFromInactivity(response.AuthenticationToken);
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        private void InactivityLogIn_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Inside this check, fingerprint capture is stopped before its control is
                // disposed, and the references to the identity user and the main form are
                // released.
                if (components != null)
                {
                    if (dpFinger1 != null)
                    {
                        dpFinger1.Stop();
                        dpFinger1.Dispose();
                    }
                    IdentityUser = null;
                    MainSDIForm = null;
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }
    }
}
