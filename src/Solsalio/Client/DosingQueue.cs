/*
 * A Windows Forms child document that lists the dosing queue for the site picked in a combo, taken
 * from a queue web service, and lets this workstation call the next patient, open a chosen row for
 * dosing, return its at-window patient, reset an entry's time, toggle a hold or remove an entry.
 * Display must run first and in a set order: it fills the site combo, InitForm sets toolbar
 * access, the refresh timer and the stock bars, InitGrid adds the columns, and BindControls loads
 * and binds the list. Only after that is bLoading cleared, so combo and shell refreshes take
 * effect. Every action reads IDs from the grid row at the binding source's Position, calls the
 * service by blocking on Task.Run(...).Result, and then calls BindControls so the grid shows the
 * server's state. The patient-taking flows pause the timer while they run, so a tick cannot rebind
 * under them, and a strip of up to six bars below the grid shows open bottle levels drawn from
 * collections held by the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Tortara.Framework;
using Tortara.Framework.WebAPI.Shared.Queuing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Xceed.Grid;
using Xceed.UI;
using System.Drawing;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Workstation screen for the dosing queue of one site. The grid is rebuilt from the queue
    /// service on each refresh, and toolbar actions act on the row at the binding source's current
    /// position.
    /// </summary>
    internal class DosingQueue : PriroNixChildDoc, ISolsalioForm
    {
        #region Private Variables
        /// <summary>
        /// Index of the selected row in both bsDosingQueue and grdDosingQueue.DataRows. The
        /// handlers read cells with it, so it only holds while the grid rows and the binding list
        /// keep the same order.
        /// </summary>
        private int iCurrentPosition = 0;
        /// <summary>
        /// Recorded with each method's name when errors are pushed onto a TortaraException call
        /// stack or wrapped in a new one. Logs therefore show this class as a place the error
        /// passed.
        /// </summary>
        private string CLASS_NAME = "DosingQueue";
        /// <summary>
        /// Display sets this to the machine name from the app object. Before Display runs it holds
        /// the empty string.
        /// </summary>
        private string msWorkStationId = "";
        protected DataRowView currentRowView = null;
        /// <summary>
        /// Holds the dispense settings of the bottle being placed. SetInventoryLevels overwrites it
        /// on every lookup, possibly with null, so outside that method its value is whatever the
        /// last matching bottle produced.
        /// </summary>
        private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense inventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();
        private int gridColumnsCount = 0;
        /// <summary>
        /// Queue entry ID last read from the selected row by MoveToBottom, the remove handler or
        /// loadPatientFromQueue. RemoveFromQueue takes a parameter with the same name, which hides
        /// this field inside that method.
        /// </summary>
        private int iDosingQueueId = 0;
        /// <summary>
        /// Patient ID kept as text. MoveToBottom and the remove handler read it from the selected
        /// row's PatientID cell and convert it to an int only when it is sent to the service.
        /// </summary>
        private string sPatientId = "";
        /// <summary>
        /// Stays 0 until Display assigns the logged-on user's ID.
        /// </summary>
        private int miUserId = 0;
        /// <summary>
        /// InitForm sets its interval and tick handler. NextInQueue, ReturnPatientToQueue and
        /// loadPatientFromQueue switch it off while they work and back on when they finish. The
        /// grid's arrow keys restart its countdown.
        /// </summary>
        private System.Windows.Forms.Timer tmrRefreshQueue;
        /// <summary>
        /// Owns the timer and the toolbar buttons that InitializeComponent creates with it. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds, as text, the at-window patient that NextInQueue finds when no patient is open in
        /// the main form. ReturnPatientToQueue and loadPatientFromQueue reset it to the empty
        /// string.
        /// </summary>
        private string msPatientFromQueue = "";
        /// <summary>
        /// Refresh interval in seconds, read from preferences. InitForm multiplies it by 1000 for
        /// the timer.
        /// </summary>
        private int itimer = 0;
        /// <summary>
        /// When false, the tick handler is never attached, so restarting the timer from the grid or
        /// toolbar triggers no refresh.
        /// </summary>
        private bool bAutoRefresh = false;
        #endregion
        #region Column Widths
        /// <summary>
        /// Starting widths of the fixed columns. PatientName is excluded because ResizeGridColumns
        /// recomputes it from the space left over.
        /// </summary>
        private int colDisplayIDWidth = 70;
        /// <summary>
        /// Used only as the starting width in InitGrid. The first ResizeGridColumns call replaces
        /// it with the space the other visible columns leave over.
        /// </summary>
        private int colPatientNameWidth = 170;
        private int colqueueStatusDescWidth = 80;
        private int colworkstationWidth = 100;
        private int colMinutesInQueueWidth = 55;
        private int colMaxDoseWidth = 35;
        private int colPendingOrderCountWidth = 45;
        private int colFlagCountWidth = 35;
        private int colPhaseWidth = 60;
        private int colDrugDoseTypeWidth = 100;
        /// <summary>
        /// With these defaults plus the CID column's literal 100, the visible columns other than
        /// PatientName add up to 740 pixels. That is the figure ResizeGridColumns subtracts from
        /// the grid width.
        /// </summary>
        private int colDoseAmtWidth = 60;
        #endregion
        #region Form Controls
        private Tortara.Framework.Controls.NPanel pnlMain;
        private NPanel pnlGrid;
        private NGroupBox grpDosingQueue;
        private NGrid grdDosingQueue;
        /// <summary>
        /// Template for the data rows the grid creates for each bound item. InitializeComponent
        /// assigns it as the grid's DataRowTemplate.
        /// </summary>
        private Xceed.Grid.DataRow dataRow1;
        private NPanel pnlDetails;
        /// <summary>
        /// The designer text is only a placeholder. BindControls replaces it with the same caption
        /// followed by the first value of the totals call.
        /// </summary>
        private NLabel lblToday;
        private NPanel pnlBottom;
        private NButton btnClose;
        private ToolStrip toolStrip1;
        private NToolStripButton tsbtNextInQueue;
        private NToolStripButton tsbtnReturntoQueue;
        private NToolStripButton tsbtnMovetoBottom;
        private NToolStripButton tsbtnPutonHold;
        private NToolStripButton tsbtnRefreshtheQueue;
        private NToolStripButton tsbtnRemovefromQueue;
        /// <summary>
        /// InitGrid hides this row, so the group-by area above the column headers is not shown.
        /// </summary>
        private GroupByRow groupByRow2;
        /// <summary>
        /// The header row that shows the column titles. InitGrid sets its AllowSort from a user
        /// preference.
        /// </summary>
        private ColumnManagerRow columnManagerRow2;
        /// <summary>
        /// Docked under the grid and split into three boxes of two slots each. Slot n is made of
        /// lblDrugDoseTypen, pbDoseTypen and lblDoseAmtn. Slots 1 and 2 sit in grpInv1, slots 3 and
        /// 4 in nGroupBox1, and slots 5 and 6 in nGroupBox2.
        /// </summary>
        private NGroupBox grpOpenInventory;
        private NLabel lblDrugDoseType2;
        private NLabel lblDrugDoseType1;
        private System.Windows.Forms.ProgressBar pbDoseType2;
        private System.Windows.Forms.ProgressBar pbDoseType1;
        private NLabel lblDoseAmt2;
        private NLabel lblDoseAmt1;
        /// <summary>
        /// BindControls fills this from the second value of the totals call.
        /// </summary>
        private NLabel lblRemaining;
        /// <summary>
        /// BindControls sets this to the number of rows now in the grid, not to a server total.
        /// </summary>
        private NLabel lblInQueue;
        /// <summary>
        /// BindControls replaces this with a new instance on every bind. Handlers read Position
        /// from whichever instance is current at the time, and BsDosingQueue_CurrentChanged tests
        /// that Position against the grid's DataRows.
        /// </summary>
        private System.Windows.Forms.BindingSource bsDosingQueue;
        /// <summary>
        /// Last list returned by GetCurrentDosingQueue. It is replaced, not updated, on each
        /// BindControls call.
        /// </summary>
        private List<DosingQueueEntry> currentQueueList;
        /// <summary>
        /// Stays true until Display has filled the site combo and done the first bind. This stops
        /// the combo's SelectedIndexChanged and RefreshScreen from binding against a half-built
        /// form.
        /// </summary>
        private bool bLoading = true;
        private NPanel pnlFilter;
        /// <summary>
        /// Its SelectedValue, converted with Convert.ToInt32, picks the site for the queue list,
        /// the totals and the dispense lookups in SetInventoryLevels.
        /// </summary>
        private NStandardCombo cboSiteFilter;
        private NLabel nLabel1;
        private NGroupBox nGroupBox2;
        private NLabel lblDoseAmt5;
        private NLabel lblDoseAmt6;
        private System.Windows.Forms.ProgressBar pbDoseType6;
        private System.Windows.Forms.ProgressBar pbDoseType5;
        private NLabel lblDrugDoseType6;
        private NLabel lblDrugDoseType5;
        private NGroupBox nGroupBox1;
        private NLabel lblDoseAmt4;
        private NLabel lblDoseAmt3;
        private System.Windows.Forms.ProgressBar pbDoseType4;
        private System.Windows.Forms.ProgressBar pbDoseType3;
        private NLabel lblDrugDoseType4;
        private NLabel lblDrugDoseType3;
        private NGroupBox grpInv1;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: a toolbar at the top, a bottom panel with the totals labels and
        /// Close, and a fill panel holding the site filter, the queue grid and the stock group. It
        /// also wires the grid's key and double-click events, the combo's selection change, the
        /// toolbar and Close clicks, and the form's Resize. No grid columns are made here, because
        /// InitGrid adds them at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosingQueue));
            this.tmrRefreshQueue = new System.Windows.Forms.Timer(this.components);
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grpDosingQueue = new Tortara.Framework.Controls.NGroupBox();
            this.grdDosingQueue = new Tortara.Framework.Controls.NGrid();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grpOpenInventory = new Tortara.Framework.Controls.NGroupBox();
            this.nGroupBox2 = new Tortara.Framework.Controls.NGroupBox();
            this.lblDoseAmt5 = new Tortara.Framework.Controls.NLabel();
            this.lblDoseAmt6 = new Tortara.Framework.Controls.NLabel();
            this.pbDoseType6 = new System.Windows.Forms.ProgressBar();
            this.pbDoseType5 = new System.Windows.Forms.ProgressBar();
            this.lblDrugDoseType6 = new Tortara.Framework.Controls.NLabel();
            this.lblDrugDoseType5 = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.lblDoseAmt4 = new Tortara.Framework.Controls.NLabel();
            this.lblDoseAmt3 = new Tortara.Framework.Controls.NLabel();
            this.pbDoseType4 = new System.Windows.Forms.ProgressBar();
            this.pbDoseType3 = new System.Windows.Forms.ProgressBar();
            this.lblDrugDoseType4 = new Tortara.Framework.Controls.NLabel();
            this.lblDrugDoseType3 = new Tortara.Framework.Controls.NLabel();
            this.grpInv1 = new Tortara.Framework.Controls.NGroupBox();
            this.lblDrugDoseType1 = new Tortara.Framework.Controls.NLabel();
            this.lblDrugDoseType2 = new Tortara.Framework.Controls.NLabel();
            this.pbDoseType1 = new System.Windows.Forms.ProgressBar();
            this.pbDoseType2 = new System.Windows.Forms.ProgressBar();
            this.lblDoseAmt2 = new Tortara.Framework.Controls.NLabel();
            this.lblDoseAmt1 = new Tortara.Framework.Controls.NLabel();
            this.pnlFilter = new Tortara.Framework.Controls.NPanel();
            this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.pnlDetails = new Tortara.Framework.Controls.NPanel();
            this.lblToday = new Tortara.Framework.Controls.NLabel();
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblRemaining = new Tortara.Framework.Controls.NLabel();
            this.lblInQueue = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtNextInQueue = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnReturntoQueue = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnMovetoBottom = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnPutonHold = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnRefreshtheQueue = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnRemovefromQueue = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.pnlGrid.SuspendLayout();
            this.grpDosingQueue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDosingQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpOpenInventory.SuspendLayout();
            this.nGroupBox2.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            this.grpInv1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grpDosingQueue);
            this.pnlGrid.Controls.Add(this.pnlFilter);
            this.pnlGrid.Controls.Add(this.pnlDetails);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(0, 26);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(786, 421);
            this.pnlGrid.TabIndex = 26;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grpDosingQueue
            // 
            this.grpDosingQueue.AssociatedLabel = null;
            this.grpDosingQueue.CanGrowHorizontally = false;
            this.grpDosingQueue.CanGrowVertically = false;
            this.grpDosingQueue.Controls.Add(this.grdDosingQueue);
            this.grpDosingQueue.Controls.Add(this.grpOpenInventory);
            this.grpDosingQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDosingQueue.FixedHeight = 0D;
            this.grpDosingQueue.FixedWidth = 0D;
            this.grpDosingQueue.HeightFactor = 1D;
            this.grpDosingQueue.Location = new System.Drawing.Point(0, 31);
            this.grpDosingQueue.Name = "grpDosingQueue";
            this.grpDosingQueue.Required = false;
            this.grpDosingQueue.Size = new System.Drawing.Size(786, 388);
            this.grpDosingQueue.TabIndex = 24;
            this.grpDosingQueue.TabStop = false;
            this.grpDosingQueue.Text = "Dosing Queue";
            this.grpDosingQueue.WidthFactor = 1D;
            // 
            // grdDosingQueue
            // 
            this.grdDosingQueue.AllowCellNavigation = false;
            this.grdDosingQueue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDosingQueue.DataRowTemplate = this.dataRow1;
            this.grdDosingQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDosingQueue.FixedColumnSplitter.Visible = false;
            this.grdDosingQueue.FixedHeaderRows.Add(this.groupByRow2);
            this.grdDosingQueue.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdDosingQueue.Location = new System.Drawing.Point(3, 16);
            this.grdDosingQueue.Name = "grdDosingQueue";
            this.grdDosingQueue.ReadOnly = true;
            this.grdDosingQueue.RowSelectorPane.Visible = false;
            this.grdDosingQueue.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDosingQueue.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDosingQueue.Size = new System.Drawing.Size(780, 307);
            this.grdDosingQueue.TabIndex = 1;
            this.grdDosingQueue.UIStyle = Xceed.UI.UIStyle.System;
            this.grdDosingQueue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDosingQueue_KeyDown);
            this.grdDosingQueue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grdDosingQueue_KeyPress);
            this.grdDosingQueue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdDosingQueue_MouseDoubleClick);
            // 
            // grpOpenInventory
            // 
            this.grpOpenInventory.AssociatedLabel = null;
            this.grpOpenInventory.CanGrowHorizontally = false;
            this.grpOpenInventory.CanGrowVertically = false;
            this.grpOpenInventory.Controls.Add(this.nGroupBox2);
            this.grpOpenInventory.Controls.Add(this.nGroupBox1);
            this.grpOpenInventory.Controls.Add(this.grpInv1);
            this.grpOpenInventory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpOpenInventory.FixedHeight = 0D;
            this.grpOpenInventory.FixedWidth = 0D;
            this.grpOpenInventory.HeightFactor = 1D;
            this.grpOpenInventory.Location = new System.Drawing.Point(3, 323);
            this.grpOpenInventory.Name = "grpOpenInventory";
            this.grpOpenInventory.Required = false;
            this.grpOpenInventory.Size = new System.Drawing.Size(780, 62);
            this.grpOpenInventory.TabIndex = 3;
            this.grpOpenInventory.TabStop = false;
            this.grpOpenInventory.Text = "Open Inventory Levels:";
            this.grpOpenInventory.WidthFactor = 1D;
            // 
            // nGroupBox2
            // 
            this.nGroupBox2.AssociatedLabel = null;
            this.nGroupBox2.CanGrowHorizontally = false;
            this.nGroupBox2.CanGrowVertically = false;
            this.nGroupBox2.Controls.Add(this.lblDoseAmt5);
            this.nGroupBox2.Controls.Add(this.lblDoseAmt6);
            this.nGroupBox2.Controls.Add(this.pbDoseType6);
            this.nGroupBox2.Controls.Add(this.pbDoseType5);
            this.nGroupBox2.Controls.Add(this.lblDrugDoseType6);
            this.nGroupBox2.Controls.Add(this.lblDrugDoseType5);
            this.nGroupBox2.FixedHeight = 0D;
            this.nGroupBox2.FixedWidth = 0D;
            this.nGroupBox2.HeightFactor = 1D;
            this.nGroupBox2.Location = new System.Drawing.Point(520, 8);
            this.nGroupBox2.Name = "nGroupBox2";
            this.nGroupBox2.Required = false;
            this.nGroupBox2.Size = new System.Drawing.Size(254, 48);
            this.nGroupBox2.TabIndex = 20;
            this.nGroupBox2.TabStop = false;
            this.nGroupBox2.WidthFactor = 1D;
            // 
            // lblDoseAmt5
            // 
            this.lblDoseAmt5.AssociatedLabel = null;
            this.lblDoseAmt5.AutoSize = true;
            this.lblDoseAmt5.IsDataLabel = false;
            this.lblDoseAmt5.Location = new System.Drawing.Point(187, 8);
            this.lblDoseAmt5.Name = "lblDoseAmt5";
            this.lblDoseAmt5.Required = false;
            this.lblDoseAmt5.Size = new System.Drawing.Size(0, 13);
            this.lblDoseAmt5.TabIndex = 23;
            // 
            // lblDoseAmt6
            // 
            this.lblDoseAmt6.AssociatedLabel = null;
            this.lblDoseAmt6.AutoSize = true;
            this.lblDoseAmt6.IsDataLabel = false;
            this.lblDoseAmt6.Location = new System.Drawing.Point(187, 32);
            this.lblDoseAmt6.Name = "lblDoseAmt6";
            this.lblDoseAmt6.Required = false;
            this.lblDoseAmt6.Size = new System.Drawing.Size(0, 13);
            this.lblDoseAmt6.TabIndex = 22;
            // 
            // pbDoseType6
            // 
            this.pbDoseType6.Location = new System.Drawing.Point(76, 35);
            this.pbDoseType6.Name = "pbDoseType6";
            this.pbDoseType6.Size = new System.Drawing.Size(100, 10);
            this.pbDoseType6.TabIndex = 21;
            // 
            // pbDoseType5
            // 
            this.pbDoseType5.Location = new System.Drawing.Point(76, 11);
            this.pbDoseType5.Name = "pbDoseType5";
            this.pbDoseType5.Size = new System.Drawing.Size(100, 10);
            this.pbDoseType5.TabIndex = 20;
            // 
            // lblDrugDoseType6
            // 
            this.lblDrugDoseType6.AssociatedLabel = null;
            this.lblDrugDoseType6.AutoSize = true;
            this.lblDrugDoseType6.IsDataLabel = false;
            this.lblDrugDoseType6.Location = new System.Drawing.Point(6, 32);
            this.lblDrugDoseType6.Name = "lblDrugDoseType6";
            this.lblDrugDoseType6.Required = false;
            this.lblDrugDoseType6.Size = new System.Drawing.Size(0, 13);
            this.lblDrugDoseType6.TabIndex = 19;
            // 
            // lblDrugDoseType5
            // 
            this.lblDrugDoseType5.AssociatedLabel = null;
            this.lblDrugDoseType5.AutoSize = true;
            this.lblDrugDoseType5.IsDataLabel = false;
            this.lblDrugDoseType5.Location = new System.Drawing.Point(6, 8);
            this.lblDrugDoseType5.Name = "lblDrugDoseType5";
            this.lblDrugDoseType5.Required = false;
            this.lblDrugDoseType5.Size = new System.Drawing.Size(0, 13);
            this.lblDrugDoseType5.TabIndex = 18;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.lblDoseAmt4);
            this.nGroupBox1.Controls.Add(this.lblDoseAmt3);
            this.nGroupBox1.Controls.Add(this.pbDoseType4);
            this.nGroupBox1.Controls.Add(this.pbDoseType3);
            this.nGroupBox1.Controls.Add(this.lblDrugDoseType4);
            this.nGroupBox1.Controls.Add(this.lblDrugDoseType3);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(262, 8);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(254, 48);
            this.nGroupBox1.TabIndex = 19;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // lblDoseAmt4
            // 
            this.lblDoseAmt4.AssociatedLabel = null;
            this.lblDoseAmt4.AutoSize = true;
            this.lblDoseAmt4.IsDataLabel = false;
            this.lblDoseAmt4.Location = new System.Drawing.Point(182, 32);
            this.lblDoseAmt4.Name = "lblDoseAmt4";
            this.lblDoseAmt4.Required = false;
            this.lblDoseAmt4.Size = new System.Drawing.Size(0, 13);
            this.lblDoseAmt4.TabIndex = 21;
            // 
            // lblDoseAmt3
            // 
            this.lblDoseAmt3.AssociatedLabel = null;
            this.lblDoseAmt3.AutoSize = true;
            this.lblDoseAmt3.IsDataLabel = false;
            this.lblDoseAmt3.Location = new System.Drawing.Point(182, 8);
            this.lblDoseAmt3.Name = "lblDoseAmt3";
            this.lblDoseAmt3.Required = false;
            this.lblDoseAmt3.Size = new System.Drawing.Size(0, 13);
            this.lblDoseAmt3.TabIndex = 20;
            // 
            // pbDoseType4
            // 
            this.pbDoseType4.Location = new System.Drawing.Point(76, 35);
            this.pbDoseType4.Name = "pbDoseType4";
            this.pbDoseType4.Size = new System.Drawing.Size(100, 10);
            this.pbDoseType4.TabIndex = 19;
            // 
            // pbDoseType3
            // 
            this.pbDoseType3.Location = new System.Drawing.Point(76, 11);
            this.pbDoseType3.Name = "pbDoseType3";
            this.pbDoseType3.Size = new System.Drawing.Size(100, 10);
            this.pbDoseType3.TabIndex = 18;
            // 
            // lblDrugDoseType4
            // 
            this.lblDrugDoseType4.AssociatedLabel = null;
            this.lblDrugDoseType4.AutoSize = true;
            this.lblDrugDoseType4.IsDataLabel = false;
            this.lblDrugDoseType4.Location = new System.Drawing.Point(6, 32);
            this.lblDrugDoseType4.Name = "lblDrugDoseType4";
            this.lblDrugDoseType4.Required = false;
            this.lblDrugDoseType4.Size = new System.Drawing.Size(0, 13);
            this.lblDrugDoseType4.TabIndex = 17;
            // 
            // lblDrugDoseType3
            // 
            this.lblDrugDoseType3.AssociatedLabel = null;
            this.lblDrugDoseType3.AutoSize = true;
            this.lblDrugDoseType3.IsDataLabel = false;
            this.lblDrugDoseType3.Location = new System.Drawing.Point(6, 8);
            this.lblDrugDoseType3.Name = "lblDrugDoseType3";
            this.lblDrugDoseType3.Required = false;
            this.lblDrugDoseType3.Size = new System.Drawing.Size(0, 13);
            this.lblDrugDoseType3.TabIndex = 16;
            // 
            // grpInv1
            // 
            this.grpInv1.AssociatedLabel = null;
            this.grpInv1.CanGrowHorizontally = false;
            this.grpInv1.CanGrowVertically = false;
            this.grpInv1.Controls.Add(this.lblDrugDoseType1);
            this.grpInv1.Controls.Add(this.lblDrugDoseType2);
            this.grpInv1.Controls.Add(this.pbDoseType1);
            this.grpInv1.Controls.Add(this.pbDoseType2);
            this.grpInv1.Controls.Add(this.lblDoseAmt2);
            this.grpInv1.Controls.Add(this.lblDoseAmt1);
            this.grpInv1.FixedHeight = 0D;
            this.grpInv1.FixedWidth = 0D;
            this.grpInv1.HeightFactor = 1D;
            this.grpInv1.Location = new System.Drawing.Point(4, 8);
            this.grpInv1.Name = "grpInv1";
            this.grpInv1.Required = false;
            this.grpInv1.Size = new System.Drawing.Size(254, 48);
            this.grpInv1.TabIndex = 18;
            this.grpInv1.TabStop = false;
            this.grpInv1.WidthFactor = 1D;
            // 
            // lblDrugDoseType1
            // 
            this.lblDrugDoseType1.AssociatedLabel = null;
            this.lblDrugDoseType1.AutoSize = true;
            this.lblDrugDoseType1.IsDataLabel = false;
            this.lblDrugDoseType1.Location = new System.Drawing.Point(6, 8);
            this.lblDrugDoseType1.Name = "lblDrugDoseType1";
            this.lblDrugDoseType1.Required = false;
            this.lblDrugDoseType1.Size = new System.Drawing.Size(0, 13);
            this.lblDrugDoseType1.TabIndex = 0;
            // 
            // lblDrugDoseType2
            // 
            this.lblDrugDoseType2.AssociatedLabel = null;
            this.lblDrugDoseType2.AutoSize = true;
            this.lblDrugDoseType2.IsDataLabel = false;
            this.lblDrugDoseType2.Location = new System.Drawing.Point(6, 32);
            this.lblDrugDoseType2.Name = "lblDrugDoseType2";
            this.lblDrugDoseType2.Required = false;
            this.lblDrugDoseType2.Size = new System.Drawing.Size(0, 13);
            this.lblDrugDoseType2.TabIndex = 1;
            // 
            // pbDoseType1
            // 
            this.pbDoseType1.Location = new System.Drawing.Point(85, 11);
            this.pbDoseType1.Name = "pbDoseType1";
            this.pbDoseType1.Size = new System.Drawing.Size(100, 10);
            this.pbDoseType1.TabIndex = 6;
            // 
            // pbDoseType2
            // 
            this.pbDoseType2.Location = new System.Drawing.Point(85, 35);
            this.pbDoseType2.Name = "pbDoseType2";
            this.pbDoseType2.Size = new System.Drawing.Size(100, 10);
            this.pbDoseType2.TabIndex = 7;
            // 
            // lblDoseAmt2
            // 
            this.lblDoseAmt2.AssociatedLabel = null;
            this.lblDoseAmt2.AutoSize = true;
            this.lblDoseAmt2.IsDataLabel = false;
            this.lblDoseAmt2.Location = new System.Drawing.Point(188, 32);
            this.lblDoseAmt2.Name = "lblDoseAmt2";
            this.lblDoseAmt2.Required = false;
            this.lblDoseAmt2.Size = new System.Drawing.Size(0, 13);
            this.lblDoseAmt2.TabIndex = 13;
            // 
            // lblDoseAmt1
            // 
            this.lblDoseAmt1.AssociatedLabel = null;
            this.lblDoseAmt1.AutoSize = true;
            this.lblDoseAmt1.IsDataLabel = false;
            this.lblDoseAmt1.Location = new System.Drawing.Point(188, 8);
            this.lblDoseAmt1.Name = "lblDoseAmt1";
            this.lblDoseAmt1.Required = false;
            this.lblDoseAmt1.Size = new System.Drawing.Size(0, 13);
            this.lblDoseAmt1.TabIndex = 12;
            // 
            // pnlFilter
            // 
            this.pnlFilter.AssociatedLabel = null;
            this.pnlFilter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFilter.CanGrowHorizontally = false;
            this.pnlFilter.CanGrowVertically = false;
            this.pnlFilter.Controls.Add(this.cboSiteFilter);
            this.pnlFilter.Controls.Add(this.nLabel1);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.FixedHeight = 0D;
            this.pnlFilter.FixedWidth = 0D;
            this.pnlFilter.HeightFactor = 1D;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Required = false;
            this.pnlFilter.Size = new System.Drawing.Size(786, 31);
            this.pnlFilter.TabIndex = 30;
            this.pnlFilter.WidthFactor = 1D;
            // 
            // cboSiteFilter
            // 
            this.cboSiteFilter.AssociatedLabel = null;
            this.cboSiteFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSiteFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSiteFilter.FormattingEnabled = true;
            this.cboSiteFilter.IsDirty = false;
            this.cboSiteFilter.Location = new System.Drawing.Point(37, 4);
            this.cboSiteFilter.Name = "cboSiteFilter";
            this.cboSiteFilter.Required = false;
            this.cboSiteFilter.Size = new System.Drawing.Size(203, 21);
            this.cboSiteFilter.TabIndex = 1;
            this.cboSiteFilter.SelectedIndexChanged += new System.EventHandler(this.cboSiteFilter_SelectedIndexChanged);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(7, 7);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(28, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Site:";
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.Location = new System.Drawing.Point(0, 419);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(786, 2);
            this.pnlDetails.TabIndex = 29;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // lblToday
            // 
            this.lblToday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblToday.AssociatedLabel = null;
            this.lblToday.IsDataLabel = false;
            this.lblToday.Location = new System.Drawing.Point(3, 14);
            this.lblToday.Name = "lblToday";
            this.lblToday.Required = false;
            this.lblToday.Size = new System.Drawing.Size(178, 15);
            this.lblToday.TabIndex = 1;
            this.lblToday.Text = "Total Patients Dosed Today :";
            // 
            // pnlMain
            // 
            this.pnlMain.AssociatedLabel = null;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = false;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.FixedHeight = 0D;
            this.pnlMain.FixedWidth = 0D;
            this.pnlMain.HeightFactor = 1D;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Required = false;
            this.pnlMain.Size = new System.Drawing.Size(788, 498);
            this.pnlMain.TabIndex = 1;
            this.pnlMain.WidthFactor = 1D;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblRemaining);
            this.pnlBottom.Controls.Add(this.lblInQueue);
            this.pnlBottom.Controls.Add(this.lblToday);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 447);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(786, 37);
            this.pnlBottom.TabIndex = 32;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblRemaining
            // 
            this.lblRemaining.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRemaining.AssociatedLabel = null;
            this.lblRemaining.IsDataLabel = false;
            this.lblRemaining.Location = new System.Drawing.Point(284, 14);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Required = false;
            this.lblRemaining.Size = new System.Drawing.Size(96, 15);
            this.lblRemaining.TabIndex = 9;
            this.lblRemaining.Text = "Remaining :";
            // 
            // lblInQueue
            // 
            this.lblInQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInQueue.AssociatedLabel = null;
            this.lblInQueue.IsDataLabel = false;
            this.lblInQueue.Location = new System.Drawing.Point(188, 14);
            this.lblInQueue.Name = "lblInQueue";
            this.lblInQueue.Required = false;
            this.lblInQueue.Size = new System.Drawing.Size(89, 15);
            this.lblInQueue.TabIndex = 8;
            this.lblInQueue.Text = "In Queue :";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(708, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtNextInQueue,
            this.tsbtnReturntoQueue,
            this.tsbtnMovetoBottom,
            this.tsbtnPutonHold,
            this.tsbtnRefreshtheQueue,
            this.tsbtnRemovefromQueue});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(786, 26);
            this.toolStrip1.TabIndex = 33;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtNextInQueue
            // 
            this.tsbtNextInQueue.AssociatedMenuName = null;
            this.tsbtNextInQueue.Image = ((System.Drawing.Image)(resources.GetObject("tsbtNextInQueue.Image")));
            this.tsbtNextInQueue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtNextInQueue.Name = "tsbtNextInQueue";
            this.tsbtNextInQueue.Size = new System.Drawing.Size(102, 23);
            this.tsbtNextInQueue.Text = "&Next in Queue";
            this.tsbtNextInQueue.Click += new System.EventHandler(this.tsbtNextInQueue_Click);
            // 
            // tsbtnReturntoQueue
            // 
            this.tsbtnReturntoQueue.AssociatedMenuName = null;
            this.tsbtnReturntoQueue.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnReturntoQueue.Image")));
            this.tsbtnReturntoQueue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReturntoQueue.Name = "tsbtnReturntoQueue";
            this.tsbtnReturntoQueue.Size = new System.Drawing.Size(114, 23);
            this.tsbtnReturntoQueue.Text = "Return to &Queue";
            this.tsbtnReturntoQueue.Click += new System.EventHandler(this.tsbtnReturntoQueue_Click);
            // 
            // tsbtnMovetoBottom
            // 
            this.tsbtnMovetoBottom.AssociatedMenuName = null;
            this.tsbtnMovetoBottom.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnMovetoBottom.Image")));
            this.tsbtnMovetoBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMovetoBottom.Name = "tsbtnMovetoBottom";
            this.tsbtnMovetoBottom.Size = new System.Drawing.Size(136, 23);
            this.tsbtnMovetoBottom.Text = "Reset Time in Queue";
            this.tsbtnMovetoBottom.Click += new System.EventHandler(this.tsbtnMovetoBottom_Click);
            // 
            // tsbtnPutonHold
            // 
            this.tsbtnPutonHold.AssociatedMenuName = null;
            this.tsbtnPutonHold.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPutonHold.Image")));
            this.tsbtnPutonHold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPutonHold.Name = "tsbtnPutonHold";
            this.tsbtnPutonHold.Size = new System.Drawing.Size(91, 23);
            this.tsbtnPutonHold.Text = "&Put on Hold";
            this.tsbtnPutonHold.Click += new System.EventHandler(this.tsbtnPutonHold_Click);
            // 
            // tsbtnRefreshtheQueue
            // 
            this.tsbtnRefreshtheQueue.AssociatedMenuName = null;
            this.tsbtnRefreshtheQueue.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRefreshtheQueue.Image")));
            this.tsbtnRefreshtheQueue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRefreshtheQueue.Name = "tsbtnRefreshtheQueue";
            this.tsbtnRefreshtheQueue.Size = new System.Drawing.Size(124, 23);
            this.tsbtnRefreshtheQueue.Text = "Re&fresh the Queue";
            this.tsbtnRefreshtheQueue.Click += new System.EventHandler(this.tsbtnRefreshtheQueue_Click);
            // 
            // tsbtnRemovefromQueue
            // 
            this.tsbtnRemovefromQueue.AssociatedMenuName = null;
            this.tsbtnRemovefromQueue.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRemovefromQueue.Image")));
            this.tsbtnRemovefromQueue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemovefromQueue.Name = "tsbtnRemovefromQueue";
            this.tsbtnRemovefromQueue.Size = new System.Drawing.Size(137, 23);
            this.tsbtnRemovefromQueue.Text = "Re&move from Queue";
            this.tsbtnRemovefromQueue.Click += new System.EventHandler(this.tsbtnRemovefromQueue_Click);
            // 
            // DosingQueue
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DosingQueue";
            this.Size = new System.Drawing.Size(786, 484);
            this.Resize += new System.EventHandler(this.DosingQueue_Resize);
            this.pnlGrid.ResumeLayout(false);
            this.grpDosingQueue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDosingQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpOpenInventory.ResumeLayout(false);
            this.nGroupBox2.ResumeLayout(false);
            this.nGroupBox2.PerformLayout();
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.grpInv1.ResumeLayout(false);
            this.grpInv1.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The constructor only builds controls. Data and permissions are loaded in Display, once
        /// MainSDIForm is known.
        /// </summary>
        public DosingQueue()
        {

            // Only builds the controls and wires their events. MainSDIForm is not yet set, so no
            // method that reads the app object can be called from here.
            InitializeComponent();
        }

        /// <summary>
        /// Sets toolbar access from the user's permissions, loads the icons, reads the refresh
        /// preferences and draws the stock levels. It reads MainSDIForm and the site combo, so
        /// Display must call it after assigning MainSDIForm and LoadListAndCombos.
        /// </summary>
        public void InitForm()
        {
            // Each method names itself in strMethod so its catch blocks can record where an error
            // passed.
            string strMethod = "InitForm";

            // The catch blocks below follow the pattern used throughout this class. A
            // TortaraException gets this class and method pushed on its call stack and is
            // rethrown. A SqlException or any other exception is wrapped in a new TortaraException
            // carrying the same names. Event handlers use the same three catches but show the
            // error instead of rethrowing it.
            try
            {
                // Lets the form's WhiteSmoke background show through the queue group box.
                this.grpDosingQueue.BackColor = Color.Transparent;
                // Next in Queue is hidden, not just disabled, without dose-patient access. Return
                // to Queue is gated on the same permission below.
                this.tsbtNextInQueue.Visible = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 1027);
                // Reset, hold and remove follow the queue statistics permissions: edit for the
                // first two, delete for remove. The code gives no object id for queue statistics, so
                // the dosing queue screen's own object is checked; 1027 is the Dose Patient screen's
                // object (its menu row, the id the menu checks it under).
                this.tsbtnMovetoBottom.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID);
                this.tsbtnPutonHold.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID);
                this.tsbtnRemovefromQueue.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID);
                this.tsbtnReturntoQueue.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 1027); ;

                // Replaces the designer images with icons from the shared resource manager.
                // GetIcon returns an Icon, and ToBitmap converts it for the toolbar.
                this.tsbtNextInQueue.Image = (Bitmap)Tortara.Framework.App.Resource.ResourceManagment.GetIcon("next_queue").ToBitmap();
                this.tsbtnReturntoQueue.Image = (Bitmap)Tortara.Framework.App.Resource.ResourceManagment.GetIcon("return_queue").ToBitmap();
                this.tsbtnMovetoBottom.Image = (Bitmap)Tortara.Framework.App.Resource.ResourceManagment.GetIcon("move_to_bottom").ToBitmap();
                this.tsbtnPutonHold.Image = (Bitmap)Tortara.Framework.App.Resource.ResourceManagment.GetIcon("put_on_hold").ToBitmap();
                this.tsbtnRefreshtheQueue.Image = (Bitmap)Tortara.Framework.App.Resource.ResourceManagment.GetIcon("refresh_queue").ToBitmap();
                this.tsbtnRemovefromQueue.Image = (Bitmap)Tortara.Framework.App.Resource.ResourceManagment.GetIcon("delete_from_queue").ToBitmap();

                // Both refresh preferences are read once, here. InitForm is called only from
                // Display, so a changed preference takes effect the next time the screen is
                // displayed.
                bAutoRefresh = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoRefreshQueue");
                itimer = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RefreshQueueInterval");
                // The preference is in seconds and Timer.Interval is in milliseconds, so 30
                // becomes 30000. Windows Forms rejects an interval below 1, so a stored 0 throws
                // here and is wrapped into a TortaraException.
                tmrRefreshQueue.Interval = itimer * 1000;

                // Runs before the timer starts, so the stock bars are filled on first show
                // whatever the refresh setting is.
                SetInventoryLevels();

                if (bAutoRefresh == true)
                {
                    // Starting the timer here puts the first automatic refresh one full interval
                    // after Display. The first data comes from the BindControls call that Display
                    // makes itself.
                    tmrRefreshQueue.Enabled = true;
                    // The handler is attached only here. InitForm is called only from Display, so
                    // a second call would attach it twice and refresh twice per tick.
                    tmrRefreshQueue.Tick += new EventHandler(tmrRefreshQueue_Tick);
                }
                else { tmrRefreshQueue.Enabled = false; }
            }
            catch (TortaraException ne)
            {
                // Adds this frame and rethrows the same exception object, so callers see the
                // method names gathered so far.
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Fills up to six slots (label, bar, amount) with the open bottles that belong to both the
        /// user's current location and this machine. Slots are taken in the order of
        /// openBottleCollection. Bottles after the sixth match are ignored.
        /// </summary>
        private void SetInventoryLevels()
        {
            string strMethod = "SetInventoryLevels";
            int iCount = 0;

            try
            {
                // Clear every slot first, so a bottle closed since the last refresh does not leave
                // a stale bar or label behind.
                lblDrugDoseType1.Text = lblDrugDoseType2.Text = lblDrugDoseType3.Text = lblDrugDoseType4.Text = lblDrugDoseType5.Text = lblDrugDoseType6.Text = "";
                lblDoseAmt1.Text = lblDoseAmt2.Text = lblDoseAmt3.Text = lblDoseAmt4.Text = lblDoseAmt5.Text = lblDoseAmt6.Text = "";
                // Each bar stays hidden unless a matching bottle fills its slot below. With no
                // matching bottles the screen shows six empty slots.
                pbDoseType1.Visible = false;
                pbDoseType2.Visible = false;
                pbDoseType3.Visible = false;
                pbDoseType4.Visible = false;
                pbDoseType5.Visible = false;
                pbDoseType6.Visible = false;
                // iCount is the next free slot, from 1 to 6. Only the trailing increment after the
                // slot blocks changes it for a matching bottle. That is why each bottle fills at
                // most one slot, even though the blocks are separate ifs tested in sequence.
                iCount = 1;
                // The bottle collection and the dispense collection are both read as the main form
                // holds them. This method reloads neither, so the levels are only as fresh as the
                // main form's last load.
                foreach (var bottle in MainSDIForm.openBottleCollection)
                {
                    // Bottles at other locations are skipped. Note that the dispense lookup below
                    // is keyed on the site chosen in the combo, not this location.
                    if (bottle.SiteId == ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        this.Cursor = Cursors.Default;

                        // Open bottles are kept per workstation, so only bottles opened on this
                        // machine's name are shown.
                        if (bottle.WorksationID == ((App)MainSDIForm.appObject).MachineName)
                        {

                            // Worked case: three matching bottles A, B and C, where B has no
                            // dispense settings. A fills slot 1, and the trailing increment moves
                            // iCount to 2. For B, the slot 2 block finds null and sets iCount back
                            // to 1; no later block matches 1, and the increment brings it to 2
                            // again. C then fills slot 2, so slot 3 stays empty.
                            if (iCount == 1)
                            {
                                // A null result means no dispense settings exist for this drug and
                                // dose type at the selected site. The bottle is then skipped
                                // without using up a slot.
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(
                                                     bottle.DrugTypeId, bottle.DoseTypeId
                                                    , 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                if (inventoryDispense != null)
                                {

                                    pbDoseType1.Visible = true;
                                    // ProgressBar throws if Value exceeds Maximum. Maximum is
                                    // therefore the larger of the nominal bottle size and the
                                    // current amount. For example, a 1000 mg bottle holding 1200
                                    // gets a maximum of 1200 and shows full.
                                    if (inventoryDispense.dblBottleMgs > bottle.CurrentAmount)
                                    {
                                        // Convert.ToInt32 on a double rounds to the nearest
                                        // integer, with halves going to the even number. A bottle
                                        // size of 999.5 therefore gives a Maximum of 1000.
                                        this.pbDoseType1.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                    }
                                    else
                                    {
                                        // In this branch the current amount is at least the bottle
                                        // size. Value below is converted the same way, so Value
                                        // equals Maximum and the bar shows full.
                                        this.pbDoseType1.Maximum = Convert.ToInt32(bottle.CurrentAmount);
                                    }

                                    // Convert.ToInt32 rounds to the nearest even integer, so 250.5
                                    // shows as 250 on the bar.
                                    pbDoseType1.Value = Convert.ToInt32(bottle.CurrentAmount);

                                    this.pbDoseType1.Visible = true;
                                    // When one unit is not 1 mg, the amount is shown with a unit
                                    // count as well. For example, 500 mg at 10 mg per unit reads
                                    // "500 (50)". The > 0 test keeps a zero or negative unit size
                                    // out of the division.
                                    if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                    {
                                        // The unit count is the raw quotient of two doubles and is
                                        // not rounded, so 505 mg at 10 mg per unit reads "505
                                        // (50.5)".
                                        lblDoseAmt1.Text = (bottle.CurrentAmount).ToString() + " (" + (bottle.CurrentAmount / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                    }
                                    else
                                    {
                                        // With one unit equal to 1 mg or no valid unit size, the
                                        // rounded bar value is shown instead of the raw amount.
                                        lblDoseAmt1.Text = pbDoseType1.Value.ToString();
                                    }

                                    // The slot is labelled with the dose type description only.
                                    // The drug type used in the lookup is not shown.
                                    lblDrugDoseType1.Text = bottle.DoseTypeDesc.ToString();
                                }
                                else { iCount -= 1; }
                            }

                            // Slots 2 to 6 repeat slot 1's steps on their own controls: look up
                            // the dispense settings, size the bar, set its value, then fill the
                            // amount and dose type labels.
                            if (iCount == 2)
                            {
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(
                                                     bottle.DrugTypeId, bottle.DoseTypeId
                                                    , 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                if (inventoryDispense != null)
                                {

                                    pbDoseType2.Visible = true;
                                    if (inventoryDispense.dblBottleMgs > bottle.CurrentAmount)
                                    {
                                        this.pbDoseType2.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                    }
                                    else
                                    {
                                        this.pbDoseType2.Maximum = Convert.ToInt32(bottle.CurrentAmount);
                                    }

                                    // In every slot, a negative current amount is below the bar's
                                    // Minimum of 0, so the Value setter throws. The method then
                                    // fails through the catch blocks, and slots after this one
                                    // stay as they were cleared at the start.
                                    pbDoseType2.Value = Convert.ToInt32(bottle.CurrentAmount);

                                    this.pbDoseType2.Visible = true;
                                    if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                    {
                                        lblDoseAmt2.Text = (bottle.CurrentAmount).ToString() + " (" + (bottle.CurrentAmount / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                    }
                                    else
                                    {
                                        lblDoseAmt2.Text = pbDoseType2.Value.ToString();
                                    }

                                    lblDrugDoseType2.Text = bottle.DoseTypeDesc.ToString();
                                }
                                else { iCount -= 1; }
                            }

                            // Slot 3 is the first slot in the middle box, nGroupBox1. It is
                            // reached only after slots 1 and 2 have each taken a bottle.
                            if (iCount == 3)
                            {
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(
                                                           bottle.DrugTypeId, bottle.DoseTypeId
                                                          , 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                if (inventoryDispense != null)
                                {
                                    pbDoseType3.Visible = true;
                                    if (inventoryDispense.dblBottleMgs > bottle.CurrentAmount)
                                    {
                                        this.pbDoseType3.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                    }
                                    else
                                    {
                                        this.pbDoseType3.Maximum = Convert.ToInt32(bottle.CurrentAmount);
                                    }

                                    pbDoseType3.Value = Convert.ToInt32(bottle.CurrentAmount);

                                    this.pbDoseType3.Visible = true;
                                    if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                    {
                                        lblDoseAmt3.Text = (bottle.CurrentAmount).ToString() + " (" + (bottle.CurrentAmount / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                    }
                                    else
                                    {
                                        lblDoseAmt3.Text = pbDoseType3.Value.ToString();
                                    }

                                    lblDrugDoseType3.Text = bottle.DoseTypeDesc.ToString();
                                }
                                else { iCount -= 1; }
                            }

                            if (iCount == 4)
                            {
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(
                                                            bottle.DrugTypeId, bottle.DoseTypeId
                                                           , 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                if (inventoryDispense != null)
                                {
                                    pbDoseType4.Visible = true;
                                    if (inventoryDispense.dblBottleMgs > bottle.CurrentAmount)
                                    {
                                        this.pbDoseType4.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                    }
                                    else
                                    {
                                        this.pbDoseType4.Maximum = Convert.ToInt32(bottle.CurrentAmount);
                                    }

                                    pbDoseType4.Value = Convert.ToInt32(bottle.CurrentAmount);

                                    this.pbDoseType4.Visible = true;
                                    if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                    {
                                        lblDoseAmt4.Text = (bottle.CurrentAmount).ToString() + " (" + (bottle.CurrentAmount / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                    }
                                    else
                                    {
                                        lblDoseAmt4.Text = pbDoseType4.Value.ToString();
                                    }

                                    lblDrugDoseType4.Text = bottle.DoseTypeDesc.ToString();
                                }
                                else { iCount -= 1; }
                            }

                            // Slot 5 opens the right-hand box, nGroupBox2. It is reached only
                            // after four bottles have been placed.
                            if (iCount == 5)
                            {
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(
                                                            bottle.DrugTypeId, bottle.DoseTypeId
                                                           , 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                if (inventoryDispense != null)
                                {
                                    pbDoseType5.Visible = true;
                                    if (inventoryDispense.dblBottleMgs > bottle.CurrentAmount)
                                    {
                                        this.pbDoseType5.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                    }
                                    else
                                    {
                                        this.pbDoseType5.Maximum = Convert.ToInt32(bottle.CurrentAmount);
                                    }

                                    pbDoseType5.Value = Convert.ToInt32(bottle.CurrentAmount);

                                    this.pbDoseType5.Visible = true;
                                    if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                    {
                                        lblDoseAmt5.Text = (bottle.CurrentAmount).ToString() + " (" + (bottle.CurrentAmount / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                    }
                                    else
                                    {
                                        lblDoseAmt5.Text = pbDoseType5.Value.ToString();
                                    }

                                    lblDrugDoseType5.Text = bottle.DoseTypeDesc.ToString();
                                }
                                else { iCount -= 1; }
                            }

                            // Slot 6 is the last. A seventh matching bottle enters none of the
                            // blocks, so it only raises iCount and is not shown.
                            if (iCount == 6)
                            {
                                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(
                                                           bottle.DrugTypeId, bottle.DoseTypeId
                                                          , 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                                if (inventoryDispense != null)
                                {
                                    pbDoseType6.Visible = true;
                                    if (inventoryDispense.dblBottleMgs > bottle.CurrentAmount)
                                    {
                                        this.pbDoseType6.Maximum = Convert.ToInt32(inventoryDispense.dblBottleMgs);
                                    }
                                    else
                                    {
                                        this.pbDoseType6.Maximum = Convert.ToInt32(bottle.CurrentAmount);
                                    }

                                    pbDoseType6.Value = Convert.ToInt32(bottle.CurrentAmount);

                                    this.pbDoseType6.Visible = true;
                                    if (inventoryDispense.dblOneUnitMgs != 1 && inventoryDispense.dblOneUnitMgs > 0)
                                    {
                                        lblDoseAmt6.Text = (bottle.CurrentAmount).ToString() + " (" + (bottle.CurrentAmount / inventoryDispense.dblOneUnitMgs).ToString() + ")";
                                    }
                                    else
                                    {
                                        lblDoseAmt6.Text = pbDoseType6.Value.ToString();
                                    }

                                    lblDrugDoseType6.Text = bottle.DoseTypeDesc.ToString();
                                }
                                else { iCount -= 1; }
                            }
                            // Advances to the next slot after a bottle has been placed. After a
                            // null lookup it only undoes the decrement.
                            iCount += 1;

                        }
                    }
                }


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Adds the grid columns. Each field name must match a property of DosingQueueEntry, since
        /// the grid is bound to a list of them. Hidden columns are still needed because handlers
        /// read ID, PatientID, QueueStatusID, SiteID and WorkstationID from the cells.
        /// </summary>
        public void InitGrid()
        {
            string strMethod = "InitGrid()";
            try
            {
                // Hides the group-by row that InitializeComponent placed above the column headers.
                groupByRow2.Visible = false;

                // ID holds the queue entry key. The remove, hold, reset and open actions read it
                // from the selected row and send it to the service.
                DataBoundColumn colID = new DataBoundColumn("ID");
                colID.Visible = false;

                // The remove, hold and reset actions read PatientID from the selected row.
                // HavePatientInQueue also reads it and converts it with Convert.ToInt32.
                DataBoundColumn colPatientID = new DataBoundColumn("PatientID");
                colPatientID.Visible = false;

                // DisplayID is the patient ID shown to the user under the title "Patient ID". The
                // hidden PatientID column carries the numeric value the service calls receive.
                DataBoundColumn colDisplayID = new DataBoundColumn("DisplayID");
                colDisplayID.Visible = true;
                colDisplayID.Title = "Patient ID";
                // VisibleIndex values leave gaps (1, 3, 4 and so on). Only their relative order
                // matters for display.
                colDisplayID.VisibleIndex = 1;
                colDisplayID.Width = colDisplayIDWidth;

                DataBoundColumn colPatientName = new DataBoundColumn("PatientName");
                colPatientName.Visible = true;
                colPatientName.Title = "Patient Name";
                colPatientName.VisibleIndex = 3;
                colPatientName.Width = colPatientNameWidth;

                // Hidden, but BsDosingQueue_CurrentChanged and HavePatientInQueue parse it with
                // int.Parse, so a missing or non-numeric value throws there.
                DataBoundColumn colQueueStatusID = new DataBoundColumn("QueueStatusID");
                colQueueStatusID.Visible = false;

                // The hold toggle sends this description text, not the numeric status, to the
                // service.
                DataBoundColumn colQueueStatusDesc = new DataBoundColumn("QueueStatusDescription");
                colQueueStatusDesc.Visible = true;
                colQueueStatusDesc.Title = "Current Status";
                colQueueStatusDesc.VisibleIndex = 4;
                colQueueStatusDesc.Width = colqueueStatusDescWidth;

                // HavePatientInQueue compares this cell, ignoring case, with the machine name to
                // find this station's at-window entry.
                DataBoundColumn colWorkstationID = new DataBoundColumn("WorkstationID");
                colWorkstationID.Visible = true;
                colWorkstationID.Title = "Workstation ID";
                colWorkstationID.VisibleIndex = 5;
                colWorkstationID.Width = colworkstationWidth;

                // Shows the minutes value as the service supplied it. Nothing here recomputes it
                // between refreshes, so it changes only on a rebind.
                DataBoundColumn colMinutesInQueue = new DataBoundColumn("MinutesInQueue");
                colMinutesInQueue.Visible = true;
                colMinutesInQueue.Title = "In Queue";
                colMinutesInQueue.VisibleIndex = 6;
                colMinutesInQueue.Width = colMinutesInQueueWidth;

                // Kept hidden and without a width, so ResizeGridColumns does not count it.
                DataBoundColumn colMinutesAtWindow = new DataBoundColumn("MinutesAtWindow");
                colMinutesAtWindow.Visible = false;
                colMinutesAtWindow.Title = "In Window";
                colMinutesAtWindow.VisibleIndex = 7;

                DataBoundColumn colAmtOfDose = new DataBoundColumn("SplitDoseAmounts");
                colAmtOfDose.Visible = true;
                colAmtOfDose.Title = "Dose Amt.";
                colAmtOfDose.VisibleIndex = 8;
                colAmtOfDose.Width = colDoseAmtWidth;

                DataBoundColumn colMaxDose = new DataBoundColumn("MaxDose");
                colMaxDose.Visible = true;
                colMaxDose.Title = "Max.";
                colMaxDose.VisibleIndex = 9;
                colMaxDose.Width = colMaxDoseWidth;

                // Bound but hidden. The field is carried in the row without being shown.
                DataBoundColumn colNylInTran = new DataBoundColumn("SplitDoser");
                colNylInTran.Visible = false;

                DataBoundColumn colPendingOrderCount = new DataBoundColumn("PendingOrderCount");
                colPendingOrderCount.Visible = true;
                colPendingOrderCount.Title = "Orders";
                colPendingOrderCount.VisibleIndex = 10;
                colPendingOrderCount.Width = colPendingOrderCountWidth;

                // HighlightFlags checks this cell's text for "*". The value is treated as text,
                // not as a number.
                DataBoundColumn colFlagCount = new DataBoundColumn("FlagCount");
                colFlagCount.Visible = true;
                colFlagCount.Title = "Flags";
                colFlagCount.VisibleIndex = 11;
                colFlagCount.Width = colFlagCountWidth;

                DataBoundColumn colPhase = new DataBoundColumn("Phase");
                colPhase.Visible = true;
                colPhase.Title = "Phase";
                colPhase.VisibleIndex = 12;
                colPhase.Width = colPhaseWidth;

                DataBoundColumn colDrugDoseType = new DataBoundColumn("DrugDoseType");
                colDrugDoseType.Visible = true;
                colDrugDoseType.Title = "Drug/Dose Type";
                colDrugDoseType.VisibleIndex = 13;
                colDrugDoseType.Width = colDrugDoseTypeWidth;

                // Hidden, yet the hold and reset actions send this row-level SiteID. Remove and
                // the return-to-queue insert send the app's SiteID instead.
                DataBoundColumn colSiteID = new DataBoundColumn("SiteID");
                colSiteID.Visible = false;

                DataBoundColumn colQueueDate = new DataBoundColumn("QueueDate");
                colQueueDate.Visible = false;

                // The field name keeps the casing "StartInQueueTIme" and must match the bound
                // property as written.
                DataBoundColumn colStartInQueueTime = new DataBoundColumn("StartInQueueTIme");
                colStartInQueueTime.Visible = false;

                DataBoundColumn colStartAtWindowTime = new DataBoundColumn("StartAtWindowTime");
                colStartAtWindowTime.Visible = false;

                DataBoundColumn colCompletedTime = new DataBoundColumn("CompletedTime");
                colCompletedTime.Visible = false;

                DataBoundColumn colModifiedBy = new DataBoundColumn("ModifiedBy");
                colModifiedBy.Visible = false;

                DataBoundColumn colModifiedDate = new DataBoundColumn("ModifiedDate");
                colModifiedDate.Visible = false;

                DataBoundColumn colChangeCounter = new DataBoundColumn("ChangeCounter");
                colChangeCounter.Visible = false;

                DataBoundColumn colDosedBy = new DataBoundColumn("DosedBy");
                colDosedBy.Visible = false;

                // CID is given a literal width of 100 instead of a width field.
                DataBoundColumn colCID = new DataBoundColumn("CID");
                colCID.Visible = true;
                colCID.Title = "CID";
                colCID.VisibleIndex = 14;
                colCID.Width = 100;

                grdDosingQueue.Columns.Add(colID);
                grdDosingQueue.Columns.Add(colPatientID);
                grdDosingQueue.Columns.Add(colDisplayID);
                grdDosingQueue.Columns.Add(colPatientName);
                grdDosingQueue.Columns.Add(colQueueStatusID);
                grdDosingQueue.Columns.Add(colQueueStatusDesc);
                grdDosingQueue.Columns.Add(colWorkstationID);
                grdDosingQueue.Columns.Add(colMinutesInQueue);
                grdDosingQueue.Columns.Add(colMinutesAtWindow);
                grdDosingQueue.Columns.Add(colAmtOfDose);
                grdDosingQueue.Columns.Add(colMaxDose);
                grdDosingQueue.Columns.Add(colNylInTran);
                grdDosingQueue.Columns.Add(colPendingOrderCount);
                grdDosingQueue.Columns.Add(colFlagCount);
                grdDosingQueue.Columns.Add(colPhase);
                grdDosingQueue.Columns.Add(colDrugDoseType);
                grdDosingQueue.Columns.Add(colSiteID);
                grdDosingQueue.Columns.Add(colQueueDate);
                grdDosingQueue.Columns.Add(colStartInQueueTime);
                grdDosingQueue.Columns.Add(colStartAtWindowTime);
                grdDosingQueue.Columns.Add(colCompletedTime);
                grdDosingQueue.Columns.Add(colModifiedBy);
                grdDosingQueue.Columns.Add(colModifiedDate);
                grdDosingQueue.Columns.Add(colChangeCounter);
                grdDosingQueue.Columns.Add(colDosedBy);
                grdDosingQueue.Columns.Add(colCID);

                // The preference locks sorting. When sorting is allowed, a user sort can change
                // the on-screen row order away from the binding list order that handlers index by
                // position.
                columnManagerRow2.AllowSort = !((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LockSortingonDosingQueue");


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Called by the parent shell. It does nothing until Display has finished, because
        /// BindControls needs the site combo and MainSDIForm.
        /// </summary>
        public override void RefreshScreen()
        {

            string strMethod = "RefreshScreen()";
            try
            {
                // RefreshScreen is the only refresh path that also redraws the stock levels. The
                // toolbar refresh, the site combo and the timer rebind only the grid and totals.
                if (bLoading == false)
                {
                    // The wait cursor covers both the queue reload and the stock redraw.
                    this.Cursor = Cursors.WaitCursor;
                    BindControls();
                    SetInventoryLevels();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Entry point from the shell. The order matters. MainSDIForm must be set before anything
        /// reads appObject. The combo must be filled before InitForm and BindControls read
        /// SelectedValue. InitGrid must run before the first bind so the columns exist. bLoading is
        /// cleared only at the end, so combo events during setup are ignored.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string strMethod = "Display";

            try
            {
                // SdiParent must be a MainForm. Otherwise the cast throws and Display fails before
                // anything is loaded.
                MainSDIForm = (MainForm)this.SdiParent;
                LoadListAndCombos();
                InitForm();
                InitGrid();
                BindControls();
                // Cached here for reference, but the handlers read MachineName from appObject
                // directly.
                msWorkStationId = ((App)MainSDIForm.appObject).MachineName;
                // GetPatientFromQueue sends this as ModifiedBy, so it must be set before any row
                // can be opened. Display sets it before bLoading is cleared.
                miUserId = ((App)MainSDIForm.appObject).UserID;
                bLoading = false;
                // Shown last, so the form first appears with the grid already bound and the totals
                // filled.
                Show();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }

        }

        /// <summary>
        /// Fills the site filter and preselects the user's current location.
        /// </summary>
        private void LoadListAndCombos()
        {
            string strMethod = "LoadListAndCombos";

            try
            {
                // Any selection change raised while the combo is filled reaches
                // cboSiteFilter_SelectedIndexChanged while bLoading is still true, so it does not
                // bind.
                CommonMethods.FillSiteCombo(this.cboSiteFilter
                                           , ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                                           , ((App)MainSDIForm.appObject).SiteList
                                           , ((App)MainSDIForm.appObject).SiteID);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }

        }

        /// <summary>
        /// Reloads the queue for the selected site and rebinds the grid. It then refreshes flag
        /// colours, the patient-name width and the totals, and selects the first row. Every action
        /// calls it afterwards so the grid reflects the server state.
        /// </summary>
        private void BindControls()
        {
            string strMethod = "BindControls()";

            try
            {
                // Convert.ToInt32 turns a null SelectedValue into 0, so an empty combo asks for
                // the queue of site 0 instead of throwing.
                int currentSite = Convert.ToInt32(cboSiteFilter.SelectedValue);

                // Task.Run(...).Result blocks the UI thread until the call returns. Running the
                // call on the thread pool keeps its continuations off the UI synchronization
                // context, which a direct .Result on the UI thread could deadlock on.
                currentQueueList = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.GetCurrentDosingQueue(MainSDIForm.Server
                            ,currentSite)).Result;
                // BeginInit and EndInit bracket the swap, so the grid holds off its updates until
                // the new source is in place.
                grdDosingQueue.BeginInit();
                // Clears the control's property bindings before the data source is replaced.
                grdDosingQueue.DataBindings.Clear();
                grdDosingQueue.AllowCellNavigation = false;
                // A new BindingSource is made on each bind, and the handler is attached to the new
                // one. The previous source is no longer the grid's data source, so it stops
                // driving the selection.
                bsDosingQueue = new BindingSource();
                bsDosingQueue.DataSource = currentQueueList;
                bsDosingQueue.CurrentChanged += new EventHandler(BsDosingQueue_CurrentChanged);

                // The grid takes its rows from the binding source. DataRows below reflect the new
                // list only after EndInit.
                grdDosingQueue.DataSource = this.bsDosingQueue;
                grdDosingQueue.EndInit();


                // Run after binding, because the flag colours are set on the freshly created cell
                // rows.
                HighlightFlags();
                // ResizeGridColumns runs on each bind as well as on Resize, so PatientName is
                // resized even when the form size has not changed.
                ResizeGridColumns();

                // Read from the combo a second time. It matches currentSite because nothing
                // between the two reads changes the selection.
                int siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);

                // The result array holds the patients dosed today at index 0 and those remaining
                // at index 1. A shorter array throws here and is wrapped below.
                int[] totalsResult = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.GetTotalDosedToday(MainSDIForm.Server, siteID)).Result;


                this.lblToday.Text = "Total Patients Dosed Today : " + totalsResult[0].ToString();

                // In Queue counts the grid rows, which is the list just fetched, not a server
                // total.
                this.lblInQueue.Text = "In Queue : " + this.grdDosingQueue.DataRows.Count.ToString();

                this.lblRemaining.Text = "Remaining : " + totalsResult[1].ToString();

                // Select the first row so toolbar actions have a target right after a refresh. The
                // previous selection is not kept.
                if (this.grdDosingQueue.DataRows.Count > 0)
                {
                    // Clearing before adding leaves exactly one selected row, matching the grid's
                    // single-selection mode.
                    this.grdDosingQueue.SelectedRows.Clear();
                    this.grdDosingQueue.SelectedRows.Add(this.grdDosingQueue.DataRows[0]);
                }
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Keeps the grid selection on the binding source's current item and switches the hold
        /// button between putting on and removing a hold. The bounds test keeps a stale position
        /// from a shrunk list from indexing past the rows.
        /// </summary>
        private void BsDosingQueue_CurrentChanged(object sender, EventArgs e)
        {

            string strMethod = "BsDosingQueue_CurrentChanged";

            try
            {
                // Cleared first, so no row stays selected when the position fails the bounds test.
                this.grdDosingQueue.SelectedRows.Clear();
                if (bsDosingQueue.Position >= 0 && this.grdDosingQueue.DataRows.Count > 0 && bsDosingQueue.Position < grdDosingQueue.DataRows.Count)
                {
                    this.grdDosingQueue.SelectedRows.Add(this.grdDosingQueue.DataRows[bsDosingQueue.Position]);
                    // iCurrentPosition follows the binding source here, but the toolbar actions
                    // still re-read bsDosingQueue.Position themselves before using it.
                    iCurrentPosition = bsDosingQueue.Position;
                    // The as cast gives access to the row's Cells by field name, and the hidden
                    // QueueStatusID column is readable this way too.
                    CellRow row = grdDosingQueue.DataRows[iCurrentPosition] as CellRow;

                    // Status 5 is On Hold, as the messages in GetPatientFromQueue show.
                    if (int.Parse(row.Cells["QueueStatusID"].Value.ToString()) == 5)
                    {
                        // The ampersand makes H the button's access key while an on-hold row is
                        // selected, and P otherwise.
                        tsbtnPutonHold.Text = "Remove &Hold";
                    }
                    else
                    {
                        tsbtnPutonHold.Text = "&Put on Hold";
                    }
                }

            }
            catch (TortaraException ne)
            {
                // As in every event handler here, the error stops at this point. It is shown to
                // the user and the event returns normally.
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Marks the entry removed (status 4) on the server, then rebinds. A negative result is
        /// reported, but the grid is still refreshed.
        /// </summary>
        private void RemoveFromQueue(int iDosingQueueId, int sPatientId)
        {
            string strMethod = "RemoveFromQueue";
            int iResult = 0;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Result blocks until the service answers. Here and in every Task.Run call in this
                // class, an exception thrown inside the task arrives wrapped in an
                // AggregateException. It therefore reaches the general catch below, not the
                // TortaraException catch.
                iResult = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.RemoveFromQueue(
                    MainSDIForm.Server,
                    new DosingQueueEntry()
                    {
                        ID = iDosingQueueId,
                        QueueStatusID = 4,
                        ModifiedBy = ((App)MainSDIForm.appObject).UserID,
                        SiteID = ((App)MainSDIForm.appObject).SiteID,
                        PatientID = sPatientId
                    })).Result;

                // Only a negative result counts as failure. Zero and positive results pass
                // silently.
                if (iResult < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Failed to Remove Patient from Dosing Queue. Please try again. ");
                }
                BindControls();
                // Not reached when the call throws. The calling click handler has no finally, so
                // the wait cursor can stay on after an error.
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Sends the selected entry to MoveToBottom, which the toolbar labels "Reset Time in
        /// Queue". The entry is restamped with this machine's name and the row's own site, then the
        /// grid is rebound. A queue with rows but no current position (-1) fails on the row index
        /// and is wrapped.
        /// </summary>
        private void MoveToBottom()
        {
            string strMethod = "MoveToBottom";
            int iResult;

            try
            {
                // With an empty grid nothing is sent and no rebind happens.
                if (this.grdDosingQueue.DataRows.Count > 0)
                {

                    // The position is taken from the current binding source at click time and
                    // copied into the shared iCurrentPosition.
                    iCurrentPosition = bsDosingQueue.Position;
                    // Stored as text in the shared sPatientId field and converted with
                    // Convert.ToInt32 when the request is built.
                    sPatientId = (grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["PatientID"].Value.ToString();
                    iDosingQueueId = int.Parse((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["ID"].Value.ToString());
                    // Read but not sent. The request uses this machine's name instead.
                    string v = (grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["WorkstationID"].Value.ToString();
                    // The service gets the row's own site, not the site chosen in the combo or the
                    // app's SiteID.
                    int piSiteID = Convert.ToInt32((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["SiteID"].Value.ToString());
                    this.Cursor = Cursors.WaitCursor;


                    iResult = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.MoveToBottom(
                        MainSDIForm.Server,
                        new DosingQueueEntry()
                        {
                            ID = iDosingQueueId,
                            PatientID = Convert.ToInt32(sPatientId),
                            ModifiedBy = ((App)MainSDIForm.appObject).UserID,
                            WorkstationID = ((App)MainSDIForm.appObject).MachineName,
                            SiteID = piSiteID

                        })).Result;


                    // Rebinding reselects the first row, whichever row was moved.
                    BindControls();
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Not attached to any control in InitializeComponent. The toolbar refresh goes through
        /// tsbtnRefreshtheQueue_Click.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string strMethod = "btnRefresh_Click";

            try
            {
                BindControls();
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }


        }

        /// <summary>
        /// Wired to the form's Resize event, so PatientName keeps filling the grid width as the
        /// form changes size. Errors are shown, not rethrown, because this is an event handler.
        /// </summary>
        private void DosingQueue_Resize(object sender, EventArgs e)
        {
            string strMethod = "DosingQueue_Resize";

            try
            {
                ResizeGridColumns();
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }


        }

        /// <summary>
        /// Gives PatientName all the width not taken by the other visible columns, with a floor of
        /// 80 px. 19 px are kept back for the border and scroll bar. For example, a 780 px grid
        /// whose other visible columns take 720 gets 761 − 720 = 41, which is raised to 80.
        /// </summary>
        private void ResizeGridColumns()
        {
            string strMethod = "ResizeGridColumns";

            try
            {

                // Before InitGrid has run there are no columns and no PatientName column to
                // resize. Resize events during construction land here.
                if (this.grdDosingQueue.Columns.Count > 0)
                {
                    // Width is the grid's current docked width, so it follows the form as it is
                    // resized.
                    double freeSpacePixel = (double)(this.grdDosingQueue.Width - 19);
                    double occSpacePixel = 0;
                    foreach (Column col in this.grdDosingQueue.Columns)
                    {
                        // Hidden columns are left out of the sum. PatientName is left out because
                        // it is the column that receives the leftover space.
                        if (col.Visible == true && col.FieldName != "PatientName")
                        {
                            occSpacePixel = occSpacePixel + col.Width;
                        }
                    }

                    // Worked case with the starting widths: the other visible columns sum to 740,
                    // so a 780-pixel grid gives 761 − 740 = 21, which is raised to 80. A
                    // 1000-pixel grid gives 981 − 740 = 241. The cast truncates toward zero.
                    int prod_width = (int)(freeSpacePixel - occSpacePixel);
                    if (prod_width <= 80)
                    {
                        prod_width = 80;
                    }
                    // Looks the column up by field name. If another column's width grows,
                    // PatientName shrinks by the same amount on the next resize or bind, down to
                    // the 80-pixel floor.
                    this.grdDosingQueue.Columns["PatientName"].Width = prod_width;
                }
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Periodic refresh. It plays the system asterisk sound when the queue goes from empty to
        /// non-empty, to draw attention to a new arrival.
        /// </summary>
        private void tmrRefreshQueue_Tick(object sender, System.EventArgs e)
        {
            string strMethod = "tmrRefreshQueue_Tick";

            try
            {
                // Counted before the rebind, so the comparison below sees the old and new row
                // counts.
                int iQueueCount = this.grdDosingQueue.DataRows.Count;

                // Each tick reloads the whole queue and the totals and reselects the first row, so
                // the user's selection is replaced on every tick. The stock levels are not
                // redrawn.
                BindControls();

                // The sound plays only when the grid goes from empty to having rows. Going from
                // two rows to three stays silent.
                if (iQueueCount == 0 && this.grdDosingQueue.DataRows.Count > 0)
                {
                    System.Media.SystemSounds.Asterisk.Play();
                }
            }
            catch (TortaraException ne)
            {
                // Refresh errors are shown only when the inactivity page exists and is hidden.
                // Otherwise they are dropped, so a locked or idle station does not pile up error
                // dialogs.
                if (MainSDIForm._inactivityPage != null && MainSDIForm._inactivityPage.IsVisible() == false)
                {
                    ne.CallStack.Push(CLASS_NAME, strMethod);
                    Tortara.Framework.Common.Error.Show(ne);
                }
            }
            catch (SqlException se)
            {
                if (MainSDIForm._inactivityPage != null && MainSDIForm._inactivityPage.IsVisible() == false)
                {
                    Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
                }
            }
            catch (Exception ee)
            {
                if (MainSDIForm._inactivityPage != null && MainSDIForm._inactivityPage.IsVisible() == false)
                {
                    Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
                }
            }
        }

        /// <summary>
        /// Not attached to any control in InitializeComponent. The toolbar uses
        /// tsbtNextInQueue_Click and NextInQueue, which follow the same steps.
        /// </summary>
        private void btnNextInQueue_Click(object sender, EventArgs e)
        {
            string strMethod = "btnNextInQueue_Click";
            int iPatientId = 0;
            string sClientDisplayId = "";

            try
            {
                tmrRefreshQueue.Enabled = false;
                BindControls();
                if (this.grdDosingQueue.DataRows.Count == 0)
                {
                    MessageBox.Show("No patients current in the dosing queue.", "Solsalio");
                }
                else
                {
                    iPatientId = HavePatientInQueue();
                    if (iPatientId > 0)
                    {
                        if (MainSDIForm.CurrentPatientID == 0)
                        {
                            if (iPatientId > 0)
                            {
                                msPatientFromQueue = iPatientId.ToString();
                            }
                            else { MessageBox.Show("No patient found in the queue.  The Dosing Queue must be empty.  Please try again later.", "Solsalio"); }
                        }
                        else
                        {
                            sClientDisplayId = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, iPatientId);
                            MessageBox.Show("There is already a patient (" + sClientDisplayId + ") in the dosing queue that has been 'assigned' to this workstation.  You can either return that patient to the Dosing Queue using the 'Return to Queue' button, or you can remove this patient from the Dosing Queue. ", "Information");
                        }
                    }
                    else
                    {
                        // This is the same server call as NextInQueue, but this path sets no wait
                        // cursor around it.
                        Tortara.Framework.WebAPI.Shared.Queuing.DosingQueue.GetNextFromQueueResult getNextFromQueueResult = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.GetNextFromQueue(
                            MainSDIForm.Server,
                            ((App)MainSDIForm.appObject).MachineName,
                            ((App)MainSDIForm.appObject).UserID,
                            ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                            )).Result;

                        if (getNextFromQueueResult.PatientID > 0)
                        {
                            MainSDIForm.cboPatientSearch.ComboBox.SelectedValue = getNextFromQueueResult.PatientID;
                            Tortara.Framework.Common.Forms.MenuItem mItem = ((App)MainSDIForm.appObject).MenuItemCollection["mnuDosePatient", ((App)MainSDIForm.appObject).MenuItemCollection];
                            MainSDIForm.ShowDoc(mItem.Assembly, mItem.MenuCaption, null, mItem.ID.ToString(), mItem.Lockable);
                        }
                        else
                        {
                            MessageBox.Show("No patient found in the queue.  The Dosing Queue must be empty.  Please try again later.", "Solsalio");
                        }

                    }
                    BindControls();
                }
                tmrRefreshQueue.Enabled = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Returns the patient whose entry is at the window (status 2) on this machine. The
        /// workstation name is compared case-insensitively. Returns 0 when there is none, or when
        /// the grid is empty.
        /// </summary>
        private int HavePatientInQueue()
        {
            string strMethod = "HavePatientInQueue";
            int i = 0;
            int iQueueServiceStatusID;
            string sWorkStationId = "";
            int iRetPatientId = 0;

            try
            {
                // The early return gives 0 for an empty grid without entering the loop.
                if (this.grdDosingQueue.DataRows.Count == 0)
                { return iRetPatientId; }

                // Rows are scanned in grid order and the first match wins. If two at-window rows
                // name this station, the one nearer the top is returned.
                for (i = 0; i < this.grdDosingQueue.DataRows.Count; i++)
                {
                    // int.Parse throws on a missing or non-numeric status. That ends the scan and
                    // reaches the catch blocks.
                    iQueueServiceStatusID = int.Parse((grdDosingQueue.DataRows[i] as CellRow).Cells["QueueStatusID"].Value.ToString());
                    sWorkStationId = (grdDosingQueue.DataRows[i] as CellRow).Cells["WorkstationID"].Value.ToString();
                    // Read for each row before the match test. It is only returned on a match. A
                    // row with a non-numeric PatientID throws even when it is not the match.
                    iRetPatientId = Convert.ToInt32((grdDosingQueue.DataRows[i] as CellRow).Cells["PatientID"].Value.ToString());

                    // Comparing the ToUpper forms makes "ws-01" and "WS-01" match. Both status 2
                    // and the station name must agree.
                    if (iQueueServiceStatusID == 2 && sWorkStationId.ToUpper() == ((App)MainSDIForm.appObject).MachineName.ToUpper())
                    { return iRetPatientId; }
                }
                // Returns 0 explicitly, because iRetPatientId still holds the last row's patient
                // after the loop.
                return 0;
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Not attached to any control in InitializeComponent. The toolbar uses
        /// tsbtnReturntoQueue_Click.
        /// </summary>
        private void btnReturnToQueue_Click(object sender, EventArgs e)
        {
            string strMethod = "btnReturnToQueue_Click()";

            try
            {
                if (this.grdDosingQueue.DataRows.Count == 0)
                { return; }
                ReturnPatientToQueue();
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Puts this workstation's at-window patient back in the queue as waiting, then rebinds.
        /// With no such patient it returns early, with the timer enabled again.
        /// </summary>
        private void ReturnPatientToQueue()
        {
            string strMethod = "ReturnPatientToQueue";
            DataSet dsQueuePatient = new DataSet();
            try
            {
                // Paused so a tick cannot rebind between the at-window check and the insert.
                tmrRefreshQueue.Enabled = false;

                // Uses the grid as last bound. Unlike NextInQueue, nothing is reloaded before the
                // check.
                int iQueuePatientId = HavePatientInQueue();

                if (iQueuePatientId == 0)
                { tmrRefreshQueue.Enabled = true; return; }

                // Returning is done by inserting a new waiting entry (status 1) for the patient.
                // The existing at-window entry is not changed here.
                AddPatientToDosingQueue(iQueuePatientId);
                // Clears the at-window patient that NextInQueue may have remembered.
                msPatientFromQueue = "";
                BindControls();
                // Reached only on the success path. The early return above re-enables the timer on
                // its own.
                tmrRefreshQueue.Enabled = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Inserts a waiting entry (status 1) at this machine and the app's site. The display ID
        /// and name are looked up first inside the task, so two extra server calls run before the
        /// insert.
        /// </summary>
        private void AddPatientToDosingQueue(int piPatientId)
        {
            string strMethod = "AddPatientToDosingQueue";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The lambda runs on a pool thread and calls both name helpers before
                // InsertIntoDosingQueue. If either helper fails, no insert is sent and the error
                // surfaces from Result.
                int iReturnCode = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.InsertIntoDosingQueue(
                    MainSDIForm.Server,
                    new DosingQueueEntry()
                    {
                        PatientID = piPatientId,
                        WorkstationID = ((App)MainSDIForm.appObject).MachineName,
                        ModifiedBy = ((App)MainSDIForm.appObject).UserID,
                        SiteID = ((App)MainSDIForm.appObject).SiteID,
                        DisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, piPatientId),
                        PatientName = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, piPatientId),
                        QueueStatusID = 1
                    })).Result;

                this.Cursor = Cursors.Default;

                // A negative code means the insert failed. This only shows a message and does not
                // throw, so callers carry on and rebind.
                if (iReturnCode < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Return Patient to Queue Failed");
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Fetches the entry's current state from the server instead of trusting the grid, which
        /// can be stale. Status decides what happens. 1 (waiting) goes ahead. 2 (at window) goes
        /// ahead only at this same workstation and when the patient is not the one already open. 3
        /// (dosed), 4 (removed) and 5 (on hold) are refused with a message. Unknown statuses go
        /// ahead.
        /// </summary>
        private void GetPatientFromQueue(int piDosingQueueId)
        {
            string strMethod = "GetPatientFromQueue";
            bool sReturnValue;
            try
            {
                // A null entry from the service makes the next line throw, and the error is
                // wrapped like any other.
                DosingQueueEntry dosingQueueEntry = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.GetPatientFromQueue(
                    MainSDIForm.Server,
                    piDosingQueueId
                    )).Result;

                int iPatientID = dosingQueueEntry.PatientID;
                // Worked case: an entry at the window on another station (status 2, a different
                // name) shows a message naming that station. It then returns without marking or
                // opening anything.
                switch (dosingQueueEntry.QueueStatusID)
                {
                    case 1:
                        {
                            sReturnValue = true;
                            break;
                        }
                    case 2:
                        {
                            // Case-insensitive, matching HavePatientInQueue, so machine-name
                            // casing does not block the station that holds the patient.
                            if (dosingQueueEntry.WorkstationID.ToLower() != ((App)MainSDIForm.appObject).MachineName.ToLower().ToString())
                            {
                                MessageBox.Show(" This patient is already at the window on workstation '" + dosingQueueEntry.WorkstationID + "'.  Please select another patient from the queue.", "Information");
                                sReturnValue = false;
                            }
                            else if (MainSDIForm.CurrentPatientID == iPatientID)
                            {
                                // The patient is already open in the main form. Nothing is
                                // re-marked or reopened, and no message is shown.
                                sReturnValue = false;
                            }
                            else
                            { sReturnValue = true; }
                            break;
                        }
                    case 3:
                        {
                            // The dosing user's display ID is fetched for the message, one more
                            // server call before the refusal is shown.
                            MessageBox.Show("This patient is shown as already being dosed today by user '" + Solsalio.Common.Common.GetUserDisplayIDFromActualID(MainSDIForm.Server, dosingQueueEntry.DosedBy) + "' on workstation '" + dosingQueueEntry.WorkstationID + "'.  Please select another patient from the queue.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            sReturnValue = false;
                            break;
                        }
                    case 4:
                        {
                            MessageBox.Show("This patient is shown as being removed from the dosing queue already.  Please select another patient from the queue.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            sReturnValue = false;
                            break;
                        }
                    case 5:
                        {
                            MessageBox.Show("This patient is currently On Hold.  Either Remove the Hold or select a different patient from the queue.", "Information", MessageBoxButtons.OK);
                            sReturnValue = false;
                            break;
                        }
                    default:
                        {
                            // Any status outside 1 to 5 is treated like a waiting entry and goes
                            // ahead.
                            sReturnValue = true;
                            break;
                        }
                }


                // The status check and the patient ID check are separate. A passing status with a
                // PatientID of 0 still ends at the empty-queue message below.
                if (sReturnValue == true)
                {
                    if (iPatientID > 0)
                    {
                        // Marks the entry at this window (status 2) before the dosing screen
                        // opens, so other stations see it taken. The call's result is discarded.
                        _ = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.SetPatientAtWindow(
                            MainSDIForm.Server,
                            new DosingQueueEntry()
                            {
                                ID = piDosingQueueId,
                                WorkstationID = ((App)MainSDIForm.appObject).MachineName,
                                ModifiedBy = miUserId,
                                QueueStatusID = 2,
                                SiteID = ((App)MainSDIForm.appObject).SiteID,
                                PatientID = iPatientID
                            })).Result;

                    }

                    if (iPatientID > 0)
                    {
                        // Selects the patient in the main form's search combo before the
                        // dose-patient document is shown.
                        MainSDIForm.cboPatientSearch.ComboBox.SelectedValue = iPatientID;
                        // An empty search text after setting the value means the patient was not
                        // in the search list. The list is reloaded and the selection applied
                        // again.
                        if (MainSDIForm.cboPatientSearch.Text == ""){
                            MainSDIForm.LoadPatientInfo(false);
                            MainSDIForm.cboPatientSearch.ComboBox.SelectedValue = iPatientID;
                        }
                        // Looks up the "mnuDosePatient" menu entry and opens its document through
                        // the shell, using that entry's assembly, caption, ID and lock setting,
                        // the same way NextInQueue does.
                        Tortara.Framework.Common.Forms.MenuItem mItem = ((App)MainSDIForm.appObject).MenuItemCollection["mnuDosePatient", ((App)MainSDIForm.appObject).MenuItemCollection];
                        MainSDIForm.ShowDoc(mItem.Assembly, mItem.MenuCaption, null, mItem.ID.ToString(), mItem.Lockable);

                    }
                    else
                    { MessageBox.Show("No patient found in the queue.  The Dosing Queue must be empty.  Please try again later.", "Information"); }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Not attached to any control in InitializeComponent. It matches tsbtnPutonHold_Click.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            int iDosingQueueId;
            string sStatus;
            int iPatientId;
            int iSiteID;
            string strMethod = "btnHold_Click";

            try
            {

                if (this.grdDosingQueue.DataRows.Count > 0)
                {
                    iCurrentPosition = bsDosingQueue.Position;
                    sStatus = (grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["QueueStatusDescription"].Value.ToString();
                    iDosingQueueId = int.Parse((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["ID"].Value.ToString());
                    iPatientId = Convert.ToInt32((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["PatientID"].Value.ToString());
                    iSiteID = Convert.ToInt32((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["SiteID"].Value.ToString());
                    this.Cursor = Cursors.WaitCursor;
                    _ = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.UpdateHoldStatus(MainSDIForm.Server, iDosingQueueId, sStatus, iPatientId, iSiteID)).Result;
                    BindControls();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only the designer container is disposed. The refresh timer is owned by components, so it
        /// is stopped and released here too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call, and only then are the managed
            // components released.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class then finishes disposing the document.
            base.Dispose(disposing);
        }

        #region Event Handlers
        /// <summary>
        /// Close button handler wired in InitializeComponent. It closes through the shell's Close
        /// overload that takes the document's key; on an error the message is shown and the
        /// document stays open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string strMethod = "btnClose_Click";

            try
            {
                // Tag is expected to hold the shell's key for this document. A null Tag throws,
                // and the error is shown instead of closing.
                this.Close(this.Tag.ToString());
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Removes the selected row's entry after a Yes/No confirmation. The IDs are read before
        /// the dialog, so a timer refresh while the dialog is open does not change which entry is
        /// removed.
        /// </summary>
        private void tsbtnRemovefromQueue_Click(object sender, EventArgs e)
        {
            string strMethod = "tsbtnRemovefromQueue_Click";
            string sDosingQueueId = "";

            try
            {
                // With an empty grid the click does nothing and no dialog appears.
                if (this.grdDosingQueue.DataRows.Count > 0)
                {
                    iCurrentPosition = bsDosingQueue.Position;
                    sPatientId = (grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["PatientID"].Value.ToString(); ;
                    sDosingQueueId = (grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["ID"].Value.ToString();
                    // Converted before the dialog, so a non-numeric ID fails before the user is
                    // asked.
                    iDosingQueueId = Convert.ToInt32(sDosingQueueId);

                    // Only Yes proceeds. No leaves the queue untouched and skips the rebind.
                    if (MessageBox.Show("Are you sure you want to remove from the Dosing Queue ?", "Application Message", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        RemoveFromQueue(iDosingQueueId, Convert.ToInt32(sPatientId));
                    }
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Toolbar refresh handler. It reloads the grid and totals only and leaves the stock levels
        /// as they are.
        /// </summary>
        private void tsbtnRefreshtheQueue_Click(object sender, EventArgs e)
        {
            string strMethod = "tsbtnRefreshtheQueue_Click";

            try
            {
                BindControls();
            }


            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Toggles hold on the selected entry. The current status description is sent and the
        /// service decides the new state from it, which matches the button text set in
        /// BsDosingQueue_CurrentChanged.
        /// </summary>
        private void tsbtnPutonHold_Click(object sender, EventArgs e)
        {
            int iDosingQueueId;
            string sStatus;
            int iPatientId;
            int iSiteID;
            string strMethod = "tsbtnPutonHold_Click";

            try
            {

                // With an empty grid the click does nothing, though the finally still resets the
                // cursor.
                if (this.grdDosingQueue.DataRows.Count > 0)
                {
                    iCurrentPosition = bsDosingQueue.Position;
                    sStatus = (grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["QueueStatusDescription"].Value.ToString();
                    iDosingQueueId = int.Parse((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["ID"].Value.ToString());
                    iPatientId = Convert.ToInt32((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["PatientID"].Value.ToString());
                    iSiteID = Convert.ToInt32((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["SiteID"].Value.ToString());
                    this.Cursor = Cursors.WaitCursor;

                    // The service result is discarded. The rebind shows whatever state the server
                    // now holds.
                    _ = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.UpdateHoldStatus(MainSDIForm.Server, iDosingQueueId, sStatus, iPatientId, iSiteID)).Result;

                    // Rebinding shows the entry's new status in the grid and moves the selection
                    // to the first row.
                    BindControls();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
            finally
            {
                // Always resets the cursor, because the wait cursor is set inside the try before a
                // call that may throw.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the move and always restores the cursor set inside MoveToBottom, even when that
        /// fails.
        /// </summary>
        private void tsbtnMovetoBottom_Click(object sender, EventArgs e)
        {
            string strMethod = "tsbtnMovetoBottom_Click";

            try
            {
                // Errors from MoveToBottom arrive already wrapped, and this handler adds its own
                // frame before showing them.
                MoveToBottom();
                // The return still runs the finally, so the cursor resets on success as well.
                return;
            }


            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Return to Queue toolbar handler. When the grid has rows it hands off to
        /// ReturnPatientToQueue and shows any error that comes back.
        /// </summary>
        private void tsbtnReturntoQueue_Click(object sender, EventArgs e)
        {
            string strMethod = "tsbtnReturntoQueue_Click";

            try
            {
                if (this.grdDosingQueue.DataRows.Count == 0)
                { return; }
                ReturnPatientToQueue();
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Calls the next patient for this workstation. The timer is paused so a tick cannot rebind
        /// in the middle. The queue is rebound first so the at-window check uses fresh data. If
        /// this station already has a patient at the window, no new one is taken. Otherwise the
        /// server picks the next one and the dosing screen opens.
        /// </summary>
        private void NextInQueue()
        {
            string strMethod = "NextInQueue";
            int iPatientId = 0;
            int iPatientFromQueue = 0;
            string sClientDisplayId = "";

            try
            {
                tmrRefreshQueue.Enabled = false;
                // Reloaded before any check, so the empty test and HavePatientInQueue see the
                // server's current list.
                BindControls();

                // An empty queue only shows a message and skips the second rebind.
                if (this.grdDosingQueue.DataRows.Count == 0)
                {
                    MessageBox.Show("No patients current in the dosing queue.", "Solsalio");
                }
                else
                {
                    iPatientId = HavePatientInQueue();
                    if (iPatientId > 0)
                    {
                        // With no patient open in the main form, the at-window patient is only
                        // remembered in msPatientFromQueue. Nothing opens automatically.
                        if (MainSDIForm.CurrentPatientID == 0)
                        {
                            if (iPatientId > 0)
                            {
                                msPatientFromQueue = iPatientId.ToString();
                            }
                            else { MessageBox.Show("No patient found in the queue.  The Dosing Queue must be empty.  Please try again later.", "Solsalio"); }
                        }
                        else
                        {
                            sClientDisplayId = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, iPatientId);
                            MessageBox.Show("There is already a patient (" + sClientDisplayId + ") in the dosing queue that has been 'assigned' to this workstation.  You can either return that patient to the Dosing Queue using the 'Return to Queue' button, or you can remove this patient from the Dosing Queue. ", "Information");
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // The server chooses the next entry for this machine, user and current
                        // location. The row selected in the grid is not consulted.
                        Tortara.Framework.WebAPI.Shared.Queuing.DosingQueue.GetNextFromQueueResult getNextFromQueueResult = System.Threading.Tasks.Task.Run(() => DosingQueueServiceWrapper.GetNextFromQueue(
                                MainSDIForm.Server,
                                ((App)MainSDIForm.appObject).MachineName,
                                ((App)MainSDIForm.appObject).UserID,
                                ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID
                                )).Result;

                        // Read but not used. Only PatientID decides the outcome below.
                        int iRetCode = System.Convert.ToInt32(getNextFromQueueResult.ErrorCode);
                        iPatientFromQueue = System.Convert.ToInt32(getNextFromQueueResult.PatientID);

                        // PatientID 0 from the server means nothing could be taken. The message
                        // assumes the remaining entries are on hold or unavailable.
                        if (iPatientFromQueue > 0)
                        {
                            // Selects the taken patient in the main form's search combo before the
                            // dose-patient document is shown.
                            MainSDIForm.cboPatientSearch.ComboBox.SelectedValue = iPatientFromQueue;
                            Tortara.Framework.Common.Forms.MenuItem mItem = ((App)MainSDIForm.appObject).MenuItemCollection["mnuDosePatient", ((App)MainSDIForm.appObject).MenuItemCollection];
                            MainSDIForm.ShowDoc(mItem.Assembly, mItem.MenuCaption, null, mItem.ID.ToString(), mItem.Lockable);
                        }
                        else
                        {
                            MessageBox.Show("Currently patients in the dosing queue are either ON HOLD or are unavailable at this time.  Please remove the hold and try again.", "Application Message");
                        }
                        this.Cursor = Cursors.Default;
                    }
                    // Rebinds again so the grid shows the entry the server just took, or the
                    // unchanged queue if none was taken.
                    BindControls();
                }
                // Not reached when anything above throws. The timer then stays off until another
                // action re-enables it.
                tmrRefreshQueue.Enabled = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Next in Queue toolbar handler. It wraps NextInQueue with a wait cursor and shows any
        /// error it raises.
        /// </summary>
        private void tsbtNextInQueue_Click(object sender, EventArgs e)
        {
            string strMethod = "tsbtNextInQueue_Click";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                NextInQueue();
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Opens the selected row for dosing. Any patient this station already has at the window is
        /// first put back as waiting, so one station holds one patient at a time. The selection is
        /// captured first, so the later rebind does not change which row is opened.
        /// </summary>
        private void loadPatientFromQueue()
        {
            string strMethod = "loadPatientFromQueue";
            int iPatientId;

            try
            {
                iPatientId = 0;
                // Captured before anything rebinds. HavePatientInQueue and AddPatientToDosingQueue
                // do not rebind, so the grid rows still line up with this position when the ID is
                // read below.
                iCurrentPosition = bsDosingQueue.Position;

                tmrRefreshQueue.Enabled = false;

                iPatientId = HavePatientInQueue();
                if (iPatientId != 0)
                {
                    AddPatientToDosingQueue(iPatientId);
                }
                msPatientFromQueue = "";

                // A position of -1 (empty list) skips the open. A position past the rows after the
                // insert throws and is wrapped.
                if (iCurrentPosition >= 0)
                {
                    iDosingQueueId = Convert.ToInt32((grdDosingQueue.DataRows[iCurrentPosition] as CellRow).Cells["ID"].Value.ToString());
                    // GetPatientFromQueue rechecks the entry's status on the server and may refuse
                    // it with a message. Either way the code goes on to the rebind.
                    GetPatientFromQueue(iDosingQueueId);
                }
                // Rebinds after the open so the grid shows the entry's new state, and resets the
                // selection to the first row.
                BindControls();
                tmrRefreshQueue.Enabled = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }

        /// <summary>
        /// Double-click opens the row only for users with dose-patient access. This is the same
        /// permission that shows the Next in Queue button.
        /// </summary>
        private void grdDosingQueue_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string strMethod = "grdDosingQueue_MouseDoubleClick";
            try
            {
                // Users without the permission get no response to a double-click, not even a
                // message.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 1027))
                {
                    this.Cursor = Cursors.WaitCursor;
                    loadPatientFromQueue();
                    this.Cursor = Cursors.Default;
                }
                // The return still runs the finally, which resets the cursor after either path.
                return;
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// KeyPress delivers Enter as the carriage-return character, which equals (char)Keys.Enter
        /// because Keys.Enter is 13. Unlike the double-click, no wait cursor is set around the
        /// open.
        /// </summary>
        private void grdDosingQueue_KeyPress(object sender, KeyPressEventArgs e)
        {
            string strMethod = "grdDosingQueue_KeyPress";

            try
            {
                // Enter opens the row like a double-click, for users with dose-patient access.
                if ((e.KeyChar == (char)Keys.Enter) && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 1027))
                {
                    loadPatientFromQueue();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }
        }

        /// <summary>
        /// Restarts the timer on arrow keys, so a refresh, which reselects the first row, does not
        /// fire while the user is moving through the grid. If auto refresh is off, the timer has no
        /// handler and restarting it has no visible effect.
        /// </summary>
        private void grdDosingQueue_KeyDown(object sender, KeyEventArgs e)
        {
            string strMethod = "grdDosingQueue_KeyDown";

            try
            {
                // Only the four arrow keys restart the countdown. Page Up, Page Down, Home and End
                // do not.
                if (e.KeyValue == (int)Keys.Right || e.KeyValue == (int)Keys.Down || e.KeyValue == (int)Keys.Left || e.KeyValue == (int)Keys.Up)
                {
                    // Stop followed by Start resets the countdown, so the next tick comes a full
                    // interval after the last arrow key.
                    tmrRefreshQueue.Stop();
                    tmrRefreshQueue.Start();
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }

        }

        /// <summary>
        /// Rebinds for the new site once loading has finished. The stock levels are not redrawn
        /// here. They refresh with RefreshScreen.
        /// </summary>
        private void cboSiteFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strMethod = "cboSiteFilter_SelectedIndexChanged";

            try
            {
                if (bLoading == false)
                {
                    BindControls();
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, se));
            }
            catch (Exception ee)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, strMethod, ee));
            }

        }

        #endregion

        /// <summary>
        /// Colours FlagCount red-ish when its text contains "*" and clears the colour otherwise.
        /// The colour has to be set again after every bind because the rows are recreated. A null
        /// cell value throws on ToString and is wrapped.
        /// </summary>
        public void HighlightFlags()
        {
            string strMethod = "HighlightFlags()";
            try
            {
                if (this.grdDosingQueue.DataRows.Count > 0)
                {
                    for (int i = 0; i < this.grdDosingQueue.DataRows.Count; i++)
                    {
                        string sFlags = (grdDosingQueue.DataRows[i] as CellRow).Cells["FlagCount"].Value.ToString();
                        // A value such as "2*" is coloured and "2" is not. The colour applies to
                        // this one cell, not to the whole row.
                        if (sFlags.Contains("*") == true)
                        {
                            (grdDosingQueue.DataRows[i] as CellRow).Cells["FlagCount"].BackColor = Color.LightCoral;
                        }
                        else
                        {
                            (grdDosingQueue.DataRows[i] as CellRow).Cells["FlagCount"].BackColor = Color.Empty;
                        }
                    }
                }
            }

            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, strMethod);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, se);
            }
            catch (Exception ee)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strMethod, ee);
            }
        }
    }
}
