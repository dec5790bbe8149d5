/*
 * Runs the dosing screen for one patient as a child document of the main SDI form, holding the
 * dose being built, its per-drug single doses, inventory dispense records, billing flags and every
 * control as fields. The constructor centers the form vertically, builds the controls and assigns
 * toolbar icons. Display then loads open bottles, the split inventory for the user's current
 * location and pump info, and initializes the form and preferences. It then either locks and
 * clears the screen for an inactive or invalid patient or loads patient data into the dose tab.
 * The Zing delegates and properties read the app settings and the single-dose collections to
 * decide whether dosing goes through a Zing batch mode.
 */
namespace Solsalio.Client{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Net.WebSockets;
	using System.Runtime.InteropServices;
	using System.Runtime.Remoting;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;

	using Microsoft.Data.SqlClient;
	
	using AuthorizeNet.Api.Contracts.V1;
	
	using fw11 = PureComponents.NicePanel;

	using Tortara.Framework.App.Resource;
	using Tortara.Framework.Common;
	using Tortara.Framework.Common.Forms;
	using Tortara.Framework.Controls;
	using Tortara.Framework.Controls.SplitContainer;
	using Tortara.Framework.ExceptionManagement;
	using Tortara.Framework.Report;
	using Tortara.Framework.Report.Rendering;
	using Tortara.Framework.Resource;
	using Tortara.Framework.WebAPI.Authentication.Shared;
	using Tortara.Framework.WebAPI.Billing.Shared;
	using static Tortara.Framework.WebAPI.Core.Shared.Structures;
	using Tortara.Framework.WebAPI.EDI.Shared;
	using Tortara.Framework.WebAPI.Inventory.Shared;
	using Tortara.Framework.WebAPI.Pharmacy.Shared;
	using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
	using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
	using Tortara.Framework.WebAPI.Shared;
	using Tortara.Framework.WPF;
	
	using O2S.Components.PDF4NET;
	
	using PureComponents.NicePanel;
	
	using Xceed.Editors;

	using static Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators;
	using Tortara.Framework.Forms;
	using Solsalio.Common;
	using Tortara.Framework.Remote.Shared;


	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm{
		#region Data Declaration
		/// <summary>
		/// Used as the class part of each call-stack entry that LoadImageResources and Display push
		/// onto a TortaraException or pass to a new one.
		/// </summary>
		string CLASS_NAME="DosePatientRx";

		int _RegionMode=1;
		DialogResult bDialogResult = DialogResult.No;

		List<string> UnitsList;

		DosingAudit _doseAudit;

		public bool FlagsHaveShown = false;
		bool usingSpecialRemainingMgsException = false;
		public int GracePeriodCheckCount = 0;
		Order STOOrder = new Order();
		Order ScheduledTitrateOrder = new Order();
		FlagCollection billingEpisodeFlagCollection = new FlagCollection();

		DataSet dsHistoryForToday;
		/// <summary>
		/// Display reads doseInfo and patientInfo from this object after LoadPatientData, and skips
		/// filling the dose tab or the modality label when the matching member is null.
		/// </summary>
		Dose dose = new Dose();
		/// <summary>Collection of "Dose Summary" objects for UI</summary>
		SingleDoseCollection singleDoseCollection = new SingleDoseCollection();
		/// <summary>
		/// Holds Zing takeouts kept apart from singleDoseCollection. Any entry here is enough to
		/// make ZingBatchTakeoutsDosing true, provided Zing dosing and the "Batch Takeouts" mode
		/// also hold, even when singleDoseCollection has no Zing takeout.
		/// </summary>
		SingleDoseCollection zingBatchTakeoutsSingleDoseCollection = new SingleDoseCollection();
		MgsRequiredCollection mgsRequiredCollection = new MgsRequiredCollection();
		BulkBottleInfoCollection SourceBottleCollection = new BulkBottleInfoCollection();
		string sCurrentInventoryBreakdown = "";
		DataSet _dsReportSignatureParams;
		CodeTable ctCodeTables;
		Tortara.Framework.Remote.Shared.Enumerators.displayModes displayMode;
		MainForm _mainForm;
		PopupDialog popupForm;
		bool requiredFieldIsNull;
		int errorcode;
		bool isValid;
		bool isLoading = false;
		bool bIsDosing = false;
		SingleDose CurrentEditSingleDose = new SingleDose();

		bool bDoNotReturnToQueue = false;

		Tortara.Framework.Forms.SignatureCapture signatureCapture = new Tortara.Framework.Forms.SignatureCapture();
		string sDoseComment = "";
		OtherMedicationInfoCollection otherMedicationInfoCollection = new OtherMedicationInfoCollection();
		#region InventoryStuff

		Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense inventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();
		Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense MaininventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();

		Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense primaryInventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();
		Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense secondaryInventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();
		Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense tertiaryInventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();
		OpenBottleCollection _openBottleCollection = new OpenBottleCollection();
		#endregion
		SplitInventory splitInventory;
		DosingExceptions dosingException = new DosingExceptions();
		public bool bGuestDoseTakeoutsAdjustedSpecialMessage { get; private set; }
		bool checkOrdersInRefresh = true;
		string sInventoryUnitSpecialNotification = "";
		DataSet _reportDefinition;
		int iUnitTrackingPreference;
		bool bCDBChange;

		bool billingEpisodeFlagHasShown = false;
		DataTable billingEpisodeDates;
		bool isMissingDates = false;
		bool _stopDoseWhenMissingBE;

		int iTOLoopBreak = 0;

		ColumnInfo[] columnInfo;

		Hashtable unitsOnHandHash;
		DataSet _patientCollectingParty;

		protected int gridColumnCount;
		/// <summary>
		/// Display sets this before InitForm and clears it twice: after a successful
		/// LoadPatientData and again after the biometric step. Because of the second clear, it ends
		/// false when Display finishes without throwing, even for inactive or invalid patients or
		/// when loading returns false.
		/// </summary>
		private bool bIsLoading;
		protected CurrencyManager cm;
		int iGDrugType;
		bool bGAllowTakeouts;
		int iGFrequency;

		int iDosingInfoLoop;

		LabelPrinter moLabelPrinter;

		DebugLogWriter debugWriter;

		bool bAcceptPayments = false;

		Solsalio.Client.Pump.PumpInfo pumpInfo;
		long lTransactionHrdId;

		bool bReturnedEarly = false;

		double dblMaxBalance;
		double dblMaxBalanceOverride = 0.0;

		DataSet dsCurrentPtGuestDoseSchedule;
		bool bProcessedSTOOrder;

		bool bFinancialDetoxFlag = false;

		int iSecDoseTypeID;
		int iThirdDoseTypeID;

		bool useBiometricOnDosing;

		Tortara.Framework.WebAPI.Shared.CommonEnumerators.BiometricTypes typeOfBiometricToUse;
		Solsalio.Integration.SystmOne.SystmOneSyncMgmt _systmOneSyncMgmt;
		private bool bsystmOneRefreshEnabled = true;
		private NCheckBox chkSkipZingPumping;

		bool _isClosing;

		//Zing constants
		readonly Func<SingleDose, bool> isZingDose = (sd) => sd.SkipDose == false && sd.DrugTypeId == Solsalio.Common.Forms.AppSettings.ZingDrugTypeID && sd.PrimaryDoseTypeId == Solsalio.Common.Forms.AppSettings.ZingDoseTypeID;
		/// <summary>
		/// Unlike isZingDose, this tests TakeOut instead of SkipDose, so a skipped takeout still
		/// matches. For example, a single dose with TakeOut true, SkipDose true and the Zing drug
		/// and dose type IDs gives true here but false from isZingDose.
		/// </summary>
		readonly Func<SingleDose, bool> isZingTakeout = (sd) => sd.TakeOut == true && sd.DrugTypeId == Solsalio.Common.Forms.AppSettings.ZingDrugTypeID && sd.PrimaryDoseTypeId == Solsalio.Common.Forms.AppSettings.ZingDoseTypeID;
		/// <summary>
		/// Applies the same test as isZingTakeout, typed as Predicate&lt;SingleDose&gt; for methods
		/// that take a Predicate rather than the Func that LINQ Where takes.
		/// </summary>
		readonly Predicate<SingleDose> isZingSingleDoseTakeout = (sd) => sd.TakeOut == true && sd.DrugTypeId == Solsalio.Common.Forms.AppSettings.ZingDrugTypeID && sd.PrimaryDoseTypeId == Solsalio.Common.Forms.AppSettings.ZingDoseTypeID;

		//Zing methods
		private bool ZingDosing => Solsalio.Common.Forms.AppSettings.ZingIsConfigured && this.CurrentDrugAndDoseMatchZing() && chkDoseFromPump.Checked == false;

		/// <summary>
		/// True only when ZingDosing holds and ZingMode equals "Batch All" exactly. The string ==
		/// comparison is ordinal and case-sensitive, so any other spelling or casing leaves this
		/// false.
		/// </summary>
		private bool ZingBatchAllDosing => ZingDosing && Solsalio.Common.Forms.AppSettings.ZingMode == "Batch All";

		/// <summary>
		/// Needs Zing dosing, the exact mode "Batch Takeouts", and at least one Zing takeout in
		/// either collection. Because ZingMode can equal only one string at a time, this and
		/// ZingBatchAllDosing are never both true.
		/// </summary>
		private bool ZingBatchTakeoutsDosing => ZingDosing && Solsalio.Common.Forms.AppSettings.ZingMode == "Batch Takeouts" && (singleDoseCollection.Where(isZingTakeout).Any() || zingBatchTakeoutsSingleDoseCollection.Any());

		System.Guid transactionHeaderId = Guid.Empty;

		#endregion

		#region Controls
		IContainer components;
		ToolStrip toolStrip1;
		NToolStripButton TSbtnShowFlags;
		NToolStripButton TSbtnAddEvent;
		NToolStripButton TSbtnPrintLabels;
		NToolStripButton TSbtnUndoDose;
		NToolStripButton TSbtnExceptions;
		NToolStripButton TSbtnAdditionalCharges;
		NToolStripButton TSbtnNextinQueue;
		NToolStripButton TSbtnReturntoQueue;
		NToolStripButton TSbtnDSLabel;
		NTabControl TCDosePatient;
		TabPage tabDosing;
		NLabel lblSpecialMessage;
		NCheckBox chkDoseFromPump;
		NButton btnDose;
		NButton btnDosePrint;
		NGroupBox grpPayments;
		NNumericTextBox txtDosesCovered;
		NNumericTextBox txtPaymentAmount;
		NLabel lblDiscountAmount;
		NLabel nLabel26;
		NLabel nLabel25;
		NLabel nLabel24;
		NGroupBox grpDoseComments;
		NStandardCombo cboDoseComment;
		NLabel lblDoseComment;
		NGroupBox ngrpCurrentDoseingInfo;
		NStandardCombo cboAdministeredBy;
		NLabel lblAdministeredBy;
		NNumericTextBox txtDose4;
		NNumericTextBox txtDose3;
		NNumericTextBox txtDose2;
		NNumericTextBox txtDose1;
		NLabel lblDose1Display;
		NNumericTextBox txtEmptyBottles;
		NLabel lblDaysEarly;
		NJanusCalendar dteReturnDate;
		NLabel nLabel2;
		NLabel lblDose4;
		NLabel lblDose3;
		NLabel lblDose2;
		NLabel lblDose1;
		NListBox lbSpecialNotifications;
		NLabel nLabel22;
		NLabel nLabel17;
		NLabel lblTotalMgs;
		NLabel lblDose4Display;
		NLabel nLabel16;
		NLabel lblDose3Display;
		NLabel lblDailyDose;
		NLabel lblSpecialTO;
		NLabel nLabel15;
		NLabel lblDose2Display;
		NLabel lblSpecialsText;
		NNumericUpDown nudTODays;
		NLabel lblEmpties;
		NLabel nLabel11;
		NLabel lblTODaysDisplay;
		NStandardCombo cboDoseType;
		NLabel nLabel8;
		NLabel nLabel3;
		NStandardCombo cboDrugType;
		NGroupBox grpLastVisit;
		NLabel lblExcepetion;
		NLabel nLabel7;
		NLabel lblSplitDose;
		NLabel lblDosesDay;
		NLabel nLabel6;
		NLabel nLabel1;
		NLabel nLabel5;
		NLabel nLabel10;
		NLabel lblBottlesLastVisit;
		NLabel lblLastDoseDate;
		NLabel nLabel4;
		NLabel lblAverageDailyDose;
		NLabel lblLastTakeOnDate;
		NTabControl TCInfo;
		TabPage tabPhoto;
		NLabel lblHeight;
		NLabel lblWeight;
		NLabel lblEyeColor;
		NLabel lblHairColor;
		NPictureBox picPatientPhoto;
		NSimpleTextBox txtPhysicalDescription;
		NLabel lblOtherInfo;
		NLabel lblWeightDisplay;
		NLabel lblHairColorDisplay;
		NLabel lblEyeColorDisplay;
		NLabel lblHeightDisplay;
		TabPage tabInformation;
		NGroupBox ngrpboxCounselor;
		NLabel nLabel34;
		NLabel lblCounselor;
		TabPage tabDoseSummary;
		TabPage tabExceptionSummary;
		TabPage tabCDB;
		Solsalio.Controls.CurrentDoseBreakdownCtrl ctrlCurrentDoseBreakdown;
		Solsalio.Controls.DosingSummaryCtrl ctrlDosingSummary;
		NLabel lblReturnedEarlyMesg;
		NLabel nblbExceptionSummaryText;
		NLabel nLabel19;
		NLabel lblExceptionDaysEarly;
		NLabel nLabel13;
		NLabel lblExceptionDateEarly;
		NCheckBox chkTrackOtherMeds;
		NButton btnClose;
		NToolStripButton btnOrders;
		NToolStripButton TSBtnQuickNote;
		NLabel lblModality;
		NLabel nLabel12;
		NLabel nlblReturningBottles;
		NLabel nLabel21;
		NLabel nLabel41;
		NLabel nLabel40;
		NLabel nLabel38;
		NLabel nLabel35;
		NGroupBox grpCollectingParty;
		NSimpleTextBox txtIDNumber;
		NLabel lblIDNumber;
		NStandardCombo cboIDType;
		NLabel lblIDType;
		NStandardCombo cboCollectedBy;
		NLabel lblCollectedBy;
		NCheckBox chkIDSeen;
		NLabel lblIDSeen;
		NCheckBox chkIDRequested;
		NLabel lblIDRequested;
		TabPage tabCollectingParty;
		NButton btnAddInfo;
		NStandardCombo cboCollector;
		NLabel lblCollector;
		NTabControl tabCtrlInventoryAvail;
		TabPage nTabBulkLevels;
		TabPage ntabUnit;
		NListBox lstAvailUnits;
		NGroupBox nGroupBox3;
		NLabel lblDoseTypeAmt3;
		ProgressBar pbDoseType1;
		ProgressBar pbDoseType2;
		NLabel lblDoseTypeAmt2;
		ProgressBar pbDoseType3;
		NLabel lblDoseTypeDesc1;
		NLabel lblDoseTypeAmt1;
		NLabel lblDoseTypeDesc2;
		NLabel lblDoseTypeDesc3;
		NGroupBox nGroupBox2;
		NLabel lblDueBackIn;
		NLabel lblDosingSchedule;
		NLabel nlabel50;
		NCheckBox chkMonday;
		NCheckBox chkTuesday;
		NCheckBox chkSunday;
		NCheckBox chkWednesday;
		NCheckBox chkSaturday;
		NCheckBox chkThursday;
		NCheckBox chkFriday;
		NLabel nLabel30;
		NLabel nLabel32;
		NGroupBox grpDosingInformation;
		NLabel nLabel28;
		NLabel lblCurrentPhaseLevel;
		NLabel nLabel36;
		NLabel lblMaxDose;
		NLabel lblBlindDosing;
		NLabel nLabel39;
		NGroupBox grpPaymentInformation;
		NLabel nLabel37;
		NLabel lblCurrentBalance;
		NLabel lblChargeOnDisplay;
		NLabel lblChargeOn;
		NLabel nLabel33;
		NLabel lbl3rdParty;
		NLabel nLabel29;
		NLabel lblChargeOption;
		NLabel nLabel27;
		NLabel lblPatientCharge;
		NLabel lblRecPmtLbl;
		NLabel lblRecPmt;
		NLabel nLabel9;
		NLabel lblBirthDate;
		NToolStripButton TSbtnAddSpecialNotification;
		NToolStripButton TSbtnRx;
		NToolStripButton tsbtnQuickBAC;
		#endregion

		/// <summary>
		/// Win32 call that returns how many GDI or USER objects the process behind the given handle
		/// holds, with uiFlags choosing which kind is counted.
		/// </summary>
		[DllImport("User32")]
		public static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

		#region Constructors
		/// <summary>
		/// LoadImageResources dereferences toolbar button fields that are not assigned where they
		/// are declared, so it runs after InitializeComponent.
		/// </summary>
		public DosePatientRx() : base()
		{

			CenterVertically = true;
			InitializeComponent();
			LoadImageResources();
		}
		/// <summary>
		/// Each toolbar icon is loaded by name. If any lookup fails, the error is wrapped in a
		/// TortaraException that carries this class and method name.
		/// </summary>
		private void LoadImageResources()
		{
			// Passed with CLASS_NAME into the catch blocks, so a failed icon lookup reports where
			// in the call stack it failed.
			string sMethodName = "LoadImageResources";
			try
			{
				// ToBitmap converts each Icon to a Bitmap because a toolbar button's Image
				// property takes an Image, not an Icon. A failed lookup leaves the remaining
				// buttons without icons.
				TSbtnShowFlags.Image = ResourceManagment.GetIcon("flag").ToBitmap();
				TSbtnAddEvent.Image = ResourceManagment.GetIcon("scheduler").ToBitmap();
				TSbtnPrintLabels.Image = ResourceManagment.GetIcon("lables").ToBitmap();
				TSbtnUndoDose.Image = ResourceManagment.GetIcon("undo").ToBitmap();
				TSbtnExceptions.Image = ResourceManagment.GetIcon("xception").ToBitmap();
				TSbtnAdditionalCharges.Image = ResourceManagment.GetIcon("payments").ToBitmap();
				TSbtnDSLabel.Image = ResourceManagment.GetIcon("dose_label").ToBitmap();
				TSbtnNextinQueue.Image = ResourceManagment.GetIcon("next_queue").ToBitmap();
				TSbtnReturntoQueue.Image = ResourceManagment.GetIcon("return_queue").ToBitmap();
				btnOrders.Image = ResourceManagment.GetIcon("OrderToolbarapprove").ToBitmap();
				TSBtnQuickNote.Image = ResourceManagement.GetIcon("Report").ToBitmap();
				TSbtnAddSpecialNotification.Image = ResourceManagment.GetIcon("preferences").ToBitmap();
				TSbtnRx.Image = ResourceManagment.GetIcon("rx_info").ToBitmap();
				tsbtnQuickBAC.Image = ResourceManagement.GetIcon("waterdrop32").ToBitmap();
			}
			catch (TortaraException nce) { nce.CallStack.Push(CLASS_NAME, sMethodName); throw nce; }
			catch (SqlException se) { throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se); }
			catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex); }
		}


		#endregion

		/// <summary>
		/// Returns true when at least one single dose is not skipped and carries both the Zing drug
		/// type and the Zing dose type. An empty collection gives false, so ZingDosing stays false
		/// until doses are loaded.
		/// </summary>
		private bool CurrentDrugAndDoseMatchZing()
		{
			return singleDoseCollection.Where(isZingDose).Any();
		}

		/// <summary>
		/// Arguments reach only base.Display, which runs in the finally block together with
		/// re-showing the main panel. The base display therefore happens whether loading succeeds
		/// or throws.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string sMethodName = "Display()";
			try
			{

				// Replaces the instance created at declaration, so the bottle collection is
				// current only from Display onward.
				_openBottleCollection = MainSDIForm.LoadOpenBottleCollection(""); //get all open bottles, not just those for the current inventory, so it can be adjusted if 

				//the user clicks a new inventory

				splitInventory = new SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

				// Pump info is bound to the main form's server connection.
				pumpInfo = new Solsalio.Client.Pump.PumpInfo(MainSDIForm.Server);

				// When debug writing is off, debugWriter stays null, so any use of it has to check
				// for null first.
				if (Solsalio.Common.Forms.AppSettings.WriteDebugValues) { debugWriter = new DebugLogWriter(Solsalio.Common.Forms.AppSettings.DebugFileName); }

				// The main panel stays hidden while data loads. The finally block makes it visible
				// again even when loading throws.
				pnlMain.Visible = false;
				bIsLoading = true;
				InitForm();
				PreferenceSetting();
				// The inactive and invalid branches both lock and clear the controls, in opposite
				// order. Neither branch loads patient data or checks the collecting party.
				if (MainSDIForm.isInactive)
				{
					//The patient is inactive so turn off the screen
					LockControls();
					ClearControls();
				}
				else if (MainSDIForm.isInvalid)
				{
					//The patient is invalid so turn off the screen
					ClearControls();
					LockControls();
				}
				else
				{
					// When LoadPatientData returns false, the dose tab and modality label are left
					// unset, but CheckForCollectingParty still runs below.
					if (LoadPatientData())
					{
						bIsLoading = false;

						if (dose.doseInfo != null)
						{
							SetDoseTabFields();
							// Runs only after the dose tab fields have been filled from doseInfo.
							RecalcReturnDate();
						}

						if (dose.patientInfo != null)
						{
							lblModality.Text = ctCodeTables.GetCodeDescFromID(dose.patientInfo.ModalityID, 24);
						}
					}

					CheckForCollectingParty();
				}

				bool usesBiometrics = Tortara.Framework.Common.Forms.ClientSettings.UsesBiometrics;

				// Biometric identification needs four conditions: dosing biometrics on, no patient
				// selected (PatientID 0), a client set up for biometrics, and the verification
				// preference off. For example, with PatientID 0 and
				// UseVerificationRatherThanIdentificationOnDosing true, identification is skipped
				// here.
				if (useBiometricOnDosing && PatientID == 0 && usesBiometrics
					&& ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseVerificationRatherThanIdentificationOnDosing") == false)
				{
					MainSDIForm.BioIdentifyPatient();
				}


				// Repeats the clear so the inactive, invalid and failed-load paths, which skip the
				// earlier clear, also end with loading off.
				bIsLoading = false;

				// The preference decides whether Enter on the main form triggers Dose and Print or
				// plain Dose. Whichever button is chosen also gets focus.
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("DosePatientDefaultButton"))
				{
					MainSDIForm.AcceptButton = btnDosePrint;
					btnDosePrint.Focus();
				}
				else
				{
					MainSDIForm.AcceptButton = btnDose;
					btnDose.Focus();
				}

				lbl3rdParty.Focus();

				// Called again in the finally block after base.Display, so payment focus is also
				// set on the path where the try block throws.
				CheckPaymentFocus();
				AuditInitialInfo();
				SetDoseFromPumpVisibility();
			}
			catch (TortaraException nce) { nce.CallStack.Push(CLASS_NAME, sMethodName); throw nce; }
			catch (SqlException se) { throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, se); }
			catch (Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex); }
			finally
			{
				// Runs on both success and failure, so the screen is never left with a hidden
				// panel and an undisplayed base form.
				pnlMain.Visible = true;
				base.Display(arguments);
				// Comes after base.Display so that the payment focus is set after the base display
				// has run.
				CheckPaymentFocus();
			}
		}

	}//EOF Class
}//EOF Namespace
