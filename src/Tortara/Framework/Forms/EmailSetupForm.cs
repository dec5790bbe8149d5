/*
 * Loads one user's outgoing e-mail settings from the remote data service, shows them in a modal
 * dialog and saves the edited values back. Display stores the server and user ID, builds the
 * controls, then retrieves and fills the fields before ShowDialog. The stored password is
 * decrypted on load and encrypted again on save, both times with the key fetched for the same
 * server value. Save checks that all four boxes are filled, sends the settings through the save
 * procedure and closes the form. Helper methods wrap failures in TortaraException, and the button
 * handlers show them instead of rethrowing.
 */
using System;
using System.Windows.Forms;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Cryptography;
using Tortara.Framework.Remote.Client;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Threading.Tasks;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Modal dialog for one user's outgoing e-mail settings; the only entry point is Display.
    /// </summary>
    public class EmailSetupForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Recorded with the method name in every wrapped exception as the place where it was
        /// raised.
        /// </summary>
        private const string CLASS_NAME = "EmailSetupForm";

        /// <summary>
        /// These controls are created only in InitializeComponent, which Display calls, so every
        /// one of them is null until Display has run.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox ngbinfo;
        private Tortara.Framework.Controls.NSimpleTextBox nstbSMTPServer;
        private Tortara.Framework.Controls.NSimpleTextBox nstbAddress;
        private Tortara.Framework.Controls.NSimpleTextBox nstbPassword;
        private Tortara.Framework.Controls.NSimpleTextBox nstbUserName;
        private Tortara.Framework.Controls.NLabel nlblAddress;
        private Tortara.Framework.Controls.NLabel nlblSMTP;
        private Tortara.Framework.Controls.NLabel nlblPassword;
        private Tortara.Framework.Controls.NLabel nlblUserName;
        private Tortara.Framework.Controls.NButton nbtnSave;
        private Tortara.Framework.Controls.NButton nbtnCancel;

        /// <summary>
        /// Set by Display and passed as the first parameter to the retrieve, display-ID and save
        /// procedure calls.
        /// </summary>
        private int userId;
        /// <summary>
        /// Selects the encryption key in both loadFields and SaveData, so a stored password can be
        /// decrypted only with the same value it was saved under.
        /// </summary>
        private string Server = "";
        /// <summary>
        /// Taken from the first cell of the display-ID result and used only in the window title.
        /// </summary>
        private string userDisplayID = "";

        /// <summary>
        /// Filled by retrieveData and read by loadFields from its first table; it stays null if
        /// retrieval throws.
        /// </summary>
        private DataSet dsEmailInfo;
        /// <summary>
        /// Hidden until a validation pass finds an empty field, and never hidden again afterwards.
        /// </summary>
        private Tortara.Framework.Controls.NLabel nlblRequired;

        /// <summary>
        /// Builds no controls, so a form shown without going through Display has nothing on it.
        /// </summary>
        public EmailSetupForm()
        {

        }

        /// <summary>
        /// The tab indexes 16 to 19 inside the group box put the fields in the order user name,
        /// password, address, SMTP server, and the password box masks its text with the system
        /// password character.
        /// </summary>
        private void InitializeComponent()
        {
            this.nlblRequired = new Tortara.Framework.Controls.NLabel();
            this.nbtnCancel = new Tortara.Framework.Controls.NButton();
            this.nbtnSave = new Tortara.Framework.Controls.NButton();
            this.ngbinfo = new Tortara.Framework.Controls.NGroupBox();
            this.nstbSMTPServer = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nstbAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nstbPassword = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nstbUserName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nlblAddress = new Tortara.Framework.Controls.NLabel();
            this.nlblSMTP = new Tortara.Framework.Controls.NLabel();
            this.nlblPassword = new Tortara.Framework.Controls.NLabel();
            this.nlblUserName = new Tortara.Framework.Controls.NLabel();
            this.ngbinfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // nlblRequired
            // 
            this.nlblRequired.AssociatedLabel = null;
            this.nlblRequired.AutoSize = true;
            this.nlblRequired.ForeColor = System.Drawing.Color.Red;
            this.nlblRequired.Location = new System.Drawing.Point(18, 169);
            this.nlblRequired.Name = "nlblRequired";
            this.nlblRequired.Required = false;
            this.nlblRequired.Size = new System.Drawing.Size(90, 13);
            this.nlblRequired.TabIndex = 3;
            this.nlblRequired.Text = "*. Required Fields";
            this.nlblRequired.Visible = false;
            // 
            // nbtnCancel
            // 
            this.nbtnCancel.AssociatedLabel = null;
            this.nbtnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.nbtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nbtnCancel.Location = new System.Drawing.Point(368, 160);
            this.nbtnCancel.Name = "nbtnCancel";
            this.nbtnCancel.Required = false;
            this.nbtnCancel.Size = new System.Drawing.Size(75, 23);
            this.nbtnCancel.TabIndex = 2;
            this.nbtnCancel.Text = "&Cancel";
            this.nbtnCancel.UseVisualStyleBackColor = true;
            this.nbtnCancel.Click += new System.EventHandler(this.nbtnCancel_Click);
            // 
            // nbtnSave
            // 
            this.nbtnSave.AssociatedLabel = null;
            this.nbtnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.nbtnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nbtnSave.Location = new System.Drawing.Point(277, 160);
            this.nbtnSave.Name = "nbtnSave";
            this.nbtnSave.Required = false;
            this.nbtnSave.Size = new System.Drawing.Size(75, 23);
            this.nbtnSave.TabIndex = 1;
            this.nbtnSave.Text = "&Save";
            this.nbtnSave.UseVisualStyleBackColor = true;
            this.nbtnSave.Click += new System.EventHandler(this.nbtnSave_Click);
            // 
            // ngbinfo
            // 
            this.ngbinfo.AssociatedLabel = null;
            this.ngbinfo.CanGrowHorizontally = false;
            this.ngbinfo.CanGrowVertically = false;
            this.ngbinfo.Controls.Add(this.nstbSMTPServer);
            this.ngbinfo.Controls.Add(this.nstbAddress);
            this.ngbinfo.Controls.Add(this.nstbPassword);
            this.ngbinfo.Controls.Add(this.nstbUserName);
            this.ngbinfo.Controls.Add(this.nlblAddress);
            this.ngbinfo.Controls.Add(this.nlblSMTP);
            this.ngbinfo.Controls.Add(this.nlblPassword);
            this.ngbinfo.Controls.Add(this.nlblUserName);
            this.ngbinfo.FixedHeight = 0D;
            this.ngbinfo.FixedWidth = 0D;
            this.ngbinfo.HeightFactor = 1D;
            this.ngbinfo.Location = new System.Drawing.Point(12, 12);
            this.ngbinfo.Name = "ngbinfo";
            this.ngbinfo.Required = false;
            this.ngbinfo.Size = new System.Drawing.Size(431, 142);
            this.ngbinfo.TabIndex = 0;
            this.ngbinfo.TabStop = false;
            this.ngbinfo.Text = "E-mail Information";
            this.ngbinfo.WidthFactor = 1D;
            // 
            // nstbSMTPServer
            // 
            this.nstbSMTPServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbSMTPServer.AssociatedLabel = null;
            this.nstbSMTPServer.HiddenText = "";
            this.nstbSMTPServer.IsDirty = false;
            this.nstbSMTPServer.Location = new System.Drawing.Point(160, 103);
            this.nstbSMTPServer.Name = "nstbSMTPServer";
            this.nstbSMTPServer.Required = false;
            this.nstbSMTPServer.ShowCutCopyPasteContextMenu = false;
            this.nstbSMTPServer.Size = new System.Drawing.Size(265, 19);
            this.nstbSMTPServer.TabIndex = 19;
            this.nstbSMTPServer.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.nstbSMTPServer.UnderlineYOffset = 0;
            // 
            // nstbAddress
            // 
            this.nstbAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbAddress.AssociatedLabel = null;
            this.nstbAddress.HiddenText = "";
            this.nstbAddress.IsDirty = false;
            this.nstbAddress.Location = new System.Drawing.Point(160, 76);
            this.nstbAddress.Name = "nstbAddress";
            this.nstbAddress.Required = false;
            this.nstbAddress.ShowCutCopyPasteContextMenu = false;
            this.nstbAddress.Size = new System.Drawing.Size(265, 19);
            this.nstbAddress.TabIndex = 18;
            this.nstbAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.nstbAddress.UnderlineYOffset = 0;
            // 
            // nstbPassword
            // 
            this.nstbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbPassword.AssociatedLabel = null;
            this.nstbPassword.HiddenText = "";
            this.nstbPassword.IsDirty = false;
            this.nstbPassword.Location = new System.Drawing.Point(160, 49);
            this.nstbPassword.Name = "nstbPassword";
            this.nstbPassword.Required = false;
            this.nstbPassword.ShowCutCopyPasteContextMenu = false;
            this.nstbPassword.Size = new System.Drawing.Size(265, 19);
            this.nstbPassword.TabIndex = 17;
            this.nstbPassword.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.nstbPassword.UnderlineYOffset = 0;
            this.nstbPassword.UseSystemPasswordChar = true;
            // 
            // nstbUserName
            // 
            this.nstbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nstbUserName.AssociatedLabel = null;
            this.nstbUserName.HiddenText = "";
            this.nstbUserName.IsDirty = false;
            this.nstbUserName.Location = new System.Drawing.Point(160, 22);
            this.nstbUserName.Name = "nstbUserName";
            this.nstbUserName.Required = false;
            this.nstbUserName.ShowCutCopyPasteContextMenu = false;
            this.nstbUserName.Size = new System.Drawing.Size(265, 19);
            this.nstbUserName.TabIndex = 16;
            this.nstbUserName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.nstbUserName.UnderlineYOffset = 0;
            // 
            // nlblAddress
            // 
            this.nlblAddress.AssociatedLabel = null;
            this.nlblAddress.AutoSize = true;
            this.nlblAddress.Location = new System.Drawing.Point(6, 79);
            this.nlblAddress.Name = "nlblAddress";
            this.nlblAddress.Required = false;
            this.nlblAddress.Size = new System.Drawing.Size(82, 13);
            this.nlblAddress.TabIndex = 11;
            this.nlblAddress.Text = "E-mail Address :";
            // 
            // nlblSMTP
            // 
            this.nlblSMTP.AssociatedLabel = null;
            this.nlblSMTP.AutoSize = true;
            this.nlblSMTP.Location = new System.Drawing.Point(6, 106);
            this.nlblSMTP.Name = "nlblSMTP";
            this.nlblSMTP.Required = false;
            this.nlblSMTP.Size = new System.Drawing.Size(123, 13);
            this.nlblSMTP.TabIndex = 10;
            this.nlblSMTP.Text = "Outgoing SMTP Server :";
            // 
            // nlblPassword
            // 
            this.nlblPassword.AssociatedLabel = null;
            this.nlblPassword.AutoSize = true;
            this.nlblPassword.Location = new System.Drawing.Point(6, 52);
            this.nlblPassword.Name = "nlblPassword";
            this.nlblPassword.Required = false;
            this.nlblPassword.Size = new System.Drawing.Size(90, 13);
            this.nlblPassword.TabIndex = 9;
            this.nlblPassword.Text = "E-mail Password :";
            // 
            // nlblUserName
            // 
            this.nlblUserName.AssociatedLabel = null;
            this.nlblUserName.AutoSize = true;
            this.nlblUserName.Location = new System.Drawing.Point(6, 25);
            this.nlblUserName.Name = "nlblUserName";
            this.nlblUserName.Required = false;
            this.nlblUserName.Size = new System.Drawing.Size(97, 13);
            this.nlblUserName.TabIndex = 8;
            this.nlblUserName.Text = "E-mail User Name :";
            // 
            // EmailSetupForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(455, 191);
            this.Controls.Add(this.nlblRequired);
            this.Controls.Add(this.nbtnCancel);
            this.Controls.Add(this.nbtnSave);
            this.Controls.Add(this.ngbinfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "EmailSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ngbinfo.ResumeLayout(false);
            this.ngbinfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Builds the controls here rather than in the constructor, so userId and Server must be
        /// set first: InitForm uses both straight away. Calling Display twice on one instance would
        /// build the controls a second time.
        /// </summary>
        public void Display(string server, int userID)
        {
            userId = userID;
            Server = server;
            InitializeComponent();
            InitForm();
            // ShowDialog blocks until Save or Cancel closes the form. Display returns void, so a
            // caller cannot tell a save from a cancel through it.
            ShowDialog();
        }

        private void InitForm()
        {
            // Must run before loadFields, which reads both dsEmailInfo and userDisplayID. If it
            // throws, the exception leaves Display before ShowDialog and no dialog appears.
            retrieveData();
            loadFields();
        }

        private void retrieveData()
        {
            string METHOD_NAME = "retrieveData";
            try
            {
                // GetData runs on a pool thread and .Result blocks the UI thread until it returns,
                // so the dialog cannot open before both result sets are in hand. A failure inside
                // the task surfaces here wrapped in an AggregateException and reaches the general
                // catch.
                dsEmailInfo = System.Threading.Tasks.Task.Run(() =>
                {
                    // The user ID is the only procedure parameter, and the result is kept whole
                    // for loadFields to read.
                    return RemoteDataAccessServiceWrapper.GetData("common_employee_retrieve_email_p", false, userId);
                }).Result;
                DataSet dsNameAndId = System.Threading.Tasks.Task.Run(() =>
                {
                    return RemoteDataAccessServiceWrapper.GetData("common_retrieve_user_display_id_actual_p", false, userId);
                }).Result;
                // Expects at least one table with one row; an unknown user ID ends in an exception
                // here, wrapped and rethrown, and the dialog never opens.
                userDisplayID = dsNameAndId.Tables[0].Rows[0][0].ToString();
            }
            catch (TortaraException anfex)
            {
                anfex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Adds this frame to the call stack of an exception that is already wrapped, and
                // passes it on; other exceptions are wrapped so that callers always get a
                // TortaraException.
                throw anfex;
            }
            catch (SqlException sqlex)
            {
                // SqlException and every other exception are wrapped in the same way, with an
                // empty message and this class and method recorded.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        private void loadFields()
        {
            string METHOD_NAME = "loadFields";
            try
            {
                // The title is set before the row check, so it shows the display ID even when no
                // settings are stored yet.
                this.Text = "E-mail Setup Information for - " + userDisplayID;
                // With no stored row every box stays empty, and the first save supplies all four
                // values.
                if (dsEmailInfo.Tables[0].Rows.Count > 0)
                {
                    // Columns are read by position: 1 is the SMTP server, 2 the encrypted
                    // password, 3 the user name, 4 the address. A change in the column order of
                    // the stored procedure silently fills the wrong boxes.
                    nstbUserName.Text = dsEmailInfo.Tables[0].Rows[0][3].ToString();
                    string tmppassword = dsEmailInfo.Tables[0].Rows[0][2].ToString();
                    // The key is fetched for Server, the value passed to Display; saving encrypts
                    // with the key for the same server, so the password round-trips only while
                    // that key stays unchanged.
                    string newpassword = CryptoService.Decrypt(RemoteServices.GetEncryptionKey(Server), tmppassword);
                    // If Decrypt throws, the catch below wraps the exception, Display rethrows it,
                    // and the dialog does not open.
                    nstbPassword.Text = newpassword;
                    nstbAddress.Text = dsEmailInfo.Tables[0].Rows[0][4].ToString();
                    nstbSMTPServer.Text = dsEmailInfo.Tables[0].Rows[0][1].ToString();
                }
            }
            catch (TortaraException anfex)
            {
                anfex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw anfex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns true only when all four boxes have at least one character. The check is on
        /// Length, so a value of two spaces counts as filled and is saved as it stands.
        /// </summary>
        private bool ValidateFields()
        {
            string METHOD_NAME = "ValidateFields";
            try
            {
                bool retVal = true;
                // All four checks always run, rather than stopping at the first, so every empty
                // field is marked at once. Red labels are not reset on a later pass, so a field
                // once marked stays red after it is filled.
                if (nstbAddress.Text.Length == 0)
                {
                    nlblAddress.ForeColor = System.Drawing.Color.Red;
                    nlblRequired.Visible = true;
                    retVal = false;
                }
                if (nstbUserName.Text.Length == 0)
                {
                    nlblUserName.ForeColor = System.Drawing.Color.Red;
                    nlblRequired.Visible = true;
                    retVal = false;
                }
                if (nstbPassword.Text.Length == 0)
                {
                    nlblPassword.ForeColor = System.Drawing.Color.Red;
                    nlblRequired.Visible = true;
                    retVal = false;
                }
                if (nstbSMTPServer.Text.Length == 0)
                {
                    nlblSMTP.ForeColor = System.Drawing.Color.Red;
                    nlblRequired.Visible = true;
                    retVal = false;
                }
                return retVal;
            }
            catch (TortaraException anfex)
            {
                anfex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw anfex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Runs only after ValidateFields has returned true, so the password passed to Encrypt is
        /// never empty.
        /// </summary>
        private void SaveData()
        {
            string METHOD_NAME = "SaveData";
            try
            {
                //Encrypt password
                string dirtyPassword = nstbPassword.Text;
                // The password is encrypted with the key for Server before the save call, so only
                // ciphertext is sent.
                string encryptedPassword = CryptoService.Encrypt(RemoteServices.GetEncryptionKey(Server), dirtyPassword);
                // The returned DataSet is disposed at once; the call is made only for its side
                // effect of saving.
                string smtpServer = nstbSMTPServer.Text;
                // Text values are copied into locals on the UI thread, so the lambda that runs on
                // the pool thread captures plain strings and never reads the controls.
                string userName = nstbUserName.Text;
                string address = nstbAddress.Text;
                using (System.Threading.Tasks.Task.Run(() => {
                    // Parameters go by position in the order user ID, SMTP server, encrypted
                    // password, user name, address. Reordering them here stores each value under
                    // the wrong parameter without any error. Blocking on Result keeps the UI
                    // thread waiting, so Close is not reached until the save returns.
                    return RemoteDataAccessServiceWrapper.GetData("common_employee_save_email_info_p", false, userId, smtpServer
                        , encryptedPassword, userName, address);
                }).Result)
                {
                }
            }
            catch (TortaraException anfex)
            {
                anfex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw anfex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void nbtnSave_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "nbtnSave_Click";
            try
            {
                // The form closes only after a save that throws nothing; on an error the message
                // is shown and the dialog stays open with the entered values.
                if (ValidateFields())
                {
                    SaveData();
                    this.Close();
                }
            }
            catch (TortaraException anfex)
            {
                anfex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The handler ends the exception chain: after this frame is pushed, the error is
                // shown and not rethrown, so the form and its contents survive a failed save.
                Error.Show(anfex);
            }
            catch (SqlException sqlex)
            {
                TortaraException sex = new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
                Error.Show(sex);
            }
            catch (Exception ex)
            {
                TortaraException never = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                Error.Show(never);
            }


        }

        /// <summary>
        /// Closes without validating or saving, which discards anything typed and lets ShowDialog
        /// in Display return.
        /// </summary>
        private void nbtnCancel_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "nbtnCancel_Click";
            try
            {
                // Close on a modal dialog only ends ShowDialog. The catches below wrap and show
                // anything it raises, in the same way as the Save handler.
                this.Close();
            }
            catch (TortaraException anfex)
            {
                anfex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(anfex);
            }
            catch (SqlException sqlex)
            {
                TortaraException sex = new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
                Error.Show(sex);
            }
            catch (Exception ex)
            {
                TortaraException never = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                Error.Show(never);
            }
        }
    }
}
