/*
 * Screen for listing and maintaining billing generation rules through the billing web API
 * wrappers. It handles two kinds of rule: phase modifier rules (generation rule type 2), which
 * have a payer, service, service type, position and either a static value or phase-value pairs,
 * and service-line rules (any other type), keyed by payer, rule type natural key, service and
 * service type. Display builds the main grid, selects type 2 and loads the lookup lists. After
 * that, grid row changes, the New/Clone/Edit/Delete/Save/Close buttons and the cascading combos
 * drive the form. The mode field, written only by SetMode, decides which controls are enabled and
 * whether the combo cascades pick first entries or the current rule's values. Phase-value pair
 * edits build up in the pair grid's list and in DeletedPhaseValuePairs until Save sends them with
 * the rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Billing.Shared;

namespace Solsalio.Client
{
	/// <summary>
	/// SDI child form. MainSDIForm.Server is passed to the combo fills and wrapper calls made here.
	/// </summary>
	public class BillingGenerationRulesMgmt : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Constants
		/// <summary>
		/// Serves as the form's Name and as the class entry pushed onto TortaraException call
		/// stacks in the catch blocks.
		/// </summary>
		private const string CLASS_NAME = "BillingGenerationRulesMgmt";
		#endregion

		#region Winform Controls
		/// <summary>
		/// Its caption and role follow the mode. It reads Close in View mode, where it closes the
		/// form, and Cancel in the other modes, where btnClose_Click discards the edit.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NGroupBox gbPhaseModRules;
		/// <summary>
		/// Read-only, single-selection grid. Its DataSource is either a
		/// List&lt;PhaseModifierRule&gt; or a List&lt;ServiceLineRule&gt;, depending on the
		/// generation rule type. Code elsewhere casts DataSource back to the matching list type, so
		/// it must be bound to the type the combo shows.
		/// </summary>
		private Tortara.Framework.Controls.NGrid grdMain;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		/// <summary>
		/// Disabled in the designer. SetMode enables it only in New, Clone and Edit modes.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NNumericTextBox ntxtYearService;
		#endregion

		#region Private Members
        /// <summary>
        /// View shows the selected rule read-only. New, Clone and Edit unlock the details and
        /// switch Close to Cancel. On save, New and Clone send RuleId 0 and Edit sends the current
        /// row's RuleId.
        /// </summary>
        private enum mode {New = 0, Clone = 1, Edit = 2, View = 3};
		protected DataRowView currentRowView;		// Current row for the grid
		/// <summary>
		/// Set by BindGrid to the first row after each rebind that finds rows.
		/// </summary>
		private Xceed.Grid.DataRow currentRow;
		private Xceed.Grid.GroupByRow groupByRow1;
		/// <summary>
		/// Set by BindPhaseValueGrid to the first pair row after binding a non-empty list.
		/// </summary>
		private Xceed.Grid.DataRow currentPhaseValueRow;
		private Tortara.Framework.Controls.NGroupBox gbGenRuleCriteria;
		private Tortara.Framework.Controls.NGroupBox gbRowDetails;
		private Tortara.Framework.Controls.NLabel lblService;
		private Tortara.Framework.Controls.NLabel lblPayer;
		private Tortara.Framework.Controls.NStandardCombo cboPayer;
		/// <summary>
		/// Holds the generation rule type id. The value 2 selects phase modifier handling
		/// throughout the form, and any other value selects service-line handling.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboGenRuleType;
		private Tortara.Framework.Controls.NLabel lblGenRuleType;
		private Tortara.Framework.Controls.NGroupBox gbPhaseValueMap;
		private Tortara.Framework.Controls.NButton btnDeleteMap;
		private Tortara.Framework.Controls.NButton btnAdd;
		/// <summary>
		/// Value for a new phase-value pair. The designer limits it to 2 characters of the Numbers
		/// type, and LoadDetailsCurrentRow switches it to Standard.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox txtValue;
		private Tortara.Framework.Controls.NLabel lblValue;
		/// <summary>
		/// Bound to a DataTable of phase types by FillBoundCombo. Phases that already have a pair
		/// in the grid are removed from it, and a deleted pair's phase is added back.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboPhase;
		private Tortara.Framework.Controls.NLabel lblPhase;
		/// <summary>
		/// Its DataSource is a List&lt;PhaseValuePair&gt; or nothing. Validation and the pair code
		/// treat a null DataSource as a rule with no pairs.
		/// </summary>
		private Tortara.Framework.Controls.NGrid grdPhaseValue;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.GroupByRow groupByRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		/// <summary>
		/// Static value used when the static value option is checked. SetPhaseValueMode empties and
		/// disables it when the modifier phase option is checked.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox txtStaticValue;
		private Tortara.Framework.Controls.NLabel lblStaticValue;
		private Tortara.Framework.Controls.NLabel lblRuleType;
		/// <summary>
		/// On save, a checked modifier phase option gives RuleTypeId 2, and the static value option
		/// gives RuleTypeId 1.
		/// </summary>
		private Tortara.Framework.Controls.NRadioButton rbtnModPhaseRule;
		private Tortara.Framework.Controls.NRadioButton rbtnStaticValue;
		/// <summary>
		/// The designer range is 1 to 4, with 1 as the default. LoadNewDetails resets it to 1.
		/// </summary>
		private Tortara.Framework.Controls.NNumericUpDown nudPosition;
		private Tortara.Framework.Controls.NLabel lblPosition;
		private Tortara.Framework.Controls.NStandardCombo cboServiceType;
		private Tortara.Framework.Controls.NLabel lblServiceType;
        private Tortara.Framework.Controls.NStandardCombo cboService;
        /// <summary>
        /// Written only at the end of SetMode. The combo loaders, ValidateDetails, btnSave_Click
        /// and btnClose_Click read it.
        /// </summary>
        private mode currentMode;
		/// <summary>
		/// SetMode sets Visible to false in all four modes, so this button never appears.
		/// </summary>
		private Tortara.Framework.Controls.NButton btnDeactivate;
        private Tortara.Framework.Controls.NButton btnDelete;
        private Tortara.Framework.Controls.NButton btnEdit;
        private Tortara.Framework.Controls.NButton btnClone;
        private Tortara.Framework.Controls.NButton btnNew;
        private Tortara.Framework.Controls.NPanel pnlMidButtons;
        /// <summary>
        /// Shows the mode text written by SetMode. The designer starts it at View.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblMode;
		/// <summary>
		/// Detail controls for service-line rules. SetRuleType shows this box when the generation
		/// rule type is not 2.
		/// </summary>
		private Tortara.Framework.Controls.NGroupBox gbLineNoteDetails;
		/// <summary>
		/// pnlLineNote and pnlPhaseMod have the same location and size. SetRuleType keeps one of
		/// them visible and hides the other.
		/// </summary>
		private Tortara.Framework.Controls.NPanel pnlLineNote;
		private Tortara.Framework.Controls.NPanel pnlPhaseMod;
        private NGroupBox gbRuleDescription;
        /// <summary>
        /// Shows the description of the chosen service-line rule type. It is written by
        /// LoadLNRuleTypeCombo and cboLNRuleType_SelectedIndexChanged.
        /// </summary>
        private NLabel lblRuleDesc;
		/// <summary>
		/// Its ValueMember is the rule type's NaturalKey string, not the numeric Id. The Id is
		/// worked out from key and service at save time.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboLNRuleType;
        private Tortara.Framework.Controls.NLabel lblLNRuleType;
        /// <summary>
        /// Bound to a filtered list of BillableServiceDtlDesc. ID 0 is the added All entry.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboLNServiceType;
        private Tortara.Framework.Controls.NLabel lblLNServiceType;
        /// <summary>
        /// Bound to the services on which the chosen rule type natural key is available. Its change
        /// handler drives LoadServiceTypeCombo.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboLNService;
        private Tortara.Framework.Controls.NLabel lblLNService;
		private Tortara.Framework.Controls.NLabel lblLNPayer;
		private Tortara.Framework.Controls.NStandardCombo cboLNPayer;

        /* Line Note & Phase Modifier Rules */
        private List<ServiceLineRuleType> ServiceLineRuleTypes;
		/// <summary>
		/// Pairs removed from the rule being edited, each with OpCode 3, waiting to go out with the
		/// next save. The field is null when nothing is queued, and both save and cancel reset it
		/// to null.
		/// </summary>
		private List<PhaseValuePair> DeletedPhaseValuePairs;
        /// <summary>
        /// Billable services loaded once by LoadListAndCombos. LoadServiceCombo filters this list
        /// by where a rule type is available.
        /// </summary>
        private List<BillableServiceHdrDesc> BillableServiceComboList;
        /// <summary>
        /// Service types loaded once, plus the All entry with ID 0 that LoadListAndCombos appends.
        /// LoadServiceTypeCombo filters this list by service.
        /// </summary>
        private List<BillableServiceDtlDesc> BillableServiceTypesComboList;
		#endregion

		#region Constructor
		/// <summary>
		/// Builds the controls only. No data is loaded until the host calls Display.
		/// </summary>
		public BillingGenerationRulesMgmt()
		{
			InitializeComponent();
		}
		#endregion 

		#region Designer Code
		/// <summary>
		/// Designer layout. The two detail panels share the location (6, 246) and the size 774x208,
		/// and SetRuleType shows one at a time. Both grids are read-only with single selection.
		/// Events wired here cover the grid row change, the mode, save and close buttons, the pair
		/// Add and Delete buttons, both radio buttons, and the generation rule type, service,
		/// service-line rule type and service-line service combos. Code elsewhere detaches some of
		/// these handlers temporarily and must reattach them the same way.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.gbPhaseModRules = new Tortara.Framework.Controls.NGroupBox();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.gbGenRuleCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.cboGenRuleType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblGenRuleType = new Tortara.Framework.Controls.NLabel();
            this.gbRowDetails = new Tortara.Framework.Controls.NGroupBox();
            this.gbPhaseValueMap = new Tortara.Framework.Controls.NGroupBox();
            this.btnDeleteMap = new Tortara.Framework.Controls.NButton();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.txtValue = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblValue = new Tortara.Framework.Controls.NLabel();
            this.cboPhase = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPhase = new Tortara.Framework.Controls.NLabel();
            this.grdPhaseValue = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.txtStaticValue = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblStaticValue = new Tortara.Framework.Controls.NLabel();
            this.lblRuleType = new Tortara.Framework.Controls.NLabel();
            this.rbtnModPhaseRule = new Tortara.Framework.Controls.NRadioButton();
            this.rbtnStaticValue = new Tortara.Framework.Controls.NRadioButton();
            this.nudPosition = new Tortara.Framework.Controls.NNumericUpDown();
            this.lblPosition = new Tortara.Framework.Controls.NLabel();
            this.cboServiceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboService = new Tortara.Framework.Controls.NStandardCombo();
            this.lblService = new Tortara.Framework.Controls.NLabel();
            this.lblPayer = new Tortara.Framework.Controls.NLabel();
            this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnClone = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnDeactivate = new Tortara.Framework.Controls.NButton();
            this.pnlMidButtons = new Tortara.Framework.Controls.NPanel();
            this.lblMode = new Tortara.Framework.Controls.NLabel();
            this.gbLineNoteDetails = new Tortara.Framework.Controls.NGroupBox();
            this.gbRuleDescription = new Tortara.Framework.Controls.NGroupBox();
            this.lblRuleDesc = new Tortara.Framework.Controls.NLabel();
            this.cboLNRuleType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblLNRuleType = new Tortara.Framework.Controls.NLabel();
            this.cboLNServiceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblLNServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboLNService = new Tortara.Framework.Controls.NStandardCombo();
            this.lblLNService = new Tortara.Framework.Controls.NLabel();
            this.lblLNPayer = new Tortara.Framework.Controls.NLabel();
            this.cboLNPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlLineNote = new Tortara.Framework.Controls.NPanel();
            this.pnlPhaseMod = new Tortara.Framework.Controls.NPanel();
            this.pnlMain.SuspendLayout();
            this.gbPhaseModRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.gbGenRuleCriteria.SuspendLayout();
            this.gbRowDetails.SuspendLayout();
            this.gbPhaseValueMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPhaseValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).BeginInit();
            this.pnlMidButtons.SuspendLayout();
            this.gbLineNoteDetails.SuspendLayout();
            this.gbRuleDescription.SuspendLayout();
            this.pnlLineNote.SuspendLayout();
            this.pnlPhaseMod.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlLineNote);
            this.pnlMain.Controls.Add(this.lblMode);
            this.pnlMain.Controls.Add(this.pnlPhaseMod);
            this.pnlMain.Controls.Add(this.pnlMidButtons);
            this.pnlMain.Controls.Add(this.gbGenRuleCriteria);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.gbPhaseModRules);
            this.pnlMain.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(704, 460);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbPhaseModRules
            // 
            this.gbPhaseModRules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gbPhaseModRules.AssociatedLabel = null;
            this.gbPhaseModRules.CanGrowHorizontally = false;
            this.gbPhaseModRules.CanGrowVertically = false;
            this.gbPhaseModRules.Controls.Add(this.grdMain);
            this.gbPhaseModRules.FixedHeight = 0D;
            this.gbPhaseModRules.FixedWidth = 0D;
            this.gbPhaseModRules.HeightFactor = 1D;
            this.gbPhaseModRules.Location = new System.Drawing.Point(4, 57);
            this.gbPhaseModRules.Name = "gbPhaseModRules";
            this.gbPhaseModRules.Required = false;
            this.gbPhaseModRules.Size = new System.Drawing.Size(775, 154);
            this.gbPhaseModRules.TabIndex = 1;
            this.gbPhaseModRules.TabStop = false;
            this.gbPhaseModRules.Text = "Phase Modifier Rules";
            this.gbPhaseModRules.WidthFactor = 1D;
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdMain.DataRowTemplate = this.dataRowTemplate1;
            this.grdMain.FixedColumnSplitter.Visible = false;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.FixedHeaderRows.Add(this.groupByRow1);
            this.grdMain.Location = new System.Drawing.Point(10, 20);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(759, 129);
            this.grdMain.TabIndex = 0;
            this.grdMain.TabStop = false;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdMain.CurrentRowChanged += new System.EventHandler(this.grdMain_CurrentRowChanged);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(623, 460);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbGenRuleCriteria
            // 
            this.gbGenRuleCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGenRuleCriteria.AssociatedLabel = null;
            this.gbGenRuleCriteria.CanGrowHorizontally = false;
            this.gbGenRuleCriteria.CanGrowVertically = false;
            this.gbGenRuleCriteria.Controls.Add(this.cboGenRuleType);
            this.gbGenRuleCriteria.Controls.Add(this.lblGenRuleType);
            this.gbGenRuleCriteria.FixedHeight = 0D;
            this.gbGenRuleCriteria.FixedWidth = 0D;
            this.gbGenRuleCriteria.HeightFactor = 1D;
            this.gbGenRuleCriteria.Location = new System.Drawing.Point(4, 7);
            this.gbGenRuleCriteria.Name = "gbGenRuleCriteria";
            this.gbGenRuleCriteria.Required = false;
            this.gbGenRuleCriteria.Size = new System.Drawing.Size(777, 51);
            this.gbGenRuleCriteria.TabIndex = 4;
            this.gbGenRuleCriteria.TabStop = false;
            this.gbGenRuleCriteria.Text = "Billing Generation Rule Criteria";
            this.gbGenRuleCriteria.WidthFactor = 1D;
            // 
            // cboGenRuleType
            // 
            this.cboGenRuleType.AssociatedLabel = null;
            this.cboGenRuleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGenRuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGenRuleType.FormattingEnabled = true;
            this.cboGenRuleType.IsDirty = false;
            this.cboGenRuleType.Location = new System.Drawing.Point(174, 16);
            this.cboGenRuleType.Name = "cboGenRuleType";
            this.cboGenRuleType.Required = false;
            this.cboGenRuleType.Size = new System.Drawing.Size(340, 21);
            this.cboGenRuleType.TabIndex = 1;
            this.cboGenRuleType.SelectedIndexChanged += new System.EventHandler(this.cboGenRuleType_SelectedIndexChanged);
            // 
            // lblGenRuleType
            // 
            this.lblGenRuleType.AssociatedLabel = null;
            this.lblGenRuleType.AutoSize = true;
            this.lblGenRuleType.IsDataLabel = false;
            this.lblGenRuleType.Location = new System.Drawing.Point(13, 17);
            this.lblGenRuleType.Name = "lblGenRuleType";
            this.lblGenRuleType.Required = false;
            this.lblGenRuleType.Size = new System.Drawing.Size(144, 13);
            this.lblGenRuleType.TabIndex = 0;
            this.lblGenRuleType.Text = "Billing Generation Rule Type:";
            // 
            // gbRowDetails
            // 
            this.gbRowDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbRowDetails.AssociatedLabel = null;
            this.gbRowDetails.CanGrowHorizontally = false;
            this.gbRowDetails.CanGrowVertically = false;
            this.gbRowDetails.Controls.Add(this.gbPhaseValueMap);
            this.gbRowDetails.Controls.Add(this.txtStaticValue);
            this.gbRowDetails.Controls.Add(this.lblStaticValue);
            this.gbRowDetails.Controls.Add(this.lblRuleType);
            this.gbRowDetails.Controls.Add(this.rbtnModPhaseRule);
            this.gbRowDetails.Controls.Add(this.rbtnStaticValue);
            this.gbRowDetails.Controls.Add(this.nudPosition);
            this.gbRowDetails.Controls.Add(this.lblPosition);
            this.gbRowDetails.Controls.Add(this.cboServiceType);
            this.gbRowDetails.Controls.Add(this.lblServiceType);
            this.gbRowDetails.Controls.Add(this.cboService);
            this.gbRowDetails.Controls.Add(this.lblService);
            this.gbRowDetails.Controls.Add(this.lblPayer);
            this.gbRowDetails.Controls.Add(this.cboPayer);
            this.gbRowDetails.FixedHeight = 0D;
            this.gbRowDetails.FixedWidth = 0D;
            this.gbRowDetails.HeightFactor = 1D;
            this.gbRowDetails.Location = new System.Drawing.Point(0, 0);
            this.gbRowDetails.Name = "gbRowDetails";
            this.gbRowDetails.Required = false;
            this.gbRowDetails.Size = new System.Drawing.Size(774, 208);
            this.gbRowDetails.TabIndex = 5;
            this.gbRowDetails.TabStop = false;
            this.gbRowDetails.Text = "Payer - Service Type - Position Details";
            this.gbRowDetails.WidthFactor = 1D;
            // 
            // gbPhaseValueMap
            // 
            this.gbPhaseValueMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPhaseValueMap.AssociatedLabel = null;
            this.gbPhaseValueMap.CanGrowHorizontally = false;
            this.gbPhaseValueMap.CanGrowVertically = false;
            this.gbPhaseValueMap.Controls.Add(this.btnDeleteMap);
            this.gbPhaseValueMap.Controls.Add(this.btnAdd);
            this.gbPhaseValueMap.Controls.Add(this.txtValue);
            this.gbPhaseValueMap.Controls.Add(this.lblValue);
            this.gbPhaseValueMap.Controls.Add(this.cboPhase);
            this.gbPhaseValueMap.Controls.Add(this.lblPhase);
            this.gbPhaseValueMap.Controls.Add(this.grdPhaseValue);
            this.gbPhaseValueMap.FixedHeight = 0D;
            this.gbPhaseValueMap.FixedWidth = 0D;
            this.gbPhaseValueMap.HeightFactor = 1D;
            this.gbPhaseValueMap.Location = new System.Drawing.Point(388, 11);
            this.gbPhaseValueMap.Name = "gbPhaseValueMap";
            this.gbPhaseValueMap.Required = false;
            this.gbPhaseValueMap.Size = new System.Drawing.Size(380, 185);
            this.gbPhaseValueMap.TabIndex = 13;
            this.gbPhaseValueMap.TabStop = false;
            this.gbPhaseValueMap.Text = "Phase-Value Pairs";
            this.gbPhaseValueMap.WidthFactor = 1D;
            // 
            // btnDeleteMap
            // 
            this.btnDeleteMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteMap.AssociatedLabel = null;
            this.btnDeleteMap.AssociatedMenuName = null;
            this.btnDeleteMap.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDeleteMap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteMap.Location = new System.Drawing.Point(264, 159);
            this.btnDeleteMap.Name = "btnDeleteMap";
            this.btnDeleteMap.Required = false;
            this.btnDeleteMap.Size = new System.Drawing.Size(112, 22);
            this.btnDeleteMap.TabIndex = 6;
            this.btnDeleteMap.Text = "Delete";
            this.btnDeleteMap.UseVisualStyleBackColor = true;
            this.btnDeleteMap.Click += new System.EventHandler(this.btnDeleteMap_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(264, 132);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(112, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.AssociatedLabel = null;
            this.txtValue.HiddenText = "";
            this.txtValue.IsDirty = false;
            this.txtValue.Location = new System.Drawing.Point(266, 76);
            this.txtValue.MaxLength = 2;
            this.txtValue.Name = "txtValue";
            this.txtValue.Required = false;
            this.txtValue.ShowCutCopyPasteContextMenu = false;
            this.txtValue.Size = new System.Drawing.Size(110, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Numbers;
            this.txtValue.UnderlineYOffset = 0;
            // 
            // lblValue
            // 
            this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValue.AssociatedLabel = null;
            this.lblValue.AutoSize = true;
            this.lblValue.IsDataLabel = false;
            this.lblValue.Location = new System.Drawing.Point(263, 62);
            this.lblValue.Name = "lblValue";
            this.lblValue.Required = false;
            this.lblValue.Size = new System.Drawing.Size(37, 13);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "Value:";
            // 
            // cboPhase
            // 
            this.cboPhase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPhase.AssociatedLabel = null;
            this.cboPhase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhase.FormattingEnabled = true;
            this.cboPhase.IsDirty = false;
            this.cboPhase.Location = new System.Drawing.Point(266, 37);
            this.cboPhase.Name = "cboPhase";
            this.cboPhase.Required = false;
            this.cboPhase.Size = new System.Drawing.Size(110, 21);
            this.cboPhase.TabIndex = 2;
            // 
            // lblPhase
            // 
            this.lblPhase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPhase.AssociatedLabel = null;
            this.lblPhase.AutoSize = true;
            this.lblPhase.IsDataLabel = false;
            this.lblPhase.Location = new System.Drawing.Point(263, 21);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Required = false;
            this.lblPhase.Size = new System.Drawing.Size(40, 13);
            this.lblPhase.TabIndex = 1;
            this.lblPhase.Text = "Phase:";
            // 
            // grdPhaseValue
            // 
            this.grdPhaseValue.AllowCellNavigation = false;
            this.grdPhaseValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grdPhaseValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdPhaseValue.DataRowTemplate = this.dataRowTemplate2;
            this.grdPhaseValue.FixedColumnSplitter.Visible = false;
            this.grdPhaseValue.FixedHeaderRows.Add(this.groupByRow2);
            this.grdPhaseValue.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdPhaseValue.Location = new System.Drawing.Point(13, 19);
            this.grdPhaseValue.Name = "grdPhaseValue";
            this.grdPhaseValue.ReadOnly = true;
            this.grdPhaseValue.RowSelectorPane.Visible = false;
            this.grdPhaseValue.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdPhaseValue.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdPhaseValue.Size = new System.Drawing.Size(242, 162);
            this.grdPhaseValue.TabIndex = 0;
            this.grdPhaseValue.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtStaticValue
            // 
            this.txtStaticValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtStaticValue.AssociatedLabel = null;
            this.txtStaticValue.HiddenText = "";
            this.txtStaticValue.IsDirty = false;
            this.txtStaticValue.Location = new System.Drawing.Point(114, 163);
            this.txtStaticValue.MaxLength = 2;
            this.txtStaticValue.Name = "txtStaticValue";
            this.txtStaticValue.Required = false;
            this.txtStaticValue.ShowCutCopyPasteContextMenu = false;
            this.txtStaticValue.Size = new System.Drawing.Size(79, 21);
            this.txtStaticValue.TabIndex = 12;
            this.txtStaticValue.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Numbers;
            this.txtStaticValue.UnderlineYOffset = 0;
            // 
            // lblStaticValue
            // 
            this.lblStaticValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStaticValue.AssociatedLabel = null;
            this.lblStaticValue.AutoSize = true;
            this.lblStaticValue.IsDataLabel = false;
            this.lblStaticValue.Location = new System.Drawing.Point(5, 166);
            this.lblStaticValue.Name = "lblStaticValue";
            this.lblStaticValue.Required = false;
            this.lblStaticValue.Size = new System.Drawing.Size(107, 13);
            this.lblStaticValue.TabIndex = 11;
            this.lblStaticValue.Text = "Static Position Value:";
            // 
            // lblRuleType
            // 
            this.lblRuleType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRuleType.AssociatedLabel = null;
            this.lblRuleType.AutoSize = true;
            this.lblRuleType.IsDataLabel = false;
            this.lblRuleType.Location = new System.Drawing.Point(5, 139);
            this.lblRuleType.Name = "lblRuleType";
            this.lblRuleType.Required = false;
            this.lblRuleType.Size = new System.Drawing.Size(99, 13);
            this.lblRuleType.TabIndex = 10;
            this.lblRuleType.Text = "Position Rule Type:";
            // 
            // rbtnModPhaseRule
            // 
            this.rbtnModPhaseRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnModPhaseRule.AssociatedLabel = null;
            this.rbtnModPhaseRule.AutoSize = true;
            this.rbtnModPhaseRule.IsDirty = false;
            this.rbtnModPhaseRule.Location = new System.Drawing.Point(214, 137);
            this.rbtnModPhaseRule.Name = "rbtnModPhaseRule";
            this.rbtnModPhaseRule.Required = false;
            this.rbtnModPhaseRule.Size = new System.Drawing.Size(120, 17);
            this.rbtnModPhaseRule.TabIndex = 9;
            this.rbtnModPhaseRule.TabStop = true;
            this.rbtnModPhaseRule.Text = "Modifier Phase Rule";
            this.rbtnModPhaseRule.UseVisualStyleBackColor = true;
            this.rbtnModPhaseRule.CheckedChanged += new System.EventHandler(this.rbtnModPhaseRule_CheckedChanged);
            // 
            // rbtnStaticValue
            // 
            this.rbtnStaticValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnStaticValue.AssociatedLabel = null;
            this.rbtnStaticValue.AutoSize = true;
            this.rbtnStaticValue.IsDirty = false;
            this.rbtnStaticValue.Location = new System.Drawing.Point(116, 137);
            this.rbtnStaticValue.Name = "rbtnStaticValue";
            this.rbtnStaticValue.Required = false;
            this.rbtnStaticValue.Size = new System.Drawing.Size(82, 17);
            this.rbtnStaticValue.TabIndex = 8;
            this.rbtnStaticValue.TabStop = true;
            this.rbtnStaticValue.Text = "Static Value";
            this.rbtnStaticValue.UseVisualStyleBackColor = true;
            this.rbtnStaticValue.CheckedChanged += new System.EventHandler(this.rbtnStaticValue_CheckedChanged);
            // 
            // nudPosition
            // 
            this.nudPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudPosition.AssociatedLabel = null;
            this.nudPosition.IsDirty = false;
            this.nudPosition.Location = new System.Drawing.Point(115, 111);
            this.nudPosition.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudPosition.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPosition.Name = "nudPosition";
            this.nudPosition.Required = false;
            this.nudPosition.Size = new System.Drawing.Size(78, 20);
            this.nudPosition.TabIndex = 7;
            this.nudPosition.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPosition
            // 
            this.lblPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPosition.AssociatedLabel = null;
            this.lblPosition.AutoSize = true;
            this.lblPosition.IsDataLabel = false;
            this.lblPosition.Location = new System.Drawing.Point(5, 113);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Required = false;
            this.lblPosition.Size = new System.Drawing.Size(47, 13);
            this.lblPosition.TabIndex = 6;
            this.lblPosition.Text = "Position:";
            // 
            // cboServiceType
            // 
            this.cboServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboServiceType.AssociatedLabel = null;
            this.cboServiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceType.FormattingEnabled = true;
            this.cboServiceType.IsDirty = false;
            this.cboServiceType.Location = new System.Drawing.Point(115, 84);
            this.cboServiceType.Name = "cboServiceType";
            this.cboServiceType.Required = false;
            this.cboServiceType.Size = new System.Drawing.Size(245, 21);
            this.cboServiceType.TabIndex = 5;
            // 
            // lblServiceType
            // 
            this.lblServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblServiceType.AssociatedLabel = null;
            this.lblServiceType.AutoSize = true;
            this.lblServiceType.IsDataLabel = false;
            this.lblServiceType.Location = new System.Drawing.Point(6, 87);
            this.lblServiceType.Name = "lblServiceType";
            this.lblServiceType.Required = false;
            this.lblServiceType.Size = new System.Drawing.Size(73, 13);
            this.lblServiceType.TabIndex = 4;
            this.lblServiceType.Text = "Service Type:";
            // 
            // cboService
            // 
            this.cboService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboService.AssociatedLabel = null;
            this.cboService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboService.FormattingEnabled = true;
            this.cboService.IsDirty = false;
            this.cboService.Location = new System.Drawing.Point(115, 57);
            this.cboService.Name = "cboService";
            this.cboService.Required = false;
            this.cboService.Size = new System.Drawing.Size(245, 21);
            this.cboService.TabIndex = 3;
            this.cboService.SelectedIndexChanged += new System.EventHandler(this.cboBillableService_SelectedIndexChanged);
            // 
            // lblService
            // 
            this.lblService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblService.AssociatedLabel = null;
            this.lblService.AutoSize = true;
            this.lblService.IsDataLabel = false;
            this.lblService.Location = new System.Drawing.Point(5, 60);
            this.lblService.Name = "lblService";
            this.lblService.Required = false;
            this.lblService.Size = new System.Drawing.Size(46, 13);
            this.lblService.TabIndex = 2;
            this.lblService.Text = "Service:";
            // 
            // lblPayer
            // 
            this.lblPayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPayer.AssociatedLabel = null;
            this.lblPayer.AutoSize = true;
            this.lblPayer.IsDataLabel = false;
            this.lblPayer.Location = new System.Drawing.Point(5, 32);
            this.lblPayer.Name = "lblPayer";
            this.lblPayer.Required = false;
            this.lblPayer.Size = new System.Drawing.Size(37, 13);
            this.lblPayer.TabIndex = 1;
            this.lblPayer.Text = "Payer:";
            // 
            // cboPayer
            // 
            this.cboPayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboPayer.AssociatedLabel = null;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(115, 30);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(245, 21);
            this.cboPayer.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(8, 5);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnClone
            // 
            this.btnClone.AssociatedLabel = null;
            this.btnClone.AssociatedMenuName = null;
            this.btnClone.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnClone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClone.Location = new System.Drawing.Point(89, 5);
            this.btnClone.Name = "btnClone";
            this.btnClone.Required = false;
            this.btnClone.Size = new System.Drawing.Size(75, 23);
            this.btnClone.TabIndex = 7;
            this.btnClone.Text = "C&lone";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(170, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(251, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeactivate
            // 
            this.btnDeactivate.AssociatedLabel = null;
            this.btnDeactivate.AssociatedMenuName = null;
            this.btnDeactivate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDeactivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeactivate.Location = new System.Drawing.Point(332, 5);
            this.btnDeactivate.Name = "btnDeactivate";
            this.btnDeactivate.Required = false;
            this.btnDeactivate.Size = new System.Drawing.Size(75, 23);
            this.btnDeactivate.TabIndex = 10;
            this.btnDeactivate.Text = "De&Activate";
            this.btnDeactivate.UseVisualStyleBackColor = true;
            // 
            // pnlMidButtons
            // 
            this.pnlMidButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMidButtons.AssociatedLabel = null;
            this.pnlMidButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlMidButtons.CanGrowHorizontally = false;
            this.pnlMidButtons.CanGrowVertically = false;
            this.pnlMidButtons.Controls.Add(this.btnNew);
            this.pnlMidButtons.Controls.Add(this.btnClone);
            this.pnlMidButtons.Controls.Add(this.btnEdit);
            this.pnlMidButtons.Controls.Add(this.btnDelete);
            this.pnlMidButtons.Controls.Add(this.btnDeactivate);
            this.pnlMidButtons.FixedHeight = 0D;
            this.pnlMidButtons.FixedWidth = 0D;
            this.pnlMidButtons.HeightFactor = 1D;
            this.pnlMidButtons.Location = new System.Drawing.Point(6, 212);
            this.pnlMidButtons.Name = "pnlMidButtons";
            this.pnlMidButtons.Required = false;
            this.pnlMidButtons.Size = new System.Drawing.Size(772, 30);
            this.pnlMidButtons.TabIndex = 11;
            this.pnlMidButtons.WidthFactor = 1D;
            // 
            // lblMode
            // 
            this.lblMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMode.AssociatedLabel = null;
            this.lblMode.AutoSize = true;
            this.lblMode.IsDataLabel = false;
            this.lblMode.Location = new System.Drawing.Point(11, 465);
            this.lblMode.Name = "lblMode";
            this.lblMode.Required = false;
            this.lblMode.Size = new System.Drawing.Size(63, 13);
            this.lblMode.TabIndex = 12;
            this.lblMode.Text = "Mode: View";
            // 
            // gbLineNoteDetails
            // 
            this.gbLineNoteDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbLineNoteDetails.AssociatedLabel = null;
            this.gbLineNoteDetails.CanGrowHorizontally = false;
            this.gbLineNoteDetails.CanGrowVertically = false;
            this.gbLineNoteDetails.Controls.Add(this.gbRuleDescription);
            this.gbLineNoteDetails.Controls.Add(this.cboLNRuleType);
            this.gbLineNoteDetails.Controls.Add(this.lblLNRuleType);
            this.gbLineNoteDetails.Controls.Add(this.cboLNServiceType);
            this.gbLineNoteDetails.Controls.Add(this.lblLNServiceType);
            this.gbLineNoteDetails.Controls.Add(this.cboLNService);
            this.gbLineNoteDetails.Controls.Add(this.lblLNService);
            this.gbLineNoteDetails.Controls.Add(this.lblLNPayer);
            this.gbLineNoteDetails.Controls.Add(this.cboLNPayer);
            this.gbLineNoteDetails.FixedHeight = 0D;
            this.gbLineNoteDetails.FixedWidth = 0D;
            this.gbLineNoteDetails.HeightFactor = 1D;
            this.gbLineNoteDetails.Location = new System.Drawing.Point(0, 0);
            this.gbLineNoteDetails.Name = "gbLineNoteDetails";
            this.gbLineNoteDetails.Required = false;
            this.gbLineNoteDetails.Size = new System.Drawing.Size(774, 208);
            this.gbLineNoteDetails.TabIndex = 14;
            this.gbLineNoteDetails.TabStop = false;
            this.gbLineNoteDetails.Text = "Service Line Rule Type - Payer - Service - Service Type";
            this.gbLineNoteDetails.WidthFactor = 1D;
            // 
            // gbRuleDescription
            // 
            this.gbRuleDescription.AssociatedLabel = null;
            this.gbRuleDescription.CanGrowHorizontally = false;
            this.gbRuleDescription.CanGrowVertically = false;
            this.gbRuleDescription.Controls.Add(this.lblRuleDesc);
            this.gbRuleDescription.FixedHeight = 0D;
            this.gbRuleDescription.FixedWidth = 0D;
            this.gbRuleDescription.HeightFactor = 1D;
            this.gbRuleDescription.Location = new System.Drawing.Point(388, 11);
            this.gbRuleDescription.Name = "gbRuleDescription";
            this.gbRuleDescription.Required = false;
            this.gbRuleDescription.Size = new System.Drawing.Size(380, 185);
            this.gbRuleDescription.TabIndex = 14;
            this.gbRuleDescription.TabStop = false;
            this.gbRuleDescription.Text = "Rule Description";
            this.gbRuleDescription.WidthFactor = 1D;
            // 
            // lblRuleDesc
            // 
            this.lblRuleDesc.AssociatedLabel = null;
            this.lblRuleDesc.AutoSize = true;
            this.lblRuleDesc.IsDataLabel = false;
            this.lblRuleDesc.Location = new System.Drawing.Point(13, 20);
            this.lblRuleDesc.MaximumSize = new System.Drawing.Size(370, 175);
            this.lblRuleDesc.Name = "lblRuleDesc";
            this.lblRuleDesc.Required = false;
            this.lblRuleDesc.Size = new System.Drawing.Size(218, 13);
            this.lblRuleDesc.TabIndex = 0;
            this.lblRuleDesc.Text = "Select a Rule to see the full description here.";
            // 
            // cboLNRuleType
            // 
            this.cboLNRuleType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboLNRuleType.AssociatedLabel = null;
            this.cboLNRuleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLNRuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLNRuleType.FormattingEnabled = true;
            this.cboLNRuleType.IsDirty = false;
            this.cboLNRuleType.Location = new System.Drawing.Point(119, 56);
            this.cboLNRuleType.Name = "cboLNRuleType";
            this.cboLNRuleType.Required = false;
            this.cboLNRuleType.Size = new System.Drawing.Size(245, 21);
            this.cboLNRuleType.TabIndex = 12;
            this.cboLNRuleType.SelectedIndexChanged += new System.EventHandler(this.cboLNRuleType_SelectedIndexChanged);
            // 
            // lblLNRuleType
            // 
            this.lblLNRuleType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLNRuleType.AssociatedLabel = null;
            this.lblLNRuleType.AutoSize = true;
            this.lblLNRuleType.IsDataLabel = false;
            this.lblLNRuleType.Location = new System.Drawing.Point(11, 60);
            this.lblLNRuleType.Name = "lblLNRuleType";
            this.lblLNRuleType.Required = false;
            this.lblLNRuleType.Size = new System.Drawing.Size(59, 13);
            this.lblLNRuleType.TabIndex = 12;
            this.lblLNRuleType.Text = "Rule Type:";
            // 
            // cboLNServiceType
            // 
            this.cboLNServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboLNServiceType.AssociatedLabel = null;
            this.cboLNServiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLNServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLNServiceType.FormattingEnabled = true;
            this.cboLNServiceType.IsDirty = false;
            this.cboLNServiceType.Location = new System.Drawing.Point(119, 112);
            this.cboLNServiceType.Name = "cboLNServiceType";
            this.cboLNServiceType.Required = false;
            this.cboLNServiceType.Size = new System.Drawing.Size(245, 21);
            this.cboLNServiceType.TabIndex = 14;
            // 
            // lblLNServiceType
            // 
            this.lblLNServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLNServiceType.AssociatedLabel = null;
            this.lblLNServiceType.AutoSize = true;
            this.lblLNServiceType.IsDataLabel = false;
            this.lblLNServiceType.Location = new System.Drawing.Point(11, 113);
            this.lblLNServiceType.Name = "lblLNServiceType";
            this.lblLNServiceType.Required = false;
            this.lblLNServiceType.Size = new System.Drawing.Size(73, 13);
            this.lblLNServiceType.TabIndex = 10;
            this.lblLNServiceType.Text = "Service Type:";
            // 
            // cboLNService
            // 
            this.cboLNService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboLNService.AssociatedLabel = null;
            this.cboLNService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLNService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLNService.FormattingEnabled = true;
            this.cboLNService.IsDirty = false;
            this.cboLNService.Location = new System.Drawing.Point(119, 84);
            this.cboLNService.Name = "cboLNService";
            this.cboLNService.Required = false;
            this.cboLNService.Size = new System.Drawing.Size(245, 21);
            this.cboLNService.TabIndex = 13;
            this.cboLNService.SelectedIndexChanged += new System.EventHandler(this.cboLNBillableService_SelectedIndexChanged);
            // 
            // lblLNService
            // 
            this.lblLNService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLNService.AssociatedLabel = null;
            this.lblLNService.AutoSize = true;
            this.lblLNService.IsDataLabel = false;
            this.lblLNService.Location = new System.Drawing.Point(11, 87);
            this.lblLNService.Name = "lblLNService";
            this.lblLNService.Required = false;
            this.lblLNService.Size = new System.Drawing.Size(46, 13);
            this.lblLNService.TabIndex = 8;
            this.lblLNService.Text = "Service:";
            // 
            // lblLNPayer
            // 
            this.lblLNPayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLNPayer.AssociatedLabel = null;
            this.lblLNPayer.AutoSize = true;
            this.lblLNPayer.IsDataLabel = false;
            this.lblLNPayer.Location = new System.Drawing.Point(11, 33);
            this.lblLNPayer.Name = "lblLNPayer";
            this.lblLNPayer.Required = false;
            this.lblLNPayer.Size = new System.Drawing.Size(37, 13);
            this.lblLNPayer.TabIndex = 7;
            this.lblLNPayer.Text = "Payer:";
            // 
            // cboLNPayer
            // 
            this.cboLNPayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboLNPayer.AssociatedLabel = null;
            this.cboLNPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLNPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLNPayer.FormattingEnabled = true;
            this.cboLNPayer.IsDirty = false;
            this.cboLNPayer.Location = new System.Drawing.Point(119, 29);
            this.cboLNPayer.Name = "cboLNPayer";
            this.cboLNPayer.Required = false;
            this.cboLNPayer.Size = new System.Drawing.Size(245, 21);
            this.cboLNPayer.TabIndex = 11;
            // 
            // pnlLineNote
            // 
            this.pnlLineNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlLineNote.AssociatedLabel = null;
            this.pnlLineNote.BackColor = System.Drawing.Color.Transparent;
            this.pnlLineNote.CanGrowHorizontally = false;
            this.pnlLineNote.CanGrowVertically = false;
            this.pnlLineNote.Controls.Add(this.gbLineNoteDetails);
            this.pnlLineNote.FixedHeight = 0D;
            this.pnlLineNote.FixedWidth = 0D;
            this.pnlLineNote.HeightFactor = 1D;
            this.pnlLineNote.Location = new System.Drawing.Point(6, 246);
            this.pnlLineNote.Name = "pnlLineNote";
            this.pnlLineNote.Required = false;
            this.pnlLineNote.Size = new System.Drawing.Size(774, 208);
            this.pnlLineNote.TabIndex = 0;
            this.pnlLineNote.WidthFactor = 1D;
            // 
            // pnlPhaseMod
            // 
            this.pnlPhaseMod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlPhaseMod.AssociatedLabel = null;
            this.pnlPhaseMod.BackColor = System.Drawing.Color.Transparent;
            this.pnlPhaseMod.CanGrowHorizontally = false;
            this.pnlPhaseMod.CanGrowVertically = false;
            this.pnlPhaseMod.Controls.Add(this.gbRowDetails);
            this.pnlPhaseMod.FixedHeight = 0D;
            this.pnlPhaseMod.FixedWidth = 0D;
            this.pnlPhaseMod.HeightFactor = 1D;
            this.pnlPhaseMod.Location = new System.Drawing.Point(6, 246);
            this.pnlPhaseMod.Name = "pnlPhaseMod";
            this.pnlPhaseMod.Required = false;
            this.pnlPhaseMod.Size = new System.Drawing.Size(774, 208);
            this.pnlPhaseMod.TabIndex = 0;
            this.pnlPhaseMod.WidthFactor = 1D;
            // 
            // BillingGenerationRulesMgmt
            // 
            this.Name = BillingGenerationRulesMgmt.CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbPhaseModRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.gbGenRuleCriteria.ResumeLayout(false);
            this.gbGenRuleCriteria.PerformLayout();
            this.gbRowDetails.ResumeLayout(false);
            this.gbRowDetails.PerformLayout();
            this.gbPhaseValueMap.ResumeLayout(false);
            this.gbPhaseValueMap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPhaseValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).EndInit();
            this.pnlMidButtons.ResumeLayout(false);
            this.gbLineNoteDetails.ResumeLayout(false);
            this.gbLineNoteDetails.PerformLayout();
            this.gbRuleDescription.ResumeLayout(false);
            this.gbRuleDescription.PerformLayout();
            this.pnlLineNote.ResumeLayout(false);
            this.pnlPhaseMod.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		#region Methods
		#region Public Methods
		/// <summary>
		/// Entry point called by the host. The arguments are not read. The order of calls matters:
		/// the main grid columns must exist before any bind, because BindGrid looks columns up by
		/// name, and the pair grid columns must exist before pairs are bound.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			// The name pushed onto the exception call stack, so a failure report shows which step
			// of the form failed.
			string strProc = "Display()";
			try
			{
				InitGrid();
				// The handler is detached while the combo is filled, so no rule type switch runs
				// before the grids are built. Type id 1 is left out of the list.
				cboGenRuleType.SelectedIndexChanged -= new EventHandler(cboGenRuleType_SelectedIndexChanged);
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billing_generation_rule_types_t", cboGenRuleType, "id <> 1", false, false);
				cboGenRuleType.SelectedIndexChanged += new EventHandler(cboGenRuleType_SelectedIndexChanged);
				// Rule type 2 (phase modifier rules) is shown first. SetRuleType and the later
				// BindGrid both bind the grid, and the sort added below applies only to type 2.
				int curRuleType = 2;
				// The change handler was attached again just before this line. If setting the
				// value changes the selected index, SetRuleType therefore runs once from the event
				// before the explicit call below.
				cboGenRuleType.SelectedValue = curRuleType;
				SetRuleType();
				BindGrid(curRuleType);
				if (curRuleType == 2)
				{
					// Groups the listed rules by payer id, then service type id, then position,
					// the three values that ValidateDetails checks for uniqueness.
					grdMain.SortedColumns.Add(grdMain.Columns["PayerId"], true);
					grdMain.SortedColumns.Add(grdMain.Columns["ServiceTypeId"], true);
					grdMain.SortedColumns.Add(grdMain.Columns["Position"], true);
				}
				// Runs after the first bind, so the lookup lists and the service-line rule type
				// data are in place for any later rule type switch or New click.
				LoadListAndCombos();
				InitPhaseValueGrid();
				// Sets View mode before the details load, so the combo loaders use the current row
				// rather than New-mode first entries.
				SetMode(mode.View);
				LoadDetailsCurrentRow(curRuleType);
				base.Show();
			}
			catch (TortaraException e)
			{
				// The same exception object is rethrown after recording this method, so each level
				// it passes through adds one call stack entry.
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				// SQL and general failures are wrapped with the class and method names, so callers
				// only need to handle TortaraException.
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
			finally
			{
				// Runs even when loading fails, so the main panel is shown in either case.
				pnlMain.Visible = true;
			}
		}

        /// <summary>
        /// Rebuilds grdMain's columns from scratch. Each DataBoundColumn is matched to a data
        /// property by name, so these names must match the properties of the rule types bound by
        /// BindGrid.
        /// </summary>
        private void InitGrid()
        {
            string strProc = "InitGrid";
            try
            {
                // Clear the datasource and datarows for the grid
                grdMain.DataBindings.Clear();
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();
                // Only the column manager row is put back, so the group-by row added in the
                // designer is not shown after this runs.
                grdMain.FixedHeaderRows.Clear();
                grdMain.FixedHeaderRows.Add(columnManagerRow1);

                // Create columns. 
                this.grdMain.Columns.Add(new DataBoundColumn("PayerId"));
                this.grdMain.Columns.Add(new DataBoundColumn("PayerName"));
                this.grdMain.Columns.Add(new DataBoundColumn("ServiceId"));
                this.grdMain.Columns.Add(new DataBoundColumn("ServiceDescription"));
                this.grdMain.Columns.Add(new DataBoundColumn("ServiceTypeId"));
                this.grdMain.Columns.Add(new DataBoundColumn("ServiceTypeDescription"));
                this.grdMain.Columns.Add(new DataBoundColumn("Position"));
                this.grdMain.Columns.Add(new DataBoundColumn("Value"));
                this.grdMain.Columns.Add(new DataBoundColumn("RuleTypeName"));
                this.grdMain.Columns.Add(new DataBoundColumn("IsActive"));
                this.grdMain.Columns.Add(new DataBoundColumn("RuleTypeId"));
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
                throw e;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
            }
            catch (Exception sysE)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
            }
        }

        /// <summary>
        /// Binds grdMain to freshly fetched rules for the given type. Type 2 loads phase modifier
        /// rules and any other value loads service-line rules. It then hides every column, shows
        /// the ones for this type with titles and widths, selects the first row and reattaches the
        /// row change handler. Each call makes a service round trip.
        /// </summary>
        private void BindGrid(int ruleType)
        {
            string strProc = "BindGrid";
            try
            {
                // The row change handler is detached during the rebind, so selecting the first row
                // does not load details for a half-bound grid.
                grdMain.CurrentRowChanged -= new EventHandler(grdMain_CurrentRowChanged);
                // Paired with the EndInit near the end of this method, which brackets the
                // rebinding and column setup.
                grdMain.BeginInit();
                grdMain.DataBindings.Clear();

                // Set the Data Source for the grid.
                if (ruleType == 2)
                {
                    grdMain.DataSource = RetrievePhaseModGridData();
                }
                else
                {
                    grdMain.DataSource = RetrieveServiceLineGridData();
                }


                grdMain.Refresh();

                // Every column is hidden first, and then only the columns needed for this rule
                // type are shown again. RuleTypeName is shown only for service-line rules (type
                // 3), while Position and Value are shown only for phase modifier rules (type 2).
                foreach (Xceed.Grid.Column column in grdMain.Columns)
                {
                    column.Visible = false;
                }

                // Columns Shared by both rule types
                grdMain.Columns["PayerName"].VisibleIndex = 0;
                grdMain.Columns["PayerName"].Visible = true;
                grdMain.Columns["PayerName"].Title = "Payer Name";
                grdMain.Columns["PayerName"].Width = 200;

                grdMain.Columns["ServiceDescription"].VisibleIndex = 1;
                grdMain.Columns["ServiceDescription"].Visible = true;
                grdMain.Columns["ServiceDescription"].Title = "Service";
                grdMain.Columns["ServiceDescription"].Width = 140;

                grdMain.Columns["ServiceTypeDescription"].VisibleIndex = 2;
                grdMain.Columns["ServiceTypeDescription"].Visible = true;
                grdMain.Columns["ServiceTypeDescription"].Title = "Service Type";
                grdMain.Columns["ServiceTypeDescription"].Width = 270;

                // With a type other than 2 or 3, neither branch runs, so Position, Value and
                // RuleTypeName stay hidden by the loop above and only payer, service and service
                // type are visible.
                if (ruleType == 2)
                {
                    grdMain.Columns["Position"].VisibleIndex = 3;
                    grdMain.Columns["Position"].Visible = true;
                    grdMain.Columns["Position"].Title = "Position";
                    grdMain.Columns["Position"].Width = 60;

                    grdMain.Columns["Value"].VisibleIndex = 4;
                    grdMain.Columns["Value"].Visible = true;
                    grdMain.Columns["Value"].Title = "Value";
                    grdMain.Columns["Value"].Width = 45;

                    grdMain.Columns["RuleTypeName"].VisibleIndex = 5;
                    grdMain.Columns["RuleTypeName"].Visible = false;
                    grdMain.Columns["RuleTypeName"].Title = "Rule Type Id";
                    grdMain.Columns["RuleTypeName"].Width = 140;
                }
                else if (ruleType == 3)
                {
                    grdMain.Columns["Position"].VisibleIndex = 3;
                    grdMain.Columns["Position"].Visible = false;
                    grdMain.Columns["Position"].Title = "Position";
                    grdMain.Columns["Position"].Width = 60;

                    grdMain.Columns["Value"].VisibleIndex = 4;
                    grdMain.Columns["Value"].Visible = false;
                    grdMain.Columns["Value"].Title = "Value";
                    grdMain.Columns["Value"].Width = 45;

                    // RuleTypeName takes visible index 3, the slot that Position uses for type 2
                    // rules.
                    grdMain.Columns["RuleTypeName"].VisibleIndex = 3;
                    grdMain.Columns["RuleTypeName"].Visible = true;
                    grdMain.Columns["RuleTypeName"].Title = "Rule Type Id";
                    grdMain.Columns["RuleTypeName"].Width = 140;
                }

                // Hidden Columns Shared by both rule types                
                grdMain.Columns["IsActive"].VisibleIndex = 5;
                grdMain.Columns["IsActive"].Visible = false;
                grdMain.Columns["IsActive"].Title = "Active/Inactive";
                grdMain.Columns["IsActive"].Width = 65;

                grdMain.Columns["PayerId"].VisibleIndex = 6;
                grdMain.Columns["PayerId"].Visible = false;
                grdMain.Columns["PayerId"].Title = "Payer Id";
                grdMain.Columns["PayerId"].Width = 55;                

                grdMain.Columns["ServiceId"].VisibleIndex = 7;
                grdMain.Columns["ServiceId"].Visible = false;
                grdMain.Columns["ServiceId"].Title = "Svc Id";
                grdMain.Columns["ServiceId"].Width = 30;

                grdMain.Columns["ServiceTypeId"].VisibleIndex = 8;
                grdMain.Columns["ServiceTypeId"].Visible = false;
                grdMain.Columns["ServiceTypeId"].Title = "Svc Type ID";
                grdMain.Columns["ServiceTypeId"].Width = 55;

                grdMain.Columns["RuleTypeId"].VisibleIndex = 9;
                grdMain.Columns["RuleTypeId"].Visible = false;
                grdMain.Columns["RuleTypeId"].Title = "Rule Type Id";
                grdMain.Columns["RuleTypeId"].Width = 40;
              
                // Select first row...
                if (grdMain.DataRows.Count > 0)
                {
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]);
                    // currentRow is taken from the grid's current row after the first row is
                    // selected. With an empty grid the field keeps its previous value.
                    currentRow = (Xceed.Grid.DataRow)grdMain.CurrentRow;
                }

                // Calls the protected hook after binding. Its body is empty in this class.
                CaptureGridEvents();
                grdMain.EndInit();
                grdMain.Refresh();
                // The handler is reattached as the last step. Removing it at the top first means
                // repeated calls do not add it more than once, because removing a handler that is
                // not attached does nothing.
                grdMain.CurrentRowChanged += new EventHandler(grdMain_CurrentRowChanged);
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
                throw e;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
            }
            catch (Exception sysE)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
            }
        }

		/// <summary>
		/// Loads the lookup data: payers for both payer combos through a stored procedure, services
		/// and phase types from tables, and the service-line rule types, billable services and
		/// service types from the wrappers. Running it again replaces the lists and appends a fresh
		/// All entry.
		/// </summary>
		private void LoadListAndCombos()
		{
			string strProc = "LoadListAndCombos";
			try
			{
				// This overload takes the combo first and a stored procedure name, followed by
				// display member and then value member. The table overloads below take the value
				// member first.
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboPayer, MainSDIForm.Server, "batch_payments_payer_combo_box_retrieve_p", "description", "id", false);                
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_hdr_t", this.cboService);
                string service = "";
                // The service type combo is filled only when a service after index 0 is selected.
                if (cboService.SelectedIndex >= 1)
                {
                    // Example: a selected value of 4 builds the filter billable_service_hdr_id =
                    // 4, which limits the service types to that service.
                    service = "billable_service_hdr_id = " + Convert.ToInt32(cboService.SelectedValue) + " ";
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t", cboServiceType, service.ToString());
                }
                // Fills the phase combo with every phase. The pair code later removes phases from
                // this table as they get pairs.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "phase_types_t", cboPhase);

                // The service-line rule types and billable service lists are loaded once here and
                // reused by every later combo refill. Task.Run(...).Result blocks the UI thread
                // until the wrapper call completes.
                ServiceLineRuleTypes = Task.Run(() => BillingGenerationRulesWrapper.GetServiceLineRuleTypes(MainSDIForm.Server)).Result;

                BillableServiceComboList = Task.Run(() => BillableServiceWrapper.GetBillableServiceHdrDescs(MainSDIForm.Server)).Result;
				BillableServiceTypesComboList = Task.Run(() => BillableServiceWrapper.GetBillableServiceDtlDescs(MainSDIForm.Server)).Result;
                // A pseudo entry with ID 0, "All", is added to the service types. In validation,
                // service type 0 stands for every type of a service.
                BillableServiceDtlDesc ServiceTypeAll = new BillableServiceDtlDesc();
                ServiceTypeAll.ID = 0;
                ServiceTypeAll.Description = "All";
                BillableServiceTypesComboList.Add(ServiceTypeAll);

                // The service-line payer combo uses the same stored procedure as the phase
                // modifier payer combo, so both offer the same payers.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboLNPayer, MainSDIForm.Server, "batch_payments_payer_combo_box_retrieve_p", "description", "id", false);
            }
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

        /// <summary>
        /// Fills the service-line service combo with the services on which the chosen rule type
        /// natural key is available, then moves on to LoadServiceTypeCombo. It reads
        /// ServiceLineRuleTypes and BillableServiceComboList, so LoadListAndCombos must have run
        /// first.
        /// </summary>
        private void LoadServiceCombo()
        {
            string strProc = "LoadServiceCombo";
            try
            {
                // ServiceLineRuleTypes holds one entry for each natural key and service pair.
                // Services are offered only where the chosen natural key is available.
                string selectedRuleNaturalKey = cboLNRuleType.SelectedValue.ToString();

                // Example: a key with entries on services 1 and 4 gives billableServiceIds of 1
                // and 4.
                List<int> billableServiceIds = ServiceLineRuleTypes
                    .Where(serviceLineRuleType => serviceLineRuleType.NaturalKey == selectedRuleNaturalKey)
                    .Select(serviceLineRuleType => serviceLineRuleType.BillableServiceHdrAvailableOnId)
                    .ToList();
                // Keeps the order of BillableServiceComboList. A service id that appears twice in
                // billableServiceIds still yields that service only once, because Any only tests
                // for presence.
                List<BillableServiceHdrDesc> availableLineNoteServicesList = BillableServiceComboList
                    .Where(billableServiceComboItem => billableServiceIds.Any(bsid => bsid == billableServiceComboItem.ID))
                    .ToList();

                // The change handler is detached while the data source and selection are set, then
                // attached again, and LoadServiceTypeCombo runs once explicitly.
                cboLNService.SelectedIndexChanged -= new EventHandler(cboLNBillableService_SelectedIndexChanged);
                cboLNService.DisplayMember = "Description";
                cboLNService.ValueMember = "ID";
                // When a WinForms combo gets a non-empty DataSource it selects the first item.
                // With the handler detached, that selection does not start the cascade early.
                cboLNService.DataSource = availableLineNoteServicesList;

                // With one service it is selected and the combo is locked. With none the combo is
                // disabled. With several, New mode picks the first one, and other modes keep the
                // current rule's service.
                if (availableLineNoteServicesList.Count < 1)
                {
                    cboLNService.Enabled = false;
                }
                else if (availableLineNoteServicesList.Count == 1)
                {
                    cboLNService.SelectedValue = availableLineNoteServicesList[0].ID;
                    cboLNService.Enabled = false;                    
                }
                else
                {
                    // GetRuleCurrentLineNoteRow is evaluated here and again below. Each call reads
                    // the grid's current row and searches the bound list.
                    if(currentMode == mode.New || GetRuleCurrentLineNoteRow() == null)
                    {
                        cboLNService.SelectedValue = availableLineNoteServicesList[0].ID;
                    }
                    else
                    {
                        cboLNService.SelectedValue = GetRuleCurrentLineNoteRow().ServiceId;
                    }
                    cboLNService.Enabled = true;
                }

                cboLNService.SelectedIndexChanged += new EventHandler(cboLNBillableService_SelectedIndexChanged);
                // Called for every outcome above, including an empty service list.
                LoadServiceTypeCombo();
            }
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Fills the service-line service type combo for the chosen rule type key and service, then
		/// picks a value. With one entry it selects that entry, in New mode the first entry, and
		/// otherwise the current rule's type, falling back to the first entry.
		/// </summary>
		private void LoadServiceTypeCombo()
		{
            string strProc = "LoadServiceTypesCombo";
            try 
			{
				// Service id 0 gets the full type list, locked to entry 0, the "All" entry added
				// in LoadListAndCombos.
				if (Convert.ToInt32(cboLNService.SelectedValue) == 0)
				{
					cboLNServiceType.DisplayMember = "Description";
					cboLNServiceType.ValueMember = "ID";
					cboLNServiceType.DataSource = BillableServiceTypesComboList;
					cboLNServiceType.Enabled = false;
					cboLNServiceType.SelectedValue = 0;
				}
				else
				{
					string selectedRuleNaturalKey = cboLNRuleType.SelectedValue.ToString();
					int selectedServiceId = Convert.ToInt32(cboLNService.SelectedValue);

					// The entries for this key on this service. Several entries mean several
					// service types are allowed.
					List<ServiceLineRuleType> availableLineNoteRuleTypesList = 
						ServiceLineRuleTypes
						.Where(slRuleType => slRuleType.NaturalKey == selectedRuleNaturalKey && slRuleType.BillableServiceHdrAvailableOnId == selectedServiceId)
						.ToList();

					List<int> availableServiceTypeIds = new List<int>();
					// An id of -1 in BillableServiceDtlAvailableOnId means the rule type is not
					// limited to particular service types. If only such entries exist, every type
					// of the service is offered, plus "All" (id 0), ordered by id so that "All"
					// comes first.
					availableServiceTypeIds = availableLineNoteRuleTypesList
						.Where(aslrt => (aslrt.BillableServiceDtlAvailableOnId != -1))
						.Select(aslrt => aslrt.BillableServiceDtlAvailableOnId)
						.ToList();

					List<BillableServiceDtlDesc> availableLineNoteServiceTypesList;
					// Example: two entries on service 2, both with detail id -1, give an empty id
					// list. Every type with BillableServiceHdrId 2 is offered plus All, and All
					// sorts first when the other IDs are positive.
					if (availableServiceTypeIds.Count < 1)
					{
						availableLineNoteServiceTypesList = BillableServiceTypesComboList
							.Where(BillableServiceTypesComboItem => (BillableServiceTypesComboItem.BillableServiceHdrId == Convert.ToInt32(cboLNService.SelectedValue) || BillableServiceTypesComboItem.ID == 0))
							.OrderBy(BillableServiceTypesComboItem => BillableServiceTypesComboItem.ID)
							.ToList();
					}
					else
					{
						// Here All is offered only if an entry names detail id 0. The types kept
						// are exactly the ids the entries name.
						availableLineNoteServiceTypesList = BillableServiceTypesComboList
							.Where(BillableServiceTypesComboItem => availableServiceTypeIds.Any(asti => asti == BillableServiceTypesComboItem.ID))
							.ToList();
					}

					cboLNServiceType.DisplayMember = "Description";
					cboLNServiceType.ValueMember = "ID";
					cboLNServiceType.DataSource = availableLineNoteServiceTypesList;

					if (availableLineNoteServiceTypesList.Count < 1)
					{
						cboLNServiceType.Enabled = false;
					}
					else if (availableLineNoteServiceTypesList.Count == 1)
					{
						// A single choice is selected and locked, so the user cannot leave the
						// combo empty.
						cboLNServiceType.SelectedValue = availableLineNoteServiceTypesList[0].ID;
						cboLNServiceType.Enabled = false;
					}
					else if (currentMode == mode.New)
					{
						cboLNServiceType.SelectedValue = availableLineNoteServiceTypesList[0].ID;
					}
					else
					{
						if(GetRuleCurrentLineNoteRow() != null)
						{
							cboLNServiceType.SelectedValue = GetRuleCurrentLineNoteRow().ServiceTypeId;
						}
                        else
                        {
							cboLNServiceType.SelectedValue = availableLineNoteServiceTypesList[0].ID;
						}
						cboLNServiceType.Enabled = true;
					}
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Fills the service-line rule type combo with one entry per natural key and selects one.
		/// In New mode, or when no rule is current, it selects the first entry, and otherwise the
		/// current rule's key. It then sets the description and moves on to LoadServiceCombo and
		/// LoadServiceTypeCombo. LoadDetailsCurrentRow and LoadNewDetails both start the
		/// service-line combo chain here.
		/// </summary>
		private void LoadLNRuleTypeCombo()
		{
			string strProc = "LoadLNRuleTypeCombo";
			try 
			{
				// Rule types are grouped by natural key so each one appears once in the combo,
				// even though the list holds one entry for each service it is available on.
				List<ServiceLineRuleType> ServiceLineRuleTypeCombo = ServiceLineRuleTypes
					.GroupBy(rule => rule.NaturalKey)
					.Select(grp => grp.First())
					.ToList();

				this.cboLNRuleType.SelectedIndexChanged -= new EventHandler(cboLNRuleType_SelectedIndexChanged);
				cboLNRuleType.ValueMember = "NaturalKey";
				cboLNRuleType.DisplayMember = "Name";
				// Because GroupBy keeps the order in which keys first appear, the combo order
				// follows ServiceLineRuleTypes.
				cboLNRuleType.DataSource = ServiceLineRuleTypeCombo;

				if (currentMode == mode.New)
				{
                    // Needs at least one rule type in the list, because setting index 0 on an
                    // empty combo throws.
                    cboLNRuleType.SelectedIndex = 0;
					if (ServiceLineRuleTypes.Count > 0) 
					{
						// The first entry of the ungrouped list is also the entry behind combo
						// index 0, so the description matches the selection.
						lblRuleDesc.Text = ServiceLineRuleTypes.First().Description;
					}
					else
					{
						lblRuleDesc.Text = "";
					}
				}
				else
				{
					ServiceLineRule curRuleRow = GetRuleCurrentLineNoteRow();
                    if(curRuleRow == null)
                    {
						cboLNRuleType.SelectedIndex = 0;
						if (ServiceLineRuleTypes.Count > 0)
						{
							lblRuleDesc.Text = ServiceLineRuleTypes.First().Description;
						}
						else
						{
							lblRuleDesc.Text = "";
						}
					}
					else
					{
						int currentRowRuleId = curRuleRow.RuleTypeId;
						// The stored rule keeps a rule type id. This is mapped back to its natural
						// key, which is the value member of the combo.
						cboLNRuleType.SelectedValue = ServiceLineRuleTypes
							.Where(serviceLineRuleType => serviceLineRuleType.Id == currentRowRuleId)
							.Select(serviceLineRuleType => serviceLineRuleType.NaturalKey)
							.FirstOrDefault();

						// The description shown is the one carried on the stored rule, not the one
						// in ServiceLineRuleTypes.
						lblRuleDesc.Text = curRuleRow.RuleTypeDescription;
					}
				}

				this.cboLNRuleType.SelectedIndexChanged += new EventHandler(cboLNRuleType_SelectedIndexChanged);
				// Runs after the handler is reattached. It is called directly here because the
				// selection above was made with the handler detached.
				LoadServiceCombo();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Reloads the lookup lists under a wait cursor. The finally block restores the default
		/// cursor even when loading fails.
		/// </summary>
		private void InitForm()
		{
			string strProc = "InitForm";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				LoadListAndCombos();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

        /// <summary>
        /// Sets the security for the screen based on the users' rights. 
        /// </summary>
        private void SetSecurity()
        {
            string strProc = "SetSecurity()";
            try
            {
                if (currentMode == mode.View)
                {
                    // These permission checks run only in View mode and can turn off buttons that
                    // SetMode enabled. Clone, Edit and Delete also need a selected row.
                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1,
                        this.SecurityObjectID))
                    {
                        btnNew.Enabled = false;
                        btnClone.Enabled = false;
                    }
                    else
                    {
                        btnNew.Enabled = true;
						// Example: with add permission and no selected row, New stays enabled and
						// Clone is disabled.
						btnClone.Enabled = grdMain.SelectedRows.Count > 0;
					}

                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1,
                        this.SecurityObjectID))
                    {
                        btnDelete.Enabled = false;
                    }
                    else
                    {
                        // Delete and Edit follow the same rule: the permission is needed and a row
                        // must be selected.
                        btnDelete.Enabled = grdMain.SelectedRows.Count > 0;
                    }

                    if (!MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1,
                        this.SecurityObjectID))
                    {
                        btnEdit.Enabled = false;
                    }
                    else
                    {
                        btnEdit.Enabled = grdMain.SelectedRows.Count > 0;
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
                throw e;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
            }
            catch (Exception sysE)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
            }
        }

		/// <summary>
		/// Sets UI elements based on the current mode.
		/// Checks security and calls SetSecurity()
		/// </summary>
		/// <param name="newMode"></param>
		private void SetMode(mode newMode)
		{
			string strProc = "SetMode()";
			try
			{
				// The mode is stored only after the controls have been set, and SetSecurity then
				// reads it. Clone and New set btnSave to false and then back to true, so Save ends
				// up enabled.
				if (newMode == mode.View)
				{
					lblMode.Text = "View Mode";
					// Buttons

					btnClose.Enabled = true;
					btnClose.Text = "Close";
					btnNew.Enabled = true;

					// Panels and Groupboxes
                    gbRowDetails.Enabled = false;
					// Both detail boxes are disabled in View, so the shown values are read-only
					// whichever panel is visible.
					gbLineNoteDetails.Enabled = false;

                    btnSave.Enabled = false;

                    // Grids
                    gbPhaseModRules.Enabled = true;

					// Buttons
					btnDeactivate.Visible = false;

					// With any row in the grid, Clone, Edit and Delete are enabled here.
					// SetSecurity may then turn them off by permission or when no row is selected.
					if (grdMain.DataRows.Count >= 1)
					{
						btnClone.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;
						btnDeactivate.Enabled = false;
					}
					else
					{
						btnClone.Enabled = false;
						btnEdit.Enabled = false;
						btnDelete.Enabled = false;
						btnDeactivate.Enabled = false;
					}
                    
				}
				else if (newMode == mode.Edit)
				{
					lblMode.Text = "Edit Mode";

					// Buttons
					btnClose.Enabled = true;
					btnClose.Text = "Cancel";

                    // Panels and Groupboxes
                    gbRowDetails.Enabled = true;
					gbLineNoteDetails.Enabled = true;
					gbPhaseModRules.Enabled = false;

                    btnSave.Enabled = true;

					btnClone.Enabled = false;
                    btnEdit.Enabled = false;
                    btnNew.Enabled = false;
                    btnDelete.Enabled = false;
                    btnDeactivate.Enabled = false;
					btnDeactivate.Visible = false;
					// Passes true, so the pair panel is set up for the current radio choice
					// without queueing the existing pairs for deletion. View mode never calls it.
					SetPhaseValueMode(true);
				}
				else if (newMode == mode.Clone)
				{
					lblMode.Text = "Clone Mode";
					// Buttons
					btnClose.Enabled = true;
					btnClose.Text = "Cancel";
					btnSave.Enabled = false;

					// Panels and Groupboxes
					gbRowDetails.Enabled = true;
					gbLineNoteDetails.Enabled = true;
					gbPhaseModRules.Enabled = false;

					btnSave.Enabled = true;

					btnClone.Enabled = false;
					btnEdit.Enabled = false;
					btnNew.Enabled = false;
					btnDelete.Enabled = false;
					btnDeactivate.Enabled = false;
					btnDeactivate.Visible = false;
					SetPhaseValueMode(true);
				}
				else if (newMode == mode.New)
				{
					lblMode.Text = "New Mode";
					// Buttons
					btnClose.Enabled = true;
					btnClose.Text = "Cancel";
					btnSave.Enabled = false;

					// Panels and Groupboxes
					gbRowDetails.Enabled = true;
					gbLineNoteDetails.Enabled = true;
					gbPhaseModRules.Enabled = false;

					btnSave.Enabled = true;

					btnClone.Enabled = false;
					btnEdit.Enabled = false;
					btnNew.Enabled = false;
					btnDelete.Enabled = false;
					btnDeactivate.Enabled = false;
					btnDeactivate.Visible = false;
					SetPhaseValueMode(true);
				}


				this.currentMode = newMode;
				this.SetSecurity();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		private void InitPhaseValueGrid()
		{
			string strProc = "InitPhaseValueGrid";
			try
			{
				// Clear the datasource and datarows for the grid
				grdPhaseValue.DataBindings.Clear();
				// Columns are created again on every call, so it must run before
				// BindPhaseValueGrid, which looks columns up by name.
				grdPhaseValue.DataRows.Clear();
				grdPhaseValue.Columns.Clear();
				grdPhaseValue.FixedHeaderRows.Clear();
				grdPhaseValue.FixedHeaderRows.Add(columnManagerRow2);

				// Create columns. 
				grdPhaseValue.Columns.Add(new DataBoundColumn("Id"));
				grdPhaseValue.Columns.Add(new DataBoundColumn("ModifierRulesId"));
				grdPhaseValue.Columns.Add(new DataBoundColumn("PhaseId"));
				grdPhaseValue.Columns.Add(new DataBoundColumn("PhaseDescription"));
				grdPhaseValue.Columns.Add(new DataBoundColumn("Value"));
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Queues every pair in the pair grid's list for deletion. It is called by
		/// SetPhaseValueMode when the static or modifier choice changes during an edit.
		/// </summary>
		private void DeleteAllPhaseValuePairs()
		{
			string strProc = "DeleteAllPhaseValuePairs()";
			try
			{
				// With no data source nothing is queued, and DeletedPhaseValuePairs stays as it
				// was.
				if (grdPhaseValue.DataSource != null)
				{
					List<PhaseValuePair> curPhaseValueLst = (List<PhaseValuePair>)grdPhaseValue.DataSource;
					foreach (var curPhaseValue in curPhaseValueLst)
					{
						// Each pair is marked with OpCode 3 and kept in DeletedPhaseValuePairs, so
						// the save can send the removal. The grid's own list is not changed here.
						curPhaseValue.OpCode = 3;
						if (DeletedPhaseValuePairs == null)
						{
							DeletedPhaseValuePairs = new List<PhaseValuePair>();
						}
						DeletedPhaseValuePairs.Add(curPhaseValue);
					}
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Switches the pair panel between modifier phase input, using pairs, and static value
		/// input. modeChanged is true when SetMode calls it and false when a radio handler calls
		/// it. Only false queues the grid's pairs for deletion before the grid is cleared.
		/// </summary>
		private void SetPhaseValueMode(bool modeChanged)
		{
			string strProc = "SetPhaseValueMode()";
			try
			{
				// This set the Phase-Value Pair groupbox to be enabled/disabled based on chosen Rule Type
				if (rbtnModPhaseRule.Checked)
				{
					// Choosing the modifier phase option clears the static value, so the save
					// sends an empty Value with the pairs. The pair grid is left as it is.
					txtStaticValue.Text = "";
					txtStaticValue.Enabled = false;
					gbPhaseValueMap.Enabled = true;
					this.cboPhase.Focus();
				}
				else
				{
					// When changing rule types we always want to rebind the phase-value grid and reset the phase combo.
					if (!modeChanged)
					{
						DeleteAllPhaseValuePairs();
					}
					// In the static branch the pair grid is rebuilt empty and the phase combo gets
					// every phase again, because a static value rule carries no pairs.
					InitPhaseValueGrid();
					BindPhaseValueGrid(null);
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "phase_types_t", cboPhase);

					// We also want to remove any phases already in the grid from the combo.
					if (grdPhaseValue.DataSource != null)
					{
						List<PhaseValuePair> curPhaseValueLst = (List<PhaseValuePair>)grdPhaseValue.DataSource;
						foreach (var curPhaseValue in curPhaseValueLst)
						{
							RemovePhaseFromCombo(curPhaseValue.PhaseId);
						}
					}
					gbPhaseValueMap.Enabled = false;
					txtStaticValue.Enabled = true;
					txtStaticValue.Focus();
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Protected hook called after each grid bind. Its body is empty in this class.
		/// </summary>
		protected void CaptureGridEvents()
		{}
		#endregion

		#region Private Methods
		/// <summary>
		/// Blocks until the phase modifier rules arrive from the service. A failure inside the task
		/// comes back wrapped in AggregateException and so lands in the general catch.
		/// </summary>
		private List<PhaseModifierRule> RetrievePhaseModGridData()
		{
			string strProc = "RetrievePhaseModGridData";
			try
			{
				return Task.Run(() => BillingGenerationRulesWrapper.GetPhaseModifierRules(MainSDIForm.Server)).Result;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Same blocking pattern as RetrievePhaseModGridData, for service-line rules.
		/// </summary>
		private List<ServiceLineRule> RetrieveServiceLineGridData()
		{
			string strProc = "RetrieveServiceLineGridData";
			try
			{
                return Task.Run(() => BillingGenerationRulesWrapper.GetServiceLineRules(MainSDIForm.Server)).Result;

            }
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Binds a pair list to the pair grid and shows the five columns in a fixed order. A null
		/// list clears the grid instead. Callers run InitPhaseValueGrid first, because columns are
		/// looked up by name.
		/// </summary>
		private void BindPhaseValueGrid(List<PhaseValuePair> phaseValuePairs)
		{
			string strProc = "BindPhaseValueGrid";
			try
			{
				if (phaseValuePairs != null)
				{
					// Set the Data Source for the grid.
					grdPhaseValue.DataSource = phaseValuePairs;
					grdPhaseValue.Refresh();
					foreach (Xceed.Grid.Column column in grdPhaseValue.Columns)
					{
						column.Visible = false;
					}

					grdPhaseValue.Columns["PhaseDescription"].VisibleIndex = 0;
					grdPhaseValue.Columns["PhaseDescription"].Visible = true;
					grdPhaseValue.Columns["PhaseDescription"].Title = "Phase Description";
					grdPhaseValue.Columns["PhaseDescription"].Width = 100;

					grdPhaseValue.Columns["Value"].VisibleIndex = 1;
					grdPhaseValue.Columns["Value"].Visible = true;
					grdPhaseValue.Columns["Value"].Title = "Modifier Component Value";
					grdPhaseValue.Columns["Value"].Width = 200;

					// Id, ModifierRulesId and PhaseId are also shown, so new and cloned pairs
					// appear with Id 0 until saved.
					grdPhaseValue.Columns["Id"].VisibleIndex = 2;
					grdPhaseValue.Columns["Id"].Visible = true;
					grdPhaseValue.Columns["Id"].Title = "ID";
					grdPhaseValue.Columns["Id"].Width = 30;

					grdPhaseValue.Columns["ModifierRulesId"].VisibleIndex = 3;
					grdPhaseValue.Columns["ModifierRulesId"].Visible = true;
					grdPhaseValue.Columns["ModifierRulesId"].Title = "Mod Rules ID";
					grdPhaseValue.Columns["ModifierRulesId"].Width = 30;

					grdPhaseValue.Columns["PhaseId"].VisibleIndex = 4;
					grdPhaseValue.Columns["PhaseId"].Visible = true;
					grdPhaseValue.Columns["PhaseId"].Title = "Phase ID";
					grdPhaseValue.Columns["PhaseId"].Width = 55;

					// Select first row...
					if (grdPhaseValue.DataRows.Count > 0)
					{
						grdPhaseValue.SelectedRows.Clear();
						grdPhaseValue.SelectedRows.Add(grdPhaseValue.DataRows[0]);
						currentPhaseValueRow = (Xceed.Grid.DataRow)grdPhaseValue.CurrentRow;
					}
				}
				else
				{
					// A null list clears the grid, and later checks treat a null DataSource as "no
					// pairs".
					grdPhaseValue.Clear();
				}


				CaptureGridEvents();
				// EndInit is called even though no BeginInit is called here. The only matching
				// BeginInit is in btnDeleteMap_Click.
				grdPhaseValue.EndInit();
				grdPhaseValue.Refresh();
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		private void AddToPhaseValueGrid(PhaseValuePair phaseValuePair)
		{
			string strProc = "AddToPhaseValueGrid";
			try
			{
				List<PhaseValuePair> phaseValuePairs;

				// Set the Data Source for the grid.
				if (grdPhaseValue.DataSource == null)
				{
					phaseValuePairs = new List<PhaseValuePair>();
				}
				else
				{
					phaseValuePairs = (List<PhaseValuePair>)grdPhaseValue.DataSource;
				}
				// The list is changed in place and then the grid is bound again, because the grid
				// does not pick up items added to a plain List.
				phaseValuePairs.Add(phaseValuePair);
				InitPhaseValueGrid();
				BindPhaseValueGrid(phaseValuePairs);
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Shows the current rule's pairs in the pair grid. The list comes from
		/// GetPhaseValuePairsForCurrentRow, a new list holding the same pair objects. Removing from
		/// the grid list leaves the rule's own list intact, but changing a pair, such as its
		/// OpCode, shows through both.
		/// </summary>
		private void BindCurrentRowPhaseValueGrid()
		{
			string strProc = "BindCurrentRowPhaseValueGrid";
			try
			{
				List<PhaseValuePair> curPhaseValueLst = GetPhaseValuePairsForCurrentRow();
				InitPhaseValueGrid();
				BindPhaseValueGrid(curPhaseValueLst);
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		private PhaseModifierRule GetRuleCurrentPhaseModRow()
		{
			string strProc = "GetRuleCurrentPhaseModRow";
			try
			{
				if (grdMain.DataRows.Count >= 1)
				{
					// The current rule is found by the hidden RuleId cell of the current grid row.
					// When the grid is empty, null is returned.
					int ruleId = Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value);
					// SingleOrDefault returns null when no rule has this id and throws when more
					// than one does.
					return ((List<PhaseModifierRule>)grdMain.DataSource).Where(rule => (rule.RuleId == ruleId)).SingleOrDefault();
                }
                else
                {
                    return null;
                }
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Same lookup as GetRuleCurrentPhaseModRow, over the service-line list. The cast needs
		/// grdMain to be bound to service-line rules.
		/// </summary>
		private ServiceLineRule GetRuleCurrentLineNoteRow()
		{
			string strProc = "GetRuleCurrentLineNoteRow";
			try
			{
				if (grdMain.DataRows.Count >= 1)
				{
					int ruleId = Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value);
					return ((List<ServiceLineRule>)grdMain.DataSource).Where(rule => (rule.RuleId == ruleId)).SingleOrDefault();
				}
				else
				{
					return null;
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		private PhaseValuePair GetPhaseValueCurrentRow()
		{
			string strProc = "GetPhaseValueCurrentRow";
			try
			{
				// Pairs are found by PhaseId. This works because a phase appears at most once in a
				// rule, since phases already used are removed from the combo. SingleOrDefault
				// would throw if one appeared twice.
				int phaseId = Convert.ToInt32(((CellRow)grdPhaseValue.CurrentRow).Cells["PhaseId"].Value);
				return ((List<PhaseValuePair>)grdPhaseValue.DataSource).Where(pair => (pair.PhaseId == phaseId)).SingleOrDefault();
            }
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Copies the current grid rule into the detail controls for the given type. For type 2 it
		/// sets the pairs, payer, service, service type, position, radio choice and static value,
		/// and removes paired phases from a fresh phase combo. For other types it sets the payer
		/// and starts the rule type cascade. With no current type 2 rule the details keep their old
		/// values.
		/// </summary>
		private void LoadDetailsCurrentRow(int currentRuleType)
		{
			string strProc = "LoadDetailsCurrentRow";
			try
			{
				if (currentRuleType == 2)
				{
					PhaseModifierRule curPhaseModRule = GetRuleCurrentPhaseModRow();
					if (curPhaseModRule != null)
					{
						// Load Phase-Value Grid
						BindCurrentRowPhaseValueGrid();
						cboPayer.SelectedValue = curPhaseModRule.PayerId;
						// Setting the service raises cboBillableService_SelectedIndexChanged,
						// which may already fill the service types. The fill below also runs when
						// the index did not change.
						cboService.SelectedValue = curPhaseModRule.ServiceId;

						// The service type combo needs to be filled for the selected
						// billable service before the current row's service type is set.
						string serviceType = "";
						// Index 0 is skipped, so the first service entry never filters the service
						// type list.
						if (cboService.SelectedIndex >= 1)
						{
							serviceType = "billable_service_hdr_id = " + Convert.ToInt32(cboService.SelectedValue) + " ";
							Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t", cboServiceType, serviceType.ToString());
						}
						cboServiceType.SelectedValue = curPhaseModRule.ServiceTypeId;
						// Position must lie within nudPosition's 1 to 4 range, because setting
						// Value outside it throws.
						nudPosition.Value = curPhaseModRule.Position;

						// Update which Rule Type is set based on current rule.
						if (curPhaseModRule.RuleTypeId == 2)
						{
							rbtnModPhaseRule.Checked = true;
							rbtnStaticValue.Checked = false;
						}
						else
						{
							rbtnModPhaseRule.Checked = false;
							rbtnStaticValue.Checked = true;
						}
						// Update the Static Value and the Phase-Value Pair.
						txtStaticValue.Text = curPhaseModRule.Value;
						// The text boxes are switched to Standard so stored values are shown as
						// they are, not limited to the Numbers type set in the designer.
						txtStaticValue.TextBoxType = NSimpleTextBox.Type.Standard;
						// A fresh phase list is loaded before the loop below removes each phase
						// already paired, so the combo offers only unused phases.
						Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "phase_types_t", cboPhase);
						txtValue.TextBoxType = NSimpleTextBox.Type.Standard;
						if (grdPhaseValue.DataSource != null)
						{
							List<PhaseValuePair> curPhaseValueLst = (List<PhaseValuePair>)grdPhaseValue.DataSource;

							foreach (var curPhaseValue in curPhaseValueLst)
							{
								RemovePhaseFromCombo(curPhaseValue.PhaseId);
							}
						}
					}
				}
				else
				{
					ServiceLineRule curLineNotetRule = GetRuleCurrentLineNoteRow();
					if (curLineNotetRule != null)
					{
						// When no service-line rule is current, the payer combo keeps its previous
						// value and only the rule type cascade runs.
						this.cboLNPayer.SelectedValue = curLineNotetRule.PayerId;
					}

					LoadLNRuleTypeCombo();
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Puts defaults into the details for a new rule of the chosen type. Type 2 gets default
		/// payer, service and position, static value, an empty pair grid and the full phase list.
		/// Other types get the first payer and the rule type cascade, which picks first entries
		/// because btnNew_Click sets New mode beforehand for them.
		/// </summary>
		private void LoadNewDetails()
		{
			string strProc = "LoadNewDetails";
			try
			{
				// Only need to update certain fields if the rule type is phase mod.
				if (Convert.ToInt32(cboGenRuleType.SelectedValue) == 2)
				{
					// The radio handlers are detached while the defaults are set. Otherwise each
					// change of Checked would run SetPhaseValueMode(false) and queue deletions of
					// the previous rule's pairs.
					rbtnModPhaseRule.CheckedChanged -= new EventHandler(rbtnModPhaseRule_CheckedChanged);
					rbtnStaticValue.CheckedChanged -= new EventHandler(rbtnStaticValue_CheckedChanged);

					cboPayer.SelectedIndex = 0;
					// Defaults for a new modifier rule are the first payer, the service at index
					// 2, and position 1, with the static value option.
					cboService.SelectedIndex = 2;
					nudPosition.Value = 1;
					rbtnStaticValue.Checked = true;
					rbtnModPhaseRule.Checked = false;
					InitPhaseValueGrid();
					// Clears the pair grid, so a new rule starts with no pairs.
					BindPhaseValueGrid(null);
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "phase_types_t", cboPhase);
					txtValue.Text = "";
					txtStaticValue.Text = "";

					rbtnModPhaseRule.CheckedChanged += new EventHandler(rbtnModPhaseRule_CheckedChanged);
					rbtnStaticValue.CheckedChanged += new EventHandler(rbtnStaticValue_CheckedChanged);
				}
				else
				{
					cboLNPayer.SelectedIndex = 0;
					LoadLNRuleTypeCombo();
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		private void RemovePhaseFromCombo(int phaseId)
		{
			string strProc = "RemovePhaseFromCombo";
			try
			{
				// The combo is bound to a DataTable by FillBoundCombo. The loop removes the first
				// row whose id matches and stops there, because changing Rows while iterating over
				// it would throw.
				DataTable ds = (DataTable)cboPhase.DataSource;
				foreach (System.Data.DataRow phaseRow in ds.Rows)
				{
					// A phase id not found in the table leaves it unchanged.
					int id = Convert.ToInt32(phaseRow["id"]);
					if (id == phaseId)
					{
						ds.Rows.Remove(phaseRow);
						break;
					}
				}
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		private List<PhaseValuePair> GetPhaseValuePairsForCurrentRow()
		{
			string strProc = "GetPhaseValuePairsForCurrentRow";
			try
			{
				List<PhaseValuePair> curPhaseValueLst = null;
				PhaseModifierRule curPhaseModRule = GetRuleCurrentPhaseModRow();

				// curPhaseModRule is dereferenced with no null check. Callers reach this only
				// after GetRuleCurrentPhaseModRow has returned a rule.
				if (curPhaseModRule.PhaseValuePairList != null)
				{
					// Returns null rather than an empty list when the rule has no pair list.
					// BindPhaseValueGrid then clears the grid.
					curPhaseValueLst = curPhaseModRule.PhaseValuePairList.ToList();
				}
				return curPhaseValueLst;
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}
		#endregion
		#endregion

		#region Event Handlers
		/// <summary>
		/// Reloads the details whenever the grid's current row changes. BindGrid detaches this
		/// handler while it rebinds. Errors are shown to the user here instead of being rethrown,
		/// because this runs from a grid event.
		/// </summary>
		private void grdMain_CurrentRowChanged(System.Object sender, System.EventArgs e)
		{
			string strProc = "grdMain_CurrentRowChanged";
			try
			{
				int currentRuleType = Convert.ToInt32(cboGenRuleType.SelectedValue);
				LoadDetailsCurrentRow(currentRuleType);
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// Sets the form mode to Clone
		/// Copies current values to the details groupboxes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClone_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnClone_Click";
			try 
			{
				// Service-line rules need no copying, because the detail combos already hold the
				// current rule's values and save sends RuleId 0 in Clone mode.
				if (Convert.ToInt32(cboGenRuleType.SelectedValue) == 2)
				{
					// Each copied pair has its Id and ModifierRulesId reset and gets OpCode 1, so
					// it is sent as a new pair tied to the new rule, not to the rule it was copied
					// from. Copies are bound to the grid so the listed rule's own pairs stay as they are.
					if (grdPhaseValue.DataSource != null)
					{
						List<PhaseValuePair> curPhaseValueLst = (List<PhaseValuePair>)grdPhaseValue.DataSource;
						List<PhaseValuePair> clonedPhaseValueLst = new List<PhaseValuePair>();
						foreach (var curPhaseValue in curPhaseValueLst)
						{
							PhaseValuePair clonedPair = new PhaseValuePair();
							clonedPair.Id = 0;
							clonedPair.ModifierRulesId = 0;
							clonedPair.PhaseId = curPhaseValue.PhaseId;
							clonedPair.PhaseDescription = curPhaseValue.PhaseDescription;
							clonedPair.Value = curPhaseValue.Value;
							clonedPair.OpCode = 1;
							clonedPhaseValueLst.Add(clonedPair);
						}
						InitPhaseValueGrid();
						BindPhaseValueGrid(clonedPhaseValueLst);
					}
					// The mode is set after the copied pairs are bound. SetMode calls
					// SetPhaseValueMode(true), which does not queue the copies for deletion.
					SetMode(mode.Clone);
					this.cboPayer.Focus();
				}
				else
				{
					SetMode(mode.Clone);
					this.cboLNPayer.Focus();
				}
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnDelete_Click";
			try
			{
				// Deletion is permanent on the service and happens at once, with no save step.
				// Afterwards the grid is reloaded and the first row is selected.
				if (MessageBox.Show("Are you sure you want to permanently delete this Generation Rule? ",
					"Billing Generation Rules", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;

				int currentRuleType = Convert.ToInt32(cboGenRuleType.SelectedValue);
                if (currentRuleType == 2)
                {
					// Deletes the rule behind the grid's current row. The wrapper's return value
					// is not inspected, and a failed call surfaces as an exception from Result.
					PhaseModifierRule curPhaseModRule = GetRuleCurrentPhaseModRow();
					int dataSaveRes = Task.Run(() => BillingGenerationRulesWrapper.DeletePhaseModifierRule(MainSDIForm.Server, curPhaseModRule.RuleId)).Result;
				}
                else
                {
					ServiceLineRule curLineNoteRule = GetRuleCurrentLineNoteRow();
					int dataSaveRes = Task.Run(() => BillingGenerationRulesWrapper.DeleteServiceLineRule(MainSDIForm.Server, curLineNoteRule.RuleId)).Result;
                }

				// Reload order is bind, then View mode, then details, the same order used after a
				// save.
				BindGrid(currentRuleType);
				SetMode(mode.View);
				LoadDetailsCurrentRow(currentRuleType);
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnEdit_Click";
			try
			{
				// Only unlocks the details. The values shown are already the current row's, and
				// save reuses that row's RuleId.
				int currentRuleType = Convert.ToInt32(cboGenRuleType.SelectedValue);
				SetMode(mode.Edit);
				if (currentRuleType == 2)
				{
					this.cboPayer.Focus();
				}else 
				{
					this.cboLNPayer.Focus();
				}
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnNew_Click";
			try
			{
				// For the phase modifier type, the defaults are loaded before entering New mode.
				// For service-line rules, New mode is set first, because LoadLNRuleTypeCombo and
				// the service combos use currentMode == New to pick their first entries instead of
				// the current row's values.
				if (Convert.ToInt32(cboGenRuleType.SelectedValue) == 2)
				{
					LoadNewDetails();
					SetMode(mode.New);
					this.cboPayer.Focus();
				}
				else
				{
					SetMode(mode.New);
					LoadNewDetails();
					this.cboLNPayer.Focus();
				}
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// Switching the radio choice raises CheckedChanged on both buttons, so
		/// SetPhaseValueMode(false) runs twice per switch, both times reading the same Checked
		/// state.
		/// </summary>
		private void rbtnStaticValue_CheckedChanged(object sender, System.EventArgs e)
		{
			string strProc = "rbtnStaticValue_CheckedChanged";
			try
			{
				SetPhaseValueMode(false);
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// Same body as the static value handler. SetPhaseValueMode reads which option is checked,
		/// so it does not matter which button raised the event.
		/// </summary>
		private void rbtnModPhaseRule_CheckedChanged(object sender, System.EventArgs e)
		{
			string strProc = "rbtnModPhaseRule_CheckedChanged";
			try
			{
				SetPhaseValueMode(false);
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnAdd_Click";
			try
			{
				// The value box allows at most 2 characters, so these three strings cover every
				// input that is blank or made only of spaces.
				if (txtValue.Text == "" || txtValue.Text == " " || txtValue.Text == "  ")
				{
					MessageBox.Show("To Add a Phase-Value a Value must be entered");
					return;
				}

				PhaseValuePair newPhaseValuePair = new PhaseValuePair();
				newPhaseValuePair.Id = 0;
				newPhaseValuePair.ModifierRulesId = 0;
				// With no phases left in the combo, SelectedValue is null and Convert.ToInt32
				// gives 0.
				newPhaseValuePair.PhaseId = Convert.ToInt32(cboPhase.SelectedValue);
				newPhaseValuePair.PhaseDescription = cboPhase.Text;
				newPhaseValuePair.Value = txtValue.Text;
				// OpCode 1 is the code given here and in cloning to pairs not yet saved, and 3 is
				// given to pairs queued for deletion.
				newPhaseValuePair.OpCode = 1;

				AddToPhaseValueGrid(newPhaseValuePair);
				// A phase is removed from the combo once it has a pair, which keeps the same phase
				// from being added twice to one rule.
				RemovePhaseFromCombo(newPhaseValuePair.PhaseId);
				cboPhase.Focus();
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// Removes the selected pair from the pair grid's list, queues it for deletion and returns
		/// its phase to the combo.
		/// </summary>
		private void btnDeleteMap_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnDeleteMap_Click";
			try
			{
				// The pair is looked up by the PhaseId of the grid's current row before the list
				// changes.
				PhaseValuePair curPhaseValuePair = GetPhaseValueCurrentRow();
				grdPhaseValue.BeginInit();
				List<PhaseValuePair> phaseValuePairs = (List<PhaseValuePair>)grdPhaseValue.DataSource;
				// The list is the same object the grid holds, so the grid is bound to it again
				// inside BeginInit and EndInit to show the removal.
				phaseValuePairs.Remove(curPhaseValuePair);
				grdPhaseValue.DataSource = phaseValuePairs;
				grdPhaseValue.EndInit();
				// The pair removed here is queued with OpCode 3 so the save can delete it on the
				// service side. It is then put back into the phase combo so it can be chosen
				// again.
				grdPhaseValue.Refresh();
				// Always assume that if a delete is attempted in this grid it's for an already
				// saved record. This happens because there is no way to get to add mode and 
				// an existing row must be selected to edit the rule. Whenever a row is deleted
				// the DeletePhaseValuePair list gets the Pair passed to it. On save the list gets
				// assigned to the current Modifier Rule. If there are no rows in the list nothing
				// gets assigned.
				if (DeletedPhaseValuePairs == null)
				{
					DeletedPhaseValuePairs = new List<PhaseValuePair>();
				}
				curPhaseValuePair.OpCode = 3;
				DeletedPhaseValuePairs.Add(curPhaseValuePair);
				// Now that the pair is removed we need to add the phase back into the combo.
				DataTable ds = (DataTable)cboPhase.DataSource;
				// The row is appended to the end of the table, so a returned phase shows last in
				// the combo.
				System.Data.DataRow newPhaseCombo = ds.NewRow();
				newPhaseCombo["id"] = curPhaseValuePair.PhaseId;
				newPhaseCombo["description"] = curPhaseValuePair.PhaseDescription;
				ds.Rows.Add(newPhaseCombo);				
				cboPhase.Focus();
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}
		
		/// <summary>
		/// Every failed check shows its own message, and the checks keep running after a failure,
		/// so one save attempt can show several messages before false is returned.
		/// </summary>
		private bool ValidateDetails(int currentRuleType)
		{
			string strProc = "validateDetails";
            try
            {
				bool validated = true;
				// Phase modifier check: a rule conflicts when payer, service type and position all
				// match, and in Edit mode the rule being edited is skipped. The service itself is
				// not compared. Example: payer 7, service type 12 and position 2 already exist, so
				// a new rule with the same three values is refused.
				if (currentRuleType == 2)
				{
                    // Validate Rule Criteria
                    int existingRuleCount = ((List<PhaseModifierRule>)grdMain.DataSource)
                        .Where(
                            rule => (rule.PayerId == Convert.ToInt32(cboPayer.SelectedValue)
                            && rule.ServiceTypeId == Convert.ToInt32(cboServiceType.SelectedValue)
                            && rule.Position == nudPosition.Value
                            && (this.currentMode != mode.Edit || rule.RuleId != Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value))
                            ))
                        .Count();

                    // Validation is reached only from Save, which SetMode enables only in these
                    // three modes.
                    if (this.currentMode == mode.Clone || this.currentMode == mode.New || this.currentMode == mode.Edit)
                    {
                        if (existingRuleCount > 0)
                        {
							MessageBox.Show("Only one active rule allowed per Payer-Service Type-Position");
							validated = false;
						}
                    }
					if (rbtnStaticValue.Checked && txtStaticValue.Text == "")
					{
						MessageBox.Show("Static Value Rule was selected but no Static value was entered");
						validated = false;
					}
					// Only a null data source fails this check. A list that has been emptied by
					// deleting every pair still passes.
					if (rbtnModPhaseRule.Checked && grdPhaseValue.DataSource == null)
					{
						MessageBox.Show("Modifier Rule was selected but no Phase Value Pairs where selected");
						validated = false;
					}

				}
				else if (grdMain.DataRows.Count >= 1)
				{
					// In Edit mode the rule being edited is left out of the comparison set, so
					// saving it unchanged is not counted as a duplicate of itself. In New and
					// Clone modes every listed rule is compared.
					int currentRuleId = Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value);
					List<ServiceLineRule> ruleCollection = new List<ServiceLineRule>();
					foreach (var rule in (List<ServiceLineRule>)grdMain.DataSource)
					{
						if (this.currentMode != mode.Edit || rule.RuleId != currentRuleId)
						{
							ruleCollection.Add(rule);
						}
					}
					// Exact duplicate check on all four keys. The rule type is compared by natural
					// key, so two type ids that share a key count as the same rule type.
					int curRuleCount = ruleCollection
							.Where(
							   rule => (rule.PayerId == Convert.ToInt32(cboLNPayer.SelectedValue)
							   && rule.ServiceId == Convert.ToInt32(cboLNService.SelectedValue)
							   && rule.ServiceTypeId == Convert.ToInt32(cboLNServiceType.SelectedValue)
                               && rule.RuleTypeNaturalKey == cboLNRuleType.SelectedValue.ToString()
							   ))
							.Count();

					if (this.currentMode == mode.Clone || this.currentMode == mode.New || this.currentMode == mode.Edit)
					{
						if (curRuleCount > 0)
						{
							MessageBox.Show("Duplicate rules cannot be entered for the same Payer, Rule Type, Service and Service Type.",
								"Duplicate Rule", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							validated = false;
						}
					}


					// Finds a stored rule for the same payer, service and rule type whose service
					// type is 0 ("All"), while the selection is a specific type. Example: a stored
					// rule has type 0 and the selection is type 5, so the count is 1 and the
					// selection is refused.
					curRuleCount = ruleCollection
							.Where(
							   rule => (rule.PayerId == Convert.ToInt32(cboLNPayer.SelectedValue)
							   && rule.ServiceId == Convert.ToInt32(cboLNService.SelectedValue)
							   && rule.ServiceTypeId != Convert.ToInt32(cboLNServiceType.SelectedValue)
							   && rule.ServiceTypeId == 0
							   && rule.RuleTypeNaturalKey == cboLNRuleType.SelectedValue.ToString()
							   ))
							.Count();

					if (this.currentMode == mode.Clone || this.currentMode == mode.New || this.currentMode == mode.Edit)
					{
						if (curRuleCount > 0)
						{
							MessageBox.Show("An existing rule for the same Payer, Rule Type and Service with a Service Type of 'All' already exists, and must be deleted in order to set up a rule with a specific Service Type selection.",
								"Conflicting Rule Exists", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							validated = false;
						}
					}


					// This is the mirror of the check above. A selection of service type 0 ("All")
					// is refused while any rule with a specific service type exists for the same
					// payer, service and rule type.
					curRuleCount = ruleCollection
							.Where(
							   rule => (rule.PayerId == Convert.ToInt32(cboLNPayer.SelectedValue)
							   && rule.ServiceId == Convert.ToInt32(cboLNService.SelectedValue)
							   && rule.ServiceTypeId != Convert.ToInt32(cboLNServiceType.SelectedValue)
							   && Convert.ToInt32(cboLNServiceType.SelectedValue) == 0
							   && rule.RuleTypeNaturalKey == cboLNRuleType.SelectedValue.ToString()
							   ))
							.Count();

					if (this.currentMode == mode.Clone || this.currentMode == mode.New || this.currentMode == mode.Edit)
					{
						if (curRuleCount > 0)
						{
							MessageBox.Show("An existing rule for the same Payer, Rule Type and Service with a specific Service Type selection already exists, and must be deleted in order to set up a rule with the 'All' Service Type selection.",
								"Conflicting Rule Exists", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							validated = false;
						}
					}


					// Finds rules stored for the same payer under service 1 with service type 3
					// while the selection is service 1 with service type 1 or 2. Per the message
					// text, type 3 on service 1 covers both types 1 and 2, so the narrower rule is
					// refused while the broader one exists.
					curRuleCount = ruleCollection
							.Where(rule => (rule.PayerId == Convert.ToInt32(cboLNPayer.SelectedValue)
							   && rule.ServiceId == 1
							   && Convert.ToInt32(cboLNService.SelectedValue) == 1)
							   && (rule.ServiceTypeId == 3)
							   && (Convert.ToInt32(cboLNServiceType.SelectedValue) == 1 || Convert.ToInt32(cboLNServiceType.SelectedValue) == 2)
							   && rule.RuleTypeNaturalKey == cboLNRuleType.SelectedValue.ToString())
							.Count();

					if (this.currentMode == mode.Clone || this.currentMode == mode.New || this.currentMode == mode.Edit)
					{
						if (curRuleCount > 0)
						{
							MessageBox.Show("A rule for the same Payer and Rule Type for Dosing - Both already exists, so a rule for Dosing - Window Only or Dosing - T/O Only cannot be added.",
								"Conflicting Rule Exists", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							validated = false;
						}
					}


					// This is the reverse of the check above. A selection of service type 3 on
					// service 1 is refused while a rule with type 1 or 2 already exists for that
					// payer and rule type.
					curRuleCount = ruleCollection
							.Where(rule => (rule.PayerId == Convert.ToInt32(cboLNPayer.SelectedValue)
							   && rule.ServiceId == 1
							   && Convert.ToInt32(cboLNService.SelectedValue) == 1)
							   && (rule.ServiceTypeId == 1 || rule.ServiceTypeId == 2)
							   && (Convert.ToInt32(cboLNServiceType.SelectedValue) == 3)
							   && rule.RuleTypeNaturalKey == cboLNRuleType.SelectedValue.ToString())
							.Count();

					if (this.currentMode == mode.Clone || this.currentMode == mode.New || this.currentMode == mode.Edit)
					{
						if (curRuleCount > 0)
						{
							MessageBox.Show("A rule for the same Payer and Rule Type for Dosing - Window Only or Dosing - T/O Only already exists, so a rule for Dosing - Both cannot be added.",
								"Conflicting Rule Exists", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							validated = false;
						}
					}
				}

				return validated;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
                throw e;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
            }
            catch (Exception sysE)
            {
                throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
            }
		}

		/// <summary>
		/// Validates the details, builds a rule object from the detail controls and saves it
		/// through the wrapper. It then rebinds, returns to View mode and reselects the previously
		/// selected rule. If validation fails, only messages are shown and the form stays in its
		/// current mode.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnSave_Click";
			try
			{
                int currentRuleType = Convert.ToInt32(cboGenRuleType.SelectedValue);
				int currentRow;

				// The rule id of the row selected before saving is kept, so the same rule can be
				// selected again once the grid has been rebound. New rules have id 0 in the
				// reloaded data, so for them this will not match any row.
				if (grdMain.DataRows.Count >= 1)
				{
					currentRow = Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value);
				}
				else
				{
					currentRow = 0;
				}

				if (ValidateDetails(currentRuleType))
				{
					if (currentRuleType == 2)
					{
						PhaseModifierRule phaseModifierRule = new PhaseModifierRule();

						// New and Clone send RuleId 0, and Edit sends the current row's id.
						if (currentMode == mode.Clone || currentMode == mode.New)
						{
							phaseModifierRule.RuleId = 0;
						}
						else
						{
							phaseModifierRule.RuleId = Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value);
						}

						phaseModifierRule.PayerId = Convert.ToInt32(cboPayer.SelectedValue);
						phaseModifierRule.PayerName = cboPayer.Text.ToString();
						phaseModifierRule.ServiceId = Convert.ToInt32(cboService.SelectedValue);
						phaseModifierRule.ServiceDescription = cboService.Text.ToString();
						phaseModifierRule.ServiceTypeId = Convert.ToInt32(cboServiceType.SelectedValue);
						phaseModifierRule.ServiceTypeDescription = cboServiceType.Text.ToString();
						// nudPosition holds 1 to 4, so the conversion from decimal stays in that
						// range.
						phaseModifierRule.Position = Convert.ToInt32(nudPosition.Value);
						// The static value is taken from the text box even when a modifier phase
						// rule is chosen. SetPhaseValueMode empties that box whenever the modifier
						// option is checked.
						phaseModifierRule.Value = txtStaticValue.Text;
						if (rbtnModPhaseRule.Checked)
						{
							phaseModifierRule.RuleTypeId = 2;
						}
						else
						{
							phaseModifierRule.RuleTypeId = 1;
						}

						// Deleted pairs are appended to the list being saved, each carrying OpCode
						// 3. The service sees additions and deletions in one list. The deleted
						// list is then cleared so the pairs are not sent a second time.
						List<PhaseValuePair> phaseValuePairLst = (List<PhaseValuePair>)grdPhaseValue.DataSource;
						// If any pairs were deleted make sure they're added back in here before assigning.
						// The save process will attempt to delete them again which is fine.
						if (DeletedPhaseValuePairs != null)
						{
							foreach (var pair in DeletedPhaseValuePairs)
							{
								if (phaseValuePairLst == null)
								{
									phaseValuePairLst = new List<PhaseValuePair>();
								}
								phaseValuePairLst.Add(pair);
							}
							DeletedPhaseValuePairs = null;
						}
						// With no pairs and nothing deleted, PhaseValuePairList stays unset on the
						// new rule object.
						if (phaseValuePairLst != null)
						{
							phaseModifierRule.PhaseValuePairList = phaseValuePairLst.ToList();
						}
						// The save result is not inspected. A failed call surfaces as an exception
						// from Result and is shown by the catch blocks.
						int dataSaveRes = Task.Run(() => BillingGenerationRulesWrapper.SavePhaseModifierRule(MainSDIForm.Server, phaseModifierRule)).Result;
					}
					else
					{
						ServiceLineRule serviceLineRule = new ServiceLineRule();

						if (currentMode == mode.Clone || currentMode == mode.New)
						{
							serviceLineRule.RuleId = 0;
						}
						else
						{
							serviceLineRule.RuleId = Convert.ToInt32(((CellRow)grdMain.CurrentRow).Cells["RuleId"].Value);
						}

                        // When the payer combo holds DBNull, the payer is sent as 0 instead of
                        // failing on conversion.
                        if (cboLNPayer.SelectedValue == DBNull.Value)
                        {
							serviceLineRule.PayerId = 0;
						}
                        else
                        {
							serviceLineRule.PayerId = Convert.ToInt32(cboLNPayer.SelectedValue);
						}
						
						// PayerName is the combo text. The rule object is built fresh, so only the
						// fields set here are sent.
						serviceLineRule.PayerName = cboLNPayer.Text.ToString();
						serviceLineRule.ServiceId = Convert.ToInt32(cboLNService.SelectedValue);
						serviceLineRule.ServiceTypeId = Convert.ToInt32(cboLNServiceType.SelectedValue);

						string naturalKey = cboLNRuleType.SelectedValue.ToString();
						// The rule type id is looked up from both the natural key and the chosen
						// service, because a natural key can appear once for each service it is
						// available on. If there is no match, FirstOrDefault returns 0.
						serviceLineRule.RuleTypeId = ServiceLineRuleTypes
							.Where(serviceLineRuleType => serviceLineRuleType.BillableServiceHdrAvailableOnId == serviceLineRule.ServiceId
							&& serviceLineRuleType.NaturalKey == naturalKey)
							.Select(serviceLineRuleType => serviceLineRuleType.Id)
							.FirstOrDefault();

						// Service-line rules are sent as active on every save.
						serviceLineRule.IsActive = true;

						int dataSaveRes = Task.Run(() => BillingGenerationRulesWrapper.SaveServiceLineRule(MainSDIForm.Server, serviceLineRule)).Result;
					}
					// Now rebind the correct grid and reselect the previously current row.

					BindGrid(currentRuleType);
					SetMode(mode.View);

					// Rebinding selects the first row, so this loop moves the selection back to
					// the rule that was selected before the save.
					foreach (Xceed.Grid.DataRow row in grdMain.DataRows)
					{
						// Setting CurrentRow raises the row change handler that BindGrid attached
						// again, so the details may already load here. The explicit load below
						// also covers the case where no row matched.
						if (Convert.ToInt32(((CellRow)row).Cells["RuleId"].Value) == currentRow)
						{
							grdMain.CurrentRow = row;
							grdMain.SelectedRows.Clear();
							grdMain.SelectedRows.Add(row);
						}
					}

					LoadDetailsCurrentRow(currentRuleType);
				}
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string strProc = "btnClose_Click";
			try
			{
				if (currentMode == mode.View)
				{
					// In View mode the button closes the form. In any other mode it acts as
					// Cancel: it throws away edits by reloading the current row and clearing the
					// queued pair deletions.
					this.Close(base.Tag.ToString());
				}
				else
				{
					int currentRuleType = Convert.ToInt32(cboGenRuleType.SelectedValue);
					// View mode is set before the reload, so the combo loaders take the current
					// row's values rather than New-mode first entries.
					SetMode(mode.View);
					LoadDetailsCurrentRow(currentRuleType);
					// Queued deletions are cleared here so a cancelled edit cannot send them with
					// a later save.
					DeletedPhaseValuePairs = null;
                }
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME, 
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

        /// <summary>
        /// Refills the phase modifier service type combo for the chosen service. Index 0 leaves the
        /// service types as they were. The local string hides the cboServiceType field, which is
        /// why the combo is reached through this.
        /// </summary>
        private void cboBillableService_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			string strProc = "cboBillableService_SelectedIndexChanged";
			try
			{
                string cboServiceType = "";
                if (cboService.SelectedIndex >= 1)
                {
                    cboServiceType = "billable_service_hdr_id = " + Convert.ToInt32(cboService.SelectedValue) + " ";
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t", this.cboServiceType, cboServiceType.ToString());
                }                
            }
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// Shows the chosen rule type's description and restarts the cascade from the service
		/// combo.
		/// </summary>
		private void cboLNRuleType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strProc = "cboLNRuleType_SelectedIndexChanged";
			try
			{
				string CurrentRuleTypeNaturalKey = cboLNRuleType.SelectedValue.ToString();
				// FirstOrDefault returns null if no type has this key, and reading Description
				// would then throw. The rule type combo is built from this same list, which
				// prevents that.
				ServiceLineRuleType currentRuleType = ServiceLineRuleTypes.Where(ruleType => ruleType.NaturalKey == CurrentRuleTypeNaturalKey).FirstOrDefault();
				lblRuleDesc.Text = currentRuleType.Description;
				LoadServiceCombo();
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// Cascade step: choosing a service refreshes the allowed service types.
		/// </summary>
		private void cboLNBillableService_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strProc = "cboLNBillableService_SelectedIndexChanged";
			try
			{
				LoadServiceTypeCombo();
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// This handler is not attached in the designer code, so changing the service type does not
		/// rebuild its own list.
		/// </summary>
		private void cboLNServiceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strProc = "cboLNServiceType_SelectedIndexChanged";
			try
			{
				LoadServiceTypeCombo();
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}

		/// <summary>
		/// This switches between the two detail panels and then binds again and reloads. The mode
		/// is set to View last, so the buttons match the newly bound grid.
		/// </summary>
		private void SetRuleType()
		{
			string strProc = "SetRuleType";
			try
			{
				// Any type other than 2 shows the service-line panel.
				int currentRuleType = Convert.ToInt32(cboGenRuleType.SelectedValue);
				if (currentRuleType == 2)
				{
					// Line Note Rule Panels
					this.gbLineNoteDetails.Visible = false;
					this.pnlLineNote.Visible = false;


					// Phase Mod Rule controls
					this.gbRowDetails.Visible = true;
					this.pnlPhaseMod.Visible = true;
				}
				else
				{
					// Line Note Rule Panels
					this.gbLineNoteDetails.Visible = true;
					this.pnlLineNote.Visible = true;


					// Phase Mod Rule controls
					this.gbRowDetails.Visible = false;
					this.pnlPhaseMod.Visible = false;
				}

				BindGrid(currentRuleType);
				LoadDetailsCurrentRow(currentRuleType);
				SetMode(mode.View);
			}
			catch (TortaraException e)
			{
				e.CallStack.Push(BillingGenerationRulesMgmt.CLASS_NAME, strProc);
				throw e;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sqle);
			}
			catch (Exception sysE)
			{
				throw new TortaraException(CLASS_NAME, CLASS_NAME, strProc, sysE);
			}
		}

		/// <summary>
		/// Handler for the generation rule type combo. Display detaches it while filling the combo.
		/// </summary>
		private void cboGenRuleType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strProc = "cboGenRuleType_SelectedIndexChanged";
			try
			{
				SetRuleType();
			}
			catch (TortaraException ee)
			{
				ee.CallStack.Push(CLASS_NAME, strProc);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (SqlException sqle)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sqle);
				Tortara.Framework.Common.Error.Show(ee);
			}
			catch (Exception sysE)
			{
				TortaraException ee = new TortaraException(CLASS_NAME,
					CLASS_NAME, strProc, sysE);
				Tortara.Framework.Common.Error.Show(ee);
			}
		}
		#endregion
	}
}
