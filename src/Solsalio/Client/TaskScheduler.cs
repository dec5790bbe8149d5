/*
 * Lets users list, filter, add, edit and delete scheduled tasks, with a grid above a panel of
 * detail controls. Display calls InitForm, which fills the combos, fetches all tasks into
 * _AllTasks, clones them into _FilteredTasks and binds the grid through _bs; each change of grid
 * row copies the current task into the details. The New, Edit and Close/Cancel buttons move
 * _currentMode between None, Adding and Editing, which SetFormState turns into enabled and
 * disabled controls. Saving validates the details, then writes task, parameters and output
 * settings to the server in that order and copies the task into _AllTasks, from which Filter
 * rebuilds the grid list.
 */
namespace Solsalio.Client
{
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Forms;
    using Tortara.Framework.Remote.Shared.Enumerators;
    using Tortara.Framework.WebAPI.Shared;
    using Tortara.Framework.WebAPI.Shared.Parameters;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Xceed.Grid;
    using Tortara.Framework.Common;
    using System.Threading.Tasks;
    using Microsoft.Data.SqlClient;
    using DataRow = Xceed.Grid.DataRow;
    using Parameter = Tortara.Framework.WebAPI.Shared.Parameters.Parameter;
    using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
    using App = Tortara.Framework.Common.Forms.App;

    /// <summary>
    /// The dialog for adding/editing/removing scheduled tasks from the task scheduler.
    /// </summary>
    public class TaskScheduler : MethCenteredSDIChildDoc
    {
        #region Inner Controls
        /// <summary>
        /// Bottom strip holding Save, Close and the required-fields label. It is docked below the
        /// details panel, so it stays visible at any form height.
        /// </summary>
        private NPanel nPanel2;
        private IContainer components;
        private NPanel pnlDetails;
        private NNicePanel nPnlMainDetails;
        private NGroupBox grpDetails;
        private NButton btnClose;
        private NButton btnSave;
        /// <summary>
        /// Starts hidden in the designer. ClearDetails and CancelAddorEdit set it hidden again, and
        /// no method in this class sets it visible.
        /// </summary>
        protected NLabel lblRequired;
        private NButton btnParameters;
        #endregion

        #region Variables
        /// <summary>
        /// Pushed onto the TortaraException call stack with each method's own name, so a failure
        /// records every method of this class it passed through.
        /// </summary>
        private const string CLASS_NAME = "TaskScheduler";
        /// <summary>
        /// The filter strip with the two filter combos and the Filter button. SetFormState disables
        /// it while adding or editing, so _FilteredTasks cannot be rebuilt under a row that is
        /// being edited.
        /// </summary>
        private NPanel pnlFIlter;
        private NStandardCombo cboScheduleType;
        private NLabel lblScheduleType;
        private NStandardCombo cboScheduledItem;
        private NLabel lblScheduleItem;
        private NStandardCombo cboTaskType;
        private NLabel lblTaskType;
        private NCheckBox chkRecurs;
        /// <summary>
        /// Its Time text is what SaveData stores as ScheduleTime, and BindControls parses that text
        /// back with the "h:mm tt" pattern, so the text this control produces and that pattern have
        /// to agree.
        /// </summary>
        private NTimeControl nTmeTimeToRun;
        private NLabel lblTimeToRun;
        /// <summary>
        /// Its display text, not its value, is stored as ScheduleDate by SaveData. BindControls
        /// turns that text back into a date with Convert.ToDateTime, which uses the current
        /// culture.
        /// </summary>
        private NJanusCalendar dteSpecificDate;
        private NLabel lblSpecificDate;
        private NStandardCombo cboDayOfWeek;
        private NLabel lblDayOfWeek;
        /// <summary>
        /// The designer sets its Maximum to 31. BindControls assigns DayOfMonth straight into it,
        /// and ClearDetails and the schedule-type handler reset it to 0.
        /// </summary>
        private NNumericUpDown nudDayOfMonth;
        private NLabel lblDayOfMonth;
        private NButton btnFilter;
        private NLabel nLabel10;
        /// <summary>
        /// Read only by CreateFilter, which converts its SelectedValue to an integer and treats
        /// zero or less as no filter on schedule type.
        /// </summary>
        private NStandardCombo cboFIlterScheduleType;
        private NLabel nLabel9;
        /// <summary>
        /// Read only by CreateFilter, in the same way as the schedule-type filter but matched
        /// against TaskTypeID.
        /// </summary>
        private NStandardCombo cboFilterTaskType;
        private NLabel nLabel8;
        /// <summary>
        /// The edit mode shared by SetFormState, btnClose_Click, CancelAddorEdit and SaveData. It
        /// starts at None, so the first SetFormState call leaves the details disabled and the grid
        /// active.
        /// </summary>
        private FormModes _currentMode = FormModes.None;
        private NPanel pnlTop;
        private NPanel pnlBtn;
        private NButton btnPrint;
        private NButton btnDelete;
        private NButton btnEdit;
        private NButton btnNew;
        /// <summary>
        /// A read-only grid with single-row selection. Its data rows are indexed in the same order
        /// as _bs, which NewRow and CancelAddorEdit rely on when they pick rows by position.
        /// </summary>
        private NGrid grdMain;
        private DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Its value goes into OutputSettings.OutputTypeID before the configure dialog opens, and
        /// into the task's OutputTypeID when the task is saved.
        /// </summary>
        private NStandardCombo cboOutputType;
        private NLabel lblOutputType;
        private NButton btnConfigureOutput;
        /// <summary>
        /// The current-item source for the whole form. RebindGrid replaces this instance, so code
        /// must read the field each time rather than keep a reference.
        /// </summary>
        private BindingSource _bs = new BindingSource();
        /// <summary>
        /// True until InitForm has bound the grid. It blocks the row-change and schedule-type
        /// handlers during setup and is never set back to true.
        /// </summary>
        private bool isLoading = true;

        /// <summary>
        /// Set to true on entering Editing mode and back to false when an add or edit is cancelled.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Built by ValidateParameters as a comma-separated list of missing required parameter
        /// names and shown by SaveData in its error message.
        /// </summary>
        private string _invalidParams = "";
        /// <summary>
        /// The master list as fetched from the server. Delete and save keep it in step with the
        /// server, and CreateFilter rebuilds the grid list from it.
        /// </summary>
        private List<ScheduledTask> _AllTasks;
        /// <summary>
        /// Clones of the tasks from _AllTasks that pass the current filter. _bs wraps this list, so
        /// AddNew and RemoveCurrent change it directly.
        /// </summary>
        private List<ScheduledTask> _FilteredTasks;
        #endregion

        #region Constructor, InitializeComponent
        /// <summary>
        /// Constructor
        /// </summary>
        public TaskScheduler()
        {
            // Only builds the controls. No data is loaded until Display is called.
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the layout and wires the events. pnlTop is added to pnlMain first, so its Fill
        /// docking takes whatever space is left once the filter strip docks to the top and the
        /// details and button strips dock to the bottom. The only handlers attached are the button
        /// clicks and the SelectedIndexChanged events of the task-type and schedule-type combos.
        /// chkRecurs is created hidden, although the schedule-type handler still sets it.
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
            this.pnlFIlter = new Tortara.Framework.Controls.NPanel();
            this.btnFilter = new Tortara.Framework.Controls.NButton();
            this.nLabel10 = new Tortara.Framework.Controls.NLabel();
            this.cboFIlterScheduleType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel9 = new Tortara.Framework.Controls.NLabel();
            this.cboFilterTaskType = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel8 = new Tortara.Framework.Controls.NLabel();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NPanel();
            this.nPnlMainDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDetails = new Tortara.Framework.Controls.NGroupBox();
            this.cboOutputType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblOutputType = new Tortara.Framework.Controls.NLabel();
            this.btnConfigureOutput = new Tortara.Framework.Controls.NButton();
            this.chkRecurs = new Tortara.Framework.Controls.NCheckBox();
            this.nTmeTimeToRun = new Tortara.Framework.Controls.NTimeControl();
            this.lblTimeToRun = new Tortara.Framework.Controls.NLabel();
            this.dteSpecificDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblSpecificDate = new Tortara.Framework.Controls.NLabel();
            this.cboDayOfWeek = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDayOfWeek = new Tortara.Framework.Controls.NLabel();
            this.nudDayOfMonth = new Tortara.Framework.Controls.NNumericUpDown();
            this.lblDayOfMonth = new Tortara.Framework.Controls.NLabel();
            this.cboScheduleType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblScheduleType = new Tortara.Framework.Controls.NLabel();
            this.cboScheduledItem = new Tortara.Framework.Controls.NStandardCombo();
            this.lblScheduleItem = new Tortara.Framework.Controls.NLabel();
            this.cboTaskType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTaskType = new Tortara.Framework.Controls.NLabel();
            this.btnParameters = new Tortara.Framework.Controls.NButton();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlBtn = new Tortara.Framework.Controls.NPanel();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.pnlFIlter.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.nPnlMainDetails.SuspendLayout();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayOfMonth)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.nPanel2);
            this.pnlMain.Controls.Add(this.pnlFIlter);
            // 
            // pnlFIlter
            // 
            this.pnlFIlter.AssociatedLabel = null;
            this.pnlFIlter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFIlter.CanGrowHorizontally = false;
            this.pnlFIlter.CanGrowVertically = false;
            this.pnlFIlter.Controls.Add(this.btnFilter);
            this.pnlFIlter.Controls.Add(this.nLabel10);
            this.pnlFIlter.Controls.Add(this.cboFIlterScheduleType);
            this.pnlFIlter.Controls.Add(this.nLabel9);
            this.pnlFIlter.Controls.Add(this.cboFilterTaskType);
            this.pnlFIlter.Controls.Add(this.nLabel8);
            this.pnlFIlter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFIlter.FixedHeight = 0D;
            this.pnlFIlter.FixedWidth = 0D;
            this.pnlFIlter.HeightFactor = 1D;
            this.pnlFIlter.Location = new System.Drawing.Point(0, 0);
            this.pnlFIlter.Name = "pnlFIlter";
            this.pnlFIlter.Required = false;
            this.pnlFIlter.Size = new System.Drawing.Size(784, 42);
            this.pnlFIlter.TabIndex = 0;
            this.pnlFIlter.WidthFactor = 1D;
            // 
            // btnFilter
            // 
            this.btnFilter.AssociatedLabel = null;
            this.btnFilter.AssociatedMenuName = null;
            this.btnFilter.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFilter.Location = new System.Drawing.Point(701, 7);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Required = false;
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 2;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // nLabel10
            // 
            this.nLabel10.AssociatedLabel = null;
            this.nLabel10.AutoSize = true;
            this.nLabel10.IsDataLabel = false;
            this.nLabel10.Location = new System.Drawing.Point(8, 12);
            this.nLabel10.Name = "nLabel10";
            this.nLabel10.Required = false;
            this.nLabel10.Size = new System.Drawing.Size(37, 13);
            this.nLabel10.TabIndex = 20;
            this.nLabel10.Text = "Filters:";
            // 
            // cboFIlterScheduleType
            // 
            this.cboFIlterScheduleType.AssociatedLabel = null;
            this.cboFIlterScheduleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFIlterScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFIlterScheduleType.FormattingEnabled = true;
            this.cboFIlterScheduleType.IsDirty = false;
            this.cboFIlterScheduleType.Location = new System.Drawing.Point(371, 9);
            this.cboFIlterScheduleType.Name = "cboFIlterScheduleType";
            this.cboFIlterScheduleType.Required = false;
            this.cboFIlterScheduleType.Size = new System.Drawing.Size(121, 21);
            this.cboFIlterScheduleType.TabIndex = 1;
            // 
            // nLabel9
            // 
            this.nLabel9.AssociatedLabel = null;
            this.nLabel9.AutoSize = true;
            this.nLabel9.IsDataLabel = false;
            this.nLabel9.Location = new System.Drawing.Point(277, 12);
            this.nLabel9.Name = "nLabel9";
            this.nLabel9.Required = false;
            this.nLabel9.Size = new System.Drawing.Size(82, 13);
            this.nLabel9.TabIndex = 20;
            this.nLabel9.Text = "Schedule Type:";
            // 
            // cboFilterTaskType
            // 
            this.cboFilterTaskType.AssociatedLabel = null;
            this.cboFilterTaskType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFilterTaskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilterTaskType.FormattingEnabled = true;
            this.cboFilterTaskType.IsDirty = false;
            this.cboFilterTaskType.Location = new System.Drawing.Point(135, 9);
            this.cboFilterTaskType.Name = "cboFilterTaskType";
            this.cboFilterTaskType.Required = false;
            this.cboFilterTaskType.Size = new System.Drawing.Size(121, 21);
            this.cboFilterTaskType.TabIndex = 0;
            // 
            // nLabel8
            // 
            this.nLabel8.AssociatedLabel = null;
            this.nLabel8.AutoSize = true;
            this.nLabel8.IsDataLabel = false;
            this.nLabel8.Location = new System.Drawing.Point(68, 12);
            this.nLabel8.Name = "nLabel8";
            this.nLabel8.Required = false;
            this.nLabel8.Size = new System.Drawing.Size(61, 13);
            this.nLabel8.TabIndex = 20;
            this.nLabel8.Text = "Task Type:";
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.lblRequired);
            this.nPanel2.Controls.Add(this.btnClose);
            this.nPanel2.Controls.Add(this.btnSave);
            this.nPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new System.Drawing.Point(0, 461);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(784, 29);
            this.nPanel2.TabIndex = 3;
            this.nPanel2.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(16, 4);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 16;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(704, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(623, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.Controls.Add(this.nPnlMainDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.Location = new System.Drawing.Point(0, 293);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(5);
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(784, 168);
            this.pnlDetails.TabIndex = 2;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // nPnlMainDetails
            // 
            this.nPnlMainDetails.AssociatedLabel = null;
            this.nPnlMainDetails.BackColor = System.Drawing.Color.Transparent;
            this.nPnlMainDetails.CanGrowHorizontally = false;
            this.nPnlMainDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Auto;
            containerImage1.Transparency = 50;
            this.nPnlMainDetails.ContainerImage = containerImage1;
            this.nPnlMainDetails.Controls.Add(this.grpDetails);
            this.nPnlMainDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPnlMainDetails.FixedHeight = 0D;
            this.nPnlMainDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.nPnlMainDetails.FooterImage = headerImage1;
            this.nPnlMainDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.nPnlMainDetails.FooterVisible = false;
            this.nPnlMainDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Banana;
            headerImage2.Image = null;
            this.nPnlMainDetails.HeaderImage = headerImage2;
            this.nPnlMainDetails.HeaderText = "NPanelBase";
            this.nPnlMainDetails.HeaderVisible = false;
            this.nPnlMainDetails.HeightFactor = 1D;
            this.nPnlMainDetails.IsExpanded = true;
            this.nPnlMainDetails.Location = new System.Drawing.Point(5, 5);
            this.nPnlMainDetails.Name = "nPnlMainDetails";
            this.nPnlMainDetails.OriginalFooterVisible = false;
            this.nPnlMainDetails.OriginalHeight = 0;
            this.nPnlMainDetails.Padding = new System.Windows.Forms.Padding(5);
            this.nPnlMainDetails.Required = false;
            this.nPnlMainDetails.Size = new System.Drawing.Size(774, 158);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.FlatDot;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.ObliqueLine;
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
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.nPnlMainDetails.Style = panelStyle1;
            this.nPnlMainDetails.TabIndex = 1;
            this.nPnlMainDetails.WidthFactor = 1D;
            // 
            // grpDetails
            // 
            this.grpDetails.AssociatedLabel = null;
            this.grpDetails.CanGrowHorizontally = false;
            this.grpDetails.CanGrowVertically = false;
            this.grpDetails.Controls.Add(this.cboOutputType);
            this.grpDetails.Controls.Add(this.lblOutputType);
            this.grpDetails.Controls.Add(this.btnConfigureOutput);
            this.grpDetails.Controls.Add(this.chkRecurs);
            this.grpDetails.Controls.Add(this.nTmeTimeToRun);
            this.grpDetails.Controls.Add(this.lblTimeToRun);
            this.grpDetails.Controls.Add(this.dteSpecificDate);
            this.grpDetails.Controls.Add(this.lblSpecificDate);
            this.grpDetails.Controls.Add(this.cboDayOfWeek);
            this.grpDetails.Controls.Add(this.lblDayOfWeek);
            this.grpDetails.Controls.Add(this.nudDayOfMonth);
            this.grpDetails.Controls.Add(this.lblDayOfMonth);
            this.grpDetails.Controls.Add(this.cboScheduleType);
            this.grpDetails.Controls.Add(this.lblScheduleType);
            this.grpDetails.Controls.Add(this.cboScheduledItem);
            this.grpDetails.Controls.Add(this.lblScheduleItem);
            this.grpDetails.Controls.Add(this.cboTaskType);
            this.grpDetails.Controls.Add(this.lblTaskType);
            this.grpDetails.Controls.Add(this.btnParameters);
            this.grpDetails.FixedHeight = 0D;
            this.grpDetails.FixedWidth = 0D;
            this.grpDetails.HeightFactor = 1D;
            this.grpDetails.Location = new System.Drawing.Point(5, 0);
            this.grpDetails.Margin = new System.Windows.Forms.Padding(5);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Required = false;
            this.grpDetails.Size = new System.Drawing.Size(764, 153);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            this.grpDetails.WidthFactor = 1D;
            // 
            // cboOutputType
            // 
            this.cboOutputType.AssociatedLabel = this.lblOutputType;
            this.cboOutputType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutputType.FormattingEnabled = true;
            this.cboOutputType.IsDirty = false;
            this.cboOutputType.Location = new System.Drawing.Point(92, 124);
            this.cboOutputType.Name = "cboOutputType";
            this.cboOutputType.Required = false;
            this.cboOutputType.Size = new System.Drawing.Size(226, 21);
            this.cboOutputType.TabIndex = 3;
            // 
            // lblOutputType
            // 
            this.lblOutputType.AssociatedLabel = null;
            this.lblOutputType.AutoSize = true;
            this.lblOutputType.IsDataLabel = false;
            this.lblOutputType.Location = new System.Drawing.Point(6, 127);
            this.lblOutputType.Name = "lblOutputType";
            this.lblOutputType.Required = false;
            this.lblOutputType.Size = new System.Drawing.Size(69, 13);
            this.lblOutputType.TabIndex = 21;
            this.lblOutputType.Text = "Output Type:";
            // 
            // btnConfigureOutput
            // 
            this.btnConfigureOutput.AssociatedLabel = null;
            this.btnConfigureOutput.AssociatedMenuName = null;
            this.btnConfigureOutput.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnConfigureOutput.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnConfigureOutput.Location = new System.Drawing.Point(327, 122);
            this.btnConfigureOutput.Name = "btnConfigureOutput";
            this.btnConfigureOutput.Required = false;
            this.btnConfigureOutput.Size = new System.Drawing.Size(90, 23);
            this.btnConfigureOutput.TabIndex = 10;
            this.btnConfigureOutput.Text = "Configure Output";
            this.btnConfigureOutput.UseVisualStyleBackColor = true;
            this.btnConfigureOutput.Click += new System.EventHandler(this.btnConfigureOutput_Click);
            // 
            // chkRecurs
            // 
            this.chkRecurs.AssociatedLabel = null;
            this.chkRecurs.AutoSize = true;
            this.chkRecurs.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRecurs.IsDirty = false;
            this.chkRecurs.Location = new System.Drawing.Point(512, 56);
            this.chkRecurs.Name = "chkRecurs";
            this.chkRecurs.Required = false;
            this.chkRecurs.Size = new System.Drawing.Size(102, 17);
            this.chkRecurs.TabIndex = 9;
            this.chkRecurs.Text = "Recurring Task:";
            this.chkRecurs.UseVisualStyleBackColor = true;
            this.chkRecurs.Visible = false;
            // 
            // nTmeTimeToRun
            // 
            this.nTmeTimeToRun.AssociatedLabel = this.lblTimeToRun;
            this.nTmeTimeToRun.BindableValue = new System.DateTime(2017, 2, 13, 0, 0, 0, 0);
            this.nTmeTimeToRun.CustomFormat = "hh\':\'mm tt";
            this.nTmeTimeToRun.DateFormat = Janus.Windows.CalendarCombo.DateFormat.LongTime;
            // 
            // 
            // 
            this.nTmeTimeToRun.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.nTmeTimeToRun.DropDownCalendar.Name = "";
            this.nTmeTimeToRun.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.nTmeTimeToRun.DropDownCalendar.TabIndex = 0;
            this.nTmeTimeToRun.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.nTmeTimeToRun.IsDirty = false;
            this.nTmeTimeToRun.Location = new System.Drawing.Point(404, 89);
            this.nTmeTimeToRun.Name = "nTmeTimeToRun";
            this.nTmeTimeToRun.Nullable = true;
            this.nTmeTimeToRun.Required = false;
            this.nTmeTimeToRun.ShowDropDown = false;
            this.nTmeTimeToRun.Size = new System.Drawing.Size(84, 20);
            this.nTmeTimeToRun.TabIndex = 6;
            this.nTmeTimeToRun.Time = "12:00 AM";
            // 
            // lblTimeToRun
            // 
            this.lblTimeToRun.AssociatedLabel = null;
            this.lblTimeToRun.AutoSize = true;
            this.lblTimeToRun.IsDataLabel = false;
            this.lblTimeToRun.Location = new System.Drawing.Point(324, 92);
            this.lblTimeToRun.Name = "lblTimeToRun";
            this.lblTimeToRun.Required = false;
            this.lblTimeToRun.Size = new System.Drawing.Size(68, 13);
            this.lblTimeToRun.TabIndex = 17;
            this.lblTimeToRun.Text = "Time to Run:";
            // 
            // dteSpecificDate
            // 
            this.dteSpecificDate.AssociatedLabel = this.lblSpecificDate;
            this.dteSpecificDate.BindableValue = new System.DateTime(2017, 1, 9, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dteSpecificDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteSpecificDate.DropDownCalendar.Name = "";
            this.dteSpecificDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteSpecificDate.DropDownCalendar.TabIndex = 0;
            this.dteSpecificDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteSpecificDate.IsDirty = false;
            this.dteSpecificDate.Location = new System.Drawing.Point(404, 54);
            this.dteSpecificDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteSpecificDate.Name = "dteSpecificDate";
            this.dteSpecificDate.Nullable = true;
            this.dteSpecificDate.Required = false;
            this.dteSpecificDate.Size = new System.Drawing.Size(84, 20);
            this.dteSpecificDate.TabIndex = 5;
            this.dteSpecificDate.Value = new System.DateTime(2017, 1, 9, 0, 0, 0, 0);
            // 
            // lblSpecificDate
            // 
            this.lblSpecificDate.AssociatedLabel = null;
            this.lblSpecificDate.AutoSize = true;
            this.lblSpecificDate.IsDataLabel = false;
            this.lblSpecificDate.Location = new System.Drawing.Point(324, 57);
            this.lblSpecificDate.Name = "lblSpecificDate";
            this.lblSpecificDate.Required = false;
            this.lblSpecificDate.Size = new System.Drawing.Size(74, 13);
            this.lblSpecificDate.TabIndex = 15;
            this.lblSpecificDate.Text = "Specific Date:";
            // 
            // cboDayOfWeek
            // 
            this.cboDayOfWeek.AssociatedLabel = this.lblDayOfWeek;
            this.cboDayOfWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDayOfWeek.FormattingEnabled = true;
            this.cboDayOfWeek.IsDirty = false;
            this.cboDayOfWeek.Location = new System.Drawing.Point(600, 19);
            this.cboDayOfWeek.Name = "cboDayOfWeek";
            this.cboDayOfWeek.Required = false;
            this.cboDayOfWeek.Size = new System.Drawing.Size(158, 21);
            this.cboDayOfWeek.TabIndex = 8;
            // 
            // lblDayOfWeek
            // 
            this.lblDayOfWeek.AssociatedLabel = null;
            this.lblDayOfWeek.AutoSize = true;
            this.lblDayOfWeek.IsDataLabel = false;
            this.lblDayOfWeek.Location = new System.Drawing.Point(513, 22);
            this.lblDayOfWeek.Name = "lblDayOfWeek";
            this.lblDayOfWeek.Required = false;
            this.lblDayOfWeek.Size = new System.Drawing.Size(73, 13);
            this.lblDayOfWeek.TabIndex = 7;
            this.lblDayOfWeek.Text = "Day of Week:";
            // 
            // nudDayOfMonth
            // 
            this.nudDayOfMonth.AssociatedLabel = this.lblDayOfMonth;
            this.nudDayOfMonth.IsDirty = false;
            this.nudDayOfMonth.Location = new System.Drawing.Point(404, 20);
            this.nudDayOfMonth.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nudDayOfMonth.Name = "nudDayOfMonth";
            this.nudDayOfMonth.Required = false;
            this.nudDayOfMonth.Size = new System.Drawing.Size(55, 20);
            this.nudDayOfMonth.TabIndex = 4;
            // 
            // lblDayOfMonth
            // 
            this.lblDayOfMonth.AssociatedLabel = null;
            this.lblDayOfMonth.AutoSize = true;
            this.lblDayOfMonth.IsDataLabel = false;
            this.lblDayOfMonth.Location = new System.Drawing.Point(324, 22);
            this.lblDayOfMonth.Name = "lblDayOfMonth";
            this.lblDayOfMonth.Required = false;
            this.lblDayOfMonth.Size = new System.Drawing.Size(74, 13);
            this.lblDayOfMonth.TabIndex = 11;
            this.lblDayOfMonth.Text = "Day of Month:";
            // 
            // cboScheduleType
            // 
            this.cboScheduleType.AssociatedLabel = this.lblScheduleType;
            this.cboScheduleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScheduleType.FormattingEnabled = true;
            this.cboScheduleType.IsDirty = false;
            this.cboScheduleType.Location = new System.Drawing.Point(92, 19);
            this.cboScheduleType.Name = "cboScheduleType";
            this.cboScheduleType.Required = false;
            this.cboScheduleType.Size = new System.Drawing.Size(226, 21);
            this.cboScheduleType.TabIndex = 0;
            this.cboScheduleType.SelectedIndexChanged += new System.EventHandler(this.cboScheduleType_SelectedIndexChanged);
            // 
            // lblScheduleType
            // 
            this.lblScheduleType.AssociatedLabel = null;
            this.lblScheduleType.AutoSize = true;
            this.lblScheduleType.IsDataLabel = false;
            this.lblScheduleType.Location = new System.Drawing.Point(6, 22);
            this.lblScheduleType.Name = "lblScheduleType";
            this.lblScheduleType.Required = false;
            this.lblScheduleType.Size = new System.Drawing.Size(82, 13);
            this.lblScheduleType.TabIndex = 9;
            this.lblScheduleType.Text = "Schedule Type:";
            // 
            // cboScheduledItem
            // 
            this.cboScheduledItem.AssociatedLabel = this.lblScheduleItem;
            this.cboScheduledItem.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboScheduledItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScheduledItem.FormattingEnabled = true;
            this.cboScheduledItem.IsDirty = false;
            this.cboScheduledItem.Location = new System.Drawing.Point(92, 89);
            this.cboScheduledItem.Name = "cboScheduledItem";
            this.cboScheduledItem.Required = false;
            this.cboScheduledItem.Size = new System.Drawing.Size(226, 21);
            this.cboScheduledItem.TabIndex = 2;
            // 
            // lblScheduleItem
            // 
            this.lblScheduleItem.AssociatedLabel = null;
            this.lblScheduleItem.AutoSize = true;
            this.lblScheduleItem.IsDataLabel = false;
            this.lblScheduleItem.Location = new System.Drawing.Point(6, 92);
            this.lblScheduleItem.Name = "lblScheduleItem";
            this.lblScheduleItem.Required = false;
            this.lblScheduleItem.Size = new System.Drawing.Size(84, 13);
            this.lblScheduleItem.TabIndex = 7;
            this.lblScheduleItem.Text = "Scheduled Item:";
            // 
            // cboTaskType
            // 
            this.cboTaskType.AssociatedLabel = this.lblTaskType;
            this.cboTaskType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTaskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaskType.FormattingEnabled = true;
            this.cboTaskType.IsDirty = false;
            this.cboTaskType.Location = new System.Drawing.Point(92, 54);
            this.cboTaskType.Name = "cboTaskType";
            this.cboTaskType.Required = false;
            this.cboTaskType.Size = new System.Drawing.Size(226, 21);
            this.cboTaskType.TabIndex = 1;
            this.cboTaskType.SelectedIndexChanged += new System.EventHandler(this.cboTaskType_SelectedIndexChanged);
            // 
            // lblTaskType
            // 
            this.lblTaskType.AssociatedLabel = null;
            this.lblTaskType.AutoSize = true;
            this.lblTaskType.IsDataLabel = false;
            this.lblTaskType.Location = new System.Drawing.Point(6, 57);
            this.lblTaskType.Name = "lblTaskType";
            this.lblTaskType.Required = false;
            this.lblTaskType.Size = new System.Drawing.Size(61, 13);
            this.lblTaskType.TabIndex = 5;
            this.lblTaskType.Text = "Task Type:";
            // 
            // btnParameters
            // 
            this.btnParameters.AssociatedLabel = null;
            this.btnParameters.AssociatedMenuName = null;
            this.btnParameters.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnParameters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnParameters.Location = new System.Drawing.Point(423, 122);
            this.btnParameters.Name = "btnParameters";
            this.btnParameters.Required = false;
            this.btnParameters.Size = new System.Drawing.Size(90, 23);
            this.btnParameters.TabIndex = 11;
            this.btnParameters.Text = "Parameters";
            this.btnParameters.UseVisualStyleBackColor = true;
            this.btnParameters.Click += new System.EventHandler(this.btnParameters_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = true;
            this.pnlTop.Controls.Add(this.grdMain);
            this.pnlTop.Controls.Add(this.pnlBtn);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 42);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(784, 251);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1D;
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // grdMain.DataRowTemplate
            // 
            this.grdMain.DataRowTemplate = this.dataRowTemplate1;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // grdMain.FixedColumnSplitter
            // 
            this.grdMain.FixedColumnSplitter.Visible = false;
            // 
            // grdMain.FixedHeaderRows
            // 
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdMain.Location = new System.Drawing.Point(3, 3);
            this.grdMain.Margin = new System.Windows.Forms.Padding(5);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            // 
            // grdMain.RowSelectorPane
            // 
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(778, 209);
            this.grdMain.TabIndex = 0;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.Theme;
            // 
            // pnlBtn
            // 
            this.pnlBtn.AssociatedLabel = null;
            this.pnlBtn.BackColor = System.Drawing.Color.Transparent;
            this.pnlBtn.CanGrowHorizontally = false;
            this.pnlBtn.CanGrowVertically = false;
            this.pnlBtn.Controls.Add(this.btnPrint);
            this.pnlBtn.Controls.Add(this.btnDelete);
            this.pnlBtn.Controls.Add(this.btnEdit);
            this.pnlBtn.Controls.Add(this.btnNew);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtn.FixedHeight = 0D;
            this.pnlBtn.FixedWidth = 0D;
            this.pnlBtn.HeightFactor = 1D;
            this.pnlBtn.Location = new System.Drawing.Point(3, 212);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Required = false;
            this.pnlBtn.Size = new System.Drawing.Size(778, 36);
            this.pnlBtn.TabIndex = 1;
            this.pnlBtn.WidthFactor = 1D;
            // 
            // btnPrint
            // 
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(694, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(170, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(89, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(8, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // TaskScheduler
            // 
            this.Name = "TaskScheduler";
            this.pnlMain.ResumeLayout(false);
            this.pnlFIlter.ResumeLayout(false);
            this.pnlFIlter.PerformLayout();
            this.nPanel2.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.nPnlMainDetails.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayOfMonth)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Inherited Functions

        /// <summary>
        /// Display method for encompassing form.
        /// </summary>
        /// <param name="arguments">List of arguments.</param>
        public override void Display(params object[] arguments)
        {
            // The arguments are not used. Both Display overloads only initialise the form, and
            // they rethrow failures with this class and method added to the call stack.
            const string methodName = "Display";

            try
            {
                InitForm();
            }
            catch (TortaraException tortaraException)
            {
                // In every method of this class, a TortaraException gets this method's frame
                // pushed and is rethrown as the same object. SqlException and any other exception
                // are wrapped in a new TortaraException with an empty message, so callers only
                // ever receive TortaraException.
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Display method for encompassing form.
        /// </summary>
        /// <param name="arguments">List of arguments.</param>
        public override void Display(params string[] arguments)
        {
            // Behaves exactly like the object[] overload. The string arguments are ignored too.
            const string methodName = "Display";
            try
            {
                InitForm();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }
        #endregion

        #region Methods

        private void InitForm()
        {
            const string methodName = "InitForm";
            try
            {
                // The handler is attached before the grid is bound, but it does nothing until
                // isLoading is cleared at the end of InitForm.
                grdMain.CurrentRowChanged += new EventHandler(GrdMain_CurrentRowChanged);

                // Runs while _currentMode is still None, so the details panel is disabled and Save
                // is off before any data arrive.
                SetFormState();
                // The combos must hold their items before BindControls runs, because BindControls
                // selects entries by SelectedValue and can only select values that exist in the
                // lists.
                LoadListAndCombos();
                // RetrieveData runs on a pool thread and is waited on synchronously, so the grid
                // is only built once both task lists exist. Awaiting the service call on the UI
                // thread while blocking it could deadlock. A failure arrives wrapped in an
                // AggregateException and is handled by the general Exception branch.
                Task.Run(() => RetrieveData()).Wait();
                // Columns are defined before BindGrid sets the data source, so the grid binds to
                // the named columns it already has. InitGrid runs only here, and RebindGrid reuses
                // these columns.
                InitGrid();
                BindGrid();
                // isLoading is cleared only after the grid is bound. Row-change and schedule-type
                // events raised during setup therefore do not populate or reset the details.
                // BindControls then runs once explicitly for the first current row.
                isLoading = false;
                BindControls();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void GrdMain_CurrentRowChanged(object sender, EventArgs e)
        {
            const string methodName = "GrdMain_CurrentRowChanged";
            try
            {
                if (!this.isLoading)
                {
                    // Each change of grid row copies the newly current task into the detail
                    // controls.
                    this.BindControls();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                // Event handlers are the top of the call chain, so they show the error through
                // Error.Show instead of rethrowing it. The form stays open in whatever state it
                // had reached.
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private void BindControls()
        {
            const string methodName = "BindControls";
            try
            {
                if (this._bs.Current != null)
                {
                    ScheduledTask current = (ScheduledTask)this._bs.Current;
                    // Setting the task type first raises cboTaskType_SelectedIndexChanged, which
                    // reloads the scheduled-item list for that type. ScheduledItemID is assigned
                    // afterwards, so the item is looked up in the right list.
                    this.cboTaskType.SelectedValue = current.TaskTypeID;
                    // Once isLoading is false, a change here raises
                    // cboScheduleType_SelectedIndexChanged, which zeroes the day of month, clears
                    // the date and selects the first weekday. Those fields are assigned below, so
                    // the stored values overwrite the reset. The handler only fires when the
                    // selection actually changes.
                    this.cboScheduleType.SelectedValue = current.ScheduleTypeID;
                    this.cboDayOfWeek.SelectedValue = current.DayOfWeek;
                    this.cboScheduledItem.SelectedValue = current.ScheduledItemID;
                    this.cboOutputType.SelectedValue = current.OutputTypeID;

                    // DayOfMonth must lie within the up-down range of 0 to 31. A value outside it
                    // throws when assigned.
                    nudDayOfMonth.Value = current.DayOfMonth;

                    // An empty or null date string leaves the calendar blank. Both the bound value
                    // and the text are cleared, because clearing only the value can leave the
                    // previous row's date displayed.
                    if (current.ScheduleDate == null || current.ScheduleDate.Length == 0)
                    {
                        dteSpecificDate.BindableValue = System.DBNull.Value;
                        dteSpecificDate.Text = "";
                    }
                    else
                    {
                        // The stored text is parsed with the current culture, which matches how
                        // SaveData took it from the control's own display text.
                        dteSpecificDate.BindableValue = Convert.ToDateTime(current.ScheduleDate);
                    }

                    // Only null counts as no time. An empty string goes on to ParseExact, which
                    // throws for it.
                    if (current.ScheduleTime == null)
                    {
                        nTmeTimeToRun.BindableValue = null;
                    }
                    else
                    {
                        // ScheduleTime must be in the "h:mm tt" invariant format, such as "9:30
                        // PM" or "12:00 AM". Any other text makes ParseExact throw, and the error
                        // is rethrown wrapped from this method.
                        nTmeTimeToRun.BindableValue = DateTime.ParseExact(
                                                             current.ScheduleTime,
                                                             "h:mm tt",
                                                             CultureInfo.InvariantCulture);
                    }

                    chkRecurs.Checked = current.TaskRecurs;
                }
                else
                {
                    // Having no current row, for example after the last task is deleted or a
                    // filter matches nothing, blanks the details instead of leaving the previous
                    // task's values.
                    this.ClearDetails();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Always returns 0. _bs gets its list before the grid is pointed at _bs, so the grid binds
        /// to a source that already holds the tasks. The first task becomes current, and
        /// BindControls shows it at the end of InitForm.
        /// </summary>
        private int BindGrid()
        {
            const string methodName = "BindGrid";
            try
            {
                _bs.DataSource = _FilteredTasks;
                this.grdMain.DataSource = this._bs;
                return 0;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void LoadListAndCombos()
        {
            const string methodName = "LoadListAndCombos";
            try
            {
                // The code tables come from the application object, and the same instance fills
                // every combo in this method.
                CodeTable ct = ((App)MainSDIForm.appObject).CodeTables;
                // The numbers passed here are code-table types. The task-type combo uses type 205,
                // the same type as the task-type filter combo, but it is built by hand below.
                ct.BindComboBox(new CodeTableItemCollection(), cboDayOfWeek, 9, true, false);
                ct.BindComboBox(new CodeTableItemCollection(), cboScheduleType, 206, true, false);
                // codeType is assigned before CurrentCodeTableItemCollection is read below, and
                // the collection cloned is the one the code table returns after this assignment.
                ct.codeType = 205;

                // The collection is cloned so that inserting the blank item and removing an entry
                // does not alter the code table's shared collection.
                CodeTableItemCollection ctItemsFilter = (CodeTableItemCollection)ct.CurrentCodeTableItemCollection.Clone();

                // Insert empty row item.
                ctItemsFilter.Insert(0, ct.nullCodeTableItem);

                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("EnablePatientSpecificTaskType"))
                {
                    // When the preference is off, this removes the entry at index 1, which is the
                    // first real item after the blank one inserted at index 0. The result depends
                    // on the code table's item order.
                    ctItemsFilter.RemoveAt(1);
                }

                cboTaskType.DataSource = ctItemsFilter;
                cboTaskType.DisplayMember = "Description";
                cboTaskType.ValueMember = "ID";
                // The drop-down width is computed only after DataSource and DisplayMember are set,
                // because it is measured from the displayed items.
                cboTaskType.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboTaskType);

                // The output-type combo is filled after the task-type combo has been bound by
                // hand. Its code-table type is passed straight to BindComboBox, as for the other
                // combos.
                ct.BindComboBox(new CodeTableItemCollection(), cboOutputType, 208, true, false);

                // The two filter combos are bound like the detail combos. CreateFilter reads their
                // SelectedValue with Convert.ToInt32, so a null value becomes 0 and disables that
                // filter.
                ct.BindComboBox(new CodeTableItemCollection(), cboFIlterScheduleType, 206, true, false);
                ct.BindComboBox(new CodeTableItemCollection(), cboFilterTaskType, 205, true, false);
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private int InitGrid()
        {
            const string methodName = "InitGrid";

            try
            {
                // Each column name must match a ScheduledTask property name exactly, or the column
                // binds to nothing.
                DataBoundColumn colHiddenControlID = new DataBoundColumn("ID");
                // The ID column stays hidden but still bound. Every ScheduledTask property that
                // the grid should carry needs a column here, visible or not.
                colHiddenControlID.Visible = false;

                DataBoundColumn colTaskTypeID = new DataBoundColumn("TaskTypeID");
                colTaskTypeID.Visible = false;

                DataBoundColumn colTaskTypeDesc = new DataBoundColumn("TaskTypeDesc");
                colTaskTypeDesc.VisibleIndex = 0;
                colTaskTypeDesc.Title = "Task Type";
                colTaskTypeDesc.Width = 100;

                DataBoundColumn colDayOfMonth = new DataBoundColumn("DayOfMonth");
                colDayOfMonth.Visible = false;

                DataBoundColumn colScheduledItemID = new DataBoundColumn("ScheduledItemID");
                colScheduledItemID.Visible = false;

                DataBoundColumn colScheduledItemDesc = new DataBoundColumn("ScheduledItemDesc");
                colScheduledItemDesc.VisibleIndex = 1;
                colScheduledItemDesc.Title = "Scheduled Item";
                colScheduledItemDesc.Width = 280;

                DataBoundColumn colScheduleDate = new DataBoundColumn("ScheduleDate");
                colScheduleDate.VisibleIndex = 2;
                colScheduleDate.Title = "Scheduled Date";

                DataBoundColumn colScheduleTime = new DataBoundColumn("ScheduleTime");
                colScheduleTime.VisibleIndex = 3;
                colScheduleTime.Title = "Scheduled Time";

                DataBoundColumn colScheduleTypeID = new DataBoundColumn("ScheduleTypeID");
                colScheduleTypeID.Visible = false;

                DataBoundColumn colScheduleTypeDesc = new DataBoundColumn("ScheduleTypeDesc");
                colScheduleTypeDesc.VisibleIndex = 4;
                colScheduleTypeDesc.Title = "Schedule Type";

                DataBoundColumn colDayOfWeek = new DataBoundColumn("DayOfWeek");
                colDayOfWeek.Visible = false;

                DataBoundColumn colEnteredBy = new DataBoundColumn("EnteredBy");
                colEnteredBy.Visible = false;

                DataBoundColumn colEnteredByDesc = new DataBoundColumn("EnteredByDesc");
                colEnteredByDesc.Visible = false;
                // This column is given a position but stays hidden, so setting VisibleIndex alone
                // does not show it.
                colEnteredByDesc.VisibleIndex = 5;
                colEnteredByDesc.Title = "Entered By";

                DataBoundColumn colEnteredDate = new DataBoundColumn("EnteredDate");
                colEnteredDate.VisibleIndex = 6;
                colEnteredDate.Title = "Entered On";
                colEnteredDate.Width = 78;

                DataBoundColumn colModifiedBy = new DataBoundColumn("ModifiedBy");
                colModifiedBy.Visible = false;

                DataBoundColumn colModifiedByDesc = new DataBoundColumn("ModifiedByDesc");
                colModifiedByDesc.Visible = false;

                DataBoundColumn colLastCompleted = new DataBoundColumn("LastCompleted");
                colLastCompleted.Visible = false;

                DataBoundColumn colTaskRecurs = new DataBoundColumn("TaskRecurs");
                colTaskRecurs.Title = "Recurring";
                colTaskRecurs.VisibleIndex = 7;
                colTaskRecurs.Visible = false;

                DataBoundColumn colOutputTypeID = new DataBoundColumn("OutputTypeID");
                colOutputTypeID.Visible = false;

                DataBoundColumn colSource = new DataBoundColumn("Source");
                colSource.Visible = false;

                DataBoundColumn colInstanceId = new DataBoundColumn("InstanceId");
                colInstanceId.Visible = false;

                DataBoundColumn colOutputSettings = new DataBoundColumn("OutputSettings");
                colOutputSettings.Visible = false;

                DataBoundColumn colPatientIdRetrieve = new DataBoundColumn("PatientIDRetrieve");
                colPatientIdRetrieve.Visible = false;

                // Add columns to grid.
                grdMain.Columns.Add(colHiddenControlID);
                grdMain.Columns.Add(colTaskTypeID);
                grdMain.Columns.Add(colTaskTypeDesc);
                grdMain.Columns.Add(colScheduledItemID);
                grdMain.Columns.Add(colScheduledItemDesc);
                grdMain.Columns.Add(colScheduleDate);
                grdMain.Columns.Add(colScheduleTime);
                grdMain.Columns.Add(colScheduleTypeID);
                grdMain.Columns.Add(colScheduleTypeDesc);
                grdMain.Columns.Add(colDayOfWeek);
                grdMain.Columns.Add(colEnteredBy);
                grdMain.Columns.Add(colEnteredByDesc);
                grdMain.Columns.Add(colEnteredDate);
                grdMain.Columns.Add(colModifiedBy);
                grdMain.Columns.Add(colModifiedByDesc);
                grdMain.Columns.Add(colLastCompleted);
                grdMain.Columns.Add(colDayOfMonth);
                grdMain.Columns.Add(colTaskRecurs);
                grdMain.Columns.Add(colOutputTypeID);
                grdMain.Columns.Add(colSource);
                grdMain.Columns.Add(colInstanceId);
                grdMain.Columns.Add(colOutputSettings);
                grdMain.Columns.Add(colPatientIdRetrieve);
                // The return value is always 0, and InitForm ignores it.
                return 0;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private async Task<int> RetrieveData()
        {
            // The grid binds to _FilteredTasks, which holds clones of the server list rather than
            // the objects in _AllTasks.
            const string methodName = "RetrieveData";
            try
            {
                // InitForm runs this method through Task.Run, so the code after this await
                // continues on a pool thread. It only fills the two lists and touches no control,
                // which keeps the UI objects on the UI thread.
                _AllTasks = await TaskSchedulerServiceWrapper.GetAllTasks(MainSDIForm.Server);
                _FilteredTasks = new List<ScheduledTask>();
                foreach (ScheduledTask Task in _AllTasks)
                {
                    // Each task is cloned, so edits made through the grid touch only the filtered
                    // copy until they are saved, when SaveData copies them into the master list
                    // that CreateFilter rebuilds from.
                    _FilteredTasks.Add((ScheduledTask)Task.Clone());
                }
                return 0;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void SetFormState()
        {
            const string methodName = "SetFormState";
            try
            {
                switch (_currentMode)
                {
                    // In None mode the details are read-only and the grid and filter are active.
                    // Adding and Editing reverse this, so the current row cannot change while the
                    // details are being edited.
                    case FormModes.None:
                        // Disabling the NicePanel disables every detail control inside it, so the
                        // combos, date, time and buttons in the group box cannot be changed while
                        // no add or edit is in progress.
                        this.nPnlMainDetails.Enabled = false;
                        this.btnClose.Text = "&Close";
                        this.btnSave.Enabled = false;
                        this.btnNew.Enabled = true;
                        this.btnEdit.Enabled = true;
                        this.btnPrint.Enabled = true;
                        this.btnDelete.Enabled = true;
                        this.grdMain.Enabled = true;
                        this.pnlFIlter.Enabled = true;
                        // The None case does not touch cboTaskType or cboScheduledItem. They keep
                        // whatever the last Adding or Editing state left them with, and the
                        // disabled parent panel keeps them inert.
                        break;
                    case FormModes.Adding:
                        this.nPnlMainDetails.Enabled = true;
                        // The Close button becomes Cancel in both edit modes, and btnClose_Click
                        // uses _currentMode, not this text, to decide what a click does.
                        this.btnClose.Text = "&Cancel";
                        this.btnSave.Enabled = true;
                        this.btnNew.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.grdMain.Enabled = false;
                        this.btnPrint.Enabled = false;
                        this.pnlFIlter.Enabled = false;
                        // A new task may choose its task type and item. Editing locks both,
                        // because saved default parameters and output settings belong to the
                        // chosen item.
                        this.cboTaskType.Enabled = true;
                        this.cboScheduledItem.Enabled = true;
                        break;
                    case FormModes.Editing:
                        this.nPnlMainDetails.Enabled = true;
                        this.btnClose.Text = "&Cancel";
                        this.btnSave.Enabled = true;
                        this.btnNew.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.grdMain.Enabled = false;
                        this.btnPrint.Enabled = false;
                        this.pnlFIlter.Enabled = false;
                        this.cboTaskType.Enabled = false;
                        this.cboScheduledItem.Enabled = false;
                        break;
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }
        #endregion

        #region Event Handlers
        private void btnNew_Click(object sender, EventArgs e)
        {
            const string methodName = "btnNew_Click";
            try
            {
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(
                        1,
                        SecurityObjectID))
                {
                    // Without add permission the click does nothing, and no message is shown.
                    NewRow();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private void NewRow()
        {
            const string methodName = "NewRow";
            try
            {
                // The mode is set and the grid disabled before the blank task is added, so the
                // user cannot move to another row between AddNew and the selection below.
                this._currentMode = FormModes.Adding;
                this.SetFormState();
                // AddNew appends a blank task and moves Position to it. The grid row at that index
                // is taken to be the new item, which holds while grid order matches the
                // BindingSource order.
                this._bs.AddNew();
                this._bs.Position = this._bs.Count - 1; // .NET's AddNew makes the new item current, Mono's leaves the position
                // For a list of three tasks, AddNew appends a fourth item, Count becomes 4 and
                // Position becomes 3, which is the index used for the grid row below.
                int newRow = this._bs.Position;

                this.grdMain.SelectedRows.Clear();
                this.grdMain.SelectedRows.Add(this.grdMain.DataRows[newRow]);
                // Moving CurrentRow raises the row-change handler, so BindControls shows the blank
                // task. A new ScheduledTask with a null date and time, for example, leaves the
                // calendar and time control empty and the day of month at 0.
                this.grdMain.CurrentRow = this.grdMain.DataRows[newRow];
                // The form state is set again after the current row moves to the new item.
                SetFormState();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void CancelAddorEdit()
        {
            const string methodName = "CancelAddorEdit";
            try
            {
                // Label colours set by an earlier failed validation are reset, so a cancelled edit
                // does not leave red labels behind.
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                this.lblRequired.Visible = false;
                // CancelEdit discards a blank item still pending from AddNew. Changes already
                // written to an existing clone stay in the filtered list until it is rebuilt.
                this._bs.CancelEdit();

                // The index is read after CancelEdit, so in Adding mode the removed row is no
                // longer counted.
                int currentRow = this.grdMain.DataRows.IndexOf(this.grdMain.CurrentRow);
                if (this.grdMain.DataRows.Count > 0 && _currentMode == FormModes.Editing)
                {
                    // In Editing mode no row was added or removed, so the same index still names
                    // the task that was being edited.
                    this.grdMain.SelectedRows.Add(this.grdMain.DataRows[currentRow]);
                    this.grdMain.CurrentRow = this.grdMain.DataRows[currentRow];
                }
                else if (this.grdMain.DataRows.Count > 0 && _currentMode == FormModes.Adding)
                {
                    this.grdMain.SelectedRows.Clear();
                    // After a cancelled add, the last remaining row is selected.
                    this.grdMain.SelectedRows.Add(this.grdMain.DataRows[this.grdMain.DataRows.Count - 1]);
                    // After a cancelled add, the blank row is gone, so the last row is an existing
                    // task. Making it current raises the row-change handler and BindControls shows
                    // that task.
                    this.grdMain.CurrentRow = this.grdMain.DataRows[this.grdMain.DataRows.Count - 1];
                }
                else if (this.grdMain.DataRows.Count == 0 && _currentMode == FormModes.Adding)
                {
                    // With no rows left after a cancelled add, there is nothing to bind, so the
                    // details are cleared directly.
                    this.ClearDetails();
                }

                _currentMode = FormModes.None;
                // The mode goes back to None only after the row selection is settled. The grid and
                // filter are re-enabled after that.
                SetFormState();
                // ResetBindings(false) refreshes the values shown without rebuilding the column
                // structure.
                _bs.ResetBindings(false);
                isDirty = false;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void EditRow()
        {
            const string methodName = "EditRow";
            try
            {
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, SecurityObjectID))
                {
                    // The permission is checked again here, and the Enabled state of the Edit
                    // button is honoured as well, so calls from outside the button follow the same
                    // rule.
                    if (this.btnEdit.Enabled)
                    {
                        // The details panel is enabled with the values BindControls already put
                        // there, so editing starts from the task as it is shown.
                        isDirty = true;
                        this._currentMode = FormModes.Editing;
                        this.SetFormState();
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void ClearDetails()
        {
            const string methodName = "ClearDetails";
            try
            {
                this.lblRequired.Visible = false;

                // SelectedIndex -1 shows no selection. ValidateDetails treats indexes 0 and -1
                // alike as a missing schedule type.
                this.cboTaskType.SelectedIndex = -1;
                // Each combo loses its selection, and no code in this method selects the blank
                // item at index 0 instead.
                this.cboDayOfWeek.SelectedIndex = -1;
                this.cboScheduleType.SelectedIndex = -1;
                this.cboScheduledItem.SelectedIndex = -1;

                // Zero is the lower limit of the up-down range and the value used when
                // day-of-month does not apply.
                this.nudDayOfMonth.Value = 0;

                this.dteSpecificDate.BindableValue = null;
                this.dteSpecificDate.Text = "";

                // An empty Time string leaves the time control showing no time.
                this.nTmeTimeToRun.Time = "";

                this.chkRecurs.Checked = false;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            const string methodName = "btnEdit_Click";
            try
            {
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(
                        1,
                        SecurityObjectID))
                {
                    // Permission is checked here and again inside EditRow. Both checks use the
                    // same arguments, so they agree.
                    this.EditRow();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private async void btnDelete_Click(object sender, EventArgs e)
        {
            const string methodName = "btnDelete_Click";
            try
            {
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(
                        1,
                        this.SecurityObjectID))
                {
                    // Awaiting the delete inside this async void handler lets its errors reach the
                    // catch blocks below.
                    await this.DeleteRow();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private async Task<int> DeleteRow()
        {
            const string methodName = "DeleteRow";
            try
            {
                // The wait cursor is restored only on the normal path. A failure leaves it until
                // the next handler resets it.
                this.Cursor = Cursors.WaitCursor;
                // With no current task the method only sets and restores the cursor and returns 0,
                // without asking.
                if ((this._bs.Current != null))
                {
                    DialogResult result = MessageBox.Show(
                        "Are you sure you want to delete this item?",
                        "Please confirm delete.",
                        MessageBoxButtons.YesNo);

                    // Any answer other than Yes leaves the server and both lists untouched.
                    if (result == DialogResult.Yes)
                    {
                        // The server delete comes first, and the task is removed from both local
                        // lists only after it succeeds. A failed delete therefore leaves the grid
                        // unchanged.
                        await TaskSchedulerServiceWrapper.DeleteTask(MainSDIForm.Server, ((ScheduledTask)this._bs.Current).ID);
                        // Tasks are matched by ID rather than by reference, because _AllTasks
                        // holds the server objects while the grid holds clones of them.
                        _AllTasks.RemoveAll(t => t.ID == ((ScheduledTask)this._bs.Current).ID);
                        // BeginInit and EndInit wrap the removal, so the grid redraws once instead
                        // of during the removal.
                        this.grdMain.BeginInit();
                        // Because _bs wraps _FilteredTasks, RemoveCurrent removes the clone from
                        // that list itself. An adjacent task then becomes current.
                        this._bs.RemoveCurrent();
                        this.grdMain.EndInit();

                        if (this.grdMain.DataRows.Count == 0)
                        {
                            ClearDetails();
                        }
                    }
                }
                this.Cursor = Cursors.Arrow;
                return 0;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            const string methodName = "btnClose_Click";
            try
            {
                switch (this._currentMode)
                {
                    case FormModes.None:
                        // In None mode the button closes the form using its Tag, so Tag must be
                        // set by whoever opens the form. In the other modes the same button acts
                        // as Cancel.
                        this.Close(this.Tag.ToString());
                        // Tag.ToString() throws if Tag is null. The error is then shown through
                        // Error.Show, and the form stays open.
                        break;

                    case FormModes.Adding:
                    case FormModes.Editing:
                        // Both edit modes share one cancel routine, which uses _currentMode to
                        // tell a discarded new row from an abandoned edit.
                        this.CancelAddorEdit();
                        break;
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            const string methodName = "btnFilter_Click";
            try
            {
                // Filtering runs only while a BindingSource exists. RebindGrid always replaces it
                // with a new one.
                if (_bs != null)
                {
                    CreateFilter();
                    // CreateFilter must come first, because RebindGrid binds whatever
                    // _FilteredTasks holds at that moment.
                    RebindGrid();
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private void CreateFilter()
        {
            const string methodName = "CreateFilter";

            try
            {
                // The filtered list is emptied and refilled from _AllTasks on every call, so
                // filters never stack. For example, pressing Filter twice with the same choices
                // gives the same result.
                _FilteredTasks.Clear();
                // A filter value of zero or less means "any". For example, task type 2 with
                // schedule type 0 keeps every task whose TaskTypeID is 2, whatever its schedule
                // type. Both values above zero require a match on both fields.
                int TaskType = Convert.ToInt32(cboFilterTaskType.SelectedValue);
                // For example, a task-type filter set to the blank entry has a null or zero
                // SelectedValue, which gives 0 here and so imposes no task-type condition.
                int ScheduleTypeType = Convert.ToInt32(cboFIlterScheduleType.SelectedValue);
                foreach (ScheduledTask Task in _AllTasks)
                {
                    if (TaskType > 0 && ScheduleTypeType > 0)
                    {
                        if (Task.TaskTypeID == TaskType && Task.ScheduleTypeID == ScheduleTypeType)
                        {
                            _FilteredTasks.Add((ScheduledTask)Task.Clone());
                        }
                    }
                    else if (TaskType > 0)
                    {
                        if (Task.TaskTypeID == TaskType)
                        {
                            _FilteredTasks.Add((ScheduledTask)Task.Clone());
                        }
                    }
                    else if (ScheduleTypeType > 0)
                    {
                        if (Task.ScheduleTypeID == ScheduleTypeType)
                        {
                            _FilteredTasks.Add((ScheduledTask)Task.Clone());
                        }
                    }
                    else
                    {
                        // With neither filter set, every task is cloned, which is the same list
                        // that RetrieveData built at load time.
                        _FilteredTasks.Add((ScheduledTask)Task.Clone());
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void RebindGrid()
        {
            const string methodName = "RebindGrid";
            try
            {
                // The row-change handler is detached during the rebind. Swapping the data source
                // would otherwise fire BindControls against a half-replaced BindingSource. It is
                // reattached afterwards and BindControls is called once by hand.
                grdMain.CurrentRowChanged -= new EventHandler(GrdMain_CurrentRowChanged);
                // The selection is cleared before the source changes, so no selected row points at
                // an item from the old list.
                grdMain.SelectedRows.Clear();
                // The old BindingSource, which the grid is still bound to, is pointed at the
                // rebuilt list first. Invalidate then repaints the grid from the new contents
                // before the source itself is replaced.
                this._bs.DataSource = (_FilteredTasks != null ? _FilteredTasks : null);
                this.grdMain.Invalidate();
                // A fresh BindingSource replaces the old one, so position and pending-edit state
                // from the previous list are not carried over. Every other method reads _bs, so
                // they all follow the new list from here on.
                _bs = new BindingSource();
                this._bs.DataSource = this._FilteredTasks;
                grdMain.DataBindings.Clear();
                this.grdMain.DataSource = this._bs;
                grdMain.CurrentRowChanged += new EventHandler(GrdMain_CurrentRowChanged);
                // BindControls is called by hand, because the handler was detached while the
                // source changed. If the filter matched nothing, _bs has no current item and the
                // details are cleared.
                this.BindControls();
                this.grdMain.Refresh();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void cboTaskType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string methodName = "cboTaskType_SelectedIndexChanged";

            try
            {
                // The cast happens before the null check. A null Current casts to null without
                // error, and no items are loaded then.
                ScheduledTask currentSchedule = (ScheduledTask)_bs.Current;

                // This handler has no isLoading check. While LoadListAndCombos binds cboTaskType,
                // _bs has no data source and so no current item, which means nothing is loaded at
                // startup.
                if (_bs.Current != null)
                {
                    // Task type IDs 1, 2 and 3 map to the three ScheduledTaskTypes values. Any
                    // other value, including the blank entry, leaves the scheduled-item combo as
                    // it was.
                    switch (Convert.ToInt32(cboTaskType.SelectedValue))
                    {
                        case 1:
                            FillScheduledItemsCombo(CommonEnumerators.ScheduledTaskTypes.enuReports);
                            break;
                        case 2:
                            FillScheduledItemsCombo(CommonEnumerators.ScheduledTaskTypes.enuExport);
                            break;
                        case 3:
                            FillScheduledItemsCombo(CommonEnumerators.ScheduledTaskTypes.enuPatientReports);
                            break;
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private void FillScheduledItemsCombo (CommonEnumerators.ScheduledTaskTypes enuReports)
        {
            const string methodName = "FillScheduledItemsCombo";
            try
            {
                DataSet ds;

                switch (enuReports)
                {
                    case CommonEnumerators.ScheduledTaskTypes.enuReports:

                        // DataSource must be cleared before Items.Clear, because Windows Forms
                        // does not allow the Items collection to change while a data source is
                        // set.
                        this.cboScheduledItem.DataSource = null;
                        this.cboScheduledItem.Items.Clear();

                        // The stored procedure is called on a pool thread and its Result is waited
                        // on. The UI thread blocks until the list arrives.
                        ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_schedulable_reports_retrieve_p", false)).Result;

                        // Sorting the DefaultView and binding to the view lists reports
                        // alphabetically by title.
                        ds.Tables[0].DefaultView.Sort = "report_title asc";
                        // Binding to the DefaultView rather than the table makes the combo show
                        // the sort applied on the line above.
                        this.cboScheduledItem.DataSource = ds.Tables[0].DefaultView;
                        // With ValueMember set to report_id, SelectedValue returns the report ID,
                        // which SaveData stores as ScheduledItemID and which also becomes the
                        // parameter source Id.
                        this.cboScheduledItem.ValueMember = "report_id";
                        this.cboScheduledItem.DisplayMember = "report_title";

                        break;
                    case CommonEnumerators.ScheduledTaskTypes.enuExport:

                        this.cboScheduledItem.DataSource = null;
                        this.cboScheduledItem.Items.Clear();

                        // Data-export tasks load no items here, so the scheduled-item combo stays
                        // empty for them.
                        break;
                    case CommonEnumerators.ScheduledTaskTypes.enuPatientReports:

                        this.cboScheduledItem.DataSource = null;
                        this.cboScheduledItem.Items.Clear();

                        ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_schedulable_patient_reports_retrieve_p", false)).Result;

                        ds.Tables[0].DefaultView.Sort = "field_title asc";

                        // The rows are wrapped in PatientSpecificReportData objects. SaveData
                        // reads PatientIDRetrieve from the selected item, which needs more than
                        // its value and text.
                        List<PatientSpecificReportData> lstPatientSpecificReportData = new List<PatientSpecificReportData>();
                        // Rows are read from the table in table order. The view sort does not
                        // change the order of Rows.
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row becomes a PatientSpecificReportData object, so the combo's
                            // SelectedItem is that type for patient-specific reports.
                            lstPatientSpecificReportData.Add(PatientSpecificReportData.FromDataRow(dr));
                        }

                        // The combo binds to the list, so its items appear in table order. The
                        // sort set on the DefaultView above does not reach this list.
                        this.cboScheduledItem.DataSource = lstPatientSpecificReportData;
                        this.cboScheduledItem.ValueMember = "ReportID";
                        this.cboScheduledItem.DisplayMember = "FieldTitle";

                        break;
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private async void btnParameters_Click(object sender, EventArgs e)
        {
            const string methodName = "btnParameters_Click";

            try
            {
                await LaunchDefaultParmsDialog();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private async Task<int> LaunchDefaultParmsDialog()
        {
            const string methodName = "GetDefaultParamsForCurrent";

            try
            {
                // The task is cast before the null check, and a null Current simply gives null
                // here. No dialog opens in that case, and the method returns 0.
                ScheduledTask currentTask = (ScheduledTask)_bs.Current;

                if (_bs.Current != null)
                {
                    // The cursor is restored after the dialog closes. A failure before that leaves
                    // the wait cursor showing.
                    this.Cursor = Cursors.WaitCursor;

                    // Defaults are fetched from the server again for the chosen item before the
                    // dialog opens. The dialog therefore starts from stored values, not from
                    // earlier edits that were never saved.
                    await GetDefaultParmsFromDB(currentTask);

                    var dlg = new DefaultParameterDialog(currentTask, MainSDIForm.Server);
                    // ShowDialog blocks until the dialog closes. The dialog receives the task
                    // itself, with the defaults just reloaded.
                    dlg.ShowDialog();
                    // The dialog's parameters replace the task's defaults whatever result the
                    // dialog closed with.
                    currentTask.DefaultParameters = dlg.DefaultParameters;

                    this.Cursor = Cursors.Arrow;
                    return 0;
                }

                return 0;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        // determines the task type from the combos to get parameters and retrieves the parametersfrom the DB
        private async Task GetDefaultParmsFromDB(ScheduledTask currentTask)
        {
            ParameterSourceTypes ty = ParameterSourceTypes.Unknown;
            // The source type comes from the task-type combo, not the task object, so the combo
            // must already hold the intended type.
            CommonEnumerators.ScheduledTaskTypes type = (CommonEnumerators.ScheduledTaskTypes)Convert.ToInt32(cboTaskType.SelectedValue);

            // Reports and patient-specific reports both map to Report, and exports map to
            // DataExportSource. Any other value of the task-type combo leaves ty Unknown.
            switch (type)
            {
                case CommonEnumerators.ScheduledTaskTypes.enuReports:
                    // Reports and patient-specific exports share the ReportScheduling parameter
                    // source. Only data exports use Exports. Any other value leaves the type
                    // Unknown.
                    ty = ParameterSourceTypes.Report;
                    break;
                case CommonEnumerators.ScheduledTaskTypes.enuPatientReports:
                    ty = ParameterSourceTypes.Report;
                    break;
                case CommonEnumerators.ScheduledTaskTypes.enuExport:
                    ty = ParameterSourceTypes.DataExportSource;
                    break;
            }

            // The source Id comes from the scheduled-item combo. For an export task that combo is
            // empty, so its SelectedValue is null and Convert.ToInt32 gives Id 0.
            currentTask.Source = new ParameterSource { Id = Convert.ToInt32(cboScheduledItem.SelectedValue), Type = ty };
            // The defaults fetched here replace whatever the task held before, including values
            // entered in the Parameters dialog but not yet saved.
            currentTask.DefaultParameters = await ParameterServiceWrapper.GetDefaultParameters(MainSDIForm.Server, currentTask);
            foreach (DefaultParameter dp in currentTask.DefaultParameters)
            {
                // Every default parameter is stamped with the current task's ID, which links it to
                // this task instance when the parameters are saved.
                dp.SourceInstanceId = ((ScheduledTask)_bs.Current).ID;
            }
        }

        private async Task<bool> ValidateParameters()
        {
            const string methodName = "ValidateParameters";
            try
            {
                ScheduledTask currentTask = (ScheduledTask)_bs.Current;
                // The missing-parameter list is reset on every call, so names from an earlier
                // failed save are not shown again.
                _invalidParams = "";

                if (_bs.Current != null)
                {
                    // Validation always looks up parameters as ReportScheduling, whatever the task
                    // type.
                    currentTask.Source = new ParameterSource { Id = Convert.ToInt32(cboScheduledItem.SelectedValue), Type = ParameterSourceTypes.Report };

                    // Defaults are fetched only when none have been loaded, so values set through
                    // the Parameters dialog are kept.
                    if (currentTask.DefaultParameters == null)
                    {
                        currentTask.DefaultParameters = await ParameterServiceWrapper.GetDefaultParameters(MainSDIForm.Server, currentTask);
                    }

                    List<Parameter> parmsForReport = await ParameterServiceWrapper.GetParametersByParameterSource(MainSDIForm.Server, currentTask.Source);
                    foreach (Parameter parm in parmsForReport)
                    {
                        // Only parameters marked Required are checked. For example, if the source
                        // has required parameters A and B and the defaults contain only A, the
                        // list becomes "B, " and the method returns false.
                        if (parm.Required)
                        {
                            // A required parameter counts as missing when no default has the same
                            // Name. SingleOrDefault throws if two defaults share a name, and that
                            // error is rethrown wrapped.
                            if (currentTask.DefaultParameters.Where(p => p.Name == parm.Name)
                                .SingleOrDefault() == null)
                            {
                                // Missing names build up as "A, B, ", with a trailing separator.
                                // SaveData shows this list.
                                _invalidParams = _invalidParams + parm.DisplayName + ", ";
                            }
                        }
                    }

                    if (_invalidParams.Length > 0)
                    {
                        return false;
                    }

                    return true;
                }
                // Without a current task the result is false with an empty list of missing names.
                return false;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void cboScheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string methodName = "cboScheduleType_SelectedIndexChanged";

            try
            {
                // The handler does nothing while the form loads, so binding a saved task does not
                // wipe its stored day, date or time.
                if (!this.isLoading)
                {
                    switch ((CommonEnumerators.ScheduledTaskScheduleTypes)Convert.ToInt32(this.cboScheduleType.SelectedValue))
                    {
                        case CommonEnumerators.ScheduledTaskScheduleTypes.enuDaily:
                            // Each schedule type resets day of month to 0, clears the date and
                            // selects the first day-of-week entry before enabling only the fields
                            // that type uses. Switching type therefore discards values entered for
                            // the previous type.
                            this.nudDayOfMonth.Value = 0;
                            this.nudDayOfMonth.Enabled = false;
                            this.dteSpecificDate.BindableValue = System.DBNull.Value;
                            this.dteSpecificDate.Text = "";
                            this.dteSpecificDate.Enabled = false;
                            this.nTmeTimeToRun.Enabled = true;
                            this.cboDayOfWeek.SelectedIndex = 0;
                            this.cboDayOfWeek.Enabled = false;
                            // Daily marks the task recurring but leaves chkRecurs's Enabled state
                            // unchanged. The other three schedule types disable it.
                            this.chkRecurs.Checked = true;
                            break;

                        case CommonEnumerators.ScheduledTaskScheduleTypes.enuWeekly:
                            this.nudDayOfMonth.Value = 0;
                            this.nudDayOfMonth.Enabled = false;
                            this.dteSpecificDate.BindableValue = System.DBNull.Value;
                            this.dteSpecificDate.Text = "";
                            this.dteSpecificDate.Enabled = false;
                            this.nTmeTimeToRun.Enabled = true;
                            this.cboDayOfWeek.SelectedIndex = 0;
                            this.cboDayOfWeek.Enabled = true;
                            this.chkRecurs.Checked = true;
                            this.chkRecurs.Enabled = false;
                            break;

                        case CommonEnumerators.ScheduledTaskScheduleTypes.enuMonthly:
                            this.nudDayOfMonth.Value = 0;
                            this.nudDayOfMonth.Enabled = true;
                            this.dteSpecificDate.BindableValue = System.DBNull.Value;
                            this.dteSpecificDate.Text = "";
                            this.dteSpecificDate.Enabled = false;
                            this.nTmeTimeToRun.Enabled = true;
                            this.cboDayOfWeek.SelectedIndex = 0;
                            this.cboDayOfWeek.Enabled = false;
                            this.chkRecurs.Checked = true;
                            this.chkRecurs.Enabled = false;
                            break;

                        case CommonEnumerators.ScheduledTaskScheduleTypes.enuSpecificDate:
                            this.nudDayOfMonth.Value = 0;
                            this.nudDayOfMonth.Enabled = false;
                            this.dteSpecificDate.BindableValue = System.DBNull.Value;
                            this.dteSpecificDate.Text = "";
                            this.dteSpecificDate.Enabled = true;
                            this.nTmeTimeToRun.Enabled = true;
                            this.cboDayOfWeek.SelectedIndex = 0;
                            this.cboDayOfWeek.Enabled = false;
                            // A one-off task is marked non-recurring. The other three types are
                            // marked recurring.
                            this.chkRecurs.Checked = false;
                            this.chkRecurs.Enabled = false;
                            break;
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            const string methodName = "btnSave_Click";
            try
            {
                // Errors from saving are shown here instead of propagating, because nothing awaits
                // an async void handler.
                await SaveData();
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        private async Task<bool> SaveData()
        {
            const string methodName = "SaveData";
            try
            {
                // Field validation comes first. When it fails, neither the parameter service nor
                // the output-settings service is called.
                if (ValidateDetails())
                {
                    // Both checks run before either result is tested. Output settings are
                    // therefore loaded even when parameters turn out to be missing.
                    bool paramsValid = await ValidateParameters();
                    // For a saved task whose output settings are not loaded yet, this call loads
                    // them but reports them invalid. The first save attempt then shows the
                    // output-settings message, and a second attempt validates the loaded settings.
                    bool outputSettingsValid = await ValidateOutputSettings();

                    // Parameters are tested first. When both checks fail, only the
                    // missing-parameters message is shown.
                    if (paramsValid)
                    {
                        if (outputSettingsValid)
                        {
                            ScheduledTask currentSchedule = (ScheduledTask)this._bs.Current;
                            // The combo values are copied onto the task only after validation
                            // passes. A failed save leaves the task object as it was.
                            currentSchedule.TaskTypeID = Convert.ToInt32(cboTaskType.SelectedValue);
                            currentSchedule.ScheduledItemID = Convert.ToInt32(cboScheduledItem.SelectedValue);
                            currentSchedule.ScheduleTypeID = Convert.ToInt32(cboScheduleType.SelectedValue);
                            currentSchedule.OutputTypeID = Convert.ToInt32(cboOutputType.SelectedValue);
                            // The up-down value is a decimal, and Convert.ToInt32 turns it into
                            // the stored day. For example, 15 is stored as 15, and 0 is stored for
                            // schedule types that do not use a day of month.
                            currentSchedule.DayOfMonth = Convert.ToInt32(nudDayOfMonth.Value);
                            // The date is stored as the control's display text. An empty string
                            // means no date, which is how BindControls reads it back.
                            currentSchedule.ScheduleDate = dteSpecificDate.Text;
                            currentSchedule.ScheduleTime = nTmeTimeToRun.Time;

                            // The weekday is stored for every schedule type. For types other than
                            // weekly it is whatever the schedule-type handler or BindControls last
                            // selected.
                            currentSchedule.DayOfWeek = Convert.ToInt32(cboDayOfWeek.SelectedValue);
                            // EnteredBy and EnteredDate are kept once set. Only an unset zero user
                            // or DateTime.MinValue is replaced with the current user and time.
                            currentSchedule.EnteredBy = currentSchedule.EnteredBy > 0
                                ? currentSchedule.EnteredBy
                                : ((App)MainSDIForm.appObject).UserID;
                            currentSchedule.EnteredDate = currentSchedule.EnteredDate > DateTime.MinValue
                                ? currentSchedule.EnteredDate
                                : DateTime.Now;
                            currentSchedule.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                            // LastCompleted is never stored earlier than 1/1/1900. An unset value
                            // becomes that date.
                            currentSchedule.LastCompleted = currentSchedule.LastCompleted > Convert.ToDateTime("1/1/1900")
                                ? currentSchedule.LastCompleted
                                : Convert.ToDateTime("1/1/1900");
                            // The description fields are taken from the combos' display text, so
                            // the grid shows names for the saved task without another trip to the
                            // server.
                            currentSchedule.ScheduledItemDesc = cboScheduledItem.Text;
                            currentSchedule.TaskTypeDesc = cboTaskType.Text;
                            currentSchedule.ScheduleTypeDesc = cboScheduleType.Text;

                            // Task type 3 binds the item combo to PatientSpecificReportData
                            // objects, so SelectedItem can be cast to that type here.
                            if (currentSchedule.TaskTypeID == 3)
                            {
                                // This cast works only while cboTaskType_SelectedIndexChanged has
                                // filled the item combo with PatientSpecificReportData for type 3.
                                PatientSpecificReportData selectedPatientSpecificReportData = (PatientSpecificReportData)cboScheduledItem.SelectedItem;
                                currentSchedule.PatientIDRetrieve = selectedPatientSpecificReportData.PatientIDRetrieve;
                            }

                            // The task is saved first because the parameters and output settings
                            // below need the ID the server returns. For a new task that ID does
                            // not exist until now.
                            ScheduledTask savedTask = await Task.Run(() => TaskSchedulerServiceWrapper.SaveTask(MainSDIForm.Server, (ScheduledTask)this._bs.Current));
                            // For a task that already exists, the returned ID matches the one it
                            // had. For a new task this is the first nonzero ID it receives.
                            currentSchedule.ID = savedTask.ID;
                            // InstanceId is kept equal to the task ID.
                            currentSchedule.InstanceId = currentSchedule.ID;

                            // Source is set only when neither the Parameters dialog nor validation
                            // has set it.
                            if (((ScheduledTask)this._bs.Current).Source == null)
                            {
                                ((ScheduledTask)this._bs.Current).Source = new ParameterSource { Id = Convert.ToInt32(cboScheduledItem.SelectedValue), Type = ParameterSourceTypes.Report };
                            }

                            // Parameters may have been stamped with an old or zero ID before the
                            // task was saved, so they are all stamped again with the saved ID.
                            foreach (DefaultParameter dp in ((ScheduledTask)this._bs.Current).DefaultParameters)
                            {
                                dp.SourceInstanceId = ((ScheduledTask)this._bs.Current).ID;
                            }

                            // save params
                            bool result = await Task.Run(() => ParameterServiceWrapper.SaveDefaultParameters(MainSDIForm.Server, (ScheduledTask)this._bs.Current));

                            // Defaults are reloaded after saving, so the task holds the server's
                            // copy stamped with the saved ID.
                            await GetDefaultParmsFromDB(currentSchedule);

                            // Output settings are saved last, after they take the saved task ID. A
                            // new task's settings may carry ID 0 from the configure dialog until
                            // this point.
                            currentSchedule.OutputSettings.ScheduledTaskID = currentSchedule.ID;
                            currentSchedule.OutputSettings =
                                await Task.Run(() => TaskSchedulerServiceWrapper.SaveOutputSettingsForTask(MainSDIForm.Server, currentSchedule.OutputSettings));

                            // The saved task is copied into the master list, so filtering keeps it.
                            int masterIndex = _AllTasks.FindIndex(t => t.ID == currentSchedule.ID);
                            if (masterIndex >= 0)
                            {
                                _AllTasks[masterIndex] = (ScheduledTask)currentSchedule.Clone();
                            }
                            else
                            {
                                // A new task is not found in the master list, because FindIndex
                                // returns -1 for its new ID, so a clone is appended and the next
                                // Filter includes it.
                                _AllTasks.Add((ScheduledTask)currentSchedule.Clone());
                            }

                            _currentMode = FormModes.None;
                            // The mode returns to None only on success. Each failure branch below
                            // returns while the form stays in Adding or Editing, so the user can
                            // correct the details and save again.
                            SetFormState();
                        }
                        else
                        {
                            MessageBox.Show("Output Settings have not been configured or are invalid for this task.", "Output Settings");
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("The following parameters are missing for this item  " +
                            _invalidParams.TrimEnd(',') + ". Please Enter them using the Parameters button.", "Parameters Missing");
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("One or more required fields are missing!", "Required Fields");
                    // All three failure messages return false, but btnSave_Click ignores the
                    // result, so the message is the only feedback.
                    return false;
                }

                return true;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private async Task<bool> ValidateOutputSettings()
        {
            const string methodName = "ValidateOutputSettings";
            try
            {
                ScheduledTask currentTask = (ScheduledTask)_bs.Current;

                if (_bs.Current != null)
                {
                    // Settings that were configured and report IsValid pass at once, without a
                    // call to the server.
                    if (currentTask.OutputSettings != null && currentTask.OutputSettings.IsValid)
                    {
                        return true;
                    }
                    else if (currentTask.OutputSettings == null && currentTask.ID > 0)
                    {
                        // Settings are fetched only for a saved task (ID above 0). An unsaved task
                        // with no settings must use Configure Output first.
                        ScheduledTask currentSchedule = (ScheduledTask)this._bs.Current;
                        var outputSettings = await TaskSchedulerServiceWrapper.GetOutputSettingsForTask(MainSDIForm.Server, ((ScheduledTask)this._bs.Current).ID);
                        currentSchedule.OutputSettings = outputSettings;
                        return false;
                    }

                    // This branch is reached when the settings exist but are invalid, or when an
                    // unsaved task has none.
                    return false;
                }
                return false;
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private bool ValidateDetails()
        {
            const string methodName = "ValidateDetails";
            try
            {
                // Labels are reset first, so highlights from an earlier failed save do not remain.
                CommonMethods.RestoreLabels(this.grpDetails, Color.Black);

                // There must be a schedule type
                if (this.cboScheduleType.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select a schedule type before continuing");
                    // The designer links lblScheduleType as this combo's AssociatedLabel, and that
                    // link lets the label be coloured here.
                    this.cboScheduleType.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                    return (false);
                }
                else
                {
                    this.cboScheduleType.AssociatedLabel.ForeColor = System.Drawing.Color.Black;
                }

                // The Required flags are set on every save, because which fields are needed
                // depends on the schedule type chosen at that moment.
                this.cboTaskType.Required = true;
                this.cboScheduleType.Required = true;
                this.cboScheduledItem.Required = true;
                this.cboOutputType.Required = true;

                // SelectedValue is cast straight to the enum, so it must be a boxed integer value.
                // Any other type throws here.
                switch ((CommonEnumerators.ScheduledTaskScheduleTypes)this.cboScheduleType.SelectedValue)
                {
                    case CommonEnumerators.ScheduledTaskScheduleTypes.enuDaily:
                        this.nudDayOfMonth.Required = false;
                        this.dteSpecificDate.Required = false;
                        // Every schedule type needs a run time. Only the day, date and weekday
                        // fields vary.
                        this.nTmeTimeToRun.Required = true;
                        this.cboDayOfWeek.Required = false;
                        break;

                    case CommonEnumerators.ScheduledTaskScheduleTypes.enuWeekly:
                        this.nudDayOfMonth.Required = false;
                        this.dteSpecificDate.Required = false;
                        this.nTmeTimeToRun.Required = true;
                        this.cboDayOfWeek.Required = true;
                        break;

                    case CommonEnumerators.ScheduledTaskScheduleTypes.enuMonthly:
                        this.nudDayOfMonth.Required = true;
                        this.dteSpecificDate.Required = false;
                        this.nTmeTimeToRun.Required = true;
                        this.cboDayOfWeek.Required = false;
                        break;

                    case CommonEnumerators.ScheduledTaskScheduleTypes.enuSpecificDate:
                        this.nudDayOfMonth.Required = false;
                        this.dteSpecificDate.Required = true;
                        this.nTmeTimeToRun.Required = true;
                        this.cboDayOfWeek.Required = false;
                        break;
                }

                //Verify details
                return (!CommonMethods.ResetLabel(this.grpDetails, Color.Firebrick));
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, exception);
            }
        }

        private void btnConfigureOutput_Click(object sender, EventArgs e)
        {
            const string methodName = "btnConfigureOutput_Click";

            try
            {
                // With no current task, currentTask is null and reading OutputSettings below
                // throws. The generic Exception branch then shows the error.
                ScheduledTask currentTask = (ScheduledTask)_bs.Current;

                //If the report is not saved, then there is no task id to associate
                // the output settings with so create new Output Settings object and don't refer to 
                // the DB
                if (currentTask.OutputSettings != null)
                {
                    // The output type is copied from the combo into the settings before the dialog
                    // opens, so the dialog works with the type currently selected.
                    currentTask.OutputSettings.OutputTypeID = Convert.ToInt32(cboOutputType.SelectedValue);

                    using (var dialog = new TaskSchedulerOutputConfig(
                        currentTask.OutputSettings,
                        MainSDIForm,
                        (CommonEnumerators.ScheduledTaskTypes)cboTaskType.SelectedValue))
                    {
                        // OutputTypeID was already written into the task's own settings above, so
                        // that change stays even when the dialog is cancelled.
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // A clone of the dialog's settings replaces the task's settings only
                            // on OK. ScheduledTaskID is set from the task, which is still 0 for an
                            // unsaved task until SaveData sets it.
                            currentTask.OutputSettings = (Tortara.Framework.WebAPI.Shared.TaskScheduler.ScheduledTaskOutputSettings)dialog._outputSettings.Clone();
                            currentTask.OutputSettings.ScheduledTaskID = currentTask.ID;
                        }
                    }
                }
                else
                {
                    // A saved task's stored settings are loaded first, so they are not replaced by blank ones.
                    if (currentTask.ID > 0)
                    {
                        // The fetch runs on a pool thread and its Result blocks the UI thread
                        // until the stored settings arrive.
                        currentTask.OutputSettings = Task.Run(() => TaskSchedulerServiceWrapper.GetOutputSettingsForTask(MainSDIForm.Server, currentTask.ID)).Result;
                    }
                    // A new task, or a saved task with nothing stored, gets a blank settings
                    // object for the dialog to fill.
                    if (currentTask.OutputSettings == null)
                    {
                        ((ScheduledTask)_bs.Current).OutputSettings = new Tortara.Framework.WebAPI.Shared.TaskScheduler.ScheduledTaskOutputSettings();
                    }
                    ((ScheduledTask)_bs.Current).OutputSettings.OutputTypeID = Convert.ToInt32(cboOutputType.SelectedValue);

                    using (var dialog = new TaskSchedulerOutputConfig(
                                                currentTask.OutputSettings,
                                                MainSDIForm,
                                                (CommonEnumerators.ScheduledTaskTypes)cboTaskType.SelectedValue))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            currentTask.OutputSettings = (Tortara.Framework.WebAPI.Shared.TaskScheduler.ScheduledTaskOutputSettings)dialog._outputSettings.Clone();
                            // As in the branch above, ScheduledTaskID is 0 for an unsaved task
                            // until SaveData copies the saved ID into it.
                            currentTask.OutputSettings.ScheduledTaskID = currentTask.ID;
                        }
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                tortaraException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(tortaraException);
            }
            catch (SqlException sqlException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, exception));
            }
        }

        #endregion
    }
}
