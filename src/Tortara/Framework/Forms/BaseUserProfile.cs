/*
 * Builds a staff-account editor on top of BaseEditForm by adding employee fields, a job-role
 * checklist and four extra buttons to the inherited grid, detail and button panels. The designer
 * code places the ID, password, name, SSN, additional info, extension, active and password-change
 * controls in grpEmployee, and the security-group checklist in nGroupBox1. Both Display overloads
 * run InitForm, then fill the checklist from active security groups, then hand off to the base
 * Display. Display, InitForm and the group loader rethrow every failure as TortaraException, while
 * the click handlers show failures through Error.Show.
 */
using System;
using System.ComponentModel;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Base staff-account editor: grid of users above, employee fields and job-role checklist
	/// below, with a PIN update for the selected user.
	/// </summary>
	public class BaseUserProfile : BaseEditForm
	{
		#region Declaration Section
		/// <summary> 		
		/// constants    
		/// </summary> 	
		private const string CLASS_NAME = "BaseUserProfile";


		#endregion //Declaration Section



		#region Controls
		/// <summary>
		/// Protected so derived forms can reach these controls; btnSignature, btnAddress,
		/// btnFingerprint and btnUpdatePIN are added to the inherited pnlNewEditDelete, not to
		/// grpEmployee.
		/// </summary>
		protected NButton btnSignature;
		protected NLabel lblEmployeeID;
		protected NSimpleTextBox txtEmployeeID;
		protected NGroupBox grpEmployee;
		protected NSimpleTextBox txtPassword;
		protected NLabel lblPassword;
		protected NSimpleTextBox txtFirstName;
		protected NLabel lblFirstName;
		protected NSimpleTextBox txtLastName;
		protected NLabel nLabel2;
		protected NLabel lblLastName;
		protected NLabel nLabel4;
		protected NCheckBox nchkActive;
		protected NLabel lblAdditionalInfo;
		protected NSimpleTextBox txtAdditionalInfo;
		protected NGroupBox nGroupBox1;
		protected NCheckedListBox chklbSecurityGroups;
		protected NButton btnFingerprint;
		protected NButton btnAddress;
		/// <summary> 
		/// Required designer variable.
		/// </summary> 
		protected System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Masked as ###-##-#### with the NumbersOnly mask type, so only digits fill the nine
		/// positions.
		/// </summary>
		protected Tortara.Framework.Controls.NMaskedTextBox txtSSN;
		protected Tortara.Framework.Controls.NLabel lblSSN;
		protected NButton btnUpdatePIN;
		protected Tortara.Framework.Controls.NCheckBox chkPasswordChange;
		protected NSimpleTextBox ntxtExtension;
		protected NLabel lblExtension;

		protected DataSet dsSecGroups;

		#endregion //Controls


		/// <summary>
		/// Only creates and lays out controls; no data is read until Display is called.
		/// </summary>
		public BaseUserProfile()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary> 
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, not from a finalizer,
			// while base.Dispose runs in both cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		#region InitializeComponent

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary> 
		private void InitializeComponent()
		{
			this.btnSignature = new Tortara.Framework.Controls.NButton();
			this.lblEmployeeID = new Tortara.Framework.Controls.NLabel();
			this.txtEmployeeID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.grpEmployee = new Tortara.Framework.Controls.NGroupBox();
			this.chkPasswordChange = new Tortara.Framework.Controls.NCheckBox();
			this.txtSSN = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblSSN = new Tortara.Framework.Controls.NLabel();
			this.ntxtExtension = new Tortara.Framework.Controls.NSimpleTextBox();
			this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
			this.chklbSecurityGroups = new Tortara.Framework.Controls.NCheckedListBox();
			this.lblExtension = new Tortara.Framework.Controls.NLabel();
			this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
			this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
			this.nchkActive = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel4 = new Tortara.Framework.Controls.NLabel();
			this.lblLastName = new Tortara.Framework.Controls.NLabel();
			this.txtLastName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtFirstName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblFirstName = new Tortara.Framework.Controls.NLabel();
			this.txtPassword = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblPassword = new Tortara.Framework.Controls.NLabel();
			this.btnFingerprint = new Tortara.Framework.Controls.NButton();
			this.btnAddress = new Tortara.Framework.Controls.NButton();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.btnUpdatePIN = new Tortara.Framework.Controls.NButton();
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.grpEmployee.SuspendLayout();
			this.nGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Controls.Add(this.btnFingerprint);
			this.pnlNewEditDelete.Controls.Add(this.btnAddress);
			this.pnlNewEditDelete.Controls.Add(this.btnSignature);
			this.pnlNewEditDelete.Controls.Add(this.btnUpdatePIN);
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 137);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnUpdatePIN, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnPrint, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnSignature, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnAddress, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnFingerprint, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnNew, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnEdit, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnDelete, 0);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 129);
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.SideMargin.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetails.SideMargin.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 105);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(612, 8);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.grpEmployee);
			this.pnlDetails.Location = new System.Drawing.Point(8, 177);
			this.pnlDetails.Size = new System.Drawing.Size(768, 273);
			this.pnlDetails.Click += new System.EventHandler(this.pnlDetails_Click);
			// 
			// btnSignature
			// 
			this.btnSignature.AssociatedLabel = null;
			this.btnSignature.AssociatedMenuName = null;
			this.btnSignature.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnSignature.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSignature.Location = new System.Drawing.Point(693, 8);
			this.btnSignature.Name = "btnSignature";
			this.btnSignature.Required = false;
			this.btnSignature.Size = new System.Drawing.Size(75, 23);
			this.btnSignature.TabIndex = 6;
			this.btnSignature.Text = "Signature";
			// 
			// lblEmployeeID
			// 
			this.lblEmployeeID.AssociatedLabel = null;
			this.lblEmployeeID.IsDataLabel = false;
			this.lblEmployeeID.Location = new System.Drawing.Point(6, 23);
			this.lblEmployeeID.Name = "lblEmployeeID";
			this.lblEmployeeID.Required = false;
			this.lblEmployeeID.Size = new System.Drawing.Size(72, 13);
			this.lblEmployeeID.TabIndex = 0;
			this.lblEmployeeID.Text = "Employee ID:";
			// 
			// txtEmployeeID
			// 
			this.txtEmployeeID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmployeeID.AssociatedLabel = this.lblEmployeeID;
			this.txtEmployeeID.HiddenText = "";
			this.txtEmployeeID.IsDirty = false;
			this.txtEmployeeID.Location = new System.Drawing.Point(83, 20);
			this.txtEmployeeID.Name = "txtEmployeeID";
			this.txtEmployeeID.Required = false;
			this.txtEmployeeID.ShowCutCopyPasteContextMenu = false;
			this.txtEmployeeID.Size = new System.Drawing.Size(144, 19);
			this.txtEmployeeID.TabIndex = 0;
			this.txtEmployeeID.Tag = "`";
			this.txtEmployeeID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtEmployeeID.UnderlineYOffset = ((long)(0));
			// 
			// grpEmployee
			// 
			this.grpEmployee.AssociatedLabel = null;
			this.grpEmployee.CanGrowHorizontally = false;
			this.grpEmployee.CanGrowVertically = false;
			this.grpEmployee.Controls.Add(this.chkPasswordChange);
			this.grpEmployee.Controls.Add(this.txtSSN);
			this.grpEmployee.Controls.Add(this.ntxtExtension);
			this.grpEmployee.Controls.Add(this.lblSSN);
			this.grpEmployee.Controls.Add(this.nGroupBox1);
			this.grpEmployee.Controls.Add(this.lblExtension);
			this.grpEmployee.Controls.Add(this.lblAdditionalInfo);
			this.grpEmployee.Controls.Add(this.txtAdditionalInfo);
			this.grpEmployee.Controls.Add(this.nchkActive);
			this.grpEmployee.Controls.Add(this.nLabel4);
			this.grpEmployee.Controls.Add(this.lblLastName);
			this.grpEmployee.Controls.Add(this.txtLastName);
			this.grpEmployee.Controls.Add(this.txtFirstName);
			this.grpEmployee.Controls.Add(this.lblFirstName);
			this.grpEmployee.Controls.Add(this.txtPassword);
			this.grpEmployee.Controls.Add(this.lblPassword);
			this.grpEmployee.Controls.Add(this.txtEmployeeID);
			this.grpEmployee.Controls.Add(this.lblEmployeeID);
			this.grpEmployee.FixedHeight = 0;
			this.grpEmployee.FixedWidth = 0;
			this.grpEmployee.HeightFactor = 1F;
			this.grpEmployee.Location = new System.Drawing.Point(8, 6);
			this.grpEmployee.Name = "grpEmployee";
			this.grpEmployee.Required = false;
			this.grpEmployee.Size = new System.Drawing.Size(752, 267);
			this.grpEmployee.TabIndex = 2;
			this.grpEmployee.TabStop = false;
			this.grpEmployee.Text = "Employee";
			this.grpEmployee.WidthFactor = 1F;
			// 
			// chkPasswordChange
			// 
			this.chkPasswordChange.AssociatedLabel = null;
			this.chkPasswordChange.AutoSize = true;
			this.chkPasswordChange.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPasswordChange.IsDirty = false;
			this.chkPasswordChange.Location = new System.Drawing.Point(243, 83);
			this.chkPasswordChange.Name = "chkPasswordChange";
			this.chkPasswordChange.Required = false;
			this.chkPasswordChange.Size = new System.Drawing.Size(206, 17);
			this.chkPasswordChange.TabIndex = 17;
			this.chkPasswordChange.Text = "Require Password Change Next Login";
			this.chkPasswordChange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkPasswordChange.UseVisualStyleBackColor = true;
			// 
			// txtSSN
			// 
			this.txtSSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSSN.AssociatedLabel = this.lblSSN;
			this.txtSSN.HiddenText = "";
			this.txtSSN.IsDirty = false;
			this.txtSSN.Location = new System.Drawing.Point(83, 81);
			this.txtSSN.MaskString = "###-##-####";
			this.txtSSN.Name = "txtSSN";
			this.txtSSN.Required = false;
			this.txtSSN.ShowCutCopyPasteContextMenu = false;
			this.txtSSN.Size = new System.Drawing.Size(144, 19);
			this.txtSSN.TabIndex = 4;
			this.txtSSN.Tag = "`";
			this.txtSSN.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NumbersOnly;
			this.txtSSN.UnderlineYOffset = ((long)(0));
			// 
			// lblSSN
			// 
			this.lblSSN.AssociatedLabel = null;
			this.lblSSN.IsDataLabel = false;
			this.lblSSN.Location = new System.Drawing.Point(6, 84);
			this.lblSSN.Name = "lblSSN";
			this.lblSSN.Required = false;
			this.lblSSN.Size = new System.Drawing.Size(72, 13);
			this.lblSSN.TabIndex = 23;
			this.lblSSN.Text = "SSN:";
			// 
			// ntxtExtension
			// 
			this.ntxtExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtExtension.AssociatedLabel = null;
			this.ntxtExtension.HiddenText = "";
			this.ntxtExtension.IsDirty = false;
			this.ntxtExtension.Location = new System.Drawing.Point(647, 239);
			this.ntxtExtension.Name = "ntxtExtension";
			this.ntxtExtension.Required = false;
			this.ntxtExtension.ShowCutCopyPasteContextMenu = false;
			this.ntxtExtension.Size = new System.Drawing.Size(100, 19);
			this.ntxtExtension.TabIndex = 7;
			this.ntxtExtension.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.ntxtExtension.UnderlineYOffset = ((long)(0));
			// 
			// nGroupBox1
			// 
			this.nGroupBox1.AssociatedLabel = null;
			this.nGroupBox1.CanGrowHorizontally = false;
			this.nGroupBox1.CanGrowVertically = false;
			this.nGroupBox1.Controls.Add(this.chklbSecurityGroups);
			this.nGroupBox1.FixedHeight = 0;
			this.nGroupBox1.FixedWidth = 0;
			this.nGroupBox1.HeightFactor = 1F;
			this.nGroupBox1.Location = new System.Drawing.Point(613, 13);
			this.nGroupBox1.Name = "nGroupBox1";
			this.nGroupBox1.Required = false;
			this.nGroupBox1.Size = new System.Drawing.Size(133, 182);
			this.nGroupBox1.TabIndex = 22;
			this.nGroupBox1.TabStop = false;
			this.nGroupBox1.Text = "Job Role";
			this.nGroupBox1.WidthFactor = 1F;
			// 
			// chklbSecurityGroups
			// 
			this.chklbSecurityGroups.AssociatedLabel = null;
			this.chklbSecurityGroups.CheckOnClick = true;
			this.chklbSecurityGroups.Delimiter = ",";
			this.chklbSecurityGroups.IsDirty = false;
			this.chklbSecurityGroups.Location = new System.Drawing.Point(6, 14);
			this.chklbSecurityGroups.Name = "chklbSecurityGroups";
			this.chklbSecurityGroups.Required = false;
			this.chklbSecurityGroups.SelectedIndicesList = "";
			this.chklbSecurityGroups.Size = new System.Drawing.Size(120, 154);
			this.chklbSecurityGroups.TabIndex = 11;
			// 
			// lblExtension
			// 
			this.lblExtension.AssociatedLabel = null;
			this.lblExtension.AutoSize = true;
			this.lblExtension.IsDataLabel = false;
			this.lblExtension.Location = new System.Drawing.Point(624, 223);
			this.lblExtension.Name = "lblExtension";
			this.lblExtension.Required = false;
			this.lblExtension.Size = new System.Drawing.Size(56, 13);
			this.lblExtension.TabIndex = 26;
			this.lblExtension.Text = "Extension:";
			// 
			// lblAdditionalInfo
			// 
			this.lblAdditionalInfo.AssociatedLabel = null;
			this.lblAdditionalInfo.AutoSize = true;
			this.lblAdditionalInfo.IsDataLabel = false;
			this.lblAdditionalInfo.Location = new System.Drawing.Point(6, 109);
			this.lblAdditionalInfo.Name = "lblAdditionalInfo";
			this.lblAdditionalInfo.Required = false;
			this.lblAdditionalInfo.Size = new System.Drawing.Size(77, 13);
			this.lblAdditionalInfo.TabIndex = 19;
			this.lblAdditionalInfo.Text = "Additional Info:";
			// 
			// txtAdditionalInfo
			// 
			this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAdditionalInfo.AssociatedLabel = this.lblAdditionalInfo;
			this.txtAdditionalInfo.HiddenText = "";
			this.txtAdditionalInfo.IsDirty = false;
			this.txtAdditionalInfo.Location = new System.Drawing.Point(83, 109);
			this.txtAdditionalInfo.Name = "txtAdditionalInfo";
			this.txtAdditionalInfo.Required = false;
			this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
			this.txtAdditionalInfo.Size = new System.Drawing.Size(494, 43);
			this.txtAdditionalInfo.TabIndex = 11;
			this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtAdditionalInfo.UnderlineYOffset = ((long)(0));
			// 
			// nchkActive
			// 
			this.nchkActive.AssociatedLabel = null;
			this.nchkActive.AutoSize = true;
			this.nchkActive.IsDirty = false;
			this.nchkActive.Location = new System.Drawing.Point(551, 81);
			this.nchkActive.Name = "nchkActive";
			this.nchkActive.Required = false;
			this.nchkActive.Size = new System.Drawing.Size(15, 14);
			this.nchkActive.TabIndex = 16;
			this.nchkActive.UseVisualStyleBackColor = true;
			// 
			// nLabel4
			// 
			this.nLabel4.AssociatedLabel = null;
			this.nLabel4.AutoSize = true;
			this.nLabel4.IsDataLabel = false;
			this.nLabel4.Location = new System.Drawing.Point(471, 81);
			this.nLabel4.Name = "nLabel4";
			this.nLabel4.Required = false;
			this.nLabel4.Size = new System.Drawing.Size(65, 13);
			this.nLabel4.TabIndex = 13;
			this.nLabel4.Text = "Active User:";
			// 
			// lblLastName
			// 
			this.lblLastName.AssociatedLabel = null;
			this.lblLastName.IsDataLabel = false;
			this.lblLastName.Location = new System.Drawing.Point(240, 55);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Required = false;
			this.lblLastName.Size = new System.Drawing.Size(72, 13);
			this.lblLastName.TabIndex = 8;
			this.lblLastName.Text = "Last Name:";
			// 
			// txtLastName
			// 
			this.txtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtLastName.AssociatedLabel = this.lblLastName;
			this.txtLastName.HiddenText = "";
			this.txtLastName.IsDirty = false;
			this.txtLastName.Location = new System.Drawing.Point(311, 55);
			this.txtLastName.MaxLength = 32766;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Required = false;
			this.txtLastName.ShowCutCopyPasteContextMenu = false;
			this.txtLastName.Size = new System.Drawing.Size(144, 19);
			this.txtLastName.TabIndex = 3;
			this.txtLastName.Tag = "`";
			this.txtLastName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtLastName.UnderlineYOffset = ((long)(0));
			// 
			// txtFirstName
			// 
			this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFirstName.AssociatedLabel = this.lblFirstName;
			this.txtFirstName.HiddenText = "";
			this.txtFirstName.IsDirty = false;
			this.txtFirstName.Location = new System.Drawing.Point(83, 52);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Required = false;
			this.txtFirstName.ShowCutCopyPasteContextMenu = false;
			this.txtFirstName.Size = new System.Drawing.Size(144, 19);
			this.txtFirstName.TabIndex = 2;
			this.txtFirstName.Tag = "`";
			this.txtFirstName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtFirstName.UnderlineYOffset = ((long)(0));
			// 
			// lblFirstName
			// 
			this.lblFirstName.AssociatedLabel = null;
			this.lblFirstName.IsDataLabel = false;
			this.lblFirstName.Location = new System.Drawing.Point(6, 55);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Required = false;
			this.lblFirstName.Size = new System.Drawing.Size(72, 13);
			this.lblFirstName.TabIndex = 4;
			this.lblFirstName.Text = "First Name:";
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword.AssociatedLabel = this.lblPassword;
			this.txtPassword.HiddenText = "";
			this.txtPassword.IsDirty = false;
			this.txtPassword.Location = new System.Drawing.Point(311, 20);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Required = false;
			this.txtPassword.ShowCutCopyPasteContextMenu = false;
			this.txtPassword.Size = new System.Drawing.Size(144, 19);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.Tag = "`";
			this.txtPassword.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtPassword.UnderlineYOffset = ((long)(0));
			// 
			// lblPassword
			// 
			this.lblPassword.AssociatedLabel = null;
			this.lblPassword.IsDataLabel = false;
			this.lblPassword.Location = new System.Drawing.Point(240, 23);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Required = false;
			this.lblPassword.Size = new System.Drawing.Size(72, 13);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = "Password:";
			// 
			// btnFingerprint
			// 
			this.btnFingerprint.AssociatedLabel = null;
			this.btnFingerprint.AssociatedMenuName = null;
			this.btnFingerprint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnFingerprint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFingerprint.Location = new System.Drawing.Point(330, 8);
			this.btnFingerprint.Name = "btnFingerprint";
			this.btnFingerprint.Required = false;
			this.btnFingerprint.Size = new System.Drawing.Size(100, 23);
			this.btnFingerprint.TabIndex = 21;
			this.btnFingerprint.Text = "Enroll Fingerprint";
			this.btnFingerprint.UseVisualStyleBackColor = true;
			this.btnFingerprint.Click += new System.EventHandler(this.btnFingerprint_Click);
			// 
			// btnAddress
			// 
			this.btnAddress.AssociatedLabel = null;
			this.btnAddress.AssociatedMenuName = null;
			this.btnAddress.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddress.Location = new System.Drawing.Point(436, 8);
			this.btnAddress.Name = "btnAddress";
			this.btnAddress.Required = false;
			this.btnAddress.Size = new System.Drawing.Size(75, 23);
			this.btnAddress.TabIndex = 20;
			this.btnAddress.Text = "Address";
			this.btnAddress.UseVisualStyleBackColor = true;
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.IsDataLabel = false;
			this.nLabel2.Location = new System.Drawing.Point(0, 0);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(100, 13);
			this.nLabel2.TabIndex = 0;
			// 
			// btnUpdatePIN
			// 
			this.btnUpdatePIN.AssociatedLabel = null;
			this.btnUpdatePIN.AssociatedMenuName = null;
			this.btnUpdatePIN.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnUpdatePIN.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUpdatePIN.Location = new System.Drawing.Point(517, 6);
			this.btnUpdatePIN.Name = "btnUpdatePIN";
			this.btnUpdatePIN.Required = false;
			this.btnUpdatePIN.Size = new System.Drawing.Size(75, 23);
			this.btnUpdatePIN.TabIndex = 22;
			this.btnUpdatePIN.Text = "Update PIN";
			this.btnUpdatePIN.UseVisualStyleBackColor = true;
			this.btnUpdatePIN.Click += new System.EventHandler(this.btnUpdatePIN_Click);
			// 
			// BaseUserProfile
			// 
			this.Name = CLASS_NAME;
			this.pnlEnterCancel.ResumeLayout(false);
			this.pnlNewEditDelete.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.grpEmployee.ResumeLayout(false);
			this.grpEmployee.PerformLayout();
			this.nGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion //InitializeComponent

		#endregion //Windows Form Designer generated code

		#region Methods

		public override void Display(params String[] arguments)
		{
			const string METHOD_NAME = "Display";
			try
			{
				InitForm();
				// Security groups are reloaded on every Display, after InitForm and before the
				// base Display, so the job-role list is filled before the base form binds or shows
				// a record.
				loadSecurtyGroups();
				base.Display(arguments);
			}
			catch (TortaraException ex)
			{
				// TortaraException is passed up with this method pushed onto its call stack; any
				// other exception is wrapped once, so callers only ever receive TortaraException.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				// SqlException has its own catch but is wrapped exactly like any other exception,
				// with an empty message and the original as the inner exception.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Mirrors the string[] overload step for step, so a change to the load order in one needs
		/// the same change in the other.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			const string METHOD_NAME = "Display";
			try
			{
				InitForm();
				loadSecurtyGroups();
				base.Display(arguments);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}


		/// <summary>
		/// Only forwards to the base InitForm, wrapped so a failure there carries this class and
		/// method on the call stack before reaching Display.
		/// </summary>
		protected override void InitForm()
		{
			const string METHOD_NAME = "InitForm";
			try
			{
				base.InitForm();

			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Called from both Display overloads and reads through MainSDIForm.Server, so that server
		/// must already be set when Display runs; each call fills the list again from the table.
		/// </summary>
		protected void loadSecurtyGroups()
		{
			const string METHOD_NAME = "loadSecurtyGroups";
			try
			{
				// Only groups with active=1 are listed, keyed by id with description shown, so a
				// user already in an inactive group cannot see or tick that group here.
				CommonMethods.FillBoundListControl(MainSDIForm.Server, "id", "description", "common_security_group_type_t", this.chklbSecurityGroups, "active=1");
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion //Methods

        /// <summary>
        /// The base call sits inside the try, so failures in the inherited new-record logic are
        /// also caught and shown here.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnNew_Click";
            try
            {
                base.btnNew_Click(sender, e);
                // Runs after the base handler clears the detail controls, so new users start
                // active; set it before the base call and it would be reset.
                this.nchkActive.Checked = true;

            }
            catch (TortaraException ex)
            {
                // Unlike Display, a click handler shows the error to the user instead of
                // rethrowing, because there is no caller above an event to catch it.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Does nothing when no grid row is selected, so clicking with an empty grid shows no
        /// message.
        /// </summary>
        protected void btnUpdatePIN_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnUpdatePIN_Click";
            try
            {
                if (this.grdDetails.SelectedRows.Count > 0)
                {
                    // The PIN dialog is keyed by the current row's "id" cell, but the guard above
                    // checks SelectedRows, so the current row and the selected row are assumed to
                    // be the same; a non-numeric or null id makes Convert.ToInt32 or ToString
                    // throw, which is wrapped and shown to the user.
                    PinEntryForm pEntry = new PinEntryForm(Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["id"].Value.ToString()),
                        MainSDIForm.Server, true, true);
                    // ShowDialog is modal, so this handler returns only after the PIN dialog is
                    // closed.
                    pEntry.ShowDialog();
                }
            }
            catch (TortaraException ex)
            {
                // This handler shows the error rather than rethrowing, because there is no caller
                // above an event to catch it.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnFingerprint_Click(object sender, EventArgs e)
        {
        }

        private void pnlDetails_Click(object sender, EventArgs e)
        {

        }
	}
}
