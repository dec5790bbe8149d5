/*
 * Declares the controls and state fields of a Medi-Cal billing form. InitializeComponent builds
 * the layout and wires control events to handler methods of this partial class. Three group boxes
 * go into the inherited pnlMain: criteria docked Top, detail docked Bottom and billable items
 * docked Fill. The Fill box is added first because Windows Forms docks controls in reverse order
 * of addition, so it only gets the space the other two leave. Layout is suspended during setup and
 * resumed without an immediate layout pass.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Tortara.Framework.Controls;
using Xceed.Grid;
using Xceed.Grid.Persistence;
using Xceed.Editors;

using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Solsalio.Integration;


using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;



namespace Solsalio.Client {
    public partial class MediCalBilling : MethCenteredSDIChildDoc, ISolsalioForm {
        
        #region Windows Forms Variables
        
        private NLabel lblServiceCode;
        
        private NLabel lblBillingProvider;
        
        private NLabel lblBillingProgram;
        
        /// <summary>
        /// Unlike the provider combo beside it, no change event is wired here, so picking a service
        /// code triggers nothing by itself.
        /// </summary>
        private NStandardCombo cboServiceCode;
        
        /// <summary>
        /// Its SelectedIndexChanged goes to cboBillingProvider_SelectedIndexChanged, the only
        /// criteria combo with a handler.
        /// </summary>
        private NStandardCombo cboBillingProvider;
        
        private NStandardCombo cboBillingProgram;
        
        private NLabel lblMonthofService;
        
        private NLabel lblYearService;
        
        /// <summary>
        /// No items are added in InitializeComponent, so the list stays empty until other code
        /// fills it.
        /// </summary>
        private NStandardCombo cboMonthsService;
        
        private NButton btnGenerate;
        
        private NButton btnViewExisting;
        
        private NGroupBox gbBillableItems;
        
        /// <summary>
        /// Anchored on all four sides, so it stretches with the Fill group box. It uses
        /// dataRowTemplate1 for its rows and raises CurrentRowChanged and DataRowsChanged to the
        /// form's handlers.
        /// </summary>
        private NGrid grdMain;
        
        /// <summary>
        /// Fully qualified because System.Data, also imported here, has its own DataRow type, so a
        /// bare DataRow would be ambiguous.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;

        /// <summary>
        /// Added to FixedHeaderRows, so the column headers stay at the top while the rows scroll.
        /// </summary>
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        
        private NButton btnClose;
        
        private NButton btnSaveAll;
        
        private NButton btnClear;

        private NButton btnDeleteAll;
        
        private NButton btnDeleteItem;
        
        private NLabel lblTotalDollars;
        
        private NLabel lblTotalUnits;

        private NGroupBox gbBillingDetail;

        /// <summary>
        /// Fills gbBillingDetail and is the parent of every patient and claim detail control.
        /// Protected access lets derived forms reach it.
        /// </summary>
        protected NNicePanel pnlDetails;
        
        private NLabel lblclaim_id;
        
        private NLabel lblCounseloridnum;
        
        private NLabel lblDaysofService;
        
        private NLabel lblpatient_id;
        
        /// <summary>
        /// Marked Required with lblclaim_id as its associated label; that label also has its own
        /// Click handler.
        /// </summary>
        private NSimpleTextBox txtClaimId;
        
        private NStandardCombo cboDischarge;
        
        private NNumericUpDown updUnitsService;
        
        private NStandardCombo cboDiagnosticCode;
        
        private NLabel lblServiceFunction;
        
        private NLabel lblDischarge;
        
        private NLabel lblUnitsService;
        
        private NLabel lblDiagnosticCode;
        
        private NSimpleTextBox txtCounselorId;
        
        private NLabel nLabel1;
        
        /// <summary>
        /// Holds the end of the days-of-service range. The "to" label sits between it and
        /// updDaysService1, and both controls raise ValueChanged.
        /// </summary>
        private NNumericUpDown updDaysService2;
        
        private NNumericUpDown updDaysService1;
        
        /// <summary>
        /// Required, and checked on LostFocus rather than Leave, unlike the CID, counselor,
        /// good-cause and duplicate boxes.
        /// </summary>
        private NSimpleTextBox txtPatientId;
        
        private NSimpleTextBox txtDuplicate;
        
        private NSimpleTextBox txtGoodCause;
        
        private NLabel lblDuplicate;

        private NLabel lblGoodCause;
        
        /// <summary>
        /// No change event is wired, while the units up-down beside it raises ValueChanged.
        /// </summary>
        private NNumericTextBox txtDollarsClaimed;
        
        private NLabel lbldollars_claimed;
        
        private NStandardCombo cboServiceFunction;
        
        private NGroupBox gbBillingCriteria;

        #endregion

        /// <summary>
        /// A literal string, so renaming the class does not update it. Keep the two in step by
        /// hand.
        /// </summary>
        private const string CLASS_NAME = "MediCalBilling";

        private NButton btnPatientSearch;

        private Tortara.Framework.Common.CodeTable ctCodeTables;

        private DataSet dsMain;

        /// <summary>
        /// Anchored Top and Left at 60 pixels wide, sitting between the Year label and the Generate
        /// button.
        /// </summary>
        private NNumericTextBox ntxtYearService;

        /// <summary>
        /// Starts at zero, the first position, before any row is selected.
        /// </summary>
        private int currentPosition = 0;

        /// <summary>
        /// Protected so derived forms can use the same binding position.
        /// </summary>
        protected CurrencyManager cm;

        /// <summary>
        /// Protected for the same reason as the currency manager above. It holds the System.Data
        /// view of the current row.
        /// </summary>
        protected DataRowView currentRowView;

        /// <summary>
        /// Xceed grid row, not a System.Data row. The two types share the name and both namespaces
        /// are imported, so the qualifier must stay.
        /// </summary>
        private Xceed.Grid.DataRow currentRow;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private PatientInfo currentPatientInfo;

        private int currentRowNumber;

        private DataSet dsServiceFunctionRates;

        /// <summary>
        /// Two-dimensional array, null until assigned. Code must assign it before indexing, or a
        /// NullReferenceException follows.
        /// </summary>
        private double[,] rateArray;

        /// <summary>
        /// Null until assigned. Lookups before it is filled will fail.
        /// </summary>
        private Hashtable rateHash;

        private NButton btnSave;

        private NButton btnEdit;

        private NButton btnAdd;
        
        /// <summary>
        /// Created first in InitializeComponent, before any control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// False by default. It stays false until code sets it, so nothing is treated as loading
        /// right after construction.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// False by default. Any code that sets it needs to reset it afterwards, or it stays set.
        /// </summary>
        private bool isViewingOrGenerating = false;

        private NLabel lblTotalDollarsVal;

        /// <summary>
        /// Starts with empty text. It is anchored Bottom and Right with its caption, so the totals
        /// follow the group box's lower-right corner when it resizes.
        /// </summary>
        private NLabel lblTotalUnitsVal;

        /// <summary>
        /// Hidden when the form is built, and placed just right of the patient search button.
        /// </summary>
        private NLabel lblInvalidPatient;

        /// <summary>
        /// Holds a null reference until code fills it.
        /// </summary>
        protected Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;

        /// <summary>
        /// Raises SelectedValueChanged, as cboRace and cboDiagnosticCode do. The discharge and
        /// service-function combos use SelectedIndexChanged instead.
        /// </summary>
        private NStandardCombo cboGender;

        private NLabel lblGender;

        private NSimpleTextBox txtCID;

        private NLabel lblCID;

        private NStandardCombo cboRace;

        private NLabel lblRace;
        
        /// <summary>
        /// Not assigned in the constructor, so it starts as noneMode, the enum's zero value, until
        /// code sets it.
        /// </summary>
        private MediCalBilling.mode currentMode;


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MediCalBilling() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Builds the screen: the billing criteria across the top, the billable items grid with its
        /// buttons and totals, and the detail panel of the selected item along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbBillingCriteria = new NGroupBox();
            this.lblBillingProgram = new NLabel();
            this.cboBillingProgram = new NStandardCombo();
            this.lblBillingProvider = new NLabel();
            this.cboBillingProvider = new NStandardCombo();
            this.lblServiceCode = new NLabel();
            this.cboServiceCode = new NStandardCombo();
            this.lblMonthofService = new NLabel();
            this.cboMonthsService = new NStandardCombo();
            this.lblYearService = new NLabel();
            this.ntxtYearService = new NNumericTextBox();
            this.btnGenerate = new NButton();
            this.btnViewExisting = new NButton();
            this.gbBillableItems = new NGroupBox();
            this.grdMain = new NGrid();
            this.btnAdd = new NButton();
            this.btnEdit = new NButton();
            this.btnSave = new NButton();
            this.btnDeleteItem = new NButton();
            this.btnDeleteAll = new NButton();
            this.btnSaveAll = new NButton();
            this.btnClear = new NButton();
            this.btnClose = new NButton();
            this.lblTotalUnits = new NLabel();
            this.lblTotalUnitsVal = new NLabel();
            this.lblTotalDollars = new NLabel();
            this.lblTotalDollarsVal = new NLabel();
            this.gbBillingDetail = new NGroupBox();
            this.pnlDetails = new NNicePanel();
            this.lblpatient_id = new NLabel();
            this.txtPatientId = new NSimpleTextBox();
            this.btnPatientSearch = new NButton();
            this.lblInvalidPatient = new NLabel();
            this.lblCID = new NLabel();
            this.txtCID = new NSimpleTextBox();
            this.lblGender = new NLabel();
            this.cboGender = new NStandardCombo();
            this.lblRace = new NLabel();
            this.cboRace = new NStandardCombo();
            this.lblclaim_id = new NLabel();
            this.txtClaimId = new NSimpleTextBox();
            this.lblCounseloridnum = new NLabel();
            this.txtCounselorId = new NSimpleTextBox();
            this.lblServiceFunction = new NLabel();
            this.cboServiceFunction = new NStandardCombo();
            this.lblDiagnosticCode = new NLabel();
            this.cboDiagnosticCode = new NStandardCombo();
            this.lblDischarge = new NLabel();
            this.cboDischarge = new NStandardCombo();
            this.lblDaysofService = new NLabel();
            this.updDaysService1 = new NNumericUpDown();
            this.nLabel1 = new NLabel();
            this.updDaysService2 = new NNumericUpDown();
            this.lblUnitsService = new NLabel();
            this.updUnitsService = new NNumericUpDown();
            this.lbldollars_claimed = new NLabel();
            this.txtDollarsClaimed = new NNumericTextBox();
            this.lblGoodCause = new NLabel();
            this.txtGoodCause = new NSimpleTextBox();
            this.lblDuplicate = new NLabel();
            this.txtDuplicate = new NSimpleTextBox();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.SuspendLayout();
            // 
            // gbBillingCriteria
            // 
            this.gbBillingCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBillingCriteria.Size = new System.Drawing.Size(784, 85);
            this.gbBillingCriteria.Controls.Add(this.lblBillingProgram);
            this.gbBillingCriteria.Controls.Add(this.cboBillingProgram);
            this.gbBillingCriteria.Controls.Add(this.lblBillingProvider);
            this.gbBillingCriteria.Controls.Add(this.cboBillingProvider);
            this.gbBillingCriteria.Controls.Add(this.lblServiceCode);
            this.gbBillingCriteria.Controls.Add(this.cboServiceCode);
            this.gbBillingCriteria.Controls.Add(this.lblMonthofService);
            this.gbBillingCriteria.Controls.Add(this.cboMonthsService);
            this.gbBillingCriteria.Controls.Add(this.lblYearService);
            this.gbBillingCriteria.Controls.Add(this.ntxtYearService);
            this.gbBillingCriteria.Controls.Add(this.btnGenerate);
            this.gbBillingCriteria.Controls.Add(this.btnViewExisting);
            this.gbBillingCriteria.Name = "gbBillingCriteria";
            this.gbBillingCriteria.Text = "Billing Criteria";
            // 
            // lblBillingProgram
            // 
            this.lblBillingProgram.AutoSize = true;
            this.lblBillingProgram.Location = new System.Drawing.Point(10, 24);
            this.lblBillingProgram.Name = "lblBillingProgram";
            this.lblBillingProgram.Text = "Program:";
            // 
            // cboBillingProgram
            // 
            this.cboBillingProgram.Location = new System.Drawing.Point(110, 20);
            this.cboBillingProgram.Size = new System.Drawing.Size(160, 22);
            this.cboBillingProgram.Name = "cboBillingProgram";
            // 
            // lblBillingProvider
            // 
            this.lblBillingProvider.AutoSize = true;
            this.lblBillingProvider.Location = new System.Drawing.Point(280, 24);
            this.lblBillingProvider.Name = "lblBillingProvider";
            this.lblBillingProvider.Text = "Provider:";
            // 
            // cboBillingProvider
            // 
            this.cboBillingProvider.Location = new System.Drawing.Point(335, 20);
            this.cboBillingProvider.Size = new System.Drawing.Size(160, 22);
            this.cboBillingProvider.Name = "cboBillingProvider";
            this.cboBillingProvider.SelectedIndexChanged += new System.EventHandler(this.cboBillingProvider_SelectedIndexChanged);
            // 
            // lblServiceCode
            // 
            this.lblServiceCode.AutoSize = true;
            this.lblServiceCode.Location = new System.Drawing.Point(505, 24);
            this.lblServiceCode.Name = "lblServiceCode";
            this.lblServiceCode.Text = "Service Code:";
            // 
            // cboServiceCode
            // 
            this.cboServiceCode.Location = new System.Drawing.Point(580, 20);
            this.cboServiceCode.Size = new System.Drawing.Size(160, 22);
            this.cboServiceCode.Name = "cboServiceCode";
            // 
            // lblMonthofService
            // 
            this.lblMonthofService.AutoSize = true;
            this.lblMonthofService.Location = new System.Drawing.Point(10, 54);
            this.lblMonthofService.Name = "lblMonthofService";
            this.lblMonthofService.Text = "Month of Service:";
            // 
            // cboMonthsService
            // 
            this.cboMonthsService.Location = new System.Drawing.Point(110, 50);
            this.cboMonthsService.Size = new System.Drawing.Size(160, 22);
            this.cboMonthsService.Name = "cboMonthsService";
            // 
            // lblYearService
            // 
            this.lblYearService.AutoSize = true;
            this.lblYearService.Location = new System.Drawing.Point(280, 54);
            this.lblYearService.Name = "lblYearService";
            this.lblYearService.Text = "Year:";
            // 
            // ntxtYearService
            // 
            this.ntxtYearService.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ntxtYearService.Location = new System.Drawing.Point(335, 50);
            this.ntxtYearService.Size = new System.Drawing.Size(60, 22);
            this.ntxtYearService.Name = "ntxtYearService";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(405, 50);
            this.btnGenerate.Size = new System.Drawing.Size(100, 22);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Text = "&Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnViewExisting
            // 
            this.btnViewExisting.Location = new System.Drawing.Point(513, 50);
            this.btnViewExisting.Size = new System.Drawing.Size(100, 22);
            this.btnViewExisting.Name = "btnViewExisting";
            this.btnViewExisting.Text = "&View Existing";
            this.btnViewExisting.Click += new System.EventHandler(this.btnViewExisting_Click);
            // 
            // gbBillableItems
            // 
            this.gbBillableItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBillableItems.Size = new System.Drawing.Size(784, 215);
            this.gbBillableItems.Controls.Add(this.grdMain);
            this.gbBillableItems.Controls.Add(this.btnAdd);
            this.gbBillableItems.Controls.Add(this.btnEdit);
            this.gbBillableItems.Controls.Add(this.btnSave);
            this.gbBillableItems.Controls.Add(this.btnDeleteItem);
            this.gbBillableItems.Controls.Add(this.btnDeleteAll);
            this.gbBillableItems.Controls.Add(this.btnSaveAll);
            this.gbBillableItems.Controls.Add(this.btnClear);
            this.gbBillableItems.Controls.Add(this.btnClose);
            this.gbBillableItems.Controls.Add(this.lblTotalUnits);
            this.gbBillableItems.Controls.Add(this.lblTotalUnitsVal);
            this.gbBillableItems.Controls.Add(this.lblTotalDollars);
            this.gbBillableItems.Controls.Add(this.lblTotalDollarsVal);
            this.gbBillableItems.Name = "gbBillableItems";
            this.gbBillableItems.Text = "Billable Items";
            // 
            // grdMain
            // 
            this.grdMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdMain.DataRowTemplate = this.dataRowTemplate1;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.Location = new System.Drawing.Point(10, 20);
            this.grdMain.Size = new System.Drawing.Size(764, 128);
            this.grdMain.Name = "grdMain";
            this.grdMain.CurrentRowChanged += new System.EventHandler(this.grdMain_CurrentRowChanged);
            this.grdMain.DataRowsChanged += new System.EventHandler(this.grdMain_DataRowsChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnAdd.Location = new System.Drawing.Point(10, 180);
            this.btnAdd.Size = new System.Drawing.Size(90, 22);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnEdit.Location = new System.Drawing.Point(105, 180);
            this.btnEdit.Size = new System.Drawing.Size(90, 22);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSave.Location = new System.Drawing.Point(200, 180);
            this.btnSave.Size = new System.Drawing.Size(90, 22);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDeleteItem.Location = new System.Drawing.Point(295, 180);
            this.btnDeleteItem.Size = new System.Drawing.Size(90, 22);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Text = "&Delete Item";
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDeleteAll.Location = new System.Drawing.Point(390, 180);
            this.btnDeleteAll.Size = new System.Drawing.Size(90, 22);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Text = "Delete A&ll";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSaveAll.Location = new System.Drawing.Point(485, 180);
            this.btnSaveAll.Size = new System.Drawing.Size(90, 22);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Text = "Save A&ll";
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClear.Location = new System.Drawing.Point(580, 180);
            this.btnClear.Size = new System.Drawing.Size(90, 22);
            this.btnClear.Name = "btnClear";
            this.btnClear.Text = "C&lear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Location = new System.Drawing.Point(675, 180);
            this.btnClose.Size = new System.Drawing.Size(90, 22);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTotalUnits
            // 
            this.lblTotalUnits.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalUnits.AutoSize = true;
            this.lblTotalUnits.Location = new System.Drawing.Point(470, 156);
            this.lblTotalUnits.Name = "lblTotalUnits";
            this.lblTotalUnits.Text = "Total Units";
            // 
            // lblTotalUnitsVal
            // 
            this.lblTotalUnitsVal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalUnitsVal.AutoSize = true;
            this.lblTotalUnitsVal.Location = new System.Drawing.Point(540, 156);
            this.lblTotalUnitsVal.Name = "lblTotalUnitsVal";
            this.lblTotalUnitsVal.Text = "";
            // 
            // lblTotalDollars
            // 
            this.lblTotalDollars.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalDollars.AutoSize = true;
            this.lblTotalDollars.Location = new System.Drawing.Point(610, 156);
            this.lblTotalDollars.Name = "lblTotalDollars";
            this.lblTotalDollars.Text = "Total Claimed";
            // 
            // lblTotalDollarsVal
            // 
            this.lblTotalDollarsVal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalDollarsVal.AutoSize = true;
            this.lblTotalDollarsVal.Location = new System.Drawing.Point(690, 156);
            this.lblTotalDollarsVal.Name = "lblTotalDollarsVal";
            this.lblTotalDollarsVal.Text = "";
            // 
            // gbBillingDetail
            // 
            this.gbBillingDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbBillingDetail.Size = new System.Drawing.Size(784, 190);
            this.gbBillingDetail.Controls.Add(this.pnlDetails);
            this.gbBillingDetail.Name = "gbBillingDetail";
            this.gbBillingDetail.Text = "Billing Detail";
            // 
            // pnlDetails
            // 
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Controls.Add(this.lblpatient_id);
            this.pnlDetails.Controls.Add(this.txtPatientId);
            this.pnlDetails.Controls.Add(this.btnPatientSearch);
            this.pnlDetails.Controls.Add(this.lblInvalidPatient);
            this.pnlDetails.Controls.Add(this.lblCID);
            this.pnlDetails.Controls.Add(this.txtCID);
            this.pnlDetails.Controls.Add(this.lblGender);
            this.pnlDetails.Controls.Add(this.cboGender);
            this.pnlDetails.Controls.Add(this.lblRace);
            this.pnlDetails.Controls.Add(this.cboRace);
            this.pnlDetails.Controls.Add(this.lblclaim_id);
            this.pnlDetails.Controls.Add(this.txtClaimId);
            this.pnlDetails.Controls.Add(this.lblCounseloridnum);
            this.pnlDetails.Controls.Add(this.txtCounselorId);
            this.pnlDetails.Controls.Add(this.lblServiceFunction);
            this.pnlDetails.Controls.Add(this.cboServiceFunction);
            this.pnlDetails.Controls.Add(this.lblDiagnosticCode);
            this.pnlDetails.Controls.Add(this.cboDiagnosticCode);
            this.pnlDetails.Controls.Add(this.lblDischarge);
            this.pnlDetails.Controls.Add(this.cboDischarge);
            this.pnlDetails.Controls.Add(this.lblDaysofService);
            this.pnlDetails.Controls.Add(this.updDaysService1);
            this.pnlDetails.Controls.Add(this.nLabel1);
            this.pnlDetails.Controls.Add(this.updDaysService2);
            this.pnlDetails.Controls.Add(this.lblUnitsService);
            this.pnlDetails.Controls.Add(this.updUnitsService);
            this.pnlDetails.Controls.Add(this.lbldollars_claimed);
            this.pnlDetails.Controls.Add(this.txtDollarsClaimed);
            this.pnlDetails.Controls.Add(this.lblGoodCause);
            this.pnlDetails.Controls.Add(this.txtGoodCause);
            this.pnlDetails.Controls.Add(this.lblDuplicate);
            this.pnlDetails.Controls.Add(this.txtDuplicate);
            this.pnlDetails.Name = "pnlDetails";
            // 
            // lblpatient_id
            // 
            this.lblpatient_id.AutoSize = true;
            this.lblpatient_id.Location = new System.Drawing.Point(8, 12);
            this.lblpatient_id.Name = "lblpatient_id";
            this.lblpatient_id.Text = "Patient ID:";
            // 
            // txtPatientId
            // 
            this.txtPatientId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtPatientId.Location = new System.Drawing.Point(98, 8);
            this.txtPatientId.Size = new System.Drawing.Size(100, 22);
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.AssociatedLabel = this.lblpatient_id;
            this.txtPatientId.Required = true;
            this.txtPatientId.LostFocus += new System.EventHandler(this.txtPatientId_LostFocus);
            // 
            // btnPatientSearch
            // 
            this.btnPatientSearch.Location = new System.Drawing.Point(204, 8);
            this.btnPatientSearch.Size = new System.Drawing.Size(25, 22);
            this.btnPatientSearch.Name = "btnPatientSearch";
            this.btnPatientSearch.Text = "...";
            this.btnPatientSearch.Click += new System.EventHandler(this.btnPatientSearch_Click);
            // 
            // lblInvalidPatient
            // 
            this.lblInvalidPatient.AutoSize = true;
            this.lblInvalidPatient.Location = new System.Drawing.Point(235, 12);
            this.lblInvalidPatient.Name = "lblInvalidPatient";
            this.lblInvalidPatient.Text = "Invalid Patient";
            this.lblInvalidPatient.Visible = false;
            // 
            // lblCID
            // 
            this.lblCID.AutoSize = true;
            this.lblCID.Location = new System.Drawing.Point(508, 12);
            this.lblCID.Name = "lblCID";
            this.lblCID.Text = "CID:";
            // 
            // txtCID
            // 
            this.txtCID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtCID.Location = new System.Drawing.Point(598, 8);
            this.txtCID.Size = new System.Drawing.Size(120, 22);
            this.txtCID.Name = "txtCID";
            this.txtCID.Leave += new System.EventHandler(this.txtCID_Leave);
            // 
            // lblGender
            // 
            this.lblGender.AutoSize = true;
            this.lblGender.Location = new System.Drawing.Point(8, 42);
            this.lblGender.Name = "lblGender";
            this.lblGender.Text = "Gender:";
            // 
            // cboGender
            // 
            this.cboGender.Location = new System.Drawing.Point(98, 38);
            this.cboGender.Size = new System.Drawing.Size(150, 22);
            this.cboGender.Name = "cboGender";
            this.cboGender.SelectedValueChanged += new System.EventHandler(this.cboGender_SelectedValueChanged);
            // 
            // lblRace
            // 
            this.lblRace.AutoSize = true;
            this.lblRace.Location = new System.Drawing.Point(258, 42);
            this.lblRace.Name = "lblRace";
            this.lblRace.Text = "Race:";
            // 
            // cboRace
            // 
            this.cboRace.Location = new System.Drawing.Point(348, 38);
            this.cboRace.Size = new System.Drawing.Size(150, 22);
            this.cboRace.Name = "cboRace";
            this.cboRace.SelectedValueChanged += new System.EventHandler(this.cboRace_SelectedValueChanged);
            // 
            // lblclaim_id
            // 
            this.lblclaim_id.AutoSize = true;
            this.lblclaim_id.Location = new System.Drawing.Point(508, 42);
            this.lblclaim_id.Name = "lblclaim_id";
            this.lblclaim_id.Text = "Claim ID:";
            this.lblclaim_id.Click += new System.EventHandler(this.lblclaim_id_Click);
            // 
            // txtClaimId
            // 
            this.txtClaimId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtClaimId.Location = new System.Drawing.Point(598, 38);
            this.txtClaimId.Size = new System.Drawing.Size(120, 22);
            this.txtClaimId.Name = "txtClaimId";
            this.txtClaimId.AssociatedLabel = this.lblclaim_id;
            this.txtClaimId.Required = true;
            // 
            // lblCounseloridnum
            // 
            this.lblCounseloridnum.AutoSize = true;
            this.lblCounseloridnum.Location = new System.Drawing.Point(8, 72);
            this.lblCounseloridnum.Name = "lblCounseloridnum";
            this.lblCounseloridnum.Text = "Counselor ID:";
            // 
            // txtCounselorId
            // 
            this.txtCounselorId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtCounselorId.Location = new System.Drawing.Point(98, 68);
            this.txtCounselorId.Size = new System.Drawing.Size(100, 22);
            this.txtCounselorId.Name = "txtCounselorId";
            this.txtCounselorId.Leave += new System.EventHandler(this.txtCounselorId_Leave);
            // 
            // lblServiceFunction
            // 
            this.lblServiceFunction.AutoSize = true;
            this.lblServiceFunction.Location = new System.Drawing.Point(258, 72);
            this.lblServiceFunction.Name = "lblServiceFunction";
            this.lblServiceFunction.Text = "Service Function:";
            // 
            // cboServiceFunction
            // 
            this.cboServiceFunction.Location = new System.Drawing.Point(348, 68);
            this.cboServiceFunction.Size = new System.Drawing.Size(150, 22);
            this.cboServiceFunction.Name = "cboServiceFunction";
            this.cboServiceFunction.SelectedIndexChanged += new System.EventHandler(this.cboServiceFunction_SelectedIndexChanged);
            // 
            // lblDiagnosticCode
            // 
            this.lblDiagnosticCode.AutoSize = true;
            this.lblDiagnosticCode.Location = new System.Drawing.Point(508, 72);
            this.lblDiagnosticCode.Name = "lblDiagnosticCode";
            this.lblDiagnosticCode.Text = "Diagnostic Code:";
            // 
            // cboDiagnosticCode
            // 
            this.cboDiagnosticCode.Location = new System.Drawing.Point(598, 68);
            this.cboDiagnosticCode.Size = new System.Drawing.Size(150, 22);
            this.cboDiagnosticCode.Name = "cboDiagnosticCode";
            this.cboDiagnosticCode.SelectedValueChanged += new System.EventHandler(this.cboDiagnosticCode_SelectedValueChanged);
            // 
            // lblDischarge
            // 
            this.lblDischarge.AutoSize = true;
            this.lblDischarge.Location = new System.Drawing.Point(8, 102);
            this.lblDischarge.Name = "lblDischarge";
            this.lblDischarge.Text = "Discharge:";
            // 
            // cboDischarge
            // 
            this.cboDischarge.Location = new System.Drawing.Point(98, 98);
            this.cboDischarge.Size = new System.Drawing.Size(150, 22);
            this.cboDischarge.Name = "cboDischarge";
            this.cboDischarge.SelectedIndexChanged += new System.EventHandler(this.cboDischarge_SelectedIndexChanged);
            // 
            // lblDaysofService
            // 
            this.lblDaysofService.AutoSize = true;
            this.lblDaysofService.Location = new System.Drawing.Point(258, 102);
            this.lblDaysofService.Name = "lblDaysofService";
            this.lblDaysofService.Text = "Days of Service:";
            // 
            // updDaysService1
            // 
            this.updDaysService1.Location = new System.Drawing.Point(348, 98);
            this.updDaysService1.Size = new System.Drawing.Size(50, 22);
            this.updDaysService1.Name = "updDaysService1";
            this.updDaysService1.ValueChanged += new System.EventHandler(this.updDaysService1_ValueChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AutoSize = true;
            this.nLabel1.Location = new System.Drawing.Point(404, 102);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Text = "to";
            // 
            // updDaysService2
            // 
            this.updDaysService2.Location = new System.Drawing.Point(424, 98);
            this.updDaysService2.Size = new System.Drawing.Size(50, 22);
            this.updDaysService2.Name = "updDaysService2";
            this.updDaysService2.ValueChanged += new System.EventHandler(this.updDaysService2_ValueChanged);
            // 
            // lblUnitsService
            // 
            this.lblUnitsService.AutoSize = true;
            this.lblUnitsService.Location = new System.Drawing.Point(8, 132);
            this.lblUnitsService.Name = "lblUnitsService";
            this.lblUnitsService.Text = "Units of Service:";
            // 
            // updUnitsService
            // 
            this.updUnitsService.Location = new System.Drawing.Point(98, 128);
            this.updUnitsService.Size = new System.Drawing.Size(50, 22);
            this.updUnitsService.Name = "updUnitsService";
            this.updUnitsService.ValueChanged += new System.EventHandler(this.updUnitsService_ValueChanged);
            // 
            // lbldollars_claimed
            // 
            this.lbldollars_claimed.AutoSize = true;
            this.lbldollars_claimed.Location = new System.Drawing.Point(258, 132);
            this.lbldollars_claimed.Name = "lbldollars_claimed";
            this.lbldollars_claimed.Text = "$ Claimed:";
            // 
            // txtDollarsClaimed
            // 
            this.txtDollarsClaimed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtDollarsClaimed.Location = new System.Drawing.Point(348, 128);
            this.txtDollarsClaimed.Size = new System.Drawing.Size(70, 22);
            this.txtDollarsClaimed.Name = "txtDollarsClaimed";
            // 
            // lblGoodCause
            // 
            this.lblGoodCause.AutoSize = true;
            this.lblGoodCause.Location = new System.Drawing.Point(508, 132);
            this.lblGoodCause.Name = "lblGoodCause";
            this.lblGoodCause.Text = "Good Cause:";
            // 
            // txtGoodCause
            // 
            this.txtGoodCause.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtGoodCause.Location = new System.Drawing.Point(598, 128);
            this.txtGoodCause.Size = new System.Drawing.Size(40, 22);
            this.txtGoodCause.Name = "txtGoodCause";
            this.txtGoodCause.Leave += new System.EventHandler(this.txtGoodCause_Leave);
            // 
            // lblDuplicate
            // 
            this.lblDuplicate.AutoSize = true;
            this.lblDuplicate.Location = new System.Drawing.Point(648, 132);
            this.lblDuplicate.Name = "lblDuplicate";
            this.lblDuplicate.Text = "Duplicate:";
            // 
            // txtDuplicate
            // 
            this.txtDuplicate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.txtDuplicate.Location = new System.Drawing.Point(710, 128);
            this.txtDuplicate.Size = new System.Drawing.Size(40, 22);
            this.txtDuplicate.Name = "txtDuplicate";
            this.txtDuplicate.Leave += new System.EventHandler(this.txtDuplicate_Leave);
            // 
            // MediCalBilling
            // 
            this.ClientSize = new System.Drawing.Size(788, 494);
            this.pnlMain.Controls.Add(this.gbBillableItems);
            this.pnlMain.Controls.Add(this.gbBillingDetail);
            this.pnlMain.Controls.Add(this.gbBillingCriteria);
            this.Name = "MediCalBilling";
            this.Text = "Medi-Cal Billing";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Starts at 1 and is an int, not a value of the mode enum, so it does not follow changes
        /// to that enum.
        /// </summary>
        private int _RegionMode = 1;
    }
}
