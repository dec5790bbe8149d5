/*
 * Runs a modal dialog that sends a batch of patients' dose collections to the Zing device and
 * follows each one until it is finished, canceled or in error. The caller's dictionary maps parent
 * grid row indices to collections. Their Status strings (Pending, Queued, Dosing, Finished,
 * Canceled, Error) are the state that every step reads and writes. Display loads the open bottle
 * through InitForm and subscribes to the main form's status event, and Send then queues pending
 * collections up to a preference limit through BeginAutomatedSending. Device events reach
 * NotificationFromMainForm, which updates the counters, raises RemoveInventory and the parent
 * status event, and starts the next sends. Closing the dialog cancels what is still out at the
 * device, and Display returns the rows split by final status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;       // to import the c# class System.Data that gives access to DataSet object

using Tortara.Framework.Common;
using Tortara.Framework.Controls;            // Tortara Controls Dll
using Tortara.Framework.Forms;

using Xceed.Grid;

using System.Drawing;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Solsalio.Integration.Opio;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense;
using static Tortara.Framework.WebAPI.Opio.Shared.Enumerators;
using Microsoft.AspNetCore.SignalR.Client;
using System.ComponentModel;
using SingleDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using SingleDoseCollection = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection;

namespace Solsalio.Client
{
    /// <summary>
    /// The counters PatientsCompleted, CurrentPatientId and InventoryOfDosesSentButNotCompleted,
    /// and CurrentPumpStatus, are changed alongside the collection statuses by the same methods. If
    /// one is changed without the other, the status panel and the finish check stop agreeing with
    /// the rows.
    /// </summary>
    public class BatchPumpDispense : System.Windows.Forms.Form
    {
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NPanel pnlMain;
        private Tortara.Framework.Controls.NGroupBox grpDispenseInfo;
        private Tortara.Framework.Controls.NLabel lblTotalMedicationNeededLabel;
        private Tortara.Framework.Controls.NLabel lblPumpType1;
        private Tortara.Framework.Controls.NLabel lblTotalNumberofDosesLabel;
        private Tortara.Framework.Controls.NLabel lblPumpName1;
        private Tortara.Framework.Controls.NLabel lblTotalPatientCountLabel;
        private Tortara.Framework.Controls.NPanel pnlCurrentStatus;
        private Tortara.Framework.Controls.NGroupBox grpCurrentStatus;
        /// <summary>
        /// Shows the share of patients completed. Only UpdateProgressBar sets it.
        /// </summary>
        private System.Windows.Forms.ProgressBar pbPumpProgress;
        private Tortara.Framework.Controls.NLabel lblPumpStatusLabel;
        private Tortara.Framework.Controls.NLabel lblProgressBar;
        /// <summary>
        /// Its text comes from the pump status switch in UpdateDetailPane.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblPumpStatus;
        private Tortara.Framework.Controls.NLabel lblOrderAmount;
        private Tortara.Framework.Controls.NLabel lblOrderAmountLabel;
        private Tortara.Framework.Controls.NLabel lblOrderCountLabel;
        private Tortara.Framework.Controls.NLabel lblOrderCount;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnFinished;
        private Tortara.Framework.Controls.NButton btnSkipDosePumping;
        private Tortara.Framework.Controls.NButton btnAbort;
        /// <summary>
        /// Send starts the batch. It is also the form's AcceptButton, so pressing Enter triggers
        /// it.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnSend;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NLabel lblTotalPatientCount;
        private Tortara.Framework.Controls.NLabel lblTotalMedicationNeeded;
        private Tortara.Framework.Controls.NLabel lblPumpType;
        private Tortara.Framework.Controls.NLabel lblPumpName;
        private Tortara.Framework.Controls.NLabel lblTotalNumberofDoses;
        private Tortara.Framework.Controls.NLabel lblCurrentStatus;
        private Tortara.Framework.Controls.NLabel lblInventoryLevelLabel;
        /// <summary>
        /// Shows the working bottle's current amount as a percentage of its starting amount.
        /// UpdateInventoryBar sets it.
        /// </summary>
        private System.Windows.Forms.ProgressBar pbInventoryLevel;
        private Tortara.Framework.Controls.NLabel lblInventoryLevelAmount;

        /// <summary>
        /// Passed to the service with every send as the origin program area. The constructor
        /// replaces this initial value, and the constructor's own default is "Unsupported Screen".
        /// </summary>
        private readonly string _originProgramArea = "";
        /// <summary>
        /// Display sets this by casting its SdiForm argument, so that argument must be a MainForm.
        /// It supplies code tables, preferences, user and site ids, the open bottle list, the async
        /// status bar and the ZingDosingStatusChanged event.
        /// </summary>
        protected MainForm MainSDIForm { get; set; }
        /// <summary>
        /// InitForm fills it from the same appObject.CodeTables that Display stores in _codeTables.
        /// </summary>
        private CodeTable oCodeTable;
        
        public BulkBottleInfoCollection SourceBottleCollection { get; set; } // Inventory that will actually be removed from the source bottle(s) chosen
        /// <summary>
        /// Display sets it to the first source bottle, or to an empty BulkBottleInfo when none were
        /// passed. Each inventory reload then replaces it with the first matching open bottle,
        /// which may be null.
        /// </summary>
        public BulkBottleInfo CurrentWorkingBottle { get; set; }

        private Image mSignatureImage;
        /// <summary>
        /// Pushed, together with the method name, onto the call stack of every TortaraException
        /// caught in this class.
        /// </summary>
        private string CLASS_NAME = "BatchPumpDispense";
        public bool HasEyeFault
        {
            get
            {
                return hasEyeFault;
            }
            set
            {
                hasEyeFault = value;
            }
        }
        private double mdblMgsperMl;
        /// <summary>
        /// Null when the constructor gets no value, and SendSingleDoseCollection then sends false.
        /// </summary>
        private bool? _includeInHouseLabels;
        private CodeTable _codeTables;
        private HubConnection hubConnection;

        private StatusForm statusForm;
        /// <summary>
        /// Raised once per Complete event, on the UI thread, with the finished collection's doses
        /// and its split inventory. btnSend_Click refuses to start while this event has no
        /// subscriber.
        /// </summary>
        public event EventHandler<InventoryRemovalEventArgs> RemoveInventory;
        /// <summary>
        /// Raised after every matched status event with the grid row index, the collection's new
        /// status text and its dose count.
        /// </summary>
        public event EventHandler<DosingStatusChangedEventArgs> UpdatePrepareDailyPourDosingStatus;

        /// <summary>
        /// Both ids come from the constructor. They select the open bottle in every inventory
        /// check, and together with the configured pair they decide ZingDosing.
        /// </summary>
        private int DoseTypeId;
        private int DrugTypeId;
        public int MaxBottlesAllowed { get; set; }
        /// <summary>
        /// Starts at the enum's default value. BeginAutomatedSending moves it to SendingInProcess
        /// and then to AfterDispensingStarted, btnSend_Click compares it with
        /// BeforeDispensingStarted, and Display returns it.
        /// </summary>
        private BatchPumpDispenseScreenStatus ScreenStatus;

        /// <summary>
        /// Zing dosing applies only when Zing is configured and the dialog's dose and drug type
        /// equal the configured Zing pair.
        /// </summary>
        private bool ZingDosing => AppSettings.ZingIsConfigured && DoseTypeId == AppSettings.ZingDoseTypeID && DrugTypeId == AppSettings.ZingDrugTypeID;
        private bool ZingBatchAllDosing => ZingDosing && AppSettings.ZingMode == "Batch All";

        private readonly Func<SingleDose, bool> isZingDose = sd =>
            !sd.SkipDose && sd.DrugTypeId == AppSettings.ZingDrugTypeID && sd.PrimaryDoseTypeId == AppSettings.ZingDoseTypeID;
        private readonly Func<SingleDose, bool> isZingTakeout = sd =>
            sd.TakeOut && sd.DrugTypeId == AppSettings.ZingDrugTypeID && sd.PrimaryDoseTypeId == AppSettings.ZingDoseTypeID;

        /// <summary>
        /// Keys are the parent's grid row indices. The constructor replaces this initial dictionary
        /// with the caller's instance, so the same collection objects the caller holds get their
        /// Status changed here. Enumeration order decides which collection counts as the current
        /// order and which pending collections are sent first.
        /// </summary>
        private Dictionary<int, BatchPumpDispenseCollection> GridRowIndicesBeingProcessed = new Dictionary<int, BatchPumpDispenseCollection>();
        private int TotalPatientCount; // Represents the total number of rows to be pumped this session
        private double TotalAmountNeeded; // Total amount of inventory required based on the rows chosen
        /// <summary>
        /// The number of single doses across all collections, shown in the details panel.
        /// </summary>
        private int TotalDosesNeeded;
        /// <summary>
        /// Holds the PatientId of the collection now dosing, or 0 between patients.
        /// UpdateDetailPane uses it to choose the status text and whether Send is disabled.
        /// </summary>
        private int CurrentPatientId;
        /// <summary>
        /// Incremented on both Cancel and Complete events, so canceled patients also count toward
        /// reaching TotalPatientCount.
        /// </summary>
        private int PatientsCompleted;
        /// <summary>
        /// Selects the label text and the button states in UpdateDetailPane.
        /// </summary>
        private BatchPumpDispensePumpStatus CurrentPumpStatus;
        /// <summary>
        /// The current and starting amounts of the working bottle. A reload that finds no usable
        /// bottle sets both to 0.
        /// </summary>
        private double CurrentInventoryAmount;
        private double TotalInventoryAmount;
        /// <summary>
        /// The dose total of the collection at position PatientsCompleted in the dictionary.
        /// </summary>
        private double CurrentOrderAmount;
        /// <summary>
        /// Milligrams sent to the device whose Complete or Cancel event has not arrived yet.
        /// </summary>
        private double InventoryOfDosesSentButNotCompleted;
        /// <summary>
        /// Replaced on every ReloadInventoryAndCheckIfValid with the main form's open bottles for
        /// MachineNameForScreen.
        /// </summary>
        private Tortara.Framework.WebAPI.Inventory.Shared.OpenBottleCollection OpenBottleCollection = new OpenBottleCollection();
        private int currentBottleIndex;
        /// <summary>
        /// The machine name given to Display, used to load the open bottle collection.
        /// </summary>
        private string MachineNameForScreen = "";
        private bool hasEyeFault;
        private List<int> SourceBottleIdsAffected = new List<int>();
        /// <summary>
        /// Keys of rows whose last validation failed only because of missing inventory.
        /// </summary>
        private List<int> IndicesThatNeedInventory = new List<int>();


        /// <summary>
        /// Keeps a reference to the caller's dictionary, not a copy, so the Status values written
        /// during the dialog are the ones Display reads back afterwards. The dose and drug type ids
        /// decide which open bottle is used and whether Zing dosing applies.
        /// </summary>
        public BatchPumpDispense(Dictionary<int, BatchPumpDispenseCollection> singleDoseDictionary, int doseTypeId, int drugTypeId, string originProgramArea = "Unsupported Screen", bool? includeInHouseLabels = null)
        {
            GridRowIndicesBeingProcessed = null; //reset memory allocation for GridRowIndicesBeingProcessed
            GridRowIndicesBeingProcessed = singleDoseDictionary;
            DoseTypeId = doseTypeId;
            DrugTypeId = drugTypeId;
            _originProgramArea = originProgramArea;
            // When no value is given, _includeInHouseLabels stays null.
            if (includeInHouseLabels != null)
            {
                _includeInHouseLabels = includeInHouseLabels.Value;
            }
            // The controls are built after the fields are set. Nothing in InitializeComponent
            // reads these fields.
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // MainSDIForm is set in Display. Disposing a form that was never displayed would
                // fail here.
                MainSDIForm.ZingDosingStatusChanged -= NotificationFromMainForm;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout of a fixed 780 by 208 window. The details group is docked at the top,
        /// and the current status group and the button bar are docked at the bottom. Cancel carries
        /// DialogResult.Cancel, Send is the AcceptButton, and the Finished button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpDispenseInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblInventoryLevelAmount = new Tortara.Framework.Controls.NLabel();
            this.lblInventoryLevelLabel = new Tortara.Framework.Controls.NLabel();
            this.pbInventoryLevel = new System.Windows.Forms.ProgressBar();
            this.lblPumpType = new Tortara.Framework.Controls.NLabel();
            this.lblPumpName = new Tortara.Framework.Controls.NLabel();
            this.lblTotalNumberofDoses = new Tortara.Framework.Controls.NLabel();
            this.lblTotalMedicationNeeded = new Tortara.Framework.Controls.NLabel();
            this.lblTotalPatientCount = new Tortara.Framework.Controls.NLabel();
            this.lblTotalMedicationNeededLabel = new Tortara.Framework.Controls.NLabel();
            this.lblPumpType1 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalNumberofDosesLabel = new Tortara.Framework.Controls.NLabel();
            this.lblPumpName1 = new Tortara.Framework.Controls.NLabel();
            this.lblTotalPatientCountLabel = new Tortara.Framework.Controls.NLabel();
            this.pnlCurrentStatus = new Tortara.Framework.Controls.NPanel();
            this.grpCurrentStatus = new Tortara.Framework.Controls.NGroupBox();
            this.pbPumpProgress = new System.Windows.Forms.ProgressBar();
            this.lblPumpStatusLabel = new Tortara.Framework.Controls.NLabel();
            this.lblProgressBar = new Tortara.Framework.Controls.NLabel();
            this.lblPumpStatus = new Tortara.Framework.Controls.NLabel();
            this.lblOrderAmount = new Tortara.Framework.Controls.NLabel();
            this.lblOrderAmountLabel = new Tortara.Framework.Controls.NLabel();
            this.lblOrderCountLabel = new Tortara.Framework.Controls.NLabel();
            this.lblOrderCount = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblCurrentStatus = new Tortara.Framework.Controls.NLabel();
            this.btnFinished = new Tortara.Framework.Controls.NButton();
            this.btnSkipDosePumping = new Tortara.Framework.Controls.NButton();
            this.btnAbort = new Tortara.Framework.Controls.NButton();
            this.btnSend = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpDispenseInfo.SuspendLayout();
            this.pnlCurrentStatus.SuspendLayout();
            this.grpCurrentStatus.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AssociatedLabel = null;
            this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = false;
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlCurrentStatus);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.FixedHeight = 0D;
            this.pnlMain.FixedWidth = 0D;
            this.pnlMain.HeightFactor = 1D;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Required = false;
            this.pnlMain.Size = new System.Drawing.Size(780, 208);
            this.pnlMain.TabIndex = 12;
            this.pnlMain.WidthFactor = 1D;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpDispenseInfo);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Gear;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 8);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(764, 100);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 17;
            this.pnlDetails.TabStop = false;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpDispenseInfo
            // 
            this.grpDispenseInfo.AssociatedLabel = null;
            this.grpDispenseInfo.CanGrowHorizontally = false;
            this.grpDispenseInfo.CanGrowVertically = false;
            this.grpDispenseInfo.Controls.Add(this.lblInventoryLevelAmount);
            this.grpDispenseInfo.Controls.Add(this.lblInventoryLevelLabel);
            this.grpDispenseInfo.Controls.Add(this.pbInventoryLevel);
            this.grpDispenseInfo.Controls.Add(this.lblPumpType);
            this.grpDispenseInfo.Controls.Add(this.lblPumpName);
            this.grpDispenseInfo.Controls.Add(this.lblTotalNumberofDoses);
            this.grpDispenseInfo.Controls.Add(this.lblTotalMedicationNeeded);
            this.grpDispenseInfo.Controls.Add(this.lblTotalPatientCount);
            this.grpDispenseInfo.Controls.Add(this.lblTotalMedicationNeededLabel);
            this.grpDispenseInfo.Controls.Add(this.lblPumpType1);
            this.grpDispenseInfo.Controls.Add(this.lblTotalNumberofDosesLabel);
            this.grpDispenseInfo.Controls.Add(this.lblPumpName1);
            this.grpDispenseInfo.Controls.Add(this.lblTotalPatientCountLabel);
            this.grpDispenseInfo.FixedHeight = 0D;
            this.grpDispenseInfo.FixedWidth = 0D;
            this.grpDispenseInfo.HeightFactor = 1D;
            this.grpDispenseInfo.Location = new System.Drawing.Point(8, 4);
            this.grpDispenseInfo.Name = "grpDispenseInfo";
            this.grpDispenseInfo.Required = false;
            this.grpDispenseInfo.Size = new System.Drawing.Size(750, 90);
            this.grpDispenseInfo.TabIndex = 0;
            this.grpDispenseInfo.TabStop = false;
            this.grpDispenseInfo.Text = "Dispense Information";
            this.grpDispenseInfo.WidthFactor = 1D;
            // 
            // lblInventoryLevelAmount
            // 
            this.lblInventoryLevelAmount.AssociatedLabel = null;
            this.lblInventoryLevelAmount.IsDataLabel = false;
            this.lblInventoryLevelAmount.Location = new System.Drawing.Point(669, 15);
            this.lblInventoryLevelAmount.Name = "lblInventoryLevelAmount";
            this.lblInventoryLevelAmount.Required = false;
            this.lblInventoryLevelAmount.Size = new System.Drawing.Size(70, 17);
            this.lblInventoryLevelAmount.TabIndex = 8;
            this.lblInventoryLevelAmount.Text = "XX";
            this.lblInventoryLevelAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInventoryLevelLabel
            // 
            this.lblInventoryLevelLabel.AssociatedLabel = null;
            this.lblInventoryLevelLabel.IsDataLabel = false;
            this.lblInventoryLevelLabel.Location = new System.Drawing.Point(447, 15);
            this.lblInventoryLevelLabel.Name = "lblInventoryLevelLabel";
            this.lblInventoryLevelLabel.Required = false;
            this.lblInventoryLevelLabel.Size = new System.Drawing.Size(80, 15);
            this.lblInventoryLevelLabel.TabIndex = 12;
            this.lblInventoryLevelLabel.Text = "Zing Inventory:";
            // 
            // pbInventoryLevel
            // 
            this.pbInventoryLevel.Location = new System.Drawing.Point(533, 15);
            this.pbInventoryLevel.Name = "pbInventoryLevel";
            this.pbInventoryLevel.Size = new System.Drawing.Size(130, 17);
            this.pbInventoryLevel.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbInventoryLevel.TabIndex = 8;
            // 
            // lblPumpType
            // 
            this.lblPumpType.AssociatedLabel = null;
            this.lblPumpType.IsDataLabel = false;
            this.lblPumpType.Location = new System.Drawing.Point(332, 40);
            this.lblPumpType.Name = "lblPumpType";
            this.lblPumpType.Required = false;
            this.lblPumpType.Size = new System.Drawing.Size(100, 15);
            this.lblPumpType.TabIndex = 11;
            this.lblPumpType.Text = "XX";
            this.lblPumpType.Visible = false;
            // 
            // lblPumpName
            // 
            this.lblPumpName.AssociatedLabel = null;
            this.lblPumpName.IsDataLabel = false;
            this.lblPumpName.Location = new System.Drawing.Point(332, 15);
            this.lblPumpName.Name = "lblPumpName";
            this.lblPumpName.Required = false;
            this.lblPumpName.Size = new System.Drawing.Size(100, 15);
            this.lblPumpName.TabIndex = 9;
            this.lblPumpName.Text = "XX";
            this.lblPumpName.Visible = false;
            // 
            // lblTotalNumberofDoses
            // 
            this.lblTotalNumberofDoses.AssociatedLabel = null;
            this.lblTotalNumberofDoses.IsDataLabel = false;
            this.lblTotalNumberofDoses.Location = new System.Drawing.Point(140, 65);
            this.lblTotalNumberofDoses.Name = "lblTotalNumberofDoses";
            this.lblTotalNumberofDoses.Required = false;
            this.lblTotalNumberofDoses.Size = new System.Drawing.Size(90, 15);
            this.lblTotalNumberofDoses.TabIndex = 8;
            this.lblTotalNumberofDoses.Text = "XX";
            // 
            // lblTotalMedicationNeeded
            // 
            this.lblTotalMedicationNeeded.AssociatedLabel = null;
            this.lblTotalMedicationNeeded.IsDataLabel = false;
            this.lblTotalMedicationNeeded.Location = new System.Drawing.Point(140, 40);
            this.lblTotalMedicationNeeded.Name = "lblTotalMedicationNeeded";
            this.lblTotalMedicationNeeded.Required = false;
            this.lblTotalMedicationNeeded.Size = new System.Drawing.Size(90, 15);
            this.lblTotalMedicationNeeded.TabIndex = 7;
            this.lblTotalMedicationNeeded.Text = "XX";
            // 
            // lblTotalPatientCount
            // 
            this.lblTotalPatientCount.AssociatedLabel = null;
            this.lblTotalPatientCount.IsDataLabel = false;
            this.lblTotalPatientCount.Location = new System.Drawing.Point(140, 15);
            this.lblTotalPatientCount.Name = "lblTotalPatientCount";
            this.lblTotalPatientCount.Required = false;
            this.lblTotalPatientCount.Size = new System.Drawing.Size(90, 15);
            this.lblTotalPatientCount.TabIndex = 6;
            this.lblTotalPatientCount.Text = "XX";
            // 
            // lblTotalMedicationNeededLabel
            // 
            this.lblTotalMedicationNeededLabel.AssociatedLabel = null;
            this.lblTotalMedicationNeededLabel.IsDataLabel = false;
            this.lblTotalMedicationNeededLabel.Location = new System.Drawing.Point(15, 40);
            this.lblTotalMedicationNeededLabel.Name = "lblTotalMedicationNeededLabel";
            this.lblTotalMedicationNeededLabel.Required = false;
            this.lblTotalMedicationNeededLabel.Size = new System.Drawing.Size(120, 15);
            this.lblTotalMedicationNeededLabel.TabIndex = 4;
            this.lblTotalMedicationNeededLabel.Text = "Total Amount Needed:";
            // 
            // lblPumpType1
            // 
            this.lblPumpType1.AssociatedLabel = null;
            this.lblPumpType1.IsDataLabel = false;
            this.lblPumpType1.Location = new System.Drawing.Point(260, 40);
            this.lblPumpType1.Name = "lblPumpType1";
            this.lblPumpType1.Required = false;
            this.lblPumpType1.Size = new System.Drawing.Size(76, 15);
            this.lblPumpType1.TabIndex = 3;
            this.lblPumpType1.Text = "Pump Type:";
            this.lblPumpType1.Visible = false;
            // 
            // lblTotalNumberofDosesLabel
            // 
            this.lblTotalNumberofDosesLabel.AssociatedLabel = null;
            this.lblTotalNumberofDosesLabel.IsDataLabel = false;
            this.lblTotalNumberofDosesLabel.Location = new System.Drawing.Point(15, 65);
            this.lblTotalNumberofDosesLabel.Name = "lblTotalNumberofDosesLabel";
            this.lblTotalNumberofDosesLabel.Required = false;
            this.lblTotalNumberofDosesLabel.Size = new System.Drawing.Size(124, 15);
            this.lblTotalNumberofDosesLabel.TabIndex = 2;
            this.lblTotalNumberofDosesLabel.Text = "Total Number of Doses:";
            // 
            // lblPumpName1
            // 
            this.lblPumpName1.AssociatedLabel = null;
            this.lblPumpName1.IsDataLabel = false;
            this.lblPumpName1.Location = new System.Drawing.Point(260, 15);
            this.lblPumpName1.Name = "lblPumpName1";
            this.lblPumpName1.Required = false;
            this.lblPumpName1.Size = new System.Drawing.Size(76, 15);
            this.lblPumpName1.TabIndex = 1;
            this.lblPumpName1.Text = "Pump Name:";
            this.lblPumpName1.Visible = false;
            // 
            // lblTotalPatientCountLabel
            // 
            this.lblTotalPatientCountLabel.AssociatedLabel = null;
            this.lblTotalPatientCountLabel.IsDataLabel = false;
            this.lblTotalPatientCountLabel.Location = new System.Drawing.Point(15, 15);
            this.lblTotalPatientCountLabel.Name = "lblTotalPatientCountLabel";
            this.lblTotalPatientCountLabel.Required = false;
            this.lblTotalPatientCountLabel.Size = new System.Drawing.Size(120, 15);
            this.lblTotalPatientCountLabel.TabIndex = 0;
            this.lblTotalPatientCountLabel.Text = "Total Patient Count:";
            // 
            // pnlCurrentStatus
            // 
            this.pnlCurrentStatus.AssociatedLabel = null;
            this.pnlCurrentStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCurrentStatus.CanGrowHorizontally = false;
            this.pnlCurrentStatus.CanGrowVertically = false;
            this.pnlCurrentStatus.Controls.Add(this.grpCurrentStatus);
            this.pnlCurrentStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCurrentStatus.FixedHeight = 0D;
            this.pnlCurrentStatus.FixedWidth = 0D;
            this.pnlCurrentStatus.HeightFactor = 1D;
            this.pnlCurrentStatus.Location = new System.Drawing.Point(8, 108);
            this.pnlCurrentStatus.Name = "pnlCurrentStatus";
            this.pnlCurrentStatus.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlCurrentStatus.Required = false;
            this.pnlCurrentStatus.Size = new System.Drawing.Size(764, 67);
            this.pnlCurrentStatus.TabIndex = 13;
            this.pnlCurrentStatus.WidthFactor = 1D;
            // 
            // grpCurrentStatus
            // 
            this.grpCurrentStatus.AssociatedLabel = null;
            this.grpCurrentStatus.CanGrowHorizontally = false;
            this.grpCurrentStatus.CanGrowVertically = false;
            this.grpCurrentStatus.Controls.Add(this.pbPumpProgress);
            this.grpCurrentStatus.Controls.Add(this.lblPumpStatusLabel);
            this.grpCurrentStatus.Controls.Add(this.lblProgressBar);
            this.grpCurrentStatus.Controls.Add(this.lblPumpStatus);
            this.grpCurrentStatus.Controls.Add(this.lblOrderAmount);
            this.grpCurrentStatus.Controls.Add(this.lblOrderCountLabel);
            this.grpCurrentStatus.Controls.Add(this.lblOrderAmountLabel);
            this.grpCurrentStatus.Controls.Add(this.lblOrderCount);
            this.grpCurrentStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCurrentStatus.FixedHeight = 0D;
            this.grpCurrentStatus.FixedWidth = 0D;
            this.grpCurrentStatus.HeightFactor = 1D;
            this.grpCurrentStatus.Location = new System.Drawing.Point(0, 5);
            this.grpCurrentStatus.Name = "grpCurrentStatus";
            this.grpCurrentStatus.Required = false;
            this.grpCurrentStatus.Size = new System.Drawing.Size(764, 57);
            this.grpCurrentStatus.TabIndex = 0;
            this.grpCurrentStatus.TabStop = false;
            this.grpCurrentStatus.Text = "Current Status";
            this.grpCurrentStatus.WidthFactor = 1D;
            // 
            // pbPumpProgress
            // 
            this.pbPumpProgress.Location = new System.Drawing.Point(141, 34);
            this.pbPumpProgress.Name = "pbPumpProgress";
            this.pbPumpProgress.Size = new System.Drawing.Size(611, 17);
            this.pbPumpProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbPumpProgress.TabIndex = 0;
            // 
            // lblPumpStatusLabel
            // 
            this.lblPumpStatusLabel.AssociatedLabel = null;
            this.lblPumpStatusLabel.AutoSize = true;
            this.lblPumpStatusLabel.IsDataLabel = false;
            this.lblPumpStatusLabel.Location = new System.Drawing.Point(36, 16);
            this.lblPumpStatusLabel.Name = "lblPumpStatusLabel";
            this.lblPumpStatusLabel.Required = false;
            this.lblPumpStatusLabel.Size = new System.Drawing.Size(40, 13);
            this.lblPumpStatusLabel.TabIndex = 3;
            this.lblPumpStatusLabel.Text = "Status:";
            this.lblPumpStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProgressBar
            // 
            this.lblProgressBar.AssociatedLabel = null;
            this.lblProgressBar.IsDataLabel = false;
            this.lblProgressBar.Location = new System.Drawing.Point(36, 29);
            this.lblProgressBar.Name = "lblProgressBar";
            this.lblProgressBar.Required = false;
            this.lblProgressBar.Size = new System.Drawing.Size(96, 22);
            this.lblProgressBar.TabIndex = 1;
            this.lblProgressBar.Text = "Overall Progress:";
            this.lblProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPumpStatus
            // 
            this.lblPumpStatus.AssociatedLabel = this.lblPumpStatusLabel;
            this.lblPumpStatus.IsDataLabel = false;
            this.lblPumpStatus.Location = new System.Drawing.Point(78, 17);
            this.lblPumpStatus.Name = "lblPumpStatus";
            this.lblPumpStatus.Required = false;
            this.lblPumpStatus.Size = new System.Drawing.Size(260, 13);
            this.lblPumpStatus.TabIndex = 2;
            this.lblPumpStatus.Text = "XX";
            this.lblPumpStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrderAmount
            // 
            this.lblOrderAmount.AssociatedLabel = this.lblOrderAmountLabel;
            this.lblOrderAmount.IsDataLabel = false;
            this.lblOrderAmount.Location = new System.Drawing.Point(707, 17);
            this.lblOrderAmount.Name = "lblOrderAmount";
            this.lblOrderAmount.Required = false;
            this.lblOrderAmount.Size = new System.Drawing.Size(50, 13);
            this.lblOrderAmount.TabIndex = 7;
            this.lblOrderAmount.Text = "XX";
            this.lblOrderAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrderAmountLabel
            // 
            this.lblOrderAmountLabel.AssociatedLabel = null;
            this.lblOrderAmountLabel.IsDataLabel = false;
            this.lblOrderAmountLabel.Location = new System.Drawing.Point(618, 16);
            this.lblOrderAmountLabel.Name = "lblOrderAmountLabel";
            this.lblOrderAmountLabel.Required = false;
            this.lblOrderAmountLabel.Size = new System.Drawing.Size(88, 13);
            this.lblOrderAmountLabel.TabIndex = 5;
            this.lblOrderAmountLabel.Text = "Current Amount:";
            this.lblOrderAmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrderCountLabel
            // 
            this.lblOrderCountLabel.AssociatedLabel = null;
            this.lblOrderCountLabel.IsDataLabel = false;
            this.lblOrderCountLabel.Location = new System.Drawing.Point(363, 16);
            this.lblOrderCountLabel.Name = "lblOrderCountLabel";
            this.lblOrderCountLabel.Required = false;
            this.lblOrderCountLabel.Size = new System.Drawing.Size(105, 13);
            this.lblOrderCountLabel.TabIndex = 4;
            this.lblOrderCountLabel.Text = "Completed Orders:";
            this.lblOrderCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrderCount
            // 
            this.lblOrderCount.AssociatedLabel = this.lblOrderCountLabel;
            this.lblOrderCount.IsDataLabel = false;
            this.lblOrderCount.Location = new System.Drawing.Point(470, 16);
            this.lblOrderCount.Name = "lblOrderCount";
            this.lblOrderCount.Required = false;
            this.lblOrderCount.Size = new System.Drawing.Size(80, 13);
            this.lblOrderCount.TabIndex = 6;
            this.lblOrderCount.Text = "XX";
            this.lblOrderCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblCurrentStatus);
            this.pnlBottom.Controls.Add(this.btnFinished);
            this.pnlBottom.Controls.Add(this.btnSkipDosePumping);
            this.pnlBottom.Controls.Add(this.btnAbort);
            this.pnlBottom.Controls.Add(this.btnSend);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(8, 175);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(764, 33);
            this.pnlBottom.TabIndex = 15;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblCurrentStatus
            // 
            this.lblCurrentStatus.AssociatedLabel = null;
            this.lblCurrentStatus.IsDataLabel = false;
            this.lblCurrentStatus.Location = new System.Drawing.Point(118, 10);
            this.lblCurrentStatus.Name = "lblCurrentStatus";
            this.lblCurrentStatus.Required = false;
            this.lblCurrentStatus.Size = new System.Drawing.Size(165, 13);
            this.lblCurrentStatus.TabIndex = 10;
            this.lblCurrentStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFinished
            // 
            this.btnFinished.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinished.AssociatedLabel = null;
            this.btnFinished.AssociatedMenuName = null;
            this.btnFinished.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnFinished.Enabled = false;
            this.btnFinished.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFinished.Location = new System.Drawing.Point(608, 5);
            this.btnFinished.Name = "btnFinished";
            this.btnFinished.Required = false;
            this.btnFinished.Size = new System.Drawing.Size(75, 23);
            this.btnFinished.TabIndex = 1;
            this.btnFinished.Text = "&Finished";
            this.btnFinished.UseVisualStyleBackColor = true;
            this.btnFinished.Click += new System.EventHandler(this.btnFinished_Click);
            // 
            // btnSkipDosePumping
            // 
            this.btnSkipDosePumping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSkipDosePumping.AssociatedLabel = null;
            this.btnSkipDosePumping.AssociatedMenuName = null;
            this.btnSkipDosePumping.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSkipDosePumping.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSkipDosePumping.Location = new System.Drawing.Point(0, 5);
            this.btnSkipDosePumping.Name = "btnSkipDosePumping";
            this.btnSkipDosePumping.Required = false;
            this.btnSkipDosePumping.Size = new System.Drawing.Size(114, 23);
            this.btnSkipDosePumping.TabIndex = 3;
            this.btnSkipDosePumping.Text = "&Skip Dose Pumping";
            this.btnSkipDosePumping.UseVisualStyleBackColor = true;
            this.btnSkipDosePumping.Visible = false;
            this.btnSkipDosePumping.Click += new System.EventHandler(this.btnSkipDosePumping_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.AssociatedLabel = null;
            this.btnAbort.AssociatedMenuName = null;
            this.btnAbort.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnAbort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAbort.Location = new System.Drawing.Point(284, 5);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Required = false;
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 1;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.AssociatedLabel = null;
            this.btnSend.AssociatedMenuName = null;
            this.btnSend.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSend.Location = new System.Drawing.Point(527, 5);
            this.btnSend.Name = "btnSend";
            this.btnSend.Required = false;
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = "&Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(689, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BatchPumpDispense
            // 
            this.AcceptButton = this.btnSend;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(780, 208);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchPumpDispense";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zing Summary";
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpDispenseInfo.ResumeLayout(false);
            this.pnlCurrentStatus.ResumeLayout(false);
            this.grpCurrentStatus.ResumeLayout(false);
            this.grpCurrentStatus.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Public display method to pass all required parameters to the screen and return the result after the operations are completed.
        /// </summary>
        /// <param name="SDIForm">Reference to the main form, used for sharing global objects such as connections and displaying async messages.</param>
        /// <param name="sourceBottles"></param>
        /// <param name="maxBottlesAllowed"></param>
        /// <param name="machineNameForScreen">Computer name for the screen. Used for async status messages.</param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public BatchPumpDispenseScreenDTO Display(SdiForm SDIForm, BulkBottleInfoCollection sourceBottles, int maxBottlesAllowed, string machineNameForScreen, params string[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            {
                // store passed arguments
                MaxBottlesAllowed = maxBottlesAllowed;
                // Must be set before InitForm, because the first inventory reload loads the open
                // bottles for this machine name.
                MachineNameForScreen = machineNameForScreen;
                // The cast throws if the form passed is not a MainForm. The general catch below
                // wraps that exception and rethrows it.
                MainSDIForm = (MainForm)SDIForm;
                _codeTables = MainSDIForm.appObject.CodeTables;

                // clone the collection
                SourceBottleCollection = (BulkBottleInfoCollection)sourceBottles.Clone();

                // With no source bottles an empty BulkBottleInfo is used, so CurrentWorkingBottle
                // is not null before the first reload.
                if (SourceBottleCollection.Count > 0)
                {
                    this.CurrentWorkingBottle = SourceBottleCollection[0];
                }
                else
                {
                    this.CurrentWorkingBottle = new BulkBottleInfo();
                }


                // init screen elements
                string drugTypeDesc = GridRowIndicesBeingProcessed.Values.FirstOrDefault().SingleDoseCollection.FirstOrDefault().DrugTypeId.ToString();
                // Both strings are the numeric ids from the first dose of the first collection.
                // The dictionary therefore needs at least one collection with at least one dose
                // before Display is called.
                string doseTypeDesc = GridRowIndicesBeingProcessed.Values.FirstOrDefault().SingleDoseCollection.FirstOrDefault().PrimaryDoseTypeId.ToString();
                // InitForm must run after MainSDIForm is set, since it reads code tables, reloads
                // inventory and subscribes to the main form's status event.
                InitForm(drugTypeDesc, doseTypeDesc);

                // The Closing handler is attached here, before ShowDialog, so every way of closing
                // the dialog (Cancel, Finished, declining the shortfall prompt, or the window box)
                // goes through CancelZingDoses.
                this.Closing += new System.ComponentModel.CancelEventHandler(this.PumpDispense_Cancel);

                // ShowDialog blocks until the form closes, and every send and every status event
                // is handled during this call. By the time it returns, the Closing handler has
                // already sent cancel requests for rows still out at the device.
                this.ShowDialog();

                // The three lists split the rows by their final status. Rows that are neither
                // Finished nor Canceled, such as Pending, Queued, Dosing or Error, are returned as
                // unprocessed.
                var finishedIndices =
                    GridRowIndicesBeingProcessed
                        .Where(x => x.Value.Status == "Finished")
                        .Select(x => x.Key)
                        .ToList();
                var unprocessedIndices =
                    GridRowIndicesBeingProcessed
                        .Where(x => x.Value.Status != "Finished" && x.Value.Status != "Canceled")
                        .Select(x => x.Key)
                        .ToList();
                var canceledIndices =
                    GridRowIndicesBeingProcessed
                        .Where(x => x.Value.Status == "Canceled")
                        .Select(x => x.Key)
                        .ToList();

                // The DTO carries the screen status, the total patient count, the three index
                // lists and the list of affected bottle ids.
                return new BatchPumpDispenseScreenDTO(
                    ScreenStatus, 
                    TotalPatientCount, 
                    finishedIndices, 
                    unprocessedIndices, 
                    canceledIndices, 
                    SourceBottleIdsAffected);
            }
            catch (TortaraException nex)
            {
                // Adds this method to the call stack of an existing TortaraException, then
                // rethrows it to the caller.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception e)
            {
                // Any other exception is wrapped with the class and method names and thrown to the
                // caller.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion

        #region Methods
        #region Form_Control_Methods
        /// <summary>
        /// Close raises Closing, which runs CancelZingDoses before the dialog ends.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";
            try
            {
                Close();
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors here are shown to the user and not rethrown, because a click handler has
                // no caller to handle them.
                Error.Show(nde);
            }
            catch (Microsoft.Data.SqlClient.SqlException sle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sle));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Runs only through the Closing handler. Errors are shown and not rethrown, so the form
        /// still closes after a failed cancel request.
        /// </summary>
        private void CancelZingDoses()
        {
            // Pull all dose collections that were queued, canceled or partially dispensed
            try
            {
                // Queued, Dosing and already Canceled collections all get a cancel request on
                // close. Finished, Pending and Error rows do not. Each is marked Canceled, which
                // Display then reports as canceled.
                var unDispensedCollections = GridRowIndicesBeingProcessed.Values.Where(x => x.Status == "Queued" || x.Status == "Canceled" || x.Status == "Dosing");
                foreach (var collection in unDispensedCollections)
                {
                    // The request names the tracking header id saved when the collection was sent,
                    // and the configured device id.
                    var cancelDoseRequestDTO = new CancelDoseRequestDTO
                    {
                        TransactionHdrId = collection.TrackingTransactionHeaderId,
                        ZingId = AppSettings.ZingDeviceID,
                    };
                    // Task.Run(...).Result blocks the closing UI thread for each request. An
                    // exception from any one request stops the loop, so later collections keep
                    // their status.
                    var cancelDoseDTO = Task.Run(() => OpioPumpServiceWrapper.CancelDose(cancelDoseRequestDTO)).Result;
                    // The collection is marked Canceled only after its request returns without an
                    // exception.
                    collection.Status = "Canceled";
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, "CancelZingDoses");
                Error.Show(nex);
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, "CancelZingDoses", e));
            }
        }
        
        /// <summary>
        /// The handler never sets e.Cancel, so no close is ever blocked.
        /// </summary>
        private void PumpDispense_Cancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CancelZingDoses();
        }
        #endregion Form_Control_Methods

        private void btnSkipDosePumping_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enabled only once UpdateDetailPane sees the Finished pump status. Closing goes through
        /// the same Closing handler as Cancel.
        /// </summary>
        private void btnFinished_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnFinished_Click";
            try
            {
                Close();
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Microsoft.Data.SqlClient.SqlException sle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sle));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Used to update the details panel on this screen from outside sources
        /// </summary> 
        /// <param name="totalInventory"></param>
        /// <param name="currentInventory"></param>
        /// <param name="patientsCompleted"></param>
        private void UpdateDetailPane(int patientsCompleted, double currentOrderTotalAmount, double currentInventory, double totalInventory, BatchPumpDispensePumpStatus currentPumpStatus)
        {
            // Called after every state change to redraw the order count, the current amount, both
            // bars, and the pump status text with its button states.
            string METHOD_NAME = "UpdateDetailPane";
            try
            {
                // Update the order count textbox
                string ordersCompleted = GetOrderCountText(patientsCompleted);
                // Example: 2 completed out of 5 patients gives "2 of 5".
                lblOrderCount.Text = ordersCompleted;

                // Update the amount label
                lblOrderAmount.Text = currentOrderTotalAmount + " mg";

                // Update the progress bar
                UpdateProgressBar(patientsCompleted, this.TotalPatientCount);

                // Update the bulk bottle bar
                UpdateInventoryBar(currentInventory, totalInventory);

                // Update the pump status test box
                switch (currentPumpStatus)
                {
                    // The state before the first send, which is the only case besides errors and
                    // inventory waits that enables Send.
                    case BatchPumpDispensePumpStatus.WaitingForInitialSend:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.READY;
                        btnSend.Enabled = true;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    case BatchPumpDispensePumpStatus.WaitingForDosingStatus:
                        // CurrentPatientId is 0 between patients. Otherwise the label shows that
                        // patient's dose progress, and Send is disabled while a patient is dosing.
                        if (CurrentPatientId == 0)
                        {
                            lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.WAITING;
                        }
                        else
                        {
                            // Finds the collection by patient id. If two collections share a
                            // PatientId, the first one in dictionary order is shown.
                            var currentBatchPumpDispenseCollection = GridRowIndicesBeingProcessed.Values.FirstOrDefault(a => a.PatientId == CurrentPatientId);
                            // Example: a collection with 3 doses after two InProgress events shows
                            // "{display id} Dose: 2/3".
                            string displayMessage = string.Format("{0} Dose: {1}/{2}", currentBatchPumpDispenseCollection.PatientDisplayId, currentBatchPumpDispenseCollection.DosingStatusUpdatesReceived, currentBatchPumpDispenseCollection.TotalDoses);
                            btnSend.Enabled = false;
                            lblPumpStatus.Text = displayMessage;
                        }
                        btnSkipDosePumping.Enabled = false;
                        break;
                    // Send stays disabled while doses are being sent.
                    case BatchPumpDispensePumpStatus.Sending:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.SENDING;
                        btnSend.Enabled = false;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    // Once the batch is done, Send stays disabled for good.
                    case BatchPumpDispensePumpStatus.Finished:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.FINISHED;
                        btnSend.Enabled = false;
                        btnSkipDosePumping.Enabled = false;
                        // Finished is the only state that enables the Finished button.
                        btnFinished.Enabled = true;
                        break;
                    // Shown while inventory is being processed. Send and Skip are both disabled.
                    case BatchPumpDispensePumpStatus.ProcessingInventory:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.PROCESSING_INVENTORY;
                        btnSend.Enabled = false;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    case BatchPumpDispensePumpStatus.WaitingForUserInventoryAction:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.INVENTORY_UPDATE_NEEDED;
                        // The Send button is relabelled Continue for an inventory update and is
                        // not switched back here.
                        btnSend.Text = "Continue";
                        btnSend.Enabled = true;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    // A canceled patient disables Send. The next send is started by the event
                    // handler, not by the user.
                    case BatchPumpDispensePumpStatus.Canceled:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.CANCELED;
                        btnSend.Enabled = false;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    // Nothing is left to send, so Send stays disabled.
                    case BatchPumpDispensePumpStatus.AllRemainingDosesAreCanceled:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.ALL_REMAINING_DOSES_CANCELED;
                        btnSend.Enabled = false;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    // Send is re-enabled so the user can retry after a failed send.
                    case BatchPumpDispensePumpStatus.ErrorSending:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.ERROR_SENDING;
                        btnSend.Enabled = true;
                        btnSkipDosePumping.Enabled = false;
                        break;
                    // Any status without its own case shows the unknown text and disables Send.
                    default:
                        lblPumpStatus.Text = BatchPumpDispenseConstants.PumpConstants.UNKNOWN;
                        btnSend.Enabled = false;
                        btnSkipDosePumping.Enabled = false;
                        break;
                }
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

        private string GetOrderCountText(int patientsCompleted)
        {
            // Example: 3 completed out of a 10-patient batch gives "3 of 10".
            return patientsCompleted.ToString() + " of " + TotalPatientCount.ToString();
        }

        /// <summary>
        /// Updates the inventory bar based on the current vs. total inventory
        /// </summary>
        private void UpdateInventoryBar(double currentInventory, double totalInventory)
        {
            // Negative amounts reset the bar to 0 and show 0 mg.
            string METHOD_NAME = "UpdateInventoryBar";
            try
            {
                // Continue only if inventory is valid. (Inventory and Total should be 0 during template inits/prefilled collections with no amount.)
                if (currentInventory < 0 || totalInventory < 0)
                {
                    this.pbInventoryLevel.Value = 0;
                    this.lblInventoryLevelAmount.Text = "0 mg";
                    return;
                }

                // Calculate the percentage, then use this to find the color.
                double percentage = (currentInventory * 100) / totalInventory;
                // Zero current over zero starting inventory gives NaN, which is shown as 0.
                // Example: 450 mg left of 600 mg gives 75.
                if (double.IsNaN(percentage))
                {
                    percentage = 0;
                }
                // A positive current amount over a zero starting amount gives infinity, and a
                // current amount above the starting amount gives more than 100. Both are capped at
                // 100, the default ProgressBar maximum.
                if (percentage > 100 || double.IsInfinity(percentage))
                {
                    percentage = 100;
                }

                // update the bar, trunc in case of comma in value
                this.pbInventoryLevel.Value = (int)percentage;

                // Update the amount label with the current inventory amount and the measurement type
                this.lblInventoryLevelAmount.Text = string.Format("{0} mg", currentInventory);
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

        /// <summary>
        /// Handles updating the progress bar. Avoids divided by zero issues
        /// </summary>
        /// <param name="patientsCompleted"></param>
        private void UpdateProgressBar(int patientsCompleted, int totalPatients)
        {
            // The bar is never set back to 0 here. A call with zero completed keeps the bar's last
            // value.
            string METHOD_NAME = "UpdateProgressBar";
            try
            {
                if (patientsCompleted > 0 && totalPatients > 0)
                {
                    // Zero completed or zero total leaves the bar unchanged, which avoids division
                    // by zero. Integer division truncates, so 1 of 3 shows 33.
                    this.pbPumpProgress.Value = patientsCompleted * 100 / totalPatients;
                }
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

        /// <summary>
        /// Keeps track of the amount of items allocated to the pump and completed
        /// </summary>
        /// <returns></returns>
        private int NumberProcessed()
        {
            string METHOD_NAME = "NumberProcessed";
            int counter = 0;
            try
            {
                return counter;
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nde;
            }
            catch (Microsoft.Data.SqlClient.SqlException sle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Runs once from Display before the dialog is shown. It loads the open bottle, sets the
        /// first pump status, fills the batch totals and subscribes to the main form's dosing
        /// events.
        /// </summary>
        private void InitForm(string drugTypeDesc, string doseTypeDesc)
        {
            string METHOD_NAME = "InitForm()";
            try
            {
                // Send is set as the AcceptButton again here, matching the designer setting.
                this.AcceptButton = btnSend;

                this.oCodeTable = this.MainSDIForm.appObject.CodeTables;

                // Clear the pump labels
                this.lblPumpName.Text = "";
                // The designer hides the pump name and type labels, and this clears their text.
                this.lblPumpType.Text = "";

                // Temporarily hide the abort button since this is something we might not get for the first pass
                this.btnAbort.Visible = false;

                // Update current orders and their amounts
                double currentOrderTotalAmount = UpdateCurrentOrderTotalAmount(PatientsCompleted);

                // Get the currently loaded bottles and inventory levels
                if (ReloadInventoryAndCheckIfValid())
                {
                    // This runs before TotalPatientCount is set below, so the order count it
                    // writes reads "0 of 0" until it is replaced a few lines later.
                    UpdateDetailPane(PatientsCompleted, currentOrderTotalAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                }
                else
                {
                    // The current bottle is not valid, so an inventory update is needed
                    CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForUserInventoryAction;
                    // An invalid bottle starts the dialog in the inventory-update state, which
                    // relabels Send as Continue.
                    UpdateDetailPane(PatientsCompleted, currentOrderTotalAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                }

                // init the values in the order pane
                List<SingleDoseCollection> singleDoseCollections = this.GridRowIndicesBeingProcessed.Values.ToList().Select(e => e.SingleDoseCollection).ToList();

                // Must be defined before statistics are updated
                TotalPatientCount = GridRowIndicesBeingProcessed.Count;
                // Each dictionary entry counts as one patient.
                lblTotalPatientCount.Text = (TotalPatientCount).ToString();

                // Update the statistics for the current selected rows
                TotalAmountNeeded = singleDoseCollections.Select(dose => dose.Sum(b => b.DoseAmount)).Sum();
                // The sum of every dose amount across all collections. Example: one patient with
                // 80 and 80 mg doses and another with 120 mg gives 280 mg.
                lblTotalMedicationNeeded.Text = String.Format("{0} mg", (TotalAmountNeeded));

                // Update current orders and their amounts
                double currentOrderAmount = UpdateCurrentOrderTotalAmount(PatientsCompleted);
                // Same value as the earlier call, now written into the amount label.
                lblOrderAmount.Text = String.Format("{0} mg", (currentOrderAmount));

                // Number of total doses and Num completed
                TotalDosesNeeded = singleDoseCollections.Sum(x => x.Count());
                lblTotalNumberofDoses.Text = TotalDosesNeeded.ToString();

                // Init the order count
                lblOrderCount.Text = this.PatientsCompleted.ToString() + " of " + this.TotalPatientCount.ToString();

                // The handler is added once here and removed in Dispose. If InitForm fails before
                // this line, Dispose still tries to unsubscribe, and MainSDIForm must already be
                // set.
                MainSDIForm.ZingDosingStatusChanged += NotificationFromMainForm;
            }

            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

        private bool TryGetInventoryLevels(out double currentInventory, out double totalInventory)
        {
            // The working bottle is the first open bottle matching this dialog's drug and dose
            // type. It is re-chosen on every reload, so a bottle swapped on the device is picked
            // up.
            this.CurrentWorkingBottle =
                OpenBottleCollection.FirstOrDefault(bbi => bbi.DoseTypeId == DoseTypeId && bbi.DrugTypeId == DrugTypeId);

            // A missing bottle leaves both amounts at 0.
            currentInventory = CurrentWorkingBottle?.CurrentAmount ?? 0;
            totalInventory = CurrentWorkingBottle?.StartingAmount ?? 0;
            // A matching bottle with a current or starting amount of zero counts as no usable
            // inventory.
            return !(CurrentWorkingBottle == null || currentInventory == 0 || totalInventory == 0);
        }


        /// <summary>
        /// Checks the order and updates count vars
        /// </summary>
        /// <returns></returns>
        private double UpdateCurrentOrderTotalAmount(int patientsCompleted)
        {
            if (patientsCompleted < GridRowIndicesBeingProcessed.Count)
            {
                // The current order is the dictionary entry at the position equal to the completed
                // count, following the dictionary's enumeration order. Once every patient is done
                // this returns 0 without touching CurrentOrderAmount.
                CurrentOrderAmount = GridRowIndicesBeingProcessed.ElementAt(patientsCompleted).Value.SingleDoseCollection.Sum(dose => dose.DoseAmount);
                // Example: with 1 patient completed and the second entry holding doses of 40 and
                // 60 mg, this stores and returns 100.
                return CurrentOrderAmount;
            }
            return 0;
        }

        private bool IsFinished()
        {
            return true;
        }

        /// <summary>
        /// For each log entry, an empty status becomes "No Action". The entries are joined as
        /// date+take-on date+number+amount+status, each ending in a semicolon. An empty list
        /// returns at once, and failures are rethrown wrapped with the class and method names.
        /// </summary>
        private void UpdatePumpDispenseLogForCurrentSingleDoseCollection(
            List<UpdatePumpDispenseLogDTO> updatePumpDispenseLogDTOs,
            int pumpDrugTypeId,
            int pumpDoseTypeId,
            string pumpName,
            int pumpTypeId,
            string workstationName,
            bool finished)
        {
            string METHOD_NAME = "UpdatePumpDispenseLog()";
            try
            {
                if (!updatePumpDispenseLogDTOs.Any())
                {
                    return;
                }

                string doseDetails = "";

                foreach (UpdatePumpDispenseLogDTO singleDose in updatePumpDispenseLogDTOs)
                {
                    // Define the No Action as a value since the pump didn't return it
                    if (singleDose.Status.Length == 0)
                    {
                        singleDose.Status = "No Action";
                    }
                    doseDetails = doseDetails + singleDose.DoseDate + "+" + singleDose.TakeOnDate + "+" + singleDose.DoseNumber + "+" + singleDose.DoseAmount + "+" + singleDose.Status + ";";
                }

                var demoUpdatePumpDispenseLogDTO = updatePumpDispenseLogDTOs.FirstOrDefault();

            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nde;
            }
            catch (Microsoft.Data.SqlClient.SqlException sle)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sle);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This next method is way too hardcoded and should be revisited--but until we get the device names
        /// the way we want it to work, this is fine.
        /// </summary>
        /// <param name="originProgramArea"></param>
        /// <returns></returns>
        private static bool ProgramAreaIsSupported(string originProgramArea)
        {
            // to add more areas requires place bottle screen to update as well as a place that will delete inventory.
            string[] supportedProgramAreas = new string[] { "Dosing" };
            // Only the "Dosing" program area is listed.
            if (supportedProgramAreas.Contains(originProgramArea))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns false if the user chooses not to select another bottle. Otherwise adds the bottle to the end of the bottle collection.
        /// </summary>
        /// <param name="DblRemainingNeeded"></param>
        /// <returns></returns>
        private bool PickBottle(double DblRemainingNeeded)
        {
            double DblRemaining = DblRemainingNeeded;
            // This keeps asking for more bottles until the remaining amount is covered. A bottle
            // already in the collection is refused and the question repeats. Example: 120 mg
            // needed and a 70 mg bottle added leaves 50 mg, so it asks again.
            while (DblRemaining > 0)
            {
                string Msg = "The currently selected " + this.CurrentWorkingBottle.DrugTypeDesc + " " + CurrentWorkingBottle.DoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Inventory you are attempting to give this patient." +
                    "  You need " + DblRemaining + " mgs. more to dose this patient.  Would you like to select another Bulk bottle to handle the remaining amount of inventory needed? ";
                DialogResult Ans = System.Windows.Forms.MessageBox.Show(Msg, "Not Enough Inventory", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (Ans == DialogResult.Yes)
                {
                    // open bottle form
                    InventorySelectBottle ISelect = new InventorySelectBottle();
                    ISelect.Display(this.MainSDIForm, CurrentWorkingBottle.UnitTypeId, CurrentWorkingBottle.DrugTypeId, CurrentWorkingBottle.DoseTypeId, "Select Bulk Bottle To Open", false, true, 0, this.MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                    // get newly selected bottle
                    long lBottleID = ISelect.BottleId;
                    if (lBottleID > 0)
                    {
                        if (SourceBottleCollection.Contains((int)lBottleID))
                        {
                            Msg = "You have already selected this bottle for this dosing transaction. " +
                                "You must select a different bottle for the remaining dose amount needed.";
                            System.Windows.Forms.MessageBox.Show(Msg, "Bottle already selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        else
                        {
                            // get bottle info from ID
                            BulkBottleInfo Bbi = new BulkBottleInfo();
                            Bbi = Task.Run(() => BulkBottleInfoServiceWrapper.GetBottleInfo(lBottleID)).Result;
                            // Store source for later removal.
                            this.SourceBottleCollection.Add(Bbi);
                            DblRemaining = DblRemaining - Bbi.CurrentAmount;
                        }
                    }
                    else
                    {
                        // Cancelling the bottle picker, or answering No, returns false with any
                        // bottles chosen so far still added.
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles one dosing status event from the main form. It matches the event's transaction
        /// header id to the collection that got that id when it was sent, then updates that
        /// collection, the counters and the pump status. On the UI thread it then either moves on
        /// to the next patient or refreshes the panel, and finally tells the parent screen.
        /// </summary>
        private void NotificationFromMainForm(object sender, ZingDosingStatusUpdateEventArgs e)
        {
            string METHOD_NAME = "NotificationFromMainForm";
            try
            {
                // Get dispense collection from dictionary by identifier
                var keyValuePairForDosingStatus = GridRowIndicesBeingProcessed.Where(a => a.Value.TrackingTransactionHeaderId == e.TransactionHeaderId).FirstOrDefault();
                
                // If nothing matches, the pair is the default and its Key is 0. The null check
                // below returns before that key is used.
                var gridRowIndex = keyValuePairForDosingStatus.Key;
                var dictionaryValue = GridRowIndicesBeingProcessed.Values.Where(a => a.TrackingTransactionHeaderId == e.TransactionHeaderId).FirstOrDefault();

                // Events whose transaction id is not in this batch are ignored.
                if (dictionaryValue == null)
                {
                    return;
                }

                // Set to true only for Cancel and Complete, the two events that end a patient.
                bool isReadyForNextPatient = false;
                // Filled only for Cancel and Complete, which write the pump dispense log.
                List<UpdatePumpDispenseLogDTO> updatePumpDispenseLogDTOs = new List<UpdatePumpDispenseLogDTO>();
                switch (e.Status)
                {
                    // Cancel ends the patient without removing any inventory.
                    case BatchPumpDispenseDoseStatus.Cancel:
                    {
                        CurrentPumpStatus = BatchPumpDispensePumpStatus.Canceled;
                        // Increment patients completed counter and reset current patient ID
                        PatientsCompleted++;
                        // Reset so UpdateDetailPane shows the waiting text instead of this
                        // patient's dose count.
                        CurrentPatientId = 0;

                        // The amount sent to the pump but not yet confirmed is reduced on Error as
                        // well as on Complete. Otherwise a canceled patient would keep holding
                        // back stock from PassedZingValidation. Example: 50 mg and 30 mg queued
                        // gives 80 mg outstanding; an error on the 30 mg patient leaves 50 mg.
                        InventoryOfDosesSentButNotCompleted -= dictionaryValue.SingleDoseCollection.Sum(a => a.DoseAmount);

                        // Change collection to canceled and force manual inventory. Canceled since the device sends the error on abort.
                        dictionaryValue.Status = "Canceled";
                        isReadyForNextPatient = true;
                        CurrentPumpStatus = BatchPumpDispensePumpStatus.Canceled;

                        // The status is set to Canceled before the log entries are built, so each
                        // dose is logged as Aborted.
                        updatePumpDispenseLogDTOs = GetUpdatePumpDispenseLogDTO(dictionaryValue);
                        UpdatePumpDispenseLogForCurrentSingleDoseCollection(updatePumpDispenseLogDTOs, DrugTypeId, DoseTypeId, $"Zing {AppSettings.ZingDeviceID}", 7, AppSettings.ZingWorkstationName, true);
                        break;
                    }
                    // InProgress only updates the shown dose count and the current patient. No
                    // patient is completed.
                    case BatchPumpDispenseDoseStatus.DoseStatus:
                    {
                            // Marked Dosing so RowsLeftToProcess still counts the row while
                            // BeginAutomatedSending leaves it out of its pending pass.
                            dictionaryValue.Status = "Dosing";
                            // Each InProgress event bumps the per-patient counter, which
                            // UpdateDetailPane shows as "Dose n/total". So the counter assumes one
                            // InProgress event per dose.
                            dictionaryValue.DosingStatusUpdatesReceived++;
                            
                            // Lets UpdateDetailPane find this collection for the "Dose n/total"
                            // text.
                            CurrentPatientId = dictionaryValue.PatientId;
                            CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForDosingStatus;
                            
                            break;
                    }
                    // Complete ends the patient, removes its inventory and frees one slot in the
                    // device queue.
                    case BatchPumpDispenseDoseStatus.Complete:
                    {
                            // Increment patients completed counter and reset current patient ID
                            CurrentPatientId = 0;
                            PatientsCompleted++;
                            // Reduced before the bottle loop, so the prompt shows only other
                            // patients' sent amounts. Example: with 90 mg and 50 mg outstanding,
                            // completing the 90 mg patient leaves 50 mg.
                            InventoryOfDosesSentButNotCompleted -= dictionaryValue.SingleDoseCollection.Sum(a => a.DoseAmount);

                            // change collection to finished
                            dictionaryValue.Status = "Finished";
                            isReadyForNextPatient = true;

                            // Example: doses of 40 and 50 mg require 90 mg from the bottle.
                            var inventoryRequired = dictionaryValue.SingleDoseCollection.Sum(a => a.DoseAmount);
                            // The Complete branch blocks here until a matching open bottle exists
                            // and its current amount covers this patient's doses. The message box
                            // is modal and the loop only ends when the reload succeeds. So
                            // inventory for a finished dose is never removed against an empty or
                            // too-small bottle. Example: a 90 mg patient against a bottle reading
                            // 60 mg keeps prompting until the bottle is topped up or replaced.
                            while (!ReloadInventoryAndCheckIfValid() || CurrentInventoryAmount < inventoryRequired)
                            {
                                System.Windows.Forms.MessageBox.Show($"A bottle needs to be opened for Zing in Solsalio.\r\n{inventoryRequired} mg needs to be removed. An additional {InventoryOfDosesSentButNotCompleted} mg was sent but has not been completed. Click Ok to try again", "Zing Bottle Requirement");
                            }

                            // This runs after the bottle loop so the collection's primary source
                            // bottle id matches the bottle that will actually be charged. The
                            // RemoveInventory handler then receives the corrected id.
                            CheckAndUpdateInventoryPropertiesForCollection(dictionaryValue);
                            
                            // NotificationFromMainForm can be raised from outside the UI thread,
                            // so the RemoveInventory subscriber is called through Invoke. The call
                            // assumes a subscriber exists. btnSend_Click refuses to start without
                            // one, and this branch is only reached after a send.
                            this.Invoke(new MethodInvoker(() => {   RemoveInventory(
                                    "NotificationFromMainForm", 
                                    new InventoryRemovalEventArgs(
                                        dictionaryValue.SingleDoseCollection, 
                                        dictionaryValue.SplitInventory)); }));

                        // The status is already Finished here, so the log entries are marked
                        // Dispensed.
                        updatePumpDispenseLogDTOs = GetUpdatePumpDispenseLogDTO(dictionaryValue);
                        UpdatePumpDispenseLogForCurrentSingleDoseCollection(updatePumpDispenseLogDTOs, DrugTypeId, DoseTypeId, $"Zing {AppSettings.ZingDeviceID}", 7, AppSettings.ZingWorkstationName, true);
                        break;
                    }
                    default:
                        // Any status other than Error, InProgress or Complete marks the row
                        // "Error". Error is not in RowsLeftToProcess, so that row is no longer
                        // sent or awaited.
                        dictionaryValue.Status = "Error";
                        break;
                }

                // Screen work and the parent notification are marshalled onto the UI thread in one
                // Invoke so the grid status and this dialog change together. Only Error and
                // Complete advance to the next patient. InProgress just refreshes the labels.
                this.Invoke(new MethodInvoker(() =>
                { 
                    // After Cancel or Complete, this either sends further pending collections or
                    // closes out the batch as finished.
                    if (isReadyForNextPatient)
                    { 
                        ProcessNextPatientAndUpdateScreen(); 
                    } 
                    else
                    {
                        // Update the screen properties with the new data
                        UpdateDetailPane(PatientsCompleted, UpdateCurrentOrderTotalAmount(PatientsCompleted), CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                    }
                    // The parent screen receives the grid row index, the new status text and the
                    // dose count, so it can update its own row. This handler must be attached
                    // before any status event arrives, or the call fails.
                    UpdatePrepareDailyPourDosingStatus(
                        $"{nameof(NotificationFromMainForm)}",
                        new DosingStatusChangedEventArgs(
                            gridRowIndex,
                            dictionaryValue.Status,
                            dictionaryValue
                                .SingleDoseCollection
                                .Count()));
                }));
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Points the collection's primary source bottle at the current working bottle when the two
        /// differ. A matching id is left unchanged.
        /// </summary>
        private void CheckAndUpdateInventoryPropertiesForCollection(BatchPumpDispenseCollection dictionaryValue)
        {
            if (dictionaryValue.SplitInventory.PrimarySourceBulkBottleId != CurrentWorkingBottle?.Id)
            {
                // When there is no working bottle, a collection whose primary id is not already
                // null gets here and fails on CurrentWorkingBottle.Id.
                dictionaryValue.SplitInventory.PrimarySourceBulkBottleId = CurrentWorkingBottle.Id;
            }
        }

        /// <summary>
        /// Builds one log entry per dose, with every value converted to a string and the main
        /// form's site id added.
        /// </summary>
        private List<UpdatePumpDispenseLogDTO> GetUpdatePumpDispenseLogDTO(BatchPumpDispenseCollection dictionaryValue)
        {
            var updatePumpDispenseLogDTOs = new List<UpdatePumpDispenseLogDTO>();
            var doseStatus = "Dispensed";
            // A canceled collection is logged as Aborted and any other status as Dispensed.
            if (dictionaryValue.Status == "Canceled")
            {
                doseStatus = "Aborted";
            }
            foreach (var dose in dictionaryValue.SingleDoseCollection)
            {
                updatePumpDispenseLogDTOs.Add(new UpdatePumpDispenseLogDTO(dose.PatientID, dose.DoseDate.ToString(), dose.TakeOnDate.ToString(), dose.DoseNumber.ToString(), dose.DoseAmount.ToString(), doseStatus, MainSDIForm.appObject.SiteID));
            }

            return updatePumpDispenseLogDTOs;
        }

        /// <summary>
        /// Processes the next patient if the pump is ready to receive a new one. Updates the display based on current available information.
        /// </summary>
        private void ProcessNextPatientAndUpdateScreen()
        {
            string METHOD_NAME = "ProcessNextPatientAndUpdateScreen";
            try
            {
                // The current order amount is refreshed first, so every panel update below shows
                // the next collection's total.
                CurrentOrderAmount = UpdateCurrentOrderTotalAmount(PatientsCompleted);

                // Check inventory and pump. If any issue, can we continue?
                bool result = ReloadInventoryAndCheckIfValid();

                // Check if all complete, display form complete and stop processing. 
                if (PatientsCompleted == TotalPatientCount)
                {
                    // Checked before the inventory result, so a batch whose last patient has
                    // finished closes out as Finished even when no bottle remains.
                    CurrentPumpStatus = BatchPumpDispensePumpStatus.Finished;
                    UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                    return;
                }

                // If not, check if the inventory is valid.
                if (!result)
                { 
                    // Without a usable bottle nothing is sent. Send becomes Continue and the user
                    // is told.
                    CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForUserInventoryAction;
                    UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                    PromptUserNoInventoryWarning();
                    return;
                }

                // If neither exception was triggered, try to send the next dose.
                CurrentPumpStatus = BatchPumpDispensePumpStatus.Sending;
                // The panel shows Sending while BeginAutomatedSending runs on the UI thread.
                UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                // Send as many pending doses as the queue allows
                bool sent = BeginAutomatedSending();

                // BeginAutomatedSending sets this status when a collection lacked inventory and
                // nothing was queued or dosing.
                if (CurrentPumpStatus == BatchPumpDispensePumpStatus.WaitingForUserInventoryAction)
                {
                    // Starts as true so the prompt appears at least once.
                    var continueAttemptingToSend = true;
                    // The loop repeats while inventory is still short and the user keeps choosing
                    // Continue. Each pass re-reads the bottle and retries sending. Choosing Close
                    // ends it and leaves the status for the checks below.
                    while (CurrentPumpStatus == BatchPumpDispensePumpStatus.WaitingForUserInventoryAction & continueAttemptingToSend)
                    {
                        // This method already runs on the UI thread when called from a click or
                        // from the event handler's Invoke, and Invoke on the owning thread runs
                        // the delegate directly.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            continueAttemptingToSend = PromptUserLowInventoryWarning();
                            ReloadInventoryAndCheckIfValid();
                            UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                            sent = BeginAutomatedSending();
                            UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                        }));
                    }
                }

                // If there are no doses ready to send, and there are some left to process, display the next pending message
                if (!sent)
                {
                    // With nothing sent, the dialog shows AllRemainingDosesCanceled only when no
                    // row is pending, queued or dosing and at least one row was canceled.
                    // Otherwise it keeps waiting for device events.
                    bool remainingRowsToProcess =
                        this.GridRowIndicesBeingProcessed.Values.Any(RowsLeftToProcess);
                    bool cancelledRowsToProcess =
                        this.GridRowIndicesBeingProcessed.Values.Where(a => a.Status == "Canceled").Any();

                    if (!remainingRowsToProcess && cancelledRowsToProcess)
                    {
                        CurrentPumpStatus = BatchPumpDispensePumpStatus.AllRemainingDosesAreCanceled;
                        UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                    }
                    else
                    {
                        // Rows are still out at the device, so the dialog waits for their events.
                        CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForDosingStatus;
                        UpdateDetailPane(PatientsCompleted, CurrentOrderAmount, CurrentInventoryAmount, TotalInventoryAmount, CurrentPumpStatus);
                    }
                }
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

        /// <summary>
        /// Compares the rows still pending, queued or dosing with the bottle's current amount.
        /// Returns true when the user chooses Continue.
        /// </summary>
        private bool PromptUserLowInventoryWarning()
        {
            // The remaining need counts only rows still pending, queued or dosing, so finished and
            // canceled patients are left out.
            var remainingInventory = this.GridRowIndicesBeingProcessed.Values.Where(RowsLeftToProcess)
                .Sum(a => a.SingleDoseCollection.Sum(b => b.DoseAmount));
            // Negative widths pad each label on the right so the amounts line up roughly in one
            // column. Example: 300 mg needed with 120 mg on hand shows a 180 mg difference.
            var inventoryWarning = new CustomMessageBox(
                "Zing Inventory is too low to continue. Please add inventory and click Continue, or click Close to return to the Zing Summary to Cancel the batch." +
                Environment.NewLine +
                $"{Environment.NewLine}{$"{"Total Amount Needed:",-30}"}{remainingInventory} mg" +
                $"{Environment.NewLine}{$"{"Current Inventory:",-35}"}{CurrentInventoryAmount} mg" +
                $"{Environment.NewLine}{$"{"Difference:",-41}"}{remainingInventory - CurrentInventoryAmount} mg",
                "Zing Inventory Warning", CustomMessageBox.CustomMessageBoxButtons.ContinueClose);
            inventoryWarning.ShowDialog();
            if (inventoryWarning.CustomReturnValue == CustomMessageBox.CustomMessageBoxDialogResult.Continue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A plain notice shown when no open bottle matches.
        /// </summary>
        private void PromptUserNoInventoryWarning()
        {
            System.Windows.Forms.MessageBox.Show($"Zing does not have an open bottle in Solsalio.", "Zing Bottle Requirement");
        }

        /// <summary>
        /// Reloads the open bottles and sets CurrentInventoryAmount and TotalInventoryAmount from
        /// the first matching bottle. Returns false, with both amounts at 0, when no bottle matches
        /// or either amount is 0.
        /// </summary>
        private bool ReloadInventoryAndCheckIfValid()
        {
            // First, reload the open bottle collection
            this.OpenBottleCollection = MainSDIForm.LoadOpenBottleCollection(this.MachineNameForScreen);
            bool result;
            if (!TryGetInventoryLevels(out double bottleCurrentInventoryAmount, out double bottleTotalInventoryAmount))
            {
                CurrentInventoryAmount = 0;
                TotalInventoryAmount = 0;
                result = false;
            }
            else
            {
                CurrentInventoryAmount = bottleCurrentInventoryAmount;
                TotalInventoryAmount = bottleTotalInventoryAmount;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Starts or resumes sending. It also acts as Continue after an inventory shortfall, so it
        /// can run many times during one batch.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSend_Click";
            try
            {
                // RemoveInventory must have a subscriber before any dose is sent, because the
                // Complete branch calls it directly.
                if (RemoveInventory == null)
                {
                    System.Windows.Forms.MessageBox.Show("The inventory is unable to be accessed. Please close Prepare Daily Pour and try again.", "Inventory Access Unavailable");
                    return;
                }

                // ScreenStatus stays at Ready, its default, until the first BeginAutomatedSending.
                // So the shortfall prompt appears only before the first send. Example: 600 mg
                // needed against a 450 mg bottle asks once; declining closes the dialog, and the
                // Closing handler then cancels what is unsent.
                bool isFirstPatient = ScreenStatus == BatchPumpDispenseScreenStatus.BeforeDispensingStarted;
                // Compares the whole batch's need with the bottle's current amount, not only what
                // is left to send.
                bool completeInventoryUnavailable = TotalAmountNeeded > CurrentInventoryAmount;
                if (isFirstPatient && completeInventoryUnavailable && !PromptUserInsufficientInventoryWarningBeforePumping())
                {
                    // Closing here goes through the Closing handler like any other close.
                    Close();
                    return;
                }

                // Starting the pump for the first time
                CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForDosingStatus;
                // Sends the first pending collections, or shows Finished or the inventory prompt.
                ProcessNextPatientAndUpdateScreen();
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }

        /// <summary>
        /// Returns true only when the user picks Continue.
        /// </summary>
        private bool PromptUserInsufficientInventoryWarningBeforePumping()
        {
            var shouldContinue = false;
            // Get the total amount of medication the dosing operation requires
            var remainingInventory = this.GridRowIndicesBeingProcessed.Sum(dictionaryValue => dictionaryValue.Value.SingleDoseCollection.Sum(b => b.DoseAmount));


            // The prompt shows the total needed minus the current amount. Example: 600 needed and
            // 450 on hand shows 150 mg.
            using var inventoryWarning = new CustomMessageBox(
                "The current Zing inventory is not sufficient to complete this Batch. Do you wish to continue?  You will be able to add Zing inventory during processing if you choose to continue." +
                Environment.NewLine +
                $"{Environment.NewLine}{$"{"Total Amount Needed:",-30}"}{TotalAmountNeeded} mg" +
                $"{Environment.NewLine}{$"{"Current Inventory:",-35}"}{CurrentInventoryAmount} mg" +
                $"{Environment.NewLine}{$"{"Difference:",-41}"}{TotalAmountNeeded - CurrentInventoryAmount} mg",
                "Zing Inventory Not Sufficient", CustomMessageBox.CustomMessageBoxButtons.ContinueCancel);
            // The using declaration disposes the message box at the end of this method.
            inventoryWarning.ShowDialog();
            shouldContinue = inventoryWarning.CustomReturnValue == CustomMessageBox.CustomMessageBoxDialogResult.Continue;

            return shouldContinue;
        }

        /// <summary>
        /// Sends pending collections in dictionary order until the device queue preference is used
        /// up or one collection lacks inventory. It returns true when a pass ran with rows left and
        /// queue room, whether or not any collection was actually queued. It returns false when
        /// nothing was tried or an exception was caught.
        /// </summary>
        private bool BeginAutomatedSending()
        {
            string METHOD_NAME = "BeginAutomatedSending";
            try
            {
                // First update the screen status, since sending automatically
                if (ScreenStatus != BatchPumpDispenseScreenStatus.SendingInProcess)
                {
                    // Any call made while this status is set sends nothing and returns false.
                    ScreenStatus = BatchPumpDispenseScreenStatus.SendingInProcess;

                    //What is the maximum number of orders that we can send? We can't override the preference.
                    int numberOfQueuedCollections =
                        this.GridRowIndicesBeingProcessed.Values.Count(a => a.Status == "Queued");
                    // The preference is the ceiling on orders waiting at the device. Collections
                    // already Queued use up part of it. Example: a preference of 3 with 1 already
                    // queued allows 2 new sends in this pass. At zero or below, nothing is sent
                    // and the method returns false.
                    int maxAllowedForQueue = MainSDIForm.appObject.Preferences.GetIntPreference("ZingMaxSimultaneousOrdersOnPDP") - numberOfQueuedCollections;

                    // Needs both a row left to process and a free queue slot before any pending
                    // collection is tried.
                    if (this.GridRowIndicesBeingProcessed.Values.Count(RowsLeftToProcess) > 0 &&
                        maxAllowedForQueue > 0)
                    {
                        // Takes only Pending rows. Queued and Dosing rows use up queue room, and
                        // Error or Canceled rows are skipped.
                        foreach (var item in GridRowIndicesBeingProcessed.Values.Where(a => a.Status == "Pending")
                                     .Take(maxAllowedForQueue))
                        {
                            // Finds the grid row key by matching the collection object itself.
                            var currentKey = GridRowIndicesBeingProcessed.FirstOrDefault(x => x.Value == item).Key;
                            bool shouldDisplayError;
                            var errorMessage = "";
                            bool inventoryChangeRequired;
                            // Validation runs per collection and may reload inventory and change
                            // CurrentWorkingBottle. The bottle seen by a later item in this loop
                            // can differ from the one seen by an earlier item.
                            if (PassedZingValidation(currentKey, item.SingleDoseCollection, out shouldDisplayError,
                                    out errorMessage, out inventoryChangeRequired))
                            {
                                if (!inventoryChangeRequired)
                                {
                                    // IndicesThatNeedInventory tracks rows that last failed for
                                    // stock. A row is removed once it validates or fails for
                                    // another reason, and added at most once.
                                    IndicesThatNeedInventory.Remove(currentKey);
                                }

                                var zingErrorMessage = "";
                                var transactionHeaderId = Guid.Empty;
                                // The collection's DoseNumber is sent along with its doses.
                                if (SendSingleDoseCollection(item.PatientDisplayId, item.SingleDoseCollection, item.DoseNumber, out zingErrorMessage, out transactionHeaderId))
                                {
                                    // Update the status as an async return finishes
                                    item.Status = "Queued";
                                    item.TrackingTransactionHeaderId = transactionHeaderId;
                                    // The sent amount is added to the outstanding total here and
                                    // removed in NotificationFromMainForm on Error or Complete.
                                    // PassedZingValidation subtracts it so queued doses are not
                                    // counted twice against the same bottle.
                                    InventoryOfDosesSentButNotCompleted += item.SingleDoseCollection.Sum(a => a.DoseAmount);
                                    // Any successful send sets the waiting status, replacing an
                                    // ErrorSending set earlier in this pass.
                                    CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForDosingStatus;
                                }
                                else
                                {
                                    // A failed send marks only that collection as Error and lets
                                    // the loop try the next one. The pump status left at the end
                                    // reflects the last item handled.
                                    CurrentPumpStatus = BatchPumpDispensePumpStatus.ErrorSending;
                                    item.Status = "Error";
                                }
                            }
                            else
                            {
                                if (inventoryChangeRequired)
                                {
                                    if (!IndicesThatNeedInventory.Contains(currentKey))
                                    {
                                        IndicesThatNeedInventory.Add(currentKey);
                                    }

                                    // Only show the inventory update warning iff no other collections are being processed. They will handle
                                    // the inventory update message.
                                    bool noneBeingProcessed = !GridRowIndicesBeingProcessed
                                        .Any(d => d.Value.Status == "Queued" || d.Value.Status == "Dosing");
                                    if (noneBeingProcessed)
                                    {
                                        CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForUserInventoryAction;
                                    }
                                    else
                                    {
                                        CurrentPumpStatus = BatchPumpDispensePumpStatus.WaitingForDosingStatus;
                                    }

                                    // Once one collection lacks inventory the loop stops. Later
                                    // pending collections are not tried against the same short
                                    // bottle. The low-inventory prompt is raised only when nothing
                                    // is queued or dosing, because a running patient's Complete
                                    // event will ask for a bottle itself.
                                    break;
                                }
                                else
                                {
                                    IndicesThatNeedInventory.Remove(currentKey);
                                    CurrentPumpStatus = BatchPumpDispensePumpStatus.ErrorSending;
                                    item.Status = "Error";
                                }
                            }
                        }

                        // Reached after the loop ends or breaks. Moving off SendingInProcess lets
                        // the next call send again.
                        ScreenStatus = BatchPumpDispenseScreenStatus.AfterDispensingStarted;
                        return true;
                    }

                    // No rows are left or there is no queue room, so nothing is tried.
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException nde)
            {
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
                return false;
            }
            catch (Exception e)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
                return false;
            }
        }

        /// <summary>
        /// Decides whether one collection may be sent. Failures for a missing or short bottle set
        /// inventoryChangeRequired so the caller waits for stock, and other failures mark the row
        /// as an error. shouldDisplayError flags a low-stock warning on a dose that still passes.
        /// </summary>
        private bool PassedZingValidation(int currentKey, SingleDoseCollection singleDoseCollection, out bool shouldDisplayError, out string errorMessage, out bool inventoryChangeRequired)
        {
            shouldDisplayError = false;
            inventoryChangeRequired = false;
            // When the dialog's drug and dose type are not the configured Zing pair, nothing is
            // sent.
            if (this.ZingDosing)
            {
                // The total of the collection's dose amounts.
                var dispensedAmount = singleDoseCollection.Sum(a => a.DoseAmount);
                // A zero total amount skips every inventory check and falls through to the mode
                // check. With a supported mode it still returns false with "No applicable doses",
                // so such collections are never sent.
                if (dispensedAmount > 0)
                {
                    // The reload refreshes OpenBottleCollection before the bottle lookup below.
                    ReloadInventoryAndCheckIfValid();

                    var inventoryNoBottles = $"Solsalio was unable to find a bottle collection assigned to the Zing workstation. " +
                                             $"Verify Zing {AppSettings.ZingDeviceID} with workstation name {AppSettings.ZingWorkstationName} has a bottle open that matches the current patient's drug and dose type.";

                    if (OpenBottleCollection != null)
                    {
                        // Uses the same first-match rule as TryGetInventoryLevels, applied to the
                        // freshly loaded collection.
                        CurrentWorkingBottle = OpenBottleCollection.FirstOrDefault(bbi =>
                            bbi.DoseTypeId == DoseTypeId && bbi.DrugTypeId == DrugTypeId);
                        // Stored here too, so the shortfall prompts show the bottle just read.
                        this.CurrentInventoryAmount = CurrentWorkingBottle?.CurrentAmount ?? 0;
                        // With no bottle the left side is null and the comparison is false.
                        // Example: a 500 mg bottle with 300 mg outstanding and a 250 mg patient
                        // gives 200 >= 250, which is false.
                        var inventoryRemaining =
                            CurrentWorkingBottle?.CurrentAmount - InventoryOfDosesSentButNotCompleted >= dispensedAmount;

                        var noBottleWithMatchingDrugAndDose = $"Solsalio was unable to find a bottle matching the current dose and drug type assigned to the Zing workstation. " +
                                                              $"Verify Zing {AppSettings.ZingDeviceID} with workstation name {AppSettings.ZingWorkstationName} has a bottle open that matches the current patient's drug and dose type.";

                        var notEnoughInventory = $"The bottle opened on Zing {AppSettings.ZingDeviceID} with workstation name {AppSettings.ZingWorkstationName} does not have enough inventory.\r\n" +
                                                 $"Current amount: {CurrentWorkingBottle?.CurrentAmount}mg\r\n" +
                                                 $"Amount needed for current patient: {dispensedAmount}mg";

                        // Checked before the threshold lookup, which reads CurrentWorkingBottle
                        // without a null check.
                        if (CurrentWorkingBottle == null)
                        {
                            errorMessage = noBottleWithMatchingDrugAndDose;
                            inventoryChangeRequired = true;
                            return false;
                        }
                        if (!inventoryRemaining)
                        {
                            errorMessage = notEnoughInventory;
                            inventoryChangeRequired = true;
                            return false;
                        }
                        else if (CurrentWorkingBottle != null && inventoryRemaining)
                        {
                            // A preference in mg, compared with the bottle's current amount.
                            var lowInventoryThreshold = MainSDIForm.appObject.Preferences.GetIntPreference("ZingBottleLowInventoryWarningThreshold");
                            var notEnoughInventoryLeft = $"Zing {AppSettings.ZingDeviceID} has low inventory.\r\n" +
                                                        $"Current amount: {CurrentWorkingBottle.CurrentAmount}mg\r\n" +
                                                        $"Amount needed for current patient: {dispensedAmount}mg\r\n" +
                                                        $"Zing low inventory threshold preference: {lowInventoryThreshold}mg\r\n" +
                                                        "Would you like to continue dosing?";
                            
                            // Looks up this row's collection by key so its source bottle can be
                            // recorded.
                            this.GridRowIndicesBeingProcessed.TryGetValue(currentKey, out var singleDoseCollectionDictionaryValue);
                            // The primary source bottle is recorded on the collection at
                            // validation time, before sending. This is the bottle the removal is
                            // charged to unless the Complete branch later replaces it.
                            CheckAndUpdateInventoryPropertiesForCollection(singleDoseCollectionDictionaryValue);
                            // At or below the threshold the dose still passes. Only
                            // shouldDisplayError and the message are set, so low stock warns
                            // without blocking the send. Example: a threshold of 200 and a bottle
                            // at 150 mg with 100 mg needed passes with a warning.
                            if (lowInventoryThreshold >= CurrentWorkingBottle.CurrentAmount)
                            {
                                errorMessage = notEnoughInventoryLeft;
                                shouldDisplayError = true;
                                return true;
                            }
                        }
                        else
                        {
                            errorMessage = noBottleWithMatchingDrugAndDose;
                            inventoryChangeRequired = true;
                            return false;
                        }

                        // Enough stock above the threshold, so the dose passes with no message.
                        errorMessage = "";
                        return true;
                    }
                    else
                    {
                        errorMessage = inventoryNoBottles;
                        inventoryChangeRequired = true;
                        return false;
                    }
                }
                else if (AppSettings.ZingMode != "All Doses" && AppSettings.ZingMode != "Batch All" && AppSettings.ZingMode != "Batch Takeouts")
                {
                    // Reached only when the collection's total is 0. An unrecognised mode gets its
                    // own message.
                    var unexpectedMode = $"Unsupported Zing mode. Verify this value is set properly in workstation settings.";
                    errorMessage = unexpectedMode;
                    return false;
                }

                // Zero-amount collections in a supported mode also fail.
                errorMessage = "No applicable doses";
                return false;
            }
            else
            {
                // The dialog's drug and dose type are not the Zing pair.
                errorMessage = "No applicable doses";
                return false;
            }
        }


        /// <summary>
        /// A row counts as left to process while it is Pending, Queued or Dosing. Finished,
        /// Canceled and Error rows do not.
        /// </summary>
        private Func<BatchPumpDispenseCollection, bool> RowsLeftToProcess =>
            a =>
                a.Status == "Queued"
                || a.Status == "Pending"
                || a.Status == "Dosing";

        /// <summary>
        /// Sends one patient's doses to the device after two checks: the MaxZingDose preference and
        /// a device status call. On success it returns true with the transaction header id that
        /// later status events carry. Every failure returns false with a message and an empty id.
        /// </summary>
        private bool SendSingleDoseCollection(string patientDisplayId, SingleDoseCollection doseCollectionToSend, int doseNumber, out string errorMessage, out Guid transactionHeaderId)
        {
            string METHOD_NAME = "SendSingleDoseCollection";
            // The out values get defaults first, so every return path has them assigned.
            transactionHeaderId = Guid.Empty;
            errorMessage = string.Empty;
            try
            {
                transactionHeaderId = Guid.Empty;
                // A null collection passes this check and fails on the next query, ending in the
                // general catch.
                if (doseCollectionToSend?.Any() == false)
                {
                    errorMessage = "No doses to send for patient";
                    return false;
                }

                // The per-dose maximum in mg.
                var maxZingPreference = MainSDIForm.appObject.Preferences.GetIntPreference("MaxZingDose");

                // Any single dose above the MaxZingDose preference rejects the whole patient
                // before the device is contacted. Example: a limit of 150 rejects a patient with a
                // 160 mg dose.
                var invalidDoseAmountSingleDoses =
                    doseCollectionToSend.Where(sd => sd.DoseAmount > maxZingPreference);
                if (invalidDoseAmountSingleDoses != null && invalidDoseAmountSingleDoses.Any())
                {
                    // The message reports only the first dose over the limit.
                    var invalidSingleDose = invalidDoseAmountSingleDoses.First();
                    errorMessage =
                        $"This patient is on a dose amount of {invalidSingleDose.DoseAmount}mgs which is greater than what the Zing device can support ({maxZingPreference}mgs). You cannot dose this patient using the Zing device.";
                    return false;
                }

                // The workstation name from settings, not the dialog's machine name, is sent with
                // the doses.
                var machineName = AppSettings.ZingWorkstationName;

                var userId = MainSDIForm.appObject.UserID;
                var zingId = AppSettings.ZingDeviceID;
                var deviceStatusRequest = new DeviceStatusRequest
                {
                    ZingId = AppSettings.ZingDeviceID,
                };

                // Check the device status
                var asyncUpdateId = Guid.NewGuid();

                // A wait cursor is shown during each blocking service call and reset after it
                // returns.
                this.Cursor = Cursors.WaitCursor;
                // The same asyncUpdateId is passed to every status bar update in this send.
                MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncUpdateId,
                    $"Checking Zing {AppSettings.ZingDeviceID} Status");

                // The device status is checked before every send. Only a non-null status other
                // than Error goes on to send the doses.
                var retVal = Task.Run(() => OpioPumpServiceWrapper.GetDeviceStatus(deviceStatusRequest)).Result;

                this.Cursor = Cursors.Default;
                // The device status must be present and not Error before any doses are sent.
                if (retVal != null && retVal.DeviceStatus != DeviceStatus.Error)
                {
                    this.Cursor = Cursors.WaitCursor;
                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncUpdateId,
                        $"Sending doses to Zing {AppSettings.ZingDeviceID} for {patientDisplayId}");
                    Tortara.Framework.WebAPI.Opio.Shared.SingleDoseCollection sentDoses = new Tortara.Framework.WebAPI.Opio.Shared.SingleDoseCollection();
                    // Blocks the UI thread until the service returns. A service exception comes
                    // back wrapped in an AggregateException and reaches the general catch.
                    sentDoses = Task.Run(() =>
                        OpioPumpServiceWrapper.SendSingleDoseCollectionForPrepareDailyPour(doseCollectionToSend,
                            _originProgramArea, userId, machineName, _includeInHouseLabels ?? false, zingId, doseNumber)).Result;

                    this.Cursor = Cursors.Default;
                    // An empty transaction header id means the send is treated as failed. Success
                    // and status tracking depend on that id, because NotificationFromMainForm
                    // matches events by it.
                    if (sentDoses.TransactionHeaderId == Guid.Empty)
                    {
                        // Combines the earlier device status, its error code (0 when absent) and
                        // its message with the failed send.
                        string tmpErrorMessage =
                            $"Error sending doses to Zing {AppSettings.ZingDeviceID} for {patientDisplayId}. \r\n" +
                            $"Zing returned a device status of {retVal.DeviceStatus}. \r\n" +
                            $"Error code: {retVal.ErrorCode.GetValueOrDefault()} \r\n" +
                            $"Error message: {retVal.ErrorMessage} \r\n" +
                            "An empty transaction value is present. A connection error may have occurred.";
                        MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncUpdateId,
                            $"Error sending doses to Zing {AppSettings.ZingDeviceID} for {patientDisplayId}.");
                        errorMessage = tmpErrorMessage;
                        return false;
                    }

                    // update async status bar
                    var asyncStatus =
                        new OpioAsyncStatus(sentDoses,
                            patientDisplayId);
                    var updateText =
                        $"Doses sent to Zing {AppSettings.ZingDeviceID} for {patientDisplayId}";
                    // Registers the sent collection and the patient's display id with the main
                    // form's async status list.
                    MainSDIForm.AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue(asyncStatus,
                        updateText);
                    errorMessage = "";
                    // BeginAutomatedSending stores this id on the collection, and
                    // NotificationFromMainForm and CancelZingDoses use it.
                    transactionHeaderId = sentDoses.TransactionHeaderId;
                    return true;
                }

                // Reached only when the status check did not allow the send.
                if (retVal != null && retVal.DeviceStatus == DeviceStatus.Error)
                {
                    // The error code, message and transaction lines are added only when they are
                    // present.
                    string tmpErrorMessage =
                        $"Zing {AppSettings.ZingDeviceID} returned a device status of Error. \r\n" +
                        $"{(retVal.ErrorCode.GetValueOrDefault() != 0 && retVal.ErrorCode.HasValue ? $"Error code: {retVal.ErrorCode}\r\n" : "")}" +
                        $"{(!string.IsNullOrEmpty(retVal.ErrorMessage) ? $"Error message: {retVal.ErrorMessage}\r\n" : "")}" +
                        $"{(retVal.TransactionHdrId != Guid.Empty ? $"Transaction: {retVal.TransactionHdrId}" : "An empty transaction value is present. A connection error may have occurred.")}";
                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncUpdateId,
                        $"Zing {AppSettings.ZingDeviceID} Status: Error");
                    errorMessage = tmpErrorMessage;
                    return false;
                }
                else
                {
                    //Implies retVal == null
                    string tmpErrorMessage =
                        $"Device status for Zing {AppSettings.ZingDeviceID} could not be retrieved.";
                    // A null device status is reported as a connection error.
                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncUpdateId,
                        $"Zing {AppSettings.ZingDeviceID} connection error.");
                    errorMessage = tmpErrorMessage;
                    return false;
                }
            }
            catch (TortaraException nde)
            {
                // The cursor is reset in both catches because an exception can happen while the
                // wait cursor is shown.
                this.Cursor = Cursors.Default;
                nde.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nde);
                return false;
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
                return false;
            }
        }
        #endregion
    }
}
