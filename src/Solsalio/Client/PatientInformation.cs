/*
 * Declares a Windows Forms child document for patient information: its controls plus the state
 * behind them, including code tables, two PatientInfo records, a form mode, clinic data, change
 * and loading flags, and biometric settings. The controls cover demographics, identifiers, home
 * clinic and guest dosing, photo and physical description, and monthly requirements. The
 * constructor only calls InitializeComponent. Dispose releases the component container and then
 * hands cleanup to the base class.
 */
namespace Solsalio.Client
{
	using System.Data;
	using System.Windows.Forms;
	using Tortara.Framework.Remote.Shared;
	using Tortara.Framework.Remote.Shared.Enumerators;
	using Tortara.Framework.WebAPI.Shared.PatientProfile;
	using Tortara.Framework.Common.Forms;
	using Tortara.Framework.Common;
	using Tortara.Framework.ExceptionManagement;
	using Tortara.Framework.WebAPI.Authentication.Shared;
	using Tortara.Framework.WebAPI.Core.Shared;

	public partial class PatientInformation : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Variables

		/// <summary>
		/// This is an ordinary instance field, not a constant, so every form instance carries its
		/// own copy and code can reassign it.
		/// </summary>
		private string CLASS_NAME = "PatientInformation";

		/// <summary>
		/// Holds a single CodeTable reference. It starts as null and stays null until some code
		/// assigns it.
		/// </summary>
		private Tortara.Framework.Common.CodeTable ctCodeTables;
		/// <summary>
		/// The working record and the original record share one type and are separate fields. Both
		/// start as null.
		/// </summary>
		private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo;
		private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo originalPatientInfo;
		/// <summary>
		/// The form mode is an enum field with no initializer, so it holds the enum's default zero
		/// value until it is set.
		/// </summary>
		private Tortara.Framework.Remote.Shared.Enumerators.FormModes formMode;

		private Tortara.Framework.Controls.NPanel pnlNewSave;
		private Tortara.Framework.Controls.NButton btnSave;
		private Tortara.Framework.Controls.NButton btnNew;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NButton btnClearPhoto;
		private Tortara.Framework.Controls.NPanel pnlMainDemographics;
		private Tortara.Framework.Controls.NPanel pnlHomeClinicArea;
		private Tortara.Framework.Controls.NPanel pnlMainIDs;
		private Tortara.Framework.Controls.NGroupBox fraPatientIDs;
		private Tortara.Framework.Controls.NPanel pnlPatientIDsRight;
		private Tortara.Framework.Controls.NLabel lblOtherID;
		private Tortara.Framework.Controls.NLabel lblInsuranceID;
		private Tortara.Framework.Controls.NSimpleTextBox txtOtherID;
		private Tortara.Framework.Controls.NSimpleTextBox txtInsuranceID;
		private Tortara.Framework.Controls.NPanel pnlPatientIDsLeft;
		private Tortara.Framework.Controls.NLabel lblStateID;
		private Tortara.Framework.Controls.NLabel lblDisplayID;
		private Tortara.Framework.Controls.NSimpleTextBox txtDisplayID;
		private Tortara.Framework.Controls.NSimpleTextBox txtCID;
		/// <summary>
		/// Starts as an empty string rather than null, so comparing against it or concatenating it
		/// needs no null check before the first assignment.
		/// </summary>
		private string originalDisplayID = "";
		private Tortara.Framework.Controls.NGroupBox fraGuestDoser;
		private Tortara.Framework.Controls.NCheckBox chkGuestDoser;
		private Tortara.Framework.Controls.NButton cmdClinic;
		private Tortara.Framework.Controls.NLabel lblHomeClinic;
		private Tortara.Framework.Controls.NButton btnGDSchedule;
		private Tortara.Framework.Controls.NPanel pnlAdditionalInfo;
		private Tortara.Framework.Controls.NGroupBox fraAdditionalInfo;
		private Tortara.Framework.Controls.NSimpleTextBox txtAdditionalInformation;
		private Tortara.Framework.Controls.NPanel pnlMainDemoLeftRight;
		private Tortara.Framework.Controls.NGroupBox fraMainDemographics;
		private Tortara.Framework.Controls.NPanel pnlMainRight;
		private Tortara.Framework.Controls.NPanel pnlMainLeft;
		private Tortara.Framework.Controls.NLabel lblFirstName;
		private Tortara.Framework.Controls.NLabel lblMiddleInitial;
		private Tortara.Framework.Controls.NSimpleTextBox txtFirstName;
		private Tortara.Framework.Controls.NSimpleTextBox txtMiddleInitial;
		private Tortara.Framework.Controls.NLabel lblLastName;
		private Tortara.Framework.Controls.NCheckBox chkPregnant;
		private Tortara.Framework.Controls.NSimpleTextBox txtLastName;
		private Tortara.Framework.Controls.NMaskedTextBox txtSSN;
		private Tortara.Framework.Controls.NLabel lblSSN;
		private Tortara.Framework.Controls.NLabel lblGender;
		private Tortara.Framework.Controls.NLabel lblRace;
		private Tortara.Framework.Controls.NLabel lblMaritalStatus;
		private Tortara.Framework.Controls.NLabel lblBirthDate;
		private Tortara.Framework.Controls.NLabel lblCounselor;
		private Tortara.Framework.Controls.NCheckBox chkActive;
		private Tortara.Framework.Controls.NSimpleTextBox txtDLNumber;
		private Tortara.Framework.Controls.NCheckedListBox chklstSiteGroups;
		private Tortara.Framework.Controls.NLabel lblSiteGroups;
		private Tortara.Framework.Controls.NLabel lblDLState;
		private Tortara.Framework.Controls.NLabel lblDLNumber;
		private Tortara.Framework.Controls.NLabel lblDrugScreenGroup;
		private Tortara.Framework.Controls.NButton btnAddresses;
		private System.Windows.Forms.OpenFileDialog dlgOpenFile;
		private Tortara.Framework.Controls.NStandardCombo cboGender;
		private Tortara.Framework.Controls.NStandardCombo cboRace;
		private Tortara.Framework.Controls.NStandardCombo cboMaritalStatus;
		private Tortara.Framework.Controls.NStandardCombo cboCounselor;
		private Tortara.Framework.Controls.NStandardCombo cboDrugScreenGroup;
		private Tortara.Framework.Controls.NStandardCombo cboDLState;
		private Tortara.Framework.Controls.NStandardCombo cboHomeClinic;
		private Tortara.Framework.Controls.NJanusCalendar dteBirthDate;
		/// <summary>
		/// The clinic DataSet starts as null. The home clinic id, an int, starts at 0 until it is
		/// assigned.
		/// </summary>
		private System.Data.DataSet clinicInfo;
		private int homeClinicId;
		/// <summary>
		/// These three flags start as false. The explicit false on isDirty and photoChanged matches
		/// the default that isLoading gets anyway.
		/// </summary>
		private bool isDirty = false;
		private bool isLoading;
		private bool photoChanged = false;
		/// <summary>
		/// The designer container starts as null. Dispose releases it only if it was assigned.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Tortara.Framework.Controls.NButton btnEdit;
		/// <summary>
		/// The region mode starts at 0 and the site mode starts as false, the language defaults for
		/// int and bool.
		/// </summary>
		private int _RegionMode;
		private bool _SiteMode;
		private Tortara.Framework.Controls.NGroupBox grpMonthlyRequierments;
		private Tortara.Framework.Controls.NLabel lblMRDrugScreens;
		private Tortara.Framework.Controls.NNumericTextBox txtMRCounselingUnits;
		private Tortara.Framework.Controls.NNumericTextBox txtMRDrugScreens;
		private Tortara.Framework.Controls.NLabel lblMRGroup;
		private Tortara.Framework.Controls.NNumericTextBox txtMRGroup;
		private Tortara.Framework.Controls.NLabel lblMRCounselingUnits;
		private Tortara.Framework.Controls.NStandardCombo cboModality;
		private Tortara.Framework.Controls.NLabel lblModality;
		private Tortara.Framework.Controls.NButton btnActivate;
		private Tortara.Framework.Controls.NButton btnBioEnroll;
		/// <summary>
		/// isRefreshing defaults to false. useBiometrics is set to false explicitly.
		/// typeOfBiometricsToUse holds the enum's zero value until it is assigned.
		/// </summary>
		private bool isRefreshing;
		private bool useBiometrics = false;
		private Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes typeOfBiometricsToUse;
		private Tortara.Framework.Controls.NButton btnClearBiometrics;
		private Tortara.Framework.Controls.NStandardCombo cboPatientStatus;
		private Tortara.Framework.Controls.NLabel lblPatientStatus;
		private Tortara.Framework.Controls.NStandardCombo cboEmploymentStatus;
		private Tortara.Framework.Controls.NLabel lblEmploymentStatus;
		private Tortara.Framework.Controls.NLabel lblOtherInfo;
		private Tortara.Framework.Controls.NPanel pnlRight;
		private Tortara.Framework.Controls.NGroupBox fraPatientPhoto;
		private Tortara.Framework.Controls.NPanel pnlPhoto;
		private Tortara.Framework.Controls.NButton btnUpdatePIN;
		private Tortara.Framework.Controls.NPictureBox picPatientPhoto;
		private Tortara.Framework.Controls.NButton btnSelectPhoto;
		private Tortara.Framework.Controls.NButton btnPrintID;
		private Tortara.Framework.Controls.NPanel pnlPhysicalDescription;
		private Tortara.Framework.Controls.NLabel lblHeight;
		private Tortara.Framework.Controls.NStandardCombo cboEyeColor;
		private Tortara.Framework.Controls.NLabel lblEyeColor;
		private Tortara.Framework.Controls.NStandardCombo cboHairColor;
		private Tortara.Framework.Controls.NLabel lblHairColor;
		private Tortara.Framework.Controls.NSimpleTextBox txtWeight;
		private Tortara.Framework.Controls.NLabel lblWeight;
		private Tortara.Framework.Controls.NSimpleTextBox txtHeight;
		private Tortara.Framework.Controls.NSimpleTextBox txtPhysicalDescription;
		private Tortara.Framework.Controls.NLabel lblPhotoFilename;
		private Tortara.Framework.Controls.NGroupBox nGroupBox1;
		private Tortara.Framework.Controls.NLabel lblEpisodeNo;
		private Tortara.Framework.Controls.NLabel lblDatmID;
		private Tortara.Framework.Controls.NSimpleTextBox txtDatmID;
		private Tortara.Framework.Controls.NSimpleTextBox txtEpisodeNo;
		private Tortara.Framework.Controls.NButton btnSystmOne;
		/// <summary>
		/// Starts as false, like the other state flags that have initializers.
		/// </summary>
		private bool bioCancelFlag = false;

		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Takes no arguments and does no work beyond InitializeComponent, so every field not set
		/// there keeps the initial value given in its declaration.
		/// </summary>
		public PatientInformation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit Dispose call, where disposing is true.
			// A call with disposing false skips it, because managed objects must not be touched
			// from that path.
			if (disposing)
			{
				// Guards the case where no container was ever assigned, so Dispose does not fail
				// on a form whose components field is still null.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, so the base class always gets its own
			// cleanup after this class has released its container.
			base.Dispose(disposing);
		}
		#endregion
	}
}
