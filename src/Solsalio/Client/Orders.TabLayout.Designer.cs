using System;
using System.ComponentModel;
using Tortara.Framework.Controls;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using Solsalio.Common;
using Solsalio.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region Controls
	    /// <summary>
	    /// Lays out the order tabs, all hidden at start; changing the process date or leaving total
	    /// takeouts recalculates the return date.
	    /// </summary>
	    private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Orders));
            this.tabSpecialTakeouts.BackColor = Color.Transparent;
            this.tabSpecialTakeouts.Controls.Add(this.dteProcessDate);
            this.tabSpecialTakeouts.Controls.Add(this.txtReturnDate);
            this.tabSpecialTakeouts.Controls.Add(this.txtSpecialTakeouts);
            this.tabSpecialTakeouts.Controls.Add(this.txtTotalTakeouts);
            this.tabSpecialTakeouts.Controls.Add(this.txtVerification);
            this.tabSpecialTakeouts.Controls.Add(this.lblVerification);
            this.tabSpecialTakeouts.Controls.Add(this.lblReturnDate);
            this.tabSpecialTakeouts.Controls.Add(this.lblProcessOn);
            this.tabSpecialTakeouts.Controls.Add(this.lblSpecialTakeouts);
            this.tabSpecialTakeouts.Controls.Add(this.lblTotalTakeouts);
            this.tabSpecialTakeouts.Location = new System.Drawing.Point(4, 22);
            this.tabSpecialTakeouts.Name = "tabSpecialTakeouts";
            this.tabSpecialTakeouts.Size = new System.Drawing.Size(762, 123);
            this.tabSpecialTakeouts.TabIndex = 0;
            this.tabSpecialTakeouts.Text = "Special Takeouts";
            this.tabSpecialTakeouts.UseVisualStyleBackColor = true;
            this.tabSpecialTakeouts.Visible = false;
            // 
            // dteProcessDate
            // 
            this.dteProcessDate.AssociatedLabel = this.lblDoseTypeDate;
            this.dteProcessDate.BindableValue = ((object)(resources.GetObject("dteProcessDate.BindableValue")));
            // 
            // 
            // 
            this.dteProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteProcessDate.DropDownCalendar.Name = "";
            this.dteProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteProcessDate.DropDownCalendar.TabIndex = 0;
            this.dteProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteProcessDate.IsDirty = false;
            this.dteProcessDate.IsNullDate = true;
            this.dteProcessDate.Location = new System.Drawing.Point(626, 12);
            this.dteProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteProcessDate.Name = "dteProcessDate";
            this.dteProcessDate.Nullable = true;
            this.dteProcessDate.NullButtonText = "Clear";
            this.dteProcessDate.Required = true;
            this.dteProcessDate.ShowNullButton = true;
            this.dteProcessDate.Size = new System.Drawing.Size(102, 20);
            this.dteProcessDate.TabIndex = 2;
            this.dteProcessDate.BindableValueChanged += new System.EventHandler(this.RecalcReturnDate);
            // 
            // lblDoseTypeDate
            // 
            this.lblDoseTypeDate.AssociatedLabel = null;
            this.lblDoseTypeDate.BackColor = Color.Transparent;
            this.lblDoseTypeDate.IsDataLabel = false;
            this.lblDoseTypeDate.Location = new System.Drawing.Point(69, 15);
            this.lblDoseTypeDate.Name = "lblDoseTypeDate";
            this.lblDoseTypeDate.Required = false;
            this.lblDoseTypeDate.Size = new System.Drawing.Size(71, 18);
            this.lblDoseTypeDate.TabIndex = 8;
            this.lblDoseTypeDate.Text = "Process On:";
            // 
            // txtReturnDate
            // 
            this.txtReturnDate.AssociatedLabel = null;
            this.txtReturnDate.IsDataLabel = false;
            this.txtReturnDate.Location = new System.Drawing.Point(623, 49);
            this.txtReturnDate.Name = "txtReturnDate";
            this.txtReturnDate.Required = false;
            this.txtReturnDate.Size = new System.Drawing.Size(134, 17);
            this.txtReturnDate.TabIndex = 3;
            // 
            // txtSpecialTakeouts
            // 
            this.txtSpecialTakeouts.AllowNegative = false;
            this.txtSpecialTakeouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtSpecialTakeouts.AssociatedLabel = this.lblSpecialTakeouts;
            this.txtSpecialTakeouts.ForceDecimals = false;
            this.txtSpecialTakeouts.HiddenText = "";
            this.txtSpecialTakeouts.HideSelection = false;
            this.txtSpecialTakeouts.IsDirty = false;
            this.txtSpecialTakeouts.Location = new System.Drawing.Point(281, 48);
            this.txtSpecialTakeouts.MaxValue = 1000D;
            this.txtSpecialTakeouts.MinValue = 0D;
            this.txtSpecialTakeouts.Name = "txtSpecialTakeouts";
            this.txtSpecialTakeouts.NumberOfDecimalDigits = 2;
            this.txtSpecialTakeouts.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtSpecialTakeouts.Required = true;
            this.txtSpecialTakeouts.ShowCutCopyPasteContextMenu = false;
            this.txtSpecialTakeouts.Size = new System.Drawing.Size(43, 19);
            this.txtSpecialTakeouts.TabIndex = 1;
            this.txtSpecialTakeouts.UnderlineYOffset = 0;
            this.txtSpecialTakeouts.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblSpecialTakeouts
            // 
            this.lblSpecialTakeouts.AssociatedLabel = null;
            this.lblSpecialTakeouts.IsDataLabel = false;
            this.lblSpecialTakeouts.Location = new System.Drawing.Point(9, 49);
            this.lblSpecialTakeouts.Name = "lblSpecialTakeouts";
            this.lblSpecialTakeouts.Required = false;
            this.lblSpecialTakeouts.Size = new System.Drawing.Size(260, 15);
            this.lblSpecialTakeouts.TabIndex = 2;
            this.lblSpecialTakeouts.Text = "Number of Takeouts considered Special Takeouts:";
            // 
            // txtTotalTakeouts
            // 
            this.txtTotalTakeouts.AllowNegative = false;
            this.txtTotalTakeouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotalTakeouts.AssociatedLabel = this.lblTotalTakeouts;
            this.txtTotalTakeouts.ForceDecimals = false;
            this.txtTotalTakeouts.HiddenText = "";
            this.txtTotalTakeouts.HideSelection = false;
            this.txtTotalTakeouts.IsDirty = false;
            this.txtTotalTakeouts.Location = new System.Drawing.Point(281, 10);
            this.txtTotalTakeouts.MaxLength = 10;
            this.txtTotalTakeouts.MaxValue = 1000D;
            this.txtTotalTakeouts.MinValue = 0D;
            this.txtTotalTakeouts.Name = "txtTotalTakeouts";
            this.txtTotalTakeouts.NumberOfDecimalDigits = 2;
            this.txtTotalTakeouts.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtTotalTakeouts.Required = true;
            this.txtTotalTakeouts.ShowCutCopyPasteContextMenu = false;
            this.txtTotalTakeouts.Size = new System.Drawing.Size(43, 19);
            this.txtTotalTakeouts.TabIndex = 0;
            this.txtTotalTakeouts.UnderlineYOffset = 0;
            this.txtTotalTakeouts.TextChanged += new System.EventHandler(this.setIsDirty);
            this.txtTotalTakeouts.Leave += new System.EventHandler(this.RecalcReturnDate);
            // 
            // lblTotalTakeouts
            // 
            this.lblTotalTakeouts.AssociatedLabel = null;
            this.lblTotalTakeouts.IsDataLabel = false;
            this.lblTotalTakeouts.Location = new System.Drawing.Point(9, 11);
            this.lblTotalTakeouts.Name = "lblTotalTakeouts";
            this.lblTotalTakeouts.Required = false;
            this.lblTotalTakeouts.Size = new System.Drawing.Size(175, 16);
            this.lblTotalTakeouts.TabIndex = 0;
            this.lblTotalTakeouts.Text = "Total takeouts patient will receive:";
            // 
            // txtVerification
            // 
            this.txtVerification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVerification.AssociatedLabel = this.lblVerification;
            this.txtVerification.HiddenText = "";
            this.txtVerification.HideSelection = false;
            this.txtVerification.IsDirty = false;
            this.txtVerification.Location = new System.Drawing.Point(102, 80);
            this.txtVerification.MaxLength = 1000000000;
            this.txtVerification.Multiline = true;
            this.txtVerification.Name = "txtVerification";
            this.txtVerification.Required = false;
            this.txtVerification.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtVerification.ShowCutCopyPasteContextMenu = false;
            this.txtVerification.Size = new System.Drawing.Size(655, 37);
            this.txtVerification.TabIndex = 4;
            this.txtVerification.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.EmptyString;
            this.txtVerification.UnderlineYOffset = 0;
            this.txtVerification.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblVerification
            // 
            this.lblVerification.AssociatedLabel = null;
            this.lblVerification.IsDataLabel = false;
            this.lblVerification.Location = new System.Drawing.Point(9, 80);
            this.lblVerification.Name = "lblVerification";
            this.lblVerification.Required = false;
            this.lblVerification.Size = new System.Drawing.Size(64, 33);
            this.lblVerification.TabIndex = 7;
            this.lblVerification.Text = "Verification:";
            // 
            // lblReturnDate
            // 
            this.lblReturnDate.AssociatedLabel = null;
            this.lblReturnDate.IsDataLabel = false;
            this.lblReturnDate.Location = new System.Drawing.Point(495, 49);
            this.lblReturnDate.Name = "lblReturnDate";
            this.lblReturnDate.Required = false;
            this.lblReturnDate.Size = new System.Drawing.Size(120, 17);
            this.lblReturnDate.TabIndex = 6;
            this.lblReturnDate.Text = "Patient Will Return On:";
            // 
            // lblProcessOn
            // 
            this.lblProcessOn.AssociatedLabel = null;
            this.lblProcessOn.IsDataLabel = false;
            this.lblProcessOn.Location = new System.Drawing.Point(495, 12);
            this.lblProcessOn.Name = "lblProcessOn";
            this.lblProcessOn.Required = false;
            this.lblProcessOn.Size = new System.Drawing.Size(106, 17);
            this.lblProcessOn.TabIndex = 4;
            this.lblProcessOn.Text = "Process Order On:";
            // 
            // tabDoseTypeChange
            // 
            this.tabDoseTypeChange.Controls.Add(this.dteDoseTypeProcessDate);
            this.tabDoseTypeChange.Controls.Add(this.cboNewDoseType);
            this.tabDoseTypeChange.Controls.Add(this.cboNewDrugType);
            this.tabDoseTypeChange.Controls.Add(this.lblNewDoseType);
            this.tabDoseTypeChange.Controls.Add(this.lblNewDrugType);
            this.tabDoseTypeChange.Controls.Add(this.lblDoseTypeDate);
            this.tabDoseTypeChange.Controls.Add(this.txtCurrentDoseType);
            this.tabDoseTypeChange.Controls.Add(this.lblCurrentDoseType);
            this.tabDoseTypeChange.Controls.Add(this.txtCurrentDrugType);
            this.tabDoseTypeChange.Controls.Add(this.lblCurrentDrugType);
            this.tabDoseTypeChange.Location = new System.Drawing.Point(4, 22);
            this.tabDoseTypeChange.Name = "tabDoseTypeChange";
            this.tabDoseTypeChange.Size = new System.Drawing.Size(762, 123);
            this.tabDoseTypeChange.TabIndex = 3;
            this.tabDoseTypeChange.Text = "Drug/Dose Type Change";
            this.tabDoseTypeChange.UseVisualStyleBackColor = true;
            this.tabDoseTypeChange.Visible = false;
            // 
            // dteDoseTypeProcessDate
            // 
            this.dteDoseTypeProcessDate.AssociatedLabel = this.lblDoseTypeDate;
            this.dteDoseTypeProcessDate.BindableValue = ((object)(resources.GetObject("dteDoseTypeProcessDate.BindableValue")));
            // 
            // 
            // 
            this.dteDoseTypeProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDoseTypeProcessDate.DropDownCalendar.Name = "";
            this.dteDoseTypeProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDoseTypeProcessDate.DropDownCalendar.TabIndex = 0;
            this.dteDoseTypeProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteDoseTypeProcessDate.IsDirty = false;
            this.dteDoseTypeProcessDate.IsNullDate = true;
            this.dteDoseTypeProcessDate.Location = new System.Drawing.Point(177, 13);
            this.dteDoseTypeProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDoseTypeProcessDate.Name = "dteDoseTypeProcessDate";
            this.dteDoseTypeProcessDate.Nullable = true;
            this.dteDoseTypeProcessDate.NullButtonText = "Clear";
            this.dteDoseTypeProcessDate.Required = true;
            this.dteDoseTypeProcessDate.ShowNullButton = true;
            this.dteDoseTypeProcessDate.Size = new System.Drawing.Size(84, 20);
            this.dteDoseTypeProcessDate.TabIndex = 0;
            this.dteDoseTypeProcessDate.BindableValueChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboNewDoseType
            // 
            this.cboNewDoseType.AssociatedLabel = this.lblNewDoseType;
            this.cboNewDoseType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboNewDoseType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNewDoseType.FormattingEnabled = true;
            this.cboNewDoseType.IsDirty = false;
            this.cboNewDoseType.Location = new System.Drawing.Point(470, 89);
            this.cboNewDoseType.Name = "cboNewDoseType";
            this.cboNewDoseType.Required = true;
            this.cboNewDoseType.Size = new System.Drawing.Size(154, 21);
            this.cboNewDoseType.TabIndex = 4;
            this.cboNewDoseType.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblNewDoseType
            // 
            this.lblNewDoseType.AssociatedLabel = null;
            this.lblNewDoseType.BackColor = Color.Transparent;
            this.lblNewDoseType.IsDataLabel = false;
            this.lblNewDoseType.Location = new System.Drawing.Point(363, 89);
            this.lblNewDoseType.Name = "lblNewDoseType";
            this.lblNewDoseType.Required = false;
            this.lblNewDoseType.Size = new System.Drawing.Size(100, 15);
            this.lblNewDoseType.TabIndex = 6;
            this.lblNewDoseType.Text = "New Dose Type:";
            // 
            // cboNewDrugType
            // 
            this.cboNewDrugType.AssociatedLabel = this.lblNewDrugType;
            this.cboNewDrugType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboNewDrugType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNewDrugType.FormattingEnabled = true;
            this.cboNewDrugType.IsDirty = false;
            this.cboNewDrugType.Location = new System.Drawing.Point(177, 88);
            this.cboNewDrugType.Name = "cboNewDrugType";
            this.cboNewDrugType.Required = true;
            this.cboNewDrugType.Size = new System.Drawing.Size(153, 21);
            this.cboNewDrugType.TabIndex = 2;
            this.cboNewDrugType.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblNewDrugType
            // 
            this.lblNewDrugType.AssociatedLabel = null;
            this.lblNewDrugType.BackColor = Color.Transparent;
            this.lblNewDrugType.IsDataLabel = false;
            this.lblNewDrugType.Location = new System.Drawing.Point(69, 89);
            this.lblNewDrugType.Name = "lblNewDrugType";
            this.lblNewDrugType.Required = false;
            this.lblNewDrugType.Size = new System.Drawing.Size(103, 18);
            this.lblNewDrugType.TabIndex = 2;
            this.lblNewDrugType.Text = "New Drug Type:";
            // 
            // txtCurrentDoseType
            // 
            this.txtCurrentDoseType.AssociatedLabel = null;
            this.txtCurrentDoseType.BackColor = Color.Transparent;
            this.txtCurrentDoseType.IsDataLabel = false;
            this.txtCurrentDoseType.Location = new System.Drawing.Point(472, 61);
            this.txtCurrentDoseType.Name = "txtCurrentDoseType";
            this.txtCurrentDoseType.Required = false;
            this.txtCurrentDoseType.Size = new System.Drawing.Size(152, 18);
            this.txtCurrentDoseType.TabIndex = 3;
            // 
            // lblCurrentDoseType
            // 
            this.lblCurrentDoseType.AssociatedLabel = null;
            this.lblCurrentDoseType.BackColor = Color.Transparent;
            this.lblCurrentDoseType.IsDataLabel = false;
            this.lblCurrentDoseType.Location = new System.Drawing.Point(363, 61);
            this.lblCurrentDoseType.Name = "lblCurrentDoseType";
            this.lblCurrentDoseType.Required = false;
            this.lblCurrentDoseType.Size = new System.Drawing.Size(103, 17);
            this.lblCurrentDoseType.TabIndex = 4;
            this.lblCurrentDoseType.Text = "Current Dose Type:";
            // 
            // txtCurrentDrugType
            // 
            this.txtCurrentDrugType.AssociatedLabel = null;
            this.txtCurrentDrugType.BackColor = Color.Transparent;
            this.txtCurrentDrugType.IsDataLabel = false;
            this.txtCurrentDrugType.Location = new System.Drawing.Point(177, 61);
            this.txtCurrentDrugType.Name = "txtCurrentDrugType";
            this.txtCurrentDrugType.Required = false;
            this.txtCurrentDrugType.Size = new System.Drawing.Size(152, 19);
            this.txtCurrentDrugType.TabIndex = 1;
            // 
            // lblCurrentDrugType
            // 
            this.lblCurrentDrugType.AssociatedLabel = null;
            this.lblCurrentDrugType.BackColor = Color.Transparent;
            this.lblCurrentDrugType.IsDataLabel = false;
            this.lblCurrentDrugType.Location = new System.Drawing.Point(69, 61);
            this.lblCurrentDrugType.Name = "lblCurrentDrugType";
            this.lblCurrentDrugType.Required = false;
            this.lblCurrentDrugType.Size = new System.Drawing.Size(103, 18);
            this.lblCurrentDrugType.TabIndex = 0;
            this.lblCurrentDrugType.Text = "Current Drug Type:";
            // 
            // tabPhaseChange
            // 
            this.tabPhaseChange.Controls.Add(this.nGroupBox1);
            this.tabPhaseChange.Controls.Add(this.dtePhaseChangeProcessDate);
            this.tabPhaseChange.Controls.Add(this.grpDoseFrequency);
            this.tabPhaseChange.Controls.Add(this.grpDays);
            this.tabPhaseChange.Controls.Add(this.grpPhase);
            this.tabPhaseChange.Controls.Add(this.lblPhaseChangeProcessDate);
            this.tabPhaseChange.Location = new System.Drawing.Point(4, 22);
            this.tabPhaseChange.Name = "tabPhaseChange";
            this.tabPhaseChange.Size = new System.Drawing.Size(762, 123);
            this.tabPhaseChange.TabIndex = 2;
            this.tabPhaseChange.Text = "Schedule/Phase Change";
            this.tabPhaseChange.UseVisualStyleBackColor = true;
            this.tabPhaseChange.Visible = false;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.lblScheduleType);
            this.nGroupBox1.Controls.Add(this.cboScheduleType);
            this.nGroupBox1.FixedHeight = 0;
            this.nGroupBox1.FixedWidth = 0;
            this.nGroupBox1.HeightFactor = 1F;
            this.nGroupBox1.Location = new System.Drawing.Point(186, 3);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(182, 69);
            this.nGroupBox1.TabIndex = 3;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.WidthFactor = 1F;
            // 
            // lblScheduleType
            // 
            this.lblScheduleType.AssociatedLabel = null;
            this.lblScheduleType.BackColor = Color.WhiteSmoke;
            this.lblScheduleType.IsDataLabel = false;
            this.lblScheduleType.Location = new System.Drawing.Point(7, 12);
            this.lblScheduleType.Name = "lblScheduleType";
            this.lblScheduleType.Required = false;
            this.lblScheduleType.Size = new System.Drawing.Size(83, 16);
            this.lblScheduleType.TabIndex = 4;
            this.lblScheduleType.Text = "Schedule Type:";
            // 
            // cboScheduleType
            // 
            this.cboScheduleType.AssociatedLabel = this.lblScheduleType;
            this.cboScheduleType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboScheduleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboScheduleType.FormattingEnabled = true;
            this.cboScheduleType.IsDirty = false;
            this.cboScheduleType.Location = new System.Drawing.Point(6, 35);
            this.cboScheduleType.Name = "cboScheduleType";
            this.cboScheduleType.Required = false;
            this.cboScheduleType.Size = new System.Drawing.Size(171, 21);
            this.cboScheduleType.TabIndex = 0;
            this.cboScheduleType.SelectedIndexChanged += new System.EventHandler(this.cboScheduleType_TextChanged);
            this.cboScheduleType.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // dtePhaseChangeProcessDate
            // 
            this.dtePhaseChangeProcessDate.AssociatedLabel = this.lblPhaseChangeProcessDate;
            this.dtePhaseChangeProcessDate.BindableValue = ((object)(resources.GetObject("dtePhaseChangeProcessDate.BindableValue")));
            // 
            // 
            // 
            this.dtePhaseChangeProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dtePhaseChangeProcessDate.DropDownCalendar.Name = "";
            this.dtePhaseChangeProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dtePhaseChangeProcessDate.DropDownCalendar.TabIndex = 0;
            this.dtePhaseChangeProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dtePhaseChangeProcessDate.IsDirty = false;
            this.dtePhaseChangeProcessDate.IsNullDate = true;
            this.dtePhaseChangeProcessDate.Location = new System.Drawing.Point(76, 10);
            this.dtePhaseChangeProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePhaseChangeProcessDate.Name = "dtePhaseChangeProcessDate";
            this.dtePhaseChangeProcessDate.Nullable = true;
            this.dtePhaseChangeProcessDate.NullButtonText = "Clear";
            this.dtePhaseChangeProcessDate.Required = true;
            this.dtePhaseChangeProcessDate.ShowNullButton = true;
            this.dtePhaseChangeProcessDate.Size = new System.Drawing.Size(84, 20);
            this.dtePhaseChangeProcessDate.TabIndex = 0;
            this.dtePhaseChangeProcessDate.BindableValueChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblPhaseChangeProcessDate
            // 
            this.lblPhaseChangeProcessDate.AssociatedLabel = null;
            this.lblPhaseChangeProcessDate.BackColor = Color.Transparent;
            this.lblPhaseChangeProcessDate.IsDataLabel = false;
            this.lblPhaseChangeProcessDate.Location = new System.Drawing.Point(9, 14);
            this.lblPhaseChangeProcessDate.Name = "lblPhaseChangeProcessDate";
            this.lblPhaseChangeProcessDate.Required = false;
            this.lblPhaseChangeProcessDate.Size = new System.Drawing.Size(66, 16);
            this.lblPhaseChangeProcessDate.TabIndex = 2;
            this.lblPhaseChangeProcessDate.Text = "Process On:";
            // 
            // grpDoseFrequency
            // 
            this.grpDoseFrequency.AssociatedLabel = null;
            this.grpDoseFrequency.BackColor = Color.Transparent;
            this.grpDoseFrequency.CanGrowHorizontally = false;
            this.grpDoseFrequency.CanGrowVertically = false;
            this.grpDoseFrequency.Controls.Add(this.lblDoseDays);
            this.grpDoseFrequency.Controls.Add(this.txtDoseFrequency);
            this.grpDoseFrequency.Controls.Add(this.lblDoseFrequency);
            this.grpDoseFrequency.Enabled = false;
            this.grpDoseFrequency.FixedHeight = 0;
            this.grpDoseFrequency.FixedWidth = 0;
            this.grpDoseFrequency.HeightFactor = 1F;
            this.grpDoseFrequency.Location = new System.Drawing.Point(186, 70);
            this.grpDoseFrequency.Name = "grpDoseFrequency";
            this.grpDoseFrequency.Required = false;
            this.grpDoseFrequency.Size = new System.Drawing.Size(182, 49);
            this.grpDoseFrequency.TabIndex = 4;
            this.grpDoseFrequency.TabStop = false;
            this.grpDoseFrequency.WidthFactor = 1F;
            this.grpDoseFrequency.EnabledChanged += new System.EventHandler(this.EnableDisable_GroupControls);
            // 
            // lblDoseDays
            // 
            this.lblDoseDays.AssociatedLabel = null;
            this.lblDoseDays.BackColor = Color.Transparent;
            this.lblDoseDays.IsDataLabel = false;
            this.lblDoseDays.Location = new System.Drawing.Point(151, 24);
            this.lblDoseDays.Name = "lblDoseDays";
            this.lblDoseDays.Required = false;
            this.lblDoseDays.Size = new System.Drawing.Size(29, 13);
            this.lblDoseDays.TabIndex = 2;
            this.lblDoseDays.Text = "days";
            // 
            // txtDoseFrequency
            // 
            this.txtDoseFrequency.AllowNegative = false;
            this.txtDoseFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDoseFrequency.AssociatedLabel = this.lblDoseFrequency;
            this.txtDoseFrequency.ForceDecimals = false;
            this.txtDoseFrequency.HiddenText = "";
            this.txtDoseFrequency.HideSelection = false;
            this.txtDoseFrequency.IsDirty = false;
            this.txtDoseFrequency.Location = new System.Drawing.Point(112, 21);
            this.txtDoseFrequency.MaxValue = 30D;
            this.txtDoseFrequency.MinValue = 1D;
            this.txtDoseFrequency.Name = "txtDoseFrequency";
            this.txtDoseFrequency.NumberOfDecimalDigits = 2;
            this.txtDoseFrequency.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Integer;
            this.txtDoseFrequency.Required = false;
            this.txtDoseFrequency.ShowCutCopyPasteContextMenu = false;
            this.txtDoseFrequency.Size = new System.Drawing.Size(29, 18);
            this.txtDoseFrequency.TabIndex = 0;
            this.txtDoseFrequency.UnderlineYOffset = 0;
            this.txtDoseFrequency.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblDoseFrequency
            // 
            this.lblDoseFrequency.AssociatedLabel = null;
            this.lblDoseFrequency.BackColor = Color.Transparent;
            this.lblDoseFrequency.IsDataLabel = false;
            this.lblDoseFrequency.Location = new System.Drawing.Point(7, 23);
            this.lblDoseFrequency.Name = "lblDoseFrequency";
            this.lblDoseFrequency.Required = false;
            this.lblDoseFrequency.Size = new System.Drawing.Size(108, 14);
            this.lblDoseFrequency.TabIndex = 0;
            this.lblDoseFrequency.Text = "Patient Doses Every";
            // 
            // grpDays
            // 
            this.grpDays.AssociatedLabel = null;
            this.grpDays.BackColor = Color.Transparent;
            this.grpDays.CanGrowHorizontally = false;
            this.grpDays.CanGrowVertically = false;
            this.grpDays.Controls.Add(this.cboSaturday);
            this.grpDays.Controls.Add(this.cboFriday);
            this.grpDays.Controls.Add(this.cboThursday);
            this.grpDays.Controls.Add(this.cboWednesday);
            this.grpDays.Controls.Add(this.cboTuesday);
            this.grpDays.Controls.Add(this.cboMonday);
            this.grpDays.Controls.Add(this.cboSunday);
            this.grpDays.Controls.Add(this.chkSaturday);
            this.grpDays.Controls.Add(this.chkFriday);
            this.grpDays.Controls.Add(this.chkThursday);
            this.grpDays.Controls.Add(this.chkWednesday);
            this.grpDays.Controls.Add(this.chkTuesday);
            this.grpDays.Controls.Add(this.chkMonday);
            this.grpDays.Controls.Add(this.chkSunday);
            this.grpDays.Enabled = false;
            this.grpDays.FixedHeight = 0;
            this.grpDays.FixedWidth = 0;
            this.grpDays.HeightFactor = 1F;
            this.grpDays.Location = new System.Drawing.Point(374, 3);
            this.grpDays.Name = "grpDays";
            this.grpDays.Required = false;
            this.grpDays.Size = new System.Drawing.Size(382, 116);
            this.grpDays.TabIndex = 5;
            this.grpDays.TabStop = false;
            this.grpDays.WidthFactor = 1F;
            this.grpDays.EnabledChanged += new System.EventHandler(this.EnableDisable_GroupControls);
            // 
            // cboSaturday
            // 
            this.cboSaturday.AssociatedLabel = null;
            this.cboSaturday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboSaturday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSaturday.FormattingEnabled = true;
            this.cboSaturday.IsDirty = false;
            this.cboSaturday.Location = new System.Drawing.Point(268, 65);
            this.cboSaturday.Name = "cboSaturday";
            this.cboSaturday.Required = false;
            this.cboSaturday.Size = new System.Drawing.Size(108, 21);
            this.cboSaturday.TabIndex = 13;
            this.cboSaturday.SelectedIndexChanged += new System.EventHandler(this.cboSaturday_SelectedIndexChanged);
            this.cboSaturday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboFriday
            // 
            this.cboFriday.AssociatedLabel = null;
            this.cboFriday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboFriday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFriday.FormattingEnabled = true;
            this.cboFriday.IsDirty = false;
            this.cboFriday.Location = new System.Drawing.Point(268, 38);
            this.cboFriday.Name = "cboFriday";
            this.cboFriday.Required = false;
            this.cboFriday.Size = new System.Drawing.Size(108, 21);
            this.cboFriday.TabIndex = 11;
            this.cboFriday.SelectedIndexChanged += new System.EventHandler(this.cboFriday_SelectedIndexChanged);
            this.cboFriday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboThursday
            // 
            this.cboThursday.AssociatedLabel = null;
            this.cboThursday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboThursday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboThursday.FormattingEnabled = true;
            this.cboThursday.IsDirty = false;
            this.cboThursday.Location = new System.Drawing.Point(268, 12);
            this.cboThursday.Name = "cboThursday";
            this.cboThursday.Required = false;
            this.cboThursday.Size = new System.Drawing.Size(108, 21);
            this.cboThursday.TabIndex = 9;
            this.cboThursday.SelectedIndexChanged += new System.EventHandler(this.cboThursday_SelectedIndexChanged);
            this.cboThursday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboWednesday
            // 
            this.cboWednesday.AssociatedLabel = null;
            this.cboWednesday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboWednesday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboWednesday.FormattingEnabled = true;
            this.cboWednesday.IsDirty = false;
            this.cboWednesday.Location = new System.Drawing.Point(86, 90);
            this.cboWednesday.Name = "cboWednesday";
            this.cboWednesday.Required = false;
            this.cboWednesday.Size = new System.Drawing.Size(108, 21);
            this.cboWednesday.TabIndex = 7;
            this.cboWednesday.SelectedIndexChanged += new System.EventHandler(this.cboWednesday_SelectedIndexChanged);
            this.cboWednesday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboTuesday
            // 
            this.cboTuesday.AssociatedLabel = null;
            this.cboTuesday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboTuesday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTuesday.FormattingEnabled = true;
            this.cboTuesday.IsDirty = false;
            this.cboTuesday.Location = new System.Drawing.Point(86, 65);
            this.cboTuesday.Name = "cboTuesday";
            this.cboTuesday.Required = false;
            this.cboTuesday.Size = new System.Drawing.Size(108, 21);
            this.cboTuesday.TabIndex = 5;
            this.cboTuesday.SelectedIndexChanged += new System.EventHandler(this.cboTuesday_SelectedIndexChanged);
            this.cboTuesday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboMonday
            // 
            this.cboMonday.AssociatedLabel = null;
            this.cboMonday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboMonday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboMonday.FormattingEnabled = true;
            this.cboMonday.IsDirty = false;
            this.cboMonday.Location = new System.Drawing.Point(86, 38);
            this.cboMonday.Name = "cboMonday";
            this.cboMonday.Required = false;
            this.cboMonday.Size = new System.Drawing.Size(108, 21);
            this.cboMonday.TabIndex = 3;
            this.cboMonday.SelectedIndexChanged += new System.EventHandler(this.cboMonday_SelectedIndexChanged);
            this.cboMonday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // cboSunday
            // 
            this.cboSunday.AssociatedLabel = null;
            this.cboSunday.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboSunday.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSunday.FormattingEnabled = true;
            this.cboSunday.IsDirty = false;
            this.cboSunday.Location = new System.Drawing.Point(86, 11);
            this.cboSunday.Name = "cboSunday";
            this.cboSunday.Required = false;
            this.cboSunday.Size = new System.Drawing.Size(108, 21);
            this.cboSunday.TabIndex = 1;
            this.cboSunday.SelectedIndexChanged += new System.EventHandler(this.cboSunday_SelectedIndexChanged);
            this.cboSunday.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // chkSaturday
            // 
            this.chkSaturday.AssociatedLabel = null;
            this.chkSaturday.IsDirty = false;
            this.chkSaturday.Location = new System.Drawing.Point(200, 66);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Required = false;
            this.chkSaturday.Size = new System.Drawing.Size(70, 19);
            this.chkSaturday.TabIndex = 12;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.CheckedChanged += new System.EventHandler(this.chkSaturday_CheckedChanged);
            // 
            // chkFriday
            // 
            this.chkFriday.AssociatedLabel = null;
            this.chkFriday.IsDirty = false;
            this.chkFriday.Location = new System.Drawing.Point(200, 40);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Required = false;
            this.chkFriday.Size = new System.Drawing.Size(61, 16);
            this.chkFriday.TabIndex = 10;
            this.chkFriday.Text = "Friday";
            this.chkFriday.CheckedChanged += new System.EventHandler(this.chkFriday_CheckedChanged);
            // 
            // chkThursday
            // 
            this.chkThursday.AssociatedLabel = null;
            this.chkThursday.IsDirty = false;
            this.chkThursday.Location = new System.Drawing.Point(200, 14);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Required = false;
            this.chkThursday.Size = new System.Drawing.Size(71, 17);
            this.chkThursday.TabIndex = 8;
            this.chkThursday.Text = "Thursday";
            this.chkThursday.CheckedChanged += new System.EventHandler(this.chkThursday_CheckedChanged);
            // 
            // chkWednesday
            // 
            this.chkWednesday.AssociatedLabel = null;
            this.chkWednesday.IsDirty = false;
            this.chkWednesday.Location = new System.Drawing.Point(5, 92);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Required = false;
            this.chkWednesday.Size = new System.Drawing.Size(86, 17);
            this.chkWednesday.TabIndex = 6;
            this.chkWednesday.Text = "Wednesday";
            this.chkWednesday.CheckedChanged += new System.EventHandler(this.chkWednesday_CheckedChanged);
            // 
            // chkTuesday
            // 
            this.chkTuesday.AssociatedLabel = null;
            this.chkTuesday.IsDirty = false;
            this.chkTuesday.Location = new System.Drawing.Point(5, 67);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Required = false;
            this.chkTuesday.Size = new System.Drawing.Size(73, 17);
            this.chkTuesday.TabIndex = 4;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.CheckedChanged += new System.EventHandler(this.chkTuesday_CheckedChanged);
            // 
            // chkMonday
            // 
            this.chkMonday.AssociatedLabel = null;
            this.chkMonday.IsDirty = false;
            this.chkMonday.Location = new System.Drawing.Point(5, 40);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Required = false;
            this.chkMonday.Size = new System.Drawing.Size(66, 16);
            this.chkMonday.TabIndex = 2;
            this.chkMonday.Text = "Monday";
            this.chkMonday.CheckedChanged += new System.EventHandler(this.chkMonday_CheckedChanged);
            // 
            // chkSunday
            // 
            this.chkSunday.AssociatedLabel = null;
            this.chkSunday.IsDirty = false;
            this.chkSunday.Location = new System.Drawing.Point(5, 13);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Required = false;
            this.chkSunday.Size = new System.Drawing.Size(71, 16);
            this.chkSunday.TabIndex = 0;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.CheckedChanged += new System.EventHandler(this.chkSunday_CheckedChanged);
            // 
            // grpPhase
            // 
            grpPhase.AssociatedLabel = null;
            grpPhase.BackColor = Color.Transparent;
            grpPhase.CanGrowHorizontally = false;
            grpPhase.CanGrowVertically = false;
            grpPhase.Controls.Add(this.cboPhaseType);
            grpPhase.Controls.Add(this.txtCurrentPhase);
            grpPhase.Controls.Add(this.lblNewPhase);
            grpPhase.Controls.Add(this.lblCurrentPhase);
            grpPhase.FixedHeight = 0;
            grpPhase.FixedWidth = 0;
            grpPhase.HeightFactor = 1F;
            grpPhase.Location = new System.Drawing.Point(11, 29);
            grpPhase.Name = "grpPhase";
            grpPhase.Required = false;
            grpPhase.Size = new System.Drawing.Size(169, 90);
            grpPhase.TabIndex = 2;
            grpPhase.TabStop = false;
            grpPhase.WidthFactor = 1F;
            // 
            // cboPhaseType
            // 
            this.cboPhaseType.AssociatedLabel = this.lblNewPhase;
            this.cboPhaseType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboPhaseType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPhaseType.FormattingEnabled = true;
            this.cboPhaseType.IsDirty = false;
            this.cboPhaseType.Location = new System.Drawing.Point(12, 62);
            this.cboPhaseType.Name = "cboPhaseType";
            this.cboPhaseType.Required = true;
            this.cboPhaseType.Size = new System.Drawing.Size(149, 21);
            this.cboPhaseType.TabIndex = 0;
            this.cboPhaseType.TextChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblNewPhase
            // 
            this.lblNewPhase.AssociatedLabel = null;
            this.lblNewPhase.BackColor = Color.Transparent;
            this.lblNewPhase.IsDataLabel = false;
            this.lblNewPhase.Location = new System.Drawing.Point(24, 47);
            this.lblNewPhase.Name = "lblNewPhase";
            this.lblNewPhase.Required = false;
            this.lblNewPhase.Size = new System.Drawing.Size(113, 13);
            this.lblNewPhase.TabIndex = 1;
            this.lblNewPhase.Text = "New Phase(Optional)";
            // 
            // txtCurrentPhase
            // 
            this.txtCurrentPhase.AssociatedLabel = null;
            this.txtCurrentPhase.BackColor = Color.Transparent;
            this.txtCurrentPhase.IsDataLabel = false;
            this.txtCurrentPhase.Location = new System.Drawing.Point(5, 31);
            this.txtCurrentPhase.Name = "txtCurrentPhase";
            this.txtCurrentPhase.Required = false;
            this.txtCurrentPhase.Size = new System.Drawing.Size(158, 12);
            this.txtCurrentPhase.TabIndex = 2;
            this.txtCurrentPhase.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCurrentPhase
            // 
            this.lblCurrentPhase.AssociatedLabel = null;
            this.lblCurrentPhase.BackColor = Color.Transparent;
            this.lblCurrentPhase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPhase.IsDataLabel = false;
            this.lblCurrentPhase.Location = new System.Drawing.Point(44, 12);
            this.lblCurrentPhase.Name = "lblCurrentPhase";
            this.lblCurrentPhase.Required = false;
            this.lblCurrentPhase.Size = new System.Drawing.Size(78, 14);
            this.lblCurrentPhase.TabIndex = 0;
            this.lblCurrentPhase.Text = "Current Phase";
            // 
            // tabTitrateDetox
            // 
            this.tabTitrateDetox.Controls.Add(this.dteTDProcessDate);
            this.tabTitrateDetox.Controls.Add(this.pnlForGrpChangeDoseBy);
            this.tabTitrateDetox.Controls.Add(this.cboTitrateUpDownType);
            this.tabTitrateDetox.Controls.Add(this.grpIntervalSchedule);
            this.tabTitrateDetox.Controls.Add(this.chkGenerateSchedule);
            this.tabTitrateDetox.Controls.Add(this.lblGenerateSchedule);
            this.tabTitrateDetox.Controls.Add(this.lblTDProcessOn);
            this.tabTitrateDetox.Controls.Add(this.lblTDScheduleType);
            this.tabTitrateDetox.Location = new System.Drawing.Point(4, 22);
            this.tabTitrateDetox.Name = "tabTitrateDetox";
            this.tabTitrateDetox.Size = new System.Drawing.Size(762, 123);
            this.tabTitrateDetox.TabIndex = 4;
            this.tabTitrateDetox.Text = "Titrate/Detox";
            this.tabTitrateDetox.UseVisualStyleBackColor = true;
            this.tabTitrateDetox.Visible = false;
            // 
            // dteTDProcessDate
            // 
            this.dteTDProcessDate.AssociatedLabel = this.lblTDProcessOn;
            this.dteTDProcessDate.BindableValue = ((object)(resources.GetObject("dteTDProcessDate.BindableValue")));
            // 
            // 
            // 
            this.dteTDProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteTDProcessDate.DropDownCalendar.Name = "";
            this.dteTDProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteTDProcessDate.DropDownCalendar.TabIndex = 0;
            this.dteTDProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteTDProcessDate.IsDirty = false;
            this.dteTDProcessDate.IsNullDate = true;
            this.dteTDProcessDate.Location = new System.Drawing.Point(153, 35);
            this.dteTDProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteTDProcessDate.Name = "dteTDProcessDate";
            this.dteTDProcessDate.Nullable = true;
            this.dteTDProcessDate.NullButtonText = "Clear";
            this.dteTDProcessDate.Required = false;
            this.dteTDProcessDate.ShowNullButton = true;
            this.dteTDProcessDate.Size = new System.Drawing.Size(84, 20);
            this.dteTDProcessDate.TabIndex = 1;
            this.dteTDProcessDate.BindableValueChanged += new System.EventHandler(this.setIsDirty);
            // 
            // lblTDProcessOn
            // 
            this.lblTDProcessOn.AssociatedLabel = null;
            this.lblTDProcessOn.BackColor = Color.Transparent;
            this.lblTDProcessOn.IsDataLabel = false;
            this.lblTDProcessOn.Location = new System.Drawing.Point(9, 35);
            this.lblTDProcessOn.Name = "lblTDProcessOn";
            this.lblTDProcessOn.Required = false;
            this.lblTDProcessOn.Size = new System.Drawing.Size(66, 17);
            this.lblTDProcessOn.TabIndex = 2;
            this.lblTDProcessOn.Text = "Process On:";
            // 
            // pnlForGrpChangeDoseBy
            // 
            this.pnlForGrpChangeDoseBy.AssociatedLabel = null;
            this.pnlForGrpChangeDoseBy.BackColor = Color.Transparent;
            this.pnlForGrpChangeDoseBy.CanGrowHorizontally = false;
            this.pnlForGrpChangeDoseBy.CanGrowVertically = false;
            this.pnlForGrpChangeDoseBy.Controls.Add(this.grpChangeDoseBy);
            this.pnlForGrpChangeDoseBy.FixedHeight = 0;
            this.pnlForGrpChangeDoseBy.FixedWidth = 0;
            this.pnlForGrpChangeDoseBy.HeightFactor = 1F;
            this.pnlForGrpChangeDoseBy.Location = new System.Drawing.Point(6, 78);
            this.pnlForGrpChangeDoseBy.Name = "pnlForGrpChangeDoseBy";
            this.pnlForGrpChangeDoseBy.Required = false;
            this.pnlForGrpChangeDoseBy.Size = new System.Drawing.Size(300, 41);
        }
        #endregion Controls
    }
}
