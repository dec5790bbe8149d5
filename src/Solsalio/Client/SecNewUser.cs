/*
 * A user-creation form laid out in pnlMain, which the base document class supplies. The
 * constructor builds it through InitializeComponent. Its tab control has two pages and a row of
 * buttons below it. The first page holds a row of employee fields, an address group and a
 * group-membership checklist. The second page starts empty.
 */
#region Using Section

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using System.Drawing.Imaging;
using Solsalio.Common;

#endregion 

namespace Solsalio.Client
{
	/// <summary>
	/// Tabbed wizard form for creating a user. Its controls are added to pnlMain, which comes from
	/// the base document class rather than from this file.
	/// </summary>
	public class SecNewUser : MethCenteredSDIChildDoc
	{
		#region Variable Section

		/// <summary>
		/// The first page is selected at start because SelectedIndex is 0.
		/// </summary>
		private Tortara.Framework.Controls.NTabControl tabMain;
		private System.Windows.Forms.TabPage tabEmployeeInfo;
		private System.Windows.Forms.TabPage tabSecurityAccess;
		/// <summary>
		/// Left to right the buttons sit at x 440, 527, 614 and 701 (Back, Next, Save, Close). Each
		/// is 75 wide with a 12-pixel gap, since 527 - 440 - 75 = 12. Tab order instead runs Next,
		/// Save, Back, Close.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnNext;
		private Tortara.Framework.Controls.NButton btnSave;
		private Tortara.Framework.Controls.NButton btnBack;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NGroupBox grpEmployeeInfo;
		/// <summary>
		/// This group gets no child controls. It spans x 9 to 530, leaving a 6-pixel gap before the
		/// membership group at 536.
		/// </summary>
		private Tortara.Framework.Controls.NGroupBox grpEmployeeAddress;
		private Tortara.Framework.Controls.NGroupBox grpGroupMembership;

		/// <summary>
		/// Checks toggle on a single click. The checked indices are kept as a comma-joined list,
		/// which starts empty.
		/// </summary>
		private Tortara.Framework.Controls.NCheckedListBox chklstGroupMembership;


		#endregion 

		#region Constructor/Destructor 

		public SecNewUser()
		{
			// Every control field stays null until this runs, so any setup that touches controls
			// must come after it.
			InitializeComponent();

		
		}

		#endregion 

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The three labels read "User ID:", "Password:" and "Expiration Days:". They share the row
		/// at y 23.
		/// </summary>
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NLabel nLabel2;
		private Tortara.Framework.Controls.NLabel nLabel3;
		private Tortara.Framework.Controls.NCheckBox chkPasswordExpires;
		private Tortara.Framework.Controls.NSimpleTextBox txtUserID;
		/// <summary>
		/// This box sits just right of the "Password:" label, at x 291.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox nSimpleTextBox1;
		/// <summary>
		/// The control sits right of the "Expiration Days:" label. Its setup is wrapped in
		/// BeginInit/EndInit.
		/// </summary>
		private Tortara.Framework.Controls.NNumericUpDown nNumericUpDown1;
        /// <summary>
        /// This is protected so derived forms can reach it. It starts hidden.
        /// </summary>
        protected Tortara.Framework.Controls.NLabel lblRequired;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose. The finalizer path
			// skips them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// This runs on both paths so the base form always frees its own resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabMain = new Tortara.Framework.Controls.NTabControl();
			this.tabEmployeeInfo = new System.Windows.Forms.TabPage();
			this.grpGroupMembership = new Tortara.Framework.Controls.NGroupBox();
			this.chklstGroupMembership = new Tortara.Framework.Controls.NCheckedListBox();
			this.grpEmployeeAddress = new Tortara.Framework.Controls.NGroupBox();
			this.grpEmployeeInfo = new Tortara.Framework.Controls.NGroupBox();
			this.nNumericUpDown1 = new Tortara.Framework.Controls.NNumericUpDown();
			this.nSimpleTextBox1 = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtUserID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.chkPasswordExpires = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel3 = new Tortara.Framework.Controls.NLabel();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.tabSecurityAccess = new System.Windows.Forms.TabPage();
			this.btnNext = new Tortara.Framework.Controls.NButton();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.btnBack = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.pnlMain.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabEmployeeInfo.SuspendLayout();
			this.grpGroupMembership.SuspendLayout();
			this.grpEmployeeInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nNumericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lblRequired);
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Controls.Add(this.btnBack);
			this.pnlMain.Controls.Add(this.btnSave);
			this.pnlMain.Controls.Add(this.btnNext);
			this.pnlMain.Controls.Add(this.tabMain);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabEmployeeInfo);
			this.tabMain.Controls.Add(this.tabSecurityAccess);
			this.tabMain.Location = new System.Drawing.Point(9, 14);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(771, 447);
			this.tabMain.TabIndex = 0;
			// 
			// tabEmployeeInfo
			// 
			this.tabEmployeeInfo.Controls.Add(this.grpGroupMembership);
			this.tabEmployeeInfo.Controls.Add(this.grpEmployeeAddress);
			this.tabEmployeeInfo.Controls.Add(this.grpEmployeeInfo);
			this.tabEmployeeInfo.Location = new System.Drawing.Point(4, 22);
			this.tabEmployeeInfo.Name = "tabEmployeeInfo";
			this.tabEmployeeInfo.Size = new System.Drawing.Size(763, 421);
			this.tabEmployeeInfo.TabIndex = 0;
			this.tabEmployeeInfo.Text = " Employee Info/Group Membership";
			this.tabEmployeeInfo.UseVisualStyleBackColor = true;
			// 
			// grpGroupMembership
			// 
			this.grpGroupMembership.AssociatedLabel = null;
			this.grpGroupMembership.CanGrowHorizontally = false;
			this.grpGroupMembership.CanGrowVertically = false;
			this.grpGroupMembership.Controls.Add(this.chklstGroupMembership);
			this.grpGroupMembership.FixedHeight = 0D;
			this.grpGroupMembership.FixedWidth = 0D;
			this.grpGroupMembership.HeightFactor = 1D;
			this.grpGroupMembership.Location = new System.Drawing.Point(536, 228);
			this.grpGroupMembership.Name = "grpGroupMembership";
			this.grpGroupMembership.Required = false;
			this.grpGroupMembership.Size = new System.Drawing.Size(220, 183);
			this.grpGroupMembership.TabIndex = 2;
			this.grpGroupMembership.TabStop = false;
			this.grpGroupMembership.Text = "Group Membership:";
			this.grpGroupMembership.WidthFactor = 1D;
			// 
			// chklstGroupMembership
			// 
			this.chklstGroupMembership.AssociatedLabel = null;
			this.chklstGroupMembership.CheckOnClick = true;
			this.chklstGroupMembership.Delimiter = ",";
			this.chklstGroupMembership.IsDirty = false;
			this.chklstGroupMembership.Location = new System.Drawing.Point(15, 19);
			this.chklstGroupMembership.Name = "chklstGroupMembership";
			this.chklstGroupMembership.Required = false;
			this.chklstGroupMembership.SelectedIndicesList = "";
			this.chklstGroupMembership.Size = new System.Drawing.Size(192, 154);
			this.chklstGroupMembership.TabIndex = 0;
			this.chklstGroupMembership.SelectedIndexChanged += new System.EventHandler(this.nCheckedListBox1_SelectedIndexChanged);
			// 
			// grpEmployeeAddress
			// 
			this.grpEmployeeAddress.AssociatedLabel = null;
			this.grpEmployeeAddress.CanGrowHorizontally = false;
			this.grpEmployeeAddress.CanGrowVertically = false;
			this.grpEmployeeAddress.FixedHeight = 0D;
			this.grpEmployeeAddress.FixedWidth = 0D;
			this.grpEmployeeAddress.HeightFactor = 1D;
			this.grpEmployeeAddress.Location = new System.Drawing.Point(9, 228);
			this.grpEmployeeAddress.Name = "grpEmployeeAddress";
			this.grpEmployeeAddress.Required = false;
			this.grpEmployeeAddress.Size = new System.Drawing.Size(521, 183);
			this.grpEmployeeAddress.TabIndex = 1;
			this.grpEmployeeAddress.TabStop = false;
			this.grpEmployeeAddress.Text = "Employee Address";
			this.grpEmployeeAddress.WidthFactor = 1D;
			// 
			// grpEmployeeInfo
			// 
			this.grpEmployeeInfo.AssociatedLabel = null;
			this.grpEmployeeInfo.CanGrowHorizontally = false;
			this.grpEmployeeInfo.CanGrowVertically = false;
			this.grpEmployeeInfo.Controls.Add(this.nNumericUpDown1);
			this.grpEmployeeInfo.Controls.Add(this.nSimpleTextBox1);
			this.grpEmployeeInfo.Controls.Add(this.txtUserID);
			this.grpEmployeeInfo.Controls.Add(this.chkPasswordExpires);
			this.grpEmployeeInfo.Controls.Add(this.nLabel3);
			this.grpEmployeeInfo.Controls.Add(this.nLabel2);
			this.grpEmployeeInfo.Controls.Add(this.nLabel1);
			this.grpEmployeeInfo.FixedHeight = 0D;
			this.grpEmployeeInfo.FixedWidth = 0D;
			this.grpEmployeeInfo.HeightFactor = 1D;
			this.grpEmployeeInfo.Location = new System.Drawing.Point(9, 15);
			this.grpEmployeeInfo.Name = "grpEmployeeInfo";
			this.grpEmployeeInfo.Required = false;
			this.grpEmployeeInfo.Size = new System.Drawing.Size(747, 208);
			this.grpEmployeeInfo.TabIndex = 0;
			this.grpEmployeeInfo.TabStop = false;
			this.grpEmployeeInfo.Text = "Employee Information:";
			this.grpEmployeeInfo.WidthFactor = 1D;
			this.grpEmployeeInfo.Enter += new System.EventHandler(this.grpEmployeeInfo_Enter);
			// 
			// nNumericUpDown1
			// 
			this.nNumericUpDown1.AssociatedLabel = null;
			this.nNumericUpDown1.IsDirty = false;
			this.nNumericUpDown1.Location = new System.Drawing.Point(684, 21);
			this.nNumericUpDown1.Name = "nNumericUpDown1";
			this.nNumericUpDown1.Required = false;
			this.nNumericUpDown1.Size = new System.Drawing.Size(47, 20);
			this.nNumericUpDown1.TabIndex = 6;
			// 
			// nSimpleTextBox1
			// 
			this.nSimpleTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nSimpleTextBox1.AssociatedLabel = null;
			this.nSimpleTextBox1.HiddenText = "";
			this.nSimpleTextBox1.IsDirty = false;
			this.nSimpleTextBox1.Location = new System.Drawing.Point(291, 21);
			this.nSimpleTextBox1.Name = "nSimpleTextBox1";
			this.nSimpleTextBox1.Required = false;
			this.nSimpleTextBox1.ShowCutCopyPasteContextMenu = false;
			this.nSimpleTextBox1.Size = new System.Drawing.Size(136, 19);
			this.nSimpleTextBox1.TabIndex = 5;
			this.nSimpleTextBox1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Generic;
			this.nSimpleTextBox1.UnderlineYOffset = 0;
			// 
			// txtUserID
			// 
			this.txtUserID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtUserID.AssociatedLabel = null;
			this.txtUserID.HiddenText = "";
			this.txtUserID.IsDirty = false;
			this.txtUserID.Location = new System.Drawing.Point(79, 21);
			this.txtUserID.Name = "txtUserID";
			this.txtUserID.Required = false;
			this.txtUserID.ShowCutCopyPasteContextMenu = false;
			this.txtUserID.Size = new System.Drawing.Size(97, 19);
			this.txtUserID.TabIndex = 4;
			this.txtUserID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Generic;
			this.txtUserID.UnderlineYOffset = 0;
			// 
			// chkPasswordExpires
			// 
			this.chkPasswordExpires.AssociatedLabel = null;
			this.chkPasswordExpires.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPasswordExpires.IsDirty = false;
			this.chkPasswordExpires.Location = new System.Drawing.Point(456, 23);
			this.chkPasswordExpires.Name = "chkPasswordExpires";
			this.chkPasswordExpires.Required = false;
			this.chkPasswordExpires.Size = new System.Drawing.Size(118, 16);
			this.chkPasswordExpires.TabIndex = 3;
			this.chkPasswordExpires.Text = "Password Expires:";
			// 
			// nLabel3
			// 
			this.nLabel3.AssociatedLabel = null;
			this.nLabel3.Location = new System.Drawing.Point(593, 23);
			this.nLabel3.Name = "nLabel3";
			this.nLabel3.Required = false;
			this.nLabel3.Size = new System.Drawing.Size(89, 13);
			this.nLabel3.TabIndex = 2;
			this.nLabel3.Text = "Expiration Days:";
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.Location = new System.Drawing.Point(219, 23);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(65, 13);
			this.nLabel2.TabIndex = 1;
			this.nLabel2.Text = "Password:";
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.Location = new System.Drawing.Point(12, 23);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(59, 13);
			this.nLabel1.TabIndex = 0;
			this.nLabel1.Text = "User ID:";
			// 
			// tabSecurityAccess
			// 
			this.tabSecurityAccess.Location = new System.Drawing.Point(4, 22);
			this.tabSecurityAccess.Name = "tabSecurityAccess";
			this.tabSecurityAccess.Size = new System.Drawing.Size(763, 421);
			this.tabSecurityAccess.TabIndex = 2;
			this.tabSecurityAccess.Text = "Security Access";
			this.tabSecurityAccess.UseVisualStyleBackColor = true;
			// 
			// btnNext
			// 
			this.btnNext.AssociatedLabel = null;
			this.btnNext.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Next;
			this.btnNext.Location = new System.Drawing.Point(527, 465);
			this.btnNext.Name = "btnNext";
			this.btnNext.Required = false;
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Next >>";
			// 
			// btnSave
			// 
			this.btnSave.AssociatedLabel = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
			this.btnSave.Location = new System.Drawing.Point(614, 465);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "&Save";
			// 
			// btnBack
			// 
			this.btnBack.AssociatedLabel = null;
			this.btnBack.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Next;
			this.btnBack.Location = new System.Drawing.Point(440, 465);
			this.btnBack.Name = "btnBack";
			this.btnBack.Required = false;
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "<< &Back";
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClose.Location = new System.Drawing.Point(701, 465);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Close";
			// 
			// lblRequired
			// 
			this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.Location = new System.Drawing.Point(8, 469);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(96, 16);
			this.lblRequired.TabIndex = 16;
			this.lblRequired.Text = "* Required Fields";
			this.lblRequired.Visible = false;
			// 
			// SecNewUser
			// 
			this.Name = "SecNewUser";
			this.pnlMain.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.tabEmployeeInfo.ResumeLayout(false);
			this.grpGroupMembership.ResumeLayout(false);
			this.grpEmployeeInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nNumericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}



		#endregion
		#endregion

		private void grpEmployeeInfo_Enter(object sender, System.EventArgs e)
		{

		}





		private void nCheckedListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
	}
}
