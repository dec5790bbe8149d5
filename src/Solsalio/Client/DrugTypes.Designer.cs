using Janus.Windows.GridEX;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Solsalio.Client
{
	partial class DrugTypes
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            lblDescription = new Tortara.Framework.Controls.NLabel();
            chkActive = new Tortara.Framework.Controls.NCheckBox();
            chkAllowTakeouts = new Tortara.Framework.Controls.NCheckBox();
            chkDispenseDrugType = new Tortara.Framework.Controls.NCheckBox();
            chkRXDrugType = new Tortara.Framework.Controls.NCheckBox();
            chkDrugScreenDrugType = new Tortara.Framework.Controls.NCheckBox();
            chkOtherMedicationDrugType = new Tortara.Framework.Controls.NCheckBox();
            chkControlled = new Tortara.Framework.Controls.NCheckBox();
            chkWaiverCounts = new Tortara.Framework.Controls.NCheckBox();
            pnlEnterCancel.SuspendLayout();
            pnlNewEditDelete.SuspendLayout();
            pnlGrid.SuspendLayout();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            pnlDetails.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            pnlNewEditDelete.Location = new System.Drawing.Point(8, 334);
            // 
            // pnlGrid
            // 
            pnlGrid.Size = new System.Drawing.Size(768, 326);
            // 
            // btnDelete
            // 
            btnDelete.Visible = false;
            // 
            // grdDetails
            // 
            grdDetails.FixedColumnSplitter.Visible = false;
            grdDetails.RowSelectorPane.Visible = false;
            grdDetails.Size = new System.Drawing.Size(768, 302);
            // 
            // chkViewDeleted
            // 
            chkViewDeleted.Text = "Include Inactive";
            chkViewDeleted.Visible = true;
            // 
            // pnlDetails
            // 
            pnlDetails.Controls.Add(chkWaiverCounts);
            pnlDetails.Controls.Add(chkControlled);
            pnlDetails.Controls.Add(chkOtherMedicationDrugType);
            pnlDetails.Controls.Add(chkDrugScreenDrugType);
            pnlDetails.Controls.Add(chkRXDrugType);
            pnlDetails.Controls.Add(chkDispenseDrugType);
            pnlDetails.Controls.Add(chkAllowTakeouts);
            pnlDetails.Controls.Add(chkActive);
            pnlDetails.Controls.Add(txtDescription);
            pnlDetails.Controls.Add(lblDescription);
            pnlDetails.Location = new System.Drawing.Point(8, 374);
            pnlDetails.Size = new System.Drawing.Size(768, 76);
            // 
            // txtDescription
            // 
            txtDescription.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtDescription.AssociatedLabel = lblDescription;
            txtDescription.HiddenText = "";
            txtDescription.IsDirty = false;
            txtDescription.Location = new System.Drawing.Point(136, 6);
            txtDescription.Name = "txtDescription";
            txtDescription.Required = true;
            txtDescription.ShowCutCopyPasteContextMenu = false;
            txtDescription.Size = new System.Drawing.Size(179, 19);
            txtDescription.TabIndex = 0;
            txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Char;
            txtDescription.UnderlineYOffset = 0;
            // 
            // lblDescription
            // 
            lblDescription.AssociatedLabel = null;
            lblDescription.AutoSize = true;
            lblDescription.IsDataLabel = false;
            lblDescription.Location = new System.Drawing.Point(30, 9);
            lblDescription.Name = "lblDescription";
            lblDescription.Required = false;
            lblDescription.Size = new System.Drawing.Size(100, 13);
            lblDescription.TabIndex = 37;
            lblDescription.Text = "Drug Type or Class:";
            // 
            // chkActive
            // 
            chkActive.AssociatedLabel = null;
            chkActive.AutoSize = true;
            chkActive.IsDirty = false;
            chkActive.Location = new System.Drawing.Point(145, 32);
            chkActive.Name = "chkActive";
            chkActive.Required = false;
            chkActive.Size = new System.Drawing.Size(56, 17);
            chkActive.TabIndex = 1;
            chkActive.Text = "Active";
            chkActive.UseVisualStyleBackColor = true;
            // 
            // chkAllowTakeouts
            // 
            chkAllowTakeouts.AssociatedLabel = null;
            chkAllowTakeouts.AutoSize = true;
            chkAllowTakeouts.IsDirty = false;
            chkAllowTakeouts.Location = new System.Drawing.Point(207, 32);
            chkAllowTakeouts.Name = "chkAllowTakeouts";
            chkAllowTakeouts.Required = false;
            chkAllowTakeouts.Size = new System.Drawing.Size(99, 17);
            chkAllowTakeouts.TabIndex = 2;
            chkAllowTakeouts.Text = "Allow Takeouts";
            chkAllowTakeouts.UseVisualStyleBackColor = true;
            // 
            // chkDispenseDrugType
            // 
            chkDispenseDrugType.AssociatedLabel = null;
            chkDispenseDrugType.AutoSize = true;
            chkDispenseDrugType.IsDirty = false;
            chkDispenseDrugType.Location = new System.Drawing.Point(352, 8);
            chkDispenseDrugType.Name = "chkDispenseDrugType";
            chkDispenseDrugType.Required = false;
            chkDispenseDrugType.Size = new System.Drawing.Size(175, 17);
            chkDispenseDrugType.TabIndex = 3;
            chkDispenseDrugType.Text = "Dispense Drug on Dose Patient";
            chkDispenseDrugType.UseVisualStyleBackColor = true;
            // 
            // chkRXDrugType
            // 
            chkRXDrugType.AssociatedLabel = null;
            chkRXDrugType.AutoSize = true;
            chkRXDrugType.IsDirty = false;
            chkRXDrugType.Location = new System.Drawing.Point(352, 32);
            chkRXDrugType.Name = "chkRXDrugType";
            chkRXDrugType.Required = false;
            chkRXDrugType.Size = new System.Drawing.Size(165, 17);
            chkRXDrugType.TabIndex = 4;
            chkRXDrugType.Text = "Track Drug with Prescriptions";
            chkRXDrugType.UseVisualStyleBackColor = true;
            // 
            // chkDrugScreenDrugType
            // 
            chkDrugScreenDrugType.AssociatedLabel = null;
            chkDrugScreenDrugType.AutoSize = true;
            chkDrugScreenDrugType.IsDirty = false;
            chkDrugScreenDrugType.Location = new System.Drawing.Point(548, 8);
            chkDrugScreenDrugType.Name = "chkDrugScreenDrugType";
            chkDrugScreenDrugType.Required = false;
            chkDrugScreenDrugType.Size = new System.Drawing.Size(173, 17);
            chkDrugScreenDrugType.TabIndex = 5;
            chkDrugScreenDrugType.Text = "Test for this Drug in Drug Tests";
            chkDrugScreenDrugType.UseVisualStyleBackColor = true;
            // 
            // chkOtherMedicationDrugType
            // 
            chkOtherMedicationDrugType.AssociatedLabel = null;
            chkOtherMedicationDrugType.AutoSize = true;
            chkOtherMedicationDrugType.IsDirty = false;
            chkOtherMedicationDrugType.Location = new System.Drawing.Point(548, 32);
            chkOtherMedicationDrugType.Name = "chkOtherMedicationDrugType";
            chkOtherMedicationDrugType.Required = false;
            chkOtherMedicationDrugType.Size = new System.Drawing.Size(194, 17);
            chkOtherMedicationDrugType.TabIndex = 6;
            chkOtherMedicationDrugType.Text = "Dispense Drug as Other Medication";
            chkOtherMedicationDrugType.UseVisualStyleBackColor = true;
            // 
            // chkControlled
            // 
            chkControlled.AssociatedLabel = null;
            chkControlled.AutoSize = true;
            chkControlled.IsDirty = false;
            chkControlled.Location = new System.Drawing.Point(66, 32);
            chkControlled.Name = "chkControlled";
            chkControlled.Required = false;
            chkControlled.Size = new System.Drawing.Size(73, 17);
            chkControlled.TabIndex = 38;
            chkControlled.Text = "Controlled";
            chkControlled.UseVisualStyleBackColor = true;
            // 
            // chkWaiverCounts
            // 
            chkWaiverCounts.AssociatedLabel = null;
            chkWaiverCounts.AutoSize = true;
            chkWaiverCounts.IsDirty = false;
            chkWaiverCounts.Location = new System.Drawing.Point(548, 56);
            chkWaiverCounts.Name = "chkWaiverCounts";
            chkWaiverCounts.Required = false;
            chkWaiverCounts.Size = new System.Drawing.Size(133, 17);
            chkWaiverCounts.TabIndex = 39;
            chkWaiverCounts.Text = "Counts against Waiver";
            chkWaiverCounts.UseVisualStyleBackColor = true;
            // 
            // DrugTypes
            // 
            Name = "DrugTypes";
            pnlEnterCancel.ResumeLayout(false);
            pnlNewEditDelete.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
        private Tortara.Framework.Controls.NLabel lblDescription;
        private Tortara.Framework.Controls.NCheckBox chkDrugScreenDrugType;
        private Tortara.Framework.Controls.NCheckBox chkRXDrugType;
        private Tortara.Framework.Controls.NCheckBox chkDispenseDrugType;
        private Tortara.Framework.Controls.NCheckBox chkAllowTakeouts;
        private Tortara.Framework.Controls.NCheckBox chkActive;
        private Tortara.Framework.Controls.NCheckBox chkOtherMedicationDrugType;
        private Tortara.Framework.Controls.NCheckBox chkControlled;
        private Tortara.Framework.Controls.NCheckBox chkWaiverCounts;
    }
}
