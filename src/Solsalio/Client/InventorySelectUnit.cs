/*
 * Assigns units from stock to pending doses in a modal dialog, one dose-amount group at a time.
 * Display saves the caller's doses and ids, then InitForm groups the doses by amount and SetupForm
 * loads each group. For each group, RetrieveAvailableUnits queries the units that match and binds
 * them to the Available grid. The user moves rows between the Available and Selected grids with
 * the buttons, with double-clicks or with scanned barcodes, and the numeric text of
 * lblRemainingDoses decides which buttons are enabled. Next calls StoreUnitIDs to write the
 * selected unit ids onto the doses' split inventory entries before it moves on, and finishing the
 * last group closes the dialog with OK. Both grids share the cell order of GridAvailableColumns,
 * so every cell read and write depends on that order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Solsalio.Common;

namespace Solsalio.Client
{
	/// <summary>
	/// Modal dialog that walks through the dose-amount groups in order. For each group the user
	/// picks one unit per dose, and the chosen ids are stored onto the doses before moving to the
	/// next group.
	/// </summary>
	internal class InventorySelectUnit : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent runs first so that every control exists. The SiteID set here is
		/// replaced by the siteID argument that Display receives.
		/// </summary>
		public InventorySelectUnit(int siteID)
		{
			InitializeComponent();
			SiteID = siteID;
		}
        /// <summary>
        /// The order here doubles as the cell index in both grids, so changing it changes which
        /// cell every lookup reads.
        /// </summary>
        private enum GridAvailableColumns
        {
            /// <summary>
            /// Cell 0 holds the unit id. SelectUnit, RemoveUnit and the scan handler parse it as an
            /// int, while StoreUnitIDs parses the same text as a long.
            /// </summary>
            colUnitBarcodeNumber,
            /// <summary>
            /// Cell 1 holds the unit amount. StoreUnitIDs compares it with each dose's DoseAmount
            /// to decide which doses receive the row's id.
            /// </summary>
            colUnitAmount,
            colRxNumber,
            colDispenseDate
        }

        #region Properties
        /// <summary>
        /// Display sets this by casting the form it is passed. InitForm, RetrieveAvailableUnits and
        /// the scan handler read collections, preferences, the site and the server from it, so it
        /// must be set before InitForm runs.
        /// </summary>
        public MainForm MainSDIForm
		{
			get { return this._mainForm; }
			set { this._mainForm = value; }
		}

		/// <summary>
		/// Cancel, InitForm and GetNextGroup write the backing field directly rather than through
		/// this setter. Display returns the field once ShowDialog comes back.
		/// </summary>
		public DialogResult ButtonPressed
		{
			get { return this._meButtonPressed; }
			set { this._meButtonPressed = value; }
		}

        /// <summary>
        /// The query uses this site id only when the UnitTrackingLevel preference is 3. Every other
        /// preference value uses the application's site instead.
        /// </summary>
        public int SiteID { get; set; }
        #endregion

        #region Controls
        private Tortara.Framework.Controls.NPanel pnlDetails;
        private Tortara.Framework.Controls.NGroupBox grpUnitDoseCriteria;
        private Tortara.Framework.Controls.NLabel lblPatientID1;
        private Tortara.Framework.Controls.NLabel lblDoseType1;
        private Tortara.Framework.Controls.NLabel lblDrugType1;
        private Tortara.Framework.Controls.NLabel lblTotalDosesNeeded1;
        private Tortara.Framework.Controls.NLabel lblDoseAmount1;
        private Tortara.Framework.Controls.NLabel lblRemainingDoses;
        private Tortara.Framework.Controls.NLabel lblTotalDosesNeeded;
        private Tortara.Framework.Controls.NLabel lblDoseAmount;
        private Tortara.Framework.Controls.NLabel lblPatientID;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NLabel lblDrugType;
        private Tortara.Framework.Controls.NPanel pnlSelectUnits;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NGrid grdAvailableUnits;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NGroupBox grpGrids;
        private Tortara.Framework.Controls.NGroupBox grpSelectedUnits;
        private Tortara.Framework.Controls.NGroupBox grpAvailableUnits;
        private Tortara.Framework.Controls.NButton btnSelect;
        private Tortara.Framework.Controls.NGrid grdSelectedUnits;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Tortara.Framework.Controls.NButton btnRemove;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NButton btnNext;
        private Tortara.Framework.Controls.NLabel lblRemainingDosesNeeded1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Tortara.Framework.Controls.NLabel lblDoseGroup;
        private Tortara.Framework.Controls.NLabel lblInsufficientInventory;
        private Tortara.Framework.Controls.NButton btnSelectAll;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Member Variables
        /// <summary>
        /// Each method pairs this with its own METHOD_NAME when it pushes a call-stack entry or
        /// wraps an exception.
        /// </summary>
        private string CLASS_NAME = "InventorySelectUnit";
		private MainForm _mainForm;
		/// <summary>
		/// Display replaces this with the collection it receives. InitForm reads the doses from it
		/// to build the groups, and StoreUnitIDs writes bottle ids back through it.
		/// </summary>
		private SingleDoseCollection oSingleDoseCollection = new SingleDoseCollection();
		private SingleDose oSingleDose = new SingleDose();
        /// <summary>
        /// Holds one entry per distinct DoseAmount, with the count of matching doses, and InitForm
        /// fills it once. SetupForm reads the entry for the current group, and GetNextGroup
        /// compares iCollectionIndex with its Count to detect the last group.
        /// </summary>
        private DoseAmountCollection oDoseAmountCollection = new DoseAmountCollection();
        /// <summary>
        /// Holds the group now on screen. SelectUnit and SelectAll compute Remaining from its
        /// iCount, and RemoveUnit computes it from the Total label instead.
        /// </summary>
        private DoseAmount oCurrentDoseAmount = new DoseAmount();
        /// <summary>
        /// Together with the next two fields, holds the ids passed to Display. InitForm uses them
        /// to fill the labels, and RetrieveAvailableUnits passes them to the query on every group.
        /// </summary>
        private int iDrugTypeId;
        private int iDoseTypeId;
        private int iPatientId;
        /// <summary>
        /// The current group's position, counted from 1. It starts at 1, only GetNextGroup raises
        /// it, and SetupForm uses it to pick both the group and the Next button's text.
        /// </summary>
        private int iCollectionIndex = 1;
        /// <summary>
        /// Holds the number of groups, not doses, because it is set from the group count. It
        /// appears as the total in lblDoseGroup.
        /// </summary>
        private int iNumofDoses;
        /// <summary>
        /// Each group load replaces this with a fresh query result, and only its first table is
        /// bound to the Available grid.
        /// </summary>
        private DataSet dsAvailableUnits = new DataSet();
        DialogResult _meButtonPressed;
        /// <summary>
        /// Holds the UnitTrackingLevel preference that Display reads. RetrieveAvailableUnits uses
        /// it on every call to choose the site id and patient id it sends.
        /// </summary>
        private int ipreference;
        /// <summary>
        /// The currency manager for the Available grid's bound table, fetched again each time a
        /// group loads. Its Position is the row that SelectUnit and SelectAll move, whichever row
        /// is highlighted.
        /// </summary>
        private CurrencyManager cmAvailable;
        /// <summary>
        /// Always 4, one for each GridAvailableColumns entry. It sets the size of columnInfo.
        /// </summary>
        int gridColumnCount;
		/// <summary>
		/// Holds the Available grid's column settings, indexed by GridAvailableColumns.
		/// RetrieveAvailableUnits applies them by position after every rebind and passes them to
		/// ResizeGridColumns.
		/// </summary>
		ColumnInfo[] columnInfo;
        /// <summary>
        /// Collects the characters of the scan in progress. A start character empties it, and the
        /// end character normalizes and looks it up.
        /// </summary>
        private string msScannedValue;
        /// <summary>
        /// Stays true from a start character to the end character. While it is true, every other
        /// key is appended to msScannedValue and kept from the focused control.
        /// </summary>
        private bool mbScannerOperation;
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the control tree and wires the Click, MouseDoubleClick and KeyPress handlers.
		/// Next starts disabled, the insufficiency warning starts hidden, and the "XX" label texts
		/// stay in place until SetupForm replaces them.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorySelectUnit));
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblDoseGroup = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnNext = new Tortara.Framework.Controls.NButton();
            this.pnlSelectUnits = new Tortara.Framework.Controls.NPanel();
            this.grpGrids = new Tortara.Framework.Controls.NGroupBox();
            this.btnSelectAll = new Tortara.Framework.Controls.NButton();
            this.btnRemove = new Tortara.Framework.Controls.NButton();
            this.btnSelect = new Tortara.Framework.Controls.NButton();
            this.grpSelectedUnits = new Tortara.Framework.Controls.NGroupBox();
            this.grdSelectedUnits = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grpAvailableUnits = new Tortara.Framework.Controls.NGroupBox();
            this.grdAvailableUnits = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlDetails = new Tortara.Framework.Controls.NPanel();
            this.grpUnitDoseCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.lblInsufficientInventory = new Tortara.Framework.Controls.NLabel();
            this.lblRemainingDosesNeeded1 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalDosesNeeded1 = new Tortara.Framework.Controls.NLabel();
            this.lblDoseAmount1 = new Tortara.Framework.Controls.NLabel();
            this.lblRemainingDoses = new Tortara.Framework.Controls.NLabel();
            this.lblTotalDosesNeeded = new Tortara.Framework.Controls.NLabel();
            this.lblDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.lblPatientID = new Tortara.Framework.Controls.NLabel();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.lblPatientID1 = new Tortara.Framework.Controls.NLabel();
            this.lblDoseType1 = new Tortara.Framework.Controls.NLabel();
            this.lblDrugType1 = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom.SuspendLayout();
            this.pnlSelectUnits.SuspendLayout();
            this.grpGrids.SuspendLayout();
            this.grpSelectedUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpAvailableUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailableUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.grpUnitDoseCriteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblDoseGroup);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 392);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(644, 32);
            this.pnlBottom.TabIndex = 2;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblDoseGroup
            // 
            this.lblDoseGroup.AssociatedLabel = null;
            this.lblDoseGroup.IsDataLabel = false;
            this.lblDoseGroup.Location = new System.Drawing.Point(14, 8);
            this.lblDoseGroup.Name = "lblDoseGroup";
            this.lblDoseGroup.Required = false;
            this.lblDoseGroup.Size = new System.Drawing.Size(301, 13);
            this.lblDoseGroup.TabIndex = 8;
            this.lblDoseGroup.Text = "XX";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(538, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.AssociatedLabel = null;
            this.btnNext.AssociatedMenuName = null;
            this.btnNext.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnNext.Enabled = false;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(427, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Required = false;
            this.btnNext.Size = new System.Drawing.Size(105, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlSelectUnits
            // 
            this.pnlSelectUnits.AssociatedLabel = null;
            this.pnlSelectUnits.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelectUnits.CanGrowHorizontally = false;
            this.pnlSelectUnits.CanGrowVertically = false;
            this.pnlSelectUnits.Controls.Add(this.grpGrids);
            this.pnlSelectUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectUnits.FixedHeight = 0D;
            this.pnlSelectUnits.FixedWidth = 0D;
            this.pnlSelectUnits.HeightFactor = 1D;
            this.pnlSelectUnits.Location = new System.Drawing.Point(0, 118);
            this.pnlSelectUnits.Name = "pnlSelectUnits";
            this.pnlSelectUnits.Required = false;
            this.pnlSelectUnits.Size = new System.Drawing.Size(644, 306);
            this.pnlSelectUnits.TabIndex = 1;
            this.pnlSelectUnits.WidthFactor = 1D;
            // 
            // grpGrids
            // 
            this.grpGrids.AssociatedLabel = null;
            this.grpGrids.CanGrowHorizontally = true;
            this.grpGrids.CanGrowVertically = true;
            this.grpGrids.Controls.Add(this.btnSelectAll);
            this.grpGrids.Controls.Add(this.btnRemove);
            this.grpGrids.Controls.Add(this.btnSelect);
            this.grpGrids.Controls.Add(this.grpSelectedUnits);
            this.grpGrids.Controls.Add(this.grpAvailableUnits);
            this.grpGrids.FixedHeight = 0D;
            this.grpGrids.FixedWidth = 0D;
            this.grpGrids.HeightFactor = 1D;
            this.grpGrids.Location = new System.Drawing.Point(5, -1);
            this.grpGrids.Name = "grpGrids";
            this.grpGrids.Required = false;
            this.grpGrids.Size = new System.Drawing.Size(631, 265);
            this.grpGrids.TabIndex = 1;
            this.grpGrids.TabStop = false;
            this.grpGrids.Text = "Please Select Unit Doses from the List of Available Units :";
            this.grpGrids.WidthFactor = 1D;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AssociatedLabel = null;
            this.btnSelectAll.AssociatedMenuName = null;
            this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectAll.Location = new System.Drawing.Point(275, 121);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Required = false;
            this.btnSelectAll.Size = new System.Drawing.Size(85, 23);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "&Select All -->";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AssociatedLabel = null;
            this.btnRemove.AssociatedMenuName = null;
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(275, 151);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Required = false;
            this.btnRemove.Size = new System.Drawing.Size(85, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "<-- &Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AssociatedLabel = null;
            this.btnSelect.AssociatedMenuName = null;
            this.btnSelect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelect.Location = new System.Drawing.Point(275, 92);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Required = false;
            this.btnSelect.Size = new System.Drawing.Size(85, 23);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "&Select -->";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // grpSelectedUnits
            // 
            this.grpSelectedUnits.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.grpSelectedUnits.AssociatedLabel = null;
            this.grpSelectedUnits.CanGrowHorizontally = false;
            this.grpSelectedUnits.CanGrowVertically = false;
            this.grpSelectedUnits.Controls.Add(this.grdSelectedUnits);
            this.grpSelectedUnits.FixedHeight = 0D;
            this.grpSelectedUnits.FixedWidth = 0D;
            this.grpSelectedUnits.HeightFactor = 1D;
            this.grpSelectedUnits.Location = new System.Drawing.Point(362, 16);
            this.grpSelectedUnits.Name = "grpSelectedUnits";
            this.grpSelectedUnits.Required = false;
            this.grpSelectedUnits.Size = new System.Drawing.Size(263, 244);
            this.grpSelectedUnits.TabIndex = 1;
            this.grpSelectedUnits.TabStop = false;
            this.grpSelectedUnits.Text = "Selected Units:";
            this.grpSelectedUnits.WidthFactor = 1D;
            // 
            // grdSelectedUnits
            // 
            this.grdSelectedUnits.AllowCellNavigation = false;
            this.grdSelectedUnits.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.grdSelectedUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdSelectedUnits.DataRowTemplate = this.dataRowTemplate2;
            this.grdSelectedUnits.FixedColumnSplitter.Visible = false;
            this.grdSelectedUnits.FixedHeaderRows.Add(this.groupByRow2);
            this.grdSelectedUnits.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdSelectedUnits.Location = new System.Drawing.Point(6, 19);
            this.grdSelectedUnits.Name = "grdSelectedUnits";
            this.grdSelectedUnits.ReadOnly = true;
            this.grdSelectedUnits.RowSelectorPane.Visible = false;
            this.grdSelectedUnits.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSelectedUnits.Size = new System.Drawing.Size(252, 220);
            this.grdSelectedUnits.TabIndex = 0;
            this.grdSelectedUnits.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelectedUnits_MouseDoubleClick);
            // 
            // grpAvailableUnits
            // 
            this.grpAvailableUnits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.grpAvailableUnits.AssociatedLabel = null;
            this.grpAvailableUnits.CanGrowHorizontally = false;
            this.grpAvailableUnits.CanGrowVertically = false;
            this.grpAvailableUnits.Controls.Add(this.grdAvailableUnits);
            this.grpAvailableUnits.FixedHeight = 0D;
            this.grpAvailableUnits.FixedWidth = 0D;
            this.grpAvailableUnits.HeightFactor = 1D;
            this.grpAvailableUnits.Location = new System.Drawing.Point(7, 16);
            this.grpAvailableUnits.Name = "grpAvailableUnits";
            this.grpAvailableUnits.Required = false;
            this.grpAvailableUnits.Size = new System.Drawing.Size(263, 244);
            this.grpAvailableUnits.TabIndex = 0;
            this.grpAvailableUnits.TabStop = false;
            this.grpAvailableUnits.Text = "Available Units:";
            this.grpAvailableUnits.WidthFactor = 1D;
            // 
            // grdAvailableUnits
            // 
            this.grdAvailableUnits.AllowCellNavigation = false;
            this.grdAvailableUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdAvailableUnits.DataRowTemplate = this.dataRowTemplate1;
            this.grdAvailableUnits.FixedColumnSplitter.Visible = false;
            this.grdAvailableUnits.FixedHeaderRows.Add(this.groupByRow1);
            this.grdAvailableUnits.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdAvailableUnits.Location = new System.Drawing.Point(5, 19);
            this.grdAvailableUnits.Name = "grdAvailableUnits";
            this.grdAvailableUnits.ReadOnly = true;
            this.grdAvailableUnits.RowSelectorPane.Visible = false;
            this.grdAvailableUnits.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdAvailableUnits.Size = new System.Drawing.Size(252, 220);
            this.grdAvailableUnits.TabIndex = 0;
            this.grdAvailableUnits.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailableUnits_MouseDoubleClick);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.Controls.Add(this.grpUnitDoseCriteria);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(644, 118);
            this.pnlDetails.TabIndex = 0;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpUnitDoseCriteria
            // 
            this.grpUnitDoseCriteria.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpUnitDoseCriteria.AssociatedLabel = null;
            this.grpUnitDoseCriteria.CanGrowHorizontally = false;
            this.grpUnitDoseCriteria.CanGrowVertically = false;
            this.grpUnitDoseCriteria.Controls.Add(this.lblInsufficientInventory);
            this.grpUnitDoseCriteria.Controls.Add(this.lblRemainingDosesNeeded1);
            this.grpUnitDoseCriteria.Controls.Add(this.lblTotalDosesNeeded1);
            this.grpUnitDoseCriteria.Controls.Add(this.lblDoseAmount1);
            this.grpUnitDoseCriteria.Controls.Add(this.lblRemainingDoses);
            this.grpUnitDoseCriteria.Controls.Add(this.lblTotalDosesNeeded);
            this.grpUnitDoseCriteria.Controls.Add(this.lblDoseAmount);
            this.grpUnitDoseCriteria.Controls.Add(this.lblPatientID);
            this.grpUnitDoseCriteria.Controls.Add(this.lblDoseType);
            this.grpUnitDoseCriteria.Controls.Add(this.lblDrugType);
            this.grpUnitDoseCriteria.Controls.Add(this.lblPatientID1);
            this.grpUnitDoseCriteria.Controls.Add(this.lblDoseType1);
            this.grpUnitDoseCriteria.Controls.Add(this.lblDrugType1);
            this.grpUnitDoseCriteria.FixedHeight = 0D;
            this.grpUnitDoseCriteria.FixedWidth = 0D;
            this.grpUnitDoseCriteria.HeightFactor = 1D;
            this.grpUnitDoseCriteria.Location = new System.Drawing.Point(6, 2);
            this.grpUnitDoseCriteria.Name = "grpUnitDoseCriteria";
            this.grpUnitDoseCriteria.Required = false;
            this.grpUnitDoseCriteria.Size = new System.Drawing.Size(631, 112);
            this.grpUnitDoseCriteria.TabIndex = 0;
            this.grpUnitDoseCriteria.TabStop = false;
            this.grpUnitDoseCriteria.Text = "Unit Dose Criteria:";
            this.grpUnitDoseCriteria.WidthFactor = 1D;
            // 
            // lblInsufficientInventory
            // 
            this.lblInsufficientInventory.AssociatedLabel = null;
            this.lblInsufficientInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInsufficientInventory.ForeColor = System.Drawing.Color.Red;
            this.lblInsufficientInventory.IsDataLabel = false;
            this.lblInsufficientInventory.Location = new System.Drawing.Point(115, 90);
            this.lblInsufficientInventory.Name = "lblInsufficientInventory";
            this.lblInsufficientInventory.Required = false;
            this.lblInsufficientInventory.Size = new System.Drawing.Size(403, 22);
            this.lblInsufficientInventory.TabIndex = 12;
            this.lblInsufficientInventory.Text = "XX";
            this.lblInsufficientInventory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInsufficientInventory.Visible = false;
            // 
            // lblRemainingDosesNeeded1
            // 
            this.lblRemainingDosesNeeded1.AssociatedLabel = null;
            this.lblRemainingDosesNeeded1.IsDataLabel = false;
            this.lblRemainingDosesNeeded1.Location = new System.Drawing.Point(340, 70);
            this.lblRemainingDosesNeeded1.Name = "lblRemainingDosesNeeded1";
            this.lblRemainingDosesNeeded1.Required = false;
            this.lblRemainingDosesNeeded1.Size = new System.Drawing.Size(139, 13);
            this.lblRemainingDosesNeeded1.TabIndex = 11;
            this.lblRemainingDosesNeeded1.Text = "Remaining Doses Needed:";
            // 
            // lblTotalDosesNeeded1
            // 
            this.lblTotalDosesNeeded1.AssociatedLabel = null;
            this.lblTotalDosesNeeded1.IsDataLabel = false;
            this.lblTotalDosesNeeded1.Location = new System.Drawing.Point(340, 45);
            this.lblTotalDosesNeeded1.Name = "lblTotalDosesNeeded1";
            this.lblTotalDosesNeeded1.Required = false;
            this.lblTotalDosesNeeded1.Size = new System.Drawing.Size(118, 13);
            this.lblTotalDosesNeeded1.TabIndex = 10;
            this.lblTotalDosesNeeded1.Text = "Total Doses Needed:";
            // 
            // lblDoseAmount1
            // 
            this.lblDoseAmount1.AssociatedLabel = null;
            this.lblDoseAmount1.IsDataLabel = false;
            this.lblDoseAmount1.Location = new System.Drawing.Point(340, 20);
            this.lblDoseAmount1.Name = "lblDoseAmount1";
            this.lblDoseAmount1.Required = false;
            this.lblDoseAmount1.Size = new System.Drawing.Size(100, 13);
            this.lblDoseAmount1.TabIndex = 9;
            this.lblDoseAmount1.Text = "Dose Amount:";
            // 
            // lblRemainingDoses
            // 
            this.lblRemainingDoses.AssociatedLabel = null;
            this.lblRemainingDoses.IsDataLabel = false;
            this.lblRemainingDoses.Location = new System.Drawing.Point(490, 70);
            this.lblRemainingDoses.Name = "lblRemainingDoses";
            this.lblRemainingDoses.Required = false;
            this.lblRemainingDoses.Size = new System.Drawing.Size(100, 13);
            this.lblRemainingDoses.TabIndex = 8;
            this.lblRemainingDoses.Text = "XX";
            // 
            // lblTotalDosesNeeded
            // 
            this.lblTotalDosesNeeded.AssociatedLabel = null;
            this.lblTotalDosesNeeded.ForeColor = System.Drawing.Color.Red;
            this.lblTotalDosesNeeded.IsDataLabel = false;
            this.lblTotalDosesNeeded.Location = new System.Drawing.Point(490, 45);
            this.lblTotalDosesNeeded.Name = "lblTotalDosesNeeded";
            this.lblTotalDosesNeeded.Required = false;
            this.lblTotalDosesNeeded.Size = new System.Drawing.Size(100, 13);
            this.lblTotalDosesNeeded.TabIndex = 7;
            this.lblTotalDosesNeeded.Text = "XX";
            // 
            // lblDoseAmount
            // 
            this.lblDoseAmount.AssociatedLabel = null;
            this.lblDoseAmount.ForeColor = System.Drawing.Color.Red;
            this.lblDoseAmount.IsDataLabel = false;
            this.lblDoseAmount.Location = new System.Drawing.Point(490, 20);
            this.lblDoseAmount.Name = "lblDoseAmount";
            this.lblDoseAmount.Required = false;
            this.lblDoseAmount.Size = new System.Drawing.Size(100, 13);
            this.lblDoseAmount.TabIndex = 6;
            this.lblDoseAmount.Text = "XX";
            // 
            // lblPatientID
            // 
            this.lblPatientID.AssociatedLabel = null;
            this.lblPatientID.IsDataLabel = false;
            this.lblPatientID.Location = new System.Drawing.Point(130, 70);
            this.lblPatientID.Name = "lblPatientID";
            this.lblPatientID.Required = false;
            this.lblPatientID.Size = new System.Drawing.Size(204, 13);
            this.lblPatientID.TabIndex = 5;
            this.lblPatientID.Text = "XX";
            // 
            // lblDoseType
            // 
            this.lblDoseType.AssociatedLabel = null;
            this.lblDoseType.IsDataLabel = false;
            this.lblDoseType.Location = new System.Drawing.Point(130, 45);
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            this.lblDoseType.Size = new System.Drawing.Size(204, 13);
            this.lblDoseType.TabIndex = 4;
            this.lblDoseType.Text = "XX";
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.IsDataLabel = false;
            this.lblDrugType.Location = new System.Drawing.Point(130, 20);
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            this.lblDrugType.Size = new System.Drawing.Size(204, 13);
            this.lblDrugType.TabIndex = 3;
            this.lblDrugType.Text = "XX";
            // 
            // lblPatientID1
            // 
            this.lblPatientID1.AssociatedLabel = null;
            this.lblPatientID1.IsDataLabel = false;
            this.lblPatientID1.Location = new System.Drawing.Point(33, 70);
            this.lblPatientID1.Name = "lblPatientID1";
            this.lblPatientID1.Required = false;
            this.lblPatientID1.Size = new System.Drawing.Size(82, 13);
            this.lblPatientID1.TabIndex = 2;
            this.lblPatientID1.Text = "Patient ID:";
            // 
            // lblDoseType1
            // 
            this.lblDoseType1.AssociatedLabel = null;
            this.lblDoseType1.IsDataLabel = false;
            this.lblDoseType1.Location = new System.Drawing.Point(33, 45);
            this.lblDoseType1.Name = "lblDoseType1";
            this.lblDoseType1.Required = false;
            this.lblDoseType1.Size = new System.Drawing.Size(67, 13);
            this.lblDoseType1.TabIndex = 1;
            this.lblDoseType1.Text = "Dose Type:";
            // 
            // lblDrugType1
            // 
            this.lblDrugType1.AssociatedLabel = null;
            this.lblDrugType1.IsDataLabel = false;
            this.lblDrugType1.Location = new System.Drawing.Point(33, 20);
            this.lblDrugType1.Name = "lblDrugType1";
            this.lblDrugType1.Required = false;
            this.lblDrugType1.Size = new System.Drawing.Size(82, 13);
            this.lblDrugType1.TabIndex = 0;
            this.lblDrugType1.Text = "DrugType";
            // 
            // InventorySelectUnit
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(644, 424);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlSelectUnits);
            this.Controls.Add(this.pnlDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(650, 450);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 450);
            this.Name = "InventorySelectUnit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventory Select Units";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InventorySelectUnit_KeyPress);
            this.pnlBottom.ResumeLayout(false);
            this.pnlSelectUnits.ResumeLayout(false);
            this.grpGrids.ResumeLayout(false);
            this.grpSelectedUnits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpAvailableUnits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailableUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.grpUnitDoseCriteria.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows the dialog modally and returns the button result. The doses passed in are updated
		/// in place by StoreUnitIDs as the user completes each group.
		/// </summary>
		public DialogResult Display(ref Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection poSingleDoses, int pDrugTypeId, int pDoseTypeId, int pPatientId, Tortara.Framework.Forms.SdiForm SDIForm, int siteID)
		{
			string METHOD_NAME = "Display";
            // These fields are set before InitForm because InitForm, SetupForm and
            // RetrieveAvailableUnits all read them.
            SiteID = siteID;
            oSingleDoseCollection = poSingleDoses;
            iDoseTypeId = pDoseTypeId;
            iDrugTypeId = pDrugTypeId;
            iPatientId = pPatientId;

			try
			{
				// If the form passed in is not a MainForm, the cast throws InvalidCastException.
				// The general catch below wraps it, and Display rethrows it to the caller.
				this.MainSDIForm = (MainForm)SDIForm;
                // UnitTrackingLevel sets how RetrieveAvailableUnits scopes its query to the site
                // and the patient.
                ipreference = this.MainSDIForm.appObject.Preferences.GetIntPreference("UnitTrackingLevel");

                //add dummy collection to set the count to 0
                oSingleDose.singleDoseAmounts = new SingleDoseAmountCollection();

                // InitForm loads the first group and sets the button states before the dialog
                // appears, so the user sees group 1 at once.
                this.InitForm();
				// This call blocks until the form closes. That happens through Cancel, through
				// Next on the last group, or through the window's close box.
				this.ShowDialog();
				// Returns OK only when GetNextGroup has stored the last group. Every other way out
				// leaves the Cancel that InitForm set.
				return this.ButtonPressed;
			}
			catch (TortaraException meEx)
			{
				// Framework exceptions get this method pushed onto their call stack and go back to
				// Display's caller. Other exception types are wrapped below, with an empty
				// message.
				meEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw meEx;
			}
			catch (SqlException meEx)
			{
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, meEx);
			}
			catch (Exception meEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, meEx);
			}
		}
		#endregion

		#region Private Methods
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click()";
			try
			{
				// The result is set before Close so that Display returns Cancel after ShowDialog
				// ends.
				this._meButtonPressed = DialogResult.Cancel;
				this.Close();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Groups the non-skipped doses with InventoryUnitTypeId 2 by DoseAmount and counts them.
		/// For example, amounts 5, 5, 10 give two groups, 5×2 and 10×1. The groups are then shown
		/// one at a time, starting at index 1.
		/// </summary>
		private void InitForm()
		{
           string METHOD_NAME = "InitForm";

           DoseAmount oDoseAmount = null;

           try
			{
				// The Available column settings must exist before any group loads, because
				// RetrieveAvailableUnits applies columnInfo right after binding each result.
				this.InitAvailableGrid();
                // The Selected grid gets its unbound columns here, once per InitForm. SelectUnit
                // and SelectAll then write cells into them by GridAvailableColumns index.
                this.InitSelectedGrid();

                // Example: doses with amounts 5, 10 and 5, where the 10 dose is skipped, give a
                // single group of 5 with count 2. The first 5 adds the group at count 1, the 10 is
                // passed over, and the second 5 raises the count to 2.
                foreach (var oSingleDoseTemp in oSingleDoseCollection)
                    {
                        //Sort through doses to gather group information
                        if (oSingleDoseTemp.SkipDose == false)
                        {
                            //Verify the item to dispense is the InventoryUnitTypeId for a UnitDose
                            if (oSingleDoseTemp.InventoryUnitTypeId == 2)
                            {
                                //Check to see if the collection contains the current dose amount
                                if (oDoseAmountCollection.Contains(oSingleDoseTemp.DoseAmount) == false)
                                {
                                    // The first dose seen with a new amount starts that group with
                                    // a count of 1.
                                    oDoseAmount = new DoseAmount();
                                    oDoseAmount.dblDoseAmount = oSingleDoseTemp.DoseAmount;
                                    oDoseAmount.iCount = 1;
                                    oDoseAmountCollection.Add(oDoseAmount);
                                }
                                else
                                {
                                    // The collection is indexed by the dose amount itself, not by
                                    // position, both here and in the Contains check.
                                    oDoseAmountCollection[oSingleDoseTemp.DoseAmount].iCount++;
                                }
                            }
                        }
                    }

                    //Make sure we set the iCollectionIndex back to 1
                    if (oDoseAmountCollection.Count == 0)
                    {
                        // Keeps the index at its starting value, so SetupForm compares 1 with a
                        // Count of 0 and loads no group.
                        iCollectionIndex = 1;
                    }

                // Only the warning text is cleared here, and the label stays hidden as the
                // designer left it until SetupForm finds a shortfall.
                lblInsufficientInventory.Text = "";
                // Saved for the "of N" part of the group label, so the total stays fixed while
                // iCollectionIndex advances.
                iNumofDoses = oDoseAmountCollection.Count;
                // Single() throws unless exactly one drug type and one dose type match the ids
                // passed to Display.
                lblDrugType.Text = MainSDIForm.drugTypeCollection.Where(t => t.id == this.iDrugTypeId).Single().description;
                lblDoseType.Text = MainSDIForm.doseTypeCollection.Where(d => d.Id == this.iDoseTypeId).Single().DoseDescription;
                // The label shows the display id returned for the patient rather than the raw
                // iPatientId.
                lblPatientID.Text = Solsalio.Common.Common.GetClientDisplayId(this.MainSDIForm.Server, this.iPatientId);
                // The result defaults to Cancel, so closing the window any way other than
                // finishing the last group reports Cancel.
                this._meButtonPressed = DialogResult.Cancel;

                // SetupForm fills the Remaining label, and SetButtonState parses it right after,
                // so the two calls must stay in this order.
                this.SetupForm();

				this.SetButtonState();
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
		
		private void InitAvailableGrid()
		{
			string METHOD_NAME = "InitGrid";

			try
			{
                // Hides the group-by header row so the grid shows only the column headers and the
                // data rows.
                groupByRow1.Visible = false;
                gridColumnCount = 4;
                columnInfo = new ColumnInfo[gridColumnCount];

                // The display indexes here run from 1 to 4, while the Selected grid uses 0 to 3.
                // The DB names match the names of the Selected grid's columns and the query's
                // column names.
                columnInfo[(int)GridAvailableColumns.colUnitBarcodeNumber].columnDisplayIndex = 1;
                columnInfo[(int)GridAvailableColumns.colUnitBarcodeNumber].columnVisible = true;
                columnInfo[(int)GridAvailableColumns.colUnitBarcodeNumber].columnLabel = "Unit ID";
                columnInfo[(int)GridAvailableColumns.colUnitBarcodeNumber].columnDisplayWidth = 60;
                columnInfo[(int)GridAvailableColumns.colUnitBarcodeNumber].columnDBName = "id";
                // Each column gets a fixed pixel width with the percent left at 0.
                // RetrieveAvailableUnits hands these settings to ResizeGridColumns after each
                // bind.
                columnInfo[(int)GridAvailableColumns.colUnitBarcodeNumber].columnDisplayWidthPercent = 0;
                
                columnInfo[(int)GridAvailableColumns.colUnitAmount].columnDBName = "amount";
                columnInfo[(int)GridAvailableColumns.colUnitAmount].columnVisible = true;
                columnInfo[(int)GridAvailableColumns.colUnitAmount].columnDisplayIndex = 2;
                columnInfo[(int)GridAvailableColumns.colUnitAmount].columnDisplayWidth = 35;
                columnInfo[(int)GridAvailableColumns.colUnitAmount].columnLabel = "Amt";
                columnInfo[(int)GridAvailableColumns.colUnitAmount].columnDisplayWidthPercent = 0;

                columnInfo[(int)GridAvailableColumns.colRxNumber].columnLabel = "Rx #";
                columnInfo[(int)GridAvailableColumns.colRxNumber].columnDBName = "rx_number";
                columnInfo[(int)GridAvailableColumns.colRxNumber].columnVisible = true;
                columnInfo[(int)GridAvailableColumns.colRxNumber].columnDisplayWidth = 68;
                columnInfo[(int)GridAvailableColumns.colRxNumber].columnDisplayWidthPercent = 0;
                columnInfo[(int)GridAvailableColumns.colRxNumber].columnDisplayIndex = 3;

                columnInfo[(int)GridAvailableColumns.colDispenseDate].columnLabel = "Dispense";
                columnInfo[(int)GridAvailableColumns.colDispenseDate].columnDBName = "dispense_date";
                columnInfo[(int)GridAvailableColumns.colDispenseDate].columnVisible = true;
                columnInfo[(int)GridAvailableColumns.colDispenseDate].columnDisplayWidth = 70;
                columnInfo[(int)GridAvailableColumns.colDispenseDate].columnDisplayWidthPercent = 0;
                columnInfo[(int)GridAvailableColumns.colDispenseDate].columnDisplayIndex = 4;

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

        private void InitSelectedGrid()
        {
            string METHOD_NAME = "InitSelectedGrid";

            try
            {
                groupByRow2.Visible = false;
                // The Selected grid is unbound. Its columns take the same names as the query
                // columns and are added in GridAvailableColumns order, so cell indexes line up
                // with the Available grid.
                grdSelectedUnits.Columns.Add(new Xceed.Grid.Column("id", typeof(System.Int32)));
                grdSelectedUnits.Columns.Add(new Xceed.Grid.Column("amount", typeof(System.Double)));
                grdSelectedUnits.Columns.Add(new Xceed.Grid.Column("rx_number", typeof(System.String)));
                // The dispense date is stored as text because SelectUnit copies it from the
                // Available cell through ToString.
                grdSelectedUnits.Columns.Add(new Xceed.Grid.Column("dispense_date", typeof(System.String)));

                grdSelectedUnits.Columns[0].Visible = true;
                grdSelectedUnits.Columns[0].Title = "Unit ID";
                // VisibleIndex comes from the enum value, 0 to 3, which keeps the display order
                // equal to the cell order.
                grdSelectedUnits.Columns[0].VisibleIndex = (int)GridAvailableColumns.colUnitBarcodeNumber;
                grdSelectedUnits.Columns[0].Width = 60;

                grdSelectedUnits.Columns[1].Visible = true;
                grdSelectedUnits.Columns[1].Title = "Amt";
                grdSelectedUnits.Columns[1].VisibleIndex = (int)GridAvailableColumns.colUnitAmount;
                grdSelectedUnits.Columns[1].Width = 35;

                grdSelectedUnits.Columns[2].VisibleIndex = (int)GridAvailableColumns.colRxNumber;
                grdSelectedUnits.Columns[2].Title = "Rx #";
                grdSelectedUnits.Columns[2].Width = 68;
                grdSelectedUnits.Columns[2].Visible = true;

                grdSelectedUnits.Columns[3].VisibleIndex = (int)GridAvailableColumns.colDispenseDate;
                grdSelectedUnits.Columns[3].Title = "Dispense";
                grdSelectedUnits.Columns[3].Width = 70;
                grdSelectedUnits.Columns[3].Visible = true;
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
		/// Select and Select All are enabled only while doses remain in the group, and Next only
		/// when none remain. Remove is enabled when at least one unit is in the Selected grid.
		/// </summary>
		private void SetButtonState()
		{
			string METHOD_NAME = "SetButtonState";
			try
			{
                // Example: a group of 3 with 3 units selected leaves 0, so Select and Select All
                // turn off and Next turns on. With 2 selected, 1 remains and the states reverse.
                if (Int32.Parse(lblRemainingDoses.Text) == 0)
                {
                    btnSelect.Enabled = false;
                    btnSelectAll.Enabled = false;
                }
                else
                {
                    btnSelect.Enabled = true;
                    btnSelectAll.Enabled = true;
                }

                if (Int32.Parse(lblRemainingDoses.Text) != 0)
                    btnNext.Enabled = false;
                else
                    btnNext.Enabled = true;

                //Enable the Remove button if we have any units scanned
                if (grdSelectedUnits.DataRows.Count > 0)
                    this.btnRemove.Enabled = true;
                else
                    this.btnRemove.Enabled = false;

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
        /// Moves to the next dose-amount group, or closes the dialog with OK after the last one.
        /// The current group's selections have to be stored before the Selected grid is cleared, or
        /// they are lost.
        /// </summary>
        private void GetNextGroup()
        {
            string METHOD_NAME = "GetNextGroup";

            try
            {
                //If its the first instance of the control and there is no units selected, don't do a store operation
                if (iCollectionIndex >= 1)
                    StoreUnitIDs();

                // iCollectionIndex is 1-based, so equality with Count means the last group has
                // just been stored.
                if (iCollectionIndex == this.oDoseAmountCollection.Count)
                {
                    // OK is set before Close so that Display returns it.
                    this._meButtonPressed = DialogResult.OK;
                    Close();
                }
                else
                {
                    // The index advances and Selected is emptied before SetupForm runs. SetupForm
                    // then loads the next group with Remaining equal to that group's full count.
                    this.iCollectionIndex++;
                    this.grdSelectedUnits.DataRows.Clear();
						this.SetupForm();
                    this.SetButtonState();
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
		/// Writes the bottle ids in the Selected grid onto the pending doses of the current amount,
		/// in grid order. Row i feeds the split entries of the matching doses one by one, and i
		/// advances once per split entry with InventoryUnitTypeId 2. After each matching dose the
		/// next row is read, so the id and the amount to match both move on to that row. Example:
		/// two 5.0 doses, each with one split entry, and rows [101, 102] give the first dose 101
		/// and the second 102.
		/// </summary>
		private void StoreUnitIDs()
        {
            // The position of the Selected row whose id and amount are being applied. It moves
            // forward only when split entries are written.
            int i = 0;
            long iUnitBarcodeNumber = 0;
            double dblAmount = 0.0;
            string METHOD_NAME = "StoreUnitIDs";

            try
            {
                // Nothing is written when the user selected no units for this group, so the doses
                // keep whatever bottle ids they already had.
                if (grdSelectedUnits.DataRows.Count == 0)
                    return;

                //get the unit id from the unit chosen
                iUnitBarcodeNumber = long.Parse(grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value.ToString());
                // Row 0's amount decides which doses are filled first, and doses with any other
                // amount are passed over.
                dblAmount = Double.Parse(grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colUnitAmount].Value.ToString());
                // Doses are visited in collection order, so the first matching dose receives the
                // first Selected row.
                foreach (var oSingleDoseRec in oSingleDoseCollection)
                {
                    if (oSingleDoseRec.SkipDose == false)
                    {
                        // Doses are matched to rows by exact double equality. The row's amount
                        // comes from parsing the cell text back to a double, so the parsed value
                        // has to equal the dose's DoseAmount bit for bit.
                        if ((dblAmount) == oSingleDoseRec.DoseAmount)
                        {
                            // The InventoryUnitTypeId test sits inside this loop. A matching dose
                            // of another unit type therefore keeps its bottle ids, and i does not
                            // move.
                            for (int j = 0; j < oSingleDoseRec.splitInventoryCollection.Count; j++)
                            {
                                if (oSingleDoseRec.InventoryUnitTypeId == 2)
                                {
                                    // The primary bottle id is always written. The secondary and
                                    // third ids are written only when the amounts show they are in
                                    // use. Example: SecondaryAmount 0 with ThirdAmount 2 writes
                                    // the same id to all three.
                                    oSingleDoseRec.splitInventoryCollection[j].PrimarySourceBulkBottleId = iUnitBarcodeNumber;
                                    if ((oSingleDoseRec.splitInventoryCollection[j].SecondaryAmount > 0) || (oSingleDoseRec.splitInventoryCollection[j].ThirdAmount > 0))
                                    {
                                        oSingleDoseRec.splitInventoryCollection[j].SecondarySourceBulkBottleId = iUnitBarcodeNumber;
                                    }
                                    if (oSingleDoseRec.splitInventoryCollection[j].ThirdAmount > 0)
                                    {
                                        oSingleDoseRec.splitInventoryCollection[j].ThirdSourceBulkBottleId = iUnitBarcodeNumber;
                                    }
                                    // i counts the split entries written, not the doses. The id to
                                    // write is read again only after all of the dose's entries are
                                    // done.
                                    i++;
                                }
                            }

                            // Rows are only read while i is in range. Once the rows run out, the
                            // last id and amount stay in force, so any later dose with that amount
                            // gets the last bottle id again.
                            if (i < grdSelectedUnits.DataRows.Count)
                            {
                               // The amount is read along with the id, so later doses are compared
                               // against the next row's amount.
                               iUnitBarcodeNumber = long.Parse(grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value.ToString());
                               dblAmount = Double.Parse(grdSelectedUnits.DataRows[i].Cells[(int) GridAvailableColumns.colUnitAmount].Value.ToString());
                            }
                        }
                    }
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
        /// Loads the group at iCollectionIndex (1-based) into the labels and the Available grid.
        /// With no groups, the index is 1 and Count is 0, so it returns early and the labels keep
        /// their designer text "XX".
        /// </summary>
        private void SetupForm()
        {
            string METHOD_NAME = "SetupForm";

            try
            {
                // Example: with 3 groups, indexes 1 and 2 label the button "Next Group" and index
                // 3 labels it "Dose Patient".
                if (iCollectionIndex == this.oDoseAmountCollection.Count)
                {
                    btnNext.Text = "&Dose Patient";
                }
                else if (iCollectionIndex < this.oDoseAmountCollection.Count)
                {
                    btnNext.Text = "&Next Group";
                }
                else
                {
                   return;
                }
                    
                // The index counts from 1, so one is subtracted for the lookup.
                oCurrentDoseAmount = oDoseAmountCollection[iCollectionIndex - 1];
                // The Available grid is rebound to this amount's units before the labels are set,
                // because the shortfall check below counts its rows.
                this.RetrieveAvailableUnits(this.oCurrentDoseAmount.dblDoseAmount);

                lblDoseAmount.Text = this.oCurrentDoseAmount.dblDoseAmount.ToString();
                lblTotalDosesNeeded.Text = oCurrentDoseAmount.iCount.ToString();
                // Remaining is the group's dose count minus the units already selected.
                // SetButtonState parses this label as an integer, so it must always hold a number.
                lblRemainingDoses.Text = (oCurrentDoseAmount.iCount - this.grdSelectedUnits.DataRows.Count).ToString();
                // Example: the second of three groups shows "Processing Dose Group 2 of 3".
                lblDoseGroup.Text = "Processing Dose Group " + iCollectionIndex.ToString() + " of " + this.iNumofDoses.ToString() ;

                // The warning appears when the units available plus the units selected cannot
                // cover the count. It is never hidden here, so once shown it stays visible for
                // later groups.
                if (oCurrentDoseAmount.iCount > grdAvailableUnits.DataRows.Count + grdSelectedUnits.DataRows.Count)
                {
                    // Example: a count of 4 with 2 units available and 1 selected gives 4 > 3, so
                    // the warning appears.
                    lblInsufficientInventory.Text = "There are insufficient unit doses available for this Dose Amount.";
                    lblInsufficientInventory.Visible = true;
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
        /// The preference passed to Display chooses the query scope. With 3, the form's SiteID and
        /// the patient are used. With 4, the application site and the patient are used. With 2 or
        /// any other value, the application site is used with patient 0. Each call blocks the UI
        /// thread on .Result until the data returns.
        /// </summary>
        private void RetrieveAvailableUnits(double pdblDoseAmount)
        {
            string METHOD_NAME = "RetrieveAvailableUnits";

            try
            {
                //if preference is set, retrieve avail unit based on patient ID only
                //else assume preference is set at unit level and retrieve based on that and site id
                if (ipreference == 3)
                {
                    // GetData receives the procedure name followed by its arguments. Any exception
                    // inside the task comes out of .Result wrapped in an AggregateException, so it
                    // reaches the general catch rather than the SqlException catch.
                    dsAvailableUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p", false, SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, iPatientId, null)).Result;
                }
                else if (ipreference == 4)
                {
                    dsAvailableUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p", false, this.MainSDIForm.appObject.SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, iPatientId, null)).Result;
                }
                else if (ipreference == 2)
                {
                    dsAvailableUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p", false, this.MainSDIForm.appObject.SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, 0, null)).Result;
                }
                else
                {
                    dsAvailableUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p", false, this.MainSDIForm.appObject.SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, 0, null)).Result;
                }


                // The old data source and bindings are cleared between BeginInit and EndInit, so
                // the previous group's table is dropped before the new table is bound.
                grdAvailableUnits.BeginInit();
                grdAvailableUnits.DataSource = null;
                grdAvailableUnits.DataBindings.Clear();
                // Only the first table of the result is shown. Its column order sets the cell
                // indexes that every other method reads.
                grdAvailableUnits.DataSource = dsAvailableUnits.Tables[0];
                grdAvailableUnits.EndInit();

                // The loop assumes the dataset's first four columns come in the order of
                // GridAvailableColumns, because the column settings are applied by position.
                for (int i = 0; i < columnInfo.Length; i++)
                {
                    grdAvailableUnits.Columns[i].Visible = columnInfo[i].columnVisible;
                    grdAvailableUnits.Columns[i].Title = columnInfo[i].columnLabel;
                    grdAvailableUnits.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;
                }

                // This runs after the titles and visibility are applied, with the same columnInfo
                // array that InitAvailableGrid filled.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this.columnInfo, grdAvailableUnits);

                // A new PositionChanged handler is attached each time a group loads, so earlier
                // subscriptions on the same binding context stay in place.
                this.cmAvailable = (CurrencyManager)this.BindingContext[grdAvailableUnits.DataSource, grdAvailableUnits.DataMember];
                this.cmAvailable.PositionChanged += new System.EventHandler(this.cmAvailable_PositionChanged);
                // The row at the current position is highlighted whenever units exist. SelectUnit
                // and SelectAll do nothing unless some Available row is highlighted.
                if (grdAvailableUnits.DataRows.Count > 0)
                {
                    grdAvailableUnits.SelectedRows.Clear();
                    grdAvailableUnits.SelectedRows.Add(grdAvailableUnits.DataRows[cmAvailable.Position]);

                    if (cmAvailable.Position >= 0 && grdAvailableUnits.DataRows.Count > 0 && cmAvailable.Position < grdAvailableUnits.DataRows.Count)
                        grdAvailableUnits.SelectedRows.Add(grdAvailableUnits.DataRows[cmAvailable.Position]);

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
		/// Keeps the grid's highlighted row in step with the currency position, and highlights
		/// nothing when the position is out of range.
		/// </summary>
		private void cmAvailable_PositionChanged(object sender, EventArgs e)
		{
			string METHOD_NAME = "cm_PositionChanged()";
            try
            {
                // Every handler attached to this binding context runs on each move. Each run
                // clears the highlight and adds back the same row, so extra runs leave the same
                // result.
                grdAvailableUnits.SelectedRows.Clear();

                if (cmAvailable.Position >= 0 && grdAvailableUnits.DataRows.Count > 0
                && cmAvailable.Position < grdAvailableUnits.DataRows.Count)
                    grdAvailableUnits.SelectedRows.Add(grdAvailableUnits.DataRows[cmAvailable.Position]);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
		
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnSelect_Click";
		  try
			{
                // Event handlers are the end of the chain, so exceptions from SelectUnit are shown
                // to the user with Error.Show instead of being rethrown.
                SelectUnit();

            }
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

        /// <summary>
        /// Moves the row at the current currency position from Available to Selected. Cell indexes
        /// follow GridAvailableColumns, which matches the column order of both grids.
        /// </summary>
        private void SelectUnit()
        {
            string METHOD_NAME = "Select";
            int iId;
            double dblAmount;
            string sRxNumber;
            string sDispenseDate;

            try
            {
                // The click does nothing unless all three checks hold: a position of 0 or more, a
                // current item, and a highlighted Available row.
                if (cmAvailable.Position >= 0 && cmAvailable.Current != null && grdAvailableUnits.SelectedRows.Count > 0)
                {
                    // The row is read at the currency position, not at the highlighted row. Each
                    // value goes through its text form, so the id becomes an int and the amount a
                    // double.
                    iId = Convert.ToInt32(grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value.ToString());
                    dblAmount = Double.Parse(grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colUnitAmount].Value.ToString());
                    sRxNumber = grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colRxNumber].Value.ToString();
                    sDispenseDate = grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colDispenseDate].Value.ToString();

                    //Move selected row to the next grid
                    grdSelectedUnits.BeginInit();
                    // AddNew creates the Selected row, and EndEdit commits it once all four cells
                    // are set.
                    Xceed.Grid.DataRow newRow = grdSelectedUnits.DataRows.AddNew();

                    newRow.Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value = iId;
                    newRow.Cells[(int)GridAvailableColumns.colUnitAmount].Value = dblAmount;
                    newRow.Cells[(int)GridAvailableColumns.colRxNumber].Value = sRxNumber;
                    newRow.Cells[(int)GridAvailableColumns.colDispenseDate].Value = sDispenseDate;

                    newRow.EndEdit();
                    grdSelectedUnits.EndInit();
                    grdSelectedUnits.Refresh();

                    // The top Selected row is highlighted after each add, so Remove acts on that
                    // row unless the user picks another.
                    if (grdSelectedUnits.DataRows.Count > 0)
                    {
                        grdSelectedUnits.SelectedRows.Clear();
                        grdSelectedUnits.SelectedRows.Add(grdSelectedUnits.DataRows[0]);
                    }

                    //Remove him from the current grid
                    grdAvailableUnits.DataRows.RemoveAt(cmAvailable.Position);
                    // Refresh lets the currency manager see the smaller row count before the
                    // position is set again.
                    cmAvailable.Refresh();

                    if (grdAvailableUnits.DataRows.Count > 0)
                    {
                        // After a removal, the position goes back to the first row, so repeated
                        // selects always take the top of the list.
                        cmAvailable.Position = 0;
                        grdAvailableUnits.SelectedRows.Add(grdAvailableUnits.DataRows[cmAvailable.Position]);
                    }

                    // Example: in a group of 3, the second select leaves Remaining at 1. Next
                    // stays disabled until it reaches 0.
                    lblRemainingDoses.Text = (oCurrentDoseAmount.iCount - this.grdSelectedUnits.DataRows.Count).ToString();
                    SetButtonState();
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

        private void btnRemove_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnRemove_Click";

			try
			{
                RemoveUnit();
            }
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}

		}

        /// <summary>
        /// Moves the highlighted Selected row back to Available. The grid allows only one
        /// selection, so at most one row's values are carried back.
        /// </summary>
        private void RemoveUnit()
        {
            string METHOD_NAME = "RemoveUnit";
            int iId = 0;
            double dblAmount = 0.0;
            string sRxNumber = "";
            string sDispenseDate = "";

            try
            {
                // Nothing moves unless the Selected grid has rows and one of them is highlighted.
                // Even so, Remaining and the button states are still recomputed below.
                if (grdSelectedUnits.DataRows.Count > 0 && grdSelectedUnits.SelectedRows.Count > 0)
                {
                    // The loop looks for the highlighted row and copies its four values before
                    // removing it, so the values outlive the row.
                    for (int i = 0; i < grdSelectedUnits.DataRows.Count; i++)
                    {
                        if (grdSelectedUnits.DataRows[i].IsSelected)
                        {
                            iId = int.Parse(grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value.ToString());
                            dblAmount = Double.Parse(grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colUnitAmount].Value.ToString());
                            sRxNumber = grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colRxNumber].Value.ToString();
                            sDispenseDate = grdSelectedUnits.DataRows[i].Cells[(int)GridAvailableColumns.colDispenseDate].Value.ToString();
                            grdSelectedUnits.DataRows.RemoveAt(i);
                        }
                    }

                    // The top Selected row is highlighted again so that a following Remove has a
                    // target.
                    if (grdSelectedUnits.DataRows.Count > 0)
                    {
                        grdSelectedUnits.SelectedRows.Clear();
                        grdSelectedUnits.SelectedRows.Add(grdSelectedUnits.DataRows[0]);
                    }

                    //Move him back to the first grid
                    grdAvailableUnits.BeginInit();
                    // The unit returns to the Available grid as a new row built from the copied
                    // values. It is not restored from the query result.
                    Xceed.Grid.DataRow newRow = grdAvailableUnits.DataRows.AddNew();

                    newRow.Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value = iId;
                    newRow.Cells[(int)GridAvailableColumns.colUnitAmount].Value = dblAmount;
                    newRow.Cells[(int)GridAvailableColumns.colRxNumber].Value = sRxNumber;
                    // An empty dispense date is left unset on the new row rather than written as
                    // an empty string.
                    if (sDispenseDate.Length > 0)
                        newRow.Cells[(int)GridAvailableColumns.colDispenseDate].Value = sDispenseDate;

                    newRow.EndEdit();
                    grdAvailableUnits.EndInit();
                    grdAvailableUnits.Refresh();

                    // The top Available row is highlighted so that the Select path finds a
                    // highlighted row.
                    if (grdAvailableUnits.DataRows.Count > 0)
                    {
                        grdAvailableUnits.SelectedRows.Clear();
                        grdAvailableUnits.SelectedRows.Add(grdAvailableUnits.DataRows[0]);
                    }
                }

                // Here remaining is recomputed from the Total label text, not from
                // oCurrentDoseAmount, so that label must hold the current count.
                lblRemainingDoses.Text = (Convert.ToInt32(lblTotalDosesNeeded.Text) - this.grdSelectedUnits.DataRows.Count).ToString();
                SetButtonState();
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

        private void btnNext_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnNext_Click";

			try
			{
                // Next is enabled only when Remaining is 0, so by the time GetNextGroup stores the
                // group, the number of Selected rows equals the group's count.
                GetNextGroup();
            }
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}

		}

        private void grdSelectedUnits_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string METHOD_NAME = "grdSelectedUnits_MouseDoubleClick";

            try
            {
                // No remaining-count check is needed here, but RemoveUnit still needs a
                // highlighted Selected row before it moves anything.
                if (grdSelectedUnits.DataRows.Count > 0) 
                    RemoveUnit();
                    
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }

        }

		private void grdAvailableUnits_MouseDoubleClick(object sender, MouseEventArgs e)
        {
			string METHOD_NAME = "grdAvialableUnits_MouseDoubleClick";

			try
			{
                // A double-click only selects while doses remain. The Select button is disabled in
                // that state, but double-clicks bypass the button.
                if (Convert.ToInt32(lblRemainingDoses.Text) != 0)
                    SelectUnit();
				}

			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}

		}
		
        /// <summary>
        /// Reads barcode scans sent as keystrokes. ASCII 2 starts a scan, ASCII 3 ends it, and the
        /// characters between them are collected and kept out of the focused control. KeyPreview on
        /// the form makes this handler see the keys first.
        /// </summary>
        private void InventorySelectUnit_KeyPress(object sender, KeyPressEventArgs e)
        {
			string METHOD_NAME = "";

			try
			{
                // The bottle information dialog is created on every key press, but it is shown
                // only when a numeric scan matches no row in either grid.
                InventoryBottleInfo bottleInfo = new InventoryBottleInfo();
                int iAsciiValue;
                bool bFound = false;

                // The character's ASCII value decides whether this key starts a scan, ends one, or
                // belongs to the scan in progress.
                iAsciiValue = Tortara.Framework.Common.CommonMethods.GetAsciiValue(e.KeyChar.ToString());
                if (iAsciiValue == 2)
                {
                    // A new start character throws away any partial scan that never received its
                    // end character.
                    msScannedValue = "";
                    mbScannerOperation = true;
                    iAsciiValue = 0;
                    e.Handled = true;
                }
                else if (iAsciiValue == 3)      //If the Ascii value is equal to 3, then end of scan
				{
                    e.Handled = true;
                    // Numeric values are normalized through int so that leading zeros are dropped.
                    // For example, "00123" becomes "123", which lets the value match the grid's id
                    // text.
                    if (Tortara.Framework.Common.CommonMethods.IsNumeric(msScannedValue) == true)        //If the scanned value is numeric
                    {
                        // Convert.ToInt32 throws on numeric text that does not fit an int, and the
                        // general catch then shows the error.
                        int iBarcode = Convert.ToInt32(msScannedValue);
                        msScannedValue = iBarcode.ToString();
                    }
                    else
                        MessageBox.Show("Invalid Bottle ID");

                    // The available row whose first column equals the scanned value is selected
                    // first. Only if no such row is found is a matching Selected row removed
                    // instead.
                    Tortara.Framework.Common.Forms.Grid.SelectSingleGridRow(grdAvailableUnits, 0, msScannedValue, cmAvailable);

                    // This search runs even when the Available grid found a match. It moves the
                    // Selected highlight, but its result is used only when no Available row is
                    // highlighted.
                    foreach (Xceed.Grid.DataRow dataRow in grdSelectedUnits.DataRows)
                    {
                        if (msScannedValue == dataRow.Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value.ToString())
                        {
                            bFound = true;
                            grdSelectedUnits.SelectedRows.Clear();
                            grdSelectedUnits.SelectedRows.Add(dataRow);

                            break;
                        }
                    }


                    if (grdAvailableUnits.SelectedRows.Count > 0)
                    {
                        SelectUnit();
                    }
                    else if (bFound == true)
                    {
                        // RemoveUnit acts on the Selected row that the loop above highlighted.
                        RemoveUnit();
                    }
                    else if (Tortara.Framework.Common.CommonMethods.IsNumeric(msScannedValue) == true)          //If the scanned value was not found, bring up the Bottle Information Screen 
                    {
                        // A MessageBox with only the default OK button returns OK when dismissed,
                        // so the bottle information is shown every time.
                        if (MessageBox.Show("Bottle is not available for selection.  Press OK to display scanned bottle information.") == DialogResult.OK)
                        {
                            // Shows the bottle information for the scanned id, converted to an
                            // int, together with the main form's server.
                            bottleInfo.Display(MainSDIForm.Server, Convert.ToInt32(msScannedValue), 2);
                        }
                    }
                    // Clearing the flag ends the scan, so later keys reach the focused control
                    // again until the next start character.
                    mbScannerOperation = false;
                }
                else if (mbScannerOperation == true)
                {
                    // Every key between start and end is appended, digits or not, because the
                    // numeric check happens only when the end character arrives.
                    msScannedValue += Convert.ToChar(iAsciiValue).ToString();
                    e.Handled = true;
                }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }

        }

        #region "private void btnSelectAll_Click"
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSelectAll_Click";
            try
            {
                // As with the other buttons, exceptions stop here and are shown with Error.Show.
                SelectAll();

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        #region "private void SelectAll"
        /// <summary>
        /// Moves exactly the remaining number of units, always taking the top row after each
        /// removal. It runs only when enough units are available, otherwise it shows a message and
        /// moves nothing.
        /// </summary>
        private void SelectAll()
        {
            string METHOD_NAME = "SelectAll";
            int iId;
            double dblAmount;
            string sRxNumber;
            string sDispenseDate;
            int iLength = 0;

            try
            {
                // These are the same checks as in SelectUnit. When one fails, the click does
                // nothing and no message appears.
                if (cmAvailable.Position >= 0 && cmAvailable.Current != null && grdAvailableUnits.SelectedRows.Count > 0)
                {
                    // The loop count is fixed here, before any row moves, while the Remaining
                    // label is recomputed inside the loop.
                    iLength = int.Parse(lblRemainingDoses.Text);                                                        // get count of required number of doses

                    // The check is made once before the loop. Because each pass removes one row
                    // and resets the position to 0, the loop never runs past the end of the rows.
                    if (int.Parse(lblRemainingDoses.Text) <= grdAvailableUnits.DataRows.Count)
                    {

                        // Example: Remaining 3 with 5 units available moves the top three rows,
                        // leaving 2 available and Remaining at 0.
                        for (int i = 0; i < iLength; i++)
                        {
                            // Each pass reads the row at the currency position. The end of the
                            // previous pass set that position to 0.
                            iId = Convert.ToInt32(grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value.ToString());
                            dblAmount = Double.Parse(grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colUnitAmount].Value.ToString());
                            sRxNumber = grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colRxNumber].Value.ToString();
                            sDispenseDate = grdAvailableUnits.DataRows[cmAvailable.Position].Cells[(int)GridAvailableColumns.colDispenseDate].Value.ToString();

                            //Move selected row to the next grid
                            grdSelectedUnits.BeginInit();
                            Xceed.Grid.DataRow newRow = grdSelectedUnits.DataRows.AddNew();

                            newRow.Cells[(int)GridAvailableColumns.colUnitBarcodeNumber].Value = iId;
                            newRow.Cells[(int)GridAvailableColumns.colUnitAmount].Value = dblAmount;
                            newRow.Cells[(int)GridAvailableColumns.colRxNumber].Value = sRxNumber;
                            newRow.Cells[(int)GridAvailableColumns.colDispenseDate].Value = sDispenseDate;

                            newRow.EndEdit();
                            grdSelectedUnits.EndInit();
                            grdSelectedUnits.Refresh();

                            if (grdSelectedUnits.DataRows.Count > 0)
                            {
                                grdSelectedUnits.SelectedRows.Clear();
                                grdSelectedUnits.SelectedRows.Add(grdSelectedUnits.DataRows[0]);
                            }

                            //Remove him from the current grid
                            grdAvailableUnits.DataRows.RemoveAt(cmAvailable.Position);
                            // Refresh updates the currency manager's row count after the removal,
                            // before the position is reset.
                            cmAvailable.Refresh();
                            if (grdAvailableUnits.DataRows.Count > 0)
                            {
                                cmAvailable.Position = 0;
                                grdAvailableUnits.SelectedRows.Add(grdAvailableUnits.DataRows[cmAvailable.Position]);
                            }

                            lblRemainingDoses.Text = (oCurrentDoseAmount.iCount - this.grdSelectedUnits.DataRows.Count).ToString();
                            // SetButtonState runs on every pass, so Select and Select All disable
                            // themselves once Remaining reaches 0.
                            SetButtonState();
                        }
                    }
                    else
                    {
                        // The message appears without any unit being moved. To proceed, the user
                        // must choose units one at a time with Select.
                        MessageBox.Show("Number of Units required is greater than Units Available for this Dose Amount. Please add units and try again later.", "System Message");
                    }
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

        #endregion
        #endregion
    }

}
