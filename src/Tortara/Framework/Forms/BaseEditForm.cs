/*
 * Shows one table in a read-only grid and edits its current row in a details panel below it, with
 * New, Edit, Delete, Save and Cancel buttons. A subclass fills columnInfo, gridColumnCount and
 * commandObjects, calls InitForm to link to the main SDI form, then calls one of the RetrieveData
 * overloads. RetrieveData loads rows through the remote data service, binds grid and controls in
 * BindControls, and hooks the CurrencyManager cm. currentMode drives SetButtonState and whether
 * the details panel is locked: NewRow and EditRow enter a mode, and SaveRow or Cancel return to
 * noneMode. SaveData and DeleteData send only the DataSet's pending changes and then rebind.
 * Failures become TortaraException with a call-stack entry, and the button handlers show them
 * through Error.Show.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Common;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Core.Shared;
using PureComponents.NicePanel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using DataRow = System.Data.DataRow;
namespace Tortara.Framework.Forms;

/// <summary>
/// Summary description for BaseEditForm.
/// </summary>
public class BaseEditForm : CenteredSdiChildDoc
{
    /// <summary>
    /// Pushed, together with each method's own name, onto the TortaraException call stack in every
    /// catch block of this class.
    /// </summary>
    private string CLASS_NAME = "BaseEditForm";

    #region Private Vars

    //UserInformation
    private int _userID;
    private int _siteID;
    private int _companyID;
    /// <summary>
    /// When true, InitForm shows chkViewDeleted, and DeleteRow flips the column with
    /// columnSpecialType 2 and saves the row as an edit instead of removing it.
    /// </summary>
    private bool _hasSoftDeletes;
    /// <summary>
    /// These three flags are ANDed with the security permissions in SetButtonState's noneMode
    /// branch, so clearing one keeps its button disabled whatever the user's rights.
    /// </summary>
    private bool _btnNewEnabled = true;
    private bool _btnEditEnabled = true;
    private bool _btnDeleteEnabled = true;
    private bool _showPrintButton = true;
    private string _dataRowFilter = "";
    /// <summary>
    /// Set by InitForm; Cancel reads it in noneMode to choose between closing this form by its Tag
    /// and closing the popup dialog.
    /// </summary>
    private displayModes displayMode;
    /// <summary>
    /// After any RetrieveData call at most one of these two arrays is non-null; DeleteRow reloads
    /// with whichever is set, so the reload uses the same parameters as the last load.
    /// </summary>
    private object[] savedParameters;
    private SqlParameter[] savedSQLParameters;
    /// <summary>
    /// Source of appObject (permissions, code tables, user, site and company), of the Status text
    /// and of the AcceptButton; SetButtonState does nothing while this is null.
    /// </summary>
    private SdiForm _mainForm;
    /// <summary>
    /// Assigned only when the parent form is exactly a PopupDialog; Cancel closes it when
    /// displayMode is not CenteredSdiForm.
    /// </summary>
    private PopupDialog popupForm;

    #endregion

    /// <summary>
    /// True only while Cancel runs and reset in its finally block, so code reacting to binding
    /// events can tell that the rollback caused them.
    /// </summary>
    protected bool isCanceling = false;
    //Validation label for Required Fields
    protected bool requiredFieldIsNull = false;
    /// <summary>
    /// InitForm shows the Print button only when this is above zero, so a subclass sets it before
    /// calling InitForm.
    /// </summary>
    protected int reportID = 0;
    public bool _IsDeleteAuditAware = false;
    public bool IsDeleteAuditAware
    {
        get { return _IsDeleteAuditAware; }
        set { _IsDeleteAuditAware = value; }
    }

    /// <summary>
    /// Setting the property to true forces the details panel's focus color to white; setting it
    /// back to false leaves the color as it is.
    /// </summary>
    private bool ignoreFocusItemBackColor = false;
    public bool IgnoreFocusItemBackColor
    {
        get { return ignoreFocusItemBackColor; }
        set
        {
            ignoreFocusItemBackColor = value;
            if (value)
            {
                pnlDetails.Style.ContainerStyle.FocusItemBackColor = Color.White;
            }
        }
    }


    #region Protected Vars

    /// <summary>
    /// Only Tables[0] is used: it is the grid's data source, the binding source for the detail
    /// controls, and the table whose keys and changes are handled.
    /// </summary>
    protected DataSet dataSet;
    /// <summary>
    /// Copied from MainSDIForm.appObject in InitForm.
    /// </summary>
    protected CodeTable ctCodeTables;
    protected modes currentMode;
    protected DataRow currentRow;
    protected DataRowView currentRowView;
    /// <summary>
    /// The CurrencyManager for dataSet.Tables[0]; each RetrieveData replaces it, since a newly
    /// loaded table gets its own manager from the BindingContext.
    /// </summary>
    protected CurrencyManager cm;
    /// <summary>
    /// One entry per table column in the same order: InitGrid uses one index for both a grid column
    /// and its columnInfo entry, and SetPrimaryKeys and BindControls look columns up by
    /// columnDBName.
    /// </summary>
    protected ColumnInfo[] columnInfo;
    /// <summary>
    /// Supplies the select, insert, update and delete commands that RetrieveData, SaveData and
    /// DeleteData pass to the remote data service.
    /// </summary>
    protected CommandObjects commandObjects;
    /// <summary>
    /// Upper bound of the column loops in SetDeleteButtonCaption, DeleteData, SaveData, NewRow and
    /// DeleteRow, and the highest save or delete index honoured; it must not exceed
    /// columnInfo.Length.
    /// </summary>
    protected int gridColumnCount;
    protected bool useThemeSettings = true;
    #endregion

    #region Components

    protected NPanel pnlEnterCancel;
    protected NPanel pnlNewEditDelete;
    protected NPanel pnlGrid;
    protected NPanel pnlTop;
    protected NButton btnNew;
    protected NButton btnEdit;
    protected NButton btnDelete;
    protected NButton btnCancel;
    protected NButton btnSave;
    protected NLabel lblRequired;
    protected NLabel lblPatientInfo;
    protected NCheckBox chkShowGroupByRow;
    protected NGrid grdDetails;
    protected Xceed.Grid.GroupByRow groupByRow1;
    protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
    protected Xceed.Grid.DataRow dataRowTemplate1;
    protected NCheckBox chkViewDeleted;
    /// <summary>
    /// These boxes show the IDs as text; the ID setters write them, and NewRow and EditRow write
    /// them again when editing starts.
    /// </summary>
    protected TextBox txtBasePatientID;
    protected TextBox txtBaseUserID;
    protected TextBox txtBaseSiteID;
    protected TextBox txtBaseCompanyID;
    protected NButton btnPrint;
    private IContainer components;
    protected NNicePanel pnlDetails;

    #endregion

    #region Constructors

    /// <summary>
    /// Only builds the controls; nothing is bound until a subclass calls RetrieveData.
    /// </summary>
    public BaseEditForm()
    {
        InitializeComponent();
    }


    #endregion

    #region Getters & Setters

    /// <summary>
    /// The data row at the current position of the cm object
    /// </summary>
    protected DataRow currentDataRow
    {
        // Indexes the table's Rows by cm.Position; when cm is null or the position is -1 the error
        // message is shown and null is returned instead of an exception.
        get
        {
            try
            {
                return dataSet.Tables[0].Rows[cm.Position];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source);
                return null;
            }
        }
    }

    /// <summary>
    /// The number of columns in the normal dataset
    /// </summary>
    protected int columnCount
    {
        // Counts the columns of Tables[0]; this is separate from gridColumnCount, which the
        // subclass sets.
        get
        {
            return dataSet.Tables[0].Columns.Count;
        }
    }

    /// <summary>
    /// Returns -1 as the row position unless the cm object and current row has been set
    /// </summary>
    protected int currentRowPosition
    {
        // SaveRow and Cancel treat -1 as "no row to return to" and then skip restoring the
        // position, which is the case before RetrieveData has created cm.
        get
        {
            try
            {
                if (cm != null)
                {
                    return cm.Position;
                }
                else
                    return -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source);
                return -1;
            }
        }
    }

    /// <summary>
    /// Each ID setter also writes the value into its text box, so the box and the field stay equal.
    /// </summary>
    public int UserID
    {
        get { return _userID; }
        set { _userID = value; txtBaseUserID.Text = value.ToString(); }
    }

    public int SiteID
    {
        get { return _siteID; }
        set { _siteID = value; txtBaseSiteID.Text = value.ToString(); }
    }

    public int CompanyID
    {
        get { return _companyID; }
        set { _companyID = value; txtBaseCompanyID.Text = value.ToString(); }
    }

    protected bool HasSoftDeletes
    {
        get { return _hasSoftDeletes; }
        set { _hasSoftDeletes = value; }
    }

    protected bool ButtonNewEnabled
    {
        get { return _btnNewEnabled; }
        set { _btnNewEnabled = value; }
    }

    protected bool ButtonEditEnabled
    {
        get { return _btnEditEnabled; }
        set { _btnEditEnabled = value; }
    }

    protected bool ButtonDeleteEnabled
    {
        get { return _btnDeleteEnabled; }
        set { _btnDeleteEnabled = value; }
    }

    protected bool ShowPrintButton
    {
        get { return _showPrintButton; }
        // Changes visibility at once, but InitForm later sets btnPrint.Visible from reportID > 0,
        // so a value set before InitForm is overwritten.
        set { _showPrintButton = value; btnPrint.Visible = value; }
    }

    protected string DataRowFilter
    {
        get { return _dataRowFilter; }
        set { _dataRowFilter = value; }
    }

    protected SdiForm MainSDIForm
    {
        get { return _mainForm; }
        set { _mainForm = value; }
    }

    #endregion

    #region Methods

    #region WinForm Designer Overrides

    /// <summary>
    /// The Resize handler is detached before the components are disposed; Cancel also detaches it
    /// before closing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.Resize -= new System.EventHandler(this.BaseNewEditForm_Resize);

            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a grid panel that fills pnlMain with a strip of check boxes on top, then,
    /// docked to the bottom, the New, Edit, Delete and Print row (y 262), the details panel (y 302)
    /// and the Save and Cancel row (y 450). The grid is read-only with single selection, and a
    /// double-click on it runs btnEdit_Click.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
        PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
        PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
        PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
        PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
        PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
        PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
        this.pnlGrid = new NPanel();
        this.grdDetails = new NGrid();
        this.dataRowTemplate1 = new Xceed.Grid.DataRow();
        this.groupByRow1 = new Xceed.Grid.GroupByRow();
        this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
        this.pnlTop = new NPanel();
        this.chkViewDeleted = new NCheckBox();
        this.chkShowGroupByRow = new NCheckBox();
        this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
        this.txtBaseSiteID = new System.Windows.Forms.TextBox();
        this.txtBaseUserID = new System.Windows.Forms.TextBox();
        this.txtBasePatientID = new System.Windows.Forms.TextBox();
        this.lblPatientInfo = new NLabel();
        this.pnlNewEditDelete = new NPanel();
        this.btnPrint = new NButton();
        this.btnDelete = new NButton();
        this.btnEdit = new NButton();
        this.btnNew = new NButton();
        this.pnlEnterCancel = new NPanel();
        this.lblRequired = new NLabel();
        this.btnSave = new NButton();
        this.btnCancel = new NButton();
        this.pnlDetails = new NNicePanel();
        this.pnlMain.SuspendLayout();
        this.pnlGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
        this.pnlTop.SuspendLayout();
        this.pnlNewEditDelete.SuspendLayout();
        this.pnlEnterCancel.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.pnlGrid);
        this.pnlMain.Controls.Add(this.pnlNewEditDelete);
        this.pnlMain.Controls.Add(this.pnlDetails);
        this.pnlMain.Controls.Add(this.pnlEnterCancel);
        this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
        this.pnlMain.TabIndex = 0;
        // 
        // pnlGrid
        // 
        this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
        this.pnlGrid.CanGrowHorizontally = false;
        this.pnlGrid.CanGrowVertically = false;
        this.pnlGrid.Controls.Add(this.grdDetails);
        this.pnlGrid.Controls.Add(this.pnlTop);
        this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlGrid.FixedHeight = 0D;
        this.pnlGrid.FixedWidth = 0D;
        this.pnlGrid.HeightFactor = 1D;
        this.pnlGrid.Location = new System.Drawing.Point(8, 8);
        this.pnlGrid.Name = "pnlGrid";
        this.pnlGrid.Size = new System.Drawing.Size(768, 254);
        this.pnlGrid.TabIndex = 5;
        this.pnlGrid.WidthFactor = 1D;
        // 
        // grdDetails
        // 
        this.grdDetails.AllowCellNavigation = false;
        this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
        this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
        this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
        this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
        this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
        this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        this.grdDetails.Location = new System.Drawing.Point(0, 24);
        this.grdDetails.Name = "grdDetails";
        this.grdDetails.ReadOnly = true;
        this.grdDetails.RowSelectorPane.Visible = false;
        this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
        this.grdDetails.Size = new System.Drawing.Size(768, 230);
        this.grdDetails.TabIndex = 1;
        this.grdDetails.Title = "";
        this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
        this.grdDetails.DoubleClick += new System.EventHandler(this.btnEdit_Click);
        // 
        // columnManagerRow1
        // 
        this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
        // 
        // pnlTop
        // 
        this.pnlTop.BackColor = System.Drawing.Color.Transparent;
        this.pnlTop.CanGrowHorizontally = true;
        this.pnlTop.CanGrowVertically = false;
        this.pnlTop.Controls.Add(this.chkViewDeleted);
        this.pnlTop.Controls.Add(this.chkShowGroupByRow);
        this.pnlTop.Controls.Add(this.txtBaseCompanyID);
        this.pnlTop.Controls.Add(this.txtBaseSiteID);
        this.pnlTop.Controls.Add(this.txtBaseUserID);
        this.pnlTop.Controls.Add(this.txtBasePatientID);
        this.pnlTop.Controls.Add(this.lblPatientInfo);
        this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlTop.FixedHeight = 0D;
        this.pnlTop.FixedWidth = 0D;
        this.pnlTop.HeightFactor = 1D;
        this.pnlTop.Location = new System.Drawing.Point(0, 0);
        this.pnlTop.Name = "pnlTop";
        this.pnlTop.Size = new System.Drawing.Size(768, 24);
        this.pnlTop.TabIndex = 0;
        this.pnlTop.WidthFactor = 1D;
        // 
        // chkViewDeleted
        // 
        this.chkViewDeleted.AssociatedLabel = null;
        this.chkViewDeleted.IsDirty = false;
        this.chkViewDeleted.Location = new System.Drawing.Point(481, 5);
        this.chkViewDeleted.Name = "chkViewDeleted";
        this.chkViewDeleted.Required = false;
        this.chkViewDeleted.Size = new System.Drawing.Size(123, 15);
        this.chkViewDeleted.TabIndex = 54;
        this.chkViewDeleted.Text = "View Deleted Items";
        this.chkViewDeleted.Visible = false;
        this.chkViewDeleted.CheckedChanged += new System.EventHandler(this.chkViewDeleted_CheckedChanged);
        // 
        // chkShowGroupByRow
        // 
        this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.chkShowGroupByRow.AssociatedLabel = null;
        this.chkShowGroupByRow.IsDirty = false;
        this.chkShowGroupByRow.Location = new System.Drawing.Point(605, 5);
        this.chkShowGroupByRow.Name = "chkShowGroupByRow";
        this.chkShowGroupByRow.Required = false;
        this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
        this.chkShowGroupByRow.TabIndex = 53;
        this.chkShowGroupByRow.Text = "Show the Group By Section";
        this.chkShowGroupByRow.CheckedChanged += new System.EventHandler(this.chkShowGroupByRow_CheckedChanged);
        // 
        // txtBaseCompanyID
        // 
        this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
        this.txtBaseCompanyID.Name = "txtBaseCompanyID";
        this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
        this.txtBaseCompanyID.TabIndex = 58;
        // 
        // txtBaseSiteID
        // 
        this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
        this.txtBaseSiteID.Name = "txtBaseSiteID";
        this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
        this.txtBaseSiteID.TabIndex = 57;
        // 
        // txtBaseUserID
        // 
        this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
        this.txtBaseUserID.Name = "txtBaseUserID";
        this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
        this.txtBaseUserID.TabIndex = 56;
        // 
        // txtBasePatientID
        // 
        this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
        this.txtBasePatientID.Name = "txtBasePatientID";
        this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
        this.txtBasePatientID.TabIndex = 55;
        // 
        // lblPatientInfo
        // 
        this.lblPatientInfo.AssociatedLabel = null;
        this.lblPatientInfo.Dock = System.Windows.Forms.DockStyle.Left;
        this.lblPatientInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPatientInfo.Location = new System.Drawing.Point(0, 0);
        this.lblPatientInfo.Name = "lblPatientInfo";
        this.lblPatientInfo.Required = false;
        this.lblPatientInfo.Size = new System.Drawing.Size(482, 24);
        this.lblPatientInfo.TabIndex = 0;
        this.lblPatientInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblPatientInfo.Visible = false;
        // 
        // pnlNewEditDelete
        // 
        this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
        this.pnlNewEditDelete.CanGrowHorizontally = true;
        this.pnlNewEditDelete.CanGrowVertically = false;
        this.pnlNewEditDelete.Controls.Add(this.btnPrint);
        this.pnlNewEditDelete.Controls.Add(this.btnDelete);
        this.pnlNewEditDelete.Controls.Add(this.btnEdit);
        this.pnlNewEditDelete.Controls.Add(this.btnNew);
        this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlNewEditDelete.FixedHeight = 0D;
        this.pnlNewEditDelete.FixedWidth = 0D;
        this.pnlNewEditDelete.HeightFactor = 1D;
        this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 262);
        this.pnlNewEditDelete.Name = "pnlNewEditDelete";
        this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 40);
        this.pnlNewEditDelete.TabIndex = 4;
        this.pnlNewEditDelete.WidthFactor = 1D;
        // 
        // btnPrint
        // 
        this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnPrint.AssociatedLabel = null;
        this.btnPrint.ButtonFunction = NButton.ButtonType.Print;
        this.btnPrint.Location = new System.Drawing.Point(693, 8);
        this.btnPrint.Name = "btnPrint";
        this.btnPrint.Required = false;
        this.btnPrint.Size = new System.Drawing.Size(75, 23);
        this.btnPrint.TabIndex = 5;
        this.btnPrint.Text = "&Print";
        this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.AssociatedLabel = null;
        this.btnDelete.BackColor = System.Drawing.Color.Transparent;
        this.btnDelete.ButtonFunction = NButton.ButtonType.Delete;
        this.btnDelete.Location = new System.Drawing.Point(160, 8);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Required = false;
        this.btnDelete.Size = new System.Drawing.Size(75, 23);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = "&Delete";
        this.btnDelete.UseVisualStyleBackColor = false;
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // btnEdit
        // 
        this.btnEdit.AssociatedLabel = null;
        this.btnEdit.BackColor = System.Drawing.Color.Transparent;
        this.btnEdit.ButtonFunction = NButton.ButtonType.Edit;
        this.btnEdit.Location = new System.Drawing.Point(80, 8);
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Required = false;
        this.btnEdit.Size = new System.Drawing.Size(75, 23);
        this.btnEdit.TabIndex = 3;
        this.btnEdit.Text = "&Edit";
        this.btnEdit.UseVisualStyleBackColor = false;
        this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
        // 
        // btnNew
        // 
        this.btnNew.AssociatedLabel = null;
        this.btnNew.BackColor = System.Drawing.Color.Transparent;
        this.btnNew.ButtonFunction = NButton.ButtonType.New;
        this.btnNew.Location = new System.Drawing.Point(0, 8);
        this.btnNew.Name = "btnNew";
        this.btnNew.Required = false;
        this.btnNew.Size = new System.Drawing.Size(75, 23);
        this.btnNew.TabIndex = 2;
        this.btnNew.Text = "&New";
        this.btnNew.UseVisualStyleBackColor = false;
        this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
        // 
        // pnlEnterCancel
        // 
        this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
        this.pnlEnterCancel.CanGrowHorizontally = true;
        this.pnlEnterCancel.CanGrowVertically = false;
        this.pnlEnterCancel.Controls.Add(this.lblRequired);
        this.pnlEnterCancel.Controls.Add(this.btnSave);
        this.pnlEnterCancel.Controls.Add(this.btnCancel);
        this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlEnterCancel.FixedHeight = 0D;
        this.pnlEnterCancel.FixedWidth = 0D;
        this.pnlEnterCancel.HeightFactor = 1D;
        this.pnlEnterCancel.Location = new System.Drawing.Point(8, 450);
        this.pnlEnterCancel.Name = "pnlEnterCancel";
        this.pnlEnterCancel.Size = new System.Drawing.Size(768, 40);
        this.pnlEnterCancel.TabIndex = 2;
        this.pnlEnterCancel.WidthFactor = 1D;
        // 
        // lblRequired
        // 
        this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblRequired.AssociatedLabel = null;
        this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
        this.lblRequired.Location = new System.Drawing.Point(0, 12);
        this.lblRequired.Name = "lblRequired";
        this.lblRequired.Required = false;
        this.lblRequired.Size = new System.Drawing.Size(96, 16);
        this.lblRequired.TabIndex = 15;
        this.lblRequired.Text = "* Required Fields";
        this.lblRequired.Visible = false;
        // 
        // btnSave
        // 
        this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSave.AssociatedLabel = null;
        this.btnSave.BackColor = System.Drawing.Color.Transparent;
        this.btnSave.ButtonFunction = NButton.ButtonType.Save;
        this.btnSave.Location = new System.Drawing.Point(613, 8);
        this.btnSave.Name = "btnSave";
        this.btnSave.Required = false;
        this.btnSave.Size = new System.Drawing.Size(75, 23);
        this.btnSave.TabIndex = 50;
        this.btnSave.Text = "&Save";
        this.btnSave.UseVisualStyleBackColor = false;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.AssociatedLabel = null;
        this.btnCancel.BackColor = System.Drawing.Color.Transparent;
        this.btnCancel.ButtonFunction = NButton.ButtonType.Cancel;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(693, 8);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Required = false;
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 51;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // pnlDetails
        // 
        this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
        this.pnlDetails.CanGrowHorizontally = false;
        this.pnlDetails.CanGrowVertically = false;
        containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
        containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
        containerImage1.Image = null;
        containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
        containerImage1.Transparency = 50;
        this.pnlDetails.ContainerImage = containerImage1;
        this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlDetails.FixedHeight = 0D;
        this.pnlDetails.FixedWidth = 0D;
        headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
        headerImage1.Image = null;
        this.pnlDetails.FooterImage = headerImage1;
        this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
        this.pnlDetails.FooterVisible = false;
        this.pnlDetails.ForeColor = System.Drawing.Color.Black;
        headerImage2.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(31));
        headerImage2.Image = null;
        this.pnlDetails.HeaderImage = headerImage2;
        this.pnlDetails.HeaderText = "NPanelBase";
        this.pnlDetails.HeaderVisible = false;
        this.pnlDetails.HeightFactor = 1D;
        this.pnlDetails.IsExpanded = true;
        this.pnlDetails.Location = new System.Drawing.Point(8, 302);
        this.pnlDetails.Name = "pnlDetails";
        this.pnlDetails.OriginalFooterVisible = false;
        this.pnlDetails.OriginalHeight = 0;
        this.pnlDetails.Size = new System.Drawing.Size(768, 148);
        containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
        containerStyle1.BaseColor = System.Drawing.Color.Transparent;
        containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
        containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
        containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
        containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
        containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
        containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
        containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
        containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        containerStyle1.ForeColor = System.Drawing.Color.Black;
        containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
        panelStyle1.ContainerStyle = containerStyle1;
        panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
        panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
        panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
        panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
        panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
        panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
        panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
        panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
        panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
        panelStyle1.FooterStyle = panelHeaderStyle1;
        panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
        panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
        panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
        panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
        panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
        panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
        panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
        panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
        panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
        panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
        panelStyle1.HeaderStyle = panelHeaderStyle2;
        this.pnlDetails.Style = panelStyle1;
        this.pnlDetails.TabIndex = 7;
        this.pnlDetails.Text = "nNicePanel1";
        this.pnlDetails.WidthFactor = 1D;
        // 
        // BaseEditForm
        // 
        this.Name = "BaseEditForm";
        this.Resize += new System.EventHandler(this.BaseNewEditForm_Resize);
        this.pnlMain.ResumeLayout(false);
        this.pnlGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
        this.pnlTop.ResumeLayout(false);
        this.pnlTop.PerformLayout();
        this.pnlNewEditDelete.ResumeLayout(false);
        this.pnlEnterCancel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// The try block is empty, so both Display overrides only forward their arguments to the base
    /// class.
    /// </summary>
    public override void Display(params String[] arguments)
    {
        try
        {

        }
        finally
        {
            // Call the parent method
            base.Display(arguments);
        }
    }

    /// <summary>
    /// Same as the string overload: the arguments go straight to the base Display.
    /// </summary>
    public override void Display(params Object[] arguments)
    {
        try
        {

        }
        finally
        {
            // Call the parent method
            base.Display(arguments);
        }
    }

    /// <summary>
    /// Sets the state of the buttons dependent on the mode  of the screen
    ///
    /// </summary>
    protected void SetButtonState()
    {
        // In noneMode, New needs its flag and add permission; Edit, Delete and Print need a
        // selected row plus their flag and permission; Save is hidden and Cancel reads Close. In
        // editMode the browse buttons are off and Save needs a selected row and edit permission.
        // Other modes need add permission for Save. Example: a user with add but not edit rights
        // and a row selected in noneMode gets New enabled and Edit disabled. Every check uses the
        // Surgery access group with SecurityObjectID.
        string methodName = "SetButtonState()";

        try
        {

            // Returns before InitForm has set MainSDIForm, so the RetrieveData finally blocks
            // leave the buttons unchanged if data is loaded first.
            if (MainSDIForm == null)
                return;

            switch (currentMode)
            {
                case modes.noneMode:
                    // Check if user has permission for new, edit, and delete.
                    btnNew.Enabled = ButtonNewEnabled && (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID));
                    // With no selection collection every browse button except New is disabled.
                    if (grdDetails.SelectedRows != null)
                    {
                        btnEdit.Enabled = (grdDetails.SelectedRows.Count > 0 && ButtonEditEnabled && MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID));
                        btnDelete.Enabled = (grdDetails.SelectedRows.Count > 0 && ButtonDeleteEnabled && MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID));
                        btnPrint.Enabled = (grdDetails.SelectedRows.Count > 0 && MainSDIForm.appObject.SecurityAccessCollection.HasPrintPermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID));

                        //Don't consider editing as saving data
                        btnSave.Enabled = grdDetails.SelectedRows.Count > 0 && MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID);
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                        btnDelete.Enabled = false;
                        btnPrint.Enabled = false;

                        //Don't consider editing as saving data
                        btnSave.Enabled = false;
                    }

                    // In browse mode this button closes the screen, since Cancel closes the form
                    // when currentMode is noneMode.
                    btnCancel.Text = "&Close";
                    btnCancel.Enabled = true;
                    btnSave.Visible = false;
                    break;

                // While a row is being edited only Save and Cancel can be used, so the grid row
                // cannot change under the edit.
                case modes.editMode:
                    //Don't let them create new while working on data.
                    btnEdit.Enabled = false;
                    btnNew.Enabled = false;
                    btnPrint.Enabled = false;
                    btnDelete.Enabled = false;
                    if (grdDetails.SelectedRows != null)
                    {
                        //Check if user has permission to save
                        btnSave.Enabled = grdDetails.SelectedRows.Count > 0 && MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID);
                    }
                    else
                    {
                        btnSave.Enabled = false;
                    }

                    btnSave.Visible = true;
                    btnCancel.Text = "&Cancel";
                    btnCancel.Enabled = true;
                    break;

                // Handles newMode and Copy; a new row is not in the grid selection yet, so Save
                // depends only on add permission and the selection collection existing.
                default:
                    //Don't let them edit or create new while working on data.
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;

                    //Don't consider editing as saving data
                    btnCancel.Text = "&Cancel";
                    btnCancel.Enabled = true;
                    btnSave.Visible = true;
                    if (grdDetails.SelectedRows != null)
                    {
                        btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((byte)SecurityAccessGroups.Surgery, SecurityObjectID);
                    }
                    else
                    {
                        btnSave.Enabled = false;
                    }
                    break;
            }
        }
        catch (TortaraException ex)
        {
            // The same pattern is used throughout: a TortaraException gets this method added to
            // its call stack and is rethrown, and any other exception is wrapped with an empty
            // message.
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }

        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }

    }

    /// <summary>
    /// Sets the Delete button caption from the current row's column with columnSpecialType 2: the
    /// text "False" gives Delete and any other value gives Undelete. DeleteRow reads this caption
    /// to choose its question.
    /// </summary>
    private void SetDeleteButtonCaption()
    {
        string methodName = "SetDeleteButtonCaption";
        try
        {
            // Skipped in newMode, where the current row is the unsaved new row.
            if (currentMode != modes.newMode)
            {
                for (int x = 0; x < gridColumnCount; x++)
                {
                    if (columnInfo[x].columnSpecialType == 2)
                    {
                        if (currentDataRow[x].ToString() == "False")
                        {
                            btnDelete.Text = "&Delete";
                        }
                        else
                        {
                            btnDelete.Text = "&Undelete";
                        }
                    }
                }
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// Properly manage item states during InitForm.
    /// This method also sets the reference for the main SDI form regardless
    /// of the instance type.
    /// </summary>
    protected virtual void InitForm()
    {
        // Must run after the form has a parent form, since every branch reads ParentForm.
        // MainSDIForm is assigned first because every later line reads appObject or AcceptButton
        // through it.
        string methodName = "InitForm()";

        try
        {
            // Check if a popup dialog to display was assigned
            if (typeof(PopupDialog) == this.ParentForm.GetType())
            {
                // Reached only when the parent's runtime type is exactly PopupDialog, since the
                // typeof comparison does not match subclasses; a popup is then treated like a
                // wizard for display purposes.
                popupForm = (PopupDialog)ParentForm;
                MainSDIForm = popupForm.SdiParent as SdiForm;
                displayMode = displayModes.WizardForm;
            }
            else if (ParentForm is WizardForm)
            {
                MainSDIForm = ((WizardForm)ParentForm).MainSdiForm;
                displayMode = displayModes.WizardForm;
            }
            else
            {
                MainSDIForm = this.SdiParent as SdiForm;
                displayMode = displayModes.CenteredSdiForm;
            }
            // The "View Deleted Items" box is offered only to screens that use soft deletes.
            chkViewDeleted.Visible = HasSoftDeletes;
            // Set the main Form's "Enter" button to the Save button
            MainSDIForm.AcceptButton = this.btnSave;

            // Overrides any earlier ShowPrintButton setting.
            btnPrint.Visible = (reportID > 0);

            // Lock all controls
            CommonMethods.LockControls(pnlDetails, true);

            // Set the current mode to none.
            currentMode = modes.noneMode;

            // Create Code Tables var
            ctCodeTables = MainSDIForm.appObject.CodeTables;

            // Move MainApp UserID to Local Var
            this.UserID = MainSDIForm.appObject.UserID;
            // Assigned through the properties so the hidden ID text boxes are filled too.
            this.SiteID = MainSDIForm.appObject.SiteID;
            this.CompanyID = MainSDIForm.appObject.CompanyID;
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }

        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// Gets the data based on the data object properties that have been set
    /// by the user of the form
    /// </summary>
    protected virtual void RetrieveData()
    {
        // Clears both saved parameter arrays, so a later DeleteRow reload also runs unfiltered.
        // The remote call runs through Task.Run(...).Result, which blocks the UI thread until the
        // service answers; a failure arrives as an AggregateException and is wrapped by the
        // general catch. DataSetHasGuidColumns selects GetDataFormatGuidColumns instead of
        // GetData. The finally block refreshes the buttons even when loading fails.
        string methodName = "RetrieveData()";

        try
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Clear old sotrage of parameters
            savedParameters = null;
            savedSQLParameters = null;

            //Get the Data
            dataSet = Task.Run<DataSet>(() => { return commandObjects.DataSetHasGuidColumns ? RemoteDataAccessServiceWrapper.GetDataFormatGuidColumns(commandObjects.cmdSelectProc, false) : RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false); }).Result;

            //Bind the controls to the data - this is done after the data is retrieved
            BindControls();

            //Check if the BindingContext already exisits
            this.cm = (CurrencyManager)this.BindingContext[dataSet.Tables[0]];
            // Each load adds this handler to the CurrencyManager of the newly loaded table;
            // SetPrimaryKeys then runs on the bound table.
            this.cm.PositionChanged += new EventHandler(this.cm_PositionChanged);

            //Create the primary keys for each Table
            SetPrimaryKeys();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }

        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            SetButtonState();
            Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Gets the data based on the data object properties that have been set
    /// by the user of the form
    /// </summary>
    protected virtual void RetrieveData(params SqlParameter[] parameters)
    {
        // Saves the SqlParameter array for DeleteRow's reload and converts it to an ArrayList for
        // the service call; unlike the parameterless overload this always uses GetData, never the
        // GUID-formatting variant.
        string methodName = "RetrieveData(SqlParameter[])";

        ArrayList arrayParameters = new ArrayList();

        try
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Save this additional info to re-use when contracting the surgical case activity
            savedSQLParameters = parameters;

            // Clear old storage of parameters
            savedParameters = null;

            //Get the parameters
            arrayParameters = Common.CommonMethods.SqlParametersToArrayList(parameters);

            //Get the Data
            dataSet = Task.Run<DataSet>(() => { return RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false, arrayParameters); }).Result;

            //Bind the controls to the data - this is done after the data is retrieved
            BindControls();

            //Check if the BindingContext already exisits
            this.cm = (CurrencyManager)this.BindingContext[dataSet.Tables[0]];
            this.cm.PositionChanged += new EventHandler(this.cm_PositionChanged);

            //Create the primary keys for each Table
            SetPrimaryKeys();

        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }

        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            SetButtonState();
            Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Gets the data based on the data object properties that have been set
    /// by the user of the form
    /// </summary>
    protected virtual void RetrieveData(params object[] parameters)
    {
        // Saves the object array for DeleteRow's reload and passes it to GetData as it is.
        string methodName = "RetrieveData(object[])";

        ArrayList arrayParameters = new ArrayList();

        try
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Save these  parameters to re-use when contracting the surgical case activity
            savedParameters = parameters;
            // Clear old sotrage of parameters
            savedSQLParameters = null;

            //Get the Data
            dataSet = Task.Run<DataSet>(() => { return RemoteDataAccessServiceWrapper.GetData(commandObjects.cmdSelectProc, false, parameters); }).Result;

            //Bind the controls to the data - this is done after the data is retrieved
            BindControls();

            //Check if the BindingContext already exisits
            this.cm = (CurrencyManager)this.BindingContext[dataSet.Tables[0]];
            this.cm.PositionChanged += new EventHandler(this.cm_PositionChanged);

            //Create the primary keys for each Table
            SetPrimaryKeys();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }

        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            SetButtonState();
            Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Set the primary key columns for the dataset
    /// </summary>
    private void SetPrimaryKeys()
    {
        // Makes two passes over all of columnInfo (not just gridColumnCount): one counts the key
        // columns, the other collects them in columnInfo order. Example: keys at entries 0 and 3
        // give PrimaryKey = { column0, column3 }. Columns are found by columnDBName, so each name
        // must match a table column.
        string methodName = "SetPrimaryKeys()";
        int primaryKeyCount = 0;
        DataColumn col;
        int x = 0;

        try
        {
            //Get a count of the primary keys
            for (int z = 0; z < columnInfo.Length; z++)
            {
                if (columnInfo[z].columnPrimaryKey == true)
                    primaryKeyCount++;
            }

            // With no key columns the block is skipped entirely, so auto-increment flags are not
            // applied either.
            if (primaryKeyCount > 0)
            {
                DataColumn[] keys = new DataColumn[primaryKeyCount];

                //Next collect them
                for (int i = 0; i < columnInfo.Length; i++)
                {
                    //trigger autoincrement featrue for the col
                    if (columnInfo[i].columnAutoIncrement == true)
                    {
                        // Seed -1 and step -1 give rows added locally the values -1, -2, -3 and so
                        // on.
                        dataSet.Tables[0].Columns[columnInfo[i].columnDBName].AutoIncrement = true;
                        dataSet.Tables[0].Columns[columnInfo[i].columnDBName].AutoIncrementStep = -1;
                        dataSet.Tables[0].Columns[columnInfo[i].columnDBName].AutoIncrementSeed = -1;
                    }

                    if (columnInfo[i].columnPrimaryKey == true)
                    {
                        col = dataSet.Tables[0].Columns[columnInfo[i].columnDBName];
                        keys[x] = col;
                        x++;
                    }
                }

                // The keys set here are what DataSet.Merge in SaveData uses to match returned rows
                // to existing rows.
                dataSet.Tables[0].PrimaryKey = keys;
            }

        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    protected virtual void DeleteData()
    {
        // Parameters are ordered by columnDeleteIndex: for each x from 1 to gridColumnCount the
        // inner loop adds the columns whose index equals x. Example: column 2 with index 1 and
        // column 0 with index 2 give column 2's parameter first. Columns with index 0, or above
        // gridColumnCount, or an empty bindableDBParameter are left out; each parameter takes its
        // value from the column named columnDBName.
        const string methodName = "DeleteData";
        List<SQLParameters> arrayParameters = new List<SQLParameters>();

        try
        {
            for (int x = 1; x <= gridColumnCount; x++)
            {
                for (int y = 0; y < gridColumnCount; y++)
                {
                    if (columnInfo[y].columnDeleteIndex == x)
                    {
                        if (columnInfo[y].bindableDBParameter.Length > 0)
                        {
                            arrayParameters.Add(Common.CommonMethods.CreateParamObject(columnInfo[y].bindableDBParameter,
                                                columnInfo[y].parameterType, columnInfo[y].parameterSize,
                                                columnInfo[y].columnDBName, columnInfo[y].parameterDirection));
                        }
                    }
                }
            }
            // Added after all column parameters, so it is always the last parameter.
            if (IsDeleteAuditAware)
                arrayParameters.Add(Common.CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 4, ParameterDirection.Input, UserID));

            // Clears errors left on rows by an earlier call before the changes are collected and
            // sent.
            foreach (DataRow row in dataSet.Tables[0].GetErrors())
            {
                row.ClearErrors();
            }

            //Start building a smaller dataset
            DataSet changes = dataSet.GetChanges();

            //Check if changes were found
            if (changes != null)
            {

                //Delete the data and setup updated dataset
                changes = Task.Run<DataSet>(() => { return RemoteDataAccessServiceWrapper.DeleteData(commandObjects.cmdDeleteProc, changes, arrayParameters); }).Result;
                //Check if errors occured
                if (changes.HasErrors)
                {
                    // On errors the deletion stays pending in dataSet and is not accepted.
                    MainSDIForm.Status.Text = "The database delete failed with errors.";
                }
                else
                {
                    // Accepting removes the deleted rows from the local table for good.
                    dataSet.AcceptChanges();
                }
                // All new rows will be sorted to the top of the grid
                // by calling BindControls, this will arrange the grid properly
                BindControls();
            }
        }
        catch (TortaraException ex)
        {
            // Rolling back restores the row that DeleteRow marked deleted, so the table still
            // matches the database after a failure.
            dataSet.RejectChanges();
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            dataSet.RejectChanges();
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            dataSet.RejectChanges();
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// This method contains default functionality for processing and validating
    /// data on the SURGEON screen. Although the procedures that the
    /// save method calls are virtual methods, if possible, use this as it will
    /// be easier to implement upgrades.
    /// </summary>
    protected virtual bool SaveRow()
    {
        // Captures the position first, because SaveData rebinds the controls. Validation failure
        // or any exception returns false, and exceptions are shown here instead of rethrown, so
        // callers such as CancelClosePrompt only need the result. Only after a successful SaveData
        // are the controls locked, the grid re-enabled and the mode reset.
        string methodName = "SaveRow()";
        int oldPosition = currentRowPosition;
        bool saveable = false;
        try
        {
            Cursor = Cursors.WaitCursor;

            // Reset and remove the required lbl
            CommonMethods.RestoreLabels(pnlDetails, Color.Empty);

            // Labels and the required marker are reset before validation, which sets them again
            // only for fields still empty.
            lblRequired.Visible = false;

            //Validate the data has been filled in corectly
            if (ValidateDetails())
            {
                // Ends the current cm to clear the cm changed status. The values of the controls changed
                // since the row was shown are taken first, as .NET's CurrencyManager.EndCurrentEdit takes them
                // (Mono's takes none).
                foreach (Binding binding in cm.Bindings)
                    if (changedControls.Contains(binding.Control))
                        binding.WriteValue();
                // Committing the edit adds a new row to the table or finishes the edit of an
                // existing one, so GetChanges in SaveData sees it.
                cm.EndCurrentEdit();

                // Save this data to the dataset
                SaveData(currentMode);

                // Lock all controls
                CommonMethods.LockControls(pnlDetails, true);
                // Re-enable the grid
                grdDetails.Enabled = true;
                // Set the current mode to none.
                currentMode = modes.noneMode;

                // Returns to the row the user was on; -1 means no row was current.
                if (oldPosition > -1)
                {
                    cm.Position = oldPosition;
                }
                // Setup the buttons
                SetButtonState();

                // Reached only when SaveData did not throw; errors reported by the service only
                // set the status text and still return true.
                saveable = true;
            }
            else
            {
                saveable = false;
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
        finally
        {
            Cursor = Cursors.Default;
        }

        return saveable;
    }

    /// <summary>
    /// Save the surgical case data to the database
    /// </summary>
    protected virtual void SaveData(modes saveMode)
    {
        // Builds parameters ordered by columnSaveIndex in the same way DeleteData uses
        // columnDeleteIndex, with a parameterDirection of 0 treated as Input. Only Tables[0]
        // changes are sent: newMode calls InsertData and editMode calls UpdateData. When the
        // result has no errors it is merged into dataSet, any changes still pending are rejected,
        // and the grid and controls are rebound.
        string methodName = "SaveData(modes)";
        //For setting up parameters below
        List<SQLParameters> arrayParameters = new List<SQLParameters>();
        try
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Example: save indexes 1, 2 and 3 on columns 4, 0 and 1 produce parameters for
            // columns 4, 0 and 1 in that order.
            for (int x = 1; x <= gridColumnCount; x++)
            {
                for (int y = 0; y < gridColumnCount; y++)
                {
                    if (columnInfo[y].columnSaveIndex == x)
                    {
                        if (columnInfo[y].bindableDBParameter.Length > 0)
                        {
                            //Create the new parameter
                            arrayParameters.Add(FrameworkCommonMethods.CreateParamObject(columnInfo[y].bindableDBParameter,
                                                columnInfo[y].parameterType, columnInfo[y].parameterSize,
                                                columnInfo[y].columnDBName, columnInfo[y].parameterDirection == 0 ? ParameterDirection.Input : columnInfo[y].parameterDirection));
                        }
                    }
                }
            }

            // Row errors from an earlier failed save are cleared so that they are not sent again
            // with these changes.
            foreach (DataRow row in dataSet.Tables[0].GetErrors())
            {
                row.ClearErrors();
            }
            //Start building a smaller dataset
            DataSet changedDataSet;
            DataSet results = null;
            changedDataSet = null;
            changedDataSet = dataSet.GetChanges();

            //Check if changes were found
            if (changedDataSet != null)
            {
                // Any other mode sends nothing, so callers pass newMode or editMode.
                if (saveMode == modes.newMode)
                {
                    //Insert the new data and setup updated dataset

                    results = Task.Run<DataSet>(() => { return RemoteDataAccessServiceWrapper.InsertData(commandObjects.cmdInsertProc, changedDataSet, arrayParameters); }).Result;
                }
                else if (saveMode == modes.editMode)
                {
                    //Update the data and setup updated dataset
                    results = Task.Run<DataSet>(() => { return RemoteDataAccessServiceWrapper.UpdateData(commandObjects.cmdUpdateProc, changedDataSet, arrayParameters); }).Result;

                }

                //Check if errors occured
                if (results.HasErrors)
                {
                    // On errors dataSet keeps its pending changes, and SaveRow still leaves edit
                    // mode afterwards.
                    MainSDIForm.Status.Text = "The database updated failed with errors.";
                }
                else
                {
                    // Merge matches the returned rows to local rows by the primary keys from
                    // SetPrimaryKeys.
                    int saveCurrentPosition = cm.Position;
                    dataSet.Merge(results);
                    // Remove the auto-saved entries from the ds -> might be needed for eSign, but will get wiped out on re-display
                    dataSet.RejectChanges();
                    BindControls();
                }
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }

        finally
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// This method validates the required fields of the details panel.
    /// </summary>
    protected virtual bool ValidateDetails()
    {
        // The result of ResetLabel is taken as "a required field is empty"; the message box
        // appears once however many fields are missing, and the method returns the inverse.
        string methodName = "ValidateDetails()";
        bool validated = true;

        try
        {
            // First apply validation label to all controls
            requiredFieldIsNull = CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);

            // Set the Required LAbel
            lblRequired.Visible = requiredFieldIsNull;

            //Check if any validation caused errors and  show the message
            if (requiredFieldIsNull)
            {
                MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.",
                                "Validation Failed!");
            }
            return !requiredFieldIsNull;
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    // The bound controls changed since the row was last shown in them (.NET's bindings keep this, and its
    // EndCurrentEdit takes the values of these only).
    private readonly HashSet<object> changedControls = new HashSet<object>();

    /// <summary>
    /// Registered in BindControls through PropertyDescriptor.AddValueChanged; the sender is the
    /// bound control whose property changed.
    /// </summary>
    private void BoundControlChanged(object sender, EventArgs e)
    {
        changedControls.Add(sender);
    }

    /// <summary>
    /// Hooked to CurrentChanged and CurrentItemChanged, so moving to another row, or a change to
    /// the current row's values, empties the set and only later user edits are written in SaveRow.
    /// </summary>
    private void RowShown(object sender, EventArgs e)
    {
        changedControls.Clear();
    }

    public virtual void UnbindControls()
    {
        // Clears the bindings of the grid and of every column control so that BindControls can
        // bind them again to a new table; the grid's DataSource is replaced in BindControls.
        string methodName = "UnbindControls()";
        try
        {
            grdDetails.DataBindings.Clear();
            if (columnInfo != null)
            {
                for (int x = 0; x < columnInfo.Length; x++)
                {
                    if (columnInfo[x].bindableControl != null)
                    {
                        ((Control)columnInfo[x].bindableControl).DataBindings.Clear();
                    }
                }
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// Binds the current surgical case information to Surgical case detail controls
    /// </summary>
    public virtual void BindControls()
    {
        // Runs after every load, save, delete and cancel. Each column control gets a binding to
        // its column in Tables[0]: Bit columns map null to false on display, Money columns are
        // shown as currency and parsed back, Int, Float and Decimal columns go through
        // ParseHandler, and other types use a plain binding.
        string methodName = "BindControls()";

        try
        {
            //Unbind control
            UnbindControls();

            // Grid updates are held until EndInit while the data source and handlers are replaced.
            grdDetails.BeginInit();

            //Add bindings to the grid object
            grdDetails.DataSource = dataSet.Tables[0];

            if (columnInfo != null)
            {
                for (int x = columnInfo.Length - 1; x >= 0; x--)
                {
                    if (columnInfo[x].bindableControl != null)
                    {
                        //If the control is a checkbox - use 'special' binding to replace the null with a 0
                        if (columnInfo[x].parameterType == SqlDbType.Bit)
                        {
                            // Only Format is handled, so a checkbox writes its bool back
                            // unchanged.
                            Binding b1 = null;
                            b1 = new Binding(columnInfo[x].bindableProperty, dataSet.Tables[0], columnInfo[x].columnDBName);
                            b1.Format += new ConvertEventHandler(FormatHandler);
                            ((Control)columnInfo[x].bindableControl).DataBindings.Add(b1);
                        }
                        else if (columnInfo[x].parameterType == SqlDbType.Money)
                        {
                            // Currency binding: FormatHandlerCurrency turns the decimal into text
                            // with a currency symbol, and ParseHandlerCurrency reads that text
                            // back.
                            Binding cv1 = null;
                            cv1 = new Binding(
                                                columnInfo[x].bindableProperty,
                                                dataSet.Tables[0], columnInfo[x].columnDBName);

                            cv1.Parse += new ConvertEventHandler(ParseHandlerCurrency);
                            cv1.Format += new ConvertEventHandler(FormatHandlerCurrency);
                            ((Control)columnInfo[x].bindableControl).DataBindings.Add(cv1);
                        }
                        else if (columnInfo[x].parameterType == SqlDbType.Int ||
                            columnInfo[x].parameterType == SqlDbType.Float ||
                            columnInfo[x].parameterType == SqlDbType.Decimal)
                        {
                            // Only Parse is handled: the text typed into the control is converted
                            // to the column's type, and display uses default formatting.
                            Binding n1 = null;
                            n1 = new Binding(columnInfo[x].bindableProperty,
                                                            dataSet.Tables[0], columnInfo[x].columnDBName);

                            n1.Parse += new ConvertEventHandler(ParseHandler);

                            ((Control)columnInfo[x].bindableControl).DataBindings.Add(n1);

                        }
                        else
                        {
                            //Add regular binding through the loop
                            ((Control)columnInfo[x].bindableControl).DataBindings.Add(columnInfo[x].bindableProperty, dataSet.Tables[0], columnInfo[x].columnDBName);
                        }
                        // bindableProperty must name a property of the control (matched ignoring
                        // case). Removing the handler before adding it keeps exactly one
                        // BoundControlChanged subscription per control however often BindControls
                        // runs.
                        PropertyDescriptor bound = TypeDescriptor.GetProperties(columnInfo[x].bindableControl).Find(columnInfo[x].bindableProperty, true);
                        bound.RemoveValueChanged(columnInfo[x].bindableControl, BoundControlChanged);
                        bound.AddValueChanged(columnInfo[x].bindableControl, BoundControlChanged);
                    }
                }
            }

            // The same table returns the same manager from the BindingContext, so the handlers are
            // removed before being added to avoid calling RowShown twice.
            BindingManagerBase rows = BindingContext[dataSet.Tables[0]];
            rows.CurrentChanged -= RowShown;
            rows.CurrentChanged += RowShown;
            rows.CurrentItemChanged -= RowShown;
            rows.CurrentItemChanged += RowShown;

            // Run after the data source is set so the row template cells receive the double-click
            // handler.
            CaptureGridEvents();

            grdDetails.EndInit();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// When a control's databinding's parseData is passed a double value that is not an integer,
    /// (because of the use of the N1, N2, etc. along with the parmater type being int),
    /// this method converts it to an int, which will allow the proper parsefNumber rounding to occur
    /// for the various parameter types involved
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void ParseHandler(object sender, ConvertEventArgs e)
    {
        // Converts control text to the column type. Blank text gives 0 for decimal, float and
        // double, but DBNull for int. Example: "1,234.50" with a decimal target parses, using the
        // current culture, to 1234.50. Other target types pass through unchanged.
        string methodName = "ParseHandler"; try
        {
            if (e.DesiredType == typeof(decimal))
            {
                if (e.Value.ToString().TrimStart().Length == 0)
                {
                    e.Value = Decimal.Parse("0",
                                            NumberStyles.Number, null);
                }
                else
                {
                    e.Value = Decimal.Parse(e.Value.ToString(),
                                            NumberStyles.Number, null);
                }
            }
            else if (e.DesiredType == typeof(float))
            {
                if (e.Value.ToString().TrimStart().Length == 0)
                {
                    e.Value = float.Parse("0",
                                            NumberStyles.Float, null);
                }
                else
                {
                    e.Value = float.Parse(e.Value.ToString(),
                                            NumberStyles.Float, null);
                }
            }
            else if (e.DesiredType == typeof(double))
            {
                if (e.Value.ToString().TrimStart().Length == 0)
                {
                    e.Value = Double.Parse("0",
                                            NumberStyles.Number, null);
                }
                else
                {
                    e.Value = Double.Parse(e.Value.ToString(),
                                            NumberStyles.Number, null);
                }
            }
            else if (e.DesiredType == typeof(int))
            {
                // A blank int field is stored as null, not 0, unlike the other numeric types.
                if (e.Value.ToString().TrimStart().Length == 0)
                {
                    e.Value = DBNull.Value;
                }
                else
                {
                    // NumberStyles.Integer allows no decimal point, so text such as "12.5" throws
                    // a FormatException, which is wrapped and rethrown.
                    e.Value = int.Parse(e.Value.ToString(), NumberStyles.Integer, null);
                }
            }
        }

        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// Format the currency value for display
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void FormatHandlerCurrency(object sender, ConvertEventArgs e)
    {
        // Uses the current culture's currency format: with en-US, 1234.5 shows as "$1,234.50". The
        // value must be a decimal for the cast; errors are shown here rather than rethrown.
        string methodName = "FormatHandlerCurrency"; try
        {

            // A null value is left as DBNull, so the control shows it as empty.
            if (e.Value != DBNull.Value)
            {
                e.Value = ((decimal)e.Value).ToString("c");
            }
        }

        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
    }

    /// <summary>
    /// Only DBNull is replaced, so a null bit column shows as unchecked while any stored value
    /// passes through.
    /// </summary>
    private void FormatHandler(object sender, ConvertEventArgs e)
    {
        string methodName = "FormatHandler()";
        try
        {
            if (e.Value == DBNull.Value)
            {
                e.Value = false;
            }
        }

        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }


    /// <summary>
    /// Parse the displayed currency text back to a decimal value
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void ParseHandlerCurrency(object sender, ConvertEventArgs e)
    {
        // A blank field is stored as null; otherwise NumberStyles.Currency accepts the symbol and
        // group separators that FormatHandlerCurrency added, so "$1,234.50" reads back as 1234.50
        // under en-US.
        string methodName = "ParseHandlerCurrency()";
        try
        {
            if (e.Value.ToString().TrimStart().Length == 0)
            {
                e.Value = DBNull.Value;
            }
            else
            {
                e.Value = decimal.Parse(e.Value.ToString(), NumberStyles.Currency, null);
            }
        }

        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }



    /// <summary>
    /// Sets the grid properties based on the data object properties that have been set
    /// by the user of the form
    /// </summary>
    public virtual void InitGrid()
    {
        // Must run after RetrieveData has set the grid's data source, since it indexes grid
        // columns and columnInfo with the same x; their order must match. EndInit runs in finally
        // so the grid resumes even after an error.
        string methodName = "InitGrid()";
        try
        {
            grdDetails.BeginInit();

            // set the rows and columns initial visibility
            for (int x = 0; x < columnInfo.Length; x++)
            {
                // VisibleIndex comes from columnDisplayIndex, so the on-screen order can differ
                // from the table's column order.
                grdDetails.Columns[x].Visible = columnInfo[x].columnVisible;
                grdDetails.Columns[x].Title = columnInfo[x].columnLabel;
                grdDetails.Columns[x].VisibleIndex = columnInfo[x].columnDisplayIndex;

                // Show date columns in the short date format of the current culture
                if (columnInfo[x].parameterType == SqlDbType.DateTime)
                {
                    // "d" is the short date pattern, so only the date part is displayed.
                    grdDetails.Columns[x].FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
                    grdDetails.Columns[x].FormatSpecifier = "d";
                }
            }

            // Adjust the grid columns widths for display
            Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDetails);
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            grdDetails.EndInit();
        }
    }

    /// <summary>
    /// This method deletes the current row from the data source.
    /// </summary>
    protected virtual void DeleteRow()
    {
        // Asks "Delete" or "Restore" based on the button caption set by SetDeleteButtonCaption.
        // With soft deletes the flag column is flipped and saved as an update; otherwise the row
        // is deleted and DeleteData sends the deletion. Both paths reload with the parameters of
        // the last load and then try to keep the same position. Button state is refreshed in
        // finally even when the user says No.
        string methodName = "DeleteRow()";

        string question, caption;
        int oldPosition = 0;
        try
        {
            if (btnDelete.Text == "&Delete")
            {
                question = "Are you sure you want to Delete this record?";
                caption = "Delete this Record?";
            }
            else
            {
                question = "Are you sure you want to Restore this record?";
                caption = "Restore this Record?";
            }

            if (MessageBox.Show(question, caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Set before saving so the form is back in browse mode after the reload.
                currentMode = modes.noneMode;

                oldPosition = cm.Position;

                // The soft-delete path writes through the DataRowView and saves as an edit, so the
                // row stays in the table with its flag changed.
                if (HasSoftDeletes)
                {
                    currentRowView = (DataRowView)cm.Current;
                    for (int x = 0; x < gridColumnCount; x++)
                    {
                        if (columnInfo[x].columnSpecialType == 2)
                        {
                            // Example: "False" becomes 1 (deleted) and "True" becomes 0
                            // (restored).
                            if (currentRowView[x].ToString() == "False")
                            {
                                currentRowView[x] = 1;
                            }
                            else
                            {
                                currentRowView[x] = 0;
                            }
                        }
                    }

                    cm.EndCurrentEdit();
                    // Sent as an update through cmdUpdateProc with the save-index parameters, not
                    // through the delete procedure.
                    SaveData(modes.editMode);

                    // Overload resolution follows the array type: savedParameters (object[]) calls
                    // the object overload and savedSQLParameters (SqlParameter[]) calls the
                    // SqlParameter overload, each of which stores its array again for the next
                    // reload.
                    if (savedParameters != null)
                    {
                        RetrieveData(savedParameters);
                    }

                    else if (savedSQLParameters != null)
                    {
                        RetrieveData(savedSQLParameters);
                    }

                    else
                    {
                        RetrieveData();
                    }

                    // Example: five rows, delete the last one (position 4); after the reload there
                    // are four rows, 4 is not below 4, so Position is set to 4, which the
                    // CurrencyManager clamps to 3, the new last row.
                    if (oldPosition < cm.Count)
                    {
                        cm.Position = oldPosition;
                    }
                    else if (cm.Count > 0)
                    {
                        cm.Position = cm.Count;
                    }
                    // Keeps currentRowView on the row now shown; with an empty table the position
                    // is -1 and the old reference remains.
                    if (cm != null && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                    }
                }
                else
                {
                    // Set the current row object reference
                    currentRowView = (DataRowView)cm.Current;

                    // Deletes the current row
                    currentRowView.Delete();

                    // Save changes to the row (i.e. tells databind the current row has no changes and binding is complete)
                    cm.EndCurrentEdit();

                    // Actually delete
                    DeleteData();

                    // retrieve the data
                    if (savedParameters != null)
                    {
                        RetrieveData(savedParameters);
                    }

                    else if (savedSQLParameters != null)
                    {
                        RetrieveData(savedSQLParameters);
                    }

                    else
                    {
                        RetrieveData();
                    }

                    // Set the current position for continuous scrolling
                    if (oldPosition < cm.Count)
                    {
                        cm.Position = oldPosition;
                    }
                    else if (cm.Count > 0)
                    {
                        cm.Position = cm.Count;
                    }

                    // Set the current row object reference
                    if (cm != null && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                    }
                }
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            SetButtonState();
        }
    }

    /// <summary>
    /// Empty by default; btnPrint_Click is empty too, so a subclass overrides either one to print.
    /// </summary>
    protected virtual void Print()
    {

    }

    #region "Add/Edit/Cancel" Methods

    /// <summary>
    /// This method creates a new row from the existing
    /// </summary>

    protected virtual void NewRow()
    {
        // Mode and buttons are set before AddNew, and controls are unlocked. AddNew moves cm to
        // the new row, and cm_PositionChanged then points currentRowView at it, which the
        // default-value loop relies on. Any failure puts back browse mode, the grid and the locks
        // before rethrowing.
        string methodName = "NewRow()";

        try
        {
            currentMode = modes.newMode;
            grdDetails.Enabled = false;
            SetButtonState();

            // Unlock all 
            CommonMethods.LockControls(pnlDetails, false);
            pnlDetails.Focus();

            // Adds the row to the view only; it reaches the table when SaveRow calls
            // EndCurrentEdit, or is dropped by Cancel.
            cm.AddNew();

            // this code works for the 'SPECIAL' columns to populate the default value
            // this is only needed on new rows as the deleted column is set at the database level
            for (int x = 0; x < gridColumnCount; x++)
            {
                // Only columns with columnSpecialType 1 get columnDefaultValue.
                if (columnInfo[x].columnSpecialType == 1)
                {
                    currentRowView[x] = columnInfo[x].columnDefaultValue;
                }
                // Clearing the selection makes combos start empty instead of showing a value
                // carried over from the previous row.
                if (columnInfo[x].bindableControl is NStandardCombo)
                {
                    ((NStandardCombo)columnInfo[x].bindableControl).SelectedIndex = -1;
                }
            }
            // The controls show the defaults, as .NET's currency manager pushes a changed row to
            // them (Mono's does not), so the values taken from them on save keep the defaults.
            foreach (Binding binding in cm.Bindings)
                binding.ReadValue();
            // What the controls show now is the new row as .NET's push shows it: none is changed since
            // (the combos cleared above, showing the previous row on Mono, would write it back empty).
            changedControls.Clear();

            // The ID boxes are rewritten so that any column bound to them carries the current
            // user, site and company.
            txtBaseUserID.Text = UserID.ToString();
            txtBaseSiteID.Text = SiteID.ToString();
            txtBaseCompanyID.Text = CompanyID.ToString();
        }
        catch (TortaraException ex)
        {
            // Undoes the mode change; the finally block then refreshes the buttons for noneMode.
            currentMode = modes.noneMode;
            grdDetails.Enabled = true;
            CommonMethods.LockControls(pnlDetails, true);
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            currentMode = modes.noneMode;
            grdDetails.Enabled = true;
            CommonMethods.LockControls(pnlDetails, true);
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            currentMode = modes.noneMode;
            grdDetails.Enabled = true;
            CommonMethods.LockControls(pnlDetails, true);
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            SetButtonState();
        }
    }

    /// <summary>
    /// This method prevents the grid from accepting edits and allows editing data in the details panel.
    /// </summary>

    protected virtual void EditRow()
    {
        // Edits the current row in place: the mode changes, the grid is disabled so the row cannot
        // change, and the details panel is unlocked. Nothing is written until SaveRow.
        string methodName = "EditRow()";
        try
        {
            currentMode = modes.editMode;
            SetButtonState();
            grdDetails.Enabled = false;
            CommonMethods.LockControls(pnlDetails, false);
            pnlDetails.Focus();
            txtBaseUserID.Text = UserID.ToString();
            txtBaseSiteID.Text = SiteID.ToString();
            txtBaseCompanyID.Text = CompanyID.ToString();
        }
        catch (TortaraException ex)
        {
            // On failure the form returns to browse mode with the buttons, grid and locks restored
            // before the error is passed on.
            currentMode = modes.noneMode;
            SetButtonState();
            grdDetails.Enabled = true;
            CommonMethods.LockControls(pnlDetails, true);

            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            currentMode = modes.noneMode;
            SetButtonState();
            grdDetails.Enabled = true;
            CommonMethods.LockControls(pnlDetails, true);

            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            currentMode = modes.noneMode;
            SetButtonState();
            grdDetails.Enabled = true;
            CommonMethods.LockControls(pnlDetails, true);

            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// This method cancels any edits, resubmits a requery to the datasource,
    /// enables the grid, and disables the details panel.
    /// </summary>

    protected virtual void Cancel()
    {
        // In new or edit mode it discards the row's pending edit, rebinds and returns to the saved
        // position; in noneMode it closes the screen instead. The finally block re-locks and
        // resets the mode only if a mode was active, and clears isCanceling in every case.
        string methodName = "Cancel()";

        try
        {
            // Set for the whole cancel so that handlers run by the rollback and rebinding can tell
            // what caused them.
            isCanceling = true;

            //Find out where they are on the current binding source
            int saveRow = currentRowPosition;

            if (currentMode != modes.noneMode)
            {
                // For a new row this removes the row added by AddNew; for an edited row it
                // restores the original values.
                cm.CancelCurrentEdit();

                // Need to refresh the grid so deleted columns are removed.
                BindControls();

                //Take them back to the row they were on if passible
                if (saveRow > -1)
                {
                    // Example: cancelling a new row added after seven rows leaves saveRow at 7;
                    // with seven rows again the CurrencyManager clamps 7 to 6.
                    cm.Position = saveRow;
                }

                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);

                lblRequired.Visible = false;
            }
            else
            {
                //Remove Event hook - designer can't handle it without crashing panel resizing code
                this.Resize -= new System.EventHandler(this.BaseNewEditForm_Resize);
                // The centered form is closed with its Tag, which must be set; in other modes the
                // popup is closed instead.
                if (displayMode == displayModes.CenteredSdiForm)
                    this.Close(this.Tag.ToString());
                else
                    popupForm.Close();
            }
        }

        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
        finally
        {
            // Only runs when a mode was active, so a close from noneMode does not touch the
            // controls of the closing form.
            if (currentMode == modes.editMode || currentMode == modes.newMode)
            {
                CommonMethods.LockControls(pnlDetails, true);
                currentMode = modes.noneMode;
                SetButtonState();
                grdDetails.Enabled = true;
            }

            isCanceling = false;
        }
    }

    #endregion

    #region grid methods

    /// <summary>
    /// This methods assigns the double click handler to the cells of the grid's data row template
    /// </summary>

    protected void CaptureGridEvents()
    {
        // Each cell of the row template is given the edit double-click; removing before adding
        // keeps one handler per cell when BindControls runs again.
        string methodName = "CaptureGridEvents()";

        try
        {
            // Iterates through the columns returned in the temporal table
            foreach (Xceed.Grid.DataCell dc in grdDetails.DataRowTemplate.Cells)
            {
                // Removing a handler that is not attached does nothing, so this is harmless on the
                // first call.
                dc.DoubleClick -= new System.EventHandler(this.btnEdit_Click);
                // Add a double click to the grid to enable modifing the values
                dc.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            }

        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    /// <summary>
    /// This methods removes the double click handler from the cells of the grid's data row template
    /// </summary>

    public void UnregisterGridEvents()
    {
        // Detaches the same cell handlers that CaptureGridEvents attaches; the grid's own
        // DoubleClick handler set in InitializeComponent stays.
        string methodName = "UnregisterGridEvents";

        try
        {
            // Iterates through the columns returned in the temporal table
            foreach (Xceed.Grid.DataCell dc in grdDetails.DataRowTemplate.Cells)
            {
                // Remove the double click from the grid
                dc.DoubleClick -= new System.EventHandler(this.btnEdit_Click);
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    #endregion grid methods

    /// <summary>
    /// This method decides whether or not the parent CenteredSdiChildDoc class prompts
    /// a user that they are closing this window.  Since we run into a scenario when the user
    /// is asked for confirmation in both this class and the parent class dialogs, we must cancel
    /// this close event.  This class is the only choice since the panel is filled up.
    /// </summary>
    /// <returns></returns>
    public override bool CancelClosePrompt()
    {
        // Returning true cancels the close. Cancel keeps the form open, No closes without saving,
        // and Yes closes only if SaveRow returns true. Outside new and edit mode the form closes
        // without a question.
        string methodName = "CancelClosePrompt()";

        try
        {

            // Moving focus off the control being edited makes it validate, which is when WinForms
            // bindings write its value by default.
            btnCancel.Focus();

            if (currentMode == modes.editMode || currentMode == modes.newMode)
            {
                DialogResult choice = MessageBox.Show("Changes have been made. Do you wish to save these changes?",
                                                "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (choice == DialogResult.Cancel)
                {
                    // The user chose to stay on the form, so the close is cancelled.
                    return true;
                }
                else if (choice == DialogResult.No)
                {
                    // Closing without saving; the pending edit is not written.
                    return false;
                }
                else if (choice == DialogResult.Yes)
                {
                    // Call SaveRow and determine whether it saved and it
                    //is now ok for us to close without prompt (return false)
                    return !SaveRow();
                }
                else
                    return false;
            }
            else
            {

                return false;
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    #endregion


    #region Control Event Handlers

    protected void chkShowGroupByRow_CheckedChanged(object sender, System.EventArgs e)
    {
        const string methodName = "chkShowGroupByRow_CheckedChanged()";

        try
        {
            // The check box only toggles the visibility of the group-by header row.
            if (chkShowGroupByRow.Checked)
            {
                groupByRow1.Visible = true;
            }
            else
            {
                groupByRow1.Visible = false;
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
    }

    protected virtual void cm_PositionChanged(object sender, EventArgs e)
    {
        // Event handler: errors are shown here instead of rethrown, since nothing above an event
        // would handle them.
        string methodName = "cm_PositionChanged()";

        try
        {
            cmPositionChanged();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
    }

    public virtual void cmPositionChanged()
    {
        // Selects the grid row with the same index as cm.Position, which assumes the grid's data
        // rows are in the same order as the manager's list. Example: position 3 with only two data
        // rows selects nothing. Afterwards currentRowView and the Delete caption follow the new
        // row.
        string methodName = "cmPositionChanged()";

        try
        {

            // The selection is cleared first so that at most one row is selected and none when the
            // position is -1.
            grdDetails.SelectedRows.Clear();

            if (cm.Position >= 0)
            {
                if (grdDetails.DataRows.Count > 0)
                {
                    if (cm.Position < grdDetails.DataRows.Count)
                    {
                        // Cast to the library's read-only data row list to index it by the
                        // position.
                        grdDetails.SelectedRows.Add((Row)((Xceed.Grid.Collections.ReadOnlyDataRowList)(grdDetails.DataRows))[cm.Position]);
                    }
                }
            }

            // Refresh the current row
            if (cm != null && cm.Position >= 0)
            {
                // Also runs for a row just added by AddNew, which NewRow relies on.
                currentRowView = (DataRowView)cm.Current;
                SetDeleteButtonCaption();
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            throw ex;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, methodName, ex);
        }
    }

    protected virtual void btnNew_Click(object sender, System.EventArgs e)
    {
        // ApplyFormElementStatuses runs in finally, so the controls are set up even when NewRow
        // fails.
        string methodName = "btnNew_Click";
        try
        {
            NewRow();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
        finally
        {
            // Ensure controls are setup properly
            ApplyFormElementStatuses();
        }
    }

    protected virtual void btnEdit_Click(object sender, System.EventArgs e)
    {
        // Also reached by double-clicking the grid or its cells; the Enabled check makes the
        // double-click follow the same permissions and mode rules as the button.
        string methodName = "btnEdit_Click()";

        try
        {
            // Without a current grid row there is nothing to edit, so the click does nothing.
            if (grdDetails.CurrentRow != null && btnEdit.Enabled == true)
            {
                EditRow();
            }
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
        finally
        {
            // Ensure controls are setup properly
            ApplyFormElementStatuses();
        }
    }

    protected virtual void btnSave_Click(object sender, System.EventArgs e)
    {
        // SaveRow shows its own errors and its result is not needed here; these catches handle
        // only what escapes it.
        string methodName = "btnSave_Click()";

        try
        {
            SaveRow();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
    }

    protected virtual void btnCancel_Click(object sender, System.EventArgs e)
    {
        // Cancel either rolls back the current edit or closes the screen, depending on
        // currentMode.
        string methodName = "btnCancel_Click()";

        try
        {
            Cancel();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);
            Error.Show(ex);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
    }

    protected virtual void btnDelete_Click(object sender, System.EventArgs e)
    {
        // Deletion failures reported by the database with error number 547 or state 30 are treated
        // as the row being in use: the user sees that message and the screen is refreshed. Any
        // other failure is shown normally.
        string methodName = "btnDelete_Click()";

        try
        {
            this.DeleteRow();
        }
        catch (TortaraException ex)
        {
            ex.CallStack.Push(CLASS_NAME, methodName);

            if (ex.Type == "SqlException")
            {
                if (ex.SqlErrorNumber == 547 || ex.SqlErrorState == 30)
                {
                    MessageBox.Show("The Item in the Selected Row Cannot be Deleted Since it is in Use.", "Item in Use", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // NeedsRefreshing is set first so that RefreshScreen reloads the data and the
                    // row that could not be deleted appears again.
                    NeedsRefreshing = true;
                    RefreshScreen();
                }
                else
                {
                    Error.Show(ex);
                }
            }
            else
            {
                Error.Show(ex);
            }
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
        }
    }

    /// <summary>
    /// Empty by default; subclasses supply printing here or in Print.
    /// </summary>
    protected virtual void btnPrint_Click(object sender, System.EventArgs e)
    {

    }

    #endregion

    /// <summary>
    /// Empty by default; a screen with soft deletes overrides it to reload with or without deleted
    /// rows.
    /// </summary>
    protected virtual void chkViewDeleted_CheckedChanged(object sender, EventArgs e)
    {

    }
    #region Form Resize

    /// <summary>
    /// This method is an override to the form resize event
    /// that ensures the panels will position correctly "as an accordian"
    /// </summary>
    public virtual void BaseNewEditForm_Resize(object sender, System.EventArgs e)
    {

    }

    #endregion

    /// <summary>
    /// Current state of the details panel. SetButtonState treats every value other than noneMode
    /// and editMode (newMode and Copy) with its default branch, and SaveData sends changes only for
    /// newMode and editMode.
    /// </summary>
    protected enum modes
    {
        noneMode = 0,
        newMode = 1,
        editMode = 2,
        /// <summary>
        /// Handled like newMode by SetButtonState; no method in this class sets it.
        /// </summary>
        Copy = 3,
    }
}
