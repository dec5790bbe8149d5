/*
 * A Windows Forms screen for maintaining referral agency records, built on BaseNewEditForm: a grid
 * of agencies above a details panel of bound controls. InitForm reads the region preference and
 * adjusts labels, masks and two grid column labels to match. It then names the retrieve, save and
 * delete stored procedures and fills one columnInfo entry per column, joining each database column
 * to its grid display, its details control and its procedure parameter. Next it calls
 * base.InitForm and loads the state combo and the referral type checklist. Display hides the
 * screen, runs InitForm, RetrieveData and InitGrid in that order, then shows everything again in a
 * finally block. Non-handler methods rethrow every error as a TortaraException, while the New and
 * Edit click handlers show errors instead.
 */
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using System;
using System.Data;
using System.Windows.Forms;
using static Tortara.Framework.ExceptionManagement.ErrorHandling;

namespace Solsalio.Client
{
    /// <summary>
    /// Retrieval, saving, deleting and grid drawing are driven by the commandObjects and columnInfo
    /// values that InitForm sets. This class supplies that configuration, the region handling, the
    /// list loading and focus on New and Edit. RefreshScreen is public but has an empty body.
    /// </summary>
    public class ReferralAgencies : BaseNewEditForm, ISolsalioForm
    {
        /// <summary>
        /// The details panel holds three parts: a right-docked panel with the referral type
        /// checklist, a fill panel with the name and address fields, and a bottom strip with the
        /// additional info box.
        /// </summary>
        private Tortara.Framework.Controls.NPanel pnlDetailsRight;
        private Tortara.Framework.Controls.NLabel lblReferralAgencyType;
        private Tortara.Framework.Controls.NPanel pnlDetailsLeft;
        private Tortara.Framework.Controls.NPanel pnlDetailsLeftButtom;
        private Tortara.Framework.Controls.NSimpleTextBox txtAdditionalInfo;
        private Tortara.Framework.Controls.NLabel lblAdditionalInfo;
        /// <summary>
        /// Set to CheckOnClick and Required in the designer, and its Delimiter is ",". It is filled
        /// from the referral type code table in LoadListsAndCombos.
        /// </summary>
        private Tortara.Framework.Controls.NCheckedListBox clstTypeOfReferral;

        /// <summary>
        /// Each member's value is the slot in columnInfo for that column, so this order fixes array
        /// positions only. Grid display order comes from columnDisplayIndex and save-parameter
        /// order from columnSaveIndex; both differ from this order (colChangeCtr is slot 13 but
        /// displays 15th).
        /// </summary>
        private enum gridColumns : int
        {
            /// <summary>
            /// Slot 0, the auto-incremented key; it is hidden in the grid and is the only column
            /// passed to the delete procedure.
            /// </summary>
            colID,
            /// <summary>
            /// Slot 1, the hidden site ID taken from the base form's site box.
            /// </summary>
            colSite,
            colName,
            /// <summary>
            /// Slot 3 holds the readable description list that the grid shows; slot 14 holds the
            /// list of checked entries that is actually sent on save.
            /// </summary>
            colReferralTypesDescList,
            colAddress,
            colCity,
            colState,
            colZip,
            colPhone,
            colFax,
            colContact,
            colAdditionalInfo,
            /// <summary>
            /// Slot 12, the hidden user ID sent on each save.
            /// </summary>
            colModifiedBy,
            /// <summary>
            /// Slot 13. It is the change counter, the only entry marked with a special type and a
            /// default value.
            /// </summary>
            colChangeCtr,
            /// <summary>
            /// Slot 14, the last one. This is why gridColumnCount must be 15, covering indices 0 to
            /// 14.
            /// </summary>
            colReferralTypesList
        }

        /// <summary>
        /// Stays null unless components are added to this container; Dispose checks for null before
        /// using it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// txtZip, txtFax and txtPhone are the three masked boxes whose masks InitForm clears in
        /// European and Australian mode.
        /// </summary>
        private Tortara.Framework.Controls.NMaskedTextBox txtZip;
        private Tortara.Framework.Controls.NSimpleTextBox txtContact;
        private Tortara.Framework.Controls.NLabel lblContact;
        private Tortara.Framework.Controls.NLabel lblZip;
        /// <summary>
        /// Filled from states_t in LoadListsAndCombos, with state_code as the value and
        /// state_description as the text shown; its SelectedValue is the saved state code.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboState;
        private Tortara.Framework.Controls.NLabel lblCity;
        private Tortara.Framework.Controls.NMaskedTextBox txtFax;
        private Tortara.Framework.Controls.NLabel lblFax;
        private Tortara.Framework.Controls.NLabel lblState;
        private Tortara.Framework.Controls.NSimpleTextBox txtCity;
        private Tortara.Framework.Controls.NMaskedTextBox txtPhone;
        private Tortara.Framework.Controls.NLabel lblPhone;
        private Tortara.Framework.Controls.NSimpleTextBox txtAddress;
        /// <summary>
        /// txtName and txtPhone are both marked Required in the designer; txtName receives focus
        /// after New and Edit.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtName;
        private Tortara.Framework.Controls.NLabel lblName;
        private Tortara.Framework.Controls.NLabel lblAddress;
        /// <summary>
        /// Set only in InitForm from the RegionVersion preference. It then decides the State and
        /// Zip label texts, the input masks, and the grid labels for the state and zip columns.
        /// </summary>
        private int _RegionMode;

        /// <summary>
        /// Passed, together with each method's METHOD_NAME, into every TortaraException built or
        /// rethrown here, so an error records this form and method.
        /// </summary>
        private string CLASS_NAME = "ReferralAgencies";

        /// <summary>
        /// Constructor. Standard initcom creation.
        /// </summary>
        public ReferralAgencies()
        {
            // Only builds the controls. Grid columns, masks and data are configured later, when
            // Display calls InitForm, so before that columnInfo is not set by this class.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose (disposing true) and only when it
            // was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in every case and runs last, after this class's own resources are
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize Form Function.  Provides command instructions to create grid.
        /// </summary>
        protected override void InitForm()
        {
            // Used only in the catch blocks below, to tag the exception with this method.
            string METHOD_NAME = "InitForm()";

            // Whatever fails inside this block leaves the method as a TortaraException: framework
            // errors are rethrown, and SQL or other errors are wrapped.
            try
            {
                //Set the AuditAware flag to true for TDeleted Status to populate.
                base.IsDeleteAuditAware = true;
                // The region preference is read before anything else, because the labels, masks
                // and grid column labels below all depend on it.
                _RegionMode = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");
                // Compared against the CommonApp RegionVersion values. For example, a stored
                // EUROPEAN value changes the State label to "County:" and the Zip label to
                // "P.C.:".
                if (_RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.EUROPEAN)
                {
                    // Only the label text changes; the control is still cboState, bound to @state,
                    // and still saves a code from states_t.
                    lblState.Text = "County:";
                    lblZip.Text = "P.C.:";

                    // European mode clears the phone, fax and zip masks, so phone, fax and postal
                    // codes are free text.
                    txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NORMAL;
                    // The empty MaskString removes the designer mask "(###) ###-#### x####";
                    // MaxLength 25 still limits the free text.
                    txtPhone.MaskString = "";
                    txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NORMAL;
                    txtFax.MaskString = "";
                    // The zip box loses its NUMERIC_ZIP type and "#####-####" mask, but MaxLength
                    // 15 still caps the postal code length.
                    txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NORMAL;
                    txtZip.MaskString = "";
                }
                else if (_RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.AUSTRALIAN)
                {
                    // The Australian branch sets the same label texts and clears the same three
                    // masks as the European branch.
                    lblState.Text = "County:";
                    lblZip.Text = "P.C.:";

                    // Australian mode clears all three masks, so phone, fax and postal code accept
                    // free text.
                    txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NORMAL;
                    txtPhone.MaskString = "";
                    txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NORMAL;
                    txtFax.MaskString = "";
                    txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NORMAL;
                    txtZip.MaskString = "";
                }
                else
                {
                    // Any other region value falls through to the defaults. These keep the
                    // designer masks "(###) ###-#### x####" for phone and fax and "#####-####" for
                    // zip.
                    lblState.Text = "State:";
                    // The masks are not touched here, so the designer's NUMERIC_PHONE_EXT type for
                    // phone and fax and NUMERIC_ZIP type for zip stay in force.
                    lblZip.Text = "Zip:";
                }

                // Grouping by column is not offered on this grid.
                this.groupByRow1.Visible = false;

                // Set up the file's SQL parameters.
                commandObjects.cmdSelectProc = "referral_agency_retrieve_p";
                // Insert and update both go through the same save procedure. Only the id and
                // change counter, both InputOutput, carry values back from it.
                commandObjects.cmdInsertProc = "referral_agency_save_p";
                // The same procedure name as insert, so one procedure handles both new and edited
                // rows. The @id InputOutput parameter carries the key in both cases.
                commandObjects.cmdUpdateProc = "referral_agency_save_p";
                commandObjects.cmdDeleteProc = "referral_agency_delete_p"; 
 
                // Must equal the number of gridColumns members (15). Every enum value is used as
                // an index into columnInfo, so a smaller count throws and a larger one leaves an
                // unconfigured slot.
                gridColumnCount = 15;
                // Each entry is written field by field without being created first, so any field
                // not set below keeps its default. For example, columnAutoIncrement is set only on
                // the id, and columnSpecialType only on the change counter.
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                // ID (primary key)
                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                // No details control is bound, so nothing on the details panel shows or edits the
                // key.
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = string.Empty;
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                // InputOutput because the key is auto-incremented. A new row sends no real id and
                // reads the assigned one back from the save procedure.
                columnInfo[(int)gridColumns.colID].parameterDirection = System.Data.ParameterDirection.InputOutput;
                // Int parameters carry size 0 throughout this method; only the VarChar parameters
                // give a length.
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
                // Save-parameter positions run 1 to 15 with no gaps: site 1, name 2, address 3,
                // city 4, state 5, zip 6, phone 7, fax 8, contact 9, additional info 10, modified
                // by 11, referral type list 12, description list 13, change counter 14, id 15.
                // Renumbering one column means shifting the others to keep this sequence.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 15;
                // The id is the only column with a non-zero delete index, so the delete procedure
                // receives the key alone.
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;


                // Site ID
                columnInfo[(int)gridColumns.colSite].columnDBName = "site_id";
                columnInfo[(int)gridColumns.colSite].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSite].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colSite].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSite].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSite].columnLabel = "Site ID";
                columnInfo[(int)gridColumns.colSite].columnVisible = false;
                // The site ID comes from the base form's site box and is hidden in the grid.
                columnInfo[(int)gridColumns.colSite].bindableControl = txtBaseSiteID;
                columnInfo[(int)gridColumns.colSite].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colSite].bindableDBParameter = "@site_id";
                columnInfo[(int)gridColumns.colSite].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSite].parameterSize = 0;
                columnInfo[(int)gridColumns.colSite].parameterType = System.Data.SqlDbType.Int;
                // Site is the first save parameter.
                columnInfo[(int)gridColumns.colSite].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colSite].columnDeleteIndex = 0;


                // Name
                columnInfo[(int)gridColumns.colName].columnDBName = "name";
                columnInfo[(int)gridColumns.colName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colName].columnDisplayIndex = 3;
                // Name has both a fixed width of 100 and a 25 percent share; the referral
                // description column pairs 200 with 75 percent.
                columnInfo[(int)gridColumns.colName].columnDisplayWidth = 100;
                columnInfo[(int)gridColumns.colName].columnDisplayWidthPercent = 25;
                columnInfo[(int)gridColumns.colName].columnLabel = "Name";
                columnInfo[(int)gridColumns.colName].columnVisible = true;
                // Bound to the required txtName; both btnNew_Click and btnEdit_Click move focus
                // here.
                columnInfo[(int)gridColumns.colName].bindableControl = txtName;
                columnInfo[(int)gridColumns.colName].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colName].bindableDBParameter = "@name";
                columnInfo[(int)gridColumns.colName].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colName].parameterSize = 50;
                columnInfo[(int)gridColumns.colName].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colName].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colName].columnDeleteIndex = 0;


                // Type of Referral (check boxes contents, comma separated for the description)
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnDBName = "referral_type_description_list";
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnDisplayWidth = 200;
                // The two visible percentage widths, 25 for name and 75 here, add up to 100.
                // Phone, fax and contact use fixed pixel widths with percent 0.
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnDisplayWidthPercent = 75;
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnLabel = "Type of Referral";
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnVisible = true;
                columnInfo[(int)gridColumns.colReferralTypesDescList].bindableControl = null;
                columnInfo[(int)gridColumns.colReferralTypesDescList].bindableProperty = string.Empty;
                columnInfo[(int)gridColumns.colReferralTypesDescList].bindableDBParameter = "@referral_type_description_list";
                // Output only, with no bound control. The grid's "Type of Referral" text comes
                // back from the save procedure, so nothing typed on the form is sent in this
                // parameter.
                columnInfo[(int)gridColumns.colReferralTypesDescList].parameterDirection = System.Data.ParameterDirection.Output;
                // Size 250 limits how much description text the Output parameter can return.
                columnInfo[(int)gridColumns.colReferralTypesDescList].parameterSize = 250;
                columnInfo[(int)gridColumns.colReferralTypesDescList].parameterType = System.Data.SqlDbType.VarChar;
                // Save position 13 comes right after the stored list at 12, and just before the
                // change counter at 14.
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnSaveIndex = 13;
                columnInfo[(int)gridColumns.colReferralTypesDescList].columnDeleteIndex = 0;


                // Address
                columnInfo[(int)gridColumns.colAddress].columnDBName = "address";
                columnInfo[(int)gridColumns.colAddress].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAddress].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colAddress].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAddress].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAddress].columnLabel = "Address";
                // Address, city, state, zip, additional info, site, modified by, both ids and the
                // stored type list are all hidden. They are edited or filled only through the
                // details panel or the procedures.
                columnInfo[(int)gridColumns.colAddress].columnVisible = false;
                columnInfo[(int)gridColumns.colAddress].bindableControl = txtAddress;
                columnInfo[(int)gridColumns.colAddress].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colAddress].bindableDBParameter = "@address";
                columnInfo[(int)gridColumns.colAddress].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAddress].parameterSize = 100;
                columnInfo[(int)gridColumns.colAddress].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colAddress].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colAddress].columnDeleteIndex = 0;


                // City
                columnInfo[(int)gridColumns.colCity].columnDBName = "city";
                columnInfo[(int)gridColumns.colCity].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCity].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colCity].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCity].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCity].columnLabel = "City";
                columnInfo[(int)gridColumns.colCity].columnVisible = false;
                columnInfo[(int)gridColumns.colCity].bindableControl = txtCity;
                columnInfo[(int)gridColumns.colCity].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colCity].bindableDBParameter = "@city";
                columnInfo[(int)gridColumns.colCity].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCity].parameterSize = 50;
                columnInfo[(int)gridColumns.colCity].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colCity].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colCity].columnDeleteIndex = 0;


                // State
                columnInfo[(int)gridColumns.colState].columnDBName = "state";
                columnInfo[(int)gridColumns.colState].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colState].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colState].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colState].columnDisplayWidthPercent = 0;
                // These grid labels must be kept in line with the regional label texts set at the
                // top of this method.
                if (_RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.EUROPEAN || _RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.AUSTRALIAN)
                    columnInfo[(int)gridColumns.colState].columnLabel = "County:";
                else
                    columnInfo[(int)gridColumns.colState].columnLabel = "State";
                columnInfo[(int)gridColumns.colState].columnVisible = false;
                columnInfo[(int)gridColumns.colState].bindableControl = cboState;
                // Bound to SelectedValue, so the state_code from states_t is saved, not the
                // description. The parameter size of 3 limits that code's length.
                columnInfo[(int)gridColumns.colState].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colState].bindableDBParameter = "@state";
                columnInfo[(int)gridColumns.colState].parameterDirection = System.Data.ParameterDirection.Input;
                // The combo is a DropDownList, so only codes loaded from states_t can be chosen.
                columnInfo[(int)gridColumns.colState].parameterSize = 3;
                columnInfo[(int)gridColumns.colState].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colState].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colState].columnDeleteIndex = 0;


                // Zip
                columnInfo[(int)gridColumns.colZip].columnDBName = "zip";
                columnInfo[(int)gridColumns.colZip].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colZip].columnDisplayIndex = 8;
                columnInfo[(int)gridColumns.colZip].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colZip].columnDisplayWidthPercent = 0;
                if (_RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.EUROPEAN || _RegionMode == (int)Solsalio.Common.CommonApp.RegionVersion.AUSTRALIAN)
                    columnInfo[(int)gridColumns.colZip].columnLabel = "Postal Code";
                else
                    columnInfo[(int)gridColumns.colZip].columnLabel = "Zip";
                columnInfo[(int)gridColumns.colZip].columnVisible = false;
                // Because txtZip's mask may be cleared by region, the text sent in @zip is
                // whatever the box holds, up to 15 characters.
                columnInfo[(int)gridColumns.colZip].bindableControl = txtZip;
                columnInfo[(int)gridColumns.colZip].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colZip].bindableDBParameter = "@zip";
                columnInfo[(int)gridColumns.colZip].parameterDirection = System.Data.ParameterDirection.Input;
                // Size 15 matches txtZip.MaxLength. Each text parameter size here equals its
                // control's MaxLength (name 50, address 100, city 50, phone and fax 25, contact
                // 50, additional info 500).
                columnInfo[(int)gridColumns.colZip].parameterSize = 15;
                columnInfo[(int)gridColumns.colZip].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colZip].columnSaveIndex = 6;
                columnInfo[(int)gridColumns.colZip].columnDeleteIndex = 0;


                // Phone
                columnInfo[(int)gridColumns.colPhone].columnDBName = "phone";
                columnInfo[(int)gridColumns.colPhone].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPhone].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colPhone].columnDisplayWidth = 120;
                columnInfo[(int)gridColumns.colPhone].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPhone].columnLabel = "Phone";
                // Five columns are visible in the grid: name, referral types, phone, fax and
                // contact. The other ten are hidden.
                columnInfo[(int)gridColumns.colPhone].columnVisible = true;
                // txtPhone is Required in the designer, and in the default region it uses the
                // phone-with-extension mask.
                columnInfo[(int)gridColumns.colPhone].bindableControl = txtPhone;
                columnInfo[(int)gridColumns.colPhone].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPhone].bindableDBParameter = "@phone";
                columnInfo[(int)gridColumns.colPhone].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPhone].parameterSize = 25;
                columnInfo[(int)gridColumns.colPhone].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colPhone].columnSaveIndex = 7;
                columnInfo[(int)gridColumns.colPhone].columnDeleteIndex = 0;


                // Fax
                columnInfo[(int)gridColumns.colFax].columnDBName = "fax";
                columnInfo[(int)gridColumns.colFax].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFax].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colFax].columnDisplayWidth = 120;
                columnInfo[(int)gridColumns.colFax].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFax].columnLabel = "Fax";
                columnInfo[(int)gridColumns.colFax].columnVisible = true;
                // The fax box is not Required, unlike phone, but in the default region it shares
                // the same mask and 25-character limit.
                columnInfo[(int)gridColumns.colFax].bindableControl = txtFax;
                columnInfo[(int)gridColumns.colFax].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFax].bindableDBParameter = "@fax";
                columnInfo[(int)gridColumns.colFax].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFax].parameterSize = 25;
                columnInfo[(int)gridColumns.colFax].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colFax].columnSaveIndex = 8;
                columnInfo[(int)gridColumns.colFax].columnDeleteIndex = 0;


                // Contact
                columnInfo[(int)gridColumns.colContact].columnDBName = "contact";
                columnInfo[(int)gridColumns.colContact].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colContact].columnDisplayIndex = 11;
                // Contact uses a fixed 100-pixel width with no percentage share, like phone and
                // fax at 120.
                columnInfo[(int)gridColumns.colContact].columnDisplayWidth = 100;
                columnInfo[(int)gridColumns.colContact].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colContact].columnLabel = "Contact";
                columnInfo[(int)gridColumns.colContact].columnVisible = true;
                columnInfo[(int)gridColumns.colContact].bindableControl = txtContact;
                columnInfo[(int)gridColumns.colContact].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colContact].bindableDBParameter = "@contact";
                columnInfo[(int)gridColumns.colContact].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colContact].parameterSize = 50;
                columnInfo[(int)gridColumns.colContact].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colContact].columnSaveIndex = 9;
                columnInfo[(int)gridColumns.colContact].columnDeleteIndex = 0;


                // Additional Info
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDBName = "additional_info";
                columnInfo[(int)gridColumns.colAdditionalInfo].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayIndex = 12;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnLabel = "Additional Info";
                columnInfo[(int)gridColumns.colAdditionalInfo].columnVisible = false;
                // The multiline box with a vertical scroll bar in the bottom strip of the details
                // panel.
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableControl = txtAdditionalInfo;
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableDBParameter = "@additional_info";
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterSize = 500;
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnSaveIndex = 10;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDeleteIndex = 0;


                // Modified By
                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 13;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                // modified_by takes its value from the base form's user ID box, not from anything
                // the user edits on this screen.
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 0;
                // Typed as Int, although the value comes from the Text property of txtBaseUserID.
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 11;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;


                // Referral Types List (Used to store info in db).
                columnInfo[(int)gridColumns.colReferralTypesList].columnDBName = "referral_type_list";
                columnInfo[(int)gridColumns.colReferralTypesList].columnPrimaryKey = false;
                // Display index 14 matches its enum slot of 14, and the change counter displays
                // after it at 15.
                columnInfo[(int)gridColumns.colReferralTypesList].columnDisplayIndex = 14;
                columnInfo[(int)gridColumns.colReferralTypesList].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colReferralTypesList].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colReferralTypesList].columnLabel = "Referral Type List";
                columnInfo[(int)gridColumns.colReferralTypesList].columnVisible = false;
                // The same checklist that LoadListsAndCombos fills from the referral type code
                // table.
                columnInfo[(int)gridColumns.colReferralTypesList].bindableControl = clstTypeOfReferral;
                // The checked list box exchanges its checks as a delimited string through
                // SelectedIndicesList. The delimiter is set to "," in the designer, and this is
                // the value actually stored; the description list is only for display.
                columnInfo[(int)gridColumns.colReferralTypesList].bindableProperty = "SelectedIndicesList";
                columnInfo[(int)gridColumns.colReferralTypesList].bindableDBParameter = "@referral_type_list";
                columnInfo[(int)gridColumns.colReferralTypesList].parameterDirection = System.Data.ParameterDirection.Input;
                // 500 characters caps the delimited list of checked referral types that can be
                // saved.
                columnInfo[(int)gridColumns.colReferralTypesList].parameterSize = 500;
                columnInfo[(int)gridColumns.colReferralTypesList].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colReferralTypesList].columnSaveIndex = 12;
                columnInfo[(int)gridColumns.colReferralTypesList].columnDeleteIndex = 0;


                // change ctr (change_ctr)
                columnInfo[(int)gridColumns.colChangeCtr].columnDBName = "change_ctr";
                columnInfo[(int)gridColumns.colChangeCtr].columnPrimaryKey = false;
                // The last display position, although the change counter is slot 13 in the enum.
                columnInfo[(int)gridColumns.colChangeCtr].columnDisplayIndex = 15;
                columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colChangeCtr].columnLabel = "Change Ctr";
                columnInfo[(int)gridColumns.colChangeCtr].columnVisible = false;
                columnInfo[(int)gridColumns.colChangeCtr].bindableControl = null;
                columnInfo[(int)gridColumns.colChangeCtr].bindableProperty = string.Empty;
                columnInfo[(int)gridColumns.colChangeCtr].bindableDBParameter = "@change_ctr";
                // The change counter goes in and comes back on every save, so the stored value is
                // refreshed after each write.
                columnInfo[(int)gridColumns.colChangeCtr].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colChangeCtr].parameterSize = 0;
                columnInfo[(int)gridColumns.colChangeCtr].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colChangeCtr].columnSaveIndex = 14;
                columnInfo[(int)gridColumns.colChangeCtr].columnDeleteIndex = 0;
                // Marked as the change counter so the base form handles it specially.
                columnInfo[(int)gridColumns.colChangeCtr].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
                // A new row starts its counter at "0".
                columnInfo[(int)gridColumns.colChangeCtr].columnDefaultValue = "0";


                // Finish up
                base.InitForm();

                // Load combo boxes
                LoadListsAndCombos();

            }
            catch (TortaraException nex)
            {
                // Framework exceptions get this frame pushed onto their call stack and are
                // rethrown. SQL and other exceptions are wrapped into a framework exception with a
                // matching prompt message.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The same exception object is rethrown, now carrying this method in its
                // CallStack.
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // The SqlException handler must come before the general Exception handler. C#
                // rejects a catch clause that an earlier, more general clause has already covered.
                throw new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.SQL_ERROR),
                    CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                // Any other failure is reported with the GENERAL_ERROR prompt; the original
                // exception is passed to the new TortaraException along with this class and
                // method.
                throw new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.GENERAL_ERROR),
                    CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Load Lists and Combos
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Tags errors raised while loading the combo and the checklist.
            string METHOD_NAME = "LoadListsAndCombos()";

            // InitForm calls this after base.InitForm, so the lists are loaded once the column
            // bindings have been set up.
            try
            {
                // Populate lists and combos
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState);

                // Populate the types of referral.
                DataView _dataSource = new DataView();
                // Referral types are filled from the code tables, starting from a new empty
                // DataView.
                ctCodeTables.BindListControl(_dataSource, clstTypeOfReferral, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctReferralTypes);
            }
            catch (TortaraException nex)
            {
                // Traced for a TortaraException thrown while loading, the CallStack gains
                // LoadListsAndCombos here, then InitForm in its catch, then Display in its catch.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // Wrapped here rather than in InitForm, so the SQL error is tagged with this
                // method's name.
                throw new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.SQL_ERROR),
                    CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.GENERAL_ERROR),
                    CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Call this to display the form
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params String[] arguments)
        {
            // Tags errors raised while showing, setting up, loading or drawing the screen.
            string METHOD_NAME = "Display()";

            // The steps inside must keep their order: columnInfo and the procedures from InitForm
            // must exist before RetrieveData runs, and data must exist before InitGrid draws it.
            try
            {
                // The main panel and the MDI children of the form the screen is shown in are
                // hidden while the form initializes and loads data. The finally block makes them
                // visible again even if any step throws.
                pnlMain.Visible = false;
                // Hides each MDI child of the parent form by index, which includes this form if it
                // is one of them.
                for (int i = 0; i < this.ParentForm.MdiChildren.Length; i++)
                {
                    this.ParentForm.MdiChildren[i].Visible = false;
                }
                // The form is shown before InitForm runs, so the setup work happens on a visible
                // form.
                this.Show();
                // Initialize the grid
                InitForm();

                // To Retrieve data from db
                RetrieveData();

                // To display to grid
                InitGrid();
            }
            catch (TortaraException nex)
            {
                // The exception keeps its frames from InitForm or LoadListsAndCombos and gains
                // Display on top before it is rethrown to the caller.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // A SqlException reaches here only if RetrieveData, InitGrid or Show throws one,
                // because InitForm already turns SQL errors into TortaraException.
                throw new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.SQL_ERROR),
                    CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.GENERAL_ERROR),
                    CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Runs on both success and failure. pnlMain is shown first, then every MDI child
                // of the parent, including any that were already hidden before Display ran.
                pnlMain.Visible = true;
                // This visits the same MdiChildren array that the for loop above hid.
                foreach (Form frmChildForm in this.ParentForm.MdiChildren)
                {
                    frmChildForm.Visible = true;
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is used by the Windows Form Designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDetailsRight = new Tortara.Framework.Controls.NPanel();
            this.clstTypeOfReferral = new Tortara.Framework.Controls.NCheckedListBox();
            this.lblReferralAgencyType = new Tortara.Framework.Controls.NLabel();
            this.pnlDetailsLeft = new Tortara.Framework.Controls.NPanel();
            this.pnlDetailsLeftButtom = new Tortara.Framework.Controls.NPanel();
            this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
            this.txtZip = new Tortara.Framework.Controls.NMaskedTextBox();
            this.txtContact = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblContact = new Tortara.Framework.Controls.NLabel();
            this.lblZip = new Tortara.Framework.Controls.NLabel();
            this.cboState = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCity = new Tortara.Framework.Controls.NLabel();
            this.txtFax = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblFax = new Tortara.Framework.Controls.NLabel();
            this.lblState = new Tortara.Framework.Controls.NLabel();
            this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
            this.lblPhone = new Tortara.Framework.Controls.NLabel();
            this.txtAddress = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.lblAddress = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlDetailsRight.SuspendLayout();
            this.pnlDetailsLeft.SuspendLayout();
            this.pnlDetailsLeftButtom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 258);
            this.pnlNewEditDelete.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 250);
            // 
            // btnNew
            // 
            this.btnNew.TabIndex = 1;
            // 
            // btnEdit
            // 
            this.btnEdit.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.TabIndex = 16;
            // 
            // btnSave
            // 
            this.btnSave.TabIndex = 15;
            // 
            // grdDetails
            // 
            this.grdDetails.Size = new System.Drawing.Size(768, 226);
            // 
            // 
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            // 
            // 
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.TabIndex = 4;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.pnlDetailsLeft);
            this.pnlDetails.Controls.Add(this.pnlDetailsRight);
            this.pnlDetails.Location = new System.Drawing.Point(8, 298);
            this.pnlDetails.Size = new System.Drawing.Size(768, 152);
            this.pnlDetails.TabIndex = 1;
            // 
            // pnlDetailsRight
            // 
            this.pnlDetailsRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsRight.CanGrowHorizontally = false;
            this.pnlDetailsRight.CanGrowVertically = false;
            this.pnlDetailsRight.Controls.Add(this.clstTypeOfReferral);
            this.pnlDetailsRight.Controls.Add(this.lblReferralAgencyType);
            this.pnlDetailsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDetailsRight.FixedHeight = 0D;
            this.pnlDetailsRight.FixedWidth = 0D;
            this.pnlDetailsRight.HeightFactor = 1D;
            this.pnlDetailsRight.Location = new System.Drawing.Point(600, 0);
            this.pnlDetailsRight.Name = "pnlDetailsRight";
            this.pnlDetailsRight.Size = new System.Drawing.Size(168, 152);
            this.pnlDetailsRight.TabIndex = 60;
            this.pnlDetailsRight.WidthFactor = 1D;
            // 
            // clstTypeOfReferral
            // 
            this.clstTypeOfReferral.AssociatedLabel = this.lblReferralAgencyType;
            this.clstTypeOfReferral.CheckOnClick = true;
            this.clstTypeOfReferral.Delimiter = ",";
            this.clstTypeOfReferral.FormattingEnabled = true;
            this.clstTypeOfReferral.IsDirty = false;
            this.clstTypeOfReferral.Location = new System.Drawing.Point(13, 32);
            this.clstTypeOfReferral.Name = "clstTypeOfReferral";
            this.clstTypeOfReferral.Required = true;
            this.clstTypeOfReferral.SelectedIndicesList = "";
            this.clstTypeOfReferral.Size = new System.Drawing.Size(144, 109);
            this.clstTypeOfReferral.TabIndex = 14;
            // 
            // lblReferralAgencyType
            // 
            this.lblReferralAgencyType.AssociatedLabel = null;
            this.lblReferralAgencyType.IsDataLabel = false;
            this.lblReferralAgencyType.Location = new System.Drawing.Point(6, 8);
            this.lblReferralAgencyType.Name = "lblReferralAgencyType";
            this.lblReferralAgencyType.Required = false;
            this.lblReferralAgencyType.Size = new System.Drawing.Size(136, 16);
            this.lblReferralAgencyType.TabIndex = 2;
            this.lblReferralAgencyType.Text = "Type(s) of Referral:";
            // 
            // pnlDetailsLeft
            // 
            this.pnlDetailsLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsLeft.CanGrowHorizontally = false;
            this.pnlDetailsLeft.CanGrowVertically = false;
            this.pnlDetailsLeft.Controls.Add(this.txtZip);
            this.pnlDetailsLeft.Controls.Add(this.txtContact);
            this.pnlDetailsLeft.Controls.Add(this.lblContact);
            this.pnlDetailsLeft.Controls.Add(this.lblZip);
            this.pnlDetailsLeft.Controls.Add(this.cboState);
            this.pnlDetailsLeft.Controls.Add(this.lblCity);
            this.pnlDetailsLeft.Controls.Add(this.txtFax);
            this.pnlDetailsLeft.Controls.Add(this.lblFax);
            this.pnlDetailsLeft.Controls.Add(this.lblState);
            this.pnlDetailsLeft.Controls.Add(this.txtCity);
            this.pnlDetailsLeft.Controls.Add(this.txtPhone);
            this.pnlDetailsLeft.Controls.Add(this.lblPhone);
            this.pnlDetailsLeft.Controls.Add(this.txtAddress);
            this.pnlDetailsLeft.Controls.Add(this.txtName);
            this.pnlDetailsLeft.Controls.Add(this.lblAddress);
            this.pnlDetailsLeft.Controls.Add(this.lblName);
            this.pnlDetailsLeft.Controls.Add(this.pnlDetailsLeftButtom);
            this.pnlDetailsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailsLeft.FixedHeight = 0D;
            this.pnlDetailsLeft.FixedWidth = 0D;
            this.pnlDetailsLeft.HeightFactor = 1D;
            this.pnlDetailsLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlDetailsLeft.Name = "pnlDetailsLeft";
            this.pnlDetailsLeft.Size = new System.Drawing.Size(600, 152);
            this.pnlDetailsLeft.TabIndex = 1;
            this.pnlDetailsLeft.WidthFactor = 1D;
            // 
            // pnlDetailsLeftButtom
            // 
            this.pnlDetailsLeftButtom.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetailsLeftButtom.CanGrowHorizontally = true;
            this.pnlDetailsLeftButtom.CanGrowVertically = false;
            this.pnlDetailsLeftButtom.Controls.Add(this.txtAdditionalInfo);
            this.pnlDetailsLeftButtom.Controls.Add(this.lblAdditionalInfo);
            this.pnlDetailsLeftButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetailsLeftButtom.FixedHeight = 0D;
            this.pnlDetailsLeftButtom.FixedWidth = 0D;
            this.pnlDetailsLeftButtom.HeightFactor = 1D;
            this.pnlDetailsLeftButtom.Location = new System.Drawing.Point(0, 104);
            this.pnlDetailsLeftButtom.Name = "pnlDetailsLeftButtom";
            this.pnlDetailsLeftButtom.Size = new System.Drawing.Size(600, 48);
            this.pnlDetailsLeftButtom.TabIndex = 50;
            this.pnlDetailsLeftButtom.WidthFactor = 1D;
            // 
            // txtAdditionalInfo
            // 
            this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalInfo.AssociatedLabel = null;
            this.txtAdditionalInfo.HiddenText = "";
            this.txtAdditionalInfo.IsDirty = false;
            this.txtAdditionalInfo.Location = new System.Drawing.Point(80, 3);
            this.txtAdditionalInfo.MaxLength = 500;
            this.txtAdditionalInfo.Multiline = true;
            this.txtAdditionalInfo.Name = "txtAdditionalInfo";
            this.txtAdditionalInfo.Required = false;
            this.txtAdditionalInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // 
            // 
            this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalInfo.Size = new System.Drawing.Size(504, 38);
            this.txtAdditionalInfo.TabIndex = 13;
            this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STANDARD;
            // 
            // 
            // 
            this.txtAdditionalInfo.UnderlineYOffset = 0;
            // 
            // lblAdditionalInfo
            // 
            this.lblAdditionalInfo.AssociatedLabel = null;
            this.lblAdditionalInfo.IsDataLabel = false;
            this.lblAdditionalInfo.Location = new System.Drawing.Point(16, 3);
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            this.lblAdditionalInfo.Required = false;
            this.lblAdditionalInfo.Size = new System.Drawing.Size(68, 38);
            this.lblAdditionalInfo.TabIndex = 3;
            this.lblAdditionalInfo.Text = "Addtional Information:";
            // 
            // txtZip
            // 
            this.txtZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZip.AssociatedLabel = null;
            this.txtZip.HiddenText = "";
            this.txtZip.IsDirty = false;
            this.txtZip.Location = new System.Drawing.Point(463, 56);
            this.txtZip.MaskString = "#####-####";
            this.txtZip.MaxLength = 15;
            this.txtZip.Name = "txtZip";
            this.txtZip.Required = false;
            // 
            // 
            // 
            this.txtZip.ShowCutCopyPasteContextMenu = false;
            this.txtZip.Size = new System.Drawing.Size(121, 19);
            this.txtZip.TabIndex = 9;
            this.txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NUMERIC_ZIP;
            // 
            // 
            // 
            this.txtZip.UnderlineYOffset = 0;
            // 
            // txtContact
            // 
            this.txtContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContact.AssociatedLabel = null;
            this.txtContact.HiddenText = "";
            this.txtContact.IsDirty = false;
            this.txtContact.Location = new System.Drawing.Point(463, 83);
            this.txtContact.MaxLength = 50;
            this.txtContact.Name = "txtContact";
            this.txtContact.Required = false;
            // 
            // 
            // 
            this.txtContact.ShowCutCopyPasteContextMenu = false;
            this.txtContact.Size = new System.Drawing.Size(121, 19);
            this.txtContact.TabIndex = 15;
            this.txtContact.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STANDARD;
            // 
            // 
            // 
            this.txtContact.UnderlineYOffset = 0;
            // 
            // lblContact
            // 
            this.lblContact.AssociatedLabel = null;
            this.lblContact.IsDataLabel = false;
            this.lblContact.Location = new System.Drawing.Point(415, 85);
            this.lblContact.Name = "lblContact";
            this.lblContact.Required = false;
            this.lblContact.Size = new System.Drawing.Size(44, 16);
            this.lblContact.TabIndex = 14;
            this.lblContact.Text = "Contact:";
            // 
            // lblZip
            // 
            this.lblZip.AssociatedLabel = null;
            this.lblZip.IsDataLabel = false;
            this.lblZip.Location = new System.Drawing.Point(415, 59);
            this.lblZip.Name = "lblZip";
            this.lblZip.Required = false;
            this.lblZip.Size = new System.Drawing.Size(51, 16);
            this.lblZip.TabIndex = 8;
            this.lblZip.Text = "Zip:";
            // 
            // cboState
            // 
            this.cboState.AssociatedLabel = null;
            this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboState.FormattingEnabled = true;
            this.cboState.IsDirty = false;
            this.cboState.Location = new System.Drawing.Point(284, 57);
            this.cboState.Name = "cboState";
            this.cboState.Required = false;
            this.cboState.Size = new System.Drawing.Size(125, 21);
            this.cboState.TabIndex = 7;
            // 
            // lblCity
            // 
            this.lblCity.AssociatedLabel = null;
            this.lblCity.IsDataLabel = false;
            this.lblCity.Location = new System.Drawing.Point(16, 60);
            this.lblCity.Name = "lblCity";
            this.lblCity.Required = false;
            this.lblCity.Size = new System.Drawing.Size(49, 16);
            this.lblCity.TabIndex = 4;
            this.lblCity.Text = "City:";
            // 
            // txtFax
            // 
            this.txtFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFax.AssociatedLabel = null;
            this.txtFax.HiddenText = "";
            this.txtFax.IsDirty = false;
            this.txtFax.Location = new System.Drawing.Point(284, 83);
            this.txtFax.MaskString = "(###) ###-#### x####";
            this.txtFax.MaxLength = 25;
            this.txtFax.Name = "txtFax";
            this.txtFax.Required = false;
            // 
            // 
            // 
            this.txtFax.ShowCutCopyPasteContextMenu = false;
            this.txtFax.Size = new System.Drawing.Size(125, 19);
            this.txtFax.TabIndex = 13;
            this.txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NUMERIC_PHONE_EXT;
            // 
            // 
            // 
            this.txtFax.UnderlineYOffset = 0;
            // 
            // lblFax
            // 
            this.lblFax.AssociatedLabel = null;
            this.lblFax.IsDataLabel = false;
            this.lblFax.Location = new System.Drawing.Point(227, 86);
            this.lblFax.Name = "lblFax";
            this.lblFax.Required = false;
            this.lblFax.Size = new System.Drawing.Size(51, 16);
            this.lblFax.TabIndex = 12;
            this.lblFax.Text = "Fax:";
            // 
            // lblState
            // 
            this.lblState.AssociatedLabel = null;
            this.lblState.IsDataLabel = false;
            this.lblState.Location = new System.Drawing.Point(227, 59);
            this.lblState.Name = "lblState";
            this.lblState.Required = false;
            this.lblState.Size = new System.Drawing.Size(51, 16);
            this.lblState.TabIndex = 6;
            this.lblState.Text = "State:";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.AssociatedLabel = null;
            this.txtCity.HiddenText = "";
            this.txtCity.IsDirty = false;
            this.txtCity.Location = new System.Drawing.Point(80, 59);
            this.txtCity.MaxLength = 50;
            this.txtCity.Name = "txtCity";
            this.txtCity.Required = false;
            // 
            // 
            // 
            this.txtCity.ShowCutCopyPasteContextMenu = false;
            this.txtCity.Size = new System.Drawing.Size(141, 19);
            this.txtCity.TabIndex = 5;
            this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STANDARD;
            // 
            // 
            // 
            this.txtCity.UnderlineYOffset = 0;
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.AssociatedLabel = this.lblPhone;
            this.txtPhone.HiddenText = "";
            this.txtPhone.IsDirty = false;
            this.txtPhone.Location = new System.Drawing.Point(80, 83);
            this.txtPhone.MaskString = "(###) ###-#### x####";
            this.txtPhone.MaxLength = 25;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Required = true;
            // 
            // 
            // 
            this.txtPhone.ShowCutCopyPasteContextMenu = false;
            this.txtPhone.Size = new System.Drawing.Size(141, 19);
            this.txtPhone.TabIndex = 11;
            this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.NUMERIC_PHONE_EXT;
            // 
            // 
            // 
            this.txtPhone.UnderlineYOffset = 0;
            // 
            // lblPhone
            // 
            this.lblPhone.AssociatedLabel = null;
            this.lblPhone.IsDataLabel = false;
            this.lblPhone.Location = new System.Drawing.Point(16, 86);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Required = false;
            this.lblPhone.Size = new System.Drawing.Size(41, 16);
            this.lblPhone.TabIndex = 10;
            this.lblPhone.Text = "Phone:";
            // 
            // txtAddress
            // 
            this.txtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddress.AssociatedLabel = null;
            this.txtAddress.HiddenText = "";
            this.txtAddress.IsDirty = false;
            this.txtAddress.Location = new System.Drawing.Point(79, 32);
            this.txtAddress.MaxLength = 100;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Required = false;
            // 
            // 
            // 
            this.txtAddress.ShowCutCopyPasteContextMenu = false;
            this.txtAddress.Size = new System.Drawing.Size(505, 19);
            this.txtAddress.TabIndex = 3;
            this.txtAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STANDARD;
            // 
            // 
            // 
            this.txtAddress.UnderlineYOffset = 0;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.AssociatedLabel = this.lblName;
            this.txtName.HiddenText = "";
            this.txtName.IsDirty = false;
            this.txtName.Location = new System.Drawing.Point(79, 8);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            // 
            // 
            // 
            this.txtName.ShowCutCopyPasteContextMenu = false;
            this.txtName.Size = new System.Drawing.Size(505, 19);
            this.txtName.TabIndex = 1;
            this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STANDARD;
            // 
            // 
            // 
            this.txtName.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.IsDataLabel = false;
            this.lblName.Location = new System.Drawing.Point(16, 8);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(56, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // lblAddress
            // 
            this.lblAddress.AssociatedLabel = null;
            this.lblAddress.IsDataLabel = false;
            this.lblAddress.Location = new System.Drawing.Point(16, 33);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Required = false;
            this.lblAddress.Size = new System.Drawing.Size(56, 16);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "Address:";
            // 
            // ReferralAgencies
            // 
            this.Name = "ReferralAgencies";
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
            this.pnlDetailsRight.ResumeLayout(false);
            this.pnlDetailsLeft.ResumeLayout(false);
            this.pnlDetailsLeftButtom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The body is empty, so calling this has no effect on this form.
        /// </summary>
        public void RefreshScreen()
        {
        }

        /// <summary>
        /// Called on New component.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnNew_Click(object sender, System.EventArgs e)
        {
            // Tags errors raised while starting a new entry.
            string METHOD_NAME = "btnNew_Click";

            // Handler errors are caught here, so a failing New leaves the form open and shows a
            // message instead of crashing the event loop.
            try
            {
                // The base handler prepares the details for a new entry. Focus then moves to the
                // name field, which is required.
                base.btnNew_Click(sender, e);
                // Focus is set after the base handler runs, so the name box has focus when the
                // user starts typing a new entry.
                txtName.Focus();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors are shown here instead of rethrown, because this is a click handler with
                // no caller to pass them to.
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // A SQL failure during New is shown with the SQL_ERROR prompt.
                Error.Show(new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.SQL_ERROR), CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                // Any other failure is shown with the GENERAL_ERROR prompt.
                Error.Show(new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.GENERAL_ERROR), CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Called on Edit component.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnEdit_Click(object sender, System.EventArgs e)
        {
            // Tags errors raised while entering edit mode.
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                // The base handler switches the selected row into edit mode before focus moves to
                // the name field.
                base.btnEdit_Click(sender, e);
                // Set after the base handler, so the required name field has focus once the row is
                // editable.
                txtName.Focus();
            }
            catch (TortaraException nex)
            {
                // Only this frame is pushed before the error is shown, because nothing above a
                // click handler adds more.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // As in btnNew_Click, errors from the click handler are displayed rather than
                // propagated.
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // A SQL failure during Edit is shown with the same SQL_ERROR prompt as in
                // btnNew_Click.
                Error.Show(new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.SQL_ERROR), CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                // Any other failure is shown with the GENERAL_ERROR prompt, and the form stays
                // open.
                Error.Show(new TortaraException(CommonErrorMessages.PromptMessage(CommonErrorMessages.GENERAL_ERROR), CLASS_NAME, METHOD_NAME, ex));
            }
        }        
    }
}
