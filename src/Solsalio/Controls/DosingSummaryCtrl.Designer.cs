namespace Solsalio.Controls
{
    public partial class DosingSummaryCtrl
    {
        private System.ComponentModel.IContainer components = null;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel nLabel4;
        private Tortara.Framework.Controls.NLabel nLabel5;
        private Tortara.Framework.Controls.NLabel nLabel6;
        private Tortara.Framework.Controls.NLabel lblInventory3;
        private Tortara.Framework.Controls.NLabel lblInventory2;
        private Tortara.Framework.Controls.NLabel lblInventory1;
        private Tortara.Framework.Controls.NLabel lblTotalDoses;
        private Tortara.Framework.Controls.NLabel lblSplitDoses;
        private Tortara.Framework.Controls.NLabel lblTotalTOBottles;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NLabel lblDrugType;
        private Tortara.Framework.Controls.NLabel nLabel16;
        private Tortara.Framework.Controls.NLabel lblSTO;
        private Tortara.Framework.Controls.NLabel lblAddtlInventoryTypes;
        private Tortara.Framework.Controls.NGroupBox grpDosingSummary;
        private Tortara.Framework.Controls.NLabel nLabel12;
        private Tortara.Framework.Controls.NLabel nLabel7;
        private Tortara.Framework.Controls.NLabel nLabel11;
        private Tortara.Framework.Controls.NLabel nLabel10;
        private Tortara.Framework.Controls.NPanel nPanel1;
        private Tortara.Framework.Controls.NLabel nLabel9;
        private Tortara.Framework.Controls.NPanel nPanel3;
        private Tortara.Framework.Controls.NLabel nLabel25;
        private Tortara.Framework.Controls.NLabel lblInventory1Display;
        private Tortara.Framework.Controls.NLabel lblInventory2Display;
        private Tortara.Framework.Controls.NLabel lblInventory3Display;
        private Tortara.Framework.Controls.NLabel nLabel18;
        private Tortara.Framework.Controls.NLabel nLabel17;
        private Tortara.Framework.Controls.NLabel lblBulkMgs;
        private Tortara.Framework.Controls.NLabel lblUnitMgs;
        private Tortara.Framework.Controls.NLabel lblTotalMgs;
        private Tortara.Framework.Controls.NLabel lblInventory3Amount;
        private Tortara.Framework.Controls.NLabel lblInventory1Amount;
        private Tortara.Framework.Controls.NLabel lblInventory2Amount;
        private Tortara.Framework.Controls.NLabel lblTotalUnits;
        private Tortara.Framework.Controls.NLabel nLabel8;
        private Tortara.Framework.Controls.NLabel lblWindowUnits;
        private Tortara.Framework.Controls.NLabel lblInventory3Window;
        private Tortara.Framework.Controls.NLabel lblInventory1Window;
        private Tortara.Framework.Controls.NLabel lblInventory2Window;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDosingSummary = new Tortara.Framework.Controls.NGroupBox();
            this.lblWindowUnits = new Tortara.Framework.Controls.NLabel();
            this.lblInventory3Window = new Tortara.Framework.Controls.NLabel();
            this.lblInventory1Window = new Tortara.Framework.Controls.NLabel();
            this.lblInventory2Window = new Tortara.Framework.Controls.NLabel();
            this.nLabel8 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalUnits = new Tortara.Framework.Controls.NLabel();
            this.lblInventory3Amount = new Tortara.Framework.Controls.NLabel();
            this.lblInventory1Amount = new Tortara.Framework.Controls.NLabel();
            this.lblInventory2Amount = new Tortara.Framework.Controls.NLabel();
            this.lblAddtlInventoryTypes = new Tortara.Framework.Controls.NLabel();
            this.nPanel3 = new Tortara.Framework.Controls.NPanel();
            this.nLabel25 = new Tortara.Framework.Controls.NLabel();
            this.lblInventory1Display = new Tortara.Framework.Controls.NLabel();
            this.nLabel12 = new Tortara.Framework.Controls.NLabel();
            this.lblInventory2Display = new Tortara.Framework.Controls.NLabel();
            this.nLabel9 = new Tortara.Framework.Controls.NLabel();
            this.nLabel7 = new Tortara.Framework.Controls.NLabel();
            this.lblInventory3 = new Tortara.Framework.Controls.NLabel();
            this.lblInventory1 = new Tortara.Framework.Controls.NLabel();
            this.lblInventory3Display = new Tortara.Framework.Controls.NLabel();
            this.lblInventory2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel18 = new Tortara.Framework.Controls.NLabel();
            this.nLabel17 = new Tortara.Framework.Controls.NLabel();
            this.nLabel11 = new Tortara.Framework.Controls.NLabel();
            this.nLabel10 = new Tortara.Framework.Controls.NLabel();
            this.lblBulkMgs = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.lblUnitMgs = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalMgs = new Tortara.Framework.Controls.NLabel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.lblSTO = new Tortara.Framework.Controls.NLabel();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.nLabel16 = new Tortara.Framework.Controls.NLabel();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.lblTotalTOBottles = new Tortara.Framework.Controls.NLabel();
            this.lblTotalDoses = new Tortara.Framework.Controls.NLabel();
            this.lblSplitDoses = new Tortara.Framework.Controls.NLabel();
            this.grpDosingSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDosingSummary
            // 
            this.grpDosingSummary.AssociatedLabel = null;
            this.grpDosingSummary.BackColor = System.Drawing.Color.Transparent;
            this.grpDosingSummary.CanGrowHorizontally = false;
            this.grpDosingSummary.CanGrowVertically = false;
            this.grpDosingSummary.Controls.Add(this.lblWindowUnits);
            this.grpDosingSummary.Controls.Add(this.lblInventory3Window);
            this.grpDosingSummary.Controls.Add(this.lblInventory1Window);
            this.grpDosingSummary.Controls.Add(this.lblInventory2Window);
            this.grpDosingSummary.Controls.Add(this.nLabel8);
            this.grpDosingSummary.Controls.Add(this.lblTotalUnits);
            this.grpDosingSummary.Controls.Add(this.lblInventory3Amount);
            this.grpDosingSummary.Controls.Add(this.lblInventory1Amount);
            this.grpDosingSummary.Controls.Add(this.lblInventory2Amount);
            this.grpDosingSummary.Controls.Add(this.lblAddtlInventoryTypes);
            this.grpDosingSummary.Controls.Add(this.nPanel3);
            this.grpDosingSummary.Controls.Add(this.nLabel25);
            this.grpDosingSummary.Controls.Add(this.lblInventory1Display);
            this.grpDosingSummary.Controls.Add(this.nLabel12);
            this.grpDosingSummary.Controls.Add(this.lblInventory2Display);
            this.grpDosingSummary.Controls.Add(this.nLabel9);
            this.grpDosingSummary.Controls.Add(this.nLabel7);
            this.grpDosingSummary.Controls.Add(this.lblInventory3);
            this.grpDosingSummary.Controls.Add(this.lblInventory1);
            this.grpDosingSummary.Controls.Add(this.lblInventory3Display);
            this.grpDosingSummary.Controls.Add(this.lblInventory2);
            this.grpDosingSummary.Controls.Add(this.nLabel18);
            this.grpDosingSummary.Controls.Add(this.nLabel17);
            this.grpDosingSummary.Controls.Add(this.nLabel11);
            this.grpDosingSummary.Controls.Add(this.nLabel10);
            this.grpDosingSummary.Controls.Add(this.lblBulkMgs);
            this.grpDosingSummary.Controls.Add(this.nPanel1);
            this.grpDosingSummary.Controls.Add(this.lblUnitMgs);
            this.grpDosingSummary.Controls.Add(this.nLabel1);
            this.grpDosingSummary.Controls.Add(this.nLabel2);
            this.grpDosingSummary.Controls.Add(this.lblTotalMgs);
            this.grpDosingSummary.Controls.Add(this.nLabel4);
            this.grpDosingSummary.Controls.Add(this.lblSTO);
            this.grpDosingSummary.Controls.Add(this.nLabel5);
            this.grpDosingSummary.Controls.Add(this.nLabel16);
            this.grpDosingSummary.Controls.Add(this.nLabel6);
            this.grpDosingSummary.Controls.Add(this.lblDrugType);
            this.grpDosingSummary.Controls.Add(this.lblDoseType);
            this.grpDosingSummary.Controls.Add(this.lblTotalTOBottles);
            this.grpDosingSummary.Controls.Add(this.lblTotalDoses);
            this.grpDosingSummary.Controls.Add(this.lblSplitDoses);
            this.grpDosingSummary.FixedHeight = 0D;
            this.grpDosingSummary.FixedWidth = 0D;
            this.grpDosingSummary.HeightFactor = 1D;
            this.grpDosingSummary.Location = new System.Drawing.Point(3, 8);
            this.grpDosingSummary.Name = "grpDosingSummary";
            this.grpDosingSummary.Required = false;
            this.grpDosingSummary.Size = new System.Drawing.Size(281, 285);
            this.grpDosingSummary.TabIndex = 24;
            this.grpDosingSummary.TabStop = false;
            this.grpDosingSummary.Text = "Dosing Summary";
            this.grpDosingSummary.WidthFactor = 1D;
            // 
            // lblWindowUnits
            // 
            this.lblWindowUnits.AssociatedLabel = null;
            this.lblWindowUnits.AutoSize = true;
            this.lblWindowUnits.IsDataLabel = false;
            this.lblWindowUnits.Location = new System.Drawing.Point(5, 246);
            this.lblWindowUnits.Name = "lblWindowUnits";
            this.lblWindowUnits.Required = false;
            this.lblWindowUnits.Size = new System.Drawing.Size(80, 13);
            this.lblWindowUnits.TabIndex = 42;
            this.lblWindowUnits.Text = "Window Count:";
            // 
            // lblInventory3Window
            // 
            this.lblInventory3Window.AssociatedLabel = null;
            this.lblInventory3Window.AutoSize = true;
            this.lblInventory3Window.IsDataLabel = false;
            this.lblInventory3Window.Location = new System.Drawing.Point(220, 246);
            this.lblInventory3Window.Name = "lblInventory3Window";
            this.lblInventory3Window.Required = false;
            this.lblInventory3Window.Size = new System.Drawing.Size(47, 13);
            this.lblInventory3Window.TabIndex = 41;
            this.lblInventory3Window.Text = "Inv3Win";
            // 
            // lblInventory1Window
            // 
            this.lblInventory1Window.AssociatedLabel = null;
            this.lblInventory1Window.AutoSize = true;
            this.lblInventory1Window.IsDataLabel = false;
            this.lblInventory1Window.Location = new System.Drawing.Point(83, 246);
            this.lblInventory1Window.Name = "lblInventory1Window";
            this.lblInventory1Window.Required = false;
            this.lblInventory1Window.Size = new System.Drawing.Size(47, 13);
            this.lblInventory1Window.TabIndex = 39;
            this.lblInventory1Window.Text = "Inv1Win";
            // 
            // lblInventory2Window
            // 
            this.lblInventory2Window.AssociatedLabel = null;
            this.lblInventory2Window.AutoSize = true;
            this.lblInventory2Window.IsDataLabel = false;
            this.lblInventory2Window.Location = new System.Drawing.Point(153, 246);
            this.lblInventory2Window.Name = "lblInventory2Window";
            this.lblInventory2Window.Required = false;
            this.lblInventory2Window.Size = new System.Drawing.Size(47, 13);
            this.lblInventory2Window.TabIndex = 40;
            this.lblInventory2Window.Text = "Inv2Win";
            // 
            // nLabel8
            // 
            this.nLabel8.AssociatedLabel = null;
            this.nLabel8.AutoSize = true;
            this.nLabel8.IsDataLabel = false;
            this.nLabel8.Location = new System.Drawing.Point(5, 203);
            this.nLabel8.Name = "nLabel8";
            this.nLabel8.Required = false;
            this.nLabel8.Size = new System.Drawing.Size(57, 13);
            this.nLabel8.TabIndex = 38;
            this.nLabel8.Text = "Total Mgs:";
            // 
            // lblTotalUnits
            // 
            this.lblTotalUnits.AssociatedLabel = null;
            this.lblTotalUnits.AutoSize = true;
            this.lblTotalUnits.IsDataLabel = false;
            this.lblTotalUnits.Location = new System.Drawing.Point(5, 224);
            this.lblTotalUnits.Name = "lblTotalUnits";
            this.lblTotalUnits.Required = false;
            this.lblTotalUnits.Size = new System.Drawing.Size(65, 13);
            this.lblTotalUnits.TabIndex = 37;
            this.lblTotalUnits.Text = "Total Count:";
            // 
            // lblInventory3Amount
            // 
            this.lblInventory3Amount.AssociatedLabel = null;
            this.lblInventory3Amount.AutoSize = true;
            this.lblInventory3Amount.IsDataLabel = false;
            this.lblInventory3Amount.Location = new System.Drawing.Point(220, 224);
            this.lblInventory3Amount.Name = "lblInventory3Amount";
            this.lblInventory3Amount.Required = false;
            this.lblInventory3Amount.Size = new System.Drawing.Size(46, 13);
            this.lblInventory3Amount.TabIndex = 36;
            this.lblInventory3Amount.Text = "Inv3Amt";
            // 
            // lblInventory1Amount
            // 
            this.lblInventory1Amount.AssociatedLabel = null;
            this.lblInventory1Amount.AutoSize = true;
            this.lblInventory1Amount.IsDataLabel = false;
            this.lblInventory1Amount.Location = new System.Drawing.Point(83, 224);
            this.lblInventory1Amount.Name = "lblInventory1Amount";
            this.lblInventory1Amount.Required = false;
            this.lblInventory1Amount.Size = new System.Drawing.Size(46, 13);
            this.lblInventory1Amount.TabIndex = 34;
            this.lblInventory1Amount.Text = "Inv1Amt";
            // 
            // lblInventory2Amount
            // 
            this.lblInventory2Amount.AssociatedLabel = null;
            this.lblInventory2Amount.AutoSize = true;
            this.lblInventory2Amount.IsDataLabel = false;
            this.lblInventory2Amount.Location = new System.Drawing.Point(153, 224);
            this.lblInventory2Amount.Name = "lblInventory2Amount";
            this.lblInventory2Amount.Required = false;
            this.lblInventory2Amount.Size = new System.Drawing.Size(46, 13);
            this.lblInventory2Amount.TabIndex = 35;
            this.lblInventory2Amount.Text = "Inv2Amt";
            // 
            // lblAddtlInventoryTypes
            // 
            this.lblAddtlInventoryTypes.AssociatedLabel = null;
            this.lblAddtlInventoryTypes.AutoSize = true;
            this.lblAddtlInventoryTypes.ForeColor = System.Drawing.Color.Red;
            this.lblAddtlInventoryTypes.IsDataLabel = false;
            this.lblAddtlInventoryTypes.Location = new System.Drawing.Point(6, 267);
            this.lblAddtlInventoryTypes.Name = "lblAddtlInventoryTypes";
            this.lblAddtlInventoryTypes.Required = false;
            this.lblAddtlInventoryTypes.Size = new System.Drawing.Size(262, 13);
            this.lblAddtlInventoryTypes.TabIndex = 22;
            this.lblAddtlInventoryTypes.Text = "Inventory Discrepency. See Current Dose BreakDown";
            // 
            // nPanel3
            // 
            this.nPanel3.AssociatedLabel = null;
            this.nPanel3.BackColor = System.Drawing.Color.Black;
            this.nPanel3.CanGrowHorizontally = false;
            this.nPanel3.CanGrowVertically = false;
            this.nPanel3.FixedHeight = 0D;
            this.nPanel3.FixedWidth = 0D;
            this.nPanel3.HeightFactor = 1D;
            this.nPanel3.Location = new System.Drawing.Point(9, 177);
            this.nPanel3.Name = "nPanel3";
            this.nPanel3.Required = false;
            this.nPanel3.Size = new System.Drawing.Size(262, 1);
            this.nPanel3.TabIndex = 28;
            this.nPanel3.WidthFactor = 1D;
            // 
            // nLabel25
            // 
            this.nLabel25.AssociatedLabel = null;
            this.nLabel25.AutoSize = true;
            this.nLabel25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel25.IsDataLabel = false;
            this.nLabel25.Location = new System.Drawing.Point(83, 141);
            this.nLabel25.Name = "nLabel25";
            this.nLabel25.Required = false;
            this.nLabel25.Size = new System.Drawing.Size(31, 13);
            this.nLabel25.TabIndex = 33;
            this.nLabel25.Text = "Total";
            // 
            // lblInventory1Display
            // 
            this.lblInventory1Display.AssociatedLabel = null;
            this.lblInventory1Display.AutoSize = true;
            this.lblInventory1Display.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInventory1Display.IsDataLabel = false;
            this.lblInventory1Display.Location = new System.Drawing.Point(83, 181);
            this.lblInventory1Display.Name = "lblInventory1Display";
            this.lblInventory1Display.Required = false;
            this.lblInventory1Display.Size = new System.Drawing.Size(31, 13);
            this.lblInventory1Display.TabIndex = 7;
            this.lblInventory1Display.Text = "Inv1:";
            // 
            // nLabel12
            // 
            this.nLabel12.AssociatedLabel = null;
            this.nLabel12.AutoSize = true;
            this.nLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel12.IsDataLabel = false;
            this.nLabel12.Location = new System.Drawing.Point(83, 141);
            this.nLabel12.Name = "nLabel12";
            this.nLabel12.Required = false;
            this.nLabel12.Size = new System.Drawing.Size(31, 13);
            this.nLabel12.TabIndex = 33;
            this.nLabel12.Text = "Total";
            // 
            // lblInventory2Display
            // 
            this.lblInventory2Display.AssociatedLabel = null;
            this.lblInventory2Display.AutoSize = true;
            this.lblInventory2Display.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInventory2Display.IsDataLabel = false;
            this.lblInventory2Display.Location = new System.Drawing.Point(153, 181);
            this.lblInventory2Display.Name = "lblInventory2Display";
            this.lblInventory2Display.Required = false;
            this.lblInventory2Display.Size = new System.Drawing.Size(31, 13);
            this.lblInventory2Display.TabIndex = 8;
            this.lblInventory2Display.Text = "Inv2:";
            // 
            // nLabel9
            // 
            this.nLabel9.AssociatedLabel = null;
            this.nLabel9.AutoSize = true;
            this.nLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel9.IsDataLabel = false;
            this.nLabel9.Location = new System.Drawing.Point(5, 181);
            this.nLabel9.Name = "nLabel9";
            this.nLabel9.Required = false;
            this.nLabel9.Size = new System.Drawing.Size(61, 13);
            this.nLabel9.TabIndex = 30;
            this.nLabel9.Text = "Breakdown";
            // 
            // nLabel7
            // 
            this.nLabel7.AssociatedLabel = null;
            this.nLabel7.AutoSize = true;
            this.nLabel7.IsDataLabel = false;
            this.nLabel7.Location = new System.Drawing.Point(6, 159);
            this.nLabel7.Name = "nLabel7";
            this.nLabel7.Required = false;
            this.nLabel7.Size = new System.Drawing.Size(64, 13);
            this.nLabel7.TabIndex = 28;
            this.nLabel7.Text = "Mgs. Given:";
            // 
            // lblInventory3
            // 
            this.lblInventory3.AssociatedLabel = null;
            this.lblInventory3.AutoSize = true;
            this.lblInventory3.IsDataLabel = false;
            this.lblInventory3.Location = new System.Drawing.Point(220, 203);
            this.lblInventory3.Name = "lblInventory3";
            this.lblInventory3.Required = false;
            this.lblInventory3.Size = new System.Drawing.Size(51, 13);
            this.lblInventory3.TabIndex = 19;
            this.lblInventory3.Text = "Inv3Data";
            // 
            // lblInventory1
            // 
            this.lblInventory1.AssociatedLabel = null;
            this.lblInventory1.AutoSize = true;
            this.lblInventory1.IsDataLabel = false;
            this.lblInventory1.Location = new System.Drawing.Point(83, 203);
            this.lblInventory1.Name = "lblInventory1";
            this.lblInventory1.Required = false;
            this.lblInventory1.Size = new System.Drawing.Size(51, 13);
            this.lblInventory1.TabIndex = 17;
            this.lblInventory1.Text = "Inv1Data";
            // 
            // lblInventory3Display
            // 
            this.lblInventory3Display.AssociatedLabel = null;
            this.lblInventory3Display.AutoSize = true;
            this.lblInventory3Display.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInventory3Display.IsDataLabel = false;
            this.lblInventory3Display.Location = new System.Drawing.Point(220, 181);
            this.lblInventory3Display.Name = "lblInventory3Display";
            this.lblInventory3Display.Required = false;
            this.lblInventory3Display.Size = new System.Drawing.Size(31, 13);
            this.lblInventory3Display.TabIndex = 9;
            this.lblInventory3Display.Text = "Inv3:";
            // 
            // lblInventory2
            // 
            this.lblInventory2.AssociatedLabel = null;
            this.lblInventory2.AutoSize = true;
            this.lblInventory2.IsDataLabel = false;
            this.lblInventory2.Location = new System.Drawing.Point(153, 203);
            this.lblInventory2.Name = "lblInventory2";
            this.lblInventory2.Required = false;
            this.lblInventory2.Size = new System.Drawing.Size(51, 13);
            this.lblInventory2.TabIndex = 18;
            this.lblInventory2.Text = "Inv2Data";
            // 
            // nLabel18
            // 
            this.nLabel18.AssociatedLabel = null;
            this.nLabel18.AutoSize = true;
            this.nLabel18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel18.IsDataLabel = false;
            this.nLabel18.Location = new System.Drawing.Point(220, 141);
            this.nLabel18.Name = "nLabel18";
            this.nLabel18.Required = false;
            this.nLabel18.Size = new System.Drawing.Size(26, 13);
            this.nLabel18.TabIndex = 32;
            this.nLabel18.Text = "Unit";
            // 
            // nLabel17
            // 
            this.nLabel17.AssociatedLabel = null;
            this.nLabel17.AutoSize = true;
            this.nLabel17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel17.IsDataLabel = false;
            this.nLabel17.Location = new System.Drawing.Point(153, 141);
            this.nLabel17.Name = "nLabel17";
            this.nLabel17.Required = false;
            this.nLabel17.Size = new System.Drawing.Size(28, 13);
            this.nLabel17.TabIndex = 31;
            this.nLabel17.Text = "Bulk";
            // 
            // nLabel11
            // 
            this.nLabel11.AssociatedLabel = null;
            this.nLabel11.AutoSize = true;
            this.nLabel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel11.IsDataLabel = false;
            this.nLabel11.Location = new System.Drawing.Point(220, 141);
            this.nLabel11.Name = "nLabel11";
            this.nLabel11.Required = false;
            this.nLabel11.Size = new System.Drawing.Size(26, 13);
            this.nLabel11.TabIndex = 32;
            this.nLabel11.Text = "Unit";
            // 
            // nLabel10
            // 
            this.nLabel10.AssociatedLabel = null;
            this.nLabel10.AutoSize = true;
            this.nLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel10.IsDataLabel = false;
            this.nLabel10.Location = new System.Drawing.Point(153, 141);
            this.nLabel10.Name = "nLabel10";
            this.nLabel10.Required = false;
            this.nLabel10.Size = new System.Drawing.Size(28, 13);
            this.nLabel10.TabIndex = 31;
            this.nLabel10.Text = "Bulk";
            // 
            // lblBulkMgs
            // 
            this.lblBulkMgs.AssociatedLabel = null;
            this.lblBulkMgs.AutoSize = true;
            this.lblBulkMgs.IsDataLabel = false;
            this.lblBulkMgs.Location = new System.Drawing.Point(152, 159);
            this.lblBulkMgs.Name = "lblBulkMgs";
            this.lblBulkMgs.Required = false;
            this.lblBulkMgs.Size = new System.Drawing.Size(28, 13);
            this.lblBulkMgs.TabIndex = 25;
            this.lblBulkMgs.Text = "Bulk";
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Black;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(9, 137);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(262, 1);
            this.nPanel1.TabIndex = 27;
            this.nPanel1.WidthFactor = 1D;
            // 
            // lblUnitMgs
            // 
            this.lblUnitMgs.AssociatedLabel = null;
            this.lblUnitMgs.AutoSize = true;
            this.lblUnitMgs.IsDataLabel = false;
            this.lblUnitMgs.Location = new System.Drawing.Point(220, 159);
            this.lblUnitMgs.Name = "lblUnitMgs";
            this.lblUnitMgs.Required = false;
            this.lblUnitMgs.Size = new System.Drawing.Size(26, 13);
            this.lblUnitMgs.TabIndex = 26;
            this.lblUnitMgs.Text = "Unit";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(6, 16);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(60, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Drug Type:";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(5, 37);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(99, 13);
            this.nLabel2.TabIndex = 1;
            this.nLabel2.Text = "Primary Dose Type:";
            // 
            // lblTotalMgs
            // 
            this.lblTotalMgs.AssociatedLabel = null;
            this.lblTotalMgs.AutoSize = true;
            this.lblTotalMgs.IsDataLabel = false;
            this.lblTotalMgs.Location = new System.Drawing.Point(83, 159);
            this.lblTotalMgs.Name = "lblTotalMgs";
            this.lblTotalMgs.Required = false;
            this.lblTotalMgs.Size = new System.Drawing.Size(31, 13);
            this.lblTotalMgs.TabIndex = 12;
            this.lblTotalMgs.Text = "Total";
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(5, 79);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(126, 13);
            this.nLabel4.TabIndex = 3;
            this.nLabel4.Text = "TO Dispensed to Patient:";
            // 
            // lblSTO
            // 
            this.lblSTO.AssociatedLabel = null;
            this.lblSTO.AutoSize = true;
            this.lblSTO.IsDataLabel = false;
            this.lblSTO.Location = new System.Drawing.Point(152, 100);
            this.lblSTO.Name = "lblSTO";
            this.lblSTO.Required = false;
            this.lblSTO.Size = new System.Drawing.Size(55, 13);
            this.lblSTO.TabIndex = 21;
            this.lblSTO.Text = "STO Data";
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.AutoSize = true;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(6, 121);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(130, 13);
            this.nLabel5.TabIndex = 4;
            this.nLabel5.Text = "Patient Given Split Doses:";
            // 
            // nLabel16
            // 
            this.nLabel16.AssociatedLabel = null;
            this.nLabel16.AutoSize = true;
            this.nLabel16.IsDataLabel = false;
            this.nLabel16.Location = new System.Drawing.Point(6, 100);
            this.nLabel16.Name = "nLabel16";
            this.nLabel16.Required = false;
            this.nLabel16.Size = new System.Drawing.Size(93, 13);
            this.nLabel16.TabIndex = 20;
            this.nLabel16.Text = "Special Takeouts:";
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(5, 58);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(141, 13);
            this.nLabel6.TabIndex = 5;
            this.nLabel6.Text = "Doses Dispensed to Patient:";
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.AutoSize = true;
            this.lblDrugType.IsDataLabel = false;
            this.lblDrugType.Location = new System.Drawing.Point(152, 16);
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            this.lblDrugType.Size = new System.Drawing.Size(83, 13);
            this.lblDrugType.TabIndex = 10;
            this.lblDrugType.Text = "Drug Type Data";
            // 
            // lblDoseType
            // 
            this.lblDoseType.AssociatedLabel = null;
            this.lblDoseType.AutoSize = true;
            this.lblDoseType.IsDataLabel = false;
            this.lblDoseType.Location = new System.Drawing.Point(152, 37);
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            this.lblDoseType.Size = new System.Drawing.Size(85, 13);
            this.lblDoseType.TabIndex = 11;
            this.lblDoseType.Text = "Dose Type Data";
            // 
            // lblTotalTOBottles
            // 
            this.lblTotalTOBottles.AssociatedLabel = null;
            this.lblTotalTOBottles.AutoSize = true;
            this.lblTotalTOBottles.IsDataLabel = false;
            this.lblTotalTOBottles.Location = new System.Drawing.Point(152, 79);
            this.lblTotalTOBottles.Name = "lblTotalTOBottles";
            this.lblTotalTOBottles.Required = false;
            this.lblTotalTOBottles.Size = new System.Drawing.Size(69, 13);
            this.lblTotalTOBottles.TabIndex = 13;
            this.lblTotalTOBottles.Text = "TotalTOData";
            // 
            // lblTotalDoses
            // 
            this.lblTotalDoses.AssociatedLabel = null;
            this.lblTotalDoses.AutoSize = true;
            this.lblTotalDoses.IsDataLabel = false;
            this.lblTotalDoses.Location = new System.Drawing.Point(152, 58);
            this.lblTotalDoses.Name = "lblTotalDoses";
            this.lblTotalDoses.Required = false;
            this.lblTotalDoses.Size = new System.Drawing.Size(79, 13);
            this.lblTotalDoses.TabIndex = 15;
            this.lblTotalDoses.Text = "TotalDoseData";
            // 
            // lblSplitDoses
            // 
            this.lblSplitDoses.AssociatedLabel = null;
            this.lblSplitDoses.AutoSize = true;
            this.lblSplitDoses.IsDataLabel = false;
            this.lblSplitDoses.Location = new System.Drawing.Point(152, 121);
            this.lblSplitDoses.Name = "lblSplitDoses";
            this.lblSplitDoses.Required = false;
            this.lblSplitDoses.Size = new System.Drawing.Size(108, 13);
            this.lblSplitDoses.TabIndex = 14;
            this.lblSplitDoses.Text = "GivenSplitDosesData";
            // 
            // DosingSummaryCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpDosingSummary);
            this.Name = "DosingSummaryCtrl";
            this.Size = new System.Drawing.Size(292, 299);
            this.grpDosingSummary.ResumeLayout(false);
            this.grpDosingSummary.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
