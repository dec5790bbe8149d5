using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using System.Drawing;
using Xceed.Grid;
using Xceed.Editors;
using Solsalio.Common;
using Tortara.Framework.Controls;
using Xceed.SmartUI.Controls.ToolBar;
using Telerik.WinControls.UI;

namespace Solsalio.Client
{
	/// <summary>
    /// Summary description for MainForm.
	/// </summary>
    public partial class MainForm : Tortara.Framework.Forms.SdiForm, Tortara.Framework.WebAPI.Authentication.Shared.Interfaces.IReloginProvider, IMessageFilter
	{
      
        
        # region Menu Item declarations

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.imglImages = new System.Windows.Forms.ImageList(this.components);
            this.tbPatientSearch = new System.Windows.Forms.ToolStrip();
            this.toolPatientSearch = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolRefreshList = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolIdentify = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSearchBy = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuSearchByPatientID = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchByLastName = new System.Windows.Forms.ToolStripMenuItem();
            this.cboPatientSearch = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblPatientDisplay = new System.Windows.Forms.ToolStripLabel();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.MSmnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatientField = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatientProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatientSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFlagPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDischargeTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbesentRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatientTransactionHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollectingParties = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuAccounting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckInScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPaymentInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBalanceJournal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChargeManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFinancialContract = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDrawerCounts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReconcileBalances = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator100 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPatientGracePeriod = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBillingAuthorizations = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator52 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMediCalBilling = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator53 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBillingBatchPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingGenerator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingProviders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingProvidersGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingRenderingProviders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingPayToProviders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillableServices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingPayers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingEpisodes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingServiceFacilities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillingReceiverFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBillableServiceOverrides = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPriorAuthorizations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiagnosisCodes = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuPharmacy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDosePatient = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDosingQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDosingInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRxInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGuestDoseSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTitrateDetox = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTitrateDetoxTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDosingHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrderHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLabelPreparation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOtherMedicationInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtherMedicationHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator54 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRxGenerator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNurseNote = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMedCount = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenCloseBottles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSwitchBulkBottles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInventorySuppliers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddtoBulk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReconcileBulk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransferBulk = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddtoUnitsFromBulk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReconcileUnits = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReassignUnits = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddtoExistingUnits = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnitInventoryTotals = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrepareDailyPour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPumpDoses = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPumpSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator61 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInventoryOrdering = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInventoryReceiving = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInventoryMinimums = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuMedical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrderMesgApproval = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHealthScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDoctorNote = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExceptionTracking = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuCounselor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDailyActivities = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTXPlans = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTXPlanTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSNAPNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCaseNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCaseNoteTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvCaseNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvCaseNoteTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGroupNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGroupDefinition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDrugScreenResults = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRandomDrugScreens = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMakeReferral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReviewTracking = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreatmentEpisodes = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuAssessments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPatientAssessments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSiteAssessments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAssessmentWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuOtherActivities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSolsalioPerspective = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWaitingList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClinicInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReferralAgencies = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSchedulerCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchedulerReviewEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClinicDoctors = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddresses = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCheckMailBox = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmailSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBarcodeScanTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSolsalioTriggers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDocumentManager = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDocumentSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWebLinks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTimeTracking = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator62 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDigitalSigning = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRunReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorporateDashboard = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuAdministration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCodeTables = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTxPlanPreselectedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHolidays = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHolidayTakeoutEligibility = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClientIDAdministration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCaseLoadTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEmployeeProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuApplicationSync = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSecurity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchedulerPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUserTracking = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNightlyProcesses = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInventoryRules = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrugTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDoseTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtherMedsDrugTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtherMedsDoseTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClientConfigurationSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator59 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBillingServiceRates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaymentRateChange = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperator59 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKioskIDRules = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRequiredKioskPhotos = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLockUnlockScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefreshScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpellCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearImageCache = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuServices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintersandFaxes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHideShowNavigation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHideShowStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHideShowToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseAllTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBioIdentify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateHotkeys = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGDPlanning = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnrollSignature = new System.Windows.Forms.ToolStripMenuItem();
            this.MSmnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWhatsNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator60 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRemoteSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSolsalioHome = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSolsalioMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSolsalioScreenHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAboutUs = new System.Windows.Forms.ToolStripMenuItem();
            this.tbToolStip = new System.Windows.Forms.ToolStrip();
            this.toolBack = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolForward = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolHome = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuLockUnlockScreen = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolmnuAddFavorite = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolmnuRefreshScreen = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolmnuSpellCheck = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuDosePatient = new System.Windows.Forms.ToolStripSplitButton();
            this.tbmnuDosePatient = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuDosingInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuRxInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuLabelPreparation = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuGuestDoseSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuTitrateDetox = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuPatientProfile = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuPayments = new System.Windows.Forms.ToolStripSplitButton();
            this.tbmnuPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuReconcileBalances = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuOrders = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuDailyActivities = new System.Windows.Forms.ToolStripSplitButton();
            this.tbmnuDailyActivities = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuFlagPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuAdvCaseNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuAbesentRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuDrugScreenResults = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuRandomDrugScreens = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuTXPlans = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuPatientAssessments = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmnuDischargeTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuSchedulerCalendar = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuCheckMailBox = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuRunReports = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuSearch = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator101 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuPDMPCheck = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuPreferences = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            this.toolmnuSolsalioScreenHelp = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.sbpnlCurrentUserID = new Xceed.SmartUI.Controls.StatusBar.Panel("User:");
            this.sbpnlCurrentUserIDVal = new Xceed.SmartUI.Controls.StatusBar.Panel();
            this.pnlCurrentSite = new Xceed.SmartUI.Controls.StatusBar.Panel();
            this.pnlCurrentSiteName = new Xceed.SmartUI.Controls.StatusBar.Panel("Site:");
            this.lblpnlCurrentMode = new Xceed.SmartUI.Controls.StatusBar.Panel("Version:");
            this.lblpnlCurrentModeVal = new Xceed.SmartUI.Controls.StatusBar.Panel();
            this.pnlAsyncStatus = new Xceed.SmartUI.Controls.StatusBar.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).BeginInit();
            this.dwManager.SuspendLayout();
            this.tbPatientSearch.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.tbToolStip.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusBar
            // 
            this.StatusBar.BackColor = System.Drawing.SystemColors.Control;
            this.StatusBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.StatusBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.pnlAsyncStatus,
            this.pnlCurrentSiteName,
            this.pnlCurrentSite,
            this.sbpnlCurrentUserID,
            this.sbpnlCurrentUserIDVal,
            this.lblpnlCurrentMode,
            this.lblpnlCurrentModeVal});
            this.StatusBar.Location = new System.Drawing.Point(0, 604);
            this.StatusBar.Size = new System.Drawing.Size(1012, 23);
            this.StatusBar.Text = "";
            // 
            // ClientArea
            // 
            this.ClientArea.Size = new System.Drawing.Size(1012, 524);
            // 
            // dwManager
            // 
            this.dwManager.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dwManager.Location = new System.Drawing.Point(0, 80);
            this.dwManager.Size = new System.Drawing.Size(1012, 524);
            this.dwManager.ActiveDocumentChanged += new System.EventHandler(this.dwManager_ActiveDocumentChanged);
            this.dwManager.DocumentWindowClosed += new ActiproSoftware.DockableWindow.DWDocumentWindowEventHandler(this.dwManager_DocumentWindowClosed_1);
            this.dwManager.LayoutLoaded += new System.EventHandler(this.dwManager_LayoutLoaded);
            this.dwManager.Controls.SetChildIndex(this.ClientArea, 0);
            // 
            // separatorTool1
            // 
            this.separatorTool1.Name = "separatorTool1";
            // 
            // imglImages
            // 
            this.imglImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglImages.ImageStream")));
            this.imglImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imglImages.Images.SetKeyName(0, "");
            // 
            // tbPatientSearch
            // 
            this.tbPatientSearch.GripStyle = ToolStripGripStyle.Hidden;
            this.tbPatientSearch.Items.AddRange(new ToolStripItem[] {
            this.toolPatientSearch,
            this.toolRefreshList,
            this.toolIdentify,
            this.toolStripSeparator2,
            this.toolSearchBy,
            this.cboPatientSearch,
            this.toolStripSeparator1,
            this.lblPatientDisplay});
            this.tbPatientSearch.Location = new System.Drawing.Point(0, 55);
            this.tbPatientSearch.Name = "tbPatientSearch";
            this.tbPatientSearch.Size = new System.Drawing.Size(1012, 25);
            this.tbPatientSearch.TabIndex = 0;
            this.tbPatientSearch.TabStop = true;
            this.tbPatientSearch.Text = "toolStrip1";
            // 
            // toolPatientSearch
            // 
            this.toolPatientSearch.AssociatedMenuName = null;
            this.toolPatientSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolPatientSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolPatientSearch.Image")));
            this.toolPatientSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPatientSearch.Name = "toolPatientSearch";
            this.toolPatientSearch.Size = new System.Drawing.Size(23, 22);
            this.toolPatientSearch.ToolTipText = "Patient Search";
            this.toolPatientSearch.Click += new System.EventHandler(this.toolPatientSearch_Click);
            // 
            // toolRefreshList
            // 
            this.toolRefreshList.AssociatedMenuName = null;
            this.toolRefreshList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolRefreshList.Image = ((System.Drawing.Image)(resources.GetObject("toolRefreshList.Image")));
            this.toolRefreshList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefreshList.Name = "toolRefreshList";
            this.toolRefreshList.Size = new System.Drawing.Size(23, 22);
            this.toolRefreshList.ToolTipText = "Refresh Patient List";
            this.toolRefreshList.Click += new System.EventHandler(this.toolRefreshList_Click);
            // 
            // toolIdentify
            // 
            this.toolIdentify.AssociatedMenuName = null;
            this.toolIdentify.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolIdentify.Image = ((System.Drawing.Image)(resources.GetObject("toolIdentify.Image")));
            this.toolIdentify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolIdentify.Name = "toolIdentify";
            this.toolIdentify.Size = new System.Drawing.Size(23, 22);
            this.toolIdentify.ToolTipText = "Identify Patient";
            this.toolIdentify.Click += new System.EventHandler(this.toolIdentify_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolSearchBy
            // 
            this.toolSearchBy.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolSearchBy.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuSearchByPatientID,
            this.mnuSearchByLastName});
            this.toolSearchBy.Image = ((System.Drawing.Image)(resources.GetObject("toolSearchBy.Image")));
            this.toolSearchBy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSearchBy.Name = "toolSearchBy";
            this.toolSearchBy.Size = new System.Drawing.Size(74, 22);
            this.toolSearchBy.Text = "Patient ID";
            this.toolSearchBy.ButtonClick += new System.EventHandler(this.toolSearchBy_Click);
            // 
            // mnuSearchByPatientID
            // 
            this.mnuSearchByPatientID.Name = "mnuSearchByPatientID";
            this.mnuSearchByPatientID.Size = new System.Drawing.Size(130, 22);
            this.mnuSearchByPatientID.Text = "Patient ID";
            this.mnuSearchByPatientID.Click += new System.EventHandler(this.mnuSearchByPatientID_Click);
            // 
            // mnuSearchByLastName
            // 
            this.mnuSearchByLastName.Name = "mnuSearchByLastName";
            this.mnuSearchByLastName.Size = new System.Drawing.Size(130, 22);
            this.mnuSearchByLastName.Text = "Last Name";
            this.mnuSearchByLastName.Click += new System.EventHandler(this.mnuSearchByLastName_Click);
            // 
            // cboPatientSearch
            // 
            this.cboPatientSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboPatientSearch.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboPatientSearch.MaxDropDownItems = 12;
            this.cboPatientSearch.Name = "cboPatientSearch";
            this.cboPatientSearch.Size = new System.Drawing.Size(200, 25);
            this.cboPatientSearch.SelectedIndexChanged += new System.EventHandler(this.cboPatientSearch_SelectedIndexChanged);
            this.cboPatientSearch.Leave += new System.EventHandler(this.cboPatientSearch_Leave);
            this.cboPatientSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cboPatientSearch_KeyUp);
            this.cboPatientSearch.TextChanged += new System.EventHandler(this.cboPatientSearch_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblPatientDisplay
            // 
            this.lblPatientDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPatientDisplay.Name = "lblPatientDisplay";
            this.lblPatientDisplay.Size = new System.Drawing.Size(0, 22);
            // 
            // MenuStrip
            // 
            this.MenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MenuStrip.Items.AddRange(new ToolStripItem[] {
            this.MSmnuFile,
            this.mnuPatient,
            this.MSmnuAccounting,
            this.MSmnuPharmacy,
            this.MSmnuInventory,
            this.MSmnuMedical,
            this.MSmnuCounselor,
            this.MSmnuAssessments,
            this.MSmnuOtherActivities,
            this.MSmnuReports,
            this.MSmnuAdministration,
            this.MSmnuTools,
            this.MSmnuHelp});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Padding = new Padding(0);
            this.MenuStrip.RightToLeft = RightToLeft.No;
            this.MenuStrip.Size = new System.Drawing.Size(1012, 24);
            this.MenuStrip.TabIndex = 14;
            // 
            // MSmnuFile
            // 
            this.MSmnuFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuPrintSetup,
            this.toolStripSeparator4,
            this.mnuExport,
            this.mnuPatientField,
            this.mnuExit});
            this.MSmnuFile.Name = "MSmnuFile";
            this.MSmnuFile.Size = new System.Drawing.Size(35, 24);
            this.MSmnuFile.Text = "&File";
            // 
            // mnuPrintSetup
            // 
            this.mnuPrintSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuPrintSetup.Name = "mnuPrintSetup";
            this.mnuPrintSetup.ShortcutKeys = ((Keys)((Keys.Control | Keys.P)));
            this.mnuPrintSetup.Size = new System.Drawing.Size(167, 22);
            this.mnuPrintSetup.Tag = "2";
            this.mnuPrintSetup.Text = "&Print Setup";
            this.mnuPrintSetup.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(164, 6);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(167, 22);
            this.mnuExport.Text = "File Export";
            this.mnuExport.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPatientField
            // 
            this.mnuPatientField.Name = "mnuPatientField";
            this.mnuPatientField.ShortcutKeys = ((Keys)((Keys.Alt | Keys.P)));
            this.mnuPatientField.Size = new System.Drawing.Size(167, 22);
            this.mnuPatientField.Text = "Patient Field";
            this.mnuPatientField.Visible = false;
            this.mnuPatientField.Click += new System.EventHandler(this.mnuPatientField_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(167, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuPatient
            // 
            this.mnuPatient.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuPatientProfile,
            this.mnuPatientSearch,
            this.toolStripSeparator50,
            this.mnuFlagPatient,
            this.mnuDischargeTransfer,
            this.mnuAbesentRecords,
            this.mnuPatientTransactionHistory,
            this.mnuCollectingParties});
            this.mnuPatient.Name = "mnuPatient";
            this.mnuPatient.Size = new System.Drawing.Size(53, 24);
            this.mnuPatient.Text = "Patient";
            // 
            // mnuPatientProfile
            // 
            this.mnuPatientProfile.Name = "mnuPatientProfile";
            this.mnuPatientProfile.ShortcutKeys = ((Keys)((Keys.Control | Keys.I)));
            this.mnuPatientProfile.Size = new System.Drawing.Size(169, 22);
            this.mnuPatientProfile.Tag = "2";
            this.mnuPatientProfile.Text = "&Profile";
            this.mnuPatientProfile.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPatientSearch
            // 
            this.mnuPatientSearch.Name = "mnuPatientSearch";
            this.mnuPatientSearch.Size = new System.Drawing.Size(169, 22);
            this.mnuPatientSearch.Tag = "2";
            this.mnuPatientSearch.Text = "Find a Pa&tient";
            this.mnuPatientSearch.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator50
            // 
            this.toolStripSeparator50.Name = "toolStripSeparator50";
            this.toolStripSeparator50.Size = new System.Drawing.Size(166, 6);
            // 
            // mnuFlagPatient
            // 
            this.mnuFlagPatient.Name = "mnuFlagPatient";
            this.mnuFlagPatient.ShortcutKeys = ((Keys)((Keys.Control | Keys.F)));
            this.mnuFlagPatient.Size = new System.Drawing.Size(169, 22);
            this.mnuFlagPatient.Tag = "2";
            this.mnuFlagPatient.Text = "&Flag Patient";
            this.mnuFlagPatient.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDischargeTransfer
            // 
            this.mnuDischargeTransfer.Name = "mnuDischargeTransfer";
            this.mnuDischargeTransfer.Size = new System.Drawing.Size(169, 22);
            this.mnuDischargeTransfer.Tag = "";
            this.mnuDischargeTransfer.Text = "&Discharge/Transfer";
            this.mnuDischargeTransfer.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuAbesentRecords
            // 
            this.mnuAbesentRecords.Name = "mnuAbesentRecords";
            this.mnuAbesentRecords.Size = new System.Drawing.Size(169, 22);
            this.mnuAbesentRecords.Tag = "2";
            this.mnuAbesentRecords.Text = "Absent &Records";
            this.mnuAbesentRecords.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPatientTransactionHistory
            // 
            this.mnuPatientTransactionHistory.Name = "mnuPatientTransactionHistory";
            this.mnuPatientTransactionHistory.Size = new System.Drawing.Size(169, 22);
            this.mnuPatientTransactionHistory.Text = "Transaction &History";
            this.mnuPatientTransactionHistory.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCollectingParties
            // 
            this.mnuCollectingParties.Name = "mnuCollectingParties";
            this.mnuCollectingParties.Size = new System.Drawing.Size(169, 22);
            this.mnuCollectingParties.Text = "&Collecting Parties";
            this.mnuCollectingParties.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuAccounting
            // 
            this.MSmnuAccounting.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuPayments,
            this.mnuCheckInScreen,
            this.toolStripSeparator8,
            this.mnuPaymentInformation,
            this.mnuBalanceJournal,
            this.mnuChargeManager,
            this.mnuFinancialContract,
            this.toolStripSeparator19,
            this.mnuDrawerCounts,
            this.mnuReconcileBalances,
            this.toolStripSeparator100,
            this.mnuPatientGracePeriod,
            this.toolStripSeparator51,
            this.mnuBillingAuthorizations,
            this.toolStripSeparator52,
            this.mnuMediCalBilling,
            this.mnuBillingExport,
            this.toolStripSeparator53,
            this.mnuBillingBatchPayments,
            this.mnuBillingGenerator,
            this.mnuBillingProviders,
            this.mnuBillingProvidersGeneric,
            this.mnuBillingRenderingProviders,
            this.mnuBillingPayToProviders,
            this.mnuBillableServices,
            this.mnuBillingPayers,
            this.mnuBillingEpisodes,
            this.mnuBillingServiceFacilities,
            this.mnuBillingReceiverFormat,
            this.mnuBillableServiceOverrides,
            this.mnuPriorAuthorizations,
            this.mnuDiagnosisCodes});
            this.MSmnuAccounting.Name = "MSmnuAccounting";
            this.MSmnuAccounting.Size = new System.Drawing.Size(72, 24);
            this.MSmnuAccounting.Text = "&Accounting";
            // 
            // mnuPayments
            // 
            this.mnuPayments.BackColor = System.Drawing.SystemColors.Control;
            this.mnuPayments.Name = "mnuPayments";
            this.mnuPayments.Size = new System.Drawing.Size(213, 22);
            this.mnuPayments.Tag = "2";
            this.mnuPayments.Text = "&Payments";
            this.mnuPayments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCheckInScreen
            // 
            this.mnuCheckInScreen.Name = "mnuCheckInScreen";
            this.mnuCheckInScreen.Size = new System.Drawing.Size(213, 22);
            this.mnuCheckInScreen.Text = "&Check-In Screen";
            this.mnuCheckInScreen.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuPaymentInformation
            // 
            this.mnuPaymentInformation.Name = "mnuPaymentInformation";
            this.mnuPaymentInformation.ShortcutKeys = ((Keys)((Keys.Control | Keys.Y)));
            this.mnuPaymentInformation.Size = new System.Drawing.Size(213, 22);
            this.mnuPaymentInformation.Tag = "2";
            this.mnuPaymentInformation.Text = "Pa&yment Information";
            this.mnuPaymentInformation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBalanceJournal
            // 
            this.mnuBalanceJournal.Name = "mnuBalanceJournal";
            this.mnuBalanceJournal.Size = new System.Drawing.Size(213, 22);
            this.mnuBalanceJournal.Tag = "2";
            this.mnuBalanceJournal.Text = "Balance &Journal";
            this.mnuBalanceJournal.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuChargeManager
            // 
            this.mnuChargeManager.Name = "mnuChargeManager";
            this.mnuChargeManager.Size = new System.Drawing.Size(213, 22);
            this.mnuChargeManager.Text = "Charge Manager";
            this.mnuChargeManager.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuFinancialContract
            // 
            this.mnuFinancialContract.Name = "mnuFinancialContract";
            this.mnuFinancialContract.Size = new System.Drawing.Size(213, 22);
            this.mnuFinancialContract.Tag = "2";
            this.mnuFinancialContract.Text = "&Financial Contract";
            this.mnuFinancialContract.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuDrawerCounts
            // 
            this.mnuDrawerCounts.Name = "mnuDrawerCounts";
            this.mnuDrawerCounts.Size = new System.Drawing.Size(213, 22);
            this.mnuDrawerCounts.Text = "&Drawer Count";
            this.mnuDrawerCounts.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReconcileBalances
            // 
            this.mnuReconcileBalances.Name = "mnuReconcileBalances";
            this.mnuReconcileBalances.Size = new System.Drawing.Size(213, 22);
            this.mnuReconcileBalances.Tag = "2";
            this.mnuReconcileBalances.Text = "&Reconcile Balances";
            this.mnuReconcileBalances.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator100
            // 
            this.toolStripSeparator100.Name = "toolStripSeparator100";
            this.toolStripSeparator100.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuPatientGracePeriod
            // 
            this.mnuPatientGracePeriod.Name = "mnuPatientGracePeriod";
            this.mnuPatientGracePeriod.Size = new System.Drawing.Size(213, 22);
            this.mnuPatientGracePeriod.Text = "&Grace Period";
            this.mnuPatientGracePeriod.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator51
            // 
            this.toolStripSeparator51.Name = "toolStripSeparator51";
            this.toolStripSeparator51.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuBillingAuthorizations
            // 
            this.mnuBillingAuthorizations.Name = "mnuBillingAuthorizations";
            this.mnuBillingAuthorizations.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingAuthorizations.Text = "Billing &Authorizations";
            this.mnuBillingAuthorizations.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator52
            // 
            this.toolStripSeparator52.Name = "toolStripSeparator52";
            this.toolStripSeparator52.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuMediCalBilling
            // 
            this.mnuMediCalBilling.Name = "mnuMediCalBilling";
            this.mnuMediCalBilling.Size = new System.Drawing.Size(213, 22);
            this.mnuMediCalBilling.Text = "&Medi-Cal Billing";
            this.mnuMediCalBilling.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingExport
            // 
            this.mnuBillingExport.Name = "mnuBillingExport";
            this.mnuBillingExport.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingExport.Text = "Medi-Cal Billing &Export";
            this.mnuBillingExport.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator53
            // 
            this.toolStripSeparator53.Name = "toolStripSeparator53";
            this.toolStripSeparator53.Size = new System.Drawing.Size(210, 6);
            // 
            // mnuBillingBatchPayments
            // 
            this.mnuBillingBatchPayments.Name = "mnuBillingBatchPayments";
            this.mnuBillingBatchPayments.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingBatchPayments.Text = "Batch Payements";
            this.mnuBillingBatchPayments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingGenerator
            // 
            this.mnuBillingGenerator.Name = "mnuBillingGenerator";
            this.mnuBillingGenerator.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingGenerator.Text = "Third Party &Billing";
            this.mnuBillingGenerator.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingProviders
            // 
            this.mnuBillingProviders.Name = "mnuBillingProviders";
            this.mnuBillingProviders.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingProviders.Text = "Billing Providers";
            this.mnuBillingProviders.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingProvidersGeneric
            // 
            this.mnuBillingProvidersGeneric.Name = "mnuBillingProvidersGeneric";
            this.mnuBillingProvidersGeneric.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingProvidersGeneric.Text = "Billing Providers";
            this.mnuBillingProvidersGeneric.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingRenderingProviders
            // 
            this.mnuBillingRenderingProviders.Name = "mnuBillingRenderingProviders";
            this.mnuBillingRenderingProviders.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingRenderingProviders.Text = "Rendering Providers";
            this.mnuBillingRenderingProviders.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingPayToProviders
            // 
            this.mnuBillingPayToProviders.Name = "mnuBillingPayToProviders";
            this.mnuBillingPayToProviders.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingPayToProviders.Text = "Pay-To Providers";
            this.mnuBillingPayToProviders.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillableServices
            // 
            this.mnuBillableServices.Name = "mnuBillableServices";
            this.mnuBillableServices.Size = new System.Drawing.Size(213, 22);
            this.mnuBillableServices.Text = "Billab&le Services";
            this.mnuBillableServices.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingPayers
            // 
            this.mnuBillingPayers.Name = "mnuBillingPayers";
            this.mnuBillingPayers.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingPayers.Text = "Payers";
            this.mnuBillingPayers.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingEpisodes
            // 
            this.mnuBillingEpisodes.Name = "mnuBillingEpisodes";
            this.mnuBillingEpisodes.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingEpisodes.Text = "Billing Episodes";
            this.mnuBillingEpisodes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingServiceFacilities
            // 
            this.mnuBillingServiceFacilities.Name = "mnuBillingServiceFacilities";
            this.mnuBillingServiceFacilities.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingServiceFacilities.Text = "Service Facilities";
            this.mnuBillingServiceFacilities.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillingReceiverFormat
            // 
            this.mnuBillingReceiverFormat.Name = "mnuBillingReceiverFormat";
            this.mnuBillingReceiverFormat.Size = new System.Drawing.Size(213, 22);
            this.mnuBillingReceiverFormat.Text = "Receiver-Format";
            this.mnuBillingReceiverFormat.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuBillableServiceOverrides
            // 
            this.mnuBillableServiceOverrides.Name = "mnuBillableServiceOverrides";
            this.mnuBillableServiceOverrides.Size = new System.Drawing.Size(213, 22);
            this.mnuBillableServiceOverrides.Text = "Billable Service Overrides";
            this.mnuBillableServiceOverrides.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPriorAuthorizations
            // 
            this.mnuPriorAuthorizations.Name = "mnuPriorAuthorizations";
            this.mnuPriorAuthorizations.Size = new System.Drawing.Size(213, 22);
            this.mnuPriorAuthorizations.Text = "Prior Authorizations";
            this.mnuPriorAuthorizations.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDiagnosisCodes
            // 
            this.mnuDiagnosisCodes.Name = "mnuDiagnosisCodes";
            this.mnuDiagnosisCodes.Size = new System.Drawing.Size(213, 22);
            this.mnuDiagnosisCodes.Text = "Diagnosis Codes";
            this.mnuDiagnosisCodes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuPharmacy
            // 
            this.MSmnuPharmacy.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuDosePatient,
            this.mnuDosingQueue,
            this.toolStripSeparator20,
            this.mnuDosingInformation,
            this.mnuRxInfo,
            this.mnuGuestDoseSchedule,
            this.toolStripSeparator48,
            this.mnuTitrateDetox,
            this.mnuTitrateDetoxTemplates,
            this.toolStripSeparator21,
            this.mnuDosingHistory,
            this.mnuOrderHistory,
            this.toolStripSeparator34,
            this.mnuLabelPreparation,
            this.toolStripSeparator55,
            this.mnuOtherMedicationInformation,
            this.mnuOtherMedicationHistory,
            this.toolStripSeparator54,
            this.mnuRxGenerator,
            this.mnuNurseNote,
            this.mnuMedCount});
            this.MSmnuPharmacy.Name = "MSmnuPharmacy";
            this.MSmnuPharmacy.Size = new System.Drawing.Size(66, 24);
            this.MSmnuPharmacy.Text = "&Pharmacy";
            // 
            // mnuDosePatient
            // 
            this.mnuDosePatient.Name = "mnuDosePatient";
            this.mnuDosePatient.Size = new System.Drawing.Size(222, 22);
            this.mnuDosePatient.Tag = "2";
            this.mnuDosePatient.Text = "&Dose Patient";
            this.mnuDosePatient.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDosingQueue
            // 
            this.mnuDosingQueue.Name = "mnuDosingQueue";
            this.mnuDosingQueue.Size = new System.Drawing.Size(222, 22);
            this.mnuDosingQueue.Tag = "2";
            this.mnuDosingQueue.Text = "Dosing &Queue";
            this.mnuDosingQueue.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(219, 6);
            // 
            // mnuDosingInformation
            // 
            this.mnuDosingInformation.Name = "mnuDosingInformation";
            this.mnuDosingInformation.Size = new System.Drawing.Size(222, 22);
            this.mnuDosingInformation.Tag = "2";
            this.mnuDosingInformation.Text = "Dosing &Information";
            this.mnuDosingInformation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuRxInfo
            // 
            this.mnuRxInfo.Name = "mnuRxInfo";
            this.mnuRxInfo.ShortcutKeys = ((Keys)((Keys.Control | Keys.R)));
            this.mnuRxInfo.Size = new System.Drawing.Size(222, 22);
            this.mnuRxInfo.Tag = "2";
            this.mnuRxInfo.Text = "&Rx Information";
            this.mnuRxInfo.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuGuestDoseSchedule
            // 
            this.mnuGuestDoseSchedule.Name = "mnuGuestDoseSchedule";
            this.mnuGuestDoseSchedule.ShortcutKeys = ((Keys)((Keys.Control | Keys.G)));
            this.mnuGuestDoseSchedule.Size = new System.Drawing.Size(222, 22);
            this.mnuGuestDoseSchedule.Tag = "2";
            this.mnuGuestDoseSchedule.Text = "&Guest Dosing Schedule";
            this.mnuGuestDoseSchedule.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator48
            // 
            this.toolStripSeparator48.Name = "toolStripSeparator48";
            this.toolStripSeparator48.Size = new System.Drawing.Size(219, 6);
            // 
            // mnuTitrateDetox
            // 
            this.mnuTitrateDetox.Name = "mnuTitrateDetox";
            this.mnuTitrateDetox.Size = new System.Drawing.Size(222, 22);
            this.mnuTitrateDetox.Text = "Titrate/Detox &Order";
            this.mnuTitrateDetox.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuTitrateDetoxTemplates
            // 
            this.mnuTitrateDetoxTemplates.Name = "mnuTitrateDetoxTemplates";
            this.mnuTitrateDetoxTemplates.Size = new System.Drawing.Size(222, 22);
            this.mnuTitrateDetoxTemplates.Text = "Titrate/Detox Order &Templates";
            this.mnuTitrateDetoxTemplates.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(219, 6);
            // 
            // mnuDosingHistory
            // 
            this.mnuDosingHistory.Name = "mnuDosingHistory";
            this.mnuDosingHistory.Size = new System.Drawing.Size(222, 22);
            this.mnuDosingHistory.Tag = "2";
            this.mnuDosingHistory.Text = "Dosing &History";
            this.mnuDosingHistory.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuOrderHistory
            // 
            this.mnuOrderHistory.Name = "mnuOrderHistory";
            this.mnuOrderHistory.Size = new System.Drawing.Size(222, 22);
            this.mnuOrderHistory.Tag = "2";
            this.mnuOrderHistory.Text = "Order Histor&y";
            this.mnuOrderHistory.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            this.toolStripSeparator34.Size = new System.Drawing.Size(219, 6);
            // 
            // mnuLabelPreparation
            // 
            this.mnuLabelPreparation.Name = "mnuLabelPreparation";
            this.mnuLabelPreparation.Size = new System.Drawing.Size(222, 22);
            this.mnuLabelPreparation.Tag = "2";
            this.mnuLabelPreparation.Text = "&Label Preparation";
            this.mnuLabelPreparation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator55
            // 
            this.toolStripSeparator55.Name = "toolStripSeparator55";
            this.toolStripSeparator55.Size = new System.Drawing.Size(219, 6);
            // 
            // mnuOtherMedicationInformation
            // 
            this.mnuOtherMedicationInformation.Name = "mnuOtherMedicationInformation";
            this.mnuOtherMedicationInformation.Size = new System.Drawing.Size(222, 22);
            this.mnuOtherMedicationInformation.Text = "Other &Medication Information";
            this.mnuOtherMedicationInformation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuOtherMedicationHistory
            // 
            this.mnuOtherMedicationHistory.Name = "mnuOtherMedicationHistory";
            this.mnuOtherMedicationHistory.Size = new System.Drawing.Size(222, 22);
            this.mnuOtherMedicationHistory.Text = "Other Medi&cation History";
            this.mnuOtherMedicationHistory.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator54
            // 
            this.toolStripSeparator54.Name = "toolStripSeparator54";
            this.toolStripSeparator54.Size = new System.Drawing.Size(219, 6);
            // 
            // mnuRxGenerator
            // 
            this.mnuRxGenerator.Name = "mnuRxGenerator";
            this.mnuRxGenerator.Size = new System.Drawing.Size(222, 22);
            this.mnuRxGenerator.Text = "&Prescription Generator";
            this.mnuRxGenerator.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuNurseNote
            // 
            this.mnuNurseNote.Name = "mnuNurseNote";
            this.mnuNurseNote.Size = new System.Drawing.Size(222, 22);
            this.mnuNurseNote.Text = "&Nurse's Notes";
            this.mnuNurseNote.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuMedCount
            // 
            this.mnuMedCount.Name = "mnuMedCount";
            this.mnuMedCount.Size = new System.Drawing.Size(222, 22);
            this.mnuMedCount.Tag = "2";
            this.mnuMedCount.Text = "Medication &Count";
            this.mnuMedCount.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuInventory
            // 
            this.MSmnuInventory.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuOpenCloseBottles,
            this.mnuSwitchBulkBottles,
            this.mnuInventorySuppliers,
            this.toolStripSeparator22,
            this.mnuAddtoBulk,
            this.mnuReconcileBulk,
            this.mnuTransferBulk,
            this.toolStripSeparator24,
            this.mnuAddtoUnitsFromBulk,
            this.mnuReconcileUnits,
            this.mnuReassignUnits,
            this.mnuAddtoExistingUnits,
            this.mnuUnitInventoryTotals,
            this.toolStripSeparator25,
            this.mnuPrepareDailyPour,
            this.toolStripSeparator23,
            this.mnuPumpDoses,
            this.mnuPumpSetup,
            this.toolStripSeparator61,
            this.mnuInventoryOrdering,
            this.mnuInventoryReceiving,
            this.mnuInventoryMinimums});
            this.MSmnuInventory.Name = "MSmnuInventory";
            this.MSmnuInventory.Size = new System.Drawing.Size(67, 24);
            this.MSmnuInventory.Text = "&Inventory";
            // 
            // mnuOpenCloseBottles
            // 
            this.mnuOpenCloseBottles.Name = "mnuOpenCloseBottles";
            this.mnuOpenCloseBottles.Size = new System.Drawing.Size(193, 22);
            this.mnuOpenCloseBottles.Tag = "2";
            this.mnuOpenCloseBottles.Text = "&Open/Close Bottles";
            this.mnuOpenCloseBottles.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSwitchBulkBottles
            // 
            this.mnuSwitchBulkBottles.Name = "mnuSwitchBulkBottles";
            this.mnuSwitchBulkBottles.Size = new System.Drawing.Size(193, 22);
            this.mnuSwitchBulkBottles.Tag = "2";
            this.mnuSwitchBulkBottles.Text = "&Switch Liquid Bulk Bottles";
            this.mnuSwitchBulkBottles.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuInventorySuppliers
            // 
            this.mnuInventorySuppliers.Name = "mnuInventorySuppliers";
            this.mnuInventorySuppliers.Size = new System.Drawing.Size(193, 22);
            this.mnuInventorySuppliers.Text = "Inventory Sup&pliers";
            this.mnuInventorySuppliers.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(190, 6);
            // 
            // mnuAddtoBulk
            // 
            this.mnuAddtoBulk.Name = "mnuAddtoBulk";
            this.mnuAddtoBulk.Size = new System.Drawing.Size(193, 22);
            this.mnuAddtoBulk.Tag = "2";
            this.mnuAddtoBulk.Text = "&Add to Bulk";
            this.mnuAddtoBulk.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReconcileBulk
            // 
            this.mnuReconcileBulk.Name = "mnuReconcileBulk";
            this.mnuReconcileBulk.Size = new System.Drawing.Size(193, 22);
            this.mnuReconcileBulk.Tag = "2";
            this.mnuReconcileBulk.Text = "&Reconcile Bulk";
            this.mnuReconcileBulk.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuTransferBulk
            // 
            this.mnuTransferBulk.Name = "mnuTransferBulk";
            this.mnuTransferBulk.Size = new System.Drawing.Size(193, 22);
            this.mnuTransferBulk.Tag = "2";
            this.mnuTransferBulk.Text = "&Transfer Bulk";
            this.mnuTransferBulk.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(190, 6);
            // 
            // mnuAddtoUnitsFromBulk
            // 
            this.mnuAddtoUnitsFromBulk.Name = "mnuAddtoUnitsFromBulk";
            this.mnuAddtoUnitsFromBulk.Size = new System.Drawing.Size(193, 22);
            this.mnuAddtoUnitsFromBulk.Tag = "2";
            this.mnuAddtoUnitsFromBulk.Text = "Add &Units from Bulk";
            this.mnuAddtoUnitsFromBulk.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReconcileUnits
            // 
            this.mnuReconcileUnits.Name = "mnuReconcileUnits";
            this.mnuReconcileUnits.Size = new System.Drawing.Size(193, 22);
            this.mnuReconcileUnits.Tag = "2";
            this.mnuReconcileUnits.Text = "Re&concile Units";
            this.mnuReconcileUnits.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReassignUnits
            // 
            this.mnuReassignUnits.Name = "mnuReassignUnits";
            this.mnuReassignUnits.Size = new System.Drawing.Size(193, 22);
            this.mnuReassignUnits.Tag = "2";
            this.mnuReassignUnits.Text = "Reassi&gn Units";
            this.mnuReassignUnits.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuAddtoExistingUnits
            // 
            this.mnuAddtoExistingUnits.Name = "mnuAddtoExistingUnits";
            this.mnuAddtoExistingUnits.Size = new System.Drawing.Size(193, 22);
            this.mnuAddtoExistingUnits.Tag = "2";
            this.mnuAddtoExistingUnits.Text = "Add to &Existing Units";
            this.mnuAddtoExistingUnits.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuUnitInventoryTotals
            // 
            this.mnuUnitInventoryTotals.Name = "mnuUnitInventoryTotals";
            this.mnuUnitInventoryTotals.Size = new System.Drawing.Size(193, 22);
            this.mnuUnitInventoryTotals.Tag = "2";
            this.mnuUnitInventoryTotals.Text = "Unit T&otals";
            this.mnuUnitInventoryTotals.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(190, 6);
            // 
            // mnuPrepareDailyPour
            // 
            this.mnuPrepareDailyPour.Name = "mnuPrepareDailyPour";
            this.mnuPrepareDailyPour.Size = new System.Drawing.Size(193, 22);
            this.mnuPrepareDailyPour.Tag = "2";
            this.mnuPrepareDailyPour.Text = "&Prepare Daily Pour";
            this.mnuPrepareDailyPour.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(190, 6);
            // 
            // mnuPumpDoses
            // 
            this.mnuPumpDoses.Name = "mnuPumpDoses";
            this.mnuPumpDoses.Size = new System.Drawing.Size(193, 22);
            this.mnuPumpDoses.Tag = "2";
            this.mnuPumpDoses.Text = "Pump Liquid &Doses";
            this.mnuPumpDoses.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPumpSetup
            // 
            this.mnuPumpSetup.Name = "mnuPumpSetup";
            this.mnuPumpSetup.Size = new System.Drawing.Size(193, 22);
            this.mnuPumpSetup.Tag = "2";
            this.mnuPumpSetup.Text = "Pu&mp Setup/Calibration";
            this.mnuPumpSetup.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator61
            // 
            this.toolStripSeparator61.Name = "toolStripSeparator61";
            this.toolStripSeparator61.Size = new System.Drawing.Size(190, 6);
            // 
            // mnuInventoryOrdering
            // 
            this.mnuInventoryOrdering.Name = "mnuInventoryOrdering";
            this.mnuInventoryOrdering.Size = new System.Drawing.Size(193, 22);
            this.mnuInventoryOrdering.Text = "Inventory Ordering";
            this.mnuInventoryOrdering.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuInventoryReceiving
            // 
            this.mnuInventoryReceiving.Name = "mnuInventoryReceiving";
            this.mnuInventoryReceiving.Size = new System.Drawing.Size(193, 22);
            this.mnuInventoryReceiving.Text = "Inventory Receiving";
            this.mnuInventoryReceiving.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuInventoryMinimums
            // 
            this.mnuInventoryMinimums.Name = "mnuInventoryMinimums";
            this.mnuInventoryMinimums.Size = new System.Drawing.Size(193, 22);
            this.mnuInventoryMinimums.Text = "Inventory Minimums";
            // 
            // MSmnuMedical
            // 
            this.MSmnuMedical.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuOrders,
            this.mnuOrderMesgApproval,
            this.mnuPrintOrders,
            this.toolStripSeparator46,
            this.mnuHealthScreen,
            this.mnuDoctorNote,
            this.mnuExceptionTracking});
            this.MSmnuMedical.Name = "MSmnuMedical";
            this.MSmnuMedical.Size = new System.Drawing.Size(54, 24);
            this.MSmnuMedical.Text = "&Medical";
            // 
            // mnuOrders
            // 
            this.mnuOrders.Name = "mnuOrders";
            this.mnuOrders.ShortcutKeys = ((Keys)((Keys.Control | Keys.O)));
            this.mnuOrders.Size = new System.Drawing.Size(165, 22);
            this.mnuOrders.Tag = "2";
            this.mnuOrders.Text = "&Orders";
            this.mnuOrders.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuOrderMesgApproval
            // 
            this.mnuOrderMesgApproval.Name = "mnuOrderMesgApproval";
            this.mnuOrderMesgApproval.Size = new System.Drawing.Size(165, 22);
            this.mnuOrderMesgApproval.Tag = "2";
            this.mnuOrderMesgApproval.Text = "Order &Approvals";
            this.mnuOrderMesgApproval.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPrintOrders
            // 
            this.mnuPrintOrders.Name = "mnuPrintOrders";
            this.mnuPrintOrders.Size = new System.Drawing.Size(165, 22);
            this.mnuPrintOrders.Text = "&Print Orders";
            this.mnuPrintOrders.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator46
            // 
            this.toolStripSeparator46.Name = "toolStripSeparator46";
            this.toolStripSeparator46.Size = new System.Drawing.Size(162, 6);
            // 
            // mnuHealthScreen
            // 
            this.mnuHealthScreen.Name = "mnuHealthScreen";
            this.mnuHealthScreen.Size = new System.Drawing.Size(165, 22);
            this.mnuHealthScreen.Text = "&Health Screen";
            this.mnuHealthScreen.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDoctorNote
            // 
            this.mnuDoctorNote.Name = "mnuDoctorNote";
            this.mnuDoctorNote.Size = new System.Drawing.Size(165, 22);
            this.mnuDoctorNote.Text = "&Doctor's Notes";
            this.mnuDoctorNote.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuExceptionTracking
            // 
            this.mnuExceptionTracking.Name = "mnuExceptionTracking";
            this.mnuExceptionTracking.Size = new System.Drawing.Size(165, 22);
            this.mnuExceptionTracking.Text = "&Expiration Tracking";
            this.mnuExceptionTracking.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuCounselor
            // 
            this.MSmnuCounselor.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuDailyActivities,
            this.toolStripSeparator9,
            this.toolStripSeparator10,
            this.mnuTXPlans,
            this.mnuTXPlanTemplates,
            this.mnuSNAPNotes,
            this.toolStripSeparator11,
            this.mnuCaseNotes,
            this.mnuCaseNoteTemplates,
            this.mnuAdvCaseNotes,
            this.mnuAdvCaseNoteTemplates,
            this.toolStripSeparator12,
            this.mnuGroupNotes,
            this.mnuGroupDefinition,
            this.toolStripSeparator13,
            this.mnuDrugScreenResults,
            this.mnuRandomDrugScreens,
            this.mnuMakeReferral,
            this.mnuReviewTracking,
            this.mnuTreatmentEpisodes});
            this.MSmnuCounselor.Name = "MSmnuCounselor";
            this.MSmnuCounselor.Size = new System.Drawing.Size(67, 24);
            this.MSmnuCounselor.Text = "&Counselor";
            // 
            // mnuDailyActivities
            // 
            this.mnuDailyActivities.Name = "mnuDailyActivities";
            this.mnuDailyActivities.ShortcutKeys = ((Keys)((Keys.Control | Keys.T)));
            this.mnuDailyActivities.Size = new System.Drawing.Size(207, 22);
            this.mnuDailyActivities.Tag = "2";
            this.mnuDailyActivities.Text = "Daily Ac&tivities";
            this.mnuDailyActivities.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(204, 6);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuTXPlans
            // 
            this.mnuTXPlans.Name = "mnuTXPlans";
            this.mnuTXPlans.Size = new System.Drawing.Size(207, 22);
            this.mnuTXPlans.Tag = "2";
            this.mnuTXPlans.Text = "&Treatment Plans";
            this.mnuTXPlans.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuTXPlanTemplates
            // 
            this.mnuTXPlanTemplates.Name = "mnuTXPlanTemplates";
            this.mnuTXPlanTemplates.Size = new System.Drawing.Size(207, 22);
            this.mnuTXPlanTemplates.Tag = "2";
            this.mnuTXPlanTemplates.Text = "Treatment &Plan Templates";
            this.mnuTXPlanTemplates.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSNAPNotes
            // 
            this.mnuSNAPNotes.Name = "mnuSNAPNotes";
            this.mnuSNAPNotes.Size = new System.Drawing.Size(207, 22);
            this.mnuSNAPNotes.Text = "SNAP";
            this.mnuSNAPNotes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuCaseNotes
            // 
            this.mnuCaseNotes.Name = "mnuCaseNotes";
            this.mnuCaseNotes.Size = new System.Drawing.Size(207, 22);
            this.mnuCaseNotes.Tag = "2";
            this.mnuCaseNotes.Text = "&Case Notes (OLD)";
            this.mnuCaseNotes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCaseNoteTemplates
            // 
            this.mnuCaseNoteTemplates.Name = "mnuCaseNoteTemplates";
            this.mnuCaseNoteTemplates.Size = new System.Drawing.Size(207, 22);
            this.mnuCaseNoteTemplates.Tag = "2";
            this.mnuCaseNoteTemplates.Text = "Case N&ote Templates (OLD)";
            this.mnuCaseNoteTemplates.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuAdvCaseNotes
            // 
            this.mnuAdvCaseNotes.Name = "mnuAdvCaseNotes";
            this.mnuAdvCaseNotes.Size = new System.Drawing.Size(207, 22);
            this.mnuAdvCaseNotes.Text = "Case Notes";
            this.mnuAdvCaseNotes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuAdvCaseNoteTemplates
            // 
            this.mnuAdvCaseNoteTemplates.Name = "mnuAdvCaseNoteTemplates";
            this.mnuAdvCaseNoteTemplates.Size = new System.Drawing.Size(207, 22);
            this.mnuAdvCaseNoteTemplates.Text = "Case Note Templates";
            this.mnuAdvCaseNoteTemplates.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuGroupNotes
            // 
            this.mnuGroupNotes.Name = "mnuGroupNotes";
            this.mnuGroupNotes.Size = new System.Drawing.Size(207, 22);
            this.mnuGroupNotes.Tag = "2";
            this.mnuGroupNotes.Text = "&Group Notes";
            this.mnuGroupNotes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuGroupDefinition
            // 
            this.mnuGroupDefinition.Name = "mnuGroupDefinition";
            this.mnuGroupDefinition.Size = new System.Drawing.Size(207, 22);
            this.mnuGroupDefinition.Tag = "2";
            this.mnuGroupDefinition.Text = "Group &Definition";
            this.mnuGroupDefinition.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuDrugScreenResults
            // 
            this.mnuDrugScreenResults.Name = "mnuDrugScreenResults";
            this.mnuDrugScreenResults.Size = new System.Drawing.Size(207, 22);
            this.mnuDrugScreenResults.Tag = "2";
            this.mnuDrugScreenResults.Text = "&Drug Screen Results";
            this.mnuDrugScreenResults.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuRandomDrugScreens
            // 
            this.mnuRandomDrugScreens.Name = "mnuRandomDrugScreens";
            this.mnuRandomDrugScreens.Size = new System.Drawing.Size(207, 22);
            this.mnuRandomDrugScreens.Tag = "2";
            this.mnuRandomDrugScreens.Text = "&Random Drug Screens";
            this.mnuRandomDrugScreens.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuMakeReferral
            // 
            this.mnuMakeReferral.Name = "mnuMakeReferral";
            this.mnuMakeReferral.Size = new System.Drawing.Size(207, 22);
            this.mnuMakeReferral.Tag = "2";
            this.mnuMakeReferral.Text = "&Make Referral";
            this.mnuMakeReferral.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReviewTracking
            // 
            this.mnuReviewTracking.Name = "mnuReviewTracking";
            this.mnuReviewTracking.Size = new System.Drawing.Size(207, 22);
            this.mnuReviewTracking.Text = "Review Tracking";
            this.mnuReviewTracking.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuTreatmentEpisodes
            // 
            this.mnuTreatmentEpisodes.Name = "mnuTreatmentEpisodes";
            this.mnuTreatmentEpisodes.Size = new System.Drawing.Size(207, 22);
            this.mnuTreatmentEpisodes.Text = "Treatment Episodes";
            this.mnuTreatmentEpisodes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuAssessments
            // 
            this.MSmnuAssessments.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuPatientAssessments,
            this.mnuSiteAssessments,
            this.toolStripSeparator3,
            this.mnuAssessmentWizard});
            this.MSmnuAssessments.Name = "MSmnuAssessments";
            this.MSmnuAssessments.Size = new System.Drawing.Size(81, 24);
            this.MSmnuAssessments.Text = "A&ssessments";
            // 
            // mnuPatientAssessments
            // 
            this.mnuPatientAssessments.Name = "mnuPatientAssessments";
            this.mnuPatientAssessments.Size = new System.Drawing.Size(173, 22);
            this.mnuPatientAssessments.Text = "&Patient Assessments";
            this.mnuPatientAssessments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSiteAssessments
            // 
            this.mnuSiteAssessments.Name = "mnuSiteAssessments";
            this.mnuSiteAssessments.Size = new System.Drawing.Size(173, 22);
            this.mnuSiteAssessments.Text = "&Site Assessments";
            this.mnuSiteAssessments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(170, 6);
            // 
            // mnuAssessmentWizard
            // 
            this.mnuAssessmentWizard.Name = "mnuAssessmentWizard";
            this.mnuAssessmentWizard.Size = new System.Drawing.Size(173, 22);
            this.mnuAssessmentWizard.Tag = "2";
            this.mnuAssessmentWizard.Text = "Assessment &Wizard";
            this.mnuAssessmentWizard.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuOtherActivities
            // 
            this.MSmnuOtherActivities.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuSearch,
            this.toolStripSeparator5,
            this.mnuSolsalioPerspective,
            this.toolStripSeparator16,
            this.mnuWaitingList,
            this.toolStripSeparator15,
            this.mnuClinicInformation,
            this.mnuReferralAgencies,
            this.toolStripSeparator17,
            this.mnuSchedulerCalendar,
            this.mnuSchedulerReviewEvents,
            this.toolStripSeparator18,
            this.mnuClinicDoctors,
            this.mnuAddresses,
            this.mnuComments,
            this.toolStripSeparator26,
            this.mnuCheckMailBox,
            this.mnuEmailSetup,
            this.toolStripSeparator14,
            this.mnuBarcodeScanTest,       
            this.mnuSolsalioTriggers,
            this.toolStripSeparator56,
            this.mnuDocumentManager,
            this.mnuDocumentSetup,
            this.toolStripSeparator57,
            this.mnuWebLinks,
            this.mnuTimeTracking,
            this.toolStripSeparator62,
            this.mnuDigitalSigning});
            this.MSmnuOtherActivities.Name = "MSmnuOtherActivities";
            this.MSmnuOtherActivities.Size = new System.Drawing.Size(93, 24);
            this.MSmnuOtherActivities.Text = "&Other Activities";
            // 
            // mnuSearch
            // 
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Size = new System.Drawing.Size(202, 22);
            this.mnuSearch.Text = "Miscellaneous Search";
            this.mnuSearch.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuSolsalioPerspective
            // 
            this.mnuSolsalioPerspective.Name = "mnuSolsalioPerspective";
            this.mnuSolsalioPerspective.Size = new System.Drawing.Size(202, 22);
            this.mnuSolsalioPerspective.Tag = "2";
            this.mnuSolsalioPerspective.Text = "Solsalio  &Perspective";
            this.mnuSolsalioPerspective.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuWaitingList
            // 
            this.mnuWaitingList.Name = "mnuWaitingList";
            this.mnuWaitingList.Size = new System.Drawing.Size(202, 22);
            this.mnuWaitingList.Tag = "2";
            this.mnuWaitingList.Text = "&Waiting List";
            this.mnuWaitingList.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuClinicInformation
            // 
            this.mnuClinicInformation.Name = "mnuClinicInformation";
            this.mnuClinicInformation.Size = new System.Drawing.Size(202, 22);
            this.mnuClinicInformation.Tag = "2";
            this.mnuClinicInformation.Text = "&Site Information";
            this.mnuClinicInformation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReferralAgencies
            // 
            this.mnuReferralAgencies.Name = "mnuReferralAgencies";
            this.mnuReferralAgencies.Size = new System.Drawing.Size(202, 22);
            this.mnuReferralAgencies.Tag = "2";
            this.mnuReferralAgencies.Text = "&Referral Agencies";
            this.mnuReferralAgencies.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuSchedulerCalendar
            // 
            this.mnuSchedulerCalendar.Name = "mnuSchedulerCalendar";
            this.mnuSchedulerCalendar.Size = new System.Drawing.Size(202, 22);
            this.mnuSchedulerCalendar.Tag = "2";
            this.mnuSchedulerCalendar.Text = "Scheduler - &Calendar View";
            this.mnuSchedulerCalendar.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSchedulerReviewEvents
            // 
            this.mnuSchedulerReviewEvents.Name = "mnuSchedulerReviewEvents";
            this.mnuSchedulerReviewEvents.Size = new System.Drawing.Size(202, 22);
            this.mnuSchedulerReviewEvents.Tag = "2";
            this.mnuSchedulerReviewEvents.Text = "Scheduler - Review Events";
            this.mnuSchedulerReviewEvents.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuClinicDoctors
            // 
            this.mnuClinicDoctors.Name = "mnuClinicDoctors";
            this.mnuClinicDoctors.Size = new System.Drawing.Size(202, 22);
            this.mnuClinicDoctors.Text = "Site Doctors";
            this.mnuClinicDoctors.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuAddresses
            // 
            this.mnuAddresses.Name = "mnuAddresses";
            this.mnuAddresses.Size = new System.Drawing.Size(202, 22);
            this.mnuAddresses.Tag = "2";
            this.mnuAddresses.Text = "&Addresses";
            this.mnuAddresses.Visible = false;
            this.mnuAddresses.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuComments
            // 
            this.mnuComments.Name = "mnuComments";
            this.mnuComments.Size = new System.Drawing.Size(202, 22);
            this.mnuComments.Tag = "2";
            this.mnuComments.Text = "&Comments";
            this.mnuComments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuCheckMailBox
            // 
            this.mnuCheckMailBox.Name = "mnuCheckMailBox";
            this.mnuCheckMailBox.Size = new System.Drawing.Size(202, 22);
            this.mnuCheckMailBox.Tag = "2";
            this.mnuCheckMailBox.Text = "Check Mailbox";
            this.mnuCheckMailBox.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuEmailSetup
            // 
            this.mnuEmailSetup.Name = "mnuEmailSetup";
            this.mnuEmailSetup.Size = new System.Drawing.Size(202, 22);
            this.mnuEmailSetup.Tag = "2";
            this.mnuEmailSetup.Text = "E-mail Setup";
            this.mnuEmailSetup.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuBarcodeScanTest
            // 
            this.mnuBarcodeScanTest.Name = "mnuBarcodeScanTest";
            this.mnuBarcodeScanTest.Size = new System.Drawing.Size(202, 22);
            this.mnuBarcodeScanTest.Text = "Barcode Scan Test";
            this.mnuBarcodeScanTest.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSolsalioTriggers
            // 
            this.mnuSolsalioTriggers.Name = "mnuSolsalioTriggers";
            this.mnuSolsalioTriggers.Size = new System.Drawing.Size(202, 22);
            this.mnuSolsalioTriggers.Text = "Triggers";
            this.mnuSolsalioTriggers.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator56
            // 
            this.toolStripSeparator56.Name = "toolStripSeparator56";
            this.toolStripSeparator56.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuDocumentManager
            // 
            this.mnuDocumentManager.Name = "mnuDocumentManager";
            this.mnuDocumentManager.Size = new System.Drawing.Size(202, 22);
            this.mnuDocumentManager.Text = "Document Manager";
            this.mnuDocumentManager.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDocumentSetup
            // 
            this.mnuDocumentSetup.Name = "mnuDocumentSetup";
            this.mnuDocumentSetup.Size = new System.Drawing.Size(202, 22);
            this.mnuDocumentSetup.Text = "Document Setup";
            // 
            // toolStripSeparator57
            // 
            this.toolStripSeparator57.Name = "toolStripSeparator57";
            this.toolStripSeparator57.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuWebLinks
            // 
            this.mnuWebLinks.Name = "mnuWebLinks";
            this.mnuWebLinks.Size = new System.Drawing.Size(202, 22);
            this.mnuWebLinks.Text = "Web Links Administration";
            this.mnuWebLinks.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuTimeTracking
            // 
            this.mnuTimeTracking.Name = "mnuTimeTracking";
            this.mnuTimeTracking.Size = new System.Drawing.Size(202, 22);
            this.mnuTimeTracking.Text = "Time Tracking";
            this.mnuTimeTracking.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator62
            // 
            this.toolStripSeparator62.Name = "toolStripSeparator62";
            this.toolStripSeparator62.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuDigitalSigning
            // 
            this.mnuDigitalSigning.Name = "mnuDigitalSigning";
            this.mnuDigitalSigning.Size = new System.Drawing.Size(202, 22);
            this.mnuDigitalSigning.Text = "Digital Signing";
            this.mnuDigitalSigning.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuReports
            // 
            this.MSmnuReports.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuRunReports,
            this.mnuCorporateDashboard});
            this.MSmnuReports.Name = "MSmnuReports";
            this.MSmnuReports.Size = new System.Drawing.Size(57, 24);
            this.MSmnuReports.Text = "&Reports";
            // 
            // mnuRunReports
            // 
            this.mnuRunReports.Name = "mnuRunReports";
            this.mnuRunReports.Size = new System.Drawing.Size(181, 22);
            this.mnuRunReports.Tag = "2";
            this.mnuRunReports.Text = "&Run Reports";
            this.mnuRunReports.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCorporateDashboard
            // 
            this.mnuCorporateDashboard.Name = "mnuCorporateDashboard";
            this.mnuCorporateDashboard.Size = new System.Drawing.Size(181, 22);
            this.mnuCorporateDashboard.Tag = "3";
            this.mnuCorporateDashboard.Text = "Corporate  Dashboard";
            this.mnuCorporateDashboard.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuAdministration
            // 
            this.MSmnuAdministration.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuPreferences,
            this.mnuReportPreferences,
            this.mnuLabelPreferences,
            this.mnuCodeTables,
            this.mnuTxPlanPreselectedItems,
            this.toolStripSeparator27,
            this.mnuHolidays,
            this.mnuHolidayTakeoutEligibility,
            this.toolStripSeparator29,
            this.mnuClientIDAdministration,
            this.mnuCaseLoadTransfer,
            this.toolStripSeparator28,
            this.mnuEmployeeProfile,
            this.mnuApplicationSync,
            this.mnuSecurity,
            this.mnuSchedulerPreferences,
            this.mnuUserTracking,
            this.toolStripSeparator32,
            this.mnuNightlyProcesses,
            this.toolStripSeparator35,
            this.mnuInventoryRules,
            this.mnuDrugTypes,
            this.mnuDoseTypes,
            this.mnuOtherMedsDrugTypes,
            this.mnuOtherMedsDoseTypes,
            this.toolStripSeparator47,
            this.mnuClientConfigurationSettings,
            this.toolStripSeparator59,
            this.mnuBillingServiceRates,
            this.mnuPaymentRateChange,
            this.toolStripSeperator59,
            this.mnuKioskIDRules,
            this.mnuRequiredKioskPhotos});
            this.MSmnuAdministration.Name = "MSmnuAdministration";
            this.MSmnuAdministration.Size = new System.Drawing.Size(87, 24);
            this.MSmnuAdministration.Text = "A&dministration";
            // 
            // mnuPreferences
            // 
            this.mnuPreferences.Name = "mnuPreferences";
            this.mnuPreferences.Size = new System.Drawing.Size(236, 22);
            this.mnuPreferences.Tag = "2";
            this.mnuPreferences.Text = "&Preferences ";
            this.mnuPreferences.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuReportPreferences
            // 
            this.mnuReportPreferences.Name = "mnuReportPreferences";
            this.mnuReportPreferences.Size = new System.Drawing.Size(236, 22);
            this.mnuReportPreferences.Tag = "2";
            this.mnuReportPreferences.Text = "&Report Preferences";
            this.mnuReportPreferences.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuLabelPreferences
            // 
            this.mnuLabelPreferences.Name = "mnuLabelPreferences";
            this.mnuLabelPreferences.Size = new System.Drawing.Size(236, 22);
            this.mnuLabelPreferences.Tag = "2";
            this.mnuLabelPreferences.Text = "&Label Preferences";
            this.mnuLabelPreferences.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCodeTables
            // 
            this.mnuCodeTables.Name = "mnuCodeTables";
            this.mnuCodeTables.Size = new System.Drawing.Size(236, 22);
            this.mnuCodeTables.Tag = "2";
            this.mnuCodeTables.Text = "&Code Tables";
            this.mnuCodeTables.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuTxPlanPreselectedItems
            // 
            this.mnuTxPlanPreselectedItems.Name = "mnuTxPlanPreselectedItems";
            this.mnuTxPlanPreselectedItems.Size = new System.Drawing.Size(236, 22);
            this.mnuTxPlanPreselectedItems.Text = "&Treatment Plan Preselected Items";
            this.mnuTxPlanPreselectedItems.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuHolidays
            // 
            this.mnuHolidays.Name = "mnuHolidays";
            this.mnuHolidays.Size = new System.Drawing.Size(236, 22);
            this.mnuHolidays.Tag = "2";
            this.mnuHolidays.Text = "&Holidays";
            this.mnuHolidays.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuHolidayTakeoutEligibility
            // 
            this.mnuHolidayTakeoutEligibility.Name = "mnuHolidayTakeoutEligibility";
            this.mnuHolidayTakeoutEligibility.Size = new System.Drawing.Size(236, 22);
            this.mnuHolidayTakeoutEligibility.Text = "Holiday Takeout Eligibility";
            this.mnuHolidayTakeoutEligibility.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuClientIDAdministration
            // 
            this.mnuClientIDAdministration.Name = "mnuClientIDAdministration";
            this.mnuClientIDAdministration.Size = new System.Drawing.Size(236, 22);
            this.mnuClientIDAdministration.Tag = "2";
            this.mnuClientIDAdministration.Text = "Patient &ID Administration";
            this.mnuClientIDAdministration.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCaseLoadTransfer
            // 
            this.mnuCaseLoadTransfer.Name = "mnuCaseLoadTransfer";
            this.mnuCaseLoadTransfer.Size = new System.Drawing.Size(236, 22);
            this.mnuCaseLoadTransfer.Tag = "2";
            this.mnuCaseLoadTransfer.Text = "C&ase Load Transfer";
            this.mnuCaseLoadTransfer.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuEmployeeProfile
            // 
            this.mnuEmployeeProfile.Name = "mnuEmployeeProfile";
            this.mnuEmployeeProfile.Size = new System.Drawing.Size(236, 22);
            this.mnuEmployeeProfile.Tag = "2";
            this.mnuEmployeeProfile.Text = "Emplo&yee Profile";
            this.mnuEmployeeProfile.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuApplicationSync
            // 
            this.mnuApplicationSync.Name = "mnuApplicationSync";
            this.mnuApplicationSync.Size = new System.Drawing.Size(236, 22);
            this.mnuApplicationSync.Text = "Application User Synchronization";
            this.mnuApplicationSync.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSecurity
            // 
            this.mnuSecurity.Name = "mnuSecurity";
            this.mnuSecurity.Size = new System.Drawing.Size(236, 22);
            this.mnuSecurity.Tag = "2";
            this.mnuSecurity.Text = "&Security";
            this.mnuSecurity.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSchedulerPreferences
            // 
            this.mnuSchedulerPreferences.AutoToolTip = true;
            this.mnuSchedulerPreferences.Name = "mnuSchedulerPreferences";
            this.mnuSchedulerPreferences.Size = new System.Drawing.Size(236, 22);
            this.mnuSchedulerPreferences.Text = "Sche&duler - Preferences";
            this.mnuSchedulerPreferences.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuUserTracking
            // 
            this.mnuUserTracking.Name = "mnuUserTracking";
            this.mnuUserTracking.Size = new System.Drawing.Size(236, 22);
            this.mnuUserTracking.Text = "User Tracking";
            this.mnuUserTracking.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuNightlyProcesses
            // 
            this.mnuNightlyProcesses.Name = "mnuNightlyProcesses";
            this.mnuNightlyProcesses.Size = new System.Drawing.Size(236, 22);
            this.mnuNightlyProcesses.Text = "&Nightly Processes";
            this.mnuNightlyProcesses.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            this.toolStripSeparator35.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuInventoryRules
            // 
            this.mnuInventoryRules.Name = "mnuInventoryRules";
            this.mnuInventoryRules.Size = new System.Drawing.Size(236, 22);
            this.mnuInventoryRules.Tag = "2";
            this.mnuInventoryRules.Text = "Inventory Dispensing R&ules";
            this.mnuInventoryRules.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDrugTypes
            // 
            this.mnuDrugTypes.Name = "mnuDrugTypes";
            this.mnuDrugTypes.Size = new System.Drawing.Size(236, 22);
            this.mnuDrugTypes.Text = "Dru&g Types";
            this.mnuDrugTypes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuDoseTypes
            // 
            this.mnuDoseTypes.Name = "mnuDoseTypes";
            this.mnuDoseTypes.Size = new System.Drawing.Size(236, 22);
            this.mnuDoseTypes.Text = "D&ose Types";
            this.mnuDoseTypes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuOtherMedsDrugTypes
            // 
            this.mnuOtherMedsDrugTypes.Name = "mnuOtherMedsDrugTypes";
            this.mnuOtherMedsDrugTypes.Size = new System.Drawing.Size(236, 22);
            this.mnuOtherMedsDrugTypes.Text = "Other &Medication Drug Types";
            this.mnuOtherMedsDrugTypes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuOtherMedsDoseTypes
            // 
            this.mnuOtherMedsDoseTypes.Name = "mnuOtherMedsDoseTypes";
            this.mnuOtherMedsDoseTypes.Size = new System.Drawing.Size(236, 22);
            this.mnuOtherMedsDoseTypes.Text = "Other M&edication Dose Types";
            this.mnuOtherMedsDoseTypes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator47
            // 
            this.toolStripSeparator47.Name = "toolStripSeparator47";
            this.toolStripSeparator47.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuClientConfigurationSettings
            // 
            this.mnuClientConfigurationSettings.Name = "mnuClientConfigurationSettings";
            this.mnuClientConfigurationSettings.Size = new System.Drawing.Size(236, 22);
            this.mnuClientConfigurationSettings.Text = "Client Configuration Settings";
            this.mnuClientConfigurationSettings.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator59
            // 
            this.toolStripSeparator59.Name = "toolStripSeparator59";
            this.toolStripSeparator59.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuBillingServiceRates
            // 
            this.mnuBillingServiceRates.Name = "mnuBillingServiceRates";
            this.mnuBillingServiceRates.Size = new System.Drawing.Size(236, 22);
            this.mnuBillingServiceRates.Text = "Billing Services Rates";
            this.mnuBillingServiceRates.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPaymentRateChange
            // 
            this.mnuPaymentRateChange.Name = "mnuPaymentRateChange";
            this.mnuPaymentRateChange.Size = new System.Drawing.Size(236, 22);
            this.mnuPaymentRateChange.Text = "Payment Rate Change";
            this.mnuPaymentRateChange.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeperator59
            // 
            this.toolStripSeperator59.Name = "toolStripSeperator59";
            this.toolStripSeperator59.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuKioskIDRules
            // 
            this.mnuKioskIDRules.Name = "mnuKioskIDRules";
            this.mnuKioskIDRules.Size = new System.Drawing.Size(236, 22);
            this.mnuKioskIDRules.Text = "Kiosk Identification Rules";
            this.mnuKioskIDRules.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuRequiredKioskPhotos
            // 
            this.mnuRequiredKioskPhotos.Name = "mnuRequiredKioskPhotos";
            this.mnuRequiredKioskPhotos.Size = new System.Drawing.Size(236, 22);
            this.mnuRequiredKioskPhotos.Text = "Required Kiosk Photos";
            this.mnuRequiredKioskPhotos.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuTools
            // 
            this.MSmnuTools.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuLockUnlockScreen,
            this.mnuAddFavorite,
            this.mnuRemoveFavorite,
            this.mnuRefreshScreen,
            this.mnuSpellCheck,
            this.mnuClearImageCache,
            this.toolStripSeparator45,
            this.mnuServices,
            this.mnuPrintersandFaxes,
            this.toolStripSeparator42,
            this.mnuHideShowNavigation,
            this.mnuHideShowStatusBar,
            this.mnuHideShowToolbar,
            this.mnuCloseAllTabs,
            this.toolStripSeparator58,
            this.mnuBioIdentify,
            this.mnuCreateHotkeys,
            this.mnuGDPlanning,
            this.mnuEnrollSignature});
            this.MSmnuTools.Name = "MSmnuTools";
            this.MSmnuTools.Size = new System.Drawing.Size(44, 24);
            this.MSmnuTools.Text = "&Tools";
            // 
            // mnuLockUnlockScreen
            // 
            this.mnuLockUnlockScreen.Enabled = false;
            this.mnuLockUnlockScreen.Name = "mnuLockUnlockScreen";
            this.mnuLockUnlockScreen.Size = new System.Drawing.Size(186, 22);
            this.mnuLockUnlockScreen.Text = "Lock  Screen";
            this.mnuLockUnlockScreen.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuAddFavorite
            // 
            this.mnuAddFavorite.Name = "mnuAddFavorite";
            this.mnuAddFavorite.Size = new System.Drawing.Size(186, 22);
            this.mnuAddFavorite.Text = "Add to Favorites";
            this.mnuAddFavorite.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuRemoveFavorite
            // 
            this.mnuRemoveFavorite.Name = "mnuRemoveFavorite";
            this.mnuRemoveFavorite.Size = new System.Drawing.Size(186, 22);
            this.mnuRemoveFavorite.Text = "Remove from Favorites";
            this.mnuRemoveFavorite.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuRefreshScreen
            // 
            this.mnuRefreshScreen.Name = "mnuRefreshScreen";
            this.mnuRefreshScreen.Size = new System.Drawing.Size(186, 22);
            this.mnuRefreshScreen.Text = "Refresh Screen";
            this.mnuRefreshScreen.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSpellCheck
            // 
            this.mnuSpellCheck.Name = "mnuSpellCheck";
            this.mnuSpellCheck.Size = new System.Drawing.Size(186, 22);
            this.mnuSpellCheck.Text = "SpellCheck Screen";
            this.mnuSpellCheck.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuClearImageCache
            // 
            this.mnuClearImageCache.Name = "mnuClearImageCache";
            this.mnuClearImageCache.Size = new System.Drawing.Size(186, 22);
            this.mnuClearImageCache.Text = "Clear Image Cache";
            this.mnuClearImageCache.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator45
            // 
            this.toolStripSeparator45.Name = "toolStripSeparator45";
            this.toolStripSeparator45.Size = new System.Drawing.Size(183, 6);
            // 
            // mnuServices
            // 
            this.mnuServices.Name = "mnuServices";
            this.mnuServices.Size = new System.Drawing.Size(186, 22);
            this.mnuServices.Text = "Services";
            this.mnuServices.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuPrintersandFaxes
            // 
            this.mnuPrintersandFaxes.Name = "mnuPrintersandFaxes";
            this.mnuPrintersandFaxes.Size = new System.Drawing.Size(186, 22);
            this.mnuPrintersandFaxes.Text = "Printers and Faxes";
            this.mnuPrintersandFaxes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator42
            // 
            this.toolStripSeparator42.Name = "toolStripSeparator42";
            this.toolStripSeparator42.Size = new System.Drawing.Size(183, 6);
            // 
            // mnuHideShowNavigation
            // 
            this.mnuHideShowNavigation.Name = "mnuHideShowNavigation";
            this.mnuHideShowNavigation.Size = new System.Drawing.Size(186, 22);
            this.mnuHideShowNavigation.Tag = "6";
            this.mnuHideShowNavigation.Text = "Hide Navigation";
            this.mnuHideShowNavigation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuHideShowStatusBar
            // 
            this.mnuHideShowStatusBar.Name = "mnuHideShowStatusBar";
            this.mnuHideShowStatusBar.Size = new System.Drawing.Size(186, 22);
            this.mnuHideShowStatusBar.Tag = "6";
            this.mnuHideShowStatusBar.Text = "Hide Status Bar";
            this.mnuHideShowStatusBar.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuHideShowToolbar
            // 
            this.mnuHideShowToolbar.Name = "mnuHideShowToolbar";
            this.mnuHideShowToolbar.Size = new System.Drawing.Size(186, 22);
            this.mnuHideShowToolbar.Tag = "6";
            this.mnuHideShowToolbar.Text = "Hide Toolbar";
            this.mnuHideShowToolbar.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCloseAllTabs
            // 
            this.mnuCloseAllTabs.Name = "mnuCloseAllTabs";
            this.mnuCloseAllTabs.Size = new System.Drawing.Size(186, 22);
            this.mnuCloseAllTabs.Text = "Close All Tabs";
            this.mnuCloseAllTabs.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator58
            // 
            this.toolStripSeparator58.Name = "toolStripSeparator58";
            this.toolStripSeparator58.Size = new System.Drawing.Size(183, 6);
            // 
            // mnuBioIdentify
            // 
            this.mnuBioIdentify.Name = "mnuBioIdentify";
            this.mnuBioIdentify.Size = new System.Drawing.Size(186, 22);
            this.mnuBioIdentify.Text = "Identify Patient";
            this.mnuBioIdentify.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuCreateHotkeys
            // 
            this.mnuCreateHotkeys.Name = "mnuCreateHotkeys";
            this.mnuCreateHotkeys.Size = new System.Drawing.Size(186, 22);
            this.mnuCreateHotkeys.Text = "Hotkeys Definition";
            this.mnuCreateHotkeys.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuGDPlanning
            // 
            this.mnuGDPlanning.Name = "mnuGDPlanning";
            this.mnuGDPlanning.Size = new System.Drawing.Size(186, 22);
            this.mnuGDPlanning.Text = "Guest Dose Planning";
            this.mnuGDPlanning.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuEnrollSignature
            // 
            this.mnuEnrollSignature.Name = "mnuEnrollSignature";
            this.mnuEnrollSignature.Size = new System.Drawing.Size(186, 22);
            this.mnuEnrollSignature.Text = "Enroll Signature";
            this.mnuEnrollSignature.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // MSmnuHelp
            // 
            this.MSmnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuContents,
            this.mnuIndex,
            this.toolStripSeparator7,
            this.mnuWhatsNew,
            this.toolStripSeparator60,
            this.mnuRemoteSupport,
            this.mnuSolsalioHome,
            this.mnuSolsalioMainHelp,
            this.mnuSolsalioScreenHelp,
            this.toolStripSeparator30,
            this.mnuAboutUs});
            this.MSmnuHelp.Name = "MSmnuHelp";
            this.MSmnuHelp.Size = new System.Drawing.Size(40, 24);
            this.MSmnuHelp.Text = "&Help";
            // 
            // mnuContents
            // 
            this.mnuContents.Name = "mnuContents";
            this.mnuContents.Size = new System.Drawing.Size(172, 22);
            this.mnuContents.Text = "&Contents";
            this.mnuContents.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuIndex
            // 
            this.mnuIndex.Name = "mnuIndex";
            this.mnuIndex.Size = new System.Drawing.Size(172, 22);
            this.mnuIndex.Text = "&Index";
            this.mnuIndex.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuWhatsNew
            // 
            this.mnuWhatsNew.Name = "mnuWhatsNew";
            this.mnuWhatsNew.Size = new System.Drawing.Size(172, 22);
            this.mnuWhatsNew.Tag = "11";
            this.mnuWhatsNew.Text = "What's New in 5.6";
            this.mnuWhatsNew.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator60
            // 
            this.toolStripSeparator60.Name = "toolStripSeparator60";
            this.toolStripSeparator60.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuRemoteSupport
            // 
            this.mnuRemoteSupport.Name = "mnuRemoteSupport";
            this.mnuRemoteSupport.Size = new System.Drawing.Size(172, 22);
            this.mnuRemoteSupport.Text = "Remote Support";
            this.mnuRemoteSupport.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSolsalioHome
            // 
            this.mnuSolsalioHome.Name = "mnuSolsalioHome";
            this.mnuSolsalioHome.Size = new System.Drawing.Size(172, 22);
            this.mnuSolsalioHome.Tag = "12";
            this.mnuSolsalioHome.Text = "&Solsalio Website";
            this.mnuSolsalioHome.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSolsalioMainHelp
            // 
            this.mnuSolsalioMainHelp.Name = "mnuSolsalioMainHelp";
            this.mnuSolsalioMainHelp.Size = new System.Drawing.Size(172, 22);
            this.mnuSolsalioMainHelp.Text = "Solsalio Main Help";
            this.mnuSolsalioMainHelp.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // mnuSolsalioScreenHelp
            // 
            this.mnuSolsalioScreenHelp.Name = "mnuSolsalioScreenHelp";
            this.mnuSolsalioScreenHelp.Size = new System.Drawing.Size(172, 22);
            this.mnuSolsalioScreenHelp.Text = "Active Screen Help";
            this.mnuSolsalioScreenHelp.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new System.Drawing.Size(169, 6);
            // 
            // mnuAboutUs
            // 
            this.mnuAboutUs.Name = "mnuAboutUs";
            this.mnuAboutUs.Size = new System.Drawing.Size(172, 22);
            this.mnuAboutUs.Tag = "13";
            this.mnuAboutUs.Text = "&About Us";
            this.mnuAboutUs.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbToolStip
            // 
            this.tbToolStip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tbToolStip.Items.AddRange(new ToolStripItem[] {
            this.toolBack,
            this.toolForward,
            this.toolHome,
            this.toolStripSeparator31,
            this.toolmnuLockUnlockScreen,
            this.toolmnuAddFavorite,
            this.toolmnuRefreshScreen,
            this.toolmnuSpellCheck,
            this.toolStripSeparator6,
            this.toolmnuDosePatient,
            this.toolStripSeparator33,
            this.toolmnuPatientProfile,
            this.toolStripSeparator37,
            this.toolmnuPayments,
            this.toolStripSeparator38,
            this.toolmnuOrders,
            this.toolStripSeparator39,
            this.toolmnuDailyActivities,
            this.toolStripSeparator40,
            this.toolmnuSchedulerCalendar,
            this.toolStripSeparator36,
            this.toolmnuCheckMailBox,
            this.toolStripSeparator41,
            this.toolmnuRunReports,
            this.toolStripSeparator43,
            this.toolmnuSearch,
            this.toolStripSeparator101,
            this.toolmnuPDMPCheck,
            this.toolStripSeparator44,
            this.toolmnuPreferences,
            this.toolStripSeparator49,
            this.toolmnuSolsalioScreenHelp});
            this.tbToolStip.Location = new System.Drawing.Point(0, 24);
            this.tbToolStip.Name = "tbToolStip";
            this.tbToolStip.Size = new System.Drawing.Size(1012, 31);
            this.tbToolStip.TabIndex = 15;
            this.tbToolStip.Text = "toolStrip1";
            // 
            // toolBack
            // 
            this.toolBack.AssociatedMenuName = null;
            this.toolBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolBack.Image = ((System.Drawing.Image)(resources.GetObject("toolBack.Image")));
            this.toolBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBack.Name = "toolBack";
            this.toolBack.Size = new System.Drawing.Size(28, 28);
            this.toolBack.Visible = false;
            this.toolBack.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolForward
            // 
            this.toolForward.AssociatedMenuName = null;
            this.toolForward.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolForward.Image = ((System.Drawing.Image)(resources.GetObject("toolForward.Image")));
            this.toolForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolForward.Name = "toolForward";
            this.toolForward.Size = new System.Drawing.Size(28, 28);
            this.toolForward.Visible = false;
            this.toolForward.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolHome
            // 
            this.toolHome.AssociatedMenuName = null;
            this.toolHome.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolHome.Image = ((System.Drawing.Image)(resources.GetObject("toolHome.Image")));
            this.toolHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolHome.Name = "toolHome";
            this.toolHome.Size = new System.Drawing.Size(28, 28);
            this.toolHome.Visible = false;
            this.toolHome.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            this.toolStripSeparator31.Size = new System.Drawing.Size(6, 31);
            this.toolStripSeparator31.Visible = false;
            // 
            // toolmnuLockUnlockScreen
            // 
            this.toolmnuLockUnlockScreen.AssociatedMenuName = null;
            this.toolmnuLockUnlockScreen.Enabled = false;
            this.toolmnuLockUnlockScreen.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuLockUnlockScreen.Image")));
            this.toolmnuLockUnlockScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuLockUnlockScreen.Name = "toolmnuLockUnlockScreen";
            this.toolmnuLockUnlockScreen.Size = new System.Drawing.Size(28, 28);
            this.toolmnuLockUnlockScreen.Click += new System.EventHandler(this.toolmnuLockUnlockScreen_Click);
            // 
            // toolmnuAddFavorite
            // 
            this.toolmnuAddFavorite.AssociatedMenuName = null;
            this.toolmnuAddFavorite.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolmnuAddFavorite.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuAddFavorite.Image")));
            this.toolmnuAddFavorite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuAddFavorite.Name = "toolmnuAddFavorite";
            this.toolmnuAddFavorite.Size = new System.Drawing.Size(28, 28);
            this.toolmnuAddFavorite.Text = "Add Favorite";
            this.toolmnuAddFavorite.Click += new System.EventHandler(this.toolFavorites_Click);
            // 
            // toolmnuRefreshScreen
            // 
            this.toolmnuRefreshScreen.AssociatedMenuName = null;
            this.toolmnuRefreshScreen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolmnuRefreshScreen.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuRefreshScreen.Image")));
            this.toolmnuRefreshScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuRefreshScreen.Name = "toolmnuRefreshScreen";
            this.toolmnuRefreshScreen.Size = new System.Drawing.Size(28, 28);
            this.toolmnuRefreshScreen.Text = "Tortara.Framework.Controls.NToolStripButton1";
            this.toolmnuRefreshScreen.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolmnuSpellCheck
            // 
            this.toolmnuSpellCheck.AssociatedMenuName = null;
            this.toolmnuSpellCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolmnuSpellCheck.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuSpellCheck.Image")));
            this.toolmnuSpellCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuSpellCheck.Name = "toolmnuSpellCheck";
            this.toolmnuSpellCheck.Size = new System.Drawing.Size(28, 28);
            this.toolmnuSpellCheck.Text = "Tortara.Framework.Controls.NToolStripButton1";
            this.toolmnuSpellCheck.Click += new System.EventHandler(this.toolSpellCheck_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuDosePatient
            // 
            this.toolmnuDosePatient.DropDownItems.AddRange(new ToolStripItem[] {
            this.tbmnuDosePatient,
            this.tbmnuDosingInformation,
            this.tbmnuRxInfo,
            this.tbmnuLabelPreparation,
            this.tbmnuGuestDoseSchedule,
            this.tbmnuTitrateDetox});
            this.toolmnuDosePatient.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuDosePatient.Image")));
            this.toolmnuDosePatient.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuDosePatient.Name = "toolmnuDosePatient";
            this.toolmnuDosePatient.Size = new System.Drawing.Size(84, 28);
            this.toolmnuDosePatient.Text = "Dosing";
            this.toolmnuDosePatient.ButtonClick += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuDosePatient
            // 
            this.tbmnuDosePatient.Name = "tbmnuDosePatient";
            this.tbmnuDosePatient.Size = new System.Drawing.Size(194, 22);
            this.tbmnuDosePatient.Text = "Dose Patient";
            this.tbmnuDosePatient.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuDosingInformation
            // 
            this.tbmnuDosingInformation.Name = "tbmnuDosingInformation";
            this.tbmnuDosingInformation.Size = new System.Drawing.Size(194, 22);
            this.tbmnuDosingInformation.Text = "Dosing Information";
            this.tbmnuDosingInformation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuRxInfo
            // 
            this.tbmnuRxInfo.Name = "tbmnuRxInfo";
            this.tbmnuRxInfo.Size = new System.Drawing.Size(194, 22);
            this.tbmnuRxInfo.Text = "Prescriptions";
            this.tbmnuRxInfo.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuLabelPreparation
            // 
            this.tbmnuLabelPreparation.Name = "tbmnuLabelPreparation";
            this.tbmnuLabelPreparation.Size = new System.Drawing.Size(194, 22);
            this.tbmnuLabelPreparation.Text = "Labels";
            this.tbmnuLabelPreparation.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuGuestDoseSchedule
            // 
            this.tbmnuGuestDoseSchedule.Name = "tbmnuGuestDoseSchedule";
            this.tbmnuGuestDoseSchedule.Size = new System.Drawing.Size(194, 22);
            this.tbmnuGuestDoseSchedule.Text = "Guest Dose Schedule";
            this.tbmnuGuestDoseSchedule.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuTitrateDetox
            // 
            this.tbmnuTitrateDetox.Name = "tbmnuTitrateDetox";
            this.tbmnuTitrateDetox.Size = new System.Drawing.Size(194, 22);
            this.tbmnuTitrateDetox.Text = "Titrate/Detox Schedule";
            this.tbmnuTitrateDetox.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            this.toolStripSeparator33.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuPatientProfile
            // 
            this.toolmnuPatientProfile.AssociatedMenuName = null;
            this.toolmnuPatientProfile.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuPatientProfile.Image")));
            this.toolmnuPatientProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuPatientProfile.Name = "toolmnuPatientProfile";
            this.toolmnuPatientProfile.Size = new System.Drawing.Size(69, 28);
            this.toolmnuPatientProfile.Text = "Profile";
            this.toolmnuPatientProfile.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            this.toolStripSeparator37.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuPayments
            // 
            this.toolmnuPayments.DropDownItems.AddRange(new ToolStripItem[] {
            this.tbmnuPayments,
            this.tbmnuReconcileBalances});
            this.toolmnuPayments.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuPayments.Image")));
            this.toolmnuPayments.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuPayments.Name = "toolmnuPayments";
            this.toolmnuPayments.Size = new System.Drawing.Size(99, 28);
            this.toolmnuPayments.Text = "Payments";
            this.toolmnuPayments.ButtonClick += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuPayments
            // 
            this.tbmnuPayments.Name = "tbmnuPayments";
            this.tbmnuPayments.Size = new System.Drawing.Size(174, 22);
            this.tbmnuPayments.Text = "Payments";
            this.tbmnuPayments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuReconcileBalances
            // 
            this.tbmnuReconcileBalances.Name = "tbmnuReconcileBalances";
            this.tbmnuReconcileBalances.Size = new System.Drawing.Size(174, 22);
            this.tbmnuReconcileBalances.Text = "Reconcile Balances";
            this.tbmnuReconcileBalances.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator38
            // 
            this.toolStripSeparator38.Name = "toolStripSeparator38";
            this.toolStripSeparator38.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuOrders
            // 
            this.toolmnuOrders.AssociatedMenuName = null;
            this.toolmnuOrders.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuOrders.Image")));
            this.toolmnuOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuOrders.Name = "toolmnuOrders";
            this.toolmnuOrders.Size = new System.Drawing.Size(70, 28);
            this.toolmnuOrders.Text = "Orders";
            this.toolmnuOrders.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator39
            // 
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            this.toolStripSeparator39.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuDailyActivities
            // 
            this.toolmnuDailyActivities.DropDownItems.AddRange(new ToolStripItem[] {
            this.tbmnuDailyActivities,
            this.tbmnuFlagPatient,
            this.tbmnuAdvCaseNotes,
            this.tbmnuAbesentRecords,
            this.tbmnuDrugScreenResults,
            this.tbmnuRandomDrugScreens,
            this.tbmnuTXPlans,
            this.tbmnuPatientAssessments,
            this.tbmnuDischargeTransfer});
            this.toolmnuDailyActivities.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuDailyActivities.Image")));
            this.toolmnuDailyActivities.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuDailyActivities.Name = "toolmnuDailyActivities";
            this.toolmnuDailyActivities.Size = new System.Drawing.Size(101, 28);
            this.toolmnuDailyActivities.Text = "Counselor";
            this.toolmnuDailyActivities.ButtonClick += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuDailyActivities
            // 
            this.tbmnuDailyActivities.Name = "tbmnuDailyActivities";
            this.tbmnuDailyActivities.Size = new System.Drawing.Size(226, 22);
            this.tbmnuDailyActivities.Text = "Daily Activities";
            this.tbmnuDailyActivities.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuFlagPatient
            // 
            this.tbmnuFlagPatient.Name = "tbmnuFlagPatient";
            this.tbmnuFlagPatient.Size = new System.Drawing.Size(226, 22);
            this.tbmnuFlagPatient.Text = "Flag Patient";
            this.tbmnuFlagPatient.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuAdvCaseNotes
            // 
            this.tbmnuAdvCaseNotes.Name = "tbmnuAdvCaseNotes";
            this.tbmnuAdvCaseNotes.Size = new System.Drawing.Size(226, 22);
            this.tbmnuAdvCaseNotes.Text = "Case Notes";
            this.tbmnuAdvCaseNotes.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuAbesentRecords
            // 
            this.tbmnuAbesentRecords.Name = "tbmnuAbesentRecords";
            this.tbmnuAbesentRecords.Size = new System.Drawing.Size(226, 22);
            this.tbmnuAbesentRecords.Text = "Absent Records";
            this.tbmnuAbesentRecords.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuDrugScreenResults
            // 
            this.tbmnuDrugScreenResults.Name = "tbmnuDrugScreenResults";
            this.tbmnuDrugScreenResults.Size = new System.Drawing.Size(226, 22);
            this.tbmnuDrugScreenResults.Text = "Drug Screen Tests";
            this.tbmnuDrugScreenResults.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuRandomDrugScreens
            // 
            this.tbmnuRandomDrugScreens.Name = "tbmnuRandomDrugScreens";
            this.tbmnuRandomDrugScreens.Size = new System.Drawing.Size(226, 22);
            this.tbmnuRandomDrugScreens.Text = "Random Drug Screens";
            this.tbmnuRandomDrugScreens.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuTXPlans
            // 
            this.tbmnuTXPlans.Name = "tbmnuTXPlans";
            this.tbmnuTXPlans.Size = new System.Drawing.Size(226, 22);
            this.tbmnuTXPlans.Text = "Treatment Plans";
            this.tbmnuTXPlans.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuPatientAssessments
            // 
            this.tbmnuPatientAssessments.Name = "tbmnuPatientAssessments";
            this.tbmnuPatientAssessments.Size = new System.Drawing.Size(226, 22);
            this.tbmnuPatientAssessments.Text = "Patient Assessments";
            this.tbmnuPatientAssessments.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // tbmnuDischargeTransfer
            // 
            this.tbmnuDischargeTransfer.Name = "tbmnuDischargeTransfer";
            this.tbmnuDischargeTransfer.Size = new System.Drawing.Size(226, 22);
            this.tbmnuDischargeTransfer.Text = "Transfer/Discharge Summary";
            this.tbmnuDischargeTransfer.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            this.toolStripSeparator40.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuSchedulerCalendar
            // 
            this.toolmnuSchedulerCalendar.AssociatedMenuName = null;
            this.toolmnuSchedulerCalendar.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuSchedulerCalendar.Image")));
            this.toolmnuSchedulerCalendar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuSchedulerCalendar.Name = "toolmnuSchedulerCalendar";
            this.toolmnuSchedulerCalendar.Size = new System.Drawing.Size(87, 28);
            this.toolmnuSchedulerCalendar.Text = "Scheduler";
            this.toolmnuSchedulerCalendar.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator36
            // 
            this.toolStripSeparator36.Name = "toolStripSeparator36";
            this.toolStripSeparator36.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuCheckMailBox
            // 
            this.toolmnuCheckMailBox.AssociatedMenuName = null;
            this.toolmnuCheckMailBox.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuCheckMailBox.Image")));
            this.toolmnuCheckMailBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuCheckMailBox.Name = "toolmnuCheckMailBox";
            this.toolmnuCheckMailBox.Size = new System.Drawing.Size(64, 28);
            this.toolmnuCheckMailBox.Text = "Email";
            this.toolmnuCheckMailBox.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            this.toolStripSeparator41.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuRunReports
            // 
            this.toolmnuRunReports.AssociatedMenuName = null;
            this.toolmnuRunReports.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuRunReports.Image")));
            this.toolmnuRunReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuRunReports.Name = "toolmnuRunReports";
            this.toolmnuRunReports.Size = new System.Drawing.Size(75, 28);
            this.toolmnuRunReports.Text = "Reports";
            this.toolmnuRunReports.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator43
            // 
            this.toolStripSeparator43.Name = "toolStripSeparator43";
            this.toolStripSeparator43.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuSearch
            // 
            this.toolmnuSearch.AssociatedMenuName = null;
            this.toolmnuSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuSearch.Image")));
            this.toolmnuSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuSearch.Name = "toolmnuSearch";
            this.toolmnuSearch.Size = new System.Drawing.Size(70, 28);
            this.toolmnuSearch.Text = "Search";
            this.toolmnuSearch.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator101
            // 
            this.toolStripSeparator101.Name = "toolStripSeparator101";
            this.toolStripSeparator101.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuPDMPCheck
            // 
            this.toolmnuPDMPCheck.AssociatedMenuName = null;
            this.toolmnuPDMPCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuPDMPCheck.Name = "toolmnuPDMPCheck";
            this.toolmnuPDMPCheck.Size = new System.Drawing.Size(44, 28);
            this.toolmnuPDMPCheck.Text = "PDMP";
            this.toolmnuPDMPCheck.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator44
            // 
            this.toolStripSeparator44.Name = "toolStripSeparator44";
            this.toolStripSeparator44.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuPreferences
            // 
            this.toolmnuPreferences.AssociatedMenuName = null;
            this.toolmnuPreferences.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuPreferences.Image")));
            this.toolmnuPreferences.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuPreferences.Name = "toolmnuPreferences";
            this.toolmnuPreferences.Size = new System.Drawing.Size(71, 28);
            this.toolmnuPreferences.Text = "Admin";
            this.toolmnuPreferences.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // toolStripSeparator49
            // 
            this.toolStripSeparator49.Name = "toolStripSeparator49";
            this.toolStripSeparator49.Size = new System.Drawing.Size(6, 31);
            // 
            // toolmnuSolsalioScreenHelp
            // 
            this.toolmnuSolsalioScreenHelp.Alignment = ToolStripItemAlignment.Right;
            this.toolmnuSolsalioScreenHelp.AssociatedMenuName = null;
            this.toolmnuSolsalioScreenHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolmnuSolsalioScreenHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolmnuSolsalioScreenHelp.Image")));
            this.toolmnuSolsalioScreenHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolmnuSolsalioScreenHelp.Name = "toolmnuSolsalioScreenHelp";
            this.toolmnuSolsalioScreenHelp.Size = new System.Drawing.Size(28, 28);
            this.toolmnuSolsalioScreenHelp.Text = "Tortara.Framework.Controls.NToolStripButton1";
            this.toolmnuSolsalioScreenHelp.Click += new System.EventHandler(this.MenuHandler_Click);
            // 
            // sbpnlCurrentUserID
            // 
            this.sbpnlCurrentUserID.Name = "sbpnlCurrentUserID";
            this.sbpnlCurrentUserID.Text = "User:";
            // 
            // sbpnlCurrentUserIDVal
            // 
            this.sbpnlCurrentUserIDVal.Name = "sbpnlCurrentUserIDVal";
            // 
            // pnlCurrentSite
            // 
            this.pnlCurrentSite.Name = "pnlCurrentSite";
            // 
            // pnlCurrentSiteName
            // 
            this.pnlCurrentSiteName.Name = "panel1";
            this.pnlCurrentSiteName.Text = "Site:";
            // 
            // lblpnlCurrentMode
            // 
            this.lblpnlCurrentMode.Name = "lblpnlCurrentMode";
            this.lblpnlCurrentMode.Text = "Version:";
            // 
            // lblpnlCurrentModeVal
            // 
            this.lblpnlCurrentModeVal.Name = "lblpnlCurrentModeVal";
            // 
            // pnlAsyncStatus
            // 
            this.pnlAsyncStatus.Name = "pnlAsyncStatus";
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1012, 627);
            this.Controls.Add(this.tbPatientSearch);
            this.Controls.Add(this.tbToolStip);
            this.Controls.Add(this.MenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = MenuStrip;
            this.Name = "MainForm";
            this.Text = "Solsalio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.Controls.SetChildIndex(this.MenuStrip, 0);
            this.Controls.SetChildIndex(this.StatusBar, 0);
            this.Controls.SetChildIndex(this.tbToolStip, 0);
            this.Controls.SetChildIndex(this.tbPatientSearch, 0);
            this.Controls.SetChildIndex(this.dwManager, 0);
            ((System.ComponentModel.ISupportInitialize)(this.StatusBar)).EndInit();
            this.dwManager.ResumeLayout(false);
            this.tbPatientSearch.ResumeLayout(false);
            this.tbPatientSearch.PerformLayout();
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.tbToolStip.ResumeLayout(false);
            this.tbToolStip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
