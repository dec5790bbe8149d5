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
        
        private NStandardCombo cboServiceCode;
        
        private NStandardCombo cboBillingProvider;
        
        private NStandardCombo cboBillingProgram;
        
        private NLabel lblMonthofService;
        
        private NLabel lblYearService;
        
        private NStandardCombo cboMonthsService;
        
        private NButton btnGenerate;
        
        private NButton btnViewExisting;
        
        private NGroupBox gbBillableItems;
        
        private NGrid grdMain;
        
        /// <summary>
        /// Fully qualified because System.Data, also imported here, has its own DataRow type, so a
        /// bare DataRow would be ambiguous.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;

        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        
        private NButton btnClose;
        
        private NButton btnSaveAll;
        
        private NButton btnClear;

        private NButton btnDeleteAll;
        
        private NButton btnDeleteItem;
        
        private NLabel lblTotalDollars;
        
        private NLabel lblTotalUnits;

        private NGroupBox gbBillingDetail;

        protected NNicePanel pnlDetails;
        
        private NLabel lblclaim_id;
        
        private NLabel lblCounseloridnum;
        
        private NLabel lblDaysofService;
        
        private NLabel lblpatient_id;
        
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
        
        private NNumericUpDown updDaysService2;
        
        private NNumericUpDown updDaysService1;
        
        private NSimpleTextBox txtPatientId;
        
        private NSimpleTextBox txtDuplicate;
        
        private NSimpleTextBox txtGoodCause;
        
        private NLabel lblDuplicate;

        private NLabel lblGoodCause;
        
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

        private NLabel lblTotalUnitsVal;

        private NLabel lblInvalidPatient;

        /// <summary>
        /// Holds a null reference until code fills it.
        /// </summary>
        protected Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;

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
        /// Starts at 1 and is an int, not a value of the mode enum, so it does not follow changes
        /// to that enum.
        /// </summary>
        private int _RegionMode = 1;
    }
}
