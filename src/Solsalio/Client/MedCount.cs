/*
 * Edits a patient's history of medication count records through the grid and detail panel that
 * come from BaseNewEditForm. InitForm maps each of the 18 gridColumns entries to a database
 * column, a bound control and a parameter of the med_count stored procedures. It then loads the
 * two user pickers and the expected bottle total. Display and RefreshScreen retrieve the patient's
 * rows, blank the details when there are none, and set button permissions last. In New or Edit
 * mode, the two dose count handlers compare full plus empty doses with the total label's text to
 * set the compliance box. The New, Edit, Cancel and Save handlers reload the user pickers around
 * the base behavior, switching between active users only and all users.
 */
namespace Solsalio.Client
{
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
using System.Globalization;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Solsalio.Integration.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

    /// <summary>
    /// Patient-aware edit form for take-home medication counts. Each count row holds the full and
    /// empty doses counted, the dose amount, drug screen and Rx registration flags with the users
    /// who did them, comments and corrective actions. The "Patient in Compliance" box is ticked
    /// automatically when full plus empty doses equal the total shown at the top.
    /// </summary>
    internal class MedCount : BaseNewEditForm, ISolsalioForm
	{
		
        /// <summary>
        /// Holds the expected total as plain text. Both TextChanged handlers compare it with "0"
        /// and then parse it as an integer. The designer gives it placeholder text, which
        /// RetrieveTotalDoses replaces.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblTotalBottlesPatientShouldHaveVal;
        /// <summary>
        /// Static caption placed to the left of the total value in the top panel.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblTotalBottlePatientShouldHave;

        /// <summary>
        /// Class name passed to every TortaraException built or extended in this class, together
        /// with each method's own procedure name string.
        /// </summary>
        private string CLASS_NAME = "MedCount";
        Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.Dose dose = new Dose();

        /// <summary>
        /// Group box inside pnlDetails that holds every detail control bound through columnInfo.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox grpMedCountDetails;
        /// <summary>
        /// Integer-only box that does not accept negatives and is required. Each text change runs
        /// the compliance check in txtNoofEmptyDoses_TextChanged.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtNoofEmptyDoses;
        private Tortara.Framework.Controls.NLabel lblNoOfEmptyDoses;
        /// <summary>
        /// Integer-only box that does not accept negatives and is required. Each text change runs
        /// the compliance check in txtNoofFullDoses_TextChanged.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtNoofFullDoses;
        private Tortara.Framework.Controls.NLabel lblNoofFullDoses;
        private Tortara.Framework.Controls.NNumericTextBox txtDoseAmount;
        private Tortara.Framework.Controls.NLabel lblDoseAmount;
        /// <summary>
        /// Saved as a bit through its Checked property. In New or Edit mode the dose count handlers
        /// overwrite it whenever both counts are filled in and the total is not "0".
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkPatientCompliance;
        /// <summary>
        /// Multiline box where Enter adds a new line. It is bound to the comments column.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtComments;
        private Tortara.Framework.Controls.NLabel lblComments;
        /// <summary>
        /// Nullable and required date picker. It is bound through BindableValue, which is the
        /// property ClearDetails sets to null.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dteCountDate;
        private Tortara.Framework.Controls.NLabel lblMedCountDate;
        private Tortara.Framework.Controls.NLabel lblPrescriptionsRegistered;
        private Tortara.Framework.Controls.NLabel lblDrugScreenCollected;
        /// <summary>
        /// Bound twice in columnInfo: Text feeds the display-only name column and SelectedValue
        /// feeds the saved id column.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboPrescriptionsRegistered;
        /// <summary>
        /// Bound to the prescriptions_registered bit. btnNew_Click_1 clears it for every new row.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkPrescriptionsRegistered;
        /// <summary>
        /// Bound to the drug_screen_collected bit. btnNew_Click_1 clears it for every new row.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkDrugScreenCollected;
        /// <summary>
        /// Like cboPrescriptionsRegistered, this combo is bound to both a name column (Text) and an
        /// id column (SelectedValue).
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboDrugScreenCollected;
        /// <summary>
        /// Multiline box bound to corrective_actions. That column is hidden in the grid, so the
        /// text is visible only here.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtCorrectiveActions;
        private Tortara.Framework.Controls.NLabel lblCorrectiveActions;
        /// <summary>
        /// Data label with no designer text. It shows the last dose date, either from the bound row
        /// or as written by btnNew_Click_1.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblLastDoseDate;
        /// <summary>
        /// Caption "Last Dosed:" for lblLastDoseDate.
        /// </summary>
        private NLabel lblLastDoseDateLabel;
        /// <summary>
        /// Each member's value is its index into columnInfo, so the order here must match the order
        /// InitForm fills the array. Adding a member means raising gridColumnCount and adding a
        /// matching columnInfo block.
        /// </summary>
        private enum gridColumns
		{
			/// <summary>
			/// Numbering starts explicitly at 0, so the members run from 0 through 17, and
			/// colLastDoseDate is index 17.
			/// </summary>
			colID = 0,
			colPatientID,
			/// <summary>
			/// Index 2: the patient display id, which is read for the grid but never saved.
			/// </summary>
			colPatientDisplayID,
			colMedCountDate,
			colDoseAmount,
			colNoofFullDoses,
			colNoofEmptyDoses,
			colPatientIncompliance,
			colComments,
			/// <summary>
			/// Index 9 holds the collector's name text. Index 10 holds the id that is actually
			/// saved.
			/// </summary>
			colDrugScreenColBy,
			colDrugScreenColByID,
			colDrugScreenCol,
			/// <summary>
			/// Index 12 holds the registrar's name text. Index 13 holds the saved id.
			/// </summary>
			colPrescriptionsRegBy,
			colPrescriptionsRegByID,
			colPrescriptionsReg,
            colCorrectiveActions,
            /// <summary>
            /// Index 16 has no control. Its value comes from the column default, which is the
            /// signed-in user.
            /// </summary>
            colModifiedByID,
            colLastDoseDate
        };
		
		/// <summary>
		/// Only builds the controls. Grid setup, data and permissions wait until Display calls
		/// InitForm.
		/// </summary>
		public MedCount()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Lays out the added controls and adjusts the panels and buttons inherited from the base
        /// form. Layout is suspended and the grid parts begin initializing before any property is
        /// set. Everything is resumed at the end, so a new control has to be created at the top,
        /// set up in the middle and added to grpMedCountDetails or pnlTop. It also wires the New
        /// handler and the two dose TextChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTotalBottlePatientShouldHave = new NLabel();
            this.lblTotalBottlesPatientShouldHaveVal = new NLabel();
            this.lblMedCountDate = new NLabel();
            this.dteCountDate = new NJanusCalendar();
            this.lblDoseAmount = new NLabel();
            this.lblNoofFullDoses = new NLabel();
            this.lblNoOfEmptyDoses = new NLabel();
            this.lblComments = new NLabel();
            this.txtComments = new NSimpleTextBox();
            this.chkPatientCompliance = new NCheckBox();
            this.txtDoseAmount = new NNumericTextBox();
            this.txtNoofFullDoses = new NNumericTextBox();
            this.grpMedCountDetails = new NGroupBox();
            this.lblLastDoseDate = new NLabel();
            this.lblLastDoseDateLabel = new NLabel();
            this.lblPrescriptionsRegistered = new NLabel();
            this.lblDrugScreenCollected = new NLabel();
            this.cboPrescriptionsRegistered = new NStandardCombo();
            this.chkPrescriptionsRegistered = new NCheckBox();
            this.chkDrugScreenCollected = new NCheckBox();
            this.cboDrugScreenCollected = new NStandardCombo();
            this.txtCorrectiveActions = new NSimpleTextBox();
            this.lblCorrectiveActions = new NLabel();
            this.txtNoofEmptyDoses = new NNumericTextBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpMedCountDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 447);
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 43);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 263);
            this.pnlNewEditDelete.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 255);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblTotalBottlesPatientShouldHaveVal);
            this.pnlTop.Controls.Add(this.lblTotalBottlePatientShouldHave);
            this.pnlTop.Controls.SetChildIndex(this.lblPatientInfo, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBasePatientID, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBaseUserID, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBaseSiteID, 0);
            this.pnlTop.Controls.SetChildIndex(this.txtBaseCompanyID, 0);
            this.pnlTop.Controls.SetChildIndex(this.chkShowGroupByRow, 0);
            this.pnlTop.Controls.SetChildIndex(this.chkViewDeleted, 0);
            this.pnlTop.Controls.SetChildIndex(this.lblTotalBottlePatientShouldHave, 0);
            this.pnlTop.Controls.SetChildIndex(this.lblTotalBottlesPatientShouldHaveVal, 0);
            // 
            // btnNew
            // 
            this.btnNew.TabIndex = 1;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click_1);
            // 
            // btnEdit
            // 
            this.btnEdit.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(683, 10);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(602, 10);
            // 
            // lblRequired
            // 
            this.lblRequired.Location = new System.Drawing.Point(0, 15);
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.TabIndex = 5;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.TabIndex = 4;
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 231);
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.TabIndex = 3;
            // 
            // btnPrint
            // 
            this.btnPrint.TabIndex = 0;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.grpMedCountDetails);
            this.pnlDetails.Location = new System.Drawing.Point(8, 303);
            this.pnlDetails.Size = new System.Drawing.Size(768, 144);
            // 
            // lblTotalBottlePatientShouldHave
            // 
            this.lblTotalBottlePatientShouldHave.AssociatedLabel = null;
            this.lblTotalBottlePatientShouldHave.AutoSize = true;
            this.lblTotalBottlePatientShouldHave.IsDataLabel = false;
            this.lblTotalBottlePatientShouldHave.Location = new System.Drawing.Point(5, 5);
            this.lblTotalBottlePatientShouldHave.Name = "lblTotalBottlePatientShouldHave";
            this.lblTotalBottlePatientShouldHave.Required = false;
            this.lblTotalBottlePatientShouldHave.Size = new System.Drawing.Size(170, 13);
            this.lblTotalBottlePatientShouldHave.TabIndex = 59;
            this.lblTotalBottlePatientShouldHave.Text = "Total Bottles Patient Should Have:";
            // 
            // lblTotalBottlesPatientShouldHaveVal
            // 
            this.lblTotalBottlesPatientShouldHaveVal.AssociatedLabel = this.lblTotalBottlePatientShouldHave;
            this.lblTotalBottlesPatientShouldHaveVal.AutoSize = true;
            this.lblTotalBottlesPatientShouldHaveVal.IsDataLabel = false;
            this.lblTotalBottlesPatientShouldHaveVal.Location = new System.Drawing.Point(180, 5);
            this.lblTotalBottlesPatientShouldHaveVal.Name = "lblTotalBottlesPatientShouldHaveVal";
            this.lblTotalBottlesPatientShouldHaveVal.Required = false;
            this.lblTotalBottlesPatientShouldHaveVal.Size = new System.Drawing.Size(24, 13);
            this.lblTotalBottlesPatientShouldHaveVal.TabIndex = 60;
            this.lblTotalBottlesPatientShouldHaveVal.Text = "test";
            // 
            // lblMedCountDate
            // 
            this.lblMedCountDate.AssociatedLabel = null;
            this.lblMedCountDate.AutoSize = true;
            this.lblMedCountDate.IsDataLabel = false;
            this.lblMedCountDate.Location = new System.Drawing.Point(6, 22);
            this.lblMedCountDate.Name = "lblMedCountDate";
            this.lblMedCountDate.Required = false;
            this.lblMedCountDate.Size = new System.Drawing.Size(33, 13);
            this.lblMedCountDate.TabIndex = 0;
            this.lblMedCountDate.Text = "Date:";
            // 
            // dteCountDate
            // 
            this.dteCountDate.AssociatedLabel = this.lblMedCountDate;
            this.dteCountDate.BindableValue = new System.DateTime(2007, 4, 4, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteCountDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteCountDate.DropDownCalendar.Name = "";
            this.dteCountDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteCountDate.DropDownCalendar.TabIndex = 0;
            this.dteCountDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
            this.dteCountDate.IsDirty = false;
            this.dteCountDate.Location = new System.Drawing.Point(86, 17);
            this.dteCountDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteCountDate.Name = "dteCountDate";
            this.dteCountDate.Nullable = true;
            this.dteCountDate.Required = true;
            this.dteCountDate.Size = new System.Drawing.Size(90, 20);
            this.dteCountDate.TabIndex = 1;
            this.dteCountDate.Value = new System.DateTime(2007, 4, 4, 0, 0, 0, 0);
            // 
            // lblDoseAmount
            // 
            this.lblDoseAmount.AssociatedLabel = null;
            this.lblDoseAmount.AutoSize = true;
            this.lblDoseAmount.IsDataLabel = false;
            this.lblDoseAmount.Location = new System.Drawing.Point(6, 48);
            this.lblDoseAmount.Name = "lblDoseAmount";
            this.lblDoseAmount.Required = false;
            this.lblDoseAmount.Size = new System.Drawing.Size(74, 13);
            this.lblDoseAmount.TabIndex = 2;
            this.lblDoseAmount.Text = "Dose Amount:";
            // 
            // lblNoofFullDoses
            // 
            this.lblNoofFullDoses.AssociatedLabel = null;
            this.lblNoofFullDoses.AutoSize = true;
            this.lblNoofFullDoses.IsDataLabel = false;
            this.lblNoofFullDoses.Location = new System.Drawing.Point(211, 22);
            this.lblNoofFullDoses.Name = "lblNoofFullDoses";
            this.lblNoofFullDoses.Required = false;
            this.lblNoofFullDoses.Size = new System.Drawing.Size(59, 13);
            this.lblNoofFullDoses.TabIndex = 4;
            this.lblNoofFullDoses.Text = "Full Doses:";
            // 
            // lblNoOfEmptyDoses
            // 
            this.lblNoOfEmptyDoses.AssociatedLabel = null;
            this.lblNoOfEmptyDoses.AutoSize = true;
            this.lblNoOfEmptyDoses.IsDataLabel = false;
            this.lblNoOfEmptyDoses.Location = new System.Drawing.Point(211, 48);
            this.lblNoOfEmptyDoses.Name = "lblNoOfEmptyDoses";
            this.lblNoOfEmptyDoses.Required = false;
            this.lblNoOfEmptyDoses.Size = new System.Drawing.Size(72, 13);
            this.lblNoOfEmptyDoses.TabIndex = 6;
            this.lblNoOfEmptyDoses.Text = "Empty Doses:";
            // 
            // lblComments
            // 
            this.lblComments.AssociatedLabel = null;
            this.lblComments.AutoSize = true;
            this.lblComments.IsDataLabel = false;
            this.lblComments.Location = new System.Drawing.Point(6, 70);
            this.lblComments.Name = "lblComments";
            this.lblComments.Required = false;
            this.lblComments.Size = new System.Drawing.Size(59, 13);
            this.lblComments.TabIndex = 15;
            this.lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            this.txtComments.AcceptsReturn = true;
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.AssociatedLabel = this.lblComments;
            this.txtComments.HiddenText = "";
            this.txtComments.IsDirty = false;
            this.txtComments.Location = new System.Drawing.Point(6, 87);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Required = false;
            this.txtComments.ShowCutCopyPasteContextMenu = false;
            this.txtComments.Size = new System.Drawing.Size(332, 40);
            this.txtComments.TabIndex = 16;
            this.txtComments.TextBoxType = NSimpleTextBox.Type.GENERAL;
            this.txtComments.UnderlineYOffset = 0;
            // 
            // chkPatientCompliance
            // 
            this.chkPatientCompliance.AssociatedLabel = null;
            this.chkPatientCompliance.AutoSize = true;
            this.chkPatientCompliance.IsDirty = false;
            this.chkPatientCompliance.Location = new System.Drawing.Point(621, 52);
            this.chkPatientCompliance.Name = "chkPatientCompliance";
            this.chkPatientCompliance.Required = false;
            this.chkPatientCompliance.Size = new System.Drawing.Size(128, 17);
            this.chkPatientCompliance.TabIndex = 14;
            this.chkPatientCompliance.Text = "Patient in Compliance";
            this.chkPatientCompliance.UseVisualStyleBackColor = true;
            // 
            // txtDoseAmount
            // 
            this.txtDoseAmount.AllowNegative = false;
            this.txtDoseAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDoseAmount.AssociatedLabel = this.lblDoseAmount;
            this.txtDoseAmount.ForceDecimals = false;
            this.txtDoseAmount.HiddenText = "";
            this.txtDoseAmount.IsDirty = false;
            this.txtDoseAmount.Location = new System.Drawing.Point(86, 45);
            this.txtDoseAmount.MaxValue = 2147483647D;
            this.txtDoseAmount.MinValue = 0D;
            this.txtDoseAmount.Name = "txtDoseAmount";
            this.txtDoseAmount.NumberOfDecimalDigits = 2;
            this.txtDoseAmount.NumericTextBoxType = NNumericTextBox.NumType.Currency;
            this.txtDoseAmount.Required = false;
            this.txtDoseAmount.ShowCutCopyPasteContextMenu = false;
            this.txtDoseAmount.Size = new System.Drawing.Size(95, 19);
            this.txtDoseAmount.TabIndex = 3;
            this.txtDoseAmount.UnderlineYOffset = 0;
            // 
            // txtNoofFullDoses
            // 
            this.txtNoofFullDoses.AllowNegative = false;
            this.txtNoofFullDoses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNoofFullDoses.AssociatedLabel = this.lblNoofFullDoses;
            this.txtNoofFullDoses.ForceDecimals = false;
            this.txtNoofFullDoses.HiddenText = "";
            this.txtNoofFullDoses.IsDirty = false;
            this.txtNoofFullDoses.Location = new System.Drawing.Point(286, 19);
            this.txtNoofFullDoses.MaxValue = 2147483647D;
            this.txtNoofFullDoses.MinValue = 0D;
            this.txtNoofFullDoses.Name = "txtNoofFullDoses";
            this.txtNoofFullDoses.NumberOfDecimalDigits = 0;
            this.txtNoofFullDoses.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtNoofFullDoses.Required = true;
            this.txtNoofFullDoses.ShowCutCopyPasteContextMenu = false;
            this.txtNoofFullDoses.Size = new System.Drawing.Size(52, 19);
            this.txtNoofFullDoses.TabIndex = 5;
            this.txtNoofFullDoses.UnderlineYOffset = 0;
            this.txtNoofFullDoses.TextChanged += new System.EventHandler(this.txtNoofFullDoses_TextChanged);
            // 
            // grpMedCountDetails
            // 
            this.grpMedCountDetails.AssociatedLabel = null;
            this.grpMedCountDetails.CanGrowHorizontally = false;
            this.grpMedCountDetails.CanGrowVertically = false;
            this.grpMedCountDetails.Controls.Add(this.lblLastDoseDate);
            this.grpMedCountDetails.Controls.Add(this.lblLastDoseDateLabel);
            this.grpMedCountDetails.Controls.Add(this.lblPrescriptionsRegistered);
            this.grpMedCountDetails.Controls.Add(this.lblDrugScreenCollected);
            this.grpMedCountDetails.Controls.Add(this.cboPrescriptionsRegistered);
            this.grpMedCountDetails.Controls.Add(this.chkPrescriptionsRegistered);
            this.grpMedCountDetails.Controls.Add(this.chkDrugScreenCollected);
            this.grpMedCountDetails.Controls.Add(this.cboDrugScreenCollected);
            this.grpMedCountDetails.Controls.Add(this.txtCorrectiveActions);
            this.grpMedCountDetails.Controls.Add(this.lblCorrectiveActions);
            this.grpMedCountDetails.Controls.Add(this.txtNoofEmptyDoses);
            this.grpMedCountDetails.Controls.Add(this.txtNoofFullDoses);
            this.grpMedCountDetails.Controls.Add(this.txtDoseAmount);
            this.grpMedCountDetails.Controls.Add(this.chkPatientCompliance);
            this.grpMedCountDetails.Controls.Add(this.txtComments);
            this.grpMedCountDetails.Controls.Add(this.lblComments);
            this.grpMedCountDetails.Controls.Add(this.lblNoOfEmptyDoses);
            this.grpMedCountDetails.Controls.Add(this.lblNoofFullDoses);
            this.grpMedCountDetails.Controls.Add(this.lblDoseAmount);
            this.grpMedCountDetails.Controls.Add(this.dteCountDate);
            this.grpMedCountDetails.Controls.Add(this.lblMedCountDate);
            this.grpMedCountDetails.FixedHeight = 0D;
            this.grpMedCountDetails.FixedWidth = 0D;
            this.grpMedCountDetails.HeightFactor = 1D;
            this.grpMedCountDetails.Location = new System.Drawing.Point(3, 5);
            this.grpMedCountDetails.Name = "grpMedCountDetails";
            this.grpMedCountDetails.Required = false;
            this.grpMedCountDetails.Size = new System.Drawing.Size(760, 133);
            this.grpMedCountDetails.TabIndex = 0;
            this.grpMedCountDetails.TabStop = false;
            this.grpMedCountDetails.WidthFactor = 1D;
            // 
            // lblLastDoseDate
            // 
            this.lblLastDoseDate.AssociatedLabel = this.lblLastDoseDateLabel;
            this.lblLastDoseDate.AutoSize = true;
            this.lblLastDoseDate.IsDataLabel = false;
            this.lblLastDoseDate.Location = new System.Drawing.Point(283, 71);
            this.lblLastDoseDate.Name = "lblLastDoseDate";
            this.lblLastDoseDate.Required = false;
            this.lblLastDoseDate.Size = new System.Drawing.Size(0, 13);
            this.lblLastDoseDate.TabIndex = 20;

            // 
            // lblLastDoseDateLabel
            // 
            this.lblLastDoseDateLabel.AssociatedLabel = null;
            this.lblLastDoseDateLabel.AutoSize = true;
            this.lblLastDoseDateLabel.IsDataLabel = false;
            this.lblLastDoseDateLabel.Location = new System.Drawing.Point(211, 70);
            this.lblLastDoseDateLabel.Name = "lblLastDoseDateLabel";
            this.lblLastDoseDateLabel.Required = false;
            this.lblLastDoseDateLabel.Size = new System.Drawing.Size(64, 13);
            this.lblLastDoseDateLabel.TabIndex = 19;
            this.lblLastDoseDateLabel.Text = "Last Dosed:";
            // 
            // lblPrescriptionsRegistered
            // 
            this.lblPrescriptionsRegistered.AssociatedLabel = null;
            this.lblPrescriptionsRegistered.AutoSize = true;
            this.lblPrescriptionsRegistered.IsDataLabel = false;
            this.lblPrescriptionsRegistered.Location = new System.Drawing.Point(345, 48);
            this.lblPrescriptionsRegistered.Name = "lblPrescriptionsRegistered";
            this.lblPrescriptionsRegistered.Required = false;
            this.lblPrescriptionsRegistered.Size = new System.Drawing.Size(139, 13);
            this.lblPrescriptionsRegistered.TabIndex = 10;
            this.lblPrescriptionsRegistered.Text = "Prescriptions Registered By:";
            // 
            // lblDrugScreenCollected
            // 
            this.lblDrugScreenCollected.AssociatedLabel = null;
            this.lblDrugScreenCollected.AutoSize = true;
            this.lblDrugScreenCollected.IsDataLabel = false;
            this.lblDrugScreenCollected.Location = new System.Drawing.Point(345, 22);
            this.lblDrugScreenCollected.Name = "lblDrugScreenCollected";
            this.lblDrugScreenCollected.Required = false;
            this.lblDrugScreenCollected.Size = new System.Drawing.Size(132, 13);
            this.lblDrugScreenCollected.TabIndex = 8;
            this.lblDrugScreenCollected.Text = "Drug Screen Collected By:";
            this.lblDrugScreenCollected.UseWaitCursor = true;
            // 
            // cboPrescriptionsRegistered
            // 
            this.cboPrescriptionsRegistered.AssociatedLabel = this.lblPrescriptionsRegistered;
            this.cboPrescriptionsRegistered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrescriptionsRegistered.FormattingEnabled = true;
            this.cboPrescriptionsRegistered.IsDirty = false;
            this.cboPrescriptionsRegistered.Location = new System.Drawing.Point(497, 45);
            this.cboPrescriptionsRegistered.Name = "cboPrescriptionsRegistered";
            this.cboPrescriptionsRegistered.Required = false;
            this.cboPrescriptionsRegistered.Size = new System.Drawing.Size(118, 21);
            this.cboPrescriptionsRegistered.TabIndex = 11;
            // 
            // chkPrescriptionsRegistered
            // 
            this.chkPrescriptionsRegistered.AssociatedLabel = null;
            this.chkPrescriptionsRegistered.AutoSize = true;
            this.chkPrescriptionsRegistered.IsDirty = false;
            this.chkPrescriptionsRegistered.Location = new System.Drawing.Point(621, 35);
            this.chkPrescriptionsRegistered.Name = "chkPrescriptionsRegistered";
            this.chkPrescriptionsRegistered.Required = false;
            this.chkPrescriptionsRegistered.Size = new System.Drawing.Size(93, 17);
            this.chkPrescriptionsRegistered.TabIndex = 13;
            this.chkPrescriptionsRegistered.Text = "Rx Registered";
            this.chkPrescriptionsRegistered.UseVisualStyleBackColor = true;
            // 
            // chkDrugScreenCollected
            // 
            this.chkDrugScreenCollected.AssociatedLabel = null;
            this.chkDrugScreenCollected.AutoSize = true;
            this.chkDrugScreenCollected.IsDirty = false;
            this.chkDrugScreenCollected.Location = new System.Drawing.Point(621, 18);
            this.chkDrugScreenCollected.Name = "chkDrugScreenCollected";
            this.chkDrugScreenCollected.Required = false;
            this.chkDrugScreenCollected.Size = new System.Drawing.Size(133, 17);
            this.chkDrugScreenCollected.TabIndex = 12;
            this.chkDrugScreenCollected.Text = "Drug Screen Collected";
            this.chkDrugScreenCollected.UseVisualStyleBackColor = true;
            // 
            // cboDrugScreenCollected
            // 
            this.cboDrugScreenCollected.AssociatedLabel = this.lblDrugScreenCollected;
            this.cboDrugScreenCollected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugScreenCollected.FormattingEnabled = true;
            this.cboDrugScreenCollected.IsDirty = false;
            this.cboDrugScreenCollected.Location = new System.Drawing.Point(497, 19);
            this.cboDrugScreenCollected.Name = "cboDrugScreenCollected";
            this.cboDrugScreenCollected.Required = false;
            this.cboDrugScreenCollected.Size = new System.Drawing.Size(118, 21);
            this.cboDrugScreenCollected.TabIndex = 9;
            // 
            // txtCorrectiveActions
            // 
            this.txtCorrectiveActions.AcceptsReturn = true;
            this.txtCorrectiveActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCorrectiveActions.AssociatedLabel = this.lblCorrectiveActions;
            this.txtCorrectiveActions.HiddenText = "";
            this.txtCorrectiveActions.IsDirty = false;
            this.txtCorrectiveActions.Location = new System.Drawing.Point(348, 87);
            this.txtCorrectiveActions.Multiline = true;
            this.txtCorrectiveActions.Name = "txtCorrectiveActions";
            this.txtCorrectiveActions.Required = false;
            this.txtCorrectiveActions.ShowCutCopyPasteContextMenu = false;
            this.txtCorrectiveActions.Size = new System.Drawing.Size(406, 40);
            this.txtCorrectiveActions.TabIndex = 18;
            this.txtCorrectiveActions.TextBoxType = NSimpleTextBox.Type.GENERAL;
            this.txtCorrectiveActions.UnderlineYOffset = 0;
            // 
            // lblCorrectiveActions
            // 
            this.lblCorrectiveActions.AssociatedLabel = null;
            this.lblCorrectiveActions.AutoSize = true;
            this.lblCorrectiveActions.IsDataLabel = false;
            this.lblCorrectiveActions.Location = new System.Drawing.Point(345, 71);
            this.lblCorrectiveActions.Name = "lblCorrectiveActions";
            this.lblCorrectiveActions.Required = false;
            this.lblCorrectiveActions.Size = new System.Drawing.Size(132, 13);
            this.lblCorrectiveActions.TabIndex = 17;
            this.lblCorrectiveActions.Text = "Patient Corrective Actions:";
            // 
            // txtNoofEmptyDoses
            // 
            this.txtNoofEmptyDoses.AllowNegative = false;
            this.txtNoofEmptyDoses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNoofEmptyDoses.AssociatedLabel = this.lblNoOfEmptyDoses;
            this.txtNoofEmptyDoses.ForceDecimals = false;
            this.txtNoofEmptyDoses.HiddenText = "";
            this.txtNoofEmptyDoses.IsDirty = false;
            this.txtNoofEmptyDoses.Location = new System.Drawing.Point(286, 45);
            this.txtNoofEmptyDoses.MaxValue = 2147483647D;
            this.txtNoofEmptyDoses.MinValue = 0D;
            this.txtNoofEmptyDoses.Name = "txtNoofEmptyDoses";
            this.txtNoofEmptyDoses.NumberOfDecimalDigits = 0;
            this.txtNoofEmptyDoses.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtNoofEmptyDoses.Required = true;
            this.txtNoofEmptyDoses.ShowCutCopyPasteContextMenu = false;
            this.txtNoofEmptyDoses.Size = new System.Drawing.Size(52, 19);
            this.txtNoofEmptyDoses.TabIndex = 7;
            this.txtNoofEmptyDoses.UnderlineYOffset = 0;
            this.txtNoofEmptyDoses.TextChanged += new System.EventHandler(this.txtNoofEmptyDoses_TextChanged);
            // 
            // MedCount
            // 
            this.Name = "MedCount";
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
            this.grpMedCountDetails.ResumeLayout(false);
            this.grpMedCountDetails.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Sets up the base form for this table: the grid options, the stored procedure names and
        /// the 18 columnInfo entries, in that order. base.InitForm follows, then the user pickers
        /// and the bottle total. Both Display overloads call it on every display, so each call
        /// rebuilds columnInfo and reloads the combos.
        /// </summary>
        protected override void InitForm()
		{
            // This name is pushed onto the call stack of any exception leaving this method.
            string STR_ProcedureName = "InitForm";

			try
			{
                // Hides the base grid's group-by row for this screen.
                groupByRow1.Visible = false;
                // Base-class flags. They are set before base.InitForm runs at the end of this
                // method.
                IsPatientAware = true;
				IsDeleteAuditAware = true;

				// Retrieval uses med_count_retrieve_p. RefreshScreen and Display reach it through
				// RetrieveData with a patient id.
				commandObjects.cmdSelectProc = "med_count_retrieve_p";
				// Insert and update name the same procedure. A new row reaches it with @id at the
				// default of 0 set below.
				commandObjects.cmdInsertProc = "med_count_save_p";
				commandObjects.cmdUpdateProc = "med_count_save_p";
				// The delete call gets only the columns with a nonzero delete index, and colID is
				// the only one here.
				commandObjects.cmdDeleteProc = "med_count_delete_p";

                // Must equal the number of gridColumns members (18). A smaller value makes the
                // columnInfo indexing throw, and a larger one leaves empty ColumnInfo entries.
                gridColumnCount = 18;
				// Sized from gridColumnCount, so every gridColumns index from 0 to 17 has an
				// entry. Each entry is filled field by field below.
				columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

				// Primary key column. It stays hidden in the grid and has no bound control.
				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                // Marked as auto increment, so new rows start from columnDefaultValue "0" instead
                // of a user-entered id.
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].bindableControl = null;
				columnInfo[(int)gridColumns.colID].bindableProperty = "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                // InputOutput so the id created by med_count_save_p on insert can come back into
                // the row. The default "0" is what a new row starts with.
                columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                // Size 0 and type Int are used for @id on both the save and the delete calls.
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
				// Save indexes run 1 to 15 across the saved columns. Each bound column gets the
				// next number, and columns with save index 0 carry no parameter name here.
				columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
				// Delete index 1 makes @id the first and only parameter passed to
				// med_count_delete_p.
				columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                // String default for new rows. The same string form is used for the boolean and
                // user id defaults below.
                columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";

				// Bound to the base form's hidden patient id text box, so each saved row takes the
				// patient currently loaded in the top panel.
				columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPatientID].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
				// The patient id comes from the Text property of the base control, not from
				// MainSDIForm.CurrentPatientID directly.
				columnInfo[(int)gridColumns.colPatientID].bindableControl = txtBasePatientID;
				columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
                columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientID].parameterSize = 0;
                columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
				// Second save parameter, after @id.
				columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 0;
				
                // Retrieved for the grid only. It has no bound control, no parameter name and save
                // index 0.
                columnInfo[(int)gridColumns.colPatientDisplayID].columnDBName = "display_id";
				// Not a key and not saved. The grid shows the value only if the retrieve procedure
				// returns it.
				columnInfo[(int)gridColumns.colPatientDisplayID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPatientDisplayID].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colPatientDisplayID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPatientDisplayID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientDisplayID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colPatientDisplayID].columnVisible = false;
				columnInfo[(int)gridColumns.colPatientDisplayID].bindableControl = null;
				columnInfo[(int)gridColumns.colPatientDisplayID].bindableProperty = "";
				// An empty parameter name matches save index 0, so this column never appears in
				// the save call.
				columnInfo[(int)gridColumns.colPatientDisplayID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colPatientDisplayID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientDisplayID].parameterSize = 0;
                columnInfo[(int)gridColumns.colPatientDisplayID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colPatientDisplayID].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colPatientDisplayID].columnDeleteIndex = 0;

				// Count date, shown in the grid and saved as @med_count_date, the third save
				// parameter.
				columnInfo[(int)gridColumns.colMedCountDate].columnDBName = "med_count_date";
				columnInfo[(int)gridColumns.colMedCountDate].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colMedCountDate].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colMedCountDate].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colMedCountDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colMedCountDate].columnLabel = "Med Count Date";
				columnInfo[(int)gridColumns.colMedCountDate].columnVisible = true;
				columnInfo[(int)gridColumns.colMedCountDate].bindableControl = dteCountDate;
				// BindableValue is used instead of Value. ClearDetails sets this property to null,
				// which makes the column's value null.
				columnInfo[(int)gridColumns.colMedCountDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colMedCountDate].bindableDBParameter = "@med_count_date";
                columnInfo[(int)gridColumns.colMedCountDate].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colMedCountDate].parameterSize = 0;
                // DateTime type, so the saved value keeps the time part from the picker.
                columnInfo[(int)gridColumns.colMedCountDate].parameterType = SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colMedCountDate].columnSaveIndex = 3;
				columnInfo[(int)gridColumns.colMedCountDate].columnDeleteIndex = 0;

				// Dose amount, shown in the grid and saved fourth.
				columnInfo[(int)gridColumns.colDoseAmount].columnDBName = "dose_amount";
				columnInfo[(int)gridColumns.colDoseAmount].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDoseAmount].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colDoseAmount].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colDoseAmount].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDoseAmount].columnLabel = "Dose Amount";
				columnInfo[(int)gridColumns.colDoseAmount].columnVisible = true;
				columnInfo[(int)gridColumns.colDoseAmount].bindableControl = txtDoseAmount;
				// The currency box's Text is sent as Money, with up to two decimal digits as the
				// box allows.
				columnInfo[(int)gridColumns.colDoseAmount].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colDoseAmount].bindableDBParameter = "@dose_amount";
                columnInfo[(int)gridColumns.colDoseAmount].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDoseAmount].parameterSize = 0;
                columnInfo[(int)gridColumns.colDoseAmount].parameterType = SqlDbType.Money;
				columnInfo[(int)gridColumns.colDoseAmount].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colDoseAmount].columnDeleteIndex = 0;

				// Full dose count, saved fifth as Int from the integer-only box's Text.
				columnInfo[(int)gridColumns.colNoofFullDoses].columnDBName = "num_of_full_doses";
				columnInfo[(int)gridColumns.colNoofFullDoses].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colNoofFullDoses].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colNoofFullDoses].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colNoofFullDoses].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colNoofFullDoses].columnLabel = "Full Doses";
				columnInfo[(int)gridColumns.colNoofFullDoses].columnVisible = true;
				columnInfo[(int)gridColumns.colNoofFullDoses].bindableControl = txtNoofFullDoses;
				columnInfo[(int)gridColumns.colNoofFullDoses].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colNoofFullDoses].bindableDBParameter = "@num_of_full_doses";
                columnInfo[(int)gridColumns.colNoofFullDoses].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colNoofFullDoses].parameterSize = 0;
                columnInfo[(int)gridColumns.colNoofFullDoses].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colNoofFullDoses].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colNoofFullDoses].columnDeleteIndex = 0;

				// Empty dose count, saved sixth. Its box runs the other compliance handler.
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnDBName = "num_of_empty_doses";
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colNoofEmptyDoses].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnLabel = "Empty Doses";
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnVisible = true;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].bindableControl = txtNoofEmptyDoses;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colNoofEmptyDoses].bindableDBParameter = "@num_of_empty_doses";
                columnInfo[(int)gridColumns.colNoofEmptyDoses].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colNoofEmptyDoses].parameterSize = 0;
                columnInfo[(int)gridColumns.colNoofEmptyDoses].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnSaveIndex = 6;
				columnInfo[(int)gridColumns.colNoofEmptyDoses].columnDeleteIndex = 0;
				
				// Compliance flag. It is shown in the grid with the label "In Compliance" and
				// saved seventh.
				columnInfo[(int)gridColumns.colPatientIncompliance].columnDBName = "patient_in_compliance";
				columnInfo[(int)gridColumns.colPatientIncompliance].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPatientIncompliance].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colPatientIncompliance].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPatientIncompliance].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientIncompliance].columnLabel = "In Compliance";
				columnInfo[(int)gridColumns.colPatientIncompliance].columnVisible = true;
				columnInfo[(int)gridColumns.colPatientIncompliance].bindableControl = chkPatientCompliance;
				// Bound through Checked, so the automatic ticks from the dose handlers are what
				// gets saved.
				columnInfo[(int)gridColumns.colPatientIncompliance].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colPatientIncompliance].bindableDBParameter = "@patient_in_compliance";
                columnInfo[(int)gridColumns.colPatientIncompliance].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientIncompliance].parameterSize = 0;
                columnInfo[(int)gridColumns.colPatientIncompliance].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colPatientIncompliance].columnSaveIndex = 7;
				columnInfo[(int)gridColumns.colPatientIncompliance].columnDeleteIndex = 0;
                // New rows start unchecked. btnNew_Click_1 also writes false into the row when
                // dose data is found.
                columnInfo[(int)gridColumns.colPatientIncompliance].columnDefaultValue = "false";

				// Free-text comments column, saved eighth as NVarChar with size 0.
				columnInfo[(int)gridColumns.colComments].columnDBName = "comments";
				columnInfo[(int)gridColumns.colComments].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colComments].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colComments].columnDisplayIndex = 0;
				// One of two columns with a 100 percent width share. corrective_actions is the
				// other, but it is hidden.
				columnInfo[(int)gridColumns.colComments].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colComments].columnLabel = "Comments";
				columnInfo[(int)gridColumns.colComments].columnVisible = true;
				columnInfo[(int)gridColumns.colComments].bindableControl = txtComments;
				columnInfo[(int)gridColumns.colComments].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colComments].bindableDBParameter = "@comments";
                columnInfo[(int)gridColumns.colComments].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colComments].parameterSize = 0;
                columnInfo[(int)gridColumns.colComments].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colComments].columnSaveIndex = 8;
				columnInfo[(int)gridColumns.colComments].columnDeleteIndex = 0;

				// The collector's name is shown only through the combo's Text. The id column below
				// holds the value that is saved.
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnDBName = "drug_screen_collected_by";
				// Name column for the drug screen collector. It is hidden in the grid and leaves
				// direction and type at their defaults because it is never saved.
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnLabel = "Drug Screen Collected By";
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnVisible = false;
				columnInfo[(int)gridColumns.colDrugScreenColBy].bindableControl = cboDrugScreenCollected;
				columnInfo[(int)gridColumns.colDrugScreenColBy].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colDrugScreenColBy].bindableDBParameter = "";
				// Save index 0 and an empty parameter name keep the name text out of the save
				// call.
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnDeleteIndex = 0;
				// Defaults new rows to the signed-in user's id.
				columnInfo[(int)gridColumns.colDrugScreenColBy].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID.ToString();

				// Saved as the ninth parameter. Its value is the id selected in
				// cboDrugScreenCollected.
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnDBName = "drug_screen_collected_by_id";
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnLabel = "Drug Screen Collected By ID";
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnVisible = false;
				columnInfo[(int)gridColumns.colDrugScreenColByID].bindableControl = cboDrugScreenCollected;
				// Binds to SelectedValue, so the saved id follows whatever ResetUserCombo restores
				// after reloading the combo.
				columnInfo[(int)gridColumns.colDrugScreenColByID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colDrugScreenColByID].bindableDBParameter = "@drug_screen_collected_by_id";
                columnInfo[(int)gridColumns.colDrugScreenColByID].parameterDirection = ParameterDirection.Input;
                // Parameter size 5 is set for each of the three user id parameters: this one, the
                // Rx registrar and modified_by.
                columnInfo[(int)gridColumns.colDrugScreenColByID].parameterSize = 5;
                columnInfo[(int)gridColumns.colDrugScreenColByID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnSaveIndex = 9;
				columnInfo[(int)gridColumns.colDrugScreenColByID].columnDeleteIndex = 0;

				// Drug screen flag, shown in the grid and saved tenth as a bit.
				columnInfo[(int)gridColumns.colDrugScreenCol].columnDBName = "drug_screen_collected";
				columnInfo[(int)gridColumns.colDrugScreenCol].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDrugScreenCol].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colDrugScreenCol].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDrugScreenCol].columnLabel = "Drug Screen Collected";
				columnInfo[(int)gridColumns.colDrugScreenCol].columnVisible = true;
				columnInfo[(int)gridColumns.colDrugScreenCol].bindableControl = chkDrugScreenCollected;
				// Bound through Checked on the check box. The collector combo is bound separately,
				// so the flag and the user can be set independently.
				columnInfo[(int)gridColumns.colDrugScreenCol].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colDrugScreenCol].bindableDBParameter = "@drug_screen_collected";
                columnInfo[(int)gridColumns.colDrugScreenCol].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDrugScreenCol].parameterSize = 0;
                columnInfo[(int)gridColumns.colDrugScreenCol].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colDrugScreenCol].columnSaveIndex = 10;
				columnInfo[(int)gridColumns.colDrugScreenCol].columnDeleteIndex = 0;

				// Name column for the prescriptions registrar, hidden in the grid.
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnDBName = "prescriptions_registered_by";
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnLabel = "Prescriptions Registered By";
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnVisible = false;
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].bindableControl = cboPrescriptionsRegistered;
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].bindableDBParameter = "@prescriptions_registered_by";
				// This column names a parameter but has save index 0, unlike the id column below
				// that has save index 11.
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colPrescriptionsRegBy].columnDeleteIndex = 0;

				// Registrar id, saved eleventh from cboPrescriptionsRegistered.SelectedValue.
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnDBName = "prescriptions_registered_by_id";
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnLabel = "Prescription Registered By ID";
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnVisible = false;
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].bindableControl = cboPrescriptionsRegistered;
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].bindableDBParameter = "@prescriptions_registered_by_id";
                columnInfo[(int)gridColumns.colPrescriptionsRegByID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPrescriptionsRegByID].parameterSize = 5;
                columnInfo[(int)gridColumns.colPrescriptionsRegByID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnSaveIndex = 11;
				columnInfo[(int)gridColumns.colPrescriptionsRegByID].columnDeleteIndex = 0;

				// Rx registered flag, shown with the label "Rx Registered" and saved twelfth as a
				// bit.
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnDBName = "prescriptions_registered";
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnLabel = "Rx Registered";
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnVisible = true;
				columnInfo[(int)gridColumns.colPrescriptionsReg].bindableControl = chkPrescriptionsRegistered;
				columnInfo[(int)gridColumns.colPrescriptionsReg].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colPrescriptionsReg].bindableDBParameter = "@prescriptions_registered";
                columnInfo[(int)gridColumns.colPrescriptionsReg].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPrescriptionsReg].parameterSize = 0;
                columnInfo[(int)gridColumns.colPrescriptionsReg].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnSaveIndex = 12;
				columnInfo[(int)gridColumns.colPrescriptionsReg].columnDeleteIndex = 0;

				// Corrective actions text, saved thirteenth as NVarChar. It is edited in the
				// detail panel but hidden in the grid.
				columnInfo[(int)gridColumns.colCorrectiveActions].columnDBName = "corrective_actions";
				columnInfo[(int)gridColumns.colCorrectiveActions].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCorrectiveActions].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colCorrectiveActions].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colCorrectiveActions].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colCorrectiveActions].columnLabel = "Corrective Actions";
				// Hidden in the grid, although its width share is 100.
				columnInfo[(int)gridColumns.colCorrectiveActions].columnVisible = false;
				columnInfo[(int)gridColumns.colCorrectiveActions].bindableControl = txtCorrectiveActions;
				columnInfo[(int)gridColumns.colCorrectiveActions].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colCorrectiveActions].bindableDBParameter = "@corrective_actions";
                columnInfo[(int)gridColumns.colCorrectiveActions].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCorrectiveActions].parameterSize = 0;
                columnInfo[(int)gridColumns.colCorrectiveActions].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colCorrectiveActions].columnSaveIndex = 13;
				columnInfo[(int)gridColumns.colCorrectiveActions].columnDeleteIndex = 0;

				// Saved fourteenth. No control is bound, so the value can only come from the
				// special type and default set below.
				columnInfo[(int)gridColumns.colModifiedByID].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedByID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colModifiedByID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colModifiedByID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedByID].columnLabel = "Modified By";
				columnInfo[(int)gridColumns.colModifiedByID].columnVisible = false;
				// A null control with an empty property means nothing on the form feeds or shows
				// this column.
				columnInfo[(int)gridColumns.colModifiedByID].bindableControl = null;
				columnInfo[(int)gridColumns.colModifiedByID].bindableProperty = "";
				columnInfo[(int)gridColumns.colModifiedByID].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedByID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedByID].parameterSize = 5;
                columnInfo[(int)gridColumns.colModifiedByID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colModifiedByID].columnSaveIndex = 14;
				columnInfo[(int)gridColumns.colModifiedByID].columnDeleteIndex = 0;
				// Marked as the modified-by column and defaulted to the signed-in user, so the
				// save records who changed the row without any control on the form.
				columnInfo[(int)gridColumns.colModifiedByID].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colModifiedByID].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID.ToString();

				// Last dose date, hidden in the grid and saved as the fifteenth and final
				// parameter.
				columnInfo[(int)gridColumns.colLastDoseDate].columnDBName = "last_dose_date";
				columnInfo[(int)gridColumns.colLastDoseDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colLastDoseDate].columnLabel = "Last Dose Date";
				columnInfo[(int)gridColumns.colLastDoseDate].columnVisible = false;
				// Bound to a label, not an editable control. Its value comes only from the
				// retrieved row or from btnNew_Click_1, which writes the formatted last dose date
				// into the current row.
				columnInfo[(int)gridColumns.colLastDoseDate].bindableControl = lblLastDoseDate;
				columnInfo[(int)gridColumns.colLastDoseDate].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colLastDoseDate].bindableDBParameter = "@last_dose_date";
				columnInfo[(int)gridColumns.colLastDoseDate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colLastDoseDate].parameterSize = 0;
				// Sent as NVarChar, so what gets saved is the date text as formatted on the
				// client, not a DateTime value.
				columnInfo[(int)gridColumns.colLastDoseDate].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colLastDoseDate].columnSaveIndex = 15;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDeleteIndex = 0;

                // The base InitForm runs only after every columnInfo entry is filled.
                base.InitForm();
                // The combos must be loaded before RetrieveTotalDoses and before any row binds
                // SelectedValue, or stored user ids would have no matching item to show.
                LoadUserCombos(true); // load all users regardless of date range so that we can still display a name if it's inactive
                // Sets the total label that both TextChanged handlers compare against. Until this
                // runs, the label still holds its designer text.
                RetrieveTotalDoses();

            }
			catch (TortaraException nlEx)
			{
				// Framework exceptions get this method added to their call stack and are rethrown
				// to the caller, which is Display.
				nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
				throw nlEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				// SQL and all other exceptions are wrapped in a TortaraException that names this
				// class and method.
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, exc);
			}
		}

        /// <summary>
        /// Reads total_takeouts from the first row of dose_lastdose_retrieve_p for the current
        /// patient and shows it as the number of bottles the patient should have. With no rows, or
        /// a DBNull value, it shows 0, which also turns the automatic compliance check off.
        /// </summary>
        public void RetrieveTotalDoses()
        {

            // Name recorded in any exception that leaves this method.
            string PROC_NAME = "RetrieveTotalDoses";
            // Stays 0 when the query returns no rows, so the label then shows "0".
            int totalTakeOuts = 0;

            try
            {

                // The call below assigns its result to this variable and replaces this DataSet.
                DataSet takeoutData = new DataSet();
                // .Result blocks the UI thread until the remote call returns. A failure arrives
                // wrapped in an AggregateException and lands in the general catch below.
                takeoutData = System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("dose_lastdose_retrieve_p", false, MainSDIForm.CurrentPatientID); }).Result;
                // Tables[0] is read without checking Tables.Count. A result with no tables raises
                // an index exception, which is wrapped by the general catch.
                if (takeoutData.Tables[0].Rows.Count > 0)
                {
                    // Only the first returned row is used, even when the procedure returns more
                    // than one.
                    DataRow rowtakeout = takeoutData.Tables[0].Rows[0];
                    object objVal = null;

                    // The result must have a total_takeouts column. Otherwise the indexer throws,
                    // and the error is wrapped by the general catch.
                    objVal = rowtakeout["total_takeouts"];
                    if (objVal != System.DBNull.Value)
                    {
                        // Convert.ToInt16 throws OverflowException for values outside
                        // -32768..32767. That exception is then wrapped by the general catch.
                        totalTakeOuts = Convert.ToInt16(objVal);
                    }
                    else
                        totalTakeOuts = 0;
                }

                // The handlers later read this text back with int.Parse, so it must stay a plain
                // integer string with no formatting.
                lblTotalBottlesPatientShouldHaveVal.Text = totalTakeOuts.ToString();

                // The value is drawn in red every time, including when it is 0.
                lblTotalBottlesPatientShouldHaveVal.ForeColor = Color.Red;
            }
            catch (TortaraException nlEx)
            {
                // TortaraExceptions are rethrown, so the error reaches InitForm or RefreshScreen,
                // whichever called this method.
                nlEx.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw nlEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, sqlEx);
            }
            catch (System.Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, exc);
            }

        }

        /// <summary>
        /// Entry point when the screen is opened with object arguments. It also sets the report id,
        /// which the string overload does not do.
        /// </summary>
        public override void Display(params object[] arguments)
		{
            // Name recorded in exceptions raised during this display sequence.
            string STR_ProcedureName = "Display";

			try
			{
				// Hides the main panel while data loads and the grid is built. The finally block
				// shows it again even when loading throws.
				pnlMain.Visible = false;
                // Set before InitForm, so the base form already has this report id when it is set
                // up. The string overload leaves the previous value.
                reportID = 206;
				// Must run first. It defines the columns and procedures that RetrieveData and
				// InitGrid use.
				InitForm();
                // Data is retrieved after InitForm, because that is where columnInfo and the
                // procedure names are set.
                RetrieveData(PatientID);
				// Builds the grid after the rows are loaded, so the grid is built with the
				// retrieved data in place.
				InitGrid();
				
				// With no history for the patient, the detail fields are blanked so they don't
				// show designer defaults such as the fixed calendar date.
				if (grdDetails.DataRows.Count == 0)
				{
					// Called only when the patient has no rows. Otherwise the bound current row
					// fills the detail controls.
					ClearDetails();
				}

                Show();
                // Security is applied after Show(), so the button states set here are the last
                // ones applied.
                ApplySecurity();
            }
			catch (TortaraException nlEx)
			{
                // Errors are rethrown to whoever opened the form. The finally block makes the main
                // panel visible again first.
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
				throw nlEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, exc);
			}
			finally
			{
				pnlMain.Visible = true;
			}

		}

		/// <summary>
		/// Same load sequence as the object overload, except that reportID is left as it was.
		/// </summary>
		public override void Display(params string [] arguments)
		{
            // This overload records "Display()" in the call stack, while the object overload
            // records "Display".
            string STR_ProcedureName = "Display()";

			try
			{
				// Hidden while loading, like the object overload, and shown again in finally.
				pnlMain.Visible = false;
			
				// Also runs InitForm on every call, so columnInfo is rebuilt and the combos and
				// total are reloaded.
				InitForm();
				// Uses the base PatientID property here, while RefreshScreen passes
				// MainSDIForm.CurrentPatientID.
				RetrieveData(PatientID);
				InitGrid();
				
				if (grdDetails.DataRows.Count == 0)
				{
					ClearDetails();
				}

				Show();
                // Runs after Show, as in the other overload, so its button states are applied
                // last.
                ApplySecurity();
                }
			catch (TortaraException nlEx)
			{
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
				throw nlEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, exc);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Blanks the detail controls. Setting the date to null relies on dteCountDate being
		/// Nullable. The drug screen, Rx and corrective action fields are not touched here.
		/// </summary>
		private void ClearDetails()
		{
            // Name recorded in any exception this method raises.
            string STR_ProcedureName = "ClearDetails()";

			try
			{
				// Writing null goes through the same BindableValue property that the date column
				// binds to.
				dteCountDate.BindableValue = null;
                txtComments.Text = "";
                // Clearing a count box raises its TextChanged event. The compliance handler then
                // finds an empty count and leaves the box alone.
                txtNoofEmptyDoses.Text = "";
                txtDoseAmount.Text = "";
                txtNoofFullDoses.Text = "";
                // Cleared directly, because emptying the counts never changes it.
                chkPatientCompliance.Checked = false;
			}
			catch (TortaraException nlEx)
			{
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
				throw nlEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx);
			}
			catch (System.Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, STR_ProcedureName, exc);
			}
		}

        /// <summary>
        /// Re-reads the history and the bottle total only when the base form flags a patient change
        /// and the current patient id is not negative. The empty-grid clear and the security pass
        /// run on every refresh.
        /// </summary>
        public override void RefreshScreen()
        {
            // Name recorded in exceptions raised during a refresh.
            string STR_ProcedureName = "RefreshScreen()";

            try
            {
                // Base flag. When it is false, rows and the total are not reloaded, but the clear
                // and security steps below still run.
                if (NeedsPatientRefresh)
                {
                    // Patient id 0 passes this test, so data is retrieved for it, although
                    // ApplySecurity then disables editing for id 0.
                    if (MainSDIForm.CurrentPatientID >= 0)
                    {
                        RetrieveData(MainSDIForm.CurrentPatientID);
                        // Reloads the total so the compliance handlers compare against the new
                        // patient's count.
                        RetrieveTotalDoses();
                    }
                    // Runs for any patient id once a refresh is flagged, including a negative id
                    // that skipped the retrieval above.
                    base.RefreshScreen();
                }
        // Checked on every refresh, including one with no patient change, so an empty grid always
        // ends with blank details.
        if (grdDetails.DataRows.Count == 0)
                {
                    ClearDetails();
                }
                // Reapplied each time because the patient's id and active state may have changed
                // since the last pass.
                ApplySecurity();
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                throw nlEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx);
            }
            catch (System.Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, STR_ProcedureName, exc);
            }
        }

        /// <summary>
        /// Recomputes the compliance box whenever the full-dose count changes. Worked example: the
        /// total shows 7, full is 3 and empty is 4, so 3 + 4 = 7 and the box is ticked. Entering 5
        /// full makes 9, and the box is cleared.
        /// </summary>
        private void txtNoofFullDoses_TextChanged(object sender, EventArgs e)
        {
            // Name recorded when an error from this handler is shown.
            string STR_ProcedureName = "txtNoofFullDoses_TextChanged";

            try
            {
                // A total of "0" means no expected count is known, so the box is left as the user
                // set it.
                if (!(lblTotalBottlesPatientShouldHaveVal.Text.Equals("0")))
                {
                    // Only in New or Edit. Text changes from binding while browsing rows would
                    // otherwise overwrite the stored compliance value.
                    if (this.currentMode == modes.editMode || this.currentMode == modes.newMode)
                    {
                        // Both counts must be filled in. Until then the box keeps its previous
                        // state.
                        if (!(txtNoofFullDoses.Text.Equals("")) && (!(txtNoofEmptyDoses.Text.Equals(""))))
                        {
                            // int.Parse throws on text it can't read as an integer. The catch
                            // below shows the error instead of rethrowing, because an exception
                            // thrown from an event handler would escape to the message loop.
                            int totalZak = int.Parse(txtNoofEmptyDoses.Text) + int.Parse(txtNoofFullDoses.Text);
                            // Example: a total of 10 with 4 empty and 6 full gives 10 and ticks
                            // the box. With 4 empty and 5 full the sum is 9 and the box is
                            // cleared.
                            if (int.Parse(lblTotalBottlesPatientShouldHaveVal.Text) == totalZak)
                            {
                                chkPatientCompliance.Checked = true;
                            }
                            else
                            {
                                chkPatientCompliance.Checked = false;
                            }
                        }
                    }
                }
            }
            catch (TortaraException nlEx)
            {
                // Errors are shown to the user and not rethrown, so the typed text stays and the
                // box keeps its last state.
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }
        }

        /// <summary>
        /// Mirror of the full-dose handler, so the box updates whichever field is typed last.
        /// </summary>
        private void txtNoofEmptyDoses_TextChanged(object sender, EventArgs e)
        {
            // Name recorded when an error from this handler is shown.
            string STR_ProcedureName = "txtNoofEmptyDoses_TextChanged";

            try
            {
                // Same guard as the full-dose handler: a total of "0" leaves the compliance box to
                // the user.
                if (!(lblTotalBottlesPatientShouldHaveVal.Text.Equals("0")))
                {
                    // Mode test shared with the other handler. Changes made by binding in view
                    // mode do not touch the box.
                    if (this.currentMode == modes.editMode || this.currentMode == modes.newMode)
                    {
                        if (!(txtNoofFullDoses.Text.Equals("")) && (!(txtNoofEmptyDoses.Text.Equals(""))))
                        {
                            // Sums the same two fields as the other handler, so the result does
                            // not depend on which field changed.
                            int totalZak = int.Parse(txtNoofEmptyDoses.Text) + int.Parse(txtNoofFullDoses.Text);
                            // The total is parsed again on every keystroke. Any text that is not
                            // an integer goes to the general catch and is shown.
                            if (int.Parse(lblTotalBottlesPatientShouldHaveVal.Text) == totalZak)
                            {
                                chkPatientCompliance.Checked = true;
                            }
                            else
                            {
                                chkPatientCompliance.Checked = false;
                            }
                        }
                    }
                }
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }

        }

        /// <summary>
        /// Before the base switches to Edit, the combos are reloaded with active users only,
        /// keeping the current selections.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Name recorded when an error from this handler is shown.
            string STR_ProcedureName = "btnEdit_Click";
            try
            {
                // If this reload throws, the base Edit is skipped and the form stays in its
                // current mode while the error is shown.
                ResetUserCombo(false); 
                // Switches the form into edit mode after the combos hold only active users.
                base.btnEdit_Click(sender, e);
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }
        }
        /// <summary>
        /// Reloads both user combos and keeps their current selections. Reloading replaces the
        /// combo's data source, so the selected ids are read first and assigned back afterwards. An
        /// id of 0 or DBNull is restored as DBNull, which leaves the combo with no selection.
        /// </summary>
        private void ResetUserCombo(bool includeInactive)
        {
            // This string, not the method name, is what appears in error call stacks from this
            // method.
            string PROC_NAME = "ResetUserComboForEditOrNewMode";
            try
            {
                // A value of 0 stands for no selection. DBNull, 0 and negative ids are all
                // restored as DBNull below.
                int selectedDrugSCollectedBy = 0;
                int selectedRxRegisteredBy = 0;
                // Only DBNull is filtered out here. Any other value is converted to an int before
                // the reload.
                if (cboDrugScreenCollected.SelectedValue != DBNull.Value)
                {
                    // Convert.ToInt32 throws if SelectedValue is null rather than DBNull.
                    selectedDrugSCollectedBy = Convert.ToInt32(cboDrugScreenCollected.SelectedValue);
                }
                if (cboPrescriptionsRegistered.SelectedValue != DBNull.Value)
                {
                    selectedRxRegisteredBy = Convert.ToInt32(cboPrescriptionsRegistered.SelectedValue);
                }

                // Reloads both combos, which replaces their lists. That is why the ids are read
                // beforehand.
                LoadUserCombos(includeInactive);


                // Example: an id of 42 is captured, the combo is reloaded, and 42 is assigned
                // back. A captured 0 is assigned back as DBNull.
                if (selectedDrugSCollectedBy > 0)
                {
                    cboDrugScreenCollected.SelectedValue = selectedDrugSCollectedBy;
                }
                else
                {
                    cboDrugScreenCollected.SelectedValue = DBNull.Value;
                }

                // Same restore rule for the Rx registrar combo.
                if (selectedRxRegisteredBy > 0)
                {
                    cboPrescriptionsRegistered.SelectedValue = selectedRxRegisteredBy;
                }
                else
                {
                    cboPrescriptionsRegistered.SelectedValue = DBNull.Value;
                }
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, PROC_NAME);
                throw nlEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, sqlEx);
            }
            catch (System.Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, PROC_NAME, exc);
            }
        }


        /// <summary>
        /// When leaving New or Edit, the combo is first reloaded with inactive users so historic
        /// rows can show their names again. Then the base cancel runs, and the pending edit is
        /// ended and rejected so the bound row goes back to its retrieved values.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // Name recorded when an error from this handler is shown.
            string STR_ProcedureName = "btnCancel_Click";

            try
            {
                // The combos are reloaded only when leaving New or Edit. A cancel in view mode
                // goes straight to the base.
                if (this.currentMode == modes.editMode || this.currentMode == modes.newMode)
                {
                    // Reloads with inactive users so rows whose user has since been deactivated
                    // can show that user's name again.
                    ResetUserCombo(true);
                }
                // The base cancel runs before the pending edit is ended and rejected on the next
                // lines.
                base.btnCancel_Click(sender, e);
                cm.EndCurrentEdit();
                // RejectChanges drops every pending change in the dataset, not only the current
                // row's.
                dataSet.RejectChanges();
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }
        }

        /// <summary>
        /// Adds nothing to the base delete except showing any error to the user instead of letting
        /// it escape the click event.
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            string STR_ProcedureName = "btnDelete_Click";

            try
            {
                // The base handler deletes through med_count_delete_p, passing only @id.
                base.btnDelete_Click(sender, e);
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }
        }

        /// <summary>
        /// Runs in addition to the base New handler, so the current row it writes to is the one the
        /// base created. It fills the new row from the patient's last dose: the dose amount and the
        /// last dose date, formatted with the current culture's short date pattern. The three flags
        /// start false.
        /// </summary>
        private void btnNew_Click_1(object sender, EventArgs e)
        {
            // Name recorded when an error from this handler is shown.
            string STR_ProcedureName = "btnNew_Click_1";
            // Because this is an extra Click handler, a thrown error here is shown to the user
            // while the base New has already run.
            try
            {
                // Limits the pickers to active users while entering a new count.
                ResetUserCombo(false);
                // This is the same query RetrieveTotalDoses uses, and it blocks the UI thread in
                // the same way.
                DataSet doseData = System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("dose_lastdose_retrieve_p", false, MainSDIForm.CurrentPatientID); }).Result;
                // The three check boxes are cleared whether or not any dose data comes back.
                chkDrugScreenCollected.Checked = false; 
                chkPrescriptionsRegistered.Checked = false; 
                chkPatientCompliance.Checked = false;
                // Unlike RetrieveTotalDoses, this checks that a table exists before reading it.
                // With no dose history, the dose amount, last dose date and row flags are left
                // untouched.
                if (doseData.Tables.Count > 0 && doseData.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() returns an empty string, so a null dose_amount leaves the
                    // box blank instead of raising an error.
                    txtDoseAmount.Text = doseData.Tables[0].Rows[0]["dose_amount"].ToString();
                    // Casting dose_date to DateTime throws if the column is DBNull. The error is
                    // then shown by the catch below.
                    lblLastDoseDate.Text = ((DateTime)doseData.Tables[0].Rows[0]["dose_date"]).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                    ((DataRowView)cm.Current)["last_dose_date"] = ((DateTime)doseData.Tables[0].Rows[0]["dose_date"]).ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

                    ((DataRowView)cm.Current)["patient_in_compliance"] = false;
                    ((DataRowView)cm.Current)["prescriptions_registered"] = false;
                    ((DataRowView)cm.Current)["drug_screen_collected"] = false;
                }
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }

        }
        /// <summary>
        /// Fills both user pickers from user_info_retrieve_p, showing description with id as the
        /// value, ordered by last then first name. includeInactive controls whether users who are
        /// no longer active are listed.
        /// </summary>
        private void LoadUserCombos(bool includeInactive)
        {
            // Name recorded in any exception raised while filling the combos.
            string STR_ProcedureName = "LoadUserCombos";
            // Passed as the fourth procedure argument, after includeInactive.
            bool orderByLastFirstName = true;

            try
            {
                // Each combo gets its own call to user_info_retrieve_p, so every load queries the
                // server twice.
                CommonMethods.FillBoundCombo(cboDrugScreenCollected, MainSDIForm.Server, "user_info_retrieve_p", "description", "id", false, true, new object[] { true, false, includeInactive, orderByLastFirstName });
                // Same arguments as the first call, so both pickers list the same users.
                CommonMethods.FillBoundCombo(cboPrescriptionsRegistered, MainSDIForm.Server, "user_info_retrieve_p", "description", "id", false, true, new object[] { true, false, includeInactive, orderByLastFirstName });
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                throw nlEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx);
            }
            catch (System.Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, STR_ProcedureName, exc);
            }
        }

        /// <summary>
        /// After the base save, the combos are reloaded with inactive users and the pending edit is
        /// ended and rejected. This runs even if the base save reported a problem without throwing.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // Name recorded when an error from this handler is shown.
            string STR_ProcedureName = "btnSave_Click";
            try
            {
                // If the base save throws, none of the steps below run and the error is shown.
                base.btnSave_Click(sender, e);
                // Restores the full user list after saving so names of inactive users reappear in
                // view mode.
                ResetUserCombo(true);
                cm.EndCurrentEdit();
                dataSet.RejectChanges();
            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, STR_ProcedureName);
                Tortara.Framework.Common.Error.Show(nlEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, sqlEx));
            }
            catch (System.Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, STR_ProcedureName, exc));
            }
        }

        /// <summary>
        /// Turns off all editing buttons when there is no patient (id 0), the patient is inactive,
        /// or the form is in web read-only mode. Read-only mode also hides Cancel. Otherwise Delete
        /// and Edit follow access permission, and New follows add permission, all on report item
        /// 175. Print is always disabled.
        /// </summary>
        private void ApplySecurity()
        {
            // Name recorded in any exception raised here. It is rethrown to Display or
            // RefreshScreen.
            string PROCEDURE_NAME = "ApplySecurity";
            try
            {
                // Any one of the three conditions locks the editing buttons. Patient id 0 counts
                // as no patient.
                if (MainSDIForm.CurrentPatientID == 0 || MainSDIForm.isInactive || this.FormDisplayMode == FormDisplayModeEnum.WebFormsReadOnlyMode)
                {
                    btnDelete.Enabled = false;
                    btnEdit.Enabled = false;
                    // Print is disabled in both branches.
                    btnPrint.Enabled = false;
                    btnNew.Enabled = false;
                    if (FormDisplayMode == FormDisplayModeEnum.WebFormsReadOnlyMode)
                    {
                        // Only read-only mode hides Cancel. A missing or inactive patient leaves
                        // it visible.
                        btnCancel.Visible = false;
                    }
                }
                else
                {
                    // Delete and Edit use the same access check on the same report item, so they
                    // are always enabled or disabled together.
                    btnDelete.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Report, 175);
                    btnEdit.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Report, 175);
                    btnPrint.Enabled = false;
                    // New uses the add permission, so a user can have New enabled while Edit and
                    // Delete are off, or the reverse.
                    btnNew.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Report, 175);
                }

            }
            catch (TortaraException nlEx)
            {
                nlEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw nlEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlEx);
            }
            catch (System.Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, exc);
            }

        }
    }
}
