/*
 * Designer-built security-settings form that inherits pnlMain from MethCenteredSDIChildDoc and
 * places everything inside it. A top group box holds three label and dropdown pairs, a read-only
 * grid sits below, and Save and Close buttons sit at the bottom right. No event handlers are
 * attached.
 */
using Tortara.Framework.Controls;
using System;
using System.Data;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for SecSetSecurity.
	/// </summary>
	public class SecSetSecurity : MethCenteredSDIChildDoc
	{
		/// <summary>
		/// Anchored on all four sides, so it stretches with pnlMain.
		/// </summary>
		private Tortara.Framework.Controls.NGroupBox grpSecurityItem;
		private Tortara.Framework.Controls.NLabel lblSecurityType;
		private Tortara.Framework.Controls.NLabel lblUserGroup;
		private Tortara.Framework.Controls.NLabel lblSecurityObjectType;
		/// <summary>
		/// DropDownList style lets the user only pick listed items, not type free text.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboSecurityType;
		private Tortara.Framework.Controls.NStandardCombo cboUserGroupItem;
		private Tortara.Framework.Controls.NStandardCombo cboSecurityObjectType;
		private Tortara.Framework.Controls.NGroupBox grpSecurityItems;
		/// <summary>
		/// Configured read-only with one-row selection and no row selector pane.
		/// </summary>
		private Tortara.Framework.Controls.NGrid nGrid1;
		/// <summary>
		/// Both header rows are added to nGrid1's FixedHeaderRows, with the group-by row first, so
		/// it sits above the column headers.
		/// </summary>
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		/// <summary>
		/// Behaviour comes from ButtonFunction (Close or Save), since no Click handler is attached
		/// here.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NButton btnSave;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the layout; no combo or grid data is loaded here.
		/// </summary>
		public SecSetSecurity()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not when called from a
			// finalizer.
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the inherited form also releases its controls, including
			// pnlMain.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpSecurityItem = new Tortara.Framework.Controls.NGroupBox();
			this.cboSecurityObjectType = new Tortara.Framework.Controls.NStandardCombo();
			this.cboUserGroupItem = new Tortara.Framework.Controls.NStandardCombo();
			this.cboSecurityType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblSecurityObjectType = new Tortara.Framework.Controls.NLabel();
			this.lblUserGroup = new Tortara.Framework.Controls.NLabel();
			this.lblSecurityType = new Tortara.Framework.Controls.NLabel();
			this.grpSecurityItems = new Tortara.Framework.Controls.NGroupBox();
			this.nGrid1 = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.pnlMain.SuspendLayout();
			this.grpSecurityItem.SuspendLayout();
			this.grpSecurityItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Controls.Add(this.grpSecurityItems);
			this.pnlMain.Controls.Add(this.grpSecurityItem);
			this.pnlMain.Controls.Add(this.btnSave);
			// 
			// grpSecurityItem
			// 
			this.grpSecurityItem.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grpSecurityItem.AssociatedLabel = null;
			this.grpSecurityItem.CanGrowHorizontally = false;
			this.grpSecurityItem.CanGrowVertically = false;
			this.grpSecurityItem.Controls.Add(this.cboSecurityObjectType);
			this.grpSecurityItem.Controls.Add(this.cboUserGroupItem);
			this.grpSecurityItem.Controls.Add(this.cboSecurityType);
			this.grpSecurityItem.Controls.Add(this.lblSecurityObjectType);
			this.grpSecurityItem.Controls.Add(this.lblUserGroup);
			this.grpSecurityItem.Controls.Add(this.lblSecurityType);
			this.grpSecurityItem.FixedHeight = 0D;
			this.grpSecurityItem.FixedWidth = 0D;
			this.grpSecurityItem.HeightFactor = 1D;
			this.grpSecurityItem.Location = new System.Drawing.Point(11, 15);
			this.grpSecurityItem.Name = "grpSecurityItem";
			this.grpSecurityItem.Required = false;
			this.grpSecurityItem.Size = new System.Drawing.Size(766, 58);
			this.grpSecurityItem.TabIndex = 0;
			this.grpSecurityItem.TabStop = false;
			this.grpSecurityItem.Text = "Please Select the Security Object Information:";
			this.grpSecurityItem.WidthFactor = 1D;
			// 
			// cboSecurityObjectType
			// 
			this.cboSecurityObjectType.AssociatedLabel = null;
			this.cboSecurityObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSecurityObjectType.IsDirty = false;
			this.cboSecurityObjectType.Location = new System.Drawing.Point(603, 23);
			this.cboSecurityObjectType.Name = "cboSecurityObjectType";
			this.cboSecurityObjectType.Required = false;
			this.cboSecurityObjectType.Size = new System.Drawing.Size(153, 21);
			this.cboSecurityObjectType.TabIndex = 5;
			// 
			// cboUserGroupItem
			// 
			this.cboUserGroupItem.AssociatedLabel = null;
			this.cboUserGroupItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUserGroupItem.IsDirty = false;
			this.cboUserGroupItem.Location = new System.Drawing.Point(320, 23);
			this.cboUserGroupItem.Name = "cboUserGroupItem";
			this.cboUserGroupItem.Required = false;
			this.cboUserGroupItem.Size = new System.Drawing.Size(155, 21);
			this.cboUserGroupItem.TabIndex = 4;
			// 
			// cboSecurityType
			// 
			this.cboSecurityType.AssociatedLabel = null;
			this.cboSecurityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSecurityType.IsDirty = false;
			this.cboSecurityType.Location = new System.Drawing.Point(103, 23);
			this.cboSecurityType.Name = "cboSecurityType";
			this.cboSecurityType.Required = false;
			this.cboSecurityType.Size = new System.Drawing.Size(126, 21);
			this.cboSecurityType.TabIndex = 3;
			// 
			// lblSecurityObjectType
			// 
			this.lblSecurityObjectType.AssociatedLabel = null;
			this.lblSecurityObjectType.Location = new System.Drawing.Point(480, 26);
			this.lblSecurityObjectType.Name = "lblSecurityObjectType";
			this.lblSecurityObjectType.Required = false;
			this.lblSecurityObjectType.Size = new System.Drawing.Size(117, 13);
			this.lblSecurityObjectType.TabIndex = 2;
			this.lblSecurityObjectType.Text = "Security Object Type:";
			// 
			// lblUserGroup
			// 
			this.lblUserGroup.AssociatedLabel = null;
			this.lblUserGroup.Location = new System.Drawing.Point(240, 26);
			this.lblUserGroup.Name = "lblUserGroup";
			this.lblUserGroup.Required = false;
			this.lblUserGroup.Size = new System.Drawing.Size(79, 13);
			this.lblUserGroup.TabIndex = 1;
			this.lblUserGroup.Text = "User/Group:";
			// 
			// lblSecurityType
			// 
			this.lblSecurityType.AssociatedLabel = null;
			this.lblSecurityType.Location = new System.Drawing.Point(14, 26);
			this.lblSecurityType.Name = "lblSecurityType";
			this.lblSecurityType.Required = false;
			this.lblSecurityType.Size = new System.Drawing.Size(85, 13);
			this.lblSecurityType.TabIndex = 0;
			this.lblSecurityType.Text = "Security Type:";
			// 
			// grpSecurityItems
			// 
			this.grpSecurityItems.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grpSecurityItems.AssociatedLabel = null;
			this.grpSecurityItems.CanGrowHorizontally = false;
			this.grpSecurityItems.CanGrowVertically = false;
			this.grpSecurityItems.Controls.Add(this.nGrid1);
			this.grpSecurityItems.FixedHeight = 0D;
			this.grpSecurityItems.FixedWidth = 0D;
			this.grpSecurityItems.HeightFactor = 1D;
			this.grpSecurityItems.Location = new System.Drawing.Point(11, 80);
			this.grpSecurityItems.Name = "grpSecurityItems";
			this.grpSecurityItems.Required = false;
			this.grpSecurityItems.Size = new System.Drawing.Size(766, 373);
			this.grpSecurityItems.TabIndex = 1;
			this.grpSecurityItems.TabStop = false;
			this.grpSecurityItems.Text = "Select Security for each item below:";
			this.grpSecurityItems.WidthFactor = 1D;
			// 
			// nGrid1
			// 
			this.nGrid1.AllowCellNavigation = false;
			this.nGrid1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.nGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.nGrid1.DataRowTemplate = this.dataRowTemplate1;
			this.nGrid1.FixedHeaderRows.Add(this.groupByRow1);
			this.nGrid1.FixedHeaderRows.Add(this.columnManagerRow1);
			this.nGrid1.Location = new System.Drawing.Point(10, 22);
			this.nGrid1.Name = "nGrid1";
			this.nGrid1.ReadOnly = true;
			this.nGrid1.RowSelectorPane.Visible = false;
			this.nGrid1.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nGrid1.Size = new System.Drawing.Size(745, 340);
			this.nGrid1.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.AssociatedLabel = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			this.btnClose.Location = new System.Drawing.Point(701, 460);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnSave.AssociatedLabel = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
			this.btnSave.Location = new System.Drawing.Point(617, 460);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			// 
			// SecSetSecurity
			// 
			this.Name = "SecSetSecurity";
			this.pnlMain.ResumeLayout(false);
			this.grpSecurityItem.ResumeLayout(false);
			this.grpSecurityItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
