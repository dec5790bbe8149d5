/*
 * Partial form class holding the state for a tree-based plan editor: loaded collections, the
 * current plan and node, permission flags, feature toggles and report datasets. The constructor
 * only builds the controls. Disposal releases the handler list and the component container.
 * UnregisterEvents detaches the duration-combo and tree double-click handlers.
 */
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
		private int ReportID;
		private bool requireTxPlanCompletion;
		protected CodeTable ctCodeTables;
		private TxPlanTypes PlanType;
		private long mlPatientId;
		private Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes _currentTxPlanNodeType;
		private DataSet _txPlanReportDefinition;
		private DataSet _txPlanSummaryReportDefinition;
		private DataSet _dsReportSignatureParams;
		private bool mbCaseNotesAddPermission;
		private bool mbCaseNotesEditPermission;
		private bool mbCaseNotesDeletePermission;
		private Mode CurrentMode;
		private bool bCurrentTxPlanComplete;
		private TreeNode _currentNode;
		private long _currentPlanID;
		private bool bCurrentTxPlanIsActive;
		private Tortara.Framework.WebAPI.Counseling.TxPlanCollection txPlanCol;
		private int refreshToMode;
		private ImageList _imgList;
		private bool _afterSelectFired;
		private bool mbAllowInterventionsAtPevvoNex;
		private bool mbAllowInterventionsAtProblemLevel;
		private bool mbAllowInterventionsAtGoalLevel;
		private bool mbAllowInterventionsAtOutcomeLevel;
		private bool mbAllowInterventionsAtMethodLevel;
		private bool mbWordsOnProblems;
		private bool mbWordsOnGoals;
		private bool mbWordsOnMethods;
		private bool mbWordsOnOutcomes;
		private bool mbRequireWordsOnProblems;
		private bool mbRequireWordsOnGoals;
		private bool mbRequireWordsOnMethods;
		private bool mbRequireWordsOnOutcomes;
		private int mbReviewDateCalculation;

        private Tortara.Framework.WebAPI.Counseling.TxPlan _currentPlan;
        private bool bRequiredFields;
        private string CLASS_NAME = "TxPlan2";
        /// <summary>
        /// Starts true so code can tell the initial load apart from later user edits.
        /// </summary>
        private bool bIsLoading = true;
		#region Declarations

		private DataSet dsLists = new DataSet();
		/// <summary>
		/// The three permission flags default to true and stay so until something lowers them.
		/// </summary>
		private bool mbHasAddPermission = true;
		private bool mbHasEditPermission = true;
        private bool mbHasDeletePermission = true;
        #endregion

        public TxPlans2()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
		{
			// Managed members are released only on an explicit Dispose call, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{					
					// Events is disposed only inside the components null check, so a form without
					// a component container skips it.
					Events.Dispose();
					components.Dispose();
				}
			}
			// The base class is disposed in both paths so its own resources are released either
			// way.
			base.Dispose(disposing);
		}

		private void UnregisterEvents(){
			// Removing a newly created delegate works because delegates compare by target and
			// method, and removing a handler that isn't attached does nothing.
			this.cboDuration.SelectedIndexChanged -= new System.EventHandler(this.cboDuration_SelectedIndexChanged);
			this.trvTxPlanItems.NodeMouseDoubleClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvTxPlanItems_NodeMouseDoubleClick);
		}
    }
}
