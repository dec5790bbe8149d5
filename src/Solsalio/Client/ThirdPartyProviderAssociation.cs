/*
 * Shows one user's billing details in a modal Windows Forms dialog and links that user to a
 * rendering provider picked from a combo box, or clears the link. Display fills the combo first,
 * then LoadUserInfo fetches the user's row through a remote stored-procedure call, and the dialog
 * opens only if a row came back. Saving sends the user key from a hidden label and the combo's
 * selected value to one save procedure, which handles both saving and clearing the link. Each
 * method wraps failures in TortaraException and pushes its class and method tags onto the call
 * stack; the button handlers show these errors instead of rethrowing them.
 */
using System;
using System.Threading.Tasks;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Associate Corresponding Third party billing provider with Practice user
	/// </summary>
	public class ThirdPartyProviderAssociation : System.Windows.Forms.Form
	{
        #region Non-Visible Variables
        public MainForm mlMainForm;
        /// <summary>
        /// Tag pushed onto every exception this form raises; it matches the form's Name set in
        /// InitializeComponent rather than the class name.
        /// </summary>
        private string CLASS_NAME = "ThirdPartyProviderAssociation2";
		private DataSet		dsUserProfile = new DataSet();
		/// <summary>
		/// Set to true by LoadUserInfo only when the user's row is found; Display reads it to
		/// decide whether to open the dialog.
		/// </summary>
		private bool		isLoading = false;
        #endregion

        #region Control Member Variables

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.Label dlblUserID;
		private System.Windows.Forms.Label lblFullName;
		private NStandardCombo cboProviders;
		private NLabel lblAssociatedProvider;
		private NLabel dlblUserName;
		private NButton btnSave;
		private NButton btnClose;
		private NLabel dlblUserActualID;

	    #endregion
		
		#region Public Properties 
		/// <summary>
		/// Set to the selected provider's display text after a successful save, so a caller can
		/// read it once ShowDialog returns; deleting or closing leaves it unchanged.
		/// </summary>
		public string RenderingProvider
		{
            get { return renderingProvider; }
            set { renderingProvider = value; }
		}
		private string renderingProvider;

        #endregion

        private System.ComponentModel.IContainer components;

		public ThirdPartyProviderAssociation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();	
		}

		public void Display(MainForm mainForm, int userID)
		{
			string TAG_NAME = "Display";   
            try
			{
				mlMainForm = mainForm;

				//Populate Provider Combo Box
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(mainForm.Server, "id", "name", "billing_rend_prov_combo_retrieve_v", cboProviders, "", false, true);
				
				// Must run after the combo is filled, because it selects the stored provider by
				// value, and that only works against items already in the list.
				LoadUserInfo(userID);

				if (isLoading)
					this.ShowDialog(); 	
			}
			catch (TortaraException nex)
			{
				// Adds this method's tag so the exception records the path it took, then passes it
				// to the caller.
				nex.CallStack.Push(CLASS_NAME, TAG_NAME);
				throw nex;
			}
			catch (Exception ex)
			{
                throw new TortaraException("", CLASS_NAME, TAG_NAME, ex);
			}
		}

		private void LoadUserInfo(int userID)
		{
			string TAG_NAME = "LoadUserInfo";   
            try
			{
                this.Cursor = Cursors.WaitCursor;

                ArrayList arrayParameters = new ArrayList();	
                // The user id is sent as an Int input parameter named @user_id, which the load
                // procedure expects.
                arrayParameters.Add(
                    CommonMethods.CreateParamObject
                    ("@user_id", System.Data.SqlDbType.Int,
                    10, System.Data.ParameterDirection.Input, userID));

                // .Result blocks the UI thread until the data arrives, and a failure arrives
                // wrapped in an AggregateException, which the general catch turns into a
                // TortaraException.
                dsUserProfile = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                    "common_get_user_billing_associations_p", false, arrayParameters)).Result;

                // With no row, the user sees a message, isLoading stays false, and Display returns
                // without opening the dialog.
                if (dsUserProfile.Tables[0].Rows.Count == 0)
				{
					MessageBox.Show("No Information Found For this USER.  \nPlease Select Another and Try Again.");
					isLoading = false;
				}
				else
				{
					dlblUserID.Text				 = dsUserProfile.Tables[0].Rows[0]["display_id"].ToString();
					dlblUserName.Text			 = dsUserProfile.Tables[0].Rows[0]["full_name"].ToString();					
					// The hidden label keeps the database id, separate from the display_id shown
					// to the user; SaveAssociation reads its key from here.
					dlblUserActualID.Text		 = dsUserProfile.Tables[0].Rows[0]["id"].ToString();					

					// The stored provider id is matched against the combo's "id" value member set
					// up by FillBoundCombo.
					if (dsUserProfile.Tables[0].Rows[0]["third_party_provider_id"] != null)
						cboProviders.SelectedValue	= dsUserProfile.Tables[0].Rows[0]["third_party_provider_id"];
					else
						cboProviders.SelectedIndex	= -1;

                    // Tells Display that the form now holds valid data and may be shown.
                    isLoading = true;
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, TAG_NAME);
				throw nex;
			}
			catch (SqlException ex)
			{
                throw new TortaraException("", CLASS_NAME, TAG_NAME, ex);
			}
			catch (Exception ex)
			{
                throw new TortaraException("", CLASS_NAME, TAG_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default; 	
			}
		}

		/// <summary>
		/// The user key comes from dlblUserActualID, not from the UserID argument.
		/// </summary>
		private void SaveAssociation(int UserID)
		{
			string TAG_NAME = "SaveAssociation";   
            try
			{
                this.Cursor = Cursors.WaitCursor;

                ArrayList arrayParameters = new ArrayList();

                // A DBNull selection means no provider. The user must confirm, and then the save
                // procedure receives DBNull as @provider_id, which the message describes as
                // deleting the association. If the user answers No, nothing is sent and the form
                // stays open.
                if (cboProviders.SelectedValue == System.DBNull.Value)
				{
					if(MessageBox.Show("Warning:  Not selecting a Rendering Provider will delete any previous billing association for the selected User, which can disrupt Claim generation, and/or result in incorrect data.\n\nAre you sure you want to delete this billing association?", "Assocation Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
					{
                        arrayParameters.Add(
                            CommonMethods.CreateParamObject
                            ("@user_id", System.Data.SqlDbType.Int, 
                            10, System.Data.ParameterDirection.Input, Convert.ToInt32(dlblUserActualID.Text)));
                        arrayParameters.Add(
                            CommonMethods.CreateParamObject
                            ("@provider_id", System.Data.SqlDbType.Int, 
                            10, System.Data.ParameterDirection.Input, cboProviders.SelectedValue));

                        // The returned DataSet is not read; the using block only disposes it.
                        using (DataSet dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                            "third_party_billing_providers_association_save_p", false, arrayParameters)).Result)
                        {
                        }

                        MessageBox.Show("Association Deleted Successfully!", "Successful Deletion");
                        this.Close();						
					}
				}
				else
				{
                    // Builds the same two parameters as the deletion branch, but @provider_id
                    // carries the chosen provider id.
                    arrayParameters.Add(
                        CommonMethods.CreateParamObject
                        ("@user_id", System.Data.SqlDbType.Int, 
                        10, System.Data.ParameterDirection.Input, Convert.ToInt32(dlblUserActualID.Text)));
                    arrayParameters.Add(
                        CommonMethods.CreateParamObject
                        ("@provider_id", System.Data.SqlDbType.Int, 
                        10, System.Data.ParameterDirection.Input, cboProviders.SelectedValue));

                    using (DataSet dsResult = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                        "third_party_billing_providers_association_save_p", false, arrayParameters)).Result)
                    {
                    }

                    // Uses the combo's visible text, not its id, so the caller gets the provider
                    // name.
                    this.RenderingProvider = cboProviders.Text;
					MessageBox.Show("Association Saved Successfully!", "Successful Association");
					this.Close();
				}
			}
			catch (TortaraException nex)
			{
				nex.CallStack.Push(CLASS_NAME, TAG_NAME);
				throw nex;
			}
			catch (SqlException ex)
			{
                throw new TortaraException("", CLASS_NAME, TAG_NAME, ex);
			}
			catch (Exception ex)
			{
                throw new TortaraException("", CLASS_NAME, TAG_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default; 	
			}		
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string TAG_NAME = "btnSave_Click";   
            try
			{
				// Failures reach this point already wrapped; they are shown through Error.Show, so
				// the dialog stays open after a failed save.
				SaveAssociation(Convert.ToInt32(dlblUserActualID.Text));			
			}
			catch (TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, TAG_NAME);
				Error.Show(tortaraEx);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, TAG_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, TAG_NAME, ex));
			}		
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string TAG_NAME = "btnClose_Click";  
            try
			{
                // Close goes through the same error handling as Save, so any exception raised
                // while closing is shown rather than propagated.
                this.Close();
			}
			catch (TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, TAG_NAME);
				Error.Show(tortaraEx);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, TAG_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, TAG_NAME, ex));
			}		
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer;
            // base.Dispose then releases the form and its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        ///<summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        ///</summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThirdPartyProviderAssociation));
            groupBox1 = new GroupBox();
            dlblUserActualID = new NLabel();
            btnClose = new NButton();
            btnSave = new NButton();
            cboProviders = new NStandardCombo();
            lblAssociatedProvider = new NLabel();
            dlblUserName = new NLabel();
            lblFullName = new Label();
            dlblUserID = new Label();
            lblUserID = new Label();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dlblUserActualID);
            groupBox1.Controls.Add(btnClose);
            groupBox1.Controls.Add(btnSave);
            groupBox1.Controls.Add(cboProviders);
            groupBox1.Controls.Add(lblAssociatedProvider);
            groupBox1.Controls.Add(dlblUserName);
            groupBox1.Controls.Add(lblFullName);
            groupBox1.Controls.Add(dlblUserID);
            groupBox1.Controls.Add(lblUserID);
            groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBox1.Location = new System.Drawing.Point(13, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(304, 129);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "User Information";
            // 
            // dlblUserActualID
            // 
            dlblUserActualID.AssociatedLabel = null;
            dlblUserActualID.AutoSize = true;
            dlblUserActualID.IsDataLabel = false;
            dlblUserActualID.Location = new System.Drawing.Point(7, 83);
            dlblUserActualID.Name = "dlblUserActualID";
            dlblUserActualID.Required = false;
            dlblUserActualID.Size = new System.Drawing.Size(13, 13);
            dlblUserActualID.TabIndex = 20;
            dlblUserActualID.Text = "  ";
            dlblUserActualID.Visible = false;
            // 
            // btnClose
            // 
            btnClose.AssociatedLabel = null;
            btnClose.AssociatedMenuName = null;
            btnClose.ButtonFunction = NButton.ButtonType.None;
            btnClose.FlatStyle = FlatStyle.System;
            btnClose.Location = new System.Drawing.Point(223, 96);
            btnClose.Name = "btnClose";
            btnClose.Required = false;
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 19;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnSave
            // 
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.ButtonFunction = NButton.ButtonType.None;
            btnSave.FlatStyle = FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(142, 96);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 18;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // cboProviders
            // 
            cboProviders.AssociatedLabel = lblAssociatedProvider;
            cboProviders.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProviders.FormattingEnabled = true;
            cboProviders.IsDirty = false;
            cboProviders.Location = new System.Drawing.Point(118, 61);
            cboProviders.Name = "cboProviders";
            cboProviders.Required = false;
            cboProviders.Size = new System.Drawing.Size(180, 21);
            cboProviders.TabIndex = 17;
            // 
            // lblAssociatedProvider
            // 
            lblAssociatedProvider.AssociatedLabel = null;
            lblAssociatedProvider.AutoSize = true;
            lblAssociatedProvider.IsDataLabel = false;
            lblAssociatedProvider.Location = new System.Drawing.Point(7, 61);
            lblAssociatedProvider.Name = "lblAssociatedProvider";
            lblAssociatedProvider.Required = false;
            lblAssociatedProvider.Size = new System.Drawing.Size(104, 13);
            lblAssociatedProvider.TabIndex = 16;
            lblAssociatedProvider.Text = "Associated Provider:";
            // 
            // dlblUserName
            // 
            dlblUserName.AssociatedLabel = null;
            dlblUserName.AutoSize = true;
            dlblUserName.IsDataLabel = false;
            dlblUserName.Location = new System.Drawing.Point(115, 38);
            dlblUserName.Name = "dlblUserName";
            dlblUserName.Required = false;
            dlblUserName.Size = new System.Drawing.Size(69, 13);
            dlblUserName.TabIndex = 15;
            dlblUserName.Text = "<UserName>";
            // 
            // lblFullName
            // 
            lblFullName.AutoSize = true;
            lblFullName.Location = new System.Drawing.Point(6, 38);
            lblFullName.Name = "lblFullName";
            lblFullName.Size = new System.Drawing.Size(63, 13);
            lblFullName.TabIndex = 14;
            lblFullName.Text = "User Name:";
            // 
            // dlblUserID
            // 
            dlblUserID.AutoSize = true;
            dlblUserID.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            dlblUserID.Location = new System.Drawing.Point(115, 16);
            dlblUserID.Name = "dlblUserID";
            dlblUserID.Size = new System.Drawing.Size(37, 13);
            dlblUserID.TabIndex = 13;
            dlblUserID.Text = "<111>";
            // 
            // lblUserID
            // 
            lblUserID.AutoSize = true;
            lblUserID.Location = new System.Drawing.Point(6, 16);
            lblUserID.Name = "lblUserID";
            lblUserID.Size = new System.Drawing.Size(46, 13);
            lblUserID.TabIndex = 0;
            lblUserID.Text = "User ID:";
            // 
            // ThirdPartyProviderAssociation
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(329, 144);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ThirdPartyProviderAssociation2";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Third Party Billing Association";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
	}
}
