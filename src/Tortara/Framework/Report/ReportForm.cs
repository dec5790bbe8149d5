/*
 * Lets a user pick a report definition from a grid limited by category and by a title filter, fill
 * in that report's criteria, and run it as a preview, a PDF, an HTML view, a saved PDF, Excel or
 * CSV file, or a print job. Display runs setup in order: InitForm builds 13 criteria panels,
 * FillCombos fills the category and clinic pickers, and InitGrid, RetrieveData and BindGrid bind
 * the report table to the currency manager cm. From then on, cm's current row is the selected
 * report for every action. Each report change reloads the report's parameter definitions into
 * parameters and rebuilds controlArray from them through AddControl. Every run path turns the
 * controls back into values with CreateReportParams. PrepareViewReport adds a patient lookup and
 * remote-clinic settings on top.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Keyoti.RapidSpell;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Azure.TelemetryTracking;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;
using Xceed.Grid;
using Xceed.Utils.Collections;
using DataRow = System.Data.DataRow;
using Parameters = Tortara.Framework.Common.Parameters;
using Preference = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preference;

#endregion

namespace Tortara.Framework.Report;

/// <summary>
/// Keeps the current report's criteria controls in three parallel arrays indexed by a parameter's
/// Location. panelArray and labelArray are built once by CreatePanels and reused. controlArray is
/// replaced on every report change, so readers such as ClearCriteria must expect null in unused
/// slots.
/// </summary>
public class ReportForm : SdiChildDoc
{
    #region gridColumn enum

    /// <summary>
    /// Names the columns of the report definition table by position. InitGrid and BindGrid set grid
    /// columns by these values. The run paths read drv.Row[8], [19], [20], [21] and [22] by the
    /// same order, giving report type, interactive, signable, document subtype ID and subtype
    /// description. A column added or moved in the retrieved table shifts every such index.
    /// </summary>
    private enum gridColumn
    {
        colReportID,
        colReportTitle,
        colReportDescription,
        colReportAssemblyName,
        colProcName,
        colDefaultSortByValue,
        colDefaultOrder,
        colSignatureCount,
        colReportType,
        colTopMargin,
        colBottomMargin,
        colLeftMargin,
        colRightMargin,
        colPageWidth,
        colPageHeight,
        colLandscape,
        colShowCriteria,
        colPartialHelpURL,
        colFeatureType,
        colInteractive,
        colSignable,
        colDocumentSubtypeId,
        colDocumentSubtypeDescription,
        /// <summary>
        /// colSchedulable is the 24th member, which matches gridColumnCount in InitGrid. It is
        /// given only a visibility setting, so its label, index and width keep their default
        /// values.
        /// </summary>
        colSchedulable
    }

    #endregion
    #region auto-generated Designer stuff

    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private IContainer? components;
    /// <summary>
    /// Caps the criteria slots. CreatePanels builds 13 panels: Locations 0 to 5 go in the left
    /// column and 6 to 12 in the right. A parameter whose Location is 13 or more indexes past every
    /// array in AddControl, and the resulting exception is wrapped as a TortaraException.
    /// </summary>
    private const int MAX_CONTROLS = 13;
    private Xceed.Grid.DataRow? dataRow1;
    private Xceed.Grid.DataRow? dataRowTemplate1;
    /// <summary>
    /// Read from the DefaultPatientIDInReports preference in Display. CheckPatientPreference uses
    /// it to tick chkDefaultPatientID.
    /// </summary>
    private bool defaultPatientCheckbox;
    private NGroupBox? grpCriteria;
    private NGroupBox? grpDescription;
    private NGroupBox? grpReport;
    /// <summary>
    /// Set by InitGrid. The category combo handler does nothing until this is true, so a
    /// SelectedIndexChanged raised while FillCombos binds the combo cannot start a reload before
    /// the grid columns exist.
    /// </summary>
    private bool gridSet;
    protected NLabel lblRequired;
    private NPanel? pnlBottom;
    private NPanel? pnlCriteria;
    private NPanel? pnlGrid;
    private NPanel? pnlLeft;
    private NPanel? pnlMain;
    private NPanel? pnlRight;
    private NPanel? pnlTop;

    #region Parameter Control stuff

    /// <summary>
    /// True only while the current report has a text-box parameter labelled exactly "Patient ID:".
    /// AddControl resets it on every rebuild, and PrepareViewReport copies it into ReportInfo.
    /// </summary>
    private bool patientReport;
    /// <summary>
    /// Index of the Patient ID value in the list CreateReportParams returns. That list holds the
    /// global parameters first and the dynamic ones after them.
    /// </summary>
    private int patientIdParameterPosition;
    /// <summary>
    /// The waiting box made by StartWaitPopup. It stays null until the first PDF, HTML or save run.
    /// Each run's finally block closes it when it is still open, and IsDisposed tells an old,
    /// closed box from a live one.
    /// </summary>
    private BaseWaitingForm wait;
    private const string CLASS_NAME = "ReportForm";
    private int gridColumnCount;
    /// <summary>
    /// Currency manager over the report table. Its Current row is the report that every view, save
    /// and print action uses.
    /// </summary>
    private CurrencyManager? cm;
    /// <summary>
    /// Report definitions for the selected category. Rows the user may not access, or whose status
    /// is hidden, are deleted in RetrieveData. Rows.Count still counts rows that Delete only
    /// marked, which is why PrintAllReports checks RowState.
    /// </summary>
    private DataSet? dataSet;
    private ColumnInfo[] gridColumnInfo;
    private int dynamicControlCount = 12;
    /// <summary>
    /// Parameter definitions of the current report, loaded in GetCriteriaDetails. AddControl,
    /// GetReportCriteria and CreateStoredProcedureParam all read it and must see the same set that
    /// built controlArray.
    /// </summary>
    private Parameters? parameters;
    private Image ReportImage;
    /// <summary>
    /// One entry per criteria slot, indexed by parameter Location. ClearPanels swaps in a new empty
    /// array, so a slot no parameter uses stays null.
    /// </summary>
    private Control[] controlArray = new Control[MAX_CONTROLS];
    /// <summary>
    /// Makes grdReports_CurrentRowChanged select the first row only once per load. A category
    /// change sets it back to false.
    /// </summary>
    private bool setCurrencyManagerPositionChangedEvent;
    /// <summary>
    /// Thirteen panels stacked in pnlLeft and pnlRight. Each holds one label and, once AddControl
    /// runs, one criteria control.
    /// </summary>
    private NPanel?[] panelArray = new NPanel[MAX_CONTROLS];
    private NLabel[] labelArray = new NLabel[MAX_CONTROLS];
    private DataSet? dsReport;
    /// <summary>
    /// Result of the last ValidateDetails run: true when a required criteria field was left empty.
    /// </summary>
    private bool requiredFieldIsNull;
    /// <summary>
    /// Built by GetReportCriteria as "Criteria:  " followed by "label value; " for each shown
    /// criterion, for example "Criteria:  Patient ID: 1234; Active: True; ". CreateReportParams
    /// passes it to the global parameters and to the report header.
    /// </summary>
    private string reportCriteria = "";
    private bool eventSet;
    /// <summary>
    /// Left edge for criteria labels. AddControl moves each shown label here, so with lblWidth 130
    /// a label spans x 10 to 140, just short of the controls at 150.
    /// </summary>
    private const int xLabelLocation = 10;
    /// <summary>
    /// Left edge of every criteria control inside its panel.
    /// </summary>
    private const int xControlLocation = 150;
    private const int lblHeight = 16;
    private const int lblWidth = 130;
    private ColumnManagerRow columnManagerRow3;
    private VisualGridElementStyle visualGridElementStyle1;
    private VisualGridElementStyle visualGridElementStyle2;
    private VisualGridElementStyle visualGridElementStyle3;
    private VisualGridElementStyle visualGridElementStyle4;
    private const int marginHeight = 7;
    private const int margin = 25;
    /// <summary>
    /// Number of checked items in the checked list box read most recently. GetReportCriteria and
    /// CreateStoredProcedureParam both set it and use it to spot the last item, which gets no
    /// separator.
    /// </summary>
    private int maxItems;
    private bool ignoreDefault;
    private bool setMax;
    private VisualGridElementStyle visualGridElementStyle5;
    private VisualGridElementStyle visualGridElementStyle6;
    private ToolStrip toolStrip1;
    private ToolStripComboBox? nStandardCombo_ReportCategory;
    private ToolStripLabel tslblReportCategory;
    /// <summary>
    /// Number of global report parameters that come before the dynamic ones. The dynamic values get
    /// sequence numbers starting at this plus one, and the Patient ID position is counted from it.
    /// </summary>
    private int _globalReportParameterOffset = 28;
    private NCheckBox chkDefaultPatientID;
    private NButton btnRunAllReports;
    /// <summary>
    /// Code-table helper created in InitForm. FillCombos uses it, so InitForm must run first.
    /// </summary>
    private CodeTable? ctCodeTables;
    private DataSet? _dsReportClinicParams;
    private NStandardCombo? cboClinicSelection;
    private NLabel? lblClinicSelection;
    /// <summary>
    /// Shown by cm_PositionChanged when the selected report's item status is disabled, and hidden
    /// again for other reports.
    /// </summary>
    protected NLabel? lblUpsellItem;

    #endregion
    private NPanel? pnlGrd;
    private NGrid? grdReports;
    private ColumnManagerRow columnManagerRow1;
    private NPanel? pnlFilter;
    private NSimpleTextBox? txtFilter;
    private NLabel? lblFilter;
    private ToolStrip toolStrip2;
    private ToolStripButton? btnClose;
    private ToolStrip toolStrip3;
    private ToolStripSplitButton btnSave;
    private ToolStripMenuItem saveExcelToolStripMenuItem;
    private ToolStripMenuItem saveCSVToolStripMenuItem;
    private ToolStripMenuItem savePDFToolStripMenuItem;
    private ToolStripSplitButton btnPrint;
    private ToolStripMenuItem printPdfToolStripMenuItem;
    private ToolStripSplitButton btnViewReport;
    private ToolStripMenuItem viewPDFToolStripMenuItem;
    private ToolStripButton? btnClear;
    private ToolStripButton? btnHelp;
    private DataSet? _dsReportSignatureParams;
    private ToolStripMenuItem printReportToolStripMenuItem;
    private ToolStripMenuItem viewReportToolStripMenuItem;
    private ToolStripMenuItem viewHTMLToolStripMenuItem;
    private NLabel? lblDescription;
    private NPictureBox? pbSampleReport;

    #endregion auto-generated Designer stuff

    public ReportForm()
    {
        InitializeComponent();
        ignoreDefault = false;
        setMax = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed layout. The top strip holds the category combo, Print All, the
    /// default-patient checkbox and the remote clinic combo. Below it, the filter box and report
    /// grid sit beside a description and sample picture, and under them a criteria group split into
    /// left and right panels. At the bottom, a right-to-left tool strip holds the Close, Save,
    /// Print, View, Clear and Help buttons. The View HTML item, lblRequired and lblUpsellItem all
    /// start hidden.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportForm));
        dataRow1 = new Xceed.Grid.DataRow();
        visualGridElementStyle5 = new VisualGridElementStyle();
        visualGridElementStyle6 = new VisualGridElementStyle();
        columnManagerRow3 = new ColumnManagerRow();
        visualGridElementStyle1 = new VisualGridElementStyle();
        visualGridElementStyle2 = new VisualGridElementStyle();
        visualGridElementStyle3 = new VisualGridElementStyle();
        visualGridElementStyle4 = new VisualGridElementStyle();
        grpReport = new NGroupBox();
        pnlGrd = new NPanel();
        grdReports = new NGrid();
        dataRowTemplate1 = new Xceed.Grid.DataRow();
        columnManagerRow1 = new ColumnManagerRow();
        pnlFilter = new NPanel();
        txtFilter = new NSimpleTextBox();
        lblFilter = new NLabel();
        grpCriteria = new NGroupBox();
        pnlMain = new NPanel();
        pnlRight = new NPanel();
        pnlLeft = new NPanel();
        pnlBottom = new NPanel();
        lblRequired = new NLabel();
        toolStrip2 = new ToolStrip();
        btnClose = new ToolStripButton();
        btnSave = new ToolStripSplitButton();
        savePDFToolStripMenuItem = new ToolStripMenuItem();
        saveCSVToolStripMenuItem = new ToolStripMenuItem();
        saveExcelToolStripMenuItem = new ToolStripMenuItem();
        btnPrint = new ToolStripSplitButton();
        printReportToolStripMenuItem = new ToolStripMenuItem();
        printPdfToolStripMenuItem = new ToolStripMenuItem();
        btnViewReport = new ToolStripSplitButton();
        viewReportToolStripMenuItem = new ToolStripMenuItem();
        viewPDFToolStripMenuItem = new ToolStripMenuItem();
        viewHTMLToolStripMenuItem = new ToolStripMenuItem();
        btnClear = new ToolStripButton();
        btnHelp = new ToolStripButton();
        lblUpsellItem = new NLabel();
        pnlTop = new NPanel();
        toolStrip3 = new ToolStrip();
        lblClinicSelection = new NLabel();
        cboClinicSelection = new NStandardCombo();
        chkDefaultPatientID = new NCheckBox();
        btnRunAllReports = new NButton();
        toolStrip1 = new ToolStrip();
        tslblReportCategory = new ToolStripLabel();
        nStandardCombo_ReportCategory = new ToolStripComboBox();
        pnlCriteria = new NPanel();
        pnlGrid = new NPanel();
        grpDescription = new NGroupBox();
        pbSampleReport = new NPictureBox();
        lblDescription = new NLabel();
        ((ISupportInitialize)dataRow1).BeginInit();
        ((ISupportInitialize)columnManagerRow3).BeginInit();
        grpReport.SuspendLayout();
        pnlGrd.SuspendLayout();
        ((ISupportInitialize)grdReports).BeginInit();
        ((ISupportInitialize)dataRowTemplate1).BeginInit();
        ((ISupportInitialize)columnManagerRow1).BeginInit();
        pnlFilter.SuspendLayout();
        grpCriteria.SuspendLayout();
        pnlMain.SuspendLayout();
        pnlBottom.SuspendLayout();
        toolStrip2.SuspendLayout();
        pnlTop.SuspendLayout();
        toolStrip1.SuspendLayout();
        pnlCriteria.SuspendLayout();
        pnlGrid.SuspendLayout();
        grpDescription.SuspendLayout();
        ((ISupportInitialize)pbSampleReport).BeginInit();
        SuspendLayout();
        // 
        // grpReport
        // 
        grpReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        grpReport.AssociatedLabel = null;
        grpReport.CanGrowHorizontally = false;
        grpReport.CanGrowVertically = false;
        grpReport.Controls.Add(pnlGrd);
        grpReport.Controls.Add(pnlFilter);
        grpReport.FixedHeight = 0D;
        grpReport.FixedWidth = 0D;
        grpReport.HeightFactor = 1D;
        grpReport.Location = new Point(10, 6);
        grpReport.Name = nameof(grpReport);
        grpReport.Required = false;
        grpReport.Size = new Size(316, 199);
        grpReport.TabIndex = 10;
        grpReport.TabStop = false;
        grpReport.Text = "Reports";
        grpReport.WidthFactor = 1D;
        // 
        // pnlGrd
        // 
        pnlGrd.AssociatedLabel = null;
        pnlGrd.BackColor = Color.Transparent;
        pnlGrd.CanGrowHorizontally = false;
        pnlGrd.CanGrowVertically = false;
        pnlGrd.Controls.Add(grdReports);
        pnlGrd.Dock = DockStyle.Fill;
        pnlGrd.FixedHeight = 0D;
        pnlGrd.FixedWidth = 0D;
        pnlGrd.HeightFactor = 1D;
        pnlGrd.Location = new Point(3, 42);
        pnlGrd.Name = nameof(pnlGrd);
        pnlGrd.Required = false;
        pnlGrd.Size = new Size(310, 154);
        pnlGrd.TabIndex = 6;
        pnlGrd.WidthFactor = 1D;
        // 
        // grdReports
        // 
        grdReports.AllowCellNavigation = false;
        grdReports.BorderStyle = BorderStyle.FixedSingle;
        grdReports.DataRowTemplate = dataRowTemplate1;
        grdReports.Dock = DockStyle.Fill;
        grdReports.FixedColumnSplitter.Visible = false;
        grdReports.FixedHeaderRows.Add(columnManagerRow1);
        grdReports.Location = new Point(0, 0);
        grdReports.Name = nameof(grdReports);
        grdReports.ReadOnly = true;
        grdReports.RowSelectorPane.Visible = false;
        grdReports.ScrollBars = GridScrollBars.Vertical;
        grdReports.SelectionBackColor = Color.SteelBlue;
        grdReports.SelectionMode = SelectionMode.One;
        grdReports.Size = new Size(310, 154);
        grdReports.TabIndex = 5;
        grdReports.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
        // 
        // pnlFilter
        // 
        pnlFilter.AssociatedLabel = null;
        pnlFilter.BackColor = Color.Transparent;
        pnlFilter.CanGrowHorizontally = false;
        pnlFilter.CanGrowVertically = false;
        pnlFilter.Controls.Add(txtFilter);
        pnlFilter.Controls.Add(lblFilter);
        pnlFilter.Dock = DockStyle.Top;
        pnlFilter.FixedHeight = 0D;
        pnlFilter.FixedWidth = 0D;
        pnlFilter.HeightFactor = 1D;
        pnlFilter.Location = new Point(3, 16);
        pnlFilter.Name = nameof(pnlFilter);
        pnlFilter.Required = false;
        pnlFilter.Size = new Size(310, 26);
        pnlFilter.TabIndex = 5;
        pnlFilter.WidthFactor = 1D;
        // 
        // txtFilter
        // 
        txtFilter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        txtFilter.AssociatedLabel = null;
        txtFilter.HiddenText = "";
        txtFilter.IsDirty = false;
        txtFilter.Location = new Point(42, 2);
        txtFilter.Name = nameof(txtFilter);
        txtFilter.Required = false;
        txtFilter.ShowCutCopyPasteContextMenu = false;
        txtFilter.Size = new Size(265, 19);
        txtFilter.TabIndex = 8;
        txtFilter.TextBoxType = NSimpleTextBox.Type.Normal;
        txtFilter.UnderlineYOffset = 0;
        txtFilter.TextChanged += txtFilter_TextChanged;
        // 
        // lblFilter
        // 
        lblFilter.AssociatedLabel = null;
        lblFilter.AutoSize = true;
        lblFilter.IsDataLabel = false;
        lblFilter.Location = new Point(4, 5);
        lblFilter.Name = nameof(lblFilter);
        lblFilter.Required = false;
        lblFilter.Size = new Size(32, 13);
        lblFilter.TabIndex = 7;
        lblFilter.Text = "Filter:";
        // 
        // grpCriteria
        // 
        grpCriteria.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        grpCriteria.AssociatedLabel = null;
        grpCriteria.CanGrowHorizontally = false;
        grpCriteria.CanGrowVertically = false;
        grpCriteria.Controls.Add(pnlMain);
        grpCriteria.FixedHeight = 0D;
        grpCriteria.FixedWidth = 0D;
        grpCriteria.HeightFactor = 1D;
        grpCriteria.Location = new Point(10, -1);
        grpCriteria.Name = "grpCriteria";
        grpCriteria.Required = false;
        grpCriteria.Size = new Size(768, 227);
        grpCriteria.TabIndex = 11;
        grpCriteria.TabStop = false;
        grpCriteria.Text = "Criteria";
        grpCriteria.WidthFactor = 1D;
        // 
        // pnlMain
        // 
        pnlMain.AssociatedLabel = null;
        pnlMain.BackColor = SystemColors.ControlLightLight;
        pnlMain.CanGrowHorizontally = false;
        pnlMain.CanGrowVertically = false;
        pnlMain.Controls.Add(pnlRight);
        pnlMain.Controls.Add(pnlLeft);
        pnlMain.Dock = DockStyle.Fill;
        pnlMain.FixedHeight = 0D;
        pnlMain.FixedWidth = 0D;
        pnlMain.HeightFactor = 1D;
        pnlMain.Location = new Point(3, 16);
        pnlMain.Name = "pnlMain";
        pnlMain.Required = false;
        pnlMain.Size = new Size(762, 208);
        pnlMain.TabIndex = 0;
        pnlMain.WidthFactor = 1D;
        // 
        // pnlRight
        // 
        pnlRight.AssociatedLabel = null;
        pnlRight.BackColor = SystemColors.ControlLightLight;
        pnlRight.CanGrowHorizontally = false;
        pnlRight.CanGrowVertically = false;
        pnlRight.Dock = DockStyle.Fill;
        pnlRight.FixedHeight = 0D;
        pnlRight.FixedWidth = 0D;
        pnlRight.HeightFactor = 1D;
        pnlRight.Location = new Point(312, 0);
        pnlRight.Name = "pnlRight";
        pnlRight.Required = false;
        pnlRight.Size = new Size(450, 208);
        pnlRight.TabIndex = 1;
        pnlRight.WidthFactor = 1D;
        // 
        // pnlLeft
        // 
        pnlLeft.AssociatedLabel = null;
        pnlLeft.BackColor = SystemColors.ControlLightLight;
        pnlLeft.CanGrowHorizontally = false;
        pnlLeft.CanGrowVertically = false;
        pnlLeft.Dock = DockStyle.Left;
        pnlLeft.FixedHeight = 0D;
        pnlLeft.FixedWidth = 0D;
        pnlLeft.HeightFactor = 1D;
        pnlLeft.Location = new Point(0, 0);
        pnlLeft.Name = "pnlLeft";
        pnlLeft.Required = false;
        pnlLeft.Size = new Size(312, 208);
        pnlLeft.TabIndex = 0;
        pnlLeft.WidthFactor = 1D;
        // 
        // pnlBottom
        // 
        pnlBottom.AssociatedLabel = null;
        pnlBottom.BackColor = SystemColors.ControlLightLight;
        pnlBottom.CanGrowHorizontally = false;
        pnlBottom.CanGrowVertically = false;
        pnlBottom.Controls.Add(lblRequired);
        pnlBottom.Controls.Add(toolStrip2);
        pnlBottom.Controls.Add(lblUpsellItem);
        pnlBottom.Dock = DockStyle.Bottom;
        pnlBottom.FixedHeight = 0D;
        pnlBottom.FixedWidth = 0D;
        pnlBottom.HeightFactor = 1D;
        pnlBottom.Location = new Point(0, 468);
        pnlBottom.Name = "pnlBottom";
        pnlBottom.Required = false;
        pnlBottom.Size = new Size(788, 26);
        pnlBottom.TabIndex = 16;
        pnlBottom.WidthFactor = 1D;
        // 
        // lblRequired
        // 
        lblRequired.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblRequired.AssociatedLabel = null;
        lblRequired.ForeColor = Color.Firebrick;
        lblRequired.IsDataLabel = false;
        lblRequired.Location = new Point(3, 2);
        lblRequired.Name = "lblRequired";
        lblRequired.Required = false;
        lblRequired.Size = new Size(96, 16);
        lblRequired.TabIndex = 16;
        lblRequired.Text = "* Required Fields";
        lblRequired.Visible = false;
        // 
        // toolStrip2
        // 
        toolStrip2.CanOverflow = false;
        toolStrip2.Dock = DockStyle.Bottom;
        toolStrip2.Items.AddRange(new ToolStripItem[] { btnClose, btnSave, btnPrint, btnViewReport, btnClear, btnHelp });
        toolStrip2.Location = new Point(0, 1);
        toolStrip2.Name = "toolStrip2";
        toolStrip2.RightToLeft = RightToLeft.Yes;
        toolStrip2.Size = new Size(788, 25);
        toolStrip2.TabIndex = 20;
        toolStrip2.Text = "tbarBottom";
        // 
        // btnClose
        // 
        btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnClose.Image = (Image)resources.GetObject("btnClose.Image");
        btnClose.ImageTransparentColor = Color.Magenta;
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(40, 22);
        btnClose.Text = "Close";
        btnClose.Click += btnClose_Click;
        // 
        // btnSave
        // 
        btnSave.DefaultItem = savePDFToolStripMenuItem;
        btnSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnSave.DropDownItems.AddRange(new ToolStripItem[] { saveCSVToolStripMenuItem, saveExcelToolStripMenuItem, savePDFToolStripMenuItem });
        btnSave.Image = (Image)resources.GetObject("btnSave.Image");
        btnSave.ImageTransparentColor = Color.Magenta;
        btnSave.Name = "btnSave";
        btnSave.RightToLeft = RightToLeft.No;
        btnSave.Size = new Size(47, 22);
        btnSave.Text = "Save";
        // 
        // savePDFToolStripMenuItem
        // 
        savePDFToolStripMenuItem.Name = "savePDFToolStripMenuItem";
        savePDFToolStripMenuItem.Size = new Size(128, 22);
        savePDFToolStripMenuItem.Text = "Save PDF";
        savePDFToolStripMenuItem.Click += btnSavePDF_Click;
        // 
        // saveCSVToolStripMenuItem
        // 
        saveCSVToolStripMenuItem.Name = "saveCSVToolStripMenuItem";
        saveCSVToolStripMenuItem.Size = new Size(128, 22);
        saveCSVToolStripMenuItem.Text = "Save CSV";
        saveCSVToolStripMenuItem.Click += saveCSVToolStripMenuItem_Click;
        // 
        // saveExcelToolStripMenuItem
        // 
        saveExcelToolStripMenuItem.Name = "saveExcelToolStripMenuItem";
        saveExcelToolStripMenuItem.Size = new Size(128, 22);
        saveExcelToolStripMenuItem.Text = "Save Excel";
        saveExcelToolStripMenuItem.Click += btnSaveExcel_Click;
        // 
        // btnPrint
        // 
        btnPrint.DefaultItem = printReportToolStripMenuItem;
        btnPrint.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPrint.DropDownItems.AddRange(new ToolStripItem[] { printPdfToolStripMenuItem, printReportToolStripMenuItem });
        btnPrint.Image = (Image)resources.GetObject("btnPrint.Image");
        btnPrint.ImageTransparentColor = Color.Magenta;
        btnPrint.Name = "btnPrint";
        btnPrint.RightToLeft = RightToLeft.No;
        btnPrint.Size = new Size(48, 22);
        btnPrint.Text = "Print";
        // 
        // printReportToolStripMenuItem
        // 
        printReportToolStripMenuItem.Name = "printReportToolStripMenuItem";
        printReportToolStripMenuItem.Size = new Size(180, 22);
        printReportToolStripMenuItem.Text = "Print Report";
        printReportToolStripMenuItem.Click += btnPrint_Click;
        // 
        // printPdfToolStripMenuItem
        // 
        printPdfToolStripMenuItem.Name = "printPdfToolStripMenuItem";
        printPdfToolStripMenuItem.Size = new Size(180, 22);
        printPdfToolStripMenuItem.Text = "Print PDF";
        printPdfToolStripMenuItem.Click += btnPrintNew_Click;
        // 
        // btnViewReport
        // 
        btnViewReport.DefaultItem = viewReportToolStripMenuItem;
        btnViewReport.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnViewReport.DropDownItems.AddRange(new ToolStripItem[] { viewReportToolStripMenuItem, viewPDFToolStripMenuItem, viewHTMLToolStripMenuItem });
        btnViewReport.Image = (Image)resources.GetObject("btnViewReport.Image");
        btnViewReport.ImageTransparentColor = Color.Magenta;
        btnViewReport.Name = "btnViewReport";
        btnViewReport.RightToLeft = RightToLeft.No;
        btnViewReport.Size = new Size(48, 22);
        btnViewReport.Text = "View";
        // 
        // viewReportToolStripMenuItem
        // 
        viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
        viewReportToolStripMenuItem.Size = new Size(180, 22);
        viewReportToolStripMenuItem.Text = "View Report";
        viewReportToolStripMenuItem.Click += btnViewReport_Click;
        // 
        // viewPDFToolStripMenuItem
        // 
        viewPDFToolStripMenuItem.Name = "viewPDFToolStripMenuItem";
        viewPDFToolStripMenuItem.Size = new Size(180, 22);
        viewPDFToolStripMenuItem.Text = "View PDF";
        viewPDFToolStripMenuItem.Click += btnViewPDF_Click;
        // 
        // viewHTMLToolStripMenuItem
        // 
        viewHTMLToolStripMenuItem.Name = "viewHTMLToolStripMenuItem";
        viewHTMLToolStripMenuItem.Size = new Size(180, 22);
        viewHTMLToolStripMenuItem.Text = "View HTML";
        viewHTMLToolStripMenuItem.Visible = false;
        viewHTMLToolStripMenuItem.Click += viewHTMLToolStripMenuItem_Click;
        // 
        // btnClear
        // 
        btnClear.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnClear.Image = (Image)resources.GetObject("btnClear.Image");
        btnClear.ImageTransparentColor = Color.Magenta;
        btnClear.Name = "btnClear";
        btnClear.Size = new Size(79, 22);
        btnClear.Text = "Clear Criteria";
        btnClear.Click += btnClearCriteria_Click;
        // 
        // btnHelp
        // 
        btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnHelp.Image = (Image)resources.GetObject("btnHelp.Image");
        btnHelp.ImageTransparentColor = Color.Magenta;
        btnHelp.Name = "btnHelp";
        btnHelp.Size = new Size(36, 22);
        btnHelp.Text = "Help";
        btnHelp.Click += btnShowHelp_Click;
        // 
        // lblUpsellItem
        // 
        lblUpsellItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblUpsellItem.AssociatedLabel = null;
        lblUpsellItem.AutoSize = true;
        lblUpsellItem.ForeColor = Color.Firebrick;
        lblUpsellItem.IsDataLabel = false;
        lblUpsellItem.Location = new Point(112, 2);
        lblUpsellItem.Name = nameof(lblUpsellItem);
        lblUpsellItem.Required = false;
        lblUpsellItem.Size = new Size(0, 13);
        lblUpsellItem.TabIndex = 19;
        lblUpsellItem.Visible = false;
        // 
        // pnlTop
        // 
        pnlTop.AssociatedLabel = null;
        pnlTop.BackColor = SystemColors.ControlLightLight;
        pnlTop.CanGrowHorizontally = false;
        pnlTop.CanGrowVertically = false;
        pnlTop.Controls.Add(toolStrip3);
        pnlTop.Controls.Add(lblClinicSelection);
        pnlTop.Controls.Add(cboClinicSelection);
        pnlTop.Controls.Add(chkDefaultPatientID);
        pnlTop.Controls.Add(btnRunAllReports);
        pnlTop.Controls.Add(toolStrip1);
        pnlTop.Dock = DockStyle.Top;
        pnlTop.FixedHeight = 0D;
        pnlTop.FixedWidth = 0D;
        pnlTop.HeightFactor = 1D;
        pnlTop.Location = new Point(0, 0);
        pnlTop.Name = "pnlTop";
        pnlTop.Required = false;
        pnlTop.Size = new Size(788, 27);
        pnlTop.TabIndex = 17;
        pnlTop.WidthFactor = 1D;
        // 
        // toolStrip3
        // 
        toolStrip3.Location = new Point(0, 25);
        toolStrip3.Name = "toolStrip3";
        toolStrip3.Size = new Size(788, 25);
        toolStrip3.TabIndex = 19;
        toolStrip3.Text = "toolStrip3";
        // 
        // lblClinicSelection
        // 
        lblClinicSelection.AssociatedLabel = null;
        lblClinicSelection.AutoSize = true;
        lblClinicSelection.BackColor = Color.WhiteSmoke;
        lblClinicSelection.IsDataLabel = false;
        lblClinicSelection.Location = new Point(536, 6);
        lblClinicSelection.Name = "lblClinicSelection";
        lblClinicSelection.Required = false;
        lblClinicSelection.Size = new Size(75, 13);
        lblClinicSelection.TabIndex = 18;
        lblClinicSelection.Text = "Remote Clinic:";
        // 
        // cboClinicSelection
        // 
        cboClinicSelection.AssociatedLabel = null;
        cboClinicSelection.DrawMode = DrawMode.OwnerDrawFixed;
        cboClinicSelection.DropDownStyle = ComboBoxStyle.DropDownList;
        cboClinicSelection.FormattingEnabled = true;
        cboClinicSelection.IsDirty = false;
        cboClinicSelection.Location = new Point(617, 2);
        cboClinicSelection.Name = "cboClinicSelection";
        cboClinicSelection.Required = false;
        cboClinicSelection.Size = new Size(159, 21);
        cboClinicSelection.TabIndex = 17;
        // 
        // chkDefaultPatientID
        // 
        chkDefaultPatientID.AssociatedLabel = null;
        chkDefaultPatientID.AutoSize = true;
        chkDefaultPatientID.BackColor = Color.WhiteSmoke;
        chkDefaultPatientID.IsDirty = false;
        chkDefaultPatientID.Location = new Point(333, 4);
        chkDefaultPatientID.Name = "chkDefaultPatientID";
        chkDefaultPatientID.Required = false;
        chkDefaultPatientID.Size = new Size(147, 17);
        chkDefaultPatientID.TabIndex = 16;
        chkDefaultPatientID.Text = "Default Current Patient ID";
        chkDefaultPatientID.UseVisualStyleBackColor = false;
        chkDefaultPatientID.CheckedChanged += chkDefaultPatientID_CheckedChanged;
        // 
        // btnRunAllReports
        // 
        btnRunAllReports.AssociatedLabel = null;
        btnRunAllReports.AssociatedMenuName = null;
        btnRunAllReports.ButtonFunction = NButton.ButtonType.Normal;
        btnRunAllReports.FlatStyle = FlatStyle.System;
        btnRunAllReports.Location = new Point(250, 1);
        btnRunAllReports.Name = "btnRunAllReports";
        btnRunAllReports.Required = false;
        btnRunAllReports.Size = new Size(75, 23);
        btnRunAllReports.TabIndex = 15;
        btnRunAllReports.Text = "Print All";
        btnRunAllReports.UseVisualStyleBackColor = true;
        btnRunAllReports.Click += btnRunAllReports_Click;
        // 
        // toolStrip1
        // 
        toolStrip1.BackColor = Color.WhiteSmoke;
        toolStrip1.Items.AddRange(new ToolStripItem[] { tslblReportCategory, nStandardCombo_ReportCategory });
        toolStrip1.Location = new Point(0, 0);
        toolStrip1.Name = "toolStrip1";
        toolStrip1.Size = new Size(788, 25);
        toolStrip1.TabIndex = 14;
        toolStrip1.Text = "toolStrip1";
        // 
        // tslblReportCategory
        // 
        tslblReportCategory.Name = "tslblReportCategory";
        tslblReportCategory.Size = new Size(96, 22);
        tslblReportCategory.Text = "Report Category:";
        // 
        // nStandardCombo_ReportCategory
        // 
        nStandardCombo_ReportCategory.DropDownStyle = ComboBoxStyle.DropDownList;
        nStandardCombo_ReportCategory.Name = "nStandardCombo_ReportCategory";
        nStandardCombo_ReportCategory.Size = new Size(140, 25);
        nStandardCombo_ReportCategory.SelectedIndexChanged += nStandardCombo_ReportCategory_SelectedValueChanged;
        // 
        // pnlCriteria
        // 
        pnlCriteria.AssociatedLabel = null;
        pnlCriteria.BackColor = SystemColors.ControlLightLight;
        pnlCriteria.CanGrowHorizontally = false;
        pnlCriteria.CanGrowVertically = false;
        pnlCriteria.Controls.Add(grpCriteria);
        pnlCriteria.Dock = DockStyle.Bottom;
        pnlCriteria.FixedHeight = 0D;
        pnlCriteria.FixedWidth = 0D;
        pnlCriteria.HeightFactor = 1D;
        pnlCriteria.Location = new Point(0, 237);
        pnlCriteria.Name = "pnlCriteria";
        pnlCriteria.Required = false;
        pnlCriteria.Size = new Size(788, 231);
        pnlCriteria.TabIndex = 18;
        pnlCriteria.WidthFactor = 1D;
        // 
        // pnlGrid
        // 
        pnlGrid.AssociatedLabel = null;
        pnlGrid.BackColor = SystemColors.ControlLightLight;
        pnlGrid.CanGrowHorizontally = false;
        pnlGrid.CanGrowVertically = false;
        pnlGrid.Controls.Add(grpDescription);
        pnlGrid.Controls.Add(grpReport);
        pnlGrid.Dock = DockStyle.Fill;
        pnlGrid.FixedHeight = 0D;
        pnlGrid.FixedWidth = 0D;
        pnlGrid.HeightFactor = 1D;
        pnlGrid.Location = new Point(0, 27);
        pnlGrid.Name = nameof(pnlGrid);
        pnlGrid.Required = false;
        pnlGrid.Size = new Size(788, 210);
        pnlGrid.TabIndex = 19;
        pnlGrid.WidthFactor = 1D;
        // 
        // grpDescription
        // 
        grpDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        grpDescription.AssociatedLabel = null;
        grpDescription.CanGrowHorizontally = false;
        grpDescription.CanGrowVertically = false;
        grpDescription.Controls.Add(pbSampleReport);
        grpDescription.Controls.Add(lblDescription);
        grpDescription.FixedHeight = 0D;
        grpDescription.FixedWidth = 0D;
        grpDescription.HeightFactor = 1D;
        grpDescription.Location = new Point(333, 6);
        grpDescription.Name = "grpDescription";
        grpDescription.Required = false;
        grpDescription.Size = new Size(443, 199);
        grpDescription.TabIndex = 11;
        grpDescription.TabStop = false;
        grpDescription.Text = "Description";
        grpDescription.WidthFactor = 1D;
        // 
        // pbSampleReport
        // 
        pbSampleReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pbSampleReport.BorderStyle = BorderStyle.FixedSingle;
        pbSampleReport.Location = new Point(8, 43);
        pbSampleReport.Name = "pbSampleReport";
        pbSampleReport.Size = new Size(427, 153);
        pbSampleReport.TabIndex = 0;
        pbSampleReport.TabStop = false;
        pbSampleReport.Click += pbSampleReport_Click;
        pbSampleReport.DoubleClick += pbSampleReport_DoubleClick;
        // 
        // lblDescription
        // 
        lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblDescription.AssociatedLabel = null;
        lblDescription.IsDataLabel = false;
        lblDescription.Location = new Point(8, 16);
        lblDescription.Name = "lblDescription";
        lblDescription.Required = false;
        lblDescription.Size = new Size(427, 24);
        lblDescription.TabIndex = 1;
        // 
        // ReportForm
        // 
        BackColor = SystemColors.ControlLightLight;
        Controls.Add(pnlGrid);
        Controls.Add(pnlCriteria);
        Controls.Add(pnlBottom);
        Controls.Add(pnlTop);
        Name = nameof(ReportForm);
        ((ISupportInitialize)dataRow1).EndInit();
        ((ISupportInitialize)columnManagerRow3).EndInit();
        grpReport.ResumeLayout(false);
        pnlGrd.ResumeLayout(false);
        ((ISupportInitialize)grdReports).EndInit();
        ((ISupportInitialize)dataRowTemplate1).EndInit();
        ((ISupportInitialize)columnManagerRow1).EndInit();
        pnlFilter.ResumeLayout(false);
        pnlFilter.PerformLayout();
        grpCriteria.ResumeLayout(false);
        pnlMain.ResumeLayout(false);
        pnlBottom.ResumeLayout(false);
        pnlBottom.PerformLayout();
        toolStrip2.ResumeLayout(false);
        toolStrip2.PerformLayout();
        pnlTop.ResumeLayout(false);
        pnlTop.PerformLayout();
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        pnlCriteria.ResumeLayout(false);
        pnlGrid.ResumeLayout(false);
        grpDescription.ResumeLayout(false);
        ((ISupportInitialize)pbSampleReport).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Fills the report category combo through ctCodeTables, so InitForm must have created it. It
    /// then fills the remote clinic combo from corporate_clinics_get_p with the current user ID.
    /// </summary>
    private void FillCombos()
    {
        string METHOD_NAME = "FillCombos";

        try
        {
            // Any SelectedIndexChanged raised while this binds the combo is ignored by the
            // handler, because gridSet is still false at this point in Display.
            ctCodeTables!.BindComboBox(new CodeTableItemCollection(), nStandardCombo_ReportCategory!, 39, false, true);
            object[] parameters = new object[1];
            parameters[0] = SdiParent.appObject.UserID;
            cboClinicSelection!.FillBoundCombo(SdiParent.Server, "corporate_clinics_get_p", "description", "id", true, parameters);

            // If only 1 clinic
            lblClinicSelection!.Visible = (cboClinicSelection.Items.Count > 1);
            // The clinic picker appears only when there is a choice. Three items show it and
            // disable Print; one item hides it and leaves Print enabled.
            cboClinicSelection.Visible = (cboClinicSelection.Items.Count > 1);
            // cm_PositionChanged applies the same item-count rule again each time the selected
            // report changes.
            btnPrint.Enabled = (cboClinicSelection.Items.Count <= 1);
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    /// Runs setup in dependency order. InitForm creates ctCodeTables and the criteria panels.
    /// FillCombos needs ctCodeTables. InitGrid sets gridSet and the column layout. RetrieveData
    /// reads the category combo. BindGrid needs both the column layout and the data.
    /// </summary>
    public override void Display(params string[] arguments)
    {
        string METHOD_NAME = "Display()";

        try
        {
            Show();
            InitForm();
            FillCombos();
            InitGrid();
            RetrieveData();
            BindGrid();
            // The first report is current from the start, so no position change loads its criteria:
            // they are loaded here, as a category change loads them.
            if (dataSet!.Tables[0].Rows.Count > 0)
            {
                PositionChanged();
            }
            // The preference is read only after the first criteria load, so that first load builds
            // the Patient ID box with the checkbox still clear.
            defaultPatientCheckbox = SdiParent.appObject.Preferences.GetBoolPreference("DefaultPatientIDInReports");
            // Ticking the checkbox raises CheckedChanged, whose handler rebuilds the criteria with
            // the current patient's display ID in the Patient ID box.
            CheckPatientPreference();
            // The text is set once here. Visibility is then switched per report by
            // cm_PositionChanged.
            lblUpsellItem!.Text = "* AVAILABLE FOR UPGRADE *";
            lblUpsellItem.Visible = false;
            grdReports!.Invalidate(true);
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void CheckPatientPreference()
    {
        string METHOD_NAME = "CheckPatientPreference";

        try
        {
            // The check only ever ticks the box, never clears it. cm being non-null means BindGrid
            // has run, so a report row can be current when the rebuild runs. RefreshScreen calls
            // this again.
            if (defaultPatientCheckbox && cm != null)
            {
                chkDefaultPatientID.Checked = true;
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void InitForm()
    {
        string METHOD_NAME = "InitForm";

        try
        {
            // RunReportsDefaultType 2 makes View PDF the split button's default action. Every
            // other value, including 1, makes it View Report.
            switch (SdiParent.appObject.Preferences.GetIntPreference("RunReportsDefaultType"))
            {
                case 1:
                    btnViewReport.DefaultItem = viewReportToolStripMenuItem;
                    break;
                case 2:
                    btnViewReport.DefaultItem = viewPDFToolStripMenuItem;
                    break;
                default:
                    btnViewReport.DefaultItem = viewReportToolStripMenuItem;
                    break;
            }

            // Must exist before FillCombos, which Display calls next.
            ctCodeTables = new CodeTable(SdiParent.appObject.UserID, SdiParent.appObject.Server);
            // The panels are built once per form. Later report changes reuse them and replace only
            // the controls inside.
            CreatePanels();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void reportManager_Click(object sender, EventArgs e) { }

    /// <summary>
    ///     Initializes the criteria grid
    /// </summary>
    private void InitGrid()
    {
        const string METHOD_NAME = "InitGrid()";

        try
        {
            // Set before RetrieveData and BindGrid so that category changes made after Display
            // reload the grid.
            gridSet = true;
            // Subscribing again elsewhere would add a second handler, and each row change would
            // then run the first-row selection logic twice.
            grdReports!.CurrentRowChanged += grdReports_CurrentRowChanged;
            // Equals the number of gridColumn members. BindGrid loops over this array and
            // addresses grid columns 0 to 23 by the same index.
            gridColumnCount = 24;
            gridColumnInfo = new ColumnInfo[gridColumnCount];
            gridColumnInfo[(int)gridColumn.colReportID].columnDisplayIndex = 1;
            gridColumnInfo[(int)gridColumn.colReportID].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colReportID].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colReportID].columnLabel = "Report ID";
            gridColumnInfo[(int)gridColumn.colReportID].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colReportTitle].columnDisplayIndex = 2;
            // Report Title is the only visible column. Every other column has width 0 and is
            // hidden.
            gridColumnInfo[(int)gridColumn.colReportTitle].columnDisplayWidth = 292;
            gridColumnInfo[(int)gridColumn.colReportTitle].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colReportTitle].columnLabel = "Report Title";
            gridColumnInfo[(int)gridColumn.colReportTitle].columnVisible = true;
            gridColumnInfo[(int)gridColumn.colReportDescription].columnDisplayIndex = 3;
            gridColumnInfo[(int)gridColumn.colReportDescription].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colReportDescription].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colReportDescription].columnLabel = "Report Description";
            gridColumnInfo[(int)gridColumn.colReportDescription].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colReportAssemblyName].columnDisplayIndex = 4;
            gridColumnInfo[(int)gridColumn.colReportAssemblyName].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colReportAssemblyName].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colReportAssemblyName].columnLabel = "Report Assembly Name";
            gridColumnInfo[(int)gridColumn.colReportAssemblyName].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colProcName].columnDisplayIndex = 5;
            gridColumnInfo[(int)gridColumn.colProcName].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colProcName].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colProcName].columnLabel = "Proc Name";
            gridColumnInfo[(int)gridColumn.colProcName].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colDefaultSortByValue].columnDisplayIndex = 6;
            gridColumnInfo[(int)gridColumn.colDefaultSortByValue].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colDefaultSortByValue].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colDefaultSortByValue].columnLabel = "Default Sort By Value";
            gridColumnInfo[(int)gridColumn.colDefaultSortByValue].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colDefaultOrder].columnDisplayIndex = 7;
            gridColumnInfo[(int)gridColumn.colDefaultOrder].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colDefaultOrder].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colDefaultOrder].columnLabel = "Default Order";
            gridColumnInfo[(int)gridColumn.colDefaultOrder].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colSignatureCount].columnDisplayIndex = 8;
            gridColumnInfo[(int)gridColumn.colSignatureCount].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colSignatureCount].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colSignatureCount].columnLabel = "Signature Count";
            gridColumnInfo[(int)gridColumn.colSignatureCount].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colReportType].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colReportType].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colReportType].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colReportType].columnLabel = "Report Type";
            gridColumnInfo[(int)gridColumn.colReportType].columnVisible = false;
            // Several hidden columns share display index 9. Only the title's index affects what
            // the user sees.
            gridColumnInfo[(int)gridColumn.colTopMargin].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colTopMargin].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colTopMargin].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colTopMargin].columnLabel = "TopMargin";
            gridColumnInfo[(int)gridColumn.colTopMargin].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colBottomMargin].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colBottomMargin].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colBottomMargin].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colBottomMargin].columnLabel = "Bottom Margin";
            gridColumnInfo[(int)gridColumn.colBottomMargin].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colLeftMargin].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colLeftMargin].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colLeftMargin].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colLeftMargin].columnLabel = "Left Margin";
            gridColumnInfo[(int)gridColumn.colLeftMargin].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colRightMargin].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colRightMargin].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colRightMargin].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colRightMargin].columnLabel = "Right Margin";
            gridColumnInfo[(int)gridColumn.colRightMargin].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colPageWidth].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colPageWidth].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colPageWidth].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colPageWidth].columnLabel = "Width";
            gridColumnInfo[(int)gridColumn.colPageWidth].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colPageHeight].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colPageHeight].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colPageHeight].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colPageHeight].columnLabel = "Height";
            gridColumnInfo[(int)gridColumn.colPageHeight].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colLandscape].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colLandscape].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colLandscape].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colLandscape].columnLabel = "Landscape";
            gridColumnInfo[(int)gridColumn.colLandscape].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colShowCriteria].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colShowCriteria].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colShowCriteria].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colShowCriteria].columnLabel = "Show Criteria";
            gridColumnInfo[(int)gridColumn.colShowCriteria].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colPartialHelpURL].columnDisplayIndex = 10;
            gridColumnInfo[(int)gridColumn.colPartialHelpURL].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colPartialHelpURL].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colPartialHelpURL].columnLabel = "Partial Help URL";
            gridColumnInfo[(int)gridColumn.colPartialHelpURL].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colFeatureType].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colFeatureType].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colFeatureType].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colFeatureType].columnLabel = "Feature Type";
            gridColumnInfo[(int)gridColumn.colFeatureType].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colInteractive].columnDisplayIndex = 9;
            gridColumnInfo[(int)gridColumn.colInteractive].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colInteractive].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colInteractive].columnLabel = "Interactive";
            gridColumnInfo[(int)gridColumn.colInteractive].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colSignable].columnDisplayIndex = 10;
            gridColumnInfo[(int)gridColumn.colSignable].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colSignable].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colSignable].columnLabel = "Signable";
            gridColumnInfo[(int)gridColumn.colSignable].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeId].columnDisplayIndex = 11;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeId].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeId].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeId].columnLabel = "Document Subtype ID";
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeId].columnVisible = false;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeDescription].columnDisplayIndex = 12;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeDescription].columnDisplayWidth = 0;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeDescription].columnDisplayWidthPercent = 0;
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeDescription].columnLabel = "Document Subtype Description";
            gridColumnInfo[(int)gridColumn.colDocumentSubtypeDescription].columnVisible = false;
            // Only visibility is set for the last column, so its other settings stay at their
            // defaults.
            gridColumnInfo[(int)gridColumn.colSchedulable].columnVisible = false;

            grdReports!.Refresh();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Binds the criteria grid
    /// </summary>
    private void BindGrid()
    {
        const string METHOD_NAME = "BindGrid()";

        try
        {
            // The code treats cm.Current as the report selected in the grid, since both are bound
            // to the same table in this form's BindingContext.
            cm = (CurrencyManager)BindingContext[dataSet!.Tables[0]]!;
            // Every later row change goes through cm_PositionChanged, which reloads the criteria
            // and sets the buttons' enabled state.
            cm.PositionChanged += cm_PositionChanged;

            grdReports!.BeginInit();
            // Clearing old bindings lets a category change rebind the grid to the freshly
            // retrieved table.
            grdReports.DataBindings.Clear();
            grdReports.DataSource = dataSet!.Tables[0];

            // Columns are matched by position, so the table's first 24 columns must follow the
            // gridColumn order. Any columns after them keep the grid's defaults.
            for (int i = 0; i < gridColumnInfo.Length; i++)
            {
                grdReports.Columns[i].Visible = gridColumnInfo[i].columnVisible;
                grdReports.Columns[i].Title = gridColumnInfo[i].columnLabel;
                grdReports.Columns[i].VisibleIndex = gridColumnInfo[i].columnDisplayIndex;
            }

            Framework.Common.Forms.Grid.ResizeGridColumns(gridColumnInfo, grdReports);
            // Sorts the grid's display by title. cm's list keeps the view's own order, which
            // PrintAllReports relies on.
            grdReports.Columns[(int)gridColumn.colReportTitle].SortDirection = SortDirection.Ascending;
            grdReports.EndInit();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void RetrieveData()
    {
        const string METHOD_NAME = "RetrieveData()";

        try
        {
            object[] parameters = new object[3];
            // ComboBox is the control hosted inside the tool-strip item, and its SelectedValue is
            // the category key.
            parameters[0] = nStandardCombo_ReportCategory!.ComboBox.SelectedValue;

            // Convert.ToInt32 also turns a null SelectedValue into 0. Both "nothing selected" and
            // a selected 0 therefore send null to the procedure.
            if (Convert.ToInt32(parameters[0]) == 0)
            {
                parameters[0] = null;
            }

            parameters[1] = null;
            parameters[2] = false;

            // Runs the call on a pool thread and blocks the UI thread on Result until it finishes.
            // A failure surfaces as an AggregateException, which the general catch wraps.
            dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, parameters)).Result;

            // On rows in the Unchanged state, Delete only marks them, so indices do not shift
            // during this loop. Marked rows drop out of the DefaultView that the grid and cm show.
            for (int i = 0; i < dataSet!.Tables[0].Rows.Count; i++)
            {
                // Check to see if the user is supposed to see this tab.
                UserGroupSecurityAccess? userGroupSecurityAccess = SdiParent.appObject.SecurityAccessCollection[(short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Report, Convert.ToInt32(dataSet.Tables[0].Rows[i]["report_id"]), SdiParent.appObject.UserID, Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.GroupLevelType.enuUser];

                // No security record found means that this user shouldn't see the page.
                // Or the user should not see the page
                if (userGroupSecurityAccess == null || !userGroupSecurityAccess.HasAccessPremission())
                {
                    // A missing security record is treated the same as an explicit denial.
                    dataSet.Tables[0].Rows[i].Delete();
                }
                else if (dataSet.Tables[0].Rows[i]["item_status"] != null && Convert.ToInt32(dataSet.Tables[0].Rows[i]["item_status"]) == (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.UpsellItemStatus.enuHidden)
                {
                    // Hidden items are removed here. Disabled items stay listed, and
                    // cm_PositionChanged turns off View and Print for them.
                    dataSet.Tables[0].Rows[i].Delete();
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Click event for the close button. Closes this screen
    /// </summary>
    /// <param name="sender">Standard sender param for button events</param>
    /// <param name="e">Standard EventArgs param for button events</param>
    private void btnClose_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnClose_Click";

        try
        {
            // Closes the document under the key the parent stored in Tag. A null Tag throws, and
            // the error is shown, not rethrown.
            Close(Tag!.ToString());
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    /// <summary>
    ///     Resize the criteria panel
    /// </summary>
    private void ResizeCriteriaPanel()
    {
        const string METHOD_NAME = "ResizeCriteriaPanel";

        try
        {
            // Splits pnlMain in two: a 762-pixel pnlMain gives pnlLeft 381, and pnlRight starts at
            // x 381 with width 381.
            pnlLeft!.Width = pnlMain!.Width / 2;
            pnlRight!.Location = new Point(pnlLeft.Location.X + pnlLeft.Width, pnlLeft.Location.Y);
            pnlRight.Width = pnlMain.Width / 2;
            // pnlRight is docked Fill in the designer, so the layout engine can still resize it to
            // whatever pnlLeft leaves.
            pnlRight.Height = pnlMain.Height;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Create and position the panels for the controls.
    /// </summary>
    private void CreatePanels()
    {
        const string METHOD_NAME = "CreatePanels";

        try
        {
            // Runs first so the panels built below take pnlLeft's new width.
            ResizeCriteriaPanel();

            for (int i = 0; i < panelArray.Length; i++)
            {
                // With Dock Top the Location set here is replaced by the docking layout. The
                // stacking order comes from the add order below.
                panelArray[i] = new NPanel
                {
                    CanGrowHorizontally = false,
                    CanGrowVertically = false,
                    FixedHeight = 0D,
                    FixedWidth = 0D,
                    HeightFactor = 1D,
                    Location = new Point(0, pnlLeft!.Height / 6 * (i % 6)),
                    Name = "NPanel1",
                    Size = new Size(pnlLeft.Width, pnlLeft.Height / 6),
                    TabIndex = i,
                    WidthFactor = 1D,
                    Dock = DockStyle.Top
                };

                labelArray[i] = new NLabel();
                // Centres the label in the panel's first height. With pnlLeft 208 pixels high,
                // each panel is 34 high and the label sits at y = (34 − 16) / 2 = 9.
                labelArray[i].Location = new Point(20, (panelArray[i]!.Height - lblHeight) / 2);
                labelArray[i].Size = new Size(lblWidth, lblHeight);

                panelArray[i].Controls.Add(labelArray[i]);
            }

            // With Dock Top, the control added last docks first and sits highest. Adding in
            // reverse therefore puts Location 0 at the top of the left column and Location 6 at
            // the top of the right.
            for (int i = panelArray.Length - 1; i >= 0; i--)
            {
                if (i < 6)
                {
                    pnlLeft.Controls.Add(panelArray[i]);
                }
                else
                {
                    pnlRight!.Controls.Add(panelArray[i]);
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Clear the criteria panel
    /// </summary>
    private void ClearPanels()
    {
        const string METHOD_NAME = "ClearPanels";

        try
        {
            for (int i = 0; i < panelArray.Length; i++)
            {
                // Removes the previous report's control from each slot. The panel and its label
                // stay for reuse.
                panelArray[i]!.Controls.Remove(controlArray[i]);
                labelArray[i].Text = "";
                labelArray[i].ForeColor = Color.Empty;
                panelArray[i]!.Refresh();
            }

            lblDescription!.Text = "";
            // A fresh array means slots the next report leaves unused read as null.
            controlArray = new Control[MAX_CONTROLS];
            Refresh();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Event fires when the user changes the current criteria displayed in the grid. loads the
    ///     criteria details
    /// </summary>
    /// <param name="sender">Standard sender param for currency manager events</param>
    /// <param name="e">Empty event args</param>
    private void cm_PositionChanged(object? sender, EventArgs e)
    {
        const string METHOD_NAME = "cm_PositionChanged()";

        try
        {
            // With no current row, for example when the filter empties the grid, nothing is
            // reloaded and the buttons keep their state.
            if (grdReports!.CurrentRow != null)
            {
                // Rebuilds the criteria before the buttons are set, so a failure while loading
                // leaves the old button state and shows the error.
                GetCriteriaDetails();
                object? itemStatus = null;

                // If the item_status cell cannot be read, itemStatus stays null and the report is
                // treated as enabled.
                try
                {
                    itemStatus = ((Xceed.Grid.DataRow)grdReports.CurrentRow).Cells["item_status"].Value;
                }
                catch (Exception) { }

                if (itemStatus != null)
                {
                    // A disabled item can be selected but not run: View and Print are turned off
                    // and the upgrade label is shown.
                    if (Convert.ToInt32(((Xceed.Grid.DataRow)grdReports.CurrentRow).Cells["item_status"].Value) == (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.UpsellItemStatus.enuDisabled)
                    {
                        btnViewReport.Enabled = false;
                        btnPrint.Enabled = false;
                        lblUpsellItem!.Visible = true;
                    }
                    else
                    {
                        btnViewReport.Enabled = true;
                        // Print follows the same clinic-count rule as FillCombos, so it stays off
                        // while a clinic choice is offered.
                        btnPrint.Enabled = (cboClinicSelection!.Items.Count <= 1);
                        lblUpsellItem!.Visible = false;
                    }
                }
                else
                {
                    btnViewReport.Enabled = true;
                    btnPrint.Enabled = (cboClinicSelection!.Items.Count <= 1);
                    lblUpsellItem!.Visible = false;
                }

                // Clears the red required-field marking left by an earlier ValidateDetails run on
                // the previous report.
                pnlLeft!.RestoreLabels(Color.Empty);
                pnlRight!.RestoreLabels(Color.Empty);
                lblRequired.Visible = false;
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    /// <summary>
    ///     Gets the criteria details for the currently selected criteria. Calls out to SQL server, loads
    ///     the criteria designer and shows criteria details on the screen
    /// </summary>
    private void GetCriteriaDetails()
    {
        const string METHOD_NAME = "GetCriteriaDetails()";

        try
        {
            // Counts the rows cm lists after filtering. When the filter or the deletions leave
            // none, only the panels are cleared.
            if (cm!.List.Count > 0)
            {
                DataRowView dr = (DataRowView)cm!.Current!;
                // Row[0] is the report ID by the gridColumn order. The definitions are loaded for
                // the report group type.
                parameters = new Parameters(SdiParent.Server, Convert.ToInt32(dr.Row[0]), (short)TrendParameters.GroupTypes.Report);
                // ClearPanels must run before AddControl. It removes the controls held in the old
                // array, and AddControl fills the new one.
                ClearPanels();
                AddControl();
                // Row[2] is the report description by the gridColumn order.
                lblDescription!.Text = Convert.ToString(dr.Row[2]);
                // CodeBase is a file: URI, so GetDirectoryName gives text such as "file:\C:\App".
                // The Photos folder is added to that.
                string imagePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)!.ToString() + "\\Photos\\";
                // TrimStart strips any leading run of the characters f, i, l, e, colon and
                // backslash, not the exact prefix. "file:\C:\App\Photos\" becomes
                // "C:\App\Photos\".
                imagePath = imagePath.TrimStart("file:\\".ToCharArray(0, 6));
                // The sample image is keyed by the report_id of the grid's current row, which is
                // assumed to be the same report as cm.Current.
                ReportImage = Framework.Common.Imaging.LoadImage(((Xceed.Grid.DataRow)grdReports!.CurrentRow!).Cells["report_id"].Value.ToString()!, ImageFormat.Jpg, Remote.Shared.Enumerators.ImageTypes.ReportSample, SdiParent.Server, imagePath, true, SdiParent.appObject.Preferences.GetPreference("ClientID"), SdiParent.appObject.Preferences.GetPreference("InstanceID"));
                pbSampleReport!.Image = ReportImage;
            }
            else
            {
                ClearPanels();
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Adds dynamic controls for the user to enter criteria parameters Adds a label to each line and
    ///     a control based on the parameters[i].controltype
    ///     12/19/2006 - added support for the default property of each control. 
    /// </summary>
    private void AddControl()
    {
        const string METHOD_NAME = "AddControl";
        string whereStatement = "";
        // Reset on every rebuild so it describes only the report being loaded.
        patientReport = false;

        try
        {
            // Each parameter fills the slot named by its Location, which must be 0 to 12. Two
            // parameters with the same Location leave the first control on its panel while the
            // array keeps only the second, so later reads see the second alone.
            for (int i = 0; i < parameters!.Count; i++)
            {
                // Control types are created by name through reflection, from the assembly that holds
                // the controls (the program's own: every part builds into it). ControlType must
                // therefore be a full type name in that assembly.
                Assembly a = typeof(NSimpleTextBox).Assembly;
                // CreateInstance returns null when the type name is not found. The next line then
                // throws, and the exception is wrapped as a TortaraException.
                controlArray[parameters[i].Location] = (Control)a.CreateInstance(parameters[i].ControlType)!;
                // Names follow the loop index, not the Location.
                controlArray[parameters[i].Location].Name = "myControl" + i;

                // The branches match on the type-name suffix. No suffix here ends another, for
                // example "NCheckedListBox" does not end with "NListBox". A type that matches no
                // branch still gets the sizing and placement at the end of the loop.
                if (parameters[i].ControlType!.EndsWith("NStandardCombo"))
                {
                    // The cast stores the same object back. It throws InvalidCastException if the
                    // created control is not the expected type.
                    controlArray[parameters[i].Location] = (NStandardCombo)controlArray[parameters[i].Location];

                    // The keyword "ALLSiteListAfterSecurity" binds the combo to the user's home
                    // sites, showing Name and returning ID. Otherwise a procedure name or a table
                    // name is used as the source, in that order.
                    if (parameters[i].DefaultValue == "ALLSiteListAfterSecurity")
                    {
                        List<Site> filteredSiteList = new List<Site>((List<Site>)SdiParent.appObject.SiteList.AllHomeSitesAfterSecurity.Clone());
                        ((NStandardCombo)controlArray[parameters[i].Location]).DisplayMember = "Name";
                        ((NStandardCombo)controlArray[parameters[i].Location]).ValueMember = "ID";
                        ((NStandardCombo)controlArray[parameters[i].Location]).DataSource = filteredSiteList;
                    }
                    else if (parameters[i].ProcName != "")
                    {
                        ((NStandardCombo)controlArray[parameters[i].Location]).FillBoundCombo(SdiParent.Server, parameters[i].ProcName, parameters[i].DisplayColumn, parameters[i].ValueColumn);
                    }
                    else if (parameters[i].TableName != "")
                    {
                        // Empty search criteria become "1=1", a condition every row meets, so the
                        // table fill always gets a where clause.
                        if (parameters[i].SearchCriteria.Length > 0)
                        {
                            whereStatement = parameters[i].SearchCriteria;
                        }
                        else
                        {
                            whereStatement = "1=1";
                        }

                        ((NStandardCombo)controlArray[parameters[i].Location]).FillBoundCombo(SdiParent.Server, parameters[i].ValueColumn, parameters[i].DisplayColumn, parameters[i].TableName, whereStatement, !parameters[i].Required, false, parameters[i].SortByColumn);
                    }

                    ((NStandardCombo)controlArray[parameters[i].Location]).Required = parameters[i].Required;

                    // Only required controls get the row's label as AssociatedLabel. The hide
                    // branch below and GetReportCriteria read it.
                    if (parameters[i].Required)
                    {
                        ((NStandardCombo)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                    }

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        // For a hidden parameter, only a required one has an AssociatedLabel to
                        // hide. An optional one's label stays visible but keeps the empty text
                        // ClearPanels gave it, because label text is set only for shown
                        // parameters.
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NStandardCombo)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NStandardCombo)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }
                }
                else if (parameters[i].ControlType.EndsWith("NCheckBox"))
                {
                    controlArray[parameters[i].Location] = (NCheckBox)controlArray[parameters[i].Location];

                    // The default is applied only for the bool or bit data types.
                    // Convert.ToBoolean accepts "True" or "false" in any case and throws on "1".
                    if (parameters[i].DefaultValue != "")
                    {
                        if (parameters[i].DataType == "bool" || parameters[i].DataType == "bit")
                        {
                            ((NCheckBox)controlArray[parameters[i].Location]).Checked = Convert.ToBoolean(parameters[i].DefaultValue);
                        }
                    }

                    ((NCheckBox)controlArray[parameters[i].Location]).Required = parameters[i].Required;

                    if (parameters[i].Required)
                    {
                        ((NCheckBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                    }

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NCheckBox)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NCheckBox)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }
                }
                else if (parameters[i].ControlType.EndsWith("NListBox"))
                {
                    // List boxes take no default, no required flag and no label link. Their values
                    // are not read back in GetReportCriteria or CreateStoredProcedureParam either.
                    controlArray[parameters[i].Location] = (NListBox)controlArray[parameters[i].Location];

                    if (parameters[i].ProcName != "")
                    {
                        ((NListBox)controlArray[parameters[i].Location]).FillBoundListControl(SdiParent.Server, parameters[i].ProcName, parameters[i].DisplayColumn, parameters[i].ValueColumn);
                    }
                    else if (parameters[i].TableName != "")
                    {
                        ((NListBox)controlArray[parameters[i].Location]).FillBoundListControl(SdiParent.Server, parameters[i].ValueColumn, parameters[i].DisplayColumn, parameters[i].TableName);
                    }

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NListBox)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NListBox)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }
                }
                else if (parameters[i].ControlType.EndsWith("NCheckedListBox"))
                {
                    // The sources are tried in a different order from the combo: procedure name,
                    // then table name with search criteria, then the site-list keyword.
                    controlArray[parameters[i].Location] = (NCheckedListBox)controlArray[parameters[i].Location];

                    if (parameters[i].ProcName != "")
                    {
                        ((NCheckedListBox)controlArray[parameters[i].Location]).FillBoundListControl(SdiParent.Server, parameters[i].ProcName, parameters[i].DisplayColumn, parameters[i].ValueColumn);
                    }
                    else if (parameters[i].TableName != "")
                    {
                        if (parameters[i].SearchCriteria.Length > 0)
                        {
                            whereStatement = parameters[i].SearchCriteria;
                        }
                        else
                        {
                            whereStatement = "1=1";
                        }

                        ((NCheckedListBox)controlArray[parameters[i].Location]).FillBoundListControl(SdiParent.Server, parameters[i].ValueColumn, parameters[i].DisplayColumn, parameters[i].TableName, whereStatement);
                    }
                    else if (parameters[i].DefaultValue == "ALLSiteListAfterSecurity")
                    {
                        List<Site> filteredSiteList = new List<Site>((List<Site>)SdiParent.appObject.SiteList.AllHomeSitesAfterSecurity.Clone());
                        ((NCheckedListBox)controlArray[parameters[i].Location]).DisplayMember = "Name";
                        ((NCheckedListBox)controlArray[parameters[i].Location]).ValueMember = "ID";
                        ((NCheckedListBox)controlArray[parameters[i].Location]).DataSource = filteredSiteList;
                    }

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NCheckedListBox)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NCheckedListBox)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }
                }
                else if (parameters[i].ControlType.EndsWith("NSimpleTextBox"))
                {
                    // Text boxes handle the keyword defaults, the date/time type and the Patient
                    // ID label.
                    controlArray[parameters[i].Location] = (NSimpleTextBox)controlArray[parameters[i].Location];

                    if (parameters[i].ParameterTypeID == 12)
                    {
                        // This is the parameter type for the date/time textbox
                        ((NSimpleTextBox)controlArray[parameters[i].Location]).TextBoxType = NSimpleTextBox.Type.DateTime;
                    }

                    // Keyword defaults are replaced by live values: "UserID" by the user ID,
                    // "Workstation" by the machine name, and "SiteList" (string type only) by the
                    // user's active sites. Any other text is used as given.
                    if (parameters[i].DefaultValue != "")
                    {
                        if (parameters[i].DataType == "string")
                        {
                            if (parameters[i].DefaultValue == "UserID")
                            {
                                controlArray[parameters[i].Location].Text = SdiParent.appObject.UserID.ToString();
                            }
                            else if (parameters[i].DefaultValue == "Workstation")
                            {
                                controlArray[parameters[i].Location].Text = SdiParent.appObject.MachineName;
                            }
                            else if (parameters[i].DefaultValue == "SiteList")
                            {
                                controlArray[parameters[i].Location].Text = SdiParent.appObject.SiteList.UserActiveSites.ToString();
                            }
                            else
                            {
                                controlArray[parameters[i].Location].Text = parameters[i].DefaultValue;
                            }
                        }
                        else if (parameters[i].DataType == "int")
                        {
                            if (parameters[i].DefaultValue == "UserID")
                            {
                                controlArray[parameters[i].Location].Text = SdiParent.appObject.UserID.ToString();
                            }
                            else if (parameters[i].DefaultValue == "Workstation")
                            {
                                controlArray[parameters[i].Location].Text = SdiParent.appObject.MachineName;
                            }
                            else
                            {
                                controlArray[parameters[i].Location].Text = parameters[i].DefaultValue;
                            }
                        }
                    }
                    else
                    {
                        // An empty default clears the box.
                        controlArray[parameters[i].Location].Text = "";
                    }

                    ((NSimpleTextBox)controlArray[parameters[i].Location]).Required = parameters[i].Required;

                    if (parameters[i].Required)
                    {
                        ((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                    }

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }

                    // The label must match "Patient ID:" exactly. This branch sets the text
                    // whatever the keyword handling above put there.
                    if (parameters[i].ParameterLabel.ToString() == "Patient ID:")
                    {
                        patientReport = true;
                        // With 28 global entries, loop index 2 gives 30, which is the
                        // dynamicParam3 entry built from sequence 2.
                        patientIdParameterPosition = i + _globalReportParameterOffset;

                        // The checkbox decides between the current patient's display ID and the
                        // parameter's own default. chkDefaultPatientID_CheckedChanged rebuilds the
                        // controls so a change takes effect.
                        if (chkDefaultPatientID.Checked)
                        {
                            controlArray[parameters[i].Location].Text = SdiParent.appObject.currentClientDisplayID.ToString();
                        }
                        else
                        {
                            controlArray[parameters[i].Location].Text = parameters[i].DefaultValue.ToString();
                        }
                    }
                    else if (parameters[i].DefaultValue != "UserID" && parameters[i].DefaultValue != "Workstation" && parameters[i].DefaultValue != "SiteList")
                    {
                        // For text boxes other than Patient ID, the raw default is written again
                        // unless it is one of the three keywords. This is what applies defaults
                        // for data types other than string and int.
                        controlArray[parameters[i].Location].Text = parameters[i].DefaultValue.ToString();
                    }
                }
                else if (parameters[i].ControlType.EndsWith("NNumericTextBox"))
                {
                    // The default is written after visibility is set. The required flag and label
                    // link come last.
                    controlArray[parameters[i].Location] = (NNumericTextBox)controlArray[parameters[i].Location];

                    controlArray[parameters[i].Location].Text = "";

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }

                    controlArray[parameters[i].Location].Text = parameters[i].DefaultValue.ToString();
                    ((NNumericTextBox)controlArray[parameters[i].Location]).Required = parameters[i].Required;

                    if (parameters[i].Required)
                    {
                        ((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                    }
                }
                else if (parameters[i].ControlType.EndsWith("NJanusCalendar"))
                {
                    // The calendar can hold no date and shows a null button. ClearCriteria and an
                    // empty default rely on that by setting BindableValue to null.
                    controlArray[parameters[i].Location] = (NJanusCalendar)controlArray[parameters[i].Location];
                    ((NJanusCalendar)controlArray[parameters[i].Location]).Nullable = true;
                    ((NJanusCalendar)controlArray[parameters[i].Location]).ShowNullButton = true;

                    // An empty default leaves the calendar without a date.
                    if (parameters[i].DefaultValue != "")
                    {
                        // Defaults apply only for the DateTime data type. Text that is not a
                        // keyword goes through Convert.ToDateTime with the current culture, and
                        // unparsable text throws.
                        if (parameters[i].DataType == "DateTime")
                        {
                            // Named defaults are resolved against today's date, so the same report
                            // opened on different days gets different start values.
                            if (parameters[i].DefaultValue.ToString() == "DateTime.Now" || parameters[i].DefaultValue == "Null" || parameters[i].DefaultValue.ToString() == "Today" || parameters[i].DefaultValue.ToString() == "Tomorrow" || parameters[i].DefaultValue.ToString() == "Begin Current Month" || parameters[i].DefaultValue.ToString() == "End Current Month" || parameters[i].DefaultValue.ToString() == "Begin Last Month" || parameters[i].DefaultValue.ToString() == "End Last Month" || parameters[i].DefaultValue.ToString() == "Begin Next Month" || parameters[i].DefaultValue.ToString() == "End Next Month")
                            {
                                // Both keywords use DateTime.Now, so the value includes the
                                // current time of day.
                                if (parameters[i].DefaultValue == "DateTime.Now" || parameters[i].DefaultValue == "Today")
                                {
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = Convert.ToDateTime(DateTime.Now);
                                }
                                else if (parameters[i].DefaultValue == "Null")
                                {
                                    // "Null" rewrites the definition's DefaultValue and does not
                                    // set the calendar's Value.
                                    parameters[i].DefaultValue = DBNull.Value.ToString();
                                }
                                else if (parameters[i].DefaultValue == "Tomorrow")
                                {
                                    DateTime tomorrowDate = DateTime.Today;
                                    tomorrowDate = tomorrowDate.AddDays(1);
                                    // The definition's DefaultValue is rewritten to the date text.
                                    // This lasts until GetCriteriaDetails loads the definitions
                                    // again.
                                    parameters[i].DefaultValue = tomorrowDate.ToString();
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tomorrowDate;
                                }
                                else if (parameters[i].DefaultValue == "Begin Current Month")
                                {
                                    int month = DateTime.Today.Month;
                                    int year = DateTime.Today.Year;
                                    DateTime tempDate = new DateTime(year, month, 1);
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tempDate;
                                }
                                else if (parameters[i].DefaultValue == "End Current Month")
                                {
                                    int month = DateTime.Today.Month;
                                    int year = DateTime.Today.Year;
                                    // DaysInMonth gives the last day: month 2 of a leap year gives
                                    // day 29, and month 4 gives day 30.
                                    DateTime tempDate = new DateTime(year, month, DateTime.DaysInMonth(year, month));
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tempDate;
                                }
                                else if (parameters[i].DefaultValue == "Begin Last Month")
                                {
                                    int month = DateTime.Today.Month;
                                    int year;
                                    // Month 1 has no previous month in the same year, so the date
                                    // moves to month 12 of the previous year. The next-month cases
                                    // mirror this at month 12.
                                    if (month == 1)
                                    {
                                        month = 12;
                                        year = DateTime.Today.Year - 1;
                                    }
                                    else
                                    {
                                        month = month - 1;
                                        year = DateTime.Today.Year;
                                    }

                                    DateTime tempDate = new DateTime(year, month, 1);
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tempDate;
                                }
                                else if (parameters[i].DefaultValue == "End Last Month")
                                {
                                    int month = DateTime.Today.Month;
                                    int year;
                                    if (month == 1)
                                    {
                                        month = 12;
                                        year = DateTime.Today.Year - 1;
                                    }
                                    else
                                    {
                                        month = month - 1;
                                        year = DateTime.Today.Year;
                                    }

                                    DateTime tempDate = new DateTime(year, month, DateTime.DaysInMonth(year, month));
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tempDate;
                                }
                                else if (parameters[i].DefaultValue == "Begin Next Month")
                                {
                                    int month = DateTime.Today.Month;
                                    int year;
                                    if (month == 12)
                                    {
                                        month = 1;
                                        year = DateTime.Today.Year + 1;
                                    }
                                    else
                                    {
                                        month = month + 1;
                                        year = DateTime.Today.Year;
                                    }

                                    DateTime tempDate = new DateTime(year, month, 1);
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tempDate;
                                }
                                else if (parameters[i].DefaultValue == "End Next Month")
                                {
                                    int month = DateTime.Today.Month;
                                    int year;
                                    if (month == 12)
                                    {
                                        month = 1;
                                        year = DateTime.Today.Year + 1;
                                    }
                                    else
                                    {
                                        month = month + 1;
                                        year = DateTime.Today.Year;
                                    }

                                    DateTime tempDate = new DateTime(year, month, DateTime.DaysInMonth(year, month));
                                    ((NJanusCalendar)controlArray[parameters[i].Location]).Value = tempDate;
                                }
                            }
                            else
                            {
                                ((NJanusCalendar)controlArray[parameters[i].Location]).Value = Convert.ToDateTime(parameters[i].DefaultValue);
                            }
                        }
                    }
                    else
                    {
                        ((NJanusCalendar)controlArray[parameters[i].Location]).BindableValue = null;
                    }

                    ((NJanusCalendar)controlArray[parameters[i].Location]).Required = parameters[i].Required;

                    if (parameters[i].Required)
                    {
                        ((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                    }

                    if (parameters[i].DisplayParameter)
                    {
                        controlArray[parameters[i].Location].Visible = true;
                        labelArray[parameters[i].Location].Visible = true;
                    }
                    else
                    {
                        controlArray[parameters[i].Location].Visible = false;

                        if (((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel != null)
                        {
                            ((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel!.Visible = false;
                        }
                    }
                }

                // The definition's width and height override the control's own size for every
                // control type.
                controlArray[parameters[i].Location].Width = parameters[i].Width;
                controlArray[parameters[i].Location].Height = parameters[i].Height;
                controlArray[parameters[i].Location].Anchor = AnchorStyles.Left | AnchorStyles.Top;
                // The panel grows to fit the control: a height of 21 gives a 35-pixel panel.
                panelArray[parameters[i].Location]!.Height = controlArray[parameters[i].Location].Height + 14;
                // Centres the control vertically: (35 − 21) / 2 = 7. With xControlLocation, it
                // sits at x 150.
                controlArray[parameters[i].Location].Location = new Point(xControlLocation, (panelArray[parameters[i].Location]!.Height - controlArray[parameters[i].Location].Height) / 2);

                if (parameters[i].DisplayParameter)
                {
                    // Only x moves. The label keeps the y that CreatePanels gave it from the
                    // panel's original height.
                    labelArray[parameters[i].Location].Location = new Point(xLabelLocation, labelArray[parameters[i].Location].Location.Y);
                    labelArray[parameters[i].Location].Text = parameters[i].ParameterLabel;
                }

                // The control is added to its panel only after all setup above, and ClearPanels
                // removes it on the next report change.
                panelArray[parameters[i].Location]!.Controls.Add(controlArray[parameters[i].Location]);
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    public override void Refresh()
    {
        const string METHOD_NAME = "Refresh";

        try
        {
            // ClearPanels calls this to repaint the form once the old criteria have been removed.
            base.Refresh();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    public override void RefreshScreen()
    {
        const string METHOD_NAME = "RefreshScreen()";

        try
        {
            // Re-applies the default-patient preference before the base refresh.
            CheckPatientPreference();
            base.RefreshScreen();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Gets a value representing the form controls for report print titles
    /// </summary>
    private void GetReportCriteria()
    {
        const string METHOD_NAME = "GetReportCriteria()";

        try
        {
            // Rebuilt from scratch on each run, so criteria from a previous run never carry over.
            reportCriteria = "Criteria:  ";

            for (int i = 0; i < parameters!.Count; i++)
            {
                if (parameters[i].ControlType!.EndsWith("NStandardCombo"))
                {
                    // Combos are listed only when shown, using the text they display rather than
                    // their value.
                    if (parameters[i].DisplayParameter)
                    {
                        ((NStandardCombo)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                        // Each shown control's AssociatedLabel is set to its row label as a side
                        // effect, including optional ones that AddControl left without a link.
                        reportCriteria += ((NStandardCombo)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " " + controlArray[parameters[i].Location].Text + "; ";
                    }
                }
                else if (parameters[i].ControlType!.EndsWith("NCheckBox"))
                {
                    string stringVal = "";

                    if (parameters[i].DisplayParameter)
                    {
                        if (((NCheckBox)controlArray[parameters[i].Location]).Checked)
                        {
                            stringVal = "True";
                        }
                        else
                        {
                            stringVal = "False";
                        }
                        ((NCheckBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                        reportCriteria += ((NCheckBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " " + stringVal + "; ";
                    }
                }
                else if (parameters[i].ControlType!.EndsWith("NListBox"))
                {
                }
                else if (parameters[i].ControlType!.EndsWith("NCheckedListBox"))
                {
                    string indices = "";
                    int rowNum;
                    int rowCount = 1;

                    // For a checked list, zero checked items writes "label N/A;" even for a hidden
                    // parameter. Otherwise values are listed only when the parameter is shown.
                    if (((NCheckedListBox)controlArray[parameters[i].Location]).CheckedItems != null)
                    {
                        object[] newDataRow = new object[((NCheckedListBox)controlArray[parameters[i].Location]).CheckedItems.Count];
                        maxItems = ((NCheckedListBox)controlArray[parameters[i].Location]).CheckedItems.Count;

                        if (maxItems == 0)
                        {
                            ((NCheckedListBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NCheckedListBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " N/A; ";
                        }
                        else
                        {
                            if (parameters[i].DisplayParameter)
                            {
                                ((NCheckedListBox)controlArray[parameters[i].Location]).CheckedItems.CopyTo(newDataRow, 0);

                                // Each checked item adds Row[1] for a data row, the ID for a Site,
                                // or its text otherwise. Items are joined with ", " and the last
                                // one gets no separator, so sites 3 and 7 give "Sites: 3, 7; ".
                                foreach (object t in newDataRow)
                                {
                                    rowNum = ((NCheckedListBox)controlArray[parameters[i].Location]).Items!.IndexOf(t);
                                    ((NCheckedListBox)controlArray[parameters[i].Location]).SelectedValue = rowNum;

                                    // Need to account for both default values like given site ids that are numeric
                                    // or text values that come from a combo box defaulted to a text value.
                                    if (rowCount == maxItems)
                                    {
                                        if (t is DataRowView)
                                        {
                                            indices += ((DataRowView)t).Row[1];
                                        }
                                        else if (t is Site)
                                        {
                                            indices += ((Site)t).ID.ToString();
                                        }
                                        else
                                        {
                                            indices += t.ToString();
                                        }
                                    }
                                    else if (t is DataRowView)
                                    {
                                        indices = indices + ((DataRowView)t).Row[1] + ", ";
                                    }
                                    else if (t is Site)
                                    {
                                        indices = indices + ((Site)t).ID + ", ";
                                    }
                                    else
                                    {
                                        indices = indices + t + ", ";
                                    }

                                    rowCount++;
                                }
                            }

                            ((NCheckedListBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NCheckedListBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " " + indices.ToString() + "; ";
                        }
                    }
                }
                else if (parameters[i].ControlType!.EndsWith("NSimpleTextBox"))
                {
                    if (parameters[i].DisplayParameter)
                    {
                        // An empty box is written as "label N/A;".
                        if (controlArray[parameters[i].Location].Text.Length > 0)
                        {
                            ((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " " + controlArray[parameters[i].Location].Text + "; ";
                        }
                        else
                        {
                            ((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NSimpleTextBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " N/A; ";
                        }
                    }
                }
                else if (parameters[i].ControlType!.EndsWith("NNumericTextBox"))
                {
                    if (parameters[i].DisplayParameter)
                    {
                        if (controlArray[parameters[i].Location].Text.Length > 0)
                        {
                            ((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " " + controlArray[parameters[i].Location].Text + "; ";
                        }
                        else
                        {
                            ((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NNumericTextBox)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " N/A; ";
                        }
                    }
                }
                else if (parameters[i].ControlType!.EndsWith("NJanusCalendar"))
                {
                    if (parameters[i].DisplayParameter)
                    {
                        // A calendar with no date is written as N/A. Otherwise it gives the short
                        // date in the current culture.
                        if (((NJanusCalendar)controlArray[parameters[i].Location]).BindableValue != DBNull.Value)
                        {
                            ((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " " + Convert.ToDateTime(((NJanusCalendar)controlArray[parameters[i].Location]).BindableValue).ToShortDateString() + "; ";
                        }
                        else
                        {
                            ((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel = labelArray[parameters[i].Location];
                            reportCriteria += ((NJanusCalendar)controlArray[parameters[i].Location]).AssociatedLabel!.Text + " N/A; ";
                        }
                    }
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Clears all criteria options
    /// </summary>
    private void ClearCriteria()
    {
        const string METHOD_NAME = "ClearCriteria";

        try
        {
            // Clears only visible controls. Hidden parameters keep their defaults and go on
            // sending them to the report.
            for (int i = 0; i < controlArray.Length; i++)
            {
                if (controlArray[i] != null)
                {
                    if (controlArray[i].Visible)
                    {
                        // Each control type is reset in its own way. A combo goes to its first
                        // item, a list box to no selection, a checked list to no checked indices,
                        // text boxes to empty text and a calendar to no date.
                        if (controlArray[i] is NStandardCombo)
                        {
                            ((NStandardCombo)controlArray[i]).SelectedIndex = 0;
                        }
                        else if (controlArray[i] is NCheckBox)
                        {
                            ((NCheckBox)controlArray[i]).Checked = false;
                        }
                        else if (controlArray[i] is NListBox)
                        {
                            ((NListBox)controlArray[i]).SelectedIndex = -1;
                        }
                        else if (controlArray[i] is NCheckedListBox)
                        {
                            ((NCheckedListBox)controlArray[i]).SelectedIndicesList = "";
                        }
                        else if (controlArray[i] is NSimpleTextBox or NNumericTextBox)
                        {
                            controlArray[i].Text = "";
                        }
                        else if (controlArray[i] is NJanusCalendar)
                        {
                            ((NJanusCalendar)controlArray[i]).BindableValue = null;
                        }
                    }
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     View the report defined by the currently selected row in the grid
    /// </summary>
    private void viewReport(ReportInfo rptInfo)
    {
        const string METHOD_NAME = "viewReport";

        try
        {
            // Read before validation. A null Current throws here, and the caller shows the error.
            DataRowView drv = (DataRowView)cm!.Current!;

            if (ValidateDetails())
            {
                // Opens a print preview document titled "Report - " plus the report title. Its key
                // adds the day, month, year, hour, minute and second without padding, so a run at
                // 9:05 ends in "_9_5_" plus the seconds, and previews opened in different seconds
                // get different keys.
                SdiParent.ShowDoc("Tortara.Framework.Report.PrintPreview", "Report - " + Convert.ToString(drv.Row[1]), "Report - " + Convert.ToString(drv.Row[1]) + "_" + DateTime.Now.Day.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString(), "0", false, rptInfo);
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private ReportInfo PrepareViewReport()
    {
        const string METHOD_NAME = "prepareViewReport";

        try
        {
            ReportInfo rptInfo = new ReportInfo();
            DataRowView drv = (DataRowView)cm!.Current!;
            // A report runs remotely only when the clinic picker is shown and an entry past the
            // first is selected.
            rptInfo.remoteReport = (cboClinicSelection!.Visible && cboClinicSelection.SelectedIndex > 0); // Check if it's a remote clinic
            rptInfo.reportId = Convert.ToInt32(drv[0]);
            // The unboxing cast needs the column to hold an Int32. Any other stored type throws
            // InvalidCastException.
            rptInfo.reportType = (int)drv.Row[8];
            rptInfo.reportTitle = Convert.ToString(drv.Row[1]);
            rptInfo.reportAssemblyName = Convert.ToString(drv[3]);
            // Reads the criteria controls as they stand now, and also rebuilds reportCriteria.
            rptInfo.reportParameters = CreateReportParams();
            rptInfo.signable = Convert.ToBoolean(drv.Row[20]);
            rptInfo.localReport = false;
            rptInfo.documentSubtypeId = Convert.ToInt32((int)drv.Row[21]);
            rptInfo.documentSubtypeDescription = Convert.ToString(drv[22]);
            rptInfo.patientReport = patientReport;
            // A missing sort column becomes null and a missing order becomes 1.
            rptInfo.defaultSortByValue = (drv[5] != null && drv[5] != DBNull.Value) ? Convert.ToString(drv[5]) : null;
            rptInfo.defaultOrder = (drv[6] != null && drv[6] != DBNull.Value) ? Convert.ToInt32(drv[6]) : 1;

            // The telemetry carries the report's identity and its full parameter list serialized
            // with Json.NET.
            Dictionary<string, string> telemetryParameters = new Dictionary<string, string>
            {
                { "ReportID", rptInfo.reportId.ToString() },
                { "ReportType", rptInfo.reportType.ToString() },
                { "ReportTitle", rptInfo.reportTitle },
                { "ReportAssemblyName", rptInfo.reportAssemblyName },
                { "ReportParameters", JsonConvert.SerializeObject(rptInfo.reportParameters) }
            };
            
            AzureTelemetryTracker.TrackTelemetryEvent(TelemetryTrackingEventType.DialogOpened, rptInfo.reportTitle ?? "", telemetryParameters);

            if (rptInfo.patientReport)
            {
                // The Patient ID value is found at patientIdParameterPosition. An empty value
                // turns the run into a non-patient report.
                if (rptInfo.reportParameters[patientIdParameterPosition].ParameterValue != null && Convert.ToString((object)rptInfo.reportParameters[patientIdParameterPosition].ParameterValue)?.Length > 0)
                {
                    rptInfo.patientReport = true;
                    object[] parms = new[] { Convert.ToString((object)rptInfo.reportParameters[patientIdParameterPosition].ParameterValue), (object)0 };
                    // Looks up the internal patient ID from the display ID through the procedure's
                    // "@patient_id" output value. The call blocks on Result.
                    var parm = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_id_retrieve_p", parms)).Result;
					rptInfo.patientId = Convert.ToInt32(parm["@patient_id"].Value);
					rptInfo.patientDisplayId = Convert.ToString(rptInfo.reportParameters[patientIdParameterPosition].ParameterValue);
                }
                else
                {
                    rptInfo.patientId = 0;
                    rptInfo.patientDisplayId = "";
                    rptInfo.patientReport = false;
                }
            }

            if (rptInfo.remoteReport)
            {
                object[] parameters = new object[1];
                // Keeps the text after the last '/'. "/Reports/Census" gives "Census", and a name
                // with no slash stays whole because LastIndexOf returns −1 and the start index
                // becomes 0.
                string reportShortName = Convert.ToString(rptInfo.reportAssemblyName)!.Substring(Convert.ToString(rptInfo.reportAssemblyName)!.LastIndexOf('/') + 1);
                // A remote run is never treated as a patient report, even after the lookup above.
                rptInfo.patientReport = false;
                parameters[0] = cboClinicSelection.SelectedValue;
                // When no clinic row comes back, remoteCorpReportParams stays unset and the local
                // assembly name is kept.
                DataSet clinicTable = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("corporate_clinic_info_retrieve_p", false, parameters)).Result;

                if (clinicTable.Tables[0].Rows.Count > 0)
                {
                    rptInfo.remoteCorpReportParams = new RemoteCorprorateReportRunParameters
                    {
                        remoteReportUrl = clinicTable.Tables[0].Rows[0]["remote_report_url"].ToString(),
                        remoteClinicName = clinicTable.Tables[0].Rows[0]["clinic_name"].ToString(),
                        remoteReportPath = clinicTable.Tables[0].Rows[0]["remote_report_path"].ToString(),
                        remoteReportUser = clinicTable.Tables[0].Rows[0]["remote_report_user"].ToString(),
                        remoteReportPassword = clinicTable.Tables[0].Rows[0]["remote_report_password"].ToString(),
                        remoteReportDomain = clinicTable.Tables[0].Rows[0]["remote_report_domain"].ToString()
                    };
                    // Points the report at the clinic's report path: path "ClinicB" and short name
                    // "Census" give "/ClinicB/Census".
                    rptInfo.reportAssemblyName = String.Format("/{0}/{1}", rptInfo.remoteCorpReportParams.remoteReportPath, reportShortName);

                    if (clinicTable.Tables[0].Rows[0]["remote_sql_instance_name"] != DBNull.Value)
                    {
                        rptInfo.remoteCorpReportParams.remoteSqlInstanceName = clinicTable.Tables[0].Rows[0]["remote_sql_instance_name"].ToString();
                    }

                    if (clinicTable.Tables[0].Rows[0]["remote_database_name"] != DBNull.Value)
                    {
                        rptInfo.remoteCorpReportParams.remoteDatabaseName = clinicTable.Tables[0].Rows[0]["remote_database_name"].ToString();
                    }

                    if (clinicTable.Tables[0].Rows[0]["remote_database_user_name"] != DBNull.Value)
                    {
                        // The stored user name and password are decrypted with
                        // CryptoService.DecryptStringAES before use. Null columns leave these
                        // fields unset.
                        rptInfo.remoteCorpReportParams.remoteDatabaseUserName = CryptoService.DecryptStringAES(clinicTable.Tables[0].Rows[0]["remote_database_user_name"].ToString());
                    }

                    if (clinicTable.Tables[0].Rows[0]["remote_database_password"] != DBNull.Value)
                    {
                        rptInfo.remoteCorpReportParams.remoteDatabasePassword = CryptoService.DecryptStringAES(clinicTable.Tables[0].Rows[0]["remote_database_password"].ToString());
                    }

                    // The entry at index 3 of the list takes the clinic name, as the render paths
                    // also do.
                    rptInfo.reportParameters[3].ParameterValue = rptInfo.remoteCorpReportParams.remoteClinicName;
                    // Single throws unless exactly one parameter matches, ignoring case. The
                    // global list must therefore hold exactly one rptdbname and one rptservername
                    // entry.
                    ReportParameterInfo dbName = rptInfo.reportParameters.Where(p => p.ParameterName.ToLower() == "rptdbname").Single();
                    ReportParameterInfo serverName = rptInfo.reportParameters.Where(p => p.ParameterName.ToLower() == "rptservername").Single();

                    // The database and server entries are filled only when all four connection
                    // values are present. Otherwise both entries are dropped from the list.
                    if (!String.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabaseName) && !String.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabasePassword) && !String.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabaseUserName) && !String.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteSqlInstanceName))
                    {
                        dbName.ParameterValue = rptInfo.remoteCorpReportParams.remoteDatabaseName;
                        serverName.ParameterValue = rptInfo.remoteCorpReportParams.remoteSqlInstanceName;
                    }
                    else
                    {
                        rptInfo.reportParameters.Remove(dbName);
                        rptInfo.reportParameters.Remove(serverName);
                    }
                }
            }

            return rptInfo;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     View the report defined by the currently selected row in the grid
    /// </summary>
    /// <param name="sender">Standard sender param for button events</param>
    /// <param name="e">Standard EventArgs param for button events</param>
    private void btnViewReport_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnViewReport_Click";
        // Saved before the run so the finally block can restore the preference whatever happens.
        bool interactiveSafety = SdiParent.appObject.Preferences.GetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport);

        try
        {
            Cursor = Cursors.WaitCursor;

            if (grdReports!.SelectedRows.Count > 0)
            {
                DataRowView drv = (DataRowView)cm!.Current!;
                // For this run only, UseLateBindActiveReport is set to the opposite of the
                // interactive column (Row[19]): an interactive report runs with it off.
                SdiParent.appObject.Preferences.SetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport, !Convert.ToBoolean(drv.Row[19]));
                int reportType = (int)drv.Row[8];

                // Only report type 2 is handled. For any other type, the click does nothing.
                if (reportType == 2)
                {
                    if (ValidateDetails())
                    {
                        // viewReport validates again before it opens the preview.
                        ReportInfo rptInfo = PrepareViewReport();
                        viewReport(rptInfo);
                    }
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            // Restores the saved preference even after a failed validation or an error.
            SdiParent.appObject.Preferences.SetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport, interactiveSafety);
            Cursor = Cursors.Default;
        }
    }

    private List<ReportParameterInfo> CreateStoredProcedureParam()
    {
        const string METHOD_NAME = "CreateStoredProcedureParam";

        try
        {
            // Builds one value for each sequence number 0 to Count − 1, in sequence order, each
            // paired with its number.
            List<ReportParameterInfo> returnParameterInfo = new List<ReportParameterInfo>();
            object[] parms = new object[parameters!.Count];
            int parmIndex = 0;
            int nStdComboWidgets = 0;

            for (int i = 0; i < parameters.Count; i++)
            {
                // parmIndex is the entry Parameters.IndexOf returns for the text of i. Its
                // Location, held in nStdComboWidgets for every control type, names the control's
                // slot.
                parmIndex = parameters.IndexOf(i.ToString());
                nStdComboWidgets = parameters[parmIndex].Location;

                if (parameters[parmIndex].ControlType!.EndsWith("NStandardCombo"))
                {
                    if (parameters[parmIndex].DataType == "int")
                    {
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            if (parameters[parmIndex].DisplayParameter)
                            {
                                // A shown int combo sends DBNull for a DBNull selection and
                                // otherwise its value as Int32. A hidden one sends null.
                                if (((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue == DBNull.Value)
                                {
                                    parms[i] = DBNull.Value;
                                }
                                else
                                {
                                    parms[i] = Convert.ToInt32(((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue);
                                }
                            }
                            else
                            {
                                parms[i] = Convert.ToInt32(parameters[parmIndex].DefaultValue);
                            }
                        }
                        else
                        {
                            parms[i] = null;
                        }
                    }
                    else if (parameters[parmIndex].DataType == "short")
                    {
                        // Short and float combos convert the selected value directly. A hidden one
                        // sends null.
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            if (parameters[parmIndex].DisplayParameter)
                            {
                                parms[i] = Convert.ToInt16(((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue);
                            }
                            else
                            {
                                parms[i] = Convert.ToInt16(parameters[parmIndex].DefaultValue);
                            }
                        }
                        else
                        {
                            parms[i] = null;
                        }
                    }
                    else if (parameters[parmIndex].DataType == "float")
                    {
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            if (parameters[parmIndex].DisplayParameter)
                            {
                                parms[i] = Convert.ToSingle(((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue);
                            }
                            else
                            {
                                parms[i] = Convert.ToSingle(parameters[parmIndex].DefaultValue);
                            }
                        }
                        else
                        {
                            parms[i] = null;
                        }
                    }
                    else if (parameters[parmIndex].DataType == "string")
                    {
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            if (parameters[parmIndex].DisplayParameter)
                            {
                                // A null, DBNull or "(All)" selection sends null. Any other value
                                // is sent as text.
                                if (((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue == null || ((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue == DBNull.Value || ((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue.ToString() == "(All)")
                                {
                                    parms[i] = null;
                                }
                                else
                                {
                                    parms[i] = Convert.ToString(((NStandardCombo)controlArray[nStdComboWidgets]).SelectedValue);
                                }
                            }
                            else
                            {
                                parms[i] = Convert.ToString(parameters[parmIndex].DefaultValue);
                            }
                        }
                        else
                        {
                            parms[i] = null;
                        }
                    }
                }
                else if (parameters[parmIndex].ControlType!.EndsWith("NCheckBox"))
                {
                    // A shown checkbox sends its Checked state. A hidden one sends DBNull.
                    if (parameters[parmIndex].DisplayParameter)
                    {
                        if (parameters[parmIndex].DefaultValue != null)
                        {
                            parms[i] = Convert.ToBoolean(((NCheckBox)controlArray[nStdComboWidgets]).Checked);
                        }
                        else
                        {
                            parms[i] = Convert.ToBoolean(parameters[parmIndex].DefaultValue);
                        }
                    }
                    else
                    {
                        parms[i] = DBNull.Value;
                    }
                }
                else if (parameters[parmIndex].ControlType!.EndsWith("NListBox"))
                {
                }
                else if (parameters[parmIndex].ControlType!.EndsWith("NCheckedListBox"))
                {
                    string indices = "";
                    int rowNum;
                    int rowCount = 1;
                    // Sized from the checked items, which are copied in only on the string path
                    // further down.
                    object[] newDataRow = new object[((NCheckedListBox)controlArray[nStdComboWidgets]).CheckedItems!.Count];
                    maxItems = ((NCheckedListBox)controlArray[nStdComboWidgets]).CheckedItems!.Count;

                    if (maxItems == 0)
                    {
                        // With nothing checked, the site-list keyword sends every listed site's ID
                        // joined by semicolons. Any other checked list sends DBNull.
                        if (parameters[parmIndex].DefaultValue.ToString() == "ALLSiteListAfterSecurity")
                        {
                            foreach (Site site in ((NCheckedListBox)controlArray[nStdComboWidgets]).Items!)
                            {
                                indices += site.ID + ";";
                            }

                            indices.TrimEnd(';');
                            parms[i] = indices;
                        }
                        else
                            // Only do this if the nCheckedList is EMPTY.  It's possible that the report doesn't NEED anything in this field.
                        {
                            parms[i] = DBNull.Value;
                        }
                    }
                    else if (parameters[parmIndex].DataType == "string")
                    {
                        // With items checked, only the string type builds a value. Other data
                        // types leave the entry null.
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            if (parameters[parmIndex].DisplayParameter)
                            {
                                ((NCheckedListBox)controlArray[nStdComboWidgets]).CheckedItems.CopyTo(newDataRow, 0);

                                if (parameters[parmIndex].DefaultValue.ToString() == "ALLSiteListAfterSecurity")
                                {
                                    // For the site list, an empty selection sends every site and a
                                    // selection sends the checked sites, in both cases as IDs
                                    // joined by semicolons.
                                    if (((NCheckedListBox)controlArray[nStdComboWidgets]).SelectedItems!.Count == 0)
                                    {
                                        foreach (Site site in ((NCheckedListBox)controlArray[nStdComboWidgets]).Items!)
                                        {
                                            indices += site.ID + ";";
                                        }
                                    }
                                    else
                                    {
                                        foreach (Site site in ((NCheckedListBox)controlArray[nStdComboWidgets]).CheckedItems!)
                                        {
                                            indices += site.ID + ";";
                                        }
                                    }
                                    indices.TrimEnd(';');
                                }
                                else
                                {
                                    // Reads each checked item's value by making it the selected
                                    // index, which changes the list's selection as a side effect.
                                    // Values are joined with commas and no space, so values 4 and
                                    // 9 give "4,9".
                                    foreach (object t in newDataRow)
                                    {
                                        rowNum = ((NCheckedListBox)controlArray[nStdComboWidgets]).Items!.IndexOf(t);
                                        ((NCheckedListBox)controlArray[nStdComboWidgets]).SelectedIndex = rowNum;

                                        if (rowCount == maxItems)
                                        {
                                            indices += ((NCheckedListBox)controlArray[nStdComboWidgets]).SelectedValue!.ToString();
                                        }
                                        else
                                        {
                                            indices = indices + ((NCheckedListBox)controlArray[nStdComboWidgets]).SelectedValue!.ToString() + ",";
                                        }

                                        rowCount++;
                                    }
                                }
                            }
                        }

                        parms[i] = indices.ToString();
                    }
                }
                else if (parameters[parmIndex].ControlType!.EndsWith("NSimpleTextBox"))
                {
                    // The "sitelist" default, in any case, sends the user's active sites whatever
                    // the box holds. Otherwise empty text sends null.
                    if (parameters[parmIndex].DefaultValue.ToLower() == "sitelist")
                    {
                        parms[i] = SdiParent.appObject.SiteList.UserActiveSites.ToString();
                    }
                    else if (((NSimpleTextBox)controlArray[nStdComboWidgets]).Text != "")
                    {
                        parms[i] = Convert.ToString(((NSimpleTextBox)controlArray[nStdComboWidgets]).Text);
                    }
                    else
                    {
                        parms[i] = null;
                    }
                }
                else if (parameters[parmIndex].ControlType!.EndsWith("NNumericTextBox"))
                {
                    if (parameters[parmIndex].DataType == "int")
                    {
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            // A shown int box sends DBNull when empty. A hidden one sends DBNull
                            // for an empty default and otherwise the default as Int32.
                            if (((NNumericTextBox)controlArray[nStdComboWidgets]).Text.Length == 0)
                            {
                                parms[i] = DBNull.Value;
                            }
                            else
                            {
                                parms[i] = Convert.ToInt32(((NNumericTextBox)controlArray[nStdComboWidgets]).Text);
                            }
                        }
                        else if (parameters[parmIndex].DefaultValue == "")
                        {
                            parms[i] = DBNull.Value;
                        }
                        else
                        {
                            parms[i] = Convert.ToInt32(parameters[parmIndex].DefaultValue);
                        }
                    }
                    else if (parameters[parmIndex].DataType == "short")
                    {
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            // Short and float boxes convert the text or the default directly, so
                            // empty text makes Convert throw and the error reaches the caller
                            // wrapped.
                            parms[i] = Convert.ToInt16(((NNumericTextBox)controlArray[nStdComboWidgets]).Text);
                        }
                        else
                        {
                            parms[i] = Convert.ToInt16(parameters[parmIndex].DefaultValue);
                        }
                    }
                    else if (parameters[parmIndex].DataType == "float")
                    {
                        if (parameters[parmIndex].DisplayParameter)
                        {
                            parms[i] = Convert.ToSingle(((NNumericTextBox)controlArray[nStdComboWidgets]).Text);
                        }
                        else
                        {
                            parms[i] = Convert.ToSingle(parameters[parmIndex].DefaultValue);
                        }
                    }
                }
                else if (parameters[parmIndex].ControlType!.EndsWith("NJanusCalendar"))
                {
                    if (parameters[parmIndex].DisplayParameter)
                    {
                        // A calendar sends its date only when it is shown and holds one. Every
                        // other case sends null.
                        if (((NJanusCalendar)controlArray[nStdComboWidgets]).BindableValue != DBNull.Value)
                        {
                            parms[i] = Convert.ToDateTime(((NJanusCalendar)controlArray[nStdComboWidgets]).BindableValue);
                        }
                        else
                        {
                            parms[i] = null;
                        }
                    }
                    else
                    {
                        parms[i] = null;
                    }
                }

                // NListBox parameters, and control types that match no branch, add an entry with a
                // null value.
                returnParameterInfo.Add(new ReportParameterInfo { ParameterValue = parms[i], ParamSequenceNumber = i });
            }

            return returnParameterInfo;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnPrint_Click()";

        try
        {
            // Does nothing when no report row is current.
            if (cm!.Current != null)
            {
                Cursor = Cursors.WaitCursor;
                DataRow dr = (DataRow)((DataRowView)cm.Current).Row;

                // Prints through PrintReportSelector with its first flag false. Print PDF passes
                // true instead, and Print All takes it from a preference.
                using (PrintReportSelector printReport = new PrintReportSelector(SdiParent, false, Convert.ToInt32(dr["report_id"]), 3, CreateReportParams()))
                {
                    printReport.Print();
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void grdReports_CurrentRowChanged(object? sender, EventArgs e)
    {
        const string METHOD_NAME = "grdReports_CurrentRowChanged()";

        try
        {
            // Runs once per load: it selects the grid's first data row and focuses the grid. Later
            // row changes only repaint.
            if (!setCurrencyManagerPositionChangedEvent)
            {
                if (grdReports!.DataRows.Count > 0)
                {
                    grdReports.BeginInit();
                    Row? rowToSelect = null;
                    grdReports.SelectedRows.Clear();
                    if (grdReports.DataRows.Count > 0)
                    {
                        rowToSelect = grdReports.DataRows[0];
                    }
                    if (rowToSelect is not null)
                    {
                        grdReports.SelectedRows.Add(rowToSelect);    
                    }
                    grdReports.Focus();
                    // Set before EndInit, so any row change that EndInit raises skips the block
                    // above.
                    setCurrencyManagerPositionChangedEvent = true;
                    grdReports.EndInit();
                }
            }

            grdReports!.Invalidate();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    /// <summary>
    ///     Clears all criteria options
    /// </summary>
    /// <param name="sender">Standard sender param for button events</param>
    /// <param name="e">Standard EventArgs param for button events</param>
    private void btnClearCriteria_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnClearCriteria_Click";

        try
        {
            // Resets only visible controls, as ClearCriteria describes.
            ClearCriteria();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    /// <summary>
    ///     Checks for empty required fields
    /// </summary>
    /// <returns></returns>
    private bool ValidateDetails()
    {
        const string METHOD_NAME = "ValidateDetails()";

        try
        {
            // Clears earlier red marking first, so only fields that are still empty end up marked.
            pnlLeft!.RestoreLabels(Color.Empty);
            pnlRight!.RestoreLabels(Color.Empty);
            // ResetLabel marks empty required fields in red and returns true when it finds one.
            requiredFieldIsNull = pnlLeft.ResetLabel(Color.Firebrick);
            // The right panel's call comes before the || so it always runs. With the operands
            // reversed, short-circuiting would skip marking the right column once the left had
            // found an empty field.
            requiredFieldIsNull = pnlRight!.ResetLabel(Color.Firebrick) || requiredFieldIsNull;
            lblRequired.Visible = requiredFieldIsNull;

            return !requiredFieldIsNull;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void PositionChanged()
    {
        const string METHOD_NAME = "PositionChanged";

        try
        {
            // Same reload as cm_PositionChanged, but without setting the View, Print and
            // upgrade-label state.
            GetCriteriaDetails();
            pnlLeft!.RestoreLabels(Color.Empty);
            pnlRight!.RestoreLabels(Color.Empty);
            lblRequired.Visible = false;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void nStandardCombo_ReportCategory_SelectedValueChanged(object sender, EventArgs e)
    {
        const string METHOD_NAME = "nStandardCombo_ReportCategory_SelectedValueChanged";

        try
        {
            // Ignores changes raised before InitGrid, including those from FillCombos binding the
            // combo.
            if (gridSet)
            {
                // Cleared so the first row of the new list gets selected again.
                setCurrencyManagerPositionChangedEvent = false;
                RetrieveData();
                BindGrid();

                // Rows.Count includes rows RetrieveData marked deleted. A category whose reports
                // are all hidden still goes through PositionChanged, where GetCriteriaDetails
                // finds an empty list and clears the panels.
                if (dataSet!.Tables[0].Rows.Count > 0)
                {
                    PositionChanged();
                }
                else
                {
                    ClearCriteria();
                    ClearPanels();
                }
                // The text filter belonged to the old table's view, so it is applied again to the
                // new one.
                DoFilter();
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    private void nButtonRepPrefs_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "nButtonRepPrefs_Click";

        try
        {
            ReportPreferences repPrefs = new ReportPreferences();
            // Unlike the other click handlers, this one rethrows errors instead of showing them.
            SdiParent.ShowDoc("Tortara.Framework.Report.ReportPreferences", "Report Preferences", null, "92", false, (string[])null);
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private bool RetrieveSignatureReportParameters()
    {
        const string METHOD_NAME = "RetrieveSignatureReportParameters()";

        try
        {
            object[] parm = new object[1];
            DataRowView drv = (DataRowView)cm!.Current!;
            // The report ID of the current row is converted through its text form.
            parm[0] = Convert.ToInt32(drv.Row[0].ToString());
            _dsReportSignatureParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_signature_labels_retrieve_p", false, parm)).Result;

            // Failures throw rather than return false, so a call that returns always returns true.
            return true;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    ///     Creates a list of user entered report paramaters.
    /// </summary>
    /// <returns>Returns a list of report paramaters.</returns>
    private List<ReportParameterInfo> CreateReportParams()
    {
        const string METHOD_NAME = "CreateReportParams()";

        try
        {
            DataRowView drv = (DataRowView)cm!.Current!;

            #region Store Procedure Parameters

            // Reads the controls first. GetReportCriteria then rebuilds reportCriteria before it
            // is handed to the global parameters.
            List<ReportParameterInfo> returnParameterInfo = CreateStoredProcedureParam();
            #endregion

            #region Build Filter
            GetReportCriteria();
            #endregion

            #region Report Title and Patient info about report.

            // Global parameters for the site and report come first in the list. The criteria text
            // is passed in with them.
            List<ReportParameterInfo> returnParams = ReportRenderingHelperMethods.GetGlobalReportParameters(SdiParent.Server, SdiParent.appObject.SiteID, Convert.ToInt32(drv["report_id"]), reportCriteria);
            for (int currentParam = 0; currentParam < returnParameterInfo.Count(); currentParam++)
            {
                // Dynamic values follow the global ones. With offset 28, the first value becomes
                // "dynamicParam1" with sequence 29, and the third becomes "dynamicParam3" with
                // sequence 31.
                returnParams.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", currentParam + 1), returnParameterInfo[currentParam].ParameterValue, (_globalReportParameterOffset) + currentParam + 1));
            }

            // Show the filter box on the report header if the user chooses this option.
            ReportParameterInfo rptOtherInfo = returnParams.Where(p => p.ParameterName.ToLower() == "rptOther3".ToLower()).SingleOrDefault();
            string filter = "";
            
            // The unboxing cast needs show_criteria to hold a bool. When it is false, the header
            // entry gets empty text.
            if ((bool)drv["show_criteria"])
            {
                filter = reportCriteria;
            }

            // The global list must contain an rptOther3 entry. SingleOrDefault returns null
            // otherwise, and this assignment throws.
            rptOtherInfo.ParameterValue = filter;
            #endregion

            return returnParams;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void pbSampleReport_Click(object sender, EventArgs e)
    {
    }

    private void pbSampleReport_DoubleClick(object sender, EventArgs e)
    {
        const string METHOD_NAME = "pbSampleReport_DoubleClick";

        try
        {
            // The zoom window is titled with the report_title of the grid's current row.
            if (pbSampleReport!.Image != null)
            {
                ImageZoom imageZoom = new ImageZoom();
                imageZoom.Display(pbSampleReport.Image, ((Xceed.Grid.DataRow)grdReports!.CurrentRow!).Cells["report_title"].Value.ToString()!);
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    /// <summary>
    /// Prints every report listed (the filter applied) that is at the base release level and not
    /// marked deleted. It moves the currency position to each one so the criteria come from that report's
    /// own controls, and restores the original position at the end.
    /// </summary>
    public void PrintAllReports()
    {
        const string METHOD_NAME = "PrintAllReports()";

        try
        {
            int oldPosition = 0;
            // Saved so the user's report is current again after the loop.
            oldPosition = cm!.Position;
            Cursor = Cursors.WaitCursor;

            // Walks the table in its own order and skips rows RetrieveData marked deleted.
            for (int i = 0; i < dataSet!.Tables[0].Rows.Count; i++)
            {
                if (dataSet.Tables[0].Rows[i].RowState != DataRowState.Deleted)
                {
                    // Only enabled items are printed. Disabled ones are skipped.
                    if (Convert.ToInt32(dataSet.Tables[0].Rows[i]["item_status"]) == (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.UpsellItemStatus.enuEnabled)
                    {
                        DataRow dr = dataSet.Tables[0].Rows[i];

                        for (int j = 0; j < cm.Count; j++)
                        {
                            // The listed row whose report ID matches becomes the current position,
                            // counted in the list's own order, not the grid's sorted one.
                            // If no listed row matches, the report is not printed below.
                            if (Convert.ToInt32(dr["report_id"]) == Convert.ToInt32(((DataRowView)cm.List[j]!)["report_id"]))
                            {
                                // Changing the position raises PositionChanged, whose handler
                                // rebuilds the controls with the report's defaults. Each report
                                // therefore prints with its defaults, except one already current,
                                // which keeps what the user entered.
                                cm.Position = j;
                            }
                        }

                        // A report the filter leaves out of the list has no criteria shown, so
                        // it is not printed.
                        if (cm.Count == 0 || ((DataRowView)cm.Current!).Row != dr)
                        {
                            continue;
                        }

                        Cursor = Cursors.WaitCursor;
                        _ = ((DataRowView)cm.Current!).Row;

                        // The PDF flag comes from the UsePDFPrintForReports preference. Print
                        // Report passes false and Print PDF passes true.
                        using (PrintReportSelector printReport = new PrintReportSelector(SdiParent, SdiParent.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), Convert.ToInt32(dr["report_id"]), 3, CreateReportParams()))
                        {
                            printReport.Print();
                        }
                    }
                }
            }

            // Moving back rebuilds the original report's criteria with its defaults. Anything the
            // user had entered is not restored.
            cm.Position = oldPosition;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    /// <summary>
    /// </summary>
    /// <param name="sender">Standard sender param for button events</param>
    /// <param name="e">Standard EventArgs param for button events</param>
    private void btnRunAllReports_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnRunAllReports_Click";

        try
        {
            // The count offered is the grid's rows, which can include reports the loop skips for
            // their status.
            DialogResult dlgResult = MessageBox.Show("You are about to print " + grdReports!.DataRows.Count + " reports.  Are you sure that this is correct?", "Print All Reports?", MessageBoxButtons.YesNo);

            if (dlgResult == DialogResult.Yes)
            {
                PrintAllReports();
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    private void chkDefaultPatientID_CheckedChanged(object sender, EventArgs e)
    {
        const string METHOD_NAME = "chkDefaultPatientID_CheckedChanged";

        try
        {
            // Rebuilds every criteria control, so the Patient ID box picks up or drops the current
            // patient. Anything else entered returns to its default.
            GetCriteriaDetails();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    private void btnShowHelp_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnShowHelp_Click";

        try
        {
            string helpUrl = "";
            string helpTitle = "";
            string url = "";

            // Without a current row, helpUrl stays empty and the user is offered the main help
            // instead.
            if (grdReports!.CurrentRow != null)
            {
                helpUrl = ((Xceed.Grid.DataRow)grdReports.CurrentRow).Cells["partial_help_url"].Value.ToString()!;
                helpTitle = "Help for " + ((Xceed.Grid.DataRow)grdReports.CurrentRow).Cells["report_title"].Value;
            }

            if (helpUrl.Length > 0)
            {
                // The page path is the HelpServerURL preference, then "/WebHelp/", then the
                // report's partial help URL.
                url = SdiParent.appObject.Preferences.GetPreference("HelpServerURL") + "/WebHelp/" + helpUrl;
                SdiParent.ShowDialogDoc("Tortara.Framework.Forms.FrameworkWebControl", helpTitle, 0, false, 0, 0, url);
            }
            else if (MessageBox.Show("There is no help associated with the selected report.  Would you like to go to the main help section?", "No Help Associated", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Falls back to the main user guide under the server's WebHelp folder.
                helpTitle = "Solsalio Help";
                url = SdiParent.Server + "/WebHelp/Solsalio_User_Guide.htm";
                SdiParent.ShowDialogDoc("Tortara.Framework.Forms.FrameworkWebControl", helpTitle, 0, false, 0, 0, url);
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    private void btnPrintNew_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnPrintNew_Click";

        try
        {
            if (cm!.Current != null)
            {
                // Does nothing when no report row is current.
                PrintAsPDF();
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    private void PrintAsPDF()
    {
        const string METHOD_NAME = "PrintAsPDF";

        try
        {
            Cursor = Cursors.WaitCursor;
            DataRow dr = (DataRow)((DataRowView)cm!.Current!).Row;

            // Prints with the PDF flag set. No required-field check comes first on this path.
            using (PrintReportSelector printReport = new PrintReportSelector(SdiParent, true, Convert.ToInt32(dr["report_id"]), 3, CreateReportParams()))
            {
                printReport.Print();
            }

            // The cursor is reset only on success. An error leaves it to the caller.
            Cursor = Cursors.Arrow;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void StartWaitPopup()
    {
        const string METHOD_NAME = "StartWaitPopup";

        try
        {
            // Makes a new box on every call and overwrites the field. An older box left open is no
            // longer reachable through wait.
            wait = new BaseWaitingForm("Waiting on report...");
            wait.ShowForm();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void btnViewPDF_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnViewPDF_Click";
        // Saved so the finally block can restore the late-binding preference.
        bool interactiveSafety = SdiParent.appObject.Preferences.GetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport);

        try
        {
            Cursor = Cursors.WaitCursor;

            if (grdReports!.SelectedRows.Count > 0)
            {
                DataRowView drv = (DataRowView)cm!.Current!;
                SdiParent.appObject.Preferences.SetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport, !Convert.ToBoolean(drv.Row[19]));

                // Only report type 2 is handled, as in View Report.
                if ((int)drv.Row[8] == 2)
                {
                    if (ValidateDetails())
                    {
                        // Opened before PrepareViewReport, so the box stays up through the patient
                        // and clinic lookups as well as the render.
                        StartWaitPopup();

                        ReportInfo rptInfo = PrepareViewReport();
                        viewReportAsPDF(rptInfo);
                    }
                }
            }

            Cursor = Cursors.Arrow;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            // A report that failed to render leaves no waiting box up.
            if (wait != null && !wait.IsDisposed)
            {
                // Also covers a box left open when rendering threw before viewReportAsPDF could
                // close it.
                wait.CloseForm();
            }
            SdiParent.appObject.Preferences.SetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport, interactiveSafety);
            Cursor = Cursors.Default;
        }
    }

    private void viewReportAsPDF(ReportInfo rptInfo)
    {
        const string METHOD_NAME = "viewReportAsPDF";

        try
        {
            Cursor = Cursors.WaitCursor;
            DataRowView drv = (DataRowView)cm!.Current!;
            DataRow drow = drv.Row;
            CreateStoredProcedureParam();
            // Page size and margins are parsed from the row's text with float.Parse in the current
            // culture. ReportParameters is rebuilt here rather than taken from rptInfo, so index 3
            // is set again below.
            ReportRenderParameters rrp = new ReportRenderParameters
            {
                AssemblyName = rptInfo.reportAssemblyName,
                ReportID = Convert.ToInt32(drv.Row[0]),
                ReportTypeID = Convert.ToInt32(drv.Row[8].ToString()),
                ReportTitle = Convert.ToString(drv.Row[1]),
                ReportParameters = CreateReportParams(),
                Width = float.Parse(drv["page_width"].ToString()!),
                Height = float.Parse(drv["page_height"].ToString()!),
                IsLandscape = Convert.ToBoolean(drv["is_landscape"].ToString()),
                Margins = new ReportMargins
                {
                    Top = float.Parse(drv["top_margin"].ToString()!),
                    Bottom = float.Parse(drv["bottom_margin"].ToString()!),
                    Left = float.Parse(drv["left_margin"].ToString()!),
                    Right = float.Parse(drv["right_margin"].ToString()!)
                },
                RenderingFormat = ReportRenderingExtensions.PDF,
                ImageRenderOutputFormat = ReportRenderImageOutputFormats.Color,
                signable = Convert.ToBoolean(drv.Row[20]),
                interactive = Convert.ToBoolean(drv.Row[19]),
                remoteCorpReportParams = rptInfo.remoteCorpReportParams
            };
            // A remote clinic's report is headed with that clinic's name, as PrepareViewReport gives it; the renderer
            // itself sets the clinic's database parameters from remoteCorpReportParams, so the full list is kept.
            if (rptInfo.remoteCorpReportParams != null)
            {
                rrp.ReportParameters[3].ParameterValue = rptInfo.remoteCorpReportParams.remoteClinicName;
            }

            ReportRenderingRequiredPreferences requiredPreferences = ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences);

            // The renderer receives the clinic settings directly, so remote runs reach the
            // clinic's server and database.
            using (ReportRenderer reportRenderer = new ReportRenderer(SdiParent.Server, SdiParent.appObject.UserID, requiredPreferences, rrp, rptInfo.remoteCorpReportParams))
            {
                byte[] renderedReport = reportRenderer.RenderedReport;

                // A null result opens no viewer and raises no error.
                if (renderedReport != null)
                {
                    // Opens the PDF viewer on a stream over the rendered bytes, titled with the
                    // report title and the current short time.
                    SdiParent.ShowDoc("Solsalio.Client.PDFViewer", $"Report - {drow["report_title"]} - {DateTime.Now.ToShortTimeString()}", "", "0", false, "4", new MemoryStream(renderedReport), rptInfo);
                }
            }

            // Closed here on success. The caller's finally block closes it after a failure.
            if (!wait.IsDisposed)
            {
                wait.CloseForm();
            }

            Cursor = Cursors.Arrow;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }

    }

    private void btnSavePDF_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnSavePDF_Click";

        try
        {
            if (cm!.Current != null)
            {
                Cursor = Cursors.WaitCursor;

                // Each save path validates required fields before it starts any lookup or render.
                if (ValidateDetails())
                {
                    // The box covers PrepareViewReport, the parameter build and the render.
                    StartWaitPopup();
                    DataRowView drv = (DataRowView)cm.Current;
                    _ = drv.Row;
                    // Runs the patient lookup and builds the clinic settings used by the renderer
                    // below.
                    ReportInfo rptInfo = PrepareViewReport();
                    CreateStoredProcedureParam();
                    // Built the same way as in viewReportAsPDF, but without the signable and
                    // interactive flags.
                    ReportRenderParameters rrp = new ReportRenderParameters
                    {
                        AssemblyName = rptInfo.reportAssemblyName,
                        ReportID = Convert.ToInt32(drv.Row[0]),
                        ReportTypeID = Convert.ToInt32(drv.Row[8].ToString()),
                        ReportTitle = Convert.ToString(drv.Row[1]),
                        ReportParameters = CreateReportParams(),
                        Width = float.Parse(drv["page_width"].ToString()!),
                        Height = float.Parse(drv["page_height"].ToString()!),
                        IsLandscape = Convert.ToBoolean(drv["is_landscape"].ToString()),
                        Margins = new ReportMargins
                        {
                            Top = float.Parse(drv["top_margin"].ToString()!),
                            Bottom = float.Parse(drv["bottom_margin"].ToString()!),
                            Left = float.Parse(drv["left_margin"].ToString()!),
                            Right = float.Parse(drv["right_margin"].ToString()!)
                        },
                        RenderingFormat = ReportRenderingExtensions.PDF,
                        ImageRenderOutputFormat = ReportRenderImageOutputFormats.Color,
                        remoteCorpReportParams = rptInfo.remoteCorpReportParams
                    };
                    // A remote clinic's report, as View PDF runs it: headed with the clinic's name, from its report server.
                    if (rptInfo.remoteCorpReportParams != null)
                    {
                        rrp.ReportParameters[3].ParameterValue = rptInfo.remoteCorpReportParams.remoteClinicName;
                    }

                    ReportRenderingRequiredPreferences requiredPreferences = ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences);

                    using (ReportRenderer reportRenderer = new ReportRenderer(SdiParent.Server, SdiParent.appObject.UserID, requiredPreferences, rrp, rptInfo.remoteCorpReportParams))
                    {
                        // Closed before the save dialog opens, so the box is gone once the user
                        // picks a file.
                        if (!wait.IsDisposed)
                        {
                            wait.CloseForm();
                        }

                        // SaveReportToFile does nothing when rendering gave no bytes.
                        SaveReportToFile(reportRenderer.RenderedReport, ".pdf");
                    }
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            // A report that failed to render leaves no waiting box up.
            if (wait != null && !wait.IsDisposed)
            {
                wait.CloseForm();
            }
            Cursor = Cursors.Arrow;
        }
    }

    private void SaveReportToFile(byte[] RenderedReport, string fileExtension)
    {
        // With no bytes, no dialog opens and the cursor is left unchanged.
        if (RenderedReport != null)
        {
            using (MemoryStream exportedReport = new MemoryStream(RenderedReport))
            {
                using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
                {
                    saveFileDialog1.AddExtension = true;

                    // Each supported extension sets its own filter and default extension. Any
                    // other value opens the dialog with neither.
                    switch (fileExtension)
                    {
                        case ".pdf":
                            saveFileDialog1.Filter = "PDF Documents (*.pdf) | *.pdf";
                            saveFileDialog1.DefaultExt = ".pdf";
                            break;
                        case ".xls":
                            saveFileDialog1.Filter = "Excel Documents (*.xls) | *.xls";
                            saveFileDialog1.DefaultExt = ".xls";
                            break;
                        case ".xlsx":
                            saveFileDialog1.Filter = "Excel Documents (*.xlsx) | *.xlsx";
                            saveFileDialog1.DefaultExt = ".xlsx";
                            break;
                        case ".csv":
                            saveFileDialog1.Filter = "Comma Separated (*.csv) | *.csv";
                            saveFileDialog1.DefaultExt = ".csv";
                            break;
                    }

                    // Cancelling the dialog writes nothing and shows no message.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // An existing file is opened with Truncate and overwritten from the start.
                        // A new file is made with CreateNew, which throws if a file appears at
                        // that name in between.
                        if (File.Exists(saveFileDialog1.FileName))
                        {
                            using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Truncate))
                            {
                                exportedReport.WriteTo(fs);
                                fs.Flush();
                                fs.Close();
                                MessageBox.Show("File Saved Successfully", "File Saved");
                            }
                        }
                        else
                        {
                            using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.CreateNew))
                            {
                                exportedReport.WriteTo(fs);
                                fs.Flush();
                                fs.Close();
                                MessageBox.Show("File Saved Successfully", "File Saved");
                            }
                        }
                    }
                }
            }

            Cursor = Cursors.Arrow;
        }
    }

    private void btnSaveExcel_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "btnSaveExcel_Click";

        try
        {
            if (cm!.Current != null)
            {
                Cursor = Cursors.WaitCursor;

                if (ValidateDetails())
                {
                    StartWaitPopup();
                    DataRowView drv = (DataRowView)cm.Current;
                    _ = drv.Row;
                    ReportInfo rptInfo = PrepareViewReport();
                    CreateStoredProcedureParam();
                    // Rendered in the EXCEL format and offered as an .xlsx file.
                    ReportRenderParameters rrp = new ReportRenderParameters
                    {
                        AssemblyName = rptInfo.reportAssemblyName,
                        ReportID = Convert.ToInt32(drv.Row[0]),
                        ReportTypeID = Convert.ToInt32(drv.Row[8].ToString()),
                        ReportTitle = Convert.ToString(drv.Row[1]),
                        ReportParameters = CreateReportParams(),
                        Width = float.Parse(drv["page_width"].ToString()!),
                        Height = float.Parse(drv["page_height"].ToString()!),
                        IsLandscape = Convert.ToBoolean(drv["is_landscape"].ToString()),
                        Margins = new ReportMargins
                        {
                            Top = float.Parse(drv["top_margin"].ToString()!),
                            Bottom = float.Parse(drv["bottom_margin"].ToString()!),
                            Left = float.Parse(drv["left_margin"].ToString()!),
                            Right = float.Parse(drv["right_margin"].ToString()!)
                        },
                        RenderingFormat = ReportRenderingExtensions.EXCEL,
                        ImageRenderOutputFormat = ReportRenderImageOutputFormats.Color,
                        remoteCorpReportParams = rptInfo.remoteCorpReportParams
                    };
                    // A remote clinic's report, as View PDF runs it: headed with the clinic's name, from its report server.
                    if (rptInfo.remoteCorpReportParams != null)
                    {
                        rrp.ReportParameters[3].ParameterValue = rptInfo.remoteCorpReportParams.remoteClinicName;
                    }

                    ReportRenderingRequiredPreferences requiredPreferences = ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences);

                    using (ReportRenderer reportRenderer = new ReportRenderer(SdiParent.Server, SdiParent.appObject.UserID, requiredPreferences, rrp, rptInfo.remoteCorpReportParams))
                    {
                        if (!wait.IsDisposed)
                        {
                            wait.CloseForm();
                        }

                        // Saved with the .xlsx filter and default extension.
                        SaveReportToFile(reportRenderer.RenderedReport, ".xlsx");
                    }
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            // A report that failed to render leaves no waiting box up.
            if (wait != null && !wait.IsDisposed)
            {
                wait.CloseForm();
            }
            Cursor = Cursors.Arrow;
        }
    }

    private void txtFilter_TextChanged(object sender, EventArgs e)
    {
        const string METHOD_NAME = "txtFilter_TextChanged";

        try
        {
            // Runs on every keystroke, so the list narrows as the user types.
            DoFilter();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
    }

    private void DoFilter()
    {
        const string METHOD_NAME = "DoFilter";

        try
        {
            string escapedFilter = "";

            // Escapes each character for a DataView LIKE pattern. Quotes are doubled, and
            // brackets, '*' and '%' are wrapped in brackets: "O'Neil" becomes "O''Neil" and "50%"
            // becomes "50[%]".
            foreach (char c in txtFilter!.Text)
            {
                escapedFilter += c switch { '\'' => "''", '[' or ']' or '*' or '%' => "[" + c + "]", _ => c.ToString() };
            }

            // BeginInit and EndInit keep the grid from redrawing while the filter is replaced.
            grdReports!.BeginInit();
            // Matches titles containing the text anywhere: empty text gives like '%%', which
            // matches every title that is not null. Changing the view can move cm's position,
            // which reloads the criteria.
            dataSet!.Tables[0].DefaultView.RowFilter = "report_title like '%" + escapedFilter + "%'";
            grdReports.EndInit();
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }

    private void saveCSVToolStripMenuItem_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "saveCSVToolStripMenuItem_Click";

        try
        {
            if (cm!.Current != null)
            {
                Cursor = Cursors.WaitCursor;

                if (ValidateDetails())
                {
                    StartWaitPopup();
                    DataRowView drv = (DataRowView)cm.Current;
                    _ = drv.Row;
                    ReportInfo rptInfo = PrepareViewReport();
                    CreateStoredProcedureParam();
                    // Rendered in the CSV format and saved with the .csv filter.
                    ReportRenderParameters rrp = new ReportRenderParameters
                    {
                        AssemblyName = rptInfo.reportAssemblyName,
                        ReportID = Convert.ToInt32(drv.Row[0]),
                        ReportTypeID = Convert.ToInt32(drv.Row[8].ToString()),
                        ReportTitle = Convert.ToString(drv.Row[1]),
                        ReportParameters = CreateReportParams(),
                        Width = float.Parse(drv["page_width"].ToString()!),
                        Height = float.Parse(drv["page_height"].ToString()!),
                        IsLandscape = Convert.ToBoolean(drv["is_landscape"].ToString()),
                        Margins = new ReportMargins
                        {
                            Top = float.Parse(drv["top_margin"].ToString()!),
                            Bottom = float.Parse(drv["bottom_margin"].ToString()!),
                            Left = float.Parse(drv["left_margin"].ToString()!),
                            Right = float.Parse(drv["right_margin"].ToString()!)
                        },
                        RenderingFormat = ReportRenderingExtensions.CSV,
                        ImageRenderOutputFormat = ReportRenderImageOutputFormats.Color,
                        remoteCorpReportParams = rptInfo.remoteCorpReportParams
                    };
                    // A remote clinic's report, as View PDF runs it: headed with the clinic's name, from its report server.
                    if (rptInfo.remoteCorpReportParams != null)
                    {
                        rrp.ReportParameters[3].ParameterValue = rptInfo.remoteCorpReportParams.remoteClinicName;
                    }

                    ReportRenderingRequiredPreferences requiredPreferences = ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences);

                    using (ReportRenderer reportRenderer = new ReportRenderer(SdiParent.Server, SdiParent.appObject.UserID, requiredPreferences, rrp, rptInfo.remoteCorpReportParams))
                    {
                        if (!wait.IsDisposed)
                        {
                            wait.CloseForm();
                        }

                        SaveReportToFile(reportRenderer.RenderedReport, ".csv");
                    }
                }
            }
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            // A report that failed to render leaves no waiting box up.
            if (wait != null && !wait.IsDisposed)
            {
                wait.CloseForm();
            }
        }
    }

    private void viewHTMLToolStripMenuItem_Click(object sender, EventArgs e)
    {
        const string METHOD_NAME = "viewHTMLToolStripMenuItem_Click";
        // The menu item for this handler starts hidden in the designer.
        bool interactiveSafety = SdiParent.appObject.Preferences.GetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport);

        try
        {
            Cursor = Cursors.WaitCursor;

            if (grdReports!.SelectedRows.Count > 0)
            {
                DataRowView drv = (DataRowView)cm!.Current!;
                SdiParent.appObject.Preferences.SetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport, !Convert.ToBoolean(drv.Row[19]));

                if ((int)drv.Row[8] == 2)
                {
                    if (ValidateDetails())
                    {
                        StartWaitPopup();

                        ReportInfo rptInfo = PrepareViewReport();
                        // ViewReportAsHTML hands the request to a viewer document instead of
                        // rendering here.
                        ViewReportAsHTML(rptInfo);
                    }
                }
            }

            Cursor = Cursors.Arrow;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
            Error.Show(tortaraException);
        }
        catch (SqlException sqlException)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException));
        }
        catch (Exception exception)
        {
            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception));
        }
        finally
        {
            // A report that failed to render leaves no waiting box up.
            if (wait != null && !wait.IsDisposed)
            {
                wait.CloseForm();
            }
            SdiParent.appObject.Preferences.SetBoolPreference(Preference.PreferenceKey.UseLateBindActiveReport, interactiveSafety);
            Cursor = Cursors.Default;
        }
    }

    private void ViewReportAsHTML(ReportInfo rptInfo)
    {
        const string METHOD_NAME = "ViewReportAsHTML";

        try
        {
            Cursor = Cursors.WaitCursor;
            DataRowView drv = (DataRowView)cm!.Current!;
            DataRow drow = drv.Row;
            CreateStoredProcedureParam();
            ReportRenderParameters rrp = new ReportRenderParameters
            {
                AssemblyName = rptInfo.reportAssemblyName,
                ReportID = Convert.ToInt32(drv.Row[0]),
                ReportTypeID = Convert.ToInt32(drv.Row[8].ToString()),
                ReportTitle = Convert.ToString(drv.Row[1]),
                ReportParameters = CreateReportParams(),
                Width = float.Parse(drv["page_width"].ToString()!),
                Height = float.Parse(drv["page_height"].ToString()!),
                IsLandscape = Convert.ToBoolean(drv["is_landscape"].ToString()),
                Margins = new ReportMargins
                {
                    Top = float.Parse(drv["top_margin"].ToString()!),
                    Bottom = float.Parse(drv["bottom_margin"].ToString()!),
                    Left = float.Parse(drv["left_margin"].ToString()!),
                    Right = float.Parse(drv["right_margin"].ToString()!)
                },
                RenderingFormat = ReportRenderingExtensions.MHTML,
                ImageRenderOutputFormat = ReportRenderImageOutputFormats.Color,
                remoteCorpReportParams = rptInfo.remoteCorpReportParams
            };
            // A remote clinic's report is headed with that clinic's name, as PrepareViewReport gives it; the renderer
            // itself sets the clinic's database parameters from remoteCorpReportParams, so the full list is kept.
            if (rptInfo.remoteCorpReportParams != null)
            {
                rrp.ReportParameters[3].ParameterValue = rptInfo.remoteCorpReportParams.remoteClinicName;
            }

            ReportRenderingRequiredPreferences requiredPreferences = ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences);
            // Carries the render preferences and parameters to the viewer. The MHTML render
            // happens after the document opens.
            ReportingDTO reportData = new ReportingDTO
            {
                ReportRenderingRequiredPreferences = requiredPreferences,
                ReportRenderParameters = rrp
            };
            // Opens the web report viewer titled with the report title and the current short time.
            // The waiting box is closed right after.
            SdiParent.ShowDoc("Tortara.Framework.Report.WebReportViewHost", $"Report - {drow["report_title"]} - {DateTime.Now.ToShortTimeString()}", "", "0", false, reportData);

            if (!wait.IsDisposed)
            {
                wait.CloseForm();
            }

            Cursor = Cursors.Arrow;
        }
        catch (TortaraException tortaraException)
        {
            tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

            throw;
        }
        catch (SqlException sqlException)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
        }
        catch (Exception exception)
        {
            throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
        }
    }
}
