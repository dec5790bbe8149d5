using System;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client 
{
	public class CollectingParties : BaseNewEditForm, ISolsalioForm
	{
        #region Whole Control Level - Class Variables, Properties, and Constructor(s)
        private NLabel lblFirstName;
        private NSimpleTextBox txtFirstName;
        private NSimpleTextBox txtLastName;
        private NLabel lblLastName;
        private NMaskedTextBox txtPhone;
        private NLabel lblPhone;
        private NSimpleTextBox txtEmail;
        private NLabel lblEmail;
        private NLabel lblStreetAddress;
        private NSimpleTextBox txtStreetAddress1;
        private NMaskedTextBox txtZip;
        private NLabel lblZip;
        private NLabel lblCountry;
        private NStandardCombo cboCountry;
        private NSimpleTextBox txtCity;
        private NLabel lblCity;
        private NStandardCombo cboCounty;
        private NStandardCombo cboState;
        private NLabel lblState;
        private const string CLASS_NAME = "CollectingParties";
        private NStandardCombo cboCollectorType;
        private NLabel lblPartyType;
        private NMaskedTextBox txtFax;
        private NLabel lblFax;
        private NLabel lblCounty;
        private int _RegionMode;
        private NSimpleTextBox txtDescription;
        private NLabel lblDescription;
        private NCheckBox chkDefault;
        private MainForm main;
        private NLabel nLabel1;
        private bool isLoading;
		private NMaskedTextBox txtAddressID;
        private bool cmPositionIsChanging;

        private const int REGION_CANADA = 2;
        private const int REGION_EUROPE = 3;
        private const int CT_COLLECTION_TYPES = 131;
        private const int CT_COUNTRY_CODES = 59;
        private const int CT_COUNTY_CODES = 63;
        private const int ADDRESS_TYPE_PATIENT = 49;
        private const int COLLECTOR_TYPE_PATIENT = 2;

        /// <summary>
        /// Enumeration of the columns displayed in the grid.  This is used to avoid "hard-coding" columns 
        /// by their position in the grid.
        /// </summary>
        private enum gridColumns
        {
            colID = 0,
            colPatientID = 1,
            colCollectorTypeID = 2,
            colAddressID = 3,
            colFirstName = 4,
            colLastName = 5,
            colComment = 6,
            colDescription = 7,
            colDefault = 8,
            colCollectorTypeDescription = 9,
            colCodeTableTypeID = 10,
            colAddressTypeID = 11,
            colStreetAddress1 = 12,
            colCity = 13,
            colState = 14,
            colZip = 15,
            colPhone = 16,
            colFax = 17,
            colEmail = 18,
            colCountryCodeID = 19,
            colCountyCodeID = 20,
        };
        #endregion

        #region Constructor and Destructor Code
        public CollectingParties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

	
		#endregion

        #region Form Display Code

        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen";

            try
            {
                if (!IsLocked && NeedsPatientRefresh)
                {
                    PatientID = MainSDIForm.CurrentPatientID;
                    base.RefreshScreen();

                    //do the retrieve.
                    object[] retrieveArgs = {
                                            this.PatientID,
                                            null};

                    //do the retrieve.
                    base.RetrieveData(retrieveArgs);
                    Grid.ResizeGridColumns(columnInfo, this.grdDetails);
                    //do this BEFORE loading the control manager so that you don't get a "index out of range" exception
                    if (dataSet.Tables[0].Rows.Count == 0)
                    {
                        clearForm();
                    }

                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        this.cmPositionChanged();
                    }
                }
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                throw ae;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
            }
            catch (System.Exception error)
            {
                throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
            }
        }

        /// <summary>
        /// Clears all of the data-bound controls of their data
        /// </summary>
        private void clearForm()
        {
            string methodName = "clearForm";

            try
            {
                chkDefault.Checked = false;
                txtCity.Text		= "";
                txtDescription.Text = "";
                txtEmail.Text		= "";
                txtFax.Text			= "";
                txtFirstName.Text	= "";
                txtLastName.Text	= "";
                txtPhone.Text		= "";
                txtStreetAddress1.Text	= "";
                txtZip.Text			= "";
                cboCollectorType.SelectedIndex = -1;
                cboCountry.SelectedIndex = -1;
                cboCounty.SelectedIndex = -1;
                cboState.SelectedIndex = -1;
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                throw ae;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
            }
            catch (System.Exception error)
            {
                throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
            }
        }

		/// <summary>
		/// Method to display a form.
		/// </summary>
		/// <param name="arguments">The only argument this form accepts is PatientID</param>
		public override void Display(params string[] arguments)
		{
			string methodName = "Display()";
			try
			{
				isLoading = true; 
				if (arguments.Length != 0)
				{
					PatientID	= Convert.ToInt32(arguments[0]);

				}
				
				pnlMain.Visible = false;

				InitForm();
				LoadListsAndCombos();
		
				//do the retrieve.
				object[] retrieveArgs = {
											this.PatientID,
											null};
				RetrieveData(retrieveArgs);
			}
			catch (TortaraException ae)
			{
				ae.CallStack.Push(CLASS_NAME, methodName);
				throw ae;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlError)
			{
				throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
			}
			catch (System.Exception error)
			{
				throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
			}
			finally
			{
				base.Display(arguments);
				isLoading = false; 
			}
		}
		
		public override void Display(params object[] arguments)
		{
			string methodName = "Display";
			try
			{
				isLoading = true;
				if (arguments.Length != 0)
				{
					PatientID	= Convert.ToInt32(arguments[0]);
				}

				InitForm();

				//do the retrieve.
				object[] retrieveArgs = {
											this.PatientID,
											null};
				RetrieveData(retrieveArgs);
			}
			catch (TortaraException ae)
			{
				ae.CallStack.Push(CLASS_NAME, methodName);
				throw ae;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlError)
			{
				throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
			}
			catch (System.Exception error)
			{
				throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
			}
			finally
			{
				pnlMain.Visible = true;

				base.Display(arguments);
				isLoading = false;
			}

		}

		protected override void InitForm()
		{
			string methodName = "InitForm()";

			try
			{
				//add any initialization after the InitializeComponent() call
				this._RegionMode = ((App)this.MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");
                if (this._RegionMode == REGION_CANADA)
                {
                    this.txtPhone.Type = NMaskedTextBox.MaskType.Canada;
                    this.txtFax.Type = NMaskedTextBox.MaskType.Canada;
                    this.txtZip.Type = NMaskedTextBox.MaskType.None;
                    this.txtZip.MaskString = "";
                }
                else if (this._RegionMode == REGION_EUROPE)
                {
                    this.txtPhone.Type = NMaskedTextBox.MaskType.None;
                    this.txtPhone.MaskString = "";
                    this.txtFax.Type = NMaskedTextBox.MaskType.None;
                    this.txtFax.MaskString = "";
                    this.txtZip.Type = NMaskedTextBox.MaskType.None;
                    this.txtZip.MaskString = "";
                }

                this.groupByRow1.Visible = false;

				this.HasSoftDeletes			= false;
				this.IsPatientAware			= true;
				this.IsDeleteAuditAware		= false;
				main						= this.MainSDIForm;

				// Specify the procs that should be used for retrieving, inserting, and updating
				this.commandObjects.cmdSelectProc = "patient_collectors_retrieve_p";
				this.commandObjects.cmdInsertProc = "patient_collecting_parties_save_p";
				this.commandObjects.cmdUpdateProc = "patient_collecting_parties_save_p";
                this.commandObjects.cmdDeleteProc = "collecting_parties_delete_p";

				//Associate columns in the dataTable with databound controls
				//Specify parameters that will be used with SQL Commands
                this.gridColumnCount = (int)gridColumns.colCountyCodeID + 1;
				columnInfo = new ColumnInfo[this.gridColumnCount];
				//ID
				columnInfo[(int)gridColumns.colID].columnDBName			= "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey		= true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement	= true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex	= 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth	= 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent	= 0;
				columnInfo[(int)gridColumns.colID].columnLabel			= "ID";
				columnInfo[(int)gridColumns.colID].columnVisible		= false;
				columnInfo[(int)gridColumns.colID].bindableControl		= null;
				columnInfo[(int)gridColumns.colID].bindableProperty		= "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter	= "@id";
				columnInfo[(int)gridColumns.colID].parameterDirection	= ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize		= 0;
				columnInfo[(int)gridColumns.colID].parameterType		= SqlDbType.Int;
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";

                //Patient ID
                columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
                columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
                columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
                columnInfo[(int)gridColumns.colPatientID].bindableControl = this.txtBasePatientID;
                columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patientID";
                columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPatientID].parameterSize = 0;
                columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;

                //Collector Type ID
                columnInfo[(int)gridColumns.colCollectorTypeID].columnDBName = "collector_type_id";
                columnInfo[(int)gridColumns.colCollectorTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCollectorTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCollectorTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCollectorTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCollectorTypeID].columnLabel = "Collector Type ID";
                columnInfo[(int)gridColumns.colCollectorTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colCollectorTypeID].bindableControl = this.cboCollectorType;
                columnInfo[(int)gridColumns.colCollectorTypeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colCollectorTypeID].bindableDBParameter = "@collectorTypeID";
                columnInfo[(int)gridColumns.colCollectorTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCollectorTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colCollectorTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colCollectorTypeID].columnSaveIndex = 3;

                //Collector Type Description
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnDBName = "collector_type_description";
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnDisplayWidthPercent = 30;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnLabel = "Party Type";
                columnInfo[(int)gridColumns.colCollectorTypeDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].bindableControl = this.cboCollectorType;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colCollectorTypeDescription].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colCollectorTypeDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colCollectorTypeDescription].parameterType = SqlDbType.NVarChar;
               
                //Address ID
                columnInfo[(int)gridColumns.colAddressID].columnDBName = "address_id";
                columnInfo[(int)gridColumns.colAddressID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAddressID].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colAddressID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colAddressID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAddressID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAddressID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colAddressID].columnVisible = false;
                columnInfo[(int)gridColumns.colAddressID].bindableControl = null;
                columnInfo[(int)gridColumns.colAddressID].bindableProperty = "";
                columnInfo[(int)gridColumns.colAddressID].bindableDBParameter = "@addressID";
                columnInfo[(int)gridColumns.colAddressID].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colAddressID].parameterSize = 0;
                columnInfo[(int)gridColumns.colAddressID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colAddressID].columnSaveIndex = 4;

                //First Name
                columnInfo[(int)gridColumns.colFirstName].columnDBName = "first_name";
                columnInfo[(int)gridColumns.colFirstName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFirstName].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFirstName].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colFirstName].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFirstName].columnDisplayWidthPercent = 25;
                columnInfo[(int)gridColumns.colFirstName].columnLabel = "First Name";
                columnInfo[(int)gridColumns.colFirstName].columnVisible = true;
                columnInfo[(int)gridColumns.colFirstName].bindableControl = this.txtFirstName;
                columnInfo[(int)gridColumns.colFirstName].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFirstName].bindableDBParameter = "@firstName";
                columnInfo[(int)gridColumns.colFirstName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFirstName].parameterSize = 50;
                columnInfo[(int)gridColumns.colFirstName].parameterType = SqlDbType.NVarChar;
                columnInfo[(int)gridColumns.colFirstName].columnSaveIndex = 5;

                //Last Name
                columnInfo[(int)gridColumns.colLastName].columnDBName = "last_name";
                columnInfo[(int)gridColumns.colLastName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colLastName].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colLastName].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colLastName].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colLastName].columnDisplayWidthPercent = 25;
                columnInfo[(int)gridColumns.colLastName].columnLabel = "Last Name";
                columnInfo[(int)gridColumns.colLastName].columnVisible = true;
                columnInfo[(int)gridColumns.colLastName].bindableControl = this.txtLastName;
                columnInfo[(int)gridColumns.colLastName].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colLastName].bindableDBParameter = "@lastName";
                columnInfo[(int)gridColumns.colLastName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colLastName].parameterSize = 50;
                columnInfo[(int)gridColumns.colLastName].parameterType = SqlDbType.NVarChar;
                columnInfo[(int)gridColumns.colLastName].columnSaveIndex = 6;

                //Comment
                columnInfo[(int)gridColumns.colComment].columnDBName = "comment";
                columnInfo[(int)gridColumns.colComment].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colComment].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colComment].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colComment].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colComment].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colComment].columnLabel = "Comment";
                columnInfo[(int)gridColumns.colComment].columnVisible = false;
                columnInfo[(int)gridColumns.colComment].bindableControl = null;
                columnInfo[(int)gridColumns.colComment].bindableProperty = "";
                columnInfo[(int)gridColumns.colComment].bindableDBParameter = "@comment";
                columnInfo[(int)gridColumns.colComment].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colComment].parameterSize = 50;
                columnInfo[(int)gridColumns.colComment].parameterType = SqlDbType.NVarChar;
                columnInfo[(int)gridColumns.colComment].columnSaveIndex = 7;

                //Description
                columnInfo[(int)gridColumns.colDescription].columnDBName = "description";
                columnInfo[(int)gridColumns.colDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colDescription].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDescription].columnDisplayWidthPercent = 20;
                columnInfo[(int)gridColumns.colDescription].columnLabel = "Description";
                columnInfo[(int)gridColumns.colDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colDescription].bindableControl = this.txtDescription;
                columnInfo[(int)gridColumns.colDescription].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colDescription].bindableDBParameter = "@description";
                columnInfo[(int)gridColumns.colDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDescription].parameterSize = 100;
                columnInfo[(int)gridColumns.colDescription].parameterType = SqlDbType.NVarChar;
                columnInfo[(int)gridColumns.colDescription].columnSaveIndex = 8;

                //Code table type id
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnDBName = "code_table_type_id";
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnLabel = "code_table_type_id";
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colCodeTableTypeID].bindableControl = null;
                columnInfo[(int)gridColumns.colCodeTableTypeID].bindableProperty = "";
                columnInfo[(int)gridColumns.colCodeTableTypeID].bindableDBParameter = "@code_table_type_id";
                columnInfo[(int)gridColumns.colCodeTableTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCodeTableTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colCodeTableTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnSaveIndex = 10;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
                columnInfo[(int)gridColumns.colCodeTableTypeID].columnDefaultValue = "104";

                //Address type id
                columnInfo[(int)gridColumns.colAddressTypeID].columnDBName = "address_type_id";
                columnInfo[(int)gridColumns.colAddressTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAddressTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colAddressTypeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAddressTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAddressTypeID].columnLabel = "Address Type ID";
                columnInfo[(int)gridColumns.colAddressTypeID].columnVisible = false;
                columnInfo[(int)gridColumns.colAddressTypeID].bindableControl = null;
                columnInfo[(int)gridColumns.colAddressTypeID].bindableProperty = "";
                columnInfo[(int)gridColumns.colAddressTypeID].bindableDBParameter = "@address_type_id";
                columnInfo[(int)gridColumns.colAddressTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAddressTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colAddressTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colAddressTypeID].columnSaveIndex = 11;
                columnInfo[(int)gridColumns.colAddressTypeID].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
                columnInfo[(int)gridColumns.colAddressTypeID].columnDefaultValue = "1";

                //Street Address1
                columnInfo[(int)gridColumns.colStreetAddress1].columnDBName = "street_address1";
                columnInfo[(int)gridColumns.colStreetAddress1].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colStreetAddress1].columnLabel = "Street Address";
                columnInfo[(int)gridColumns.colStreetAddress1].columnVisible = false;
                columnInfo[(int)gridColumns.colStreetAddress1].bindableControl = this.txtStreetAddress1;
                columnInfo[(int)gridColumns.colStreetAddress1].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colStreetAddress1].bindableDBParameter = "@street_address1";
                columnInfo[(int)gridColumns.colStreetAddress1].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colStreetAddress1].parameterSize = 100;
                columnInfo[(int)gridColumns.colStreetAddress1].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colStreetAddress1].columnSaveIndex = 12;

                //City
                columnInfo[(int)gridColumns.colCity].columnDBName = "city";
                columnInfo[(int)gridColumns.colCity].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCity].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCity].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCity].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCity].columnLabel = "City";
                columnInfo[(int)gridColumns.colCity].columnVisible = false;
                columnInfo[(int)gridColumns.colCity].bindableControl = this.txtCity;
                columnInfo[(int)gridColumns.colCity].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colCity].bindableDBParameter = "@city";
                columnInfo[(int)gridColumns.colCity].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCity].parameterSize = 100;
                columnInfo[(int)gridColumns.colCity].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colCity].columnSaveIndex = 13;

                //State
                columnInfo[(int)gridColumns.colState].columnDBName = "state";
                columnInfo[(int)gridColumns.colState].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colState].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colState].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colState].columnDisplayWidthPercent = 0;
                if (this._RegionMode == REGION_CANADA
                    || this._RegionMode == REGION_EUROPE)
                    columnInfo[(int)gridColumns.colState].columnLabel = "County";
                else
                    columnInfo[(int)gridColumns.colState].columnLabel = "State";
                columnInfo[(int)gridColumns.colState].columnVisible = false;
                columnInfo[(int)gridColumns.colState].bindableControl = this.cboState;
                columnInfo[(int)gridColumns.colState].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colState].bindableDBParameter = "@state";
                columnInfo[(int)gridColumns.colState].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colState].parameterSize = 100;
                columnInfo[(int)gridColumns.colState].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colState].columnSaveIndex = 14;

                //Zip
                columnInfo[(int)gridColumns.colZip].columnDBName = "zip";
                columnInfo[(int)gridColumns.colZip].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colZip].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colZip].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colZip].columnDisplayWidthPercent = 0;
                if (this._RegionMode == REGION_CANADA
                    || this._RegionMode == REGION_EUROPE)
                    columnInfo[(int)gridColumns.colZip].columnLabel = "Postal Code";
                else
                    columnInfo[(int)gridColumns.colZip].columnLabel = "Zip";
                columnInfo[(int)gridColumns.colZip].columnVisible = false;
                columnInfo[(int)gridColumns.colZip].bindableControl = this.txtZip;
                columnInfo[(int)gridColumns.colZip].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colZip].bindableDBParameter = "@zip";
                columnInfo[(int)gridColumns.colZip].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colZip].parameterSize = 30;
                columnInfo[(int)gridColumns.colZip].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colZip].columnSaveIndex = 15;

                //Phone
                columnInfo[(int)gridColumns.colPhone].columnDBName = "phone";
                columnInfo[(int)gridColumns.colPhone].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPhone].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colPhone].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPhone].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPhone].columnLabel = "Phone";
                columnInfo[(int)gridColumns.colPhone].columnVisible = false;
                columnInfo[(int)gridColumns.colPhone].bindableControl = this.txtPhone;
                columnInfo[(int)gridColumns.colPhone].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPhone].bindableDBParameter = "@phone";
                columnInfo[(int)gridColumns.colPhone].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPhone].parameterSize = 30;
                columnInfo[(int)gridColumns.colPhone].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colPhone].columnSaveIndex = 16;

                //Fax
                columnInfo[(int)gridColumns.colFax].columnDBName = "fax";
                columnInfo[(int)gridColumns.colFax].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFax].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFax].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFax].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFax].columnLabel = "Fax";
                columnInfo[(int)gridColumns.colFax].columnVisible = false;
                columnInfo[(int)gridColumns.colFax].bindableControl = this.txtFax;
                columnInfo[(int)gridColumns.colFax].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFax].bindableDBParameter = "@fax";
                columnInfo[(int)gridColumns.colFax].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFax].parameterSize = 30;
                columnInfo[(int)gridColumns.colFax].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colFax].columnSaveIndex = 17;

                //Email
                columnInfo[(int)gridColumns.colEmail].columnDBName = "Email";
                columnInfo[(int)gridColumns.colEmail].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colEmail].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colEmail].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colEmail].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEmail].columnLabel = "Email";
                columnInfo[(int)gridColumns.colEmail].columnVisible = false;
                columnInfo[(int)gridColumns.colEmail].bindableControl = this.txtEmail;
                columnInfo[(int)gridColumns.colEmail].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colEmail].bindableDBParameter = "@email";
                columnInfo[(int)gridColumns.colEmail].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colEmail].parameterSize = 50;
                columnInfo[(int)gridColumns.colEmail].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colEmail].columnSaveIndex = 18;

                //Country Code ID
                columnInfo[(int)gridColumns.colCountryCodeID].columnDBName = "country_code_id";
                columnInfo[(int)gridColumns.colCountryCodeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCountryCodeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCountryCodeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCountryCodeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCountryCodeID].columnLabel = "Country";
                columnInfo[(int)gridColumns.colCountryCodeID].columnVisible = false;
                columnInfo[(int)gridColumns.colCountryCodeID].bindableControl = this.cboCountry;
                columnInfo[(int)gridColumns.colCountryCodeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colCountryCodeID].bindableDBParameter = "@country_code_id";
                columnInfo[(int)gridColumns.colCountryCodeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCountryCodeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colCountryCodeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colCountryCodeID].columnSaveIndex = 19;

                //County Code ID
                columnInfo[(int)gridColumns.colCountyCodeID].columnDBName = "county_code_id";
                columnInfo[(int)gridColumns.colCountyCodeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].columnLabel = "County";
                columnInfo[(int)gridColumns.colCountyCodeID].columnVisible = false;
                columnInfo[(int)gridColumns.colCountyCodeID].bindableControl = this.cboCounty;
                columnInfo[(int)gridColumns.colCountyCodeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colCountyCodeID].bindableDBParameter = "@county_code_id";
                columnInfo[(int)gridColumns.colCountyCodeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCountyCodeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colCountyCodeID].columnSaveIndex = 20;

                //Default
                columnInfo[(int)gridColumns.colDefault].columnDBName = "default";
                columnInfo[(int)gridColumns.colDefault].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDefault].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colDefault].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDefault].columnDisplayWidthPercent = 20;
                columnInfo[(int)gridColumns.colDefault].columnLabel = "Default";
                columnInfo[(int)gridColumns.colDefault].columnVisible = false;
                columnInfo[(int)gridColumns.colDefault].bindableControl = this.chkDefault;
                columnInfo[(int)gridColumns.colDefault].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colDefault].bindableDBParameter = "@default";
                columnInfo[(int)gridColumns.colDefault].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDefault].parameterSize = 0;
                columnInfo[(int)gridColumns.colDefault].parameterType = SqlDbType.Bit;
                columnInfo[(int)gridColumns.colDefault].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
                columnInfo[(int)gridColumns.colDefault].columnDefaultValue = "false";
                columnInfo[(int)gridColumns.colDefault].columnSaveIndex = 9;

				base.InitForm();
				LoadListsAndCombos();
			}
			catch (TortaraException ae)
			{
				ae.CallStack.Push(CLASS_NAME, methodName);
				throw ae;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlError)
			{
				throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
			}
			catch (System.Exception error)
			{
				throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
			}
		}

		private void LoadListsAndCombos()
		{
			string methodName = "LoadListsAndCombos()";

			try
			{
				// Load the Collector combo 
				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboCollectorType, CT_COLLECTION_TYPES);
				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboCountry, CT_COUNTRY_CODES);
				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboCounty, CT_COUNTY_CODES);
				CommonMethods.FillBoundCombo((this.MainSDIForm.Server), "state_code", "state_description", "states_t", this.cboState); 

				// Set the Selected Index on the Dynamic Lists & Combos
				this.cboCollectorType.SelectedIndex = -1;
				this.cboCountry.SelectedIndex = -1;
				this.cboCounty.SelectedIndex = -1;
				this.cboState.SelectedIndex = -1;
			}
			catch (TortaraException ae)
			{
				ae.CallStack.Push(CLASS_NAME, methodName);
				throw ae;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlError)
			{
				throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
			}
			catch (System.Exception error)
			{
				throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
			}
		}
        #endregion

        #region Method Level: Component Designer Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectingParties));
			this.lblFirstName = new Tortara.Framework.Controls.NLabel();
			this.txtFirstName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtLastName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblLastName = new Tortara.Framework.Controls.NLabel();
			this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblPhone = new Tortara.Framework.Controls.NLabel();
			this.txtEmail = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblEmail = new Tortara.Framework.Controls.NLabel();
			this.lblStreetAddress = new Tortara.Framework.Controls.NLabel();
			this.txtStreetAddress1 = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtZip = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblZip = new Tortara.Framework.Controls.NLabel();
			this.lblCountry = new Tortara.Framework.Controls.NLabel();
			this.cboCountry = new Tortara.Framework.Controls.NStandardCombo();
			this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblCity = new Tortara.Framework.Controls.NLabel();
			this.cboCounty = new Tortara.Framework.Controls.NStandardCombo();
			this.lblCounty = new Tortara.Framework.Controls.NLabel();
			this.cboState = new Tortara.Framework.Controls.NStandardCombo();
			this.lblState = new Tortara.Framework.Controls.NLabel();
			this.txtFax = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblFax = new Tortara.Framework.Controls.NLabel();
			this.cboCollectorType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblPartyType = new Tortara.Framework.Controls.NLabel();
			this.lblDescription = new Tortara.Framework.Controls.NLabel();
			this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
			this.chkDefault = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.txtAddressID = new Tortara.Framework.Controls.NMaskedTextBox();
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
			// pnlEnterCancel
			// 
			this.pnlEnterCancel.AccessibleDescription = null;
			this.pnlEnterCancel.AccessibleName = null;
			resources.ApplyResources(this.pnlEnterCancel, "pnlEnterCancel");
			this.pnlEnterCancel.BackgroundImage = null;
			this.pnlEnterCancel.Font = null;
			this.mainToolTip.SetToolTip(this.pnlEnterCancel, resources.GetString("pnlEnterCancel.ToolTip"));
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.AccessibleDescription = null;
			this.pnlNewEditDelete.AccessibleName = null;
			resources.ApplyResources(this.pnlNewEditDelete, "pnlNewEditDelete");
			this.pnlNewEditDelete.BackgroundImage = null;
			this.pnlNewEditDelete.Font = null;
			this.mainToolTip.SetToolTip(this.pnlNewEditDelete, resources.GetString("pnlNewEditDelete.ToolTip"));
			// 
			// pnlGrid
			// 
			this.pnlGrid.AccessibleDescription = null;
			this.pnlGrid.AccessibleName = null;
			resources.ApplyResources(this.pnlGrid, "pnlGrid");
			this.pnlGrid.BackgroundImage = null;
			this.pnlGrid.Font = null;
			this.mainToolTip.SetToolTip(this.pnlGrid, resources.GetString("pnlGrid.ToolTip"));
			// 
			// pnlTop
			// 
			this.pnlTop.AccessibleDescription = null;
			this.pnlTop.AccessibleName = null;
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.BackgroundImage = null;
			this.pnlTop.Controls.Add(this.txtAddressID);
			this.pnlTop.Font = null;
			this.mainToolTip.SetToolTip(this.pnlTop, resources.GetString("pnlTop.ToolTip"));
			this.pnlTop.Controls.SetChildIndex(this.txtAddressID, 0);
			this.pnlTop.Controls.SetChildIndex(this.lblPatientInfo, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBasePatientID, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBaseUserID, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBaseSiteID, 0);
			this.pnlTop.Controls.SetChildIndex(this.txtBaseCompanyID, 0);
			this.pnlTop.Controls.SetChildIndex(this.chkShowGroupByRow, 0);
			this.pnlTop.Controls.SetChildIndex(this.chkViewDeleted, 0);
			// 
			// btnNew
			// 
			this.btnNew.AccessibleDescription = null;
			this.btnNew.AccessibleName = null;
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.BackgroundImage = null;
			this.btnNew.Font = null;
			this.mainToolTip.SetToolTip(this.btnNew, resources.GetString("btnNew.ToolTip"));
			// 
			// btnEdit
			// 
			this.btnEdit.AccessibleDescription = null;
			this.btnEdit.AccessibleName = null;
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.BackgroundImage = null;
			this.btnEdit.Font = null;
			this.mainToolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
			// 
			// btnDelete
			// 
			this.btnDelete.AccessibleDescription = null;
			this.btnDelete.AccessibleName = null;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.BackgroundImage = null;
			this.btnDelete.Font = null;
			this.mainToolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Font = null;
			this.mainToolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			// 
			// btnSave
			// 
			this.btnSave.AccessibleDescription = null;
			this.btnSave.AccessibleName = null;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.BackgroundImage = null;
			this.btnSave.Font = null;
			this.mainToolTip.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
			// 
			// lblRequired
			// 
			this.lblRequired.AccessibleDescription = null;
			this.lblRequired.AccessibleName = null;
			resources.ApplyResources(this.lblRequired, "lblRequired");
			this.lblRequired.Font = null;
			this.mainToolTip.SetToolTip(this.lblRequired, resources.GetString("lblRequired.ToolTip"));
			// 
			// lblPatientInfo
			// 
			this.lblPatientInfo.AccessibleDescription = null;
			this.lblPatientInfo.AccessibleName = null;
			resources.ApplyResources(this.lblPatientInfo, "lblPatientInfo");
			this.mainToolTip.SetToolTip(this.lblPatientInfo, resources.GetString("lblPatientInfo.ToolTip"));
			// 
			// chkShowGroupByRow
			// 
			this.chkShowGroupByRow.AccessibleDescription = null;
			this.chkShowGroupByRow.AccessibleName = null;
			resources.ApplyResources(this.chkShowGroupByRow, "chkShowGroupByRow");
			this.chkShowGroupByRow.BackgroundImage = null;
			this.chkShowGroupByRow.Font = null;
			this.mainToolTip.SetToolTip(this.chkShowGroupByRow, resources.GetString("chkShowGroupByRow.ToolTip"));
			// 
			// grdDetails
			// 
			this.grdDetails.AccessibleDescription = null;
			this.grdDetails.AccessibleName = null;
			resources.ApplyResources(this.grdDetails, "grdDetails");
			this.grdDetails.BackgroundImage = null;
			this.grdDetails.ErrorVisualStyle.BackgroundImage = null;
			this.grdDetails.ErrorVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment")));
			this.grdDetails.ErrorVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle")));
			this.grdDetails.ErrorVisualStyle.Font = null;
			this.grdDetails.ErrorVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment")));
			this.grdDetails.ErrorVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment")));
			this.grdDetails.FixedColumnSplitter.BackgroundImage = null;
			this.grdDetails.FixedColumnSplitter.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grdDetails.FixedColumnSplitter.BackgroundImageAlignment")));
			this.grdDetails.FixedColumnSplitter.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("grdDetails.FixedColumnSplitter.BackgroundImageStyle")));
			this.grdDetails.FixedColumnSplitter.Font = null;
			this.grdDetails.FixedColumnSplitter.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("grdDetails.FixedColumnSplitter.HorizontalAlignment")));
			this.grdDetails.FixedColumnSplitter.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("grdDetails.FixedColumnSplitter.VerticalAlignment")));
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.FixedColumnSplitter.Width = ((int)(resources.GetObject("grdDetails.FixedColumnSplitter.Width")));
			this.grdDetails.Font = null;
			this.grdDetails.InactiveSelectionVisualStyle.BackgroundImage = null;
			this.grdDetails.InactiveSelectionVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment1")));
			this.grdDetails.InactiveSelectionVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle1")));
			this.grdDetails.InactiveSelectionVisualStyle.Font = null;
			this.grdDetails.InactiveSelectionVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment1")));
			this.grdDetails.InactiveSelectionVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment1")));
			this.grdDetails.RowSelectorPane.BackgroundImage = null;
			this.grdDetails.RowSelectorPane.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grdDetails.RowSelectorPane.BackgroundImageAlignment")));
			this.grdDetails.RowSelectorPane.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("grdDetails.RowSelectorPane.BackgroundImageStyle")));
			this.grdDetails.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.CurrentImageIndex")));
			this.grdDetails.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.DefaultImageIndex")));
			this.grdDetails.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.EditImageIndex")));
			this.grdDetails.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.ErrorImageIndex")));
			this.grdDetails.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.InsertImageIndex")));
			this.grdDetails.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("grdDetails.RowSelectorPane.SelectedImageIndex")));
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.RowSelectorPane.Width = ((int)(resources.GetObject("grdDetails.RowSelectorPane.Width")));
			this.grdDetails.SelectionVisualStyle.BackgroundImage = null;
			this.grdDetails.SelectionVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment2")));
			this.grdDetails.SelectionVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle2")));
			this.grdDetails.SelectionVisualStyle.Font = null;
			this.grdDetails.SelectionVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment2")));
			this.grdDetails.SelectionVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment2")));
			this.grdDetails.SideMargin.BackgroundImage = null;
			this.grdDetails.SideMargin.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grdDetails.SideMargin.BackgroundImageAlignment")));
			this.grdDetails.SideMargin.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("grdDetails.SideMargin.BackgroundImageStyle")));
			this.grdDetails.SideMargin.Width = ((int)(resources.GetObject("grdDetails.SideMargin.Width")));
			this.mainToolTip.SetToolTip(this.grdDetails, resources.GetString("grdDetails.ToolTip"));
			// 
			// groupByRow1
			// 
			this.groupByRow1.BackgroundImage = null;
			resources.ApplyResources(this.groupByRow1, "groupByRow1");
			this.groupByRow1.CellFont = null;
			this.groupByRow1.Font = null;
			this.groupByRow1.HotVisualStyle.BackgroundImage = null;
			this.groupByRow1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment3")));
			this.groupByRow1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle3")));
			this.groupByRow1.HotVisualStyle.Font = null;
			this.groupByRow1.HotVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment3")));
			this.groupByRow1.HotVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment3")));
			this.groupByRow1.NoGroupText = null;
			this.groupByRow1.RowSelector.BackgroundImage = null;
			this.groupByRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageAlignment")));
			this.groupByRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageStyle")));
			this.groupByRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.CurrentImageIndex")));
			this.groupByRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.DefaultImageIndex")));
			this.groupByRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.EditImageIndex")));
			this.groupByRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.ErrorImageIndex")));
			this.groupByRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.InsertImageIndex")));
			this.groupByRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.SelectedImageIndex")));
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.BackgroundImage = null;
			resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
			this.columnManagerRow1.Font = null;
			this.columnManagerRow1.HotVisualStyle.BackgroundImage = null;
			this.columnManagerRow1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment4")));
			this.columnManagerRow1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle4")));
			this.columnManagerRow1.HotVisualStyle.Font = null;
			this.columnManagerRow1.HotVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment4")));
			this.columnManagerRow1.HotVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment4")));
			this.columnManagerRow1.RowSelector.BackgroundImage = null;
			this.columnManagerRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageAlignment")));
			this.columnManagerRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageStyle")));
			this.columnManagerRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.CurrentImageIndex")));
			this.columnManagerRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.DefaultImageIndex")));
			this.columnManagerRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.EditImageIndex")));
			this.columnManagerRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.ErrorImageIndex")));
			this.columnManagerRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.InsertImageIndex")));
			this.columnManagerRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.SelectedImageIndex")));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.BackgroundImage = null;
			resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
			this.dataRowTemplate1.Font = null;
			this.dataRowTemplate1.HotVisualStyle.BackgroundImage = null;
			this.dataRowTemplate1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment5")));
			this.dataRowTemplate1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle5")));
			this.dataRowTemplate1.HotVisualStyle.Font = null;
			this.dataRowTemplate1.HotVisualStyle.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment5")));
			this.dataRowTemplate1.HotVisualStyle.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment5")));
			this.dataRowTemplate1.RowSelector.BackgroundImage = null;
			this.dataRowTemplate1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageAlignment")));
			this.dataRowTemplate1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageStyle")));
			this.dataRowTemplate1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.CurrentImageIndex")));
			this.dataRowTemplate1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.DefaultImageIndex")));
			this.dataRowTemplate1.RowSelector.EditImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.EditImageIndex")));
			this.dataRowTemplate1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.ErrorImageIndex")));
			this.dataRowTemplate1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.InsertImageIndex")));
			this.dataRowTemplate1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.SelectedImageIndex")));
			// 
			// chkViewDeleted
			// 
			this.chkViewDeleted.AccessibleDescription = null;
			this.chkViewDeleted.AccessibleName = null;
			resources.ApplyResources(this.chkViewDeleted, "chkViewDeleted");
			this.chkViewDeleted.BackgroundImage = null;
			this.chkViewDeleted.Font = null;
			this.mainToolTip.SetToolTip(this.chkViewDeleted, resources.GetString("chkViewDeleted.ToolTip"));
			// 
			// txtBasePatientID
			// 
			this.txtBasePatientID.AccessibleDescription = null;
			this.txtBasePatientID.AccessibleName = null;
			resources.ApplyResources(this.txtBasePatientID, "txtBasePatientID");
			this.txtBasePatientID.BackgroundImage = null;
			this.txtBasePatientID.Font = null;
			this.mainToolTip.SetToolTip(this.txtBasePatientID, resources.GetString("txtBasePatientID.ToolTip"));
			// 
			// txtBaseUserID
			// 
			this.txtBaseUserID.AccessibleDescription = null;
			this.txtBaseUserID.AccessibleName = null;
			resources.ApplyResources(this.txtBaseUserID, "txtBaseUserID");
			this.txtBaseUserID.BackgroundImage = null;
			this.txtBaseUserID.Font = null;
			this.mainToolTip.SetToolTip(this.txtBaseUserID, resources.GetString("txtBaseUserID.ToolTip"));
			// 
			// txtBaseSiteID
			// 
			this.txtBaseSiteID.AccessibleDescription = null;
			this.txtBaseSiteID.AccessibleName = null;
			resources.ApplyResources(this.txtBaseSiteID, "txtBaseSiteID");
			this.txtBaseSiteID.BackgroundImage = null;
			this.txtBaseSiteID.Font = null;
			this.mainToolTip.SetToolTip(this.txtBaseSiteID, resources.GetString("txtBaseSiteID.ToolTip"));
			// 
			// txtBaseCompanyID
			// 
			this.txtBaseCompanyID.AccessibleDescription = null;
			this.txtBaseCompanyID.AccessibleName = null;
			resources.ApplyResources(this.txtBaseCompanyID, "txtBaseCompanyID");
			this.txtBaseCompanyID.BackgroundImage = null;
			this.txtBaseCompanyID.Font = null;
			this.mainToolTip.SetToolTip(this.txtBaseCompanyID, resources.GetString("txtBaseCompanyID.ToolTip"));
			// 
			// btnPrint
			// 
			this.btnPrint.AccessibleDescription = null;
			this.btnPrint.AccessibleName = null;
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.BackgroundImage = null;
			this.btnPrint.Font = null;
			this.mainToolTip.SetToolTip(this.btnPrint, resources.GetString("btnPrint.ToolTip"));
			// 
			// pnlDetails
			// 
			this.pnlDetails.AccessibleDescription = null;
			this.pnlDetails.AccessibleName = null;
			resources.ApplyResources(this.pnlDetails, "pnlDetails");
			this.pnlDetails.BackgroundImage = null;
			this.pnlDetails.Controls.Add(this.nLabel1);
			this.pnlDetails.Controls.Add(this.chkDefault);
			this.pnlDetails.Controls.Add(this.txtDescription);
			this.pnlDetails.Controls.Add(this.lblDescription);
			this.pnlDetails.Controls.Add(this.lblCounty);
			this.pnlDetails.Controls.Add(this.cboCollectorType);
			this.pnlDetails.Controls.Add(this.lblPartyType);
			this.pnlDetails.Controls.Add(this.txtPhone);
			this.pnlDetails.Controls.Add(this.txtFax);
			this.pnlDetails.Controls.Add(this.lblFax);
			this.pnlDetails.Controls.Add(this.txtEmail);
			this.pnlDetails.Controls.Add(this.lblEmail);
			this.pnlDetails.Controls.Add(this.txtStreetAddress1);
			this.pnlDetails.Controls.Add(this.lblStreetAddress);
			this.pnlDetails.Controls.Add(this.txtZip);
			this.pnlDetails.Controls.Add(this.lblZip);
			this.pnlDetails.Controls.Add(this.lblPhone);
			this.pnlDetails.Controls.Add(this.lblCountry);
			this.pnlDetails.Controls.Add(this.cboCountry);
			this.pnlDetails.Controls.Add(this.txtCity);
			this.pnlDetails.Controls.Add(this.cboCounty);
			this.pnlDetails.Controls.Add(this.lblCity);
			this.pnlDetails.Controls.Add(this.cboState);
			this.pnlDetails.Controls.Add(this.lblState);
			this.pnlDetails.Controls.Add(this.txtLastName);
			this.pnlDetails.Controls.Add(this.lblLastName);
			this.pnlDetails.Controls.Add(this.txtFirstName);
			this.pnlDetails.Controls.Add(this.lblFirstName);
			this.pnlDetails.Font = null;
			this.mainToolTip.SetToolTip(this.pnlDetails, resources.GetString("pnlDetails.ToolTip"));
			// 
			// pnlLeftSizable
			// 
			this.pnlLeftSizable.AccessibleDescription = null;
			this.pnlLeftSizable.AccessibleName = null;
			resources.ApplyResources(this.pnlLeftSizable, "pnlLeftSizable");
			this.pnlLeftSizable.BackgroundImage = null;
			this.pnlLeftSizable.Font = null;
			this.mainToolTip.SetToolTip(this.pnlLeftSizable, resources.GetString("pnlLeftSizable.ToolTip"));
			// 
			// pnlRightSizable
			// 
			this.pnlRightSizable.AccessibleDescription = null;
			this.pnlRightSizable.AccessibleName = null;
			resources.ApplyResources(this.pnlRightSizable, "pnlRightSizable");
			this.pnlRightSizable.BackgroundImage = null;
			this.pnlRightSizable.Font = null;
			this.mainToolTip.SetToolTip(this.pnlRightSizable, resources.GetString("pnlRightSizable.ToolTip"));
			// 
			// pnlMain
			// 
			this.pnlMain.AccessibleDescription = null;
			this.pnlMain.AccessibleName = null;
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.BackgroundImage = null;
			this.pnlMain.Font = null;
			this.mainToolTip.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
			// 
			// pnlTopSizable
			// 
			this.pnlTopSizable.AccessibleDescription = null;
			this.pnlTopSizable.AccessibleName = null;
			resources.ApplyResources(this.pnlTopSizable, "pnlTopSizable");
			this.pnlTopSizable.BackgroundImage = null;
			this.pnlTopSizable.Font = null;
			this.mainToolTip.SetToolTip(this.pnlTopSizable, resources.GetString("pnlTopSizable.ToolTip"));
			// 
			// pnlBottomSizable
			// 
			this.pnlBottomSizable.AccessibleDescription = null;
			this.pnlBottomSizable.AccessibleName = null;
			resources.ApplyResources(this.pnlBottomSizable, "pnlBottomSizable");
			this.pnlBottomSizable.BackgroundImage = null;
			this.pnlBottomSizable.Font = null;
			this.mainToolTip.SetToolTip(this.pnlBottomSizable, resources.GetString("pnlBottomSizable.ToolTip"));
			// 
			// lblFirstName
			// 
			this.lblFirstName.AccessibleDescription = null;
			this.lblFirstName.AccessibleName = null;
			resources.ApplyResources(this.lblFirstName, "lblFirstName");
			this.lblFirstName.AssociatedLabel = null;
			this.lblFirstName.Font = null;
			this.lblFirstName.IsDataLabel = false;
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Required = false;
			this.mainToolTip.SetToolTip(this.lblFirstName, resources.GetString("lblFirstName.ToolTip"));
			// 
			// txtFirstName
			// 
			this.txtFirstName.AccessibleDescription = null;
			this.txtFirstName.AccessibleName = null;
			resources.ApplyResources(this.txtFirstName, "txtFirstName");
			this.txtFirstName.AssociatedLabel = this.lblFirstName;
			this.txtFirstName.BackgroundImage = null;
			this.txtFirstName.Font = null;
			this.txtFirstName.HiddenText = "";
			this.txtFirstName.IsDirty = false;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Required = true;
			this.txtFirstName.ShowCutCopyPasteContextMenu = false;
			this.txtFirstName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.mainToolTip.SetToolTip(this.txtFirstName, resources.GetString("txtFirstName.ToolTip"));
			this.txtFirstName.UnderlineYOffset = 0;
			// 
			// txtLastName
			// 
			this.txtLastName.AccessibleDescription = null;
			this.txtLastName.AccessibleName = null;
			resources.ApplyResources(this.txtLastName, "txtLastName");
			this.txtLastName.AssociatedLabel = this.lblLastName;
			this.txtLastName.BackgroundImage = null;
			this.txtLastName.Font = null;
			this.txtLastName.HiddenText = "";
			this.txtLastName.IsDirty = false;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Required = true;
			this.txtLastName.ShowCutCopyPasteContextMenu = false;
			this.txtLastName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.mainToolTip.SetToolTip(this.txtLastName, resources.GetString("txtLastName.ToolTip"));
			this.txtLastName.UnderlineYOffset = 0;
			// 
			// lblLastName
			// 
			this.lblLastName.AccessibleDescription = null;
			this.lblLastName.AccessibleName = null;
			resources.ApplyResources(this.lblLastName, "lblLastName");
			this.lblLastName.AssociatedLabel = null;
			this.lblLastName.Font = null;
			this.lblLastName.IsDataLabel = false;
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Required = false;
			this.mainToolTip.SetToolTip(this.lblLastName, resources.GetString("lblLastName.ToolTip"));
			// 
			// txtPhone
			// 
			this.txtPhone.AccessibleDescription = null;
			this.txtPhone.AccessibleName = null;
			resources.ApplyResources(this.txtPhone, "txtPhone");
			this.txtPhone.AssociatedLabel = this.lblPhone;
			this.txtPhone.BackgroundImage = null;
			this.txtPhone.Font = null;
			this.txtPhone.HiddenText = "";
			this.txtPhone.IsDirty = false;
			this.txtPhone.MaskString = "(###) ###-#### x####";
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Required = false;
			this.txtPhone.ShowCutCopyPasteContextMenu = false;
			this.mainToolTip.SetToolTip(this.txtPhone, resources.GetString("txtPhone.ToolTip"));
			this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Phone;
			this.txtPhone.UnderlineYOffset = 0;
			// 
			// lblPhone
			// 
			this.lblPhone.AccessibleDescription = null;
			this.lblPhone.AccessibleName = null;
			resources.ApplyResources(this.lblPhone, "lblPhone");
			this.lblPhone.AssociatedLabel = null;
			this.lblPhone.Font = null;
			this.lblPhone.IsDataLabel = false;
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Required = false;
			this.mainToolTip.SetToolTip(this.lblPhone, resources.GetString("lblPhone.ToolTip"));
			// 
			// txtEmail
			// 
			this.txtEmail.AccessibleDescription = null;
			this.txtEmail.AccessibleName = null;
			resources.ApplyResources(this.txtEmail, "txtEmail");
			this.txtEmail.AssociatedLabel = this.lblEmail;
			this.txtEmail.BackgroundImage = null;
			this.txtEmail.Font = null;
			this.txtEmail.HiddenText = "";
			this.txtEmail.IsDirty = false;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Required = false;
			this.txtEmail.ShowCutCopyPasteContextMenu = false;
			this.txtEmail.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.mainToolTip.SetToolTip(this.txtEmail, resources.GetString("txtEmail.ToolTip"));
			this.txtEmail.UnderlineYOffset = 0;
			// 
			// lblEmail
			// 
			this.lblEmail.AccessibleDescription = null;
			this.lblEmail.AccessibleName = null;
			resources.ApplyResources(this.lblEmail, "lblEmail");
			this.lblEmail.AssociatedLabel = null;
			this.lblEmail.Font = null;
			this.lblEmail.IsDataLabel = false;
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Required = false;
			this.mainToolTip.SetToolTip(this.lblEmail, resources.GetString("lblEmail.ToolTip"));
			// 
			// lblStreetAddress
			// 
			this.lblStreetAddress.AccessibleDescription = null;
			this.lblStreetAddress.AccessibleName = null;
			resources.ApplyResources(this.lblStreetAddress, "lblStreetAddress");
			this.lblStreetAddress.AssociatedLabel = null;
			this.lblStreetAddress.Font = null;
			this.lblStreetAddress.IsDataLabel = false;
			this.lblStreetAddress.Name = "lblStreetAddress";
			this.lblStreetAddress.Required = false;
			this.mainToolTip.SetToolTip(this.lblStreetAddress, resources.GetString("lblStreetAddress.ToolTip"));
			// 
			// txtStreetAddress1
			// 
			this.txtStreetAddress1.AccessibleDescription = null;
			this.txtStreetAddress1.AccessibleName = null;
			resources.ApplyResources(this.txtStreetAddress1, "txtStreetAddress1");
			this.txtStreetAddress1.AssociatedLabel = this.lblStreetAddress;
			this.txtStreetAddress1.BackgroundImage = null;
			this.txtStreetAddress1.Font = null;
			this.txtStreetAddress1.HiddenText = "";
			this.txtStreetAddress1.IsDirty = false;
			this.txtStreetAddress1.Name = "txtStreetAddress1";
			this.txtStreetAddress1.Required = false;
			this.txtStreetAddress1.ShowCutCopyPasteContextMenu = false;
			this.txtStreetAddress1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.mainToolTip.SetToolTip(this.txtStreetAddress1, resources.GetString("txtStreetAddress1.ToolTip"));
			this.txtStreetAddress1.UnderlineYOffset = 0;
			// 
			// txtZip
			// 
			this.txtZip.AccessibleDescription = null;
			this.txtZip.AccessibleName = null;
			resources.ApplyResources(this.txtZip, "txtZip");
			this.txtZip.AssociatedLabel = this.lblZip;
			this.txtZip.BackgroundImage = null;
			this.txtZip.Font = null;
			this.txtZip.HiddenText = "";
			this.txtZip.IsDirty = false;
			this.txtZip.MaskString = "#####-####";
			this.txtZip.Name = "txtZip";
			this.txtZip.Required = false;
			this.txtZip.ShowCutCopyPasteContextMenu = false;
			this.mainToolTip.SetToolTip(this.txtZip, resources.GetString("txtZip.ToolTip"));
			this.txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Zip;
			this.txtZip.UnderlineYOffset = 0;
			// 
			// lblZip
			// 
			this.lblZip.AccessibleDescription = null;
			this.lblZip.AccessibleName = null;
			resources.ApplyResources(this.lblZip, "lblZip");
			this.lblZip.AssociatedLabel = null;
			this.lblZip.Font = null;
			this.lblZip.IsDataLabel = false;
			this.lblZip.Name = "lblZip";
			this.lblZip.Required = false;
			this.mainToolTip.SetToolTip(this.lblZip, resources.GetString("lblZip.ToolTip"));
			// 
			// lblCountry
			// 
			this.lblCountry.AccessibleDescription = null;
			this.lblCountry.AccessibleName = null;
			resources.ApplyResources(this.lblCountry, "lblCountry");
			this.lblCountry.AssociatedLabel = null;
			this.lblCountry.Font = null;
			this.lblCountry.IsDataLabel = false;
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Required = false;
			this.mainToolTip.SetToolTip(this.lblCountry, resources.GetString("lblCountry.ToolTip"));
			// 
			// cboCountry
			// 
			this.cboCountry.AccessibleDescription = null;
			this.cboCountry.AccessibleName = null;
			resources.ApplyResources(this.cboCountry, "cboCountry");
			this.cboCountry.AssociatedLabel = this.lblCountry;
			this.cboCountry.BackgroundImage = null;
			this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountry.Font = null;
			this.cboCountry.FormattingEnabled = true;
			this.cboCountry.IsDirty = false;
			this.cboCountry.Name = "cboCountry";
			this.cboCountry.Required = false;
			this.mainToolTip.SetToolTip(this.cboCountry, resources.GetString("cboCountry.ToolTip"));
			// 
			// txtCity
			// 
			this.txtCity.AccessibleDescription = null;
			this.txtCity.AccessibleName = null;
			resources.ApplyResources(this.txtCity, "txtCity");
			this.txtCity.AssociatedLabel = this.lblCity;
			this.txtCity.BackgroundImage = null;
			this.txtCity.Font = null;
			this.txtCity.HiddenText = "";
			this.txtCity.IsDirty = false;
			this.txtCity.Name = "txtCity";
			this.txtCity.Required = false;
			this.txtCity.ShowCutCopyPasteContextMenu = false;
			this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.mainToolTip.SetToolTip(this.txtCity, resources.GetString("txtCity.ToolTip"));
			this.txtCity.UnderlineYOffset = 0;
			// 
			// lblCity
			// 
			this.lblCity.AccessibleDescription = null;
			this.lblCity.AccessibleName = null;
			resources.ApplyResources(this.lblCity, "lblCity");
			this.lblCity.AssociatedLabel = null;
			this.lblCity.Font = null;
			this.lblCity.IsDataLabel = false;
			this.lblCity.Name = "lblCity";
			this.lblCity.Required = false;
			this.mainToolTip.SetToolTip(this.lblCity, resources.GetString("lblCity.ToolTip"));
			// 
			// cboCounty
			// 
			this.cboCounty.AccessibleDescription = null;
			this.cboCounty.AccessibleName = null;
			resources.ApplyResources(this.cboCounty, "cboCounty");
			this.cboCounty.AssociatedLabel = this.lblCounty;
			this.cboCounty.BackgroundImage = null;
			this.cboCounty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCounty.Font = null;
			this.cboCounty.FormattingEnabled = true;
			this.cboCounty.IsDirty = false;
			this.cboCounty.Name = "cboCounty";
			this.cboCounty.Required = false;
			this.mainToolTip.SetToolTip(this.cboCounty, resources.GetString("cboCounty.ToolTip"));
			// 
			// lblCounty
			// 
			this.lblCounty.AccessibleDescription = null;
			this.lblCounty.AccessibleName = null;
			resources.ApplyResources(this.lblCounty, "lblCounty");
			this.lblCounty.AssociatedLabel = null;
			this.lblCounty.Font = null;
			this.lblCounty.IsDataLabel = false;
			this.lblCounty.Name = "lblCounty";
			this.lblCounty.Required = false;
			this.mainToolTip.SetToolTip(this.lblCounty, resources.GetString("lblCounty.ToolTip"));
			// 
			// cboState
			// 
			this.cboState.AccessibleDescription = null;
			this.cboState.AccessibleName = null;
			resources.ApplyResources(this.cboState, "cboState");
			this.cboState.AssociatedLabel = this.lblState;
			this.cboState.BackgroundImage = null;
			this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboState.Font = null;
			this.cboState.FormattingEnabled = true;
			this.cboState.IsDirty = false;
			this.cboState.Name = "cboState";
			this.cboState.Required = false;
			this.mainToolTip.SetToolTip(this.cboState, resources.GetString("cboState.ToolTip"));
			// 
			// lblState
			// 
			this.lblState.AccessibleDescription = null;
			this.lblState.AccessibleName = null;
			resources.ApplyResources(this.lblState, "lblState");
			this.lblState.AssociatedLabel = null;
			this.lblState.Font = null;
			this.lblState.IsDataLabel = false;
			this.lblState.Name = "lblState";
			this.lblState.Required = false;
			this.mainToolTip.SetToolTip(this.lblState, resources.GetString("lblState.ToolTip"));
			// 
			// txtFax
			// 
			this.txtFax.AccessibleDescription = null;
			this.txtFax.AccessibleName = null;
			resources.ApplyResources(this.txtFax, "txtFax");
			this.txtFax.AssociatedLabel = this.lblFax;
			this.txtFax.BackgroundImage = null;
			this.txtFax.Font = null;
			this.txtFax.HiddenText = "";
			this.txtFax.IsDirty = false;
			this.txtFax.MaskString = "(###) ###-#### x####";
			this.txtFax.Name = "txtFax";
			this.txtFax.Required = false;
			this.txtFax.ShowCutCopyPasteContextMenu = false;
			this.mainToolTip.SetToolTip(this.txtFax, resources.GetString("txtFax.ToolTip"));
			this.txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.None;
			this.txtFax.UnderlineYOffset = 0;
			// 
			// lblFax
			// 
			this.lblFax.AccessibleDescription = null;
			this.lblFax.AccessibleName = null;
			resources.ApplyResources(this.lblFax, "lblFax");
			this.lblFax.AssociatedLabel = null;
			this.lblFax.Font = null;
			this.lblFax.IsDataLabel = false;
			this.lblFax.Name = "lblFax";
			this.lblFax.Required = false;
			this.mainToolTip.SetToolTip(this.lblFax, resources.GetString("lblFax.ToolTip"));
			// 
			// cboCollectorType
			// 
			this.cboCollectorType.AccessibleDescription = null;
			this.cboCollectorType.AccessibleName = null;
			resources.ApplyResources(this.cboCollectorType, "cboCollectorType");
			this.cboCollectorType.AssociatedLabel = this.lblPartyType;
			this.cboCollectorType.BackgroundImage = null;
			this.cboCollectorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCollectorType.Font = null;
			this.cboCollectorType.FormattingEnabled = true;
			this.cboCollectorType.IsDirty = false;
			this.cboCollectorType.Name = "cboCollectorType";
			this.cboCollectorType.Required = true;
			this.mainToolTip.SetToolTip(this.cboCollectorType, resources.GetString("cboCollectorType.ToolTip"));
			this.cboCollectorType.SelectedIndexChanged += new System.EventHandler(this.cboCollectorType_SelectedIndexChanged);
			// 
			// lblPartyType
			// 
			this.lblPartyType.AccessibleDescription = null;
			this.lblPartyType.AccessibleName = null;
			resources.ApplyResources(this.lblPartyType, "lblPartyType");
			this.lblPartyType.AssociatedLabel = null;
			this.lblPartyType.Font = null;
			this.lblPartyType.IsDataLabel = false;
			this.lblPartyType.Name = "lblPartyType";
			this.lblPartyType.Required = false;
			this.mainToolTip.SetToolTip(this.lblPartyType, resources.GetString("lblPartyType.ToolTip"));
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = null;
			this.lblDescription.AccessibleName = null;
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.AssociatedLabel = null;
			this.lblDescription.Font = null;
			this.lblDescription.IsDataLabel = false;
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Required = false;
			this.mainToolTip.SetToolTip(this.lblDescription, resources.GetString("lblDescription.ToolTip"));
			// 
			// txtDescription
			// 
			this.txtDescription.AccessibleDescription = null;
			this.txtDescription.AccessibleName = null;
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.AssociatedLabel = this.lblDescription;
			this.txtDescription.BackgroundImage = null;
			this.txtDescription.Font = null;
			this.txtDescription.HiddenText = "";
			this.txtDescription.IsDirty = false;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Required = true;
			this.txtDescription.ShowCutCopyPasteContextMenu = false;
			this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.mainToolTip.SetToolTip(this.txtDescription, resources.GetString("txtDescription.ToolTip"));
			this.txtDescription.UnderlineYOffset = 0;
			// 
			// chkDefault
			// 
			this.chkDefault.AccessibleDescription = null;
			this.chkDefault.AccessibleName = null;
			resources.ApplyResources(this.chkDefault, "chkDefault");
			this.chkDefault.AssociatedLabel = this.nLabel1;
			this.chkDefault.BackgroundImage = null;
			this.chkDefault.Font = null;
			this.chkDefault.IsDirty = false;
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Required = false;
			this.mainToolTip.SetToolTip(this.chkDefault, resources.GetString("chkDefault.ToolTip"));
			this.chkDefault.UseVisualStyleBackColor = true;
			// 
			// nLabel1
			// 
			this.nLabel1.AccessibleDescription = null;
			this.nLabel1.AccessibleName = null;
			resources.ApplyResources(this.nLabel1, "nLabel1");
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.Font = null;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.mainToolTip.SetToolTip(this.nLabel1, resources.GetString("nLabel1.ToolTip"));
			// 
			// txtAddressID
			// 
			this.txtAddressID.AccessibleDescription = null;
			this.txtAddressID.AccessibleName = null;
			resources.ApplyResources(this.txtAddressID, "txtAddressID");
			this.txtAddressID.AssociatedLabel = this.lblFax;
			this.txtAddressID.BackgroundImage = null;
			this.txtAddressID.Font = null;
			this.txtAddressID.HiddenText = "";
			this.txtAddressID.IsDirty = false;
			this.txtAddressID.MaskString = "(###) ###-#### x####";
			this.txtAddressID.Name = "txtAddressID";
			this.txtAddressID.Required = false;
			this.txtAddressID.ShowCutCopyPasteContextMenu = false;
			this.mainToolTip.SetToolTip(this.txtAddressID, resources.GetString("txtAddressID.ToolTip"));
			this.txtAddressID.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.None;
			this.txtAddressID.UnderlineYOffset = 0;
			// 
			// CollectingParties
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Font = null;
			this.Name = "CollectingParties";
			this.mainToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.pnlEnterCancel.ResumeLayout(false);
			this.pnlNewEditDelete.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion

        #region Control Event Handlers

        /// <summary>
		/// Handle the click event for the save button.
		/// </summary>
		/// <param name="sender">The control sending the event</param>
		/// <param name="e">The event args</param>
		protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnSave_Click";

            try
			{

					base.btnSave_Click(sender, e);
			}
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ae);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                Error.Show(new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError));
            }
            catch (System.Exception error)
            {
                Error.Show(new TortaraException(error.Message, CLASS_NAME, methodName, error));
            }
        }

        #endregion

		#region Data Access Methods
		protected override bool ValidateDetails()
		{
			string methodName = "ValidateDetails";
			try
			{
				bool valid = true;

				valid = this.checkForDefault();

				if (valid)
					valid = this.checkForPatient();

				if (valid)
				{
					//clear label colors
					requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlDetails, System.Drawing.Color.Firebrick);
					this.lblRequired.Visible = requiredFieldIsNull;
					//prompt the user if a required field is not met
					if (requiredFieldIsNull)
						MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
				
					return !requiredFieldIsNull;
				}
				else
					return false;
			}
			catch (TortaraException ae)
			{
				ae.CallStack.Push(CLASS_NAME, methodName);
				throw ae;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlError)
			{
				throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
			}
			catch (System.Exception error)
			{
				throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
			}
		}

		private bool checkForPatient()
		{
			string methodName = "checkForPatient";

			try
			{
				int currentRowID = 0;

				// Get the ID of the current row positioned in the Grid                  
				if (this.currentMode != modes.newMode)
				{
					currentRowID = Convert.ToInt32(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells[0].Value);
				}

				// Loop through all of the rows in the dataSet
				foreach (DataRow theDataRow in this.dataSet.Tables[0].Rows)
				{
                    if (Convert.ToInt32(theDataRow["id"]) != currentRowID && Convert.ToInt32(cboCollectorType.SelectedValue) == 1)
                    {
                        if (Convert.ToInt32(theDataRow["collector_type_id"]) == 1)
                        {
                            MessageBox.Show("You may only have one collector of type patient defined.");
                            return false;
                        }

                    }
 				}

				return true;
			}
			catch (TortaraException exceptionObject)
			{
				exceptionObject.CallStack.Push(CLASS_NAME, methodName);
				throw exceptionObject;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlError)
			{
				throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
			}
			catch (System.Exception error)
			{
				throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
			}
		}

        /// <summary>
        /// Make sure we can only have one record that is a default record
        /// </summary>
        /// <returns></returns>
        private bool checkForDefault()
        {
            string methodName = "checkForDefault";

            try
            {
                int currentRowID = 0;

                // Get the ID of the current row positioned in the Grid                  
                if (this.currentMode != modes.newMode)
                {
                    currentRowID = Convert.ToInt32(currentDataRow["id"]);
                }

                // Loop through all of the rows in the dataSet
                foreach (DataRow theDataRow in this.dataSet.Tables[0].Rows)
                {
                    if (Convert.ToInt32(theDataRow["id"]) != currentRowID
                        && this.chkDefault.Checked
                        && Convert.ToBoolean(theDataRow["default"]))
                    {
                        MessageBox.Show("You may only have one collector set as default for a given patient.");
                        return false;
                    }
                }

                return true;
            }
            catch (TortaraException exceptionObject)
            {
                exceptionObject.CallStack.Push(CLASS_NAME, methodName);
                throw exceptionObject;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
            }
            catch (System.Exception error)
            {
                throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
            }
        }

		private void cboCollectorType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string methodName = "cboCollectorType_SelectedIndexChanged";

			try
			{
				if ((this.currentMode == modes.editMode || this.currentMode == modes.newMode) && !isCanceling)
				{
					if ((!isLoading) && (Convert.ToInt32(this.cboCollectorType.SelectedValue) == 1))
					{
                        //Fetch the Patient's Address
                        DataSet dsPatientAddy = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_addresses_retrieve_for_user_and_client_p", false,
                                                                                                        null,
                                                                                                        ADDRESS_TYPE_PATIENT,
                                                                                                        COLLECTOR_TYPE_PATIENT,
                                                                                                        this.PatientID)).Result;

                        this.MapPatientAddress(dsPatientAddy);

                        string[] name = Solsalio.Common.Common.GetNameFromActualId(this.MainSDIForm.Server, (long)this.PatientID).Split(' ');

                        this.txtFirstName.Text = name[0];
						this.txtLastName.Text = name[1];
					}
					else if ((!isLoading) && Convert.ToInt32(this.cboCollectorType.SelectedValue) != 1)
					{
						this.txtStreetAddress1.Text = "";
						this.txtCity.Text = "";
						this.txtZip.Text = "";
						this.txtPhone.Text = "";
                        this.txtFax.Text = "";
                        this.txtEmail.Text = "";

                        this.txtFirstName.Text = "";
                        this.txtLastName.Text = "";
                        this.cboCountry.SelectedIndex = -1;
                        this.cboState.SelectedIndex = -1;
                        this.cboCounty.SelectedIndex = -1;
                    }
                }
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ae);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                Error.Show(new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError));
            }
            catch (System.Exception error)
            {
                Error.Show(new TortaraException(error.Message, CLASS_NAME, methodName, error));
            }
        }

        private void MapPatientAddress(DataSet dsPatientAddy)
        {
            string methodName = "MapPatientAddress";

            try
            {
                    if (dsPatientAddy.Tables[0].Rows.Count > 0)
					{
						this.txtStreetAddress1.Text = dsPatientAddy.Tables[0].Rows[0]["street_address1"].ToString();
						this.txtCity.Text = dsPatientAddy.Tables[0].Rows[0]["city"].ToString();
                        if (dsPatientAddy.Tables[0].Rows[0]["state"] != System.DBNull.Value)
                        this.cboState.SelectedValue = Convert.ToString(dsPatientAddy.Tables[0].Rows[0]["state"]);
                        else this.cboState.SelectedIndex = -1;
                        if (dsPatientAddy.Tables[0].Rows[0]["country_code_id"] != System.DBNull.Value)
                        this.cboCountry.SelectedValue = Convert.ToInt32(dsPatientAddy.Tables[0].Rows[0]["country_code_id"]);
                        else this.cboCountry.SelectedIndex = -1;
                        if (dsPatientAddy.Tables[0].Rows[0]["county_code_id"] != System.DBNull.Value)
                        this.cboCounty.SelectedValue = Convert.ToInt32(dsPatientAddy.Tables[0].Rows[0]["county_code_id"]);
                        else this.cboCounty.SelectedIndex = -1;
                        this.txtZip.Text = dsPatientAddy.Tables[0].Rows[0]["zip"].ToString();
						this.txtPhone.Text = dsPatientAddy.Tables[0].Rows[0]["phone"].ToString();
						this.txtFax.Text = dsPatientAddy.Tables[0].Rows[0]["fax"].ToString();
						this.txtEmail.Text = dsPatientAddy.Tables[0].Rows[0]["email"].ToString();
                        ((DataRowView)this.cm.Current)["address_id"] = dsPatientAddy.Tables[0].Rows[0]["id"];
					}
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                throw ae;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                throw new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError);
            }
            catch (System.Exception error)
            {
                throw new TortaraException(error.Message, CLASS_NAME, methodName, error);
            }
        }
#endregion
        #region Event Handlers to Update Read-Only Fields
        /// <summary>
        /// Handle click event for the new button.
        /// </summary>
        /// <param name="sender">The control generating the event.</param>
        /// <param name="e">The event args.</param>
        protected override void btnNew_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnNew_Click";

            try
            {
                base.btnNew_Click(sender, e);
                this.txtDescription.Focus();
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ae);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                Error.Show(new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError));
            }
            catch (System.Exception error)
            {
                Error.Show(new TortaraException(error.Message, CLASS_NAME, methodName, error));
            }
        }

        /// <summary>
		/// Handle click event for the edit button.
		/// </summary>
		/// <param name="sender">The control generating the event.</param>
		/// <param name="e">The event args.</param>
		protected override void btnEdit_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnEdit_Click";

            try
            {
                base.btnEdit_Click(sender, e);
                this.txtDescription.Focus();
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ae);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                Error.Show(new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError));
            }
            catch (System.Exception error)
            {
                Error.Show(new TortaraException(error.Message, CLASS_NAME, methodName, error));
            }
        }

        /// <summary>
        /// Handles the position changed event for control managed datasources
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event args for the position changed.</param>
        protected override void cm_PositionChanged(object sender, System.EventArgs e)
        {
            string methodName = "cm_PositionChanged";

            try
            {
                cmPositionIsChanging = true;
                base.cm_PositionChanged(sender, e);
            }
            catch (TortaraException ae)
            {
                ae.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ae);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlError)
            {
                Error.Show(new TortaraException(sqlError.Message, CLASS_NAME, methodName, sqlError));
            }
            catch (System.Exception error)
            {
                Error.Show(new TortaraException(error.Message, CLASS_NAME, methodName, error));
            }
            finally { cmPositionIsChanging = false; }
        }
        #endregion

	}
}
