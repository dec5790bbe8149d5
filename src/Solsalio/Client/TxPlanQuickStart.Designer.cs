using Tortara.Framework.Controls;
namespace Solsalio.Client
{
    partial class TxPlanQuickStart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NStandardCombo cboTemplate;
        private NLabel lblTemplate;
        private NButton btnCreate;
        private NButton btnCancel;
        private NGroupBox grpGoals;
        private NGroupBox grpMethods;
        private NGroupBox grpInterventions;
        private NGroupBox grpProblems;
        private NCheckedListBox lstProblems;
        private NCheckedListBox lstGoals;
        private NCheckedListBox lstMethods;
        private NCheckedListBox lstInterventions;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cboTemplate = new NStandardCombo();
            lblTemplate = new NLabel();
            btnCreate = new NButton();
            btnCancel = new NButton();
            grpInterventions = new NGroupBox();
            grpMethods = new NGroupBox();
            grpGoals = new NGroupBox();
            grpProblems = new NGroupBox();
            lstProblems = new NCheckedListBox();
            lstGoals = new NCheckedListBox();
            lstMethods = new NCheckedListBox();
            lstInterventions = new NCheckedListBox();
            this.pnlMain.SuspendLayout();
            this.grpInterventions.SuspendLayout();
            this.grpMethods.SuspendLayout();
            this.grpGoals.SuspendLayout();
            this.grpProblems.SuspendLayout();
            base.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 471);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 471);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpProblems);
            this.pnlMain.Controls.Add(this.grpGoals);
            this.pnlMain.Controls.Add(this.grpMethods);
            this.pnlMain.Controls.Add(this.grpInterventions);
            this.pnlMain.Controls.Add(this.btnCreate);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.lblTemplate);
            this.pnlMain.Controls.Add(this.cboTemplate);
            this.pnlMain.Size = new System.Drawing.Size(786, 471);
            this.pnlMain.Paint += pnlMain_Paint;
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 472);
            // 
            // cboTemplate
            // 
            cboTemplate.AssociatedLabel = null;
            cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTemplate.FormattingEnabled = true;
            cboTemplate.IsDirty = false;
            cboTemplate.Location = new System.Drawing.Point(230, 5);
            cboTemplate.Name = "cboTemplate";
            cboTemplate.Required = false;
            cboTemplate.Size = new System.Drawing.Size(538, 21);
            cboTemplate.TabIndex = 5;
            cboTemplate.SelectedIndexChanged += this.cboTemplate_SelectedIndexChanged;
            // 
            // lblTemplate
            // 
            lblTemplate.AssociatedLabel = null;
            lblTemplate.Location = new System.Drawing.Point(10, 8);
            lblTemplate.Name = "lblTemplate";
            lblTemplate.Required = false;
            lblTemplate.Size = new System.Drawing.Size(219, 15);
            lblTemplate.TabIndex = 6;
            lblTemplate.Text = "Please select a Treatment Plan Template:";
            // 
            // btnCreate
            // 
            btnCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCreate.AssociatedLabel = null;
            btnCreate.ButtonFunction = NButton.ButtonType.OK;
            btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCreate.Location = new System.Drawing.Point(618, 444);
            btnCreate.Name = "btnCreate";
            btnCreate.Required = false;
            btnCreate.Size = new System.Drawing.Size(75, 23);
            btnCreate.TabIndex = 9;
            btnCreate.Text = "&Create";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.AssociatedLabel = null;
            btnCancel.ButtonFunction = NButton.ButtonType.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(699, 444);
            btnCancel.Name = "btnCancel";
            btnCancel.Required = false;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cance&l";
            // 
            // grpInterventions
            // 
            grpInterventions.AssociatedLabel = null;
            grpInterventions.CanGrowHorizontally = false;
            grpInterventions.CanGrowVertically = false;
            grpInterventions.Controls.Add(lstInterventions);
            grpInterventions.FixedHeight = 0D;
            grpInterventions.FixedWidth = 0D;
            grpInterventions.HeightFactor = 1D;
            grpInterventions.Location = new System.Drawing.Point(14, 340);
            grpInterventions.Name = "grpInterventions";
            grpInterventions.Required = false;
            grpInterventions.Size = new System.Drawing.Size(760, 102);
            grpInterventions.TabIndex = 15;
            grpInterventions.TabStop = false;
            grpInterventions.Text = "Please select the Intervention(s):";
            grpInterventions.WidthFactor = 1D;
            // 
            // grpMethods
            // 
            grpMethods.AssociatedLabel = null;
            grpMethods.CanGrowHorizontally = false;
            grpMethods.CanGrowVertically = false;
            grpMethods.Controls.Add(lstMethods);
            grpMethods.FixedHeight = 0D;
            grpMethods.FixedWidth = 0D;
            grpMethods.HeightFactor = 1D;
            grpMethods.Location = new System.Drawing.Point(14, 236);
            grpMethods.Name = "grpMethods";
            grpMethods.Required = false;
            grpMethods.Size = new System.Drawing.Size(760, 102);
            grpMethods.TabIndex = 16;
            grpMethods.TabStop = false;
            grpMethods.Text = "Please select the Method(s):";
            grpMethods.WidthFactor = 1D;
            // 
            // grpGoals
            // 
            grpGoals.AssociatedLabel = null;
            grpGoals.CanGrowHorizontally = false;
            grpGoals.CanGrowVertically = false;
            grpGoals.Controls.Add(lstGoals);
            grpGoals.FixedHeight = 0D;
            grpGoals.FixedWidth = 0D;
            grpGoals.HeightFactor = 1D;
            grpGoals.Location = new System.Drawing.Point(14, 131);
            grpGoals.Name = "grpGoals";
            grpGoals.Required = false;
            grpGoals.Size = new System.Drawing.Size(760, 103);
            grpGoals.TabIndex = 17;
            grpGoals.TabStop = false;
            grpGoals.Text = "Please select the Goal(s):";
            grpGoals.WidthFactor = 1D;
            // 
            // grpProblems
            // 
            grpProblems.AssociatedLabel = null;
            grpProblems.CanGrowHorizontally = false;
            grpProblems.CanGrowVertically = false;
            grpProblems.Controls.Add(lstProblems);
            grpProblems.FixedHeight = 0D;
            grpProblems.FixedWidth = 0D;
            grpProblems.HeightFactor = 1D;
            grpProblems.Location = new System.Drawing.Point(14, 26);
            grpProblems.Name = "grpProblems";
            grpProblems.Required = false;
            grpProblems.Size = new System.Drawing.Size(760, 103);
            grpProblems.TabIndex = 18;
            grpProblems.TabStop = false;
            grpProblems.Text = "Please select the Problem(s):";
            grpProblems.WidthFactor = 1D;
            // 
            // lstProblems
            // 
            lstProblems.AssociatedLabel = null;
            lstProblems.CheckOnClick = true;
            lstProblems.Delimiter = ",";
            lstProblems.FormattingEnabled = true;
            lstProblems.IsDirty = false;
            lstProblems.Location = new System.Drawing.Point(11, 19);
            lstProblems.Name = "lstProblems";
            lstProblems.Required = false;
            lstProblems.SelectedIndicesList = "";
            lstProblems.Size = new System.Drawing.Size(743, 79);
            lstProblems.TabIndex = 0;
            lstProblems.SelectedIndexChanged += this.lstProblems_SelectedIndexChanged;
            // 
            // lstGoals
            // 
            lstGoals.AssociatedLabel = null;
            lstGoals.CheckOnClick = true;
            lstGoals.Delimiter = ",";
            lstGoals.FormattingEnabled = true;
            lstGoals.IsDirty = false;
            lstGoals.Location = new System.Drawing.Point(11, 18);
            lstGoals.Name = "lstGoals";
            lstGoals.Required = false;
            lstGoals.SelectedIndicesList = "";
            lstGoals.Size = new System.Drawing.Size(743, 79);
            lstGoals.TabIndex = 1;
            // 
            // lstMethods
            // 
            lstMethods.AssociatedLabel = null;
            lstMethods.CheckOnClick = true;
            lstMethods.Delimiter = ",";
            lstMethods.FormattingEnabled = true;
            lstMethods.IsDirty = false;
            lstMethods.Location = new System.Drawing.Point(11, 19);
            lstMethods.Name = "lstMethods";
            lstMethods.Required = false;
            lstMethods.SelectedIndicesList = "";
            lstMethods.Size = new System.Drawing.Size(743, 79);
            lstMethods.TabIndex = 1;
            // 
            // lstInterventions
            // 
            lstInterventions.AssociatedLabel = null;
            lstInterventions.CheckOnClick = true;
            lstInterventions.Delimiter = ",";
            lstInterventions.FormattingEnabled = true;
            lstInterventions.IsDirty = false;
            lstInterventions.Location = new System.Drawing.Point(11, 17);
            lstInterventions.Name = "lstInterventions";
            lstInterventions.Required = false;
            lstInterventions.SelectedIndicesList = "";
            lstInterventions.Size = new System.Drawing.Size(743, 79);
            lstInterventions.TabIndex = 1;
            // 
            // TxPlanQuickStart
            // 
            Name = "TxPlanQuickStart";
            Size = new System.Drawing.Size(788, 473);
            pnlMain.ResumeLayout(false);
            grpInterventions.ResumeLayout(false);
            grpMethods.ResumeLayout(false);
            grpGoals.ResumeLayout(false);
            grpProblems.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
