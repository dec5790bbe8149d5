/*
 * Lets the user pick one IAM server from a supplied list before login. The constructor stores the
 * list, builds the controls, loads the background image and binds the list to a drop-down that
 * displays FriendlyName and yields ServerURL. Continue checks that an entry is chosen. If one is,
 * its ServerURL text is copied to SelectedIamServer, the result is set to OK and the dialog
 * closes. Otherwise a message is shown and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common.Forms;

namespace Solsalio.Client
{
    public class IAMServerSelection : Form
    {
        #region Fields
        private IContainer components;
        private NButton btnContinue;
        private NStandardCombo cboIAMServers;
        private NLabel lblInstructions;
        private NPictureBox nPictureBox1;
        #endregion
        #region Properties
        public List<IAMServerConfigEntry> IAMServers { get; set; }
        #endregion
        #region Exposed Properties
        public string SelectedIamServer { get; set; }
        #endregion
        #region Constructors
        public IAMServerSelection(List<IAMServerConfigEntry> iamServers)
        {
            // The list is stored before the controls exist, because BindControls reads it once
            // InitializeComponent has created the combo.
            this.IAMServers = iamServers;
            this.InitializeComponent();
            // This must follow InitializeComponent, which creates nPictureBox1.
            this.nPictureBox1.Image = ResourceManagment.GetImage("LoginScreen7");
            
            BindControls();
        }
        #endregion
        #region Control Initialization
        /// <summary>
        /// Any failure is wrapped in a TortaraException carrying this method on its call stack and
        /// rethrown. Because this runs from the constructor, the failure reaches whoever creates
        /// the form.
        /// </summary>
        private void BindControls()
        {
            const string METHOD_NAME = "BindControls";
            try
            {
                this.cboIAMServers.DataSource = this.IAMServers;
                // These property names are strings and must match members of IAMServerConfigEntry
                // for the binding to resolve.
                this.cboIAMServers.ValueMember = "ServerURL";
                this.cboIAMServers.DisplayMember = "FriendlyName";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
        #region Control Event Handlers
        /// <summary>
        /// Errors are shown instead of thrown, so a failure leaves the dialog open with no OK
        /// result.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnContinue_Click";
            try
            {
                if(this.ValidateSelection())
                {
                    // Because ValueMember is ServerURL, SelectedValue is the chosen entry's URL,
                    // not the entry itself.
                    this.SelectedIamServer = this.cboIAMServers.SelectedValue.ToString();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion
        #region Event Handlers
        /// <summary>
        /// Returns true when an entry is selected. Otherwise it warns the user and returns false.
        /// </summary>
        private bool ValidateSelection()
        {
            const string METHOD_NAME = "ValidateSelection";
            try
            {
                // An index of -1 means nothing is selected, for example when the supplied list is
                // empty. The DropDownList style keeps the user from typing a value outside the
                // list.
                if (this.cboIAMServers.SelectedIndex > -1)
                    return true;

                MessageBox.Show("You must select an available IAM Server.");
                return false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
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
            this.btnContinue = new NButton();
            this.cboIAMServers = new NStandardCombo();
            this.lblInstructions = new NLabel();
            this.nPictureBox1 = new NPictureBox();
            ((ISupportInitialize)this.nPictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.AssociatedLabel = null;
            this.btnContinue.AssociatedMenuName = null;
            this.btnContinue.ButtonFunction = default(NButton.ButtonType);
            this.btnContinue.FlatStyle = FlatStyle.System;
            this.btnContinue.Location = new Point(146, 174);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Required = false;
            this.btnContinue.Size = new Size(75, 23);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // cboIAMServers
            // 
            this.cboIAMServers.AssociatedLabel = null;
            this.cboIAMServers.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboIAMServers.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboIAMServers.FormattingEnabled = true;
            this.cboIAMServers.IsDirty = false;
            this.cboIAMServers.Location = new Point(14, 147);
            this.cboIAMServers.Name = "cboIAMServers";
            this.cboIAMServers.Required = false;
            this.cboIAMServers.Size = new Size(339, 21);
            this.cboIAMServers.TabIndex = 1;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AssociatedLabel = null;
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.IsDataLabel = false;
            this.lblInstructions.Location = new Point(12, 122);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Required = false;
            this.lblInstructions.Size = new Size(342, 13);
            this.lblInstructions.TabIndex = 2;
            this.lblInstructions.Text = "Please select the IAM server of the organization you wish to connect to";
            // 
            // nPictureBox1
            // 
            this.nPictureBox1.Dock = DockStyle.Fill;
            this.nPictureBox1.InitialImage = Solsalio.Client.Properties.Resources.solsalioLogin3;
            this.nPictureBox1.Location = new Point(0, 0);
            this.nPictureBox1.Name = "nPictureBox1";
            this.nPictureBox1.Size = new Size(372, 203);
            this.nPictureBox1.TabIndex = 3;
            this.nPictureBox1.TabStop = false;
            // 
            // IAMServerSelection
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(372, 203);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.cboIAMServers);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.nPictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = CLASS_NAME;
            this.Text = "IAM Server Selection";
            ((ISupportInitialize)this.nPictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region Constants
        /// <summary>
        /// This name is used when wrapping errors and as the form's Name.
        /// </summary>
        public const string CLASS_NAME = "IAMServerSelection";
        #endregion
    }
}
