/*
 * Edits how one dose is split among up to three dose types, each with an amount and an open source
 * bulk bottle, on three matching tab pages. Display takes two copies of the caller's
 * SplitInventory, fills the dose-type combos, loads the split into the controls and blocks in
 * ShowDialog. Picking a dose type looks up an open bottle in the supplied BulkBottleInfoCollection
 * and queries its remaining volume, while typing in an amount box re-sums the new total. On OK the
 * controls are copied into the result copy, checked, and passed to OnSplitInventoryChanged before
 * the form closes. Private methods wrap and rethrow failures; event handlers show them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using Tortara.Framework.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Controls
{
    /// <summary>
    /// Modal dialog that edits one dose split across a primary, secondary and tertiary dose type.
    /// It works on copies and raises OnSplitInventoryChanged with the result only when OK passes
    /// validation.
    /// </summary>
    public class InventorySplitOverride : Form
    {
        #region Member Variables

        /// <summary>
        /// Holds the primary, secondary and tertiary pages in that order. Each page has a dose-type
        /// combo, an amount box and four value labels for the open bottle, all placed at the same
        /// coordinates, so the three slots look and behave alike. The tabs enum values follow the
        /// same order.
        /// </summary>
        private NTabControl tabDoseTypes;
        private TabPage tabPrimary;
        private TabPage tabSecondary;
        private TabPage tabThird;
        private NButton btnClose;
        private NLabel lblPrimaryDoseType;
        private NStandardCombo cboPrimaryDoseType;
        private NLabel lblPrimaryAmount;
        /// <summary>
        /// Its TextChanged handler recomputes the new total on every change, including changes made
        /// from code. The secondary and tertiary amount boxes are wired the same way to their own
        /// handlers.
        /// </summary>
        private NNumericTextBox txtPrimaryAmount;
        private NLabel lblPrimaryBulkBarcode;
        /// <summary>
        /// Shows either the open bottle's id as text or "No Bottle Opened". SetSplitInventoryDetail
        /// parses this label, not moLocalSplitInventory, when it builds the result, so whatever
        /// this label holds at OK decides the returned bottle id.
        /// </summary>
        private NLabel lblPrimaryBulkBarcodevalue;
        private NLabel lblPrimaryBulkBottleVolumevalue;
        private NLabel lblPrimaryBulkBottleVolume;
        private NLabel lblPrimaryBulkBottleNumbervalue;
        private NLabel lblPrimaryBulkBottleNumber;
        private NLabel lblPrimaryBulkLotNumbervalue;
        private NLabel lblPrimaryBulkLotNumber;
        private NButton btnOk;
        private NGroupBox grpCurrentDoseInfo;
        private NLabel lblCurrentPrimaryDoseType;
        private NLabel lblCurrentPrimaryDoseTypeValue;
        private NLabel lblCurrentDoseAmount;
        /// <summary>
        /// Set once in GetSplitInventoryDetails from the caller's TotalDoseAmount and not changed
        /// by any handler afterwards, so it keeps the starting total for the whole time the dialog
        /// is open.
        /// </summary>
        private NLabel lblCurrentDoseAmountValue;
        private NLabel lblNewDoseAmount;
        /// <summary>
        /// Written only by CalculateTotalDoseAmount. SetSplitInventoryDetail parses it back into
        /// TotalDoseAmount, and ValidateSplitInventory compares its text with
        /// lblCurrentDoseAmountValue.
        /// </summary>
        private NLabel lblNewDoseAmountValue;

        #region Secondary Controls
        private NLabel lblSecondaryBulkLotNumbervalue;
        private NLabel lblSecondBulkLotNumber;
        private NLabel lblSecondaryBulkBottleNumbervalue;
        private NLabel lblSecondBulkBottleNumber;
        private NLabel lblSecondaryBulkBottleVolumevalue;
        private NLabel lblSecondBulkBottleVolume;
        private NLabel lblSecondaryBulkBarcodevalue;
        private NLabel lblSecondaryBulkBarcode;
        private NNumericTextBox txtSecondaryAmount;
        private NLabel lblSecondaryAmount;
        private NStandardCombo cboSecondaryDoseType;
        private NLabel lblSecondaryDoseType;
        #endregion Secondary Controls
        #region Third Controls
        private NLabel lblThirdBulkLotNumbervalue;
        private NLabel lblThirdBulkLotNumber;
        private NLabel lblThirdBulkBottleNumbervalue;
        private NLabel lblThirdBulkBottleNumber;
        private NLabel lblThirdBulkBottleVolumevalue;
        private NLabel lblThirdBulkBottleVolume;
        private NLabel lblThirdBulkBarcodevalue;
        private NLabel lblThirdBulkBarcode;
        private NNumericTextBox txtThirdAmount;
        private NLabel lblThirdAmount;
        private NStandardCombo cboThirdDoseType;
        private NLabel lblThirdDoseType;
        #endregion Third Controls
        #endregion Controls

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set to true only for the duration of the combo fill in LoadListsCombos. All three
        /// SelectedIndexChanged handlers read it before doing any lookup.
        /// </summary>
        private bool bLoading = false;
        /// <summary>
        /// Supplies the description, abbreviation, SmallestAmount and CalculateMaxPartialDose for a
        /// dose type id. Every non-zero id that reaches SetSplitInventoryDetail or
        /// ValidateSplitInventory must appear in it exactly once, because both look ids up with
        /// Single.
        /// </summary>
        DoseTypeCollection moDoseTypeCollection;
        /// <summary>
        /// Working copy that follows the combos and open-bottle lookups while the dialog is open.
        /// The caller never receives it.
        /// </summary>
        private SplitInventory moLocalSplitInventory;
        /// <summary>
        /// Copy built from the controls on OK. This is the object passed to
        /// OnSplitInventoryChanged.
        /// </summary>
        SplitInventory moSplitInventory;
        /// <summary>
        /// Assigned at the start of Display. It gives the server for the combo fill, the current
        /// location for the two SplitInventory receivers and the site id for the volume query, so
        /// those steps depend on Display having set it first.
        /// </summary>
        Tortara.Framework.Forms.SdiForm MainSDIForm;
        /// <summary>
        /// Stored as passed to Display and searched by GetOpenBottleInfo each time a dose type is
        /// chosen; it must be set before GetSplitInventoryDetails runs.
        /// </summary>
        BulkBottleInfoCollection bcCollection;
        /// <summary>
        /// Holds only the most recent lookup, whichever tab made it.
        /// </summary>
        BulkBottleInfo bfOpenBottle;
        /// <summary>
        /// Used only for the open-bottle lookup. The volume query takes its site from MainSDIForm
        /// instead.
        /// </summary>
        int SiteID;
        /// <summary>
        /// Passed with each method's own name into every TortaraException this class builds or
        /// pushes onto a CallStack, so a shown error names the class and method it passed through.
        /// </summary>
        private string CLASS_NAME = "InventorySplitOverride";
        /// <summary>
        /// A subscriber receives the form's moSplitInventory object itself, after it has passed
        /// ValidateSplitInventory.
        /// </summary>
        public delegate void SplitInventoryChangedHandler(SplitInventory oSplitInventory);
        /// <summary>
        /// Raised only from OnSplit.
        /// </summary>
        public event SplitInventoryChangedHandler OnSplitInventoryChanged;

        /// <summary>
        /// Builds the controls and keeps the site id for open-bottle lookups. Nothing is loaded
        /// here; Display must be called to fill the combos, load a split and show the dialog.
        /// </summary>
        public InventorySplitOverride(int siteID)
        {
            InitializeComponent();
            SiteID = siteID;
        }

        /// <summary>
        /// Disposes the designer's component container only when called with disposing true;
        /// base.Dispose then releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorySplitOverride));
            this.tabDoseTypes = new Tortara.Framework.Controls.NTabControl();
            this.tabPrimary = new System.Windows.Forms.TabPage();
            this.lblPrimaryBulkLotNumbervalue = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkLotNumber = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkBottleNumbervalue = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkBottleNumber = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkBottleVolumevalue = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkBottleVolume = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkBarcodevalue = new Tortara.Framework.Controls.NLabel();
            this.lblPrimaryBulkBarcode = new Tortara.Framework.Controls.NLabel();
            this.txtPrimaryAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPrimaryAmount = new Tortara.Framework.Controls.NLabel();
            this.cboPrimaryDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPrimaryDoseType = new Tortara.Framework.Controls.NLabel();
            this.tabSecondary = new System.Windows.Forms.TabPage();
            this.lblSecondaryBulkLotNumbervalue = new Tortara.Framework.Controls.NLabel();
            this.lblSecondBulkLotNumber = new Tortara.Framework.Controls.NLabel();
            this.lblSecondaryBulkBottleNumbervalue = new Tortara.Framework.Controls.NLabel();
            this.lblSecondBulkBottleNumber = new Tortara.Framework.Controls.NLabel();
            this.lblSecondaryBulkBottleVolumevalue = new Tortara.Framework.Controls.NLabel();
            this.lblSecondBulkBottleVolume = new Tortara.Framework.Controls.NLabel();
            this.lblSecondaryBulkBarcodevalue = new Tortara.Framework.Controls.NLabel();
            this.lblSecondaryBulkBarcode = new Tortara.Framework.Controls.NLabel();
            this.txtSecondaryAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblSecondaryAmount = new Tortara.Framework.Controls.NLabel();
            this.cboSecondaryDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSecondaryDoseType = new Tortara.Framework.Controls.NLabel();
            this.tabThird = new System.Windows.Forms.TabPage();
            this.lblThirdBulkLotNumbervalue = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkLotNumber = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkBottleNumbervalue = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkBottleNumber = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkBottleVolumevalue = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkBottleVolume = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkBarcodevalue = new Tortara.Framework.Controls.NLabel();
            this.lblThirdBulkBarcode = new Tortara.Framework.Controls.NLabel();
            this.txtThirdAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblThirdAmount = new Tortara.Framework.Controls.NLabel();
            this.cboThirdDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblThirdDoseType = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPrimaryDoseType = new Tortara.Framework.Controls.NLabel();
            this.grpCurrentDoseInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblNewDoseAmountValue = new Tortara.Framework.Controls.NLabel();
            this.lblNewDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDoseAmountValue = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentPrimaryDoseTypeValue = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnOk = new Tortara.Framework.Controls.NButton();
            this.tabDoseTypes.SuspendLayout();
            this.tabPrimary.SuspendLayout();
            this.tabSecondary.SuspendLayout();
            this.tabThird.SuspendLayout();
            this.grpCurrentDoseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDoseTypes
            // 
            this.tabDoseTypes.Controls.Add(this.tabPrimary);
            this.tabDoseTypes.Controls.Add(this.tabSecondary);
            this.tabDoseTypes.Controls.Add(this.tabThird);
            this.tabDoseTypes.Location = new System.Drawing.Point(3, 94);
            this.tabDoseTypes.Name = "tabDoseTypes";
            this.tabDoseTypes.SelectedIndex = 0;
            this.tabDoseTypes.Size = new System.Drawing.Size(326, 205);
            this.tabDoseTypes.TabIndex = 0;
            // 
            // tabPrimary
            // 
            this.tabPrimary.BackColor = System.Drawing.Color.Transparent;
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkLotNumbervalue);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkLotNumber);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkBottleNumbervalue);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkBottleNumber);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkBottleVolumevalue);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkBottleVolume);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkBarcodevalue);
            this.tabPrimary.Controls.Add(this.lblPrimaryBulkBarcode);
            this.tabPrimary.Controls.Add(this.txtPrimaryAmount);
            this.tabPrimary.Controls.Add(this.lblPrimaryAmount);
            this.tabPrimary.Controls.Add(this.cboPrimaryDoseType);
            this.tabPrimary.Controls.Add(this.lblPrimaryDoseType);
            this.tabPrimary.Location = new System.Drawing.Point(4, 22);
            this.tabPrimary.Name = "tabPrimary";
            this.tabPrimary.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrimary.Size = new System.Drawing.Size(318, 179);
            this.tabPrimary.TabIndex = 0;
            this.tabPrimary.Text = "Primary Dose Type";
            this.tabPrimary.UseVisualStyleBackColor = true;
            // 
            // lblPrimaryBulkLotNumbervalue
            // 
            this.lblPrimaryBulkLotNumbervalue.AssociatedLabel = null;
            this.lblPrimaryBulkLotNumbervalue.Location = new System.Drawing.Point(132, 122);
            this.lblPrimaryBulkLotNumbervalue.Name = "lblPrimaryBulkLotNumbervalue";
            this.lblPrimaryBulkLotNumbervalue.Required = false;
            this.lblPrimaryBulkLotNumbervalue.Size = new System.Drawing.Size(177, 13);
            this.lblPrimaryBulkLotNumbervalue.TabIndex = 11;
            // 
            // lblPrimaryBulkLotNumber
            // 
            this.lblPrimaryBulkLotNumber.AssociatedLabel = null;
            this.lblPrimaryBulkLotNumber.AutoSize = true;
            this.lblPrimaryBulkLotNumber.Location = new System.Drawing.Point(12, 122);
            this.lblPrimaryBulkLotNumber.Name = "lblPrimaryBulkLotNumber";
            this.lblPrimaryBulkLotNumber.Required = false;
            this.lblPrimaryBulkLotNumber.Size = new System.Drawing.Size(89, 13);
            this.lblPrimaryBulkLotNumber.TabIndex = 10;
            this.lblPrimaryBulkLotNumber.Text = "Bulk Lot Number:";
            // 
            // lblPrimaryBulkBottleNumbervalue
            // 
            this.lblPrimaryBulkBottleNumbervalue.AssociatedLabel = null;
            this.lblPrimaryBulkBottleNumbervalue.Location = new System.Drawing.Point(132, 148);
            this.lblPrimaryBulkBottleNumbervalue.Name = "lblPrimaryBulkBottleNumbervalue";
            this.lblPrimaryBulkBottleNumbervalue.Required = false;
            this.lblPrimaryBulkBottleNumbervalue.Size = new System.Drawing.Size(177, 13);
            this.lblPrimaryBulkBottleNumbervalue.TabIndex = 9;
            // 
            // lblPrimaryBulkBottleNumber
            // 
            this.lblPrimaryBulkBottleNumber.AssociatedLabel = null;
            this.lblPrimaryBulkBottleNumber.AutoSize = true;
            this.lblPrimaryBulkBottleNumber.Location = new System.Drawing.Point(12, 148);
            this.lblPrimaryBulkBottleNumber.Name = "lblPrimaryBulkBottleNumber";
            this.lblPrimaryBulkBottleNumber.Required = false;
            this.lblPrimaryBulkBottleNumber.Size = new System.Drawing.Size(101, 13);
            this.lblPrimaryBulkBottleNumber.TabIndex = 8;
            this.lblPrimaryBulkBottleNumber.Text = "Bulk Bottle Number:";
            // 
            // lblPrimaryBulkBottleVolumevalue
            // 
            this.lblPrimaryBulkBottleVolumevalue.AssociatedLabel = null;
            this.lblPrimaryBulkBottleVolumevalue.Location = new System.Drawing.Point(132, 96);
            this.lblPrimaryBulkBottleVolumevalue.Name = "lblPrimaryBulkBottleVolumevalue";
            this.lblPrimaryBulkBottleVolumevalue.Required = false;
            this.lblPrimaryBulkBottleVolumevalue.Size = new System.Drawing.Size(177, 13);
            this.lblPrimaryBulkBottleVolumevalue.TabIndex = 7;
            // 
            // lblPrimaryBulkBottleVolume
            // 
            this.lblPrimaryBulkBottleVolume.AssociatedLabel = null;
            this.lblPrimaryBulkBottleVolume.AutoSize = true;
            this.lblPrimaryBulkBottleVolume.Location = new System.Drawing.Point(12, 96);
            this.lblPrimaryBulkBottleVolume.Name = "lblPrimaryBulkBottleVolume";
            this.lblPrimaryBulkBottleVolume.Required = false;
            this.lblPrimaryBulkBottleVolume.Size = new System.Drawing.Size(99, 13);
            this.lblPrimaryBulkBottleVolume.TabIndex = 6;
            this.lblPrimaryBulkBottleVolume.Text = "Bulk Bottle Volume:";
            // 
            // lblPrimaryBulkBarcodevalue
            // 
            this.lblPrimaryBulkBarcodevalue.AssociatedLabel = null;
            this.lblPrimaryBulkBarcodevalue.Location = new System.Drawing.Point(132, 70);
            this.lblPrimaryBulkBarcodevalue.Name = "lblPrimaryBulkBarcodevalue";
            this.lblPrimaryBulkBarcodevalue.Required = false;
            this.lblPrimaryBulkBarcodevalue.Size = new System.Drawing.Size(177, 13);
            this.lblPrimaryBulkBarcodevalue.TabIndex = 5;
            // 
            // lblPrimaryBulkBarcode
            // 
            this.lblPrimaryBulkBarcode.AssociatedLabel = null;
            this.lblPrimaryBulkBarcode.AutoSize = true;
            this.lblPrimaryBulkBarcode.Location = new System.Drawing.Point(12, 70);
            this.lblPrimaryBulkBarcode.Name = "lblPrimaryBulkBarcode";
            this.lblPrimaryBulkBarcode.Required = false;
            this.lblPrimaryBulkBarcode.Size = new System.Drawing.Size(74, 13);
            this.lblPrimaryBulkBarcode.TabIndex = 4;
            this.lblPrimaryBulkBarcode.Text = "Bulk Barcode:";
            // 
            // txtPrimaryAmount
            // 
            this.txtPrimaryAmount.AllowNegative = false;
            this.txtPrimaryAmount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPrimaryAmount.AssociatedLabel = null;
            this.txtPrimaryAmount.ForceDecimals = false;
            this.txtPrimaryAmount.HiddenText = "";
            this.txtPrimaryAmount.IsDirty = false;
            this.txtPrimaryAmount.Location = new System.Drawing.Point(135, 44);
            this.txtPrimaryAmount.MaxLength = 6;
            this.txtPrimaryAmount.MaxValue = 2147483647D;
            this.txtPrimaryAmount.MinValue = 0D;
            this.txtPrimaryAmount.Name = "txtPrimaryAmount";
            this.txtPrimaryAmount.NumberOfDecimalDigits = 2;
            this.txtPrimaryAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtPrimaryAmount.Required = false;
            this.txtPrimaryAmount.ShowCutCopyPasteContextMenu = false;
            this.txtPrimaryAmount.Size = new System.Drawing.Size(60, 20);
            this.txtPrimaryAmount.TabIndex = 3;
            this.txtPrimaryAmount.UnderlineYOffset = 0;
            this.txtPrimaryAmount.TextChanged += new System.EventHandler(this.txtPrimaryAmount_TextChanged);
            // 
            // lblPrimaryAmount
            // 
            this.lblPrimaryAmount.AssociatedLabel = null;
            this.lblPrimaryAmount.AutoSize = true;
            this.lblPrimaryAmount.Location = new System.Drawing.Point(12, 44);
            this.lblPrimaryAmount.Name = "lblPrimaryAmount";
            this.lblPrimaryAmount.Required = false;
            this.lblPrimaryAmount.Size = new System.Drawing.Size(46, 13);
            this.lblPrimaryAmount.TabIndex = 2;
            this.lblPrimaryAmount.Text = "Amount:";
            // 
            // cboPrimaryDoseType
            // 
            this.cboPrimaryDoseType.AssociatedLabel = null;
            this.cboPrimaryDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrimaryDoseType.FormattingEnabled = true;
            this.cboPrimaryDoseType.IsDirty = false;
            this.cboPrimaryDoseType.Location = new System.Drawing.Point(135, 15);
            this.cboPrimaryDoseType.Name = "cboPrimaryDoseType";
            this.cboPrimaryDoseType.Required = false;
            this.cboPrimaryDoseType.Size = new System.Drawing.Size(174, 21);
            this.cboPrimaryDoseType.TabIndex = 1;
            this.cboPrimaryDoseType.SelectedIndexChanged += new System.EventHandler(this.cboPrimaryDoseType_SelectedIndexChanged);
            // 
            // lblPrimaryDoseType
            // 
            this.lblPrimaryDoseType.AssociatedLabel = null;
            this.lblPrimaryDoseType.AutoSize = true;
            this.lblPrimaryDoseType.Location = new System.Drawing.Point(12, 18);
            this.lblPrimaryDoseType.Name = "lblPrimaryDoseType";
            this.lblPrimaryDoseType.Required = false;
            this.lblPrimaryDoseType.Size = new System.Drawing.Size(99, 13);
            this.lblPrimaryDoseType.TabIndex = 0;
            this.lblPrimaryDoseType.Text = "Primary Dose Type:";
            // 
            // tabSecondary
            // 
            this.tabSecondary.BackColor = System.Drawing.Color.Transparent;
            this.tabSecondary.Controls.Add(this.lblSecondaryBulkLotNumbervalue);
            this.tabSecondary.Controls.Add(this.lblSecondBulkLotNumber);
            this.tabSecondary.Controls.Add(this.lblSecondaryBulkBottleNumbervalue);
            this.tabSecondary.Controls.Add(this.lblSecondBulkBottleNumber);
            this.tabSecondary.Controls.Add(this.lblSecondaryBulkBottleVolumevalue);
            this.tabSecondary.Controls.Add(this.lblSecondBulkBottleVolume);
            this.tabSecondary.Controls.Add(this.lblSecondaryBulkBarcodevalue);
            this.tabSecondary.Controls.Add(this.lblSecondaryBulkBarcode);
            this.tabSecondary.Controls.Add(this.txtSecondaryAmount);
            this.tabSecondary.Controls.Add(this.lblSecondaryAmount);
            this.tabSecondary.Controls.Add(this.cboSecondaryDoseType);
            this.tabSecondary.Controls.Add(this.lblSecondaryDoseType);
            this.tabSecondary.Location = new System.Drawing.Point(4, 22);
            this.tabSecondary.Name = "tabSecondary";
            this.tabSecondary.Padding = new System.Windows.Forms.Padding(3);
            this.tabSecondary.Size = new System.Drawing.Size(318, 179);
            this.tabSecondary.TabIndex = 1;
            this.tabSecondary.Text = "Secondary Dose Type";
            this.tabSecondary.UseVisualStyleBackColor = true;
            // 
            // lblSecondaryBulkLotNumbervalue
            // 
            this.lblSecondaryBulkLotNumbervalue.AssociatedLabel = null;
            this.lblSecondaryBulkLotNumbervalue.Location = new System.Drawing.Point(132, 122);
            this.lblSecondaryBulkLotNumbervalue.Name = "lblSecondaryBulkLotNumbervalue";
            this.lblSecondaryBulkLotNumbervalue.Required = false;
            this.lblSecondaryBulkLotNumbervalue.Size = new System.Drawing.Size(177, 13);
            this.lblSecondaryBulkLotNumbervalue.TabIndex = 23;
            // 
            // lblSecondBulkLotNumber
            // 
            this.lblSecondBulkLotNumber.AssociatedLabel = null;
            this.lblSecondBulkLotNumber.AutoSize = true;
            this.lblSecondBulkLotNumber.Location = new System.Drawing.Point(12, 122);
            this.lblSecondBulkLotNumber.Name = "lblSecondBulkLotNumber";
            this.lblSecondBulkLotNumber.Required = false;
            this.lblSecondBulkLotNumber.Size = new System.Drawing.Size(89, 13);
            this.lblSecondBulkLotNumber.TabIndex = 22;
            this.lblSecondBulkLotNumber.Text = "Bulk Lot Number:";
            // 
            // lblSecondaryBulkBottleNumbervalue
            // 
            this.lblSecondaryBulkBottleNumbervalue.AssociatedLabel = null;
            this.lblSecondaryBulkBottleNumbervalue.Location = new System.Drawing.Point(132, 148);
            this.lblSecondaryBulkBottleNumbervalue.Name = "lblSecondaryBulkBottleNumbervalue";
            this.lblSecondaryBulkBottleNumbervalue.Required = false;
            this.lblSecondaryBulkBottleNumbervalue.Size = new System.Drawing.Size(177, 13);
            this.lblSecondaryBulkBottleNumbervalue.TabIndex = 21;
            // 
            // lblSecondBulkBottleNumber
            // 
            this.lblSecondBulkBottleNumber.AssociatedLabel = null;
            this.lblSecondBulkBottleNumber.AutoSize = true;
            this.lblSecondBulkBottleNumber.Location = new System.Drawing.Point(12, 148);
            this.lblSecondBulkBottleNumber.Name = "lblSecondBulkBottleNumber";
            this.lblSecondBulkBottleNumber.Required = false;
            this.lblSecondBulkBottleNumber.Size = new System.Drawing.Size(101, 13);
            this.lblSecondBulkBottleNumber.TabIndex = 20;
            this.lblSecondBulkBottleNumber.Text = "Bulk Bottle Number:";
            // 
            // lblSecondaryBulkBottleVolumevalue
            // 
            this.lblSecondaryBulkBottleVolumevalue.AssociatedLabel = null;
            this.lblSecondaryBulkBottleVolumevalue.Location = new System.Drawing.Point(132, 96);
            this.lblSecondaryBulkBottleVolumevalue.Name = "lblSecondaryBulkBottleVolumevalue";
            this.lblSecondaryBulkBottleVolumevalue.Required = false;
            this.lblSecondaryBulkBottleVolumevalue.Size = new System.Drawing.Size(177, 13);
            this.lblSecondaryBulkBottleVolumevalue.TabIndex = 19;
            // 
            // lblSecondBulkBottleVolume
            // 
            this.lblSecondBulkBottleVolume.AssociatedLabel = null;
            this.lblSecondBulkBottleVolume.AutoSize = true;
            this.lblSecondBulkBottleVolume.Location = new System.Drawing.Point(12, 96);
            this.lblSecondBulkBottleVolume.Name = "lblSecondBulkBottleVolume";
            this.lblSecondBulkBottleVolume.Required = false;
            this.lblSecondBulkBottleVolume.Size = new System.Drawing.Size(99, 13);
            this.lblSecondBulkBottleVolume.TabIndex = 18;
            this.lblSecondBulkBottleVolume.Text = "Bulk Bottle Volume:";
            // 
            // lblSecondaryBulkBarcodevalue
            // 
            this.lblSecondaryBulkBarcodevalue.AssociatedLabel = null;
            this.lblSecondaryBulkBarcodevalue.Location = new System.Drawing.Point(132, 70);
            this.lblSecondaryBulkBarcodevalue.Name = "lblSecondaryBulkBarcodevalue";
            this.lblSecondaryBulkBarcodevalue.Required = false;
            this.lblSecondaryBulkBarcodevalue.Size = new System.Drawing.Size(177, 13);
            this.lblSecondaryBulkBarcodevalue.TabIndex = 17;
            // 
            // lblSecondaryBulkBarcode
            // 
            this.lblSecondaryBulkBarcode.AssociatedLabel = null;
            this.lblSecondaryBulkBarcode.AutoSize = true;
            this.lblSecondaryBulkBarcode.Location = new System.Drawing.Point(12, 70);
            this.lblSecondaryBulkBarcode.Name = "lblSecondaryBulkBarcode";
            this.lblSecondaryBulkBarcode.Required = false;
            this.lblSecondaryBulkBarcode.Size = new System.Drawing.Size(74, 13);
            this.lblSecondaryBulkBarcode.TabIndex = 16;
            this.lblSecondaryBulkBarcode.Text = "Bulk Barcode:";
            // 
            // txtSecondaryAmount
            // 
            this.txtSecondaryAmount.AllowNegative = false;
            this.txtSecondaryAmount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSecondaryAmount.AssociatedLabel = null;
            this.txtSecondaryAmount.ForceDecimals = false;
            this.txtSecondaryAmount.HiddenText = "";
            this.txtSecondaryAmount.IsDirty = false;
            this.txtSecondaryAmount.Location = new System.Drawing.Point(135, 44);
            this.txtSecondaryAmount.MaxLength = 6;
            this.txtSecondaryAmount.MaxValue = 2147483647D;
            this.txtSecondaryAmount.MinValue = 0D;
            this.txtSecondaryAmount.Name = "txtSecondaryAmount";
            this.txtSecondaryAmount.NumberOfDecimalDigits = 2;
            this.txtSecondaryAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtSecondaryAmount.Required = false;
            this.txtSecondaryAmount.ShowCutCopyPasteContextMenu = false;
            this.txtSecondaryAmount.Size = new System.Drawing.Size(60, 20);
            this.txtSecondaryAmount.TabIndex = 15;
            this.txtSecondaryAmount.UnderlineYOffset = 0;
            this.txtSecondaryAmount.TextChanged += new System.EventHandler(this.txtSecondaryAmount_TextChanged);
            // 
            // lblSecondaryAmount
            // 
            this.lblSecondaryAmount.AssociatedLabel = null;
            this.lblSecondaryAmount.AutoSize = true;
            this.lblSecondaryAmount.Location = new System.Drawing.Point(12, 44);
            this.lblSecondaryAmount.Name = "lblSecondaryAmount";
            this.lblSecondaryAmount.Required = false;
            this.lblSecondaryAmount.Size = new System.Drawing.Size(46, 13);
            this.lblSecondaryAmount.TabIndex = 14;
            this.lblSecondaryAmount.Text = "Amount:";
            // 
            // cboSecondaryDoseType
            // 
            this.cboSecondaryDoseType.AssociatedLabel = null;
            this.cboSecondaryDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecondaryDoseType.FormattingEnabled = true;
            this.cboSecondaryDoseType.IsDirty = false;
            this.cboSecondaryDoseType.Location = new System.Drawing.Point(135, 15);
            this.cboSecondaryDoseType.Name = "cboSecondaryDoseType";
            this.cboSecondaryDoseType.Required = false;
            this.cboSecondaryDoseType.Size = new System.Drawing.Size(174, 21);
            this.cboSecondaryDoseType.TabIndex = 13;
            this.cboSecondaryDoseType.SelectedIndexChanged += new System.EventHandler(this.cboSecondaryDoseType_SelectedIndexChanged);
            // 
            // lblSecondaryDoseType
            // 
            this.lblSecondaryDoseType.AssociatedLabel = null;
            this.lblSecondaryDoseType.AutoSize = true;
            this.lblSecondaryDoseType.Location = new System.Drawing.Point(12, 18);
            this.lblSecondaryDoseType.Name = "lblSecondaryDoseType";
            this.lblSecondaryDoseType.Required = false;
            this.lblSecondaryDoseType.Size = new System.Drawing.Size(116, 13);
            this.lblSecondaryDoseType.TabIndex = 12;
            this.lblSecondaryDoseType.Text = "Secondary Dose Type:";
            // 
            // tabThird
            // 
            this.tabThird.BackColor = System.Drawing.Color.Transparent;
            this.tabThird.Controls.Add(this.lblThirdBulkLotNumbervalue);
            this.tabThird.Controls.Add(this.lblThirdBulkLotNumber);
            this.tabThird.Controls.Add(this.lblThirdBulkBottleNumbervalue);
            this.tabThird.Controls.Add(this.lblThirdBulkBottleNumber);
            this.tabThird.Controls.Add(this.lblThirdBulkBottleVolumevalue);
            this.tabThird.Controls.Add(this.lblThirdBulkBottleVolume);
            this.tabThird.Controls.Add(this.lblThirdBulkBarcodevalue);
            this.tabThird.Controls.Add(this.lblThirdBulkBarcode);
            this.tabThird.Controls.Add(this.txtThirdAmount);
            this.tabThird.Controls.Add(this.lblThirdAmount);
            this.tabThird.Controls.Add(this.cboThirdDoseType);
            this.tabThird.Controls.Add(this.lblThirdDoseType);
            this.tabThird.Location = new System.Drawing.Point(4, 22);
            this.tabThird.Name = "tabThird";
            this.tabThird.Padding = new System.Windows.Forms.Padding(3);
            this.tabThird.Size = new System.Drawing.Size(318, 179);
            this.tabThird.TabIndex = 2;
            this.tabThird.Text = "Tertiary Dose Type";
            this.tabThird.UseVisualStyleBackColor = true;
            // 
            // lblThirdBulkLotNumbervalue
            // 
            this.lblThirdBulkLotNumbervalue.AssociatedLabel = null;
            this.lblThirdBulkLotNumbervalue.Location = new System.Drawing.Point(132, 122);
            this.lblThirdBulkLotNumbervalue.Name = "lblThirdBulkLotNumbervalue";
            this.lblThirdBulkLotNumbervalue.Required = false;
            this.lblThirdBulkLotNumbervalue.Size = new System.Drawing.Size(177, 13);
            this.lblThirdBulkLotNumbervalue.TabIndex = 23;
            // 
            // lblThirdBulkLotNumber
            // 
            this.lblThirdBulkLotNumber.AssociatedLabel = null;
            this.lblThirdBulkLotNumber.AutoSize = true;
            this.lblThirdBulkLotNumber.Location = new System.Drawing.Point(12, 122);
            this.lblThirdBulkLotNumber.Name = "lblThirdBulkLotNumber";
            this.lblThirdBulkLotNumber.Required = false;
            this.lblThirdBulkLotNumber.Size = new System.Drawing.Size(89, 13);
            this.lblThirdBulkLotNumber.TabIndex = 22;
            this.lblThirdBulkLotNumber.Text = "Bulk Lot Number:";
            // 
            // lblThirdBulkBottleNumbervalue
            // 
            this.lblThirdBulkBottleNumbervalue.AssociatedLabel = null;
            this.lblThirdBulkBottleNumbervalue.Location = new System.Drawing.Point(132, 148);
            this.lblThirdBulkBottleNumbervalue.Name = "lblThirdBulkBottleNumbervalue";
            this.lblThirdBulkBottleNumbervalue.Required = false;
            this.lblThirdBulkBottleNumbervalue.Size = new System.Drawing.Size(177, 13);
            this.lblThirdBulkBottleNumbervalue.TabIndex = 21;
            // 
            // lblThirdBulkBottleNumber
            // 
            this.lblThirdBulkBottleNumber.AssociatedLabel = null;
            this.lblThirdBulkBottleNumber.AutoSize = true;
            this.lblThirdBulkBottleNumber.Location = new System.Drawing.Point(12, 148);
            this.lblThirdBulkBottleNumber.Name = "lblThirdBulkBottleNumber";
            this.lblThirdBulkBottleNumber.Required = false;
            this.lblThirdBulkBottleNumber.Size = new System.Drawing.Size(101, 13);
            this.lblThirdBulkBottleNumber.TabIndex = 20;
            this.lblThirdBulkBottleNumber.Text = "Bulk Bottle Number:";
            // 
            // lblThirdBulkBottleVolumevalue
            // 
            this.lblThirdBulkBottleVolumevalue.AssociatedLabel = null;
            this.lblThirdBulkBottleVolumevalue.Location = new System.Drawing.Point(132, 96);
            this.lblThirdBulkBottleVolumevalue.Name = "lblThirdBulkBottleVolumevalue";
            this.lblThirdBulkBottleVolumevalue.Required = false;
            this.lblThirdBulkBottleVolumevalue.Size = new System.Drawing.Size(177, 13);
            this.lblThirdBulkBottleVolumevalue.TabIndex = 19;
            // 
            // lblThirdBulkBottleVolume
            // 
            this.lblThirdBulkBottleVolume.AssociatedLabel = null;
            this.lblThirdBulkBottleVolume.AutoSize = true;
            this.lblThirdBulkBottleVolume.Location = new System.Drawing.Point(12, 96);
            this.lblThirdBulkBottleVolume.Name = "lblThirdBulkBottleVolume";
            this.lblThirdBulkBottleVolume.Required = false;
            this.lblThirdBulkBottleVolume.Size = new System.Drawing.Size(99, 13);
            this.lblThirdBulkBottleVolume.TabIndex = 18;
            this.lblThirdBulkBottleVolume.Text = "Bulk Bottle Volume:";
            // 
            // lblThirdBulkBarcodevalue
            // 
            this.lblThirdBulkBarcodevalue.AssociatedLabel = null;
            this.lblThirdBulkBarcodevalue.Location = new System.Drawing.Point(132, 70);
            this.lblThirdBulkBarcodevalue.Name = "lblThirdBulkBarcodevalue";
            this.lblThirdBulkBarcodevalue.Required = false;
            this.lblThirdBulkBarcodevalue.Size = new System.Drawing.Size(177, 13);
            this.lblThirdBulkBarcodevalue.TabIndex = 17;
            // 
            // lblThirdBulkBarcode
            // 
            this.lblThirdBulkBarcode.AssociatedLabel = null;
            this.lblThirdBulkBarcode.AutoSize = true;
            this.lblThirdBulkBarcode.Location = new System.Drawing.Point(12, 70);
            this.lblThirdBulkBarcode.Name = "lblThirdBulkBarcode";
            this.lblThirdBulkBarcode.Required = false;
            this.lblThirdBulkBarcode.Size = new System.Drawing.Size(74, 13);
            this.lblThirdBulkBarcode.TabIndex = 16;
            this.lblThirdBulkBarcode.Text = "Bulk Barcode:";
            // 
            // txtThirdAmount
            // 
            this.txtThirdAmount.AllowNegative = false;
            this.txtThirdAmount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtThirdAmount.AssociatedLabel = null;
            this.txtThirdAmount.ForceDecimals = false;
            this.txtThirdAmount.HiddenText = "";
            this.txtThirdAmount.IsDirty = false;
            this.txtThirdAmount.Location = new System.Drawing.Point(135, 44);
            this.txtThirdAmount.MaxLength = 6;
            this.txtThirdAmount.MaxValue = 2147483647D;
            this.txtThirdAmount.MinValue = 0D;
            this.txtThirdAmount.Name = "txtThirdAmount";
            this.txtThirdAmount.NumberOfDecimalDigits = 2;
            this.txtThirdAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtThirdAmount.Required = false;
            this.txtThirdAmount.ShowCutCopyPasteContextMenu = false;
            this.txtThirdAmount.Size = new System.Drawing.Size(60, 20);
            this.txtThirdAmount.TabIndex = 15;
            this.txtThirdAmount.UnderlineYOffset = 0;
            this.txtThirdAmount.TextChanged += new System.EventHandler(this.txtThirdAmount_TextChanged);
            // 
            // lblThirdAmount
            // 
            this.lblThirdAmount.AssociatedLabel = null;
            this.lblThirdAmount.AutoSize = true;
            this.lblThirdAmount.Location = new System.Drawing.Point(12, 44);
            this.lblThirdAmount.Name = "lblThirdAmount";
            this.lblThirdAmount.Required = false;
            this.lblThirdAmount.Size = new System.Drawing.Size(46, 13);
            this.lblThirdAmount.TabIndex = 14;
            this.lblThirdAmount.Text = "Amount:";
            // 
            // cboThirdDoseType
            // 
            this.cboThirdDoseType.AssociatedLabel = null;
            this.cboThirdDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThirdDoseType.FormattingEnabled = true;
            this.cboThirdDoseType.IsDirty = false;
            this.cboThirdDoseType.Location = new System.Drawing.Point(135, 15);
            this.cboThirdDoseType.Name = "cboThirdDoseType";
            this.cboThirdDoseType.Required = false;
            this.cboThirdDoseType.Size = new System.Drawing.Size(174, 21);
            this.cboThirdDoseType.TabIndex = 13;
            this.cboThirdDoseType.SelectedIndexChanged += new System.EventHandler(this.cboThirdDoseType_SelectedIndexChanged);
            // 
            // lblThirdDoseType
            // 
            this.lblThirdDoseType.AssociatedLabel = null;
            this.lblThirdDoseType.AutoSize = true;
            this.lblThirdDoseType.Location = new System.Drawing.Point(12, 18);
            this.lblThirdDoseType.Name = "lblThirdDoseType";
            this.lblThirdDoseType.Required = false;
            this.lblThirdDoseType.Size = new System.Drawing.Size(100, 13);
            this.lblThirdDoseType.TabIndex = 12;
            this.lblThirdDoseType.Text = "Tertiary Dose Type:";
            // 
            // lblCurrentPrimaryDoseType
            // 
            this.lblCurrentPrimaryDoseType.AssociatedLabel = null;
            this.lblCurrentPrimaryDoseType.AutoSize = true;
            this.lblCurrentPrimaryDoseType.Location = new System.Drawing.Point(14, 16);
            this.lblCurrentPrimaryDoseType.Name = "lblCurrentPrimaryDoseType";
            this.lblCurrentPrimaryDoseType.Required = false;
            this.lblCurrentPrimaryDoseType.Size = new System.Drawing.Size(136, 13);
            this.lblCurrentPrimaryDoseType.TabIndex = 1;
            this.lblCurrentPrimaryDoseType.Text = "Current Primary Dose Type:";
            // 
            // grpCurrentDoseInfo
            // 
            this.grpCurrentDoseInfo.AssociatedLabel = null;
            this.grpCurrentDoseInfo.CanGrowHorizontally = false;
            this.grpCurrentDoseInfo.CanGrowVertically = false;
            this.grpCurrentDoseInfo.Controls.Add(this.lblNewDoseAmountValue);
            this.grpCurrentDoseInfo.Controls.Add(this.lblNewDoseAmount);
            this.grpCurrentDoseInfo.Controls.Add(this.lblCurrentDoseAmountValue);
            this.grpCurrentDoseInfo.Controls.Add(this.lblCurrentDoseAmount);
            this.grpCurrentDoseInfo.Controls.Add(this.lblCurrentPrimaryDoseTypeValue);
            this.grpCurrentDoseInfo.Controls.Add(this.lblCurrentPrimaryDoseType);
            this.grpCurrentDoseInfo.FixedHeight = 0D;
            this.grpCurrentDoseInfo.FixedWidth = 0D;
            this.grpCurrentDoseInfo.HeightFactor = 1D;
            this.grpCurrentDoseInfo.Location = new System.Drawing.Point(6, 0);
            this.grpCurrentDoseInfo.Name = "grpCurrentDoseInfo";
            this.grpCurrentDoseInfo.Required = false;
            this.grpCurrentDoseInfo.Size = new System.Drawing.Size(318, 88);
            this.grpCurrentDoseInfo.TabIndex = 2;
            this.grpCurrentDoseInfo.TabStop = false;
            this.grpCurrentDoseInfo.WidthFactor = 1D;
            // 
            // lblNewDoseAmountValue
            // 
            this.lblNewDoseAmountValue.AssociatedLabel = null;
            this.lblNewDoseAmountValue.Location = new System.Drawing.Point(161, 63);
            this.lblNewDoseAmountValue.Name = "lblNewDoseAmountValue";
            this.lblNewDoseAmountValue.Required = false;
            this.lblNewDoseAmountValue.Size = new System.Drawing.Size(149, 13);
            this.lblNewDoseAmountValue.TabIndex = 6;
            // 
            // lblNewDoseAmount
            // 
            this.lblNewDoseAmount.AssociatedLabel = null;
            this.lblNewDoseAmount.AutoSize = true;
            this.lblNewDoseAmount.Location = new System.Drawing.Point(14, 62);
            this.lblNewDoseAmount.Name = "lblNewDoseAmount";
            this.lblNewDoseAmount.Required = false;
            this.lblNewDoseAmount.Size = new System.Drawing.Size(99, 13);
            this.lblNewDoseAmount.TabIndex = 5;
            this.lblNewDoseAmount.Text = "New Dose Amount:";
            // 
            // lblCurrentDoseAmountValue
            // 
            this.lblCurrentDoseAmountValue.AssociatedLabel = null;
            this.lblCurrentDoseAmountValue.Location = new System.Drawing.Point(161, 40);
            this.lblCurrentDoseAmountValue.Name = "lblCurrentDoseAmountValue";
            this.lblCurrentDoseAmountValue.Required = false;
            this.lblCurrentDoseAmountValue.Size = new System.Drawing.Size(149, 13);
            this.lblCurrentDoseAmountValue.TabIndex = 4;
            // 
            // lblCurrentDoseAmount
            // 
            this.lblCurrentDoseAmount.AssociatedLabel = null;
            this.lblCurrentDoseAmount.AutoSize = true;
            this.lblCurrentDoseAmount.Location = new System.Drawing.Point(14, 39);
            this.lblCurrentDoseAmount.Name = "lblCurrentDoseAmount";
            this.lblCurrentDoseAmount.Required = false;
            this.lblCurrentDoseAmount.Size = new System.Drawing.Size(111, 13);
            this.lblCurrentDoseAmount.TabIndex = 3;
            this.lblCurrentDoseAmount.Text = "Current Dose Amount:";
            // 
            // lblCurrentPrimaryDoseTypeValue
            // 
            this.lblCurrentPrimaryDoseTypeValue.AssociatedLabel = null;
            this.lblCurrentPrimaryDoseTypeValue.Location = new System.Drawing.Point(161, 17);
            this.lblCurrentPrimaryDoseTypeValue.Name = "lblCurrentPrimaryDoseTypeValue";
            this.lblCurrentPrimaryDoseTypeValue.Required = false;
            this.lblCurrentPrimaryDoseTypeValue.Size = new System.Drawing.Size(149, 13);
            this.lblCurrentPrimaryDoseTypeValue.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnClose.Location = new System.Drawing.Point(254, 301);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Cancel";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.AssociatedLabel = null;
            this.btnOk.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnOk.Location = new System.Drawing.Point(173, 301);
            this.btnOk.Name = "btnOk";
            this.btnOk.Required = false;
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // InventorySplitOverride
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(330, 326);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpCurrentDoseInfo);
            this.Controls.Add(this.tabDoseTypes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InventorySplitOverride";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inventory Split Override";
            this.tabDoseTypes.ResumeLayout(false);
            this.tabPrimary.ResumeLayout(false);
            this.tabPrimary.PerformLayout();
            this.tabSecondary.ResumeLayout(false);
            this.tabSecondary.PerformLayout();
            this.tabThird.ResumeLayout(false);
            this.tabThird.PerformLayout();
            this.grpCurrentDoseInfo.ResumeLayout(false);
            this.grpCurrentDoseInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Code

        /// <summary>
        /// Shows the dialog modally for one split and blocks until it closes. The caller's
        /// SplitInventory is only read, through CopySplitInventoryObject, and results come back
        /// only through OnSplitInventoryChanged. poSdiForm must be set before anything else,
        /// because the copies, the combo fill and the volume query all go through MainSDIForm.
        /// </summary>
        public void Display(SdiForm poSdiForm, BulkBottleInfoCollection poBulkBottleInfoCollection, SplitInventory poSplitInventory, DoseTypeCollection poDoseTypeCollection)
        {
            string sProcName = "Display";
            // Any failure while copying, filling or showing is passed back to the caller of
            // Display instead of being shown here, unlike the event handlers further down.
            try
            {
                MainSDIForm = poSdiForm;
                // Each new object only serves as the receiver for CopySplitInventoryObject. The
                // field then holds the returned copy.
                moLocalSplitInventory = new SplitInventory(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                moSplitInventory = new SplitInventory(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                // Must be stored before GetSplitInventoryDetails, because loading the split
                // selects dose types and each selection searches this collection for an open
                // bottle.
                bcCollection = poBulkBottleInfoCollection;
                //make copies of the split inventory object to avoid any changing of the original
                moSplitInventory = moSplitInventory.CopySplitInventoryObject(poSplitInventory);
                // Each field receives the result of its own copy call. The local copy is changed
                // by every bottle lookup while the dialog is open; the other keeps the caller's
                // values until SetSplitInventoryDetail overwrites its slots from the controls on
                // OK.
                moLocalSplitInventory = moLocalSplitInventory.CopySplitInventoryObject(poSplitInventory);
                // The combos must be filled before GetSplitInventoryDetails sets SelectedValue on
                // them. Otherwise there is no item to select.
                moDoseTypeCollection = poDoseTypeCollection;
                //load lists and combos
                LoadListsCombos();
                //get the split inventory details
                GetSplitInventoryDetails();
                //now show the form
                ShowDialog();
            }
            catch (TortaraException oExcep)
            {
                // Catch clauses go from most specific to most general: a TortaraException keeps
                // its identity and gains this method on its call stack, a SqlException becomes
                // DATABASE_ERROR and anything else becomes UNEXPECTED_EXCEPTION. Every method
                // below uses the same three clauses.
                oExcep.CallStack.Push(CLASS_NAME, sProcName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, sProcName, oSQLExp);
            }
            catch (Exception oExp)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, sProcName, oExp);
            }
        }

        /// <summary>
        /// Shows the sum of the three amount boxes in lblNewDoseAmountValue. A box that does not
        /// parse throws, and the TextChanged handler shows the error.
        /// </summary>
        private void CalculateTotalDoseAmount()
        {
            string psMethodName = "CalculateTotalDoseAmount";
            try
            {
                double dNewDoseAmount = 0;
                // An empty box counts as 0. The designer limits each amount box to 6 characters,
                // no negatives and 2 decimals. For example, "10", "2.5" and "" give 12.5, shown as
                // "12.5".
                dNewDoseAmount += txtPrimaryAmount.Text.Length > 0 ? double.Parse(txtPrimaryAmount.Text) : 0;
                dNewDoseAmount += txtSecondaryAmount.Text.Length > 0 ? double.Parse(txtSecondaryAmount.Text) : 0;
                dNewDoseAmount += txtThirdAmount.Text.Length > 0 ? double.Parse(txtThirdAmount.Text) : 0;
                // Runs on each keystroke in any amount box, and also each time
                // GetSplitInventoryDetails or a Clear method sets an amount box from code, because
                // setting Text raises TextChanged.
                lblNewDoseAmountValue.Text = dNewDoseAmount.ToString();

            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }


        /// <summary>
        /// Blanks the primary tab's four bottle value labels and its amount box. Clearing the
        /// amount box raises TextChanged, so the new total is recomputed without the primary
        /// amount.
        /// </summary>
        private void ClearPrimaryDetailSection()
        {
            string psMethodName = "ClearPrimaryDetailSection";
            try
            {
                lblPrimaryBulkBarcodevalue.Text = lblPrimaryBulkBottleNumbervalue.Text = lblPrimaryBulkBottleVolumevalue.Text = lblPrimaryBulkLotNumbervalue.Text = txtPrimaryAmount.Text = "";
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Same as ClearPrimaryDetailSection, for the secondary tab's labels and amount box.
        /// </summary>
        private void ClearSecondaryDetailSection()
        {
            string psMethodName = "ClearSecondaryDetailSection";
            try
            {
                lblSecondaryBulkBarcodevalue.Text = lblSecondaryBulkBottleNumbervalue.Text = lblSecondaryBulkBottleVolumevalue.Text = lblSecondaryBulkLotNumbervalue.Text = txtSecondaryAmount.Text = "";
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Same as ClearPrimaryDetailSection, for the tertiary tab's labels and amount box.
        /// </summary>
        private void ClearThirdDetailSection()
        {
            string psMethodName = "ClearThirdDetailSection";
            try
            {
                lblThirdBulkBarcodevalue.Text = lblThirdBulkBottleNumbervalue.Text = lblThirdBulkBottleVolumevalue.Text = lblThirdBulkLotNumbervalue.Text = txtThirdAmount.Text = "";
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Fills all three dose-type combos with identical arguments, so the three lists hold the
        /// same items in the same order and any dose type can be chosen on any tab.
        /// </summary>
        private void LoadListsCombos()
        {
            string psMethodName = "LoadListsCombos";
            try
            {
                // While true, the three SelectedIndexChanged handlers skip the bottle lookup, so
                // filling the combos does not query bottles for whatever item the fill happens to
                // select.
                bLoading = true;
                //prefill the dose type combos first
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "dose_types_t", cboPrimaryDoseType, null, false, false);
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "dose_types_t", cboSecondaryDoseType, null, false, false);
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "dose_types_t", cboThirdDoseType, null, false, false);
                // Cleared here so that selections made afterwards, including those set from code
                // by GetSplitInventoryDetails, do run the open-bottle lookup.
                bLoading = false;
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception oExp)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, oExp);
            }
        }



        #region Control Events
        /// <summary>
        /// After loading, runs whenever the primary combo's selection changes, whether the user
        /// picks an item or code sets SelectedValue, and refreshes the primary tab's bottle details
        /// for the new dose type.
        /// </summary>
        private void cboPrimaryDoseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string psMethodName = "cboPrimaryDoseType_SelectedIndexChanged";
            try
            {
                // SelectedIndex -1 means no item is selected; SelectedValue would then be null and
                // the ToString call below would throw.
                if (!bLoading && cboPrimaryDoseType.SelectedIndex > -1)
                {
                    // SelectedValue is turned into text and parsed as an int dose type id, so the
                    // combo's values must be whole numbers.
                    GetOpenBottleInfo(int.Parse(cboPrimaryDoseType.SelectedValue.ToString()), tabs.enuPrimaryTab);
                }
            }
            catch (TortaraException oExcep)
            {
                // Event handlers end the exception chain here by showing the error, so nothing
                // escapes a Windows Forms event. Private methods instead rethrow, wrapped, to
                // their caller.
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Same as the primary handler, for the secondary combo and tab.
        /// </summary>
        private void cboSecondaryDoseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string psMethodName = "cboSecondaryDoseType_SelectedIndexChanged";
            try
            {
                if (!bLoading && cboSecondaryDoseType.SelectedIndex > -1)
                {
                    GetOpenBottleInfo(int.Parse(cboSecondaryDoseType.SelectedValue.ToString()), tabs.enuSecondaryTab);
                }
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Same as the primary handler, for the tertiary combo and tab.
        /// </summary>
        private void cboThirdDoseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string psMethodName = "cboThirdDoseType_SelectedIndexChanged";
            try
            {
                if (!bLoading && cboThirdDoseType.SelectedIndex > -1)
                {
                    GetOpenBottleInfo(int.Parse(cboThirdDoseType.SelectedValue.ToString()), tabs.enuThirdTab);
                }
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Records the dose type chosen on one tab in moLocalSplitInventory and fills that tab's
        /// bottle labels from the open bottle found for it. When no bottle is found, the bottle
        /// fields are cleared and the id set to 0.
        /// </summary>
        private void GetOpenBottleInfo(int piDoseType, tabs piCurrentTab)
        {
            string psMethodName = "GetOpenBottleInfo";
            try
            {
                // A tabs value outside the three cases matches no branch and the method returns
                // without changing anything.
                switch (piCurrentTab)
                {
                    case tabs.enuPrimaryTab:
                        // The dose type must be stored first, because the lookup on the next line
                        // reads it back from moLocalSplitInventory.
                        moLocalSplitInventory.PrimaryDoseTypeId = piDoseType;
                        // The lookup uses the split's DrugTypeId, the dose type just stored and
                        // the site id given to the constructor, not the site from MainSDIForm.
                        bfOpenBottle = bcCollection.GetBulkBottleInfo(1, moLocalSplitInventory.DrugTypeId, moLocalSplitInventory.PrimaryDoseTypeId,SiteID);
                        if (bfOpenBottle != null) //something was returned
                        {
                            moLocalSplitInventory.PrimarySourceBottleNumber = bfOpenBottle.BottleNumber;
                            moLocalSplitInventory.PrimarySourceLotNumber = bfOpenBottle.LotNumber;
                            moLocalSplitInventory.PrimaryDoseTypeDesc = bfOpenBottle.DoseTypeDesc;
                            // The found bottle's description replaces the slot's dose type
                            // description in the local copy.
                            moLocalSplitInventory.PrimarySourceBulkBottleId = bfOpenBottle.Id;
                        }
                        else //nothing was found, so clear out values
                        {
                            moLocalSplitInventory.PrimarySourceBottleNumber = "";
                            moLocalSplitInventory.PrimarySourceLotNumber = "";
                            moLocalSplitInventory.PrimaryDoseTypeDesc = "";
                            moLocalSplitInventory.PrimarySourceBulkBottleId = 0;
                        }
                        if (moLocalSplitInventory.PrimarySourceBulkBottleId > 0)
                        {
                            // The barcode label carries the bottle id on to
                            // SetSplitInventoryDetail, which reads it back with int.TryParse. The
                            // "No Bottle Opened" text fails that parse and gives id 0, so
                            // ValidateSplitInventory rejects any slot that has a dose type but no
                            // open bottle.
                            lblPrimaryBulkBarcodevalue.Text = moLocalSplitInventory.PrimarySourceBulkBottleId.ToString();
                        }
                        else
                        {
                            lblPrimaryBulkBarcodevalue.Text = "No Bottle Opened";
                        }
                        // The volume is queried even when no bottle was found, in which case id 0
                        // is sent.
                        lblPrimaryBulkBottleVolumevalue.Text = GetCurrentBottleVolume(moLocalSplitInventory.PrimarySourceBulkBottleId).ToString();
                        // Lot and bottle number labels show the stored values, which are empty
                        // strings when no bottle was found, so the labels blank out rather than
                        // keep a previous bottle's details.
                        lblPrimaryBulkLotNumbervalue.Text = moLocalSplitInventory.PrimarySourceLotNumber;
                        lblPrimaryBulkBottleNumbervalue.Text = moLocalSplitInventory.PrimarySourceBottleNumber;
                        break;

                    // Mirrors the primary case member for member, writing only Secondary fields
                    // and the secondary tab's labels.
                    case tabs.enuSecondaryTab:
                        moLocalSplitInventory.SecondaryDoseTypeId = piDoseType;
                        bfOpenBottle = bcCollection.GetBulkBottleInfo(1, moLocalSplitInventory.DrugTypeId, moLocalSplitInventory.SecondaryDoseTypeId, SiteID);
                        if (bfOpenBottle != null) //something was returned
                        {
                            moLocalSplitInventory.SecondarySourceBottleNumber = bfOpenBottle.BottleNumber;
                            moLocalSplitInventory.SecondarySourceLotNumber = bfOpenBottle.LotNumber;
                            moLocalSplitInventory.SecondaryDoseTypeDesc = bfOpenBottle.DoseTypeDesc;
                            moLocalSplitInventory.SecondarySourceBulkBottleId = bfOpenBottle.Id;
                        }
                        else //nothing was found, so clear out values
                        {
                            moLocalSplitInventory.SecondarySourceBottleNumber = "";
                            moLocalSplitInventory.SecondarySourceLotNumber = "";
                            moLocalSplitInventory.SecondaryDoseTypeDesc = "";
                            moLocalSplitInventory.SecondarySourceBulkBottleId = 0;
                        }
                        if (moLocalSplitInventory.SecondarySourceBulkBottleId > 0)
                        {
                            lblSecondaryBulkBarcodevalue.Text = moLocalSplitInventory.SecondarySourceBulkBottleId.ToString();
                        }
                        else
                        {
                            lblSecondaryBulkBarcodevalue.Text = "No Bottle Opened";
                        }
                        lblSecondaryBulkBottleVolumevalue.Text = GetCurrentBottleVolume(moLocalSplitInventory.SecondarySourceBulkBottleId).ToString();
                        lblSecondaryBulkLotNumbervalue.Text = moLocalSplitInventory.SecondarySourceLotNumber;
                        lblSecondaryBulkBottleNumbervalue.Text = moLocalSplitInventory.SecondarySourceBottleNumber;
                        break;

                    // Mirrors the primary case member for member, writing only Third fields and
                    // the tertiary tab's labels.
                    case tabs.enuThirdTab:
                        moLocalSplitInventory.ThirdDoseTypeId = piDoseType;
                        bfOpenBottle = bcCollection.GetBulkBottleInfo(1, moLocalSplitInventory.DrugTypeId, moLocalSplitInventory.ThirdDoseTypeId, SiteID);
                        if (bfOpenBottle != null) //something was returned
                        {
                            moLocalSplitInventory.ThirdSourceBottleNumber = bfOpenBottle.BottleNumber;
                            moLocalSplitInventory.ThirdSourceLotNumber = bfOpenBottle.LotNumber;
                            moLocalSplitInventory.ThirdDoseTypeDesc = bfOpenBottle.DoseTypeDesc;
                            moLocalSplitInventory.ThirdSourceBulkBottleId = bfOpenBottle.Id;
                        }
                        else //nothing was found, so clear out values
                        {
                            moLocalSplitInventory.ThirdSourceBottleNumber = "";
                            moLocalSplitInventory.ThirdSourceLotNumber = "";
                            moLocalSplitInventory.ThirdDoseTypeDesc = "";
                            moLocalSplitInventory.ThirdSourceBulkBottleId = 0;
                        }
                        if (moLocalSplitInventory.ThirdSourceBulkBottleId > 0)
                        {
                            lblThirdBulkBarcodevalue.Text = moLocalSplitInventory.ThirdSourceBulkBottleId.ToString();
                        }
                        else
                        {
                            lblThirdBulkBarcodevalue.Text = "No Bottle Opened";
                        }
                        lblThirdBulkBottleVolumevalue.Text = GetCurrentBottleVolume(moLocalSplitInventory.ThirdSourceBulkBottleId).ToString();
                        lblThirdBulkLotNumbervalue.Text = moLocalSplitInventory.ThirdSourceLotNumber;
                        lblThirdBulkBottleNumbervalue.Text = moLocalSplitInventory.ThirdSourceBottleNumber;
                        break;
                }
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Fills the dialog from moLocalSplitInventory. The primary slot is always loaded.
        /// Secondary and third are loaded only when their dose type id is above 0; otherwise those
        /// combos keep whatever the fill selected.
        /// </summary>
        private void GetSplitInventoryDetails()
        {
            string psMethodName = "GetSplitInventoryDetails";
            try
            {
                //handle primary

                lblCurrentPrimaryDoseTypeValue.Text = moLocalSplitInventory.PrimaryDoseTypeDesc.ToString();
                // The current-dose labels must be filled before GetOpenBottleInfo runs. That call
                // overwrites PrimaryDoseTypeDesc in moLocalSplitInventory with the bottle's
                // description, or with "" when no bottle is open. lblCurrentDoseAmountValue is
                // compared against the new total when OK is pressed.
                lblCurrentDoseAmountValue.Text = moLocalSplitInventory.TotalDoseAmount.ToString();
                // Selects the combo item whose value equals the stored primary dose type id;
                // because bLoading is already false, a change of index runs the handler and its
                // lookup.
                cboPrimaryDoseType.SelectedValue = Convert.ToInt32(moLocalSplitInventory.PrimaryDoseTypeId);
                txtPrimaryAmount.Text = moLocalSplitInventory.PrimaryAmount.ToString();
                // Setting SelectedValue above may already have done this lookup through the
                // SelectedIndexChanged handler. This explicit call still loads the bottle details
                // when the selected index does not change and no event fires.
                GetOpenBottleInfo(int.Parse(cboPrimaryDoseType.SelectedValue.ToString()), tabs.enuPrimaryTab);

                //Secondary
                if (moLocalSplitInventory.SecondaryDoseTypeId > 0)
                {
                    // Only a secondary id above 0 loads this tab. For 0, the combo keeps its
                    // fill-time selection and the amount box stays empty, which
                    // SetSplitInventoryDetail later treats as an unused slot.
                    cboSecondaryDoseType.SelectedValue = Convert.ToInt32(moLocalSplitInventory.SecondaryDoseTypeId);
                    txtSecondaryAmount.Text = moLocalSplitInventory.SecondaryAmount.ToString();
                    GetOpenBottleInfo(int.Parse(cboSecondaryDoseType.SelectedValue.ToString()), tabs.enuSecondaryTab);
                }

                //third
                if (moLocalSplitInventory.ThirdDoseTypeId > 0)
                {
                    cboThirdDoseType.SelectedValue = Convert.ToInt32(moLocalSplitInventory.ThirdDoseTypeId);
                    txtThirdAmount.Text = moLocalSplitInventory.ThirdAmount.ToString();
                    GetOpenBottleInfo(int.Parse(cboThirdDoseType.SelectedValue.ToString()), tabs.enuThirdTab);
                }
                // Recalculated once all boxes are set, so the new total covers every slot.
                CalculateTotalDoseAmount();
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Rebuilds moSplitInventory from the combos, amount boxes and bottle labels. It does no
        /// checking; ValidateSplitInventory does that afterwards.
        /// </summary>
        private void SetSplitInventoryDetail()
        {
            string psMethodName = "SetSplitInventoryDetail";
            try
            {
                //handle the primary portion of the object
                DoseType moDoseType = null;
                // Reused as the TryParse output for all three slots. Each slot assigns its bottle
                // id from whichever TryParse branch runs, so no value carries over from an earlier
                // slot.
                int iBulkBottleId = 0;
                // Each combo must have a selected item. A null SelectedValue throws here, and
                // btnOk_Click shows the error and leaves the dialog open.
                moSplitInventory.PrimaryDoseTypeId = int.Parse(cboPrimaryDoseType.SelectedValue.ToString());
                // Parsed before the unused-slot test. A non-empty box sets the amount here; with
                // an empty box the amount copied from the caller stays until the reset below sets
                // it to 0. For example, a primary box holding "5" with dose type 3 keeps 5, while
                // an empty box gives 0.
                if (txtPrimaryAmount.Text.Length > 0)
                {
                    moSplitInventory.PrimaryAmount = double.Parse(txtPrimaryAmount.Text);
                }
                // A slot counts as not entered when its dose type is 0 or its amount box is empty.
                // All of its fields are then reset, so the caller never receives a half-filled
                // slot.
                if (moSplitInventory.PrimaryDoseTypeId == 0 || txtPrimaryAmount.Text.Length == 0) //primary values not entered 
                {
                    moSplitInventory.PrimaryAmount = 0;
                    moSplitInventory.PrimaryDoseTypeId = 0;
                    moSplitInventory.PrimaryDoseTypeAbbrev = "";
                    moSplitInventory.PrimaryDoseTypeDesc = "";
                    moSplitInventory.PrimarySourceBottleNumber = "";
                    moSplitInventory.PrimarySourceBulkBottleId = 0;
                    moSplitInventory.PrimarySourceLotNumber = "";
                }
                else //primary values were entered, so get the values
                {
                    
                    // Inside this branch the id is non-zero, since id 0 was sent to the reset
                    // above, so this test only keeps negative ids away from the description
                    // lookup.
                    if (moSplitInventory.PrimaryDoseTypeId > 0) //a value was selected, so find the needed bits
                    {

                        // Single throws when the id is missing from moDoseTypeCollection or
                        // appears more than once. The error surfaces through btnOk_Click.
                        moDoseType = moDoseTypeCollection.Where(d => d.Id == moSplitInventory.PrimaryDoseTypeId).Single();
                        moSplitInventory.PrimaryDoseTypeDesc = moDoseType.DoseDescription;
                        moSplitInventory.PrimaryDoseTypeAbbrev = moDoseType.Abbreviation;
                    }
                    //get the source bottle values
                    if ((int.TryParse(lblPrimaryBulkBarcodevalue.Text, out iBulkBottleId)))
                    {
                        moSplitInventory.PrimarySourceBulkBottleId = iBulkBottleId;
                    }
                    else
                    {
                        // A label holding "No Bottle Opened" or empty text lands here, giving
                        // bottle id 0.
                        moSplitInventory.PrimarySourceBulkBottleId = 0;
                    }
                    // Bottle number and lot come from the labels, which hold the last lookup made
                    // for this tab.
                    moSplitInventory.PrimarySourceBottleNumber = lblPrimaryBulkBottleNumbervalue.Text.Trim();
                    moSplitInventory.PrimarySourceLotNumber = lblPrimaryBulkLotNumbervalue.Text.Trim();

                }
                //handle the Secondary portion of the object
                moSplitInventory.SecondaryDoseTypeId = int.Parse(cboSecondaryDoseType.SelectedValue.ToString());
                if (txtSecondaryAmount.Text.Length > 0)
                {
                    moSplitInventory.SecondaryAmount = double.Parse(txtSecondaryAmount.Text);
                }
                // The same rule as the primary slot: dose type 0 or an empty box resets the whole
                // secondary slot.
                if (moSplitInventory.SecondaryDoseTypeId == 0 || txtSecondaryAmount.Text.Length == 0) //Secondary values not entered 
                {
                    moSplitInventory.SecondaryAmount = 0;
                    moSplitInventory.SecondaryDoseTypeId = 0;
                    moSplitInventory.SecondaryDoseTypeDesc = "";
                    moSplitInventory.SecondaryDoseTypeAbbrev = "";
                    moSplitInventory.SecondarySourceBottleNumber = "";
                    moSplitInventory.SecondarySourceBulkBottleId = 0;
                    moSplitInventory.SecondarySourceLotNumber = "";
                }
                else //Secondary values were entered, so get the values
                {

                    if (moSplitInventory.SecondaryDoseTypeId > 0) //a value was selected, so find the needed bits
                    {
                        moDoseType = moDoseTypeCollection.Where(d => d.Id == moSplitInventory.SecondaryDoseTypeId).Single();
                        moSplitInventory.SecondaryDoseTypeDesc = moDoseType.DoseDescription;
                        moSplitInventory.SecondaryDoseTypeAbbrev = moDoseType.Abbreviation;
                    }
                    //get the source bottle values
                    if ((int.TryParse(lblSecondaryBulkBarcodevalue.Text, out iBulkBottleId)))
                    {
                        moSplitInventory.SecondarySourceBulkBottleId = iBulkBottleId;
                    }
                    else
                    {
                        moSplitInventory.SecondarySourceBulkBottleId = 0;
                    }
                    moSplitInventory.SecondarySourceBottleNumber = lblSecondaryBulkBottleNumbervalue.Text.Trim();
                    moSplitInventory.SecondarySourceLotNumber = lblSecondaryBulkLotNumbervalue.Text.Trim();

                }
                //handle the Tertiary portion of the object
                moSplitInventory.ThirdDoseTypeId = int.Parse(cboThirdDoseType.SelectedValue.ToString());
                if (txtThirdAmount.Text.Length > 0)
                {
                    moSplitInventory.ThirdAmount = double.Parse(txtThirdAmount.Text);
                }
                // The same rule as the primary slot, applied to the tertiary slot.
                if (moSplitInventory.ThirdDoseTypeId == 0 || txtThirdAmount.Text.Length == 0) //Tertiary values not entered 
                {
                    moSplitInventory.ThirdAmount = 0;
                    moSplitInventory.ThirdDoseTypeId = 0;
                    moSplitInventory.ThirdDoseTypeAbbrev = "";
                    moSplitInventory.ThirdDoseTypeDesc = "";
                    moSplitInventory.ThirdSourceBottleNumber = "";
                    moSplitInventory.ThirdSourceBulkBottleId = 0;
                    moSplitInventory.ThirdSourceLotNumber = "";
                }
                else //Tertiary values were entered, so get the values
                {

                    if (moSplitInventory.ThirdDoseTypeId > 0) //a value was selected, so find the needed bits
                    {
                        moDoseType = moDoseTypeCollection.Where(d => d.Id == moSplitInventory.ThirdDoseTypeId).Single();
                        moSplitInventory.ThirdDoseTypeDesc = moDoseType.DoseDescription;
                        moSplitInventory.ThirdDoseTypeAbbrev = moDoseType.Abbreviation;
                    }
                    //get the source bottle values
                    if ((int.TryParse(lblThirdBulkBarcodevalue.Text, out iBulkBottleId)))
                    {
                        moSplitInventory.ThirdSourceBulkBottleId = iBulkBottleId;
                    }
                    else
                    {
                        moSplitInventory.ThirdSourceBulkBottleId = 0;
                    }
                    moSplitInventory.ThirdSourceBottleNumber = lblThirdBulkBottleNumbervalue.Text.Trim();
                    moSplitInventory.ThirdSourceLotNumber = lblThirdBulkLotNumbervalue.Text.Trim();

                }
                // The total is taken from the displayed sum, not re-added from the three slot
                // amounts above.
                moSplitInventory.TotalDoseAmount = double.Parse(lblNewDoseAmountValue.Text.ToString());
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Order of checks: confirm a changed total, then an open bottle for each used slot, then
        /// each amount against its dose type. The first failure shows a message and returns false.
        /// Exceptions are rethrown wrapped.
        /// </summary>
        private bool ValidateSplitInventory()
        {
            string psMethodName = "ValidateSplitInventory";
            try
            {
                // Holds the SmallestAmount of the slot being checked and is used only in that
                // slot's message text.
                double dSmallestAmount = 0;
                #region Check to see if the Old and New Total Dose Amounts match or not
                // This compares the two labels as text, not as numbers. Both labels hold ToString
                // output, so equal totals print the same. Answering No returns false and keeps the
                // dialog open with all edits in place.
                if (lblCurrentDoseAmountValue.Text != lblNewDoseAmountValue.Text)
                {
                    // Yes falls through to the remaining checks, so a confirmed total change can
                    // still be rejected by a later check, and the same question is asked again on
                    // the next OK.
                    if (MessageBox.Show("The New Dose Amount does not match the Current Dose Amount. This means that there will be" + "\n" +
                        "a new Total Dose Amount calculation for this dose. Is this what you want to do?" + "\n",
                        "Confirm Dose Amount Difference?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return false;
                    }
                }
                #endregion
                #region Check if the primary dose type has a bottle open
                // The bottle checks run after the total confirmation and stop at the first slot
                // that fails. A slot with dose type 0 is skipped. The description in each message
                // comes from moDoseTypeCollection, filled by SetSplitInventoryDetail.
                if (moSplitInventory.PrimaryDoseTypeId > 0 && moSplitInventory.PrimarySourceBulkBottleId == 0)
                {
                    MessageBox.Show("Your primary dose type " + moSplitInventory.PrimaryDoseTypeDesc + " does not currently have a bottle open on this workstation." +
                        " You must open a bottle of this dose type before you can use it.", "No open Bottle Found");
                    return false;
                }
                #endregion
                #region Check if the secondary dose type has a bottle open
                // A slot that SetSplitInventoryDetail reset has dose type 0 and is skipped by its
                // bottle check.
                if (moSplitInventory.SecondaryDoseTypeId > 0 && moSplitInventory.SecondarySourceBulkBottleId == 0)
                {
                    MessageBox.Show("Your secondary dose type " + moSplitInventory.SecondaryDoseTypeDesc + " does not currently have a bottle open on this workstation." +
                        " You must open a bottle of this dose type before you can use it.", "No open Bottle Found");
                    return false;
                }
                #endregion
                #region Check if the third dose type has a bottle open
                if (moSplitInventory.ThirdDoseTypeId > 0 && moSplitInventory.ThirdSourceBulkBottleId == 0)
                {
                    MessageBox.Show("Your third dose type " + moSplitInventory.ThirdDoseTypeDesc + " does not currently have a bottle open on this workstation." +
                        " You must open a bottle of this dose type before you can use it.", "No open Bottle Found");
                    return false;
                }
                #endregion
                #region Check that the primary amount is installed for the dose type selected
                // The guard keeps the lookup away from empty slots, which were reset to id 0 and
                // amount 0 and would make Single throw. The amount passes only when
                // CalculateMaxPartialDose returns exactly the same double. The message names
                // SmallestAmount as the increment the amount must be a multiple of.
                if (moSplitInventory.PrimaryAmount > 0)
                {
                    // For example, with a primary amount of 7.5 the check passes only if
                    // CalculateMaxPartialDose for this dose type and 7.5 returns exactly 7.5; any
                    // other return, larger or smaller, shows the message and stops validation.
                    dSmallestAmount = moDoseTypeCollection.Where(d => d.Id == moSplitInventory.PrimaryDoseTypeId).Single().SmallestAmount;
                    if (moDoseTypeCollection.CalculateMaxPartialDose(moSplitInventory.PrimaryDoseTypeId, moSplitInventory.PrimaryAmount) !=
                        moSplitInventory.PrimaryAmount)
                    {
                        MessageBox.Show("Your Primary dose amount is not valid for the Dose Type selected. The smallest dose increment allowed for this dose type is " +
                           dSmallestAmount.ToString() + " mgs. Your Primary dose amount must be a multiple of this smallest dose increment.", "Invalid Dose Amount");
                        return false;
                    }
                }
                #endregion
                #region Check that the secondary amount is installed for the dose type selected
                if (moSplitInventory.SecondaryAmount > 0)
                {
                    // Same amount check as the primary slot, using the secondary dose type and
                    // amount.
                    dSmallestAmount = moDoseTypeCollection.Where(d => d.Id == moSplitInventory.SecondaryDoseTypeId).Single().SmallestAmount;
                    if (moDoseTypeCollection.CalculateMaxPartialDose(moSplitInventory.SecondaryDoseTypeId, moSplitInventory.SecondaryAmount) !=
                        moSplitInventory.SecondaryAmount)
                    {
                        MessageBox.Show("Your Secondary dose amount is not valid for the Dose Type selected. The smallest dose increment allowed for this dose type is " +
                            dSmallestAmount.ToString() + " mgs. Your Secondary dose amount must be a multiple of this smallest dose increment.", "Invalid Dose Amount");
                        return false;
                    }
                }
                #endregion
                #region Check that the third amount is installed for the dose type selected
                if (moSplitInventory.ThirdAmount > 0)
                {
                    // Same amount check as the primary slot, using the tertiary dose type and
                    // amount.
                    dSmallestAmount = moDoseTypeCollection.Where(d => d.Id == moSplitInventory.ThirdDoseTypeId).Single().SmallestAmount;
                    if (moDoseTypeCollection.CalculateMaxPartialDose(moSplitInventory.ThirdDoseTypeId, moSplitInventory.ThirdAmount) !=
                        moSplitInventory.ThirdAmount)
                    {
                        MessageBox.Show("Your Third dose amount is not valid for the Dose Type selected. The smallest dose increment allowed for this dose type is " +
                            dSmallestAmount.ToString() + " mgs. Your Third dose amount must be a multiple of this smallest dose increment.", "Invalid Dose Amount");
                        return false;
                    }
                }
                #endregion
                // Reached only when every check passed, or was skipped for an unused slot.
                return true;
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }
        /// <summary>
        /// Text that double.Parse rejects is reported here through Error.Show, and the new total
        /// label keeps its previous value because the exception comes before the label is written.
        /// </summary>
        private void txtPrimaryAmount_TextChanged(object sender, EventArgs e)
        {
            string psMethodName = "txtPrimaryAmount_TextChanged";
            try
            {
                CalculateTotalDoseAmount();
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Same as the primary amount handler; any amount box change recomputes the full total.
        /// </summary>
        private void txtSecondaryAmount_TextChanged(object sender, EventArgs e)
        {
            string psMethodName = "txtSecondaryAmount_TextChanged";
            try
            {
                CalculateTotalDoseAmount();
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Same as the primary amount handler; any amount box change recomputes the full total.
        /// </summary>
        private void txtThirdAmount_TextChanged(object sender, EventArgs e)
        {
            string psMethodName = "txtThirdAmount_TextChanged";
            try
            {
                CalculateTotalDoseAmount();
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Closing ends ShowDialog in Display, which returns to its caller. Neither
        /// SetSplitInventoryDetail nor OnSplit runs, so nothing edited here reaches the caller.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string psMethodName = "btnClose_Click";
            try
            {
                //close the form without changing anything
                Close();
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            string psMethodName = "btnOk_Click";
            try
            {
                // The detail is copied into moSplitInventory before validation because every check
                // reads that object. If a check fails, the dialog stays open and the next OK
                // rewrites every slot from the controls again.
                SetSplitInventoryDetail();
                // A false result has already shown its own message box, so nothing more happens
                // and the dialog stays open for further edits.
                if (ValidateSplitInventory())
                {
                    // If a subscriber throws, Close is skipped and the error is shown, so the
                    // dialog stays open.
                    OnSplit();
                    // Close ends ShowDialog in Display, which then returns normally to the caller
                    // after the event has been handled.
                    Close();
                }
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                Error.Show(oExcep);
            }
            catch (SqlException oSQLExp)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp));
            }
            catch (Exception Excep)
            {
                Error.Show(new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep));
            }
        }

        /// <summary>
        /// Asks the server for the volume left in one bulk bottle. Returns 0 when the returned
        /// value does not parse as a double.
        /// </summary>
        private double GetCurrentBottleVolume(long plBulkBottleId)
        {
            string psMethodName = "GetCurrentVolume";
            try
            {
                double dAmount = 0;

                // The call blocks the UI thread until the server returns. The amount is read from
                // position 2 of the result, the third of the three values passed (site, bottle id,
                // dAmount). If that value does not parse, TryParse leaves dAmount at 0. A null
                // value throws on ToString and is rethrown as UNEXPECTED_EXCEPTION.
                double.TryParse((Task.Run(() =>
                {
                    // The amount is read from index 2 of the result, which lines up with the third
                    // argument, so the argument order and that index must change together.
                    return RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_retrieve_bulk_bottle_amount_p",
                        MainSDIForm.appObject.SiteID, plBulkBottleId, dAmount);
                   
                }).Result)[2].Value.ToString(), out dAmount);

                return dAmount;
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }

        /// <summary>
        /// Protected virtual, so a derived form can change how the result is published. Its
        /// exceptions propagate to btnOk_Click, which shows them.
        /// </summary>
        protected virtual void OnSplit()
        {
            string psMethodName = "OnSplit";
            try
            {
                // The event is raised only from btnOk_Click. Cancel closes without raising it.
                if (OnSplitInventoryChanged != null)
                {
                    // Callers receive moSplitInventory, the edited copy, and only after
                    // ValidateSplitInventory has returned true. With no subscribers, the edit is
                    // dropped when the dialog closes.
                    OnSplitInventoryChanged(moSplitInventory);
                }
            }
            catch (TortaraException oExcep)
            {
                oExcep.CallStack.Push(CLASS_NAME, psMethodName);
                throw oExcep;
            }
            catch (SqlException oSQLExp)
            {
                throw new TortaraException(ExceptionIDs.General.DATABASE_ERROR, CLASS_NAME, psMethodName, oSQLExp);
            }
            catch (Exception Excep)
            {
                throw new TortaraException(ExceptionIDs.General.UNEXPECTED_EXCEPTION, CLASS_NAME, psMethodName, Excep);
            }
        }
        #endregion
        
        #region Enumerators
        /// <summary>
        /// Values follow the tab page order. They are used only to pick a branch in
        /// GetOpenBottleInfo.
        /// </summary>
        enum tabs : int
        {
            /// <summary>
            /// Primary maps to the first tab page, secondary to the second and tertiary to the
            /// third.
            /// </summary>
            enuPrimaryTab = 0,
            enuSecondaryTab = 1,
            enuThirdTab = 2,
        };


        #endregion

        #endregion Code
    }
}
