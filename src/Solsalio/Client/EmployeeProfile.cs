/*
 * Runs an employee maintenance screen: a grid of user records above a detail panel whose controls
 * are bound to the selected row. Display builds the controls, attaches the main form and its
 * shared security collection, and loads sites. It then calls base.Display, InitForm, RetrieveData
 * and InitGrid, in that order. InitForm fills the columnInfo table, which ties each grid column to
 * a database column, a bound control and a stored-procedure parameter for the base class's save.
 * Editing decrypts the stored password into the row. Saving validates the ID, domain user,
 * password and email, encrypts the password, calls SaveRow and, on success, sends a profile
 * message. The other buttons open dialogs keyed by the selected row's id.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common.Forms;
using Tortara.Framework.Biometrics;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Users;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared.Classes.Users;
using Tortara.Framework.Common;
using Solsalio.Common;
#endregion

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for Employee Profile.
	/// </summary>
	internal class EmployeeProfile : BaseUserProfile, ISolsalioForm
	{

		#region Gloabl Variables

		/// <summary>
		/// Passed with each method name to every TortaraException raised or rethrown here, pushed
		/// onto the call stack of exceptions that pass through, and used as the form's Name at the
		/// end of InitializeComponent.
		/// </summary>
		private const string CLASS_NAME = "EmployeeProfile";		
				
		#region Custom Controls Global Variables
		/// <summary>
		/// Detail-panel controls created in InitializeComponent rather than in the constructor, so
		/// they stay null until Display has run.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox txtEducation;
		private Tortara.Framework.Controls.NLabel lblFedState;
		private Tortara.Framework.Controls.NSimpleTextBox txtFedStateID;
		private Tortara.Framework.Controls.NLabel lblDismissDate;
		private Tortara.Framework.Controls.NLabel lblHireDate;
		private Tortara.Framework.Controls.NJanusCalendar dteDismissal;
		private Tortara.Framework.Controls.NJanusCalendar dteHireDate;
		private Tortara.Framework.Controls.NLabel lblPayRate;
		private Tortara.Framework.Controls.NNumericTextBox txtPayRate;
		private Tortara.Framework.Controls.NButton btnSecurity;
		private Tortara.Framework.Controls.NLabel lblJobRole;
		private Tortara.Framework.Controls.NLabel lblEdu;
		/// <summary>
		/// Set in Display from boolean preference 396. It only decides whether the billing
		/// associations button is shown.
		/// </summary>
		private bool UsesChargeMode;
		/// <summary>
		/// Backing field for PatientID. The property stores and returns it with no side effects.
		/// </summary>
		private int _patientID;
		/// <summary>
		/// Backing fields for the virtual awareness and refresh flags below. Each property is a
		/// plain get and set over its field.
		/// </summary>
		private bool _isPatientAware;
		private bool _isDoseInfoAware;
		private bool _isInventoryAware;
		private bool _isPaymentInfoAware;
		private bool _needsPaymentInfoRefresh;
		private bool _needsInventoryRefresh;
		private bool _needsDoseInfoRefresh;
		private bool _needsPatientRefresh;
		/// <summary>
		/// Read in InitForm from the "RegionVersion" preference. A value of 2 or 3 switches the SSN
		/// label and mask and hides the fed/state ID. Any other value, including 0 when the
		/// preference is missing, keeps the default layout.
		/// </summary>
		private int _RegionMode;
		#endregion

		/// <summary>
		/// Visible only when UsesChargeMode is true. btnNew_Click disables it until the new record
		/// has been saved or the edit cancelled.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnBillingAssociations;
		/// <summary>
		/// Its data source is assigned in Display and again in InitForm, each time to the sites
		/// that pass security, with ID as the value the colSite binding reads through
		/// SelectedValue.
		/// </summary>
		protected Tortara.Framework.Controls.NStandardCombo cboSite;
		private Tortara.Framework.Controls.NLabel lblSite;
		/// <summary>
		/// Becomes required when preference 520 has any text. btnSave_Click compares its text
		/// against the loaded rows to stop one domain user being linked to two records.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox txtDomainUser;
		private Tortara.Framework.Controls.NLabel lblDomainUser;
		/// <summary>
		/// Copied from the application object in InitForm. It decides whether the system user
		/// column appears in the grid.
		/// </summary>
		private bool _isSystemUser;
		/// <summary>
		/// Filled in InitForm from user_credential_types_t and bound to the credentials column
		/// through SelectedIndicesList, using the comma Delimiter set in InitializeComponent.
		/// </summary>
		private Tortara.Framework.Controls.NCheckedListBox chklbCredentials;
		private Tortara.Framework.Controls.NLabel nLabel1;
		/// <summary>
		/// Checked with ServerUtility.IsValidEmailAddress on save, but only when it has text, so an
		/// empty email is accepted.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox txtEmail;
		private Tortara.Framework.Controls.NLabel nLabel3;
		private Tortara.Framework.Controls.NMaskedTextBox txtCellPhone;
		private Tortara.Framework.Controls.NLabel lblCellPhone;
        /// <summary>
        /// Static, so every instance of this form shares it. Display overwrites it whenever it
        /// receives a main form, so it is null until the first Display call made with a non-null
        /// first argument. InitForm, btnCancel_Click, btnSave_Click and checkInactive all read it
        /// to enable buttons.
        /// </summary>
        private static UserGroupSecurityAccessCollection securityCollection = null;
        /// <summary>
        /// Bound to corporate_user through colCorporateUser, and read directly into the profile DTO
        /// on save.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox nchkCorporateUser;
		private Tortara.Framework.Controls.NLabel lblCorporateUser;

		/*For RFCD 00001435: this is used via reflection from BaseGridForm when
		 * a call is made do an update or delete. */
		public string grdDetailsRenderingProvider;

		#region IselectPatient Members
		/// <summary>
		/// Stores and returns _patientID with no validation or notification.
		/// </summary>
		public int PatientID
		{
			get { return _patientID; }
			set
			{
				_patientID = value;
			}
		}

		/// <summary>
		/// Virtual and without side effects, so a subclass can override it. In this class, setting
		/// it only changes the field.
		/// </summary>
		public virtual bool IsPatientAware
		{
			get { return _isPatientAware; }
			set { _isPatientAware = value; }
		}

		public virtual bool IsDoseInfoAware
		{
			get { return _isDoseInfoAware; }
			set { _isDoseInfoAware = value; }
		}

		public virtual bool IsInventoryAware
		{
			get { return _isInventoryAware; }
			set { _isInventoryAware = value; }
		}

		public virtual bool IsPaymentInfoAware
		{
			get { return _isPaymentInfoAware; }
			set { _isPaymentInfoAware = value; }
		}

		/// <summary>
		/// Plain flag. Setting it triggers no reload in this class.
		/// </summary>
		public bool NeedsPatientRefresh
		{
			get { return _needsPatientRefresh; }
			set { _needsPatientRefresh = value; }
		}

		public bool NeedsDoseInfoRefresh
		{
			get { return _needsDoseInfoRefresh; }
			set { _needsDoseInfoRefresh = value; }
		}

		public bool NeedsInventoryRefresh
		{
			get { return _needsInventoryRefresh; }
			set { _needsInventoryRefresh = value; }
		}

		public bool NeedsPaymentInfoRefresh
		{
			get { return _needsPaymentInfoRefresh; }
			set { _needsPaymentInfoRefresh = value; }
		}

		//member variables to hold biometric config
		public bool useBiometricsCFG { get; set; }
		/// <summary>
		/// Copied from ClientSettings in Display. The fingerprint button is shown only when
		/// useBiometricsCFG is true and this equals the enuDigitalPersona value.
		/// </summary>
		public int typeOfBiometricCFG { get; set; }

		#endregion

		#endregion

		/// <summary>
		/// Empty for a new record and set to the shown employee ID when editing starts.
		/// btnSave_Click skips the ID-exists query when the ID is unchanged. For example, editing
		/// "A100" and saving it as "A100" runs no query, while changing it to "A101" does.
		/// </summary>
		private string originalDisplayID = "";

		#region Methods & Events

		/// <summary>
		/// Does nothing. Controls, bindings and grid setup all happen in Display, so an instance
		/// must be displayed before any other member is used.
		/// </summary>
		public EmployeeProfile()
		{

		}

		/// <summary>
		/// Entry point that builds and loads the form. arguments[0] is cast to SdiForm. An empty
		/// array throws IndexOutOfRangeException, which is wrapped in a TortaraException and
		/// rethrown. The full array is also passed to base.Display.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string METHOD_NAME = "Display";
			try
			{
				// Tells the base form not to change the back colour of the focused control.
				this.IgnoreFocusItemBackColor = true;
				// Detaches the base class's PIN handler before InitializeComponent attaches this
				// class's btnUpdatePIN_Click, so a click runs only the version below, which
				// refreshes the grid's PIN flag.
				btnUpdatePIN.Click -= new EventHandler(base.btnUpdatePIN_Click);
				// Controls are built here rather than in the constructor, so everything after this
				// line can rely on them existing.
				InitializeComponent();
				// With a null first argument, MainSDIForm and the static securityCollection keep
				// their earlier values. The next lines dereference MainSDIForm either way.
				if(arguments[0] != null)
				{
					this.MainSDIForm = (SdiForm)arguments[0];
					securityCollection = this.MainSDIForm.appObject.SecurityAccessCollection;
				}

				cboSite.DisplayMember = "Name";
				cboSite.ValueMember = "ID";
				// The site list is assigned before base.Display and InitForm run. InitForm assigns
				// it again.
				cboSite.DataSource = MainSDIForm.appObject.SiteList.AllHomeSitesAfterSecurity;

				// Preference 396 decides charge mode, and the billing associations button is shown
				// or hidden to match.
				if(this.MainSDIForm.appObject.Preferences.GetBoolPreference(396) == true)
				{
					UsesChargeMode = true;
				}
				else
				{
					UsesChargeMode = false;
				}
				btnBillingAssociations.Visible = UsesChargeMode;

				// Hides the main panel while layout, bindings and data load. The finally block
				// shows it again even if a step throws.
				this.pnlMain.Visible = false;
				// base.Display runs before InitForm, so the base form is set up before the column
				// table is built.
				base.Display(arguments);
				// Builds columnInfo and the command procedures. RetrieveData and InitGrid below
				// depend on both.
				InitForm();
				// Loads the grid using the caller's system-user flag, the "view inactive"
				// checkbox, the user's active sites as a delimited string, and a trailing null.
				// chkViewDeleted_CheckedChanged passes the same array, so the two calls must stay
				// in step.
				base.RetrieveData(new object[]{this.MainSDIForm.appObject.IsSystemUser,chkViewDeleted.Checked,Solsalio.Common.Common.GetDelimetedCurrentSites(this.MainSDIForm.appObject.SiteList.UserActiveSites), null});
				// Builds the grid columns from columnInfo once the data is present.
				base.InitGrid();
			    //Need to kick the Codetables to 0 to resolve display issues with binding combos in grid.
                //We do this by advancing the position +1 and then back -1 so Format gets fired and populates the combos
				
				/*This is a hack.  There was an issue where moving 
                 * back and forth through the records did not reset the 
                 * comboboxes on the form accurately.  It would end up 
                 * showing the first values and the data was correct in the 
                 * grid.  We deemed it would be better to have a NULL in the
                 * combobox rather than a wrong value. */
                cm.Position = 1;
                cm.Position = 0;
				
				// Biometric settings are read from client settings on every Display, not from
				// preferences.
				useBiometricsCFG = ClientSettings.UsesBiometrics;
				typeOfBiometricCFG = ClientSettings.BiometricTypeID;

				// For any other biometric type, or with biometrics off, the fingerprint button
				// keeps the Visible = false set in InitializeComponent.
				if(useBiometricsCFG && typeOfBiometricCFG == (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes.enuDigitalPersona)
				{
					this.btnFingerprint.Visible = true;
				}
			}
			catch(TortaraException n)
			{
				// TortaraExceptions get this class and method pushed onto their call stack and are
				// rethrown. SQL and other exceptions are wrapped in a new TortaraException
				// carrying the same names. Each method below repeats this pattern.
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}
			finally
			{
				// Runs on success and on failure, so the panel is never left hidden.
				this.pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Sets the per-region layout and button permissions, then describes all 38 grid columns
		/// for the base class. base.InitForm is called twice: once before the command procedures
		/// and columns are defined, and once after, so the second call sees the finished columnInfo
		/// table.
		/// </summary>
		protected override void InitForm()
		{
			string METHOD_NAME = "InitForm()";
			try
			{
				// fill security list box
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl(this.MainSDIForm.Server,"id","description","user_credential_types_t",this.chklbCredentials);
				cboSite.DisplayMember = "Name";
				cboSite.ValueMember = "ID";
				cboSite.DataSource = MainSDIForm.appObject.SiteList.AllHomeSitesAfterSecurity;

				// Turns on soft-delete mode. The delete procedure below is left empty and the
				// Delete button is hidden in InitializeComponent, so records are switched inactive
				// rather than removed, and "View Inactive Users" reloads the grid to show them.
				this.HasSoftDeletes = true;
				_RegionMode = MainSDIForm.appObject.Preferences.GetIntPreference("RegionVersion");
				_isSystemUser = MainSDIForm.appObject.IsSystemUser;

				// Any non-empty value for preference 520 makes the domain user field required.
				// Nothing here sets it back to false.
				if(MainSDIForm.appObject.Preferences.GetPreference(520).Length > 0)
				{
					this.txtDomainUser.Required = true;
				}
				
				// handle GLOBAL
				if(_RegionMode == 2) //UK
				{
					this.lblSSN.Text = "N.I.No:";
					this.lblFedState.Visible = false;
					this.txtFedStateID.Visible = false;
					this.txtSSN.Type = NMaskedTextBox.MaskType.NationalInsuranceNumberUK;
					this.txtSSN.CharacterCasing = CharacterCasing.Upper;
				}
				else if(_RegionMode == 3) //Medicare
				{
					this.lblSSN.Text = "MC #:";
					this.lblFedState.Visible = false;
					this.txtFedStateID.Visible = false;
					this.txtSSN.Type = NMaskedTextBox.MaskType.Alpha;
					this.txtSSN.CharacterCasing = CharacterCasing.Upper;
				}
				else //Default to US
				{
					this.lblSSN.Text = "SSN:";
					this.lblFedState.Visible = true;
					this.txtFedStateID.Visible = true;
				}

                //Bug 4763 - Added security checks here to enable/disable buttons on loading of employee profiles
                btnSecurity.Enabled = securityCollection.HasAccessPermission(1, 107);
                // The same permission pairs (7, 44) and (7, 45) are checked again in
                // btnCancel_Click and after a successful save. A change to one call should be made
                // to all three.
                btnUpdatePIN.Enabled = securityCollection.HasAccessPermission(7, 44);
                btnSignature.Enabled = securityCollection.HasAccessPermission(7, 45);

                //Hide "groups" Label
                groupByRow1.Visible = false;
		        ShowPrintButton = false;

				// First base call, made before this class defines columnInfo. The second call at
				// the end of the method works with the finished column table.
				base.InitForm(); 			

				// The base form runs these stored procedures to read, insert and update rows.
				// Delete is left blank to match soft-delete mode.
				commandObjects.cmdSelectProc = "common_retrieve_user_profile_p";
				commandObjects.cmdInsertProc = "common_save_user_profile_p";
				commandObjects.cmdUpdateProc = "common_edit_user_profile_p";
				commandObjects.cmdDeleteProc = "";

				// Must equal the number of gridColumns members (colID = 0 through colCorporateUser
				// = 37, which is 38). Otherwise the enum casts below index outside the array.
				gridColumnCount = 38;			

				// Each entry is indexed by a gridColumns value and filled field by field. Fields a
				// column does not set, such as columnSpecialType or columnDefaultValue on most
				// entries, keep their initial values.
				this.columnInfo = new ColumnInfo[gridColumnCount];
				// Hidden auto-increment key. The @ID parameter is InputOutput, so an insert can
				// return the new id. btnSave_Click reads it back from the row after SaveRow. Save
				// index 1 puts it first in the save parameter order.
				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].bindableControl = null;
				columnInfo[(int)gridColumns.colID].bindableProperty = "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter = "@ID";
				columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize = 0;
				columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
				columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;

				// Employee ID shown in the grid and bound to txtEmployeeID. The 20-character
				// parameter size matches the text box's MaxLength of 20.
				columnInfo[(int)gridColumns.colDisplayID].columnDBName = "display_id";
				columnInfo[(int)gridColumns.colDisplayID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDisplayID].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colDisplayID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDisplayID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDisplayID].columnLabel = "Employee ID";
				columnInfo[(int)gridColumns.colDisplayID].columnVisible = true;
				columnInfo[(int)gridColumns.colDisplayID].bindableControl = txtEmployeeID;
				columnInfo[(int)gridColumns.colDisplayID].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colDisplayID].bindableDBParameter = "@DisplayID";
				columnInfo[(int)gridColumns.colDisplayID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colDisplayID].parameterSize = 20;
				columnInfo[(int)gridColumns.colDisplayID].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colDisplayID].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colDisplayID].columnDeleteIndex = 0;
				
				// The 50-character size matches txtFirstName's MaxLength of 50.
				columnInfo[(int)gridColumns.colFirstName].columnDBName = "first_name";
				columnInfo[(int)gridColumns.colFirstName].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colFirstName].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colFirstName].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colFirstName].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colFirstName].columnLabel = "First Name";
				columnInfo[(int)gridColumns.colFirstName].columnVisible = true;
				columnInfo[(int)gridColumns.colFirstName].bindableControl = txtFirstName;
				columnInfo[(int)gridColumns.colFirstName].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colFirstName].bindableDBParameter = "@FirstName";
				columnInfo[(int)gridColumns.colFirstName].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colFirstName].parameterSize = 50;
				columnInfo[(int)gridColumns.colFirstName].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colFirstName].columnSaveIndex = 3;
				columnInfo[(int)gridColumns.colFirstName].columnDeleteIndex = 0;
				
				// The last-name entry sets columnSaveIndex before its parameter fields. Only the
				// values matter, and its save index 4 follows first name's 3.
				columnInfo[(int)gridColumns.colLastName].columnDBName = "last_name";
				columnInfo[(int)gridColumns.colLastName].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colLastName].columnDisplayIndex = 3;
				columnInfo[(int)gridColumns.colLastName].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastName].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colLastName].columnLabel = "Last Name";
				columnInfo[(int)gridColumns.colLastName].columnVisible = true;
				columnInfo[(int)gridColumns.colLastName].bindableControl = txtLastName;
				columnInfo[(int)gridColumns.colLastName].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colLastName].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colLastName].bindableDBParameter = "@LastName";
				columnInfo[(int)gridColumns.colLastName].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colLastName].parameterSize = 50;
				columnInfo[(int)gridColumns.colLastName].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colLastName].columnDeleteIndex = 0;

				// Grid heading stays "SSN" even when InitForm relabels the detail field for
				// regions 2 and 3.
				columnInfo[(int)gridColumns.colSSn].columnDBName = "ssn";
				columnInfo[(int)gridColumns.colSSn].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colSSn].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colSSn].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSSn].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSSn].columnLabel = "SSN";
				columnInfo[(int)gridColumns.colSSn].columnVisible = true;
				columnInfo[(int)gridColumns.colSSn].bindableControl = txtSSN;
				columnInfo[(int)gridColumns.colSSn].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colSSn].bindableDBParameter = "@SSn";
				columnInfo[(int)gridColumns.colSSn].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSSn].parameterSize = 20;
				columnInfo[(int)gridColumns.colSSn].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colSSn].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colSSn].columnDeleteIndex = 0;
				
				// The only column given a display width percent (100), so the grid stretches it.
				// The text box allows 250 characters, within the 500-size parameter.
				columnInfo[(int)gridColumns.colAdditionalInfo].columnDBName = "additional_info";
				columnInfo[(int)gridColumns.colAdditionalInfo].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colAdditionalInfo].columnLabel = "Additional Info";
				columnInfo[(int)gridColumns.colAdditionalInfo].columnVisible = true;
				columnInfo[(int)gridColumns.colAdditionalInfo].bindableControl = txtAdditionalInfo;
				columnInfo[(int)gridColumns.colAdditionalInfo].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colAdditionalInfo].bindableDBParameter = "@AdditionalInfo";
				columnInfo[(int)gridColumns.colAdditionalInfo].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAdditionalInfo].parameterSize = 500;
				columnInfo[(int)gridColumns.colAdditionalInfo].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAdditionalInfo].columnSaveIndex = 6;
				columnInfo[(int)gridColumns.colAdditionalInfo].columnDeleteIndex = 0;
				
				// Hidden and bound to txtPassword. The row holds the encrypted value.
				// decryptPassword writes the plain value into the row when editing starts, and
				// encryptPassword replaces the text box value with ciphertext just before saving.
				columnInfo[(int)gridColumns.colPassword].columnDBName = "password";
				columnInfo[(int)gridColumns.colPassword].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPassword].columnDisplayIndex = 6;
				columnInfo[(int)gridColumns.colPassword].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colPassword].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPassword].columnLabel = "password";
				columnInfo[(int)gridColumns.colPassword].columnVisible = false;
				columnInfo[(int)gridColumns.colPassword].bindableControl = txtPassword;
				columnInfo[(int)gridColumns.colPassword].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPassword].bindableDBParameter = "@Password";
				columnInfo[(int)gridColumns.colPassword].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPassword].parameterSize = 50;
				columnInfo[(int)gridColumns.colPassword].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colPassword].columnSaveIndex = 7;
				columnInfo[(int)gridColumns.colPassword].columnDeleteIndex = 0;
				
				// Hidden. Saves cboSite.SelectedValue, which is a site ID because the combo's
				// ValueMember is "ID".
				columnInfo[(int)gridColumns.colSite].columnDBName = "default_site_id";
				columnInfo[(int)gridColumns.colSite].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colSite].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colSite].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSite].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSite].columnLabel = "Site";
				columnInfo[(int)gridColumns.colSite].columnVisible = false;
				columnInfo[(int)gridColumns.colSite].bindableControl = cboSite;
				columnInfo[(int)gridColumns.colSite].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colSite].bindableDBParameter = "@Site";
				columnInfo[(int)gridColumns.colSite].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSite].parameterSize = 0;
				columnInfo[(int)gridColumns.colSite].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colSite].columnSaveIndex = 8;
				columnInfo[(int)gridColumns.colSite].columnDeleteIndex = 0;
				
				// Bound to the Active checkbox, with special type 1 and a default of "true".
				// checkInactive reads this cell to decide whether Security stays enabled.
				columnInfo[(int)gridColumns.colActiveUser].columnDBName = "active_user";
				columnInfo[(int)gridColumns.colActiveUser].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colActiveUser].columnDisplayIndex = 7;
				columnInfo[(int)gridColumns.colActiveUser].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colActiveUser].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colActiveUser].columnLabel = "Active User";
				columnInfo[(int)gridColumns.colActiveUser].columnVisible = true;
				columnInfo[(int)gridColumns.colActiveUser].bindableControl = nchkActive;
				columnInfo[(int)gridColumns.colActiveUser].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colActiveUser].bindableDBParameter = "@ActiveUser";
				columnInfo[(int)gridColumns.colActiveUser].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colActiveUser].parameterSize = 20;
				columnInfo[(int)gridColumns.colActiveUser].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colActiveUser].columnSaveIndex = 9;
				columnInfo[(int)gridColumns.colActiveUser].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colActiveUser].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colActiveUser].columnDefaultValue = "true";
				
				// Unbound, so its value comes from the row. It is shown only when the caller is a
				// system user. The profile DTO built on save always sends SystemUserID as false.
				columnInfo[(int)gridColumns.colSystemUser].columnDBName = "system_user_id";
				columnInfo[(int)gridColumns.colSystemUser].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colSystemUser].columnDisplayIndex = 8;
				columnInfo[(int)gridColumns.colSystemUser].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSystemUser].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSystemUser].columnLabel = "System User ID";
				if(_isSystemUser == true)
				{
					columnInfo[(int)gridColumns.colSystemUser].columnVisible = true;
				}
				else
				{
					columnInfo[(int)gridColumns.colSystemUser].columnVisible = false;
				}
				columnInfo[(int)gridColumns.colSystemUser].bindableControl = null;
				columnInfo[(int)gridColumns.colSystemUser].bindableProperty = "";
				columnInfo[(int)gridColumns.colSystemUser].bindableDBParameter = "@SystemUser";
				columnInfo[(int)gridColumns.colSystemUser].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSystemUser].parameterSize = 20;
				columnInfo[(int)gridColumns.colSystemUser].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colSystemUser].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colSystemUser].columnDefaultValue = "false";
				columnInfo[(int)gridColumns.colSystemUser].columnSaveIndex = 10;
				columnInfo[(int)gridColumns.colSystemUser].columnDeleteIndex = 0;
				
				// Bound to the security groups list, which InitializeComponent marks as required.
				// Its SelectedIndicesList text is saved as a VarChar of size 50.
				columnInfo[(int)gridColumns.colSecurityGroups].columnDBName = "security_groups";
				columnInfo[(int)gridColumns.colSecurityGroups].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colSecurityGroups].columnDisplayIndex = 9;
				columnInfo[(int)gridColumns.colSecurityGroups].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSecurityGroups].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSecurityGroups].columnLabel = "Security Groups";
				columnInfo[(int)gridColumns.colSecurityGroups].columnVisible = false;
				columnInfo[(int)gridColumns.colSecurityGroups].bindableControl = chklbSecurityGroups;
				columnInfo[(int)gridColumns.colSecurityGroups].bindableProperty = "SelectedIndicesList";
				columnInfo[(int)gridColumns.colSecurityGroups].bindableDBParameter = "@SecurityGroups";
				columnInfo[(int)gridColumns.colSecurityGroups].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSecurityGroups].parameterSize = 50;
				columnInfo[(int)gridColumns.colSecurityGroups].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colSecurityGroups].columnSaveIndex = 11;
				columnInfo[(int)gridColumns.colSecurityGroups].columnDeleteIndex = 0;

				// Shares display index 10 with several hidden columns. txtEducation caps entry at
				// 50 characters, within the 500-size parameter.
				columnInfo[(int)gridColumns.colEducation].columnDBName = "education";
				columnInfo[(int)gridColumns.colEducation].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colEducation].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colEducation].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colEducation].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colEducation].columnLabel = "Education";
				columnInfo[(int)gridColumns.colEducation].columnVisible = false;
				columnInfo[(int)gridColumns.colEducation].bindableControl = txtEducation;
				columnInfo[(int)gridColumns.colEducation].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colEducation].bindableDBParameter = "@education";
				columnInfo[(int)gridColumns.colEducation].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEducation].parameterSize = 500;
				columnInfo[(int)gridColumns.colEducation].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colEducation].columnSaveIndex = 12;
				columnInfo[(int)gridColumns.colEducation].columnDeleteIndex = 0;
				
				// Bound through BindableValue on a nullable calendar. btnSave_Click turns a DBNull
				// value into a null HireDate in the DTO.
				columnInfo[(int)gridColumns.colHireDate].columnDBName = "hire_date";
				columnInfo[(int)gridColumns.colHireDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colHireDate].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colHireDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colHireDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colHireDate].columnLabel = "Hire Date";
				columnInfo[(int)gridColumns.colHireDate].columnVisible = false;
				columnInfo[(int)gridColumns.colHireDate].bindableControl = dteHireDate;
				columnInfo[(int)gridColumns.colHireDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colHireDate].bindableDBParameter = "@hireDate";
				columnInfo[(int)gridColumns.colHireDate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colHireDate].parameterSize = 0;
				columnInfo[(int)gridColumns.colHireDate].parameterType = SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colHireDate].columnSaveIndex = 13;
				columnInfo[(int)gridColumns.colHireDate].columnDeleteIndex = 0;
				
				columnInfo[(int)gridColumns.colDismissDate].columnDBName = "dismiss_date";
				columnInfo[(int)gridColumns.colDismissDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDismissDate].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colDismissDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDismissDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDismissDate].columnLabel = "Dismissal Date";
				columnInfo[(int)gridColumns.colDismissDate].columnVisible = false;
				columnInfo[(int)gridColumns.colDismissDate].bindableControl = dteDismissal;
				columnInfo[(int)gridColumns.colDismissDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colDismissDate].bindableDBParameter = "@dismissDate";
				columnInfo[(int)gridColumns.colDismissDate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colDismissDate].parameterSize = 0;
				columnInfo[(int)gridColumns.colDismissDate].parameterType = SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colDismissDate].columnSaveIndex = 14;
				columnInfo[(int)gridColumns.colDismissDate].columnDeleteIndex = 0;
				
				// Saved as Money from the text box text. The DTO instead strips currency
				// formatting and sends 0 when the box is empty.
				columnInfo[(int)gridColumns.colPayRate].columnDBName = "pay_rate";
				columnInfo[(int)gridColumns.colPayRate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPayRate].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colPayRate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colPayRate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPayRate].columnLabel = "Pay Rate";
				columnInfo[(int)gridColumns.colPayRate].columnVisible = false;
				columnInfo[(int)gridColumns.colPayRate].bindableControl = txtPayRate;
				columnInfo[(int)gridColumns.colPayRate].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPayRate].bindableDBParameter = "@payRate";
				columnInfo[(int)gridColumns.colPayRate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPayRate].parameterSize = 0;	
				columnInfo[(int)gridColumns.colPayRate].parameterType = SqlDbType.Money;
				columnInfo[(int)gridColumns.colPayRate].columnSaveIndex = 15;
				columnInfo[(int)gridColumns.colPayRate].columnDeleteIndex = 0;
				
				// Still bound and saved in regions 2 and 3, where InitForm hides the text box.
				columnInfo[(int)gridColumns.colfsc_id].columnDBName = "fsc_id";
				columnInfo[(int)gridColumns.colfsc_id].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colfsc_id].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colfsc_id].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colfsc_id].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colfsc_id].columnLabel = "fsc id";
				columnInfo[(int)gridColumns.colfsc_id].columnVisible = false;
				columnInfo[(int)gridColumns.colfsc_id].bindableControl = txtFedStateID;
				columnInfo[(int)gridColumns.colfsc_id].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colfsc_id].bindableDBParameter = "@fsc_id";
				columnInfo[(int)gridColumns.colfsc_id].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colfsc_id].parameterSize = 50;
				columnInfo[(int)gridColumns.colfsc_id].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colfsc_id].columnSaveIndex = 16;
				columnInfo[(int)gridColumns.colfsc_id].columnDeleteIndex = 0;
				
				// Bound to txtBaseUserID, so the Int parameter receives that text box's text.
				columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
				columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
				columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID; 
				columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 10;
				columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 17;
				columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;
				
				// Bound to the "Reset Password" checkbox. The DTO sends the same flag as 1 or 0.
				columnInfo[(int)gridColumns.colRequirePWChange].columnDBName = "require_pw_change_at_next_login";
				columnInfo[(int)gridColumns.colRequirePWChange].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colRequirePWChange].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colRequirePWChange].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colRequirePWChange].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colRequirePWChange].columnLabel = "require_pw_change_at_next_login";
				columnInfo[(int)gridColumns.colRequirePWChange].columnVisible = false;
				columnInfo[(int)gridColumns.colRequirePWChange].bindableControl = this.chkPasswordChange;
				columnInfo[(int)gridColumns.colRequirePWChange].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colRequirePWChange].bindableDBParameter = "@ChangePW";
				columnInfo[(int)gridColumns.colRequirePWChange].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colRequirePWChange].parameterSize = 0;
				columnInfo[(int)gridColumns.colRequirePWChange].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colRequirePWChange].columnSaveIndex = 18;
				columnInfo[(int)gridColumns.colRequirePWChange].columnDeleteIndex = 0;
				
				// Phone extension, saved as NVarChar of size 100 at save index 19.
				columnInfo[(int)gridColumns.colExtension].columnDBName = "phone_extension";
				columnInfo[(int)gridColumns.colExtension].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colExtension].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colExtension].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colExtension].columnLabel = "phone_extension";
				columnInfo[(int)gridColumns.colExtension].columnVisible = false;
				columnInfo[(int)gridColumns.colExtension].bindableControl = ntxtExtension;
				columnInfo[(int)gridColumns.colExtension].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colExtension].bindableDBParameter = "@extension";
				columnInfo[(int)gridColumns.colExtension].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colExtension].parameterSize = 100;
				columnInfo[(int)gridColumns.colExtension].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colExtension].columnSaveIndex = 19;
				columnInfo[(int)gridColumns.colExtension].columnDeleteIndex = 1;				

				// Read-only flag with save index 0 and no parameter. btnUpdatePIN_Click sets this
				// cell to "true" after a PIN is entered.
				columnInfo[(int)gridColumns.colHasPin].columnDBName = "user_has_pin";
				columnInfo[(int)gridColumns.colHasPin].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colHasPin].columnDisplayIndex = 9;
				columnInfo[(int)gridColumns.colHasPin].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colHasPin].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colHasPin].columnLabel = "Has PIN";
				columnInfo[(int)gridColumns.colHasPin].columnVisible = true;
				columnInfo[(int)gridColumns.colHasPin].bindableControl = null;
				columnInfo[(int)gridColumns.colHasPin].bindableProperty = "";
				columnInfo[(int)gridColumns.colHasPin].bindableDBParameter = "";
				columnInfo[(int)gridColumns.colHasPin].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colHasPin].parameterSize = 0;
				columnInfo[(int)gridColumns.colHasPin].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colHasPin].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colHasPin].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colHasPin].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colHasPin].columnDefaultValue = "false";


				// Read-only like the PIN flag. btnSignature_Click sets it to "true" after a
				// non-empty signature is stored.
				columnInfo[(int)gridColumns.colHasSignature].columnDBName = "has_signature";
				columnInfo[(int)gridColumns.colHasSignature].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colHasSignature].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colHasSignature].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colHasSignature].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colHasSignature].columnLabel = "Has Signature";
				columnInfo[(int)gridColumns.colHasSignature].columnVisible = true;
				columnInfo[(int)gridColumns.colHasSignature].bindableControl = null;
				columnInfo[(int)gridColumns.colHasSignature].bindableProperty = "";
				columnInfo[(int)gridColumns.colHasSignature].bindableDBParameter = "";
				columnInfo[(int)gridColumns.colHasSignature].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colHasSignature].parameterSize = 0;
				columnInfo[(int)gridColumns.colHasSignature].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colHasSignature].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colHasSignature].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colHasSignature].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colHasSignature].columnDefaultValue = "false";

				// CheckActiveDirectoryUserRegistered compares txtDomainUser against this column
				// name. The text box caps entry at 25 characters, while the parameter allows 200.
				columnInfo[(int)gridColumns.colDomainUser].columnDBName = "active_directory_user_name";
				columnInfo[(int)gridColumns.colDomainUser].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDomainUser].columnDisplayIndex = 11;
				columnInfo[(int)gridColumns.colDomainUser].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDomainUser].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDomainUser].columnLabel = "Domain User";
				columnInfo[(int)gridColumns.colDomainUser].columnVisible = false;
				columnInfo[(int)gridColumns.colDomainUser].bindableControl = txtDomainUser;
				columnInfo[(int)gridColumns.colDomainUser].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colDomainUser].bindableDBParameter = "@DomainUser";
				columnInfo[(int)gridColumns.colDomainUser].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colDomainUser].parameterSize = 200;
				columnInfo[(int)gridColumns.colDomainUser].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colDomainUser].columnSaveIndex = 20;
				columnInfo[(int)gridColumns.colDomainUser].columnDeleteIndex = 0;
				
				// Saves the comma-separated selection from chklbCredentials at save index 21.
				columnInfo[(int)gridColumns.colCredentials].columnDBName = "credentials";
				columnInfo[(int)gridColumns.colCredentials].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colCredentials].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colCredentials].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colCredentials].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colCredentials].columnLabel = "Credentials";
				columnInfo[(int)gridColumns.colCredentials].columnVisible = false;
				columnInfo[(int)gridColumns.colCredentials].bindableControl = chklbCredentials;
				columnInfo[(int)gridColumns.colCredentials].bindableProperty = "SelectedIndicesList";
				columnInfo[(int)gridColumns.colCredentials].bindableDBParameter = "@Credentials";
				columnInfo[(int)gridColumns.colCredentials].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCredentials].parameterSize = 200;
				columnInfo[(int)gridColumns.colCredentials].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colCredentials].columnSaveIndex = 21;
				columnInfo[(int)gridColumns.colCredentials].columnDeleteIndex = 0;

				// Saved as NVarChar of size 200, matching txtEmail's MaxLength of 200.
				columnInfo[(int)gridColumns.colEmail].columnDBName = "email_address";
				columnInfo[(int)gridColumns.colEmail].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colEmail].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colEmail].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colEmail].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colEmail].columnLabel = "Email";
				columnInfo[(int)gridColumns.colEmail].columnVisible = false;
				columnInfo[(int)gridColumns.colEmail].bindableControl = txtEmail;
				columnInfo[(int)gridColumns.colEmail].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colEmail].bindableDBParameter = "@EmailAddress";
				columnInfo[(int)gridColumns.colEmail].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEmail].parameterSize = 200;
				columnInfo[(int)gridColumns.colEmail].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colEmail].columnSaveIndex = 22;
				columnInfo[(int)gridColumns.colEmail].columnDeleteIndex = 0;

				// Bound to the masked phone box's Text. The saved value is whatever text that
				// control reports.
				columnInfo[(int)gridColumns.colCellPhone].columnDBName = "cell_phone";
				columnInfo[(int)gridColumns.colCellPhone].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colCellPhone].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colCellPhone].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colCellPhone].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colCellPhone].columnLabel = "Cell Phone";
				columnInfo[(int)gridColumns.colCellPhone].columnVisible = false;
				columnInfo[(int)gridColumns.colCellPhone].bindableControl = txtCellPhone;
				columnInfo[(int)gridColumns.colCellPhone].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colCellPhone].bindableDBParameter = "@CellPhone";
				columnInfo[(int)gridColumns.colCellPhone].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCellPhone].parameterSize = 100;
				columnInfo[(int)gridColumns.colCellPhone].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colCellPhone].columnSaveIndex = 23;
				columnInfo[(int)gridColumns.colCellPhone].columnDeleteIndex = 0;

				// Visible in the grid but unbound and not saved. btnBillingAssociations_Click
				// writes the chosen rendering provider name into this cell.
				columnInfo[(int)gridColumns.colBillingAssociation].columnDBName = "BillingAssociateName";
				columnInfo[(int)gridColumns.colBillingAssociation].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colBillingAssociation].columnDisplayIndex = 11;
				columnInfo[(int)gridColumns.colBillingAssociation].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colBillingAssociation].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colBillingAssociation].columnLabel = "Billing Association";
				columnInfo[(int)gridColumns.colBillingAssociation].columnVisible = true;
				columnInfo[(int)gridColumns.colBillingAssociation].bindableControl = null;
				columnInfo[(int)gridColumns.colBillingAssociation].bindableProperty = "";
				columnInfo[(int)gridColumns.colBillingAssociation].bindableDBParameter = "";
				columnInfo[(int)gridColumns.colBillingAssociation].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colBillingAssociation].parameterSize = 100;
				columnInfo[(int)gridColumns.colBillingAssociation].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colBillingAssociation].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colBillingAssociation].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colBillingAssociation].columnDefaultValue = "";

                #region More Hidden Columns...

                #region Security Access Columns...

                // This column and the eight after it, through colPrint, are hidden, unbound and
                // have no parameter. They only carry values from the select procedure, and their
                // save index 0 keeps them out of the save order.
                columnInfo[(int)gridColumns.colSecurityTypeID].columnDBName = "security_type_id";
                columnInfo[(int)gridColumns.colSecurityTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnLabel = "security_type_id";
                columnInfo[(int)gridColumns.colSecurityTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colSecurityTypeID].bindableControl = null;
                columnInfo[(int)gridColumns.colSecurityTypeID].bindableProperty = "";
                columnInfo[(int)gridColumns.colSecurityTypeID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colSecurityTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSecurityTypeID].parameterSize = 100;
                columnInfo[(int)gridColumns.colSecurityTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colSecurityTypeID].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colObjectID].columnDBName = "object_id";
                columnInfo[(int)gridColumns.colObjectID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colObjectID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colObjectID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colObjectID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colObjectID].columnLabel = "object_id";
                columnInfo[(int)gridColumns.colObjectID].columnVisible = false;
                columnInfo[(int)gridColumns.colObjectID].bindableControl = null;
                columnInfo[(int)gridColumns.colObjectID].bindableProperty = "";
                columnInfo[(int)gridColumns.colObjectID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colObjectID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colObjectID].parameterSize = 100;
                columnInfo[(int)gridColumns.colObjectID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colObjectID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colObjectID].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colObjectID].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colUserOrGroupID].columnDBName = "user_or_group_id";
                columnInfo[(int)gridColumns.colUserOrGroupID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnLabel = "user_or_group_id";
                columnInfo[(int)gridColumns.colUserOrGroupID].columnVisible = false;
                columnInfo[(int)gridColumns.colUserOrGroupID].bindableControl = null;
                columnInfo[(int)gridColumns.colUserOrGroupID].bindableProperty = "";
                columnInfo[(int)gridColumns.colUserOrGroupID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colUserOrGroupID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colUserOrGroupID].parameterSize = 100;
                columnInfo[(int)gridColumns.colUserOrGroupID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colUserOrGroupID].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colGroupLevelID].columnDBName = "group_level_id";
                columnInfo[(int)gridColumns.colGroupLevelID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colGroupLevelID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colGroupLevelID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colGroupLevelID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colGroupLevelID].columnLabel = "group_level_id";
                columnInfo[(int)gridColumns.colGroupLevelID].columnVisible = false;
                columnInfo[(int)gridColumns.colGroupLevelID].bindableControl = null;
                columnInfo[(int)gridColumns.colGroupLevelID].bindableProperty = "";
                columnInfo[(int)gridColumns.colGroupLevelID].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colGroupLevelID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colGroupLevelID].parameterSize = 100;
                columnInfo[(int)gridColumns.colGroupLevelID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colGroupLevelID].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colGroupLevelID].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colGroupLevelID].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colAccess].columnDBName = "access";
                columnInfo[(int)gridColumns.colAccess].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAccess].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colAccess].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAccess].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAccess].columnLabel = "access";
                columnInfo[(int)gridColumns.colAccess].columnVisible = false;
                columnInfo[(int)gridColumns.colAccess].bindableControl = null;
                columnInfo[(int)gridColumns.colAccess].bindableProperty = "";
                columnInfo[(int)gridColumns.colAccess].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colAccess].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAccess].parameterSize = 100;
                columnInfo[(int)gridColumns.colAccess].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colAccess].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colAccess].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colAccess].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colAdd].columnDBName = "add";
                columnInfo[(int)gridColumns.colAdd].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAdd].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colAdd].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAdd].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAdd].columnLabel = "add";
                columnInfo[(int)gridColumns.colAdd].columnVisible = false;
                columnInfo[(int)gridColumns.colAdd].bindableControl = null;
                columnInfo[(int)gridColumns.colAdd].bindableProperty = "";
                columnInfo[(int)gridColumns.colAdd].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colAdd].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAdd].parameterSize = 100;
                columnInfo[(int)gridColumns.colAdd].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colAdd].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colAdd].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colAdd].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colEdit].columnDBName = "edit";
                columnInfo[(int)gridColumns.colEdit].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colEdit].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colEdit].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colEdit].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEdit].columnLabel = "edit";
                columnInfo[(int)gridColumns.colEdit].columnVisible = false;
                columnInfo[(int)gridColumns.colEdit].bindableControl = null;
                columnInfo[(int)gridColumns.colEdit].bindableProperty = "";
                columnInfo[(int)gridColumns.colEdit].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colEdit].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colEdit].parameterSize = 100;
                columnInfo[(int)gridColumns.colEdit].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colEdit].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colEdit].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colEdit].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colDelete].columnDBName = "delete";
                columnInfo[(int)gridColumns.colDelete].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDelete].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colDelete].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDelete].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDelete].columnLabel = "delete";
                columnInfo[(int)gridColumns.colDelete].columnVisible = false;
                columnInfo[(int)gridColumns.colDelete].bindableControl = null;
                columnInfo[(int)gridColumns.colDelete].bindableProperty = "";
                columnInfo[(int)gridColumns.colDelete].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colDelete].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDelete].parameterSize = 100;
                columnInfo[(int)gridColumns.colDelete].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colDelete].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colDelete].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colDelete].columnDefaultValue = "";

                columnInfo[(int)gridColumns.colPrint].columnDBName = "print";
                columnInfo[(int)gridColumns.colPrint].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPrint].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colPrint].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPrint].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPrint].columnLabel = "print";
                columnInfo[(int)gridColumns.colPrint].columnVisible = false;
                columnInfo[(int)gridColumns.colPrint].bindableControl = null;
                columnInfo[(int)gridColumns.colPrint].bindableProperty = "";
                columnInfo[(int)gridColumns.colPrint].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colPrint].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPrint].parameterSize = 100;
                columnInfo[(int)gridColumns.colPrint].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colPrint].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colPrint].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colPrint].columnDefaultValue = "";

                #endregion
				
				// Hidden InputOutput parameter at save index 24, with special type 1 and a null
				// default. After a save, btnSave_Click reads identity_server_id from the row for
				// the DTO on updates.
				columnInfo[(int)gridColumns.colIdentityServiceID].columnDBName = "identity_server_id";
				columnInfo[(int)gridColumns.colIdentityServiceID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnLabel = "identity_server_id";				
				columnInfo[(int)gridColumns.colIdentityServiceID].columnVisible = false;				
				columnInfo[(int)gridColumns.colIdentityServiceID].bindableControl = null;
				columnInfo[(int)gridColumns.colIdentityServiceID].bindableProperty = "";
				columnInfo[(int)gridColumns.colIdentityServiceID].bindableDBParameter = "@IdentityServiceID";
				columnInfo[(int)gridColumns.colIdentityServiceID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colIdentityServiceID].parameterSize = 500;
				columnInfo[(int)gridColumns.colIdentityServiceID].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnSaveIndex = 24;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colIdentityServiceID].columnDefaultValue = null;

				// Same shape as the identity column, at save index 25. btnSave_Click always copies
				// the row's profile_service_id, or null, into the DTO.
				columnInfo[(int)gridColumns.colProfileServiceID].columnDBName = "profile_service_id";
				columnInfo[(int)gridColumns.colProfileServiceID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colProfileServiceID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colProfileServiceID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colProfileServiceID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colProfileServiceID].columnLabel = "profile_service_id";
				columnInfo[(int)gridColumns.colProfileServiceID].columnVisible = false;
				columnInfo[(int)gridColumns.colProfileServiceID].bindableControl = null;
				columnInfo[(int)gridColumns.colProfileServiceID].bindableProperty = "";
				columnInfo[(int)gridColumns.colProfileServiceID].bindableDBParameter = "@ProfileServiceID";
				columnInfo[(int)gridColumns.colProfileServiceID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colProfileServiceID].parameterSize = 500;
				columnInfo[(int)gridColumns.colProfileServiceID].parameterType = SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colProfileServiceID].columnSaveIndex = 25;
				columnInfo[(int)gridColumns.colProfileServiceID].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colProfileServiceID].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colProfileServiceID].columnDefaultValue = null;

				// Last saved column at index 26, so the save indices run 1 to 26 without gaps. A
				// new saved column would take 27 and needs a matching procedure parameter.
				columnInfo[(int)gridColumns.colCorporateUser].columnDBName = "corporate_user";
				columnInfo[(int)gridColumns.colCorporateUser].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colCorporateUser].columnDisplayIndex = 12;
				columnInfo[(int)gridColumns.colCorporateUser].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colCorporateUser].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colCorporateUser].columnLabel = "Corporate User";
				columnInfo[(int)gridColumns.colCorporateUser].columnVisible = true;
				columnInfo[(int)gridColumns.colCorporateUser].bindableControl = nchkCorporateUser;
				columnInfo[(int)gridColumns.colCorporateUser].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colCorporateUser].bindableDBParameter = "@CorporateUser";
				columnInfo[(int)gridColumns.colCorporateUser].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCorporateUser].parameterSize = 20;
				columnInfo[(int)gridColumns.colCorporateUser].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colCorporateUser].columnSaveIndex = 26;
				columnInfo[(int)gridColumns.colCorporateUser].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colCorporateUser].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colCorporateUser].columnDefaultValue = "false";

				#endregion

				// Second base call, now that the command procedures and all 38 column entries
				// exist.
				base.InitForm();
				// Re-enables the detail group after the base setup.
				this.grpEmployee.Enabled = true;
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}

		}

		/// <summary>
		/// The values are positions in columnInfo, in grid row cells and in the data row's
		/// ItemArray (btnAddress_Click reads ItemArray[colID]). Reordering or inserting members
		/// shifts all three, and gridColumnCount must follow the member count.
		/// </summary>
		enum gridColumns
		{
			colID = 0,
			colDisplayID = 1,
			colFirstName,
			colLastName,
			colSSn,
			colAdditionalInfo,
			colPassword,
			colSite,
			colActiveUser,
			colSystemUser,
			colSecurityGroups,
			colEducation,
			colHireDate,
			colDismissDate,
			colPayRate,
			colfsc_id,
			colModifiedBy,
			colRequirePWChange,
			colExtension,
			colHasPin,
			colHasSignature,
			colDomainUser,
			colCredentials,
			colEmail,
			colCellPhone,
			colBillingAssociation,
			colSecurityTypeID,
			colObjectID,
			colUserOrGroupID,
			colGroupLevelID,
			colAccess,
			colAdd,
			colEdit,
            colDelete,
			colPrint,
			colIdentityServiceID,
			colProfileServiceID,
			colCorporateUser
		};


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblEdu = new Tortara.Framework.Controls.NLabel();
			this.txtEducation = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblFedState = new Tortara.Framework.Controls.NLabel();
			this.txtFedStateID = new Tortara.Framework.Controls.NSimpleTextBox();
			this.dteHireDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblHireDate = new Tortara.Framework.Controls.NLabel();
			this.dteDismissal = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblDismissDate = new Tortara.Framework.Controls.NLabel();
			this.lblPayRate = new Tortara.Framework.Controls.NLabel();
			this.txtPayRate = new Tortara.Framework.Controls.NNumericTextBox();
			this.btnSecurity = new Tortara.Framework.Controls.NButton();
			this.lblJobRole = new Tortara.Framework.Controls.NLabel();
			this.btnBillingAssociations = new Tortara.Framework.Controls.NButton();
			this.cboSite = new Tortara.Framework.Controls.NStandardCombo();
			this.lblSite = new Tortara.Framework.Controls.NLabel();
			this.lblDomainUser = new Tortara.Framework.Controls.NLabel();
			this.txtDomainUser = new Tortara.Framework.Controls.NSimpleTextBox();
			this.chklbCredentials = new Tortara.Framework.Controls.NCheckedListBox();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.nLabel3 = new Tortara.Framework.Controls.NLabel();
			this.txtEmail = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtCellPhone = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblCellPhone = new Tortara.Framework.Controls.NLabel();
			this.nchkCorporateUser = new Tortara.Framework.Controls.NCheckBox();
			this.lblCorporateUser = new Tortara.Framework.Controls.NLabel();
			this.grpEmployee.SuspendLayout();
			this.nGroupBox1.SuspendLayout();
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSignature
			// 
			this.btnSignature.Location = new System.Drawing.Point(694, 5);
			this.btnSignature.Click += new System.EventHandler(this.btnSignature_Click);
			// 
			// lblEmployeeID
			// 
			this.lblEmployeeID.Location = new System.Drawing.Point(6, 16);
			// 
			// txtEmployeeID
			// 
			this.txtEmployeeID.Location = new System.Drawing.Point(85, 13);
			this.txtEmployeeID.MaxLength = 20;
			this.txtEmployeeID.Required = true;
			this.txtEmployeeID.Size = new System.Drawing.Size(218, 19);
			this.txtEmployeeID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			// 
			// grpEmployee
			// 
			this.grpEmployee.Controls.Add(this.txtCellPhone);
			this.grpEmployee.Controls.Add(this.lblCellPhone);
			this.grpEmployee.Controls.Add(this.txtEmail);
			this.grpEmployee.Controls.Add(this.nLabel3);
			this.grpEmployee.Controls.Add(this.nLabel1);
			this.grpEmployee.Controls.Add(this.chklbCredentials);
			this.grpEmployee.Controls.Add(this.txtDomainUser);
			this.grpEmployee.Controls.Add(this.lblDomainUser);
			this.grpEmployee.Controls.Add(this.dteDismissal);
			this.grpEmployee.Controls.Add(this.lblSite);
			this.grpEmployee.Controls.Add(this.cboSite);
			this.grpEmployee.Controls.Add(this.txtPayRate);
			this.grpEmployee.Controls.Add(this.lblPayRate);
			this.grpEmployee.Controls.Add(this.lblDismissDate);
			this.grpEmployee.Controls.Add(this.lblHireDate);
			this.grpEmployee.Controls.Add(this.lblEdu);
			this.grpEmployee.Controls.Add(this.txtEducation);
			this.grpEmployee.Controls.Add(this.lblFedState);
			this.grpEmployee.Controls.Add(this.txtFedStateID);
			this.grpEmployee.Controls.Add(this.dteHireDate);
			this.grpEmployee.Controls.Add(this.nchkCorporateUser);
			this.grpEmployee.Controls.Add(this.lblCorporateUser);
			this.grpEmployee.Size = new System.Drawing.Size(752, 289);
			this.grpEmployee.TabIndex = 0;
			this.grpEmployee.Controls.SetChildIndex(this.dteHireDate, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtFedStateID, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblFedState, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtEducation, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblEdu, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblHireDate, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblDismissDate, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblPayRate, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtPayRate, 0);
			this.grpEmployee.Controls.SetChildIndex(this.cboSite, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblSite, 0);
			this.grpEmployee.Controls.SetChildIndex(this.dteDismissal, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblDomainUser, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtDomainUser, 0);
			this.grpEmployee.Controls.SetChildIndex(this.chklbCredentials, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblExtension, 0);
			this.grpEmployee.Controls.SetChildIndex(this.ntxtExtension, 0);
			this.grpEmployee.Controls.SetChildIndex(this.chkPasswordChange, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblLastName, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblAdditionalInfo, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtAdditionalInfo, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblEmployeeID, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtEmployeeID, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblPassword, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtPassword, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblFirstName, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtFirstName, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtLastName, 0);
			this.grpEmployee.Controls.SetChildIndex(this.nLabel4, 0);
			this.grpEmployee.Controls.SetChildIndex(this.nchkActive, 0);
			this.grpEmployee.Controls.SetChildIndex(this.nGroupBox1, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblSSN, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtSSN, 0);
			this.grpEmployee.Controls.SetChildIndex(this.nLabel1, 0);
			this.grpEmployee.Controls.SetChildIndex(this.nLabel3, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtEmail, 0);
			this.grpEmployee.Controls.SetChildIndex(this.lblCellPhone, 0);
			this.grpEmployee.Controls.SetChildIndex(this.txtCellPhone, 0);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(414, 13);
			this.txtPassword.MaxLength = 20;
			this.txtPassword.Required = true;
			this.txtPassword.Size = new System.Drawing.Size(188, 19);
			this.txtPassword.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(331, 16);
			this.lblPassword.TabIndex = 1;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(85, 38);
			this.txtFirstName.MaxLength = 50;
			this.txtFirstName.Required = true;
			this.txtFirstName.Size = new System.Drawing.Size(218, 19);
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(6, 42);
			this.lblFirstName.TabIndex = 2;
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(414, 38);
			this.txtLastName.MaxLength = 50;
			this.txtLastName.Required = true;
			this.txtLastName.Size = new System.Drawing.Size(188, 19);
			// 
			// lblLastName
			// 
			this.lblLastName.Location = new System.Drawing.Point(331, 41);
			this.lblLastName.TabIndex = 3;
			// 
			// nLabel4
			// 
			this.nLabel4.Location = new System.Drawing.Point(521, 267);
			// 
			// nchkActive
			// 
			this.nchkActive.Location = new System.Drawing.Point(587, 267);
			this.nchkActive.TabIndex = 17;
			// 
			// lblAdditionalInfo
			// 
			this.lblAdditionalInfo.Location = new System.Drawing.Point(331, 142);
			this.lblAdditionalInfo.TabIndex = 8;
			this.lblAdditionalInfo.Click += new System.EventHandler(this.lblAdditionalInfo_Click);
			// 
			// txtAdditionalInfo
			// 
			this.txtAdditionalInfo.Location = new System.Drawing.Point(414, 138);
			this.txtAdditionalInfo.MaxLength = 250;
			this.txtAdditionalInfo.Multiline = true;
			this.txtAdditionalInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAdditionalInfo.Size = new System.Drawing.Size(188, 100);
			this.txtAdditionalInfo.TabIndex = 12;
			// 
			// nGroupBox1
			// 
			this.nGroupBox1.Controls.Add(this.lblJobRole);
			// 
			// nGroupBox1.ContentPanel
			// 
			
			this.nGroupBox1.Size = new System.Drawing.Size(133, 236);
			this.nGroupBox1.TabIndex = 13;
			this.nGroupBox1.Text = "";
			this.nGroupBox1.Controls.SetChildIndex(this.lblJobRole, 0);
			this.nGroupBox1.Controls.SetChildIndex(this.chklbSecurityGroups, 0);
			// 
			// chklbSecurityGroups
			// 
			this.chklbSecurityGroups.AssociatedLabel = this.lblJobRole;
			
			this.chklbSecurityGroups.Required = true;
			this.chklbSecurityGroups.Size = new System.Drawing.Size(120, 214);
			this.chklbSecurityGroups.TabIndex = 1;
			// 
			// btnFingerprint
			// 
			this.btnFingerprint.Location = new System.Drawing.Point(323, 5);
			this.btnFingerprint.Size = new System.Drawing.Size(108, 23);
			this.btnFingerprint.TabIndex = 4;
			this.btnFingerprint.Visible = false;
			this.btnFingerprint.Click += new System.EventHandler(this.btnFingerprint_Click);
			// 
			// btnAddress
			// 
			this.btnAddress.Location = new System.Drawing.Point(242, 5);
			this.btnAddress.TabIndex = 3;
			this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
			// 
			// txtSSN
			// 
			this.txtSSN.Location = new System.Drawing.Point(85, 63);
			this.txtSSN.Size = new System.Drawing.Size(71, 19);
			// 
			// lblSSN
			// 
			this.lblSSN.Location = new System.Drawing.Point(6, 67);
			this.lblSSN.TabIndex = 4;
			// 
			// btnUpdatePIN
			// 
			this.btnUpdatePIN.Location = new System.Drawing.Point(532, 5);
			this.btnUpdatePIN.Click += new System.EventHandler(this.btnUpdatePIN_Click);
			// 
			// chkPasswordChange
			// 
			this.chkPasswordChange.Location = new System.Drawing.Point(619, 266);
			this.chkPasswordChange.Size = new System.Drawing.Size(106, 17);
			this.chkPasswordChange.TabIndex = 18;
			this.chkPasswordChange.Text = "Reset Password:";
			// 
			// ntxtExtension
			// 
			this.ntxtExtension.Location = new System.Drawing.Point(223, 63);
			this.ntxtExtension.Size = new System.Drawing.Size(80, 19);
			this.ntxtExtension.TabIndex = 5;
			// 
			// lblExtension
			// 
			this.lblExtension.Location = new System.Drawing.Point(162, 67);
			// 
			// pnlEnterCancel
			// 
			this.pnlEnterCancel.Location = new System.Drawing.Point(8, 456);
			this.pnlEnterCancel.Size = new System.Drawing.Size(768, 34);
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Controls.Add(this.btnSecurity);
			this.pnlNewEditDelete.Controls.Add(this.btnBillingAssociations);
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 121);
			this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 34);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnUpdatePIN, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnDelete, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnSignature, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnPrint, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnBillingAssociations, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnFingerprint, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnAddress, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnSecurity, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnNew, 0);
			this.pnlNewEditDelete.Controls.SetChildIndex(this.btnEdit, 0);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 113);
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(0, 5);
			this.btnNew.TabIndex = 0;
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(80, 5);
			this.btnEdit.TabIndex = 1;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(532, 5);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.TabIndex = 0;
			// 
			// lblRequired
			// 
			this.lblRequired.Location = new System.Drawing.Point(1, 13);
			// 
			// chkShowGroupByRow
			// 
			this.chkShowGroupByRow.Location = new System.Drawing.Point(435, 3);
			this.chkShowGroupByRow.Visible = false;
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.SideMargin.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetails.SideMargin.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 89);
			this.grdDetails.CurrentRowChanged += new System.EventHandler(this.grdDetails_CurrentRowChanged);
			// 
			// chkViewDeleted
			// 
			this.chkViewDeleted.Location = new System.Drawing.Point(637, 6);
			this.chkViewDeleted.Text = "View Inactive Users";
			this.chkViewDeleted.Visible = true;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(613, 5);
			this.btnPrint.TabIndex = 7;
			// 
			// pnlDetails
			// 
			this.pnlDetails.Location = new System.Drawing.Point(8, 155);
			this.pnlDetails.Size = new System.Drawing.Size(768, 301);
			// 
			// lblEdu
			// 
			this.lblEdu.AssociatedLabel = null;
			this.lblEdu.AutoSize = true;
			this.lblEdu.IsDataLabel = false;
			this.lblEdu.Location = new System.Drawing.Point(6, 117);
			this.lblEdu.Name = "lblEdu";
			this.lblEdu.Required = false;
			this.lblEdu.Size = new System.Drawing.Size(58, 13);
			this.lblEdu.TabIndex = 9;
			this.lblEdu.Text = "Education:";
			// 
			// txtEducation
			// 
			this.txtEducation.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtEducation.AssociatedLabel = this.lblEdu;
			this.txtEducation.HiddenText = "";
			this.txtEducation.IsDirty = false;
			this.txtEducation.Location = new System.Drawing.Point(85, 114);
			this.txtEducation.MaxLength = 50;
			this.txtEducation.Multiline = true;
			this.txtEducation.Name = "txtEducation";
			this.txtEducation.Required = false;
			this.txtEducation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEducation.ShowCutCopyPasteContextMenu = false;
			this.txtEducation.Size = new System.Drawing.Size(218, 40);
			this.txtEducation.TabIndex = 9;
			this.txtEducation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtEducation.UnderlineYOffset = 0;
			// 
			// lblFedState
			// 
			this.lblFedState.AssociatedLabel = null;
			this.lblFedState.AutoSize = true;
			this.lblFedState.IsDataLabel = false;
			this.lblFedState.Location = new System.Drawing.Point(331, 66);
			this.lblFedState.Name = "lblFedState";
			this.lblFedState.Required = false;
			this.lblFedState.Size = new System.Drawing.Size(72, 13);
			this.lblFedState.TabIndex = 5;
			this.lblFedState.Text = "Fed/State ID:";
			// 
			// txtFedStateID
			// 
			this.txtFedStateID.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtFedStateID.AssociatedLabel = this.lblFedState;
			this.txtFedStateID.HiddenText = "";
			this.txtFedStateID.IsDirty = false;
			this.txtFedStateID.Location = new System.Drawing.Point(414, 63);
			this.txtFedStateID.MaxLength = 25;
			this.txtFedStateID.Name = "txtFedStateID";
			this.txtFedStateID.Required = false;
			this.txtFedStateID.ShowCutCopyPasteContextMenu = false;
			this.txtFedStateID.Size = new System.Drawing.Size(188, 19);
			this.txtFedStateID.TabIndex = 6;
			this.txtFedStateID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtFedStateID.UnderlineYOffset = 0;
			// 
			// dteHireDate
			// 
			this.dteHireDate.AssociatedLabel = this.lblHireDate;
			this.dteHireDate.BindableValue = new System.DateTime(2005, 12, 14, 0, 0, 0, 0);
			// 
			// 
			// 
			
			this.dteHireDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteHireDate.DropDownCalendar.Name = "";
			this.dteHireDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteHireDate.DropDownCalendar.TabIndex = 0;
			this.dteHireDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
			this.dteHireDate.IsDirty = false;
			this.dteHireDate.Location = new System.Drawing.Point(85, 263);
			this.dteHireDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteHireDate.Name = "dteHireDate";
			this.dteHireDate.Nullable = true;
			this.dteHireDate.Required = false;
			this.dteHireDate.Size = new System.Drawing.Size(85, 20);
			this.dteHireDate.TabIndex = 14;
			this.dteHireDate.Value = new System.DateTime(2005, 12, 14, 0, 0, 0, 0);
			// 
			// lblHireDate
			// 
			this.lblHireDate.AssociatedLabel = null;
			this.lblHireDate.AutoSize = true;
			this.lblHireDate.IsDataLabel = false;
			this.lblHireDate.Location = new System.Drawing.Point(6, 267);
			this.lblHireDate.Name = "lblHireDate";
			this.lblHireDate.Required = false;
			this.lblHireDate.Size = new System.Drawing.Size(55, 13);
			this.lblHireDate.TabIndex = 10;
			this.lblHireDate.Text = "Hire Date:";
			// 
			// dteDismissal
			// 
			this.dteDismissal.AssociatedLabel = null;
			this.dteDismissal.BindableValue = new System.DateTime(2005, 12, 14, 0, 0, 0, 0);
			// 
			// 
			// 
			
			this.dteDismissal.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteDismissal.DropDownCalendar.Name = "";
			this.dteDismissal.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDismissal.DropDownCalendar.TabIndex = 0;
			this.dteDismissal.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
			this.dteDismissal.IsDirty = false;
			this.dteDismissal.Location = new System.Drawing.Point(414, 263);
			this.dteDismissal.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDismissal.Name = "dteDismissal";
			this.dteDismissal.Nullable = true;
			this.dteDismissal.Required = false;
			this.dteDismissal.Size = new System.Drawing.Size(84, 20);
			this.dteDismissal.TabIndex = 16;
			this.dteDismissal.Value = new System.DateTime(2005, 12, 14, 0, 0, 0, 0);
			// 
			// lblDismissDate
			// 
			this.lblDismissDate.AssociatedLabel = null;
			this.lblDismissDate.AutoSize = true;
			this.lblDismissDate.IsDataLabel = false;
			this.lblDismissDate.Location = new System.Drawing.Point(331, 267);
			this.lblDismissDate.Name = "lblDismissDate";
			this.lblDismissDate.Required = false;
			this.lblDismissDate.Size = new System.Drawing.Size(79, 13);
			this.lblDismissDate.TabIndex = 12;
			this.lblDismissDate.Text = "Dismissal Date:";
			// 
			// lblPayRate
			// 
			this.lblPayRate.AssociatedLabel = null;
			this.lblPayRate.AutoSize = true;
			this.lblPayRate.IsDataLabel = false;
			this.lblPayRate.Location = new System.Drawing.Point(185, 268);
			this.lblPayRate.Name = "lblPayRate";
			this.lblPayRate.Required = false;
			this.lblPayRate.Size = new System.Drawing.Size(54, 13);
			this.lblPayRate.TabIndex = 11;
			this.lblPayRate.Text = "Pay Rate:";
			// 
			// txtPayRate
			// 
			this.txtPayRate.AllowNegative = false;
			this.txtPayRate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtPayRate.AssociatedLabel = this.lblPayRate;
			this.txtPayRate.ForceDecimals = false;
			this.txtPayRate.HiddenText = "";
			this.txtPayRate.IsDirty = false;
			this.txtPayRate.Location = new System.Drawing.Point(245, 263);
			this.txtPayRate.MaxLength = 100;
			this.txtPayRate.MaxValue = 1000000;
			this.txtPayRate.MinValue = 0;
			this.txtPayRate.Name = "txtPayRate";
			this.txtPayRate.NumberOfDecimalDigits = 2;
			this.txtPayRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Double;
			this.txtPayRate.Required = false;
			this.txtPayRate.ShowCutCopyPasteContextMenu = false;
			this.txtPayRate.Size = new System.Drawing.Size(58, 20);
			this.txtPayRate.TabIndex = 15;
			this.txtPayRate.UnderlineYOffset = 0;
			// 
			// btnSecurity
			// 
			this.btnSecurity.AssociatedLabel = null;
			this.btnSecurity.AssociatedMenuName = null;
			this.btnSecurity.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnSecurity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSecurity.Location = new System.Drawing.Point(161, 5);
			this.btnSecurity.Name = "btnSecurity";
			this.btnSecurity.Required = false;
			this.btnSecurity.Size = new System.Drawing.Size(75, 23);
			this.btnSecurity.TabIndex = 2;
			this.btnSecurity.Text = "Security";
			this.btnSecurity.UseVisualStyleBackColor = true;
			this.btnSecurity.Click += new System.EventHandler(this.btnSecurity_Click);
			// 
			// lblJobRole
			// 
			this.lblJobRole.AssociatedLabel = null;
			this.lblJobRole.AutoSize = true;
			this.lblJobRole.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(229)))));
			this.lblJobRole.IsDataLabel = false;
			this.lblJobRole.Location = new System.Drawing.Point(6, -1);
			this.lblJobRole.Name = "lblJobRole";
			this.lblJobRole.Required = false;
			this.lblJobRole.Size = new System.Drawing.Size(49, 13);
			this.lblJobRole.TabIndex = 0;
			this.lblJobRole.Text = "Job Role";
			// 
			// btnBillingAssociations
			// 
			this.btnBillingAssociations.AssociatedLabel = null;
			this.btnBillingAssociations.AssociatedMenuName = null;
			this.btnBillingAssociations.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnBillingAssociations.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBillingAssociations.Location = new System.Drawing.Point(437, 5);
			this.btnBillingAssociations.Name = "btnBillingAssociations";
			this.btnBillingAssociations.Required = false;
			this.btnBillingAssociations.Size = new System.Drawing.Size(89, 23);
			this.btnBillingAssociations.TabIndex = 8;
			this.btnBillingAssociations.Text = "Billing Assoc.";
			this.btnBillingAssociations.UseVisualStyleBackColor = true;
			this.btnBillingAssociations.Click += new System.EventHandler(this.btnBillingAssociations_Click);
			// 
			// cboSite
			// 
			
			this.cboSite.AssociatedLabel = this.lblSite;
			this.cboSite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSite.FormattingEnabled = true;
			this.cboSite.IsDirty = false;
			this.cboSite.Location = new System.Drawing.Point(85, 87);
			this.cboSite.Name = "cboSite";
			this.cboSite.Required = true;
			this.cboSite.Size = new System.Drawing.Size(218, 21);
			this.cboSite.TabIndex = 7;
			// 
			// lblSite
			// 
			this.lblSite.AssociatedLabel = null;
			this.lblSite.AutoSize = true;
			this.lblSite.IsDataLabel = false;
			this.lblSite.Location = new System.Drawing.Point(6, 90);
			this.lblSite.Name = "lblSite";
			this.lblSite.Required = false;
			this.lblSite.Size = new System.Drawing.Size(65, 13);
			this.lblSite.TabIndex = 6;
			this.lblSite.Text = "Default Site:";
			// 
			// lblDomainUser
			// 
			this.lblDomainUser.AssociatedLabel = null;
			this.lblDomainUser.AutoSize = true;
			this.lblDomainUser.IsDataLabel = false;
			this.lblDomainUser.Location = new System.Drawing.Point(6, 233);
			this.lblDomainUser.Name = "lblDomainUser";
			this.lblDomainUser.Required = false;
			this.lblDomainUser.Size = new System.Drawing.Size(71, 13);
			this.lblDomainUser.TabIndex = 28;
			this.lblDomainUser.Text = "Domain User:";
			// 
			// txtDomainUser
			// 
			this.txtDomainUser.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDomainUser.AssociatedLabel = this.lblDomainUser;
			this.txtDomainUser.HiddenText = "";
			this.txtDomainUser.IsDirty = false;
			this.txtDomainUser.Location = new System.Drawing.Point(85, 230);
			this.txtDomainUser.MaxLength = 25;
			this.txtDomainUser.Name = "txtDomainUser";
			this.txtDomainUser.Required = false;
			this.txtDomainUser.ShowCutCopyPasteContextMenu = false;
			this.txtDomainUser.Size = new System.Drawing.Size(218, 19);
			this.txtDomainUser.TabIndex = 13;
			this.txtDomainUser.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtDomainUser.UnderlineYOffset = 0;
			// 
			// chklbCredentials
			// 
			this.chklbCredentials.AssociatedLabel = null;
			this.chklbCredentials.CheckOnClick = true;
			this.chklbCredentials.Delimiter = ",";
			this.chklbCredentials.FormattingEnabled = true;
			this.chklbCredentials.IsDirty = false;
			this.chklbCredentials.Location = new System.Drawing.Point(85, 160);
			this.chklbCredentials.Name = "chklbCredentials";
			this.chklbCredentials.Required = false;
			this.chklbCredentials.SelectedIndicesList = "";
			this.chklbCredentials.Size = new System.Drawing.Size(218, 64);
			this.chklbCredentials.TabIndex = 11;
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.AutoSize = true;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(6, 164);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(62, 13);
			this.nLabel1.TabIndex = 32;
			this.nLabel1.Text = "Credentials:";
			// 
			// nLabel3
			// 
			this.nLabel3.AssociatedLabel = null;
			this.nLabel3.AutoSize = true;
			this.nLabel3.IsDataLabel = false;
			this.nLabel3.Location = new System.Drawing.Point(331, 90);
			this.nLabel3.Name = "nLabel3";
			this.nLabel3.Required = false;
			this.nLabel3.Size = new System.Drawing.Size(35, 13);
			this.nLabel3.TabIndex = 33;
			this.nLabel3.Text = "Email:";
			// 
			// txtEmail
			// 
			this.txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtEmail.AssociatedLabel = this.lblFedState;
			this.txtEmail.HiddenText = "";
			this.txtEmail.IsDirty = false;
			this.txtEmail.Location = new System.Drawing.Point(414, 87);
			this.txtEmail.MaxLength = 200;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Required = false;
			this.txtEmail.ShowCutCopyPasteContextMenu = false;
			this.txtEmail.Size = new System.Drawing.Size(188, 19);
			this.txtEmail.TabIndex = 8;
			this.txtEmail.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
			this.txtEmail.UnderlineYOffset = 0;
			// 
			// txtCellPhone
			// 
			this.txtCellPhone.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCellPhone.AssociatedLabel = this.lblFedState;
			this.txtCellPhone.HiddenText = "";
			this.txtCellPhone.IsDirty = false;
			this.txtCellPhone.Location = new System.Drawing.Point(414, 114);
			this.txtCellPhone.MaskString = "(###)-###-####";
			this.txtCellPhone.MaxLength = 10;
			this.txtCellPhone.Name = "txtCellPhone";
			this.txtCellPhone.Required = false;
			this.txtCellPhone.ShowCutCopyPasteContextMenu = false;
			this.txtCellPhone.Size = new System.Drawing.Size(188, 19);
			this.txtCellPhone.TabIndex = 10;
			
			this.txtCellPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Phone;
			this.txtCellPhone.UnderlineYOffset = 0;
			// 
			// lblCellPhone
			// 
			this.lblCellPhone.AssociatedLabel = null;
			this.lblCellPhone.AutoSize = true;
			this.lblCellPhone.IsDataLabel = false;
			this.lblCellPhone.Location = new System.Drawing.Point(331, 117);
			this.lblCellPhone.Name = "lblCellPhone";
			this.lblCellPhone.Required = false;
			this.lblCellPhone.Size = new System.Drawing.Size(61, 13);
			this.lblCellPhone.TabIndex = 35;
			this.lblCellPhone.Text = "Cell Phone:";
			// 
			// nchkCorporateUser
			// 
			this.nchkCorporateUser.Location = new System.Drawing.Point(414, 240);
			this.nchkCorporateUser.TabIndex = 19;
			// 
			// lblCorporateUser
			// 
			
			this.lblCorporateUser.AssociatedLabel = null;
			this.lblCorporateUser.AutoSize = true;
			this.lblCorporateUser.IsDataLabel = false;
			this.lblCorporateUser.Location = new System.Drawing.Point(331, 244);
			this.lblCorporateUser.Name = "lblCorporateUser";
			this.lblCorporateUser.TabIndex = 35;
			this.lblCorporateUser.Text = "Corporate User:";
			// 
			// EmployeeProfile
			// 
			
			this.Name = CLASS_NAME;
			this.grpEmployee.ResumeLayout(false);
			this.grpEmployee.PerformLayout();
			this.nGroupBox1.ResumeLayout(false);
			this.nGroupBox1.PerformLayout();
			this.pnlEnterCancel.ResumeLayout(false);
			this.pnlNewEditDelete.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Passes straight to the base handler and adds no work of its own on a position change.
		/// </summary>
		protected override void cm_PositionChanged(object sender, EventArgs e)
		{
			base.cm_PositionChanged (sender, e);
		}

		/// <summary>
		/// Opens the address dialog for the current employee, passing the row's id as a string
		/// together with the main form. Without a current row the record has never been saved, so
		/// there is no id and a message is shown instead.
		/// </summary>
		private void btnAddress_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnAddress_Click";
			try
			{
				if(currentDataRow != null)
				{
					// The numeric arguments are passed through unchanged to ShowDialogDoc, as is
					// the 0/50/null argument list before the id.
					SdiParent.ShowDialogDoc("Tortara.Framework.Forms.BaseAddress",
						"Employee Addresses-",106,false,0,0,new object[]{0,50, null,currentDataRow.ItemArray[(int)gridColumns.colID].ToString(),this.MainSDIForm});
				}
				else
				{
					MessageBox.Show("This Employee record has not been saved\nPlease save this record then edit to add\nAddress information","User must be saved");	
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Opens the security form for the grid's current row under access code "107". With no
		/// current row, the cast or cell access throws, and the error goes to Error.Show rather
		/// than being rethrown.
		/// </summary>
		private void btnSecurity_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnSecurity_Click";
			try
			{
				// Reads the id from the grid cell at the colID position, not from the bound data
				// row.
				int empID = Convert.ToInt32((((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value));                
				this.MainSDIForm.ShowDoc("Tortara.Framework.Forms.BaseSecurityForm", "Security", null, "107", false, new string[] { empID.ToString(), ""});
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Prepares a blank record. It clears originalDisplayID so the ID-exists check always runs
		/// on the first save, and disables the buttons that need a saved id until save or cancel.
		/// </summary>
		protected override void btnNew_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";
			try
			{
				originalDisplayID = "";
				btnBillingAssociations.Enabled = false;
				base.btnNew_Click(sender,e);
				// With exactly one allowed site, that site is selected and the combo locked.
				// Nothing in this class enables it again. With several sites, nothing is selected,
				// so the required combo must be chosen.
				if(cboSite.Items.Count == 1)
				{
					cboSite.SelectedIndex = 0;
					cboSite.Enabled = false;
				}
				else
				{
					cboSite.SelectedIndex = -1;
				}

				//Bug 3862, Disable buttons until Save. 
				btnFingerprint.Enabled = false;
				// btnSecurity is turned off here but is not switched back on by a successful save.
				// It comes back through checkInactive when the row changes or an edit is
				// cancelled.
				btnAddress.Enabled = false;
				btnSecurity.Enabled = false;
				btnUpdatePIN.Enabled = false;
				btnSignature.Enabled = false;

				// Focus moves to the employee ID only after base.btnNew_Click has prepared the
				// blank row.
				txtEmployeeID.Focus();
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Leaves edit or new mode and then discards unsaved row changes. That includes the plain
		/// password that decryptPassword wrote into the row, which RejectChanges restores to its
		/// last accepted value.
		/// </summary>
		protected override void btnCancel_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click";
			try
			{
				base.btnCancel_Click(sender,e);
				dataSet.RejectChanges();
				
				//Bug 3862, Disable buttons until Save. 
				btnFingerprint.Enabled = true;
				btnAddress.Enabled = true;
				btnBillingAssociations.Enabled = true;
				// Restores the buttons that btnNew_Click disabled, applying the same permission
				// pairs used in InitForm to the PIN and signature buttons.
				btnUpdatePIN.Enabled = securityCollection.HasAccessPermission(7, 44);
				btnSignature.Enabled = securityCollection.HasAccessPermission(7, 45);

				// When a row is still in play, Security is enabled or disabled again to match that
				// row's active flag.
				if(currentMode != BaseEditForm.modes.noneMode)
				{
					checkInactive();
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Records the current employee ID, then decrypts the password before the base class enters
		/// edit mode, so the text box shows plain text. A decryption failure is shown and edit mode
		/// is never entered.
		/// </summary>
		protected override void btnEdit_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click";
			try
			{
				originalDisplayID = txtEmployeeID.Text;
				decryptPassword();
				base.btnEdit_Click (sender, e);
				txtEmployeeID.Focus();
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Fetches the encryption key from the server on each call, decrypts the row's stored
		/// password and writes the result into both the row and txtPassword. Errors are wrapped and
		/// rethrown for the caller to show.
		/// </summary>
		private void decryptPassword()
		{
			string METHOD_NAME = "decryptPassword";
			try
			{
				byte[] keyVal = RemoteServices.GetEncryptionKey(this.MainSDIForm.Server);			
				string boundVal = currentRowView.Row["password"].ToString();
				string val = CryptoService.Decrypt(keyVal,boundVal);
				currentRowView.Row["password"] = val;
				txtPassword.Text = val;
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}
		}

		/// <summary>
		/// Saves the current record. It checks that the ID is free, that the domain user is not
		/// taken, that a non-blank password meets the complexity rules and that any email is well
		/// formed. It then encrypts the password, saves the row through the base class and, on
		/// success, sends a profile message. Each failed check shows a message and leaves the form
		/// in its current mode.
		/// </summary>
		protected override void btnSave_Click(object sender, System.EventArgs e)
		{
			String METHOD_NAME = "btnSave_Click";
			try
			{
				bool val = false;
				bool boolDomainUserExists = false;

				// The lookup runs only for a non-empty ID that differs from the one captured on
				// edit. A blank ID skips it, and the required-field check in SaveRow handles that
				// case.
				if(txtEmployeeID.Text != "" && txtEmployeeID.Text != originalDisplayID)
				{
					string txtEmployeeIDVal = txtEmployeeID.Text;
					// Runs the remote call on a thread-pool task and blocks on Result until it
					// finishes. Any failure arrives as an AggregateException and is reported by
					// the general catch below.
					var oParms = 
						Task.Run(() =>
						{
							// Passes the ID and a 0 placeholder. The procedure returns a bit in
							// the "@exists" output parameter, which sets val to true when the ID
							// is taken.
							return RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_check_user_id_exists_p", new object[] {txtEmployeeIDVal, 0});
						}).Result;
					val = Convert.ToBoolean(oParms["@exists"].Value);

				}

                // The domain user check runs only when the ID is free and a domain user was
                // entered. When the ID is taken, the "already exists" message below is shown
                // instead.
                if (!val && txtDomainUser.Text.Length > 0)
                {
                    boolDomainUserExists = CheckActiveDirectoryUserRegistered();
                }

                // A duplicate domain user is reported first. The ID and password branches run only
                // when it is clear.
                if (boolDomainUserExists)
                {
                    MessageBox.Show("This Domain User id is already registered with another solsalio account.", "Domain User ID already registered");
                }
                else if (!val)
				{
					string unencryptedPassword = txtPassword.Text;
					// A password of only spaces counts as empty and is rejected with the message
					// at the end of this branch.
					if(unencryptedPassword.Trim().Length > 0)
					{
						// PasswordMeetsComplexityRequirements shows its own message and focuses
						// the password box when it fails, so no else branch is needed.
						if(PasswordMeetsComplexityRequirements() == true)
						{

							if( ( txtEmail.Text.Length > 0 ) && ( !ServerUtility.IsValidEmailAddress( this.txtEmail.Text ) ) )
							{			
								MessageBox.Show("The Email Address You entered doesn't appear to be a correct email address.  Please check and try again.", "Tortara System Message");
							}
							else
							{
								// After this call txtPassword holds ciphertext, so the bound
								// password column and the DTO's Password both carry the encrypted
								// value. unencryptedPassword keeps the plain text so it can be put
								// back if the save fails.
								encryptPassword();
								// Decides whether the message describes an update or an insert,
								// and later whether the identity ID comes from the row or is
								// blank.
								bool isUpdate = (currentMode == modes.editMode);

#region Dismiss Date
							  
								// A cleared calendar reports DBNull. Mapping it to null keeps the
								// nullable DismissDate empty instead of failing in Convert.
								DateTime? dateDismiss = null;
								if (dteDismissal.BindableValue != DBNull.Value)
								{
									//You must do this so null shows in maintenance ...
									dateDismiss = Convert.ToDateTime(dteDismissal.BindableValue);
								}

#endregion

#region Hire Date

								DateTime? dateHired = null;
								if (dteHireDate.BindableValue != DBNull.Value)
								{
									//You must do this so null shows in maintenance ...
									dateHired = Convert.ToDateTime(dteHireDate.BindableValue);
								}

#endregion

								// Built before SaveRow from the control values. The ID, UserID and
								// the two service IDs are filled in only after the save succeeds.
								// Credentials, job roles, address, PIN and system-user fields go
								// out as fixed empty, zero or false values, and PayRate becomes 0
								// for an empty box.
								UserProfileServiceDTO oDTO = new UserProfileServiceDTO
								{
									IsUpdate = isUpdate,
									UserProfile = new SolsalioUserProfile
									{
										ActiveDirectoryUserName = this.txtDomainUser.Text,
										ActiveUser = this.nchkActive.Checked,
										AdditionalInfo = this.txtAdditionalInfo.Text,
										AddressID = 0,
										CellPhone = txtCellPhone.Text,
										CorporateUser = nchkCorporateUser.Checked,
										CredentialString = "",
										DefaultSiteID = 1,
										DismissDate = dateDismiss,
										DisplayID = txtEmployeeID.Text,
										Education = this.txtEducation.Text,
										EmailAddress = this.txtEmail.Text,
										FirstName = this.txtFirstName.Text,
										FSCID = this.txtFedStateID.Text,
										HireDate = dateHired,
										LastName = this.txtLastName.Text,
										ModifiedBy = this.MainSDIForm.appObject.UserID,
										Password = this.txtPassword.Text,
										PayRate = (txtPayRate.Text.Length > 0 ? Convert.ToDouble(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(txtPayRate.Text)) : 0),
										PhoneExtension = this.ntxtExtension.Text,
										PrimaryJobRoleID = 0,
										SecondaryJobRoleID = 0,
										RequirePasswordChange = chkPasswordChange.Checked == true ? 1 : 0,
										SSN = this.txtSSN.Text,
										SystemUserID = false,
										UserPinNumber = 0						
									}
								};

								// The base save runs the insert or update procedure with
								// parameters taken from columnInfo in save-index order.
								bool ret = base.SaveRow();
								
								if(ret == true)
								{	
									// Read after the save so an insert picks up the id returned
									// through the InputOutput @ID parameter.
									oDTO.UserProfile.ID = Convert.ToInt32(currentDataRow["id"]);
									oDTO.UserProfile.UserID = Convert.ToInt32(currentDataRow["id"]);
									// Updates reuse the row's identity_server_id, or null if it is
									// empty. New records send the empty GUID as a string.
									if (isUpdate)
									{
										oDTO.UserProfile.IdentityServiceID = currentDataRow["identity_server_id"] != DBNull.Value ? currentDataRow["identity_server_id"].ToString() : null;
									}
									else
									{
										oDTO.UserProfile.IdentityServiceID = Guid.Empty.ToString();
									}
									oDTO.UserProfile.ProfileServiceID = currentDataRow["profile_service_id"] != DBNull.Value ? currentDataRow["profile_service_id"].ToString() : null;
									// Sent only after a successful SaveRow, so the message always
									// carries a saved id.
									UserProfileServiceWrapper.SendKafkaMessage(oDTO);
									// Even after a successful SaveRow, a required-field failure
									// puts the plain password back in the box. Otherwise the
									// buttons disabled for new records are enabled again.
									if(requiredFieldIsNull ||  !ret)
									{							
										txtPassword.Text = unencryptedPassword;
									}
									else
									{
										//Bug 3862, Enable Buttons.
										btnAddress.Enabled = true;
                                        btnFingerprint.Enabled = true;
										btnBillingAssociations.Enabled = true;
                                        btnUpdatePIN.Enabled = securityCollection.HasAccessPermission(7, 44);
                                        btnSignature.Enabled = securityCollection.HasAccessPermission(7, 45);
									}
									// Clears the application's cached code tables after each
									// successful save, so they are loaded again when next needed.
									this.MainSDIForm.appObject.CodeTables.Clear();
								}
								else
								{
									// Restores the plain password after a failed save, so a second
									// attempt does not encrypt the ciphertext again.
									txtPassword.Text = unencryptedPassword;
								}
      							
							}
						} 

					}
					else
					{
						MessageBox.Show("You must enter a password for this user","Please enter a password");
					}			
				}
				else
				{
					MessageBox.Show("A user with this ID already exists.","User ID already in use");
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
			
		}

		/// <summary>
		/// Searches only the rows already loaded into the first table, so users outside the current
		/// site and inactive filter are not seen. Each stored active_directory_user_name is
		/// compared to the text box with exact, case-sensitive string equality.
		/// </summary>
		private bool CheckActiveDirectoryUserRegistered()
		{
			string METHOD_NAME = "CheckActiveDirectoryUserRegistered";

			try
			{
				List<DataRow> results  = dataSet.Tables[0].AsEnumerable().Where(r => r["active_directory_user_name"].ToString() == txtDomainUser.Text).ToList();
				// In edit mode the edited row can match itself, so only two or more matches count
				// as a duplicate. For example, "jsmith" on the edited row and on one other row
				// gives 2 and returns true.
				if (this.currentMode == BaseEditForm.modes.editMode)
				{
					if (results.Count > 1) { return true; } else { return false; }										
				}
				else
				{//BaseEditForm.modes.newMode
					// In any other mode exactly one match returns true. Zero matches, or two or
					// more, return false.
					if (results.Count == 1) { return true; } else { return false; }
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
	

		/// <summary>
		/// Reads the required length and the minimum counts of upper-case letters, lower-case
		/// letters and digits from preferences 502 to 505. It builds a password change form only to
		/// run its VerifyPasswordComplexity check on txtPassword's text.
		/// </summary>
		private bool PasswordMeetsComplexityRequirements()
		{
			int passwordLength = MainSDIForm.appObject.Preferences.GetIntPreference(502);
			int numUppperLetters = MainSDIForm.appObject.Preferences.GetIntPreference(503);
			int numLowerLetters = MainSDIForm.appObject.Preferences.GetIntPreference(504);
			int numNumbers = MainSDIForm.appObject.Preferences.GetIntPreference(505);

			BasePasswordChangeForm bpcf = new BasePasswordChangeForm(0, string.Empty, MainSDIForm.Server, 0, passwordLength, numUppperLetters, numLowerLetters, numNumbers, false);

			string validationMessage = string.Empty;
			// validationMessage lists the failed rules and is shown to the user when the check
			// fails.
			bool returnValue = bpcf.VerifyPasswordComplexity(txtPassword.Text, out validationMessage);

			if (returnValue == false)
			{
				MessageBox.Show(string.Format("The password does not meet all complexity requirements.  Please correct the following issues and try again:\n\n{0}", validationMessage),
					"Warning");
				txtPassword.Focus();
			}

			return returnValue;
		}

		/// <summary>
		/// Replaces txtPassword's text with its encryption under the server's key. It must only run
		/// while the box holds plain text, because a second call would encrypt the ciphertext.
		/// Callers keep the plain value themselves when they need it.
		/// </summary>
		private void encryptPassword()
		{
			string METHOD_NAME = "encryptPassword";
			try
			{
				byte[] keyVal = RemoteServices.GetEncryptionKey(this.MainSDIForm.Server);
				string existingPassVal = txtPassword.Text;
				string encVal = CryptoService.Encrypt(keyVal,txtPassword.Text);
				txtPassword.Text = encVal;
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}
		}


		/// <summary>
		/// Reloads the grid whenever "View Inactive Users" changes, using the same parameter array
		/// as Display.
		/// </summary>
		protected override void chkViewDeleted_CheckedChanged(object sender, EventArgs e)
		{
			string METHOD_NAME = "chkViewDeleted_CheckedChanged";
			try
			{
				base.RetrieveData(new object[]{this.MainSDIForm.appObject.IsSystemUser,chkViewDeleted.Checked,Solsalio.Common.Common.GetDelimetedCurrentSites(this.MainSDIForm.appObject.SiteList.UserActiveSites), null});
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Keeps the Security button in step with the active flag of the row the user moves to.
		/// </summary>
		private void grdDetails_CurrentRowChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "grdDetails_CurrentRowChanged";
			try
			{
				checkInactive();
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Disables Security for a row whose active flag is false. For an active row it restores
		/// the permission check (1, 107). With no current row or a DBNull flag, the button is left
		/// as it was.
		/// </summary>
		private void checkInactive()
		{
			string METHOD_NAME = "checkInactive";
			try
			{
				// The inner Convert.ToBoolean only wraps the != DBNull comparison. The real flag
				// value is converted on the next line.
				if((grdDetails.CurrentRow != null) && (Convert.ToBoolean(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colActiveUser].Value != DBNull.Value)))
				{					
					if(!Convert.ToBoolean(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colActiveUser].Value))
					{
						btnSecurity.Enabled = false;
					}
					else
					{
                        btnSecurity.Enabled = securityCollection.HasAccessPermission(1, 107);
					}
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}
		}

		/// <summary>
		/// Returns true to stop the form closing. Cancel returns true, No returns false and
		/// discards nothing itself, and Yes encrypts the password and returns true if SaveRow
		/// fails. This path runs none of btnSave_Click's ID, domain, complexity or email checks,
		/// and sends no profile message.
		/// </summary>
		public override bool CancelClosePrompt()
		{
			string METHOD_NAME = "CancelClosePrompt()";
			try
			{
				if(currentMode == modes.editMode || currentMode == modes.newMode)
				{
					DialogResult res = MessageBox.Show("Changes have been made. Do you wish to save these changes?","Save Changes?",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if(res == DialogResult.Cancel)
					{
						return true;
					}
					else if(res == DialogResult.No)
					{
						return false;
					}
					else if(res == DialogResult.Yes)
					{
						encryptPassword();
						return !this.SaveRow();
					}
					// Any other dialog result lets the form close.
					return false;
				}
				else
				{
					return false;
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}
		}

		/// <summary>
		/// Opens the modal association view for the current employee. It then copies the view's
		/// rendering provider name into the public field and, when grid rows are selected, into the
		/// row's BillingAssociateName cell.
		/// </summary>
		private void btnBillingAssociations_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnBillingAssociations_Click";
			try
			{		/*RFCD00001435:Changed the view from ThirdPartyProviderAssociations.Designer
					With its modeless design the grids did not
					refresh.  This version is modal and also has control language designed to contain two user controls.
					One user control is visible when this employee is a renderingprovider.  The other is for
					employees who are not rendering providers.  If they are rendering providers, but have not yet
					been associated with a resource mananger, a third panel warns them to contact a resource mananger.
					 */
				int employeeID = Convert.ToInt32(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["id"].Value);
				using (ThirdPartyProviderAssociation usAssociations = new ThirdPartyProviderAssociation())
				{
					// Display blocks until the modal view closes, so RenderingProvider is read
					// only after the user has finished.
					usAssociations.Display((MainForm)MainSDIForm,employeeID);
					this.grdDetailsRenderingProvider = usAssociations.RenderingProvider;
					// With nothing selected, only the field is updated and the grid cell keeps its
					// old name.
					if(grdDetails.SelectedRows.Count > 0)
					{
						((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["BillingAssociateName"].Value = grdDetailsRenderingProvider;
					}
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Shows the signature capture dialog with the user's earlier signature images. A non-empty
		/// signature is saved as a JPEG under the user's id, and the grid row's has_signature flag
		/// is then set and the current row put back.
		/// </summary>
		protected void btnSignature_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnSignature_Click";
			try
			{
				using (SignatureCapture fmSig = new SignatureCapture())
				{
					string userID = ((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["id"].Value.ToString();
					int idx = ((Xceed.Grid.DataRow)grdDetails.CurrentRow).Index;
					// Images are loaded before the dialog opens and released right after it
					// closes, whether or not a new signature is taken.
					List<System.Drawing.Image> prevSigImages = Solsalio.Common.Common.LoadPreviousSignatureImages(this.MainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.Users, Convert.ToInt32(userID), false);
					fmSig.Display(new object[] { this.MainSDIForm, " ", "Please have user sign below.", " ", this.txtEmployeeID.Text + " - " + this.txtFirstName.Text + " " + this.txtLastName.Text, AppSettings.SigPadType, prevSigImages});

					Solsalio.Common.Forms.Common.DisposePreviousSignatures(prevSigImages);

					if(fmSig.Signature != null)
					{
						if(fmSig.Signature.Length > 0)
						{
							// Saved with the client and instance preferences, using the captured
							// image's own size.
							Imaging.SaveImage(fmSig.SignatureImage, userID, Tortara.Framework.Remote.Shared.Enumerators.ImageFormat.Jpeg, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.Users, MainSDIForm.appObject.Server,null,fmSig.SignatureImage.Size,false, MainSDIForm.appObject.Preferences.GetPreference("ClientID"), MainSDIForm.appObject.Preferences.GetPreference("InstanceID"));
							((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["has_signature"].Value = "true";
							// Commits every pending change in the dataset, not only this cell, so
							// the flag written locally is not later treated as an unsaved edit.
							dataSet.AcceptChanges();
							foreach(Xceed.Grid.DataRow row in grdDetails.DataRows)
							{
								if(row.Cells["id"].Value.ToString() == userID)
								{
									grdDetails.SelectedRows.Clear();
									// For the row with the matching id, the current row is reset
									// from the index saved before the dialog opened, not from the
									// matched row.
									grdDetails.CurrentRow = grdDetails.DataRows[idx];
									grdDetails.Focus();
									grdDetails.CurrentRow.BringIntoView();
								}
							}
						}
					}
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Disposes each image in the list. A null list throws and is rethrown wrapped in a
		/// TortaraException. btnSignature_Click uses the shared Common helper for the same job.
		/// </summary>
		private void DisposePreviousSignatures(List<Image> prevSigImages)
		{
			string METHOD_NAME = "DisposePreviousSignatures";
			try
			{
				foreach(Image img in prevSigImages)
				{
					img.Dispose();
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw n;
			}
			catch(SqlException s)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,s);
			}
			catch(Exception e)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,e);
			}
		}

		/// <summary>
		/// Runs in place of the base handler removed in Display. With a selected row it opens the
		/// PIN entry form for that user. When the form returns OK, it marks user_has_pin as "true",
		/// commits the dataset and restores the current row by its saved index.
		/// </summary>
		protected void btnUpdatePIN_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnUpdatePIN_Click";
			try
			{
				if(grdDetails.SelectedRows.Count > 0)
				{
					string userID = ((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["id"].Value.ToString();
					using (PinEntryForm pnFrm = new PinEntryForm(Convert.ToInt32(userID), this.MainSDIForm.Server,true,true))
					{
						int idx = ((Xceed.Grid.DataRow)grdDetails.CurrentRow).Index;
						if(pnFrm.ShowDialog() == DialogResult.OK)
						{
							((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["user_has_pin"].Value = "true";
							// Like the signature path, this accepts all pending dataset changes so
							// the PIN flag is not held as an edit.
							dataSet.AcceptChanges();
							foreach(Xceed.Grid.DataRow row in grdDetails.DataRows)
							{
								if(row.Cells["id"].Value.ToString() == userID)
								{
									grdDetails.SelectedRows.Clear();
									grdDetails.CurrentRow = grdDetails.DataRows[idx];
									grdDetails.Focus();
									grdDetails.CurrentRow.BringIntoView();
								}
							}
						}
					}
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// With a selected row, opens the fingerprint enrollment dialog for that user id, passing
		/// the value 2 through unchanged, and disposes it after it closes. Nothing in the grid is
		/// updated afterwards.
		/// </summary>
		private void btnFingerprint_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnFingerprint_Click";
			try
			{
				if(grdDetails.SelectedRows.Count > 0)
				{
					string userID = ((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["id"].Value.ToString();
					DigitalPersonaFingerEnrollment fpe = new DigitalPersonaFingerEnrollment(this.MainSDIForm.Server, Convert.ToInt32(userID), 2);
					fpe.ShowDialog();
					fpe.Dispose();
				}
			}
			catch(TortaraException n)
			{
				n.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(n);
			}
			catch(SqlException s)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,s));
			}
			catch(Exception e1)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,e1));
			}
		}

		/// <summary>
		/// Attached to the additional-info label's Click event in InitializeComponent and does
		/// nothing.
		/// </summary>
		private void lblAdditionalInfo_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion

	}
}
