/*
 * Declares the state of a Windows Forms document window that pairs a patient grid with tabbed
 * detail pages: patient info, drug screens, flags, pending orders, treatment plan goals, dosing
 * history and scheduled events, each with its own grid and buttons. The constructor runs
 * InitializeComponent first and only then hides the group-by row, so that row must exist by the
 * time the constructor reaches that line. Besides the controls, fields hold refresh and loading
 * flags, a paging position and fixed per-grid column counts, all starting from set values. Dispose
 * releases the components container before handing off to the base cleanup.
 */
#region Namespaces

using Solsalio.Common;

using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using static Tortara.Framework.Common.Forms.Grid;
using Tortara.Framework.Report;
using Telerik.WinControls.Export;
using System.Windows.Interop;
using Telerik.WinControls.UI;


#endregion Namespaces

namespace Solsalio.Client {
	/// <summary>
	/// Summary description for DailyActivities.
	/// </summary>
	public partial class DailyActivities : MethCenteredSDIChildDoc, ISolsalioForm {
		#region Fields

		/// <summary>
		/// Each control field below starts as null. In the constructor, InitializeComponent runs
		/// before any other statement, so code in the constructor body must not use these fields
		/// before that call.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pnlTop;
		private Tortara.Framework.Controls.NPanel pnlBottom;
		private Tortara.Framework.Controls.NPanel pnlFill;
		private Tortara.Framework.Controls.NGrid grdPatients;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Tortara.Framework.Controls.NLabel lblCounselor;
		private Tortara.Framework.Controls.NStandardCombo nStandardCombo1;
		private Tortara.Framework.Controls.NCheckBox chkIncludeInactive;
		private Tortara.Framework.Controls.NButton btnCaseNotes;
		private Tortara.Framework.Controls.NButton btnProfile;
		private Tortara.Framework.Controls.NTabControl tabDetails;
		private System.Windows.Forms.TabPage tabPatientInfo;
		private System.Windows.Forms.TabPage tabDrugScreenResults;
		private System.Windows.Forms.TabPage tabCurrentFlags;
		private System.Windows.Forms.TabPage tabPendingOrders;
		private System.Windows.Forms.TabPage tabTxPlanGoals;
		private System.Windows.Forms.TabPage tabDosingHistory;
		private Tortara.Framework.Controls.NButton btnClose;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Tortara.Framework.Controls.NButton btnAddDrugScreen;
		private Tortara.Framework.Controls.NButton btnEditDrugScreen;
		private Tortara.Framework.Controls.NButton btnDeleteDrugScreen;
		private Tortara.Framework.Controls.NGrid grdDrugScreenResults;
		private Tortara.Framework.Controls.NGrid grdCurrentFlags;
		private Xceed.Grid.ColumnManagerRow columnManagerRow3;
		private Xceed.Grid.DataRow dataRowTemplate3;
		private Tortara.Framework.Controls.NButton btnAddFlag;
		private Tortara.Framework.Controls.NButton btnEditFlag;
		private Tortara.Framework.Controls.NButton btnDeleteFlag;


		private Tortara.Framework.WebAPI.Shared.FlagCollection FlagsCollection;
		private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo;
		protected Tortara.Framework.Common.CodeTable ctCodeTables;

		private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
		/// <summary>
		/// Starts at 0 because it has no initializer, and keeps that value until something assigns
		/// it.
		/// </summary>
		private int mlPatientId;
		private bool form_loading;
		/// <summary>
		/// These refresh flags have no initializer, so each one starts false. The mbNeedsRefresh
		/// field further down starts true instead.
		/// </summary>
		private bool mbRefreshPatientInfo;
		private bool mbRefreshDrugScreenResults;
		private bool mbRefreshCurrentFlags;
		private bool mbRefreshPendingOrders;
		private bool mbRefreshTxPlanGoals;
		private bool mbRefreshDosingHistory;
		private bool mbRefreshScheduledEvents;

		private bool currentIsInactive;
		private System.Windows.Forms.CurrencyManager cmScheduler;
		protected System.Data.DataRowView currentRowSchedulerView;
		/// <summary>
		/// Starts null. SchedEventItemInfoCollections, whose name differs only in case and plural,
		/// is a separate field that starts as an empty collection.
		/// </summary>
		private Tortara.Framework.WebAPI.Shared.Scheduler.SchedEventItemInfoCollection schedEventItemInfoCollection;

		private ImageViewer dsDocCellImageViewer;
		private ImageViewer dsAcceptCellImageViewer;
		private System.Data.DataSet dsDosingHistory;
		private NGrid grdTxPlanGoals;
		private Xceed.Grid.ColumnManagerRow columnManagerRow4;
		private Xceed.Grid.DataRow dataRowTemplate4;
		private Xceed.Grid.GroupByRow groupByRow1;
		private NGrid grdPendingOrders;
		private Xceed.Grid.ColumnManagerRow columnManagerRow5;
		private Xceed.Grid.DataRow dataRowTemplate5;
		private NLabel lblIntakeDate;
		private NLabel lblIntakeDose;
		private NLabel lblCurrentDose;
		private NLabel lblMaxDose;
		private NLabel lblLastDoseDate;
		private NLabel lblLastDoseAmount;
		private NLabel lblLastDoseTakeouts;
		private NLabel lblNoOfPendingOrders;
		private NLabel lblNoOfFlags;
		private NLabel lblDosingScheduleType;
		private NLabel lblCurrentPhase;
		private NLabel lblNextReviewDate;
		private NLabel lblNextPhysicalDate;
		private NLabel lblReturnDate;
		private NLabel lblAbsentDays;
		private NLabel lblLastUrinalysisDate;
		private NLabel lblCurrentPatientBalance;
		private NLabel lblCurrentInsuranceBalance;
		private NButton btnAddOrder;
		private NButton btnEditOrder;
		private NButton btnViewOrder;
		private NButton btnDeletOrder;
		private NButton btnEditPlan;
		private NCheckBox chkSunday;
		private NCheckBox chkMonday;
		private NCheckBox chkTuesday;
		private NCheckBox chkWednesday;
		private NCheckBox chkThursday;
		private NCheckBox chkFriday;
		private NCheckBox chkSaturday;
		private NLabel txtIntakeDose;
		private NLabel txtCurrentDose;
		private NLabel txtMaxDose;
		private NLabel txtLastDoseAmount;
		private NLabel txtLastDoseTakeout;
		private NLabel txtNoOfPendingOrders;
		private NLabel txtNoOfFlags;
		private NLabel txtDosingScheduleType;
		private NLabel txtCurrentPhase;
		private NLabel txtAbsentDays;
		private NLabel txtCurrentPatientBalance;
		private NLabel txtCurrentInsuranceBalance;
		private NLabel dteIntakeDate;
		private NLabel dteLastDoseDate;
		private NLabel dteNextReviewDate;
		private NLabel dteNextPhysicalDate;
		private NLabel dteLastUrinalysisDate;
		private NLabel dteReturnDate;
		private NPictureBox imgPhoto;
		private NLabel lblTotalPatients;
		private NLabel txtTotalPatientsListed;
		private NButton btnEditTxPlan;
		private NGroupBox grpDosingSchedule;
		private TabPage tabScheduledEvents;
		private NGrid grdScheduledEvents;
		private Xceed.Grid.ColumnManagerRow columnManagerRow6;
		private Xceed.Grid.DataRow dataRowTemplate6;
		private NButton btnAddEvent;
		private NPanel pnlGrid;
		private NGroupBox grpGrid;
		private NGrid grdDosingHistory;

		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow7;
		private NLinkLabel linkNext;
		private NLinkLabel linkPrevious;
		private NLabel lblCounselorSelect;
		private NStandardCombo cboCounselorSelect;
		protected NCheckBox chkShowGroupByRow;
		private NButton btnEditEvent;
		private NLabel lblLatestReadmitDate;
		private NLabel dteLatestReadmitDate;
		private NLabel dteTimeInTreatment;
		private NLabel lblTimeInTreatment;
		private Button btnComplete;
		private Button btnDelete;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NButton btnDeleteEvent;
		private NButton bntCompleteEvent;
		private NButton btnUpdateStatus;
		private NLabel lblCurrentPayerVal;
		private NLabel lblCurrentPayer;
		private NButton btnCheckIn;
		private TabPage tabPage1;
		private DocumentManager docManager;

		/// <summary>
		/// This is an instance field rather than a const, so every form instance carries its own
		/// copy of the string.
		/// </summary>
		private string CLASS_NAME = "DailyActivities";
		private SchedEventItemInfoCollection SchedEventItemInfoCollections = new SchedEventItemInfoCollection();
		/// <summary>
		/// DateTime.Now.Date takes the local clock and keeps only the day, setting the time to
		/// midnight. For example, an instance created at 14:35 gets 00:00 of that same day. The
		/// value is taken once, when the instance is created, and does not move forward if the form
		/// stays open past midnight.
		/// </summary>
		private DateTime _dosed_date = DateTime.Now.Date;
		/// <summary>
		/// Paging starts at the first page with currentPage set to 1, so the numbering is
		/// one-based. The page size is 60.
		/// </summary>
		private int currentPage = 1;
		private int pageSize = 60;

		/// <summary>
		/// Both flags are true from the moment the instance is created, before the constructor body
		/// runs.
		/// </summary>
		private bool mbLoading = true;
		private bool mbNeedsRefresh = true;

		/// <summary>
		/// This is a non-generic ArrayList, so it stores its items as object and code reading them
		/// back has to cast them.
		/// </summary>
		ArrayList arrayParameters = new ArrayList();
		private NLabel lblPageInfo;
		private ImageViewer cellDoseChangeDirection;
		/// <summary>
		/// These column counts are literal values fixed when the instance is created. Nothing in
		/// this code derives them from the grids, so they must be kept in step with the grids by
		/// hand.
		/// </summary>
		private int gridScheduledEventsColumnsCount = 62;
		private int gridDrugScreenResultsColumnsCount = 43;
		private int gridCurrentFlagsColumnsCount = 17;
		private int gridDosingHistoryColumnsCount = 19;
		private int gridTxPlanGoalsColumnsCount = 10;
		private int gridPatientsColumnsCount = 20;
		private int gridPendingOrdersColumnsCount = 11;


		#endregion Fields

		/// <summary>
		/// Builds the form. The group-by row can only be hidden after InitializeComponent has run,
		/// so these two steps must stay in this order.
		/// </summary>
		public DailyActivities() {
			InitializeComponent();
			((Xceed.Grid.GridElement)groupByRow1).Visible = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// disposing is false on the finalizer path, and in that case managed objects must not
			// be touched. components may also be null, which is why it is checked before use.
			if (disposing && components != null) {
				components.Dispose();
			}
			// The base Dispose is called whether or not the container was released, so the form's
			// own cleanup always runs.
			base.Dispose(disposing);
		}

	}
}
