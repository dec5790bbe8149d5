using System;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Xceed.Grid;

using O2S.Components.PDF4NET;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Solsalio.Client;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Counseling;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for TxPlans.  
	/// </summary>
	public partial class TxPlans2 : MethCenteredSDIChildDoc
	{
		private NButton btnTreeTestAdd;
		private NTreeView nTreeView1;
		private NButton btnEnter;
		private NCheckBox chkViewDeleted;
		private NLabel lblRequired;
		private NButton btnCancelClose;
		private NTabControl tabDetails;
		private TabPage tabTxPlan;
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
		private NPanel pnlRight;
		private NPanel pnlTop;
		private NLabel lblPlanName;
		private NSimpleTextBox txtPlanName;
		private NStandardCombo cboFrequencyTypes;
		private NLabel lblCounselingFrequency;
		private NLabel lblTimesPer;
		private NNumericTextBox ntbCFTimes;
		private NLabel txtPatientId;
		private NLabel lblPatientId;
		private TabPage tabProblem;
		private NPanel pnlProblemLeft;
		private NStandardCombo cboProblemType;
		private NLabel lblProblem;
		private NLabel lblProblemNotes;
		private NLabel lblProblemText;
		private NSimpleTextBox txtProblemNotes;
		private NSimpleTextBox txtProblemText;
		private NPanel pnlProblemFill;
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
		private TabPage tabOutcome;
		private NPanel pnlOutcomeLeft;
		private NStandardCombo cboOutcomeType;
		private NLabel lblOutcome;
		private NSimpleTextBox txtOutcomeNotes;
		private NSimpleTextBox txtOutcomeText;
		private NLabel lblOutcomeText;
		private NLabel lblOutcomeNotes;
		private NPanel pnlOutcomeFill;
		private NStandardCombo cboOutcomeStatus;
		private NLabel lblOutcomeStatus;
		private NJanusCalendar dteOutcomeStatus;
		private NLabel lblOutcomeStatusDate;
		private TabPage tabGoal;
		private NPanel pnlGoalLeft;
		private NStandardCombo cboGoalType;
		private NLabel lblGoal;
		private NSimpleTextBox txtGoalNotes;
		private NSimpleTextBox txtGoalText;
		private NLabel lblGoalText;
		private NLabel lblGoalNotes;
		private NPanel pnlGoalFill;
		private NStandardCombo cboTerm;
		private NLabel lblTerm;
		private NStandardCombo cboDuration;
		private NLabel lblDuration;
		private NJanusCalendar dteNextReview;
		private NJanusCalendar dteTarget;
		private NLabel lblNextReviewDate;
		private NLabel lblTargetDate;
		private TabPage tabMethod;
		private NPanel pblMethodLeft;
		private NStandardCombo cboMethodType;
		private NLabel lblMethod;
		private NSimpleTextBox txtMethodNotes;
		private NSimpleTextBox txtMethodText;
		private NLabel lblMethodText;
		private NLabel lblMethodNotes;
		private NPanel pnlMethodFill;
		private NJanusCalendar dteMethodTargetDate;
		private NStandardCombo cboStaff;
		private NLabel lblStaff;
		private NLabel lblMethodTargetDate;
		private TabPage tabIntervention;
		private NStandardCombo cboInterventionType;
		private NLabel lblIntervention;
		private NSimpleTextBox txtIntervention;
		private NLabel lblInterventionText;
		private NPanel pblBottom;
		private TabPage tabCaseNote;
		private NNumericTextBox txtCNBillableUnits;
		private NStandardCombo cboNoteType;
		private NLabel lblCNNoteType;
		private NJanusCalendar dteCNEntryDate;
		private NLabel lblCNEntryDate;
		private NSimpleTextBox txtCNNote;
		private NLabel lblCNNote;
		private NButton btnCNAssociate;
		private NNumericUpDown numCNBillableUnits;
		private NLabel lblCNBillableUnits;
		private TabPage tabReview;
		private NNumericTextBox txtRevBillableUnits;
		private NJanusCalendar dteRevEntryDate;
		private NLabel lblRevEntryDate;
		private NSimpleTextBox txtRevNote;
		private NLabel lblRevEntryNote;
		private NButton btnRevAssociate;
		private NNumericUpDown numRevBUnits;
		private NLabel lblRevBUnits;
		private NLabel txtRevNoteType;
		private NLabel lblRevNoteType;
		private NPanel pnlTopRight;
		private NButton btnComplete;
		private NButton btnAddChild3;
		private NButton btnAddChild2;
		private NButton btnDelete;
		private NButton btnAddHighlighted;
		private NButton btnAddChild4;
		private NButton btnEditHighlighted;
		private NButton btnPrint;
		private NButton btnAddChild1;
		private NTreeView trvTxPlanItems;
		private NButton btnAddIntervention;
		private NPanel pnlTopLeft;
		private NButton btnLaunchSNAP;
		private NButton btnLaunchReferral;
		private NStandardCombo cboType;
		private NLabel lblTxPlanType;
		private int ReportID;
		/// <summary>
		/// When true, the plan has to be marked complete as part of finishing work on it.
		/// </summary>
		private bool requireTxPlanCompletion;
		protected CodeTable ctCodeTables;
		private TxPlanTypes PlanType;
		private NButton btnLaunchRxInfo;
		private long mlPatientId;
		private Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes _currentTxPlanNodeType;
		private DataSet _txPlanReportDefinition;
		private DataSet _txPlanSummaryReportDefinition;
		private DataSet _dsReportSignatureParams;
		/// <summary>
		/// Case-note permissions are kept separate from the plan-level add, edit and delete flags.
		/// </summary>
		private bool mbCaseNotesAddPermission;
		private bool mbCaseNotesEditPermission;
		private bool mbCaseNotesDeletePermission;
		private Mode CurrentMode;
		private bool bCurrentTxPlanComplete;
		/// <summary>
		/// The tree node that is currently selected; _currentTxPlanNodeType records which level of
		/// the plan it belongs to.
		/// </summary>
		private TreeNode _currentNode;
		private long _currentPlanID;
		private bool bCurrentTxPlanIsActive;
		private Tortara.Framework.WebAPI.Counseling.TxPlanCollection txPlanCol;
		/// <summary>
		/// Holds the mode number to return to after the tree is refreshed.
		/// </summary>
		private int refreshToMode;
		private ImageList _imgList;
		/// <summary>
		/// Records whether the tree's selection handler has run, so that code which also reacts to
		/// a click can avoid handling the same node a second time.
		/// </summary>
		private bool _afterSelectFired;
		/// <summary>
		/// One flag per tree level saying whether interventions may be added under a node of that
		/// level.
		/// </summary>
		private bool mbAllowInterventionsAtPevvoNex;
		private bool mbAllowInterventionsAtProblemLevel;
		private bool mbAllowInterventionsAtGoalLevel;
		private bool mbAllowInterventionsAtOutcomeLevel;
		private bool mbAllowInterventionsAtMethodLevel;
		private NButton btnQuickIndividualize;
		/// <summary>
		/// The mbWordsOn flags allow wording options at each level, and the mbRequireWordsOn flags
		/// that follow make that wording mandatory at the level.
		/// </summary>
		private bool mbWordsOnProblems;
		private bool mbWordsOnGoals;
		private bool mbWordsOnMethods;
		private bool mbWordsOnOutcomes;
		private bool mbRequireWordsOnProblems;
		private bool mbRequireWordsOnGoals;
		private bool mbRequireWordsOnMethods;
		private bool mbRequireWordsOnOutcomes;
		/// <summary>
		/// Holds an int setting for how review dates are calculated, not a true/false flag.
		/// </summary>
		private int mbReviewDateCalculation;
        private NLabel lblCounseling;
        private NStandardCombo cboCounselingType;
        private NButton btnEditSignatures;

        private Tortara.Framework.WebAPI.Counseling.TxPlan _currentPlan;
        private bool bRequiredFields;
        private string CLASS_NAME = "TxPlan2";
        /// <summary>
        /// Starts true so that handlers firing while the form fills its controls can tell a load
        /// apart from a user edit.
        /// </summary>
        private bool bIsLoading = true;
		#region Declarations

		/// <summary>
		/// Created with the form, so code reading the lookup lists never finds this field null,
		/// only possibly empty.
		/// </summary>
		private DataSet dsLists = new DataSet();
		/// <summary>
		/// Add, edit and delete start allowed; anything that limits the user has to clear these
		/// flags explicitly.
		/// </summary>
		private bool mbHasAddPermission = true;
		private bool mbHasEditPermission = true;
        private bool mbHasDeletePermission = true;
        #endregion

        /// <summary>
        /// Only builds the designer controls; no data is loaded here.
        /// </summary>
        public TxPlans2()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Runs on both the explicit and the finalizer path; managed members are released only when
        /// disposing is true, because from a finalizer they may already be collected. base.Dispose
        /// is always called last so the base form releases its own resources after this class's.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Events and components are disposed together, and only when the designer
				// container exists; if components is null, neither is touched and only the base
				// class disposes.
				if (components != null)
				{					
					Events.Dispose();
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Removing a handler with a freshly created delegate works because delegates compare equal
		/// when they share the same target and method. Removing a handler that was never attached
		/// does nothing, so calling this twice is harmless.
		/// </summary>
		private void UnregisterEvents(){
			// Detaching this handler lets the combo's selection be changed in code without running
			// the duration logic.
			this.cboDuration.SelectedIndexChanged -= new System.EventHandler(this.cboDuration_SelectedIndexChanged);
			this.trvTxPlanItems.NodeMouseDoubleClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvTxPlanItems_NodeMouseDoubleClick);
		}
    }
}
