/*
 * Edits the address rows of one client or one staff user through a grid and a detail panel built
 * on BaseEditForm. Display reads positional arguments and builds the controls. InitForm then
 * applies regional labels and binds each grid column to a control and a stored procedure
 * parameter. The combos, data and grid are loaded after that. A save checks for a duplicate type
 * and a valid email and sets per-type required fields, and each position change enables or
 * disables Delete. Inside a PopupDialog, closing reports missing required types as the dialog's
 * return value, and choosing type 2 imports any PDF or CCD file given to Display.
 */
using bmp = Tortara.Framework;
using dasc = Tortara.Framework.Common;
using rc = Tortara.Framework.ExceptionManagement;
using Tortara.Framework;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Edit form for the addresses of one client or one staff user, limited to one row per address
	/// type. It reads and writes through stored procedures, with the grid columns and parameters
	/// described in InitForm.
	/// </summary>
	public class BaseAddress : BaseEditForm
	{
		#region Private Properties

		//Address Types
		private int codeTableTypeID = 0;
		/// <summary>
		/// Holds argument 2 of Display. It is passed to RetrieveData as the third select argument
		/// and is not read anywhere else in this class.
		/// </summary>
		private int addressTypeID = 0;

		//Client Address Types
		private enum clientAddressTypes
		{
			enuPatient = 0,
			enuEmployer = 1,
			enuProbation = 2,
			enuEmergencyContact = 3
		};

		//User Address Types
		private enum userAddressTypes
		{
			enuHome = 0,
			enuEmergencyContact = 1
		}

		/// <summary>
		/// The numeric values double as code table type ids. InitForm compares codeTableTypeID with
		/// 49 and 50 and writes the chosen value into lblAddressCodeTableType. Display passes the
		/// same value to GetCodeTableItems. Renumbering these members would change what is saved
		/// and which address types are loaded.
		/// </summary>
		private enum formAddressMode
		{
			enuGeneral		= 1,
			enuClient	    = 49,
			enuUser			= 50
		}

		/// <summary>
		/// Starts as client and changes only in InitForm, and only when codeTableTypeID is exactly
		/// 50. Any other id, including 0 when no argument was given, keeps client mode for the
		/// label, the saved code table type and the required-type collection.
		/// </summary>
		private formAddressMode currentTypeMode = formAddressMode.enuClient;

		//Text Boxes
		private NMaskedTextBox txtZip;
		private NMaskedTextBox txtFax;
		private NSimpleTextBox txtNotes;
		private NMaskedTextBox txtPhone;
		private NSimpleTextBox txtCity;
		private NSimpleTextBox txtAddressString1;
		private NSimpleTextBox txtAddressString2;
		private NSimpleTextBox txtEmail;
		private NSimpleTextBox txtStreetAddress1;
		private NSimpleTextBox txtStreetAddress2;

		//Combos
		private NStandardCombo cboCountry;
		private NStandardCombo cboCounty;
		private NStandardCombo cboState;
		private NStandardCombo cboAddressType;

		//Labels and panels
		private NLabel lblAddressCodeTableType;
		private NPanel nPanel1;
		private NLabel lblZip;
		private NLabel lblPhone;
		private NLabel lblCountry;
		private NLabel lblCity;
		private NLabel lblCounty;
		private NLabel lblState;
		private NLabel lblFax;
		private NLabel lblString2;
		private NLabel lblEmail;
		private NLabel lblAddressType;
		private NLabel lblStreetAddress1;
		private NLabel lblString1;
		private NLabel lblNotes;
		private NLabel lblStreetAddress2;

		/// <summary>
		/// InitializeComponent never creates this container, so it stays null unless something else
		/// assigns it, and Dispose then skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Comes from argument 5 of Display. When it is null, selecting address type 2 skips the
		/// PDF import. Any non-null name is handed to the importer as given.
		/// </summary>
		private string _pdfFileName;
		/// <summary>
		/// Comes from argument 6 of Display. It is read only by the type-2 import in
		/// cboAddressType_SelectedIndexChanged, and that import runs after the PDF one.
		/// </summary>
		private string _ccdFileName;

		/// <summary>
		/// Starts false and is set to true only in BaseAddress_Load, in the same block that
		/// attaches ParentClosing. A form not hosted in a PopupDialog therefore never runs
		/// formClose.
		/// </summary>
		private bool bRaiseDelayedEvent = false;

		/// <summary>
		/// Each member is used as an index into columnInfo. Adding a member without filling its
		/// columnInfo entry leaves a blank column definition.
		/// </summary>
		private enum gridColumns
		{
			/// <summary>
			/// The members count up from 0 in declaration order, so colID is 0 and colNotes is 20,
			/// for 21 columns in all. Because the values are implicit, inserting a member in the
			/// middle shifts every later index, and the constructor's count and InitForm's array
			/// both follow.
			/// </summary>
			colID = 0,
			colCodeTableTypeId,
			colCodeTableTypeDesc,
			colAddressTypeID,
			colAddressTypeDesc,
			colStreetAddress1,
			colStreetAddress2,
			colCity,
			colState,
			colZip,
			colPhone,
			colFax,
			colEmail,
			colCountryCodeID,
			colCountyCodeID,
			colAddressString1,
			colAddressString2,
			colAddressString3,
			colOwnerID,
			colRequiredType,
			colNotes
		};

		/// <summary>
		/// Display replaces this with the item list for currentTypeMode, and checkManditoryTypes
		/// walks it. If Display fails before that load, it stays null and the closing check has
		/// nothing to iterate.
		/// </summary>
		private CodeTableItemCollection AddressTypeCollection;

		//Constants
		private string CLASS_NAME = "Address";

		/// <summary>
		/// Comes from argument 3 of Display. It becomes the ownerID column default in InitForm and
		/// the fourth select argument for RetrieveData. While it keeps its start value of 0, new
		/// rows get owner 0.
		/// </summary>
		private int PatientOrUserID = 0;
		/// <summary>
		/// Comes from argument 0 of Display and is used only as the first select argument passed to
		/// RetrieveData.
		/// </summary>
		private int addressID = 0;
		private int currentAddressType = 0;

		/// <summary>
		/// Starts true, so when no item in AddressTypeCollection is flagged required,
		/// checkManditoryTypes takes the all-present branch.
		/// </summary>
		private bool _hasAllRequiredTypes = true;
		/// <summary>
		/// Filled in InitForm from the RegionVersion preference. Only 2 and 3 change the labels,
		/// masks and grid captions, and any other number behaves like the default US layout.
		/// </summary>
		private int _RegionMode = 0;

		private SdiForm _SdiForm = null;

		/// <summary>
		/// InitForm creates this as a two-slot array. checkManditoryTypes writes the present flag
		/// into slot 0 and the missing-type stack into slot 1, then hands the whole array to the
		/// popup.
		/// </summary>
		object[] formReturnArray;

		/// <summary>
		/// Defaults to No. formClose sets it to Yes only when checkManditoryTypes returns true.
		/// </summary>
		private DialogResult requiredAddressPresent = DialogResult.No;


		#endregion

		private bool _isClosing = false;
		#region Constructors / Initialization

        /// <summary>
        /// The grid column count comes from the gridColumns enum. The enum order must therefore
        /// match the columnInfo indexes assigned in InitForm, and every member needs an entry
        /// there.
        /// </summary>
        public BaseAddress()
		{
			//Set grid column count.
			gridColumnCount = Enum.GetNames(typeof(gridColumns)).Length;
		}

		#endregion

		#region Methods

		#region Public Methods

		/// <summary>
		/// Reads the caller's arguments, builds the form and loads the lists, data and grid, in
		/// that order.
		/// </summary>
		public override void Display(params object [] arguments)
		{
			// Each method keeps its own name here. The catch blocks push it onto a
			// TortaraException call stack, or use it to wrap other exceptions, which gives a
			// readable trail of class and method names through nested calls.
			string mMethodName = "Display()";

			try
			{
                // The main panel stays hidden while controls are built and data loads. The finally
                // block shows it again even when loading fails, so the user never sees a
                // half-built panel.
                pnlMain.Visible = false;

				// The controls are created here rather than in the constructor.
				// SetPDFMappingNames, InitForm and the combo loading all touch these fields, so
				// none of them can run before this call.
				InitializeComponent();

				// set names for PDF Parsing
				SetPDFMappingNames();

                this.Show();

				// When any arguments are given, indexes 0 to 4 are read with no length check. A
				// caller must pass at least five entries, using null to keep a default; with
				// fewer, the index error is wrapped and rethrown.
				if(arguments.Length != 0)
				{
					if(arguments[0] != null)
					{
						// The arguments are, in order: address id, code table type id, address
						// type id, patient or user id, the owning SdiForm, and then optionally a
						// PDF file name and a CCD file name.
						addressID = Convert.ToInt32(arguments[0]);
					}

					if(arguments[1] != null)
					{
						// Convert.ToInt32 takes any convertible value, such as a boxed int or a
						// numeric string. Anything else throws, and the general catch below
						// rethrows it as a TortaraException, so the form never finishes loading.
						codeTableTypeID = Convert.ToInt32(arguments[1]);
					}

					if(arguments[2] != null)
					{
						// This id is not used to pick a mode or filter a combo. It only reaches
						// RetrieveData.
						addressTypeID = Convert.ToInt32(arguments[2]);
					}

					if(arguments[3] != null)
					{
						PatientOrUserID = Convert.ToInt32(arguments[3]);
					}
					
					if(arguments[4] != null)
					{
						// MainSDIForm is used by InitForm, LoadListsAndCombos and the collection
						// load below. When no form is passed here, it must already have been set
						// elsewhere.
						MainSDIForm = (SdiForm)arguments[4];
					}
				}

				// Unlike indexes 0 to 4, the two file names are length checked. An array of
				// exactly five entries therefore loads no import files, and both names stay null.
				if(arguments.Length > 5)
				{
					if(arguments[5] != null)
					{
						this._pdfFileName = arguments[5].ToString();
					}
				}

				if(arguments.Length > 6)
				{
					if(arguments[6] != null)
					{
						this._ccdFileName = arguments[6].ToString();
					}
				}

				// The order matters. InitForm needs codeTableTypeID and PatientOrUserID from the
				// arguments, the combos need codeTableTypeID, and the grid is built only after
				// RetrieveData has filled the data set.
				InitForm();

				LoadListsAndCombos();

                // The required-type check made when the form closes walks this collection. It is
                // loaded with the resolved mode rather than the raw argument, so an unknown type
                // id falls back to client types.
                AddressTypeCollection = new CodeTableItemCollection();
				AddressTypeCollection = AddressTypeCollection.GetCodeTableItems((int)currentTypeMode, MainSDIForm.Server, MainSDIForm.appObject.UserID);

				// The four values go to RetrieveData in this order: address id, code table type
				// id, address type id, owner id. What each position filters is decided by
				// RetrieveData and the select procedure named in InitForm.
				RetrieveData(new object[]{addressID, codeTableTypeID, addressTypeID, PatientOrUserID});

				InitGrid();
				
				// This runs once after the grid exists, so the Delete button matches the required
				// flag of the first row before the user clicks anything.
				cmPositionChanged();
			}

			catch(rc.TortaraException exp)
			{
				// A TortaraException from a nested call gets this class and method pushed onto its
				// call stack and is rethrown. SqlException and every other exception are wrapped
				// in a new TortaraException with an empty message. The same three-way pattern
				// repeats in every method of this class.
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}

        /// <summary>
        /// These names are the keys the PDF import matches against. Description and relationship
        /// map to the two generic address string fields, and the names must be set before any
        /// import runs.
        /// </summary>
        private void SetPDFMappingNames()
        {
            string mMethodName = "SetPDFMappingNames";

            try
            {
                // Street address 2, address type, address string 3 and the county and country
                // codes beyond their combos are the only mapped keys shown. txtStreetAddress2 and
                // cboAddressType get no key, so an import has nothing to match them against.
                txtZip.PDFMappingName = "zip";
                cboCountry.PDFMappingName = "country";
                txtCity.PDFMappingName = "city";
                cboCounty.PDFMappingName = "county";
                cboState.PDFMappingName = "state";
                txtStreetAddress1.PDFMappingName = "street address";
                txtAddressString1.PDFMappingName = "description";
                txtFax.PDFMappingName = "fax";
                txtAddressString2.PDFMappingName = "relationship";
                txtEmail.PDFMappingName = "email";
                txtPhone.PDFMappingName = "phone";
                txtNotes.PDFMappingName = "notes";
            }

            catch (rc.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, mMethodName);
                throw exp;
            }

            catch (SqlException mSQLException)
            {
                throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
            }

            catch (Exception mGenException)
            {
                throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
            }
        }

		#endregion

		#region Event Methods

		protected override void btnDelete_Click(object sender, EventArgs e)
		{
			string mMethodName = "btnDelete_Click";

			try
			{
				base.btnDelete_Click(sender, e);

				// The position is refreshed after a delete, so the delete button reflects the
				// required flag of the row that becomes current.
				cmPositionChanged();
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				// Click and event handlers end the chain here. They report the error through
				// Error.Show instead of throwing it back to the caller, unlike the helper methods,
				// which rethrow.
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}
      
		#endregion

		#region Protected Methods

		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit dispose, when disposing is
			// true. The base call runs in both cases, so the inherited cleanup always happens.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Applies the region labels and masks, resolves the client or user mode, sets the stored
		/// procedures and describes every grid column, then hands off to the base InitForm.
		/// </summary>
		protected override void InitForm()
		{
			string mMethodName = "InitForm()";

			try
			{
				// InitForm creates a fresh array each time it runs, before any closing check can
				// fill it. checkManditoryTypes only ever writes slots 0 and 1.
				formReturnArray = new object[2];

				// Region 2 and region 3 relabel state as county and zip as postal code, and hide
				// the separate county combo. Region 3 also drops every input mask on phone, fax
				// and postal code. Any other value keeps the US labels and the masks set in the
				// designer.
				_RegionMode = MainSDIForm.appObject.Preferences.GetIntPreference("RegionVersion");

				// For example, RegionVersion 2 relabels the fields "County:" and "P.C.:", hides
				// the county combo, and switches phone and fax to the Generic mask type while the
				// zip box loses its mask entirely. Under RegionVersion 3 phone and fax lose their
				// masks as well, and City becomes "Town:".
				if(_RegionMode == 2)
				{
					lblState.Text = "County:";
					lblZip.Text = "P.C.:";
					cboCounty.Visible = false;
					lblCounty.Visible = false;
					txtPhone.Type = NMaskedTextBox.MaskType.Generic;
					txtFax.Type = NMaskedTextBox.MaskType.Generic;
					// Clearing the mask string along with the mask type stops the designer's
					// five-plus-four digit zip pattern from still applying.
					txtZip.Type = NMaskedTextBox.MaskType.NonMask;
					txtZip.MaskString = "";
				}
				else if(_RegionMode == 3)
				{
					lblState.Text = "County:";
					lblZip.Text = "P.C.:";
					lblCity.Text = "Town:";
					cboCounty.Visible = false;
					lblCounty.Visible = false;
					txtPhone.Type = NMaskedTextBox.MaskType.NonMask;
					txtPhone.MaskString= "";
					txtFax.Type = NMaskedTextBox.MaskType.NonMask;
					txtFax.MaskString= "";
					txtZip.Type = NMaskedTextBox.MaskType.NonMask;
					txtZip.MaskString= "";
				}
				else
				{
					lblState.Text = "State:";
					lblZip.Text = "Zip:";
				}

				// The group-by row and print button are switched off for this form.
				// chkShowGroupByRow is already hidden by InitializeComponent.
				groupByRow1.Visible = false;
				ShowPrintButton = false;

				// Any code table type id other than 49 or 50 leaves the mode at its default of
				// client.
				if(codeTableTypeID == (int)formAddressMode.enuClient)
				{
					currentTypeMode = formAddressMode.enuClient;
				}
				else if(codeTableTypeID == (int)formAddressMode.enuUser)
				{
					currentTypeMode = formAddressMode.enuUser;
				}

				// The label text holds the numeric code table type, 49 for clients or 50 for
				// users. It is bound to @code_table_type_id and also used as that column's default
				// value, so it must be set before columnInfo is built below.
				lblAddressCodeTableType.Text = ((int)currentTypeMode).ToString();

				// Insert and update name the same save procedure. The @id parameter below is
				// InputOutput, so one parameter carries the existing id in and can carry a value
				// back out.
				this.commandObjects.cmdSelectProc = "common_addresses_retrieve_for_user_and_client_p";
				this.commandObjects.cmdInsertProc = "common_address_save_client_or_user_p";
				this.commandObjects.cmdUpdateProc = "common_address_save_client_or_user_p";
				this.commandObjects.cmdDeleteProc = "common_address_delete_client_or_user_p";

				// The array is sized from the same enum as gridColumnCount in the constructor, so
				// the two always agree. Any slot not filled below keeps default field values.
				columnInfo = new ColumnInfo[Enum.GetNames(typeof(gridColumns)).Length];

				//Assign column information to columnInfo structures
				columnInfo[(int)gridColumns.colID].columnDBName				= "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey 		= true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement 		= true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex 		= (int)gridColumns.colID;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth 		= 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel 				= "ID";
				columnInfo[(int)gridColumns.colID].columnVisible 			= false;
				columnInfo[(int)gridColumns.colID].bindableControl 			= null;
				columnInfo[(int)gridColumns.colID].bindableProperty 		= "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter 		= "@id";
				columnInfo[(int)gridColumns.colID].parameterDirection 		= ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize 			= 0;
				columnInfo[(int)gridColumns.colID].parameterType 			= SqlDbType.Int;
				columnInfo[(int)gridColumns.colID].columnSaveIndex			= 1;
				columnInfo[(int)gridColumns.colID].columnDeleteIndex		= 1;

				// The four columns that set columnSpecialType to 1 are this one, the code table
				// type description, the address type description and the owner id. These are also
				// the only four that set columnDefaultValue.
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnDBName 				= "code_table_type_id";
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnAutoIncrement 		= false;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnLabel 				= "code_table_type_id";
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnVisible 				= false;
				columnInfo[(int)gridColumns.colCodeTableTypeId].bindableControl 			= this.lblAddressCodeTableType;
				columnInfo[(int)gridColumns.colCodeTableTypeId].bindableProperty 			= "Text";
				columnInfo[(int)gridColumns.colCodeTableTypeId].bindableDBParameter 		= "@code_table_type_id";
				columnInfo[(int)gridColumns.colCodeTableTypeId].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCodeTableTypeId].parameterSize 				= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeId].parameterType 				= SqlDbType.Int;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnSaveIndex				= 16;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnDeleteIndex			= 2;
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnSpecialType			= 1;
				// This default is read from the label once, here, so later changes to the label
				// text do not affect it.
				columnInfo[(int)gridColumns.colCodeTableTypeId].columnDefaultValue			= lblAddressCodeTableType.Text;


				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnDBName 				= "code_table_type_desc";
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnDisplayIndex 		= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnDisplayWidth 		= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnLabel 				= "Code Table Type";
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnVisible 			= false;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].bindableControl 			= null;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].bindableProperty 			= "";
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].bindableDBParameter 		= "@codeTableTypeDesc";
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].parameterDirection 		= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].parameterSize 			= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].parameterType 			= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnSaveIndex			= 18;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnDeleteIndex			= 0;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnSpecialType			= 1;
				columnInfo[(int)gridColumns.colCodeTableTypeDesc].columnDefaultValue		= "test";

				// One combo feeds two columns. Its SelectedValue gives the type id here, and its
				// Text gives the description in the next block, so both values follow the same
				// selection.
				columnInfo[(int)gridColumns.colAddressTypeID].columnDBName 					= "address_type_id";
				columnInfo[(int)gridColumns.colAddressTypeID].columnPrimaryKey 				= false;
				columnInfo[(int)gridColumns.colAddressTypeID].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colAddressTypeID].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colAddressTypeID].columnDisplayWidthPercent  	= 0;
				columnInfo[(int)gridColumns.colAddressTypeID].columnLabel 					= "Address Type ID";
				columnInfo[(int)gridColumns.colAddressTypeID].columnVisible 				= false;
				columnInfo[(int)gridColumns.colAddressTypeID].bindableControl 				= this.cboAddressType;
				columnInfo[(int)gridColumns.colAddressTypeID].bindableProperty 				= "SelectedValue";
				columnInfo[(int)gridColumns.colAddressTypeID].bindableDBParameter 			= "@address_type";
				columnInfo[(int)gridColumns.colAddressTypeID].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAddressTypeID].parameterSize 				= 0;
				columnInfo[(int)gridColumns.colAddressTypeID].parameterType 				= SqlDbType.Int;
				columnInfo[(int)gridColumns.colAddressTypeID].columnSaveIndex				= 2;
				columnInfo[(int)gridColumns.colAddressTypeID].columnDeleteIndex				= 0;

				// This is the first visible grid column, display index 1, with a fixed width of
				// 150. Its text comes from the combo's displayed item rather than from a lookup.
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnDBName 				= "address_type_description";
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnDisplayIndex 			= 1;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnDisplayWidth 			= 150;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnLabel 				= "Address Type";
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnVisible 				= true;
				columnInfo[(int)gridColumns.colAddressTypeDesc].bindableControl 			= this.cboAddressType;
				columnInfo[(int)gridColumns.colAddressTypeDesc].bindableProperty 			= "Text";
				columnInfo[(int)gridColumns.colAddressTypeDesc].bindableDBParameter 		= "@addressTypeDescription";
				columnInfo[(int)gridColumns.colAddressTypeDesc].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAddressTypeDesc].parameterSize 				= 0;
				columnInfo[(int)gridColumns.colAddressTypeDesc].parameterType 				= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnSaveIndex				= 19;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnDeleteIndex			= 0;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnSpecialType			= 1;
				columnInfo[(int)gridColumns.colAddressTypeDesc].columnDefaultValue			= "";

				// The grid shows four columns: address type, street address, city and state, at
				// display indexes 1, 2, 4 and 5. Street address takes 100 percent width, address
				// type and city use fixed widths of 150 and 100, and state sets neither.
				columnInfo[(int)gridColumns.colStreetAddress1].columnDBName 				= "street_address1";
				columnInfo[(int)gridColumns.colStreetAddress1].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayIndex 			= 2;
				columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayWidthPercent 	= 100;
				columnInfo[(int)gridColumns.colStreetAddress1].columnLabel 					= "Street Address";
				columnInfo[(int)gridColumns.colStreetAddress1].columnVisible 				= true;
				columnInfo[(int)gridColumns.colStreetAddress1].bindableControl 				= this.txtStreetAddress1;
				columnInfo[(int)gridColumns.colStreetAddress1].bindableProperty 			= "Text";
				columnInfo[(int)gridColumns.colStreetAddress1].bindableDBParameter 			= "@street_address1";
				columnInfo[(int)gridColumns.colStreetAddress1].parameterDirection 			= ParameterDirection.Input;
				// The VarChar sizes in this list are 100 for street, city, state and the three
				// address strings, 30 for zip, phone and fax, and 50 for email.
				columnInfo[(int)gridColumns.colStreetAddress1].parameterSize 				= 100;
				columnInfo[(int)gridColumns.colStreetAddress1].parameterType 				= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colStreetAddress1].columnSaveIndex			    = 3;
				columnInfo[(int)gridColumns.colStreetAddress1].columnDeleteIndex			= 0;

				// Street address 2 is hidden in the grid but still bound to its text box and saved
				// at index 4.
				columnInfo[(int)gridColumns.colStreetAddress2].columnDBName 				= "street_address2";
				columnInfo[(int)gridColumns.colStreetAddress2].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colStreetAddress2].columnDisplayIndex 			= 3;
				columnInfo[(int)gridColumns.colStreetAddress2].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colStreetAddress2].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colStreetAddress2].columnLabel 					= "Street Address2";
				columnInfo[(int)gridColumns.colStreetAddress2].columnVisible 				= false;
				columnInfo[(int)gridColumns.colStreetAddress2].bindableControl 				= this.txtStreetAddress2;
				columnInfo[(int)gridColumns.colStreetAddress2].bindableProperty 			= "Text";
				columnInfo[(int)gridColumns.colStreetAddress2].bindableDBParameter 			= "@street_address2";
				columnInfo[(int)gridColumns.colStreetAddress2].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colStreetAddress2].parameterSize 				= 100;
				columnInfo[(int)gridColumns.colStreetAddress2].parameterType 				= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colStreetAddress2].columnSaveIndex				= 4;
				columnInfo[(int)gridColumns.colStreetAddress2].columnDeleteIndex			= 0;

				// The designer limits txtCity to 20 characters of input, while this parameter is
				// declared with size 100.
				columnInfo[(int)gridColumns.colCity].columnDBName 							= "city";
				columnInfo[(int)gridColumns.colCity].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colCity].columnDisplayIndex 					= 4;
				columnInfo[(int)gridColumns.colCity].columnDisplayWidth 					= 100;
				columnInfo[(int)gridColumns.colCity].columnDisplayWidthPercent 				= 0;
				columnInfo[(int)gridColumns.colCity].columnLabel 							= "City";
				columnInfo[(int)gridColumns.colCity].columnVisible 							= true;
				columnInfo[(int)gridColumns.colCity].bindableControl 						= this.txtCity;
				columnInfo[(int)gridColumns.colCity].bindableProperty 						= "Text";
				columnInfo[(int)gridColumns.colCity].bindableDBParameter 					= "@city";
				columnInfo[(int)gridColumns.colCity].parameterDirection 					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCity].parameterSize 							= 100;
				columnInfo[(int)gridColumns.colCity].parameterType 							= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colCity].columnSaveIndex						= 5;
				columnInfo[(int)gridColumns.colCity].columnDeleteIndex						= 0;

				// cboState is filled with state_code in the position where the country and county
				// combos use id. The value saved here is therefore text, matching the VarChar
				// type, while country and county are saved as Int.
				columnInfo[(int)gridColumns.colState].columnDBName 							= "state";
				columnInfo[(int)gridColumns.colState].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colState].columnDisplayIndex 					= 5;
				columnInfo[(int)gridColumns.colState].columnDisplayWidth 					= 0;
				columnInfo[(int)gridColumns.colState].columnDisplayWidthPercent 			= 0;
				// The grid column labels follow the same region rule as the field labels above, so
				// _RegionMode must already be read before this point.
				if(_RegionMode == 2 || _RegionMode == 3)
				{
					columnInfo[(int)gridColumns.colState].columnLabel 						= "County:";
				}
				else
				{
					columnInfo[(int)gridColumns.colState].columnLabel 						= "State";
				}
				columnInfo[(int)gridColumns.colState].columnVisible 						= true;
				columnInfo[(int)gridColumns.colState].bindableControl 						= this.cboState;
				columnInfo[(int)gridColumns.colState].bindableProperty 						= "SelectedValue";
				columnInfo[(int)gridColumns.colState].bindableDBParameter 					= "@state";
				columnInfo[(int)gridColumns.colState].parameterDirection 					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colState].parameterSize 						= 100;
				columnInfo[(int)gridColumns.colState].parameterType 						= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colState].columnSaveIndex						= 6;
				columnInfo[(int)gridColumns.colState].columnDeleteIndex						= 0;

				// Zip is hidden in the grid. Its caption switches to "Postal Code" under regions 2
				// and 3, but the parameter name stays @zip.
				columnInfo[(int)gridColumns.colZip].columnDBName 							= "zip";
				columnInfo[(int)gridColumns.colZip].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colZip].columnDisplayIndex 						= 0;
				columnInfo[(int)gridColumns.colZip].columnDisplayWidth 						= 0;
				columnInfo[(int)gridColumns.colZip].columnDisplayWidthPercent 				= 0;
				if(_RegionMode == 2 || _RegionMode == 3)
				{
					columnInfo[(int)gridColumns.colZip].columnLabel 						= "Postal Code";
				}
				else
				{
					columnInfo[(int)gridColumns.colZip].columnLabel 						= "Zip";
				}
				columnInfo[(int)gridColumns.colZip].columnVisible 							= false;
				columnInfo[(int)gridColumns.colZip].bindableControl 						= this.txtZip;
				columnInfo[(int)gridColumns.colZip].bindableProperty 						= "Text";
				columnInfo[(int)gridColumns.colZip].bindableDBParameter 					= "@zip";
				columnInfo[(int)gridColumns.colZip].parameterDirection 						= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colZip].parameterSize 							= 30;
				columnInfo[(int)gridColumns.colZip].parameterType 							= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colZip].columnSaveIndex							= 7;
				columnInfo[(int)gridColumns.colZip].columnDeleteIndex						= 0;

				columnInfo[(int)gridColumns.colPhone].columnDBName 							= "phone";
				columnInfo[(int)gridColumns.colPhone].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colPhone].columnDisplayIndex 					= 0;
				columnInfo[(int)gridColumns.colPhone].columnDisplayWidth 					= 0;
				columnInfo[(int)gridColumns.colPhone].columnDisplayWidthPercent 			= 0;
				columnInfo[(int)gridColumns.colPhone].columnLabel 							= "Phone";
				columnInfo[(int)gridColumns.colPhone].columnVisible 						= false;
				columnInfo[(int)gridColumns.colPhone].bindableControl 						= this.txtPhone;
				columnInfo[(int)gridColumns.colPhone].bindableProperty 						= "Text";
				columnInfo[(int)gridColumns.colPhone].bindableDBParameter 					= "@phone";
				columnInfo[(int)gridColumns.colPhone].parameterDirection 					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPhone].parameterSize 						= 30;
				columnInfo[(int)gridColumns.colPhone].parameterType 						= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colPhone].columnSaveIndex						= 8;
				columnInfo[(int)gridColumns.colPhone].columnDeleteIndex						= 0;

				columnInfo[(int)gridColumns.colFax].columnDBName 							= "fax";
				columnInfo[(int)gridColumns.colFax].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colFax].columnDisplayIndex 						= 0;
				columnInfo[(int)gridColumns.colFax].columnDisplayWidth 						= 0;
				columnInfo[(int)gridColumns.colFax].columnDisplayWidthPercent 				= 0;
				columnInfo[(int)gridColumns.colFax].columnLabel 							= "Fax";
				columnInfo[(int)gridColumns.colFax].columnVisible 							= false;
				columnInfo[(int)gridColumns.colFax].bindableControl 						= this.txtFax;
				columnInfo[(int)gridColumns.colFax].bindableProperty 						= "Text";
				columnInfo[(int)gridColumns.colFax].bindableDBParameter 					= "@fax";
				columnInfo[(int)gridColumns.colFax].parameterDirection 						= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colFax].parameterSize 							= 30;
				columnInfo[(int)gridColumns.colFax].parameterType 							= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colFax].columnSaveIndex							= 9;
				columnInfo[(int)gridColumns.colFax].columnDeleteIndex						= 0;

				// No format check happens in the binding. btnSave_Click runs
				// ServerUtility.IsValidEmailAddress on any non-empty text before the base save.
				columnInfo[(int)gridColumns.colEmail].columnDBName 							= "Email";
				columnInfo[(int)gridColumns.colEmail].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colEmail].columnDisplayIndex 					= 0;
				columnInfo[(int)gridColumns.colEmail].columnDisplayWidth 					= 0;
				columnInfo[(int)gridColumns.colEmail].columnDisplayWidthPercent 			= 0;
				columnInfo[(int)gridColumns.colEmail].columnLabel 							= "Email";
				columnInfo[(int)gridColumns.colEmail].columnVisible 						= false;
				columnInfo[(int)gridColumns.colEmail].bindableControl 						= this.txtEmail;
				columnInfo[(int)gridColumns.colEmail].bindableProperty 						= "Text";
				columnInfo[(int)gridColumns.colEmail].bindableDBParameter 					= "@email";
				columnInfo[(int)gridColumns.colEmail].parameterDirection 					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEmail].parameterSize 						= 50;
				columnInfo[(int)gridColumns.colEmail].parameterType 						= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colEmail].columnSaveIndex						= 10;
				columnInfo[(int)gridColumns.colEmail].columnDeleteIndex						= 0;
	
				// The country value is the combo's SelectedValue. After LoadListsAndCombos clears
				// the index, that value is empty until the user picks a country.
				columnInfo[(int)gridColumns.colCountryCodeID].columnDBName 					= "country_code_id";
				columnInfo[(int)gridColumns.colCountryCodeID].columnPrimaryKey 				= false;
				columnInfo[(int)gridColumns.colCountryCodeID].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colCountryCodeID].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colCountryCodeID].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colCountryCodeID].columnLabel 					= "Country";
				columnInfo[(int)gridColumns.colCountryCodeID].columnVisible 				= false;
				columnInfo[(int)gridColumns.colCountryCodeID].bindableControl 				= this.cboCountry;
				columnInfo[(int)gridColumns.colCountryCodeID].bindableProperty 				= "SelectedValue";
				columnInfo[(int)gridColumns.colCountryCodeID].bindableDBParameter 			= "@country";
				columnInfo[(int)gridColumns.colCountryCodeID].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCountryCodeID].parameterSize 				= 0;
				columnInfo[(int)gridColumns.colCountryCodeID].parameterType 				= SqlDbType.Int;
				columnInfo[(int)gridColumns.colCountryCodeID].columnSaveIndex				= 11;
				columnInfo[(int)gridColumns.colCountryCodeID].columnDeleteIndex				= 0;
			
				// This is the Description field. It is the only field made required for client
				// address type 3 in ChangeRequiredFields.
				columnInfo[(int)gridColumns.colAddressString1].columnDBName 				= "address_string1";
				columnInfo[(int)gridColumns.colAddressString1].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colAddressString1].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colAddressString1].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colAddressString1].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colAddressString1].columnLabel 					= "Address String1";
				columnInfo[(int)gridColumns.colAddressString1].columnVisible 				= false;
				columnInfo[(int)gridColumns.colAddressString1].bindableControl 				= txtAddressString1;
				columnInfo[(int)gridColumns.colAddressString1].bindableProperty 			= "Text";
				columnInfo[(int)gridColumns.colAddressString1].bindableDBParameter 			= "@address_string1";
				columnInfo[(int)gridColumns.colAddressString1].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAddressString1].parameterSize 				= 100;
				columnInfo[(int)gridColumns.colAddressString1].parameterType 				= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAddressString1].columnSaveIndex				= 12;
				columnInfo[(int)gridColumns.colAddressString1].columnDeleteIndex			= 0;

				// This is the Relationship field. It is bound and saved even while
				// FormatAddressType keeps it hidden, so a hidden field still writes whatever text
				// it holds.
				columnInfo[(int)gridColumns.colAddressString2].columnDBName 				= "address_string2";
				columnInfo[(int)gridColumns.colAddressString2].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colAddressString2].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colAddressString2].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colAddressString2].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colAddressString2].columnLabel 					= "Address String2";
				columnInfo[(int)gridColumns.colAddressString2].columnVisible 				= false;
				columnInfo[(int)gridColumns.colAddressString2].bindableControl 				= txtAddressString2;
				columnInfo[(int)gridColumns.colAddressString2].bindableProperty 			= "Text";
				columnInfo[(int)gridColumns.colAddressString2].bindableDBParameter 			= "@address_string2";
				columnInfo[(int)gridColumns.colAddressString2].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAddressString2].parameterSize 				= 100;
				columnInfo[(int)gridColumns.colAddressString2].parameterType 				= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAddressString2].columnSaveIndex				= 13;
				columnInfo[(int)gridColumns.colAddressString2].columnDeleteIndex			= 0;

				columnInfo[(int)gridColumns.colAddressString3].columnDBName 				= "address_string3";
				columnInfo[(int)gridColumns.colAddressString3].columnPrimaryKey 			= false;
				columnInfo[(int)gridColumns.colAddressString3].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colAddressString3].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colAddressString3].columnDisplayWidthPercent 	= 0;
				columnInfo[(int)gridColumns.colAddressString3].columnLabel 					= "Address String3";
				columnInfo[(int)gridColumns.colAddressString3].columnVisible 				= false;
				// address_string3 has no bound control, so the value saved is whatever the row
				// already holds.
				columnInfo[(int)gridColumns.colAddressString3].bindableControl 				= null;
 				columnInfo[(int)gridColumns.colAddressString3].bindableProperty 			= "";
				columnInfo[(int)gridColumns.colAddressString3].bindableDBParameter 			= "@address_string3";
				columnInfo[(int)gridColumns.colAddressString3].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAddressString3].parameterSize 				= 100;
				columnInfo[(int)gridColumns.colAddressString3].parameterType 				= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAddressString3].columnSaveIndex				= 14;
				columnInfo[(int)gridColumns.colAddressString3].columnDeleteIndex			= 0;

				columnInfo[(int)gridColumns.colOwnerID].columnDBName 						= "ownerID";
				columnInfo[(int)gridColumns.colOwnerID].columnPrimaryKey 					= false;
				columnInfo[(int)gridColumns.colOwnerID].columnDisplayIndex 					= 0;
				columnInfo[(int)gridColumns.colOwnerID].columnDisplayWidth 					= 0;
				columnInfo[(int)gridColumns.colOwnerID].columnDisplayWidthPercent 			= 0;
				columnInfo[(int)gridColumns.colOwnerID].columnLabel 						= "owner id";
				columnInfo[(int)gridColumns.colOwnerID].columnVisible 						= false;
				columnInfo[(int)gridColumns.colOwnerID].bindableControl 					= null;
				columnInfo[(int)gridColumns.colOwnerID].bindableProperty 					= "";
				columnInfo[(int)gridColumns.colOwnerID].bindableDBParameter 				= "@ownerID";
				columnInfo[(int)gridColumns.colOwnerID].parameterDirection 					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colOwnerID].parameterSize 						= 0;
				columnInfo[(int)gridColumns.colOwnerID].parameterType 						= SqlDbType.Int;
				columnInfo[(int)gridColumns.colOwnerID].columnSaveIndex						= 15;
				columnInfo[(int)gridColumns.colOwnerID].columnDeleteIndex					= 0;
				columnInfo[(int)gridColumns.colOwnerID].columnSpecialType					= 1;
				// The owner id default is taken from PatientOrUserID at this moment. Display must
				// therefore read the arguments before calling InitForm, or new rows would be saved
				// with owner 0.
				columnInfo[(int)gridColumns.colOwnerID].columnDefaultValue					= PatientOrUserID.ToString();

				// Entries are placed by enum index, so the order of these blocks does not matter.
				// County is filled after owner id here but sits at index 14 in gridColumns.
				columnInfo[(int)gridColumns.colCountyCodeID].columnDBName 					= "county_code_id";
				columnInfo[(int)gridColumns.colCountyCodeID].columnPrimaryKey 				= false;
				columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayWidthPercent 		= 0;
				columnInfo[(int)gridColumns.colCountyCodeID].columnLabel 					= "County Code";
				columnInfo[(int)gridColumns.colCountyCodeID].columnVisible 					= false;
				columnInfo[(int)gridColumns.colCountyCodeID].bindableControl 				= cboCounty;
				columnInfo[(int)gridColumns.colCountyCodeID].bindableProperty 				= "SelectedValue";
				columnInfo[(int)gridColumns.colCountyCodeID].bindableDBParameter 			= "@countyCode";
				columnInfo[(int)gridColumns.colCountyCodeID].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCountyCodeID].parameterSize 					= 0;
				columnInfo[(int)gridColumns.colCountyCodeID].parameterType 					= SqlDbType.Int;
				columnInfo[(int)gridColumns.colCountyCodeID].columnSaveIndex				= 17;
				columnInfo[(int)gridColumns.colCountyCodeID].columnDeleteIndex				= 0;

				columnInfo[(int)gridColumns.colRequiredType].columnDBName 					= "address_type_required";
				columnInfo[(int)gridColumns.colRequiredType].columnPrimaryKey 				= false;
				columnInfo[(int)gridColumns.colRequiredType].columnDisplayIndex 			= 0;
				columnInfo[(int)gridColumns.colRequiredType].columnDisplayWidth 			= 0;
				columnInfo[(int)gridColumns.colRequiredType].columnDisplayWidthPercent 		= 0;
				columnInfo[(int)gridColumns.colRequiredType].columnLabel 					= "Required";
				columnInfo[(int)gridColumns.colRequiredType].columnVisible 					= false;
				columnInfo[(int)gridColumns.colRequiredType].bindableControl 				= null;
				columnInfo[(int)gridColumns.colRequiredType].bindableProperty 				= "";
				columnInfo[(int)gridColumns.colRequiredType].bindableDBParameter 			= "";
				columnInfo[(int)gridColumns.colRequiredType].parameterDirection 			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colRequiredType].parameterSize 					= 0;
				columnInfo[(int)gridColumns.colRequiredType].parameterType 					= SqlDbType.Bit;
				// The required flag has no parameter and save index 0. It is only read from the
				// select result, where cmPositionChanged and checkManditoryTypes use it, and it is
				// never written back.
				columnInfo[(int)gridColumns.colRequiredType].columnSaveIndex				= 0;
				columnInfo[(int)gridColumns.colRequiredType].columnDeleteIndex				= 0;

				// Notes is bound to txtNotes and hidden in the grid. Its save index is the same 19
				// as the address type description column.
				columnInfo[(int)gridColumns.colNotes].columnDBName 							= "notes";
				columnInfo[(int)gridColumns.colNotes].columnPrimaryKey 						= false;
				columnInfo[(int)gridColumns.colNotes].columnDisplayIndex 					= 0;
				columnInfo[(int)gridColumns.colNotes].columnDisplayWidth 					= 0;
				columnInfo[(int)gridColumns.colNotes].columnDisplayWidthPercent 			= 0;
				columnInfo[(int)gridColumns.colNotes].columnLabel 							= "Notes";
				columnInfo[(int)gridColumns.colNotes].columnVisible 						= false;
				columnInfo[(int)gridColumns.colNotes].bindableControl 						= this.txtNotes;
				columnInfo[(int)gridColumns.colNotes].bindableProperty 						= "Text";
				columnInfo[(int)gridColumns.colNotes].bindableDBParameter 					= "@notes";
				columnInfo[(int)gridColumns.colNotes].parameterDirection 					= ParameterDirection.Input;
				// Notes is bound as NVarChar with a size of 32767, unlike the other text columns,
				// which are VarChar with fixed sizes.
				columnInfo[(int)gridColumns.colNotes].parameterSize							= 32767;
				columnInfo[(int)gridColumns.colNotes].parameterType 						= System.Data.SqlDbType.NVarChar;
				columnInfo[(int)gridColumns.colNotes].columnSaveIndex						= 19;
				columnInfo[(int)gridColumns.colNotes].columnDeleteIndex						= 0;

				// The base call comes last. It runs only after every columnInfo entry and all four
				// procedure names are set.
				base.InitForm();
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		private void LoadListsAndCombos()
		{
			string mMethodName = "LoadListsAndCombos()";

			try
			{
				// The only argument for common_address_types_retrieve_p is the code table type id,
				// so the type list depends on argument 1 of Display.
				object[] mSPArgs = new object[1];
				mSPArgs[0] = this.codeTableTypeID;

				// Country and county are read straight from their tables with id as value and
				// description as text. The address type combo goes through a stored procedure with
				// its arguments.
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "country_codes_t", cboCountry);
				// The address type list is filtered by the raw code table type id from the
				// arguments, not by the resolved mode.
				CommonMethods.FillBoundCombo(this.cboAddressType, MainSDIForm.Server, "common_address_types_retrieve_p", "description", "id", false, mSPArgs);
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState);
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "county_codes_t", cboCounty);
				// The indexes are reset after filling so that a new record starts with nothing
				// selected, rather than the first item of each list.
				this.cboAddressType.SelectedIndex = -1;
				this.cboState.SelectedIndex = -1;
				this.cboCountry.SelectedIndex = -1;
				this.cboCounty.SelectedIndex = -1;
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		/// <summary>
		/// Designer-style layout. It creates the detail controls, sizes the inherited panels and
		/// buttons, and wires grid CurrentRowChanged, address type SelectedIndexChanged and the
		/// Load event. It also sets the US defaults that InitForm later overrides for regions 2 and
		/// 3: the zip box uses the ZipCode mask with "#####-####" and a 10 character limit, phone
		/// uses a Standard mask, and fax is NonMask with a mask string.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblAddressCodeTableType = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.txtZip = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblZip = new Tortara.Framework.Controls.NLabel();
            this.lblPhone = new Tortara.Framework.Controls.NLabel();
            this.cboCountry = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCountry = new Tortara.Framework.Controls.NLabel();
            this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCity = new Tortara.Framework.Controls.NLabel();
            this.cboCounty = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCounty = new Tortara.Framework.Controls.NLabel();
            this.cboState = new Tortara.Framework.Controls.NStandardCombo();
            this.lblState = new Tortara.Framework.Controls.NLabel();
            this.cboAddressType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblAddressType = new Tortara.Framework.Controls.NLabel();
            this.txtStreetAddress2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblStreetAddress1 = new Tortara.Framework.Controls.NLabel();
            this.txtStreetAddress1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtAddressString1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblString1 = new Tortara.Framework.Controls.NLabel();
            this.txtFax = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblFax = new Tortara.Framework.Controls.NLabel();
            this.txtAddressString2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblString2 = new Tortara.Framework.Controls.NLabel();
            this.txtEmail = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblEmail = new Tortara.Framework.Controls.NLabel();
            this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
            this.txtNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblNotes = new Tortara.Framework.Controls.NLabel();
            this.lblStreetAddress2 = new Tortara.Framework.Controls.NLabel();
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 484);
            this.pnlEnterCancel.Size = new System.Drawing.Size(654, 40);
            this.pnlEnterCancel.TabIndex = 0;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 164);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(654, 37);
            this.pnlNewEditDelete.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(654, 156);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.nPanel1);
            this.pnlTop.Controls.Add(this.lblAddressCodeTableType);
            this.pnlTop.Size = new System.Drawing.Size(654, 24);
            this.pnlTop.Controls.SetChildIndex(this.lblAddressCodeTableType, 0);
            this.pnlTop.Controls.SetChildIndex(this.nPanel1, 0);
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
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnNew.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnEdit.TabIndex = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDelete.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Location = new System.Drawing.Point(579, 12);
            this.btnCancel.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSave.Location = new System.Drawing.Point(492, 12);
            this.btnSave.TabIndex = 1;
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.TabIndex = 2;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Location = new System.Drawing.Point(138, 3);
            this.chkShowGroupByRow.Size = new System.Drawing.Size(162, 18);
            this.chkShowGroupByRow.TabIndex = 0;
            this.chkShowGroupByRow.Visible = false;
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(654, 132);
            this.grdDetails.CurrentRowChanged += new System.EventHandler(this.grdDetails_CurrentRowChanged);
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.Location = new System.Drawing.Point(360, 5);
            this.chkViewDeleted.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnPrint.Location = new System.Drawing.Point(240, 8);
            this.btnPrint.TabIndex = 3;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblStreetAddress2);
            this.pnlDetails.Controls.Add(this.txtNotes);
            this.pnlDetails.Controls.Add(this.lblNotes);
            this.pnlDetails.Controls.Add(this.txtPhone);
            this.pnlDetails.Controls.Add(this.txtFax);
            this.pnlDetails.Controls.Add(this.txtAddressString2);
            this.pnlDetails.Controls.Add(this.lblFax);
            this.pnlDetails.Controls.Add(this.lblString2);
            this.pnlDetails.Controls.Add(this.txtEmail);
            this.pnlDetails.Controls.Add(this.lblEmail);
            this.pnlDetails.Controls.Add(this.cboAddressType);
            this.pnlDetails.Controls.Add(this.txtStreetAddress2);
            this.pnlDetails.Controls.Add(this.txtStreetAddress1);
            this.pnlDetails.Controls.Add(this.txtAddressString1);
            this.pnlDetails.Controls.Add(this.lblStreetAddress1);
            this.pnlDetails.Controls.Add(this.lblString1);
            this.pnlDetails.Controls.Add(this.lblAddressType);
            this.pnlDetails.Controls.Add(this.txtZip);
            this.pnlDetails.Controls.Add(this.lblZip);
            this.pnlDetails.Controls.Add(this.lblPhone);
            this.pnlDetails.Controls.Add(this.lblCountry);
            this.pnlDetails.Controls.Add(this.cboCountry);
            this.pnlDetails.Controls.Add(this.txtCity);
            this.pnlDetails.Controls.Add(this.cboCounty);
            this.pnlDetails.Controls.Add(this.lblCounty);
            this.pnlDetails.Controls.Add(this.lblCity);
            this.pnlDetails.Controls.Add(this.cboState);
            this.pnlDetails.Controls.Add(this.lblState);
            this.pnlDetails.Location = new System.Drawing.Point(8, 201);
            this.pnlDetails.Size = new System.Drawing.Size(654, 283);
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(8, 526);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(680, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(8, 526);
            this.pnlRightSizable.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Location = new System.Drawing.Point(8, 1);
            this.pnlMain.Size = new System.Drawing.Size(672, 526);
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(688, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 527);
            this.pnlBottomSizable.Size = new System.Drawing.Size(688, 1);
            // 
            // lblAddressCodeTableType
            // 
            this.lblAddressCodeTableType.AssociatedLabel = null;
            this.lblAddressCodeTableType.AutoSize = true;
            this.lblAddressCodeTableType.IsDataLabel = false;
            this.lblAddressCodeTableType.Location = new System.Drawing.Point(37, 3);
            this.lblAddressCodeTableType.Name = "lblAddressCodeTableType";
            this.lblAddressCodeTableType.Required = false;
            this.lblAddressCodeTableType.Size = new System.Drawing.Size(45, 13);
            this.lblAddressCodeTableType.TabIndex = 0;
            this.lblAddressCodeTableType.Text = "nLabel1";
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(29, 0);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(103, 21);
            this.nPanel1.TabIndex = 0;
            this.nPanel1.WidthFactor = 1D;
            // 
            // txtZip
            // 
            this.txtZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZip.AssociatedLabel = this.lblZip;
            this.txtZip.HiddenText = "";
            this.txtZip.IsDirty = false;
            this.txtZip.Location = new System.Drawing.Point(500, 104);
            this.txtZip.MaskString = "#####-####";
            this.txtZip.MaxLength = 10;
            this.txtZip.Name = "txtZip";
            this.txtZip.Required = false;
            this.txtZip.ShowCutCopyPasteContextMenu = false;
            this.txtZip.Size = new System.Drawing.Size(140, 20);
            this.txtZip.TabIndex = 6;
            this.txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.ZipCode;
            this.txtZip.UnderlineYOffset = 0;
            // 
            // lblZip
            // 
            this.lblZip.AssociatedLabel = null;
            this.lblZip.IsDataLabel = false;
            this.lblZip.Location = new System.Drawing.Point(463, 107);
            this.lblZip.Name = "lblZip";
            this.lblZip.Required = false;
            this.lblZip.Size = new System.Drawing.Size(24, 18);
            this.lblZip.TabIndex = 0;
            this.lblZip.Text = "Zip:";
            // 
            // lblPhone
            // 
            this.lblPhone.AssociatedLabel = null;
            this.lblPhone.IsDataLabel = false;
            this.lblPhone.Location = new System.Drawing.Point(463, 133);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Required = false;
            this.lblPhone.Size = new System.Drawing.Size(40, 18);
            this.lblPhone.TabIndex = 0;
            this.lblPhone.Text = "Phone:";
            // 
            // cboCountry
            // 
            this.cboCountry.AssociatedLabel = this.lblCountry;
            this.cboCountry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountry.FormattingEnabled = true;
            this.cboCountry.IsDirty = false;
            this.cboCountry.Location = new System.Drawing.Point(89, 130);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Required = false;
            this.cboCountry.Size = new System.Drawing.Size(166, 21);
            this.cboCountry.TabIndex = 7;
            // 
            // lblCountry
            // 
            this.lblCountry.AssociatedLabel = null;
            this.lblCountry.IsDataLabel = false;
            this.lblCountry.Location = new System.Drawing.Point(3, 133);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Required = false;
            this.lblCountry.Size = new System.Drawing.Size(51, 18);
            this.lblCountry.TabIndex = 0;
            this.lblCountry.Text = "Country:";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.AssociatedLabel = this.lblCity;
            this.txtCity.HiddenText = "";
            this.txtCity.IsDirty = false;
            this.txtCity.Location = new System.Drawing.Point(89, 104);
            this.txtCity.MaxLength = 20;
            this.txtCity.Name = "txtCity";
            this.txtCity.Required = false;
            this.txtCity.ShowCutCopyPasteContextMenu = false;
            this.txtCity.Size = new System.Drawing.Size(166, 21);
            this.txtCity.TabIndex = 4;
            this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtCity.UnderlineYOffset = 0;
            // 
            // lblCity
            // 
            this.lblCity.AssociatedLabel = null;
            this.lblCity.IsDataLabel = false;
            this.lblCity.Location = new System.Drawing.Point(3, 105);
            this.lblCity.Name = "lblCity";
            this.lblCity.Required = false;
            this.lblCity.Size = new System.Drawing.Size(31, 18);
            this.lblCity.TabIndex = 0;
            this.lblCity.Text = "City:";
            // 
            // cboCounty
            // 
            this.cboCounty.AssociatedLabel = this.lblCounty;
            this.cboCounty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounty.FormattingEnabled = true;
            this.cboCounty.IsDirty = false;
            this.cboCounty.Location = new System.Drawing.Point(308, 130);
            this.cboCounty.Name = "cboCounty";
            this.cboCounty.Required = false;
            this.cboCounty.Size = new System.Drawing.Size(140, 21);
            this.cboCounty.TabIndex = 8;
            // 
            // lblCounty
            // 
            this.lblCounty.AssociatedLabel = null;
            this.lblCounty.AutoSize = true;
            this.lblCounty.IsDataLabel = false;
            this.lblCounty.Location = new System.Drawing.Point(259, 133);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Required = false;
            this.lblCounty.Size = new System.Drawing.Size(43, 13);
            this.lblCounty.TabIndex = 0;
            this.lblCounty.Text = "County:";
            // 
            // cboState
            // 
            this.cboState.AssociatedLabel = this.lblState;
            this.cboState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboState.FormattingEnabled = true;
            this.cboState.IsDirty = false;
            this.cboState.ItemHeight = 13;
            this.cboState.Location = new System.Drawing.Point(308, 104);
            this.cboState.Name = "cboState";
            this.cboState.Required = false;
            this.cboState.Size = new System.Drawing.Size(140, 19);
            this.cboState.TabIndex = 5;
            // 
            // lblState
            // 
            this.lblState.AssociatedLabel = null;
            this.lblState.IsDataLabel = false;
            this.lblState.Location = new System.Drawing.Point(260, 107);
            this.lblState.Name = "lblState";
            this.lblState.Required = false;
            this.lblState.Size = new System.Drawing.Size(40, 18);
            this.lblState.TabIndex = 0;
            this.lblState.Text = "State:";
            // 
            // cboAddressType
            // 
            this.cboAddressType.AssociatedLabel = this.lblAddressType;
            this.cboAddressType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboAddressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddressType.FormattingEnabled = true;
            this.cboAddressType.IsDirty = false;
            this.cboAddressType.Location = new System.Drawing.Point(89, 6);
            this.cboAddressType.Name = "cboAddressType";
            this.cboAddressType.Required = true;
            this.cboAddressType.Size = new System.Drawing.Size(226, 21);
            this.cboAddressType.TabIndex = 0;
            this.cboAddressType.SelectedIndexChanged += new System.EventHandler(this.cboAddressType_SelectedIndexChanged);
            // 
            // lblAddressType
            // 
            this.lblAddressType.AssociatedLabel = null;
            this.lblAddressType.IsDataLabel = false;
            this.lblAddressType.Location = new System.Drawing.Point(3, 9);
            this.lblAddressType.Name = "lblAddressType";
            this.lblAddressType.Required = false;
            this.lblAddressType.Size = new System.Drawing.Size(80, 23);
            this.lblAddressType.TabIndex = 0;
            this.lblAddressType.Text = "Address Type:";
            // 
            // txtStreetAddress2
            // 
            this.txtStreetAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStreetAddress2.AssociatedLabel = this.lblStreetAddress2;
            this.txtStreetAddress2.HiddenText = "";
            this.txtStreetAddress2.IsDirty = false;
            this.txtStreetAddress2.Location = new System.Drawing.Point(89, 80);
            this.txtStreetAddress2.Name = "txtStreetAddress2";
            this.txtStreetAddress2.Required = false;
            this.txtStreetAddress2.ShowCutCopyPasteContextMenu = false;
            this.txtStreetAddress2.Size = new System.Drawing.Size(551, 19);
            this.txtStreetAddress2.TabIndex = 3;
            this.txtStreetAddress2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtStreetAddress2.UnderlineYOffset = 0;
            // 
            // lblStreetAddress1
            // 
            this.lblStreetAddress1.AssociatedLabel = null;
            this.lblStreetAddress1.IsDataLabel = false;
            this.lblStreetAddress1.Location = new System.Drawing.Point(3, 59);
            this.lblStreetAddress1.Name = "lblStreetAddress1";
            this.lblStreetAddress1.Required = false;
            this.lblStreetAddress1.Size = new System.Drawing.Size(88, 23);
            this.lblStreetAddress1.TabIndex = 0;
            this.lblStreetAddress1.Text = "Address 1:";
            // 
            // txtStreetAddress1
            // 
            this.txtStreetAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStreetAddress1.AssociatedLabel = this.lblStreetAddress1;
            this.txtStreetAddress1.HiddenText = "";
            this.txtStreetAddress1.IsDirty = false;
            this.txtStreetAddress1.Location = new System.Drawing.Point(89, 56);
            this.txtStreetAddress1.Name = "txtStreetAddress1";
            this.txtStreetAddress1.Required = false;
            this.txtStreetAddress1.ShowCutCopyPasteContextMenu = false;
            this.txtStreetAddress1.Size = new System.Drawing.Size(551, 19);
            this.txtStreetAddress1.TabIndex = 2;
            this.txtStreetAddress1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtStreetAddress1.UnderlineYOffset = 0;
            // 
            // txtAddressString1
            // 
            this.txtAddressString1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddressString1.AssociatedLabel = this.lblString1;
            this.txtAddressString1.HiddenText = "";
            this.txtAddressString1.IsDirty = false;
            this.txtAddressString1.Location = new System.Drawing.Point(89, 32);
            this.txtAddressString1.Name = "txtAddressString1";
            this.txtAddressString1.Required = false;
            this.txtAddressString1.ShowCutCopyPasteContextMenu = false;
            this.txtAddressString1.Size = new System.Drawing.Size(551, 19);
            this.txtAddressString1.TabIndex = 1;
            this.txtAddressString1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtAddressString1.UnderlineYOffset = 0;
            // 
            // lblString1
            // 
            this.lblString1.AssociatedLabel = null;
            this.lblString1.IsDataLabel = false;
            this.lblString1.Location = new System.Drawing.Point(3, 35);
            this.lblString1.Name = "lblString1";
            this.lblString1.Required = false;
            this.lblString1.Size = new System.Drawing.Size(93, 18);
            this.lblString1.TabIndex = 0;
            this.lblString1.Text = "Description:";
            // 
            // txtFax
            // 
            this.txtFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFax.AssociatedLabel = this.lblFax;
            this.txtFax.HiddenText = "";
            this.txtFax.IsDirty = false;
            this.txtFax.Location = new System.Drawing.Point(500, 156);
            this.txtFax.MaskString = "(###) ###-#### x####";
            this.txtFax.Name = "txtFax";
            this.txtFax.Required = false;
            this.txtFax.ShowCutCopyPasteContextMenu = false;
            this.txtFax.Size = new System.Drawing.Size(140, 19);
            this.txtFax.TabIndex = 11;
            this.txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NonMask;
            this.txtFax.UnderlineYOffset = 0;
            // 
            // lblFax
            // 
            this.lblFax.AssociatedLabel = null;
            this.lblFax.IsDataLabel = false;
            this.lblFax.Location = new System.Drawing.Point(463, 159);
            this.lblFax.Name = "lblFax";
            this.lblFax.Required = false;
            this.lblFax.Size = new System.Drawing.Size(32, 18);
            this.lblFax.TabIndex = 0;
            this.lblFax.Text = "Fax:";
            // 
            // txtAddressString2
            // 
            this.txtAddressString2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddressString2.AssociatedLabel = this.lblString2;
            this.txtAddressString2.HiddenText = "";
            this.txtAddressString2.IsDirty = false;
            this.txtAddressString2.Location = new System.Drawing.Point(89, 180);
            this.txtAddressString2.Name = "txtAddressString2";
            this.txtAddressString2.Required = false;
            this.txtAddressString2.ShowCutCopyPasteContextMenu = false;
            this.txtAddressString2.Size = new System.Drawing.Size(551, 19);
            this.txtAddressString2.TabIndex = 12;
            this.txtAddressString2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtAddressString2.UnderlineYOffset = 0;
            this.txtAddressString2.Visible = false;
            // 
            // lblString2
            // 
            this.lblString2.AssociatedLabel = null;
            this.lblString2.IsDataLabel = false;
            this.lblString2.Location = new System.Drawing.Point(3, 183);
            this.lblString2.Name = "lblString2";
            this.lblString2.Required = false;
            this.lblString2.Size = new System.Drawing.Size(80, 16);
            this.lblString2.TabIndex = 0;
            this.lblString2.Text = "Relationship:";
            this.lblString2.Visible = false;
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.AssociatedLabel = this.lblEmail;
            this.txtEmail.HiddenText = "";
            this.txtEmail.IsDirty = false;
            this.txtEmail.Location = new System.Drawing.Point(89, 156);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = false;
            this.txtEmail.ShowCutCopyPasteContextMenu = false;
            this.txtEmail.Size = new System.Drawing.Size(359, 19);
            this.txtEmail.TabIndex = 10;
            this.txtEmail.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtEmail.UnderlineYOffset = 0;
            // 
            // lblEmail
            // 
            this.lblEmail.AssociatedLabel = null;
            this.lblEmail.IsDataLabel = false;
            this.lblEmail.Location = new System.Drawing.Point(3, 159);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Required = false;
            this.lblEmail.Size = new System.Drawing.Size(80, 23);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Email:";
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.AssociatedLabel = this.lblPhone;
            this.txtPhone.HiddenText = "";
            this.txtPhone.IsDirty = false;
            this.txtPhone.Location = new System.Drawing.Point(500, 130);
            this.txtPhone.MaskString = "(###) ###-#### x####";
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Required = false;
            this.txtPhone.ShowCutCopyPasteContextMenu = false;
            this.txtPhone.Size = new System.Drawing.Size(140, 19);
            this.txtPhone.TabIndex = 9;
            this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Standard;
            this.txtPhone.UnderlineYOffset = 0;
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.AssociatedLabel = this.lblNotes;
            this.txtNotes.HiddenText = "";
            this.txtNotes.IsDirty = false;
            this.txtNotes.Location = new System.Drawing.Point(89, 205);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Required = false;
            this.txtNotes.ShowCutCopyPasteContextMenu = false;
            this.txtNotes.Size = new System.Drawing.Size(551, 72);
            this.txtNotes.TabIndex = 14;
            this.txtNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtNotes.UnderlineYOffset = 0;
            // 
            // lblNotes
            // 
            this.lblNotes.AssociatedLabel = null;
            this.lblNotes.IsDataLabel = false;
            this.lblNotes.Location = new System.Drawing.Point(3, 232);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Required = false;
            this.lblNotes.Size = new System.Drawing.Size(80, 16);
            this.lblNotes.TabIndex = 13;
            this.lblNotes.Text = "Notes:";
            // 
            // lblStreetAddress2
            // 
            this.lblStreetAddress2.AssociatedLabel = null;
            this.lblStreetAddress2.IsDataLabel = false;
            this.lblStreetAddress2.Location = new System.Drawing.Point(3, 83);
            this.lblStreetAddress2.Name = "lblStreetAddress2";
            this.lblStreetAddress2.Required = false;
            this.lblStreetAddress2.Size = new System.Drawing.Size(88, 23);
            this.lblStreetAddress2.TabIndex = 15;
            this.lblStreetAddress2.Text = "Address 2:";
            // 
            // BaseAddress
            // 
            this.Name = "BaseAddress";
            this.Size = new System.Drawing.Size(688, 528);
            this.Load += new System.EventHandler(this.BaseAddress_Load);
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

		/// <summary>
		/// Shows the relationship field only for the emergency-contact style type of the current
		/// mode, and hides it for every other type.
		/// </summary>
		public void FormatAddressType()
		{
			string mMethodName = "FormatAddressType";

			try
			{
				// Type 4 for a client and type 2 for a user are the ones that show the
				// relationship field. These are combo values loaded from the database, not the
				// private enum values.
				if (codeTableTypeID == (int)formAddressMode.enuClient && Convert.ToInt32(this.cboAddressType.SelectedValue) == 4)
				{
					// Example: in client mode with type 4 selected, the Relationship label and box
					// appear. The same type 4 in user mode falls through to the else branch and
					// hides them.
					lblString2.Visible=true;
					txtAddressString2.Visible=true;
				}
				else if(codeTableTypeID == (int)formAddressMode.enuUser && Convert.ToInt32(this.cboAddressType.SelectedValue) == 2)
				{
					lblString2.Visible=true;
					txtAddressString2.Visible=true;
				}
				else
				{
					// Both tests use the raw codeTableTypeID, not currentTypeMode. An id other
					// than 49 or 50 always lands here. Convert.ToInt32 returns 0 for a null
					// SelectedValue, so a combo with nothing selected also hides the field.
					lblString2.Visible=false;
					txtAddressString2.Visible=false;
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		/// <summary>
		/// Returns false when another row already uses the given address type id. Only one address
		/// of each type is kept per owner.
		/// </summary>
		private bool validateAddress(int type)
		{
			string mMethodName = "validateAddress";

			try
			{
				// Starts true, so in edit mode, or when no row carries the given type, the method
				// returns true.
				bool retVal = true;
			
				// In edit mode the row being saved already carries its own type, so scanning would
				// always match it. The scan therefore runs only when adding a row.
				if(currentMode != modes.editMode)
				{
					// This scans every row in the first table, skipping rows marked deleted in
					// the DataSet. The first match makes the result false, and later rows cannot
					// turn it back to true.
					for(int i=0; i<dataSet.Tables[0].Rows.Count; ++i)
					{
						// Example: the table holds rows of type 1 and type 2, and the type-2 row
						// is marked deleted. Asking for type 2 returns true because the deleted
						// row is skipped, while asking for type 1 returns false.
						if(dataSet.Tables[0].Rows[i].RowState != DataRowState.Deleted && Convert.ToInt32(dataSet.Tables[0].Rows[i]["address_type_id"]) == type)
						{
							retVal=false;
						}
					}
				}
				
				return retVal;
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		/// <summary>
		/// Checks that every address type flagged required has a row in the grid, and sets the
		/// popup return value from the result.
		/// </summary>
		private bool checkManditoryTypes()
		{
			string mMethodName = "checkManditoryTypes";

			try
			{
				// Reset at the start of every collection item. Only the grid scan for a required
				// item sets it to true.
				bool foundType = false;

				// Holds the Description of each missing required type. It is placed in
				// formReturnArray[1] even when nothing was pushed.
				System.Collections.Stack msgStack = new Stack();

				// Example: the collection is A, B, C, where A and C are required and B is not, and
				// the grid holds only a row of type A. A is found, B is skipped, and C is missing.
				// The stack then holds C's description, _hasAllRequiredTypes becomes false, and
				// the method returns false.
				foreach(CodeTableItem aCT in this.AddressTypeCollection)
				{
					foundType = false;

					// ExtraFieldValue on a code table item is treated as the "required" flag for
					// that address type.
					if(Convert.ToBoolean(aCT.ExtraFieldValue) == true)
					{
						// When the grid has no rows, every required type is missing.
						if(grdDetails.DataRows.Count == 0)
						{
							string mString = "Required Address Type Missing: " + ctCodeTables.GetCodeDescFromID(aCT.ID, (int)currentTypeMode);

							// Descriptions are pushed onto a stack, so a reader popping them gets
							// the missing types in reverse order of the collection.
							msgStack.Push(aCT.Description);

							// _hasAllRequiredTypes is set to false here and never reset to true in
							// this class, so a missing type stays recorded for the life of the
							// form.
							_hasAllRequiredTypes = false;
						}
						else
						{
							foreach(Xceed.Grid.DataRow dataRow in this.grdDetails.DataRows)
							{
								// Rows with no address type yet are skipped, since Convert.ToInt32
								// would throw on DBNull.
								if(dataRow.Cells["address_type_id"].Value != DBNull.Value)
								{
                                    // Both sides go through Convert.ToInt32, so a type id stored
                                    // as another numeric type or a numeric string still compares
                                    // by value.
                                    if (Convert.ToInt32(dataRow.Cells["address_type_id"].Value) == Convert.ToInt32(aCT.ID))
                                    {
                                        foundType = true;
                                        break;
                                    }
								}
							}

							if(foundType == false)
							{
								_hasAllRequiredTypes = false;

								string mString = "Required Address Type Missing: " + ctCodeTables.GetCodeDescFromID(aCT.ID, (int)currentTypeMode);

								msgStack.Push(aCT.Description);
							}
						}
					}
				}

				// The popup's return value is an array of two items: [0] is true when all required
				// types are present, and [1] is the stack of missing type descriptions.
				if(_hasAllRequiredTypes == false)
				{
					// The test is an exact type match. A parent that derives from PopupDialog does
					// not get a return value on this path.
					if(this.ParentForm.GetType() == typeof(PopupDialog))
					{
						formReturnArray[0] = false;
						formReturnArray[1] = msgStack;

						((PopupDialog)this.ParentForm).FormReturnValue = formReturnArray;
					}
				}
				else
				{
					formReturnArray[0] = true;
					formReturnArray[1] = msgStack;

					((PopupDialog)this.ParentForm).FormReturnValue = formReturnArray;
				}

				// The returned value is foundType as it stood after the last item of the
				// collection. The overall result is held in _hasAllRequiredTypes.
				return foundType;
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		/// <summary>
		/// This does the same relationship-field refresh as the SelectedIndexChanged handler,
		/// without the file import.
		/// </summary>
		private void cboAddressType_TextChanged(object sender, EventArgs e)
		{
			string mMethodName = "cboAddressType_TextChanged";

			try
			{
				this.FormatAddressType();
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}


		#endregion

		#region Event Methods

		protected override void btnSave_Click(object sender, EventArgs e)
		{
			string mMethodName = "btnSave_Click";

			try
			{
				#region Restore Labeling
				// Labels flagged on an earlier failed save go back to normal before validation
				// runs again.
				CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
				#endregion

				#region Validate Address Types
				// When the current row has no address type yet, the duplicate check and the email
				// check are both skipped. Only the type combo is marked required before the base
				// save runs, so the save is left to reject the empty type.
				if(((DataRowView)cm.Current).Row["address_type_id"] != DBNull.Value)
				{
					// The steps run in order: duplicate type, email format, required flags, then
					// the base save. A failure at any earlier step returns or shows a message
					// before the base save runs.
					if(this.validateAddress(Convert.ToInt32(((DataRowView)cm.Current).Row["address_type_id"])) == true)
					{
						// An empty email is allowed. Only non-empty text is checked, and a failed
						// check stops the save without changing the mode.
						if(txtEmail.Text.Length > 0)
						{
							if(ServerUtility.IsValidEmailAddress(this.txtEmail.Text) == false)
							{
								MessageBox.Show("The Email Address You entered doesn't appear to be a correct email address.  Please check and try again.", "Tortara System Message");
								return;
							}
						}

						#region Set Required Field
						// Required flags are set from the selected type just before the base save,
						// so the base validation sees the rules for that type.
						this.ChangeRequiredFields();
						#endregion

						base.btnSave_Click(sender, e);

						// The save may move or reload rows, so the delete-button rule is applied
						// again to the new current row.
						cmPositionChanged();
					}
					else
					{
						// The type already exists among the rows, so nothing is saved and the form
						// stays in its current mode.
						MessageBox.Show("You can only enter one address of a given type.", "Error: Duplicate Address Type");
					}
				}
				else
				{
					cboAddressType.Required = true;

					base.btnSave_Click(sender, e);

					cmPositionChanged();
				}

				#endregion
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}

		/// <summary>
		/// Sets which detail fields are required for the selected address type and mode before a
		/// save.
		/// </summary>
		private void ChangeRequiredFields()
		{
			string mMethodName = "validateRequiredFields";

			try
			{
				// The combo is made required before the mode checks. When codeTableTypeID is
				// neither 49 nor 50, neither switch runs, and the other fields keep the flags left
				// by the last save or by the designer.
				cboAddressType.Required = true;

				// For clients, type 2 requires street, state, city and zip only when either
				// preference is on. Type 3 requires the description field, and every other type
				// requires nothing beyond the type itself.
				if(codeTableTypeID == (int)formAddressMode.enuClient) 
				{
					// Example: client mode, type 2, RequireAddressFields on and DrFirstEnabled
					// off. All flags are cleared, then street address 1, state, city and zip
					// become required. With both preferences off, only the type combo stays
					// required.
					switch(Convert.ToInt32(this.cboAddressType.SelectedValue))
					{
						case 2:

							// Every branch clears all the flags first, so rules from the
							// previously chosen type never carry over.
							this.clearRequiredFields();

							if(MainSDIForm.appObject.Preferences.GetBoolPreference("DrFirstEnabled") == true || 
								MainSDIForm.appObject.Preferences.GetBoolPreference("RequireAddressFields") == true)
							{
								#region Demographic Required Fields
								txtStreetAddress1.Required = true;
								cboState.Required = true;
								txtCity.Required = true;
								txtZip.Required = true;
								#endregion
							}

							break;

						case 3:

							this.clearRequiredFields();

							#region Address Required Fields
							txtAddressString1.Required = true;
							#endregion

							break;

						case 4:

							// Type 4 shows the Relationship field in FormatAddressType, but
							// nothing here makes that field required.
							this.clearRequiredFields();

							break;

						default:

							this.clearRequiredFields();

							break;
					}
				}

				// All user types end with only the type combo required. The switch keeps one case
				// per type so that each can be given its own rules.
				if(codeTableTypeID == (int)formAddressMode.enuUser) 
				{
					switch(Convert.ToInt32(this.cboAddressType.SelectedValue))
					{
						case 1:
							this.clearRequiredFields();
							break;

						case 2:
							this.clearRequiredFields();
							break;

						default:

							this.clearRequiredFields();

							break;
					}
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		/// <summary>
		/// Resets every detail field to optional, leaving only the address type required.
		/// </summary>
		private void clearRequiredFields()
		{
			string mMethodName = "clearRequiredFields";

			try
			{
				// The type combo is the one field that is always required, whatever the type.
				cboAddressType.Required = true;
				// txtNotes is not in this list, so its Required flag stays at the false set by the
				// designer.
				txtAddressString1.Required = false;
				txtStreetAddress1.Required = false;
				txtStreetAddress2.Required = false;
				txtCity.Required = false;
				cboCountry.Required = false;
				cboState.Required = false;
				cboCounty.Required = false;
				txtZip.Required = false;
				txtPhone.Required = false;
				txtEmail.Required = false;
				txtFax.Required = false;
				txtAddressString2.Required = false;
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		protected override void btnCancel_Click(object sender, EventArgs e)
		{
			string mMethodName = "btnCancel_Click";

			try
			{
				// Both paths cancel through the base. Only a cancel from add or edit mode
				// refreshes the position, so the delete-button rule runs again for the restored
				// row.
				if(currentMode == modes.noneMode)
				{
					base.btnCancel_Click(sender, e);
				}
				else
				{
					base.btnCancel_Click(sender, e);

					cmPositionChanged();
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}		

		/// <summary>
		/// Runs the required-type check when the form closes and records whether types were found.
		/// _isClosing is true only for the length of the check.
		/// </summary>
		protected virtual void formClose()
		{
			string mMethodName = "formClose";

			try
			{
				// The check runs before _isClosing is set. If it throws, the flag is never raised
				// and the exception is wrapped below.
				bool foundManditoryType = this.checkManditoryTypes();

				this._isClosing = true;

				if(foundManditoryType == true)
				{
					// This maps the boolean from checkManditoryTypes onto a DialogResult. It does
					// not change the dialog's own result.
					requiredAddressPresent = DialogResult.Yes;
				}
				else
				{
					requiredAddressPresent = DialogResult.No;
				}

				this._isClosing = false;
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}
			
		/// <summary>
		/// The import fills controls in pnlDetails whose PDFMappingName matches a field in the
		/// file, so the names set in SetPDFMappingNames decide what gets filled.
		/// </summary>
		private void ParsePdfFields()
		{
			string mMethodName = "ParsePdfFields";

			try
			{
                // The file name is the one Display received, unchanged. The caller only checks it
                // for null, so an empty or missing file is left to PDFFileImport, and any error it
                // raises is wrapped here.
                new PDFFileImport(this._pdfFileName).ImportToFields(this.pnlDetails);
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		/// <summary>
		/// The CCD file passed to Display fills the controls in pnlDetails whose PDFMappingName
		/// its importer maps, as ParsePdfFields does for a PDF.
		/// </summary>
		private void ParseCcdFields()
        {
			string mMethodName = "ParseCcdFields";

			try
			{
                new CCDFileImport(this._ccdFileName).ImportToFields(this.pnlDetails);
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
        }

    	
		/// <summary>
		/// Refreshes the relationship field for the new type, then imports any PDF or CCD file
		/// passed to Display when the type is 2.
		/// </summary>
		private void cboAddressType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string mMethodName = "cboAddressType_SelectedIndexChanged";

			try
			{
				// The relationship field is shown or hidden before any import runs, so an import
				// into txtAddressString2 lands in a control already made visible for this type.
				this.FormatAddressType();
	
				// Whenever the selection becomes type 2, the imported PDF is parsed into the
				// detail panel. This overwrites whatever the user had typed in the mapped fields,
				// and it happens again each time type 2 is reselected.
				if(Convert.ToInt32(this.cboAddressType.SelectedValue) == 2)
				{
					if(this._pdfFileName != null)
					{
						this.ParsePdfFields();
					}
	
					// The CCD import runs after the PDF import. When both files were given, a
					// control filled by both importers ends with the CCD value.
					if(this._ccdFileName != null)
					{
						this.ParseCcdFields();
					}
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}

		/// <summary>
		/// Moving between grid rows changes the bound type, so the relationship field is shown or
		/// hidden to match.
		/// </summary>
		private void grdDetails_CurrentRowChanged(object sender, EventArgs e)
		{
			string mMethodName = "grdDetails_CurrentRowChanged";

			try
			{
				this.FormatAddressType();
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}

		private void BaseAddress_Load(object sender, System.EventArgs e)
		{
			string mMethodName = "BaseAddress_Load";

			try
			{
				// The closing check is wired up only when the form is hosted in a PopupDialog. The
				// return-value code in checkManditoryTypes casts the parent to that type.
				if(this.ParentForm.GetType() == typeof(PopupDialog))
				{
					// Closing is a CancelEventHandler event of Form. The handler attached here
					// runs before the popup finishes closing, which leaves time to set
					// FormReturnValue.
					this.ParentForm.Closing += new System.ComponentModel.CancelEventHandler(this.ParentClosing);
					// This flag is set only together with the handler, so ParentClosing runs the
					// check only in the popup case.
					bRaiseDelayedEvent = true;
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}

		/// <summary>
		/// This runs on the popup's Closing event. It records the required-type result in the
		/// popup's return value but never cancels the close.
		/// </summary>
		private void ParentClosing(object sender, CancelEventArgs e)
		{
			string mMethodName = "ParentClosing";

			try
			{
				if ( bRaiseDelayedEvent )
				{
					this.formClose();
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}

		/// <summary>
		/// Has an empty body; nothing calls it in this class.
		/// </summary>
		private void ClearFields()
		{
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Runs the base position handling, then enables or disables delete according to the
		/// required flag of the current row.
		/// </summary>
		public override void cmPositionChanged()
		{
			string mMethodName = "cmPositionChanged";

			try
			{
				base.cmPositionChanged();

				// Delete is disabled for rows whose address type is flagged required, so those
				// addresses cannot be removed from this screen. When any of these conditions
				// fails, the button keeps whatever state base.cmPositionChanged gave it.
				if(this.currentRowView != null && dataSet.Tables[0].Rows.Count > 0 && this.currentRowView.Row.RowState != DataRowState.Deleted && this.currentRowView["address_type_required"] != DBNull.Value)
				{
					// Example: a row with address_type_required set to true disables Delete, and
					// moving to a row where it is false enables it again. A row whose flag is NULL
					// fails the outer test, so Delete keeps the state the base call gave it.
					if(Convert.ToBoolean(this.currentRowView["address_type_required"]) == true)
					{
						this.btnDelete.Enabled = false;
					}
					else
					{
						this.btnDelete.Enabled = true;
					}
				}
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				throw exp;
			}

			catch(SqlException mSQLException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException);
			}

			catch(Exception mGenException)
			{
				throw new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException);
			}
		}

		protected override void btnEdit_Click(object sender, EventArgs e)
		{
			string mMethodName = "btnEdit_Click";

			try
			{
				// The combo is disabled after the base edit call, so any enabling the base does to
				// the detail controls does not undo it.
				base.btnEdit_Click(sender, e);

				// The type combo is locked while a row is being edited. validateAddress skips its
				// duplicate scan in edit mode, so changing the type here could otherwise produce
				// two addresses of one type.
				this.cboAddressType.Enabled = false;
			}

			catch(rc.TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mMethodName);
				Error.Show(exp);
			}

			catch(SqlException mSQLException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mSQLException));
			}

			catch(Exception mGenException)
			{
				Error.Show(new rc.TortaraException("", CLASS_NAME, mMethodName, mGenException));
			}
		}

		#endregion
		#endregion
	}
}
