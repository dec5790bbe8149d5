/*
 * Shows and edits one patient's payment and billing settings: payment type and option, payer/rate
 * group, payment status, eligibility code and the balance-locking override. Display reads
 * preferences and fills the combos through InitForm, fetches a PaymentInfo record from the
 * payment-info service wrapper, and copies it into the controls. It then sets lock state, security
 * and the override snapshot, in that order. Edits mark the form dirty through setIsDirty, which
 * stays silent while isLoading is set. Saving runs ValidateDetails and then SaveData, which builds
 * a new record from the controls plus the loaded record's balances and change counter.
 * RefreshScreen, the Close button, CancelClosePrompt and the popup parent's Closing event all
 * share the isDirty and valid flags to decide whether to prompt, save, reload or cancel closing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using System.Drawing;
using System.Data;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Payment Information form for Client System
	/// </summary>
	public class PaymentInformation : MethCenteredSDIChildDoc, ISolsalioForm
	{
        /// <summary>
        /// Code table source taken from the application object in InitForm; LoadListsAndCombos uses
        /// it to bind the payment option and payment type combos, so InitForm must run before those
        /// combos are filled.
        /// </summary>
        CodeTable ctCodeTables;
        /// <summary>
        /// Record last fetched by RetrieveData. SaveData copies balances, change_counter and, when
        /// deposit billing is off, the insurance and payer fields from it, so it must be loaded
        /// before any save.
        /// </summary>
        Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo paymentInfo;
        /// <summary>
        /// Read from the "UseInsDepositBalance" preference in InitForm. Together with ChargeMode it
        /// decides whether the payer combo is enabled, validated, cleared on load and written by
        /// SaveData.
        /// </summary>
        bool useInsDeposit = false;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NLabel lblRequired;

        /// <summary>
        /// Pushed onto exception call stacks, together with each method's PROCEDURE_NAME, so
        /// Error.Show can report where a failure passed through.
        /// </summary>
        private string CLASS_NAME = "PaymentInformation";
        private Tortara.Framework.Controls.NGroupBox grpPaymentInformation;
        private Tortara.Framework.Controls.NLabel lblPaymentType;
        private Tortara.Framework.Controls.NLabel lblPaymentOption;
        private Tortara.Framework.Controls.NStandardCombo cboPaymentOption;
        private Tortara.Framework.Controls.NStandardCombo cboPaymentType;
        private Tortara.Framework.Controls.NButton btnReconcileBalance;
        private Tortara.Framework.Controls.NStandardCombo cboDSMCode;
        private Tortara.Framework.Controls.NLabel lblDSMCode;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True while Display populates the form and while SaveData rebinds. The change handlers
        /// and setIsDirty check it, so values assigned in code do not mark the form dirty.
        /// </summary>
        private bool isLoading;
        private Tortara.Framework.Controls.NButton btnClose;
        /// <summary>
        /// Set by setIsDirty when the user edits a field. RefreshScreen, btnClose_Click and
        /// CancelClosePrompt read it to decide whether to prompt for a save; loads and successful
        /// saves clear it.
        /// </summary>
        private bool isDirty;
        private bool bRaiseDelayedEvent;
        private bool cancelClose;
        /// <summary>
        /// Override checkbox state captured at the end of CheckPatientBalanceOverride.
        /// ValidateDetails compares the current value against it and asks for the privilege check
        /// only when the override fields actually changed.
        /// </summary>
        private bool _initialOverrideValue;
        /// <summary>
        /// Lock-balance checkbox state from the same snapshot as the override value.
        /// </summary>
        private bool _initialLockBalanceValue;
        /// <summary>
        /// Max balance text from the same snapshot. It is a string, so "1,250.00" and "1250.00"
        /// would count as a change.
        /// </summary>
        private string _initialMaxBalanceValue;
        /// <summary>
        /// Read from the "ForceThirdParty" preference. The payer combo becomes required only when
        /// this and useInsDeposit are both true (see SetBillingControls).
        /// </summary>
        private bool ForceBillingProvider;
        /// <summary>
        /// Optional second Display argument. When true, LockControls ignores the main form's
        /// invalid and inactive patient flags and locks the form only for a zero PatientID.
        /// </summary>
        private bool LoadedFromBilling;
        private Tortara.Framework.Controls.NPanel panelBillingControls;
        private Tortara.Framework.Controls.NSimpleTextBox txtEligibilityCode;
        private Tortara.Framework.Controls.NLabel lblPaymentStatus;
        private Tortara.Framework.Controls.NStandardCombo cboPaymentStatus;
        private Tortara.Framework.Controls.NLabel lblEligibilityCode;
        private Tortara.Framework.Controls.NStandardCombo cboBillingPayer;
        private Tortara.Framework.Controls.NLabel lblBillingPayer;
        private Tortara.Framework.Controls.NGroupBox grpOverride;
        private Tortara.Framework.Controls.NCheckBox chkLockBalance;
        private Tortara.Framework.Controls.NNumericTextBox ntxtMaxBalance;
        private Tortara.Framework.Controls.NLabel lblMaxBalance;
        private Tortara.Framework.Controls.NCheckBox chkOverride;
        private System.Windows.Forms.Label lblHiddenDevNote;
        /// <summary>
        /// Boolean preference 396, read on each Display. When true, the payer combo is filled from
        /// the payer view and kept disabled, and payer validation always passes.
        /// </summary>
        private bool ChargeMode;
        /// <summary>
        /// Result of the last ValidateDetails, starting true. ParentClosing cancels one close of a
        /// popup parent while it is false and resets it; RefreshScreen also resets it before
        /// reloading.
        /// </summary>
        private bool valid = true;
        private string _currentDisplayID = "";
        private DataSet dsPatientMPMData = new DataSet();
       

		/// <summary>
		/// Constructor
		/// </summary>
		public PaymentInformation()
		{
			// Set before InitializeComponent so the base class knows about vertical centring
			// before the controls are created and laid out.
			this.CenterVertically = true;
			InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on explicit disposal; base.Dispose runs on
            // both paths so the base class can release its own resources.
            if ( disposing )
                if (components != null) components.Dispose();

            base.Dispose( disposing );
        }
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.grpPaymentInformation = new Tortara.Framework.Controls.NGroupBox();
            this.lblHiddenDevNote = new System.Windows.Forms.Label();
            this.panelBillingControls = new Tortara.Framework.Controls.NPanel();
            this.txtEligibilityCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPaymentStatus = new Tortara.Framework.Controls.NLabel();
            this.cboPaymentStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblEligibilityCode = new Tortara.Framework.Controls.NLabel();
            this.cboBillingPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillingPayer = new Tortara.Framework.Controls.NLabel();
            this.grpOverride = new Tortara.Framework.Controls.NGroupBox();
            this.chkLockBalance = new Tortara.Framework.Controls.NCheckBox();
            this.ntxtMaxBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMaxBalance = new Tortara.Framework.Controls.NLabel();
            this.chkOverride = new Tortara.Framework.Controls.NCheckBox();
            this.cboPaymentType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPaymentType = new Tortara.Framework.Controls.NLabel();
            this.cboPaymentOption = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPaymentOption = new Tortara.Framework.Controls.NLabel();
            this.lblDSMCode = new Tortara.Framework.Controls.NLabel();
            this.cboDSMCode = new Tortara.Framework.Controls.NStandardCombo();
            this.btnReconcileBalance = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.grpPaymentInformation.SuspendLayout();
            this.panelBillingControls.SuspendLayout();
            this.grpOverride.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.btnReconcileBalance);
            this.pnlMain.Controls.Add(this.grpPaymentInformation);
            this.pnlMain.Controls.Add(this.lblRequired);
            this.pnlMain.Controls.Add(this.btnSave);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(619, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 28;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(16, 464);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(100, 13);
            this.lblRequired.TabIndex = 30;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // grpPaymentInformation
            // 
            this.grpPaymentInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPaymentInformation.AssociatedLabel = null;
            this.grpPaymentInformation.CanGrowHorizontally = false;
            this.grpPaymentInformation.CanGrowVertically = false;
            this.grpPaymentInformation.Controls.Add(this.lblHiddenDevNote);
            this.grpPaymentInformation.Controls.Add(this.panelBillingControls);
            this.grpPaymentInformation.Controls.Add(this.cboBillingPayer);
            this.grpPaymentInformation.Controls.Add(this.lblBillingPayer);
            this.grpPaymentInformation.Controls.Add(this.grpOverride);
            this.grpPaymentInformation.Controls.Add(this.cboPaymentType);
            this.grpPaymentInformation.Controls.Add(this.cboPaymentOption);
            this.grpPaymentInformation.Controls.Add(this.lblDSMCode);
            this.grpPaymentInformation.Controls.Add(this.cboDSMCode);
            this.grpPaymentInformation.Controls.Add(this.lblPaymentType);
            this.grpPaymentInformation.Controls.Add(this.lblPaymentOption);
            this.grpPaymentInformation.FixedHeight = 0;
            this.grpPaymentInformation.FixedWidth = 0;
            this.grpPaymentInformation.HeightFactor = 1D;
            this.grpPaymentInformation.Location = new System.Drawing.Point(8, 4);
            this.grpPaymentInformation.Name = "grpPaymentInformation";
            this.grpPaymentInformation.Required = false;
            this.grpPaymentInformation.Size = new System.Drawing.Size(767, 446);
            this.grpPaymentInformation.TabIndex = 0;
            this.grpPaymentInformation.TabStop = false;
            this.grpPaymentInformation.Text = "Patient Payment / Billing Information";
            this.grpPaymentInformation.WidthFactor = 1D;
            // 
            // lblHiddenDevNote
            // 
            this.lblHiddenDevNote.AutoSize = true;
            this.lblHiddenDevNote.ForeColor = System.Drawing.Color.Red;
            this.lblHiddenDevNote.Location = new System.Drawing.Point(16, 292);
            this.lblHiddenDevNote.Name = "lblHiddenDevNote";
            this.lblHiddenDevNote.Size = new System.Drawing.Size(688, 13);
            this.lblHiddenDevNote.TabIndex = 36;
            this.lblHiddenDevNote.Text = "*Hidden Dev Note: The old \'DSM Code\' label and field have been hidden and are benea" +
    "th the \'Billing Payer\' label and field, per Alex M. --Sam T";
            this.lblHiddenDevNote.Visible = false;
            // 
            // panelBillingControls
            // 
            this.panelBillingControls.AssociatedLabel = null;
            this.panelBillingControls.BackColor = System.Drawing.Color.Transparent;
            this.panelBillingControls.CanGrowHorizontally = false;
            this.panelBillingControls.CanGrowVertically = false;
            this.panelBillingControls.Controls.Add(this.txtEligibilityCode);
            this.panelBillingControls.Controls.Add(this.lblPaymentStatus);
            this.panelBillingControls.Controls.Add(this.cboPaymentStatus);
            this.panelBillingControls.Controls.Add(this.lblEligibilityCode);
            this.panelBillingControls.FixedHeight = 0;
            this.panelBillingControls.FixedWidth = 0;
            this.panelBillingControls.HeightFactor = 1D;
            this.panelBillingControls.Location = new System.Drawing.Point(6, 104);
            this.panelBillingControls.Name = "panelBillingControls";
            this.panelBillingControls.Required = false;
            this.panelBillingControls.Size = new System.Drawing.Size(445, 179);
            this.panelBillingControls.TabIndex = 35;
            this.panelBillingControls.WidthFactor = 1D;
            // 
            // txtEligibilityCode
            // 
            this.txtEligibilityCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.txtEligibilityCode.AssociatedLabel = null;
            this.txtEligibilityCode.HiddenText = "";
            this.txtEligibilityCode.IsDirty = false;
            this.txtEligibilityCode.Location = new System.Drawing.Point(152, 31);
            this.txtEligibilityCode.Name = "txtEligibilityCode";
            this.txtEligibilityCode.Required = true;
            this.txtEligibilityCode.ShowCutCopyPasteContextMenu = false;
            this.txtEligibilityCode.Size = new System.Drawing.Size(267, 19);
            this.txtEligibilityCode.TabIndex = 25;
            this.txtEligibilityCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alphanumeric;
            this.txtEligibilityCode.UnderlineYOffset = 0;
            // 
            // lblPaymentStatus
            // 
            this.lblPaymentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.lblPaymentStatus.AssociatedLabel = null;
            this.lblPaymentStatus.IsDataLabel = false;
            this.lblPaymentStatus.Location = new System.Drawing.Point(7, 6);
            this.lblPaymentStatus.Name = "lblPaymentStatus";
            this.lblPaymentStatus.Required = false;
            this.lblPaymentStatus.Size = new System.Drawing.Size(92, 13);
            this.lblPaymentStatus.TabIndex = 22;
            this.lblPaymentStatus.Text = "Payment Status:";
            // 
            // cboPaymentStatus
            // 
            this.cboPaymentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.cboPaymentStatus.AssociatedLabel = null;
            this.cboPaymentStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaymentStatus.FormattingEnabled = true;
            this.cboPaymentStatus.IsDirty = false;
            this.cboPaymentStatus.Location = new System.Drawing.Point(152, 2);
            this.cboPaymentStatus.Name = "cboPaymentStatus";
            this.cboPaymentStatus.Required = true;
            this.cboPaymentStatus.Size = new System.Drawing.Size(267, 21);
            this.cboPaymentStatus.TabIndex = 23;
            // 
            // lblEligibilityCode
            // 
            this.lblEligibilityCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
            this.lblEligibilityCode.AssociatedLabel = null;
            this.lblEligibilityCode.IsDataLabel = false;
            this.lblEligibilityCode.Location = new System.Drawing.Point(7, 34);
            this.lblEligibilityCode.Name = "lblEligibilityCode";
            this.lblEligibilityCode.Required = false;
            this.lblEligibilityCode.Size = new System.Drawing.Size(121, 13);
            this.lblEligibilityCode.TabIndex = 24;
            this.lblEligibilityCode.Text = "Eligibility/AID Code:";
            // 
            // cboBillingPayer
            // 
            this.cboBillingPayer.AssociatedLabel = this.lblBillingPayer;
            this.cboBillingPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillingPayer.FormattingEnabled = true;
            this.cboBillingPayer.IsDirty = false;
            this.cboBillingPayer.Location = new System.Drawing.Point(158, 78);
            this.cboBillingPayer.Name = "cboBillingPayer";
            this.cboBillingPayer.Required = false;
            this.cboBillingPayer.Size = new System.Drawing.Size(267, 21);
            this.cboBillingPayer.TabIndex = 33;
            // 
            // lblBillingPayer
            // 
            this.lblBillingPayer.AssociatedLabel = null;
            this.lblBillingPayer.AutoSize = true;
            this.lblBillingPayer.IsDataLabel = false;
            this.lblBillingPayer.Location = new System.Drawing.Point(13, 81);
            this.lblBillingPayer.Name = "lblBillingPayer";
            this.lblBillingPayer.Required = false;
            this.lblBillingPayer.Size = new System.Drawing.Size(97, 13);
            this.lblBillingPayer.TabIndex = 34;
            this.lblBillingPayer.Text = "Payer/Rate Group:";
            // 
            // grpOverride
            // 
            this.grpOverride.AssociatedLabel = null;
            this.grpOverride.CanGrowHorizontally = false;
            this.grpOverride.CanGrowVertically = false;
            this.grpOverride.Controls.Add(this.chkLockBalance);
            this.grpOverride.Controls.Add(this.ntxtMaxBalance);
            this.grpOverride.Controls.Add(this.lblMaxBalance);
            this.grpOverride.Controls.Add(this.chkOverride);
            this.grpOverride.FixedHeight = 0;
            this.grpOverride.FixedWidth = 0;
            this.grpOverride.HeightFactor = 1D;
            this.grpOverride.Location = new System.Drawing.Point(459, 27);
            this.grpOverride.Name = "grpOverride";
            this.grpOverride.Required = false;
            this.grpOverride.Size = new System.Drawing.Size(302, 74);
            this.grpOverride.TabIndex = 32;
            this.grpOverride.TabStop = false;
            this.grpOverride.WidthFactor = 1D;
            // 
            // chkLockBalance
            // 
            this.chkLockBalance.AssociatedLabel = null;
            this.chkLockBalance.AutoSize = true;
            this.chkLockBalance.IsDirty = false;
            this.chkLockBalance.Location = new System.Drawing.Point(9, 53);
            this.chkLockBalance.Name = "chkLockBalance";
            this.chkLockBalance.Required = false;
            this.chkLockBalance.Size = new System.Drawing.Size(267, 17);
            this.chkLockBalance.TabIndex = 3;
            this.chkLockBalance.Text = "Lock Patient Balance when over Maximum Amount";
            this.chkLockBalance.UseVisualStyleBackColor = true;
            this.chkLockBalance.CheckedChanged += new System.EventHandler(this.chkLockBalance_CheckedChanged);
            // 
            // ntxtMaxBalance
            // 
            this.ntxtMaxBalance.AllowNegative = false;
            this.ntxtMaxBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtMaxBalance.AssociatedLabel = null;
            this.ntxtMaxBalance.ForceDecimals = false;
            this.ntxtMaxBalance.HiddenText = "";
            this.ntxtMaxBalance.IsDirty = false;
            this.ntxtMaxBalance.Location = new System.Drawing.Point(191, 24);
            this.ntxtMaxBalance.MaxValue = 2147483647;
            this.ntxtMaxBalance.MinValue = 0;
            this.ntxtMaxBalance.Name = "ntxtMaxBalance";
            this.ntxtMaxBalance.NumberOfDecimalDigits = 2;
            this.ntxtMaxBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Money;
            this.ntxtMaxBalance.Required = false;
            this.ntxtMaxBalance.ShowCutCopyPasteContextMenu = false;
            this.ntxtMaxBalance.Size = new System.Drawing.Size(85, 19);
            this.ntxtMaxBalance.TabIndex = 2;
            this.ntxtMaxBalance.UnderlineYOffset = 0;
            this.ntxtMaxBalance.TextChanged += new System.EventHandler(this.ntxtMaxBalance_TextChanged);
            // 
            // lblMaxBalance
            // 
            this.lblMaxBalance.AssociatedLabel = null;
            this.lblMaxBalance.AutoSize = true;
            this.lblMaxBalance.IsDataLabel = false;
            this.lblMaxBalance.Location = new System.Drawing.Point(6, 27);
            this.lblMaxBalance.Name = "lblMaxBalance";
            this.lblMaxBalance.Required = false;
            this.lblMaxBalance.Size = new System.Drawing.Size(179, 13);
            this.lblMaxBalance.TabIndex = 1;
            this.lblMaxBalance.Text = "Maximum Balance Patient can carry:";
            // 
            // chkOverride
            // 
            this.chkOverride.AssociatedLabel = null;
            this.chkOverride.AutoSize = true;
            this.chkOverride.IsDirty = false;
            this.chkOverride.Location = new System.Drawing.Point(9, -1);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.Required = false;
            this.chkOverride.Size = new System.Drawing.Size(149, 17);
            this.chkOverride.TabIndex = 0;
            this.chkOverride.Text = "Override Balance Locking";
            this.chkOverride.UseVisualStyleBackColor = true;
            this.chkOverride.CheckedChanged += new System.EventHandler(this.chkOverride_CheckedChanged);
            // 
            // cboPaymentType
            // 
            this.cboPaymentType.AssociatedLabel = this.lblPaymentType;
            this.cboPaymentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaymentType.FormattingEnabled = true;
            this.cboPaymentType.IsDirty = false;
            this.cboPaymentType.Location = new System.Drawing.Point(157, 24);
            this.cboPaymentType.Name = "cboPaymentType";
            this.cboPaymentType.Required = false;
            this.cboPaymentType.Size = new System.Drawing.Size(268, 21);
            this.cboPaymentType.TabIndex = 8;
            this.cboPaymentType.SelectedIndexChanged += new System.EventHandler(this.ControlChanged_Handler);
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AssociatedLabel = null;
            this.lblPaymentType.AutoSize = true;
            this.lblPaymentType.IsDataLabel = false;
            this.lblPaymentType.Location = new System.Drawing.Point(13, 27);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Required = false;
            this.lblPaymentType.Size = new System.Drawing.Size(135, 13);
            this.lblPaymentType.TabIndex = 16;
            this.lblPaymentType.Text = "Acceptable Payment Type:";
            // 
            // cboPaymentOption
            // 
            this.cboPaymentOption.AssociatedLabel = this.lblPaymentOption;
            this.cboPaymentOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaymentOption.FormattingEnabled = true;
            this.cboPaymentOption.IsDirty = false;
            this.cboPaymentOption.Location = new System.Drawing.Point(157, 51);
            this.cboPaymentOption.Name = "cboPaymentOption";
            this.cboPaymentOption.Required = false;
            this.cboPaymentOption.Size = new System.Drawing.Size(268, 21);
            this.cboPaymentOption.TabIndex = 10;
            this.cboPaymentOption.SelectedIndexChanged += new System.EventHandler(this.ControlChanged_Handler);
            // 
            // lblPaymentOption
            // 
            this.lblPaymentOption.AssociatedLabel = null;
            this.lblPaymentOption.AutoSize = true;
            this.lblPaymentOption.IsDataLabel = false;
            this.lblPaymentOption.Location = new System.Drawing.Point(13, 54);
            this.lblPaymentOption.Name = "lblPaymentOption";
            this.lblPaymentOption.Required = false;
            this.lblPaymentOption.Size = new System.Drawing.Size(85, 13);
            this.lblPaymentOption.TabIndex = 17;
            this.lblPaymentOption.Text = "Payment Option:";
            // 
            // lblDSMCode
            // 
            this.lblDSMCode.AssociatedLabel = null;
            this.lblDSMCode.IsDataLabel = false;
            this.lblDSMCode.Location = new System.Drawing.Point(13, 81);
            this.lblDSMCode.Name = "lblDSMCode";
            this.lblDSMCode.Required = false;
            this.lblDSMCode.Size = new System.Drawing.Size(100, 13);
            this.lblDSMCode.TabIndex = 13;
            this.lblDSMCode.Text = "DSM Code:";
            this.lblDSMCode.Visible = false;
            // 
            // cboDSMCode
            // 
            this.cboDSMCode.AssociatedLabel = this.lblDSMCode;
            this.cboDSMCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDSMCode.FormattingEnabled = true;
            this.cboDSMCode.IsDirty = false;
            this.cboDSMCode.Location = new System.Drawing.Point(157, 78);
            this.cboDSMCode.Name = "cboDSMCode";
            this.cboDSMCode.Required = true;
            this.cboDSMCode.Size = new System.Drawing.Size(268, 21);
            this.cboDSMCode.TabIndex = 9;
            this.cboDSMCode.Visible = false;
            this.cboDSMCode.SelectedIndexChanged += new System.EventHandler(this.ControlChanged_Handler);
            // 
            // btnReconcileBalance
            // 
            this.btnReconcileBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnReconcileBalance.AssociatedLabel = null;
            this.btnReconcileBalance.AssociatedMenuName = null;
            this.btnReconcileBalance.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnReconcileBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReconcileBalance.Location = new System.Drawing.Point(501, 456);
            this.btnReconcileBalance.Name = "btnReconcileBalance";
            this.btnReconcileBalance.Required = false;
            this.btnReconcileBalance.Size = new System.Drawing.Size(112, 23);
            this.btnReconcileBalance.TabIndex = 27;
            this.btnReconcileBalance.Text = "&Reconcile Balance";
            this.btnReconcileBalance.Click += new System.EventHandler(this.btnReconcileBalance_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(700, 456);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PaymentInformation
            // 
            this.Name = "PaymentInformation";
            this.Load += new System.EventHandler(this.PaymentInformation_Load);
            this.pnlMain.ResumeLayout(false);
            this.grpPaymentInformation.ResumeLayout(false);
            this.grpPaymentInformation.PerformLayout();
            this.panelBillingControls.ResumeLayout(false);
            this.grpOverride.ResumeLayout(false);
            this.grpOverride.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

       

        /// <summary>
        /// Marks the form dirty only outside loading, then calls SetBillingWeeklyAndMonthlyControls
        /// on every call. Like the other event handlers in this file, it shows errors through
        /// Error.Show instead of rethrowing, because nothing above an event handler would catch
        /// them.
        /// </summary>
        private void cboBillingChargeOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "cboBillingChargeOption_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    setIsDirty();
                }
                this.SetBillingWeeklyAndMonthlyControls();      
                
            }
            catch (TortaraException netEx)
            {
                // Adds this method to the call stack already carried by the exception, so the
                // shown error lists the chain of methods it passed through.
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                // SQL errors are wrapped in a TortaraException with this class and method, so
                // Error.Show gets one exception type.
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }
        /// <summary>
        /// Wired to SelectedIndexChanged on the payment type, payment option and DSM combos. It
        /// marks the form dirty only when the change did not come from loading.
        /// </summary>
        private void ControlChanged_Handler(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "ControlChanged_Handler";
            try
            {
                if (!isLoading)
                {
                    setIsDirty();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        /// <summary>
        /// Fills the payer combo with "id" as the value member from one of two sources. Outside
        /// ChargeMode it reads billing_provider_codes_t rows matching "id &gt;= 0"; in ChargeMode
        /// it reads every row of billing_payers_combo_v. Either way SelectedValue holds the id that
        /// SaveData stores as payer_id.
        /// </summary>
        private void LoadPayerCombo() {
            string PROCEDURE_NAME = "LoadPayerCombo";
            try {
                if (!ChargeMode)
                {
                    CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billing_provider_codes_t",
                        cboBillingPayer, "id >= 0", false, true);
                }
                else {
                    CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "payer_name", "billing_payers_combo_v",
                        cboBillingPayer, "", false, true);
                }
                
            }
            catch (TortaraException netEx)
            {
                // Helpers such as this one rethrow after tagging the call stack; the event handler
                // that started the call shows the error.
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw netEx;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
        }
        /// <summary>
        /// Locks the whole main panel when there is no patient (PatientID 0). It also locks it when
        /// the form was not opened from billing and the main form marks the patient invalid or
        /// inactive. The blanket lock or unlock runs first, and SetBillingControls runs after it so
        /// the payer and billing-panel rules override the blanket state.
        /// </summary>
        private void LockControls()
        {
            string PROCEDURE_NAME = "LockControls";
            try
            {
                if (PatientID == 0 || ((!this.LoadedFromBilling) && (MainSDIForm.isInvalid || MainSDIForm.isInactive)))
                {
                    CommonMethods.LockControls(pnlMain, true);
                    // Keeps Close usable on a locked form and blocks Save. SetButtonSecurity is
                    // not called on this path, so Save stays disabled.
                    btnClose.Enabled = true; 
                    btnSave.Enabled = false;
                    SetWeeklyAndMonthlyControls();
                    SetBillingWeeklyAndMonthlyControls();
                    SetBillingControls();
                }
                else
                {                    
                    
                    // After unlocking, SetButtonSecurity narrows Save and Reconcile Balance again
                    // by permission.
                    CommonMethods.LockControls(pnlMain, false);
                    SetWeeklyAndMonthlyControls();
                    SetBillingWeeklyAndMonthlyControls();
                    SetBillingControls();
                    SetButtonSecurity();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw netEx;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
        }
        /// <summary>
        /// Applies the payer and billing-panel rules. For example, with deposit billing on,
        /// ForceThirdParty on, ChargeMode off and no payer chosen: the payer is required and stays
        /// enabled, bEnableControls ends false, and the status and eligibility panel is locked
        /// until a payer is chosen.
        /// </summary>
        private void SetBillingControls()
        {
            string PROCEDURE_NAME = "SetBillingControls";
            try
            {
                bool bEnableControls = true;
                if (ForceBillingProvider && useInsDeposit)
                {
                    this.cboBillingPayer.Required = true;
                }
                else
                {
                    this.cboBillingPayer.Required = false;
                }
                // The payer combo is only ever disabled here, never re-enabled; its enabled state
                // otherwise comes from the blanket lock in LockControls.
                if (!useInsDeposit || ChargeMode)
                {
                    this.cboBillingPayer.Enabled = false;
                }

                // Blank text is "" or a single space, but the payer counts as missing only when
                // SelectedValue is also null or empty.
                if (this.cboBillingPayer.Text == "" || this.cboBillingPayer.Text == " ")
                {
                    if (this.cboBillingPayer.SelectedValue == null || this.cboBillingPayer.SelectedValue.ToString() == "")
                    {
                        bEnableControls = false;
                    }
                }
                // In ChargeMode the eligibility code stays editable and the panel's enabled state
                // is left as the earlier lock set it.
                if (ChargeMode) {
                    cboBillingPayer.Enabled = false;
                    txtEligibilityCode.Enabled = true;
                }
                else if (bEnableControls)
                {
                    this.panelBillingControls.Enabled = true;
                    CommonMethods.LockControls(this.panelBillingControls, false);
                }
                else
                {
                    this.panelBillingControls.Enabled = false;
                    CommonMethods.LockControls(this.panelBillingControls, true);
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw netEx;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
        }

		/// <summary>
		/// Overidden refresh method
		/// </summary>
		public override void RefreshScreen()
		{
			// Reloads only when the form is not locked and the base class flags a patient or
			// payment-info change. With unsaved edits, Yes saves without ValidateDetails and does
			// not reload, while No discards the edits and reloads for the main form's current
			// patient. The final steps run whether or not a reload happened.
			const string PROCEDURE_NAME = "RefreshScreen()";
			
			try
			{
				if (!IsLocked)
				{
					
					if (this.NeedsPatientRefresh || this.NeedsPaymentInfoRefresh)
					{
						if (isDirty)
						{
							// Yes saves the current edits instead of reloading, so the form keeps
							// showing the saved values.
							if (MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Payment Information",
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{	
								SaveData();
							}
							else
							{
								// Clears any earlier validation failure so a later popup close is
								// not cancelled by stale state.
								valid = true;
								this.PatientID = MainSDIForm.CurrentPatientID;
                                _currentDisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID);
                                // The payer handler is detached while the data reloads, so setting
                                // the payer value neither marks the form dirty nor triggers
                                // LockControls mid-load. Removing a delegate that is not attached
                                // does nothing, so this also works on the first refresh.
                                cboBillingPayer.SelectedIndexChanged -= new System.EventHandler(cboBillingProvider_SelectedIndexChanged);
                                retrieveRefreshData();
                                // Attached again after the load, so user payer changes from here
                                // on recompute locking through LockControls.
                                cboBillingPayer.SelectedIndexChanged += new System.EventHandler(cboBillingProvider_SelectedIndexChanged);
                                LockControls();
                            }
						}
						else
						{
							valid = true;
							this.PatientID= MainSDIForm.CurrentPatientID;
                            _currentDisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID);
                            cboBillingPayer.SelectedIndexChanged -= new System.EventHandler(cboBillingProvider_SelectedIndexChanged);
                            retrieveRefreshData();
                            cboBillingPayer.SelectedIndexChanged += new System.EventHandler(cboBillingProvider_SelectedIndexChanged);
                            LockControls();
                        }

					}

				}
                // Runs on every refresh and takes a new override snapshot. Setting
                // chkOverride.Checked here fires its handler with isLoading false, which can mark
                // the form dirty.
                CheckPatientBalanceOverride();
                base.RefreshScreen();
                this.SetButtonSecurity();
                // Clears the dirty flag that CheckPatientBalanceOverride's checkbox changes may
                // have just set, so a refresh alone never prompts for a save.
                this.isDirty = false;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				// SQL failures from the reload are wrapped and rethrown to whoever requested the
				// refresh.
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}

		}

		/// <summary>
		/// Implemented interface method.  Displays form.
		/// </summary>
		/// <param name="arguments">arguments[0] = PatientID</param>
		public override void Display(params string[] arguments)
		{
			// Loads the form for the patient in arguments[0]. An optional arguments[1] gives
			// LoadedFromBilling. The order matters: InitForm fills the combos before
			// LoadInitialValues selects values in them, and CheckPatientBalanceOverride runs after
			// the values load so its snapshot holds them.
			const string PROCEDURE_NAME = "Display()";

			try
			{
				// Set first so the control assignments below do not mark the form dirty.
				isLoading = true;
				SecurityObjectID = (int)Solsalio.Common.MethEnumerators.MethAccessKeys.EditPatientBalance;
				// Hidden while values are filled in; the finally block shows it again even if
				// loading fails.
				this.pnlMain.Visible = false;
                // For example, "123" gives PatientID 123. A non-numeric or missing argument throws
                // and is rethrown as a TortaraException.
                this.PatientID = Convert.ToInt32(arguments[0]);
                // Preference 396 is read on each Display, so a changed preference applies the next
                // time the form opens.
                ChargeMode = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(396);
                // A single argument means the form was not opened from billing, so LockControls
                // also checks the main form's invalid and inactive flags.
                if (arguments.Length > 1)
                    LoadedFromBilling = Convert.ToBoolean(arguments[1]);
                else
                    LoadedFromBilling = false;
                _currentDisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID);
                this.InitForm();
				// RetrieveData also assigns the paymentInfo field itself, so this assignment
				// stores the same record.
				this.paymentInfo = RetrieveData();                
                BindControls();
				LoadInitialValues();
				LockControls();				
				SetButtonSecurity();
                CheckPatientBalanceOverride();
                ApplyFormElementStatuses();
				isLoading = false;	

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}			
			finally
			{
				// Restores the panel on success and on failure.
				this.pnlMain.Visible = true;
			}

		}


		/// <summary>
		/// Implemented interface method.  Displays form.
		/// </summary>
		/// <param name="arguments">arguments[0] = PatientID</param>
		public override void Display(params Object[] arguments)
		{
			// Same load sequence as the string overload, for callers that pass boxed values.
			// Convert.ToInt32 accepts a boxed int or a numeric string for the patient ID, and
			// Convert.ToBoolean accepts a bool or "True"/"False" for the optional second argument.
			const string PROCEDURE_NAME = "Display()";

			try
			{
				// Suppresses dirty marking while controls are populated, as in the string
				// overload.
				isLoading = true;
				SecurityObjectID = (int)Solsalio.Common.MethEnumerators.MethAccessKeys.EditPatientBalance;
				this.pnlMain.Visible = false;
                this.PatientID = Convert.ToInt32(arguments[0]);
                ChargeMode = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(396);
                if (arguments.Length > 1)
                    LoadedFromBilling = Convert.ToBoolean(arguments[1]);
                else
                    LoadedFromBilling = false;
                _currentDisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID);
                // Must precede RetrieveData and LoadInitialValues, because selected values can
                // only match items that are already in the combos.
                this.InitForm();
				this.paymentInfo = RetrieveData();                
                BindControls();
				LoadInitialValues();
				LockControls();				
				SetButtonSecurity();
                CheckPatientBalanceOverride();
                ApplyFormElementStatuses();
				isLoading = false;	

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}			
			finally
			{
				// Shows the panel again whether loading succeeded or threw.
				this.pnlMain.Visible = true;
			}

		}


		/// <summary>
		/// Retrieves all necessary data for use on form
		/// </summary>
		private void retrieveRefreshData()
		{
			// Reload used by RefreshScreen: it fetches, refills the controls, clears
			// required-field highlighting and clears the patient-refresh and dirty flags. The
			// reconcile button state set here is set again later by SetButtonSecurity from the
			// ReconcileBalances permission.
			const string PROCEDURE_NAME = "retrieveRefreshData";
			
			try
			{
				this.paymentInfo = RetrieveData();
				
				BindControls();
				// Assigning values here can fire TextChanged and CheckedChanged handlers with
				// isLoading false, marking the form dirty.
				LoadInitialValues();				

				this.SetBillingWeeklyAndMonthlyControls();

				// Clears red highlighting left over from a failed validation on the previous
				// patient.
				this.ResetRequiredFields();
				// Only the patient flag is cleared here; SaveData clears the payment-info flag.
				this.NeedsPatientRefresh = false;
                // Must come after LoadInitialValues, whose assignments may have just set isDirty
                // through the change handlers.
                this.isDirty = false;                

                // For example, charge_option_id 0 with insurance_charge_option_id 0 disables
                // Reconcile Balance, while either value nonzero enables it.
                if (paymentInfo.charge_option_id == 0 && paymentInfo.insurance_charge_option_id == 0)
                {
                    btnReconcileBalance.Enabled = false;
                }
                else {
                    btnReconcileBalance.Enabled = true;
                }
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}
		
		/// <summary>
		/// Resets required field labels back to their default color
		/// </summary>
		private void ResetRequiredFields()
		{
			// Returns the payer, DSM, option and type labels to black and hides the required note.
			// ValidateDetails instead restores labels to Color.Empty.
			const string PROCEDURE_NAME = "ResetRequiredFields";
			
			try
			{					
				this.lblBillingPayer.ForeColor = System.Drawing.Color.Black;
                this.lblDSMCode.ForeColor = System.Drawing.Color.Black;
                this.lblPaymentOption.ForeColor = System.Drawing.Color.Black;
                this.lblPaymentType.ForeColor = System.Drawing.Color.Black;
				lblRequired.Visible = false;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}

		}

	
		/// <summary>
		/// Retrieves data from the database
		/// </summary>
		public Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo RetrieveData()
		{
			// Fetches the payment record for PatientID. Task.Run runs the service call on a
			// thread-pool thread, and .Result blocks the UI thread until it finishes. A failure
			// arrives as an AggregateException and is wrapped by the general catch.
			const string PROCEDURE_NAME = "RetrieveData()";			

			try
			{
                Cursor = Cursors.WaitCursor;
                paymentInfo = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentInfoServiceWrapper.GetPaymentInfo(this.MainSDIForm.Server, this.PatientID)).Result;
                // Disables Reconcile Balance when both charge option ids are zero.
                // SetButtonSecurity, which runs after this in Display, sets the button again from
                // permission.
                if (paymentInfo.charge_option_id == 0 && paymentInfo.insurance_charge_option_id == 0)
                {
                    btnReconcileBalance.Enabled = false;
                }
                else
                {
                    btnReconcileBalance.Enabled = true;
                }
                // Also stored in the paymentInfo field above, so callers and the field refer to
                // the same record.
                return paymentInfo;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
            finally
            {
                // The wait cursor is cleared on both success and failure.
                this.Cursor = Cursors.Default;
            }
		}

		/// <summary>
		/// Sets the visibility and enabled properties of the save button based upon the
		/// security of the user
		/// </summary>
		private void SetButtonSecurity()
		{

			// Sets Save from patient, activity and save permission, and sets Reconcile Balance
			// from the ReconcileBalances access permission.
			const string PROCEDURE_NAME = "setbuttonSecurity";
			
			try
			{	
				// The current Enabled value is part of the AND, so this can keep Save on or turn
				// it off but never turn it on. For example, after LockControls disables Save for
				// PatientID 0, it stays disabled.
				this.btnSave.Enabled = btnSave.Enabled && (this.PatientID != 0) && !MainSDIForm.isInactive &&
					((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(
					SecurityModules.Client, SecurityObjectID);

                // Reconcile depends only on this permission, whatever state RetrieveData gave the
                // button.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityModules.Client, (int)Solsalio.Common.MethEnumerators.MethAccessKeys.ReconcileBalances))
                {
                    btnReconcileBalance.Enabled = true;
                }
                else
                {
                    btnReconcileBalance.Enabled = false;
                }                
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}

		/// <summary>
		/// Saves the information to the database
		/// </summary>
		public void SaveData()
		{
			// Builds a new PaymentInfo from the controls, takes balances, change_counter and,
			// without deposit billing, the insurance and payer fields from the loaded record, and
			// sends it to the service. Afterwards it closes a popup parent or shows a success
			// message.
			const string PROCEDURE_NAME = "SaveData()";

			
			try
			{	
				this.Cursor = Cursors.WaitCursor;

				DataSet dsDSM = new DataSet();

                Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo modifiedPaymentInfo = new Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo();
				// Deposit billing counts only outside ChargeMode. For example, useInsDeposit true
				// with ChargeMode true takes the else branch and keeps the loaded payer_id.
				bool UseInsDeposit = this.useInsDeposit && !ChargeMode;
				// A payer counts as chosen by its text alone, so "" and a single space both mean
				// none.
				bool billingProviderSelected = !(this.cboBillingPayer.Text == "") && !(this.cboBillingPayer.Text == " ");

				modifiedPaymentInfo.patient_id = this.PatientID;
                // ValidateDetails rejects an unselected option or type before btnSave_Click gets
                // here; a null SelectedValue would throw and be wrapped by the general catch.
                modifiedPaymentInfo.payment_type_id = Convert.ToInt32(this.cboPaymentType.SelectedValue.ToString());
                modifiedPaymentInfo.payment_option_id = Convert.ToInt32(this.cboPaymentOption.SelectedValue.ToString());
                // The charge fields and the insurance company are reset to zero and null on every
                // save, whatever the loaded record held.
                modifiedPaymentInfo.charge_option_id = 0;
                modifiedPaymentInfo.charge_per_day = 0;
                modifiedPaymentInfo.monthly_charge_day  = 0;
                modifiedPaymentInfo.charge_day_id = 0;
                modifiedPaymentInfo.insurance_company_id = null;
				// Deposit billing with a payer, for example id 7, stores payer_id 7 with zeroed
				// insurance charge fields. Without a payer it stores payer 0 with monthly charge
				// day 1 and charge day id 1.
				if (UseInsDeposit)
				{
					if (billingProviderSelected)
					{
						modifiedPaymentInfo.insurance_charge_option_id = 0;
                        modifiedPaymentInfo.insurance_charge_per_day  = 0;
                        modifiedPaymentInfo.insurance_monthly_charge_day = 0;
                        modifiedPaymentInfo.insurance_charge_day_id = 0;
                        modifiedPaymentInfo.program_code_id = 0;
                        modifiedPaymentInfo.payer_id = Convert.ToInt32(this.cboBillingPayer.SelectedValue);
					}
					else
					{
						modifiedPaymentInfo.insurance_charge_option_id = 0;
                        modifiedPaymentInfo.insurance_charge_per_day = 0;
                        modifiedPaymentInfo.insurance_monthly_charge_day = 1;
                        modifiedPaymentInfo.insurance_charge_day_id = 1;
                        modifiedPaymentInfo.program_code_id = 0;
                        modifiedPaymentInfo.payer_id = 0;
					}

				}
				else
				{
                    // Both branches give 1: a loaded value of 3 becomes 1, and a loaded value of 1
                    // is copied. The remaining insurance and payer fields come unchanged from the
                    // loaded record.
                    if (this.paymentInfo.insurance_charge_option_id != 1)
                    {
                        modifiedPaymentInfo.insurance_charge_option_id = 1;
                    }
                    else {
                        modifiedPaymentInfo.insurance_charge_option_id = this.paymentInfo.insurance_charge_option_id;
                    }                    
                    modifiedPaymentInfo.insurance_charge_per_day = 0;
                    modifiedPaymentInfo.insurance_monthly_charge_day = this.paymentInfo.insurance_monthly_charge_day;
                    modifiedPaymentInfo.insurance_charge_day_id = this.paymentInfo.insurance_charge_day_id;
                    modifiedPaymentInfo.program_code_id = this.paymentInfo.program_code_id;
                    modifiedPaymentInfo.payer_id = this.paymentInfo.payer_id;

				}

                // DBNull stores 0. A null SelectedValue also gives 0, because Convert.ToInt32 of a
                // null object returns 0.
                modifiedPaymentInfo.PaymentStatusTypeID = (this.cboPaymentStatus.SelectedValue == DBNull.Value) ? 0 : Convert.ToInt32(this.cboPaymentStatus.SelectedValue);

                modifiedPaymentInfo.EligibilityCode = this.txtEligibilityCode.Text;

                modifiedPaymentInfo.current_balance = this.paymentInfo.current_balance;
                modifiedPaymentInfo.current_ins_balance = this.paymentInfo.current_ins_balance;
                modifiedPaymentInfo.current_deposit_balance = this.paymentInfo.current_deposit_balance;
                // The DSM combo is hidden but still saved; with nothing selected, Convert.ToInt32
                // of null gives 0.
                modifiedPaymentInfo.dsm_diagnostic_code_id= Convert.ToInt32(this.cboDSMCode.SelectedValue);
                // Carried unchanged from the loaded record rather than taken from any control.
                modifiedPaymentInfo.change_counter = this.paymentInfo.change_counter;
                modifiedPaymentInfo.modified_by = ((App)MainSDIForm.appObject).UserID;
                modifiedPaymentInfo.ThirdPartyRenderingProvider = 0;
                modifiedPaymentInfo.ThirdPartyRenderingProviderName = "";
                modifiedPaymentInfo.OverrideBalanceLocking = this.chkOverride.Checked;
                // The currency text is stripped of formatting before conversion. ValidateDetails
                // requires non-empty text only while the override is checked; unchecking the
                // override sets the text to "0".
                modifiedPaymentInfo.MaxBalanceAllowed = Convert.ToDouble(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating (this.ntxtMaxBalance.Text));
                modifiedPaymentInfo.LockBalancesOverMax = this.chkLockBalance.Checked;

                Tortara.Framework.WebAPI.Accounting.Shared.SavePaymentInfoDTO dto = new Tortara.Framework.WebAPI.Accounting.Shared.SavePaymentInfoDTO
                {
                    paymentInfo = modifiedPaymentInfo,
                    UserID = ((App)MainSDIForm.appObject).UserID
                };

                // Blocks until the service save completes; a failure surfaces as an
                // AggregateException and becomes a TortaraException below.
                var v = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentInfoServiceWrapper.SavePaymentInfo(this.MainSDIForm.Server, dto)).Result;
                // Guards the rebind so change events fired by it do not mark the freshly saved
                // form dirty.
                isLoading = true;
                BindControls();
                isLoading = false;

				this.isDirty = false;
				// Prevents the next RefreshScreen from reloading, and prompting, because of this
				// save.
				this.NeedsPaymentInfoRefresh = false;

				// In a popup the form closes itself after saving. Otherwise the main form is told
				// the payment info changed, and the user sees a confirmation.
				if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
				{
					bRaiseDelayedEvent = true;
					CloseForm();
				}

				else
				{
					MainSDIForm.OnPaymentInfoChanged();
					MessageBox.Show("Payment information has been saved successfully", "Payment Information",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Binds the controls to the datasource
		/// </summary>
		private void BindControls()
		{
		}
	
		/// <summary>
		/// Loads the initial values of the form controls.
		/// </summary>
		private void LoadInitialValues()
		{
			// Selects each combo by the id stored in paymentInfo and fills the eligibility, max
			// balance and lock fields. The combos must already be filled by LoadListsAndCombos for
			// the values to match items.
			const string PROCEDURE_NAME = "LoadInitialValues";

			try
			{
				this.cboPaymentOption.SelectedValue = this.paymentInfo.payment_option_id;
                cboPaymentType.SelectedValue = this.paymentInfo.payment_type_id;
                cboDSMCode.SelectedValue = this.paymentInfo.dsm_diagnostic_code_id;

                cboBillingPayer.SelectedValue = paymentInfo.payer_id;
                
                cboPaymentStatus.SelectedValue = paymentInfo.PaymentStatusTypeID;

                txtEligibilityCode.Text = paymentInfo.EligibilityCode;

				// Without deposit billing and outside ChargeMode the payer shows no selection, so
				// SetBillingControls sees it as blank and locks the billing panel. SaveData then
				// keeps the loaded payer_id through its else branch.
				if (!useInsDeposit && !ChargeMode)
				{
					this.cboBillingPayer.SelectedIndex = -1;
				}

                // MaxBalanceAllowed is shown as currency text; SaveData strips that formatting
                // again before converting it back to a number.
                ntxtMaxBalance.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(paymentInfo.MaxBalanceAllowed);
                chkLockBalance.Checked = paymentInfo.LockBalancesOverMax;
            }
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}

		}

		/// <summary>
		/// Called from the Display methods to initialize the form especially
		/// making any code tables or codes that are dependent upon the user.
		/// </summary>
		private void InitForm()
		{
			// Flags the form as patient- and payment-info-aware and reads the two billing
			// preferences. It then fills every list, so it must run before the record's values are
			// loaded into the combos.
			const string PROCEDURE_NAME = "InitForm()";
			
			try
			{
				this.IsPatientAware = true;
				this.IsPaymentInfoAware = true;
				this.ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;

				// Preferences are read by name on each Display, so changes to them apply the next
				// time the form opens.
				this.useInsDeposit = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseInsDepositBalance");
				this.ForceBillingProvider = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ForceThirdParty");
                if (ForceBillingProvider)
                {
                    // SetBillingControls, run later by LockControls, recomputes Required from both
                    // this flag and useInsDeposit.
                    this.cboBillingPayer.Required = true;
                }
				this.LoadListsAndCombos();
				
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}

        /// <summary>
        /// Sets the override checkbox from the loaded record and enables the max balance and lock
        /// fields only when the override is on. Preference 519 being off, or missing privileges,
        /// then disables all three. The snapshot is taken last, after these automatic changes.
        /// </summary>
        private void CheckPatientBalanceOverride() {
            string PROCEDURE_NAME = "CheckPatientBalanceOverride";
            try
            {
                if (paymentInfo != null)
                {
                    if (paymentInfo.OverrideBalanceLocking)
                    {
                        // Setting Checked fires chkOverride_CheckedChanged. Unchecking clears the
                        // lock box and sets the max balance to "0" before the snapshot. For
                        // example, a loaded max of 500.00 with the override off is captured as
                        // "0".
                        chkOverride.Checked = true;
                        chkLockBalance.Enabled = true;
                        ntxtMaxBalance.Enabled = true;
                    }
                    else
                    {
                        chkOverride.Checked = false;
                        chkLockBalance.Enabled = false;
                        ntxtMaxBalance.Enabled = false;
                    }
                }
                else
                {
                    // With no loaded record the override section is shown off and disabled.
                    chkOverride.Checked = false;
                    chkLockBalance.Enabled = false;
                    ntxtMaxBalance.Enabled = false;
                }

                // Preference 519 disables the whole override section for everyone; CheckPrivileges
                // is consulted only when it is on.
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference(519))
                {
                    this.chkOverride.Enabled = false;
                    this.chkLockBalance.Enabled = false;
                    ntxtMaxBalance.Enabled = false;
                }
                else if (!CheckPrivileges())
                {
                    this.chkOverride.Enabled = false;
                    this.chkLockBalance.Enabled = false;
                    ntxtMaxBalance.Enabled = false;
                }

                // Captured after every automatic change so ValidateDetails sees only user edits as
                // differences.
                _initialMaxBalanceValue = ntxtMaxBalance.Text;
                _initialLockBalanceValue = chkLockBalance.Checked;
                _initialOverrideValue = chkOverride.Checked;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw netEx;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
        }
		/// <summary>
		/// Called from InitForm() to load lists and combos for the screen.
		/// </summary>
		private void LoadListsAndCombos()
		{
			// Fills the DSM combo from a stored procedure and the payment status combo from every
			// row of its table, using the "0=0" filter. It then fills the payer combo and binds
			// the option and type combos from code tables, each with a new empty item collection.
			const string PROCEDURE_NAME = "LoadListsAndCombos()";

			try
			{
				
                //DSM DataSet
                CommonMethods.FillBoundCombo(cboDSMCode, MainSDIForm.Server, "billing_retrieve_dsm_diagnostic_codes_p", "dsm_iv_description", "id", false);
                //Payment Status
                CommonMethods.FillBoundCombo(this.MainSDIForm.Server, "payment_status_type_id", "description", "payment_status_types_t", this.cboPaymentStatus, "0=0", false, true);

                // The payer source depends on ChargeMode, which Display sets before InitForm calls
                // this.
                LoadPayerCombo();

				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboPaymentOption, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPaymentOptionTypes);				
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboPaymentType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPaymentTypes);

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}

		private void CheckChargeAmount()
		{
		}

		/// <summary>
		/// Validates the details on the screen
		/// </summary>
		/// <returns>True if valid</returns>
		private bool ValidateDetails()
		{
			// Checks that a payment option and type are selected and that a max balance is entered
			// while the override is on, showing one message if any check fails. It then validates
			// billing and requires privileges when the override fields changed. The result is kept
			// in valid for ParentClosing.
			const string PROCEDURE_NAME = "ValidateDetails()";
			
			try
			{
				// Clears colours from the previous validation before this pass highlights failures
				// again.
				CommonMethods.RestoreLabels(this.grpPaymentInformation, Color.Empty);
				
				bool bvalid = true;
				this.lblRequired.Visible = false;

				if (this.cboPaymentOption.SelectedIndex < 0)
				{
					bvalid = false;
                    this.lblPaymentOption.ForeColor = Color.Firebrick;
				}
				else
				{
					this.lblPaymentOption.ForeColor = Color.Empty;
				}
				
				if (this.cboPaymentType.SelectedIndex < 0)
				{
					bvalid = false;
					this.lblPaymentType.ForeColor = Color.Firebrick;
				}
				else
				{
					this.lblPaymentType.ForeColor = Color.Empty;
				}
               

				// An empty max balance is flagged only with the override on; with it off the field
				// is disabled and holds "0".
				if (this.chkOverride.Checked == true)
				{
					if (this.ntxtMaxBalance.Text.Length == 0)
					{
						bvalid = false;
						lblMaxBalance.ForeColor = Color.Firebrick;
					}
					else
						lblMaxBalance.ForeColor = Color.Empty;
				}

				if (bvalid == false)
				{
					this.lblRequired.Visible = true;
					MessageBox.Show("One or more required fields are missing or invalid.  Update the highlighted fields and try again.", "Payment Information", 
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);				
				}
				
				// Billing Validation
				if (!(ValidateBillingControls(bvalid)))
				{
					bvalid = false;
				}

                // Compared with the snapshot from CheckPatientBalanceOverride. For example,
                // changing the max from "0" to "250" needs privileges, while untouched fields do
                // not.
                if (ntxtMaxBalance.Text != _initialMaxBalanceValue || chkOverride.Checked != _initialOverrideValue ||
                    chkLockBalance.Checked != _initialLockBalanceValue)
                {
                    // The privilege check and its message are skipped when validation has already
                    // failed, so the user never sees two messages.
                    if (bvalid)
                    {
                        bvalid = CheckPrivileges();
                        if (!bvalid)
                        {
                            MessageBox.Show("You do not have the necessary permissions to modify the maximum patient balance override.",
                            "Payment Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }

				valid = bvalid;
				return bvalid;

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}

        private bool CheckPrivileges() {
            const string PROCEDURE_NAME = "CheckPriviledges()";

            try
            {
                // Uses the form's SecurityObjectID, which Display sets to the EditPatientBalance
                // key, under the AccessLevel key type.
                return ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((int)Solsalio.Common.MethEnumerators.AccessKeyType.AccessLevel,
                    this.SecurityObjectID);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw netEx;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
        }

		/// <summary>
		/// Validates billing controls
		/// </summary>
		/// <param name="suppress_error_message"></param>
		/// <returns></returns>
		private bool ValidateBillingControls(bool suppress_error_message)
		{
			// Checks that a required payer is chosen. It shows its own message only when passed
			// true, and it colours the payer label either way.
			const string PROCEDURE_NAME = "ValidateBillingControls()";
			
			try
			{
				bool bValid			= true;

				// Without deposit billing and outside ChargeMode the payer is cleared on load and
				// not saved, so there is nothing to check.
				if (!useInsDeposit && !ChargeMode)
				{
					return true;
				}
				if (this.cboBillingPayer.Text == "" || this.cboBillingPayer.Text == " ")
				{
					// A blank payer is accepted when deposit billing is off, the payer is not
					// required, or ChargeMode is on; the label is reset before returning.
					if (!this.useInsDeposit || !this.cboBillingPayer.Required || ChargeMode)
					{
						cboBillingPayer.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
						return true;
					}
					else
					{
						bValid = false;
						cboBillingPayer.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
					}
				}
				else
				{
					cboBillingPayer.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
				}	

				// The non-short-circuit & gives the same result as && here, since both sides are
				// plain booleans.
				if (!bValid & suppress_error_message)
				{
					lblRequired.Visible = true;
					MessageBox.Show("One or more required fields are missing or invalid.  Update the highlighted fields and try again.", "Payment Information", 
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
																												
				}
				
				return bValid;
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Validates and then saves. btnSave carries DialogResult.OK, so in a popup
            // ParentClosing can cancel a close once when validation has just failed.
            string PROCEDURE_NAME = "btnSave_Click()";

            try
            {
                if (this.ValidateDetails())
                {
                    this.SaveData();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
            finally
            {
                // Resets the cursor even when validation fails before SaveData sets and clears it.
                this.Cursor = Cursors.Default;
            }
        }

        private void cboChargeOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Marks the form dirty and calls SetWeeklyAndMonthlyControls only for user changes;
            // changes during loading do neither.
            string PROCEDURE_NAME = "cboChargeOption_SelectedIndexChanged";
            try
            {
                if (!this.isLoading)
                {
                    this.setIsDirty();
                    this.SetWeeklyAndMonthlyControls();
                }                 
                     
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void SetWeeklyAndMonthlyControls()
        {            
        }

        private void SetBillingWeeklyAndMonthlyControls()
        {            
        }
        private void btnReconcileBalance_Click(object sender, EventArgs e)
        {
            // Opens the Reconcile Balances dialog for the current patient under the
            // ReconcileBalances access key; it does not reload this form afterwards.
            string PROCEDURE_NAME = "btnReconcileBalance_Click";
            try
            {
                
                MainSDIForm.ShowDialogDoc("Solsalio.Client.ReconcileBalance", "Reconcile Balances", (int)Solsalio.Common.MethEnumerators.MethAccessKeys.ReconcileBalances, false, 0, 0, this.PatientID);
                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void cmdAddBillingProvider_Click(object sender, System.EventArgs e)
        {
            // Opens the billing providers dialog, then reloads the payer list and keeps the
            // previous selection when there was one.
            string PROCEDURE_NAME = "cmdAddBillingProvider_Click";
            try
            {
                base.SdiParent.ShowDialogDoc("Solsalio.Client.BillingProviders", "Add Billing Providers", 
				(int)Solsalio.Common.MethEnumerators.MethAccessKeys.BillingProviders, false, 0, 0, new string[] { "" });				

				// Detached so refilling and reselecting the payer does not mark the form dirty or
				// trigger LockControls.
				cboBillingPayer.SelectedIndexChanged -= new System.EventHandler(cboBillingProvider_SelectedIndexChanged);

				object selectdValue = this.cboBillingPayer.SelectedValue;

				LoadPayerCombo();				
				// The saved value is restored only if the combo had a selection; otherwise the
				// reload's own selection stays.
				if (selectdValue != null)
					this.cboBillingPayer.SelectedValue = selectdValue;

				cboBillingPayer.SelectedIndexChanged += new System.EventHandler(cboBillingProvider_SelectedIndexChanged);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void setIsDirty()
        {
            // Checks isLoading itself, so handlers that call it without their own check, such as
            // the override and max balance ones, are also silent during loading.
            string PROCEDURE_NAME = "setIsDirty";
            try
            {
                if (!this.isLoading)
                {
                    this.isDirty = true;
                   
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw netEx;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
        }

        private void txtChargeAmount_TextChanged(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "txtChargeAmount_TextChanged";
            try
            {
                if (!this.isLoading)
                {
                    this.setIsDirty();
                }

            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void cboBillingProvider_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Marks the form dirty for user changes, then reruns LockControls so the billing panel
            // follows whether a payer is now chosen. Both branches of the blank test make the same
            // call.
            string PROCEDURE_NAME = "cboBillingProvider_SelectedIndexChanged";
            try
            {
                if (!this.isLoading)
                {
                    this.setIsDirty();
                }
                if (cboBillingPayer.Text == "" || cboBillingPayer.Text == " ")
                {
                    this.LockControls();
                }
                else
                {
                    this.LockControls();
                }
                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void txtMonthlyChargeDay_ValueChanged(object sender, System.EventArgs e)
        {
            // Marks the form dirty only for user changes.
            string PROCEDURE_NAME = "txtMonthlyChargeDay_ValueChanged";
            try
            {
                if (!this.isLoading)
                {
                    setIsDirty();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // With unsaved edits and save permission, asks Yes, No or Cancel. Yes closes only if
            // validation and save succeed, No closes and discards the edits, and Cancel keeps the
            // form open. Without save permission the edits are discarded and the form closes.
            string PROCEDURE_NAME = "btnClose_Click";
            try
            {
                if (this.isDirty)
                {
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(
                    SecurityModules.Client, base.SecurityObjectID))
                    {
                        DialogResult result = MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Payment Information",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (result == DialogResult.Yes)
                        {
                            // When validation fails the form stays open with the failing fields
                            // highlighted.
                            if (this.ValidateDetails())
                            {
                                this.SaveData();
                                CloseForm();
                            }
                            
                        }
                        else if (result == DialogResult.No)
                        {
                            CloseForm();
                        }
                    }
                    else
                        CloseForm();

                   
                }
                else
                {
                    CloseForm();
                }
                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

		/// <summary>
		/// Closes the form
		/// </summary>
		private void CloseForm()
		{
			// In a popup the parent dialog is closed. Otherwise the form closes itself by its Tag
			// string, so a null Tag throws and is wrapped.
			const string PROCEDURE_NAME = "Close";

			try
			{				
				
				if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
				{					
					this.ParentForm.Close();
				}
				else
				{
					this.Close(this.Tag.ToString());
				}
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, ex);
			}
		}

        private void PaymentInformation_Load(object sender, System.EventArgs e)
        {
            // Subscribes to the parent's Closing event only when hosted in a popup, so
            // ParentClosing can cancel a close after failed validation.
            const string PROCEDURE_NAME = "PaymentInformation_Load";
            try
            {
                if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    ParentForm.Closing += new CancelEventHandler(ParentClosing);
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }       

        private void ParentClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels a single close when the last validation failed, then resets valid so the
            // next close attempt goes through.
            const string PROCEDURE_NAME = "ParentClosing";

            try
            {
				if (!valid)
				{
					valid = true;
					e.Cancel = true;
				}

            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

		/// <summary>
		/// prompts for saving if the data has changed
		/// </summary>
		/// <returns>true - cancel, false - do not cancel</returns>
		public override bool CancelClosePrompt()
		{
			// Returns true to cancel closing. Without edits, or without save permission, it
			// returns false and the edits are dropped. With edits it asks: Cancel returns true, No
			// returns false, and Yes returns false only if validation and save succeed.
			const string PROCEDURE_NAME = "CancelClosePrompt";
			
			try
			{
				if (isDirty)
				{
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(
                    SecurityModules.Client, base.SecurityObjectID))
                    {
                        DialogResult result = MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Payment Information",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (result == DialogResult.Cancel)
                        {
                            return true;
                        }
                        else if (result == DialogResult.No)
                        {
                            return false;
                        }
                        else if (result == DialogResult.Yes)
                        {
                            // A failed validation keeps the form open with the errors highlighted.
                            if (ValidateDetails())
                            {
                                SaveData();
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                        return false;
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME,PROCEDURE_NAME);
				throw netEx;
			}				
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME,PROCEDURE_NAME, sqlException);
			}				
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME,ex);
			}
		}
        private void chkOverride_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box enables the max balance and lock fields. Unchecking it clears the
            // lock box, sets the max to "0" and disables both fields. For example, a max of 300.00
            // becomes "0", and SaveData would then send MaxBalanceAllowed 0 with
            // LockBalancesOverMax false.
            string PROCEDURE_NAME = "chkOverride_CheckedChanged";
            try
            {
                if (chkOverride.Checked)
                {                    
                    chkLockBalance.Enabled = true;
                    ntxtMaxBalance.Enabled = true;                    
                }
                else
                {
                    chkLockBalance.Checked = false;
                    ntxtMaxBalance.Text = "0";
                    chkLockBalance.Enabled = false;
                    ntxtMaxBalance.Enabled = false;
                }
                // Called on every change, with setIsDirty itself ignoring changes made while
                // loading.
                setIsDirty();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void ntxtMaxBalance_TextChanged(object sender, EventArgs e)
        {
            // Marks the form dirty for any text change outside loading, including the "0" set by
            // chkOverride_CheckedChanged.
            string PROCEDURE_NAME = "ntxtMaxBalance_TextChanged";
            try
            {
                setIsDirty();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }

        private void chkLockBalance_CheckedChanged(object sender, EventArgs e)
        {
            // Marks the form dirty for any change outside loading, including the unchecking done
            // by chkOverride_CheckedChanged.
            string PROCEDURE_NAME = "chkLockBalance_CheckedChanged";
            try
            {
                setIsDirty();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, sqlException));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex));
            }
        }
    }
}
