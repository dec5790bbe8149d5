/*
 * Declares one part of a partial form class built on MethCenteredSDIChildDoc and implementing
 * ISolsalioForm: control fields for a top filter area, a results grid, a details editor and button
 * panels, plus the data and state fields the form's methods share. The constructor only calls
 * InitializeComponent. None of the fields here has an initializer except the two collections, so
 * each starts at its type's default until code assigns it.
 */
#region using directives

using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AuthorizeNet.Utility;
using Janus.Windows.GridEX;
using Solsalio.Client.Pump;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Fonts;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Billing.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;

#endregion

namespace Solsalio.Client {
	public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm {
		/// <summary>
		/// Being private const, this value is copied into each use at compile time and can't be
		/// changed at run time or reached from outside this class.
		/// </summary>
		private const int BS_COMPLETED_DOCUMENT = 13;
		/// <summary>
		/// Also a compile-time private constant, so the same rules hold as for the one above.
		/// </summary>
		private const int ID_SVC_PROVIDED_BY = 3;
		private Tortara.Framework.Common.CodeTable ctCodeTables;
		private Tortara.Framework.Controls.NPanel pnlNewEditDelete;
		private Tortara.Framework.Controls.NButton btnDelete;
		private Tortara.Framework.Controls.NButton btnEdit;
		private Tortara.Framework.Controls.NButton btnNew;
		private Tortara.Framework.Controls.NButton btnPrint;
		protected Tortara.Framework.Controls.NNicePanel pnlDetails;
		private Tortara.Framework.Controls.NPanel pnlEnterCancel;
		private Tortara.Framework.Controls.NLabel lblRequired;
		private Tortara.Framework.Controls.NButton btnSave;
		protected Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NGrid grdDetails;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Tortara.Framework.Controls.NNumericTextBox ntxtPayerRate;
		private Tortara.Framework.Controls.NLabel lblRate;
		private Tortara.Framework.Controls.NSimpleTextBox txtProcedureCode;
		private Tortara.Framework.Controls.NLabel lblProcedureCode;
		private Tortara.Framework.Controls.NStandardCombo cboServiceType;
		private Tortara.Framework.Controls.NLabel lblServiceType;
		private Tortara.Framework.Controls.NStandardCombo cboBillableService;
		private Tortara.Framework.Controls.NLabel lblBillableService;
		private Tortara.Framework.Controls.NStandardCombo cboBillingPayer;
		private Tortara.Framework.Controls.NLabel lblBillingPayer;
		protected Tortara.Framework.Controls.NPanel pnlTop;
		/// <summary>
		/// Protected and uninitialized, so it stays null until assigned, and subclasses can read or
		/// replace it.
		/// </summary>
		protected ColumnInfo[] columnInfo;
		private Tortara.Framework.Controls.NSimpleTextBox txtModifier;
		private Tortara.Framework.Controls.NLabel lblModifier;
		private Tortara.Framework.Controls.NStandardCombo cboRenderingProviderType;
		private Tortara.Framework.Controls.NLabel lblProviderType;
		private Tortara.Framework.Controls.NStandardCombo cboThirdPartyProviders;
		private Tortara.Framework.Controls.NLabel lblRenderingProviders;
		private Tortara.Framework.Controls.NNumericTextBox ntxtPatientRate;
		private Tortara.Framework.Controls.NLabel lblPatientRate;
		private Tortara.Framework.Controls.NNumericTextBox ntxtCopayAmt;
		private Tortara.Framework.Controls.NLabel lblCopay;
		private Tortara.Framework.Controls.NStandardCombo cboWeeklyChargeDay;
		private Tortara.Framework.Controls.NCheckBox chkIncludePtResponsibility;
		private Tortara.Framework.Controls.NJanusCalendar dteEffectiveTo;
		private Tortara.Framework.Controls.NJanusCalendar dteEffectiveOn;
		private Tortara.Framework.Controls.NLabel lblEffectiveTo;
		private Tortara.Framework.Controls.NLabel lblEffectiveOn;
		private Tortara.Framework.Controls.NLabel lblChargeDay;
		private Tortara.Framework.Controls.NStandardCombo cboChargeOption;
		private Tortara.Framework.Controls.NLabel lblChargeOption;
		private Tortara.Framework.Controls.NLabel nLabel5;
		private Tortara.Framework.Controls.NNumericUpDown nudMonthlyChargeDay;
		private Tortara.Framework.Controls.NSimpleTextBox txtServiceName;
		private Tortara.Framework.Controls.NLabel lblName;
		private Tortara.Framework.Controls.NLabel lblPerVisitCopay;
		private Tortara.Framework.Controls.NCheckBox chkPerVisitCopay;
		private Tortara.Framework.Controls.NStandardCombo cboSrvLinePolicy;
		private Tortara.Framework.Controls.NLabel lblSrvLinePolicy;
		private Tortara.Framework.Controls.NLabel lblSrvFacility;
		private Tortara.Framework.Controls.NStandardCombo cboSrvFacility;
		private Tortara.Framework.Controls.NLabel lblNote;
		private Tortara.Framework.Controls.NStandardCombo cboNoteQualifier;
		private Tortara.Framework.Controls.NLabel lblNoteQualifier;
		private Tortara.Framework.Controls.NSimpleTextBox txtLineNote;
		private Tortara.Framework.Controls.NButton btnMore;
		private Tortara.Framework.Controls.NGroupBox gbDxCode;
		private Tortara.Framework.Controls.NStandardCombo cboDiagnosisCode;
		private Tortara.Framework.Controls.NRadioButton rbICD10;
		private Tortara.Framework.Controls.NRadioButton rbICD9;
		private Tortara.Framework.Controls.NLabel lblDiagnosisCode;
		private Tortara.Framework.Controls.NLabel lblServiceTypeFilter;
		private Tortara.Framework.Controls.NLabel lblPayerNameFilter;
		private Tortara.Framework.Controls.NCheckBox chkCurrentServices;
		private Tortara.Framework.Controls.NStandardCombo cboServiceTypeFilter;
		private Tortara.Framework.Controls.NStandardCombo cboPayerNameFilter;
		private Tortara.Framework.Controls.NButton btnClone;
		/// <summary>
		/// Starts false, like every bool field here.
		/// </summary>
		private bool _isLoading;
		/// <summary>
		/// An enum field with no initializer starts at the enum's zero value, whether or not
		/// displayModes names a member for zero.
		/// </summary>
		private displayModes displayMode;
		private PopupDialog popupForm;

		/// <summary>
		/// Any code can read this, but only this class can set it, and it reads 0 until then.
		/// </summary>
		public int ReportID { get; private set; }

		protected bool requiredFieldIsNull;

		/// <summary>
		/// Protected, so a subclass can change the mode as well as this class; it starts at the
		/// FormModes zero value.
		/// </summary>
		protected FormModes currentMode;
		/// <summary>
		/// Starts at 0 until a count is stored.
		/// </summary>
		protected int _gridColumnCount;

		/// <summary>
		/// A mutable instance field rather than a const, so each form holds its own copy and code
		/// in this class could reassign it.
		/// </summary>
		private string CLASS_NAME = "BillingServices";

		/// <summary>
		/// Starts null, as does the field below.
		/// </summary>
		private DataSet _reportDefinition;
		private DataSet _dsReportSignatureParams;

		/// <summary>
		/// Created with the form, so it is an empty DataSet rather than null before any data
		/// arrives. It is not readonly, though, so it can still be replaced.
		/// </summary>
		private DataSet _dsBillingServices = new DataSet();
		/// <summary>
		/// Null until a billable service is picked or assigned.
		/// </summary>
		private BillingBillableService _selectedBillableService;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NLabel lblBillableServiceFilter;
		private Tortara.Framework.Controls.NStandardCombo cboBillableServiceFilter;
		/// <summary>
		/// An untyped ArrayList, so items come out as object and must be cast back by whoever reads
		/// them.
		/// </summary>
		private ArrayList _arrayParameters = new ArrayList();
		/// <summary>
		/// Unlike the DataSet above, this list starts null, so code must assign it before
		/// enumerating it.
		/// </summary>
		private List<BillingBillableService> _unFilteredBillableServiceList;
		private Tortara.Framework.Controls.NLabel lblMode;
		private Tortara.Framework.Controls.NButton btnLinkService;
		private Tortara.Framework.Controls.NButton btnNewServiceTypes;
		private List<BillableServiceHdrDesc> _billableServiceComboList;
		private List<BillableServiceDtlDesc> _billableServiceTypesComboList;
		/// <summary>
		/// These three indexes start at 0, which is the first item of a combo list and not the -1
		/// that usually means no selection.
		/// </summary>
		private int _lastGoodPayerIndex;
		private int _lastGoodServiceIndex;
		private int _lastGoodServiceTypeIndex;
		/// <summary>
		/// Starts false, like the other bool fields.
		/// </summary>
		private bool _lastGoodUseCurrentValue;
		private Tortara.Framework.Controls.NSimpleTextBox txtRevenueCode;
		private Tortara.Framework.Controls.NLabel lblRevenueCode;
		/// <summary>
		/// Starts at whichever OpModes value equals zero.
		/// </summary>
		private OpModes _currentOpMode;

		/// <summary>
		/// The control fields get no value in this part of the class, so they stay null until
		/// something assigns them.
		/// </summary>
		public BillingServices() {
			InitializeComponent();
		}
	}
}
