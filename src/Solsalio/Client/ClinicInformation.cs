/*
 * Maintains clinic site records in a grid with a details panel, working through stored procedures.
 * InitForm fills a 27-slot columnInfo table that ties each gridColumns member to a database
 * column, a bound control and property, and a procedure parameter with its save and delete
 * positions. It then hands over to base.InitForm and fills the combo boxes. Display shows the form
 * and calls InitForm, RetrieveData and InitGrid in that order while the main panel is hidden. The
 * RegionVersion preference is read once and switches the address captions and input masks, and the
 * button overrides block deleting an in-use or home site, saving a second home site, and editing
 * the home site without permission.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Microsoft.Data.SqlClient;

using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for ClinicInformation.
	/// </summary>
	public class ClinicInformation : BaseNewEditForm, ISolsalioForm
	{
		#region "Components"

		/// <summary>
		/// The NPanel fields nest as the designer builds them. pnlDetails holds pnlDetailsLeft,
		/// pnlDetailsRight and pnlDetailBottom. pnlDetailsLeft holds pnlDetailsLeftBottom, which
		/// splits into pnlDetailsLeftBottomLeft (city, state, phone, fax) and
		/// pnlDetailsLeftBottomRight (county, country, zip, home flag).
		/// </summary>
		private NPanel pnlDetailBottom;
		private NLabel lblAdditionalInfo;
		private NPanel pnlDetailsLeft;
		private NPanel pnlDetailsRight;
		private NPanel pnlDetailsLeftBottom;
		private NPanel pnlDetailsLeftBottomLeft;
		private NSimpleTextBox txtCity;
		private NPanel pnlDetailsLeftBottomRight;
		/// <summary>
		/// The designer gives it the #####-#### mask, the Alpha_Numeric_And_Dash type, upper-casing
		/// and a 10-character limit. In region modes 2 and 3, InitForm replaces both the type and
		/// the mask.
		/// </summary>
		private NMaskedTextBox txtZip;
		private NSimpleTextBox txtAdditionalInfo;
		private NSimpleTextBox txtDoctorName;
		private NSimpleTextBox txtDirectorName;
		private NSimpleTextBox txtPharmacistName;
		/// <summary>
		/// Bound to site_name, and it receives focus after New and Edit. The designer marks it
		/// Required, along with city, street address 1, doctor, state and country; these six are
		/// the only required controls.
		/// </summary>
		private NSimpleTextBox txtClinicName;
		private NSimpleTextBox txtStreetAddress2;
		private NSimpleTextBox txtStreetAddress1;
		/// <summary>
		/// Bound to site_abbreviation and sent with a 15-character parameter size. Its grid column
		/// stays hidden.
		/// </summary>
		private NSimpleTextBox txtClinicAbbreviation;
		/// <summary>
		/// Hidden together with cboCounty in region modes 2 and 3, where lblState takes over the
		/// County: caption.
		/// </summary>
		private NLabel lblCounty;
		/// <summary>
		/// Every InitForm branch overwrites the designer text Zip Code:, turning it into P.C.: in
		/// modes 2 and 3 and Zip: otherwise.
		/// </summary>
		private NLabel lblZip;
		private NLabel lblCity;
		/// <summary>
		/// Every InitForm branch replaces the designer's State: caption, so the text shown always
		/// comes from the region mode.
		/// </summary>
		private NLabel lblState;
		private NLabel lblStreetAddress2;
		private NLabel lblStreetAddress1;
		private NLabel lblClinicName;
		private NLabel lblAbbreviation;
		private NLabel lblServiceMode;
		private NLabel lblPharmacist;
		private NLabel lblDirector;
		private NLabel lblDoctor;
		private NLabel lblPhone;
		private NLabel lblFax;
		/// <summary>
		/// The designer gives it a (###) ###-#### x#### mask of Number type with a 10-character
		/// limit. Mode 2 changes only the type to Canada_U_S, and mode 3 clears the mask as well.
		/// </summary>
		private NMaskedTextBox txtPhone;
		private NMaskedTextBox txtFax;
		private NStandardCombo cboState;
		/// <summary>
		/// Bound to county_code_id through SelectedValue. Its list is the county code table, which
		/// is loaded even when the region mode hides the combo.
		/// </summary>
		private NStandardCombo cboCounty;
		private NStandardCombo cboServiceMode;
		/// <summary>
		/// Required in the designer and bound to country_code_id as an Int parameter. Its list
		/// comes from the country code table.
		/// </summary>
		private NStandardCombo cboCountry;
		private NLabel lblCountry;
		/// <summary>
		/// Bound to home_clinic through Checked. It starts hidden and disabled in the designer and
		/// only carries the row's home flag, which btnSave_Click tests before saving.
		/// </summary>
		private NCheckBox chkHome;
		/// <summary>
		/// Holds the RegionVersion preference read in InitForm. It drives the detail captions and
		/// masks and also the grid labels for state and zip, and both of those are set after it is
		/// read.
		/// </summary>
		private int _RegionMode;
		/// <summary>
		/// Bound to npi and sent last, at save index 24, with a 50-character parameter size.
		/// </summary>
		private NSimpleTextBox txtNpi;
		private NLabel lblNpi;
		#endregion

		/// <summary>
		/// Dispose releases this container only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Combined with each method's METHOD_NAME to record where a wrapped or rethrown exception
		/// passed.
		/// </summary>
		string CLASS_NAME = "ClinicInformation";


		#region "Public methods, properties and events"

		/// <summary>
		/// Only builds the controls here. The column table, procedure names and combo lists are set
		/// up later, when Display calls InitForm.
		/// </summary>
		public ClinicInformation()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true on an explicit Dispose call, and that is the only case in which
			// the component container is released.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form's cleanup runs whichever way disposing is set.
			base.Dispose(disposing);
		}


        /// <summary>
        /// Shows the form and loads it. Unlike the button handlers, it passes failures up to its
        /// caller as a TortaraException instead of showing them itself.
        /// </summary>
        public override void Display(params String[] arguments)
		{
			string METHOD_NAME = "Display()";

			try
			{
				// Hiding pnlMain keeps half-built controls and an empty grid out of view while
				// loading. The finally block shows the panel again whether or not loading
				// succeeded.
				this.pnlMain.Visible = false;

				// The form is shown before the data is retrieved, then filled in place.
				this.Show();

				// InitForm builds columnInfo, which RetrieveData and InitGrid then depend on, so
				// this order must hold.
				InitForm();
				// Runs after InitForm has put the select procedure name,
				// clinic_information_retrieve_p, into commandObjects.
				RetrieveData();
				// Of the 27 slots, six are marked visible for the grid: site name, street address,
				// city, state, zip and phone, at display indexes 1, 2, 4, 5, 6 and 7.
				InitGrid();

			}
			catch (TortaraException TortaraExp)
			{
				// Adds this method to the exception's call stack, then rethrows. Other exception
				// types are wrapped with this method as their origin.
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// The same TortaraException object goes on up, now carrying this method on its
				// call stack.
				throw TortaraExp;
			}
			catch(SqlException SqlExcep)
			{
				// Database errors are wrapped with an empty message, with this class and method
				// named as the origin.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep);
			}
			catch (Exception exc)
			{
				// Any other failure, such as a cast or a null reference during setup, is wrapped
				// the same way.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			finally
			{
				this.pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Sets the region-dependent captions, procedure names and column table before
		/// base.InitForm runs, then loads the combos. Any failure is rethrown as a
		/// TortaraException, so it reaches Display.
		/// </summary>
		protected override void InitForm()
		{
			string METHOD_NAME = "InitForm()";

			try
			{
                // The home flag is bound to chkHome but stays read-only here. The designer also
                // starts it hidden and disabled.
                chkHome.Enabled = false;
				IsDeleteAuditAware = true;

                // RegionVersion 2 and 3 switch the address labels to county and postal code. Any
                // other value, including 0, keeps state and zip.
                _RegionMode = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");

                // For example, RegionVersion 2 gives the County: and P.C.: captions with a
                // Canada_U_S phone mask. Version 3 gives the same captions with unmasked Number
                // input. Version 1 or 0 gives State: and Zip: and keeps the designer masks.
                if(_RegionMode == 2)
                {
					lblState.Text = "County:";
                    lblZip.Text = "P.C.:";
                    // cboCounty is only hidden, so its column still exists and is still sent as
                    // @county_code_id on save.
                    cboCounty.Visible = false;
                    lblCounty.Visible = false;

					// Mode 2 keeps a phone/fax mask of the Canada_U_S type. Mode 3 below drops the
					// phone and fax masks entirely.
					txtPhone.Type = NMaskedTextBox.MaskType.Canada_U_S;
					txtFax.Type = NMaskedTextBox.MaskType.Canada_U_S;
                    // Zip becomes Number type in both modes 2 and 3, replacing the designer's
                    // Alpha_Numeric_And_Dash type.
                    txtZip.Type = NMaskedTextBox.MaskType.Number;
                    // Clearing MaskString removes the "#####-####" zip mask set in the designer,
                    // so postal codes are not forced into US zip shape.
                    txtZip.MaskString = "";
                }
                else if (_RegionMode == 3)
                {
                    // The captions and county hiding repeat the mode 2 branch exactly; only the
                    // masks differ.
                    lblState.Text = "County:";
                    lblZip.Text = "P.C.:";
                    cboCounty.Visible = false;
                    lblCounty.Visible = false;

                    // Phone and fax lose both their type and their (###) ###-#### x#### mask here,
                    // leaving unmasked Number input.
                    txtPhone.Type = NMaskedTextBox.MaskType.Number;
                    txtPhone.MaskString = "";
                    txtFax.Type = NMaskedTextBox.MaskType.Number;
                    txtFax.MaskString = "";
                    txtZip.Type = NMaskedTextBox.MaskType.Number;
                    txtZip.MaskString = "";
                }
                else
                {
                    // The designer caption Zip Code: becomes Zip:, and the phone, fax and zip
                    // masks set in the designer stay as they are.
                    lblState.Text = "State:";
                    lblZip.Text = "Zip:";
                }

				// groupByRow1 belongs to the base form and is hidden here, so the grid shows no
				// group-by row.
				this.groupByRow1.Visible = false;

				// Insert and update both name clinic_information_save_p, so a single parameter
				// list, save positions 1 to 24, serves both kinds of save.
				commandObjects.cmdSelectProc = "clinic_information_retrieve_p";
				commandObjects.cmdInsertProc = "clinic_information_save_p";
				commandObjects.cmdUpdateProc = "clinic_information_save_p";
				commandObjects.cmdDeleteProc = "clinic_information_delete_p";
				
				// This must equal the number of gridColumns members (27), because columnInfo is
				// indexed by the enum value cast to Int16. Adding a column means updating both.
				gridColumnCount = 27;
				// Slots are addressed by enum value. For example, colNPI is 26, the last valid
				// index for 27 entries. The blocks below can come in any order, because each one
				// writes only its own slot.
				columnInfo = new ColumnInfo[gridColumnCount];

				//ID
				columnInfo[(Int16)gridColumns.colID].columnDBName = "id";
				// id is the key and is sent as InputOutput, so the save procedure can hand back
				// the id of a new row.
				columnInfo[(Int16)gridColumns.colID].columnPrimaryKey = true;
				// id is the only column marked as auto-increment and as primary key.
				columnInfo[(Int16)gridColumns.colID].columnAutoIncrement = true;
				columnInfo[(Int16)gridColumns.colID].columnDisplayIndex = 0;
				// Among the visible columns, site name and street address take a fixed width of
				// 200 and city takes 100 percent. State, zip and phone keep 0 for both settings.
				columnInfo[(Int16)gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colID].columnLabel = "ID";
				columnInfo[(Int16)gridColumns.colID].columnVisible = false;
				// With no bound control, id's value never comes from a detail field.
				columnInfo[(Int16)gridColumns.colID].bindableControl = null; 
				columnInfo[(Int16)gridColumns.colID].bindableProperty = "";		
				columnInfo[(Int16)gridColumns.colID].bindableDBParameter = "@id";
				columnInfo[(Int16)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(Int16)gridColumns.colID].parameterSize = 0;
				columnInfo[(Int16)gridColumns.colID].parameterType = SqlDbType.Int;
				// columnSaveIndex gives the parameter position for the save procedure (1 to 24
				// here). columnDeleteIndex does the same for delete, where only id (1) and
				// modified_by (2) take part; 0 leaves a column out.
				columnInfo[(Int16)gridColumns.colID].columnSaveIndex = 1;
				columnInfo[(Int16)gridColumns.colID].columnDeleteIndex = 1;

				//HOME CLINIC
				columnInfo[(Int16)gridColumns.colIsHome].columnDBName = "home_clinic";
				columnInfo[(Int16)gridColumns.colIsHome].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colIsHome].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colIsHome].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colIsHome].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colIsHome].columnLabel = "Home Clinic";
				columnInfo[(Int16)gridColumns.colIsHome].columnVisible = false;
				// Binds chkHome.Checked to home_clinic, the same cell that the delete, save and
				// edit handlers read by that column name.
				columnInfo[(Int16)gridColumns.colIsHome].bindableControl = chkHome;
				columnInfo[(Int16)gridColumns.colIsHome].bindableProperty = "Checked";		
				columnInfo[(Int16)gridColumns.colIsHome].bindableDBParameter = "@isHomeClinic";
				columnInfo[(Int16)gridColumns.colIsHome].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colIsHome].parameterSize = 0;
				columnInfo[(Int16)gridColumns.colIsHome].parameterType = SqlDbType.Bit;
				// columnSpecialType 1 is always paired with a columnDefaultValue here: "false" for
				// home, the user id for modified_by, and "" for npi.
				columnInfo[(Int16)gridColumns.colIsHome].columnSpecialType = 1;
                columnInfo[(Int16)gridColumns.colIsHome].columnDefaultValue = "false";
				// Home is save parameter 20, right after the country code at 19 and before site id
				// at 21.
				columnInfo[(Int16)gridColumns.colIsHome].columnSaveIndex = 20;
				columnInfo[(Int16)gridColumns.colIsHome].columnDeleteIndex = 0;
				
				//CLINIC NAME
				columnInfo[(Int16)gridColumns.colSiteName].columnDBName = "site_name";
				columnInfo[(Int16)gridColumns.colSiteName].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colSiteName].columnDisplayIndex = 1;
				// Site name is the first visible grid column.
				columnInfo[(Int16)gridColumns.colSiteName].columnDisplayWidth = 200;
				columnInfo[(Int16)gridColumns.colSiteName].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colSiteName].columnLabel = "Site Name";
				columnInfo[(Int16)gridColumns.colSiteName].columnVisible = true;
				columnInfo[(Int16)gridColumns.colSiteName].bindableControl = txtClinicName;
				columnInfo[(Int16)gridColumns.colSiteName].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colSiteName].bindableDBParameter = "@site_name";
				columnInfo[(Int16)gridColumns.colSiteName].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colSiteName].parameterSize = 50;
				columnInfo[(Int16)gridColumns.colSiteName].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colSiteName].columnSaveIndex = 2;
				columnInfo[(Int16)gridColumns.colSiteName].columnDeleteIndex = 0;
				
				//CLINIC ABBREVIATION
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnDBName = "site_abbreviation";
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnPrimaryKey = false;
				// Abbreviation has a label but stays out of the grid.
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnLabel = "Site Abbreviation";
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnVisible = false;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].bindableControl = txtClinicAbbreviation;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].bindableDBParameter = "@site_abbreviation";
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].parameterSize = 15;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnSaveIndex = 3;
				columnInfo[(Int16)gridColumns.colSiteAbbreviation].columnDeleteIndex = 0;


				//ADDRESS ID
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnDBName = "site_address_id";
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnLabel = "Site Address ID";
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnVisible = false;
				columnInfo[(Int16)gridColumns.colSiteAddressID].bindableControl = null;
				columnInfo[(Int16)gridColumns.colSiteAddressID].bindableProperty = "";		
				// The address id has no bound control and goes out as @addressId at position 4.
				columnInfo[(Int16)gridColumns.colSiteAddressID].bindableDBParameter = "@addressId";
				columnInfo[(Int16)gridColumns.colSiteAddressID].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colSiteAddressID].parameterSize = 0;
				columnInfo[(Int16)gridColumns.colSiteAddressID].parameterType = SqlDbType.Int;
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnSaveIndex = 4;
				columnInfo[(Int16)gridColumns.colSiteAddressID].columnDeleteIndex = 0;
				

				//ADDITIONAL INFO
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnDBName = "additional_info";
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnLabel = "Additional Info";
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnVisible = false;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].bindableControl = txtAdditionalInfo;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colAdditionalInfo].bindableDBParameter = "@additional_info";
				columnInfo[(Int16)gridColumns.colAdditionalInfo].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].parameterSize = 200;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].parameterType = SqlDbType.VarChar;
				// Additional info sits at enum slot 10 but is save parameter 5, which shows that
				// slot order and parameter order are independent.
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnSaveIndex = 5;
				columnInfo[(Int16)gridColumns.colAdditionalInfo].columnDeleteIndex = 0;

				//GROUP ID
				columnInfo[(Int16)gridColumns.colGroupID].columnDBName = "group_id";
				columnInfo[(Int16)gridColumns.colGroupID].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colGroupID].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colGroupID].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colGroupID].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colGroupID].columnLabel = "Group ID";
				columnInfo[(Int16)gridColumns.colGroupID].columnVisible = false;
				columnInfo[(Int16)gridColumns.colGroupID].bindableControl = null;
				columnInfo[(Int16)gridColumns.colGroupID].bindableProperty = "";		
				// Group id, like address id and site id, has no detail control behind its
				// parameter.
				columnInfo[(Int16)gridColumns.colGroupID].bindableDBParameter = "@groupId";
				columnInfo[(Int16)gridColumns.colGroupID].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colGroupID].parameterSize = 0;
				columnInfo[(Int16)gridColumns.colGroupID].parameterType = SqlDbType.Int;
				columnInfo[(Int16)gridColumns.colGroupID].columnSaveIndex = 6;
				columnInfo[(Int16)gridColumns.colGroupID].columnDeleteIndex = 0;

				//DOCTOR NAME
				columnInfo[(Int16)gridColumns.colDoctorName].columnDBName = "doctor_name";
				columnInfo[(Int16)gridColumns.colDoctorName].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colDoctorName].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colDoctorName].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colDoctorName].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colDoctorName].columnLabel = "Doctor";
				columnInfo[(Int16)gridColumns.colDoctorName].columnVisible = false;
				columnInfo[(Int16)gridColumns.colDoctorName].bindableControl = txtDoctorName;
				columnInfo[(Int16)gridColumns.colDoctorName].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colDoctorName].bindableDBParameter = "@doctor_name";
				columnInfo[(Int16)gridColumns.colDoctorName].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colDoctorName].parameterSize = 50;
				columnInfo[(Int16)gridColumns.colDoctorName].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colDoctorName].columnSaveIndex = 7;
				columnInfo[(Int16)gridColumns.colDoctorName].columnDeleteIndex = 0;

				//DIRECTOR NAME
				columnInfo[(Int16)gridColumns.colDirectorName].columnDBName = "director_name";
				columnInfo[(Int16)gridColumns.colDirectorName].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colDirectorName].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colDirectorName].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colDirectorName].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colDirectorName].columnLabel = "Director";
				columnInfo[(Int16)gridColumns.colDirectorName].columnVisible = false;
				columnInfo[(Int16)gridColumns.colDirectorName].bindableControl = txtDirectorName;
				columnInfo[(Int16)gridColumns.colDirectorName].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colDirectorName].bindableDBParameter = "@director_name";
				columnInfo[(Int16)gridColumns.colDirectorName].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colDirectorName].parameterSize = 50;
				columnInfo[(Int16)gridColumns.colDirectorName].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colDirectorName].columnSaveIndex = 8;
				columnInfo[(Int16)gridColumns.colDirectorName].columnDeleteIndex = 0;

				//PHARMACIST NAME
				columnInfo[(Int16)gridColumns.colPharmacistName].columnDBName = "pharmacist_name";
				columnInfo[(Int16)gridColumns.colPharmacistName].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colPharmacistName].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colPharmacistName].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colPharmacistName].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colPharmacistName].columnLabel = "Pharmacist";
				columnInfo[(Int16)gridColumns.colPharmacistName].columnVisible = false;
				columnInfo[(Int16)gridColumns.colPharmacistName].bindableControl = txtPharmacistName;
				columnInfo[(Int16)gridColumns.colPharmacistName].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colPharmacistName].bindableDBParameter = "@pharmacist_name";
				columnInfo[(Int16)gridColumns.colPharmacistName].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colPharmacistName].parameterSize = 50;
				columnInfo[(Int16)gridColumns.colPharmacistName].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colPharmacistName].columnSaveIndex = 9;
				columnInfo[(Int16)gridColumns.colPharmacistName].columnDeleteIndex = 0;

				//SERVICE MODE ID
				columnInfo[(Int16)gridColumns.colServiceModeID].columnDBName = "service_mode_id";
				columnInfo[(Int16)gridColumns.colServiceModeID].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colServiceModeID].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colServiceModeID].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colServiceModeID].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colServiceModeID].columnLabel = "Service Mode";
				columnInfo[(Int16)gridColumns.colServiceModeID].columnVisible = false;
				columnInfo[(Int16)gridColumns.colServiceModeID].bindableControl = cboServiceMode;
				// SelectedValue reads the value member of the chosen code-table entry, not the
				// text the combo shows.
				columnInfo[(Int16)gridColumns.colServiceModeID].bindableProperty = "SelectedValue";		
				columnInfo[(Int16)gridColumns.colServiceModeID].bindableDBParameter = "@service_mode_id";
				columnInfo[(Int16)gridColumns.colServiceModeID].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colServiceModeID].parameterSize = 0;
				// SmallInt is the only 16-bit parameter type in the table; the other id columns
				// use Int.
				columnInfo[(Int16)gridColumns.colServiceModeID].parameterType = SqlDbType.SmallInt;
				columnInfo[(Int16)gridColumns.colServiceModeID].columnSaveIndex = 10;
				columnInfo[(Int16)gridColumns.colServiceModeID].columnDeleteIndex = 0;

				//STREET ADDRESS 1
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnDBName = "street_address1";
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnPrimaryKey = false;
				// Street address takes display index 2. Street address 2 holds index 3 but is not
				// visible.
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnDisplayIndex = 2;
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnDisplayWidth = 200;
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnLabel = "Street Address";
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnVisible = true;
				columnInfo[(Int16)gridColumns.colStreetAddress1].bindableControl = txtStreetAddress1;
				columnInfo[(Int16)gridColumns.colStreetAddress1].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colStreetAddress1].bindableDBParameter = "@street_address1";
				columnInfo[(Int16)gridColumns.colStreetAddress1].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colStreetAddress1].parameterSize = 100;
				columnInfo[(Int16)gridColumns.colStreetAddress1].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnSaveIndex = 11;
				columnInfo[(Int16)gridColumns.colStreetAddress1].columnDeleteIndex = 0;

				//STREET ADDRESS 2
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnDBName = "street_address2";
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnDisplayIndex = 3;
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnLabel = "Street Address (2)";
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnVisible = false;
				columnInfo[(Int16)gridColumns.colStreetAddress2].bindableControl = txtStreetAddress2;
				columnInfo[(Int16)gridColumns.colStreetAddress2].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colStreetAddress2].bindableDBParameter = "@street_address2";
				columnInfo[(Int16)gridColumns.colStreetAddress2].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colStreetAddress2].parameterSize = 100;
				columnInfo[(Int16)gridColumns.colStreetAddress2].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnSaveIndex = 12;
				columnInfo[(Int16)gridColumns.colStreetAddress2].columnDeleteIndex = 0;

				//CITY
				columnInfo[(Int16)gridColumns.colCity].columnDBName = "city";
				columnInfo[(Int16)gridColumns.colCity].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colCity].columnDisplayIndex = 4;
				columnInfo[(Int16)gridColumns.colCity].columnDisplayWidth = 0;
				// City is the only column sized by percent.
				columnInfo[(Int16)gridColumns.colCity].columnDisplayWidthPercent = 100;
				columnInfo[(Int16)gridColumns.colCity].columnLabel = "City";
				columnInfo[(Int16)gridColumns.colCity].columnVisible = true;
				columnInfo[(Int16)gridColumns.colCity].bindableControl = txtCity;
				columnInfo[(Int16)gridColumns.colCity].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colCity].bindableDBParameter = "@city";
				columnInfo[(Int16)gridColumns.colCity].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colCity].parameterSize = 50;
				columnInfo[(Int16)gridColumns.colCity].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colCity].columnSaveIndex = 13;
				columnInfo[(Int16)gridColumns.colCity].columnDeleteIndex = 0;

				//STATE
				columnInfo[(Int16)gridColumns.colState].columnDBName = "state";
				columnInfo[(Int16)gridColumns.colState].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colState].columnDisplayIndex = 5;
				columnInfo[(Int16)gridColumns.colState].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colState].columnDisplayWidthPercent = 0;
				// The grid column label follows the same region rule as lblState above.
				if (_RegionMode == 2 || _RegionMode == 3)
					columnInfo[(Int16)gridColumns.colState].columnLabel = "County:";
				else
					columnInfo[(Int16)gridColumns.colState].columnLabel = "State";
				
				columnInfo[(Int16)gridColumns.colState].columnVisible = true;
				columnInfo[(Int16)gridColumns.colState].bindableControl = cboState;
				// The SelectedValue here is a state_code from states_t, filled in
				// LoadListsAndCombos.
				columnInfo[(Int16)gridColumns.colState].bindableProperty = "SelectedValue";	
				columnInfo[(Int16)gridColumns.colState].bindableDBParameter = "@state";
				columnInfo[(Int16)gridColumns.colState].parameterDirection = ParameterDirection.Input;
				// The state code parameter is limited to 3 characters.
				columnInfo[(Int16)gridColumns.colState].parameterSize = 3;
				columnInfo[(Int16)gridColumns.colState].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colState].columnSaveIndex = 14;
				columnInfo[(Int16)gridColumns.colState].columnDeleteIndex = 0;

				//ZIP
				columnInfo[(Int16)gridColumns.colZip].columnDBName = "zip";
				columnInfo[(Int16)gridColumns.colZip].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colZip].columnDisplayIndex = 6;
				columnInfo[(Int16)gridColumns.colZip].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colZip].columnDisplayWidthPercent = 0;
				// The grid column label follows the same region rule as lblZip above.
				if (_RegionMode == 2 || _RegionMode == 3)
					columnInfo[(Int16)gridColumns.colZip].columnLabel = "Postal Code";
				else
					columnInfo[(Int16)gridColumns.colZip].columnLabel = "Zip";
				
				columnInfo[(Int16)gridColumns.colZip].columnVisible = true;
				columnInfo[(Int16)gridColumns.colZip].bindableControl = txtZip;
				columnInfo[(Int16)gridColumns.colZip].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colZip].bindableDBParameter = "@zip";
				columnInfo[(Int16)gridColumns.colZip].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colZip].parameterSize = 15;
				columnInfo[(Int16)gridColumns.colZip].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colZip].columnSaveIndex = 15;
				columnInfo[(Int16)gridColumns.colZip].columnDeleteIndex = 0;

				//PHONE
				columnInfo[(Int16)gridColumns.colPhone].columnDBName = "phone";
				columnInfo[(Int16)gridColumns.colPhone].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colPhone].columnDisplayIndex = 7;
				columnInfo[(Int16)gridColumns.colPhone].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colPhone].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colPhone].columnLabel = "Phone";
				columnInfo[(Int16)gridColumns.colPhone].columnVisible = true;
				columnInfo[(Int16)gridColumns.colPhone].bindableControl = txtPhone;
				columnInfo[(Int16)gridColumns.colPhone].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colPhone].bindableDBParameter = "@phone";
				columnInfo[(Int16)gridColumns.colPhone].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colPhone].parameterSize = 25;
				columnInfo[(Int16)gridColumns.colPhone].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colPhone].columnSaveIndex = 16;
				columnInfo[(Int16)gridColumns.colPhone].columnDeleteIndex = 0;

				//FAX
				columnInfo[(Int16)gridColumns.colFax].columnDBName = "fax";
				columnInfo[(Int16)gridColumns.colFax].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colFax].columnDisplayIndex = 8;
				columnInfo[(Int16)gridColumns.colFax].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colFax].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colFax].columnLabel = "Fax";
				columnInfo[(Int16)gridColumns.colFax].columnVisible = false;
				columnInfo[(Int16)gridColumns.colFax].bindableControl = txtFax;
				columnInfo[(Int16)gridColumns.colFax].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colFax].bindableDBParameter = "@fax";
				columnInfo[(Int16)gridColumns.colFax].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colFax].parameterSize = 25;
				columnInfo[(Int16)gridColumns.colFax].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colFax].columnSaveIndex = 17;
				columnInfo[(Int16)gridColumns.colFax].columnDeleteIndex = 0;

				//COUNTY CODE ID
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnDBName = "county_code_id";
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnLabel = "County";
				// County stays out of the grid in every region mode.
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnVisible = false;
				columnInfo[(Int16)gridColumns.colCountyCodeID].bindableControl = cboCounty;
				columnInfo[(Int16)gridColumns.colCountyCodeID].bindableProperty = "SelectedValue";		
				columnInfo[(Int16)gridColumns.colCountyCodeID].bindableDBParameter = "@county_code_id";
				columnInfo[(Int16)gridColumns.colCountyCodeID].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colCountyCodeID].parameterSize = 0;
				// County and country both go out as Int code ids, at save positions 18 and 19.
				columnInfo[(Int16)gridColumns.colCountyCodeID].parameterType = SqlDbType.Int;
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnSaveIndex = 18;
				columnInfo[(Int16)gridColumns.colCountyCodeID].columnDeleteIndex = 0;

				//COUNTRY CODE ID
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnDBName = "country_code_id";
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnLabel = "Country";
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnVisible = false;
				columnInfo[(Int16)gridColumns.colCountryCodeID].bindableControl = cboCountry;
				columnInfo[(Int16)gridColumns.colCountryCodeID].bindableProperty = "SelectedValue";		
				columnInfo[(Int16)gridColumns.colCountryCodeID].bindableDBParameter = "@country_code_id";
				columnInfo[(Int16)gridColumns.colCountryCodeID].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colCountryCodeID].parameterSize = 0;
				columnInfo[(Int16)gridColumns.colCountryCodeID].parameterType = SqlDbType.Int;
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnSaveIndex = 19;
				columnInfo[(Int16)gridColumns.colCountryCodeID].columnDeleteIndex = 0;

                //Hidden for saving
                columnInfo[(Int16)gridColumns.colSiteID].columnDBName = "site_id";
                columnInfo[(Int16)gridColumns.colSiteID].columnPrimaryKey = false;
                columnInfo[(Int16)gridColumns.colSiteID].columnDisplayIndex = 0;
                columnInfo[(Int16)gridColumns.colSiteID].columnDisplayWidth = 0;
                columnInfo[(Int16)gridColumns.colSiteID].columnDisplayWidthPercent = 0;
                columnInfo[(Int16)gridColumns.colSiteID].columnLabel = "Site ID";
                columnInfo[(Int16)gridColumns.colSiteID].columnVisible = false;
                columnInfo[(Int16)gridColumns.colSiteID].bindableControl = null;
                columnInfo[(Int16)gridColumns.colSiteID].bindableProperty = "";
                columnInfo[(Int16)gridColumns.colSiteID].bindableDBParameter = "@siteId";
                columnInfo[(Int16)gridColumns.colSiteID].parameterDirection = ParameterDirection.Input;
                columnInfo[(Int16)gridColumns.colSiteID].parameterSize = 0;
                columnInfo[(Int16)gridColumns.colSiteID].parameterType = SqlDbType.Int;
                // Sent at position 21, although its enum slot is 1.
                columnInfo[(Int16)gridColumns.colSiteID].columnSaveIndex = 21;
                columnInfo[(Int16)gridColumns.colSiteID].columnDeleteIndex = 0;

                //Dummy columns
                columnInfo[(Int16)gridColumns.colAddressString1].columnDBName = "address_string1";
				columnInfo[(Int16)gridColumns.colAddressString1].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colAddressString1].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colAddressString1].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colAddressString1].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colAddressString1].columnLabel = "String1";
				columnInfo[(Int16)gridColumns.colAddressString1].columnVisible = false;
				columnInfo[(Int16)gridColumns.colAddressString1].bindableControl = null;
				columnInfo[(Int16)gridColumns.colAddressString1].bindableProperty = "Text";		
				// An empty parameter name and save and delete indexes of 0 keep the three address
				// string columns out of save and delete. What remains for each is a column name, a
				// label and a hidden grid column.
				columnInfo[(Int16)gridColumns.colAddressString1].bindableDBParameter = "";
				columnInfo[(Int16)gridColumns.colAddressString1].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colAddressString1].parameterSize = 100;
				columnInfo[(Int16)gridColumns.colAddressString1].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colAddressString1].columnSaveIndex = 0;
				columnInfo[(Int16)gridColumns.colAddressString1].columnDeleteIndex = 0;
				
				// Set up the same way as address_string1, with its own column name and label.
				columnInfo[(Int16)gridColumns.colAddressString2].columnDBName = "address_string2";
				columnInfo[(Int16)gridColumns.colAddressString2].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colAddressString2].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colAddressString2].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colAddressString2].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colAddressString2].columnLabel = "String2";
				columnInfo[(Int16)gridColumns.colAddressString2].columnVisible = false;
				columnInfo[(Int16)gridColumns.colAddressString2].bindableControl = null;
				columnInfo[(Int16)gridColumns.colAddressString2].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colAddressString2].bindableDBParameter = "";
				columnInfo[(Int16)gridColumns.colAddressString2].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colAddressString2].parameterSize = 100;
				columnInfo[(Int16)gridColumns.colAddressString2].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colAddressString2].columnSaveIndex = 0;
				columnInfo[(Int16)gridColumns.colAddressString2].columnDeleteIndex = 0;


				columnInfo[(Int16)gridColumns.colAddressString3].columnDBName = "address_string3";
				columnInfo[(Int16)gridColumns.colAddressString3].columnPrimaryKey = false;
				columnInfo[(Int16)gridColumns.colAddressString3].columnDisplayIndex = 0;
				columnInfo[(Int16)gridColumns.colAddressString3].columnDisplayWidth = 0;
				columnInfo[(Int16)gridColumns.colAddressString3].columnDisplayWidthPercent = 0;
				columnInfo[(Int16)gridColumns.colAddressString3].columnLabel = "String3";
				columnInfo[(Int16)gridColumns.colAddressString3].columnVisible = false;
				columnInfo[(Int16)gridColumns.colAddressString3].bindableControl = null;
				columnInfo[(Int16)gridColumns.colAddressString3].bindableProperty = "Text";		
				columnInfo[(Int16)gridColumns.colAddressString3].bindableDBParameter = "";
				columnInfo[(Int16)gridColumns.colAddressString3].parameterDirection = ParameterDirection.Input;
				columnInfo[(Int16)gridColumns.colAddressString3].parameterSize = 100;
				columnInfo[(Int16)gridColumns.colAddressString3].parameterType = SqlDbType.VarChar;
				columnInfo[(Int16)gridColumns.colAddressString3].columnSaveIndex = 0;
				columnInfo[(Int16)gridColumns.colAddressString3].columnDeleteIndex = 0;

                //COMPANY ID
                columnInfo[(Int16)gridColumns.colCompanyId].columnDBName = "company_id";
                columnInfo[(Int16)gridColumns.colCompanyId].columnPrimaryKey = false;
                columnInfo[(Int16)gridColumns.colCompanyId].columnDisplayIndex = 0;
                columnInfo[(Int16)gridColumns.colCompanyId].columnDisplayWidth = 0;
                columnInfo[(Int16)gridColumns.colCompanyId].columnDisplayWidthPercent = 0;
                columnInfo[(Int16)gridColumns.colCompanyId].columnLabel = "CompanyID";
                columnInfo[(Int16)gridColumns.colCompanyId].columnVisible = false;
                columnInfo[(Int16)gridColumns.colCompanyId].bindableControl = null;
                columnInfo[(Int16)gridColumns.colCompanyId].bindableProperty = "";
                // No detail control feeds @companyID; it sits at save position 22.
                columnInfo[(Int16)gridColumns.colCompanyId].bindableDBParameter = "@companyID";
                // company_id is InputOutput like id, so the save procedure can return it.
                columnInfo[(Int16)gridColumns.colCompanyId].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(Int16)gridColumns.colCompanyId].parameterSize = 0;
                columnInfo[(Int16)gridColumns.colCompanyId].parameterType = SqlDbType.Int;
                columnInfo[(Int16)gridColumns.colCompanyId].columnSaveIndex = 22;
                columnInfo[(Int16)gridColumns.colCompanyId].columnDeleteIndex = 0;

                //Employee
                columnInfo[(Int16)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(Int16)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(Int16)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(Int16)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                columnInfo[(Int16)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(Int16)gridColumns.colModifiedBy].columnLabel = "modified_by";
                columnInfo[(Int16)gridColumns.colModifiedBy].columnVisible = false;
                // txtBaseUserID is a base-form control, not one built in InitializeComponent.
                columnInfo[(Int16)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
                columnInfo[(Int16)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(Int16)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(Int16)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(Int16)gridColumns.colModifiedBy].parameterSize = 10;
                columnInfo[(Int16)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
                columnInfo[(Int16)gridColumns.colModifiedBy].columnSpecialType = 1;
                // This captures the logged-in user's id once, when the form is initialised.
                columnInfo[(Int16)gridColumns.colModifiedBy].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID.ToString();
                columnInfo[(Int16)gridColumns.colModifiedBy].columnSaveIndex = 23;
                // modified_by is the second delete parameter, after id.
                columnInfo[(Int16)gridColumns.colModifiedBy].columnDeleteIndex = 2;

                //NPI
                columnInfo[(Int16)gridColumns.colNPI].columnDBName = "npi";
                columnInfo[(Int16)gridColumns.colNPI].columnPrimaryKey = false;
                columnInfo[(Int16)gridColumns.colNPI].columnDisplayIndex = 0;
                columnInfo[(Int16)gridColumns.colNPI].columnDisplayWidth = 0;
                columnInfo[(Int16)gridColumns.colNPI].columnDisplayWidthPercent = 0;
                columnInfo[(Int16)gridColumns.colNPI].columnLabel = "npi";
                columnInfo[(Int16)gridColumns.colNPI].columnVisible = false;
                columnInfo[(Int16)gridColumns.colNPI].bindableControl = txtNpi;
                columnInfo[(Int16)gridColumns.colNPI].bindableProperty = "Text";
                columnInfo[(Int16)gridColumns.colNPI].bindableDBParameter = "@npi";
                columnInfo[(Int16)gridColumns.colNPI].parameterDirection = ParameterDirection.Input;
                columnInfo[(Int16)gridColumns.colNPI].parameterSize = 50;
                columnInfo[(Int16)gridColumns.colNPI].parameterType = SqlDbType.VarChar;
                columnInfo[(Int16)gridColumns.colNPI].columnSpecialType = 1;
                // npi's default is an empty string, unlike the user id and "false" defaults of the
                // other special-type columns.
                columnInfo[(Int16)gridColumns.colNPI].columnDefaultValue = "";

                columnInfo[(Int16)gridColumns.colNPI].columnSaveIndex = 24;
                columnInfo[(Int16)gridColumns.colNPI].columnDeleteIndex = 0;

                // Every columnInfo entry above is filled in before the base initialisation runs.
                base.InitForm();

				// The combos are filled after base initialisation. The bound SelectedValue then
				// picks from these lists.
				LoadListsAndCombos();
			}
			catch (TortaraException TortaraExp)
			{
				// Same rethrow-and-wrap pattern as Display, here naming InitForm.
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw TortaraExp;
			}
			catch(SqlException SqlExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}
		#endregion

		#region "Private methods, properties and events"
		/// <summary>
		/// Fills the four lookup combos. InitForm calls it last, after base.InitForm, and errors go
		/// back to InitForm either wrapped or with this method pushed onto the call stack.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos()";

			try
			{

				// States come from states_t, with state_code as the value stored through @state.
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState);

				// Each code-table combo gets a new, empty CodeTableItemCollection along with its
				// code table type from MethEnumerators.CodeTableTypes: countries here, then
				// counties and service modes.
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboCountry, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCountries);
				// Unlike the other code-table combos, the county list is bound with two extra
				// flags.
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboCounty, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCounties, true, false);
				// Service mode ids from this list are sent as SmallInt.
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboServiceMode, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctServiceModeTypes);

			}
			catch (TortaraException TortaraExp)
			{
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw TortaraExp;
			}
			catch(SqlException SqlExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			this.pnlDetailBottom = new Tortara.Framework.Controls.NPanel();
			this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
			this.pnlDetailsLeft = new Tortara.Framework.Controls.NPanel();
			this.pnlDetailsLeftBottom = new Tortara.Framework.Controls.NPanel();
			this.pnlDetailsLeftBottomRight = new Tortara.Framework.Controls.NPanel();
			this.chkHome = new Tortara.Framework.Controls.NCheckBox();
			this.cboCountry = new Tortara.Framework.Controls.NStandardCombo();
			this.lblCountry = new Tortara.Framework.Controls.NLabel();
			this.cboCounty = new Tortara.Framework.Controls.NStandardCombo();
			this.lblCounty = new Tortara.Framework.Controls.NLabel();
			this.txtZip = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblZip = new Tortara.Framework.Controls.NLabel();
			this.pnlDetailsLeftBottomLeft = new Tortara.Framework.Controls.NPanel();
			this.cboState = new Tortara.Framework.Controls.NStandardCombo();
			this.lblState = new Tortara.Framework.Controls.NLabel();
			this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblPhone = new Tortara.Framework.Controls.NLabel();
			this.lblFax = new Tortara.Framework.Controls.NLabel();
			this.lblCity = new Tortara.Framework.Controls.NLabel();
			this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtFax = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblStreetAddress2 = new Tortara.Framework.Controls.NLabel();
			this.lblStreetAddress1 = new Tortara.Framework.Controls.NLabel();
			this.txtStreetAddress1 = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtStreetAddress2 = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtClinicName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblClinicName = new Tortara.Framework.Controls.NLabel();
			this.pnlDetailsRight = new Tortara.Framework.Controls.NPanel();
			this.cboServiceMode = new Tortara.Framework.Controls.NStandardCombo();
			this.lblServiceMode = new Tortara.Framework.Controls.NLabel();
			this.txtClinicAbbreviation = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblAbbreviation = new Tortara.Framework.Controls.NLabel();
			this.txtPharmacistName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblPharmacist = new Tortara.Framework.Controls.NLabel();
			this.txtDirectorName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblDirector = new Tortara.Framework.Controls.NLabel();
			this.txtDoctorName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblDoctor = new Tortara.Framework.Controls.NLabel();
			this.lblNpi = new Tortara.Framework.Controls.NLabel();
			this.txtNpi = new Tortara.Framework.Controls.NSimpleTextBox();
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlDetailBottom.SuspendLayout();
			this.pnlDetailsLeft.SuspendLayout();
			this.pnlDetailsLeftBottom.SuspendLayout();
			this.pnlDetailsLeftBottomRight.SuspendLayout();
			this.pnlDetailsLeftBottomLeft.SuspendLayout();
			this.pnlDetailsRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 185);
			this.pnlNewEditDelete.UniqueID = null;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Location = new System.Drawing.Point(8, 8);
			this.pnlGrid.Size = new System.Drawing.Size(768, 177);
			this.pnlGrid.UniqueID = null;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.TabIndex = 10;
			// 
			// btnSave
			// 
			this.btnSave.TabIndex = 9;
			this.btnSave.UniqueID = null;
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.List = null;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 153);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.pnlDetailsRight);
			this.pnlDetails.Controls.Add(this.pnlDetailsLeft);
			this.pnlDetails.Controls.Add(this.pnlDetailBottom);
			this.pnlDetails.ID = null;
			this.pnlDetails.Location = new System.Drawing.Point(8, 225);
			this.pnlDetails.Size = new System.Drawing.Size(768, 225);
			this.pnlDetails.UniqueID = null;
			// 
			// pnlDetailBottom
			// 
			this.pnlDetailBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailBottom.CanGrowHorizontally = true;
			this.pnlDetailBottom.CanGrowVertically = false;
			this.pnlDetailBottom.Controls.Add(this.txtAdditionalInfo);
			this.pnlDetailBottom.Controls.Add(this.lblAdditionalInfo);
			this.pnlDetailBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetailBottom.FixedHeight = 0;
			this.pnlDetailBottom.FixedWidth = 0;
			this.pnlDetailBottom.HeightFactor = 1;
			this.pnlDetailBottom.ID = "pnlDetailBottom";
			this.pnlDetailBottom.Location = new System.Drawing.Point(0, 182);
			this.pnlDetailBottom.Name = "pnlDetailBottom";
			this.pnlDetailBottom.Size = new System.Drawing.Size(768, 43);
			this.pnlDetailBottom.TabIndex = 8;
			this.pnlDetailBottom.UniqueID = null;
			this.pnlDetailBottom.WidthFactor = 1;
			// 
			// txtAdditionalInfo
			// 
			this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAdditionalInfo.AssociatedLabel = this.lblAdditionalInfo;
			this.txtAdditionalInfo.Attributes.AcceptsTab = false;
			this.txtAdditionalInfo.Attributes.AutoCompleteCollection = null;
			this.txtAdditionalInfo.Attributes.AutoTrim = false;
			this.txtAdditionalInfo.Attributes.TildeIsApostrophe = false;
			this.txtAdditionalInfo.Attributes.ToUpper = false;
			this.txtAdditionalInfo.HiddenText = "";
			this.txtAdditionalInfo.IsDirty = false;
			this.txtAdditionalInfo.Location = new System.Drawing.Point(116, 6);
			this.txtAdditionalInfo.Multiline = true;
			this.txtAdditionalInfo.Name = "txtAdditionalInfo";
			this.txtAdditionalInfo.Required = false;
			this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
			this.txtAdditionalInfo.Size = new System.Drawing.Size(640, 33);
			this.txtAdditionalInfo.TabIndex = 20;
			this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtAdditionalInfo.UnderlineYOffset = 0;
			// 
			// lblAdditionalInfo
			// 
			this.lblAdditionalInfo.AssociatedLabel = null;
			this.lblAdditionalInfo.IsDataLabel = false;
			this.lblAdditionalInfo.Location = new System.Drawing.Point(13, 8);
			this.lblAdditionalInfo.Name = "lblAdditionalInfo";
			this.lblAdditionalInfo.Required = false;
			this.lblAdditionalInfo.Size = new System.Drawing.Size(84, 16);
			this.lblAdditionalInfo.TabIndex = 0;
			this.lblAdditionalInfo.Text = "Additional Info:";
			// 
			// pnlDetailsLeft
			// 
			this.pnlDetailsLeft.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailsLeft.CanGrowHorizontally = true;
			this.pnlDetailsLeft.CanGrowVertically = false;
			this.pnlDetailsLeft.Controls.Add(this.pnlDetailsLeftBottom);
			this.pnlDetailsLeft.Controls.Add(this.lblStreetAddress2);
			this.pnlDetailsLeft.Controls.Add(this.lblStreetAddress1);
			this.pnlDetailsLeft.Controls.Add(this.txtStreetAddress1);
			this.pnlDetailsLeft.Controls.Add(this.txtStreetAddress2);
			this.pnlDetailsLeft.Controls.Add(this.txtClinicName);
			this.pnlDetailsLeft.Controls.Add(this.lblClinicName);
			this.pnlDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlDetailsLeft.FixedHeight = 0;
			this.pnlDetailsLeft.FixedWidth = 0;
			this.pnlDetailsLeft.HeightFactor = 1;
			this.pnlDetailsLeft.ID = "pnlDetailsLeft";
			this.pnlDetailsLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlDetailsLeft.Name = "pnlDetailsLeft";
			this.pnlDetailsLeft.Size = new System.Drawing.Size(518, 182);
			this.pnlDetailsLeft.TabIndex = 1;
			this.pnlDetailsLeft.UniqueID = null;
			this.pnlDetailsLeft.WidthFactor = 0.67;
			// 
			// pnlDetailsLeftBottom
			// 
			this.pnlDetailsLeftBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailsLeftBottom.CanGrowHorizontally = true;
			this.pnlDetailsLeftBottom.CanGrowVertically = false;
			this.pnlDetailsLeftBottom.Controls.Add(this.pnlDetailsLeftBottomRight);
			this.pnlDetailsLeftBottom.Controls.Add(this.pnlDetailsLeftBottomLeft);
			this.pnlDetailsLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDetailsLeftBottom.FixedHeight = 0;
			this.pnlDetailsLeftBottom.FixedWidth = 0;
			this.pnlDetailsLeftBottom.HeightFactor = 1;
			this.pnlDetailsLeftBottom.ID = "pnlDetailsLeftBottom";
			this.pnlDetailsLeftBottom.Location = new System.Drawing.Point(0, 84);
			this.pnlDetailsLeftBottom.Name = "pnlDetailsLeftBottom";
			this.pnlDetailsLeftBottom.Size = new System.Drawing.Size(518, 98);
			this.pnlDetailsLeftBottom.TabIndex = 22;
			this.pnlDetailsLeftBottom.UniqueID = null;
			this.pnlDetailsLeftBottom.WidthFactor = 1;
			// 
			// pnlDetailsLeftBottomRight
			// 
			this.pnlDetailsLeftBottomRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailsLeftBottomRight.CanGrowHorizontally = true;
			this.pnlDetailsLeftBottomRight.CanGrowVertically = false;
			this.pnlDetailsLeftBottomRight.Controls.Add(this.chkHome);
			this.pnlDetailsLeftBottomRight.Controls.Add(this.cboCountry);
			this.pnlDetailsLeftBottomRight.Controls.Add(this.lblCountry);
			this.pnlDetailsLeftBottomRight.Controls.Add(this.cboCounty);
			this.pnlDetailsLeftBottomRight.Controls.Add(this.txtZip);
			this.pnlDetailsLeftBottomRight.Controls.Add(this.lblZip);
			this.pnlDetailsLeftBottomRight.Controls.Add(this.lblCounty);
			this.pnlDetailsLeftBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetailsLeftBottomRight.FixedHeight = 0;
			this.pnlDetailsLeftBottomRight.FixedWidth = 0;
			this.pnlDetailsLeftBottomRight.HeightFactor = 1;
			this.pnlDetailsLeftBottomRight.ID = "pnlDetailsLeftBottomRight";
			this.pnlDetailsLeftBottomRight.Location = new System.Drawing.Point(306, 0);
			this.pnlDetailsLeftBottomRight.Name = "pnlDetailsLeftBottomRight";
			this.pnlDetailsLeftBottomRight.Size = new System.Drawing.Size(212, 98);
			this.pnlDetailsLeftBottomRight.TabIndex = 6;
			this.pnlDetailsLeftBottomRight.UniqueID = null;
			this.pnlDetailsLeftBottomRight.WidthFactor = 0.31;
			// 
			// chkHome
			// 
			this.chkHome.AssociatedLabel = null;
			this.chkHome.AutoSize = true;
			this.chkHome.Enabled = false;
			this.chkHome.IsDirty = false;
			this.chkHome.Location = new System.Drawing.Point(119, 78);
			this.chkHome.Name = "chkHome";
			this.chkHome.Required = false;
			this.chkHome.Size = new System.Drawing.Size(82, 17);
			this.chkHome.TabIndex = 4;
			this.chkHome.Text = "Home Clinic";
			this.chkHome.UseVisualStyleBackColor = true;
			this.chkHome.Visible = false;
			// 
			// cboCountry
			// 
			this.cboCountry.AssociatedLabel = this.lblCountry;
			this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountry.FormattingEnabled = true;
			this.cboCountry.IsDirty = false;
			this.cboCountry.Location = new System.Drawing.Point(67, 26);
			this.cboCountry.Name = "cboCountry";
			this.cboCountry.Required = true;
			this.cboCountry.Size = new System.Drawing.Size(134, 21);
			this.cboCountry.TabIndex = 2;
			// 
			// lblCountry
			// 
			this.lblCountry.AssociatedLabel = null;
			this.lblCountry.AutoSize = true;
			this.lblCountry.IsDataLabel = false;
			this.lblCountry.Location = new System.Drawing.Point(6, 29);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Required = false;
			this.lblCountry.Size = new System.Drawing.Size(46, 13);
			this.lblCountry.TabIndex = 39;
			this.lblCountry.Text = "Country:";
			// 
			// cboCounty
			// 
			this.cboCounty.AssociatedLabel = this.lblCounty;
			this.cboCounty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCounty.FormattingEnabled = true;
			this.cboCounty.IsDirty = false;
			this.cboCounty.Location = new System.Drawing.Point(67, 1);
			this.cboCounty.Name = "cboCounty";
			this.cboCounty.Required = false;
			this.cboCounty.Size = new System.Drawing.Size(134, 21);
			this.cboCounty.TabIndex = 1;
			// 
			// lblCounty
			// 
			this.lblCounty.AssociatedLabel = null;
			this.lblCounty.IsDataLabel = false;
			this.lblCounty.Location = new System.Drawing.Point(6, 4);
			this.lblCounty.Name = "lblCounty";
			this.lblCounty.Required = false;
			this.lblCounty.Size = new System.Drawing.Size(45, 15);
			this.lblCounty.TabIndex = 34;
			this.lblCounty.Text = "County:";
			// 
			// txtZip
			// 
			this.txtZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtZip.AssociatedLabel = this.lblZip;
			this.txtZip.Attributes.AcceptsTab = false;
			this.txtZip.Attributes.AutoCompleteCollection = null;
			this.txtZip.Attributes.AutoTrim = false;
			this.txtZip.Attributes.TildeIsApostrophe = false;
			this.txtZip.Attributes.ToUpper = true;
			this.txtZip.HiddenText = "";
			this.txtZip.IsDirty = false;
			this.txtZip.Location = new System.Drawing.Point(67, 51);
			this.txtZip.MaskString = "#####-####";
			this.txtZip.MaxLength = 10;
			this.txtZip.Name = "txtZip";
			this.txtZip.Required = false;
			this.txtZip.ShowCutCopyPasteContextMenu = false;
			this.txtZip.Size = new System.Drawing.Size(134, 20);
			this.txtZip.TabIndex = 3;
			this.txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Alpha_Numeric_And_Dash;
			this.txtZip.UnderlineYOffset = 0;
			// 
			// lblZip
			// 
			this.lblZip.AssociatedLabel = null;
			this.lblZip.IsDataLabel = false;
			this.lblZip.Location = new System.Drawing.Point(5, 54);
			this.lblZip.Name = "lblZip";
			this.lblZip.Required = false;
			this.lblZip.Size = new System.Drawing.Size(56, 15);
			this.lblZip.TabIndex = 32;
			this.lblZip.Text = "Zip Code:";
			// 
			// pnlDetailsLeftBottomLeft
			// 
			this.pnlDetailsLeftBottomLeft.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailsLeftBottomLeft.CanGrowHorizontally = true;
			this.pnlDetailsLeftBottomLeft.CanGrowVertically = false;
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.cboState);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.txtPhone);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.lblPhone);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.lblFax);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.lblCity);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.txtCity);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.lblState);
			this.pnlDetailsLeftBottomLeft.Controls.Add(this.txtFax);
			this.pnlDetailsLeftBottomLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlDetailsLeftBottomLeft.FixedHeight = 0;
			this.pnlDetailsLeftBottomLeft.FixedWidth = 0;
			this.pnlDetailsLeftBottomLeft.HeightFactor = 1;
			this.pnlDetailsLeftBottomLeft.ID = "pnlDetailsLeftBottomLeft";
			this.pnlDetailsLeftBottomLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlDetailsLeftBottomLeft.Name = "pnlDetailsLeftBottomLeft";
			this.pnlDetailsLeftBottomLeft.Size = new System.Drawing.Size(306, 98);
			this.pnlDetailsLeftBottomLeft.TabIndex = 5;
			this.pnlDetailsLeftBottomLeft.UniqueID = null;
			this.pnlDetailsLeftBottomLeft.WidthFactor = 0.69;
			// 
			// cboState
			// 
			this.cboState.AssociatedLabel = this.lblState;
			this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboState.FormattingEnabled = true;
			this.cboState.IsDirty = false;
			this.cboState.Location = new System.Drawing.Point(116, 24);
			this.cboState.Name = "cboState";
			this.cboState.Required = true;
			this.cboState.Size = new System.Drawing.Size(171, 21);
			this.cboState.TabIndex = 2;
			// 
			// lblState
			// 
			this.lblState.AssociatedLabel = null;
			this.lblState.IsDataLabel = false;
			this.lblState.Location = new System.Drawing.Point(13, 27);
			this.lblState.Name = "lblState";
			this.lblState.Required = false;
			this.lblState.Size = new System.Drawing.Size(43, 15);
			this.lblState.TabIndex = 31;
			this.lblState.Text = "State:";
			// 
			// txtPhone
			// 
			this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPhone.AssociatedLabel = this.lblPhone;
			this.txtPhone.Attributes.AcceptsTab = false;
			this.txtPhone.Attributes.AutoCompleteCollection = null;
			this.txtPhone.Attributes.AutoTrim = false;
			this.txtPhone.Attributes.TildeIsApostrophe = false;
			this.txtPhone.Attributes.ToUpper = true;
			this.txtPhone.HiddenText = "";
			this.txtPhone.IsDirty = false;
			this.txtPhone.Location = new System.Drawing.Point(116, 48);
			this.txtPhone.MaskString = "(###) ###-#### x####";
			this.txtPhone.MaxLength = 10;
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Required = false;
			this.txtPhone.ShowCutCopyPasteContextMenu = false;
			this.txtPhone.Size = new System.Drawing.Size(171, 20);
			this.txtPhone.TabIndex = 3;
			this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Number;
			this.txtPhone.UnderlineYOffset = 0;
			// 
			// lblPhone
			// 
			this.lblPhone.AssociatedLabel = null;
			this.lblPhone.IsDataLabel = false;
			this.lblPhone.Location = new System.Drawing.Point(14, 50);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Required = false;
			this.lblPhone.Size = new System.Drawing.Size(96, 15);
			this.lblPhone.TabIndex = 34;
			this.lblPhone.Text = "Phone Number:";
			// 
			// lblFax
			// 
			this.lblFax.AssociatedLabel = null;
			this.lblFax.IsDataLabel = false;
			this.lblFax.Location = new System.Drawing.Point(14, 73);
			this.lblFax.Name = "lblFax";
			this.lblFax.Required = false;
			this.lblFax.Size = new System.Drawing.Size(56, 15);
			this.lblFax.TabIndex = 37;
			this.lblFax.Text = "Fax:";
			// 
			// lblCity
			// 
			this.lblCity.AssociatedLabel = null;
			this.lblCity.IsDataLabel = false;
			this.lblCity.Location = new System.Drawing.Point(13, 4);
			this.lblCity.Name = "lblCity";
			this.lblCity.Required = false;
			this.lblCity.Size = new System.Drawing.Size(34, 15);
			this.lblCity.TabIndex = 33;
			this.lblCity.Text = "City:";
			// 
			// txtCity
			// 
			this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCity.AssociatedLabel = this.lblCity;
			this.txtCity.Attributes.AcceptsTab = false;
			this.txtCity.Attributes.AutoCompleteCollection = null;
			this.txtCity.Attributes.AutoTrim = false;
			this.txtCity.Attributes.TildeIsApostrophe = false;
			this.txtCity.Attributes.ToUpper = false;
			this.txtCity.HiddenText = "";
			this.txtCity.IsDirty = false;
			this.txtCity.Location = new System.Drawing.Point(116, 1);
			this.txtCity.Name = "txtCity";
			this.txtCity.Required = true;
			this.txtCity.ShowCutCopyPasteContextMenu = false;
			this.txtCity.Size = new System.Drawing.Size(171, 20);
			this.txtCity.TabIndex = 1;
			this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtCity.UnderlineYOffset = 0;
			// 
			// txtFax
			// 
			this.txtFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFax.AssociatedLabel = this.lblFax;
			this.txtFax.Attributes.AcceptsTab = false;
			this.txtFax.Attributes.AutoCompleteCollection = null;
			this.txtFax.Attributes.AutoTrim = false;
			this.txtFax.Attributes.TildeIsApostrophe = false;
			this.txtFax.Attributes.ToUpper = true;
			this.txtFax.HiddenText = "";
			this.txtFax.IsDirty = false;
			this.txtFax.Location = new System.Drawing.Point(116, 71);
			this.txtFax.MaskString = "(###) ###-#### x####";
			this.txtFax.MaxLength = 10;
			this.txtFax.Name = "txtFax";
			this.txtFax.Required = false;
			this.txtFax.ShowCutCopyPasteContextMenu = false;
			this.txtFax.Size = new System.Drawing.Size(171, 20);
			this.txtFax.TabIndex = 4;
			this.txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Number;
			this.txtFax.UnderlineYOffset = 0;
			// 
			// lblStreetAddress2
			// 
			this.lblStreetAddress2.AssociatedLabel = null;
			this.lblStreetAddress2.IsDataLabel = false;
			this.lblStreetAddress2.Location = new System.Drawing.Point(13, 59);
			this.lblStreetAddress2.Name = "lblStreetAddress2";
			this.lblStreetAddress2.Required = false;
			this.lblStreetAddress2.Size = new System.Drawing.Size(100, 15);
			this.lblStreetAddress2.TabIndex = 20;
			this.lblStreetAddress2.Text = "Street Address (2):";
			// 
			// lblStreetAddress1
			// 
			this.lblStreetAddress1.AssociatedLabel = null;
			this.lblStreetAddress1.IsDataLabel = false;
			this.lblStreetAddress1.Location = new System.Drawing.Point(13, 35);
			this.lblStreetAddress1.Name = "lblStreetAddress1";
			this.lblStreetAddress1.Required = false;
			this.lblStreetAddress1.Size = new System.Drawing.Size(97, 15);
			this.lblStreetAddress1.TabIndex = 19;
			this.lblStreetAddress1.Text = "Street Address:";
			// 
			// txtStreetAddress1
			// 
			this.txtStreetAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStreetAddress1.AssociatedLabel = this.lblStreetAddress1;
			this.txtStreetAddress1.Attributes.AcceptsTab = false;
			this.txtStreetAddress1.Attributes.AutoCompleteCollection = null;
			this.txtStreetAddress1.Attributes.AutoTrim = false;
			this.txtStreetAddress1.Attributes.TildeIsApostrophe = false;
			this.txtStreetAddress1.Attributes.ToUpper = false;
			this.txtStreetAddress1.HiddenText = "";
			this.txtStreetAddress1.IsDirty = false;
			this.txtStreetAddress1.Location = new System.Drawing.Point(116, 34);
			this.txtStreetAddress1.Name = "txtStreetAddress1";
			this.txtStreetAddress1.Required = true;
			this.txtStreetAddress1.ShowCutCopyPasteContextMenu = false;
			this.txtStreetAddress1.Size = new System.Drawing.Size(391, 20);
			this.txtStreetAddress1.TabIndex = 3;
			this.txtStreetAddress1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtStreetAddress1.UnderlineYOffset = 0;
			// 
			// txtStreetAddress2
			// 
			this.txtStreetAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStreetAddress2.AssociatedLabel = this.lblStreetAddress2;
			this.txtStreetAddress2.Attributes.AcceptsTab = false;
			this.txtStreetAddress2.Attributes.AutoCompleteCollection = null;
			this.txtStreetAddress2.Attributes.AutoTrim = false;
			this.txtStreetAddress2.Attributes.TildeIsApostrophe = false;
			this.txtStreetAddress2.Attributes.ToUpper = false;
			this.txtStreetAddress2.HiddenText = "";
			this.txtStreetAddress2.IsDirty = false;
			this.txtStreetAddress2.Location = new System.Drawing.Point(116, 58);
			this.txtStreetAddress2.Name = "txtStreetAddress2";
			this.txtStreetAddress2.Required = false;
			this.txtStreetAddress2.ShowCutCopyPasteContextMenu = false;
			this.txtStreetAddress2.Size = new System.Drawing.Size(391, 20);
			this.txtStreetAddress2.TabIndex = 4;
			this.txtStreetAddress2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtStreetAddress2.UnderlineYOffset = 0;
			// 
			// txtClinicName
			// 
			this.txtClinicName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtClinicName.AssociatedLabel = this.lblClinicName;
			this.txtClinicName.Attributes.AcceptsTab = false;
			this.txtClinicName.Attributes.AutoCompleteCollection = null;
			this.txtClinicName.Attributes.AutoTrim = false;
			this.txtClinicName.Attributes.TildeIsApostrophe = false;
			this.txtClinicName.Attributes.ToUpper = false;
			this.txtClinicName.HiddenText = "";
			this.txtClinicName.IsDirty = false;
			this.txtClinicName.Location = new System.Drawing.Point(116, 10);
			this.txtClinicName.Name = "txtClinicName";
			this.txtClinicName.Required = true;
			this.txtClinicName.ShowCutCopyPasteContextMenu = false;
			this.txtClinicName.Size = new System.Drawing.Size(391, 20);
			this.txtClinicName.TabIndex = 2;
			this.txtClinicName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtClinicName.UnderlineYOffset = 0;
			// 
			// lblClinicName
			// 
			this.lblClinicName.AssociatedLabel = null;
			this.lblClinicName.IsDataLabel = false;
			this.lblClinicName.Location = new System.Drawing.Point(13, 11);
			this.lblClinicName.Name = "lblClinicName";
			this.lblClinicName.Required = false;
			this.lblClinicName.Size = new System.Drawing.Size(100, 15);
			this.lblClinicName.TabIndex = 4;
			this.lblClinicName.Text = "Site Name:";
			// 
			// pnlDetailsRight
			// 
			this.pnlDetailsRight.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailsRight.CanGrowHorizontally = true;
			this.pnlDetailsRight.CanGrowVertically = false;
			this.pnlDetailsRight.Controls.Add(this.txtNpi);
			this.pnlDetailsRight.Controls.Add(this.lblNpi);
			this.pnlDetailsRight.Controls.Add(this.cboServiceMode);
			this.pnlDetailsRight.Controls.Add(this.txtClinicAbbreviation);
			this.pnlDetailsRight.Controls.Add(this.lblAbbreviation);
			this.pnlDetailsRight.Controls.Add(this.lblServiceMode);
			this.pnlDetailsRight.Controls.Add(this.txtPharmacistName);
			this.pnlDetailsRight.Controls.Add(this.txtDirectorName);
			this.pnlDetailsRight.Controls.Add(this.txtDoctorName);
			this.pnlDetailsRight.Controls.Add(this.lblPharmacist);
			this.pnlDetailsRight.Controls.Add(this.lblDirector);
			this.pnlDetailsRight.Controls.Add(this.lblDoctor);
			this.pnlDetailsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetailsRight.FixedHeight = 0;
			this.pnlDetailsRight.FixedWidth = 0;
			this.pnlDetailsRight.HeightFactor = 1;
			this.pnlDetailsRight.ID = "pnlDetailsRight";
			this.pnlDetailsRight.Location = new System.Drawing.Point(518, 0);
			this.pnlDetailsRight.Name = "pnlDetailsRight";
			this.pnlDetailsRight.Size = new System.Drawing.Size(250, 182);
			this.pnlDetailsRight.TabIndex = 7;
			this.pnlDetailsRight.UniqueID = null;
			this.pnlDetailsRight.WidthFactor = 0.33;
			// 
			// cboServiceMode
			// 
			this.cboServiceMode.AssociatedLabel = this.lblServiceMode;
			this.cboServiceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboServiceMode.FormattingEnabled = true;
			this.cboServiceMode.IsDirty = false;
			this.cboServiceMode.Location = new System.Drawing.Point(95, 37);
			this.cboServiceMode.Name = "cboServiceMode";
			this.cboServiceMode.Required = false;
			this.cboServiceMode.Size = new System.Drawing.Size(141, 21);
			this.cboServiceMode.TabIndex = 2;
			// 
			// lblServiceMode
			// 
			this.lblServiceMode.AssociatedLabel = null;
			this.lblServiceMode.IsDataLabel = false;
			this.lblServiceMode.Location = new System.Drawing.Point(8, 39);
			this.lblServiceMode.Name = "lblServiceMode";
			this.lblServiceMode.Required = false;
			this.lblServiceMode.Size = new System.Drawing.Size(80, 15);
			this.lblServiceMode.TabIndex = 23;
			this.lblServiceMode.Text = "Service Mode:";
			// 
			// txtClinicAbbreviation
			// 
			this.txtClinicAbbreviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtClinicAbbreviation.AssociatedLabel = this.lblAbbreviation;
			this.txtClinicAbbreviation.Attributes.AcceptsTab = false;
			this.txtClinicAbbreviation.Attributes.AutoCompleteCollection = null;
			this.txtClinicAbbreviation.Attributes.AutoTrim = false;
			this.txtClinicAbbreviation.Attributes.TildeIsApostrophe = false;
			this.txtClinicAbbreviation.Attributes.ToUpper = false;
			this.txtClinicAbbreviation.HiddenText = "";
			this.txtClinicAbbreviation.IsDirty = false;
			this.txtClinicAbbreviation.Location = new System.Drawing.Point(95, 11);
			this.txtClinicAbbreviation.Name = "txtClinicAbbreviation";
			this.txtClinicAbbreviation.Required = false;
			this.txtClinicAbbreviation.ShowCutCopyPasteContextMenu = false;
			this.txtClinicAbbreviation.Size = new System.Drawing.Size(141, 20);
			this.txtClinicAbbreviation.TabIndex = 1;
			this.txtClinicAbbreviation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtClinicAbbreviation.UnderlineYOffset = 0;
			// 
			// lblAbbreviation
			// 
			this.lblAbbreviation.AssociatedLabel = null;
			this.lblAbbreviation.IsDataLabel = false;
			this.lblAbbreviation.Location = new System.Drawing.Point(8, 14);
			this.lblAbbreviation.Name = "lblAbbreviation";
			this.lblAbbreviation.Required = false;
			this.lblAbbreviation.Size = new System.Drawing.Size(74, 15);
			this.lblAbbreviation.TabIndex = 26;
			this.lblAbbreviation.Text = "Abbreviation:";
			// 
			// txtPharmacistName
			// 
			this.txtPharmacistName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPharmacistName.AssociatedLabel = this.lblPharmacist;
			this.txtPharmacistName.Attributes.AcceptsTab = false;
			this.txtPharmacistName.Attributes.AutoCompleteCollection = null;
			this.txtPharmacistName.Attributes.AutoTrim = false;
			this.txtPharmacistName.Attributes.TildeIsApostrophe = false;
			this.txtPharmacistName.Attributes.ToUpper = false;
			this.txtPharmacistName.HiddenText = "";
			this.txtPharmacistName.IsDirty = false;
			this.txtPharmacistName.Location = new System.Drawing.Point(95, 116);
			this.txtPharmacistName.Name = "txtPharmacistName";
			this.txtPharmacistName.Required = false;
			this.txtPharmacistName.ShowCutCopyPasteContextMenu = false;
			this.txtPharmacistName.Size = new System.Drawing.Size(141, 20);
			this.txtPharmacistName.TabIndex = 5;
			this.txtPharmacistName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtPharmacistName.UnderlineYOffset = 0;
			// 
			// lblPharmacist
			// 
			this.lblPharmacist.AssociatedLabel = null;
			this.lblPharmacist.IsDataLabel = false;
			this.lblPharmacist.Location = new System.Drawing.Point(7, 118);
			this.lblPharmacist.Name = "lblPharmacist";
			this.lblPharmacist.Required = false;
			this.lblPharmacist.Size = new System.Drawing.Size(78, 14);
			this.lblPharmacist.TabIndex = 8;
			this.lblPharmacist.Text = "Pharmacist:";
			// 
			// txtDirectorName
			// 
			this.txtDirectorName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDirectorName.AssociatedLabel = this.lblDirector;
			this.txtDirectorName.Attributes.AcceptsTab = false;
			this.txtDirectorName.Attributes.AutoCompleteCollection = null;
			this.txtDirectorName.Attributes.AutoTrim = false;
			this.txtDirectorName.Attributes.TildeIsApostrophe = false;
			this.txtDirectorName.Attributes.ToUpper = false;
			this.txtDirectorName.HiddenText = "";
			this.txtDirectorName.IsDirty = false;
			this.txtDirectorName.Location = new System.Drawing.Point(95, 90);
			this.txtDirectorName.Name = "txtDirectorName";
			this.txtDirectorName.Required = false;
			this.txtDirectorName.ShowCutCopyPasteContextMenu = false;
			this.txtDirectorName.Size = new System.Drawing.Size(141, 20);
			this.txtDirectorName.TabIndex = 4;
			this.txtDirectorName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtDirectorName.UnderlineYOffset = 0;
			// 
			// lblDirector
			// 
			this.lblDirector.AssociatedLabel = null;
			this.lblDirector.IsDataLabel = false;
			this.lblDirector.Location = new System.Drawing.Point(7, 90);
			this.lblDirector.Name = "lblDirector";
			this.lblDirector.Required = false;
			this.lblDirector.Size = new System.Drawing.Size(78, 17);
			this.lblDirector.TabIndex = 7;
			this.lblDirector.Text = "Site Director:";
			// 
			// txtDoctorName
			// 
			this.txtDoctorName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDoctorName.AssociatedLabel = this.lblDoctor;
			this.txtDoctorName.Attributes.AcceptsTab = false;
			this.txtDoctorName.Attributes.AutoCompleteCollection = null;
			this.txtDoctorName.Attributes.AutoTrim = false;
			this.txtDoctorName.Attributes.TildeIsApostrophe = false;
			this.txtDoctorName.Attributes.ToUpper = false;
			this.txtDoctorName.HiddenText = "";
			this.txtDoctorName.IsDirty = false;
			this.txtDoctorName.Location = new System.Drawing.Point(95, 64);
			this.txtDoctorName.Name = "txtDoctorName";
			this.txtDoctorName.Required = true;
			this.txtDoctorName.ShowCutCopyPasteContextMenu = false;
			this.txtDoctorName.Size = new System.Drawing.Size(141, 20);
			this.txtDoctorName.TabIndex = 3;
			this.txtDoctorName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtDoctorName.UnderlineYOffset = 0;
			// 
			// lblDoctor
			// 
			this.lblDoctor.AssociatedLabel = null;
			this.lblDoctor.IsDataLabel = false;
			this.lblDoctor.Location = new System.Drawing.Point(8, 63);
			this.lblDoctor.Name = "lblDoctor";
			this.lblDoctor.Required = false;
			this.lblDoctor.Size = new System.Drawing.Size(78, 11);
			this.lblDoctor.TabIndex = 6;
			this.lblDoctor.Text = "Doctor:";
			// 
			// lblNpi
			// 
			this.lblNpi.AssociatedLabel = null;
			this.lblNpi.IsDataLabel = false;
			this.lblNpi.Location = new System.Drawing.Point(8, 145);
			this.lblNpi.Name = "lblNpi";
			this.lblNpi.Required = false;
			this.lblNpi.Size = new System.Drawing.Size(78, 14);
			this.lblNpi.TabIndex = 27;
			this.lblNpi.Text = "NPI:";
			// 
			// txtNpi
			// 
			this.txtNpi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNpi.AssociatedLabel = this.lblPharmacist;
			this.txtNpi.Attributes.AcceptsTab = false;
			this.txtNpi.Attributes.AutoCompleteCollection = null;
			this.txtNpi.Attributes.AutoTrim = false;
			this.txtNpi.Attributes.TildeIsApostrophe = false;
			this.txtNpi.Attributes.ToUpper = false;
			this.txtNpi.HiddenText = "";
			this.txtNpi.IsDirty = false;
			this.txtNpi.Location = new System.Drawing.Point(95, 142);
			this.txtNpi.Name = "txtNpi";
			this.txtNpi.Required = false;
			this.txtNpi.ShowCutCopyPasteContextMenu = false;
			this.txtNpi.Size = new System.Drawing.Size(141, 20);
			this.txtNpi.TabIndex = 28;
			this.txtNpi.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AllCharacters;
			this.txtNpi.UnderlineYOffset = 0;
			// 
			// ClinicInformation
			// 
			this.Name = "ClinicInformation";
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
			this.pnlDetailBottom.ResumeLayout(false);
			this.pnlDetailsLeft.ResumeLayout(false);
			this.pnlDetailsLeftBottom.ResumeLayout(false);
			this.pnlDetailsLeftBottomRight.ResumeLayout(false);
			this.pnlDetailsLeftBottomRight.PerformLayout();
			this.pnlDetailsLeftBottomLeft.ResumeLayout(false);
			this.pnlDetailsRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Member order fixes the columnInfo slot for each column. It is separate from display
        /// order (columnDisplayIndex) and parameter order (columnSaveIndex).
        /// </summary>
        private enum gridColumns
		{
			/// <summary>
			/// Slot 0. The Int16 casts in InitForm turn these members into array indexes 0 to 26.
			/// </summary>
			colID,
			/// <summary>
			/// Slot 1 but save parameter 21. Moving a member changes its slot, not its parameter
			/// position.
			/// </summary>
			colSiteID,
			colSiteName,
			colSiteAbbreviation,
			colSiteAddressID,			
			colGroupID,
			colDoctorName,
			colDirectorName,
			colPharmacistName,
			colServiceModeID,
			/// <summary>
			/// Slot 10, save parameter 5.
			/// </summary>
			colAdditionalInfo,
			colStreetAddress1,
			colStreetAddress2,
			colCity,
			colState,
			colZip,
			colPhone,
			colFax,
			colCountyCodeID,
			colCountryCodeID,
			/// <summary>
			/// Slots 20 to 22 hold the three address string columns, which have no parameter.
			/// </summary>
			colAddressString1,
            colAddressString2,
            colAddressString3,
            /// <summary>
            /// Slot 23, the home flag, which is save parameter 20.
            /// </summary>
            colIsHome,
            colCompanyId,
            colModifiedBy,	
            /// <summary>
            /// Slot 26, the last one. A member added after it needs gridColumnCount raised to 28
            /// and a matching columnInfo block in InitForm.
            /// </summary>
            colNPI
		};

		#region overrides
		/// <summary>
		/// Runs two checks on the current row before deleting through the base handler: an in-use
		/// lookup through is_site_inuse_p, then the home_clinic flag. Errors are shown with
		/// Error.Show rather than rethrown.
		/// </summary>
		protected override void btnDelete_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnDelete_Click";

			// Convert.ToBoolean turns a null home_clinic value into false, so such a row passes
			// the home check and can be deleted.
			try
			{	
				// site_id is read from the grid cell, not from a bound control, because colSiteID
				// has no bindable control. If no row is current, the cast yields null and the
				// Cells access throws, which the general catch reports.
				object siteID = ((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["site_id"].Value;
                // Any nonzero @is_inuse counts as in use. The async lookup runs on a thread-pool
                // thread and .Result blocks the UI until it returns. A failure arrives wrapped in
                // an AggregateException and is handled by the last catch.
                bool siteInuse = Convert.ToInt32(Task.Run(async () => { return await RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_site_inuse_p", siteID, 0) ; }).Result["@is_inuse"].Value) != 0 ;
		
				// The in-use test comes before the home test, so a home site that is also in use
				// shows the in-use message.
				if (siteInuse)
				{
					// Shown without calling the base delete, so nothing is removed.
					MessageBox.Show("This site is in use on a patient profile and/or a guest dose schedule so it cannot be deleted.", "Site is in use");
				}
				else if(!Convert.ToBoolean(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["home_clinic"].Value))
					base.btnDelete_Click (sender, e);
				else
					MessageBox.Show("You may not delete the home site.", "Home site cannot be deleted.");
			}
			catch(TortaraException TortaraExp)
			{
				// Handlers end here. The exception gains this method on its call stack and is
				// displayed, not rethrown.
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(TortaraExp);
			}
			catch(SqlException SqlExcep)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Refuses the save when chkHome is checked and another loaded row already has home_clinic
		/// set; otherwise the base save runs. In both cases it then rebuilds the application's
		/// SiteList, so the refresh also runs after a refused save.
		/// </summary>
		protected override void btnSave_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "";

			try
			{
				// Example: three rows are loaded, row B is current with its flag checked, and row
				// A is also home. The loop finds A, this becomes true, and the save is refused.
				bool isHomeClinicDefined = false;

				// The scan runs only when the row being saved carries the home flag. If it
				// doesn't, isHomeClinicDefined stays false and the save goes ahead.
				if(chkHome.Checked)
				{
					foreach(Xceed.Grid.DataRow dr in this.grdDetails.DataRows)
					{
						// The reference comparison leaves out the row being saved, so re-saving
						// the existing home site is not refused. The check only covers rows
						// currently loaded in the grid.
						if (Convert.ToBoolean(dr.Cells["home_clinic"].Value) && (object)dr != (object)this.grdDetails.CurrentRow )
						{
							// The loop does not stop at the first match; the result is the same
							// either way.
							isHomeClinicDefined = true;
						}
					}
				}

				if(isHomeClinicDefined)
				{
					// No save happens on this path, and the details are left as entered.
					MessageBox.Show("There is already a home clinic defined in the list.\n", "Home clinic already exists");
				}
				else
				{
					base.btnSave_Click (sender, e);					
				}

				//Refresh the user active sites since sites might have been added/removed.
				Tortara.Framework.WebAPI.Core.Shared.SiteCollection userActiveSites = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites;
				// The new SiteList is built from the server and the current security access
				// collection. The user active sites captured just before are carried across, so
				// that selection is kept.
				Tortara.Framework.Common.Forms.SiteList refreshedSites = new SiteList(MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection);
				refreshedSites.UserActiveSites = userActiveSites;
				((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList = refreshedSites;
			}
			catch(TortaraException TortaraExp)
			{
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(TortaraExp);
			}
			catch(SqlException SqlExcep)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Reads home_clinic from the current grid row, so a row must be current. With none, the
		/// cast gives null, the Cells access throws, and the last catch shows the error.
		/// </summary>
		protected override void btnEdit_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click";

			try	
			{	
				// Only the home site needs the (7, 21) permission to edit. Other rows go straight
				// to the base edit.
				if (Convert.ToBoolean(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["home_clinic"].Value) && !((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 21))
					MessageBox.Show("You do not have security to edit the home site.", "Insufficent permissions");
				else
				{
					base.btnEdit_Click (sender, e);		
					// This is set after the base call so it has the last word on the checkbox
					// state. chkHome is never enabled anywhere in this class.
					chkHome.Enabled =false;
					// Focus goes to the site name field once the base edit has run.
					txtClinicName.Focus();
				}
			}
			catch(TortaraException TortaraExp)
			{
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(TortaraExp);
			}
			catch(SqlException SqlExcep)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Starts a new row through the base handler, then keeps chkHome disabled and moves focus
		/// to the site name. Unlike Edit and Delete, it has no home or permission check.
		/// </summary>
		protected override void btnNew_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";

			try
			{	
				base.btnNew_Click (sender, e);
				// This is set after the base call for the same reason as in btnEdit_Click.
				chkHome.Enabled =false;
				txtClinicName.Focus();
			}
			catch(TortaraException TortaraExp)
			{
				// Same reporting pattern as the other button handlers, naming btnNew_Click.
				TortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(TortaraExp);
			}
			catch(SqlException SqlExcep)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlExcep));
			}
			catch (Exception exc)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}
	
		#endregion
	}
}
