/*
 * Lets a user search orders by entry date, processing date, order type, order status and two
 * flags, lists the matches in a grid, and prints order reports or labels for one row or every row.
 * Display runs first: it takes the code tables, builds the grid columns, fills the combos, sets
 * the icons and shows the form. Search passes the criteria to RetrieveData, which calls a stored
 * procedure through the remote data service and keeps the result in _dsOrders; BindGrid then
 * rebuilds the grid from that result's first table. Each print action reads order ids from the
 * grid rows and hands them to PrintOrder or PrintLabel, which add them to the report's global
 * parameters and print through a report selector. The private helpers rethrow failures as
 * TortaraException, and the click and double-click handlers catch and show them.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Report;
using Tortara.Framework.App.Resource;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Searches orders and prints the orders and their labels.
    /// </summary>
    internal class PrintOrders : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Used as the class name in every call-stack entry and wrapped exception below, and as the
        /// form's Name.
        /// </summary>
        private const string CLASS_NAME = "PrintOrders";
        private Tortara.Framework.Controls.NGroupBox grpSearch;
        private Tortara.Framework.Controls.NButton btnClear;
        private Tortara.Framework.Controls.NButton btnSearch;
        private Tortara.Framework.Controls.NLabel lblOrderType;
        private Tortara.Framework.Controls.NLabel lblProcessDate;
        private Tortara.Framework.Controls.NLabel nlblEntryDate;
        /// <summary>
        /// Nullable calendar for the entry date filter. Its empty value reads as DBNull, which
        /// RetrieveData sends as a null parameter and btnSearch_Click treats as no range check.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dteEntryDate;
        /// <summary>
        /// Nullable calendar for the processing date filter. It follows the same DBNull rule as the
        /// entry date and is the upper side of the date check in btnSearch_Click.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dteProcessDate;
        /// <summary>
        /// Bound to a code table in FillCombos. Its selected value goes to the search as the order
        /// type id, except -1, which means no type filter.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboOrderType;
        /// <summary>
        /// Anchored to the bottom and right, so it stays in the lower right corner when the form is
        /// resized.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        /// <summary>
        /// Read-only, one selected row at a time, and anchored on all sides inside its group box.
        /// The single-row print buttons and the double-click dialog act on its CurrentRow; the
        /// print-all buttons walk its DataRows.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdOrders;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// The four print buttons are enabled only while the grid holds at least one row. Display,
        /// btnSearch_Click and ClearCriteria each set that state from the row count.
        /// </summary>
        private Tortara.Framework.Controls.NToolStripButton btnPrintOrders;
        private Tortara.Framework.Controls.NToolStripButton btnPrintLabels;
        private Tortara.Framework.Controls.NToolStripButton btnPrintOrder;
        private Tortara.Framework.Controls.NToolStripButton btnPrintLabel;
        private ToolStrip toolStrip1;
        /// <summary>
        /// Result of the last search, written by RetrieveData and read by BindGrid. ClearCriteria
        /// empties the grid but leaves this value as it was, and the next search replaces it.
        /// </summary>
        private DataSet _dsOrders;
        private DataSet _reportDefinition;
        /// <summary>
        /// Owns the toolstrip buttons, which are created with it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until Display assigns it from the application object. FillCombos reads it, so the
        /// combos can only be bound after that assignment.
        /// </summary>
        private CodeTable ctCodeTable;
        private Tortara.Framework.Controls.NStandardCombo cboOrderStatus;
        private Tortara.Framework.Controls.NLabel lblOrderStatus;
        /// <summary>
        /// Sent as a bit on every search and reset to unchecked by ClearCriteria, so an unchecked
        /// box sends false, not null.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkUnapprovedOnly;
        private Tortara.Framework.Controls.NCheckBox chkVerbalOrder;
        private DataSet _dsReportSignatureParams;
        /// <summary>
        /// Member order matches the order InitGrid adds columns, so each member's value is that
        /// column's index.
        /// </summary>
        enum gridColumns
        {
            colID,
            colOrdTypeID,
            colOrdTypeDesc,
            colOrdStatusID,
            colOrdStatusDesc,
            colPatientID,
            colPatientDisplayID,
            colEntryDate,
            colProcessDate,
            colReason
        };
        /// <summary>
        /// Only builds the controls. Grid columns, combo items, icons and the print button state
        /// are set later, in Display.
        /// </summary>
        public PrintOrders()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds and places the controls and wires the click handlers of the four print buttons,
        /// Search, Clear and Close. The calendars, combos and check boxes get no handlers, so
        /// changing a criterion has no effect until Search is pressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintOrders));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPrintOrders = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnPrintOrder = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnPrintLabels = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.btnPrintLabel = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.grpSearch = new Tortara.Framework.Controls.NGroupBox();
            this.cboOrderStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.lblOrderStatus = new Tortara.Framework.Controls.NLabel();
            this.dteEntryDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.cboOrderType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblOrderType = new Tortara.Framework.Controls.NLabel();
            this.lblProcessDate = new Tortara.Framework.Controls.NLabel();
            this.nlblEntryDate = new Tortara.Framework.Controls.NLabel();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.btnSearch = new Tortara.Framework.Controls.NButton();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.grdOrders = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.chkUnapprovedOnly = new Tortara.Framework.Controls.NCheckBox();
            this.chkVerbalOrder = new Tortara.Framework.Controls.NCheckBox();
            this.pnlMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.nGroupBox1);
            this.pnlMain.Controls.Add(this.grpSearch);
            this.pnlMain.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrintOrders,
            this.btnPrintOrder,
            this.btnPrintLabels,
            this.btnPrintLabel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnPrintOrders
            // 
            this.btnPrintOrders.AssociatedMenuName = null;
            this.btnPrintOrders.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintOrders.Image")));
            this.btnPrintOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintOrders.Name = "btnPrintOrders";
            this.btnPrintOrders.Size = new System.Drawing.Size(107, 22);
            this.btnPrintOrders.Text = "&Print All Orders";
            this.btnPrintOrders.Click += new System.EventHandler(this.btnPrintOrders_Click);
            // 
            // btnPrintOrder
            // 
            this.btnPrintOrder.AssociatedMenuName = null;
            this.btnPrintOrder.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintOrder.Image")));
            this.btnPrintOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintOrder.Name = "btnPrintOrder";
            this.btnPrintOrder.Size = new System.Drawing.Size(85, 22);
            this.btnPrintOrder.Text = "Print &Order";
            this.btnPrintOrder.Click += new System.EventHandler(this.btnPrintOrder_Click);
            // 
            // btnPrintLabels
            // 
            this.btnPrintLabels.AssociatedMenuName = null;
            this.btnPrintLabels.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintLabels.Image")));
            this.btnPrintLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Size = new System.Drawing.Size(105, 22);
            this.btnPrintLabels.Text = "Print &All Labels";
            this.btnPrintLabels.Click += new System.EventHandler(this.btnPrintLabels_Click);
            // 
            // btnPrintLabel
            // 
            this.btnPrintLabel.AssociatedMenuName = null;
            this.btnPrintLabel.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintLabel.Image")));
            this.btnPrintLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintLabel.Name = "btnPrintLabel";
            this.btnPrintLabel.Size = new System.Drawing.Size(83, 22);
            this.btnPrintLabel.Text = "Print &Label";
            this.btnPrintLabel.Click += new System.EventHandler(this.btnPrintLabel_Click);
            // 
            // grpSearch
            // 
            this.grpSearch.AssociatedLabel = null;
            this.grpSearch.CanGrowHorizontally = false;
            this.grpSearch.CanGrowVertically = false;
            this.grpSearch.Controls.Add(this.chkUnapprovedOnly);
            this.grpSearch.Controls.Add(this.chkVerbalOrder);
            this.grpSearch.Controls.Add(this.cboOrderStatus);
            this.grpSearch.Controls.Add(this.lblOrderStatus);
            this.grpSearch.Controls.Add(this.dteEntryDate);
            this.grpSearch.Controls.Add(this.dteProcessDate);
            this.grpSearch.Controls.Add(this.cboOrderType);
            this.grpSearch.Controls.Add(this.lblOrderType);
            this.grpSearch.Controls.Add(this.lblProcessDate);
            this.grpSearch.Controls.Add(this.nlblEntryDate);
            this.grpSearch.Controls.Add(this.btnClear);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.FixedHeight = 0D;
            this.grpSearch.FixedWidth = 0D;
            this.grpSearch.HeightFactor = 1D;
            this.grpSearch.Location = new System.Drawing.Point(3, 28);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Required = false;
            this.grpSearch.Size = new System.Drawing.Size(778, 66);
            this.grpSearch.TabIndex = 1;
            this.grpSearch.TabStop = false;
            this.grpSearch.Text = "Order Search Criteria";
            this.grpSearch.WidthFactor = 1D;
            // 
            // cboOrderStatus
            // 
            this.cboOrderStatus.AssociatedLabel = null;
            this.cboOrderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderStatus.FormattingEnabled = true;
            this.cboOrderStatus.IsDirty = false;
            this.cboOrderStatus.Location = new System.Drawing.Point(298, 39);
            this.cboOrderStatus.Name = "cboOrderStatus";
            this.cboOrderStatus.Required = false;
            this.cboOrderStatus.Size = new System.Drawing.Size(143, 21);
            this.cboOrderStatus.TabIndex = 10;
            // 
            // lblOrderStatus
            // 
            this.lblOrderStatus.AssociatedLabel = null;
            this.lblOrderStatus.AutoSize = true;
            this.lblOrderStatus.IsDataLabel = false;
            this.lblOrderStatus.Location = new System.Drawing.Point(224, 42);
            this.lblOrderStatus.Name = "lblOrderStatus";
            this.lblOrderStatus.Required = false;
            this.lblOrderStatus.Size = new System.Drawing.Size(69, 13);
            this.lblOrderStatus.TabIndex = 9;
            this.lblOrderStatus.Text = "Order Status:";
            // 
            // dteEntryDate
            // 
            this.dteEntryDate.AssociatedLabel = null;
            this.dteEntryDate.BindableValue = new System.DateTime(2006, 4, 8, 0, 0, 0, 0);
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteEntryDate)).DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteEntryDate)).DropDownCalendar.Name = "";
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteEntryDate)).DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteEntryDate)).DropDownCalendar.TabIndex = 0;
            this.dteEntryDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteEntryDate.IsDirty = false;
            this.dteEntryDate.Location = new System.Drawing.Point(114, 15);
            this.dteEntryDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEntryDate.Name = "dteEntryDate";
            this.dteEntryDate.Nullable = true;
            this.dteEntryDate.Required = false;
            this.dteEntryDate.Size = new System.Drawing.Size(88, 20);
            this.dteEntryDate.TabIndex = 8;
            this.dteEntryDate.Value = new System.DateTime(2006, 4, 8, 0, 0, 0, 0);
            // 
            // dteProcessDate
            // 
            this.dteProcessDate.AssociatedLabel = null;
            this.dteProcessDate.BindableValue = new System.DateTime(2006, 4, 8, 0, 0, 0, 0);
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteProcessDate)).DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteProcessDate)).DropDownCalendar.Name = "";
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteProcessDate)).DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            ((Janus.Windows.CalendarCombo.CalendarCombo)(this.dteProcessDate)).DropDownCalendar.TabIndex = 0;
            this.dteProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteProcessDate.IsDirty = false;
            this.dteProcessDate.Location = new System.Drawing.Point(114, 40);
            this.dteProcessDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteProcessDate.Name = "dteProcessDate";
            this.dteProcessDate.Nullable = true;
            this.dteProcessDate.Required = false;
            this.dteProcessDate.Size = new System.Drawing.Size(88, 20);
            this.dteProcessDate.TabIndex = 7;
            this.dteProcessDate.Value = new System.DateTime(2006, 4, 8, 0, 0, 0, 0);
            // 
            // cboOrderType
            // 
            this.cboOrderType.AssociatedLabel = null;
            this.cboOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderType.FormattingEnabled = true;
            this.cboOrderType.IsDirty = false;
            this.cboOrderType.Location = new System.Drawing.Point(298, 13);
            this.cboOrderType.Name = "cboOrderType";
            this.cboOrderType.Required = false;
            this.cboOrderType.Size = new System.Drawing.Size(143, 21);
            this.cboOrderType.TabIndex = 5;
            // 
            // lblOrderType
            // 
            this.lblOrderType.AssociatedLabel = null;
            this.lblOrderType.AutoSize = true;
            this.lblOrderType.IsDataLabel = false;
            this.lblOrderType.Location = new System.Drawing.Point(224, 18);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Required = false;
            this.lblOrderType.Size = new System.Drawing.Size(63, 13);
            this.lblOrderType.TabIndex = 4;
            this.lblOrderType.Text = "Order Type:";
            // 
            // lblProcessDate
            // 
            this.lblProcessDate.AssociatedLabel = null;
            this.lblProcessDate.AutoSize = true;
            this.lblProcessDate.IsDataLabel = false;
            this.lblProcessDate.Location = new System.Drawing.Point(20, 42);
            this.lblProcessDate.Name = "lblProcessDate";
            this.lblProcessDate.Required = false;
            this.lblProcessDate.Size = new System.Drawing.Size(88, 13);
            this.lblProcessDate.TabIndex = 3;
            this.lblProcessDate.Text = "Processing Date:";
            // 
            // nlblEntryDate
            // 
            this.nlblEntryDate.AssociatedLabel = null;
            this.nlblEntryDate.AutoSize = true;
            this.nlblEntryDate.IsDataLabel = false;
            this.nlblEntryDate.Location = new System.Drawing.Point(20, 18);
            this.nlblEntryDate.Name = "nlblEntryDate";
            this.nlblEntryDate.Required = false;
            this.nlblEntryDate.Size = new System.Drawing.Size(60, 13);
            this.nlblEntryDate.TabIndex = 2;
            this.nlblEntryDate.Text = "Entry Date:";
            // 
            // btnClear
            // 
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(679, 37);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(85, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "&Clear Criteria";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AssociatedLabel = null;
            this.btnSearch.AssociatedMenuName = null;
            this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(679, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Required = false;
            this.btnSearch.Size = new System.Drawing.Size(85, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.grdOrders);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(4, 97);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(777, 349);
            this.nGroupBox1.TabIndex = 2;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Orders:";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // grdOrders
            // 
            this.grdOrders.AllowCellNavigation = false;
            this.grdOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdOrders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdOrders.DataRowTemplate = this.dataRowTemplate1;
            this.grdOrders.FixedColumnSplitter.Visible = false;
            this.grdOrders.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdOrders.Location = new System.Drawing.Point(7, 19);
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.ReadOnly = true;
            this.grdOrders.RowSelectorPane.Visible = false;
            this.grdOrders.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdOrders.Size = new System.Drawing.Size(764, 324);
            this.grdOrders.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(692, 452);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkUnapprovedOnly
            // 
            this.chkUnapprovedOnly.AssociatedLabel = null;
            this.chkUnapprovedOnly.AutoSize = true;
            this.chkUnapprovedOnly.IsDirty = false;
            this.chkUnapprovedOnly.Location = new System.Drawing.Point(478, 17);
            this.chkUnapprovedOnly.Name = "chkUnapprovedOnly";
            this.chkUnapprovedOnly.Required = false;
            this.chkUnapprovedOnly.Size = new System.Drawing.Size(173, 17);
            this.chkUnapprovedOnly.TabIndex = 15;
            this.chkUnapprovedOnly.Text = "Show Only Unapproved Orders";
            this.chkUnapprovedOnly.UseVisualStyleBackColor = true;
            // 
            // chkVerbalOrder
            // 
            this.chkVerbalOrder.AssociatedLabel = null;
            this.chkVerbalOrder.AutoSize = true;
            this.chkVerbalOrder.IsDirty = false;
            this.chkVerbalOrder.Location = new System.Drawing.Point(478, 40);
            this.chkVerbalOrder.Name = "chkVerbalOrder";
            this.chkVerbalOrder.Required = false;
            this.chkVerbalOrder.Size = new System.Drawing.Size(173, 17);
            this.chkVerbalOrder.TabIndex = 16;
            this.chkVerbalOrder.Text = "Show Only Verbal Orders";
            this.chkVerbalOrder.UseVisualStyleBackColor = true;
            // 
            // PrintOrders
            // 
            this.Name = CLASS_NAME;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.nGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The arguments are not read. Setup runs in a fixed order: code tables, grid columns,
        /// combos, icons, print button state, then Show.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // The method name recorded in the call stack or in the wrapped exception. Most methods
            // below keep their own copy under the same local name.
            string CALLED_METHOD = "Display";
            try
            {
                // The code tables must be set before FillCombos, which binds both combos from
                // them.
                ctCodeTable = ((App)MainSDIForm.appObject).CodeTables;
                // The panel stays hidden while the grid and combos are built. It is shown again in
                // finally, even when setup throws.
                pnlMain.Visible = false;
                // Lays out the columns before any data source exists. BindGrid calls InitGrid
                // again after each search, so both layouts come from the same code.
                InitGrid();
                FillCombos();
                // These icons from the resource manager replace the images the designer loaded for
                // the four toolstrip buttons.
                btnPrintLabel.Image = ResourceManagment.GetIcon("Print_Label").ToBitmap();
                btnPrintLabels.Image = ResourceManagment.GetIcon("Print_All_Labels").ToBitmap();
                btnPrintOrder.Image = ResourceManagment.GetIcon("Print_Order").ToBitmap();
                btnPrintOrders.Image = ResourceManagment.GetIcon("Print_All_Orders").ToBitmap();

                // No data source is bound yet, so the grid has no rows here and all four print
                // buttons start disabled.
                if (grdOrders.DataRows.Count == 0)
                {
                    btnPrintLabel.Enabled = false;
                    btnPrintLabels.Enabled = false;
                    btnPrintOrder.Enabled = false;
                    btnPrintOrders.Enabled = false;
                }
                else
                {
                    btnPrintLabel.Enabled = true;
                    btnPrintLabels.Enabled = true;
                    btnPrintOrder.Enabled = true;
                    btnPrintOrders.Enabled = true;
                }
                // Show runs inside the try, so a failure while showing is wrapped like any setup
                // failure, and the panel is still made visible afterwards.
                base.Show();
            }
            catch (TortaraException e)
            {
                // Framework exceptions get this frame pushed and travel up. SQL and other
                // exceptions are wrapped once, so callers see only TortaraException.
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Adds ten data-bound columns and sets each one's title, visibility, display position and,
        /// for most visible columns, a width. It is called once from Display and again from
        /// BindGrid after the grid is cleared, so every bind starts from this layout.
        /// </summary>
        private void InitGrid()
        {
            string CALLED_METHOD = "InitGrid";
            try
            {
                // BeginInit/EndInit batch the column changes into one layout pass.
                grdOrders.BeginInit();
                // These names are also the cell keys that other methods read: Cells["id"] for
                // printing, and Cells["patient_id"], Cells["id"] and Cells["order_type_id"] for
                // the double-click dialog. Renaming a column here breaks those reads.
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("id"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("order_type_id"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("order_type_desc"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("order_status_id"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("order_status_desc"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("patient_id"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("display_id"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("entry_date"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("process_date"));
                grdOrders.Columns.Add(new Xceed.Grid.DataBoundColumn("reason"));
                // Column indexes follow Add order. VisibleIndex sets the display order: Patient
                // ID, Entered On, Order Type, Processing Date, Order Status, Reason For Order. The
                // hidden id columns still feed printing and the double-click dialog.
                grdOrders.Columns[0].Visible = false;
                grdOrders.Columns[0].Title = "ID";
                grdOrders.Columns[0].VisibleIndex = 0;
                grdOrders.Columns[1].Visible = false;
                grdOrders.Columns[1].Title = "Order Type ID";
                grdOrders.Columns[1].VisibleIndex = 0;
                grdOrders.Columns[2].Visible = true;
                grdOrders.Columns[2].Title = "Order Type";
                grdOrders.Columns[2].VisibleIndex = 3;
                // Widths are set only on visible columns. Order Status is the one visible column
                // that gets no width here and keeps the grid's default.
                grdOrders.Columns[2].Width = 115;
                grdOrders.Columns[3].Visible = false;
                grdOrders.Columns[3].Title = "Order Status id";
                grdOrders.Columns[3].VisibleIndex = 0;
                grdOrders.Columns[4].Visible = true;
                grdOrders.Columns[4].Title = "Order Status";
                grdOrders.Columns[4].VisibleIndex = 5;
                grdOrders.Columns[5].Visible = false;
                grdOrders.Columns[5].Title = "Patient ID";
                grdOrders.Columns[5].VisibleIndex = 1;
                grdOrders.Columns[6].Visible = true;
                grdOrders.Columns[6].Title = "Patient ID";
                grdOrders.Columns[6].VisibleIndex = 0;
                grdOrders.Columns[6].Width = 100;
                grdOrders.Columns[7].Visible = true;
                grdOrders.Columns[7].Title = "Entered On";
                grdOrders.Columns[7].VisibleIndex = 2;
                grdOrders.Columns[7].Width = 80;
                grdOrders.Columns[8].Visible = true;
                grdOrders.Columns[8].Title = "Processing Date";
                grdOrders.Columns[8].VisibleIndex = 4;
                grdOrders.Columns[8].Width = 90;
                grdOrders.Columns[9].Visible = true;
                grdOrders.Columns[9].Title = "Reason For Order";
                grdOrders.Columns[9].VisibleIndex = 6;
                grdOrders.Columns[9].Width = 255;
                grdOrders.EndInit();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
        }

        /// <summary>
        /// Sets the starting criteria: empty dates and the first entry in each combo. The combo
        /// items stay bound after this, and ClearCriteria only moves the selection back.
        /// </summary>
        private void FillCombos()
        {
            string CALLED_METHOD = "FillCombos";
            try
            {
                // Nulling the dates overrides the designer's fixed dates, so the first search has
                // no date filter.
                dteProcessDate.BindableValue = null;
                dteEntryDate.BindableValue = null;
                // Order Type code table = 65
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboOrderType, 65, true, false);
                // Order Status code table = 26
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboOrderStatus, 26, true, false);
                // Index 0 is the entry selected by default. ClearCriteria resets to the same
                // index.
                cboOrderType.SelectedIndex = 0;
                cboOrderStatus.SelectedIndex = 0;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
        }

        /// <summary>
        /// Builds six input parameters in a fixed order: entry date, processing date, order type,
        /// order status, unapproved flag, verbal flag. It stores the returned DataSet in _dsOrders
        /// and leaves the grid alone, so BindGrid must follow. For example, an entry date with no
        /// processing date, type 7, status -1 and only the verbal box checked sends the date, null,
        /// 7, null, false, true.
        /// </summary>
        private void RetrieveData()
        {
            string CALLED_METHOD = "RetrieveData";
            try
            {
                ArrayList arrayParameters = new ArrayList();

                // An empty nullable calendar reports DBNull. The parameter is then sent as null
                // rather than a date.
                if (dteEntryDate.BindableValue == System.DBNull.Value)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@entryDate", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@entryDate", SqlDbType.DateTime, 4, ParameterDirection.Input, Convert.ToDateTime(dteEntryDate.BindableValue)));
                }
                if (dteProcessDate.BindableValue == System.DBNull.Value)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@processDate", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@processDate", SqlDbType.DateTime, 4, ParameterDirection.Input, Convert.ToDateTime(dteProcessDate.BindableValue)));
                }
                // -1 is the combo value treated as no order-type filter, and it is sent as null.
                // Any other value is sent as the type id.
                if (Convert.ToInt32(cboOrderType.SelectedValue) == -1)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@orderTypeId", SqlDbType.Int, 0, ParameterDirection.Input, null));
                }
                else
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0. With nothing selected,
                    // the value sent is therefore 0, not null.
                    arrayParameters.Add(CommonMethods.CreateParamObject("@orderTypeId", SqlDbType.Int, 0, ParameterDirection.Input, Convert.ToInt32(cboOrderType.SelectedValue)));
                }

                // Same rule for status: -1 means no status filter and is sent as null.
                if (Convert.ToInt32(cboOrderStatus.SelectedValue) == -1)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@orderStatusId", SqlDbType.Int, 0, ParameterDirection.Input, null));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@orderStatusId", SqlDbType.Int, 0, ParameterDirection.Input, Convert.ToInt32(cboOrderStatus.SelectedValue)));
                }
                // Both flags are always sent as bits; false is passed as false, not null.
                arrayParameters.Add(CommonMethods.CreateParamObject("@unapprovedOnly", SqlDbType.Bit, 0, ParameterDirection.Input, chkUnapprovedOnly.Checked));
                arrayParameters.Add(CommonMethods.CreateParamObject("@verbalOrder", SqlDbType.Bit, 0, ParameterDirection.Input, chkVerbalOrder.Checked));
                // The call runs on a pool thread and this thread blocks on Result. The await then
                // resumes without needing the blocked UI thread. Any failure arrives wrapped in an
                // AggregateException and lands in the general catch below.
                _dsOrders = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("ord_retrieve_print_orders_p", false, arrayParameters)).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
        }

        /// <summary>
        /// Rebuilds the grid from _dsOrders. It clears the grid, re-adds the columns, binds the
        /// first table, adds a header row and attaches a double-click handler to each row. If the
        /// result has no tables, the Tables[0] lookup throws and the Search handler shows it as a
        /// general error.
        /// </summary>
        private void BindGrid()
        {
            string CALLED_METHOD = "BindGrid";
            try
            {
                // Clear removes the columns and the header row, so InitGrid and the new
                // ColumnManagerRow rebuild the layout before rebinding. Without them the rebound
                // grid has no titles, widths or hidden columns.
                grdOrders.Clear();
                InitGrid();
                grdOrders.BeginInit();
                grdOrders.DataBindings.Clear();
                // Only the first table of the result is shown. Its column names must match the
                // DataBoundColumn names in InitGrid.
                grdOrders.DataSource = _dsOrders.Tables[0];
                grdOrders.FixedHeaderRows.Add(new Xceed.Grid.ColumnManagerRow());
                grdOrders.EndInit();
                // Rebinding creates new row objects, so the double-click handler is attached again
                // after every search. Rows from earlier binds are gone with their handlers.
                for (int i = 0; i < grdOrders.DataRows.Count; i++)
                {
                    ((Xceed.Grid.VisualGridElement)grdOrders.DataRows[i]).DoubleClick += new EventHandler(PrintOrders_DoubleClick);
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
        }

        /// <summary>
        /// Opens the order document as a dialog for the current grid row. With no current row, the
        /// cast gives null, the Cells lookup throws, and the error is shown instead of the dialog.
        /// </summary>
        private void PrintOrders_DoubleClick(object sender, EventArgs e)
        {
            string CALLED_METHOD = "PrintOrders_DoubleClick";
            try
            {
                // The dialog receives patient_id, id, the constant 1 and order_type_id, in that
                // order. It reads CurrentRow, not the sender row.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new object[] { ((Xceed.Grid.DataRow)grdOrders.CurrentRow).Cells["patient_id"].Value, ((Xceed.Grid.DataRow)grdOrders.CurrentRow).Cells["id"].Value, 1, ((Xceed.Grid.DataRow)grdOrders.CurrentRow).Cells["order_type_id"].Value });
            }
            catch (TortaraException ne)
            {
                // Event handlers show the error instead of rethrowing, so a failure never escapes
                // the UI event.
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }

        /// <summary>
        /// Clearing the grid first leaves zero rows, so the check below always disables the print
        /// buttons.
        /// </summary>
        private void ClearCriteria()
        {
            string CALLED_METHOD = "ClearCriteria";
            try
            {
                // Only the grid display and the criteria are reset. _dsOrders keeps the last
                // result, and nothing is fetched until the next search.
                grdOrders.DataBindings.Clear();
                grdOrders.Clear();
                dteProcessDate.BindableValue = null;
                dteEntryDate.BindableValue = null;
                cboOrderType.SelectedIndex = 0;
                cboOrderStatus.SelectedIndex = 0;
                // Both flags go back to unchecked, so the next search sends false for each.
                chkUnapprovedOnly.Checked = false;
                chkVerbalOrder.Checked = false;
                if (grdOrders.DataRows.Count == 0)
                {
                    btnPrintLabel.Enabled = false;
                    btnPrintLabels.Enabled = false;
                    btnPrintOrder.Enabled = false;
                    btnPrintOrders.Enabled = false;
                }
                else
                {
                    btnPrintLabel.Enabled = true;
                    btnPrintLabels.Enabled = true;
                    btnPrintOrder.Enabled = true;
                    btnPrintOrders.Enabled = true;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
        }

        private void nButton3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the date range, fetches and rebinds, then sets the print buttons from the new row
        /// count. For example, an entry date one day after the processing date shows the message
        /// and keeps the old rows. An entry date with no processing date skips the check and
        /// searches.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string CALLED_METHOD = "btnSearch_Click";
            try
            {
                // The wait cursor is restored in finally on every path.
                this.Cursor = Cursors.WaitCursor;
                // The entry date is compared with the processing date only when both are set. If
                // it is later, nothing is retrieved and the previous results stay.
                if ((dteEntryDate.BindableValue != System.DBNull.Value) && (dteProcessDate.BindableValue != System.DBNull.Value))
                {
                    // Equal dates pass, because only an entry date strictly later than the
                    // processing date is rejected.
                    if (Convert.ToDateTime(dteEntryDate.BindableValue) > Convert.ToDateTime(dteProcessDate.BindableValue))
                    {
                        MessageBox.Show("Entry date must be less than or equal to the process date");
                    }
                    else
                    {
                        // RetrieveData runs before BindGrid because BindGrid reads the _dsOrders
                        // it stores. If RetrieveData throws, BindGrid is skipped and the grid
                        // keeps its previous rows.
                        RetrieveData();
                        BindGrid();
                    }
                }
                else
                {
                    RetrieveData();
                    BindGrid();
                }
                // Buttons follow the current row count, including after a rejected date range, so
                // they reflect whatever the grid still shows.
                if (grdOrders.DataRows.Count == 0)
                {
                    btnPrintLabel.Enabled = false;
                    btnPrintLabels.Enabled = false;
                    btnPrintOrder.Enabled = false;
                    btnPrintOrders.Enabled = false;
                }
                else
                {
                    btnPrintLabel.Enabled = true;
                    btnPrintLabels.Enabled = true;
                    btnPrintOrder.Enabled = true;
                    btnPrintOrders.Enabled = true;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Failures in ClearCriteria arrive as TortaraException with its frame already pushed. This
        /// handler adds its own frame and shows the error.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            string CALLED_METHOD = "btnClear_Click";
            try
            {
                ClearCriteria();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string CALLED_METHOD = "btnClose_Click";
            try
            {
                // Close takes the form's Tag as a string. If Tag is null the call throws, and the
                // error is shown by the general catch.
                this.Close(Tag.ToString());
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }

        /// <summary>
        /// Prints one order for the current row at once, with no confirmation, unlike Print All
        /// Labels.
        /// </summary>
        private void btnPrintOrder_Click(object sender, System.EventArgs e)
        {
            string CALLED_METHOD = "btnPrintOrder_Click";
            try
            {
                // Prints the current row. With no rows enabled this is never reached from the
                // button, since it is disabled.
                int orderID = Convert.ToInt32(((Xceed.Grid.DataRow)grdOrders.CurrentRow).Cells["id"].Value);
                // The order report id is also used by Print All Orders; change both together.
                PrintOrder(orderID, 30);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }

        /// <summary>
        /// Builds the parameter list from the site's global parameters for the report, followed by
        /// eight dynamic parameters, then prints through a selector. It runs once per order, so
        /// Print All Orders fetches the global parameters again for every row.
        /// </summary>
        private void PrintOrder(int orderID, int reportID)
        {
            String CALLED_METHOD = "PrintOrder";
            try
            {
                List<ReportParameterInfo> reportParameterInfos = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID, "");

                //Add any 'dynamic' paramaters... since we are dealing with a 'tag info' report
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{1}", null, reportParameterInfos.Count + 1));
                // Each dynamic parameter takes position Count + 1 at the moment it is added, so
                // they follow the global parameters in Add order. With 4 global parameters,
                // dynamicParam1 gets 5 and dynamicParam5 (the order id) gets 9. Reordering these
                // lines moves the order id to another slot.
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{2}", null, reportParameterInfos.Count + 1));
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{3}", null, reportParameterInfos.Count + 1));
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{4}", null, reportParameterInfos.Count + 1));
                // Only the fifth dynamic slot carries the order id; the others are sent as null,
                // and the eighth as false.
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{5}", orderID, reportParameterInfos.Count + 1));
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{6}", null, reportParameterInfos.Count + 1));
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{7}", null, reportParameterInfos.Count + 1));
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{8}", false, reportParameterInfos.Count + 1));

                // The PDF preference is read on every call, so a change takes effect on the next
                // print. The selector is disposed as soon as Print returns.
                using (PrintReportSelector prs = new PrintReportSelector(MainSDIForm, ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3, reportParameterInfos))
                {
                    // Print runs inside the using block. If it throws, the selector is still
                    // disposed before the exception reaches the catches below.
                    prs.Print();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
        }

        private void getReportDefinition(int reportID)
        {
            string CALLED_METHOD = "getReportDefinition";
            try
            {
                _reportDefinition = new DataSet();
                _reportDefinition = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, reportID, false)).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex);
            }
        }

        /// <summary>
        /// Sends every grid row through PrintOrder with the same report id as Print Order. Unlike
        /// Print All Labels, it asks nothing before it starts.
        /// </summary>
        private void btnPrintOrders_Click(object sender, System.EventArgs e)
        {
            string CALLED_METHOD = "btnPrintOrders_Click";
            try
            {
                // Orders print one by one, with no confirmation. An exception stops the loop:
                // earlier orders are already printed and later ones are skipped.
                for (int i = 0; i < grdOrders.DataRows.Count; i++)
                {
                    int orderID = Convert.ToInt32(((Xceed.Grid.DataRow)grdOrders.DataRows[i]).Cells["id"].Value);
                    PrintOrder(orderID, 30);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }

        /// <summary>
        /// Prints the label for the current row. With no current row, the cast gives null, the
        /// Cells lookup throws, and the general catch shows the error.
        /// </summary>
        private void btnPrintLabel_Click(object sender, EventArgs e)
        {
            string CALLED_METHOD = "btnPrintLabel_Click";
            try
            {
                // The label report id is also used by Print All Labels; change both together.
                PrintLabel(Convert.ToInt32(((Xceed.Grid.DataRow)this.grdOrders.CurrentRow).Cells["id"].Value), 219);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }

        /// <summary>
        /// Prints one order's label from the site's global parameters for the report plus the order
        /// id as the only dynamic parameter. It is public and used by both label buttons. Failures
        /// are rethrown as TortaraException for the caller to show.
        /// </summary>
        public void PrintLabel(int orderID, int reportID)
        {
            string CALLED_METHOD = "PrintLabel()";
            try
            {
                // The cursor is reset in finally. When labels are printed in a loop, it goes back
                // to default between labels.
                this.Cursor = Cursors.WaitCursor;

                // The label report takes the order id in its first dynamic slot, right after the
                // global parameters. With 3 global parameters it sits at position 4.
                List<ReportParameterInfo> reportParameterInfos = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID, "");
                //Add any 'dynamic' paramaters... since we are dealing with a 'tag info' report
                reportParameterInfos.Add(new ReportParameterInfo($"dynamicParam{1}", orderID, reportParameterInfos.Count + 1));

                // Disposed right after printing, so each label gets its own selector.
                using (PrintReportSelector prs = new PrintReportSelector(MainSDIForm, ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 6, reportParameterInfos))
                {
                    prs.Print();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                throw e;
            }
            catch (SqlException se)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// For example, with 12 rows the prompt says 12 order labels, and Yes prints 12 labels in
        /// grid order. Each label goes through PrintLabel with the same report id as Print Label,
        /// so each one gets its own selector and parameter fetch.
        /// </summary>
        private void btnPrintLabels_Click(object sender, System.EventArgs e)
        {
            string CALLED_METHOD = "btnPrintLabels_Click";
            try
            {
                // The count shown is the row count at the moment of asking. Nothing prints unless
                // the user answers Yes.
                if (MessageBox.Show("You are about to print " + grdOrders.DataRows.Count.ToString() + " order labels.  Are you sure this is correct?", "Print All?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // A failure on one label stops the rest. Labels before it have already been
                    // sent.
                    for (int i = 0; i < grdOrders.DataRows.Count; i++)
                    {
                        int orderID = Convert.ToInt32(((Xceed.Grid.DataRow)grdOrders.DataRows[i]).Cells["id"].Value);
                        PrintLabel(orderID, 219);
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CALLED_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraDataAccessError, CLASS_NAME, CALLED_METHOD, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(CommonStringResources.MsgTortaraGeneralError, CLASS_NAME, CALLED_METHOD, ex));
            }
        }
    }
}
