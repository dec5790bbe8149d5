/*
 * Holds the state of the client's main window: the patient snapshot, cached lookup lists, document
 * references, toolbar and menu controls, timers and idle-tracking values. Four change events, for
 * patient, dose, inventory and payment, are raised through matching On... methods, which call
 * handlers only when at least one is attached. Each event can also be cleared entirely through a
 * matching Null... method. Most fields start at their language defaults (null, zero, false or
 * DateTime.MinValue), so code that reads them must allow for the unset value. The exceptions are
 * the picture boxes, cached collections, status dictionary and IAM flag that have initializers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;
using Solsalio.Common.Forms;
using Solsalio.Client.Pump;
using Janus.Windows.GridEX;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI;
using IS = Tortara.Framework.Controls.NImageSlider;
using Solsalio.Integration;
using Solsalio.Integration.Opio;
using Microsoft.AspNetCore.SignalR.Client;
using Solsalio.Client.LogIn;
using Tortara.Framework;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Holidays;
using Tortara.Framework.WebAPI.Shared.Models;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Solsalio.Common;
using Solsalio.Integration.Forms;
using Solsalio.Client.LogIn.Interfaces;
using Tortara.Framework.Common;
using Newtonsoft.Json;
using System.Drawing.Drawing2D;    
using Tortara.Framework.Biometrics;
using Timer = System.Windows.Forms.Timer;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Identity.Client;
using Tortara.Framework.Remote.Shared;
using Image = System.Drawing.Image;

namespace Solsalio.Client
{
    public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
    {

        /// <summary>
        /// Preference key text; the stored setting is found only if its name matches this string
        /// exactly, character for character.
        /// </summary>
        private const string PREF_ALLOW_EDIT_INACTIVE = "AllowEditingInactivePatients";
        /// <summary>
        /// Public and typed by an interface, so any implementation can be assigned from outside the
        /// form; it stays null until then.
        /// </summary>
        public IInactivityPage _inactivityPage;

        /// <summary>
        /// Public flag with no initializer, so it reads false until some caller sets it.
        /// </summary>
        public bool _ignore_action;

        #region IAM Implementations

        /// <summary>
        /// Null until assigned; nothing here gives it a default server.
        /// </summary>
        private string selectedIAMServer;

        /// <summary>
        /// A System.Threading.Timer runs its callback on a thread-pool thread, not the UI thread,
        /// so work on controls from that callback has to be marshalled back with Invoke or
        /// BeginInvoke. Keeping the timer in a field keeps it referenced, so it is not collected
        /// while it is still meant to fire.
        /// </summary>
        private System.Threading.Timer tokenTimer;
        #endregion

        // document member variables
        public SdiChildDoc activeDoc;
        /// <summary>
        /// Starts null, so code that goes back to the prior document must handle the case where
        /// none has been recorded yet.
        /// </summary>
        public SdiChildDoc previousDoc;
        /// <summary>
        /// Defaults to false; it becomes true only if something assigns it.
        /// </summary>
        public bool bisLoading;

        // image list member variables
        public NPictureBox navPicPhoto;
        /// <summary>
        /// Unlike navPicPhoto, these four picture boxes are built by field initializers, which run
        /// when the form object is created and before any constructor body. They are therefore
        /// non-null from the start unless reassigned, and each field holds its own instance.
        /// </summary>
        public NPictureBox favPicPhoto = new NPictureBox();
        public NPictureBox webLinksPicPhoto = new NPictureBox();
        public NPictureBox messPicPhoto = new NPictureBox();
        public NPictureBox favOEMImage = new NPictureBox();

        // icon member variables
        public Icon icon;

        // dr. first variables
        public DrFirstMgmt drFirstMgr;
        /// <summary>
        /// Public manager reference with no initializer; it is null until assigned.
        /// </summary>
        public OpenPMMgmt openPMMgr;
        /// <summary>
        /// Private collection with no initializer, so it is null rather than empty until assigned,
        /// unlike the cached collections further down.
        /// </summary>
        private DrFirstNotificationCollection drFirstNotificationCollection;

        /// <summary>
        /// Auto-property with a public setter, so any caller with the form can replace the
        /// principal; it starts null.
        /// </summary>
        public RemotePrincipal remotePrincipal { get; set; }


        /// <summary>
        /// Patient searches default to last name until another option is chosen.
        /// </summary>
        SearchOptions currentSearchOption = SearchOptions.enuLastName;

        #region Forms Designers Members

        /// <summary>
        /// Container for components that need disposal; it is null until something creates it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Image list field without an initializer; it is null until assigned.
        /// </summary>
        private System.Windows.Forms.ImageList imglImages;

        /// <summary>
        /// Starts as an empty string rather than null, so string calls on it do not throw before a
        /// real file name is set.
        /// </summary>
        string layoutFileName = "";

        #endregion

        #region Member Variables

        //Shows all the Patients in Methadone Clinic
        System.Data.DataSet dsPatients;

        /// <summary>
        /// A DataView is a filtered and sorted window over a DataTable's rows, not a copy. Edits to
        /// the underlying rows show up through the view, and the view's own filter decides which
        /// rows it exposes.
        /// </summary>
        public System.Data.DataView dvActivePatients;
        /// <summary>
        /// Kept separate from dvActivePatients so that each view can carry its own filter and sort
        /// over the patient data.
        /// </summary>
        private System.Data.DataView dvAllPatients;




        /// <summary>
        /// Counter that starts at 0 when the form is created.
        /// </summary>
        int iLoop = 0;

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        bool bPatientSearchLoad = false;

        /// <summary>
        /// Both flags default to false, so a patient counts as active and valid until code says
        /// otherwise.
        /// </summary>
        bool _isInactive;
        bool _isInvalid;

        /// <summary>
        /// Snapshot of the current patient. Before any patient is set, the name is null, the ID is
        /// 0 and the photo is null, so an ID of 0 cannot be told apart from "no patient" using this
        /// field alone.
        /// </summary>
        string _CurrentPatientDisplayName;
        int _CurrentPatientID;
        Image _CurrentPatientPhoto;

        /// <summary>
        /// Defaults to 0, like _CurrentPatientID, until a value is assigned.
        /// </summary>
        int _ActivePatientID;
        /// <summary>
        /// An unassigned DateTime holds DateTime.MinValue (0001-01-01), not today's date, so
        /// reading it before assignment gives that minimum value.
        /// </summary>
        DateTime _CurrentDate;
        string _CurrentDisplayID;
        /// <summary>
        /// Also DateTime.MinValue until set, so any comparison against a real modified date sees it
        /// as older.
        /// </summary>
        DateTime _CurrentPatientModifiedDate;

        /// <summary>
        /// The fully qualified type name pins these two fields to the framework's MenuItem,
        /// whatever other MenuItem types the imported namespaces provide.
        /// </summary>
        Tortara.Framework.Common.Forms.MenuItem TempMenuItem;
        Tortara.Framework.Common.Forms.MenuItem TempMenuBarItem;

        // The cached lists start empty: their getters load them on first use (Count == 0).
        private OpenBottleCollection _openBottleCollection = new OpenBottleCollection();

        /// <summary>
        /// Same empty-first rule as _openBottleCollection. Because each list is created rather than
        /// left null, callers can test Count without a null check.
        /// </summary>
        private DoseTypeCollection _doseTypeCollection = new DoseTypeCollection();
        private InventoryUnitTypeCollection _inventoryUnitTypeCollection = new InventoryUnitTypeCollection();
        private DrugTypeCollection _drugTypeCollection = new DrugTypeCollection();

        private ScheduleTypeCollection _scheduleTypeCollection = new ScheduleTypeCollection();

        /// <summary>
        /// Holidays follow the same rule: Count == 0 means not yet loaded. A genuinely empty
        /// holiday list would therefore look the same as an unloaded one.
        /// </summary>
        private HolidayCollection _holidayCollection = new HolidayCollection();

        private InventoryDispenseCollection _inventoryDispenseCollection = new InventoryDispenseCollection();

        /// <summary>
        /// Public helper reference; it is null until assigned.
        /// </summary>
        public TortaraCloudIntegrationHelper NetCloudhelper;

        #endregion

        #region MainForm Events

        /// <summary>
        /// Plain EventHandler events; subscribers get the form as sender and EventArgs.Empty, with
        /// no payload describing what changed.
        /// </summary>
        public event EventHandler PatientChanged;
        public event EventHandler DoseInfoChanged;
        public event EventHandler InventoryChanged;
        public event EventHandler PaymentInfoChanged;

        /// <summary>
        /// Handlers of a multicast delegate run one after another on the calling thread, in the
        /// order they subscribed. If one handler throws, the rest do not run and the exception
        /// reaches the caller of this method.
        /// </summary>
        public virtual void OnPatientChanged()
        {
            if (PatientChanged != null)
            {
                PatientChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern as OnPatientChanged: a no-op when nothing is subscribed, otherwise a
        /// synchronous call to every handler.
        /// </summary>
        public virtual void OnDoseInfoChanged()
        {
            if (DoseInfoChanged != null)
            {
                DoseInfoChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Same pattern: inventory subscribers are called synchronously, with this form as sender.
        /// </summary>
        public virtual void OnInventoryChanged()
        {
            if (InventoryChanged != null)
            {
                InventoryChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern for payment subscribers.
        /// </summary>
        public virtual void OnPaymentInfoChanged()
        {
            if (PaymentInfoChanged != null)
            {
                PaymentInfoChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Assigning null drops every subscriber at once, including ones added by other objects,
        /// not just the caller's own. Until someone subscribes again, OnPatientChanged raises
        /// nothing.
        /// </summary>
        public virtual void NullPatientChanged()
        {
            PatientChanged = null;
        }

        /// <summary>
        /// Detaches all payment subscribers; later OnPaymentInfoChanged calls find the event null
        /// and do nothing.
        /// </summary>
        public virtual void NullPaymentInfoChanged()
        {
            PaymentInfoChanged = null;
        }

        /// <summary>
        /// Detaches all dose subscribers in one step.
        /// </summary>
        public virtual void NullDoseInfoChanged()
        {
            DoseInfoChanged = null;
        }

        /// <summary>
        /// Detaches all inventory subscribers in one step.
        /// </summary>
        public virtual void NullInventoryChanged()
        {
            InventoryChanged = null;
        }

        /// <summary>
        /// Unlike the four events above, this one carries a typed ZingDosingStatusUpdateEventArgs
        /// payload. No On... or Null... method is declared beside it.
        /// </summary>
        public event EventHandler<ZingDosingStatusUpdateEventArgs> ZingDosingStatusChanged;
     
        #endregion



        #region Forms Designers
        /// <summary>
        /// None of the control fields from here on has an initializer, so each stays null until
        /// assigned. The numbered separators only draw a divider line between neighbouring items.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private NToolStripButton toolmnuLockUnlockScreen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.ToolStripMenuItem mnuNightlyProcesses;
        private System.Windows.Forms.ToolStripMenuItem mnuMediCalBilling;
        private System.Windows.Forms.ToolStripMenuItem mnuBillingAuthorizations;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoteSupport;
        private System.Windows.Forms.ToolStripMenuItem mnuOtherMedicationInformation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        private System.Windows.Forms.ToolStripMenuItem mnuDrugTypes;
        private System.Windows.Forms.ToolStripMenuItem mnuDoseTypes;
        private System.Windows.Forms.ToolStripMenuItem mnuOtherMedsDrugTypes;
        private System.Windows.Forms.ToolStripMenuItem mnuOtherMedsDoseTypes;
        private System.Windows.Forms.ToolStripMenuItem mnuPatientAssessments;
        private System.Windows.Forms.ToolStripMenuItem mnuSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private NToolStripButton toolmnuAddFavorite;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintOrders;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator100;
        private NToolStripButton toolmnuPatientProfile;
        /// <summary>
        /// A ToolStripSplitButton has two parts. Clicking the main part raises ButtonClick, while
        /// the arrow opens its DropDownItems, so the two actions can be wired to different
        /// behaviour.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton toolmnuDosePatient;
        /// <summary>
        /// Also a split button: its main click and its drop-down items are handled separately.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton toolmnuPayments;
        private NToolStripButton toolmnuOrders;
        /// <summary>
        /// Split button as well, with the same split between ButtonClick and DropDownItems.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton toolmnuDailyActivities;
        private NToolStripButton toolmnuSchedulerCalendar;
        private NToolStripButton toolmnuRunReports;
        private NToolStripButton toolmnuCheckMailBox;
        private NToolStripButton toolmnuPreferences;
        private NToolStripButton toolmnuPDMPCheck;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator37;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator38;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator39;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator43;
        private System.Windows.Forms.ToolStripMenuItem tbmnuDosePatient;
        private System.Windows.Forms.ToolStripMenuItem tbmnuDosingInformation;
        private System.Windows.Forms.ToolStripMenuItem tbmnuRxInfo;
        private System.Windows.Forms.ToolStripMenuItem tbmnuLabelPreparation;
        private System.Windows.Forms.ToolStripMenuItem tbmnuGuestDoseSchedule;
        private System.Windows.Forms.ToolStripMenuItem tbmnuTitrateDetox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator44;
        private System.Windows.Forms.ToolStripMenuItem tbmnuPayments;
        private System.Windows.Forms.ToolStripMenuItem tbmnuReconcileBalances;
        private System.Windows.Forms.ToolStripMenuItem tbmnuDailyActivities;
        private System.Windows.Forms.ToolStripMenuItem tbmnuFlagPatient;
        private System.Windows.Forms.ToolStripMenuItem tbmnuAdvCaseNotes;
        private System.Windows.Forms.ToolStripMenuItem tbmnuAbesentRecords;
        private System.Windows.Forms.ToolStripMenuItem tbmnuDrugScreenResults;
        private System.Windows.Forms.ToolStripMenuItem tbmnuRandomDrugScreens;
        private System.Windows.Forms.ToolStripMenuItem tbmnuTXPlans;
        private System.Windows.Forms.ToolStripMenuItem tbmnuPatientAssessments;
        private System.Windows.Forms.ToolStripMenuItem tbmnuDischargeTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuClinicDoctors;
        private NToolStripButton toolmnuRefreshScreen;
        private NToolStripButton toolmnuSpellCheck;
        private System.Windows.Forms.ToolStripMenuItem mnuLockUnlockScreen;
        private System.Windows.Forms.ToolStripMenuItem mnuAddFavorite;
        private System.Windows.Forms.ToolStripMenuItem mnuRefreshScreen;
        private System.Windows.Forms.ToolStripMenuItem mnuSpellCheck;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveFavorite;
        private System.Windows.Forms.ToolStripMenuItem mnuServices;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator45;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintersandFaxes;
        private NToolStripButton toolmnuSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuBarcodeScanTest;
        private System.Windows.Forms.ToolStripMenuItem mnuSchedulerPreferences;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator46;
        private System.Windows.Forms.ToolStripMenuItem mnuHealthScreen;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem mnuTxPlanPreselectedItems;
        private System.Windows.Forms.ToolStripMenuItem mnuPatientField;
        private System.Windows.Forms.ToolStripMenuItem mnuClearImageCache;
        private System.Windows.Forms.ToolStripMenuItem mnuTitrateDetoxTemplates;
        private System.Windows.Forms.ToolStripMenuItem mnuTitrateDetox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator47;

        private System.Windows.Forms.ToolStripMenuItem mnuClientConfigurationSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuSolsalioTriggers;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvCaseNoteTemplates;
        private System.Windows.Forms.ToolStripMenuItem mnuHolidayTakeoutEligibility;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvCaseNotes;
        private System.Windows.Forms.ToolStripMenuItem mnuPatientGracePeriod;
        private System.Windows.Forms.ToolStripMenuItem mnuRxGenerator;
        private System.Windows.Forms.ToolStripMenuItem mnuSiteAssessments;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator48;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseAllTabs;
        private System.Windows.Forms.ToolStripMenuItem mnuOtherMedicationHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuSolsalioMainHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuSolsalioScreenHelp;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator49;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator101;
        private NToolStripButton toolmnuSolsalioScreenHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuBillingExport;
        private System.Windows.Forms.ToolStripMenuItem mnuDoctorNote;
        private System.Windows.Forms.ToolStripMenuItem mnuNurseNote;
  
        private System.Windows.Forms.ToolStripMenuItem mnuBioIdentify;
    
        private System.Windows.Forms.ToolStripMenuItem mnuCreateHotkeys;
        private System.Windows.Forms.ToolStripMenuItem mnuSNAPNotes;
        private System.Windows.Forms.ToolStripMenuItem mnuReviewTracking;
        private System.Windows.Forms.ToolStripMenuItem mnuTreatmentEpisodes;
        private System.Windows.Forms.ToolStripMenuItem mnuBillingServiceRates;
        private System.Windows.Forms.ToolStripMenuItem mnuDocumentManager;
        private ToolStripMenuItem mnuWebLinks;
        private Xceed.SmartUI.Controls.StatusBar.Panel sbpnlCurrentUserID;
        private Xceed.SmartUI.Controls.StatusBar.Panel sbpnlCurrentUserIDVal;
        private NToolStripButton toolIdentify;
        private ToolStripMenuItem mnuExceptionTracking;
        private ToolStripMenuItem mnuBillableServices;
        private ToolStripMenuItem mnuBillingGenerator;
        private ToolStripMenuItem mnuBillingBatchPayments;
        private ToolStripMenuItem mnuGDPlanning;
        private ToolStripMenuItem mnuApplicationSync;
        private ToolStripMenuItem mnuBillingRenderingProviders;
        private ToolStripMenuItem mnuInventorySuppliers;
        private ToolStripMenuItem mnuPatient;
        private ToolStripMenuItem mnuPatientProfile;
        private ToolStripMenuItem mnuPatientSearch;
        private ToolStripMenuItem mnuFlagPatient;
        private ToolStripMenuItem mnuDischargeTransfer;
        private ToolStripMenuItem mnuPatientTransactionHistory;
        private ToolStripMenuItem mnuAbesentRecords;
        private ToolStripSeparator toolStripSeparator50;
        private ToolStripMenuItem mnuDrawerCounts;
        private ToolStripMenuItem mnuCollectingParties;
        private ToolStripSeparator toolStripSeparator51;
        private ToolStripSeparator toolStripSeparator52;
        private ToolStripSeparator toolStripSeparator53;
        private ToolStripSeparator toolStripSeparator55;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator54;
        private ToolStripSeparator toolStripSeparator56;
        private ToolStripSeparator toolStripSeparator57;
        private ToolStripSeparator toolStripSeparator58;
        private ToolStripMenuItem mnuCheckInScreen;
        private ToolStripMenuItem mnuKioskIDRules;
        private ToolStripMenuItem mnuRequiredKioskPhotos;
        private ToolStripSeparator toolStripSeparator59;
        private ToolStripMenuItem mnuPaymentRateChange;
        private ToolStripSeparator toolStripSeparator60;
        private Xceed.SmartUI.Controls.StatusBar.Panel pnlCurrentSite;
        private System.Windows.Forms.ToolStripMenuItem mnuUserTracking;
        private Xceed.SmartUI.Controls.StatusBar.Panel pnlCurrentSiteName;
        private ToolStripMenuItem mnuTimeTracking;
        private ToolStripMenuItem mnuEnrollSignature;
        private ToolStripMenuItem mnuChargeManager;
        private ToolStripMenuItem mnuExport;
        private ToolStripMenuItem mnuBillingPayers;
        private ToolStripMenuItem mnuBillingProviders;
        private ToolStripMenuItem mnuBillingEpisodes;
        private ToolStripMenuItem mnuBillingServiceFacilities;
        private ToolStripMenuItem mnuBillingReceiverFormat;
        private ToolStripMenuItem mnuBillingPayToProviders;
        private ToolStripMenuItem mnuBillingProvidersGeneric;
        private ToolStripMenuItem mnuInventoryOrdering;
        private ToolStripSeparator toolStripSeparator61;
        private ToolStripMenuItem mnuInventoryReceiving;
        /// <summary>
        /// This field is spelled differently from toolStripSeparator59 above, so it is a separate
        /// field and a separate control, not a second reference to the same one.
        /// </summary>
        private ToolStripSeparator toolStripSeperator59;
        private ToolStripMenuItem mnuPriorAuthorizations;
        private ToolStripMenuItem toolStripMenuItem2;

        private ToolStripMenuItem mnuDiagnosisCodes;

        private Xceed.SmartUI.Controls.StatusBar.Panel lblpnlCurrentMode;
        private Xceed.SmartUI.Controls.StatusBar.Panel lblpnlCurrentModeVal;

        private ToolStripSeparator toolStripSeparator62;
        private ToolStripMenuItem mnuDigitalSigning;
        private ToolStripMenuItem mnuInventoryMinimums;
        private ToolStripMenuItem mnuDocumentSetup;
        private ToolStripMenuItem mnuBillableServiceOverrides;
        private Xceed.SmartUI.Controls.StatusBar.Panel pnlAsyncStatus;
        /// <summary>
        /// Status entries are keyed by Guid and the dictionary starts empty. Dictionary.Add throws
        /// on a duplicate key, while indexer assignment replaces the existing entry; reading a
        /// missing key through the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Guid, OpioAsyncStatus> _opioStatuses = new Dictionary<Guid, OpioAsyncStatus>();
        
        #endregion
        /// <summary>
        /// Starts at 0 until a limit is assigned.
        /// </summary>
        private int _idleTimeLimit = 0;
        /// <summary>
        /// Public flag that defaults to false. It is separate from IsIAMEnabled, which is read from
        /// configuration when the form is created.
        /// </summary>
        public bool IsIAMMode;
        #region Designer Vars
        public Solsalio.Common.Forms.App appObject;
        /// <summary>
        /// Protected, so derived forms can reach the grid layout directly; it is null until
        /// assigned.
        /// </summary>
        protected GridEXLayout gridEXLayout1;
        public ToolStrip tbPatientSearch;
        /// <summary>
        /// Public combo box, so code outside the form can read or change the patient search text.
        /// </summary>
        public ToolStripComboBox cboPatientSearch;
        private ToolStripLabel lblPatientDisplay;

        public NToolStripButton toolPatientSearch;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Public refresh button on the patient search toolbar; outside code can reach it because
        /// it is public.
        /// </summary>
        public NToolStripButton toolRefreshList;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// This field shares its name with its type. Inside this class, MenuStrip in an expression
        /// means this field, while in a type position it still names the MenuStrip type.
        /// </summary>
        public MenuStrip MenuStrip;
        private ToolStripMenuItem MSmnuFile;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem MSmnuHelp;
        private ToolStripMenuItem mnuContents;
        private ToolStripMenuItem mnuIndex;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuAboutUs;
        private ToolStripMenuItem MSmnuAccounting;
        /// <summary>
        /// Public, unlike most menu fields, so outside code can add to or change the pharmacy menu.
        /// </summary>
        public ToolStripMenuItem MSmnuPharmacy;
        private ToolStripMenuItem MSmnuInventory;
        private ToolStripMenuItem MSmnuMedical;
        private ToolStrip tbToolStip;
        private NToolStripButton toolBack;
        private NToolStripButton toolForward;
        private NToolStripButton toolHome;
        private ToolStripMenuItem MSmnuCounselor;
        private ToolStripMenuItem MSmnuAssessments;
        private ToolStripMenuItem MSmnuOtherActivities;
        private ToolStripMenuItem MSmnuReports;
        private ToolStripMenuItem MSmnuAdministration;
        private ToolStripMenuItem MSmnuTools;
        private ToolStripMenuItem mnuPayments;
        private ToolStripMenuItem mnuPaymentInformation;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mnuFinancialContract;
        private ToolStripMenuItem mnuBalanceJournal;
        private ToolStripMenuItem mnuReconcileBalances;
        private ToolStripMenuItem mnuRxInfo;
        private ToolStripMenuItem mnuGuestDoseSchedule;
        /// <summary>
        /// Public dose menu item, reachable from outside the form.
        /// </summary>
        public ToolStripMenuItem mnuDosePatient;
        private ToolStripMenuItem mnuDosingInformation;
        private ToolStripMenuItem mnuDosingHistory;
        private ToolStripMenuItem mnuOrderHistory;
        /// <summary>
        /// Public dosing-queue menu item, reachable from outside the form.
        /// </summary>
        public ToolStripMenuItem mnuDosingQueue;
        private ToolStripMenuItem mnuSwitchBulkBottles;
        private ToolStripMenuItem mnuOpenCloseBottles;
        private ToolStripMenuItem mnuPumpSetup;
        private ToolStripMenuItem mnuAddtoBulk;
        private ToolStripMenuItem mnuReconcileBulk;
        private ToolStripMenuItem mnuTransferBulk;
        private ToolStripMenuItem mnuAddtoUnitsFromBulk;
        private ToolStripMenuItem mnuUnitInventoryTotals;
        private ToolStripMenuItem mnuReassignUnits;
        private ToolStripMenuItem mnuAddtoExistingUnits;
        private ToolStripMenuItem mnuReconcileUnits;
        private ToolStripMenuItem mnuPumpDoses;
        private ToolStripMenuItem mnuPrepareDailyPour;
        private ToolStripMenuItem mnuOrders;
        private ToolStripMenuItem mnuOrderMesgApproval;
        private ToolStripMenuItem mnuDailyActivities;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mnuTXPlans;
        private ToolStripMenuItem mnuTXPlanTemplates;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mnuCaseNotes;
        private ToolStripMenuItem mnuCaseNoteTemplates;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mnuGroupNotes;
        private ToolStripMenuItem mnuGroupDefinition;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem mnuDrugScreenResults;
        private ToolStripMenuItem mnuRandomDrugScreens;
        private ToolStripMenuItem mnuMakeReferral;
        private ToolStripMenuItem mnuPrintSetup;
        private ToolStripMenuItem mnuAssessmentWizard;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuSolsalioPerspective;
        private ToolStripMenuItem mnuCorporateDashboard;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem mnuWaitingList;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem mnuReferralAgencies;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem mnuSchedulerCalendar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnuClinicInformation;
        private System.Windows.Forms.ToolStripMenuItem mnuAddresses;
        private System.Windows.Forms.ToolStripMenuItem mnuComments;
        private System.Windows.Forms.ToolStripMenuItem mnuSchedulerReviewEvents;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckMailBox;
        private System.Windows.Forms.ToolStripMenuItem mnuEmailSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuRunReports;
        private System.Windows.Forms.ToolStripMenuItem mnuHolidays;
        private System.Windows.Forms.ToolStripMenuItem mnuPreferences;
        private System.Windows.Forms.ToolStripMenuItem mnuClientIDAdministration;
        private System.Windows.Forms.ToolStripMenuItem mnuCodeTables;
        private System.Windows.Forms.ToolStripMenuItem mnuInventoryRules;
        private System.Windows.Forms.ToolStripMenuItem mnuReportPreferences;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelPreferences;
        private System.Windows.Forms.ToolStripMenuItem mnuEmployeeProfile;
        private System.Windows.Forms.ToolStripMenuItem mnuSecurity;
        private System.Windows.Forms.ToolStripMenuItem mnuSolsalioHome;
        private System.Windows.Forms.ToolStripMenuItem mnuWhatsNew;
        private System.Windows.Forms.ToolStripMenuItem mnuHideShowNavigation;
        private System.Windows.Forms.ToolStripMenuItem mnuHideShowStatusBar;
        private System.Windows.Forms.ToolStripMenuItem mnuHideShowToolbar;
        /// <summary>
        /// Public split button, so its drop-down items and main click can be changed from outside
        /// the form.
        /// </summary>
        public System.Windows.Forms.ToolStripSplitButton toolSearchBy;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchByLastName;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchByPatientID;
        private System.Windows.Forms.ToolStripMenuItem mnuCaseLoadTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelPreparation;
        private System.Windows.Forms.ToolStripMenuItem mnuMedCount;
        #endregion
        /// <summary>
        /// Null until a log-in result is stored.
        /// </summary>
        LogInResult logOnResult;
        /// <summary>
        /// Counter that starts at 0.
        /// </summary>
        int iFormClosingLoop;

        /// <summary>
        /// Public and null until assigned, so code building help links must handle a missing server
        /// address.
        /// </summary>
        public string HelpServerURL;

        /// <summary>
        /// Starts false, so the form counts as logged out until set.
        /// </summary>
        private bool is_logged_in = false;
        /// <summary>
        /// System.Threading, System.Timers and System.Windows.Forms all define a Timer type; the
        /// file's alias makes the bare name mean the Windows Forms one. That timer raises Tick on
        /// the UI thread through the message loop, so it needs a running message loop, unlike the
        /// two System.Threading timers below.
        /// </summary>
        private System.Windows.Forms.Timer _notificationTimer;

        /// <summary>
        /// Public interface reference; it is null until an implementation is assigned.
        /// </summary>
        public ExtAPI.MPM.IExtAPI oMPM;

     
        /// <summary>
        /// Both timers are System.Threading timers, so their callbacks run on pool threads and can
        /// overlap the UI thread.
        /// </summary>
        private System.Threading.Timer notificationTimer;
        private System.Threading.Timer NotificationWindowTimer;
        /// <summary>
        /// Read once, when the form object is created, through a field initializer. Only the exact
        /// text "1" enables IAM: "true", " 1" or a missing key (null) all give false, and later
        /// changes to the config file are not seen by this instance.
        /// </summary>
        private bool IsIAMEnabled = ConfigurationManager.AppSettings[AppSettingsKey.EnableIAM] == "1";

        /// <summary>
        /// Null until assigned, and calling a null delegate throws NullReferenceException.
        /// </summary>
        private PresentLoginWorkDelegate presentLoginWorkDelegate;

        /// <summary>
        /// Public delegate field, so any caller can replace the handler; it is null until set.
        /// </summary>
        public UpdatetwMessagesImage myUpdatetwMessagesImageDelegate;

        /// <summary>
        /// Both idle fields are static, so every MainForm instance shares them and they outlive any
        /// single form. Their defaults are false and DateTime.MinValue.
        /// </summary>
        static bool isIdleLocked;
        static DateTime _lastActivityTime;
        /// <summary>
        /// Per-instance value, unlike the static idle fields above; it is DateTime.MinValue until
        /// set.
        /// </summary>
        private DateTime _wentIdle;
        /// <summary>
        /// Tick counter that starts at 0 for each new form.
        /// </summary>
        private int _idleTicks = 0;
    }
}
