using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web;
using Microsoft.Web.WebView2.Core;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Xceed.Grid;
using System.Drawing;
using Tortara.Identity;
using Tortara.Framework.WebAPI.Core;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for TxPlans2.
	/// </summary>
	public partial class TxPlans2 : MethCenteredSDIChildDoc 
	{
		// Child controls
		#region /// SECTION 1 - TOP
        private NButton btnEditSignatures;
        private NButton btnQuickIndividualize;
        private NButton btnLaunchSNAP;
        private NButton btnLaunchReferral;
        private NButton btnLaunchRxInfo;
        private NLabel lblTxPlanType;
        /// <summary>
        /// Changing the selection raises cboType_SelectedIndexChanged.
        /// </summary>
        private NStandardCombo cboType;
        private NPanel pnlTopLeft;
        #endregion

		#region /// SECTION 2 - CENTER
		// TreeView
		private NTreeView trvTxPlanItems;
		#endregion

        #region /// SECTION 3 - RIGHT
        /// <summary>
        /// Docked right with a HeightFactor of 0.56, unlike the other panels, which use 1. Its
        /// buttons are stacked 25 pixels apart from y=7, starting with btnAddHighlighted.
        /// </summary>
        private NPanel pnlTopRight;
        private NButton btnAddIntervention;
        private NButton btnComplete;
		private NButton btnAddChild3;
		private NButton btnAddChild2;
        private NButton btnDelete;
		private NButton btnAddHighlighted;
		private NButton btnAddChild4;
		private NButton btnEditHighlighted;
		private NButton btnPrint;
		private NButton btnAddChild1;
        #endregion

        #region /// SECTION - BOTTOM
        /// <summary>
        /// Docked to the bottom at 213 pixels high. It holds the tab control and the Save and Close
        /// buttons, while the tree area fills the space above it.
        /// </summary>
        private NPanel pblBottom;
        private NCheckBox chkViewDeleted;
        private NLabel lblRequired;
        /// <summary>
        /// Hidden at start, as is lblRequired.
        /// </summary>
        private NButton btnEnter;
        private NButton btnCancelClose;
		private NTabControl tabDetails;
		// Tab1 - TxPlan

		#region /// TAB 1 - TREATMENT PLAN

		private System.Windows.Forms.TabPage tabTxPlan;
		private NPanel pnlLeft; 
		private NSimpleTextBox txtSummary;
		private NLabel lblTxPlanSummary; 
		private NLabel txtNextGoalReview;
		private NLabel txtCreatedOn;
		private NLabel txtCreatedby;
		private NLabel lblNextGoalReview;
		private NLabel txtPlanStatus;
		private NLabel lblCreatedOn; 
		private NLabel lblPlanStatus;
		private NLabel lblCreatedBy;
		/// <summary>
		/// Starts disabled, is 10 pixels wide and holds no controls.
		/// </summary>
		private NPanel pnlRight;
		private NPanel pnlTop;
		private NLabel lblCounseling;
		private NStandardCombo cboCounselingType;
		private NLabel lblCounselingFrequency;
		private NLabel lblPlanName;
		private NSimpleTextBox txtPlanName;
		private NStandardCombo cboFrequencyTypes;
		private NLabel lblTimesPer;
		/// <summary>
		/// Typed as a positive integer with a range of 0 to int.MaxValue, so the two decimal digits
		/// it declares do not let fractions in.
		/// </summary>
		private NNumericTextBox ntbCFTimes;
		/// <summary>
		/// Hidden at start, along with lblPatientId.
		/// </summary>
		private NLabel txtPatientId;
		private NLabel lblPatientId;
		#endregion

		// Tab2 - Problem

		#region /// TAB 2 - PROBLEM


		private System.Windows.Forms.TabPage tabProblem;
		private NPanel pnlProblemLeft;
		private NStandardCombo cboProblemType;
		private NLabel lblProblem;
		private NLabel lblProblemNotes;
		private NLabel lblProblemText;
		private NSimpleTextBox txtProblemNotes;
		private NSimpleTextBox txtProblemText;
		private NPanel pnlProblemFill;
		/// <summary>
		/// Nullable, so an empty added date is a valid state, and the same holds for dteIdentified.
		/// </summary>
		private NJanusCalendar dteAdded;
		private NJanusCalendar dteIdentified;
		private NStandardCombo cboSeverity;
		private NStandardCombo cboStatusProblem;
		private NLabel lblStatus;
		private NStandardCombo cboIndex;
		private NLabel lblAdded;
		private NLabel lblDateIdentified;
		private NLabel lblSeverity;
		private NLabel lblCategory;
		#endregion

		// Tab5 - Outcome
		#region /// TAB 5 - OUTCOME
		private System.Windows.Forms.TabPage tabOutcome;
		private NPanel pnlOutcomeLeft;
		private NStandardCombo cboOutcomeType;
		private NLabel lblOutcome;
		private NSimpleTextBox txtOutcomeNotes;
		private NLabel lblOutcomeNotes;
		private NSimpleTextBox txtOutcomeText;
		private NLabel lblOutcomeText;
		private NPanel pnlOutcomeFill;
		private NStandardCombo cboOutcomeStatus;
		private NLabel lblOutcomeStatus;
		private NJanusCalendar dteOutcomeStatus;
		private NLabel lblOutcomeStatusDate;
		#endregion

		// Tab6 - Goal
		#region /// TAB 6 - GOAL
		private System.Windows.Forms.TabPage tabGoal;
		private NPanel pnlGoalLeft;
		private NStandardCombo cboGoalType;
		private NLabel lblGoal;
		private NSimpleTextBox txtGoalNotes;
		private NLabel lblGoalNotes;
		private NSimpleTextBox txtGoalText;
		private NLabel lblGoalText;
		private NPanel pnlGoalFill;
		private NStandardCombo cboTerm;
		private NLabel lblTerm;
		private NStandardCombo cboDuration;
		private NLabel lblDuration;
		private NJanusCalendar dteNextReview;
		private NLabel lblNextReviewDate;
		private NJanusCalendar dteTarget;
		private NLabel lblTargetDate;
		#endregion

		// Tab7 - Method
		#region /// TAB 7 - METHOD
		private System.Windows.Forms.TabPage tabMethod;
		private NPanel pblMethodLeft;
		private NStandardCombo cboMethodType;
		private NLabel lblMethod;
		private NSimpleTextBox txtMethodNotes;
		private NLabel lblMethodNotes;
		private NSimpleTextBox txtMethodText;
		private NLabel lblMethodText;
		private NPanel pnlMethodFill;
		private NJanusCalendar dteMethodTargetDate;
		private NLabel lblMethodTargetDate;
		private NStandardCombo cboStaff;
		private NLabel lblStaff;
		#endregion

		// Tab8 - Intervention
		#region /// TAB 8 - INTERVENTION
		private System.Windows.Forms.TabPage tabIntervention;
		private NStandardCombo cboInterventionType;
		private NLabel lblIntervention;
		private NSimpleTextBox txtIntervention;
		private NLabel lblInterventionText;
		#endregion


		#region /// TAB 9 - CASE NOTE
		private TabPage tabCaseNote;
		private NNumericTextBox txtCNBillableUnits;
		private NStandardCombo cboNoteType;
		private NLabel lblCNNoteType;
		private NJanusCalendar dteCNEntryDate;
		private NLabel lblCNEntryDate;
		/// <summary>
		/// Multiline entry capped at 7000 characters; txtRevNote has the same cap.
		/// </summary>
		private NSimpleTextBox txtCNNote;
		private NLabel lblCNNote;
		private NButton btnCNAssociate;
		/// <summary>
		/// Hidden spinner capped at 999; the visible billable-units entry is txtCNBillableUnits,
		/// which takes whole numbers from 0 up to int.MaxValue.
		/// </summary>
		private NNumericUpDown numCNBillableUnits;
		private NLabel lblCNBillableUnits; 
		#endregion 

		#region /// TAB 10 - REVIEW
		private TabPage tabReview;
		private NNumericTextBox txtRevBillableUnits;
		private NJanusCalendar dteRevEntryDate;
		private NLabel lblRevEntryDate;
		private NSimpleTextBox txtRevNote;
		private NLabel lblRevEntryNote;
		private NButton btnRevAssociate;
		/// <summary>
		/// Hidden spinner capped at 999, like numCNBillableUnits; txtRevBillableUnits is the
		/// visible entry, with whole numbers from 0 up to int.MaxValue.
		/// </summary>
		private NNumericUpDown numRevBUnits;
		private NLabel lblRevBUnits;
		/// <summary>
		/// A fixed label, not a combo. Reviews carry the single note type "Treatment Plan Review",
		/// where case notes choose one from cboNoteType.
		/// </summary>
		private NLabel txtRevNoteType;
		private NLabel lblRevNoteType; 
		#endregion
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// pnlMain comes from the base class, and this method only adds the top-left, top-right and
		/// bottom panels to it. All date pickers start on fixed design-time dates and accept null
		/// through their Clear button, with a MinDate of 1800-01-01. Most detail inputs start
		/// disabled, so the user cannot edit until something enables them.
		/// </summary>
		private void InitializeComponent()
		{
            pblBottom = new Tortara.Framework.Controls.NPanel();
            chkViewDeleted = new Tortara.Framework.Controls.NCheckBox();
            lblRequired = new Tortara.Framework.Controls.NLabel();
            btnEnter = new Tortara.Framework.Controls.NButton();
            btnCancelClose = new Tortara.Framework.Controls.NButton();
            tabDetails = new Tortara.Framework.Controls.NTabControl();
            tabTxPlan = new System.Windows.Forms.TabPage();
            pnlLeft = new Tortara.Framework.Controls.NPanel();
            txtSummary = new Tortara.Framework.Controls.NSimpleTextBox();
            lblTxPlanSummary = new Tortara.Framework.Controls.NLabel();
            txtNextGoalReview = new Tortara.Framework.Controls.NLabel();
            txtCreatedOn = new Tortara.Framework.Controls.NLabel();
            txtCreatedby = new Tortara.Framework.Controls.NLabel();
            lblNextGoalReview = new Tortara.Framework.Controls.NLabel();
            txtPlanStatus = new Tortara.Framework.Controls.NLabel();
            lblCreatedOn = new Tortara.Framework.Controls.NLabel();
            lblPlanStatus = new Tortara.Framework.Controls.NLabel();
            lblCreatedBy = new Tortara.Framework.Controls.NLabel();
            pnlRight = new Tortara.Framework.Controls.NPanel();
            pnlTop = new Tortara.Framework.Controls.NPanel();
            lblCounseling = new Tortara.Framework.Controls.NLabel();
            cboCounselingType = new Tortara.Framework.Controls.NStandardCombo();
            lblCounselingFrequency = new Tortara.Framework.Controls.NLabel();
            lblPlanName = new Tortara.Framework.Controls.NLabel();
            txtPlanName = new Tortara.Framework.Controls.NSimpleTextBox();
            cboFrequencyTypes = new Tortara.Framework.Controls.NStandardCombo();
            lblTimesPer = new Tortara.Framework.Controls.NLabel();
            ntbCFTimes = new Tortara.Framework.Controls.NNumericTextBox();
            txtPatientId = new Tortara.Framework.Controls.NLabel();
            lblPatientId = new Tortara.Framework.Controls.NLabel();
            tabProblem = new System.Windows.Forms.TabPage();
            pnlProblemLeft = new Tortara.Framework.Controls.NPanel();
            cboProblemType = new Tortara.Framework.Controls.NStandardCombo();
            lblProblem = new Tortara.Framework.Controls.NLabel();
            lblProblemNotes = new Tortara.Framework.Controls.NLabel();
            lblProblemText = new Tortara.Framework.Controls.NLabel();
            txtProblemNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            txtProblemText = new Tortara.Framework.Controls.NSimpleTextBox();
            pnlProblemFill = new Tortara.Framework.Controls.NPanel();
            dteAdded = new Tortara.Framework.Controls.NJanusCalendar();
            dteIdentified = new Tortara.Framework.Controls.NJanusCalendar();
            cboSeverity = new Tortara.Framework.Controls.NStandardCombo();
            cboStatusProblem = new Tortara.Framework.Controls.NStandardCombo();
            lblStatus = new Tortara.Framework.Controls.NLabel();
            cboIndex = new Tortara.Framework.Controls.NStandardCombo();
            lblAdded = new Tortara.Framework.Controls.NLabel();
            lblDateIdentified = new Tortara.Framework.Controls.NLabel();
            lblSeverity = new Tortara.Framework.Controls.NLabel();
            lblCategory = new Tortara.Framework.Controls.NLabel();
            tabOutcome = new System.Windows.Forms.TabPage();
            pnlOutcomeLeft = new Tortara.Framework.Controls.NPanel();
            cboOutcomeType = new Tortara.Framework.Controls.NStandardCombo();
            lblOutcome = new Tortara.Framework.Controls.NLabel();
            txtOutcomeNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            lblOutcomeNotes = new Tortara.Framework.Controls.NLabel();
            txtOutcomeText = new Tortara.Framework.Controls.NSimpleTextBox();
            lblOutcomeText = new Tortara.Framework.Controls.NLabel();
            pnlOutcomeFill = new Tortara.Framework.Controls.NPanel();
            cboOutcomeStatus = new Tortara.Framework.Controls.NStandardCombo();
            lblOutcomeStatus = new Tortara.Framework.Controls.NLabel();
            dteOutcomeStatus = new Tortara.Framework.Controls.NJanusCalendar();
            lblOutcomeStatusDate = new Tortara.Framework.Controls.NLabel();
            tabGoal = new System.Windows.Forms.TabPage();
            pnlGoalLeft = new Tortara.Framework.Controls.NPanel();
            cboGoalType = new Tortara.Framework.Controls.NStandardCombo();
            lblGoal = new Tortara.Framework.Controls.NLabel();
            txtGoalNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            lblGoalNotes = new Tortara.Framework.Controls.NLabel();
            txtGoalText = new Tortara.Framework.Controls.NSimpleTextBox();
            lblGoalText = new Tortara.Framework.Controls.NLabel();
            pnlGoalFill = new Tortara.Framework.Controls.NPanel();
            cboTerm = new Tortara.Framework.Controls.NStandardCombo();
            lblTerm = new Tortara.Framework.Controls.NLabel();
            cboDuration = new Tortara.Framework.Controls.NStandardCombo();
            lblDuration = new Tortara.Framework.Controls.NLabel();
            dteNextReview = new Tortara.Framework.Controls.NJanusCalendar();
            lblNextReviewDate = new Tortara.Framework.Controls.NLabel();
            dteTarget = new Tortara.Framework.Controls.NJanusCalendar();
            lblTargetDate = new Tortara.Framework.Controls.NLabel();
            tabMethod = new System.Windows.Forms.TabPage();
            pblMethodLeft = new Tortara.Framework.Controls.NPanel();
            cboMethodType = new Tortara.Framework.Controls.NStandardCombo();
            lblMethod = new Tortara.Framework.Controls.NLabel();
            txtMethodNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            lblMethodNotes = new Tortara.Framework.Controls.NLabel();
            txtMethodText = new Tortara.Framework.Controls.NSimpleTextBox();
            lblMethodText = new Tortara.Framework.Controls.NLabel();
            pnlMethodFill = new Tortara.Framework.Controls.NPanel();
            dteMethodTargetDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblMethodTargetDate = new Tortara.Framework.Controls.NLabel();
            cboStaff = new Tortara.Framework.Controls.NStandardCombo();
            lblStaff = new Tortara.Framework.Controls.NLabel();
            tabIntervention = new System.Windows.Forms.TabPage();
            cboInterventionType = new Tortara.Framework.Controls.NStandardCombo();
            lblIntervention = new Tortara.Framework.Controls.NLabel();
            txtIntervention = new Tortara.Framework.Controls.NSimpleTextBox();
            lblInterventionText = new Tortara.Framework.Controls.NLabel();
            tabCaseNote = new System.Windows.Forms.TabPage();
            txtCNBillableUnits = new Tortara.Framework.Controls.NNumericTextBox();
            cboNoteType = new Tortara.Framework.Controls.NStandardCombo();
            lblCNNoteType = new Tortara.Framework.Controls.NLabel();
            dteCNEntryDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblCNEntryDate = new Tortara.Framework.Controls.NLabel();
            txtCNNote = new Tortara.Framework.Controls.NSimpleTextBox();
            lblCNNote = new Tortara.Framework.Controls.NLabel();
            btnCNAssociate = new Tortara.Framework.Controls.NButton();
            numCNBillableUnits = new Tortara.Framework.Controls.NNumericUpDown();
            lblCNBillableUnits = new Tortara.Framework.Controls.NLabel();
            tabReview = new System.Windows.Forms.TabPage();
            txtRevBillableUnits = new Tortara.Framework.Controls.NNumericTextBox();
            dteRevEntryDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblRevEntryDate = new Tortara.Framework.Controls.NLabel();
            txtRevNote = new Tortara.Framework.Controls.NSimpleTextBox();
            lblRevEntryNote = new Tortara.Framework.Controls.NLabel();
            btnRevAssociate = new Tortara.Framework.Controls.NButton();
            numRevBUnits = new Tortara.Framework.Controls.NNumericUpDown();
            lblRevBUnits = new Tortara.Framework.Controls.NLabel();
            txtRevNoteType = new Tortara.Framework.Controls.NLabel();
            lblRevNoteType = new Tortara.Framework.Controls.NLabel();
            pnlTopRight = new Tortara.Framework.Controls.NPanel();
            btnAddIntervention = new Tortara.Framework.Controls.NButton();
            btnComplete = new Tortara.Framework.Controls.NButton();
            btnAddChild3 = new Tortara.Framework.Controls.NButton();
            btnAddChild2 = new Tortara.Framework.Controls.NButton();
            btnDelete = new Tortara.Framework.Controls.NButton();
            btnAddHighlighted = new Tortara.Framework.Controls.NButton();
            btnAddChild4 = new Tortara.Framework.Controls.NButton();
            btnEditHighlighted = new Tortara.Framework.Controls.NButton();
            btnPrint = new Tortara.Framework.Controls.NButton();
            btnAddChild1 = new Tortara.Framework.Controls.NButton();
            pnlTopLeft = new Tortara.Framework.Controls.NPanel();
            btnEditSignatures = new Tortara.Framework.Controls.NButton();
            btnQuickIndividualize = new Tortara.Framework.Controls.NButton();
            btnLaunchSNAP = new Tortara.Framework.Controls.NButton();
            btnLaunchReferral = new Tortara.Framework.Controls.NButton();
            btnLaunchRxInfo = new Tortara.Framework.Controls.NButton();
            cboType = new Tortara.Framework.Controls.NStandardCombo();
            lblTxPlanType = new Tortara.Framework.Controls.NLabel();
            trvTxPlanItems = new Tortara.Framework.Controls.NTreeView();
            pnlMain.SuspendLayout();
            pblBottom.SuspendLayout();
            tabDetails.SuspendLayout();
            tabTxPlan.SuspendLayout();
            pnlLeft.SuspendLayout();
            pnlTop.SuspendLayout();
            tabProblem.SuspendLayout();
            pnlProblemLeft.SuspendLayout();
            pnlProblemFill.SuspendLayout();
            tabOutcome.SuspendLayout();
            pnlOutcomeLeft.SuspendLayout();
            pnlOutcomeFill.SuspendLayout();
            tabGoal.SuspendLayout();
            pnlGoalLeft.SuspendLayout();
            pnlGoalFill.SuspendLayout();
            tabMethod.SuspendLayout();
            pblMethodLeft.SuspendLayout();
            pnlMethodFill.SuspendLayout();
            tabIntervention.SuspendLayout();
            tabCaseNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCNBillableUnits)).BeginInit();
            tabReview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRevBUnits)).BeginInit();
            pnlTopRight.SuspendLayout();
            pnlTopLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTopLeft);
            this.pnlMain.Controls.Add(this.pnlTopRight);
            this.pnlMain.Controls.Add(this.pblBottom);
            // 
            // pblBottom
            // 
            this.pblBottom.AssociatedLabel = null;
            this.pblBottom.BackColor = System.Drawing.Color.Transparent;
            this.pblBottom.CanGrowHorizontally = true;
            this.pblBottom.CanGrowVertically = false;
            this.pblBottom.Controls.Add(this.chkViewDeleted);
            this.pblBottom.Controls.Add(this.lblRequired);
            this.pblBottom.Controls.Add(this.btnEnter);
            this.pblBottom.Controls.Add(this.btnCancelClose);
            this.pblBottom.Controls.Add(this.tabDetails);
            this.pblBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pblBottom.FixedHeight = 0D;
            this.pblBottom.FixedWidth = 0D;
            this.pblBottom.HeightFactor = 1D;
            this.pblBottom.Location = new System.Drawing.Point(0, 277);
            this.pblBottom.Name = "pblBottom";
            this.pblBottom.Required = false;
            this.pblBottom.Size = new System.Drawing.Size(784, 213);
            this.pblBottom.TabIndex = 11;
            this.pblBottom.WidthFactor = 1D;
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.AssociatedLabel = null;
            this.chkViewDeleted.IsDirty = false;
            this.chkViewDeleted.Location = new System.Drawing.Point(10, 176);
            this.chkViewDeleted.Name = "chkViewDeleted";
            this.chkViewDeleted.Required = false;
            this.chkViewDeleted.Size = new System.Drawing.Size(168, 15);
            this.chkViewDeleted.TabIndex = 3;
            this.chkViewDeleted.Text = "View Deleted";
            this.chkViewDeleted.CheckedChanged += new System.EventHandler(this.chkViewDeleted_CheckedChanged);
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(10, 196);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(62, 14);
            this.lblRequired.TabIndex = 4;
            this.lblRequired.Text = "*  Required";
            this.lblRequired.Visible = false;
            // 
            // btnEnter
            // 
            this.btnEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnter.AssociatedLabel = null;
            this.btnEnter.AssociatedMenuName = null;
            this.btnEnter.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Enter;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnter.Location = new System.Drawing.Point(622, 180);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Required = false;
            this.btnEnter.Size = new System.Drawing.Size(75, 23);
            this.btnEnter.TabIndex = 4;
            this.btnEnter.Text = "&Save";
            this.btnEnter.Visible = false;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancelClose
            // 
            this.btnCancelClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelClose.AssociatedLabel = null;
            this.btnCancelClose.AssociatedMenuName = null;
            this.btnCancelClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnCancelClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancelClose.Location = new System.Drawing.Point(703, 180);
            this.btnCancelClose.Name = "btnCancelClose";
            this.btnCancelClose.Required = false;
            this.btnCancelClose.Size = new System.Drawing.Size(75, 23);
            this.btnCancelClose.TabIndex = 5;
            this.btnCancelClose.Text = "&Close";
            this.btnCancelClose.Click += new System.EventHandler(this.btnCancelClose_Click);
            // 
            // tabDetails
            // 
            this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDetails.Controls.Add(this.tabTxPlan);
            this.tabDetails.Controls.Add(this.tabProblem);
            this.tabDetails.Controls.Add(this.tabOutcome);
            this.tabDetails.Controls.Add(this.tabGoal);
            this.tabDetails.Controls.Add(this.tabMethod);
            this.tabDetails.Controls.Add(this.tabIntervention);
            this.tabDetails.Controls.Add(this.tabCaseNote);
            this.tabDetails.Controls.Add(this.tabReview);
            this.tabDetails.Location = new System.Drawing.Point(10, 7);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(769, 166);
            this.tabDetails.TabIndex = 1;
            // 
            // tabTxPlan
            // 
            this.tabTxPlan.Controls.Add(this.pnlLeft);
            this.tabTxPlan.Controls.Add(this.pnlRight);
            this.tabTxPlan.Controls.Add(this.pnlTop);
            this.tabTxPlan.Location = new System.Drawing.Point(4, 22);
            this.tabTxPlan.Name = "tabTxPlan";
            this.tabTxPlan.Size = new System.Drawing.Size(761, 140);
            this.tabTxPlan.TabIndex = 0;
            this.tabTxPlan.Text = "Treatment Plan";
            this.tabTxPlan.UseVisualStyleBackColor = true;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AssociatedLabel = null;
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.CanGrowHorizontally = false;
            this.pnlLeft.CanGrowVertically = false;
            this.pnlLeft.Controls.Add(this.txtSummary);
            this.pnlLeft.Controls.Add(this.lblTxPlanSummary);
            this.pnlLeft.Controls.Add(this.txtNextGoalReview);
            this.pnlLeft.Controls.Add(this.txtCreatedOn);
            this.pnlLeft.Controls.Add(this.txtCreatedby);
            this.pnlLeft.Controls.Add(this.lblNextGoalReview);
            this.pnlLeft.Controls.Add(this.txtPlanStatus);
            this.pnlLeft.Controls.Add(this.lblCreatedOn);
            this.pnlLeft.Controls.Add(this.lblPlanStatus);
            this.pnlLeft.Controls.Add(this.lblCreatedBy);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.FixedHeight = 0D;
            this.pnlLeft.FixedWidth = 0D;
            this.pnlLeft.HeightFactor = 1D;
            this.pnlLeft.Location = new System.Drawing.Point(0, 38);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Required = false;
            this.pnlLeft.Size = new System.Drawing.Size(751, 102);
            this.pnlLeft.TabIndex = 14;
            this.pnlLeft.WidthFactor = 1D;
            // 
            // txtSummary
            // 
            this.txtSummary.AcceptsReturn = true;
            this.txtSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSummary.AssociatedLabel = this.lblTxPlanSummary;
            this.txtSummary.HiddenText = "";
            this.txtSummary.IsDirty = false;
            this.txtSummary.Location = new System.Drawing.Point(96, 5);
            this.txtSummary.Multiline = true;
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.Required = false;
            this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSummary.ShowCutCopyPasteContextMenu = false;
            this.txtSummary.Size = new System.Drawing.Size(649, 72);
            this.txtSummary.TabIndex = 12;
            this.txtSummary.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtSummary.UnderlineYOffset = 0;
            // 
            // lblTxPlanSummary
            // 
            this.lblTxPlanSummary.AssociatedLabel = null;
            this.lblTxPlanSummary.AutoSize = true;
            this.lblTxPlanSummary.IsDataLabel = false;
            this.lblTxPlanSummary.Location = new System.Drawing.Point(3, 5);
            this.lblTxPlanSummary.Name = "lblTxPlanSummary";
            this.lblTxPlanSummary.Required = false;
            this.lblTxPlanSummary.Size = new System.Drawing.Size(77, 13);
            this.lblTxPlanSummary.TabIndex = 16;
            this.lblTxPlanSummary.Text = "Plan Summary:";
            // 
            // txtNextGoalReview
            // 
            this.txtNextGoalReview.AssociatedLabel = null;
            this.txtNextGoalReview.IsDataLabel = false;
            this.txtNextGoalReview.Location = new System.Drawing.Point(520, 83);
            this.txtNextGoalReview.Name = "txtNextGoalReview";
            this.txtNextGoalReview.Required = false;
            this.txtNextGoalReview.Size = new System.Drawing.Size(75, 14);
            this.txtNextGoalReview.TabIndex = 9;
            // 
            // txtCreatedOn
            // 
            this.txtCreatedOn.AssociatedLabel = null;
            this.txtCreatedOn.IsDataLabel = false;
            this.txtCreatedOn.Location = new System.Drawing.Point(91, 83);
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.Required = false;
            this.txtCreatedOn.Size = new System.Drawing.Size(134, 14);
            this.txtCreatedOn.TabIndex = 8;
            this.txtCreatedOn.Text = "on";
            // 
            // txtCreatedby
            // 
            this.txtCreatedby.AssociatedLabel = null;
            this.txtCreatedby.IsDataLabel = false;
            this.txtCreatedby.Location = new System.Drawing.Point(297, 83);
            this.txtCreatedby.Name = "txtCreatedby";
            this.txtCreatedby.Required = false;
            this.txtCreatedby.Size = new System.Drawing.Size(144, 14);
            this.txtCreatedby.TabIndex = 7;
            this.txtCreatedby.Text = "By";
            // 
            // lblNextGoalReview
            // 
            this.lblNextGoalReview.AssociatedLabel = null;
            this.lblNextGoalReview.IsDataLabel = false;
            this.lblNextGoalReview.Location = new System.Drawing.Point(447, 83);
            this.lblNextGoalReview.Name = "lblNextGoalReview";
            this.lblNextGoalReview.Required = false;
            this.lblNextGoalReview.Size = new System.Drawing.Size(77, 16);
            this.lblNextGoalReview.TabIndex = 4;
            this.lblNextGoalReview.Text = "Next Review:";
            // 
            // txtPlanStatus
            // 
            this.txtPlanStatus.AssociatedLabel = null;
            this.txtPlanStatus.IsDataLabel = false;
            this.txtPlanStatus.Location = new System.Drawing.Point(670, 83);
            this.txtPlanStatus.Name = "txtPlanStatus";
            this.txtPlanStatus.Required = false;
            this.txtPlanStatus.Size = new System.Drawing.Size(75, 15);
            this.txtPlanStatus.TabIndex = 11;
            this.txtPlanStatus.Text = "status";
            // 
            // lblCreatedOn
            // 
            this.lblCreatedOn.AssociatedLabel = null;
            this.lblCreatedOn.IsDataLabel = false;
            this.lblCreatedOn.Location = new System.Drawing.Point(3, 83);
            this.lblCreatedOn.Name = "lblCreatedOn";
            this.lblCreatedOn.Required = false;
            this.lblCreatedOn.Size = new System.Drawing.Size(72, 14);
            this.lblCreatedOn.TabIndex = 3;
            this.lblCreatedOn.Text = "Created on:";
            // 
            // lblPlanStatus
            // 
            this.lblPlanStatus.AssociatedLabel = null;
            this.lblPlanStatus.IsDataLabel = false;
            this.lblPlanStatus.Location = new System.Drawing.Point(597, 83);
            this.lblPlanStatus.Name = "lblPlanStatus";
            this.lblPlanStatus.Required = false;
            this.lblPlanStatus.Size = new System.Drawing.Size(67, 15);
            this.lblPlanStatus.TabIndex = 6;
            this.lblPlanStatus.Text = "Plan Status:";
            // 
            // lblCreatedBy
            // 
            this.lblCreatedBy.AssociatedLabel = null;
            this.lblCreatedBy.IsDataLabel = false;
            this.lblCreatedBy.Location = new System.Drawing.Point(223, 83);
            this.lblCreatedBy.Name = "lblCreatedBy";
            this.lblCreatedBy.Required = false;
            this.lblCreatedBy.Size = new System.Drawing.Size(68, 13);
            this.lblCreatedBy.TabIndex = 2;
            this.lblCreatedBy.Text = "Created by:";
            // 
            // pnlRight
            // 
            this.pnlRight.AssociatedLabel = null;
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.CanGrowHorizontally = false;
            this.pnlRight.CanGrowVertically = false;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Enabled = false;
            this.pnlRight.FixedHeight = 0D;
            this.pnlRight.FixedWidth = 0D;
            this.pnlRight.HeightFactor = 1D;
            this.pnlRight.Location = new System.Drawing.Point(751, 38);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Required = false;
            this.pnlRight.Size = new System.Drawing.Size(10, 102);
            this.pnlRight.TabIndex = 13;
            this.pnlRight.WidthFactor = 1D;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.lblCounseling);
            this.pnlTop.Controls.Add(this.cboCounselingType);
            this.pnlTop.Controls.Add(this.lblPlanName);
            this.pnlTop.Controls.Add(this.txtPlanName);
            this.pnlTop.Controls.Add(this.cboFrequencyTypes);
            this.pnlTop.Controls.Add(this.lblCounselingFrequency);
            this.pnlTop.Controls.Add(this.lblTimesPer);
            this.pnlTop.Controls.Add(this.ntbCFTimes);
            this.pnlTop.Controls.Add(this.txtPatientId);
            this.pnlTop.Controls.Add(this.lblPatientId);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(761, 38);
            this.pnlTop.TabIndex = 12;
            this.pnlTop.WidthFactor = 1D;
            // 
            // lblCounseling
            // 
            this.lblCounseling.AssociatedLabel = null;
            this.lblCounseling.AutoSize = true;
            this.lblCounseling.IsDataLabel = false;
            this.lblCounseling.Location = new System.Drawing.Point(274, 14);
            this.lblCounseling.Name = "lblCounseling";
            this.lblCounseling.Required = false;
            this.lblCounseling.Size = new System.Drawing.Size(62, 13);
            this.lblCounseling.TabIndex = 16;
            this.lblCounseling.Text = "Counseling:";
            // 
            // cboCounselingType
            // 
            this.cboCounselingType.AssociatedLabel = this.lblCounseling;
            this.cboCounselingType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounselingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounselingType.FormattingEnabled = true;
            this.cboCounselingType.IsDirty = false;
            this.cboCounselingType.Location = new System.Drawing.Point(339, 10);
            this.cboCounselingType.Name = "cboCounselingType";
            this.cboCounselingType.Required = false;
            this.cboCounselingType.Size = new System.Drawing.Size(121, 21);
            this.cboCounselingType.TabIndex = 15;
            // 
            // lblCounselingFrequency
            // 
            this.lblCounselingFrequency.AssociatedLabel = null;
            this.lblCounselingFrequency.AutoSize = true;
            this.lblCounselingFrequency.IsDataLabel = false;
            this.lblCounselingFrequency.Location = new System.Drawing.Point(462, 15);
            this.lblCounselingFrequency.Name = "lblCounselingFrequency";
            this.lblCounselingFrequency.Required = false;
            this.lblCounselingFrequency.Size = new System.Drawing.Size(60, 13);
            this.lblCounselingFrequency.TabIndex = 12;
            this.lblCounselingFrequency.Text = "Frequency:";
            // 
            // lblPlanName
            // 
            this.lblPlanName.AssociatedLabel = null;
            this.lblPlanName.IsDataLabel = false;
            this.lblPlanName.Location = new System.Drawing.Point(3, 12);
            this.lblPlanName.Name = "lblPlanName";
            this.lblPlanName.Required = false;
            this.lblPlanName.Size = new System.Drawing.Size(91, 16);
            this.lblPlanName.TabIndex = 0;
            this.lblPlanName.Text = "Plan Name:";
            // 
            // txtPlanName
            // 
            this.txtPlanName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlanName.AssociatedLabel = this.lblPlanName;
            this.txtPlanName.Enabled = false;
            this.txtPlanName.HiddenText = "";
            this.txtPlanName.IsDirty = false;
            this.txtPlanName.Location = new System.Drawing.Point(96, 12);
            this.txtPlanName.Name = "txtPlanName";
            this.txtPlanName.Required = true;
            this.txtPlanName.ShowCutCopyPasteContextMenu = false;
            this.txtPlanName.Size = new System.Drawing.Size(177, 19);
            this.txtPlanName.TabIndex = 9;
            this.txtPlanName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtPlanName.UnderlineYOffset = 0;
            // 
            // cboFrequencyTypes
            // 
            this.cboFrequencyTypes.AssociatedLabel = this.lblTimesPer;
            this.cboFrequencyTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFrequencyTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFrequencyTypes.FormattingEnabled = true;
            this.cboFrequencyTypes.IsDirty = false;
            this.cboFrequencyTypes.Location = new System.Drawing.Point(624, 12);
            this.cboFrequencyTypes.Name = "cboFrequencyTypes";
            this.cboFrequencyTypes.Required = false;
            this.cboFrequencyTypes.Size = new System.Drawing.Size(121, 21);
            this.cboFrequencyTypes.TabIndex = 11;
            // 
            // lblTimesPer
            // 
            this.lblTimesPer.AssociatedLabel = null;
            this.lblTimesPer.AutoSize = true;
            this.lblTimesPer.IsDataLabel = false;
            this.lblTimesPer.Location = new System.Drawing.Point(563, 15);
            this.lblTimesPer.Name = "lblTimesPer";
            this.lblTimesPer.Required = false;
            this.lblTimesPer.Size = new System.Drawing.Size(55, 13);
            this.lblTimesPer.TabIndex = 14;
            this.lblTimesPer.Text = "time(s) per";
            // 
            // ntbCFTimes
            // 
            this.ntbCFTimes.AllowNegative = false;
            this.ntbCFTimes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntbCFTimes.AssociatedLabel = this.lblCounselingFrequency;
            this.ntbCFTimes.ForceDecimals = false;
            this.ntbCFTimes.HiddenText = "";
            this.ntbCFTimes.IsDirty = false;
            this.ntbCFTimes.Location = new System.Drawing.Point(525, 12);
            this.ntbCFTimes.MaxValue = 2147483647D;
            this.ntbCFTimes.MinValue = 0D;
            this.ntbCFTimes.Name = "ntbCFTimes";
            this.ntbCFTimes.NumberOfDecimalDigits = 2;
            this.ntbCFTimes.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.nPositiveInteger;
            this.ntbCFTimes.Required = false;
            this.ntbCFTimes.ShowCutCopyPasteContextMenu = false;
            this.ntbCFTimes.Size = new System.Drawing.Size(36, 19);
            this.ntbCFTimes.TabIndex = 10;
            this.ntbCFTimes.UnderlineYOffset = 0;
            // 
            // txtPatientId
            // 
            this.txtPatientId.AssociatedLabel = null;
            this.txtPatientId.IsDataLabel = false;
            this.txtPatientId.Location = new System.Drawing.Point(683, 13);
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.Required = false;
            this.txtPatientId.Size = new System.Drawing.Size(62, 15);
            this.txtPatientId.TabIndex = 10;
            this.txtPatientId.Text = "Patient";
            this.txtPatientId.Visible = false;
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.IsDataLabel = false;
            this.lblPatientId.Location = new System.Drawing.Point(624, 14);
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            this.lblPatientId.Size = new System.Drawing.Size(59, 12);
            this.lblPatientId.TabIndex = 5;
            this.lblPatientId.Text = "Patient ID:";
            this.lblPatientId.Visible = false;
            // 
            // tabProblem
            // 
            this.tabProblem.Controls.Add(this.pnlProblemLeft);
            this.tabProblem.Controls.Add(this.pnlProblemFill);
            this.tabProblem.Location = new System.Drawing.Point(4, 22);
            this.tabProblem.Name = "tabProblem";
            this.tabProblem.Size = new System.Drawing.Size(761, 140);
            this.tabProblem.TabIndex = 1;
            this.tabProblem.Text = "Problem";
            this.tabProblem.UseVisualStyleBackColor = true;
            // 
            // pnlProblemLeft
            // 
            this.pnlProblemLeft.AssociatedLabel = null;
            this.pnlProblemLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlProblemLeft.CanGrowHorizontally = false;
            this.pnlProblemLeft.CanGrowVertically = false;
            this.pnlProblemLeft.Controls.Add(this.cboProblemType);
            this.pnlProblemLeft.Controls.Add(this.lblProblemNotes);
            this.pnlProblemLeft.Controls.Add(this.lblProblemText);
            this.pnlProblemLeft.Controls.Add(this.txtProblemNotes);
            this.pnlProblemLeft.Controls.Add(this.txtProblemText);
            this.pnlProblemLeft.Controls.Add(this.lblProblem);
            this.pnlProblemLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProblemLeft.FixedHeight = 0D;
            this.pnlProblemLeft.FixedWidth = 0D;
            this.pnlProblemLeft.HeightFactor = 1D;
            this.pnlProblemLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlProblemLeft.Name = "pnlProblemLeft";
            this.pnlProblemLeft.Required = false;
            this.pnlProblemLeft.Size = new System.Drawing.Size(406, 140);
            this.pnlProblemLeft.TabIndex = 0;
            this.pnlProblemLeft.WidthFactor = 1D;
            // 
            // cboProblemType
            // 
            this.cboProblemType.AssociatedLabel = this.lblProblem;
            this.cboProblemType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboProblemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProblemType.Enabled = false;
            this.cboProblemType.FormattingEnabled = true;
            this.cboProblemType.IsDirty = false;
            this.cboProblemType.Location = new System.Drawing.Point(108, 8);
            this.cboProblemType.Name = "cboProblemType";
            this.cboProblemType.Required = true;
            this.cboProblemType.Size = new System.Drawing.Size(283, 21);
            this.cboProblemType.TabIndex = 10;
            this.cboProblemType.SelectedIndexChanged += new System.EventHandler(this.cboProblemType_SelectedIndexChanged);
            // 
            // lblProblem
            // 
            this.lblProblem.AssociatedLabel = null;
            this.lblProblem.Enabled = false;
            this.lblProblem.IsDataLabel = false;
            this.lblProblem.Location = new System.Drawing.Point(11, 8);
            this.lblProblem.Name = "lblProblem";
            this.lblProblem.Required = false;
            this.lblProblem.Size = new System.Drawing.Size(64, 14);
            this.lblProblem.TabIndex = 1;
            this.lblProblem.Text = "Problem:";
            // 
            // lblProblemNotes
            // 
            this.lblProblemNotes.AssociatedLabel = null;
            this.lblProblemNotes.Enabled = false;
            this.lblProblemNotes.IsDataLabel = false;
            this.lblProblemNotes.Location = new System.Drawing.Point(11, 86);
            this.lblProblemNotes.Name = "lblProblemNotes";
            this.lblProblemNotes.Required = false;
            this.lblProblemNotes.Size = new System.Drawing.Size(77, 38);
            this.lblProblemNotes.TabIndex = 5;
            this.lblProblemNotes.Text = "In Patient\'s Own Words:";
            // 
            // lblProblemText
            // 
            this.lblProblemText.AssociatedLabel = null;
            this.lblProblemText.Enabled = false;
            this.lblProblemText.IsDataLabel = false;
            this.lblProblemText.Location = new System.Drawing.Point(11, 41);
            this.lblProblemText.Name = "lblProblemText";
            this.lblProblemText.Required = false;
            this.lblProblemText.Size = new System.Drawing.Size(64, 26);
            this.lblProblemText.TabIndex = 4;
            this.lblProblemText.Text = "Problem Text:";
            // 
            // txtProblemNotes
            // 
            this.txtProblemNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProblemNotes.AssociatedLabel = this.lblProblemNotes;
            this.txtProblemNotes.Enabled = false;
            this.txtProblemNotes.HiddenText = "";
            this.txtProblemNotes.IsDirty = false;
            this.txtProblemNotes.Location = new System.Drawing.Point(108, 88);
            this.txtProblemNotes.Multiline = true;
            this.txtProblemNotes.Name = "txtProblemNotes";
            this.txtProblemNotes.Required = false;
            this.txtProblemNotes.ShowCutCopyPasteContextMenu = false;
            this.txtProblemNotes.Size = new System.Drawing.Size(283, 45);
            this.txtProblemNotes.TabIndex = 12;
            this.txtProblemNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtProblemNotes.UnderlineYOffset = 0;
            // 
            // txtProblemText
            // 
            this.txtProblemText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProblemText.AssociatedLabel = this.lblProblemText;
            this.txtProblemText.Enabled = false;
            this.txtProblemText.HiddenText = "";
            this.txtProblemText.IsDirty = false;
            this.txtProblemText.Location = new System.Drawing.Point(108, 39);
            this.txtProblemText.Multiline = true;
            this.txtProblemText.Name = "txtProblemText";
            this.txtProblemText.Required = true;
            this.txtProblemText.ShowCutCopyPasteContextMenu = false;
            this.txtProblemText.Size = new System.Drawing.Size(283, 45);
            this.txtProblemText.TabIndex = 11;
            this.txtProblemText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtProblemText.UnderlineYOffset = 0;
            // 
            // pnlProblemFill
            // 
            this.pnlProblemFill.AssociatedLabel = null;
            this.pnlProblemFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlProblemFill.CanGrowHorizontally = false;
            this.pnlProblemFill.CanGrowVertically = false;
            this.pnlProblemFill.Controls.Add(this.dteAdded);
            this.pnlProblemFill.Controls.Add(this.dteIdentified);
            this.pnlProblemFill.Controls.Add(this.cboSeverity);
            this.pnlProblemFill.Controls.Add(this.cboStatusProblem);
            this.pnlProblemFill.Controls.Add(this.cboIndex);
            this.pnlProblemFill.Controls.Add(this.lblAdded);
            this.pnlProblemFill.Controls.Add(this.lblDateIdentified);
            this.pnlProblemFill.Controls.Add(this.lblSeverity);
            this.pnlProblemFill.Controls.Add(this.lblStatus);
            this.pnlProblemFill.Controls.Add(this.lblCategory);
            this.pnlProblemFill.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlProblemFill.Enabled = false;
            this.pnlProblemFill.FixedHeight = 0D;
            this.pnlProblemFill.FixedWidth = 0D;
            this.pnlProblemFill.HeightFactor = 1D;
            this.pnlProblemFill.Location = new System.Drawing.Point(406, 0);
            this.pnlProblemFill.Name = "pnlProblemFill";
            this.pnlProblemFill.Required = false;
            this.pnlProblemFill.Size = new System.Drawing.Size(355, 140);
            this.pnlProblemFill.TabIndex = 1;
            this.pnlProblemFill.WidthFactor = 1D;
            // 
            // dteAdded
            // 
            this.dteAdded.AssociatedLabel = null;
            this.dteAdded.BindableValue = new System.DateTime(2006, 6, 23, 0, 0, 0, 0);
            // 
            // dteAdded.DropDownCalendar
            // 
            this.dteAdded.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteAdded.DropDownCalendar.Name = "";
            this.dteAdded.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteAdded.DropDownCalendar.TabIndex = 0;
            this.dteAdded.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteAdded.Enabled = false;
            this.dteAdded.IsDirty = false;
            this.dteAdded.Location = new System.Drawing.Point(140, 114);
            this.dteAdded.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteAdded.Name = "dteAdded";
            this.dteAdded.Nullable = true;
            this.dteAdded.NullButtonText = "Clear";
            this.dteAdded.Required = false;
            this.dteAdded.ShowNullButton = true;
            this.dteAdded.Size = new System.Drawing.Size(88, 20);
            this.dteAdded.TabIndex = 17;
            this.dteAdded.Value = new System.DateTime(2006, 6, 23, 0, 0, 0, 0);
            // 
            // dteIdentified
            // 
            this.dteIdentified.AssociatedLabel = null;
            this.dteIdentified.BindableValue = new System.DateTime(2006, 6, 23, 0, 0, 0, 0);
            // 
            // dteIdentified.DropDownCalendar
            // 
            this.dteIdentified.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteIdentified.DropDownCalendar.Name = "";
            this.dteIdentified.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteIdentified.DropDownCalendar.TabIndex = 0;
            this.dteIdentified.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteIdentified.Enabled = false;
            this.dteIdentified.IsDirty = false;
            this.dteIdentified.Location = new System.Drawing.Point(140, 88);
            this.dteIdentified.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteIdentified.Name = "dteIdentified";
            this.dteIdentified.Nullable = true;
            this.dteIdentified.NullButtonText = "Clear";
            this.dteIdentified.Required = false;
            this.dteIdentified.ShowNullButton = true;
            this.dteIdentified.Size = new System.Drawing.Size(88, 20);
            this.dteIdentified.TabIndex = 16;
            this.dteIdentified.Value = new System.DateTime(2006, 6, 23, 0, 0, 0, 0);
            // 
            // cboSeverity
            // 
            this.cboSeverity.AssociatedLabel = null;
            this.cboSeverity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeverity.Enabled = false;
            this.cboSeverity.FormattingEnabled = true;
            this.cboSeverity.IsDirty = false;
            this.cboSeverity.Location = new System.Drawing.Point(140, 62);
            this.cboSeverity.Name = "cboSeverity";
            this.cboSeverity.Required = false;
            this.cboSeverity.Size = new System.Drawing.Size(199, 21);
            this.cboSeverity.TabIndex = 15;
            // 
            // cboStatusProblem
            // 
            this.cboStatusProblem.AssociatedLabel = this.lblStatus;
            this.cboStatusProblem.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStatusProblem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatusProblem.Enabled = false;
            this.cboStatusProblem.FormattingEnabled = true;
            this.cboStatusProblem.IsDirty = false;
            this.cboStatusProblem.Location = new System.Drawing.Point(140, 36);
            this.cboStatusProblem.Name = "cboStatusProblem";
            this.cboStatusProblem.Required = true;
            this.cboStatusProblem.Size = new System.Drawing.Size(199, 21);
            this.cboStatusProblem.TabIndex = 14;
            // 
            // lblStatus
            // 
            this.lblStatus.AssociatedLabel = null;
            this.lblStatus.Enabled = false;
            this.lblStatus.IsDataLabel = false;
            this.lblStatus.Location = new System.Drawing.Point(18, 36);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Required = false;
            this.lblStatus.Size = new System.Drawing.Size(94, 16);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Status:";
            // 
            // cboIndex
            // 
            this.cboIndex.AssociatedLabel = null;
            this.cboIndex.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIndex.Enabled = false;
            this.cboIndex.FormattingEnabled = true;
            this.cboIndex.IsDirty = false;
            this.cboIndex.Location = new System.Drawing.Point(140, 10);
            this.cboIndex.Name = "cboIndex";
            this.cboIndex.Required = false;
            this.cboIndex.Size = new System.Drawing.Size(199, 21);
            this.cboIndex.TabIndex = 13;
            // 
            // lblAdded
            // 
            this.lblAdded.AssociatedLabel = null;
            this.lblAdded.Enabled = false;
            this.lblAdded.IsDataLabel = false;
            this.lblAdded.Location = new System.Drawing.Point(18, 114);
            this.lblAdded.Name = "lblAdded";
            this.lblAdded.Required = false;
            this.lblAdded.Size = new System.Drawing.Size(94, 16);
            this.lblAdded.TabIndex = 4;
            this.lblAdded.Text = "Added to Plan:";
            // 
            // lblDateIdentified
            // 
            this.lblDateIdentified.AssociatedLabel = null;
            this.lblDateIdentified.Enabled = false;
            this.lblDateIdentified.IsDataLabel = false;
            this.lblDateIdentified.Location = new System.Drawing.Point(18, 88);
            this.lblDateIdentified.Name = "lblDateIdentified";
            this.lblDateIdentified.Required = false;
            this.lblDateIdentified.Size = new System.Drawing.Size(94, 16);
            this.lblDateIdentified.TabIndex = 3;
            this.lblDateIdentified.Text = "Date Identified:";
            // 
            // lblSeverity
            // 
            this.lblSeverity.AssociatedLabel = null;
            this.lblSeverity.Enabled = false;
            this.lblSeverity.IsDataLabel = false;
            this.lblSeverity.Location = new System.Drawing.Point(18, 62);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Required = false;
            this.lblSeverity.Size = new System.Drawing.Size(94, 16);
            this.lblSeverity.TabIndex = 2;
            this.lblSeverity.Text = "Severity Rating:";
            // 
            // lblCategory
            // 
            this.lblCategory.AssociatedLabel = null;
            this.lblCategory.Enabled = false;
            this.lblCategory.IsDataLabel = false;
            this.lblCategory.Location = new System.Drawing.Point(18, 10);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Required = false;
            this.lblCategory.Size = new System.Drawing.Size(94, 16);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "Index/Category:";
            // 
            // tabOutcome
            // 
            this.tabOutcome.Controls.Add(this.pnlOutcomeLeft);
            this.tabOutcome.Controls.Add(this.pnlOutcomeFill);
            this.tabOutcome.Location = new System.Drawing.Point(4, 22);
            this.tabOutcome.Name = "tabOutcome";
            this.tabOutcome.Size = new System.Drawing.Size(761, 140);
            this.tabOutcome.TabIndex = 5;
            this.tabOutcome.Text = "Outcome";
            this.tabOutcome.UseVisualStyleBackColor = true;
            // 
            // pnlOutcomeLeft
            // 
            this.pnlOutcomeLeft.AssociatedLabel = null;
            this.pnlOutcomeLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutcomeLeft.CanGrowHorizontally = false;
            this.pnlOutcomeLeft.CanGrowVertically = false;
            this.pnlOutcomeLeft.Controls.Add(this.cboOutcomeType);
            this.pnlOutcomeLeft.Controls.Add(this.txtOutcomeNotes);
            this.pnlOutcomeLeft.Controls.Add(this.txtOutcomeText);
            this.pnlOutcomeLeft.Controls.Add(this.lblOutcomeNotes);
            this.pnlOutcomeLeft.Controls.Add(this.lblOutcomeText);
            this.pnlOutcomeLeft.Controls.Add(this.lblOutcome);
            this.pnlOutcomeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutcomeLeft.Enabled = false;
            this.pnlOutcomeLeft.FixedHeight = 0D;
            this.pnlOutcomeLeft.FixedWidth = 0D;
            this.pnlOutcomeLeft.HeightFactor = 1D;
            this.pnlOutcomeLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlOutcomeLeft.Name = "pnlOutcomeLeft";
            this.pnlOutcomeLeft.Required = false;
            this.pnlOutcomeLeft.Size = new System.Drawing.Size(406, 140);
            this.pnlOutcomeLeft.TabIndex = 0;
            this.pnlOutcomeLeft.WidthFactor = 1D;
            // 
            // cboOutcomeType
            // 
            this.cboOutcomeType.AssociatedLabel = this.lblOutcome;
            this.cboOutcomeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboOutcomeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutcomeType.DropDownWidth = 750;
            this.cboOutcomeType.Enabled = false;
            this.cboOutcomeType.FormattingEnabled = true;
            this.cboOutcomeType.IsDirty = false;
            this.cboOutcomeType.Location = new System.Drawing.Point(108, 8);
            this.cboOutcomeType.Name = "cboOutcomeType";
            this.cboOutcomeType.Required = true;
            this.cboOutcomeType.Size = new System.Drawing.Size(283, 21);
            this.cboOutcomeType.TabIndex = 18;
            this.cboOutcomeType.SelectedIndexChanged += new System.EventHandler(this.cboOutcomeType_SelectedIndexChanged);
            // 
            // lblOutcome
            // 
            this.lblOutcome.AssociatedLabel = null;
            this.lblOutcome.Enabled = false;
            this.lblOutcome.IsDataLabel = false;
            this.lblOutcome.Location = new System.Drawing.Point(11, 8);
            this.lblOutcome.Name = "lblOutcome";
            this.lblOutcome.Required = false;
            this.lblOutcome.Size = new System.Drawing.Size(64, 14);
            this.lblOutcome.TabIndex = 0;
            this.lblOutcome.Text = "Outcome:";
            // 
            // txtOutcomeNotes
            // 
            this.txtOutcomeNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutcomeNotes.AssociatedLabel = this.lblOutcomeNotes;
            this.txtOutcomeNotes.Enabled = false;
            this.txtOutcomeNotes.HiddenText = "";
            this.txtOutcomeNotes.IsDirty = false;
            this.txtOutcomeNotes.Location = new System.Drawing.Point(108, 88);
            this.txtOutcomeNotes.Multiline = true;
            this.txtOutcomeNotes.Name = "txtOutcomeNotes";
            this.txtOutcomeNotes.Required = false;
            this.txtOutcomeNotes.ShowCutCopyPasteContextMenu = false;
            this.txtOutcomeNotes.Size = new System.Drawing.Size(283, 45);
            this.txtOutcomeNotes.TabIndex = 20;
            this.txtOutcomeNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtOutcomeNotes.UnderlineYOffset = 0;
            // 
            // lblOutcomeNotes
            // 
            this.lblOutcomeNotes.AssociatedLabel = null;
            this.lblOutcomeNotes.Enabled = false;
            this.lblOutcomeNotes.IsDataLabel = false;
            this.lblOutcomeNotes.Location = new System.Drawing.Point(11, 86);
            this.lblOutcomeNotes.Name = "lblOutcomeNotes";
            this.lblOutcomeNotes.Required = false;
            this.lblOutcomeNotes.Size = new System.Drawing.Size(75, 38);
            this.lblOutcomeNotes.TabIndex = 3;
            this.lblOutcomeNotes.Text = "In Patient\'s Own Words:";
            // 
            // txtOutcomeText
            // 
            this.txtOutcomeText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutcomeText.AssociatedLabel = this.lblOutcomeText;
            this.txtOutcomeText.Enabled = false;
            this.txtOutcomeText.HiddenText = "";
            this.txtOutcomeText.IsDirty = false;
            this.txtOutcomeText.Location = new System.Drawing.Point(108, 39);
            this.txtOutcomeText.Multiline = true;
            this.txtOutcomeText.Name = "txtOutcomeText";
            this.txtOutcomeText.Required = true;
            this.txtOutcomeText.ShowCutCopyPasteContextMenu = false;
            this.txtOutcomeText.Size = new System.Drawing.Size(283, 45);
            this.txtOutcomeText.TabIndex = 19;
            this.txtOutcomeText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtOutcomeText.UnderlineYOffset = 0;
            // 
            // lblOutcomeText
            // 
            this.lblOutcomeText.AssociatedLabel = null;
            this.lblOutcomeText.Enabled = false;
            this.lblOutcomeText.IsDataLabel = false;
            this.lblOutcomeText.Location = new System.Drawing.Point(11, 41);
            this.lblOutcomeText.Name = "lblOutcomeText";
            this.lblOutcomeText.Required = false;
            this.lblOutcomeText.Size = new System.Drawing.Size(64, 26);
            this.lblOutcomeText.TabIndex = 2;
            this.lblOutcomeText.Text = "Outcome Text:";
            // 
            // pnlOutcomeFill
            // 
            this.pnlOutcomeFill.AssociatedLabel = null;
            this.pnlOutcomeFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutcomeFill.CanGrowHorizontally = false;
            this.pnlOutcomeFill.CanGrowVertically = false;
            this.pnlOutcomeFill.Controls.Add(this.cboOutcomeStatus);
            this.pnlOutcomeFill.Controls.Add(this.dteOutcomeStatus);
            this.pnlOutcomeFill.Controls.Add(this.lblOutcomeStatusDate);
            this.pnlOutcomeFill.Controls.Add(this.lblOutcomeStatus);
            this.pnlOutcomeFill.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOutcomeFill.FixedHeight = 0D;
            this.pnlOutcomeFill.FixedWidth = 0D;
            this.pnlOutcomeFill.HeightFactor = 1D;
            this.pnlOutcomeFill.Location = new System.Drawing.Point(406, 0);
            this.pnlOutcomeFill.Name = "pnlOutcomeFill";
            this.pnlOutcomeFill.Required = false;
            this.pnlOutcomeFill.Size = new System.Drawing.Size(355, 140);
            this.pnlOutcomeFill.TabIndex = 1;
            this.pnlOutcomeFill.WidthFactor = 1D;
            // 
            // cboOutcomeStatus
            // 
            this.cboOutcomeStatus.AssociatedLabel = this.lblOutcomeStatus;
            this.cboOutcomeStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboOutcomeStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutcomeStatus.Enabled = false;
            this.cboOutcomeStatus.FormattingEnabled = true;
            this.cboOutcomeStatus.IsDirty = false;
            this.cboOutcomeStatus.Location = new System.Drawing.Point(140, 10);
            this.cboOutcomeStatus.Name = "cboOutcomeStatus";
            this.cboOutcomeStatus.Required = true;
            this.cboOutcomeStatus.Size = new System.Drawing.Size(199, 21);
            this.cboOutcomeStatus.TabIndex = 21;
            // 
            // lblOutcomeStatus
            // 
            this.lblOutcomeStatus.AssociatedLabel = null;
            this.lblOutcomeStatus.Enabled = false;
            this.lblOutcomeStatus.IsDataLabel = false;
            this.lblOutcomeStatus.Location = new System.Drawing.Point(18, 10);
            this.lblOutcomeStatus.Name = "lblOutcomeStatus";
            this.lblOutcomeStatus.Required = false;
            this.lblOutcomeStatus.Size = new System.Drawing.Size(94, 16);
            this.lblOutcomeStatus.TabIndex = 0;
            this.lblOutcomeStatus.Text = "Outcome Status:";
            // 
            // dteOutcomeStatus
            // 
            this.dteOutcomeStatus.AssociatedLabel = this.lblOutcomeStatusDate;
            this.dteOutcomeStatus.BindableValue = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // dteOutcomeStatus.DropDownCalendar
            // 
            this.dteOutcomeStatus.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteOutcomeStatus.DropDownCalendar.Name = "";
            this.dteOutcomeStatus.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteOutcomeStatus.DropDownCalendar.TabIndex = 0;
            this.dteOutcomeStatus.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteOutcomeStatus.Enabled = false;
            this.dteOutcomeStatus.IsDirty = false;
            this.dteOutcomeStatus.Location = new System.Drawing.Point(140, 36);
            this.dteOutcomeStatus.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteOutcomeStatus.Name = "dteOutcomeStatus";
            this.dteOutcomeStatus.Nullable = true;
            this.dteOutcomeStatus.NullButtonText = "Clear";
            this.dteOutcomeStatus.Required = true;
            this.dteOutcomeStatus.ShowNullButton = true;
            this.dteOutcomeStatus.Size = new System.Drawing.Size(86, 20);
            this.dteOutcomeStatus.TabIndex = 22;
            this.dteOutcomeStatus.Value = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // lblOutcomeStatusDate
            // 
            this.lblOutcomeStatusDate.AssociatedLabel = null;
            this.lblOutcomeStatusDate.Enabled = false;
            this.lblOutcomeStatusDate.IsDataLabel = false;
            this.lblOutcomeStatusDate.Location = new System.Drawing.Point(18, 36);
            this.lblOutcomeStatusDate.Name = "lblOutcomeStatusDate";
            this.lblOutcomeStatusDate.Required = false;
            this.lblOutcomeStatusDate.Size = new System.Drawing.Size(94, 16);
            this.lblOutcomeStatusDate.TabIndex = 1;
            this.lblOutcomeStatusDate.Text = "Status Date:";
            // 
            // tabGoal
            // 
            this.tabGoal.Controls.Add(this.pnlGoalLeft);
            this.tabGoal.Controls.Add(this.pnlGoalFill);
            this.tabGoal.Location = new System.Drawing.Point(4, 22);
            this.tabGoal.Name = "tabGoal";
            this.tabGoal.Size = new System.Drawing.Size(761, 140);
            this.tabGoal.TabIndex = 2;
            this.tabGoal.Text = "Goal";
            this.tabGoal.UseVisualStyleBackColor = true;
            // 
            // pnlGoalLeft
            // 
            this.pnlGoalLeft.AssociatedLabel = null;
            this.pnlGoalLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlGoalLeft.CanGrowHorizontally = false;
            this.pnlGoalLeft.CanGrowVertically = false;
            this.pnlGoalLeft.Controls.Add(this.cboGoalType);
            this.pnlGoalLeft.Controls.Add(this.txtGoalNotes);
            this.pnlGoalLeft.Controls.Add(this.txtGoalText);
            this.pnlGoalLeft.Controls.Add(this.lblGoal);
            this.pnlGoalLeft.Controls.Add(this.lblGoalText);
            this.pnlGoalLeft.Controls.Add(this.lblGoalNotes);
            this.pnlGoalLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGoalLeft.FixedHeight = 0D;
            this.pnlGoalLeft.FixedWidth = 0D;
            this.pnlGoalLeft.HeightFactor = 1D;
            this.pnlGoalLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlGoalLeft.Name = "pnlGoalLeft";
            this.pnlGoalLeft.Required = false;
            this.pnlGoalLeft.Size = new System.Drawing.Size(406, 140);
            this.pnlGoalLeft.TabIndex = 0;
            this.pnlGoalLeft.WidthFactor = 1D;
            // 
            // cboGoalType
            // 
            this.cboGoalType.AssociatedLabel = this.lblGoal;
            this.cboGoalType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGoalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGoalType.DropDownWidth = 750;
            this.cboGoalType.Enabled = false;
            this.cboGoalType.FormattingEnabled = true;
            this.cboGoalType.IsDirty = false;
            this.cboGoalType.Location = new System.Drawing.Point(108, 8);
            this.cboGoalType.Name = "cboGoalType";
            this.cboGoalType.Required = true;
            this.cboGoalType.Size = new System.Drawing.Size(283, 21);
            this.cboGoalType.TabIndex = 23;
            this.cboGoalType.SelectedIndexChanged += new System.EventHandler(this.cboGoalType_SelectedIndexChanged);
            // 
            // lblGoal
            // 
            this.lblGoal.AssociatedLabel = null;
            this.lblGoal.Enabled = false;
            this.lblGoal.IsDataLabel = false;
            this.lblGoal.Location = new System.Drawing.Point(11, 8);
            this.lblGoal.Name = "lblGoal";
            this.lblGoal.Required = false;
            this.lblGoal.Size = new System.Drawing.Size(64, 14);
            this.lblGoal.TabIndex = 0;
            this.lblGoal.Text = "Goal:";
            // 
            // txtGoalNotes
            // 
            this.txtGoalNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGoalNotes.AssociatedLabel = this.lblGoalNotes;
            this.txtGoalNotes.Enabled = false;
            this.txtGoalNotes.HiddenText = "";
            this.txtGoalNotes.IsDirty = false;
            this.txtGoalNotes.Location = new System.Drawing.Point(108, 88);
            this.txtGoalNotes.Multiline = true;
            this.txtGoalNotes.Name = "txtGoalNotes";
            this.txtGoalNotes.Required = false;
            this.txtGoalNotes.ShowCutCopyPasteContextMenu = false;
            this.txtGoalNotes.Size = new System.Drawing.Size(283, 45);
            this.txtGoalNotes.TabIndex = 25;
            this.txtGoalNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtGoalNotes.UnderlineYOffset = 0;
            // 
            // lblGoalNotes
            // 
            this.lblGoalNotes.AssociatedLabel = null;
            this.lblGoalNotes.Enabled = false;
            this.lblGoalNotes.IsDataLabel = false;
            this.lblGoalNotes.Location = new System.Drawing.Point(11, 86);
            this.lblGoalNotes.Name = "lblGoalNotes";
            this.lblGoalNotes.Required = false;
            this.lblGoalNotes.Size = new System.Drawing.Size(81, 38);
            this.lblGoalNotes.TabIndex = 2;
            this.lblGoalNotes.Text = "In Patient\'s Own Words:";
            // 
            // txtGoalText
            // 
            this.txtGoalText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGoalText.AssociatedLabel = this.lblGoalText;
            this.txtGoalText.Enabled = false;
            this.txtGoalText.HiddenText = "";
            this.txtGoalText.IsDirty = false;
            this.txtGoalText.Location = new System.Drawing.Point(108, 39);
            this.txtGoalText.Multiline = true;
            this.txtGoalText.Name = "txtGoalText";
            this.txtGoalText.Required = true;
            this.txtGoalText.ShowCutCopyPasteContextMenu = false;
            this.txtGoalText.Size = new System.Drawing.Size(283, 45);
            this.txtGoalText.TabIndex = 24;
            this.txtGoalText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtGoalText.UnderlineYOffset = 0;
            // 
            // lblGoalText
            // 
            this.lblGoalText.AssociatedLabel = null;
            this.lblGoalText.Enabled = false;
            this.lblGoalText.IsDataLabel = false;
            this.lblGoalText.Location = new System.Drawing.Point(11, 41);
            this.lblGoalText.Name = "lblGoalText";
            this.lblGoalText.Required = false;
            this.lblGoalText.Size = new System.Drawing.Size(54, 26);
            this.lblGoalText.TabIndex = 1;
            this.lblGoalText.Text = "Goal Text:";
            // 
            // pnlGoalFill
            // 
            this.pnlGoalFill.AssociatedLabel = null;
            this.pnlGoalFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlGoalFill.CanGrowHorizontally = false;
            this.pnlGoalFill.CanGrowVertically = false;
            this.pnlGoalFill.Controls.Add(this.cboTerm);
            this.pnlGoalFill.Controls.Add(this.cboDuration);
            this.pnlGoalFill.Controls.Add(this.dteNextReview);
            this.pnlGoalFill.Controls.Add(this.dteTarget);
            this.pnlGoalFill.Controls.Add(this.lblNextReviewDate);
            this.pnlGoalFill.Controls.Add(this.lblTargetDate);
            this.pnlGoalFill.Controls.Add(this.lblDuration);
            this.pnlGoalFill.Controls.Add(this.lblTerm);
            this.pnlGoalFill.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGoalFill.FixedHeight = 0D;
            this.pnlGoalFill.FixedWidth = 0D;
            this.pnlGoalFill.HeightFactor = 1D;
            this.pnlGoalFill.Location = new System.Drawing.Point(406, 0);
            this.pnlGoalFill.Name = "pnlGoalFill";
            this.pnlGoalFill.Required = false;
            this.pnlGoalFill.Size = new System.Drawing.Size(355, 140);
            this.pnlGoalFill.TabIndex = 1;
            this.pnlGoalFill.WidthFactor = 1D;
            // 
            // cboTerm
            // 
            this.cboTerm.AssociatedLabel = this.lblTerm;
            this.cboTerm.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTerm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTerm.Enabled = false;
            this.cboTerm.FormattingEnabled = true;
            this.cboTerm.IsDirty = false;
            this.cboTerm.Location = new System.Drawing.Point(140, 10);
            this.cboTerm.Name = "cboTerm";
            this.cboTerm.Required = true;
            this.cboTerm.Size = new System.Drawing.Size(199, 21);
            this.cboTerm.TabIndex = 26;
            this.cboTerm.SelectedIndexChanged += new System.EventHandler(this.cboTerm_SelectedIndexChanged);
            // 
            // lblTerm
            // 
            this.lblTerm.AssociatedLabel = null;
            this.lblTerm.Enabled = false;
            this.lblTerm.IsDataLabel = false;
            this.lblTerm.Location = new System.Drawing.Point(18, 12);
            this.lblTerm.Name = "lblTerm";
            this.lblTerm.Required = false;
            this.lblTerm.Size = new System.Drawing.Size(94, 16);
            this.lblTerm.TabIndex = 0;
            this.lblTerm.Text = "Term:";
            // 
            // cboDuration
            // 
            this.cboDuration.AssociatedLabel = this.lblDuration;
            this.cboDuration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDuration.Enabled = false;
            this.cboDuration.FormattingEnabled = true;
            this.cboDuration.IsDirty = false;
            this.cboDuration.Location = new System.Drawing.Point(140, 36);
            this.cboDuration.Name = "cboDuration";
            this.cboDuration.Required = true;
            this.cboDuration.Size = new System.Drawing.Size(199, 21);
            this.cboDuration.TabIndex = 27;
            this.cboDuration.SelectedIndexChanged += new System.EventHandler(this.cboDuration_SelectedIndexChanged);
            // 
            // lblDuration
            // 
            this.lblDuration.AssociatedLabel = null;
            this.lblDuration.Enabled = false;
            this.lblDuration.IsDataLabel = false;
            this.lblDuration.Location = new System.Drawing.Point(18, 38);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Required = false;
            this.lblDuration.Size = new System.Drawing.Size(94, 16);
            this.lblDuration.TabIndex = 1;
            this.lblDuration.Text = "Duration (Days):";
            // 
            // dteNextReview
            // 
            this.dteNextReview.AssociatedLabel = this.lblNextReviewDate;
            this.dteNextReview.BindableValue = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // dteNextReview.DropDownCalendar
            // 
            this.dteNextReview.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteNextReview.DropDownCalendar.Name = "";
            this.dteNextReview.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteNextReview.DropDownCalendar.TabIndex = 0;
            this.dteNextReview.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteNextReview.Enabled = false;
            this.dteNextReview.IsDirty = false;
            this.dteNextReview.Location = new System.Drawing.Point(140, 93);
            this.dteNextReview.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteNextReview.Name = "dteNextReview";
            this.dteNextReview.Nullable = true;
            this.dteNextReview.NullButtonText = "Clear";
            this.dteNextReview.Required = true;
            this.dteNextReview.ShowNullButton = true;
            this.dteNextReview.Size = new System.Drawing.Size(89, 20);
            this.dteNextReview.TabIndex = 29;
            this.dteNextReview.Value = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // lblNextReviewDate
            // 
            this.lblNextReviewDate.AssociatedLabel = null;
            this.lblNextReviewDate.Enabled = false;
            this.lblNextReviewDate.IsDataLabel = false;
            this.lblNextReviewDate.Location = new System.Drawing.Point(18, 97);
            this.lblNextReviewDate.Name = "lblNextReviewDate";
            this.lblNextReviewDate.Required = false;
            this.lblNextReviewDate.Size = new System.Drawing.Size(116, 16);
            this.lblNextReviewDate.TabIndex = 3;
            this.lblNextReviewDate.Text = "Next Review Date";
            // 
            // dteTarget
            // 
            this.dteTarget.AssociatedLabel = this.lblTargetDate;
            this.dteTarget.BindableValue = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // dteTarget.DropDownCalendar
            // 
            this.dteTarget.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteTarget.DropDownCalendar.Name = "";
            this.dteTarget.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteTarget.DropDownCalendar.TabIndex = 0;
            this.dteTarget.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteTarget.Enabled = false;
            this.dteTarget.IsDirty = false;
            this.dteTarget.Location = new System.Drawing.Point(140, 62);
            this.dteTarget.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteTarget.Name = "dteTarget";
            this.dteTarget.Nullable = true;
            this.dteTarget.NullButtonText = "Clear";
            this.dteTarget.Required = true;
            this.dteTarget.ShowNullButton = true;
            this.dteTarget.Size = new System.Drawing.Size(89, 20);
            this.dteTarget.TabIndex = 28;
            this.dteTarget.Value = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // lblTargetDate
            // 
            this.lblTargetDate.AssociatedLabel = null;
            this.lblTargetDate.Enabled = false;
            this.lblTargetDate.IsDataLabel = false;
            this.lblTargetDate.Location = new System.Drawing.Point(18, 65);
            this.lblTargetDate.Name = "lblTargetDate";
            this.lblTargetDate.Required = false;
            this.lblTargetDate.Size = new System.Drawing.Size(94, 14);
            this.lblTargetDate.TabIndex = 2;
            this.lblTargetDate.Text = "Target Date:";
            // 
            // tabMethod
            // 
            this.tabMethod.Controls.Add(this.pblMethodLeft);
            this.tabMethod.Controls.Add(this.pnlMethodFill);
            this.tabMethod.Location = new System.Drawing.Point(4, 22);
            this.tabMethod.Name = "tabMethod";
            this.tabMethod.Size = new System.Drawing.Size(761, 140);
            this.tabMethod.TabIndex = 3;
            this.tabMethod.Text = "Method";
            this.tabMethod.UseVisualStyleBackColor = true;
            // 
            // pblMethodLeft
            // 
            this.pblMethodLeft.AssociatedLabel = null;
            this.pblMethodLeft.BackColor = System.Drawing.Color.Transparent;
            this.pblMethodLeft.CanGrowHorizontally = false;
            this.pblMethodLeft.CanGrowVertically = false;
            this.pblMethodLeft.Controls.Add(this.cboMethodType);
            this.pblMethodLeft.Controls.Add(this.txtMethodNotes);
            this.pblMethodLeft.Controls.Add(this.txtMethodText);
            this.pblMethodLeft.Controls.Add(this.lblMethodNotes);
            this.pblMethodLeft.Controls.Add(this.lblMethodText);
            this.pblMethodLeft.Controls.Add(this.lblMethod);
            this.pblMethodLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pblMethodLeft.FixedHeight = 0D;
            this.pblMethodLeft.FixedWidth = 0D;
            this.pblMethodLeft.HeightFactor = 1D;
            this.pblMethodLeft.Location = new System.Drawing.Point(0, 0);
            this.pblMethodLeft.Name = "pblMethodLeft";
            this.pblMethodLeft.Required = false;
            this.pblMethodLeft.Size = new System.Drawing.Size(406, 140);
            this.pblMethodLeft.TabIndex = 0;
            this.pblMethodLeft.WidthFactor = 1D;
            // 
            // cboMethodType
            // 
            this.cboMethodType.AssociatedLabel = this.lblMethod;
            this.cboMethodType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMethodType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMethodType.DropDownWidth = 750;
            this.cboMethodType.Enabled = false;
            this.cboMethodType.FormattingEnabled = true;
            this.cboMethodType.IsDirty = false;
            this.cboMethodType.Location = new System.Drawing.Point(108, 8);
            this.cboMethodType.Name = "cboMethodType";
            this.cboMethodType.Required = true;
            this.cboMethodType.Size = new System.Drawing.Size(283, 21);
            this.cboMethodType.TabIndex = 30;
            this.cboMethodType.SelectedIndexChanged += new System.EventHandler(this.cboMethodType_SelectedIndexChanged);
            // 
            // lblMethod
            // 
            this.lblMethod.AssociatedLabel = null;
            this.lblMethod.Enabled = false;
            this.lblMethod.IsDataLabel = false;
            this.lblMethod.Location = new System.Drawing.Point(11, 8);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Required = false;
            this.lblMethod.Size = new System.Drawing.Size(64, 14);
            this.lblMethod.TabIndex = 0;
            this.lblMethod.Text = "Method:";
            // 
            // txtMethodNotes
            // 
            this.txtMethodNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMethodNotes.AssociatedLabel = this.lblMethodNotes;
            this.txtMethodNotes.Enabled = false;
            this.txtMethodNotes.HiddenText = "";
            this.txtMethodNotes.IsDirty = false;
            this.txtMethodNotes.Location = new System.Drawing.Point(108, 88);
            this.txtMethodNotes.Multiline = true;
            this.txtMethodNotes.Name = "txtMethodNotes";
            this.txtMethodNotes.Required = false;
            this.txtMethodNotes.ShowCutCopyPasteContextMenu = false;
            this.txtMethodNotes.Size = new System.Drawing.Size(283, 45);
            this.txtMethodNotes.TabIndex = 32;
            this.txtMethodNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtMethodNotes.UnderlineYOffset = 0;
            // 
            // lblMethodNotes
            // 
            this.lblMethodNotes.AssociatedLabel = null;
            this.lblMethodNotes.Enabled = false;
            this.lblMethodNotes.IsDataLabel = false;
            this.lblMethodNotes.Location = new System.Drawing.Point(11, 86);
            this.lblMethodNotes.Name = "lblMethodNotes";
            this.lblMethodNotes.Required = false;
            this.lblMethodNotes.Size = new System.Drawing.Size(73, 38);
            this.lblMethodNotes.TabIndex = 3;
            this.lblMethodNotes.Text = "In Patient\'s Own Words:";
            // 
            // txtMethodText
            // 
            this.txtMethodText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMethodText.AssociatedLabel = this.lblMethodText;
            this.txtMethodText.Enabled = false;
            this.txtMethodText.HiddenText = "";
            this.txtMethodText.IsDirty = false;
            this.txtMethodText.Location = new System.Drawing.Point(108, 39);
            this.txtMethodText.Multiline = true;
            this.txtMethodText.Name = "txtMethodText";
            this.txtMethodText.Required = true;
            this.txtMethodText.ShowCutCopyPasteContextMenu = false;
            this.txtMethodText.Size = new System.Drawing.Size(283, 45);
            this.txtMethodText.TabIndex = 31;
            this.txtMethodText.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtMethodText.UnderlineYOffset = 0;
            // 
            // lblMethodText
            // 
            this.lblMethodText.AssociatedLabel = null;
            this.lblMethodText.Enabled = false;
            this.lblMethodText.IsDataLabel = false;
            this.lblMethodText.Location = new System.Drawing.Point(11, 41);
            this.lblMethodText.Name = "lblMethodText";
            this.lblMethodText.Required = false;
            this.lblMethodText.Size = new System.Drawing.Size(64, 26);
            this.lblMethodText.TabIndex = 2;
            this.lblMethodText.Text = "Method Text:";
            // 
            // pnlMethodFill
            // 
            this.pnlMethodFill.AssociatedLabel = null;
            this.pnlMethodFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlMethodFill.CanGrowHorizontally = false;
            this.pnlMethodFill.CanGrowVertically = false;
            this.pnlMethodFill.Controls.Add(this.dteMethodTargetDate);
            this.pnlMethodFill.Controls.Add(this.cboStaff);
            this.pnlMethodFill.Controls.Add(this.lblStaff);
            this.pnlMethodFill.Controls.Add(this.lblMethodTargetDate);
            this.pnlMethodFill.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMethodFill.Enabled = false;
            this.pnlMethodFill.FixedHeight = 0D;
            this.pnlMethodFill.FixedWidth = 0D;
            this.pnlMethodFill.HeightFactor = 1D;
            this.pnlMethodFill.Location = new System.Drawing.Point(406, 0);
            this.pnlMethodFill.Name = "pnlMethodFill";
            this.pnlMethodFill.Required = false;
            this.pnlMethodFill.Size = new System.Drawing.Size(355, 140);
            this.pnlMethodFill.TabIndex = 1;
            this.pnlMethodFill.WidthFactor = 1D;
            // 
            // dteMethodTargetDate
            // 
            this.dteMethodTargetDate.AssociatedLabel = this.lblMethodTargetDate;
            this.dteMethodTargetDate.BindableValue = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // dteMethodTargetDate.DropDownCalendar
            // 
            this.dteMethodTargetDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteMethodTargetDate.DropDownCalendar.Name = "";
            this.dteMethodTargetDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteMethodTargetDate.DropDownCalendar.TabIndex = 0;
            this.dteMethodTargetDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteMethodTargetDate.Enabled = false;
            this.dteMethodTargetDate.IsDirty = false;
            this.dteMethodTargetDate.Location = new System.Drawing.Point(140, 10);
            this.dteMethodTargetDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteMethodTargetDate.Name = "dteMethodTargetDate";
            this.dteMethodTargetDate.Nullable = true;
            this.dteMethodTargetDate.NullButtonText = "Clear";
            this.dteMethodTargetDate.Required = true;
            this.dteMethodTargetDate.ShowNullButton = true;
            this.dteMethodTargetDate.Size = new System.Drawing.Size(87, 20);
            this.dteMethodTargetDate.TabIndex = 33;
            this.dteMethodTargetDate.Value = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // lblMethodTargetDate
            // 
            this.lblMethodTargetDate.AssociatedLabel = null;
            this.lblMethodTargetDate.Enabled = false;
            this.lblMethodTargetDate.IsDataLabel = false;
            this.lblMethodTargetDate.Location = new System.Drawing.Point(18, 10);
            this.lblMethodTargetDate.Name = "lblMethodTargetDate";
            this.lblMethodTargetDate.Required = false;
            this.lblMethodTargetDate.Size = new System.Drawing.Size(94, 16);
            this.lblMethodTargetDate.TabIndex = 0;
            this.lblMethodTargetDate.Text = "Target Date:";
            // 
            // cboStaff
            // 
            this.cboStaff.AssociatedLabel = null;
            this.cboStaff.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStaff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStaff.Enabled = false;
            this.cboStaff.FormattingEnabled = true;
            this.cboStaff.IsDirty = false;
            this.cboStaff.Location = new System.Drawing.Point(140, 36);
            this.cboStaff.Name = "cboStaff";
            this.cboStaff.Required = false;
            this.cboStaff.Size = new System.Drawing.Size(199, 21);
            this.cboStaff.TabIndex = 34;
            // 
            // lblStaff
            // 
            this.lblStaff.AssociatedLabel = null;
            this.lblStaff.AutoSize = true;
            this.lblStaff.Enabled = false;
            this.lblStaff.IsDataLabel = false;
            this.lblStaff.Location = new System.Drawing.Point(18, 36);
            this.lblStaff.Name = "lblStaff";
            this.lblStaff.Required = false;
            this.lblStaff.Size = new System.Drawing.Size(93, 13);
            this.lblStaff.TabIndex = 2;
            this.lblStaff.Text = "Responsible Staff:";
            // 
            // tabIntervention
            // 
            this.tabIntervention.Controls.Add(this.cboInterventionType);
            this.tabIntervention.Controls.Add(this.txtIntervention);
            this.tabIntervention.Controls.Add(this.lblInterventionText);
            this.tabIntervention.Controls.Add(this.lblIntervention);
            this.tabIntervention.Location = new System.Drawing.Point(4, 22);
            this.tabIntervention.Name = "tabIntervention";
            this.tabIntervention.Size = new System.Drawing.Size(761, 140);
            this.tabIntervention.TabIndex = 4;
            this.tabIntervention.Text = "Intervention";
            this.tabIntervention.UseVisualStyleBackColor = true;
            // 
            // cboInterventionType
            // 
            this.cboInterventionType.AssociatedLabel = this.lblIntervention;
            this.cboInterventionType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboInterventionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterventionType.Enabled = false;
            this.cboInterventionType.FormattingEnabled = true;
            this.cboInterventionType.IsDirty = false;
            this.cboInterventionType.Location = new System.Drawing.Point(108, 8);
            this.cboInterventionType.Name = "cboInterventionType";
            this.cboInterventionType.Required = true;
            this.cboInterventionType.Size = new System.Drawing.Size(642, 21);
            this.cboInterventionType.TabIndex = 35;
            this.cboInterventionType.SelectedIndexChanged += new System.EventHandler(this.cboInterventionType_SelectedIndexChanged);
            // 
            // lblIntervention
            // 
            this.lblIntervention.AssociatedLabel = null;
            this.lblIntervention.Enabled = false;
            this.lblIntervention.IsDataLabel = false;
            this.lblIntervention.Location = new System.Drawing.Point(11, 8);
            this.lblIntervention.Name = "lblIntervention";
            this.lblIntervention.Required = false;
            this.lblIntervention.Size = new System.Drawing.Size(69, 14);
            this.lblIntervention.TabIndex = 0;
            this.lblIntervention.Text = "Intervention:";
            // 
            // txtIntervention
            // 
            this.txtIntervention.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIntervention.AssociatedLabel = this.lblInterventionText;
            this.txtIntervention.Enabled = false;
            this.txtIntervention.HiddenText = "";
            this.txtIntervention.IsDirty = false;
            this.txtIntervention.Location = new System.Drawing.Point(108, 39);
            this.txtIntervention.Multiline = true;
            this.txtIntervention.Name = "txtIntervention";
            this.txtIntervention.Required = true;
            this.txtIntervention.ShowCutCopyPasteContextMenu = false;
            this.txtIntervention.Size = new System.Drawing.Size(638, 94);
            this.txtIntervention.TabIndex = 36;
            this.txtIntervention.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtIntervention.UnderlineYOffset = 0;
            // 
            // lblInterventionText
            // 
            this.lblInterventionText.AssociatedLabel = null;
            this.lblInterventionText.Enabled = false;
            this.lblInterventionText.IsDataLabel = false;
            this.lblInterventionText.Location = new System.Drawing.Point(11, 41);
            this.lblInterventionText.Name = "lblInterventionText";
            this.lblInterventionText.Required = false;
            this.lblInterventionText.Size = new System.Drawing.Size(64, 26);
            this.lblInterventionText.TabIndex = 1;
            this.lblInterventionText.Text = "Intervention Text:";
            // 
            // tabCaseNote
            // 
            this.tabCaseNote.Controls.Add(this.txtCNBillableUnits);
            this.tabCaseNote.Controls.Add(this.cboNoteType);
            this.tabCaseNote.Controls.Add(this.dteCNEntryDate);
            this.tabCaseNote.Controls.Add(this.txtCNNote);
            this.tabCaseNote.Controls.Add(this.btnCNAssociate);
            this.tabCaseNote.Controls.Add(this.lblCNNote);
            this.tabCaseNote.Controls.Add(this.numCNBillableUnits);
            this.tabCaseNote.Controls.Add(this.lblCNBillableUnits);
            this.tabCaseNote.Controls.Add(this.lblCNNoteType);
            this.tabCaseNote.Controls.Add(this.lblCNEntryDate);
            this.tabCaseNote.Location = new System.Drawing.Point(4, 22);
            this.tabCaseNote.Name = "tabCaseNote";
            this.tabCaseNote.Size = new System.Drawing.Size(761, 140);
            this.tabCaseNote.TabIndex = 6;
            this.tabCaseNote.Text = "Case Note";
            this.tabCaseNote.UseVisualStyleBackColor = true;
            // 
            // txtCNBillableUnits
            // 
            this.txtCNBillableUnits.AllowNegative = false;
            this.txtCNBillableUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCNBillableUnits.AssociatedLabel = null;
            this.txtCNBillableUnits.ForceDecimals = false;
            this.txtCNBillableUnits.HiddenText = "";
            this.txtCNBillableUnits.IsDirty = false;
            this.txtCNBillableUnits.Location = new System.Drawing.Point(579, 12);
            this.txtCNBillableUnits.MaxValue = 2147483647D;
            this.txtCNBillableUnits.MinValue = 0D;
            this.txtCNBillableUnits.Name = "txtCNBillableUnits";
            this.txtCNBillableUnits.NumberOfDecimalDigits = 0;
            this.txtCNBillableUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.nPositiveInteger;
            this.txtCNBillableUnits.Required = false;
            this.txtCNBillableUnits.ShowCutCopyPasteContextMenu = false;
            this.txtCNBillableUnits.Size = new System.Drawing.Size(29, 19);
            this.txtCNBillableUnits.TabIndex = 39;
            this.txtCNBillableUnits.UnderlineYOffset = 0;
            // 
            // cboNoteType
            // 
            this.cboNoteType.AssociatedLabel = this.lblCNNoteType;
            this.cboNoteType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboNoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNoteType.Enabled = false;
            this.cboNoteType.FormattingEnabled = true;
            this.cboNoteType.IsDirty = false;
            this.cboNoteType.Location = new System.Drawing.Point(331, 11);
            this.cboNoteType.Name = "cboNoteType";
            this.cboNoteType.Required = true;
            this.cboNoteType.Size = new System.Drawing.Size(151, 21);
            this.cboNoteType.TabIndex = 38;
            // 
            // lblCNNoteType
            // 
            this.lblCNNoteType.AssociatedLabel = null;
            this.lblCNNoteType.Enabled = false;
            this.lblCNNoteType.IsDataLabel = false;
            this.lblCNNoteType.Location = new System.Drawing.Point(255, 14);
            this.lblCNNoteType.Name = "lblCNNoteType";
            this.lblCNNoteType.Required = false;
            this.lblCNNoteType.Size = new System.Drawing.Size(61, 16);
            this.lblCNNoteType.TabIndex = 2;
            this.lblCNNoteType.Text = "Note Type:";
            // 
            // dteCNEntryDate
            // 
            this.dteCNEntryDate.AssociatedLabel = this.lblCNEntryDate;
            this.dteCNEntryDate.BindableValue = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // dteCNEntryDate.DropDownCalendar
            // 
            this.dteCNEntryDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteCNEntryDate.DropDownCalendar.Name = "";
            this.dteCNEntryDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteCNEntryDate.DropDownCalendar.TabIndex = 0;
            this.dteCNEntryDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteCNEntryDate.Enabled = false;
            this.dteCNEntryDate.IsDirty = false;
            this.dteCNEntryDate.Location = new System.Drawing.Point(78, 10);
            this.dteCNEntryDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteCNEntryDate.Name = "dteCNEntryDate";
            this.dteCNEntryDate.Nullable = true;
            this.dteCNEntryDate.NullButtonText = "Clear";
            this.dteCNEntryDate.Required = true;
            this.dteCNEntryDate.ShowNullButton = true;
            this.dteCNEntryDate.Size = new System.Drawing.Size(88, 20);
            this.dteCNEntryDate.TabIndex = 37;
            this.dteCNEntryDate.Value = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // lblCNEntryDate
            // 
            this.lblCNEntryDate.AssociatedLabel = null;
            this.lblCNEntryDate.Enabled = false;
            this.lblCNEntryDate.IsDataLabel = false;
            this.lblCNEntryDate.Location = new System.Drawing.Point(11, 12);
            this.lblCNEntryDate.Name = "lblCNEntryDate";
            this.lblCNEntryDate.Required = false;
            this.lblCNEntryDate.Size = new System.Drawing.Size(62, 16);
            this.lblCNEntryDate.TabIndex = 1;
            this.lblCNEntryDate.Text = "Entry Date:";
            // 
            // txtCNNote
            // 
            this.txtCNNote.AcceptsReturn = true;
            this.txtCNNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCNNote.AssociatedLabel = this.lblCNNote;
            this.txtCNNote.Enabled = false;
            this.txtCNNote.HiddenText = "";
            this.txtCNNote.IsDirty = false;
            this.txtCNNote.Location = new System.Drawing.Point(78, 44);
            this.txtCNNote.MaxLength = 7000;
            this.txtCNNote.Multiline = true;
            this.txtCNNote.Name = "txtCNNote";
            this.txtCNNote.Required = true;
            this.txtCNNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCNNote.ShowCutCopyPasteContextMenu = false;
            this.txtCNNote.Size = new System.Drawing.Size(601, 89);
            this.txtCNNote.TabIndex = 40;
            this.txtCNNote.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtCNNote.UnderlineYOffset = 0;
            // 
            // lblCNNote
            // 
            this.lblCNNote.AssociatedLabel = null;
            this.lblCNNote.Enabled = false;
            this.lblCNNote.IsDataLabel = false;
            this.lblCNNote.Location = new System.Drawing.Point(11, 42);
            this.lblCNNote.Name = "lblCNNote";
            this.lblCNNote.Required = false;
            this.lblCNNote.Size = new System.Drawing.Size(62, 15);
            this.lblCNNote.TabIndex = 6;
            this.lblCNNote.Text = "Entry Note:";
            // 
            // btnCNAssociate
            // 
            this.btnCNAssociate.AssociatedLabel = null;
            this.btnCNAssociate.AssociatedMenuName = null;
            this.btnCNAssociate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnCNAssociate.Enabled = false;
            this.btnCNAssociate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCNAssociate.Location = new System.Drawing.Point(682, 108);
            this.btnCNAssociate.Name = "btnCNAssociate";
            this.btnCNAssociate.Required = false;
            this.btnCNAssociate.Size = new System.Drawing.Size(75, 23);
            this.btnCNAssociate.TabIndex = 41;
            this.btnCNAssociate.Text = "&Associate";
            this.btnCNAssociate.Visible = false;
            // 
            // numCNBillableUnits
            // 
            this.numCNBillableUnits.AssociatedLabel = null;
            this.numCNBillableUnits.Enabled = false;
            this.numCNBillableUnits.IsDirty = false;
            this.numCNBillableUnits.Location = new System.Drawing.Point(614, 11);
            this.numCNBillableUnits.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numCNBillableUnits.Name = "numCNBillableUnits";
            this.numCNBillableUnits.Required = false;
            this.numCNBillableUnits.Size = new System.Drawing.Size(41, 20);
            this.numCNBillableUnits.TabIndex = 39;
            this.numCNBillableUnits.Visible = false;
            // 
            // lblCNBillableUnits
            // 
            this.lblCNBillableUnits.AssociatedLabel = null;
            this.lblCNBillableUnits.Enabled = false;
            this.lblCNBillableUnits.IsDataLabel = false;
            this.lblCNBillableUnits.Location = new System.Drawing.Point(498, 14);
            this.lblCNBillableUnits.Name = "lblCNBillableUnits";
            this.lblCNBillableUnits.Required = false;
            this.lblCNBillableUnits.Size = new System.Drawing.Size(75, 17);
            this.lblCNBillableUnits.TabIndex = 4;
            this.lblCNBillableUnits.Text = "Billable Units:";
            // 
            // tabReview
            // 
            this.tabReview.Controls.Add(this.txtRevBillableUnits);
            this.tabReview.Controls.Add(this.dteRevEntryDate);
            this.tabReview.Controls.Add(this.txtRevNote);
            this.tabReview.Controls.Add(this.btnRevAssociate);
            this.tabReview.Controls.Add(this.lblRevEntryNote);
            this.tabReview.Controls.Add(this.numRevBUnits);
            this.tabReview.Controls.Add(this.lblRevBUnits);
            this.tabReview.Controls.Add(this.txtRevNoteType);
            this.tabReview.Controls.Add(this.lblRevNoteType);
            this.tabReview.Controls.Add(this.lblRevEntryDate);
            this.tabReview.Location = new System.Drawing.Point(4, 22);
            this.tabReview.Name = "tabReview";
            this.tabReview.Size = new System.Drawing.Size(761, 140);
            this.tabReview.TabIndex = 7;
            this.tabReview.Text = "Review";
            this.tabReview.UseVisualStyleBackColor = true;
            // 
            // txtRevBillableUnits
            // 
            this.txtRevBillableUnits.AllowNegative = false;
            this.txtRevBillableUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRevBillableUnits.AssociatedLabel = null;
            this.txtRevBillableUnits.ForceDecimals = false;
            this.txtRevBillableUnits.HiddenText = "";
            this.txtRevBillableUnits.IsDirty = false;
            this.txtRevBillableUnits.Location = new System.Drawing.Point(579, 12);
            this.txtRevBillableUnits.MaxValue = 2147483647D;
            this.txtRevBillableUnits.MinValue = 0D;
            this.txtRevBillableUnits.Name = "txtRevBillableUnits";
            this.txtRevBillableUnits.NumberOfDecimalDigits = 0;
            this.txtRevBillableUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.nPositiveInteger;
            this.txtRevBillableUnits.Required = false;
            this.txtRevBillableUnits.ShowCutCopyPasteContextMenu = false;
            this.txtRevBillableUnits.Size = new System.Drawing.Size(29, 19);
            this.txtRevBillableUnits.TabIndex = 43;
            this.txtRevBillableUnits.UnderlineYOffset = 0;
            // 
            // dteRevEntryDate
            // 
            this.dteRevEntryDate.AssociatedLabel = this.lblRevEntryDate;
            this.dteRevEntryDate.BindableValue = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // dteRevEntryDate.DropDownCalendar
            // 
            this.dteRevEntryDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteRevEntryDate.DropDownCalendar.Name = "";
            this.dteRevEntryDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteRevEntryDate.DropDownCalendar.TabIndex = 0;
            this.dteRevEntryDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.IntegerUpDown;
            this.dteRevEntryDate.Enabled = false;
            this.dteRevEntryDate.IsDirty = false;
            this.dteRevEntryDate.Location = new System.Drawing.Point(78, 10);
            this.dteRevEntryDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteRevEntryDate.Name = "dteRevEntryDate";
            this.dteRevEntryDate.Nullable = true;
            this.dteRevEntryDate.NullButtonText = "Clear";
            this.dteRevEntryDate.Required = true;
            this.dteRevEntryDate.ShowNullButton = true;
            this.dteRevEntryDate.Size = new System.Drawing.Size(88, 20);
            this.dteRevEntryDate.TabIndex = 42;
            this.dteRevEntryDate.Value = new System.DateTime(2005, 2, 10, 0, 0, 0, 0);
            // 
            // lblRevEntryDate
            // 
            this.lblRevEntryDate.AssociatedLabel = null;
            this.lblRevEntryDate.Enabled = false;
            this.lblRevEntryDate.IsDataLabel = false;
            this.lblRevEntryDate.Location = new System.Drawing.Point(11, 12);
            this.lblRevEntryDate.Name = "lblRevEntryDate";
            this.lblRevEntryDate.Required = false;
            this.lblRevEntryDate.Size = new System.Drawing.Size(62, 16);
            this.lblRevEntryDate.TabIndex = 10;
            this.lblRevEntryDate.Text = "Entry Date:";
            // 
            // txtRevNote
            // 
            this.txtRevNote.AcceptsReturn = true;
            this.txtRevNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRevNote.AssociatedLabel = this.lblRevEntryNote;
            this.txtRevNote.Enabled = false;
            this.txtRevNote.HiddenText = "";
            this.txtRevNote.IsDirty = false;
            this.txtRevNote.Location = new System.Drawing.Point(78, 44);
            this.txtRevNote.MaxLength = 7000;
            this.txtRevNote.Multiline = true;
            this.txtRevNote.Name = "txtRevNote";
            this.txtRevNote.Required = true;
            this.txtRevNote.ShowCutCopyPasteContextMenu = false;
            this.txtRevNote.Size = new System.Drawing.Size(600, 89);
            this.txtRevNote.TabIndex = 44;
            this.txtRevNote.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllVisible;
            this.txtRevNote.UnderlineYOffset = 0;
            // 
            // lblRevEntryNote
            // 
            this.lblRevEntryNote.AssociatedLabel = null;
            this.lblRevEntryNote.Enabled = false;
            this.lblRevEntryNote.IsDataLabel = false;
            this.lblRevEntryNote.Location = new System.Drawing.Point(11, 42);
            this.lblRevEntryNote.Name = "lblRevEntryNote";
            this.lblRevEntryNote.Required = false;
            this.lblRevEntryNote.Size = new System.Drawing.Size(62, 15);
            this.lblRevEntryNote.TabIndex = 15;
            this.lblRevEntryNote.Text = "Entry Note:";
            // 
            // btnRevAssociate
            // 
            this.btnRevAssociate.AssociatedLabel = null;
            this.btnRevAssociate.AssociatedMenuName = null;
            this.btnRevAssociate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnRevAssociate.Enabled = false;
            this.btnRevAssociate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRevAssociate.Location = new System.Drawing.Point(682, 108);
            this.btnRevAssociate.Name = "btnRevAssociate";
            this.btnRevAssociate.Required = false;
            this.btnRevAssociate.Size = new System.Drawing.Size(75, 23);
            this.btnRevAssociate.TabIndex = 45;
            this.btnRevAssociate.Text = "&Associate";
            this.btnRevAssociate.Visible = false;
            // 
            // numRevBUnits
            // 
            this.numRevBUnits.AssociatedLabel = null;
            this.numRevBUnits.Enabled = false;
            this.numRevBUnits.IsDirty = false;
            this.numRevBUnits.Location = new System.Drawing.Point(614, 11);
            this.numRevBUnits.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numRevBUnits.Name = "numRevBUnits";
            this.numRevBUnits.Required = false;
            this.numRevBUnits.Size = new System.Drawing.Size(41, 20);
            this.numRevBUnits.TabIndex = 43;
            this.numRevBUnits.Visible = false;
            // 
            // lblRevBUnits
            // 
            this.lblRevBUnits.AssociatedLabel = null;
            this.lblRevBUnits.Enabled = false;
            this.lblRevBUnits.IsDataLabel = false;
            this.lblRevBUnits.Location = new System.Drawing.Point(498, 14);
            this.lblRevBUnits.Name = "lblRevBUnits";
            this.lblRevBUnits.Required = false;
            this.lblRevBUnits.Size = new System.Drawing.Size(75, 17);
            this.lblRevBUnits.TabIndex = 13;
            this.lblRevBUnits.Text = "Billable Units:";
            // 
            // txtRevNoteType
            // 
            this.txtRevNoteType.AssociatedLabel = null;
            this.txtRevNoteType.Enabled = false;
            this.txtRevNoteType.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtRevNoteType.IsDataLabel = false;
            this.txtRevNoteType.Location = new System.Drawing.Point(332, 14);
            this.txtRevNoteType.Name = "txtRevNoteType";
            this.txtRevNoteType.Required = false;
            this.txtRevNoteType.Size = new System.Drawing.Size(129, 13);
            this.txtRevNoteType.TabIndex = 12;
            this.txtRevNoteType.Text = "Treatment Plan Review";
            // 
            // lblRevNoteType
            // 
            this.lblRevNoteType.AssociatedLabel = null;
            this.lblRevNoteType.Enabled = false;
            this.lblRevNoteType.IsDataLabel = false;
            this.lblRevNoteType.Location = new System.Drawing.Point(255, 14);
            this.lblRevNoteType.Name = "lblRevNoteType";
            this.lblRevNoteType.Required = false;
            this.lblRevNoteType.Size = new System.Drawing.Size(61, 16);
            this.lblRevNoteType.TabIndex = 11;
            this.lblRevNoteType.Text = "Note Type:";
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.AssociatedLabel = null;
            this.pnlTopRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopRight.CanGrowHorizontally = false;
            this.pnlTopRight.CanGrowVertically = true;
            this.pnlTopRight.Controls.Add(this.btnAddIntervention);
            this.pnlTopRight.Controls.Add(this.btnComplete);
            this.pnlTopRight.Controls.Add(this.btnAddChild3);
            this.pnlTopRight.Controls.Add(this.btnAddChild2);
            this.pnlTopRight.Controls.Add(this.btnDelete);
            this.pnlTopRight.Controls.Add(this.btnAddHighlighted);
            this.pnlTopRight.Controls.Add(this.btnAddChild4);
            this.pnlTopRight.Controls.Add(this.btnEditHighlighted);
            this.pnlTopRight.Controls.Add(this.btnPrint);
            this.pnlTopRight.Controls.Add(this.btnAddChild1);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.FixedHeight = 0D;
            this.pnlTopRight.FixedWidth = 0D;
            this.pnlTopRight.HeightFactor = 0.56D;
            this.pnlTopRight.Location = new System.Drawing.Point(671, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Required = false;
            this.pnlTopRight.Size = new System.Drawing.Size(113, 277);
            this.pnlTopRight.TabIndex = 14;
            this.pnlTopRight.WidthFactor = 1D;
            // 
            // btnAddIntervention
            // 
            this.btnAddIntervention.AssociatedLabel = null;
            this.btnAddIntervention.AssociatedMenuName = null;
            this.btnAddIntervention.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnAddIntervention.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddIntervention.Location = new System.Drawing.Point(8, 32);
            this.btnAddIntervention.Name = "btnAddIntervention";
            this.btnAddIntervention.Required = false;
            this.btnAddIntervention.Size = new System.Drawing.Size(99, 23);
            this.btnAddIntervention.TabIndex = 10;
            this.btnAddIntervention.Click += new System.EventHandler(this.btnAddIntervention_Click);
            // 
            // btnComplete
            // 
            this.btnComplete.AssociatedLabel = null;
            this.btnComplete.AssociatedMenuName = null;
            this.btnComplete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnComplete.Location = new System.Drawing.Point(8, 182);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Required = false;
            this.btnComplete.Size = new System.Drawing.Size(99, 23);
            this.btnComplete.TabIndex = 9;
            this.btnComplete.UseVisualStyleBackColor = true;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // btnAddChild3
            // 
            this.btnAddChild3.AssociatedLabel = null;
            this.btnAddChild3.AssociatedMenuName = null;
            this.btnAddChild3.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnAddChild3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddChild3.Location = new System.Drawing.Point(8, 132);
            this.btnAddChild3.Name = "btnAddChild3";
            this.btnAddChild3.Required = false;
            this.btnAddChild3.Size = new System.Drawing.Size(99, 23);
            this.btnAddChild3.TabIndex = 5;
            this.btnAddChild3.Click += new System.EventHandler(this.btnAddChild3_Click);
            // 
            // btnAddChild2
            // 
            this.btnAddChild2.AssociatedLabel = null;
            this.btnAddChild2.AssociatedMenuName = null;
            this.btnAddChild2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnAddChild2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddChild2.Location = new System.Drawing.Point(8, 107);
            this.btnAddChild2.Name = "btnAddChild2";
            this.btnAddChild2.Required = false;
            this.btnAddChild2.Size = new System.Drawing.Size(99, 23);
            this.btnAddChild2.TabIndex = 4;
            this.btnAddChild2.Click += new System.EventHandler(this.btnAddChild2_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(8, 207);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(99, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddHighlighted
            // 
            this.btnAddHighlighted.AssociatedLabel = null;
            this.btnAddHighlighted.AssociatedMenuName = null;
            this.btnAddHighlighted.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnAddHighlighted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddHighlighted.Location = new System.Drawing.Point(8, 7);
            this.btnAddHighlighted.Name = "btnAddHighlighted";
            this.btnAddHighlighted.Required = false;
            this.btnAddHighlighted.Size = new System.Drawing.Size(99, 23);
            this.btnAddHighlighted.TabIndex = 1;
            this.btnAddHighlighted.Click += new System.EventHandler(this.btnAddHighlighted_Click);
            // 
            // btnAddChild4
            // 
            this.btnAddChild4.AssociatedLabel = null;
            this.btnAddChild4.AssociatedMenuName = null;
            this.btnAddChild4.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnAddChild4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddChild4.Location = new System.Drawing.Point(8, 157);
            this.btnAddChild4.Name = "btnAddChild4";
            this.btnAddChild4.Required = false;
            this.btnAddChild4.Size = new System.Drawing.Size(99, 23);
            this.btnAddChild4.TabIndex = 6;
            this.btnAddChild4.Click += new System.EventHandler(this.btnAddChild4_Click);
            // 
            // btnEditHighlighted
            // 
            this.btnEditHighlighted.AssociatedLabel = null;
            this.btnEditHighlighted.AssociatedMenuName = null;
            this.btnEditHighlighted.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnEditHighlighted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditHighlighted.Location = new System.Drawing.Point(8, 57);
            this.btnEditHighlighted.Name = "btnEditHighlighted";
            this.btnEditHighlighted.Required = false;
            this.btnEditHighlighted.Size = new System.Drawing.Size(99, 23);
            this.btnEditHighlighted.TabIndex = 2;
            this.btnEditHighlighted.Click += new System.EventHandler(this.btnEditHighlighted_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(8, 232);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(99, 23);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAddChild1
            // 
            this.btnAddChild1.AssociatedLabel = null;
            this.btnAddChild1.AssociatedMenuName = null;
            this.btnAddChild1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.ListItem;
            this.btnAddChild1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddChild1.Location = new System.Drawing.Point(8, 82);
            this.btnAddChild1.Name = "btnAddChild1";
            this.btnAddChild1.Required = false;
            this.btnAddChild1.Size = new System.Drawing.Size(99, 23);
            this.btnAddChild1.TabIndex = 3;
            this.btnAddChild1.Click += new System.EventHandler(this.btnAddChild1_Click);
            // 
            // pnlTopLeft
            // 
            this.pnlTopLeft.AssociatedLabel = null;
            this.pnlTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopLeft.CanGrowHorizontally = false;
            this.pnlTopLeft.CanGrowVertically = false;
            this.pnlTopLeft.Controls.Add(this.btnEditSignatures);
            this.pnlTopLeft.Controls.Add(this.btnQuickIndividualize);
            this.pnlTopLeft.Controls.Add(this.btnLaunchSNAP);
            this.pnlTopLeft.Controls.Add(this.btnLaunchReferral);
            this.pnlTopLeft.Controls.Add(this.btnLaunchRxInfo);
            this.pnlTopLeft.Controls.Add(this.cboType);
            this.pnlTopLeft.Controls.Add(this.lblTxPlanType);
            this.pnlTopLeft.Controls.Add(this.trvTxPlanItems);
            this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopLeft.FixedHeight = 0D;
            this.pnlTopLeft.FixedWidth = 0D;
            this.pnlTopLeft.HeightFactor = 1D;
            this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLeft.Name = "pnlTopLeft";
            this.pnlTopLeft.Padding = new System.Windows.Forms.Padding(8);
            this.pnlTopLeft.Required = false;
            this.pnlTopLeft.Size = new System.Drawing.Size(671, 277);
            this.pnlTopLeft.TabIndex = 15;
            this.pnlTopLeft.WidthFactor = 1D;
            // 
            // btnEditSignatures
            // 
            this.btnEditSignatures.AssociatedLabel = null;
            this.btnEditSignatures.AssociatedMenuName = null;
            this.btnEditSignatures.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnEditSignatures.FlatAppearance.BorderSize = 0;
            this.btnEditSignatures.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEditSignatures.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEditSignatures.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditSignatures.Location = new System.Drawing.Point(604, 4);
            this.btnEditSignatures.Name = "btnEditSignatures";
            this.btnEditSignatures.Required = false;
            this.btnEditSignatures.Size = new System.Drawing.Size(58, 26);
            this.btnEditSignatures.TabIndex = 8;
            this.btnEditSignatures.UseVisualStyleBackColor = true;
            this.btnEditSignatures.Click += new System.EventHandler(this.btnEditSignatures_Click);
            this.btnEditSignatures.MouseHover += new System.EventHandler(this.btnEditSignatures_MouseHover);
            // 
            // btnQuickIndividualize
            // 
            this.btnQuickIndividualize.AssociatedLabel = null;
            this.btnQuickIndividualize.AssociatedMenuName = null;
            this.btnQuickIndividualize.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnQuickIndividualize.FlatAppearance.BorderSize = 0;
            this.btnQuickIndividualize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnQuickIndividualize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnQuickIndividualize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuickIndividualize.Location = new System.Drawing.Point(548, 4);
            this.btnQuickIndividualize.Name = "btnQuickIndividualize";
            this.btnQuickIndividualize.Required = false;
            this.btnQuickIndividualize.Size = new System.Drawing.Size(58, 26);
            this.btnQuickIndividualize.TabIndex = 7;
            this.btnQuickIndividualize.UseVisualStyleBackColor = true;
            this.btnQuickIndividualize.Click += new System.EventHandler(this.btnQuickIndividualize_Click);
            this.btnQuickIndividualize.MouseHover += new System.EventHandler(this.btnQuickIndividualize_MouseHover);
            // 
            // btnLaunchSNAP
            // 
            this.btnLaunchSNAP.AssociatedLabel = null;
            this.btnLaunchSNAP.AssociatedMenuName = null;
            this.btnLaunchSNAP.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnLaunchSNAP.FlatAppearance.BorderSize = 0;
            this.btnLaunchSNAP.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchSNAP.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchSNAP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLaunchSNAP.Location = new System.Drawing.Point(484, 3);
            this.btnLaunchSNAP.Name = "btnLaunchSNAP";
            this.btnLaunchSNAP.Required = false;
            this.btnLaunchSNAP.Size = new System.Drawing.Size(58, 26);
            this.btnLaunchSNAP.TabIndex = 6;
            this.btnLaunchSNAP.UseVisualStyleBackColor = true;
            this.btnLaunchSNAP.Click += new System.EventHandler(this.btnLaunchSNAP_Click);
            this.btnLaunchSNAP.MouseHover += new System.EventHandler(this.btnLaunchSNAP_MouseHover);
            // 
            // btnLaunchReferral
            // 
            this.btnLaunchReferral.AssociatedLabel = null;
            this.btnLaunchReferral.AssociatedMenuName = null;
            this.btnLaunchReferral.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnLaunchReferral.FlatAppearance.BorderSize = 0;
            this.btnLaunchReferral.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchReferral.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchReferral.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLaunchReferral.Location = new System.Drawing.Point(422, 4);
            this.btnLaunchReferral.Name = "btnLaunchReferral";
            this.btnLaunchReferral.Required = false;
            this.btnLaunchReferral.Size = new System.Drawing.Size(58, 26);
            this.btnLaunchReferral.TabIndex = 5;
            this.btnLaunchReferral.UseVisualStyleBackColor = true;
            this.btnLaunchReferral.Click += new System.EventHandler(this.btnLaunchReferral_Click);
            this.btnLaunchReferral.MouseHover += new System.EventHandler(this.btnLaunchReferral_MouseHover);
            // 
            // btnLaunchRxInfo
            // 
            this.btnLaunchRxInfo.AssociatedLabel = null;
            this.btnLaunchRxInfo.AssociatedMenuName = null;
            this.btnLaunchRxInfo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnLaunchRxInfo.FlatAppearance.BorderSize = 0;
            this.btnLaunchRxInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchRxInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchRxInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLaunchRxInfo.Location = new System.Drawing.Point(364, 4);
            this.btnLaunchRxInfo.Name = "btnLaunchRxInfo";
            this.btnLaunchRxInfo.Required = false;
            this.btnLaunchRxInfo.Size = new System.Drawing.Size(58, 26);
            this.btnLaunchRxInfo.TabIndex = 4;
            this.btnLaunchRxInfo.UseVisualStyleBackColor = true;
            this.btnLaunchRxInfo.Click += new System.EventHandler(this.btnLaunchRxInfo_Click);
            this.btnLaunchRxInfo.MouseHover += new System.EventHandler(this.btnLaunchRxInfo_MouseHover);
            // 
            // cboType
            // 
            this.cboType.AssociatedLabel = null;
            this.cboType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.IsDirty = false;
            this.cboType.Location = new System.Drawing.Point(118, 8);
            this.cboType.Name = "cboType";
            this.cboType.Required = false;
            this.cboType.Size = new System.Drawing.Size(238, 21);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // lblTxPlanType
            // 
            this.lblTxPlanType.AssociatedLabel = null;
            this.lblTxPlanType.IsDataLabel = false;
            this.lblTxPlanType.Location = new System.Drawing.Point(9, 12);
            this.lblTxPlanType.Name = "lblTxPlanType";
            this.lblTxPlanType.Required = false;
            this.lblTxPlanType.Size = new System.Drawing.Size(113, 13);
            this.lblTxPlanType.TabIndex = 3;
            this.lblTxPlanType.Text = "Treatment Plan Type:";
            // 
            // trvTxPlanItems
            // 
            this.trvTxPlanItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trvTxPlanItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trvTxPlanItems.Location = new System.Drawing.Point(8, 33);
            this.trvTxPlanItems.Name = "trvTxPlanItems";
            this.trvTxPlanItems.Size = new System.Drawing.Size(655, 239);
            this.trvTxPlanItems.TabIndex = 2;
            this.trvTxPlanItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvTxPlanItems_AfterSelect);
            this.trvTxPlanItems.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvTxPlanItems_NodeMouseDoubleClick);
            // 
            // TxPlans2
            // 
            this.Name = "TxPlans2";
            this.Load += new System.EventHandler(this.TxPlans2_Load);
            this.pnlMain.ResumeLayout(false);
            this.pblBottom.ResumeLayout(false);
            this.tabDetails.ResumeLayout(false);
            this.tabTxPlan.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tabProblem.ResumeLayout(false);
            this.pnlProblemLeft.ResumeLayout(false);
            this.pnlProblemFill.ResumeLayout(false);
            this.tabOutcome.ResumeLayout(false);
            this.pnlOutcomeLeft.ResumeLayout(false);
            this.pnlOutcomeFill.ResumeLayout(false);
            this.tabGoal.ResumeLayout(false);
            this.pnlGoalLeft.ResumeLayout(false);
            this.pnlGoalFill.ResumeLayout(false);
            this.tabMethod.ResumeLayout(false);
            this.pblMethodLeft.ResumeLayout(false);
            this.pnlMethodFill.ResumeLayout(false);
            this.pnlMethodFill.PerformLayout();
            this.tabIntervention.ResumeLayout(false);
            this.tabCaseNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCNBillableUnits)).EndInit();
            this.tabReview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRevBUnits)).EndInit();
            this.pnlTopRight.ResumeLayout(false);
            this.pnlTopLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
