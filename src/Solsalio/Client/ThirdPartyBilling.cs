/*
 * Lays out and wires a maintenance screen for third party billing companies on top of
 * BaseNewEditForm. InitializeComponent builds one group box of name, address, phone and fax fields
 * and places it inside the inherited details panel. InitForm reads the RegionVersion preference
 * and adjusts the field wording and zip mask to match. It then fills the inherited columnInfo
 * array and commandObjects, linking each grid column to its database column, bound control and
 * stored procedure parameter, loads the state combo, and finally hands over to base.InitForm.
 * Display runs InitForm, RetrieveData and InitGrid in that fixed order, so each call rebuilds the
 * column map before rows are fetched.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Solsalio.Client
{
    /// <summary>
    /// This is the maintenance screen for third party billing companies. The grid, the
    /// new/edit/delete buttons and the save plumbing come from BaseNewEditForm, and this class
    /// supplies the fields, column map and stored procedures.
    /// </summary>
    public class ThirdPartyBilling : BaseNewEditForm
    {
        private displayModes displayMode;
        private PopupDialog popupForm;
        /// <summary>
        /// Holds every detail field on the screen. At 764 by 170 it sits inside the 768 by 180
        /// pnlDetails that InitializeComponent resizes for it.
        /// </summary>
        private NGroupBox nGroupBox1;
        /// <summary>
        /// The only field here whose designer setting has Required true, so a company name is the
        /// one value the screen insists on.
        /// </summary>
        private NSimpleTextBox nSTBName;
        private NLabel lblZip;
        /// <summary>
        /// DropDownList style means only the listed entries can be picked. The list itself is
        /// loaded from states_t in InitForm, not in the designer.
        /// </summary>
        private NStandardCombo nSCbState;
        private NLabel lblState;
        private NMaskedTextBox nSTBPhone;
        private NLabel lblPhone;
        private NSimpleTextBox nSTBCity;
        private NLabel lblCity;
        private NSimpleTextBox nSTBAddress;
        private NLabel lblAddress;
        private NMaskedTextBox nSTBFax;
        private NLabel lblFax;
        /// <summary>
        /// The designer gives this box a ZipCode mask type with "#####-####". In region modes 2 and
        /// 3, InitForm replaces both.
        /// </summary>
        private NMaskedTextBox nNTBZip;
        private NSimpleTextBox nSTBAddInfo;
        private NLabel lblAddInfo;
        /// <summary>
        /// The designer keeps this box invisible and only 22 pixels wide, and it has no associated
        /// label, so the user never edits it directly.
        /// </summary>
        private NSimpleTextBox nSTBSiteID;
        private NLabel nlblName;
        /// <summary>
        /// Holds the RegionVersion preference read at the start of InitForm. Its value then picks
        /// the field labels, the zip mask and two grid headings.
        /// </summary>
        private int _RegionMode;

        /// <summary>
        /// Designer layout code. The inherited panels and grid are suspended first and resumed at
        /// the end, so the size and tab changes made to base controls apply in one layout pass. Tab
        /// order runs New, Edit, Delete at 1 to 3, the fields from 4 (Name) to 11 (Additional
        /// Info), then Save at 12 and Cancel at 13. Name, Address, City, State, Zip, Phone and Fax
        /// get an AssociatedLabel. Additional Info and the hidden site box do not.
        /// </summary>
        private void InitializeComponent()
        {
            this.nSTBName = new NSimpleTextBox();
            this.nlblName = new NLabel();
            this.nGroupBox1 = new NGroupBox();
            this.nSTBSiteID = new NSimpleTextBox();
            this.nSTBAddInfo = new NSimpleTextBox();
            this.lblAddInfo = new NLabel();
            this.nSTBFax = new NMaskedTextBox();
            this.lblFax = new NLabel();
            this.nNTBZip = new NMaskedTextBox();
            this.lblZip = new NLabel();
            this.nSCbState = new NStandardCombo();
            this.lblState = new NLabel();
            this.nSTBPhone = new NMaskedTextBox();
            this.lblPhone = new NLabel();
            this.nSTBCity = new NSimpleTextBox();
            this.lblCity = new NLabel();
            this.nSTBAddress = new NSimpleTextBox();
            this.lblAddress = new NLabel();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.grdDetails)).BeginInit();
            ((ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new Point(8, 230);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new Size(768, 222);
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
            this.btnCancel.TabIndex = 13;
            // 
            // btnSave
            // 
            this.btnSave.TabIndex = 12;
            // 
            // grdDetails
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new Size(768, 198);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.nGroupBox1);
            this.pnlDetails.Location = new Point(8, 270);
            this.pnlDetails.Size = new Size(768, 180);
            // 
            // nSTBName
            // 
            this.nSTBName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBName.AssociatedLabel = this.nlblName;
            this.nSTBName.HiddenText = "";
            this.nSTBName.IsDirty = false;
            this.nSTBName.Location = new Point(85, 22);
            this.nSTBName.Name = "nSTBName";
            this.nSTBName.Required = true;
            this.nSTBName.ShowCutCopyPasteContextMenu = false;
            this.nSTBName.Size = new Size(552, 19);
            this.nSTBName.TabIndex = 4;
            this.nSTBName.TextBoxType = NSimpleTextBox.Type.Standard;
            this.nSTBName.UnderlineYOffset = 0;
            // 
            // nlblName
            // 
            this.nlblName.AssociatedLabel = null;
            this.nlblName.AutoSize = true;
            this.nlblName.Location = new Point(6, 25);
            this.nlblName.Name = "nlblName";
            this.nlblName.Required = false;
            this.nlblName.Size = new Size(38, 13);
            this.nlblName.TabIndex = 1;
            this.nlblName.Text = "Name:";
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.nSTBSiteID);
            this.nGroupBox1.Controls.Add(this.nSTBAddInfo);
            this.nGroupBox1.Controls.Add(this.lblAddInfo);
            this.nGroupBox1.Controls.Add(this.nSTBFax);
            this.nGroupBox1.Controls.Add(this.lblFax);
            this.nGroupBox1.Controls.Add(this.nNTBZip);
            this.nGroupBox1.Controls.Add(this.lblZip);
            this.nGroupBox1.Controls.Add(this.nSCbState);
            this.nGroupBox1.Controls.Add(this.lblState);
            this.nGroupBox1.Controls.Add(this.nSTBPhone);
            this.nGroupBox1.Controls.Add(this.lblPhone);
            this.nGroupBox1.Controls.Add(this.nSTBCity);
            this.nGroupBox1.Controls.Add(this.lblCity);
            this.nGroupBox1.Controls.Add(this.nSTBAddress);
            this.nGroupBox1.Controls.Add(this.lblAddress);
            this.nGroupBox1.Controls.Add(this.nSTBName);
            this.nGroupBox1.Controls.Add(this.nlblName);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new Point(3, 4);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new Size(764, 170);
            this.nGroupBox1.TabIndex = 2;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Third Party Billing Company Information";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // nSTBSiteID
            // 
            this.nSTBSiteID.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBSiteID.AssociatedLabel = null;
            this.nSTBSiteID.HiddenText = "";
            this.nSTBSiteID.IsDirty = false;
            this.nSTBSiteID.Location = new Point(700, 47);
            this.nSTBSiteID.Name = "nSTBSiteID";
            this.nSTBSiteID.Required = false;
            this.nSTBSiteID.ShowCutCopyPasteContextMenu = false;
            this.nSTBSiteID.Size = new Size(22, 19);
            this.nSTBSiteID.TabIndex = 17;
            this.nSTBSiteID.TextBoxType = NSimpleTextBox.Type.Standard;
            this.nSTBSiteID.UnderlineYOffset = 0;
            this.nSTBSiteID.Visible = false;
            // 
            // nSTBAddInfo
            // 
            this.nSTBAddInfo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBAddInfo.AssociatedLabel = null;
            this.nSTBAddInfo.HiddenText = "";
            this.nSTBAddInfo.IsDirty = false;
            this.nSTBAddInfo.Location = new Point(85, 128);
            this.nSTBAddInfo.MaxLength = 1000;
            this.nSTBAddInfo.Multiline = true;
            this.nSTBAddInfo.Name = "nSTBAddInfo";
            this.nSTBAddInfo.Required = false;
            this.nSTBAddInfo.ShowCutCopyPasteContextMenu = false;
            this.nSTBAddInfo.Size = new Size(552, 36);
            this.nSTBAddInfo.TabIndex = 11;
            this.nSTBAddInfo.TextBoxType = NSimpleTextBox.Type.Standard;
            this.nSTBAddInfo.UnderlineYOffset = 0;
            // 
            // lblAddInfo
            // 
            this.lblAddInfo.AssociatedLabel = null;
            this.lblAddInfo.AutoSize = true;
            this.lblAddInfo.Location = new Point(6, 128);
            this.lblAddInfo.Name = "lblAddInfo";
            this.lblAddInfo.Required = false;
            this.lblAddInfo.Size = new Size(77, 13);
            this.lblAddInfo.TabIndex = 15;
            this.lblAddInfo.Text = "Additional Info:";
            // 
            // nSTBFax
            // 
            this.nSTBFax.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBFax.AssociatedLabel = this.lblFax;
            this.nSTBFax.HiddenText = "";
            this.nSTBFax.IsDirty = false;
            this.nSTBFax.Location = new Point(298, 99);
            this.nSTBFax.MaskString = "(###) ###-#### x####";
            this.nSTBFax.Name = "nSTBFax";
            this.nSTBFax.Required = false;
            this.nSTBFax.ShowCutCopyPasteContextMenu = false;
            this.nSTBFax.Size = new Size(150, 19);
            this.nSTBFax.TabIndex = 10;
            this.nSTBFax.Type = NMaskedTextBox.MaskType.AlphaNumeric;
            this.nSTBFax.UnderlineYOffset = 0;
            // 
            // lblFax
            // 
            this.lblFax.AssociatedLabel = null;
            this.lblFax.AutoSize = true;
            this.lblFax.Location = new Point(257, 102);
            this.lblFax.Name = "lblFax";
            this.lblFax.Required = false;
            this.lblFax.Size = new Size(27, 13);
            this.lblFax.TabIndex = 14;
            this.lblFax.Text = "Fax:";
            // 
            // nNTBZip
            // 
            this.nNTBZip.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nNTBZip.AssociatedLabel = this.lblZip;
            this.nNTBZip.HiddenText = "";
            this.nNTBZip.IsDirty = false;
            this.nNTBZip.Location = new Point(488, 75);
            this.nNTBZip.MaskString = "#####-####";
            this.nNTBZip.Name = "nNTBZip";
            this.nNTBZip.Required = false;
            this.nNTBZip.ShowCutCopyPasteContextMenu = false;
            this.nNTBZip.Size = new Size(149, 19);
            this.nNTBZip.TabIndex = 8;
            this.nNTBZip.Type = NMaskedTextBox.MaskType.ZipCode;
            this.nNTBZip.UnderlineYOffset = 0;
            // 
            // lblZip
            // 
            this.lblZip.AssociatedLabel = null;
            this.lblZip.AutoSize = true;
            this.lblZip.Location = new Point(459, 78);
            this.lblZip.Name = "lblZip";
            this.lblZip.Required = false;
            this.lblZip.Size = new Size(25, 13);
            this.lblZip.TabIndex = 11;
            this.lblZip.Text = "Zip:";
            this.lblZip.Click += new EventHandler(this.nLabel5_Click);
            // 
            // nSCbState
            // 
            this.nSCbState.AssociatedLabel = this.lblState;
            this.nSCbState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nSCbState.FormattingEnabled = true;
            this.nSCbState.IsDirty = false;
            this.nSCbState.Location = new Point(298, 72);
            this.nSCbState.Name = "nSCbState";
            this.nSCbState.Required = false;
            this.nSCbState.Size = new Size(150, 21);
            this.nSCbState.TabIndex = 7;
            // 
            // lblState
            // 
            this.lblState.AssociatedLabel = null;
            this.lblState.AutoSize = true;
            this.lblState.Location = new Point(255, 75);
            this.lblState.Name = "lblState";
            this.lblState.Required = false;
            this.lblState.Size = new Size(35, 13);
            this.lblState.TabIndex = 8;
            this.lblState.Text = "State:";
            // 
            // nSTBPhone
            // 
            this.nSTBPhone.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBPhone.AssociatedLabel = this.lblPhone;
            this.nSTBPhone.HiddenText = "";
            this.nSTBPhone.IsDirty = false;
            this.nSTBPhone.Location = new Point(85, 97);
            this.nSTBPhone.MaskString = "(###) ###-#### x####";
            this.nSTBPhone.Name = "nSTBPhone";
            this.nSTBPhone.Required = false;
            this.nSTBPhone.ShowCutCopyPasteContextMenu = false;
            this.nSTBPhone.Size = new Size(168, 19);
            this.nSTBPhone.TabIndex = 9;
            this.nSTBPhone.Type = NMaskedTextBox.MaskType.AlphaNumeric;
            this.nSTBPhone.UnderlineYOffset = 0;
            // 
            // lblPhone
            // 
            this.lblPhone.AssociatedLabel = null;
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new Point(6, 100);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Required = false;
            this.lblPhone.Size = new Size(41, 13);
            this.lblPhone.TabIndex = 7;
            this.lblPhone.Text = "Phone:";
            // 
            // nSTBCity
            // 
            this.nSTBCity.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBCity.AssociatedLabel = this.lblCity;
            this.nSTBCity.HiddenText = "";
            this.nSTBCity.IsDirty = false;
            this.nSTBCity.Location = new Point(85, 72);
            this.nSTBCity.Name = "nSTBCity";
            this.nSTBCity.Required = false;
            this.nSTBCity.ShowCutCopyPasteContextMenu = false;
            this.nSTBCity.Size = new Size(168, 19);
            this.nSTBCity.TabIndex = 6;
            this.nSTBCity.TextBoxType = NSimpleTextBox.Type.Standard;
            this.nSTBCity.UnderlineYOffset = 0;
            // 
            // lblCity
            // 
            this.lblCity.AssociatedLabel = null;
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new Point(6, 75);
            this.lblCity.Name = "lblCity";
            this.lblCity.Required = false;
            this.lblCity.Size = new Size(27, 13);
            this.lblCity.TabIndex = 5;
            this.lblCity.Text = "City:";
            // 
            // nSTBAddress
            // 
            this.nSTBAddress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nSTBAddress.AssociatedLabel = this.lblAddress;
            this.nSTBAddress.HiddenText = "";
            this.nSTBAddress.IsDirty = false;
            this.nSTBAddress.Location = new Point(85, 47);
            this.nSTBAddress.Name = "nSTBAddress";
            this.nSTBAddress.Required = false;
            this.nSTBAddress.ShowCutCopyPasteContextMenu = false;
            this.nSTBAddress.Size = new Size(552, 19);
            this.nSTBAddress.TabIndex = 5;
            this.nSTBAddress.TextBoxType = NSimpleTextBox.Type.Standard;
            this.nSTBAddress.UnderlineYOffset = 0;
            // 
            // lblAddress
            // 
            this.lblAddress.AssociatedLabel = null;
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new Point(6, 50);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Required = false;
            this.lblAddress.Size = new Size(48, 13);
            this.lblAddress.TabIndex = 3;
            this.lblAddress.Text = "Address:";
            // 
            // ThirdPartyBilling
            // 
            this.Name = "ThirdPartyBilling";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((ISupportInitialize)(this.grdDetails)).EndInit();
            ((ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls. No columns or procedures are configured until InitForm runs,
        /// which Display calls.
        /// </summary>
        public ThirdPartyBilling()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The member order here is the index into columnInfo, not the grid display order. Display
        /// order comes from columnDisplayIndex, and parameter order comes from columnSaveIndex.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// Ordinal 0. The five members colID, colAddressID, colAddress2, colSiteId and
            /// colModifiedBy have columnVisible false, so the grid shows the other eight.
            /// </summary>
            colID,
            colName,
            colAdditionalInfo,
            /// <summary>
            /// Has no bound control, so its value can only come from the retrieved row.
            /// </summary>
            colAddressID,
            colAddress,
            colAddress2,
            colCity,
            colState,
            colZip,
            colPhone,
            colFax,
            /// <summary>
            /// Has no bound control. Its value comes from columnDefaultValue, which InitForm sets
            /// to the current SiteID.
            /// </summary>
            colSiteId,
            colModifiedBy
        }

        /// <summary>
        /// Initializes the form by loading the correct commands and column information into the command objects
        /// </summary>
        protected override void InitForm()
        {
            // Setting this flag has the base form treat deletes here as audit aware.
            IsDeleteAuditAware = true;

            // Reading the region preference comes first because the address labels, the zip mask
            // and the grid headers below all depend on it. Modes 2 and 3 switch the screen to
            // county and postal code wording, and any other value keeps state and zip.
            _RegionMode = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");

            // The same region test is repeated for the state and zip column headings below. Any
            // change to which modes count as regional must be made in all three places.
            if ((_RegionMode == 2) || (_RegionMode == 3))
            {
                lblState.Text = "County:";
                lblZip.Text = "P.C.:";
                // Clearing the mask and switching to alphanumeric lets postal codes that mix
                // letters and digits be typed. Otherwise the "#####-####" mask set in the designer
                // stays in force.
                nNTBZip.Type = NMaskedTextBox.MaskType.AlphaNumeric;
                nNTBZip.MaskString = "";
            }
            else
            {
                // Sets the same text the designer already gave, so the labels read State and Zip
                // whatever wording was on screen before this call.
                lblState.Text = "State:";
                lblZip.Text = "Zip:";
            }
            // The group-by row is hidden because this list is not meant to be grouped.
            groupByRow1.Visible = false;

            // This count must equal the number of gridColumns members (13), because columnInfo is
            // indexed by each member's ordinal. Adding a column means changing both the enum and
            // this number.
            gridColumnCount = 13;
            // A new array is allocated on every InitForm call, so each Display rebuilds the whole
            // map rather than adding to an earlier one. Entries are then filled field by field
            // through the enum ordinal.
            columnInfo = new ColumnInfo[gridColumnCount];

            /*Populate the table access command objects to recieve and pass data from and to the sql server database*/
            commandObjects.cmdSelectProc = "third_party_billing_retrieve_companies_p";
            // Insert and update share one procedure. The InputOutput @id parameter lets the same
            // call both receive an existing key and hand back a new one.
            commandObjects.cmdInsertProc = "third_party_billing_save_p";
            commandObjects.cmdUpdateProc = "third_party_billing_save_p";
            // The delete procedure is separate from the shared save procedure, and its parameters
            // are chosen through columnDeleteIndex rather than columnSaveIndex.
            commandObjects.cmdDeleteProc = "third_party_billing_delete_companies_p";

            // colID is the only entry marked as both primary key and auto-increment. Every other
            // entry sets columnPrimaryKey to false and never sets columnAutoIncrement.
            columnInfo[(int)gridColumns.colID].columnDBName = "insurance_company_id";
            columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
            columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
            // This evaluates to 0, the same display index that every other hidden column uses.
            columnInfo[(int)gridColumns.colID].columnDisplayIndex = (int)gridColumns.colID;
            // Zero width and zero percent together with columnVisible false keep the key out of
            // the grid while it still travels with the row.
            columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colID].columnLabel = "ID";
            columnInfo[(int)gridColumns.colID].columnVisible = false;
            columnInfo[(int)gridColumns.colID].bindableControl = null;
            columnInfo[(int)gridColumns.colID].bindableProperty = "";
            // @id is InputOutput so the key produced on insert can come back through the same
            // parameter.
            columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
            columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
            // Size 4 matches the four-byte SQL int, as it does for the other Int parameters
            // @address_id and @siteID.
            columnInfo[(int)gridColumns.colID].parameterSize = 4;
            columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
            // Save order is independent of the enum ordinal. colID is ordinal 0 but save index 11.
            columnInfo[(int)gridColumns.colID].columnSaveIndex = 11;
            // This is the only column with a nonzero delete index, so the key is the value the
            // delete procedure works from.
            columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;

            columnInfo[(int)gridColumns.colName].columnDBName = "name";
            columnInfo[(int)gridColumns.colName].columnPrimaryKey = false;
            // Display index 1 makes Name the first visible grid column. The visible order is Name
            // 1, Address 2, City 3, State 4, Zip 5, Phone 6, Fax 7 and Additional Info 8.
            columnInfo[(int)gridColumns.colName].columnDisplayIndex = 1;
            columnInfo[(int)gridColumns.colName].columnDisplayWidth = 0;
            // Name, Address and Additional Info are the only columns given a nonzero width
            // percent, and their 25, 25 and 50 add up to 100.
            columnInfo[(int)gridColumns.colName].columnDisplayWidthPercent = 25;
            columnInfo[(int)gridColumns.colName].columnLabel = "Name";
            columnInfo[(int)gridColumns.colName].columnVisible = true;
            columnInfo[(int)gridColumns.colName].bindableControl = nSTBName;
            columnInfo[(int)gridColumns.colName].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colName].bindableDBParameter = "@name";
            columnInfo[(int)gridColumns.colName].parameterDirection = ParameterDirection.Input;
            // Fifty characters is the largest name the save parameter carries.
            columnInfo[(int)gridColumns.colName].parameterSize = 50;
            columnInfo[(int)gridColumns.colName].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colName].columnSaveIndex = 2;
            columnInfo[(int)gridColumns.colName].columnDeleteIndex = 0;

            columnInfo[(int)gridColumns.colAdditionalInfo].columnDBName = "additional_info";
            columnInfo[(int)gridColumns.colAdditionalInfo].columnPrimaryKey = false;
            // Display index 8 places this column last in the visible grid, where it also takes the
            // largest width share.
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayIndex = 8;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 50;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnLabel = "Additional Info";
            columnInfo[(int)gridColumns.colAdditionalInfo].columnVisible = true;
            // Bound to the multiline box, so line breaks typed there go into the parameter text.
            columnInfo[(int)gridColumns.colAdditionalInfo].bindableControl = nSTBAddInfo;
            columnInfo[(int)gridColumns.colAdditionalInfo].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colAdditionalInfo].bindableDBParameter = "@additional_info";
            columnInfo[(int)gridColumns.colAdditionalInfo].parameterDirection = ParameterDirection.Input;
            // This size matches the 1000 character MaxLength on nSTBAddInfo, so text the box
            // accepts fits the parameter.
            columnInfo[(int)gridColumns.colAdditionalInfo].parameterSize = 1000;
            columnInfo[(int)gridColumns.colAdditionalInfo].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnSaveIndex = 4;
            columnInfo[(int)gridColumns.colAdditionalInfo].columnDeleteIndex = 0;

            columnInfo[(int)gridColumns.colAddressID].columnDBName = "address_id";
            columnInfo[(int)gridColumns.colAddressID].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colAddressID].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colAddressID].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colAddressID].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colAddressID].columnLabel = "AddressId";
            columnInfo[(int)gridColumns.colAddressID].columnVisible = false;
            // Address ID and second street line have no bound control, so their values come only
            // from the retrieved row.
            columnInfo[(int)gridColumns.colAddressID].bindableControl = null;
            columnInfo[(int)gridColumns.colAddressID].bindableProperty = "";
            columnInfo[(int)gridColumns.colAddressID].bindableDBParameter = "@address_id";
            columnInfo[(int)gridColumns.colAddressID].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colAddressID].parameterSize = 4;
            columnInfo[(int)gridColumns.colAddressID].parameterType = SqlDbType.Int;
            columnInfo[(int)gridColumns.colAddressID].columnSaveIndex = 0;
            columnInfo[(int)gridColumns.colAddressID].columnDeleteIndex = 0;

            // Read from the street_address1 column but sent as @address. columnDBName names the
            // result column and bindableDBParameter names the procedure parameter, so each must
            // match its own side.
            columnInfo[(int)gridColumns.colAddress].columnDBName = "street_address1";
            columnInfo[(int)gridColumns.colAddress].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colAddress].columnDisplayIndex = 2;
            columnInfo[(int)gridColumns.colAddress].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colAddress].columnDisplayWidthPercent = 25;
            columnInfo[(int)gridColumns.colAddress].columnLabel = "Address";
            columnInfo[(int)gridColumns.colAddress].columnVisible = true;
            // Only the first street line has an editable box. The second line is carried by the
            // hidden colAddress2 entry.
            columnInfo[(int)gridColumns.colAddress].bindableControl = nSTBAddress;
            columnInfo[(int)gridColumns.colAddress].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colAddress].bindableDBParameter = "@address";
            columnInfo[(int)gridColumns.colAddress].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colAddress].parameterSize = 100;
            columnInfo[(int)gridColumns.colAddress].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colAddress].columnSaveIndex = 6;
            columnInfo[(int)gridColumns.colAddress].columnDeleteIndex = 0;

            // Read from street_address2 and sent back under a parameter of the same name. Because
            // it has no control, it passes along whatever the retrieved row held.
            columnInfo[(int)gridColumns.colAddress2].columnDBName = "street_address2";
            columnInfo[(int)gridColumns.colAddress2].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colAddress2].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colAddress2].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colAddress2].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colAddress2].columnLabel = "Address2";
            columnInfo[(int)gridColumns.colAddress2].columnVisible = false;
            columnInfo[(int)gridColumns.colAddress2].bindableControl = null;
            columnInfo[(int)gridColumns.colAddress2].bindableProperty = "";
            columnInfo[(int)gridColumns.colAddress2].bindableDBParameter = "@street_address2";
            columnInfo[(int)gridColumns.colAddress2].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colAddress2].parameterSize = 100;
            columnInfo[(int)gridColumns.colAddress2].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colAddress2].columnSaveIndex = 0;
            columnInfo[(int)gridColumns.colAddress2].columnDeleteIndex = 0;

            columnInfo[(int)gridColumns.colCity].columnDBName = "city";
            columnInfo[(int)gridColumns.colCity].columnPrimaryKey = false;
            // City is the third visible column, after Name and Address.
            columnInfo[(int)gridColumns.colCity].columnDisplayIndex = 3;
            columnInfo[(int)gridColumns.colCity].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colCity].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colCity].columnLabel = "City";
            columnInfo[(int)gridColumns.colCity].columnVisible = true;
            columnInfo[(int)gridColumns.colCity].bindableControl = nSTBCity;
            columnInfo[(int)gridColumns.colCity].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colCity].bindableDBParameter = "@city";
            columnInfo[(int)gridColumns.colCity].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colCity].parameterSize = 50;
            columnInfo[(int)gridColumns.colCity].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colCity].columnSaveIndex = 4;
            columnInfo[(int)gridColumns.colCity].columnDeleteIndex = 0;

            columnInfo[(int)gridColumns.colState].columnDBName = "state";
            columnInfo[(int)gridColumns.colState].columnPrimaryKey = false;
            // Display index 4 keeps State, or County in modes 2 and 3, right after City in the
            // grid.
            columnInfo[(int)gridColumns.colState].columnDisplayIndex = 4;
            columnInfo[(int)gridColumns.colState].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colState].columnDisplayWidthPercent = 0;
            if ((_RegionMode == 2) || (_RegionMode == 3))
            {
                // In modes 2 and 3 the same state column holds the county, and only the heading
                // changes.
                columnInfo[(int)gridColumns.colState].columnLabel = "County:";
            }
            else
            {
                columnInfo[(int)gridColumns.colState].columnLabel = "State";
            }
            columnInfo[(int)gridColumns.colState].columnVisible = true;
            columnInfo[(int)gridColumns.colState].bindableControl = nSCbState;
            // The combo binds through SelectedValue, not Text, so the stored value is the
            // state_code filled in below. That code must fit the 3 character parameter.
            columnInfo[(int)gridColumns.colState].bindableProperty = "SelectedValue";
            columnInfo[(int)gridColumns.colState].bindableDBParameter = "@state";
            columnInfo[(int)gridColumns.colState].parameterDirection = ParameterDirection.Input;
            // Three characters bounds the state_code value that the combo's SelectedValue
            // supplies.
            columnInfo[(int)gridColumns.colState].parameterSize = 3;
            columnInfo[(int)gridColumns.colState].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colState].columnSaveIndex = 5;
            columnInfo[(int)gridColumns.colState].columnDeleteIndex = 0;

            // The same zip column stores either a US zip or a free-form postal code. Only the
            // labels and the input mask change with the region mode.
            columnInfo[(int)gridColumns.colZip].columnDBName = "zip";
            columnInfo[(int)gridColumns.colZip].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colZip].columnDisplayIndex = 5;
            columnInfo[(int)gridColumns.colZip].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colZip].columnDisplayWidthPercent = 0;
            if ((_RegionMode == 2) || (_RegionMode == 3))
            {
                // The full "Postal Code" heading is used in the grid, while the field label uses
                // the shorter "P.C.:".
                columnInfo[(int)gridColumns.colZip].columnLabel = "Postal Code";
            }
            else
            {
                columnInfo[(int)gridColumns.colZip].columnLabel = "Zip";
            }
            columnInfo[(int)gridColumns.colZip].columnVisible = true;
            // Binding through Text means the saved value is whatever the box shows under the mask
            // chosen earlier in InitForm.
            columnInfo[(int)gridColumns.colZip].bindableControl = nNTBZip;
            columnInfo[(int)gridColumns.colZip].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colZip].bindableDBParameter = "@zip";
            columnInfo[(int)gridColumns.colZip].parameterDirection = ParameterDirection.Input;
            // At 30 characters this parameter is wider than the 10 character US zip mask, so
            // free-form postal codes from modes 2 and 3 fit.
            columnInfo[(int)gridColumns.colZip].parameterSize = 30;
            columnInfo[(int)gridColumns.colZip].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colZip].columnSaveIndex = 6;
            columnInfo[(int)gridColumns.colZip].columnDeleteIndex = 0;

            // Phone and fax share the 20 character mask "(###) ###-#### x####". Even with every
            // literal included, it fits the 25 character parameters.
            columnInfo[(int)gridColumns.colPhone].columnDBName = "phone";
            columnInfo[(int)gridColumns.colPhone].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colPhone].columnDisplayIndex = 6;
            columnInfo[(int)gridColumns.colPhone].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colPhone].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colPhone].columnLabel = "Phone";
            columnInfo[(int)gridColumns.colPhone].columnVisible = true;
            // The phone box is a masked box, so the extension part after the x is part of the same
            // text value.
            columnInfo[(int)gridColumns.colPhone].bindableControl = nSTBPhone;
            columnInfo[(int)gridColumns.colPhone].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colPhone].bindableDBParameter = "@phone";
            columnInfo[(int)gridColumns.colPhone].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colPhone].parameterSize = 25;
            columnInfo[(int)gridColumns.colPhone].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colPhone].columnSaveIndex = 7;
            columnInfo[(int)gridColumns.colPhone].columnDeleteIndex = 0;

            columnInfo[(int)gridColumns.colFax].columnDBName = "fax";
            columnInfo[(int)gridColumns.colFax].columnPrimaryKey = false;
            // Fax is display index 7, just before Additional Info.
            columnInfo[(int)gridColumns.colFax].columnDisplayIndex = 7;
            columnInfo[(int)gridColumns.colFax].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colFax].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colFax].columnLabel = "Fax";
            columnInfo[(int)gridColumns.colFax].columnVisible = true;
            columnInfo[(int)gridColumns.colFax].bindableControl = nSTBFax;
            columnInfo[(int)gridColumns.colFax].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colFax].bindableDBParameter = "@fax";
            columnInfo[(int)gridColumns.colFax].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colFax].parameterSize = 25;
            columnInfo[(int)gridColumns.colFax].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colFax].columnSaveIndex = 8;
            columnInfo[(int)gridColumns.colFax].columnDeleteIndex = 0;

            // Hidden column with display index 0. Its parameter is filled from columnDefaultValue
            // rather than from the grid or a control.
            columnInfo[(int)gridColumns.colSiteId].columnDBName = "siteID";
            columnInfo[(int)gridColumns.colSiteId].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colSiteId].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colSiteId].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colSiteId].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colSiteId].columnLabel = "siteID";
            columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
            columnInfo[(int)gridColumns.colSiteId].bindableDBParameter = "@siteID";
            columnInfo[(int)gridColumns.colSiteId].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colSiteId].parameterSize = 4;
            columnInfo[(int)gridColumns.colSiteId].parameterType = SqlDbType.Int;
            columnInfo[(int)gridColumns.colSiteId].columnSaveIndex = 1;
            // Marking this as the SiteID special column, with the current site as its default,
            // ties new records to the site the application is logged on to, even though no control
            // is bound.
            columnInfo[(int)gridColumns.colSiteId].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
            // columnDefaultValue is a string, so the numeric SiteID is converted with ToString,
            // the same form Display passes to RetrieveData.
            columnInfo[(int)gridColumns.colSiteId].columnDefaultValue = ((App)MainSDIForm.appObject).SiteID.ToString();
            columnInfo[(int)gridColumns.colSiteId].columnDeleteIndex = 0;

            // Hidden audit column that rides along with every save through the base form's user ID
            // box.
            columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
            columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
            columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
            columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
            columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
            columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
            // Modified by is taken from txtBaseUserID on the base form rather than from a field on
            // this screen.
            columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
            columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
            columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
            columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
            columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 25;
            columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
            columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 12;
            columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;
            // The combo is filled before base.InitForm runs, so its items exist when the bindings
            // declared above are applied.
            CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", nSCbState);

            // This is called last, after every columnInfo entry and command procedure has been
            // set.
            base.InitForm();
        }

        /// <summary>
        /// Call into the display method on top of the form and pass in the site ID to make the 
        /// loading of logon values and retrieving data
        /// </summary>
        /// <param name="arguments">any additional arguments</param>
        public override void Display(params string[] arguments)
        {
            // The steps run in this order because columns and procedures must be configured before
            // data is fetched, and the grid is built only after rows exist.
            InitForm();

            // The site ID is passed to the select procedure, so the list shows only companies for
            // the current site.
            RetrieveData(((App)MainSDIForm.appObject).SiteID.ToString());

            // Runs last, after RetrieveData has loaded the rows for the current site.
            InitGrid();
        }
        /// <summary>
        /// Wired to lblZip.Click in InitializeComponent. The body is empty, so clicking the Zip or
        /// P.C. label does nothing.
        /// </summary>
        private void nLabel5_Click(object sender, EventArgs e)
        {

        }

        private void nSimpleTextBox5_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
