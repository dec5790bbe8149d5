/*
 * Maintains supplier records (name, abbreviation, contact, address, phone, fax, notes and a
 * default flag) on a form that pairs grdDetails with a details panel, built on BaseNewEditForm.
 * The constructor only builds controls. Either Display overload then hides pnlMain, shows the
 * form, and calls InitForm, LoadListsAndCombos, the inherited RetrieveData and InitGrid, in that
 * order. InitForm picks input masks from the RegionVersion preference and fills columnInfo, which
 * ties each column to its database name, grid slot, bound control and stored-procedure parameter.
 * ValidateDetails rejects a second default supplier. The non-designer methods push a call-stack
 * entry onto TortaraExceptions and wrap all other exceptions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for InventorySuppliers.
	/// </summary>
	public class InventorySuppliers : BaseNewEditForm, ISolsalioForm
	{
		// Member Declarations.
		string CLASS_NAME = "InventorySuppliers";

		/// <summary>
		/// lblSupplierName is set as the AssociatedLabel of txtSupplierDesc in InitializeComponent,
		/// and lblSupplierAbbreviation as that of txtAbbreviation; lblContactName is not linked,
		/// since txtContact's AssociatedLabel is left null.
		/// </summary>
		private NLabel lblSupplierName;
		private NLabel lblContactName;
		private NLabel lblSupplierAbbreviation;

		/// <summary>
		/// The member order fixes each column's slot in columnInfo. It is independent of both the
		/// display index and the save index.
		/// </summary>
		private enum gridColumns
		{
			/// <summary>
			/// Each member's integer value, from 0 for colID to 13 for colModifiedBy, is cast to
			/// int and used as the columnInfo index, so the 14 members line up with
			/// gridColumnCount.
			/// </summary>
			colID,
			colSupplierName,
			colSupplierAbbreviation,
			colContactName,
			colIsDefaultSupplier,
			colStreetAddress1,
			colStreetAddress2,
			colCity,
			colState,
			colZip,
			colPhone,
			colFax,
			colAdditionalInfo,
			/// <summary>
			/// Last member, value 13; a member added after it would take index 14 and need
			/// gridColumnCount raised to 15.
			/// </summary>
			colModifiedBy

		};

		/// <summary>
		/// cboState uses the DropDownList style, so only listed items can be chosen; its
		/// SelectedValue, not its displayed text, is what binds to the state column.
		/// </summary>
		private NStandardCombo cboState;
		private NLabel lblState;
		private NSimpleTextBox txtCity;
		private NLabel lblCity;
		private NSimpleTextBox txtStreetAddress2;
		private NLabel lblStreetAddress2;
		private NSimpleTextBox txtStreetAddress1;
		private NLabel lblStreetAddress1;
		private NSimpleTextBox txtAdditionalInfo;
		private NLabel lblAdditionalInfo;
		/// <summary>
		/// Bound through its Checked property rather than Text, and read directly by
		/// ValidateDetails when deciding whether to run the default-supplier scan.
		/// </summary>
		private NCheckBox chkIsDefaultSupplier;
		/// <summary>
		/// The three masked boxes start with the masks set in InitializeComponent; InitForm may
		/// replace their Type and MaskString before any data is bound.
		/// </summary>
		private NMaskedTextBox mtxtFax;
		private NLabel lblFax;
		private NMaskedTextBox mtxtPhone;
		private NLabel lblPhone;
		private NMaskedTextBox mtxtZip;
		private NLabel lblZip;
		private NSimpleTextBox txtSupplierDesc;
		private NSimpleTextBox txtContact;
		private NSimpleTextBox txtAbbreviation;
		/// <summary>
		/// Holds the RegionVersion preference read in InitForm. Only the values 2 and 3 change the
		/// masks.
		/// </summary>
		private int _RegionMode;
		

      /// <summary>
      /// Only builds the designer controls. Masks, bindings and data are set up when Display calls
      /// InitForm.
      /// </summary>
      public InventorySuppliers()
			{
			   // This call is required by the Windows.
			    InitializeComponent();
			}

		/// <summary>
		/// Implement necessary stuff, like, specify stored procedure names,
		/// assign grid columns to respective data binding controls(ex : textbox),
		/// specify column save sequences etc etc.
		/// </summary>
      protected override void InitForm()
      {
         // Passed to the CallStack push or the wrapping TortaraException, so a failure anywhere in
         // setup names this method.
         const string METHOD_NAME = "InitForm()";

         // The whole setup, including the final base.InitForm call, sits in one try, so a failure
         // in the inherited setup reaches the same handlers as one here.
         try
         {
            // Also set at the start of both Display overloads, before InitForm runs.
            base.IsDeleteAuditAware = true;

            //Turn Off Group By Box
            groupByRow1.Visible = false;

            // Read on every InitForm call, so a changed RegionVersion preference takes effect the
            // next time the form is displayed.
            _RegionMode = (MainSDIForm.appObject as App).Preferences.GetIntPreference("RegionVersion");

            // Any value other than 2 or 3 keeps the designer masks: US phone/fax "(###) ###-####
            // x####" and US zip "#####-####".
            if (_RegionMode == 2)
            {
               // Mode 2 uses the CAN phone mask for both phone and fax. It removes the zip mask
               // entirely, so postal codes are saved as typed.
               mtxtFax.Type = NMaskedTextBox.MaskType.PhoneMaskIntlCAN;
               mtxtPhone.Type = NMaskedTextBox.MaskType.PhoneMaskIntlCAN;
               mtxtZip.Type = NMaskedTextBox.MaskType.NoMask;
               // The MaskString is cleared as well as the Type, so no leftover "#####-####"
               // pattern still applies to the box.
               mtxtZip.MaskString = "";                              
            }
            else if (_RegionMode == 3)
            {
               // Mode 3 removes every mask, so phone, fax and zip are all free text up to their
               // 500-character parameters.
               mtxtPhone.Type = NMaskedTextBox.MaskType.NoMask;
               mtxtPhone.MaskString = "";
               mtxtFax.Type = NMaskedTextBox.MaskType.NoMask;
               mtxtFax.MaskString = "";
               mtxtZip.Type = NMaskedTextBox.MaskType.NoMask;
               mtxtZip.MaskString = "";  
            }

            // The rows this procedure returns must include every columnDBName set below.
            // ValidateDetails, for one, reads the is_default_supplier cell by name from each grid
            // row.
            commandObjects.cmdSelectProc = "inv_supplier_information_retrieve_p";
            // Insert and update call the same procedure. The procedure is left to tell a new row
            // from an existing one, using the @id passed first.
            commandObjects.cmdInsertProc = "inv_supplier_information_save_p";
            commandObjects.cmdUpdateProc = "inv_supplier_information_save_p";
            // colID is the only entry in this form that sets columnDeleteIndex.
            commandObjects.cmdDeleteProc = "inv_supplier_information_delete_p";

            // Must equal the number of gridColumns members, 14, because each entry below is
            // indexed by casting an enum member. Adding a member without raising this count throws
            // IndexOutOfRange.
            gridColumnCount = 14;
            // Entries are set field by field after the array is created, so any field not assigned
            // keeps its default value. For example, colState never sets columnLabel.
            columnInfo = new ColumnInfo[gridColumnCount];

            // Maps enum slot 0 to the id column; with width 0 and columnVisible false it never
            // shows in the grid.
            columnInfo[(int)gridColumns.colID].columnDBName = "id";
            columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
            columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
            // Every hidden column below also uses display index 0, the same as this one; only the
            // four visible columns use 1 to 4.
            columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colID].columnLabel = "ID";
            columnInfo[(int)gridColumns.colID].columnVisible = false;
            columnInfo[(int)gridColumns.colID].bindableControl = null;
            columnInfo[(int)gridColumns.colID].bindableProperty = "";
            columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
            // InputOutput lets the shared save procedure hand back the id of a newly inserted row.
            // The ID column is marked auto-increment and is never bound to a control.
            columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
            // Size 0 is left for an Int parameter because ADO.NET ignores Size for fixed-length
            // types such as SqlDbType.Int.
            columnInfo[(int)gridColumns.colID].parameterSize = 0;
            columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
            // Column 1 in both save and delete, so @id leads every parameter list.
            columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
            columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;


            // Supplier name is the first visible grid column, at display index 1.
            columnInfo[(int)gridColumns.colSupplierName].columnDBName = "supplier_name";
            columnInfo[(int)gridColumns.colSupplierName].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colSupplierName].columnDisplayIndex = 1;
            columnInfo[(int)gridColumns.colSupplierName].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colSupplierName].columnDisplayWidthPercent = 100;
            columnInfo[(int)gridColumns.colSupplierName].columnLabel = "Supplier Name";
            columnInfo[(int)gridColumns.colSupplierName].columnVisible = true;
            // Supplier name is the only field the designer marks Required. It is also the only
            // column besides contact name that is given a width percent, so these two share the
            // visible grid width.
            columnInfo[(int)gridColumns.colSupplierName].bindableControl = txtSupplierDesc;
            columnInfo[(int)gridColumns.colSupplierName].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colSupplierName].bindableDBParameter = "@supplier_name";
            columnInfo[(int)gridColumns.colSupplierName].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colSupplierName].parameterSize = 500;
            columnInfo[(int)gridColumns.colSupplierName].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colSupplierName].columnSaveIndex = 2;


            // Abbreviation is visible at display index 2, but with a width percent of 0 it does
            // not take part in the percent-based sharing of grid width.
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnDBName = "supplier_abbreviation";
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnDisplayIndex = 2;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnLabel = "Abbreviation";
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnVisible = true;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].bindableControl = txtAbbreviation;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colSupplierAbbreviation].bindableDBParameter = "@supplier_abbreviation";
            columnInfo[(int)gridColumns.colSupplierAbbreviation].parameterDirection = ParameterDirection.Input;
            // Size 500 is the common size for the short text fields: name, abbreviation, contact,
            // city, zip, phone and fax all use it.
            columnInfo[(int)gridColumns.colSupplierAbbreviation].parameterSize = 500;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colSupplierAbbreviation].columnSaveIndex = 3;


            // Contact name is visible at display index 3.
            columnInfo[(int)gridColumns.colContactName].columnDBName = "contact_name";
            columnInfo[(int)gridColumns.colContactName].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colContactName].columnDisplayIndex = 3;
            columnInfo[(int)gridColumns.colContactName].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colContactName].columnDisplayWidthPercent = 100;
            columnInfo[(int)gridColumns.colContactName].columnLabel = "Contact Name";
            columnInfo[(int)gridColumns.colContactName].columnVisible = true;
            columnInfo[(int)gridColumns.colContactName].bindableControl = txtContact;
            columnInfo[(int)gridColumns.colContactName].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colContactName].bindableDBParameter = "@contact_name";
            columnInfo[(int)gridColumns.colContactName].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colContactName].parameterSize = 500;
            columnInfo[(int)gridColumns.colContactName].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colContactName].columnSaveIndex = 4;

            // columnPrimaryKey is never set for this entry. ColumnInfo must be a value type, since
            // fields are assigned straight onto elements of a fresh array, so the unset flag stays
            // false.
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnDBName = "is_default_supplier";
            // Visible at display index 4, so the default flag is the last of the four columns
            // shown in the grid.
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnVisible = true;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnDisplayIndex = 4;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnLabel = "Default Supplier";
            columnInfo[(int)gridColumns.colIsDefaultSupplier].bindableControl = chkIsDefaultSupplier;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].bindableProperty = "Checked";
            columnInfo[(int)gridColumns.colIsDefaultSupplier].bindableDBParameter = "@is_default_supplier";
            columnInfo[(int)gridColumns.colIsDefaultSupplier].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].parameterSize = 500;
            columnInfo[(int)gridColumns.colIsDefaultSupplier].parameterType = SqlDbType.Bit;
            // Save index 14 puts this parameter last in the save call, after @modified_by at 13,
            // even though the column is fourth on screen. The order follows columnSaveIndex, not
            // the enum or the display index.
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnSaveIndex = 14;
            // Special type 1 is paired with columnDefaultValue. The same pairing is used for
            // modified_by below.
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnSpecialType = 1;
            // Given as the string "False" to match the string defaults the base form takes. This
            // default pairs with the Bit parameter type.
            columnInfo[(int)gridColumns.colIsDefaultSupplier].columnDefaultValue = "False";

            columnInfo[(int)gridColumns.colStreetAddress1].columnDBName = "street_address1";
            columnInfo[(int)gridColumns.colStreetAddress1].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colStreetAddress1].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colStreetAddress1].columnLabel = "StreetAddress1";
            columnInfo[(int)gridColumns.colStreetAddress1].columnVisible = false;
            columnInfo[(int)gridColumns.colStreetAddress1].bindableControl = txtStreetAddress1;
            columnInfo[(int)gridColumns.colStreetAddress1].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colStreetAddress1].bindableDBParameter = "@street_address1";
            columnInfo[(int)gridColumns.colStreetAddress1].parameterDirection = ParameterDirection.Input;
            // Both street-address lines use size 4000, larger than any other text field except the
            // notes.
            columnInfo[(int)gridColumns.colStreetAddress1].parameterSize = 4000;
            columnInfo[(int)gridColumns.colStreetAddress1].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colStreetAddress1].columnSaveIndex = 5;

            
            // columnPrimaryKey is not set here either, so it keeps the value type's default of
            // false.
            columnInfo[(int)gridColumns.colStreetAddress2].columnDBName = "street_address2";
            columnInfo[(int)gridColumns.colStreetAddress2].columnVisible = false;
            columnInfo[(int)gridColumns.colStreetAddress2].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colStreetAddress2].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colStreetAddress2].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colStreetAddress2].columnLabel = "StreetAddress2";
            columnInfo[(int)gridColumns.colStreetAddress2].bindableControl = txtStreetAddress2;
            columnInfo[(int)gridColumns.colStreetAddress2].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colStreetAddress2].bindableDBParameter = "@street_address2";
            // System.Data.ParameterDirection and System.Data.SqlDbType name the same types as the
            // short forms used above; the using directive for System.Data makes them
            // interchangeable.
            columnInfo[(int)gridColumns.colStreetAddress2].parameterDirection =  System.Data.ParameterDirection.Input;
            columnInfo[(int)gridColumns.colStreetAddress2].parameterSize = 4000; 
            columnInfo[(int)gridColumns.colStreetAddress2].parameterType = System.Data.SqlDbType.VarChar; 
            columnInfo[(int)gridColumns.colStreetAddress2].columnSaveIndex = 6;

            // City is hidden in the grid, bound to txtCity and saved seventh.
            columnInfo[(int)gridColumns.colCity].columnDBName = "city";
            columnInfo[(int)gridColumns.colCity].columnVisible = false;
            columnInfo[(int)gridColumns.colCity].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colCity].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colCity].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colCity].columnLabel = "City";
            columnInfo[(int)gridColumns.colCity].bindableControl = txtCity;
            columnInfo[(int)gridColumns.colCity].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colCity].bindableDBParameter = "@city";
            columnInfo[(int)gridColumns.colCity].parameterDirection =  System.Data.ParameterDirection.Input;
            columnInfo[(int)gridColumns.colCity].parameterSize = 500; 
            columnInfo[(int)gridColumns.colCity].parameterType = System.Data.SqlDbType.VarChar; 
            columnInfo[(int)gridColumns.colCity].columnSaveIndex = 7;

            // The state column sets neither columnPrimaryKey nor columnLabel, so both keep their
            // default values.
            columnInfo[(int)gridColumns.colState].columnDBName = "state";
            columnInfo[(int)gridColumns.colState].columnVisible = false;
            columnInfo[(int)gridColumns.colState].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colState].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colState].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colState].bindableControl = cboState;
            // Binding SelectedValue means the stored state_code selects the matching combo item; a
            // code with no matching item in the list leaves no item selected.
            columnInfo[(int)gridColumns.colState].bindableProperty = "SelectedValue";
            columnInfo[(int)gridColumns.colState].parameterDirection =  System.Data.ParameterDirection.Input;
            // Size 50 bounds the state code sent through @state, which is far smaller than the 500
            // used for the other address text.
            columnInfo[(int)gridColumns.colState].parameterSize = 50; 
            columnInfo[(int)gridColumns.colState].parameterType = System.Data.SqlDbType.VarChar;
            // Field assignments on an entry are independent, so setting bindableDBParameter after
            // the type and size gives the same result as the other entries' order.
            columnInfo[(int)gridColumns.colState].bindableDBParameter = "@state";
            columnInfo[(int)gridColumns.colState].columnSaveIndex = 8;


            // Zip is hidden in the grid; its bound box's mask depends on _RegionMode, but the
            // saved parameter size stays 500 in every mode.
            columnInfo[(int)gridColumns.colZip].columnDBName = "zip";
            columnInfo[(int)gridColumns.colZip].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colZip].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colZip].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colZip].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colZip].columnLabel = "Zip";
            columnInfo[(int)gridColumns.colZip].columnVisible = false;
            columnInfo[(int)gridColumns.colZip].bindableControl = mtxtZip;
            columnInfo[(int)gridColumns.colZip].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colZip].bindableDBParameter = "@zip";
            columnInfo[(int)gridColumns.colZip].parameterDirection =  System.Data.ParameterDirection.Input;
            columnInfo[(int)gridColumns.colZip].parameterSize = 500; 
            columnInfo[(int)gridColumns.colZip].parameterType = System.Data.SqlDbType.VarChar; 
            columnInfo[(int)gridColumns.colZip].columnSaveIndex = 9;

            // Phone is hidden in the grid and saved tenth through @phone, whatever mask InitForm
            // left on mtxtPhone.
            columnInfo[(int)gridColumns.colPhone].columnDBName = "phone";
            columnInfo[(int)gridColumns.colPhone].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colPhone].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colPhone].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colPhone].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colPhone].columnLabel = "Phone";
            columnInfo[(int)gridColumns.colPhone].columnVisible = false;
            columnInfo[(int)gridColumns.colPhone].bindableControl = mtxtPhone;
            columnInfo[(int)gridColumns.colPhone].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colPhone].bindableDBParameter = "@phone";
            columnInfo[(int)gridColumns.colPhone].parameterDirection =  System.Data.ParameterDirection.Input;
            columnInfo[(int)gridColumns.colPhone].parameterSize = 500; 
            columnInfo[(int)gridColumns.colPhone].parameterType = System.Data.SqlDbType.VarChar; 
            columnInfo[(int)gridColumns.colPhone].columnSaveIndex = 10;


            // Fax follows the same pattern as phone, saved eleventh through @fax.
            columnInfo[(int)gridColumns.colFax].columnDBName = "fax";
            columnInfo[(int)gridColumns.colFax].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colFax].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colFax].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colFax].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colFax].columnLabel = "Fax";
            columnInfo[(int)gridColumns.colFax].columnVisible = false;
            columnInfo[(int)gridColumns.colFax].bindableControl = mtxtFax;
            columnInfo[(int)gridColumns.colFax].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colFax].bindableDBParameter = "@fax";
            columnInfo[(int)gridColumns.colFax].parameterDirection =  System.Data.ParameterDirection.Input;
            columnInfo[(int)gridColumns.colFax].parameterSize = 500; 
            columnInfo[(int)gridColumns.colFax].parameterType = System.Data.SqlDbType.VarChar; 
            columnInfo[(int)gridColumns.colFax].columnSaveIndex = 11;


            // The notes column is hidden in the grid and saved twelfth.
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDBName = "additional_info";
            columnInfo[(int)gridColumns.colAdditionalInfo].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnLabel = "Additional Info";
            columnInfo[(int)gridColumns.colAdditionalInfo].columnVisible = false;
            columnInfo[(int)gridColumns.colAdditionalInfo].bindableControl = txtAdditionalInfo;
            columnInfo[(int)gridColumns.colAdditionalInfo].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colAdditionalInfo].bindableDBParameter = "@additional_info";
            columnInfo[(int)gridColumns.colAdditionalInfo].parameterDirection =  System.Data.ParameterDirection.Input;
            // Sized for long free-text notes, since the notes box accepts line breaks.
            columnInfo[(int)gridColumns.colAdditionalInfo].parameterSize = 100000; 
            columnInfo[(int)gridColumns.colAdditionalInfo].parameterType = System.Data.SqlDbType.VarChar; 
            columnInfo[(int)gridColumns.colAdditionalInfo].columnSaveIndex = 12;

            // columnDisplayWidth is never assigned for this entry, so it keeps its default of 0,
            // the same value the other hidden columns set explicitly.
            columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
            columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
            columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
            // Bound to the base form's hidden user-ID box rather than to a field the user can
            // edit.
            columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
            columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
            columnInfo[(int)gridColumns.colModifiedBy].parameterDirection =  System.Data.ParameterDirection.Input;
            columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 50; 
            columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.Int; 
            columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 13;
            columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
            // Defaults the modifying user to the logged-in user's ID, captured as text when
            // InitForm runs. It is bound through txtBaseUserID and sent as an Int, so the text
            // must stay numeric.
            columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = (MainSDIForm.appObject as App).UserID.ToString();

            // Runs last, so the base form sees the finished columnInfo array and command procedure
            // names.
            base.InitForm();
         }
            catch (TortaraException nex)
            {
               // Framework exceptions are rethrown with this method added to their call stack. SQL
               // and other exceptions are wrapped once in a new TortaraException, so they are
               // never wrapped twice on the way up.
               nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
               // Rethrows the same TortaraException object, so the entry pushed here and those
               // pushed by the Display caller build up on one CallStack.
               throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
               // The SqlException clause must come before the Exception clause, because C# rejects
               // a catch for a derived type placed after one for its base type.
               throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch(Exception ex)
            {
               // The original exception is passed as the last argument, so the wrapping
               // TortaraException carries it.
               throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
      }
			
		/// <summary>
		/// Overrides Display function in base class and implements
		/// params object[] version of it. This is second leg of
		/// Display functionality.
		/// </summary>
      public override void Display(params object[] arguments)
			      {


				// The name differs from the other overload's "Display()", so call-stack entries
				// show which overload failed.
				const string METHOD_NAME = "Display";

				try
				  {
                     // Set before InitForm runs, which sets the same flag again.
                     base.IsDeleteAuditAware = true;
            //We need to hide the form at this point to prevent the user from seeing the record numbers jumping around as the grid is displayed
            this.pnlMain.Visible = false;

            // The form is shown before it is initialised, with only pnlMain hidden while the grid
            // fills.
            this.Show( );

					  // InitForm must come first, because retrieval and grid setup both depend on
					  // columnInfo and the procedure names it sets.
					  this.InitForm();

					  // The states combo is filled before RetrieveData. That way the State
					  // column's SelectedValue binding has items to match when rows arrive.
					  this.LoadListsAndCombos(); 

					  // Depends on cmdSelectProc and columnInfo, both filled by the InitForm call
					  // above.
					  this.RetrieveData(); 

					  // The grid is set up after the data is retrieved.
					  this.InitGrid();
				  }
				  catch (TortaraException nex)
				  {
					  // Adds this overload's entry on top of whatever InitForm, LoadListsAndCombos
					  // or the inherited calls already pushed.
					  nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
					  throw nex;
				  }
				  catch (Microsoft.Data.SqlClient.SqlException sqlex)
				  {
                     // A SqlException raised by the inherited retrieval reaches this clause and is
                     // wrapped once.
                     throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
				  }
                    catch(Exception ex)
				  {
                     // Whichever clause throws, the finally block below still runs before the
                     // exception leaves, so pnlMain becomes visible again even when a step fails.
                     throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
				  }

                    finally
                    {
                        //Set the visibility at this point because we hid it earlier
                        this.pnlMain.Visible = true;
                    }
			      }
			
		/// <summary>
		/// Overrides Display function in the base class and implements
		/// params string[] version of it, which will be called from the LoadForm()
		/// of the form base class.
		/// This handles opening form with a record set.
		/// </summary>
      public override void Display(params string[] arguments)
			      {



				   // Identifies this overload in call stacks, with parentheses unlike the object[]
				   // overload's name.
				   const string METHOD_NAME = "Display()";

				   try
				   {
                      // Set before InitForm, as in the other overload.
                      base.IsDeleteAuditAware = true;
            //We need to hide the form at this point to prevent the user from seeing the record numbers jumping around as the grid is displayed
            this.pnlMain.Visible = false;



            // Shows the form while pnlMain is still hidden, the same sequence as the object[]
            // overload.
            this.Show( );
					  // Same order as the other overload: columns, combos, data, then grid.
					  this.InitForm();

					  this.LoadListsAndCombos(); 

					  // Runs only after LoadListsAndCombos has filled cboState, so bound State
					  // values find their combo items.
					  this.RetrieveData(); 

					  // Grid setup comes last, after data retrieval.
					  this.InitGrid();

				  }
					catch (TortaraException nex)
					{
					  // Same handling as the other overload, pushing this overload's own name.
					  nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
					  throw nex;
					}
					catch (Microsoft.Data.SqlClient.SqlException sqlex)
					{
					   // Wraps a SqlException from any step into one TortaraException.
					   throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
					}
                    catch(Exception ex)
					{
					   // Any other exception is wrapped the same way.
					   throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
					}

                    finally
                    {
                        //Set the visibility at this point because we hid it earlier
                        this.pnlMain.Visible = true;
                    }
			   }
			
		/// <summary>
		/// Creates the detail controls and adds them to pnlDetails, applying each one's layout and
		/// text from the form's resource file through ApplyResources. SuspendLayout and BeginInit
		/// at the start, matched by ResumeLayout and EndInit at the end, keep the panels and grid
		/// from laying out while properties change. It sets the starting US masks for zip, phone
		/// and fax, which InitForm may replace, and marks txtSupplierDesc Required. The constructor
		/// calls it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorySuppliers));
            this.lblSupplierName = new Tortara.Framework.Controls.NLabel();
            this.lblSupplierAbbreviation = new Tortara.Framework.Controls.NLabel();
            this.lblContactName = new Tortara.Framework.Controls.NLabel();
            this.lblStreetAddress1 = new Tortara.Framework.Controls.NLabel();
            this.txtStreetAddress1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblStreetAddress2 = new Tortara.Framework.Controls.NLabel();
            this.txtStreetAddress2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCity = new Tortara.Framework.Controls.NLabel();
            this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblState = new Tortara.Framework.Controls.NLabel();
            this.cboState = new Tortara.Framework.Controls.NStandardCombo();
            this.lblZip = new Tortara.Framework.Controls.NLabel();
            this.mtxtZip = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblPhone = new Tortara.Framework.Controls.NLabel();
            this.mtxtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblFax = new Tortara.Framework.Controls.NLabel();
            this.mtxtFax = new Tortara.Framework.Controls.NMaskedTextBox();
            this.chkIsDefaultSupplier = new Tortara.Framework.Controls.NCheckBox();
            this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
            this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtSupplierDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtAbbreviation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtContact = new Tortara.Framework.Controls.NSimpleTextBox();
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
            this.pnlTop.Font = null;
            this.mainToolTip.SetToolTip(this.pnlTop, resources.GetString("pnlTop.ToolTip"));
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
            this.pnlDetails.Controls.Add(this.txtContact);
            this.pnlDetails.Controls.Add(this.txtAbbreviation);
            this.pnlDetails.Controls.Add(this.txtSupplierDesc);
            this.pnlDetails.Controls.Add(this.txtAdditionalInfo);
            this.pnlDetails.Controls.Add(this.lblAdditionalInfo);
            this.pnlDetails.Controls.Add(this.chkIsDefaultSupplier);
            this.pnlDetails.Controls.Add(this.mtxtFax);
            this.pnlDetails.Controls.Add(this.lblFax);
            this.pnlDetails.Controls.Add(this.mtxtPhone);
            this.pnlDetails.Controls.Add(this.lblPhone);
            this.pnlDetails.Controls.Add(this.mtxtZip);
            this.pnlDetails.Controls.Add(this.lblZip);
            this.pnlDetails.Controls.Add(this.cboState);
            this.pnlDetails.Controls.Add(this.lblState);
            this.pnlDetails.Controls.Add(this.txtCity);
            this.pnlDetails.Controls.Add(this.lblCity);
            this.pnlDetails.Controls.Add(this.txtStreetAddress2);
            this.pnlDetails.Controls.Add(this.lblStreetAddress2);
            this.pnlDetails.Controls.Add(this.txtStreetAddress1);
            this.pnlDetails.Controls.Add(this.lblStreetAddress1);
            this.pnlDetails.Controls.Add(this.lblContactName);
            this.pnlDetails.Controls.Add(this.lblSupplierAbbreviation);
            this.pnlDetails.Controls.Add(this.lblSupplierName);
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
            // lblSupplierName
            // 
            this.lblSupplierName.AccessibleDescription = null;
            this.lblSupplierName.AccessibleName = null;
            resources.ApplyResources(this.lblSupplierName, "lblSupplierName");
            this.lblSupplierName.AssociatedLabel = null;
            this.lblSupplierName.Font = null;
            this.lblSupplierName.IsDataLabel = false;
            this.lblSupplierName.Name = "lblSupplierName";
            this.lblSupplierName.Required = false;
            this.mainToolTip.SetToolTip(this.lblSupplierName, resources.GetString("lblSupplierName.ToolTip"));
            // 
            // lblSupplierAbbreviation
            // 
            this.lblSupplierAbbreviation.AccessibleDescription = null;
            this.lblSupplierAbbreviation.AccessibleName = null;
            resources.ApplyResources(this.lblSupplierAbbreviation, "lblSupplierAbbreviation");
            this.lblSupplierAbbreviation.AssociatedLabel = null;
            this.lblSupplierAbbreviation.Font = null;
            this.lblSupplierAbbreviation.IsDataLabel = false;
            this.lblSupplierAbbreviation.Name = "lblSupplierAbbreviation";
            this.lblSupplierAbbreviation.Required = false;
            this.mainToolTip.SetToolTip(this.lblSupplierAbbreviation, resources.GetString("lblSupplierAbbreviation.ToolTip"));
            // 
            // lblContactName
            // 
            this.lblContactName.AccessibleDescription = null;
            this.lblContactName.AccessibleName = null;
            resources.ApplyResources(this.lblContactName, "lblContactName");
            this.lblContactName.AssociatedLabel = null;
            this.lblContactName.Font = null;
            this.lblContactName.IsDataLabel = false;
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Required = false;
            this.mainToolTip.SetToolTip(this.lblContactName, resources.GetString("lblContactName.ToolTip"));
            // 
            // lblStreetAddress1
            // 
            this.lblStreetAddress1.AccessibleDescription = null;
            this.lblStreetAddress1.AccessibleName = null;
            resources.ApplyResources(this.lblStreetAddress1, "lblStreetAddress1");
            this.lblStreetAddress1.AssociatedLabel = null;
            this.lblStreetAddress1.Font = null;
            this.lblStreetAddress1.IsDataLabel = false;
            this.lblStreetAddress1.Name = "lblStreetAddress1";
            this.lblStreetAddress1.Required = false;
            this.mainToolTip.SetToolTip(this.lblStreetAddress1, resources.GetString("lblStreetAddress1.ToolTip"));
            // 
            // txtStreetAddress1
            // 
            this.txtStreetAddress1.AccessibleDescription = null;
            this.txtStreetAddress1.AccessibleName = null;
            resources.ApplyResources(this.txtStreetAddress1, "txtStreetAddress1");
            this.txtStreetAddress1.AssociatedLabel = this.lblStreetAddress1;
            this.txtStreetAddress1.BackgroundImage = null;
            this.txtStreetAddress1.Font = null;
            this.txtStreetAddress1.HiddenText = "";
            this.txtStreetAddress1.IsDirty = false;
            this.txtStreetAddress1.Name = "txtStreetAddress1";
            this.txtStreetAddress1.Required = false;
            this.txtStreetAddress1.ShowCutCopyPasteContextMenu = false;
            this.txtStreetAddress1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtStreetAddress1, resources.GetString("txtStreetAddress1.ToolTip"));
            this.txtStreetAddress1.UnderlineYOffset = 0;
            // 
            // lblStreetAddress2
            // 
            this.lblStreetAddress2.AccessibleDescription = null;
            this.lblStreetAddress2.AccessibleName = null;
            resources.ApplyResources(this.lblStreetAddress2, "lblStreetAddress2");
            this.lblStreetAddress2.AssociatedLabel = null;
            this.lblStreetAddress2.Font = null;
            this.lblStreetAddress2.IsDataLabel = false;
            this.lblStreetAddress2.Name = "lblStreetAddress2";
            this.lblStreetAddress2.Required = false;
            this.mainToolTip.SetToolTip(this.lblStreetAddress2, resources.GetString("lblStreetAddress2.ToolTip"));
            // 
            // txtStreetAddress2
            // 
            this.txtStreetAddress2.AccessibleDescription = null;
            this.txtStreetAddress2.AccessibleName = null;
            resources.ApplyResources(this.txtStreetAddress2, "txtStreetAddress2");
            this.txtStreetAddress2.AssociatedLabel = this.lblStreetAddress2;
            this.txtStreetAddress2.BackgroundImage = null;
            this.txtStreetAddress2.Font = null;
            this.txtStreetAddress2.HiddenText = "";
            this.txtStreetAddress2.IsDirty = false;
            this.txtStreetAddress2.Name = "txtStreetAddress2";
            this.txtStreetAddress2.Required = false;
            this.txtStreetAddress2.ShowCutCopyPasteContextMenu = false;
            this.txtStreetAddress2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtStreetAddress2, resources.GetString("txtStreetAddress2.ToolTip"));
            this.txtStreetAddress2.UnderlineYOffset = 0;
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
            this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtCity, resources.GetString("txtCity.ToolTip"));
            this.txtCity.UnderlineYOffset = 0;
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
            // mtxtZip
            // 
            this.mtxtZip.AccessibleDescription = null;
            this.mtxtZip.AccessibleName = null;
            resources.ApplyResources(this.mtxtZip, "mtxtZip");
            this.mtxtZip.AssociatedLabel = this.lblZip;
            this.mtxtZip.BackgroundImage = null;
            this.mtxtZip.Font = null;
            this.mtxtZip.HiddenText = "";
            this.mtxtZip.IsDirty = false;
            this.mtxtZip.MaskString = "#####-####";
            this.mtxtZip.Name = "mtxtZip";
            this.mtxtZip.Required = false;
            this.mtxtZip.ShowCutCopyPasteContextMenu = false;
            this.mainToolTip.SetToolTip(this.mtxtZip, resources.GetString("mtxtZip.ToolTip"));
            this.mtxtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.ZipCodeUS;
            this.mtxtZip.UnderlineYOffset = 0;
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
            // mtxtPhone
            // 
            this.mtxtPhone.AccessibleDescription = null;
            this.mtxtPhone.AccessibleName = null;
            resources.ApplyResources(this.mtxtPhone, "mtxtPhone");
            this.mtxtPhone.AssociatedLabel = this.lblPhone;
            this.mtxtPhone.BackgroundImage = null;
            this.mtxtPhone.Font = null;
            this.mtxtPhone.HiddenText = "";
            this.mtxtPhone.IsDirty = false;
            this.mtxtPhone.MaskString = "(###) ###-#### x####";
            this.mtxtPhone.Name = "mtxtPhone";
            this.mtxtPhone.Required = false;
            this.mtxtPhone.ShowCutCopyPasteContextMenu = false;
            this.mainToolTip.SetToolTip(this.mtxtPhone, resources.GetString("mtxtPhone.ToolTip"));
            this.mtxtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.PhoneMaskUS;
            this.mtxtPhone.UnderlineYOffset = 0;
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
            // mtxtFax
            // 
            this.mtxtFax.AccessibleDescription = null;
            this.mtxtFax.AccessibleName = null;
            resources.ApplyResources(this.mtxtFax, "mtxtFax");
            this.mtxtFax.AssociatedLabel = this.lblFax;
            this.mtxtFax.BackgroundImage = null;
            this.mtxtFax.Font = null;
            this.mtxtFax.HiddenText = "";
            this.mtxtFax.IsDirty = false;
            this.mtxtFax.MaskString = "(###) ###-#### x####";
            this.mtxtFax.Name = "mtxtFax";
            this.mtxtFax.Required = false;
            this.mtxtFax.ShowCutCopyPasteContextMenu = false;
            this.mainToolTip.SetToolTip(this.mtxtFax, resources.GetString("mtxtFax.ToolTip"));
            this.mtxtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.PhoneMaskUS;
            this.mtxtFax.UnderlineYOffset = 0;
            // 
            // chkIsDefaultSupplier
            // 
            this.chkIsDefaultSupplier.AccessibleDescription = null;
            this.chkIsDefaultSupplier.AccessibleName = null;
            resources.ApplyResources(this.chkIsDefaultSupplier, "chkIsDefaultSupplier");
            this.chkIsDefaultSupplier.AssociatedLabel = null;
            this.chkIsDefaultSupplier.BackgroundImage = null;
            this.chkIsDefaultSupplier.Font = null;
            this.chkIsDefaultSupplier.IsDirty = false;
            this.chkIsDefaultSupplier.Name = "chkIsDefaultSupplier";
            this.chkIsDefaultSupplier.Required = false;
            this.mainToolTip.SetToolTip(this.chkIsDefaultSupplier, resources.GetString("chkIsDefaultSupplier.ToolTip"));
            this.chkIsDefaultSupplier.UseVisualStyleBackColor = true;
            // 
            // lblAdditionalInfo
            // 
            this.lblAdditionalInfo.AccessibleDescription = null;
            this.lblAdditionalInfo.AccessibleName = null;
            resources.ApplyResources(this.lblAdditionalInfo, "lblAdditionalInfo");
            this.lblAdditionalInfo.AssociatedLabel = null;
            this.lblAdditionalInfo.Font = null;
            this.lblAdditionalInfo.IsDataLabel = false;
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            this.lblAdditionalInfo.Required = false;
            this.mainToolTip.SetToolTip(this.lblAdditionalInfo, resources.GetString("lblAdditionalInfo.ToolTip"));
            // 
            // txtAdditionalInfo
            // 
            this.txtAdditionalInfo.AcceptsReturn = true;
            this.txtAdditionalInfo.AccessibleDescription = null;
            this.txtAdditionalInfo.AccessibleName = null;
            resources.ApplyResources(this.txtAdditionalInfo, "txtAdditionalInfo");
            this.txtAdditionalInfo.AssociatedLabel = this.lblAdditionalInfo;
            this.txtAdditionalInfo.BackgroundImage = null;
            this.txtAdditionalInfo.Font = null;
            this.txtAdditionalInfo.HiddenText = "";
            this.txtAdditionalInfo.IsDirty = false;
            this.txtAdditionalInfo.Name = "txtAdditionalInfo";
            this.txtAdditionalInfo.Required = false;
            this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtAdditionalInfo, resources.GetString("txtAdditionalInfo.ToolTip"));
            this.txtAdditionalInfo.UnderlineYOffset = 0;
            // 
            // txtSupplierDesc
            // 
            this.txtSupplierDesc.AccessibleDescription = null;
            this.txtSupplierDesc.AccessibleName = null;
            resources.ApplyResources(this.txtSupplierDesc, "txtSupplierDesc");
            this.txtSupplierDesc.AssociatedLabel = this.lblSupplierName;
            this.txtSupplierDesc.BackgroundImage = null;
            this.txtSupplierDesc.Font = null;
            this.txtSupplierDesc.HiddenText = "";
            this.txtSupplierDesc.IsDirty = false;
            this.txtSupplierDesc.Name = "txtSupplierDesc";
            this.txtSupplierDesc.Required = true;
            this.txtSupplierDesc.ShowCutCopyPasteContextMenu = false;
            this.txtSupplierDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtSupplierDesc, resources.GetString("txtSupplierDesc.ToolTip"));
            this.txtSupplierDesc.UnderlineYOffset = 0;
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.AccessibleDescription = null;
            this.txtAbbreviation.AccessibleName = null;
            resources.ApplyResources(this.txtAbbreviation, "txtAbbreviation");
            this.txtAbbreviation.AssociatedLabel = this.lblSupplierAbbreviation;
            this.txtAbbreviation.BackgroundImage = null;
            this.txtAbbreviation.Font = null;
            this.txtAbbreviation.HiddenText = "";
            this.txtAbbreviation.IsDirty = false;
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.Required = false;
            this.txtAbbreviation.ShowCutCopyPasteContextMenu = false;
            this.txtAbbreviation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtAbbreviation, resources.GetString("txtAbbreviation.ToolTip"));
            this.txtAbbreviation.UnderlineYOffset = 0;
            // 
            // txtContact
            // 
            this.txtContact.AccessibleDescription = null;
            this.txtContact.AccessibleName = null;
            resources.ApplyResources(this.txtContact, "txtContact");
            this.txtContact.AssociatedLabel = null;
            this.txtContact.BackgroundImage = null;
            this.txtContact.Font = null;
            this.txtContact.HiddenText = "";
            this.txtContact.IsDirty = false;
            this.txtContact.Name = "txtContact";
            this.txtContact.Required = false;
            this.txtContact.ShowCutCopyPasteContextMenu = false;
            this.txtContact.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.RegularText;
            this.mainToolTip.SetToolTip(this.txtContact, resources.GetString("txtContact.ToolTip"));
            this.txtContact.UnderlineYOffset = 0;
            // 
            // InventorySuppliers
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Name = "InventorySuppliers";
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

		/// <summary>
		/// Load combos and lists which cant be bound to grid
		/// </summary>
		private void LoadListsAndCombos()
		{
			  // Names this method in call-stack entries and wrapped exceptions.
			  const string METHOD_NAME = "LoadListsAndCombos()";

              // Runs on every Display, so cboState is refilled from the server each time the form
              // is displayed.
              try
               {
                  // Fills cboState from states_t. state_code is the stored value and
                  // state_description is the displayed text, sorted by description. The code is
                  // what is saved through @state, up to 50 characters.
                  CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState, null, false, true, "state_description");
               }
               catch (TortaraException nex)
               {
                   // Same exception handling as the rest of the form: framework exceptions are
                   // rethrown with a call-stack entry, and everything else is wrapped.
                   nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                   // Rethrows to the Display overload that called this method, which pushes its
                   // own entry.
                   throw nex;
               }
               catch (Microsoft.Data.SqlClient.SqlException sqlex)
               {
                   // A database failure while filling the combo is wrapped here.
                   throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
               }
               catch (Exception ex)
               {
                   // Any other failure is wrapped the same way.
                   throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
               }
        }

        /// <summary>
        /// Adds the single-default-supplier rule on top of the base checks. It returns false after
        /// showing its own message, so callers must not show another one.
        /// </summary>
        protected override bool ValidateDetails()
        {
            // Used only by the exception handlers at the end of this method.
            const string METHOD_NAME = "ValidateDetails";

            // The grid scan, including the casts of SourceObject and cm.Current to DataRowView,
            // sits inside this try, so a failed cast is wrapped by the general handler.
            try
            {
                // Overwritten at once by the base result; the true starting value is never read.
                bool isValid = true;

                // Base validation runs first, for checks such as the required supplier name. If it
                // fails, the default-supplier check and its message box are skipped, so the user
                // sees only one kind of failure at a time.
                isValid = base.ValidateDetails();

                // A false base result returns before any row is scanned.
                if (isValid == false)
                {
                    return isValid;
                }

                // When the box is unchecked there is nothing to enforce. A supplier may always be
                // saved as non-default, even if no other row is the default.
                if (this.chkIsDefaultSupplier.Checked)
                {
                    // A backward scan gives the same answer as a forward one, since any single
                    // match rejects the save. With no rows the body never runs, and isValid stays
                    // true. A DBNull cell would make Convert.ToBoolean throw InvalidCastException,
                    // which the general catch wraps.
                    for (int row = this.grdDetails.DataRows.Count - 1; row > -1; row--) //loop through the rows backwards
                    {
                        // The currency manager's current row is skipped so that the record being
                        // edited never conflicts with itself, whatever order the grid shows. Any
                        // other row whose is_default_supplier cell converts to true fails the
                        // check. The scan only covers rows loaded in grdDetails, so the rule holds
                        // just as far as the grid reflects the stored data.
                        if (((DataRowView)this.grdDetails.DataRows[row].SourceObject).Row != ((DataRowView)cm.Current).Row && Convert.ToBoolean(this.grdDetails.DataRows[row].Cells["is_default_supplier"].Value)) //is default supplier is true
                        {
                            // For example, with three rows where row 2 is the record being edited
                            // and row 1 is already the default, the scan checks row 2 and skips it
                            // as current, then checks row 1 and lands here.
                            isValid = false;
                            // One conflicting row is enough to reject the save, so the scan stops
                            // at the first match.
                            break;
                        }
                    }
                }

                // True only when the scan found another default row, since base failure has
                // already returned.
                if (isValid == false)
                {
                    // The message goes out here rather than inside the loop, so it appears at most
                    // once per save attempt.
                    MessageBox.Show("You may only have one default supplier.  Please adjust the current record or edit existing records.", "Default Supplier Already Exists");

                    // Returns false directly after the message, the same value isValid holds here.
                    return false;
                }

                // Reached only when base validation passed and either the box was unchecked or no
                // other loaded row is marked default.
                return isValid;
            }
            catch (TortaraException nex)
            {
                // Adds this method's entry before rethrowing a framework exception from base
                // validation or the scan.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The same exception object goes on to the base form's save path.
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // Wraps a database exception raised during base validation.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                // Wraps anything else, such as a cast or conversion failure in the row scan.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
   }
}
