/*
 * Declares the fields of a Windows Forms child document: its controls, a set of bool and int state
 * flags, and constants for preference IDs, property IDs and column names. The constructor builds
 * the controls through InitializeComponent while layout is suspended. Dispose releases the
 * designer component container before handing off to the base class. All state fields start at
 * their declared defaults (false, 0 or null), so any logic that reads them must expect those
 * values before it sets them.
 */
using System.Windows.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Report;
using System.Data.SqlClient;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Solsalio.Client {
	public partial class PatientInformationRx : MethCenteredSDIChildDoc, ISolsalioForm {
		/// <summary>
		/// Container for designer-created components; Dispose checks it for null because it may
		/// never be assigned.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NPanel pnlMainDemographics;
		private NPanel pnlMainIDs;
		private NGroupBox fraPatientIDs;
		private NPanel pnlPatientIDsRight;
		private NLabel lblOtherID;
		private NLabel lblInsuranceID;
		private NSimpleTextBox txtOtherID;
		private NSimpleTextBox txtInsuranceID;
		private NPanel pnlPatientIDsLeft;
		private NLabel lblStateID;
		private NLabel lblDisplayID;
		private NSimpleTextBox txtDisplayID;
		private NSimpleTextBox txtCID;
		private NButton btnSave;
		private NGroupBox fraGuestDoser;
		private NCheckBox chkGuestDoser;
		private NButton cmdClinic;
		private NLabel lblHomeClinic;
		private NButton btnNew;
		private NButton btnClose;
		private NButton btnClearPhoto;
		private NPanel pnlRight;
		private NPanel pnlNewSave;
		private NPanel pnlHomeClinicArea;
		private NButton btnGDSchedule;
		private NPanel pnlAdditionalInfo;
		private NGroupBox fraAdditionalInfo;
		private NSimpleTextBox txtAdditionalInformation;
		private NPanel pnlMainDemoLeftRight;
		private NGroupBox fraMainDemographics;
		private NPanel pnlMainRight;
		private NPanel pnlMainLeft;
		private NLabel lblFirstName;
		private NLabel lblMiddleInitial;
		private NSimpleTextBox txtFirstName;
		private NSimpleTextBox txtMiddleInitial;
		private NLabel lblLastName;
		private NCheckBox chkPregnant;
		private NSimpleTextBox txtLastName;
		private NMaskedTextBox txtSSN;
		private NLabel lblSSN;
		private NLabel lblGender;
		private NLabel lblRace;
		private NLabel lblMaritalStatus;
		private NLabel lblBirthDate;
		private NLabel lblCounselor;
		private NCheckBox chkActive;
		private NSimpleTextBox txtDLNumber;
		private NCheckedListBox chklstSiteGroups;
		private NLabel lblSiteGroups;
		private NLabel lblDLState;
		private NLabel lblDLNumber;
		private NLabel lblDrugScreenGroup;
		private NButton btnAddresses;
		private OpenFileDialog dlgOpenFile;
		private NStandardCombo cboGender;
		private NStandardCombo cboRace;
		private NStandardCombo cboMaritalStatus;
		private NStandardCombo cboCounselor;
		private NStandardCombo cboDrugScreenGroup;
		private NStandardCombo cboDLState;
		private NStandardCombo cboHomeClinic;
		private NJanusCalendar dteBirthDate;
		/// <summary>
		/// Zero is the starting value until a clinic is chosen; code reading it should treat 0 as
		/// "no clinic set".
		/// </summary>
		private int homeClinicId = 0;
		/// <summary>
		/// isDirty, isLoading and photoChanged all start false, so a freshly constructed form
		/// reports no pending changes.
		/// </summary>
		private bool isDirty = false;
		private bool isLoading = false;
		private bool photoChanged = false;
		NButton btnEdit;
		private int _RegionMode;
		private bool _SiteMode;
		/// <summary>
		/// This is an instance field rather than a const, so each form holds its own copy of the
		/// string.
		/// </summary>
		private string CLASS_NAME = "PatientInformationRx";
		private Tortara.Framework.Common.CodeTable ctCodeTables = null;
		/// <summary>
		/// Four preference IDs with consecutive values; the same suffixes (PRICELLPHONE,
		/// EMAILADDRESS, CHECKINGRP, CENTRALREG) appear in the PROP_ID_ and PROP_COL_ groups below,
		/// so a change to one group's members should be matched in the other two.
		/// </summary>
		private const int PREF_GS_REQ_PRICELLPHONE = 3644,
			PREF_GS_REQ_EMAILADDRESS = 3645,
        PREF_GS_REQ_CHECKINGRP = 3646,
			PREF_GS_REQ_CENTRALREG = 3647;
		private NGroupBox grpMonthlyRequierments;
		private NLabel lblMRDrugScreens;
		private NNumericTextBox txtMRCounselingUnits;
		private NNumericTextBox txtMRDrugScreens;
		private NLabel lblMRGroup;
		private NNumericTextBox txtMRGroup;
		private NLabel lblMRCounselingUnits;
		private NStandardCombo cboModality;
		private NLabel lblModality;
		private NButton btnActivate;
		private NButton btnBioEnroll;
		/// <summary>
		/// Preference looked up by name, unlike the numeric PREF_GS_REQ_ IDs above.
		/// </summary>
		private const string PREF_NAME_ALLOWED_SPECIAL_CHARS = "PatientIdAllowedSpecialCharacters";
		#region Declaracion de variables
		/// <summary>
		/// patientInfo and originalPatientInfo are kept as a pair, as are the two Address fields
		/// below; all four start null, so readers must handle the case where nothing has been
		/// loaded.
		/// </summary>
		private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo = null;
		private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo originalPatientInfo = null;
		private Tortara.Framework.WebAPI.Shared.Address patientAddress = null;
		private Tortara.Framework.WebAPI.Shared.Address originalPatientAddress = null;
		private NButton btnClearBiometrics;
		/// <summary>
		/// Unassigned, so it holds the enum's zero value until it is set.
		/// </summary>
		private Tortara.Framework.Remote.Shared.Enumerators.FormModes formMode;
		private bool isRefreshing = false;
		private bool useBiometrics = false;
		/// <summary>
		/// Starts at the enum's zero value, and useBiometrics starts false.
		/// </summary>
		private Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes typeOfBiometricsToUse;
		private NStandardCombo cboPatientStatus;
		private NLabel lblPatientStatus;
		private NPanel pnlPatientAddress;
		private NGroupBox fraPatientAddress;
		private NSimpleTextBox txtContactNumberPatientAddress;
		private NLabel lblContactNumberPatientAddress;
		private NSimpleTextBox txtPostCodePatientAddress;
		private NLabel lblPostCodePatientAddress;
		private NSimpleTextBox txtSecondLinePatientAddress;
		private NLabel lblSecondLinePatientAddress;
		private NSimpleTextBox txtFirstLinePatientAddress;
		private NLabel lblFirstLinePatientAddress;
		private NStandardCombo cboCountyPatientAddress;
		private NLabel lblCountyPatientAddress;
		private NSimpleTextBox txtCityPatientAddress;
		private NLabel lblCityPatientAddress;
		private NStandardCombo cboEmploymentStatus;
		private NLabel lblEmploymentStatus;
		private NGroupBox fraPatientPhoto;
		private NPanel pnlPhoto;
		private NButton btnUpdatePIN;
		private NPictureBox picPatientPhoto;
		private NButton btnSelectPhoto;
		private NButton btnPrintID;
		private NPanel pnlPhysicalDescription;
		private NLabel lblHeight;
		private NStandardCombo cboEyeColor;
		private NLabel lblEyeColor;
		private NStandardCombo cboHairColor;
		private NLabel lblHairColor;
		private NSimpleTextBox txtWeight;
		private NLabel lblWeight;
		private NSimpleTextBox txtHeight;
		private NLabel lblOtherInfo;
		private NSimpleTextBox txtPhysicalDescription;
		private NLabel lblPhotoFilename;
		#endregion
		/// <summary>
		/// Declared as byte; values assigned to it must stay within 0–255.
		/// </summary>
		private const byte GENERIC_SCREEN_ROOT_TYPE = 12;
		/// <summary>
		/// Declared as short; values assigned to it must stay within the Int16 range.
		/// </summary>
		private const short GENERIC_SCREEN_PATIENT_PROPERTY_TREE = 1100;
		/// <summary>
		/// Property IDs paired by suffix with the PREF_GS_REQ_ preference IDs; their values are not
		/// consecutive.
		/// </summary>
		private const int PROP_ID_PRICELLPHONE = 1109,
			PROP_ID_EMAILADDRESS = 1108,
        PROP_ID_CHECKINGRP = 1113,
			PROP_ID_CENTRALREG = 1112;
		/// <summary>
		/// Snake_case column names matched by suffix to the property IDs above; a rename must be
		/// made in all three groups together.
		/// </summary>
		private const string PROP_COL_PRICELLPHONE = "primary_cell_phone_number",
			PROP_COL_EMAILADDRESS = "primary_email_address",
            PROP_COL_CHECKINGRP = "check_in_group_id",
			PROP_COL_CENTRALREG = "central_registry_id";
		private NGroupBox grpEprescribe;
		private NSimpleTextBox txtEpisodeNo;
		private NLabel lblEpisodeNo;
		/// <summary>
		/// Initialized to an empty string rather than null, so string comparisons against it need
		/// no null check.
		/// </summary>
		private string originalDisplayID = "";
		private NButton btnMore;
		private bool bioCancelFlag = false;
		private NCheckBox chkSyncDrFirst;
		private NButton btnImport;
		/// <summary>
		/// The path and name strings start null and the document type and subtype ints start at 0
		/// until a PDF link is set up.
		/// </summary>
		private string _pdfFilePath;
		private bool _linkPdfDocument;
		private int _linkPdfDocType;
		private int _linkPdfDocSubtype;
		private string _ccdFilePath;
		private NSimpleTextBox txtAge;
		private NLabel lblAge;
        private NButton btnPronouns;
        private Telerik.WinControls.UI.RadSplitButton radSplitButtonSync;
        private Telerik.WinControls.UI.RadMenuItem btnSystmOneSync;
        private Telerik.WinControls.UI.RadMenuItem btnDrFirstSync;
        private Telerik.WinControls.UI.RadMenuItem btnASAMSync;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.RoundRectShape roundRectShape;
        private string _linkPdfFileName;
        /// <summary>
        /// All three sync-enabled flags start false, so each feature is off until something sets
        /// its flag.
        /// </summary>
        private bool _isDrFirstEnabled;
		private bool _isSystmOneEnabled;
        private bool _isASAMEnabled;
		/// <summary>
		/// SuspendLayout before InitializeComponent stops a layout pass from running after every
		/// control is added; ResumeLayout then runs the pending layout once. Without the pair the
		/// form still works, but it lays itself out repeatedly while being built.
		/// </summary>
		public PatientInformationRx() :
            base() {
            this.SuspendLayout();
            // Required for Windows Form Designer support
            InitializeComponent();
            this.ResumeLayout();
        }

        /// <summary>
        /// The container is disposed only when disposing is true, meaning the call came from
        /// Dispose() and not a finalizer, so managed objects are not touched during finalization.
        /// base.Dispose runs in both cases so the base form can release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
