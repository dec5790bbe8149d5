using Maintain = Solsalio.Client.Maintain;

namespace Solsalio.Client
{
    partial class Pharmacy_Prescription_Panel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.grpDoseSchedule = new Tortara.Framework.Controls.NGroupBox();
            this.nGroupBox_WeeklySchedule = new Tortara.Framework.Controls.NGroupBox();
            this.chkDaysSaturday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysFriday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysThursday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysWednesday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysTuesday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysMonday = new Tortara.Framework.Controls.NCheckBox();
            this.chkDaysSunday = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel12 = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox_XXDaysSchedule = new Tortara.Framework.Controls.NGroupBox();
            this.txtXXDays = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblDoseEvery = new Tortara.Framework.Controls.NLabel();
            this.nLabel9 = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox_ScheduleType = new Tortara.Framework.Controls.NPanel();
            this.nLabel_PhaseType = new Tortara.Framework.Controls.NLabel();
            this.cboPhaseType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel_ScheduleType = new Tortara.Framework.Controls.NLabel();
            this.cboScheduleType = new Tortara.Framework.Controls.NStandardCombo();
            this.nGroupBox_PrescriptionDispensingOptions = new Tortara.Framework.Controls.NGroupBox();
            this.chkSplitClinicOnly = new Tortara.Framework.Controls.NCheckBox();
            this.chkDoseInClinic = new Tortara.Framework.Controls.NCheckBox();
            this.chkMultiDoseBottle = new Tortara.Framework.Controls.NCheckBox();
            this.nRightPanel = new Tortara.Framework.Controls.NPanel();
            this.nGroupBox_PrescriptionDispensingRequirements = new Tortara.Framework.Controls.NGroupBox();
            this.chk_Supervised = new Tortara.Framework.Controls.NCheckBox();
            this.prescription_grid = new Pharmacy_Prescription_Grid();
            this.pnlNewSave = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.nPanel_PrescriptionType = new Tortara.Framework.Controls.NPanel();
            this.prescriptionDetailsPanel = new Maintain();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnSuspend = new Tortara.Framework.Controls.NButton();
            this.btnSignOff = new Tortara.Framework.Controls.NButton();
            this.btnDispense = new Tortara.Framework.Controls.NButton();
            this.btnTerminate = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.grpDoseSchedule.SuspendLayout();
            this.nGroupBox_WeeklySchedule.SuspendLayout();
            this.nGroupBox_XXDaysSchedule.SuspendLayout();
            this.nGroupBox_ScheduleType.SuspendLayout();
            this.nGroupBox_PrescriptionDispensingOptions.SuspendLayout();
            this.nRightPanel.SuspendLayout();
            this.nGroupBox_PrescriptionDispensingRequirements.SuspendLayout();
            this.pnlNewSave.SuspendLayout();
            this.nPanel_PrescriptionType.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.prescription_grid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlNewSave);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 2, 8, 2);
            // 
            // grpDoseSchedule
            // 
            this.grpDoseSchedule.AssociatedLabel = null;
            this.grpDoseSchedule.CanGrowHorizontally = false;
            this.grpDoseSchedule.CanGrowVertically = false;
            this.grpDoseSchedule.Controls.Add(this.nGroupBox_WeeklySchedule);
            this.grpDoseSchedule.Controls.Add(this.nGroupBox_XXDaysSchedule);
            this.grpDoseSchedule.Controls.Add(this.nGroupBox_ScheduleType);
            this.grpDoseSchedule.FixedHeight = 0D;
            this.grpDoseSchedule.FixedWidth = 0D;
            this.grpDoseSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDoseSchedule.HeightFactor = 1D;
            this.grpDoseSchedule.Location = new System.Drawing.Point(5, 6);
            this.grpDoseSchedule.Name = "grpDoseSchedule";
            this.grpDoseSchedule.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.grpDoseSchedule.Required = false;
            this.grpDoseSchedule.Size = new System.Drawing.Size(238, 161);
            this.grpDoseSchedule.TabIndex = 3;
            this.grpDoseSchedule.TabStop = false;
            this.grpDoseSchedule.Text = "Dispensing Schedule";
            this.grpDoseSchedule.WidthFactor = 1D;
            // 
            // nGroupBox_WeeklySchedule
            // 
            this.nGroupBox_WeeklySchedule.AssociatedLabel = null;
            this.nGroupBox_WeeklySchedule.CanGrowHorizontally = false;
            this.nGroupBox_WeeklySchedule.CanGrowVertically = false;
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysSaturday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysFriday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysThursday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysWednesday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysTuesday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysMonday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.chkDaysSunday);
            this.nGroupBox_WeeklySchedule.Controls.Add(this.nLabel12);
            this.nGroupBox_WeeklySchedule.FixedHeight = 0D;
            this.nGroupBox_WeeklySchedule.FixedWidth = 0D;
            this.nGroupBox_WeeklySchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nGroupBox_WeeklySchedule.HeightFactor = 1D;
            this.nGroupBox_WeeklySchedule.Location = new System.Drawing.Point(5, 65);
            this.nGroupBox_WeeklySchedule.Name = "nGroupBox_WeeklySchedule";
            this.nGroupBox_WeeklySchedule.Required = false;
            this.nGroupBox_WeeklySchedule.Size = new System.Drawing.Size(228, 90);
            this.nGroupBox_WeeklySchedule.TabIndex = 2;
            this.nGroupBox_WeeklySchedule.TabStop = false;
            this.nGroupBox_WeeklySchedule.Text = "Weekly Schedule:";
            this.nGroupBox_WeeklySchedule.WidthFactor = 1D;
            // 
            // chkDaysSaturday
            // 
            this.chkDaysSaturday.AssociatedLabel = null;
            this.chkDaysSaturday.Enabled = false;
            this.chkDaysSaturday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysSaturday.IsDirty = false;
            this.chkDaysSaturday.Location = new System.Drawing.Point(154, 52);
            this.chkDaysSaturday.Name = "chkDaysSaturday";
            this.chkDaysSaturday.Required = false;
            this.chkDaysSaturday.Size = new System.Drawing.Size(70, 17);
            this.chkDaysSaturday.TabIndex = 47;
            this.chkDaysSaturday.Text = "Saturday";
            this.chkDaysSaturday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // chkDaysFriday
            // 
            this.chkDaysFriday.AssociatedLabel = null;
            this.chkDaysFriday.Enabled = false;
            this.chkDaysFriday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysFriday.IsDirty = false;
            this.chkDaysFriday.Location = new System.Drawing.Point(154, 35);
            this.chkDaysFriday.Name = "chkDaysFriday";
            this.chkDaysFriday.Required = false;
            this.chkDaysFriday.Size = new System.Drawing.Size(70, 17);
            this.chkDaysFriday.TabIndex = 46;
            this.chkDaysFriday.Text = "Friday";
            this.chkDaysFriday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // chkDaysThursday
            // 
            this.chkDaysThursday.AssociatedLabel = null;
            this.chkDaysThursday.Enabled = false;
            this.chkDaysThursday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysThursday.IsDirty = false;
            this.chkDaysThursday.Location = new System.Drawing.Point(72, 52);
            this.chkDaysThursday.Name = "chkDaysThursday";
            this.chkDaysThursday.Required = false;
            this.chkDaysThursday.Size = new System.Drawing.Size(84, 17);
            this.chkDaysThursday.TabIndex = 45;
            this.chkDaysThursday.Text = "Thursday";
            this.chkDaysThursday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // chkDaysWednesday
            // 
            this.chkDaysWednesday.AssociatedLabel = null;
            this.chkDaysWednesday.Enabled = false;
            this.chkDaysWednesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysWednesday.IsDirty = false;
            this.chkDaysWednesday.Location = new System.Drawing.Point(72, 35);
            this.chkDaysWednesday.Name = "chkDaysWednesday";
            this.chkDaysWednesday.Required = false;
            this.chkDaysWednesday.Size = new System.Drawing.Size(84, 17);
            this.chkDaysWednesday.TabIndex = 44;
            this.chkDaysWednesday.Text = "Wednesday";
            this.chkDaysWednesday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // chkDaysTuesday
            // 
            this.chkDaysTuesday.AssociatedLabel = null;
            this.chkDaysTuesday.Enabled = false;
            this.chkDaysTuesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysTuesday.IsDirty = true;
            this.chkDaysTuesday.Location = new System.Drawing.Point(9, 69);
            this.chkDaysTuesday.Name = "chkDaysTuesday";
            this.chkDaysTuesday.Required = false;
            this.chkDaysTuesday.Size = new System.Drawing.Size(84, 17);
            this.chkDaysTuesday.TabIndex = 43;
            this.chkDaysTuesday.Text = "Tuesday";
            this.chkDaysTuesday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // chkDaysMonday
            // 
            this.chkDaysMonday.AssociatedLabel = null;
            this.chkDaysMonday.Enabled = false;
            this.chkDaysMonday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysMonday.IsDirty = false;
            this.chkDaysMonday.Location = new System.Drawing.Point(9, 52);
            this.chkDaysMonday.Name = "chkDaysMonday";
            this.chkDaysMonday.Required = false;
            this.chkDaysMonday.Size = new System.Drawing.Size(84, 17);
            this.chkDaysMonday.TabIndex = 42;
            this.chkDaysMonday.Text = "Monday";
            this.chkDaysMonday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // chkDaysSunday
            // 
            this.chkDaysSunday.AssociatedLabel = null;
            this.chkDaysSunday.Enabled = false;
            this.chkDaysSunday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDaysSunday.IsDirty = true;
            this.chkDaysSunday.Location = new System.Drawing.Point(9, 35);
            this.chkDaysSunday.Name = "chkDaysSunday";
            this.chkDaysSunday.Required = false;
            this.chkDaysSunday.Size = new System.Drawing.Size(84, 17);
            this.chkDaysSunday.TabIndex = 41;
            this.chkDaysSunday.Text = "Sunday";
            this.chkDaysSunday.CheckedChanged += new System.EventHandler(this.chkDays_CheckedChanged);
            // 
            // nLabel12
            // 
            this.nLabel12.AssociatedLabel = null;
            this.nLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.nLabel12.ForeColor = System.Drawing.Color.Black;
            this.nLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nLabel12.IsDataLabel = false;
            this.nLabel12.Location = new System.Drawing.Point(6, 17);
            this.nLabel12.Name = "nLabel12";
            this.nLabel12.Required = false;
            this.nLabel12.Size = new System.Drawing.Size(205, 13);
            this.nLabel12.TabIndex = 0;
            this.nLabel12.Text = "Days Patient Picks up Doses:";
            // 
            // nGroupBox_XXDaysSchedule
            // 
            this.nGroupBox_XXDaysSchedule.AssociatedLabel = null;
            this.nGroupBox_XXDaysSchedule.CanGrowHorizontally = false;
            this.nGroupBox_XXDaysSchedule.CanGrowVertically = false;
            this.nGroupBox_XXDaysSchedule.Controls.Add(this.txtXXDays);
            this.nGroupBox_XXDaysSchedule.Controls.Add(this.nLabel9);
            this.nGroupBox_XXDaysSchedule.Controls.Add(this.lblDoseEvery);
            this.nGroupBox_XXDaysSchedule.FixedHeight = 0D;
            this.nGroupBox_XXDaysSchedule.FixedWidth = 0D;
            this.nGroupBox_XXDaysSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nGroupBox_XXDaysSchedule.HeightFactor = 1D;
            this.nGroupBox_XXDaysSchedule.Location = new System.Drawing.Point(5, 65);
            this.nGroupBox_XXDaysSchedule.Name = "nGroupBox_XXDaysSchedule";
            this.nGroupBox_XXDaysSchedule.Padding = new System.Windows.Forms.Padding(8);
            this.nGroupBox_XXDaysSchedule.Required = false;
            this.nGroupBox_XXDaysSchedule.Size = new System.Drawing.Size(228, 90);
            this.nGroupBox_XXDaysSchedule.TabIndex = 5;
            this.nGroupBox_XXDaysSchedule.TabStop = false;
            this.nGroupBox_XXDaysSchedule.Text = "Every XX Days:";
            this.nGroupBox_XXDaysSchedule.Visible = false;
            this.nGroupBox_XXDaysSchedule.WidthFactor = 1D;
            // 
            // txtXXDays
            // 
            this.txtXXDays.AllowNegative = false;
            this.txtXXDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtXXDays.AssociatedLabel = this.lblDoseEvery;
            this.txtXXDays.ForceDecimals = false;
            this.txtXXDays.HiddenText = "";
            this.txtXXDays.IsDirty = false;
            this.txtXXDays.Location = new System.Drawing.Point(98, 36);
            this.txtXXDays.MaxValue = 2147483647D;
            this.txtXXDays.MinValue = 0D;
            this.txtXXDays.Name = "txtXXDays";
            this.txtXXDays.NumberOfDecimalDigits = 2;
            this.txtXXDays.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtXXDays.Required = true;
            this.txtXXDays.ShowCutCopyPasteContextMenu = false;
            this.txtXXDays.Size = new System.Drawing.Size(51, 19);
            this.txtXXDays.TabIndex = 48;
            this.txtXXDays.UnderlineYOffset = 0;
            // 
            // lblDoseEvery
            // 
            this.lblDoseEvery.AssociatedLabel = null;
            this.lblDoseEvery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDoseEvery.IsDataLabel = false;
            this.lblDoseEvery.Location = new System.Drawing.Point(7, 31);
            this.lblDoseEvery.Name = "lblDoseEvery";
            this.lblDoseEvery.Required = false;
            this.lblDoseEvery.Size = new System.Drawing.Size(99, 51);
            this.lblDoseEvery.TabIndex = 0;
            this.lblDoseEvery.Text = "Patient Receives Doses Every:";
            // 
            // nLabel9
            // 
            this.nLabel9.AssociatedLabel = null;
            this.nLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nLabel9.IsDataLabel = false;
            this.nLabel9.Location = new System.Drawing.Point(151, 39);
            this.nLabel9.Name = "nLabel9";
            this.nLabel9.Required = false;
            this.nLabel9.Size = new System.Drawing.Size(32, 13);
            this.nLabel9.TabIndex = 2;
            this.nLabel9.Text = "Days";
            // 
            // nGroupBox_ScheduleType
            // 
            this.nGroupBox_ScheduleType.AssociatedLabel = null;
            this.nGroupBox_ScheduleType.BackColor = System.Drawing.Color.Transparent;
            this.nGroupBox_ScheduleType.CanGrowHorizontally = false;
            this.nGroupBox_ScheduleType.CanGrowVertically = false;
            this.nGroupBox_ScheduleType.Controls.Add(this.nLabel_PhaseType);
            this.nGroupBox_ScheduleType.Controls.Add(this.cboPhaseType);
            this.nGroupBox_ScheduleType.Controls.Add(this.nLabel_ScheduleType);
            this.nGroupBox_ScheduleType.Controls.Add(this.cboScheduleType);
            this.nGroupBox_ScheduleType.Dock = System.Windows.Forms.DockStyle.Top;
            this.nGroupBox_ScheduleType.FixedHeight = 0D;
            this.nGroupBox_ScheduleType.FixedWidth = 0D;
            this.nGroupBox_ScheduleType.HeightFactor = 1D;
            this.nGroupBox_ScheduleType.Location = new System.Drawing.Point(5, 13);
            this.nGroupBox_ScheduleType.Name = "nGroupBox_ScheduleType";
            this.nGroupBox_ScheduleType.Required = false;
            this.nGroupBox_ScheduleType.Size = new System.Drawing.Size(228, 52);
            this.nGroupBox_ScheduleType.TabIndex = 1;
            this.nGroupBox_ScheduleType.WidthFactor = 1D;
            // 
            // nLabel_PhaseType
            // 
            this.nLabel_PhaseType.AssociatedLabel = null;
            this.nLabel_PhaseType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel_PhaseType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nLabel_PhaseType.IsDataLabel = false;
            this.nLabel_PhaseType.Location = new System.Drawing.Point(6, 31);
            this.nLabel_PhaseType.Name = "nLabel_PhaseType";
            this.nLabel_PhaseType.Required = false;
            this.nLabel_PhaseType.Size = new System.Drawing.Size(84, 13);
            this.nLabel_PhaseType.TabIndex = 41;
            this.nLabel_PhaseType.Text = "Phase Type:";
            // 
            // cboPhaseType
            // 
            this.cboPhaseType.AssociatedLabel = this.nLabel_PhaseType;
            this.cboPhaseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPhaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhaseType.FormattingEnabled = true;
            this.cboPhaseType.IsDirty = false;
            this.cboPhaseType.Location = new System.Drawing.Point(93, 28);
            this.cboPhaseType.Name = "cboPhaseType";
            this.cboPhaseType.Required = true;
            this.cboPhaseType.Size = new System.Drawing.Size(135, 21);
            this.cboPhaseType.TabIndex = 42;
            // 
            // nLabel_ScheduleType
            // 
            this.nLabel_ScheduleType.AssociatedLabel = null;
            this.nLabel_ScheduleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel_ScheduleType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nLabel_ScheduleType.IsDataLabel = false;
            this.nLabel_ScheduleType.Location = new System.Drawing.Point(6, 8);
            this.nLabel_ScheduleType.Name = "nLabel_ScheduleType";
            this.nLabel_ScheduleType.Required = false;
            this.nLabel_ScheduleType.Size = new System.Drawing.Size(84, 13);
            this.nLabel_ScheduleType.TabIndex = 5;
            this.nLabel_ScheduleType.Text = "Schedule Type:";
            // 
            // cboScheduleType
            // 
            this.cboScheduleType.AssociatedLabel = this.nLabel_ScheduleType;
            this.cboScheduleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScheduleType.FormattingEnabled = true;
            this.cboScheduleType.IsDirty = false;
            this.cboScheduleType.Location = new System.Drawing.Point(93, 5);
            this.cboScheduleType.Name = "cboScheduleType";
            this.cboScheduleType.Required = true;
            this.cboScheduleType.Size = new System.Drawing.Size(135, 21);
            this.cboScheduleType.TabIndex = 40;
            this.cboScheduleType.SelectedIndexChanged += new System.EventHandler(this.cboScheduleType_SelectedIndexChanged);
            // 
            // nGroupBox_PrescriptionDispensingOptions
            // 
            this.nGroupBox_PrescriptionDispensingOptions.AssociatedLabel = null;
            this.nGroupBox_PrescriptionDispensingOptions.CanGrowHorizontally = false;
            this.nGroupBox_PrescriptionDispensingOptions.CanGrowVertically = false;
            this.nGroupBox_PrescriptionDispensingOptions.Controls.Add(this.chkSplitClinicOnly);
            this.nGroupBox_PrescriptionDispensingOptions.Controls.Add(this.chkDoseInClinic);
            this.nGroupBox_PrescriptionDispensingOptions.Controls.Add(this.chkMultiDoseBottle);
            this.nGroupBox_PrescriptionDispensingOptions.FixedHeight = 0D;
            this.nGroupBox_PrescriptionDispensingOptions.FixedWidth = 0D;
            this.nGroupBox_PrescriptionDispensingOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nGroupBox_PrescriptionDispensingOptions.HeightFactor = 1D;
            this.nGroupBox_PrescriptionDispensingOptions.Location = new System.Drawing.Point(5, 220);
            this.nGroupBox_PrescriptionDispensingOptions.Name = "nGroupBox_PrescriptionDispensingOptions";
            this.nGroupBox_PrescriptionDispensingOptions.Padding = new System.Windows.Forms.Padding(8, 5, 8, 5);
            this.nGroupBox_PrescriptionDispensingOptions.Required = false;
            this.nGroupBox_PrescriptionDispensingOptions.Size = new System.Drawing.Size(238, 78);
            this.nGroupBox_PrescriptionDispensingOptions.TabIndex = 4;
            this.nGroupBox_PrescriptionDispensingOptions.TabStop = false;
            this.nGroupBox_PrescriptionDispensingOptions.Text = "Patient Dispensing Requirements";
            this.nGroupBox_PrescriptionDispensingOptions.WidthFactor = 1D;
            // 
            // chkSplitClinicOnly
            // 
            this.chkSplitClinicOnly.AssociatedLabel = null;
            this.chkSplitClinicOnly.AutoSize = true;
            this.chkSplitClinicOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSplitClinicOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSplitClinicOnly.IsDirty = false;
            this.chkSplitClinicOnly.Location = new System.Drawing.Point(14, 55);
            this.chkSplitClinicOnly.Name = "chkSplitClinicOnly";
            this.chkSplitClinicOnly.Required = false;
            this.chkSplitClinicOnly.Size = new System.Drawing.Size(162, 17);
            this.chkSplitClinicOnly.TabIndex = 52;
            this.chkSplitClinicOnly.Text = "No splits for non pickup days";
            // 
            // chkDoseInClinic
            // 
            this.chkDoseInClinic.AssociatedLabel = null;
            this.chkDoseInClinic.AutoSize = true;
            this.chkDoseInClinic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDoseInClinic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDoseInClinic.IsDirty = false;
            this.chkDoseInClinic.Location = new System.Drawing.Point(14, 37);
            this.chkDoseInClinic.Name = "chkDoseInClinic";
            this.chkDoseInClinic.Required = false;
            this.chkDoseInClinic.Size = new System.Drawing.Size(148, 17);
            this.chkDoseInClinic.TabIndex = 51;
            this.chkDoseInClinic.Text = "Supervised in-house splits";
            // 
            // chkMultiDoseBottle
            // 
            this.chkMultiDoseBottle.AssociatedLabel = null;
            this.chkMultiDoseBottle.AutoSize = true;
            this.chkMultiDoseBottle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMultiDoseBottle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkMultiDoseBottle.IsDirty = false;
            this.chkMultiDoseBottle.Location = new System.Drawing.Point(14, 19);
            this.chkMultiDoseBottle.Name = "chkMultiDoseBottle";
            this.chkMultiDoseBottle.Required = false;
            this.chkMultiDoseBottle.Size = new System.Drawing.Size(196, 17);
            this.chkMultiDoseBottle.TabIndex = 50;
            this.chkMultiDoseBottle.Text = "Multiple takehomes in a single bottle";
            // 
            // nRightPanel
            // 
            this.nRightPanel.AssociatedLabel = null;
            this.nRightPanel.BackColor = System.Drawing.Color.Transparent;
            this.nRightPanel.CanGrowHorizontally = false;
            this.nRightPanel.CanGrowVertically = false;
            this.nRightPanel.Controls.Add(this.grpDoseSchedule);
            this.nRightPanel.Controls.Add(this.nGroupBox_PrescriptionDispensingRequirements);
            this.nRightPanel.Controls.Add(this.nGroupBox_PrescriptionDispensingOptions);
            this.nRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.nRightPanel.FixedHeight = 0D;
            this.nRightPanel.FixedWidth = 0D;
            this.nRightPanel.HeightFactor = 1D;
            this.nRightPanel.Location = new System.Drawing.Point(520, 0);
            this.nRightPanel.Name = "nRightPanel";
            this.nRightPanel.Padding = new System.Windows.Forms.Padding(5);
            this.nRightPanel.Required = false;
            this.nRightPanel.Size = new System.Drawing.Size(248, 305);
            this.nRightPanel.TabIndex = 4;
            this.nRightPanel.WidthFactor = 1D;
            // 
            // nGroupBox_PrescriptionDispensingRequirements
            // 
            this.nGroupBox_PrescriptionDispensingRequirements.AssociatedLabel = null;
            this.nGroupBox_PrescriptionDispensingRequirements.CanGrowHorizontally = false;
            this.nGroupBox_PrescriptionDispensingRequirements.CanGrowVertically = false;
            this.nGroupBox_PrescriptionDispensingRequirements.Controls.Add(this.chk_Supervised);
            this.nGroupBox_PrescriptionDispensingRequirements.FixedHeight = 0D;
            this.nGroupBox_PrescriptionDispensingRequirements.FixedWidth = 0D;
            this.nGroupBox_PrescriptionDispensingRequirements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nGroupBox_PrescriptionDispensingRequirements.HeightFactor = 1D;
            this.nGroupBox_PrescriptionDispensingRequirements.Location = new System.Drawing.Point(5, 173);
            this.nGroupBox_PrescriptionDispensingRequirements.Name = "nGroupBox_PrescriptionDispensingRequirements";
            this.nGroupBox_PrescriptionDispensingRequirements.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
            this.nGroupBox_PrescriptionDispensingRequirements.Required = false;
            this.nGroupBox_PrescriptionDispensingRequirements.Size = new System.Drawing.Size(238, 44);
            this.nGroupBox_PrescriptionDispensingRequirements.TabIndex = 3;
            this.nGroupBox_PrescriptionDispensingRequirements.TabStop = false;
            this.nGroupBox_PrescriptionDispensingRequirements.Text = "Prescription Dispensing Requirements";
            this.nGroupBox_PrescriptionDispensingRequirements.WidthFactor = 1D;
            // 
            // chk_Supervised
            // 
            this.chk_Supervised.AssociatedLabel = null;
            this.chk_Supervised.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_Supervised.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chk_Supervised.IsDirty = false;
            this.chk_Supervised.Location = new System.Drawing.Point(14, 19);
            this.chk_Supervised.Name = "chk_Supervised";
            this.chk_Supervised.Required = false;
            this.chk_Supervised.Size = new System.Drawing.Size(192, 17);
            this.chk_Supervised.TabIndex = 49;
            this.chk_Supervised.Text = "Supervised Inhouse Doses";
            // 
            // prescription_grid
            // 
            this.prescription_grid.BackColor = System.Drawing.Color.Transparent;
            this.prescription_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prescription_grid.Location = new System.Drawing.Point(8, 2);
            this.prescription_grid.Name = "prescription_grid";
            this.prescription_grid.Padding = new System.Windows.Forms.Padding(2);
            this.prescription_grid.Size = new System.Drawing.Size(768, 114);
            this.prescription_grid.TabIndex = 1;
            // 
            // pnlNewSave
            // 
            this.pnlNewSave.AssociatedLabel = null;
            this.pnlNewSave.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewSave.CanGrowHorizontally = false;
            this.pnlNewSave.CanGrowVertically = false;
            this.pnlNewSave.Controls.Add(this.lblRequired);
            this.pnlNewSave.Controls.Add(this.btnCancel);
            this.pnlNewSave.Controls.Add(this.btnSave);
            this.pnlNewSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewSave.FixedHeight = 0D;
            this.pnlNewSave.FixedWidth = 0D;
            this.pnlNewSave.HeightFactor = 1D;
            this.pnlNewSave.Location = new System.Drawing.Point(8, 456);
            this.pnlNewSave.Name = "pnlNewSave";
            this.pnlNewSave.Required = false;
            this.pnlNewSave.Size = new System.Drawing.Size(768, 32);
            this.pnlNewSave.TabIndex = 13;
            this.pnlNewSave.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(12, 9);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 16;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(683, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(79, 23);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSave.Location = new System.Drawing.Point(545, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(132, 23);
            this.btnSave.TabIndex = 53;
            this.btnSave.Text = "&Save Prescription";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // nPanel_PrescriptionType
            // 
            this.nPanel_PrescriptionType.AssociatedLabel = null;
            this.nPanel_PrescriptionType.BackColor = System.Drawing.Color.Transparent;
            this.nPanel_PrescriptionType.CanGrowHorizontally = false;
            this.nPanel_PrescriptionType.CanGrowVertically = false;
            this.nPanel_PrescriptionType.Controls.Add(this.prescriptionDetailsPanel);
            this.nPanel_PrescriptionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel_PrescriptionType.FixedHeight = 0D;
            this.nPanel_PrescriptionType.FixedWidth = 0D;
            this.nPanel_PrescriptionType.HeightFactor = 1D;
            this.nPanel_PrescriptionType.Location = new System.Drawing.Point(0, 0);
            this.nPanel_PrescriptionType.Name = "nPanel_PrescriptionType";
            this.nPanel_PrescriptionType.Required = false;
            this.nPanel_PrescriptionType.Size = new System.Drawing.Size(520, 305);
            this.nPanel_PrescriptionType.TabIndex = 14;
            this.nPanel_PrescriptionType.WidthFactor = 1D;
            // 
            // prescriptionDetailsPanel
            // 
            this.prescriptionDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prescriptionDetailsPanel.DoseChangePanelVisible = false;
            this.prescriptionDetailsPanel.Location = new System.Drawing.Point(0, 0);
            this.prescriptionDetailsPanel.LockPanel = false;
            this.prescriptionDetailsPanel.Name = "prescriptionDetailsPanel";
            this.prescriptionDetailsPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.prescriptionDetailsPanel.Size = new System.Drawing.Size(520, 305);
            this.prescriptionDetailsPanel.SplitDosingEnabled = false;
            this.prescriptionDetailsPanel.TabIndex = 0;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.nPanel_PrescriptionType);
            this.pnlDetails.Controls.Add(this.nRightPanel);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Document;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 151);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(15);
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 305);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 0;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnSuspend);
            this.pnlNewEditDelete.Controls.Add(this.btnSignOff);
            this.pnlNewEditDelete.Controls.Add(this.btnDispense);
            this.pnlNewEditDelete.Controls.Add(this.btnTerminate);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 116);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            this.pnlNewEditDelete.TabIndex = 2;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnSuspend
            // 
            this.btnSuspend.AssociatedLabel = null;
            this.btnSuspend.AssociatedMenuName = null;
            this.btnSuspend.BackColor = System.Drawing.Color.Transparent;
            this.btnSuspend.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnSuspend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSuspend.Location = new System.Drawing.Point(464, 6);
            this.btnSuspend.Name = "btnSuspend";
            this.btnSuspend.Required = false;
            this.btnSuspend.Size = new System.Drawing.Size(75, 23);
            this.btnSuspend.TabIndex = 28;
            this.btnSuspend.Text = "S&uspend";
            this.btnSuspend.UseVisualStyleBackColor = false;
            this.btnSuspend.Click += new System.EventHandler(this.btnSuspend_Click);
            // 
            // btnSignOff
            // 
            this.btnSignOff.AssociatedLabel = null;
            this.btnSignOff.AssociatedMenuName = null;
            this.btnSignOff.BackColor = System.Drawing.Color.Transparent;
            this.btnSignOff.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnSignOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSignOff.Location = new System.Drawing.Point(545, 6);
            this.btnSignOff.Name = "btnSignOff";
            this.btnSignOff.Required = false;
            this.btnSignOff.Size = new System.Drawing.Size(75, 23);
            this.btnSignOff.TabIndex = 27;
            this.btnSignOff.Text = "Sign &Off";
            this.btnSignOff.UseVisualStyleBackColor = false;
            this.btnSignOff.Click += new System.EventHandler(this.btnSignOff_Click);
            // 
            // btnDispense
            // 
            this.btnDispense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDispense.AssociatedLabel = null;
            this.btnDispense.AssociatedMenuName = null;
            this.btnDispense.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnDispense.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDispense.Location = new System.Drawing.Point(623, 6);
            this.btnDispense.Name = "btnDispense";
            this.btnDispense.Required = false;
            this.btnDispense.Size = new System.Drawing.Size(145, 23);
            this.btnDispense.TabIndex = 26;
            this.btnDispense.Text = "&Go To Dosing Screen ->";
            this.btnDispense.Click += new System.EventHandler(this.btnDispense_Click);
            // 
            // btnTerminate
            // 
            this.btnTerminate.AssociatedLabel = null;
            this.btnTerminate.AssociatedMenuName = null;
            this.btnTerminate.BackColor = System.Drawing.Color.Transparent;
            this.btnTerminate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnTerminate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTerminate.Location = new System.Drawing.Point(160, 6);
            this.btnTerminate.Name = "btnTerminate";
            this.btnTerminate.Required = false;
            this.btnTerminate.Size = new System.Drawing.Size(75, 23);
            this.btnTerminate.TabIndex = 3;
            this.btnTerminate.Text = "&Terminate";
            this.btnTerminate.UseVisualStyleBackColor = false;
            this.btnTerminate.Visible = false;
            this.btnTerminate.Click += new System.EventHandler(this.btnTerminate_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(80, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.BtnNewPrescription_Click);
            // 
            // Pharmacy_Prescription_Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.Name = "Pharmacy_Prescription_Panel";
            this.pnlMain.ResumeLayout(false);
            this.grpDoseSchedule.ResumeLayout(false);
            this.nGroupBox_WeeklySchedule.ResumeLayout(false);
            this.nGroupBox_XXDaysSchedule.ResumeLayout(false);
            this.nGroupBox_ScheduleType.ResumeLayout(false);
            this.nGroupBox_PrescriptionDispensingOptions.ResumeLayout(false);
            this.nGroupBox_PrescriptionDispensingOptions.PerformLayout();
            this.nRightPanel.ResumeLayout(false);
            this.nGroupBox_PrescriptionDispensingRequirements.ResumeLayout(false);
            this.pnlNewSave.ResumeLayout(false);
            this.nPanel_PrescriptionType.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Tortara.Framework.Controls.NGroupBox grpDoseSchedule;
        private Tortara.Framework.Controls.NGroupBox nGroupBox_XXDaysSchedule;
        private Tortara.Framework.Controls.NLabel nLabel9;
        private Tortara.Framework.Controls.NLabel lblDoseEvery;
        private Tortara.Framework.Controls.NNumericTextBox txtXXDays;
        private Tortara.Framework.Controls.NGroupBox nGroupBox_WeeklySchedule;
        private Tortara.Framework.Controls.NCheckBox chkDaysSaturday;
        private Tortara.Framework.Controls.NCheckBox chkDaysFriday;
        private Tortara.Framework.Controls.NCheckBox chkDaysThursday;
        private Tortara.Framework.Controls.NCheckBox chkDaysWednesday;
        private Tortara.Framework.Controls.NCheckBox chkDaysTuesday;
        private Tortara.Framework.Controls.NCheckBox chkDaysMonday;
        private Tortara.Framework.Controls.NCheckBox chkDaysSunday;
        private Tortara.Framework.Controls.NLabel nLabel12;
        private Tortara.Framework.Controls.NGroupBox nGroupBox_PrescriptionDispensingOptions;
        private Tortara.Framework.Controls.NCheckBox chkDoseInClinic;
        private Tortara.Framework.Controls.NCheckBox chkMultiDoseBottle;
        private Tortara.Framework.Controls.NStandardCombo cboScheduleType;
        private Tortara.Framework.Controls.NCheckBox chkSplitClinicOnly;
        private Tortara.Framework.Controls.NPanel nRightPanel;
        private Pharmacy_Prescription_Grid prescription_grid;
        private Tortara.Framework.Controls.NPanel pnlNewSave;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NPanel nPanel_PrescriptionType;
        private Maintain prescriptionDetailsPanel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NPanel nGroupBox_ScheduleType;
        private Tortara.Framework.Controls.NLabel nLabel_ScheduleType;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnDispense;
        protected Tortara.Framework.Controls.NButton btnTerminate;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        private Tortara.Framework.Controls.NGroupBox nGroupBox_PrescriptionDispensingRequirements;
        private Tortara.Framework.Controls.NCheckBox chk_Supervised;
        private Tortara.Framework.Controls.NLabel nLabel_PhaseType;
        private Tortara.Framework.Controls.NStandardCombo cboPhaseType;
        protected Tortara.Framework.Controls.NButton btnSuspend;
        protected Tortara.Framework.Controls.NButton btnSignOff;
    }
}
